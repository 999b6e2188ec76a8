/*
 * Presents one sewage-plant node (KlaeranlageNode) in the property grid and keeps its values in
 * step with the inventory dataset. GetData loads the plant row selected by the node's UserFlags.
 * It then loads five child rows keyed by that row's id, creating any that are missing, and copies
 * their columns into private backing fields. Each property getter returns its field, and each
 * setter writes both the field and the matching row column, then marks the project modified.
 * Setters of switch-like values also call Toggle, which recomputes which PropertyCommands are
 * visible from the mode and those switches and then refreshes the grid. The constructor's fixed
 * order is: Init registers the commands, the monthly-factor object is created, GetData runs, and a
 * final Toggle applies the loaded values.
 */
using System.ComponentModel;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Infoklasse für KlaeranlageNode.
	/// </summary>
	[TypeConverter(typeof(KlaeranlageNodeSort))]
	public class KlaeranlageNodeInfo : BaseInfo
	{

		#region Defaults

		/// <summary>
		/// Fallback values. The first and fourth feed SetDefaultValues, the heterotrophic Arrhenius
		/// constant feeds ResetBelebungsBecken, the molar ratio and the P outflow value feed
		/// ResetPhosporElimination, and the last four feed ResetNitrifikation.
		/// </summary>
		private static readonly double defaultRuecklaufschlammverhaeltnis = 0.75;
		private static readonly double defaultMolVerhaeltnisFaellmittel = 1.5;
		private static readonly double defaultPAblaufkonzentration = 1;
		private static readonly double defaultMaxSinkgeschwindigkeitNKB = 0.1;
		private static readonly double defaultArrheniuskonstanteHeterotrophe = 1.072;
		private static readonly double defaultArrheniuskonstanteAutotrophe = 1.103;
		private static readonly double defaultSterberateAutotrophe = 0.072;
		private static readonly double defaultWachstumsrateAutotrophe = 0.47;
		private static readonly double defaultHalbwertskonstanteNH4N = 1;

		#endregion

		/// <summary>
		/// zugehöriger Node zum Info Objekt
		/// </summary>
		protected KlaeranlageNode myNode;

		#region Rows

		/// <summary>
		/// The main plant row comes from the node's UserFlags, and its id keys the five child rows
		/// below. Setters write straight into these rows, so each must be non-null before its
		/// setter runs; GetData guarantees this for the child rows by creating missing ones.
		/// </summary>
		protected KosimInventory.KlaeranlageRow row;
		protected KosimInventory.PhosphorfaellungRow rowPF;
		protected KosimInventory.NitrifikationRow rowNitri;
		protected KosimInventory.DenitrifikationRow rowDeni;
		protected KosimInventory.BelebungsbeckenRow rowBB;
		protected KosimInventory.VorklaerbeckenRow rowVKB;

		#endregion

		#region Private Properties

		/// <summary>
		/// Backing fields that mirror row columns. Getters read only these, so they reflect the
		/// rows as of the last GetData plus any later setter calls, not later direct edits to the
		/// rows.
		/// </summary>
		private string bezeichnung;
		private string beschreibung;
		private KlaeranlagenmodusKind modus;
		private bool ganglinieAblauf;
		private bool ganglinieZulauf;
		private double qmax;
		/// <summary>
		/// These two objects are created per instance with their parameter kind. GetData only
		/// assigns their IDBasiselement, and their setters never write a row column.
		/// </summary>
		private StoffparameterSonderbauwerkDescription mindestkonzentration = new StoffparameterSonderbauwerkDescription(TypStoffparameterSonderbauwerkKind.Mindestkonzentration);
		private StoffparameterSonderbauwerkDescription abbauleistung = new StoffparameterSonderbauwerkDescription(TypStoffparameterSonderbauwerkKind.Abbauleistung);
		/// <summary>
		/// Coordinates: GetData fills them from the row, and both the GaussKrueger setter and
		/// SetData copy them back.
		/// </summary>
		private GKKInfo gkk = new GKKInfo();
		private bool vorklaerbeckenVorhanden;
		private double grundflaecheVKB;
		private double mittlereHoeheVKB;
		private bool tropfkoerperVorhanden;
		private double grundflaecheTropfkoerper;
		private double mittlereHoeheTropfkoerper;
		private double spezBewuchsflaeche;
		private double feststoffTropfkoerperAblauf;
		private double faktNO3Reduktion;
		private double ruecklaufschlammverhaeltnis;
		private double schlammalterBelebung;
		private double tSGehaltKAZulauf;
		private double schlammindex;
		private double schlammgehalt;
		private double mittlereTemperaturBB;
		private bool mitJahresgang;
		/// <summary>
		/// Assigned in the constructor before GetData runs, because GetData calls
		/// SetFaktorenFromString on it. The parameterless constructor leaves it null.
		/// </summary>
		private MonatsfaktorenInfo monatsfaktorenJahresgang;
		private double verhaeltnisCSB_BSB;
		private bool filterNachgeschaltet;
		private double verrFaktTSAbtriebNB;
		private double verrFaktPhosphorAbflauf;
		private double verrFaktNH4_N;
		private double grundflaecheNKB;
		private double mittlereHoeheNKB;
		private double maxAbsinkgeschwindigkeitNKB;
		private double grundflaecheBB;
		private double mittlereHoeheBB;
		private DenitrifikationKind denitrifikation;
		private double anteilDenitrifikation;
		private double maxZuflussBelebungsbecken;
		private double erhoehungsfaktorWasser;
		private double erhoehungsfaktorSchmutz;
		private bool nitrifikationVorhanden;
		private double arrheniuskonstanteAutotrophe;
		private double arrheniuskonstanteHeterotrophe;
		private double sterberateAutotrophe;
		private double wachstumsrateAutotrophe;
		private double halbwertskonstanteNH4N;
		private double anteilNH4_NGesamtzulauf;
		private double ablaufkonzentrationOrg_N;
		private PhosphorFaellungKind phosphorFaellung;
		private double faktorBiolPhopshorElimination;
		private double molVerhaeltnisFaellmittel;
		private double pAblaufkonzentration;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="KlaeranlageNodeInfo"/>-Klasse.
		/// </summary>
		public KlaeranlageNodeInfo(KlaeranlageNode n)
		{
			// PropertyGrid muss in allen Fällen frei sein, da man sonst nicht wieder gelockert werden kann.
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;

			// Must be set first, because both id and GetData read myNode.UserFlags.
			myNode = n;
			id = myNode.UserFlags;
			// Must precede GetData: when a phosphorus row is missing, GetData's reset goes through
			// setters that call Toggle, and Toggle indexes PropertyCommands by name.
			Init();

			monatsfaktorenJahresgang = new MonatsfaktorenInfo();

			// Loads the rows, or creates and defaults them. During this call a reset may run
			// Toggle while modus and the other plant fields are not yet read from the row.
			GetData();
			// Re-evaluates visibility with every value now loaded, overriding any Toggle result
			// computed mid-way through GetData.
			Toggle();

		}

		/// <summary>
		/// Writes two defaults directly into the main row, so ruecklaufschlammverhaeltnis and
		/// maxAbsinkgeschwindigkeitNKB keep their old field values until GetData reads the row
		/// again. It then runs the three reset helpers.
		/// </summary>
		private void SetDefaultValues()
		{
			row.Ruecklaufschlammverhaeltnis = KlaeranlageNodeInfo.defaultRuecklaufschlammverhaeltnis;
			row.MaxAbsinkgeschwindigkeit = KlaeranlageNodeInfo.defaultMaxSinkgeschwindigkeitNKB;
			ResetPhosporElimination();
			ResetBelebungsBecken();
			ResetNitrifikation();
		}

		/// <summary>
		/// Initialisiert eine neue, leere Instanz der <see cref="KlaeranlageNodeInfo"/>-Klasse.
		/// </summary>
		public KlaeranlageNodeInfo()
		{
		}

		#endregion
		/// <summary>
		/// Captures two flags once and registers one command per property name.
		/// </summary>
		private void Init()
		{
			// True when the inventory's Stoffgroessen table has at least one row. Toggle combines
			// it with the mode to show the two Stoffparameter entries.
			an = KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Count > 0;
			// Result of Simulationsgrunddaten.Ganglinienausgabe on the project inventory. Toggle
			// uses it to show or hide both hydrograph switches.
			ao = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
			// Toggle looks entries up by these exact strings, so a name must be registered here
			// before Toggle uses it. The strings match the public property names, for example
			// MaxSinkgeschwindigkeitNKB rather than the field name.
			PropertyCommands.AddRange(new Misc.CustomControls.HelperClasses.PropertyCommand[]
				{
					new PropertyCommand("Abbauleistung", true, false),
					new PropertyCommand("Mindestkonzentration", true, false),
					new PropertyCommand("Qmax", true, false),
					new PropertyCommand("Modus", true, false),
					new PropertyCommand("GesimParameter", true, false),
					new PropertyCommand("GanglinieZulauf", true, false),
					new PropertyCommand("GanglinieAblauf", true, false),
					new PropertyCommand("TropfkoerperVorhanden", true, false),
					new PropertyCommand("GrundflaecheTropfkoerper", true, false),
					new PropertyCommand("MittlereHoeheTropfkoerper", true, false),
					new PropertyCommand("SpezBewuchsflaeche", true, false),
					new PropertyCommand("FeststoffTropfkoerperAblauf", true, false),
					new PropertyCommand("FaktNO3Reduktion", true, false),
					new PropertyCommand("PhosphorFaellung", true, false),
					new PropertyCommand("FaktorBiolPhopshorElimination", true, false),
					new PropertyCommand("MolVerhaeltnisFaellmittel", true, false),
					new PropertyCommand("PAblaufkonzentration", true, false),
					new PropertyCommand("FilterNachgeschaltet", true, false),
					new PropertyCommand("VerrFaktTSAbtriebNB", true, false),
					new PropertyCommand("VerrFaktNH4_N", true, false),
					new PropertyCommand("VerrFaktPhosphorAbflauf",true,false),
					new PropertyCommand("NitrifikationVorhanden", true, false),
					new PropertyCommand("ArrheniuskonstanteAutotrophe", true, false),
					new PropertyCommand("SterberateAutotrophe", true, false),
					new PropertyCommand("WachstumsrateAutotrophe", true, false),
					new PropertyCommand("HalbwertskonstanteNH4N", true, false),
					new PropertyCommand("AnteilNH4_NGesamtzulauf", true, false),
					new PropertyCommand("Denitrifikation", true, false),
					new PropertyCommand("AnteilDenitrifikation", true, false),
					new PropertyCommand("GrundflaecheNKB", true, false),
					new PropertyCommand("MittlereHoeheNKB", true, false),
					new PropertyCommand("MaxSinkgeschwindigkeitNKB", true, false),
					new PropertyCommand("Schlammindex", true, false),
					new PropertyCommand("GrundflaecheBB", true, false),
					new PropertyCommand("MittlereHoeheBB", true, false),
					new PropertyCommand("MaxZuflussBelebungsbecken", true, false),
					new PropertyCommand("ErhoehungsfaktorWasser", true, false),
					new PropertyCommand("ErhoehungsfaktorSchmutz", true, false),
					new PropertyCommand("ArrheniuskonstanteHeterotrophe", true, false),
					new PropertyCommand("Ruecklaufschlammverhaeltnis", true, false),
					new PropertyCommand("SchlammalterBelebung", true, false),
					new PropertyCommand("TSGehaltKAZulauf", true, false),
					new PropertyCommand("MittlereTemperaturBB", true, false),
					new PropertyCommand("MitJahresgang", true, false),
					new PropertyCommand("MonatsfaktorenJahresgang", true, false),
					new PropertyCommand("VerhaeltnisCSB_BSB", true, false),
					new PropertyCommand("Schlammgehalt", true, false),
					new PropertyCommand("VorklaerbeckenVorhanden", true, false),
					new PropertyCommand("MittlereHoeheVKB", true, false),
					new PropertyCommand("GrundflaecheVKB", true, false),
					new PropertyCommand("AblaufkonzentrationOrg_N", true, false),
					new PropertyCommand("AnteilNH4_NGesamtzulauf", true, false)
			});
		}

		/// <summary>
		/// Toggle
		/// </summary>
		public override void Toggle()
		{
			// Hidden in every mode, although the property and its row column still exist and can
			// be set.
			PropertyCommands["MaxZuflussBelebungsbecken"].Visible = false;
			// Both hydrograph switches depend only on ao, not on the mode.
			PropertyCommands["GanglinieZulauf"].Visible = ao;
			PropertyCommands["GanglinieAblauf"].Visible = ao;
			// Visible only when an is true and the mode is AbbauleistungMitMindestkonzentration;
			// in GESIM mode both Stoffparameter entries are hidden.
			PropertyCommands["Abbauleistung"].Visible = an && modus == KlaeranlagenmodusKind.AbbauleistungMitMindestkonzentration;
			PropertyCommands["Mindestkonzentration"].Visible = an && modus == KlaeranlagenmodusKind.AbbauleistungMitMindestkonzentration;

			// From here on each group follows one pattern: GESIM mode shows the group's switch,
			// and the switch reveals its detail values. For example, GESIM with
			// TropfkoerperVorhanden false shows the checkbox but hides the five trickling-filter
			// values below.
			PropertyCommands["TropfkoerperVorhanden"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["GrundflaecheTropfkoerper"].Visible = TropfkoerperVorhanden && modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["MittlereHoeheTropfkoerper"].Visible = TropfkoerperVorhanden && modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["SpezBewuchsflaeche"].Visible = TropfkoerperVorhanden && modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["FeststoffTropfkoerperAblauf"].Visible = TropfkoerperVorhanden && modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["FaktNO3Reduktion"].Visible = TropfkoerperVorhanden && modus == KlaeranlagenmodusKind.GESIM;

			PropertyCommands["PhosphorFaellung"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			// Any precipitation kind other than Keine shows all three values. Sim, which
			// ResetPhosporElimination sets, therefore shows them on a newly created row.
			PropertyCommands["FaktorBiolPhopshorElimination"].Visible = modus == KlaeranlagenmodusKind.GESIM && PhosphorFaellung != PhosphorFaellungKind.Keine;
			PropertyCommands["MolVerhaeltnisFaellmittel"].Visible = modus == KlaeranlagenmodusKind.GESIM && PhosphorFaellung != PhosphorFaellungKind.Keine;
			PropertyCommands["PAblaufkonzentration"].Visible = modus == KlaeranlagenmodusKind.GESIM && PhosphorFaellung != PhosphorFaellungKind.Keine;

			PropertyCommands["FilterNachgeschaltet"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			// The three correction factors appear only when a downstream filter is set.
			PropertyCommands["VerrFaktTSAbtriebNB"].Visible = modus == KlaeranlagenmodusKind.GESIM && FilterNachgeschaltet;
			PropertyCommands["VerrFaktNH4_N"].Visible = modus == KlaeranlagenmodusKind.GESIM && FilterNachgeschaltet;
			PropertyCommands["VerrFaktPhosphorAbflauf"].Visible = modus == KlaeranlagenmodusKind.GESIM && FilterNachgeschaltet;


			PropertyCommands["NitrifikationVorhanden"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			// Reads the field nitrifikationVorhanden directly, while other groups go through the
			// property. Both give the same value.
			PropertyCommands["ArrheniuskonstanteAutotrophe"].Visible = modus == KlaeranlagenmodusKind.GESIM && nitrifikationVorhanden;
			PropertyCommands["SterberateAutotrophe"].Visible = modus == KlaeranlagenmodusKind.GESIM && nitrifikationVorhanden;
			PropertyCommands["WachstumsrateAutotrophe"].Visible = modus == KlaeranlagenmodusKind.GESIM && nitrifikationVorhanden;
			PropertyCommands["HalbwertskonstanteNH4N"].Visible = modus == KlaeranlagenmodusKind.GESIM && nitrifikationVorhanden;
			PropertyCommands["AnteilNH4_NGesamtzulauf"].Visible = modus == KlaeranlagenmodusKind.GESIM && nitrifikationVorhanden;
			PropertyCommands["AblaufkonzentrationOrg_N"].Visible = modus == KlaeranlagenmodusKind.GESIM && nitrifikationVorhanden;

			PropertyCommands["Denitrifikation"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			// The volume share is shown for every denitrification kind except Keine.
			PropertyCommands["AnteilDenitrifikation"].Visible = modus == KlaeranlagenmodusKind.GESIM && Denitrifikation != DenitrifikationKind.Keine;

			// Secondary clarifier geometry depends on GESIM mode alone and has no switch.
			PropertyCommands["GrundflaecheNKB"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["MittlereHoeheNKB"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["MaxSinkgeschwindigkeitNKB"].Visible = modus == KlaeranlagenmodusKind.GESIM;

			// Aeration-tank and sludge values likewise need only GESIM mode.
			PropertyCommands["GrundflaecheBB"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["MittlereHoeheBB"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["ErhoehungsfaktorWasser"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["ErhoehungsfaktorSchmutz"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["ArrheniuskonstanteHeterotrophe"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["Ruecklaufschlammverhaeltnis"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["SchlammalterBelebung"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["Schlammindex"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["TSGehaltKAZulauf"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["MittlereTemperaturBB"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["MitJahresgang"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			// Monthly factors additionally require MitJahresgang, whose setter calls Toggle so the
			// entry appears as soon as it is checked.
			PropertyCommands["MonatsfaktorenJahresgang"].Visible = modus == KlaeranlagenmodusKind.GESIM && mitJahresgang;
			PropertyCommands["VerhaeltnisCSB_BSB"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			PropertyCommands["Schlammgehalt"].Visible = modus == KlaeranlagenmodusKind.GESIM;

			PropertyCommands["VorklaerbeckenVorhanden"].Visible = modus == KlaeranlagenmodusKind.GESIM;
			// Pre-clarifier geometry requires the VorklaerbeckenVorhanden switch.
			PropertyCommands["MittlereHoeheVKB"].Visible = modus == KlaeranlagenmodusKind.GESIM && vorklaerbeckenVorhanden;
			PropertyCommands["GrundflaecheVKB"].Visible = modus == KlaeranlagenmodusKind.GESIM && vorklaerbeckenVorhanden;

			// Runs after the nitrification block and so decides the final state: in GESIM mode
			// AnteilNH4_NGesamtzulauf is visible even when nitrification is switched off.
			PropertyCommands["AnteilNH4_NGesamtzulauf"].Visible = modus == KlaeranlagenmodusKind.GESIM;

			// Setters call Toggle on each switch change, so this refresh redraws the grid with the
			// new Visible flags immediately.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		#region Properties

		/// <summary>
		/// Der zugehörige Node.
		/// </summary>
		[Browsable(false)]
		public KlaeranlageNode KlaeranlageNode
		{
			// Replacing the node does not rebind the rows: they stay tied to the previous node's
			// UserFlags until GetData runs again.
			get { return myNode; }
			set { myNode = value; }
		}

		public override string ToString()
		{
			// Lists and the grid show the node's own text, not the Bezeichnung field.
			return myNode.Text;
		}

		public override void SetLabel()
		{
			// Updates the node's label first, then flags the project as modified.
			myNode.SetLabel();
			this.SetKosimProjectModified();
		}

		/// <summary>
		/// Bezeichnung der Kläranlage.
		/// </summary>
		public string Bezeichnung
		{
			get { return bezeichnung; }
			// Updates the field and the row, then runs the grid manager's Check before SetLabel
			// relabels the node and marks the project modified.
			set { bezeichnung = value; row.Bezeichnung = value; MainForm.App.GetCurrentPropertyGridManager().Check(); SetLabel(); }
		}

		/// <summary>
		/// Beschreibung der Kläranlage.
		/// </summary>
		public string Beschreibung
		{
			get { return beschreibung; }
			set { beschreibung = value; row.Beschreibung = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Modus der Kläranlagenberechnung.
		/// </summary>
		[TypeConverter(typeof(KlaeranlagenmodusKindConverter))]
		public KlaeranlagenmodusKind Modus
		{
			get { return modus; }
			// Stored in the row as an int, which GetData casts back. Toggle follows because almost
			// every visibility rule depends on the mode.
			set { modus = value; row.Modus = (int)value; this.SetKosimProjectModified(); Toggle(); }
		}

		/// <summary>
		/// Ganglinie des Ablaufs ausgeben
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieAblauf
		{
			get { return ganglinieAblauf; }
			set { ganglinieAblauf = value; row.GanglinieAblauf = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Ganglinie des Zulaufs ausgeben
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieZulauf
		{
			get { return ganglinieZulauf; }
			set { ganglinieZulauf = value; row.GanglinieZulauf = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Qmax
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double Qmax
		{
			get { return qmax; }
			// Runs the same grid-manager Check as Bezeichnung before marking the project modified.
			set { qmax = value; row.Qmax = value; MainForm.App.GetCurrentPropertyGridManager().Check(); this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Stoffparameter für Sonderbauwerk Nr. 2 Abscheider
		/// </summary>
		[Editor(typeof(StoffparameterSonderbauwerkEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public StoffparameterSonderbauwerkDescription Mindestkonzentration
		{
			get { return mindestkonzentration; }
			// Only replaces the object reference; no row column is written here.
			set { mindestkonzentration = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Stoffparameter für Sonderbauwerk Nr. 2 Abscheider
		/// </summary>
		[Editor(typeof(StoffparameterSonderbauwerkEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public StoffparameterSonderbauwerkDescription Abbauleistung
		{
			get { return abbauleistung; }
			// Like Mindestkonzentration, this keeps the object and leaves every row column
			// unchanged.
			set { abbauleistung = value; this.SetKosimProjectModified(); this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// GKK
		/// </summary>
		public GKKInfo GaussKrueger
		{
			get { return gkk; }
			// Keeps the given object as gkk and copies its three coordinates into the main row. A
			// null value throws at value.GKKHoch, after gkk has already been replaced.
			set { gkk = value; row.GKKHoch = value.GKKHoch; row.GKKRechts = value.GKKRechts; row.mNN = value.mNN; this.SetKosimProjectModified(); }
		}

		#region Zusatzparameter

		/// <summary>
		/// Geometrische Abschätzung Vorklärbecken vorhanden
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool VorklaerbeckenVorhanden
		{
			get { return vorklaerbeckenVorhanden; }
			// Writes to the pre-clarifier row rather than the main row, then runs Toggle so the
			// two geometry values show or hide.
			set { vorklaerbeckenVorhanden = value; rowVKB.VorklaerBeckenVorhanden = value; this.SetKosimProjectModified(); Toggle(); }
		}

		/// <summary>
		/// Grundfläche VKB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double GrundflaecheVKB
		{
			get { return grundflaecheVKB; }
			// Column name differs from the property: GrundflaecheVorklaerbecken in rowVKB.
			set { grundflaecheVKB = value; rowVKB.GrundflaecheVorklaerbecken = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Mittlere Tiefe VKB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MittlereHoeheVKB
		{
			get { return mittlereHoeheVKB; }
			set { mittlereHoeheVKB = value; rowVKB.MittlereHoeheVorklaerbecken = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Tropfkörper vorhanden
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool TropfkoerperVorhanden
		{
			get { return tropfkoerperVorhanden; }
			// Runs Toggle before marking the project modified. Both steps run either way.
			set { tropfkoerperVorhanden = value; row.TropfkoerperVorhanden = value; Toggle(); this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Grundfläche Tropfkörper
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double GrundflaecheTropfkoerper
		{
			get { return grundflaecheTropfkoerper; }
			set { grundflaecheTropfkoerper = value; row.GrundflaecheTropfkoerper = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Mittlere Höhe Tropfkörper
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MittlereHoeheTropfkoerper
		{
			get { return mittlereHoeheTropfkoerper; }
			set { mittlereHoeheTropfkoerper = value; row.MittlereHoeheTropfkoerper = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// spez. Bewuchsfläche des Tropfkörpers
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SpezBewuchsflaeche
		{
			get { return spezBewuchsflaeche; }
			set { spezBewuchsflaeche = value; row.SpezBewuchsflaeche = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Feststoffkonzentration im Tropfkörperablauf
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double FeststoffTropfkoerperAblauf
		{
			get { return feststoffTropfkoerperAblauf; }
			set { feststoffTropfkoerperAblauf = value; row.FeststoffTropfkoerperAblauf = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Faktor der NO3-Reduktion in Tropfkörpern
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double FaktNO3Reduktion
		{
			get { return faktNO3Reduktion; }
			set { faktNO3Reduktion = value; row.FaktNO3Reduktion = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Rücklaufschlammverhältnis
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Ruecklaufschlammverhaeltnis
		{
			get { return ruecklaufschlammverhaeltnis; }
			// SetDefaultValues can also fill this column directly with 0.75 without touching the
			// field.
			set { ruecklaufschlammverhaeltnis = value; row.Ruecklaufschlammverhaeltnis = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// SchlammalterBelebung
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SchlammalterBelebung
		{
			get { return schlammalterBelebung; }
			set { schlammalterBelebung = value; row.SchlammalterBelebung = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// TS(KA-Zulauf)
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double TSGehaltKAZulauf
		{
			get { return tSGehaltKAZulauf; }
			set { tSGehaltKAZulauf = value; row.TSGehaltKAZulauf = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Schlammindex im Nachklärbecken
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Schlammindex
		{
			get { return schlammindex; }
			set { schlammindex = value; row.Schlammindex = value; this.SetKosimProjectModified(); }
		}
		/// <summary>
		/// Schlammgehalt
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Schlammgehalt
		{
			get { return schlammgehalt; }
			set { schlammgehalt = value; row.Schlammgehalt = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Mittlere Temperatur im Belebungsbecken
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MittlereTemperaturBB
		{
			get { return mittlereTemperaturBB; }
			set { mittlereTemperaturBB = value; row.MittlereTemperaturBB = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Mit Jahresgang
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool MitJahresgang
		{
			get { return mitJahresgang; }
			// Toggle shows or hides MonatsfaktorenJahresgang to match the new value.
			set { mitJahresgang = value; row.MitJahresgang = value; this.SetKosimProjectModified(); Toggle(); }
		}

		/// <summary>
		/// Monatsfaktoren für Jahresgang
		/// </summary>
		[Editor(typeof(MonatsfaktorenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public MonatsfaktorenInfo MonatsfaktorenJahresgang
		{
			get { return monatsfaktorenJahresgang; }
			set
			{
				// A null value is ignored: the factors, the row and the modified flag all stay
				// unchanged.
				if (value != null)
				{
					// Reads the editor's values into the instance held here instead of swapping
					// the reference, so the object created in the constructor stays the one
					// GetData parses into.
					monatsfaktorenJahresgang.ReadFromInfo(value);
					// Stored as a string column; GetData turns it back into factors with
					// SetFaktorenFromString.
					row.MonatsfaktorenJahresgang = monatsfaktorenJahresgang.GetFaktorenAsString();
					this.SetKosimProjectModified();
				}
			}
		}

		/// <summary>
		/// verrhaeltnisCSB_BSB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VerhaeltnisCSB_BSB
		{
			get { return verhaeltnisCSB_BSB; }
			set { verhaeltnisCSB_BSB = value; row.VerhaeltnisCSB_BSB = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Filter Nachgeschaltet
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool FilterNachgeschaltet
		{
			get { return filterNachgeschaltet; }
			// Stored in the row column FilterVorhanden. Toggle then shows or hides the three
			// filter correction factors.
			set { filterNachgeschaltet = value; row.FilterVorhanden = value; this.SetKosimProjectModified(); Toggle(); }
		}

		/// <summary>
		/// Faktor TS-Abtrieb NB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VerrFaktTSAbtriebNB
		{
			get { return verrFaktTSAbtriebNB; }
			set { verrFaktTSAbtriebNB = value; row.VerrFaktTSAbtriebNB = value; this.SetKosimProjectModified(); }
		}
		/// <summary>
		/// Faktor Phosphor-Ablauf
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VerrFaktPhosphorAbflauf
		{
			get { return verrFaktPhosphorAbflauf; }
			set { verrFaktPhosphorAbflauf = value; row.VerrFaktPhosphorAbflauf = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Faktor NH4-N
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VerrFaktNH4_N
		{
			get { return verrFaktNH4_N; }
			set { verrFaktNH4_N = value; row.VerrFaktNH4_N = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Grundfläche NKB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double GrundflaecheNKB
		{
			get { return grundflaecheNKB; }
			// The row columns use the long name Nachklaerbecken for the NKB values.
			set { grundflaecheNKB = value; row.GrundflaecheNachklaerbecken = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Mittlere Höhe NKB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MittlereHoeheNKB
		{
			get { return mittlereHoeheNKB; }
			set { mittlereHoeheNKB = value; row.MittlereHoeheNachklaerbecken = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Max. Sinkgeschwindigkeit NKB
		/// </summary>       
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MaxSinkgeschwindigkeitNKB
		{
			get { return maxAbsinkgeschwindigkeitNKB; }
			// Property, field and column names differ here: MaxSinkgeschwindigkeitNKB,
			// maxAbsinkgeschwindigkeitNKB and MaxAbsinkgeschwindigkeit.
			set { maxAbsinkgeschwindigkeitNKB = value; row.MaxAbsinkgeschwindigkeit = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Grundfläche BB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double GrundflaecheBB
		{
			get { return grundflaecheBB; }
			// Aeration-tank geometry lives in rowBB, not in the main plant row.
			set { grundflaecheBB = value; rowBB.GrundflaecheBelebungsbecken = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Mittlere Höhe BB
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MittlereHoeheBB
		{
			get { return mittlereHoeheBB; }
			set { mittlereHoeheBB = value; rowBB.MittlereHoeheBelebungsbecken = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Denitrifikation vorhanden
		/// </summary>
		[TypeConverter(typeof(DenitrifikationTypeConverter))]
		public DenitrifikationKind Denitrifikation
		{
			get { return denitrifikation; }
			// The kind is stored as an int in rowDeni. Toggle shows AnteilDenitrifikation for
			// every kind except Keine.
			set { denitrifikation = value; rowDeni.TypDenitrifikation = (int)value; this.SetKosimProjectModified(); Toggle(); }
		}

		/// <summary>
		/// Anteil des Denitrifikationsvolumens am Gesamtvolumen
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double AnteilDenitrifikation
		{
			get { return anteilDenitrifikation; }
			// Written to rowDeni, while ResetBelebungsBecken zeroes this field when it resets the
			// aeration tank.
			set { anteilDenitrifikation = value; rowDeni.AnteilDenitriVolGesamtVol = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Max. Zufluss Belebungsbecken
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MaxZuflussBelebungsbecken
		{
			get { return maxZuflussBelebungsbecken; }
			// Settable and saved to rowBB even though Toggle always hides it from the grid.
			set { maxZuflussBelebungsbecken = value; rowBB.MaxZuflussBelebungsbecken = value; this.SetKosimProjectModified(); }
		}
		/// <summary>
		/// Erhöhungswert Wasser für Nitrifikation
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double ErhoehungsfaktorWasser
		{
			get { return erhoehungsfaktorWasser; }
			set { erhoehungsfaktorWasser = value; rowBB.ErhoehungsfaktorWasser = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Erhöhungswert Schmutz für Nitrifikation
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double ErhoehungsfaktorSchmutz
		{
			get { return erhoehungsfaktorSchmutz; }
			set { erhoehungsfaktorSchmutz = value; rowBB.ErhoehungsfaktorSchmutz = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Nitrifikation vorhanden
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool NitrifikationVorhanden
		{
			get { return nitrifikationVorhanden; }
			// This and the other nitrification and phosphorus setters below write the row and
			// call SetKosimProjectModified.
			set { nitrifikationVorhanden = value; rowNitri.NitrifikationVorhanden = value; this.SetKosimProjectModified(); Toggle(); }
		}

		/// <summary>
		/// ArrheniuskonstanteAutotrophe
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double ArrheniuskonstanteAutotrophe
		{
			get { return arrheniuskonstanteAutotrophe; }
			// Stored in rowNitri's ArrheniuskonstanteHeterotrophe column, the same column GetData
			// reads back into arrheniuskonstanteAutotrophe, so the value survives a reload.
			set { arrheniuskonstanteAutotrophe = value; rowNitri.ArrheniuskonstanteHeterotrophe = value; this.SetKosimProjectModified(); }
		}
		/// <summary>
		/// ArrheniuskonstanteHeterotrophe
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double ArrheniuskonstanteHeterotrophe
		{
			get { return arrheniuskonstanteHeterotrophe; }
			// This heterotrophic constant goes to rowBB's column of the same name, which is
			// separate from the nitrification row's column.
			set { arrheniuskonstanteHeterotrophe = value; rowBB.ArrheniuskonstanteHeterotrophe = value; this.SetKosimProjectModified(); }
		}
		/// <summary>
		/// SterberateAutotrophe
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SterberateAutotrophe
		{
			get { return sterberateAutotrophe; }
			set { sterberateAutotrophe = value; rowNitri.SterberateAutotrophe = value; this.SetKosimProjectModified(); }
		}
		/// <summary>
		/// WachstumsrateAutotrophe
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double WachstumsrateAutotrophe
		{
			get { return wachstumsrateAutotrophe; }
			set { wachstumsrateAutotrophe = value; rowNitri.WachstumsrateAutotrophe = value; this.SetKosimProjectModified(); }
		}
		/// <summary>
		/// Halbwertskonstante NH4N
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double HalbwertskonstanteNH4N
		{
			get { return halbwertskonstanteNH4N; }
			// The column is named HalbwertkonstanteNH4_N in rowNitri.
			set { halbwertskonstanteNH4N = value; rowNitri.HalbwertkonstanteNH4_N = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Anteil NH4N am Gesamtzulauf
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double AnteilNH4_NGesamtzulauf
		{
			get { return anteilNH4_NGesamtzulauf; }
			set { anteilNH4_NGesamtzulauf = value; rowNitri.AnteilNH4_NGesamtzulauf = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Ablaufkonzentration_orgN
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double AblaufkonzentrationOrg_N
		{
			get { return ablaufkonzentrationOrg_N; }
			set { ablaufkonzentrationOrg_N = value; rowNitri.AblaufkonzentrationOrg_N = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Phosphorfällung vorhanden
		/// </summary>
		public PhosphorFaellungKind PhosphorFaellung
		{
			get { return phosphorFaellung; }
			// Stored as an int in rowPF. Toggle then shows the three precipitation values unless
			// the kind is Keine.
			set { phosphorFaellung = value; rowPF.TypPhosphorfaellung = (int)value; this.SetKosimProjectModified(); Toggle(); }
		}

		/// <summary>
		/// Faktor der biologischen Phosphorelimination
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double FaktorBiolPhopshorElimination
		{
			get { return faktorBiolPhopshorElimination; }
			set { faktorBiolPhopshorElimination = value; rowPF.FaktorBiolPhopshorElimination = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// Molverhältnis Fällmittel
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MolVerhaeltnisFaellmittel
		{
			get { return molVerhaeltnisFaellmittel; }
			set { molVerhaeltnisFaellmittel = value; rowPF.MolVerhaeltnisFaellmittel = value; this.SetKosimProjectModified(); }
		}

		/// <summary>
		/// P-Ablaufkonzentration
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double PAblaufkonzentration
		{
			get { return pAblaufkonzentration; }
			// Stored in rowPF's Halbwertkonstante column, which GetData reads back into
			// pAblaufkonzentration.
			set { pAblaufkonzentration = value; rowPF.Halbwertkonstante = value; this.SetKosimProjectModified(); }
		}

		#endregion

		#endregion

		/// <summary>
		/// Loads the main row, then each child table in a fixed order: phosphorus, nitrification,
		/// denitrification, aeration tank and pre-clarifier. It fills the main-row fields last, so
		/// those fields hold their earlier values while any reset runs.
		/// </summary>
		public override void GetData()
		{
			// Located by the node's UserFlags; its id is the key for every child lookup that
			// follows.
			row = Klaeranlage.Get(ref KosimProject.inventoryManager, myNode.UserFlags);

			#region Phosphorfällung holen

			rowPF = Phosphorfaellung.Get(ref KosimProject.inventoryManager, this.row.id);
			if (rowPF == null)
			{
				// The new row is fetched again after Create, so rowPF refers to the row actually
				// stored in the dataset.
				Phosphorfaellung.Create(ref KosimProject.inventoryManager, this.row.id);
				rowPF = Phosphorfaellung.Get(ref KosimProject.inventoryManager, this.row.id);
				// Goes through the property setters, so the defaults are written into the new row,
				// the project is marked modified and Toggle runs.
				ResetPhosporElimination();
			}
			else
			{
				// An existing row is read into the fields directly, so loading does not mark the
				// project modified or call Toggle.
				phosphorFaellung = (PhosphorFaellungKind)rowPF.TypPhosphorfaellung;
				faktorBiolPhopshorElimination = rowPF.FaktorBiolPhopshorElimination;
				molVerhaeltnisFaellmittel = rowPF.MolVerhaeltnisFaellmittel;
				pAblaufkonzentration = rowPF.Halbwertkonstante;
			}

			#endregion

			#region Nitrifikation holen

			rowNitri = Nitrifikation.Get(ref KosimProject.inventoryManager, this.row.id);
			if (rowNitri == null)
			{
				Nitrifikation.Create(ref KosimProject.inventoryManager, this.row.id);
				rowNitri = Nitrifikation.Get(ref KosimProject.inventoryManager, this.row.id);
				// Sets only the fields, so the new nitrification row keeps whatever values Create
				// gave it until a setter writes them.
				ResetNitrifikation();
			}
			else
			{
				nitrifikationVorhanden = rowNitri.NitrifikationVorhanden;
				// Reads the column that the ArrheniuskonstanteAutotrophe setter writes.
				arrheniuskonstanteAutotrophe = rowNitri.ArrheniuskonstanteHeterotrophe;
				sterberateAutotrophe = rowNitri.SterberateAutotrophe;
				wachstumsrateAutotrophe = rowNitri.WachstumsrateAutotrophe;
				halbwertskonstanteNH4N = rowNitri.HalbwertkonstanteNH4_N;
				ablaufkonzentrationOrg_N = rowNitri.AblaufkonzentrationOrg_N;
				anteilNH4_NGesamtzulauf = rowNitri.AnteilNH4_NGesamtzulauf;
			}

			#endregion

			#region Denitrifikation holen

			rowDeni = Data.Inventory.Denitrifikation.Get(ref KosimProject.inventoryManager, this.row.id);
			if (rowDeni == null)
			{
				// No reset follows, so denitrifikation and anteilDenitrifikation keep their
				// current field values. On a new instance these are the enum's zero value and 0.
				Data.Inventory.Denitrifikation.Create(ref KosimProject.inventoryManager, this.row.id);
				rowDeni = Data.Inventory.Denitrifikation.Get(ref KosimProject.inventoryManager, this.row.id);
			}
			else
			{
				// Cast from the stored int back to the enum.
				denitrifikation = (DenitrifikationKind)rowDeni.TypDenitrifikation;
				anteilDenitrifikation = rowDeni.AnteilDenitriVolGesamtVol;
			}

			#endregion

			#region Belebungsbecken holen

			rowBB = Belebungsbecken.Get(ref KosimProject.inventoryManager, this.row.id);
			if (rowBB == null)
			{
				Belebungsbecken.Create(ref KosimProject.inventoryManager, this.row.id);
				rowBB = Belebungsbecken.Get(ref KosimProject.inventoryManager, this.row.id);
				// Sets only the fields. Because denitrification was read earlier, this also sets
				// anteilDenitrifikation to 0 even when rowDeni holds another value.
				ResetBelebungsBecken();
			}
			else
			{
				grundflaecheBB = rowBB.GrundflaecheBelebungsbecken;
				mittlereHoeheBB = rowBB.MittlereHoeheBelebungsbecken;
				maxZuflussBelebungsbecken = rowBB.MaxZuflussBelebungsbecken;
				erhoehungsfaktorSchmutz = rowBB.ErhoehungsfaktorSchmutz;
				erhoehungsfaktorWasser = rowBB.ErhoehungsfaktorWasser;
				arrheniuskonstanteHeterotrophe = rowBB.ArrheniuskonstanteHeterotrophe;
			}

			#endregion

			#region Vorklaerbecken holen

			rowVKB = Vorklaerbecken.Get(ref KosimProject.inventoryManager, this.row.id);
			if (rowVKB == null)
			{
				// Created without a reset, so the pre-clarifier fields keep their current values:
				// false and 0 on a new instance.
				Vorklaerbecken.Create(ref KosimProject.inventoryManager, this.row.id);
				rowVKB = Vorklaerbecken.Get(ref KosimProject.inventoryManager, this.row.id);
			}
			else
			{
				grundflaecheVKB = rowVKB.GrundflaecheVorklaerbecken;
				mittlereHoeheVKB = rowVKB.MittlereHoeheVorklaerbecken;
				vorklaerbeckenVorhanden = rowVKB.VorklaerBeckenVorhanden;
			}

			#endregion

			if (row != null)
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				// The stored int is cast back to the mode enum that Toggle evaluates.
				modus = (KlaeranlagenmodusKind)row.Modus;
				ganglinieZulauf = row.GanglinieZulauf;
				ganglinieAblauf = row.GanglinieAblauf;
				filterNachgeschaltet = row.FilterVorhanden;
				verrFaktNH4_N = row.VerrFaktNH4_N;
				verrFaktPhosphorAbflauf = row.VerrFaktPhosphorAbflauf;
				verrFaktTSAbtriebNB = row.VerrFaktTSAbtriebNB;
				tropfkoerperVorhanden = row.TropfkoerperVorhanden;
				grundflaecheTropfkoerper = row.GrundflaecheTropfkoerper;
				mittlereHoeheTropfkoerper = row.MittlereHoeheTropfkoerper;
				faktNO3Reduktion = row.FaktNO3Reduktion;
				feststoffTropfkoerperAblauf = row.FeststoffTropfkoerperAblauf;
				spezBewuchsflaeche = row.SpezBewuchsflaeche;
				grundflaecheNKB = row.GrundflaecheNachklaerbecken;
				mittlereHoeheNKB = row.MittlereHoeheNachklaerbecken;
				maxAbsinkgeschwindigkeitNKB = row.MaxAbsinkgeschwindigkeit;
				schlammindex = row.Schlammindex;
				ruecklaufschlammverhaeltnis = row.Ruecklaufschlammverhaeltnis;
				schlammalterBelebung = row.SchlammalterBelebung;
				tSGehaltKAZulauf = row.TSGehaltKAZulauf;
				mittlereTemperaturBB = row.MittlereTemperaturBB;
				mitJahresgang = row.MitJahresgang;
				// Parses the stored string into the instance the constructor created before this
				// call.
				monatsfaktorenJahresgang.SetFaktorenFromString(row.MonatsfaktorenJahresgang);
				verhaeltnisCSB_BSB = row.VerhaeltnisCSB_BSB;
				schlammgehalt = row.Schlammgehalt;
				qmax = row.Qmax;
				// Ties both Stoffparameter objects to this plant's row id.
				mindestkonzentration.IDBasiselement = row.id;
				abbauleistung.IDBasiselement = row.id;
				// Fills the shared coordinate object that SetData and the GaussKrueger setter
				// later write back.
				gkk.GKKRechts = row.GKKRechts;
				gkk.GKKHoch = row.GKKHoch;
				gkk.mNN = row.mNN;
			}
		}

		#region SetDefaultValues

		/// <summary>
		/// Uses the property setters, so it needs rowPF to be non-null and the commands to be
		/// registered. Each value goes into rowPF, and the PhosphorFaellung setter calls Toggle.
		/// </summary>
		private void ResetPhosporElimination()
		{
			PhosphorFaellung = PhosphorFaellungKind.Sim;
			// The biological elimination factor defaults to 0.6; it has no named constant.
			FaktorBiolPhopshorElimination = 0.6;
			MolVerhaeltnisFaellmittel = defaultMolVerhaeltnisFaellmittel;
			PAblaufkonzentration = defaultPAblaufkonzentration;
		}

		/// <summary>
		/// Assigns the backing fields directly, so rowNitri, the modified flag and Toggle are left
		/// alone. Nitrification starts switched on, and both the NH4 share and the organic N
		/// outflow start at 0.
		/// </summary>
		private void ResetNitrifikation()
		{
			nitrifikationVorhanden = true;
			arrheniuskonstanteAutotrophe = defaultArrheniuskonstanteAutotrophe;
			sterberateAutotrophe = defaultSterberateAutotrophe;
			wachstumsrateAutotrophe = defaultWachstumsrateAutotrophe;
			halbwertskonstanteNH4N = defaultHalbwertskonstanteNH4N;
			anteilNH4_NGesamtzulauf = 0;
			ablaufkonzentrationOrg_N = 0;
		}

		/// <summary>
		/// Assigns the backing fields only. The geometry, maximum inflow and both increase factors
		/// start at 0, and only the heterotrophic Arrhenius constant gets a non-zero default.
		/// </summary>
		private void ResetBelebungsBecken()
		{
			grundflaecheBB = 0;
			mittlereHoeheBB = 0;
			anteilDenitrifikation = 0;
			arrheniuskonstanteHeterotrophe = defaultArrheniuskonstanteHeterotrophe;
			maxZuflussBelebungsbecken = 0;
			erhoehungsfaktorWasser = 0;
			erhoehungsfaktorSchmutz = 0;
		}

		#endregion

		/// <summary>
		/// Copies only the coordinates back into the main row. Every other column is written by its
		/// property setter at the time of change.
		/// </summary>
		public override void SetData()
		{
			if (row != null)
			{
				row.GKKRechts = gkk.GKKRechts;
				row.GKKHoch = gkk.GKKHoch;
				row.mNN = gkk.mNN;
			}

		}
	}
}
