/*
 * Shows a network graph in a Go library view and keeps its zoom history, tool state, colour
 * statistics and element visibility in step with user input. Zoom buttons, wheel, scrolling and
 * history navigation all end in RememberZoomScaleStatus, which pushes the new position and scale
 * onto a back stack and then runs display adaptions that switch colourings and reduced detail on
 * or off as DocScale crosses thresholds. Right-click and hover both pick objects in a small
 * rectangle around the pointer, map them to network elements and build context menus or combined
 * tooltips. InitNetzansichtView(true) must run before history is recorded, and ShowNetzansicht
 * with a forced redraw must run before the colour-counting methods, because those calls create the
 * stacks and dictionaries they use.
 */
namespace Evdania.Viewer.Core
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml;

	using C1.Win.C1Command;

	using Evdania.Basestructures;
	using Evdania.Extran.Database;
	using Evdania.Gui.Controls;
	using Evdania.IO.Logger;
	using Evdania.Viewer.Controls;

	using Northwoods.Go;

	using Rectangle = System.Drawing.Rectangle;

	/// <summary>
	/// Acts as the interactive network view and also serves the colour-selection and
	/// longitudinal-section interfaces, so one instance holds the state that every part shares:
	/// history stacks, colour counts, the current tool and the display flags.
	/// </summary>
	public class NetzansichtView : GoView,
	                               INetzelementAuswahlNachFarbe,
	                               INetzelementAuswahlNachFarbe0,
	                               IEvdaniaLaengsschnittNetzansicht,
	                               INetzansichtView
	{
		/// <summary>
		/// Upper bound on how many hovered elements contribute a line to the combined tooltip in
		/// DoMouseOver.
		/// </summary>
		private const int MAXTOOLTIPCOUNT = 3;
		/// <summary>
		/// Below this DocScale, DoMouseOver closes the tooltip instead of building one.
		/// </summary>
		private const double MAXTOOLTIPZOOM = 0.2;

		#region Fields

		/// <summary>
		/// ViewGenerator für die Erzeugung der Netzansicht.
		/// </summary>
		private NetzansichtViewGenerator _viewGenerator;

		/// <summary>
		/// Bilderliste mit den Icons der Einzeleinleiter.
		/// </summary>
		protected ImageList imageListEinzeleinleiterIcons;

		/// <summary>
		/// Owns the two image lists created in InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// A new zoom tool is created on every SetToolZooming call, while the pan tool is created
		/// once and then reused.
		/// </summary>
		private NetzansichtToolZooming toolZoomer;
		private NetzansichtToolPanning toolPan;

		/// <summary>
		/// Speichert den Startzustand eines individuellen Views, wird in der Mainform ausgelesen.
		/// </summary>
		private ViewToolEvent viewToolStartedEvt;

		/// <summary>
		/// Speichert den Stoppzustand eines individuellen Views, wird in der Mainform ausgelesen.
		/// </summary>
		private ViewToolEvent viewToolStoppedEvt;

                /// <summary>
		/// Speichert den aktuell verwendeten Netzansichts-Tool.
		/// </summary>
		internal ENetzansichtTool currentNetzansichtTool;

		/// <summary>
		/// Top-left corner of the visible document area at the last display adaption; HandleScroll
		/// measures scroll distance from this point.
		/// </summary>
		private PointF m_lastDoDisplayAdaptionsPoint;
		/// <summary>
		/// DocScale at the last display adaption. It is updated only after the colouring check, so
		/// that check still compares against the previous scale.
		/// </summary>
		private float m_lastDocScale;

		/// <summary>
		/// A document with more than this many enumerated objects counts as large, and the
		/// colouring and detail switches then limit their work to the visible area.
		/// </summary>
		private const int LimitPerformanceIssue = 3000;
		/// <summary>
		/// Set only through SetHavePerformanceIssue and reset to false when ShowNetzansicht forces
		/// a redraw.
		/// </summary>
		private bool m_havePerformanceIssue;

		// isNeuzeichnenRunnig ist auf true gesetzt wenn aktuell neu gezeichnet wird.
		private bool isNeuzeichnenRunnig = false;

		// Die imagesList soll ausserhalb der Eintragsgenerierung erzeugt werden,
		// da die Generierung ggfs. pro Teilnetz aufgerufen wird.
		internal ImageList imageListTransportelement;

		/// <summary>
		/// At or above this DocScale, DoDisplayAdaptionNetzDetails switches network details into
		/// their reduced form.
		/// </summary>
		private const float LimitDocScaleForDisplaySettings = 10f;

		/// <summary>
		/// Every tool setter clears this flag. While it is true, DoMouseUp and DoObjectEnterLeave
		/// switch back to the pan tool.
		/// </summary>
		internal bool MouseRightClickWhilePanning;

		/// <summary>
		/// Back history; its top entry is the state currently shown, so at least two entries are
		/// needed to step back.
		/// </summary>
		private Stack<DocumentPositionSize> zoomVerlauf;
		/// <summary>
		/// Forward history, filled by SetLastZoomScaleStatus and cleared whenever a new status is
		/// recorded with isNeuerStatus true.
		/// </summary>
		private Stack<DocumentPositionSize> zoomVerlaufVorwaerts;
		/// <summary>
		/// Raised with null event arguments after the history changes, so listeners can enable or
		/// disable back and forward controls.
		/// </summary>
		private EventHandler listeZoomVerlaufChanged;

		/// <summary>
		/// Maps each colour to the number of elements currently using it. The node and link maps
		/// are created only in ShowNetzansicht on a forced redraw.
		/// </summary>
		private Dictionary<Color, int> listeFarbenKnoten;
		private Dictionary<Color, int> listeFarbenKanten;
		private Dictionary<Color, int> listeFarbenFlaechen = new Dictionary<Color, int>();

		private ProduktabhaengigeEinstellung einstellungen;
		private bool koordinaten0Ignoriert;
		private bool hatEinfaerben;
		private bool isMouseRightDown;
		/// <summary>
		/// Counts ArithmeticExceptions caught in UpdateScrollBars; only the first one is reported.
		/// </summary>
		private int scrollbarErrors;

		#endregion Fields



		#region Properties

		/// <summary>
		/// Getter für ViewGenerator.
		/// </summary>
		public NetzansichtViewGenerator ViewGenerator
		{
			get { return _viewGenerator; }
		}

		/// <summary>
		/// Getter für ImageListEinzeleinleiterIcons.
		/// </summary>
		public ImageList ImageListEinzeleinleiterIcons
		{
			get { return imageListEinzeleinleiterIcons; }
		}

		public Form CurrentForm { get; set; }

		#region V 11.5.0 Pyro Pattern for Detail Form
		/// <summary>
		/// Setter for ViewToolEvent.
		/// Speichert den Startzustand eines individuellen Views, wird in der Mainform ausgelesen.
		/// </summary>
		public ViewToolEvent ViewToolStartedEvent
		{
			get { return viewToolStartedEvt; }
			set { viewToolStartedEvt = value; }
		}

		/// <summary>
		/// Setter for ViewToolEvent.
		/// Speichert den Stoppzustand eines individuellen Views, wird in der Mainform ausgelesen.
		/// </summary>
		public ViewToolEvent ViewToolStoppedEvent
		{
			get { return viewToolStoppedEvt; }
			set { viewToolStoppedEvt = value; }
		}


		#endregion

		internal bool HavePerformanceIssue
		{
			get { return m_havePerformanceIssue; }
		}

		/// <summary>
		/// Counts every object the document enumerates. For example, 3001 objects set the flag and
		/// 3000 clear it.
		/// </summary>
		internal void SetHavePerformanceIssue()
		{
			m_havePerformanceIssue = Document.GetEnumerator().Count() > LimitPerformanceIssue;
		}

		#region V9.1.0 Within Visualisation
		/// <summary>
		/// Getter for isNeuzeichnenRunnig.
		/// isNeuzeichnenRunnig ist auf true gesetzt wenn aktuell neu gezeichnet wird.
		/// </summary>
		internal bool IsNeuzeichnenRunning
		{
			get
			{
				return isNeuzeichnenRunnig;
			}

			set
			{
				isNeuzeichnenRunnig = value;
			}
		}

		public float GetCurrentDocScale()
		{
			return DocScale;
		}
		#endregion

		/// <summary>
		/// Getter for flag zoomVerlauf.
		/// </summary>
		public bool IsZoomSkaleVerlaufLeer
		{
			// True when fewer than two entries exist, because the single remaining entry is the
			// current state and there is nothing to return to.
			get { return !(zoomVerlauf != null && zoomVerlauf.Count > 1); }
		}

		/// <summary>
		/// Getter for flag zoomVerlaufVorwaerts.
		/// </summary>
		public bool IsZoomSkaleVerlaufVorwaertsLeer
		{
			// True while the forward stack is missing or empty.
			get { return !(zoomVerlaufVorwaerts != null && zoomVerlaufVorwaerts.Count > 0); }
		}

		#region V9.0.0 Farbauswahl
		/// <summary>Setter for event [ListeZoomVerlaufChanged].
		/// View-Event=Netzansicht verteilt sich auf mainformContentView.
		/// Für die drawingTabs können individuelle Events definiert werden.
		/// </summary>
		public EventHandler ListeZoomVerlaufChanged
		{
			get { return listeZoomVerlaufChanged; }
			set { listeZoomVerlaufChanged = value; }
		}

		/// <summary>Getter für ListeFarbenKnoten.</summary>
		public List<Color> ListeFarbenKnoten
		{
			// Returns a new list of the distinct colours without their counts. It needs
			// ShowNetzansicht to have created the dictionary first.
			get { return listeFarbenKnoten.Keys.ToList(); }
		}

		/// <summary>Getter für ListeFarbenKanten.</summary>
		public List<Color> ListeFarbenKanten
		{
			get { return listeFarbenKanten.Keys.ToList(); }
		}

		/// <summary>Getter für ListeFarbenFlaechen.</summary>
		public List<Color> ListeFarbenFlaechen
		{
			get { return listeFarbenFlaechen.Keys.ToList(); }
		}
		#endregion

		/// <summary>
		/// Einstellungen für die Netzansicht, um Performance-Problemen
		/// bei sehr großen Netzgrafiken entgegenzuwirken.
		/// </summary>
		public ProduktabhaengigeEinstellung Einstellungen
		{
			get { return einstellungen; }
		}

		/// <summary>
		/// Feste produktabhängige Einstellungen der Netzansicht.
		/// </summary>
		public FesteProduktabhaengeEinstellung FesteEinstellungen { get; }

		/// <summary>
		/// Method sets Kantendisplay - Options to the objects in the document
		/// </summary>
		public void UpdateKantenDisplayOptions()
		{
			// Walks every GoLayer and passes the display update to each DiagramLink in it; other
			// objects are skipped.
			foreach (var layer in Document.Layers.OfType<GoLayer>())
			{
				foreach (var link in layer.Where(go => go is DiagramLink))
				{
					(link as DiagramLink).UpdateKantenDisplayOptions();
				}
			}
		}

		/// <summary>
		/// Gibt an, ob beim Zoomen und pannen Punkte, deren Koordinaten 0 betragen,
		/// ignoriert werden sollen. Ist die Projekteinstellung 'gesetzt', aktiv,
		/// wird dies ignoriert.
		/// </summary>
		public bool Koordinaten0Ignoriert
		{
			get { return koordinaten0Ignoriert; }

			set
			{
				// The setter only stores the value; changing it triggers nothing else in this
				// class.
				if (koordinaten0Ignoriert != value)
				{
					koordinaten0Ignoriert = value;
				}
			}
		}

		/// <summary>
		/// Gibt an, ob bereits Einfärbungen ausgeführt wurden.
		/// </summary>
		public bool HatEinfaerben
		{
			get { return hatEinfaerben; }

			set
			{
				hatEinfaerben = value;
			}
		}

		#endregion Properties




		#region V_14.1.1 Extent

		/// <summary>The extent.</summary>
		private Extent _extent = new Extent();

		/// <summary>Getter für die Ausdehnung.</summary>
		public Extent Ausdehnung
		{
			get { return _extent; }
		}

		#endregion V_14.1.1 Extent




		#region Construction
		/// <summary>
		/// Order matters here: the designer components and image lists come first, then the
		/// generator and the settings that later calls read.
		/// </summary>
		public NetzansichtView()
		{
			// Needed for Win Form Designer support
			InitializeComponent();

			// The generator exists only when the licensed program is KOSIM; otherwise it stays
			// null until ShowNetzansicht creates one for a matching result type.
			_viewGenerator = LizenzManager.ITWHPROGRAMM == EvdaniaProgram.KOSIM ? new NetzansichtViewGeneratorKosim(this) : null;

			// Fills Einstellungen, falling back to defaults when the configuration cannot be read.
			ReadNetzansichtsEinstellungen();

			FesteEinstellungen = new FesteProduktabhaengeEinstellung(Evdania.Viewer.Core.Properties.Settings.Default);
		}

		/// <summary>
		/// The only place the back stack is created. Until this runs with true,
		/// RememberZoomScaleStatus records nothing. The forward stack is not reset here.
		/// </summary>
		public void InitNetzansichtView(bool resetZoomScaleLists)
		{
			if (resetZoomScaleLists)
			{
				zoomVerlauf = new Stack<DocumentPositionSize>();
			}

			// Listeners are notified even when the history was kept, so they can refresh their
			// state.
			if (listeZoomVerlaufChanged != null)
			{
				listeZoomVerlaufChanged.Invoke(this, null);
			}
		}
		#endregion Construction




		#region Methods

                #region Tools

                /// <summary>
		/// Sets the current tool to zoom tool.
		/// </summary>
		public override void DoMouseMove()
		{
			// While rubber-band selection is active and the manager has the zoom tool switched on,
			// the tool is swapped for the zoom tool and the base move handling is skipped for this
			// event.
			if (Tool is GoToolRubberBanding)
			{
				if (ViewerManager.Manager.IsZoomToolOn && !(Tool is NetzansichtToolZooming))
				{
					SetToolZooming();
					return;
				}
			}

			base.DoMouseMove();
		}

		#region Zoom-Tool

		/// <summary>
		/// Zooming Tool
		/// </summary>
		public void SetToolZooming()
		{
			// Returns early when the zoom tool is already active, so a running zoom is not
			// replaced by a new one.
			if (Tool == toolZoomer)
			{
				return;
			}

			MouseRightClickWhilePanning = false;
			toolZoomer = new NetzansichtToolZooming(this);

			// The zoom tool becomes modal only when it does not replace a rubber-band tool.
			if (!(Tool is GoToolRubberBanding))
			{
				toolZoomer.Modal = true;
			}

			Tool = toolZoomer;

			currentNetzansichtTool = ENetzansichtTool.RubberbandZoom;
		}
		#endregion Zoom-Tool

		#region Pan-Tool

		/// <summary>
		/// Pan Tool.
		/// </summary>
		public void SetToolPan()
		{
			// The pan tool is kept between calls and only created on first use.
			if (Tool == toolPan)
			{
				return;
			}

			MouseRightClickWhilePanning = false;
			if (toolPan == null)
			{
				toolPan = new NetzansichtToolPanning(this);
			}

			Tool = toolPan;
			currentNetzansichtTool = ENetzansichtTool.Pan;
		}
		#endregion Pan-Tool

		#region SetToolDefault
		/// <summary>
		/// Default Tool
		/// </summary>
		public void SetToolDefault()
		{
			// Switching to the default tool also records Default, so OnMouseMove stops forcing
			// another tool.
			if (Tool == DefaultTool)
			{
				return;
			}

			MouseRightClickWhilePanning = false;
			Tool = DefaultTool;
			currentNetzansichtTool = ENetzansichtTool.Default;
		}
		#endregion SetToolDefault
		#endregion Tools

		#region Zooming
		/// <summary>
		/// Zoom in.
		/// </summary>
		public void ExecuteZoomIn()
		{
			// Dividing by 0.9 enlarges the view by about 11 percent, for example 1.0 becomes
			// 1.111; the multiplication and division by 100 leave the value unchanged. The centre
			// of the control is converted to document coordinates, so the middle of the view stays
			// in place. Recording the status with true clears the forward history.
			float newDocScale = DocScale / 0.9f * 100f / 100f;
			RescaleWithCenter(newDocScale, ConvertViewToDoc(new Point((int)(Size.Width / 2f), (int)(Size.Height / 2f))));
			RememberZoomScaleStatus(true);
		}

		/// <summary>
		/// Zoom out.
		/// </summary>
		public void ExecuteZoomOut()
		{
			// Multiplying by 0.9 shrinks the view by 10 percent, for example 1.0 becomes 0.9 and
			// then 0.81, again keeping the control's centre fixed.
			float newDocScale = DocScale * 0.9f * 100f / 100f;
			RescaleWithCenter(newDocScale, ConvertViewToDoc(new Point((int)(Size.Width / 2f), (int)(Size.Height / 2f))));
			RememberZoomScaleStatus(true);
		}

		/// <summary>
		/// Bounds are computed before and after RescaleToFit because they depend on the current
		/// content and control size. When the result is at least 100 percent and the view is larger
		/// than the bounds on both axes, the scale is set to 95 percent of the smaller ratio. For
		/// example, a 800x600 view with 400x200 bounds gives ratios 2 and 3, so DocScale becomes
		/// 1.9.
		/// </summary>
		public void ExecuteZoomToFit()
		{
			Document.Bounds = ComputeDocumentBounds();
			RescaleToFit();
			Document.Bounds = ComputeDocumentBounds();

			// gefundene Lösung: zunächst auf Document zoomen
			// jetzt merken: wurde auf kleiner/größer 100 % gezoomt
			// jetzt Größe von Document nochmal bestimmen
			// wurde auf kleiner 100%, jetzt überprüfen, ob x und y die View-Dimensionen übersteigen
			// dann Größe anpassen, sonst Ausdehnung Darstellung < Document --> da sind "schwarze" Ränder

			if (DocScale >= 1)
			{
				if (Size.Width > Document.Bounds.Width)
				{
					if (Size.Height > Document.Bounds.Height)
					{
						float newScaleForWidth = Size.Width / Document.Bounds.Width;
						float newScaleForHeight = Size.Height / Document.Bounds.Height;
						DocScale = Math.Min(newScaleForWidth, newScaleForHeight) * 0.95f;
					}
				}
			}

			RememberZoomScaleStatus(true);
		}

		/// <summary>
		/// The view is centred on docPt at the new scale. If the scale is below the fit-to-view
		/// scale, the document bounds are first widened to the visible area around the document.
		/// </summary>
		public override void RescaleWithCenter(float newscale, PointF docPt)
		{

			// At or above the fit-to-view scale, only scale and position change. Below it, the
			// document bounds are widened to the whole visible range so the document can sit
			// centred with space around it. For example, a 800x600 view at scale 0.5 sees
			// 1600x1200 units; bounds of 1000x750 at (0,0) become (-300,-225,1600,1200).
			if (GetDocScaleForZoomToFit() <= newscale)
			{
				DocScale = newscale;
				// DocExtent is read after DocScale is assigned, so half of the new visible size is
				// subtracted and docPt lands in the middle.
				DocPosition = new PointF(docPt.X - base.DocExtent.Width / 2f, docPt.Y - base.DocExtent.Height / 2f);
			}

			else
			{
				DocScale = newscale;

				RectangleF documentBounds = ComputeDocumentBounds();
				float viewWidth = Size.Width / newscale;
				float viewHeigth = Size.Height / newscale;
				float viewX = documentBounds.X - Convert.ToSingle((viewWidth - documentBounds.Width) / 2);
				float viewY = documentBounds.Y - Convert.ToSingle((viewHeigth - documentBounds.Height) / 2);

				RectangleF rangeOfView = new RectangleF(viewX, viewY, viewWidth, viewHeigth);
				Document.Bounds = rangeOfView;

				// The view is centred on docPt: half the visible range is subtracted from it.
				DocPosition = new PointF(docPt.X - viewWidth / 2f, docPt.Y - viewHeigth / 2f);
			}
		}

		/// <summary>
		/// Returns the smaller of the two size ratios, using 1 for an axis whose bounds have no
		/// extent. For example, a 800x600 view over 1600x900 bounds gives 0.5 and 0.667, so the
		/// result is 0.5.
		/// </summary>
		public float GetDocScaleForZoomToFit()
		{
			RectangleF documentBounds = ComputeDocumentBounds();
			float neededScaleX = 1;
			float neededScaleY = 1;
			if (documentBounds.Width > 0)
			{
				neededScaleX = Size.Width / documentBounds.Width;
			}

			if (documentBounds.Height > 0)
			{
				neededScaleY = Size.Height / documentBounds.Height;
			}

			return Math.Min(neededScaleX, neededScaleY);
		}

		/// <summary>
		/// Pads the raw content bounds along one axis so their aspect ratio matches the control,
		/// keeping the content centred. For example, with a 800x600 view, raw bounds (0,0,400,100)
		/// give ratios 2 and 6 and take the second branch: height 400*0.75=300 and Y=-100. Raw
		/// bounds (0,0,100,400) give 8 and 1.5 and take the first branch: width 400*1.333=533.3 and
		/// X=-216.7.
		/// </summary>
		public override RectangleF ComputeDocumentBounds()
		{
			RectangleF documentBounds = GoDocument.ComputeBounds(Document, this);

			float neededScaleX = 1;
			float neededScaleY = 1;

			if (documentBounds.Width > 0)
			{
				neededScaleX = Size.Width / documentBounds.Width;
			}

			if (documentBounds.Height > 0)
			{
				neededScaleY = Size.Height / documentBounds.Height;
			}

			float factor;
			RectangleF newDocumentBounds;
			if (neededScaleY < neededScaleX)
			{
				factor = Convert.ToSingle((double)Size.Width / (double)Size.Height);
				float newWidth = documentBounds.Height * factor;
				float newX = documentBounds.X - Convert.ToSingle((newWidth - documentBounds.Width) / 2);
				newDocumentBounds = new RectangleF(newX, documentBounds.Y, newWidth, documentBounds.Height);
			}
			else
			{
				factor = Convert.ToSingle((double)Size.Height / (double)Size.Width);
				float newHeight = documentBounds.Width * factor;
				float newY = documentBounds.Y - Convert.ToSingle((newHeight - documentBounds.Height) / 2);
				newDocumentBounds = new RectangleF(documentBounds.X, newY, documentBounds.Width, newHeight);
			}

			return newDocumentBounds;
		}

		/// <summary>
		/// Clamps every requested scale to the range 0.01 to 100; for example 0.005 becomes 0.01
		/// and 150 becomes 100.
		/// </summary>
		public override float LimitDocScale(float s)
		{
			float d = s;
			if (s < 0.01f)
			{
				d = 0.01f;
			}
			else if (s > 100f)
			{
				d = 100f;
			}

			return d;
		}

		#region Zooming History
		/// <summary>
		/// Does nothing before InitNetzansichtView has created the back stack. A status equal to
		/// the top entry, compared exactly on X, Y and scale, is skipped, so display adaptions and
		/// listeners run only when the view really changed. A new status with isNeuerStatus true
		/// drops the forward history, while history navigation and wheel zooming pass false and
		/// keep it.
		/// </summary>
		public void RememberZoomScaleStatus(bool isNeuerStatus)
		{
			if (zoomVerlauf == null)
			{
				return;
			}

			if (zoomVerlauf.Count > 0)
			{
				DocumentPositionSize lastStatus = zoomVerlauf.Peek();
				if (DocPosition.X == lastStatus.DocPosition.X)
				{
					if (DocPosition.Y == lastStatus.DocPosition.Y && DocScale == lastStatus.DocScale)
					{
						return;
					}
				}
			}

			zoomVerlauf.Push(new DocumentPositionSize(new PointF(DocPosition.X, DocPosition.Y), DocScale));

			if (isNeuerStatus)
			{
				zoomVerlaufVorwaerts = new Stack<DocumentPositionSize>();
			}

			if (listeZoomVerlaufChanged != null)
			{
				listeZoomVerlaufChanged.Invoke(this, null);
			}

			DoDisplayAdaptions();

			ViewerManager.Manager.MainForm.SetInfoText("");
		}

		/// <summary>
		/// The location is stored first so the next scroll is measured from here. The colouring
		/// check runs before m_lastDocScale is updated because it needs the previous scale to
		/// detect a threshold crossing.
		/// </summary>
		private void DoDisplayAdaptions()
		{
			m_lastDoDisplayAdaptionsPoint = base.DocExtent.Location;

			DoDisplayAdaptionEinfaerbungen();

			m_lastDocScale = DocScale;
			DoDisplayAdaptionNetzDetails();
		}

		/// <summary>
		/// A redraw rebuilds the elements, so temporary states are applied again: colourings go off
		/// if the database flag says so, and reduced details come back on if they were active.
		/// </summary>
		public void DoDisplayAdaptionsNachNeuzeichnen()
		{
			if (ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff)
			{
				SwitchOff_Einfaerbungen();
			}

			if (m_isDarstellungVerkleinert)
			{
				SwitchOn_DisplayStateHighDocScale();
			}
		}

		/// <summary>
		/// Setzt den eingegebenen Status aus der Stapelliste letzter Status. Status sind Zoomfaktor
		/// und Positionierungsangabe (in Koordinaten).
		/// </summary>
		public void SetLastZoomScaleStatus()
		{
			if (zoomVerlauf.Count > 0)
			{
				Cursor = Cursors.WaitCursor;
				DocumentPositionSize currentStatus = zoomVerlauf.Pop();
				zoomVerlaufVorwaerts.Push(currentStatus);
				if (zoomVerlauf.Count > 0)
				{
					currentStatus = zoomVerlauf.Pop();
				}

				SetZoomScaleInNetzansicht(currentStatus);
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Setzt den vorherigen Status Zoomfaktor und Positionierungsangabe (in Koordinaten).
		/// </summary>
		public void SetNextZoomScaleStatus()
		{
			// Pops the newest forward entry and applies it. Applying pushes it onto the back stack
			// without clearing the remaining forward entries.
			if (zoomVerlaufVorwaerts.Count > 0)
			{
				Cursor = Cursors.WaitCursor;
				DocumentPositionSize currentStatus = zoomVerlaufVorwaerts.Pop();
				SetZoomScaleInNetzansicht(currentStatus);
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Scale is set before position, so the stored position is applied at the stored scale.
		/// Recording with false keeps the forward stack intact.
		/// </summary>
		private void SetZoomScaleInNetzansicht(DocumentPositionSize status)
		{
			DocScale = status.DocScale;
			DocPosition = status.DocPosition;
			RememberZoomScaleStatus(false);
		}
		#endregion Zooming History
		#endregion Zooming

		/// <summary>
		/// Only marks a pending right-click when IsHeViewerStarted is set; DoMouseUp reads and
		/// clears the mark to open the context menu.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			if (e.Button == MouseButtons.Right)
			{
				// Popup nur öffnen, wenn HE-Viewer gestartet ist.
				if (ViewerManager.Manager.IsHeViewerStarted)
				{
					isMouseRightDown = true;
				}
			}
		}

		/// <summary>
		/// When something else has replaced the active tool, the tool named by
		/// currentNetzansichtTool is restored on the next mouse move. Any value other than Pan,
		/// RubberbandZoom or Default falls back to the default tool.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs evt)
		{
			base.OnMouseMove(evt);

			if (currentNetzansichtTool == ENetzansichtTool.Pan)
			{
				if (!(Tool is NetzansichtToolPanning))
				{
					SetToolPan();
				}
			}
			else if (currentNetzansichtTool == ENetzansichtTool.RubberbandZoom)
			{
				if (!(Tool is NetzansichtToolZooming))
				{
					SetToolZooming();
				}
			}
			else if (currentNetzansichtTool != ENetzansichtTool.Default)
			{
				SetToolDefault();
			}
		}

		#region Zooming History (Scrollen)
		/// <summary>
		/// Scroll events with no change are ignored. A scroll is recorded as a new history entry
		/// only after the visible area has moved more than a third of its width (horizontal) or
		/// height (vertical) since the last adaption. For example, with a 900-unit-wide extent a
		/// 250-unit horizontal shift records nothing, while a 301-unit shift does.
		/// </summary>
		public override void HandleScroll(object sender, ScrollEventArgs e)
		{
			base.HandleScroll(sender, e);

			if (Math.Abs(e.NewValue - e.OldValue) <= 0)
			{
				return;
			}

			float d = base.DocExtent.Width / 3f;
			float d2 = base.DocExtent.Height / 3f;
			bool isNeuerVerlauf;
			if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
			{
				isNeuerVerlauf = Math.Abs(m_lastDoDisplayAdaptionsPoint.X - base.DocExtent.X) > d;
			}
			else
			{
				isNeuerVerlauf = Math.Abs(m_lastDoDisplayAdaptionsPoint.Y - base.DocExtent.Y) > d2;
			}

			if (isNeuerVerlauf)
			{
				RememberZoomScaleStatus(true);
			}
		}
		#endregion Zooming History (Scrollen)

		/// <summary>
		/// Every wheel step is recorded without clearing the forward history; steps that leave the
		/// view unchanged are dropped by the duplicate check.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs evt)
		{
			base.OnMouseWheel(evt);
			RememberZoomScaleStatus(false);
		}

		/// <summary>
		/// Process the releasing of the mouse via calling <see cref="GoInputState.DoMouseUp"/>.
		/// </summary>
		public override void DoMouseUp()
		{
			// Handles a pending right-click. The selection is cleared, up to 999 selectable
			// objects near the pointer are mapped to network elements in back-to-front order, and
			// a menu is shown at the pointer. No hit gives a menu with only the colouring toggle;
			// one hit selects it and uses that element's own menu; several hits are all selected,
			// each with a submenu titled "Art: Name". Any other mouse-up goes to the base
			// handling.
			if (isMouseRightDown && ViewerManager.Manager.IsHeViewerStarted)
			{
				// Handle the selection of netzElements from a selected Mouse Coordinate

				Selection.Clear();
				isMouseRightDown = false;

				// Größeres Rechteck, damit auch Labels angeklickt werden können.
				RectangleF rect = GetRectangleAroundMouseCoord(LastInput.DocPoint);

				// The pick rectangle spans 10 view pixels around the pointer, so labels slightly
				// beside an element still count as hits.
				IGoCollection hitObjects = PickObjectsInRectangle(true, true, rect, GoPickInRectangleStyle.SelectableOnlyIntersectsBounds, null, 999);
				List<IEvdaniaNetzElement> netzElements = new List<IEvdaniaNetzElement>();

				foreach (GoObject curObject in hitObjects.Backwards)
				{
					IEvdaniaNetzElement selektierbamElement = TryGetSelectableIEvdaniaNetzelemtFromGoObject(curObject, LastInput.DocPoint);
					if (selektierbamElement != null)
					{
						netzElements.Add(selektierbamElement);
					}
				}

				if (netzElements.Count == 0)
				{
					GoContextMenu emptyMenu = new GoContextMenu(this);
					MenuItem showEinfaerbungen = new MenuItem(Evdania.Viewer.Core.Properties.Resources.EinfaerbungenEinAusschalten, SwitchEinfaerbungen_Click);
					// The check mark mirrors the main form's current colouring state, so the menu
					// item acts as an on/off toggle.
					showEinfaerbungen.Checked = ViewerManager.Manager.MainForm.IsShowEinfaerbungenOn;
					emptyMenu.MenuItems.Add(showEinfaerbungen);
					emptyMenu.Show(this, LastInput.ViewPoint);
				}
				else
				{
					GoContextMenu menu = new GoContextMenu(this);

					if (netzElements.Count == 1)
					{
						IEvdaniaNetzElement netzElem = netzElements.FirstOrDefault();
						if (netzElem != null)
						{
							Selection.Add(netzElem as GoObject);
							menu = netzElem.MenueHandler.GetContextMenu(this);
						}
					}
					else
					{
						foreach (var item in netzElements)
						{
							var titel = string.Empty;
							List<MenuItem> listeItems = null;

							if (item != null)
							{
								titel = item.Art + ": " + item.Name;
								listeItems = item.MenueHandler.GetContextMenuItems(this);

								Selection.Add(item as GoObject);
							}

							if (listeItems != null)
							{
								// The element is stored in the Tag so ContextMenuItem_Select can
								// find it again and highlight it.
								MenuItem menuItem = new MenuItem(titel) { Tag = item };
								menuItem.Select += new EventHandler(ContextMenuItem_Select);

								menu.MenuItems.Add(menuItem);

								foreach (var subItem in listeItems)
								{
									menuItem.MenuItems.Add(subItem);
								}
							}
						}
					}

					// When the right-click happened while panning, the pan tool is restored before
					// the menu opens.
					if (MouseRightClickWhilePanning)
					{
						SetToolPan();
					}

					menu.Show(this, LastInput.ViewPoint);
				}
			}
			else
			{
				base.DoMouseUp();
			}
		}

		/// <summary>
		/// When a per-element submenu gains focus, its element is highlighted and every sibling
		/// element is un-highlighted. Siblings whose Tag is not a colourable element are left as
		/// they are.
		/// </summary>
		private void ContextMenuItem_Select(object sender, EventArgs e)
		{
			var item = sender as MenuItem;
			if (item != null)
			{
				foreach (MenuItem subItem in item.Parent.MenuItems)
				{
					var evdaniaElement = subItem.Tag as IEvdaniaNetzElementEinfaerbbar;
					if (evdaniaElement == null && evdaniaElement is IViewerNode)
					{
						evdaniaElement = (evdaniaElement as IViewerNode).NodeDaten;
					}

					if (evdaniaElement != null)
					{
						if (subItem.Equals(sender))
						{
							evdaniaElement.HandleHighlightningInNetzansicht(true);
						}
						else
						{
							evdaniaElement.HandleHighlightningInNetzansicht(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// The toggle is ignored unless IsHeViewerStarted is set.
		/// </summary>
		private void SwitchEinfaerbungen_Click(object sender, EventArgs e)
		{
			if (ViewerManager.Manager.IsHeViewerStarted)
			{
				ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen();
			}
		}

		/// <summary>
		/// Maps a picked object to the network element it stands for. A link counts only when both
		/// ports and their nodes exist and the pointer lies within 100 view units of the straight
		/// line between the two node centres; a missing distance value still accepts it. Node
		/// visuals map to their node data, a text label maps to its parent element, and a labeled
		/// link maps to its selection object. Anything else gives null.
		/// </summary>
		private IEvdaniaNetzElement TryGetSelectableIEvdaniaNetzelemtFromGoObject(GoObject go, PointF mouseCoordDoc)
		{
			IEvdaniaNetzElement selektierbamElement = null;

			var evdaniaElement = go as IEvdaniaNetzElement;

			if (go is DiagramLink)
			{
				// Subtract Coordinates between Link with Control-Points and Mousecoord
				// to see if Link was acutally clicked and not the Link-Rectangle

				DiagramLink link = go as DiagramLink;

				if (link.FromPort != null && link.ToPort != null &&
				    link.FromPort.Node != null && link.ToPort.Node != null)
				{
					PointF fromPoint = link.FromPort.Node.GoObject.Center;
					PointF toPoint = link.ToPort.Node.GoObject.Center;

					// All three points are converted to view coordinates, so the 100 limit is
					// measured on screen and does not change with DocScale.
					Point fromPointToView = ConvertDocToView(fromPoint);
					Point toPointToView = ConvertDocToView(toPoint);
					Point mousePointToView = ConvertDocToView(mouseCoordDoc);

					double? abstand2KoDoc = HelperClassGeneral.CalcAbstandKoordinate2Haltung(fromPointToView, toPointToView, mousePointToView);

					if (abstand2KoDoc.HasValue && abstand2KoDoc.Value > 100)
					{
						// Nur wenn der Mouse Punkt sich auf der Strecke befindet
						// wird die Strecke ausgewählt
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			else if (go is IViewerNode)
			{
				evdaniaElement = (go as IViewerNode).NodeDaten;
			}

			if (evdaniaElement != null)
			{
				selektierbamElement = evdaniaElement;
			}
			else
			{
				GoText text = go as GoText;
				if (text != null)
				{
					// "clicked" on Text of Node --> take parent as selection
					if (text.Parent is IEvdaniaNetzElement)
					{
						selektierbamElement = (IEvdaniaNetzElement)text.Parent;
					}
				}
				else
				{
					GoLabeledLink linkLabel = go as GoLabeledLink;

					// "clicked" on Text of linkLabel --> take becthin SelectionObject as selection
					if (linkLabel != null && linkLabel.SelectionObject is IEvdaniaNetzElement)
					{
						selektierbamElement = (IEvdaniaNetzElement)linkLabel.SelectionObject;
					}
				}
			}

			return selektierbamElement;
		}

		/// <summary>
		/// While the right-click-during-pan flag is set, leaving every object (to is null) switches
		/// back to the pan tool.
		/// </summary>
		public override void DoObjectEnterLeave(GoObject from, GoObject to, GoInputEventArgs evt)
		{
			base.DoObjectEnterLeave(from, to, evt);

			if (MouseRightClickWhilePanning)
			{
				if (to == null)
				{
					SetToolPan();
				}
			}
		}

		public void ClearSelection()
		{
			Selection.Clear();
		}

		/// <summary>
		/// Check if the object should be selectable.
		/// </summary>
		/// <param name="netzObj">
		/// The network object.
		/// </param>
		/// <returns>
		/// true, if the object should be selectable, otherwise false.
		/// </returns>
		public static bool GetIsSelectable(GoObject netzObj)
		{
			bool isSelectable = netzObj.Visible;

			if (netzObj.Visible)
			{
				if (netzObj is GoLabeledLink || netzObj is IGoLink)
				{
					IGoNode fromNode = null;
					IGoNode toNode = null;

					if (netzObj is GoLabeledLink)
					{
						fromNode = (netzObj as GoLabeledLink).FromNode;
						toNode = (netzObj as GoLabeledLink).ToNode;
					}
					else if (netzObj is IGoLink)
					{
						fromNode = (netzObj as IGoLink).FromNode;
						toNode = (netzObj as IGoLink).ToNode;
					}

					if (fromNode == null || toNode == null)
					{
						isSelectable = false;
					}
					else if (fromNode != null && !fromNode.GoObject.Visible)
					{
						isSelectable = false;
					}
					else if (toNode != null && !toNode.GoObject.Visible)
					{
						isSelectable = false;
					}
				}
			}

			return isSelectable;
		}

		/// <summary>
		/// Handles the doubleclick.
		/// </summary>
		/// <param name="evt">The evt.</param>
		protected override void OnObjectDoubleClicked(GoObjectEventArgs evt)
		{
			// Opens the info window for the first matching case only: a part of a viewer node, the
			// line of a DiagramLink, or the port of a DiagramEel.
			base.OnObjectDoubleClicked(evt);

			if (evt.GoObject.Parent is IViewerNode)
			{
				(evt.GoObject.Parent as IViewerNode).NodeDaten.MenueHandler.ShowInfofenster();
			}
			else if (evt.GoObject is GoLink && evt.GoObject.Parent is DiagramLink)
			{
				(evt.GoObject.Parent as DiagramLink).MenueHandler.ShowInfofenster();
			}
			else if (evt.GoObject is GoPort && evt.GoObject.Parent is DiagramEel)
			{
				(evt.GoObject.Parent as DiagramEel).MenueHandler.ShowInfofenster();
			}
		}

		/// <summary>
		/// Diese Funktion ersetzt zum Teil die die gesamte base Implementierung
		/// in nicht mehr benötigten Teilen.
		/// </summary>
		/// <param name="evt">
		/// The evt.
		/// </param>
		/// <returns>
		/// The <see cref="bool"/>.
		/// </returns>
		public override bool DoMouseOver(GoInputEventArgs evt)
		{
			// Replaces the base hover handling when elements are found. Up to 10 objects of any
			// kind that touch the 10-pixel rectangle are mapped to distinct network elements.
			List<IEvdaniaNetzElement> netzElements = new List<IEvdaniaNetzElement>();

			// Größeres Rechteck, damit auch Labels angeklickt werden können.
			RectangleF rect = GetRectangleAroundMouseCoord(evt.DocPoint);

			// Dieser Aufruf erzeugt massive Performance-Einbrüche insbesondere
			// bei Böschungsdaten und auch bei Einfärbung im großen Netz mittelpunkttreu.
			IGoCollection hitObjects = PickObjectsInRectangle(true, true, rect, GoPickInRectangleStyle.AnyIntersectsBounds, null, 10);

			foreach (GoObject go in hitObjects.Backwards)
			{
				IEvdaniaNetzElement selektierbamElement = TryGetSelectableIEvdaniaNetzelemtFromGoObject(go, LastInput.DocPoint);

				if (selektierbamElement != null && !netzElements.Contains(selektierbamElement))
				{
					netzElements.Add(selektierbamElement);
				}
			}

			// No element, or a scale below 0.2, closes the tooltip and falls back to the base
			// handling.
			if (netzElements.Count < 1 || (DocScale < MAXTOOLTIPZOOM))
			{
				// close ToolTip
				DoToolTipObject(null);
				return base.DoMouseOver(evt);
			}

			string toolTipText = "";
			IEvdaniaNetzElement netzElem = null;

			// Non-empty tooltips of the first three elements are joined with line breaks. The
			// element visited last briefly carries the combined text while its tooltip is shown
			// and then gets its standard text back. For example, with five hits the third element
			// shows the texts of the first three. The method returns true without calling the base
			// handling.
			for (int a = 0; a < netzElements.Count && a < MAXTOOLTIPCOUNT; a++)
			{
				netzElem = netzElements[a];
				string toolTip = netzElem.GetNetzElementToolTip(this);

				if (!string.IsNullOrEmpty(toolTip))
				{
					if (toolTipText.Length > 0)
					{
						toolTipText += "\n";
					}

					toolTipText += toolTip;
				}
			}

			if (netzElem != null)
			{
				netzElem.SetNetzElementToolTip(toolTipText);
				DoToolTipObject(netzElem);
				netzElem.SetNetzElementToolTip(netzElem.StandardTooltipText);
			}

			return true;
		}

		/// <summary>
		/// Gibt ein 10x10 px großes Rechteck um die DocPointCoord Koordinate von LastInput
		/// </summary>
		/// <returns></returns>
		private RectangleF GetRectangleAroundMouseCoord(PointF docPointCoord)
		{
			// Damit Fuzzy-Fang nicht breiter wird, wenn reingezoomt wird.
			SizeF neededSpaceByPx = ConvertViewToDoc(new Size(5, 5));

			// The 5-pixel offset and the 10-pixel size are converted from view to document units,
			// so the rectangle keeps the same on-screen size at every zoom level; at DocScale 2 it
			// spans 5x5 document units.
			return new RectangleF(new PointF(docPointCoord.X - neededSpaceByPx.Width, docPointCoord.Y - neededSpaceByPx.Height), ConvertViewToDoc(new Size(10, 10)));
		}

		private void DoToolTipObject(IEvdaniaNetzElement netzElem)
		{
			// Diagram nodes show their tooltip through the underlying node object. Other elements
			// are passed on as GoObject, and null is passed on as null.
			if (netzElem is IDiagramNode)
			{
				DoToolTipObject((netzElem as IDiagramNode).Node as GoObject);
			}
			else
			{
				DoToolTipObject(netzElem as GoObject);
			}
		}

		#region Netzansicht anzeigen

		/// <summary>
		/// Zeigt das übergebene Dokument in der Netzansicht an und lässt die Netzelemente erzeugen.
		/// </summary>
		public bool ShowNetzansicht(GoDocument document, bool erzwingeNeuzeichnen, DarstellungEinstellungen darstellungEinstellungen, ref bool isNetzGelesen, bool returnToLastZoomScaleState, bool keepEELState)
		{
			// An unread network always forces a redraw. A forced redraw resets the colour counts,
			// the extent and the performance flag before any check, even when the method then
			// returns false.
			if (!isNetzGelesen)
			{
				erzwingeNeuzeichnen = true;
			}

			if (erzwingeNeuzeichnen)
			{
				listeFarbenKnoten = new Dictionary<Color, int>();
				listeFarbenKanten = new Dictionary<Color, int>();
				_extent.Init();
				m_havePerformanceIssue = false;
			}

			// Without a current mode, its configuration or a document, nothing is shown and false
			// is returned.
			if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode == null
			    || document == null
			    || ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)
			{
				return false;
			}

			XmlNode netzansichtKonfig = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
			// If the configuration has no network-view section, the view gets an empty document
			// and the method returns false.
			if (netzansichtKonfig == null)
			{
				Document = new GoDocument();
				return false;
			}

			Document = document;

			// Only the "KOSIM" result type builds elements through the generator, and a generator
			// of the matching type is created when needed. Any other type keeps the assigned
			// document and returns true.
			if (ViewerManager.Manager.ActiveResultType == "KOSIM")
			{
				if (!(_viewGenerator is NetzansichtViewGeneratorKosim))
				{
					_viewGenerator = new NetzansichtViewGeneratorKosim(this);
				}
			}
			else
			{
				return true;
			}

			return _viewGenerator.loadViewerElements(erzwingeNeuzeichnen, isNetzGelesen, netzansichtKonfig, keepEELState, returnToLastZoomScaleState, darstellungEinstellungen);
		}

		/// <summary>
		/// Zählt die Farbe einer Kante in der Farbliste der Kanten.
		/// </summary>
		public void InfoFarbeErhalten(DiagramLink kante)
		{
			// Counts one use of the link's pen colour; for example, two red links give red:2. The
			// dictionary must exist, so ShowNetzansicht has to have forced a redraw first.
			if (kante == null)
			{
				return;
			}

			Color farbe = kante.PenColor;
			int anzahl;
			if (listeFarbenKanten.TryGetValue(farbe, out anzahl))
			{
				listeFarbenKanten[farbe] = anzahl + 1;
			}
			else
			{
				listeFarbenKanten.Add(farbe, 1);
			}
		}

		/// <summary>
		/// Zählt die Farbe eines Knotens in der Farbliste der Knoten.
		/// </summary>
		public void InfoFarbeErhalten(IDiagramNode knoten)
		{
			if (knoten == null)
			{
				return;
			}

			// The node's colour comes from its viewer node and is counted the same way as link
			// colours.
			Color farbe = knoten.AViewerNode.GetColor();
			int anzahl;
			if (listeFarbenKnoten.TryGetValue(farbe, out anzahl))
			{
				listeFarbenKnoten[farbe] = anzahl + 1;
			}
			else
			{
				listeFarbenKnoten.Add(farbe, 1);
			}
		}

		/// <summary>
		/// Nimmt die Farbe einer Kante aus der Farbliste der Kanten zurück.
		/// </summary>
		public void InfoFarbeAufgegeben(DiagramLink kante)
		{
			// Counts one use fewer and removes the colour once its count reaches zero or less, so
			// red:2 goes to red:1 and then disappears. Colours that are not counted are ignored.
			if (kante == null)
			{
				return;
			}

			Color farbe = kante.PenColor;
			int anzahl;
			if (listeFarbenKanten.TryGetValue(farbe, out anzahl))
			{
				listeFarbenKanten[farbe] = anzahl - 1;
				if (listeFarbenKanten[farbe] <= 0)
				{
					listeFarbenKanten.Remove(farbe);
				}
			}
		}

		/// <summary>
		/// Nimmt die Farbe eines Knotens aus der Farbliste der Knoten zurück.
		/// </summary>
		public void InfoFarbeAufgegeben(IDiagramNode knoten)
		{
			// The same decrement-and-remove rule as for links, applied to node colours.
			if (knoten == null)
			{
				return;
			}

			Color farbe = knoten.AViewerNode.GetColor();
			int anzahl;
			if (listeFarbenKnoten.TryGetValue(farbe, out anzahl))
			{
				listeFarbenKnoten[farbe] = anzahl - 1;
				if (listeFarbenKnoten[farbe] <= 0)
				{
					listeFarbenKnoten.Remove(farbe);
				}
			}
		}

		#endregion Netzansicht anzeigen

		#endregion Methods

		#region Interface INetzelementAuswahlNachFarbe

		/// <summary>
		/// Es wird übergebern welche Netzelemente (DiagramLink, IViewerNode, Fläche) ausgewählt werden sollen.
		/// Die Netzelemente müssen die Selektionsschreibweise von Gebiet, Fläche, ect bestätigen um tatsächlich
		/// in einer Auswahl aufgenommen zu werden. Hierfür wurde die getIsSelectable Funktion geschrieben.
		/// </summary>
		/// <param name="typ">
		/// The typ (knoten, kante, flaechen)
		/// </param>
		/// <param name="colors">
		/// The colors. Die mit NetzelementeAuswahl nach Farbe übereinstimmenden Netzelemente
		/// werden markiert.
		/// </param>
		public void SetElementauswahlNachFarbe(NetzelementAuswahlNachFarbeTyp typ, List<Color> colors)
		{
			// The previous selection is always cleared, even when no colours are given. For each
			// colour every document object is scanned: links compare their pen colour, viewer
			// nodes their node colour, and objects of the Flaechen type keep the view's BackColor,
			// so they match only when that colour is requested. Only objects that GetIsSelectable
			// accepts are added.
			Selection.Clear();
			if (colors == null || colors.Count == 0)
			{
				return;
			}

			foreach (var color in colors)
			{
				foreach (var netzObj in Document.GetEnumerator())
				{
					// An element passes when a set flag matches its type.
					if ((typ.Knoten && netzObj is IViewerNode)
					    || (typ.Kante && netzObj is DiagramLink)
					    || (typ.Flaechen && !(netzObj is IViewerNode) && !(netzObj is DiagramLink)))
					{
						Color selObjColor = BackColor;
						if (netzObj is DiagramLink)
						{
							selObjColor = (netzObj as DiagramLink).PenColor;
						}
						else if (netzObj is IViewerNode)
						{
							selObjColor = (netzObj as IViewerNode).GetColor();
						}

						if ((selObjColor == color && GetIsSelectable(netzObj)))
						{
							Selection.Add(netzObj);
						}
					}
				}
			}
		}
		#endregion

		#region V9.1.0 Performance Netzansicht

		private void DoDisplayAdaptionEinfaerbungen()
		{
			// The decision is three-way: null means nothing to do. The temporary-off state is
			// applied again on every adaption for large documents, and otherwise only when the
			// scale rises across the detail threshold.
			bool? isEinfaerbungTempOff = null;

			if (ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff
				&& m_havePerformanceIssue)
			{
				isEinfaerbungTempOff = true;
			}

			if (!isEinfaerbungTempOff.HasValue)
			{
				if (m_lastDocScale < DiagramNode<ViewerNode>.DocScaleLimitForIgnoringDetails && DocScale >= DiagramNode<ViewerNode>.DocScaleLimitForIgnoringDetails)
				{
					isEinfaerbungTempOff = ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff;
				}
			}

			if (!isEinfaerbungTempOff.HasValue) return;

			// Both orders end with the wanted state, because SwitchOff sets the database flag to
			// true and SwitchOn sets it to false. Switching off last also recomputes which
			// elements lie outside the visible area.
			if (isEinfaerbungTempOff.Value)
			{
				SwitchOn_Einfaerbungen();
				SwitchOff_Einfaerbungen();
			}
			else
			{
				SwitchOff_Einfaerbungen();
				SwitchOn_Einfaerbungen();
			}
		}

		/// <summary>
		/// Does nothing unless a database is open. Sets the temporary-off flag and tells every
		/// colourable element or viewer node to turn its colouring off; for large documents,
		/// elements outside the padded visible area get the limit flag.
		/// </summary>
		public void SwitchOff_Einfaerbungen()
		{
			if (ViewerManager.Manager.AktuelleDatenbank == null ||
			    !ViewerManager.Manager.AktuelleDatenbank.IsOpen)
			{
				return;
			}

			ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff = true;

			// The visible area is widened by one document unit on each side, so elements on the
			// edge count as inside.
			RectangleF geklammertesRechteck = new RectangleF(new PointF(DocExtent.X - 1, DocExtent.Y - 1), new SizeF(DocExtent.Width + 2, DocExtent.Height + 2));

			// The picked objects go into a hash set so that each document object can be looked up
			// quickly.
			var netzElementsInRect = new HashSet<GoObject>(PickObjectsInRectangle(true, true, geklammertesRechteck, GoPickInRectangleStyle.SelectableOnlyIntersectsBounds, null, 999999));
			Cursor = Cursors.WaitCursor;
			// Hier die Einfärbung bei allen das VIsibility on netzelements ausschalten
			// wenn m_isEinfaerbungenTempOff gesetzt wird
			foreach (var netzObj in Document.GetEnumerator())
			{
				bool limitIsEinfaerbungenTempOff = m_havePerformanceIssue && !netzElementsInRect.Contains(netzObj);

				if (netzObj is IEvdaniaNetzElementEinfaerbbar)
				{
					(netzObj as IEvdaniaNetzElementEinfaerbbar).SwitchOff_Einfaerbung(limitIsEinfaerbungenTempOff);
				}
				else if (netzObj is IViewerNode)
				{
					(netzObj as IViewerNode).NodeDaten.SwitchOff_Einfaerbung(limitIsEinfaerbungenTempOff);
				}
			}

			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Does nothing unless a database is open. Clears the temporary-off flag and switches
		/// colouring back on for every element, without any visibility limit.
		/// </summary>
		public void SwitchOn_Einfaerbungen()
		{
			if (ViewerManager.Manager.AktuelleDatenbank == null ||
			    !ViewerManager.Manager.AktuelleDatenbank.IsOpen)
			{
				return;
			}

			ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff = false;

			Cursor = Cursors.WaitCursor;

			// Hier die Einfärbung bei allen das VIsibility on netzelements einschalten
			// wenn m_isEinfaerbungenTempOff gesetzt wird
			foreach (var netzObj in Document.GetEnumerator())
			{
				if (netzObj is IEvdaniaNetzElementEinfaerbbar)
				{
					(netzObj as IEvdaniaNetzElementEinfaerbbar).SwitchOn_Einfaerbung();
				}
				else if (netzObj is IViewerNode)
				{
					(netzObj as IViewerNode).NodeDaten.SwitchOn_Einfaerbung();
				}
			}

			Cursor = Cursors.Default;
		}

		public bool IsStateHighDocScale
		{
			get { return m_isDarstellungVerkleinert; }
		}

		private bool m_isDarstellungVerkleinert;

		/// <summary>
		/// At a scale of 10 or more, details are reduced. For large documents that are already
		/// reduced, details are switched off and on again so that the set of visible elements is
		/// refreshed after panning. Below 10, a reduced display is restored. For example, zooming
		/// to 12 reduces details and returning to 8 restores them.
		/// </summary>
		private void DoDisplayAdaptionNetzDetails()
		{
			// Zeige Netzdetails verkleinert, wenn sich DocScale Schwelle 10 nähert
			if (DocScale >= LimitDocScaleForDisplaySettings)
			{
				if (m_havePerformanceIssue && m_isDarstellungVerkleinert)
				{
					SwitchOff_DisplayStateHighDocScale();
					SwitchOn_DisplayStateHighDocScale();
				}

				if (!m_isDarstellungVerkleinert)
				{
					SwitchOn_DisplayStateHighDocScale();
				}
			}
			else if (m_isDarstellungVerkleinert)
			{
				SwitchOff_DisplayStateHighDocScale();
			}
		}

		private void SwitchOn_DisplayStateHighDocScale()
		{
			// The flag is set before the elements are switched, so IsStateHighDocScale already
			// reports the new state.
			m_isDarstellungVerkleinert = true;
			RectangleF geklammertesRechteck = new RectangleF(new PointF(DocExtent.X - 1, DocExtent.Y - 1), new SizeF(DocExtent.Width + 2, DocExtent.Height + 2));
			IGoCollection netzElementsInRect = PickObjectsInRectangle(true, true, geklammertesRechteck, GoPickInRectangleStyle.SelectableOnlyIntersectsBounds, null, 999999);

			Cursor = Cursors.WaitCursor;
			// Hier die Einfärbung bei allen das VIsibility on netzelements einschalten
			// wenn m_isEinfaerbungenTempOff gesetzt wird
			foreach (var netzObj in Document.GetEnumerator())
			{
				// Elements outside the padded visible area get the limit flag only when the
				// document is large.
				bool limitIsEinfaerbungenTempOff = m_havePerformanceIssue && !netzElementsInRect.Contains(netzObj);

				if (netzObj is IEvdaniaNetzElementEinfaerbbar)
				{
					(netzObj as IEvdaniaNetzElementEinfaerbbar).SwitchOn_DisplayStateHighDocScale(limitIsEinfaerbungenTempOff);
				}
				else if (netzObj is IViewerNode)
				{
					(netzObj as IViewerNode).NodeDaten.SwitchOn_DisplayStateHighDocScale(limitIsEinfaerbungenTempOff);
				}
			}

			Cursor = Cursors.Default;
		}

		private void SwitchOff_DisplayStateHighDocScale()
		{
			// Restoring details needs no visibility test, so every element is switched back.
			m_isDarstellungVerkleinert = false;
			Cursor = Cursors.WaitCursor;

			// Hier die Einfärbung bei allen das VIsibility on netzelements einschalten
			// wenn m_isEinfaerbungenTempOff gesetzt wird
			foreach (var netzObj in Document.GetEnumerator())
			{
				if (netzObj is IEvdaniaNetzElementEinfaerbbar)
				{
					(netzObj as IEvdaniaNetzElementEinfaerbbar).SwitchOff_DisplayStateHighDocScale();
				}
				else if (netzObj is IViewerNode)
				{
					(netzObj as IViewerNode).NodeDaten.SwitchOff_DisplayStateHighDocScale();
				}
			}

			Cursor = Cursors.Default;
		}

		#endregion V9.0.0

		#region Interface: IEvdaniaLaengsschnittNetzansicht

		/// <summary>
		/// Git die Nodenamen aus der InlineGrafik zurück.
		/// </summary>
		public HashSet<string> NetzansichtNodes
		{
			get
			{
				// Collects the names of all viewer nodes; the same name appears only once.
				HashSet<string> listeNodeNamen = new HashSet<string>();
				foreach (var goObj in Document)
				{
					if (goObj is IViewerNode)
					{
						IViewerNode node = goObj as IViewerNode;
						listeNodeNamen.Add(node.Name);
					}
				}

				return listeNodeNamen;
			}
		}

		public Form Hauptformular
		{
			get { return ViewerManager.Manager.Form; }
		}

		public void NetzansichtClearSelection()
		{
			Selection.Clear();
		}

		/// <summary>
		/// Gets the name of the selected database
		/// </summary>
		public string DatenbankName
		{
			get { return ViewerManager.Manager.LaengsschnittHelper.DatenbankName; }
		}

		public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
		{
			ViewerManager.Manager.LaengsschnittHelper.ShowLaengsschnitt(id, laengsschnittDefintion);
		}

		/// <summary>
		/// An element is shown when its name is in the list, and invers flips this. For example,
		/// with list {A} and invers, A is hidden and every other element of that type is shown.
		/// Objects without visibility support are left unchanged.
		/// </summary>
		private void ShowGruppeElement(HashSet<string> liste, GoObject obj, bool invers)
		{
			if (obj is IDiagramVisibleElement)
			{
				IDiagramVisibleElement visibleObject = obj as IDiagramVisibleElement;

				bool isZuOrdnungNeeded = liste.Contains(visibleObject.Name);

				if (invers)
				{
					isZuOrdnungNeeded = !isZuOrdnungNeeded;
				}

				visibleObject.Visible = isZuOrdnungNeeded;
			}
		}

		/// <summary>
		/// Does nothing without a database. A null assignment shows every element and clears the
		/// group filter. Otherwise the names are sorted by element kind, using the first flag that
		/// is set, each element is shown or hidden against the list for its kind, and the group
		/// filter is set to the assignment's group.
		/// </summary>
		public void ShowGruppe(GruppenzuordnungsListe zuordnung, bool invers)
		{

			if (ViewerManager.Manager.AktuelleDatenbank == null)
			{
				return;
			}

			bool einzeleinleiterVisible = ViewerManager.Manager.AktuelleDatenbank.EinzeleinleiterVisible;

			if (zuordnung == null)
			{
				foreach (var netzObj in Document)
				{
					if (netzObj is IDiagramVisibleElement)
					{
						IDiagramVisibleElement visibleObject = netzObj as IDiagramVisibleElement;
						// Every visible-capable element is shown, except a DiagramEel, which is
						// shown only when single dischargers are visible.
						if (!(netzObj is DiagramEel) | einzeleinleiterVisible)
						{
							visibleObject.Visible = true;
						}
					}
				}

				ViewerManager.Manager.AktuelleDatenbank.GruppenFilter = string.Empty;
			}
			else
			{
				HashSet<string> listeKnotenZuordnung = new HashSet<string>();
				HashSet<string> listeKantenZuordnung = new HashSet<string>();
				HashSet<string> listeEinzeleinleiterZuordnung = new HashSet<string>();
				HashSet<string> listeAussengebietZuordnung = new HashSet<string>();

				foreach (var zuord in zuordnung)
				{
					if (zuord.IsKnoten)
					{
						listeKnotenZuordnung.Add(zuord.ElementName);
					}
					else if (zuord.IsKante)
					{
						listeKantenZuordnung.Add(zuord.ElementName);
					}
					else if (zuord.IsEinzeleinleiter)
					{
						listeEinzeleinleiterZuordnung.Add(zuord.ElementName);
					}
					else if (zuord.IsAussengebiet)
					{
						listeAussengebietZuordnung.Add(zuord.ElementName);
					}
				}

				foreach (var netzObj in Document)
				{
					if (netzObj is IViewerNode)
					{
						ShowGruppeElement(listeKnotenZuordnung, netzObj, invers);
					}
					else if (netzObj is DiagramLink)
					{
						ShowGruppeElement(listeKantenZuordnung, netzObj, invers);
					}
					else if (netzObj is DiagramEel && einzeleinleiterVisible)
					{
						ShowGruppeElement(listeEinzeleinleiterZuordnung, netzObj, invers);
					}
					else if (netzObj is DiagramAg)
					{
						ShowGruppeElement(listeAussengebietZuordnung, netzObj, invers);
					}

					ViewerManager.Manager.AktuelleDatenbank.GruppenFilter = zuordnung.Gruppe;
				}
			}
		}

		public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition)
		{
			ViewerManager.Manager.LaengsschnittHelper.GroupLaengsschnitt(bezeichnung, kommentar, laengsschnittDefinition);
		}

		/// <summary>
		/// Test, ob die Datenbank vorhanden ist
		/// </summary>
		public bool CheckIsDbAvailable()
		{
			return ViewerManager.Manager.LaengsschnittHelper.CheckIsDbAvailable();
		}

		public string GetSelectedNetzansichtNodeName()
		{
			// Returns the name of the first viewer node in the selection, or an empty string when
			// no node is selected.
			string nodeName = "";
			foreach (var item in Selection)
			{
				if (item is IViewerNode)
				{
					nodeName = (item as IViewerNode).Name;
					break;
				}
			}

			return nodeName;
		}

		private string GetSelectedNetzansichtNodeName(string skipThisNode)
		{
			// Like the public overload, but passes over a node with the given name and returns the
			// first other selected node's name.
			string nodeName = "";
			foreach (var item in Selection)
			{
				if (item is IViewerNode)
				{
					IViewerNode node = item as IViewerNode;
					if (!node.Name.Equals(skipThisNode))
					{
						nodeName = node.Name;
						break;
					}
				}
			}

			return nodeName;
		}

		public string GetSelectedNetzansichtLinkName()
		{
			// Returns the name of the first selected DiagramLink, or an empty string when none is
			// selected.
			string linkName = "";
			foreach (var item in Selection)
			{
				if (item is DiagramLink)
				{
					linkName = (item as DiagramLink).Name;
					break;
				}
			}

			return linkName;
		}

		public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName)
		{
			return DiagramLink.FindLink(linkName, Document);
		}

		public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName)
		{
			// A node that is found but does not implement the longitudinal-section interface is
			// returned as null.
			var node = DiagramNode<ViewerNode>.FindDiagramNode(nodeName, Document);
			if (node is IEvdaniaNetzansichtLSNode)
			{
				return node as IEvdaniaNetzansichtLSNode;
			}

			return null;
		}

		public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown)
		{
			// The known link is passed on as a DiagramLink, and a null node is passed on as null.
			if (node != null)
			{
				return DiagramNode<ViewerNode>.GetAlleAnderenKanten((node as IDiagramNode).Node as ViewerNode, linkKnown as DiagramLink);
			}
			else
			{
				return DiagramNode<ViewerNode>.GetAlleAnderenKanten(null, linkKnown as DiagramLink);
			}
		}

		/// <summary>
		/// Speicherung in DB der Längsschitt Einstellung (Profil und Projekt) unter ini im Viewerprojekt
		/// </summary>
		/// <param name="fileName">
		/// Dateiname
		/// </param>
		/// <param name="projEinstellgLaengsschnitt">
		/// projektEinstellung
		/// </param>
		/// <returns>
		/// true wenn erfolgreich
		/// </returns>
		public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
		{
			return ViewerManager.Manager.LaengsschnittHelper.SaveProjEinstPathInDB(fileName, projEinstellgLaengsschnitt);
		}

		/// <summary>
		/// Löscht die Projekteinstellungen aus der DB
		/// </summary>
		/// <param name="relDateipfad"> </param>
		public void DeleteProjEinstPathInDB(string relDateipfad)
		{
			ViewerManager.Manager.LaengsschnittHelper.DeleteProjEinstPathInDB(relDateipfad);
		}

		public string GetIsRelDateipfadLaengsschnittdateiValid()
		{
			return ViewerManager.Manager.LaengsschnittHelper.GetIsRelDateipfadLaengsschnittdateiValid();
		}

		#endregion Interface: IEvdaniaLaengsschnittNetzansicht intelPersistenz

		#region NetzansichtViewInitialisation

		/// <summary>Initialisiert die Komponenten.</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetzansichtView));
			this.imageListEinzeleinleiterIcons = new System.Windows.Forms.ImageList(this.components);
			this.imageListTransportelement = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();

			this.imageListEinzeleinleiterIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEinzeleinleiterIcons.ImageStream")));
			this.imageListEinzeleinleiterIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListEinzeleinleiterIcons.Images.SetKeyName(0, "Haus40x40.png");
			this.imageListEinzeleinleiterIcons.Images.SetKeyName(1, "Gewerbe40x40.png");
			this.imageListEinzeleinleiterIcons.Images.SetKeyName(2, "Industrie42x42.png");
			this.imageListEinzeleinleiterIcons.Images.SetKeyName(3, "Regen40x40.gif");
			this.imageListEinzeleinleiterIcons.Images.SetKeyName(4, "th_transhintergr60x60.jpg");

			this.imageListTransportelement.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTransportelement.ImageStream")));
			this.imageListTransportelement.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTransportelement.Images.SetKeyName(0, "Buchstabe_P.png");
			this.imageListTransportelement.Images.SetKeyName(1, "Buchstabe_W.png");
			this.imageListTransportelement.Images.SetKeyName(2, "Buchstabe_S.png");
			this.imageListTransportelement.Images.SetKeyName(3, "Buchstabe_G.png");
			this.imageListTransportelement.Images.SetKeyName(4, "Buchstabe_Q.png");
			this.imageListTransportelement.Images.SetKeyName(5, "Buchstabe_H.png");
			this.imageListTransportelement.Images.SetKeyName(6, "Buchstabe_D.png");

			this.ImageList = this.imageListEinzeleinleiterIcons;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reads from Settings "Netzansicht".
		/// </summary>
		public void ReadNetzansichtsEinstellungen()
		{
			// The defaults are read first so that they can be used when reading the configuration
			// fails.
			ProduktabhaengigeEinstellung defaultEinstNetzansicht = ProduktabhaengigeEinstellung.GetDefaults(Properties.Settings.Default);

			// Collection ElementName and MappingName must not be empty. Parameter name: CollectionName
			try
			{
				// Any exception while reading the configuration is swallowed, and the defaults are
				// used instead.
				einstellungen = ProduktabhaengigeEinstellung.CreateFromConfig(HelperClassGeneral.GetLocalApplicationPath(),
			                                                              HelperClassGeneral.GetCommonApplicationPath(),
			                                                              HelperClassGeneral.ProductName,
			                                                              HelperClassGeneral.GetConfigFilePath(),
			                                                              defaultEinstNetzansicht);
			}
			catch
			{
				einstellungen = null;
			}

			// Einstellungen konnten nicht gelesen werden --> defaultEinstellung in Netzansicht nutzen
			if (einstellungen == null)
			{
				einstellungen = defaultEinstNetzansicht;
			}
		}

		/// <summary>
		/// ArithmeticExceptions from the base scroll-bar update are caught. Only the first one is
		/// logged and shown as a warning; later ones raise the counter and are swallowed silently.
		/// </summary>
		public override void UpdateScrollBars()
		{
			try
			{
				base.UpdateScrollBars();
			}
			catch (ArithmeticException ae)
			{
				scrollbarErrors++;
				if (scrollbarErrors < 2)
				{
					Log.Message(ae);
					MessageBox.Show(Evdania.Viewer.Core.Properties.Resources.ExceptionInNetzansicht + "\n\n" + ae.Message + "\n\n" + Evdania.Viewer.Core.Properties.Resources.NetzansichtArithmException_Hint, Evdania.Viewer.Core.Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
		#endregion NetzansichtViewInitialisation

		#region V11.0.2 Dateiexport (Zeichnung)
		/// <summary>
		/// The whole document is rendered to a bitmap. Only names ending exactly in ".jpg" are
		/// saved as JPEG; the check is case-sensitive, so ".JPG" and any other name are saved as
		/// PNG.
		/// </summary>
		public void SaveBitmap(string dateiname)
		{
			GetBitmapFromCollection(Document);

			// Dateiexport fehlerhaft bei großen PNG-Export.
			if (dateiname.EndsWith(".jpg"))
			{
				// http://stackoverflow.com/questions/6956110/graphics-drawimage-throws-argumentexception
				Bitmap bmp = GetBitmapFromCollection(Document);

				bmp.Save(dateiname, ImageFormat.Jpeg);
			}
			else
			{
				Bitmap bmp2 = GetBitmapFromCollection(Document);

				bmp2.Save(dateiname, ImageFormat.Png);
			}
		}
		#endregion V11.0.2
	}
}
