/*
 * Fills the network view from two SQL queries taken from the report XML node, reading node rows
 * first and link rows second. Each node row becomes a DiagramNodeKosim that is added to the view
 * document. If the node passes the coordinate and id checks, it is also recorded by its viewer id
 * in a local dictionary. The link pass uses that dictionary to find each link's target and to
 * offer the link to the nodes for connection. Ausdehnung grows with each accepted node's
 * coordinates, and the zoom state is remembered at the end.
 */
using Evdania.Basestructures;
using System.Collections.Generic;
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;
using Evdania.IO;
using Northwoods.Go;
using Evdania.Gis.Viewer;
using Evdania.Gis.Base;
using Evdania.Gis.UI;

namespace Evdania.Viewer.Core
{
	public class NetzansichtViewGeneratorKosim : NetzansichtViewGenerator
	{
		#region Konstruktoren

		public NetzansichtViewGeneratorKosim(NetzansichtView netzansichtView) : base(netzansichtView)
		{
		}

		#endregion Konstruktoren

		#region Methoden

		// node = XmlNode Berichte
		public override bool loadViewerElements(bool erzwingeNeuzeichnen, bool isNetzGelesen, XmlNode node, bool keepEELState, bool returnToLastZoomScaleState, DarstellungEinstellungen darstellungEinstellungen)
		{
			// A forced redraw empties the document and rereads the view settings before
			// initialisation; otherwise the new elements are added to whatever the document
			// already holds.
			if (erzwingeNeuzeichnen)
			{
				_View.Document.Clear();
				_View.ReadNetzansichtsEinstellungen();
			}

			// The flag is inverted, so asking to return to the last zoom scale state passes false
			// here.
			_View.InitNetzansichtView(!returnToLastZoomScaleState);
			// HatEinfaerben is true when the current mode's configuration has any Einfaerben entry
			// for links or for nodes.
			if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Einfaerben").Count > 0
					|| ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Einfaerben").Count > 0)
			{
				_View.HatEinfaerben = true;
			}
			else
			{
				_View.HatEinfaerben = false;
			}
			//VC2775
			((EvdaniaView)ViewerManager.Manager.ViewManager).Ignoriere0Koordinaten = false;

			List<XmlNode> Knotendiagramm = new List<XmlNode>();
			List<XmlNode> Kantendiagramm = new List<XmlNode>();
			List<MenuInfoNode> Kanteninfo = new List<MenuInfoNode>();
			List<MenuInfoNode> Knoteninfo = new List<MenuInfoNode>();

			//Diagramme
			Knotendiagramm = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenDiagramme();

			//InfoTexte
			Knoteninfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenInfos();

			//Diagramme
			Kantendiagramm = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenDiagramme();

			//InfoTexte;
			Kanteninfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenInfos();

			//Viewernode zu Nr in DiagramNode
			Dictionary<int, IViewerNode> Viewerknoten = new Dictionary<int, IViewerNode>();

			// With no database name the method returns false, after a forced redraw has already
			// cleared the document.
			if (string.IsNullOrWhiteSpace(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseName))
			{
				return false;
			}

			//Knoten Lesen
			XmlNode SQL = node.SelectSingleNode("Knoten/SQL");

			// Columns used here are 0 number, 1 number text, 2 Zulauf index, 3 viewer id, 4 tag,
			// and 6 and 7 coordinates; KosimNodeValues reads from the same reader.
			DbDataReader LReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(SQL.InnerText); //VC2400 SQLExec, From, Where
			while (LReader.Read())
			{
				int lnr = LReader.GetInt32(0);
				string lNr2Str = LReader.GetString(1).Trim();
				int ltyp = lnr;
				int Zulaufindex = LReader.GetInt32(2);
				// A Zulauf index above -1 is added to the number to form the type: number 5 with
				// index 2 gives type 7, while index -1 leaves type 5.
				if (Zulaufindex > -1)
				{
					ltyp = lnr + Zulaufindex;
				}
				int ViewerId = LReader.GetInt32(3);
				string Tag = LReader.GetString(4).Trim();
				DiagramNodeKosim<KosimViewerNode> d = null;
				try
				{
					try
					{
						// Null coordinates count as 0, which the zero check below treats the same
						// as a stored 0.
						double xPos = 0;
						double yPos = 0;
						if (!LReader.IsDBNull(6))
						{
							xPos = LReader.GetDouble(6);
						}
						if (!LReader.IsDBNull(7))
						{
							yPos = LReader.GetDouble(7);
						}

						KosimNodeValues kosimValues = new KosimNodeValues(LReader);
						// Type 2 rows are skipped before any node is created unless FilterFlaeche
						// accepts them.
						if (ltyp == 2 && !FilterFlaeche(kosimValues))
						{
							continue;
						}
						d = new DiagramNodeKosim<KosimViewerNode>(_View, ltyp, lNr2Str, Tag, kosimValues);
						if (d.Node != null)
						{
							_View.Document.Add(d.Node);
						}
						d.Init(Knotendiagramm, Knoteninfo);

						// When either coordinate is 0 and the view ignores zero coordinates, the
						// throw jumps to the catch below. The node stays in the document but is
						// hidden, adds nothing to Ausdehnung and is not registered, so links that
						// target it are dropped.
						if (xPos == 0 || yPos == 0)
						{
							//VC2775
							if (_View.Koordinaten0Ignoriert)
							{
								throw new ArgumentOutOfRangeException();
							}
						}
						_View.Ausdehnung.Add(xPos, yPos);

						// Add throws for a viewer id that was already registered, and the general
						// catch below then hides this second node.
						Viewerknoten.Add(ViewerId, d.AViewerNode);
					}
					catch (Exception)
					{
						if (d != null)
						{
							d.Visible = false;
						}
					}
				}
				catch (ArgumentException e1)
				{
					Logger.Log.Message(e1);
					MessageBox.Show(string.Format(Properties.Resources.KnotenDoppeltInNetzansicht, Tag), Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			LReader.Close();

			//Kanten
			SQL = node.SelectSingleNode("Kanten/SQL");
			LReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(SQL.InnerText); //VC2400 SQLExec, From, Where
			while (LReader.Read())
			{
				int Nr = LReader.GetInt32(0);
				string NrStr = LReader.GetString(1).Trim();
				int Typ = LReader.GetInt32(2);
				string Tag = LReader.GetString(3);

				//edges reading
				KosimLinkValues kosimValues = new KosimLinkValues(LReader);

				DiagramLinkKosim lLink = new DiagramLinkKosim(_View, Nr, NrStr, Tag, kosimValues);
				lLink.Init(Kantendiagramm, Kanteninfo);

				IViewerNode lVN = null;
				bool ok = true;
				// A link whose target viewer id was not registered in the node pass is discarded;
				// otherwise the target's Zulauf port, if it has one, becomes the link's end port.
				if (Viewerknoten.TryGetValue(kosimValues.IdZiel, out lVN))
				{
					if (lVN is KosimViewerNode kvn && kvn.HasZulauf)
					{
						lLink.ToPort = kvn.Zulauf;
					}
				}
				else
				{
					ok = false;
				}

				if (ok)
				{
					// The nodes are offered the link in dictionary order until one Connection call
					// returns true; if every call made returns false, the link is not added.
					foreach (IViewerNode vn in Viewerknoten.Values)
					{
						if (vn is KosimViewerNode kvn)
						{
							ok = kvn.Connection(lLink);
							if (ok)
							{
								break;
							}
						}
					}
				}

				if (ok)
				{
					_View.Document.Add(lLink);
				}
			} //Kanten
			LReader.Close();
			_View.RememberZoomScaleStatus(true);
			return true;
		}

		/// <summary>
		/// Returns false when both X and Y are at or below zero, or when FlaecheGebiet is not
		/// blank; e.g. position (0, 10) with an empty FlaecheGebiet passes.
		/// </summary>
		private bool FilterFlaeche(KosimNodeValues kosimValues)
		{
			if (kosimValues.Position.X <= 0 && kosimValues.Position.Y <= 0)
			{
				return false;
			}
			if (!string.IsNullOrWhiteSpace(kosimValues.FlaecheGebiet))
			{
				return false;
			}
			return true;
		}

		#endregion Methoden
	}
}
