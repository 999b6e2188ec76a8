/*
 * Presents one transport link and its inventory row as editable properties for the current
 * property grid, and keeps the link, the row and the derived hydraulic values in step. The
 * constructor needs this order: assign the link, run Init (read simulation settings, register the
 * grid entries), run GetData (load the row and the derived values), then run Toggle. Most setters
 * write both the field and the row, recalculate slope and flow time through KosimSimulation, run
 * Toggle to show, hide or lock grid entries, and mark the project modified. The slope exists
 * twice: sohlgefaelleIntern is the unrounded calculation input and sohlgefaelle the shown value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;

using Evdania.Kosim.View.Node;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Zusammenfassung für TransportLinkInfo.
	/// </summary>
	[TypeConverter(typeof(TransportLinkSort))]
	public class TransportLinkInfo : BaseInfo
	{
		/// <summary>
		/// The link whose label, link type, mode, backwater flag and LinkInfo are kept in step with
		/// this object.
		/// </summary>
		protected TransportLink myLink;
		/// <summary>
		/// Loaded in GetData; setters and both calculation methods write to it directly, so they
		/// rely on GetData having found a row.
		/// </summary>
		protected KosimInventory.TransportRow row;

		/// <summary>
		/// Simulation time step in seconds, read once in Init and passed to every flow time
		/// calculation.
		/// </summary>
		private int deltaT_sek;

		// Allgemein
		private string bezeichnung;
		private string beschreibung;
		private TransporttypKind transporttyp;
		private TransportmodusKind transportmodus;
		/// <summary>
		/// Mode value for the selector shown instead of Transportmodus when the link type is Qmax;
		/// GetData starts it equal to transportmodus.
		/// </summary>
		private TransportmodusKind transportmodusMin;
		private double fliesszeit;
		private bool fliesszeitBerechnen;
        
		// Hydraulik
		private ProfiltypKind profiltyp;
		private int profilhoehe;
		private int profilbreite;
		private double laenge;
		private double breite;
		private double flaeche;
		private double hydraulischerDurchmesser;
		/// <summary>
		/// Unrounded slope used as calculation input; when the slope is computed, sohlgefaelle
		/// holds the same value rounded to 4 decimals.
		/// </summary>
		private double sohlgefaelleIntern;
		private double sohlgefaelle;
		private bool sohlgefaelleBerechnen;
		private double betriebsrauheit;
		private double qmaxQVoll;
		private double qmax;
		private double qVoll;
		private int typLaenge;
		private TypQmaxKind typQmax;
		private int anzahlSpeicherN;
		private double speicherkonstante;
		private double sohlhoeheAnfang;
		private double sohlhoeheEnde;
		private bool rueckstaugefaehrdet;
		private bool fliesszeitbeiVollfuellungBerechnen;

		private bool ganglinieAblauf;
		private bool ganglinieZulauf;

		/// <summary>
		/// Start and end coordinates; GetData fills these objects in place, and SetData copies
		/// their values back to the row.
		/// </summary>
		private GKKInfo gkk1 = new GKKInfo();
		private GKKInfo gkk2 = new GKKInfo();

		/// <summary>
		/// GetData reads myLink.UserFlags, so the link must be assigned before it; Toggle comes
		/// last because it reads the loaded fields.
		/// </summary>
		public TransportLinkInfo(TransportLink l)
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			TransportLink = l;
			Init();
			GetData();
			Toggle();
		}

		private void Init()
		{
			// These two settings only decide visibility in Toggle: ao controls both hydrograph
			// entries and bStatischerRueckstau the backwater entry.
			ao = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
			bStatischerRueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
			deltaT_sek = (int)Simulationsgrunddaten.DeltaT_Sek(ref KosimProject.inventoryManager);

			// Toggle and the Sohlgefaelle setter look these entries up by name, so each name must
			// match the key used there.
			PropertyCommands.AddRange(new PropertyCommand[] {
																new PropertyCommand("Transportmodus", true, false),
																new PropertyCommand("TransportmodusMin", true, true),
																new PropertyCommand("Fliesszeit", true, false),
																new PropertyCommand("FliesszeitBerechnen", true, false),
																new PropertyCommand("Profiltyp", true, false),
																new PropertyCommand("Profilhoehe", true, false),
																new PropertyCommand("Profilbreite", true, false),
																new PropertyCommand("Laenge", true, false),
																new PropertyCommand("Sohlgefaelle", true, false),
																new PropertyCommand("SohlgefaelleBerechnen", true, false),
																new PropertyCommand("Betriebsrauheit", true, false),
																new PropertyCommand("Qmax", true, false),
																new PropertyCommand("TypQmax", true, false),
																new PropertyCommand("QVoll", true, true),
																new PropertyCommand("Rueckstaugefaehrdet", true, false),
																new PropertyCommand("SohlhoeheAnfang", true, false),
																new PropertyCommand("SohlhoeheEnde", true, false),
																new PropertyCommand("FliesszeitbeiVollfuellungBerechnen", true, false),
																new PropertyCommand("GanglinieAblauf", true, false),
																new PropertyCommand("GanglinieZulauf", true, false),
																new PropertyCommand("GaussKruegerAnfang", true, false),
																new PropertyCommand("GaussKruegerEnde", true, false)
															 }
				);
		}

		// Toggles the readonly state of the propertygrid items dependent 
		// on some other properties
		public override void Toggle()
		{
			// A storage link hides every entry and returns, skipping all the rules below.
			if (transporttyp == TransporttypKind.Speicher) 
			{
				foreach (PropertyCommand pc in PropertyCommands) 
				{
					pc.Visible= false;
				}
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				return;
			}

			// For the Qmax type the restricted mode selector replaces the normal one;
			// CheckTransportmodus keeps Vollfuellung out of that type.
			if (transporttyp == TransporttypKind.Qmax)
			{
				PropertyCommands["TransportmodusMin"].Visible = true;
				PropertyCommands["Transportmodus"].Visible = false;
			} else {
				PropertyCommands["TransportmodusMin"].Visible = false;
				PropertyCommands["Transportmodus"].Visible = true;
			}

			bool vollfuellung = transportmodus == TransportmodusKind.Vollfuellung;
			bool freierAbfluss = transportmodus == TransportmodusKind.Translation;

			// TypQmax is always shown, but the Qmax value only when the type is litres per second.
			PropertyCommands["TypQmax"].Visible = true;
			PropertyCommands["Qmax"].Visible = (typQmax == TypQmaxKind.LiterProSekunde);

			PropertyCommands["Rueckstaugefaehrdet"].Visible = !vollfuellung && bStatischerRueckstau;

			PropertyCommands["GaussKruegerAnfang"].Visible = true;
			PropertyCommands["GaussKruegerEnde"].Visible = true;

			PropertyCommands["GanglinieAblauf"].Visible = ao;
			PropertyCommands["GanglinieZulauf"].Visible = ao;

			PropertyCommands["FliesszeitBerechnen"].Visible = vollfuellung;
			PropertyCommands["Fliesszeit"].Visible = true;
			PropertyCommands["QVoll"].Visible = freierAbfluss;

			// The lock is cleared here first so that the Translation with backwater rule at the
			// end can set it again on every call.
			PropertyCommands["SohlgefaelleBerechnen"].ReadOnly = false;
			PropertyCommands["Sohlgefaelle"].ReadOnly = sohlgefaelleBerechnen;

			// The bed heights are needed for a backwater check or to compute the slope; the manual
			// flow time branch below hides them again.
			PropertyCommands["SohlhoeheAnfang"].Visible = (rueckstaugefaehrdet || sohlgefaelleBerechnen);
			PropertyCommands["SohlhoeheEnde"].Visible = (rueckstaugefaehrdet || sohlgefaelleBerechnen);

			// With full flow and a manual flow time, only the flow time can be edited and the
			// profile inputs are hidden. In every other case the flow time is computed, so it is
			// locked and the profile inputs are shown.
			if (!fliesszeitBerechnen && vollfuellung)
			{
				PropertyCommands["Fliesszeit"].ReadOnly = false;

				PropertyCommands["Profiltyp"].Visible = false;
				PropertyCommands["Profilhoehe"].Visible = false;
				PropertyCommands["Profilbreite"].Visible = false;
				PropertyCommands["Laenge"].Visible = false;
				PropertyCommands["Sohlgefaelle"].Visible = false;
				PropertyCommands["SohlgefaelleBerechnen"].Visible = false;
				PropertyCommands["Betriebsrauheit"].Visible = false;

				PropertyCommands["SohlhoeheAnfang"].Visible = false;
				PropertyCommands["SohlhoeheEnde"].Visible = false;
			} else {
				PropertyCommands["Fliesszeit"].ReadOnly = true;

				PropertyCommands["Profiltyp"].Visible = true;
				PropertyCommands["Profilhoehe"].Visible = true;
				PropertyCommands["Profilbreite"].Visible = (profiltyp == ProfiltypKind.Rechteck);
				PropertyCommands["Laenge"].Visible = true;
				PropertyCommands["Sohlgefaelle"].Visible = true;
				PropertyCommands["SohlgefaelleBerechnen"].Visible = true;
				PropertyCommands["Betriebsrauheit"].Visible = true;
			}

			// Runs last so it overrides the branch above: with Translation and backwater risk, the
			// slope is always shown, computed and locked.
			if (freierAbfluss && rueckstaugefaehrdet)
			{
				PropertyCommands["SohlgefaelleBerechnen"].Visible = true;
				PropertyCommands["SohlgefaelleBerechnen"].ReadOnly = true;
				PropertyCommands["Sohlgefaelle"].ReadOnly = true;
				PropertyCommands["Sohlgefaelle"].Visible = true;
			}

			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		[Browsable(false)]
		public TransportLink TransportLink
		{
			get { return myLink; }
			set { myLink = value; }
		}

		public override void SetLabel()
		{
			myLink.SetLabel();
		}

		public string Bezeichnung
		{
			get { return bezeichnung; }
			set
			{
				bezeichnung = value;
				row.Bezeichnung = value;
				// Unlike the other setters, this runs the property grid manager check instead of
				// SetKosimProjectModified.
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		public string Beschreibung
		{
			get { return beschreibung; }
			set 
			{
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(TransporttypKindConverter))]
		public TransporttypKind Transporttyp
		{
			get { return transporttyp; }
			set
			{
				transporttyp = value;
				// Corrects an invalid mode before the link, the row and Toggle see the new type.
				CheckTransportmodus();
				myLink.LinkType = transporttyp;
				row.transporttyp = (int)transporttyp;
				Toggle();
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof (TransportmodusKindConverter))]
		public TransportmodusKind Transportmodus
		{
			get { return transportmodus; }
			set
			{
				transportmodus = value;
				row.transportmodus = (int)value;

				myLink.Modus = value;
				// Changing the mode also refreshes the Nachweis view and redraws the link.
				MainForm.App.GetCurrentNachweisView().UpdateView();
				myLink.InvalidateViews();

				// Goes through the SohlgefaelleBerechnen setter, so the slope is computed from the
				// bed heights and stored in the row; the same rule runs in Rueckstaugefaehrdet and
				// GetData.
				if (transportmodus == TransportmodusKind.Translation && rueckstaugefaehrdet && bStatischerRueckstau) {
					SohlgefaelleBerechnen = true;
				}
				Toggle();
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof (TransportmodusMinKindConverter))]
		public TransportmodusKind TransportmodusMin
		{
			get { return transportmodusMin; }
			set
			{
				transportmodusMin = value;
				// The mode used by BerechneFliesszeit and Toggle follows this selector.
				transportmodus = value;
				row.transportmodus = (int)value;

				// Unlike Transportmodus, this setter neither refreshes the Nachweis view nor
				// applies the backwater rule.
				myLink.Modus = value;
				Toggle();
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Fliesszeit
		{
			get { return fliesszeit; }
			set 
			{
				// BerechneFliesszeit also assigns through this setter, so every recalculated flow
				// time reaches the row and marks the project modified.
				fliesszeit = value;
				row.Fliesszeit = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool FliesszeitBerechnen
		{
			get { return fliesszeitBerechnen; }
			set
			{
				fliesszeitBerechnen = value;
				row.FliesszeitBerechnen = value;
				// The recalculation runs before Toggle, so the grid is redrawn with the new value
				// and the new read-only state.
				BerechneFliesszeit();
				Toggle();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(ProfiltypConverter))]
		public ProfiltypKind Profiltyp
		{
			get { return profiltyp; }
			set 
			{
				profiltyp = value;
				row.Profiltyp = (int)value;
				BerechneFliesszeit();
				Toggle();
				SetKosimProjectModified();
			}
		}

        	[TypeConverter(typeof(Int32PositiveConverter))]
		public int Profilhoehe
		{
			get { return profilhoehe; }
			set 
			{
				profilhoehe = value;
				row.Profilhoehe = value;
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(Int32PositiveConverter))]
		public int Profilbreite
		{
			get { return profilbreite; }
			set 
			{
				profilbreite = value;
				row.Profilbreite = value;
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Laenge
		{
			get { return laenge; }
			set 
			{
				laenge = value;
				row.Laenge = value;
				// The slope is computed first so the flow time uses the new slope; when the slope
				// is computed, BerechneSohlgefaelle also recalculates the flow time itself.
				BerechneSohlgefaelle();
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[Browsable(false)]
		public double Breite
		{
			get { return breite; }
			set 
			{
				breite = value;
				row.Breite = value;
				SetKosimProjectModified();
			}
		}

		[Browsable(false)]
		public double Flaeche
		{
			get { return flaeche; }
			set 
			{
				flaeche = value;
				row.Flaeche = value;
			}
		}

		[Browsable(false)]
		public double HydraulischerDurchmesser
		{
			get { return hydraulischerDurchmesser; }
			set 
			{
				hydraulischerDurchmesser = value;
				row.HydraulischerDurchmesser = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoubleConverter))]
		public double Sohlgefaelle
		{
			get { return sohlgefaelle; }
			set 
			{
				// When the slope is locked, whether computed or by the backwater rule, a typed
				// value is dropped, yet the flow time is still recalculated and the project marked
				// modified.
				if (!PropertyCommands["Sohlgefaelle"].ReadOnly)
				{
					sohlgefaelleIntern = value;
					sohlgefaelle = value;
					row.Sohlgefaelle = value;
				}
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool SohlgefaelleBerechnen
		{
			get { return sohlgefaelleBerechnen; }
			set 
			{
				sohlgefaelleBerechnen = value;
				row.SohlgefaelleBerechnen = value;
				// BerechneSohlgefaelle does nothing when the flag is false, so turning it off
				// keeps the last slope as the manual value.
				BerechneSohlgefaelle();
				BerechneFliesszeit();
				Toggle();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Betriebsrauheit
		{
			get { return betriebsrauheit; }
			set 
			{
				betriebsrauheit = value;
				row.Betriebsrauheit = value;
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[Browsable(false)]
		public double QmaxQVoll
		{
			get { return qmaxQVoll; }
			set 
			{
				qmaxQVoll = value;
				row.QmaxQVoll = value;
			}
		}
	
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Qmax
		{
			get { return qmax; }
			set 
			{
				qmax = value;
				row.Qmax = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double QVoll
		{
			get { return qVoll; }
			set 
			{
				// Written by BerechneFliesszeit; this setter stores the value without marking the
				// project modified.
				qVoll = value;
				row.QVoll = value;
			}
		}

		[Browsable(false)]
		public int TypLaenge
		{
			get { return typLaenge; }
			set 
			{
				typLaenge = value;
				row.TypLaenge = value;
			}
		}

		[TypeConverter(typeof(TypQmaxConverter))]
		public TypQmaxKind TypQmax
		{
			get { return typQmax; }
			set 
			{
				typQmax = value;
				row.TypQmax = (int) value;
				Toggle();
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[Browsable(false)]
		public int AnzahlSpeicherN
		{
			get { return anzahlSpeicherN; }
			set 
			{
				anzahlSpeicherN = value;
				row.AnzahlSpeicherN = value;
				// Refreshes the link's label after the count changes.
				SetLabel();
				SetKosimProjectModified();
			}
		}

		[Browsable(false)]
		public double Speicherkonstante
		{
			get { return speicherkonstante; }
			set 
			{
				speicherkonstante = value;
				row.Speicherkonstante = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoubleConverter))]
		public double SohlhoeheAnfang
		{
			get { return sohlhoeheAnfang; }
			set 
			{
				sohlhoeheAnfang = value;
				row.SohlhoeheAnfang = value;
				BerechneSohlgefaelle();
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoubleConverter))]
		public double SohlhoeheEnde
		{
			get { return sohlhoeheEnde; }
			set 
			{
				sohlhoeheEnde = value;
				row.SohlhoeheEnde = value;
				BerechneSohlgefaelle();
				BerechneFliesszeit();
				SetKosimProjectModified();
			}
		}
		
		[TypeConverter(typeof(BooleanConverter))]
		public bool Rueckstaugefaehrdet
		{
			get { return rueckstaugefaehrdet; }
			set 
			{
				rueckstaugefaehrdet = value;
				row.Rueckstaugefaehrdet = value;
				// The flag is also pushed to the link, and the rule below can then force slope
				// computation.
				myLink.Rueckstau = value;
				if (transportmodus == TransportmodusKind.Translation && rueckstaugefaehrdet && bStatischerRueckstau) {
					SohlgefaelleBerechnen = true;
				}
				Toggle();
				SetKosimProjectModified();
			}
		}

		[Browsable(false)]
		public bool FliesszeitbeiVollfuellungBerechnen
		{
			get { return fliesszeitbeiVollfuellungBerechnen; }
			set 
			{
				fliesszeitbeiVollfuellungBerechnen = value;
				row.FliesszeitbeiVollfuellungBerech = value;
			}
		}

		[TypeConverter(typeof (BooleanConverter))]
		public bool GanglinieAblauf 
		{ 
			get { return ganglinieAblauf; } 
			set
			{
				ganglinieAblauf = value;
				row.GanglinieAblauf = value;
				SetKosimProjectModified();
			}
		}
		
		[TypeConverter(typeof (BooleanConverter))]
		public bool GanglinieZulauf 
		{ 
			get { return ganglinieZulauf; } 
			set
			{
				ganglinieZulauf = value;
				row.GanglinieZulauf = value;
				SetKosimProjectModified();
			}
		}

		public GKKInfo GaussKruegerAnfang 
		{ 
			get { return gkk1; }
			set
			{
				// Replacing the object copies its three values to the row without marking the
				// project modified; edits made inside the object reach the row only through
				// SetData.
				gkk1 = value;
				row.GKKRechts1 = value.GKKRechts;
				row.GKKHoch1 = value.GKKHoch;
				row.mNN1 = value.mNN;
			}
		}

		public GKKInfo GaussKruegerEnde
		{
			get { return gkk2; }
			set 
			{
				gkk2 = value;
				row.GKKRechts2 = value.GKKRechts;
				row.GKKHoch2 = value.GKKHoch;
				row.mNN2 = value.mNN;
			}
		}

		/* get data from inventory database */
		public override void GetData()
		{
			// The row is looked up by the link's UserFlags; LinkInfo is set even when no row is
			// found, and then every field keeps its default.
			row = Evdania.Kosim.Data.Inventory.Transport.Get(ref KosimProject.inventoryManager, myLink.UserFlags);
			myLink.LinkInfo = this;
			if (row != null)
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				transporttyp = (TransporttypKind)row.transporttyp;
				transportmodus = (TransportmodusKind)row.transportmodus;
				transportmodusMin = transportmodus;
				fliesszeit = row.Fliesszeit;
				fliesszeitBerechnen = row.FliesszeitBerechnen;
					
				profiltyp = (ProfiltypKind)row.Profiltyp;
				profilhoehe = row.Profilhoehe;
				profilbreite = row.Profilbreite;
				laenge = row.Laenge;
				breite = row.Breite;
				flaeche = row.Flaeche;
				hydraulischerDurchmesser = row.HydraulischerDurchmesser;
				sohlgefaelle = row.Sohlgefaelle;
				// The stored slope becomes both the calculation input and the shown value.
				sohlgefaelleIntern = sohlgefaelle;
				sohlgefaelleBerechnen = row.SohlgefaelleBerechnen;
				betriebsrauheit = row.Betriebsrauheit;
				qmaxQVoll = row.QmaxQVoll;
				qmax = row.Qmax;
				qVoll = row.QVoll;
				typLaenge = row.TypLaenge;
				typQmax = (TypQmaxKind)row.TypQmax;
				anzahlSpeicherN = row.AnzahlSpeicherN;
				speicherkonstante = row.Speicherkonstante;
				rueckstaugefaehrdet = row.Rueckstaugefaehrdet;
				sohlhoeheAnfang = row.SohlhoeheAnfang;
				sohlhoeheEnde = row.SohlhoeheEnde;
				fliesszeitbeiVollfuellungBerechnen = row.FliesszeitbeiVollfuellungBerech;

				ganglinieAblauf = row.GanglinieAblauf;
				ganglinieZulauf = row.GanglinieZulauf;

				// Applies the backwater rule to the field only, without the setter, so the row's
				// flag and the slope are not updated at this point.
				if (transportmodus == TransportmodusKind.Translation && rueckstaugefaehrdet && bStatischerRueckstau) {
					sohlgefaelleBerechnen = true;
				}

				gkk1.GKKRechts = row.GKKRechts1;
				gkk1.GKKHoch = row.GKKHoch1;
				gkk1.mNN = row.mNN1;

				gkk2.GKKRechts = row.GKKRechts2;
				gkk2.GKKHoch = row.GKKHoch2;
				gkk2.mNN = row.mNN2;

				// These calculations assign through the setters, so they write the derived values
				// to the row and call SetKosimProjectModified; BerechneSohlgefaelle only acts when
				// the slope is computed.
				BerechneFliesszeit();
				BerechneSohlgefaelle();
				// Switches a stored Vollfuellung mode to Translation for the Qmax type; the
				// constructor's Toggle then shows the result.
				CheckTransportmodus();
			}
		}

		/* set data in inventory database */
		public override void SetData()
		{
			if (row != null)
			{
				row.GKKRechts1 = gkk1.GKKRechts;
				row.GKKHoch1 = gkk1.GKKHoch;
				row.mNN1 = gkk1.mNN;

				row.GKKRechts2 = gkk2.GKKRechts;
				row.GKKHoch2 = gkk2.GKKHoch;
				row.mNN2 = gkk2.mNN;
			}
		}

		/* calculate fliesszeit */
		private void BerechneFliesszeit()
		{
			int mod = (int)transportmodus;
			int nN = 0;
			int bZulaessig = 0;
			double vN = 0;

			// The out parameters fill the fields directly; the slope input is the unrounded
			// sohlgefaelleIntern, not the shown value.
			KosimSimulation.BerechneFliesszeit
				(out fliesszeit, out speicherkonstante, out qVoll, out hydraulischerDurchmesser, out anzahlSpeicherN,
				 out bZulaessig, out nN, out vN,
				 deltaT_sek, profilhoehe, profilbreite, (int) profiltyp, laenge, betriebsrauheit, sohlgefaelleIntern,
				 mod, fliesszeitBerechnen);

			// These three outputs go only to the row and have no grid property; the second is
			// rounded to 3 decimals.
			row.Hilf1 = nN;
			row.Hilf2 = Math.Round(vN, 3);
			row.Hilf3 = bZulaessig;

			// Values are rounded and then passed through the setters to reach the row: for
			// example, a flow time of 12.3456 becomes 12.35. The storage constant and count stay
			// unrounded.
			fliesszeit = Math.Round(fliesszeit, 2);
			Fliesszeit = fliesszeit;
			AnzahlSpeicherN = anzahlSpeicherN;
			Speicherkonstante = speicherkonstante;
			qVoll = Math.Round(qVoll, 2);
			QVoll = qVoll;
			hydraulischerDurchmesser = Math.Round(hydraulischerDurchmesser, 2);
			HydraulischerDurchmesser = hydraulischerDurchmesser;

			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		private void BerechneSohlgefaelle()
		{
			// With a manual slope nothing is calculated here, and the user's value stays as the
			// calculation input.
			if (!sohlgefaelleBerechnen) return;
			int mod = (int)transportmodus;
			KosimSimulation.BerechneSohlgefaelle
				(out sohlgefaelleIntern, laenge, sohlhoeheAnfang, sohlhoeheEnde, mod, fliesszeitBerechnen,
					sohlgefaelleBerechnen);
			// The row keeps the unrounded slope, while the shown field is rounded: 0.004567 is
			// stored as is and shown as 0.0046.
			row.Sohlgefaelle = sohlgefaelleIntern;
			sohlgefaelle = Math.Round(sohlgefaelleIntern, 4);
			// The slope is not stored again here. Only the flow time is recalculated and the
			// project marked modified.
			BerechneFliesszeit();
			SetKosimProjectModified();
		}

		private void CheckTransportmodus()
		{
            // The Qmax type cannot use Vollfuellung, so both mode fields and the row are switched
            // to Translation; grid visibility is left to the caller's Toggle.
            if (transporttyp == TransporttypKind.Qmax && transportmodus == TransportmodusKind.Vollfuellung) 
            {
				transportmodusMin = TransportmodusKind.Translation;
				transportmodus = transportmodusMin;
				row.transportmodus = (int)transportmodusMin;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
			}
		}
	}
}
