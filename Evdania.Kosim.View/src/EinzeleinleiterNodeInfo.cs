/*
 * Shows one Einzeleinleiter inventory row in the property grid as an editable object. The
 * constructor loads the row through Einzeleinleiter.Get, keyed by the node's UserFlags, and copies
 * its columns into fields; Toggle then decides which grid entries are visible. Each property
 * setter updates its field and writes straight into that same dataset row, so edits need no
 * separate save step; it then calls either the grid manager's Check or SetKosimProjectModified.
 * Setters dereference row, so GetData must have found a row before any setter runs. Lookup-backed
 * values such as periods, rain station and parameter set are held as display names and translated
 * to and from inventory IDs.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View
{
    [TypeConverter(typeof(EinzeleinleiterNodeSort))]
    public class EinzeleinleiterNodeInfo : BaseInfo
    {
        #region Fields

        /// <summary>
        /// Tree node this object describes: its UserFlags is the row key, its Text is what ToString
        /// returns, and SetLabel is delegated to it.
        /// </summary>
        protected EinzeleinleiterNode myNode;
        /// <summary>
        /// Dataset row that every setter writes into directly; it is null until GetData runs and
        /// stays null if Einzeleinleiter.Get finds no row for the node's ID.
        /// </summary>
        protected KosimInventory.EinzeleinleiterRow row;
        /// <summary>
        /// Read once in Init; Toggle shows Regenstation only when this equals
        /// UeberregnungKind.ungleichmaessig.
        /// </summary>
        protected UeberregnungKind typUeberregnung;
        private string bezeichnung;
        private string beschreibung;
        private bool periodischeEinleitung;
        private double wasserverbrauch;
        private TypWasserverbrauchEinzeleinleiterKind typWasserverbrauch;
        private double einwohnerwerte;
        /// <summary>
        /// Each period selector is created with its period kind; GetData later gives it this row's
        /// id and the current period name.
        /// </summary>
        private PeriodeSelectElement periodeWasserverbrauch = new PeriodeSelectElement (TypPeriodeKind.Schmutzwasserabfluss);
        private double fremdwasseranfall;
        private TypFremdwasseranfallEinzeleinleiterKind typFremdwasseranfall;
        private PeriodeSelectElement periodeFremdwasser = new PeriodeSelectElement (TypPeriodeKind.Fremdwasserabfluss);
        private bool niederschlagsbedingtesFremdwasser;
        private double maxNiederschlagsbedingterFremdwasserabfluss;
        private TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterKind typMaxNiederschlagsbedingterFremdwasserabfluss;
        private double fiktiveFlaeche;
        private string parametersatzAbfluss;
        private string regenstation;
        private bool einleitungAlsZeitreiheMenge;
        private bool einleitungAlsZeitreiheVerschmutzung;
        private double schwerpunktlaufzeit;
        private bool ganglinieAblauf;
        /// <summary>
        /// Coordinate holder that GetData fills in place; SetData copies it back into the row.
        /// </summary>
        private GKKInfo gkk = new GKKInfo ();
        /// <summary>
        /// Rebuilt by GetData from the StoffTW and StoffTWElement tables for this object.
        /// </summary>
        private StoffTWElementInfo_Collection colStoffTWElementInfo = new StoffTWElementInfo_Collection ();

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: Init registers the property commands that Toggle indexes, and GetData
        /// sets the flags Toggle reads, so Toggle must come last.
        /// </summary>
        public EinzeleinleiterNodeInfo ( EinzeleinleiterNode n )
        {
            MainForm.App.GetCurrentPropertyGrid ().Enabled = true;

            myNode = n;
            // The node's UserFlags doubles as the object ID; IDTWObjekt returns this captured
            // value, and GetData looks up the row with the same key.
            id = myNode.UserFlags;

            Init ();
            GetData ();
            Toggle ();
        }

        /// <summary>
        /// Leaves myNode and row unset and registers no property commands, so ToString, SetLabel,
        /// Toggle and every setter need those assigned first.
        /// </summary>
        public EinzeleinleiterNodeInfo ()
        {
        }

        #endregion

        #region Functions

        private void Init ()
        {
            typUeberregnung = Simulationsgrunddaten.Ueberregnung ( ref KosimProject.inventoryManager );
            // ao and an are inherited flags read by Toggle: ao shows the hydrograph entries, an
            // widens when Einwohnerwerte is shown.
            ao = Simulationsgrunddaten.Ganglinienausgabe ( ref KosimProject.inventoryManager );

            //      Stoffgröße vorhanden ?
            an = Stoffgroessen.Count ( ref KosimProject.inventoryManager ) > 0;

            // Toggle looks these up by name, so each string must match the property name exactly;
            // renaming a property without changing its entry here breaks the lookup in Toggle.
            PropertyCommands.AddRange ( new PropertyCommand[]
            {
                new PropertyCommand ( "Wasserverbrauch", true, false),
                new PropertyCommand ( "TypWasserverbrauch", true, false),
                new PropertyCommand ( "Einwohnerwerte", true, false),
                new PropertyCommand ( "PeriodeWasserverbrauch", true, false),
                new PropertyCommand ( "GanglinieZulauf", true, false),
                new PropertyCommand ( "GanglinieAblauf", true, false),
                new PropertyCommand ( "Fremdwasseranfall", true, false),
                new PropertyCommand ( "TypFremdwasseranfall", true, false),
                new PropertyCommand ( "FiktiveFlaeche", true, false),
                new PropertyCommand ( "MaxNiederschlagsbedingterFremdwasserabfluss", true, false),
                new PropertyCommand ( "TypMaxNiederschlagsbedingterFremdwasserabfluss", true, false),
                new PropertyCommand ( "Regenstation", true, false),
                new PropertyCommand ( "ParametersatzAbfluss", true, false),
                new PropertyCommand ( "PeriodeFremdwasser", true, false)
            } );
        }

        /// <summary>
        /// Recomputes visibility from the current fields only. For example, with
        /// periodischeEinleitung false and an true, Wasserverbrauch, TypWasserverbrauch and
        /// PeriodeWasserverbrauch are hidden while Einwohnerwerte stays visible.
        /// </summary>
        public override void Toggle ()
        {
            PropertyCommands[ "Wasserverbrauch" ].Visible = periodischeEinleitung;
            PropertyCommands[ "TypWasserverbrauch" ].Visible = periodischeEinleitung;
            PropertyCommands[ "Einwohnerwerte" ].Visible = periodischeEinleitung || an;
            PropertyCommands[ "PeriodeWasserverbrauch" ].Visible = periodischeEinleitung;
            PropertyCommands[ "FiktiveFlaeche" ].Visible = niederschlagsbedingtesFremdwasser;
            PropertyCommands[ "MaxNiederschlagsbedingterFremdwasserabfluss" ].Visible = niederschlagsbedingtesFremdwasser;
            PropertyCommands[ "TypMaxNiederschlagsbedingterFremdwasserabfluss" ].Visible = niederschlagsbedingtesFremdwasser;
            // Needs both conditions, so a project with uniform rain never shows a station choice
            // even when rain-dependent infiltration is on.
            PropertyCommands[ "Regenstation" ].Visible = niederschlagsbedingtesFremdwasser && (typUeberregnung == UeberregnungKind.ungleichmaessig);
            PropertyCommands[ "ParametersatzAbfluss" ].Visible = niederschlagsbedingtesFremdwasser;

            PropertyCommands[ "GanglinieZulauf" ].Visible = ao;
            PropertyCommands[ "GanglinieAblauf" ].Visible = ao;

            // The grid only redraws hidden or shown entries after Refresh, so changed Visible
            // flags have no effect without it.
            MainForm.App.GetCurrentPropertyGrid ().Refresh ();
        }

        #endregion

        #region Properties

        [ Browsable ( false ) ]
        public EinzeleinleiterNode EinzeleinleiterNode
        {
            get { return myNode; }
            set { myNode = value; }
        }

        public override string ToString ()
        {
            // The grid and any list showing this object display the node's text, not Bezeichnung.
            return myNode.Text;
        }

        public override void SetLabel ()
        {
            myNode.SetLabel ();
        }

        [ Browsable ( false ) ]
        public int IDTWObjekt
        {
            // Returns the ID taken from the node at construction; it is not re-read if the node's
            // flags change later.
            get { return id; }
        }

        public string Bezeichnung
        {
            get { return bezeichnung; }
            set
            {
                bezeichnung = value;
                // The new name goes into the row before Check runs and SetLabel updates the tree
                // text, so both see the written value.
                row.Bezeichnung = value;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
                SetLabel ();
            }
        }

        public string Beschreibung
        {
            get { return beschreibung; }
            set
            {
                beschreibung = value;
                row.Beschreibung = value;
                // Setters either run the grid manager's Check or only mark the project as
                // modified; this one just marks it.
                SetKosimProjectModified ();
            }
        }

        [ TypeConverter ( typeof ( BooleanConverter ) ) ]
        public bool PeriodischeEinleitung
        {
            get { return periodischeEinleitung; }
            set
            {
                periodischeEinleitung = value;
                row.PeriodischeEinleitung = value;
                // Switching the discharge off goes through the Wasserverbrauch property, so the
                // row also receives 0 and Check runs. For example, 12.5 becomes 0 in both the
                // field and row.Wasserverbrauch.
                if ( !row.PeriodischeEinleitung )
                    Wasserverbrauch = 0;
                // Shows or hides the consumption entries that depend on this flag.
                Toggle (); // Anzeigen der entsprechenden PropertyCommands
                SetKosimProjectModified ();
            }
        }

        [ TypeConverter ( typeof ( DoublePositiveConverter ) ) ]
        public double Wasserverbrauch
        {
            get { return wasserverbrauch; }
            set
            {
                wasserverbrauch = value;
                row.Wasserverbrauch = value;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
            }
        }

        [ TypeConverter ( typeof ( TypWasserverbrauchConverter ) ) ]
        public TypWasserverbrauchEinzeleinleiterKind TypWasserverbrauch
        {
            get { return typWasserverbrauch; }
            set
            {
                typWasserverbrauch = value;
                // The row keeps the enum as its int value; GetData casts it back when loading.
                row.TypWasserverbrauch = ( int ) value;
                SetKosimProjectModified ();
            }
        }

        [ TypeConverter ( typeof ( DoublePositiveConverter ) ) ]
        public double Einwohnerwerte
        {
            get { return einwohnerwerte; }
            set
            {
                einwohnerwerte = value;
                row.Einwohnerwerte = value;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
            }
        }

        [ Editor ( typeof ( PeriodeSelectEditor ), typeof ( UITypeEditor ) ) ]
        public PeriodeSelectElement PeriodeWasserverbrauch
        {
            get { return periodeWasserverbrauch; }
            set
            {
                periodeWasserverbrauch = value;
                // The selector hands over a name, and the row stores the ID that Periode.GetID
                // resolves for that name.
                row.IDPeriodeWasserverbrauch = Periode.GetID ( ref KosimProject.inventoryManager, value.GetBezeichnung () );
                SetKosimProjectModified ();
            }
        }

        [ TypeConverter ( typeof ( DoublePositiveConverter ) ) ]
        public double Fremdwasseranfall
        {
            get { return fremdwasseranfall; }
            set
            {
                fremdwasseranfall = value;
                // Writes the field rather than value, which holds the same number at this point.
                row.Fremdwasseranfall = fremdwasseranfall;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
            }
        }

        [ TypeConverter ( typeof ( TypFremdwasseranfallConverter ) ) ]
        public TypFremdwasseranfallEinzeleinleiterKind TypFremdwasseranfall
        {
            get { return typFremdwasseranfall; }
            set
            {
                typFremdwasseranfall = value;
                row.TypFremdwasseranfall = ( int ) value;
                // Toggle reruns here so the grid is refreshed after the type changes.
                Toggle (); // Anzeigen der entsprechenden PropertyCommands
                SetKosimProjectModified ();
            }
        }

        [ Editor ( typeof ( PeriodeSelectEditor ), typeof ( UITypeEditor ) ) ]
        public PeriodeSelectElement PeriodeFremdwasser
        {
            get { return periodeFremdwasser; }
            set
            {
                periodeFremdwasser = value;
                row.IDPeriodeFremdwasseranfall = Periode.GetID ( ref KosimProject.inventoryManager, value.GetBezeichnung () );
                SetKosimProjectModified ();
            }
        }

        /// <summary>
        /// Not browsable, so the grid never shows it, but code can still set it, and Toggle keys
        /// four entries on it.
        /// </summary>
        [ TypeConverter ( typeof ( BooleanConverter ) ) ]
        [ Browsable ( false ) ]
        public bool NiederschlagsbedingtesFremdwasser
        {
            get { return niederschlagsbedingtesFremdwasser; }
            set
            {
                niederschlagsbedingtesFremdwasser = value;
                row.NiederschlagsbedingtesFW = value;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
                // Check runs before Toggle, so the check sees the new flag before the grid is
                // refreshed.
                Toggle (); // Anzeigen der entsprechenden PropertyCommands
            }
        }

        [ TypeConverter ( typeof ( DoublePositiveConverter ) ) ]
        [ Browsable ( false ) ]
        public double MaxNiederschlagsbedingterFremdwasserabfluss
        {
            get { return maxNiederschlagsbedingterFremdwasserabfluss; }
            set
            {
                maxNiederschlagsbedingterFremdwasserabfluss = value;
                row.MaxNiederschlagsbedingtesFW = value;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
            }
        }

        [ TypeConverter ( typeof ( TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterConverter ) ) ]
        [ Browsable ( false ) ]
        public TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterKind TypMaxNiederschlagsbedingterFremdwasserabfluss
        {
            get { return typMaxNiederschlagsbedingterFremdwasserabfluss; }
            set
            {
                typMaxNiederschlagsbedingterFremdwasserabfluss = value;
                // Stored as an int in the row, as with the other type enums.
                row.TypMaxNiederschlagsbedingtesFW = ( int ) value;
                SetKosimProjectModified ();
            }
        }

        [ TypeConverter ( typeof ( DoublePositiveConverter ) ) ]
        [ Browsable ( false ) ]
        public double FiktiveFlaeche
        {
            get { return fiktiveFlaeche; }
            set
            {
                fiktiveFlaeche = value;
                row.FiktiveFlaeche = value;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
            }
        }

        [ Browsable ( false ) ]
        [ Editor ( typeof ( ParametersatzAbflussSelectEditor ), typeof ( UITypeEditor ) ) ]
        public string ParametersatzAbfluss
        {
            get { return parametersatzAbfluss; }
            set
            {
                parametersatzAbfluss = value;
                // Translates the chosen display name to the parameter set ID kept in the row.
                row.IDParametersatzAbfluss = ParametersatzAbflussBefestigt.GetID ( ref KosimProject.inventoryManager, value );
                SetKosimProjectModified ();
            }
        }

        [ Browsable ( false ) ]
        [ Editor ( typeof ( RegenschreiberSelectEditor ), typeof ( UITypeEditor ) ) ]
        public string Regenstation
        {
            get { return regenstation; }
            set
            {
                regenstation = value;
                // Translates the station name to the rain ID kept in the row; GetData reverses
                // this with GetStationsname.
                row.IDRegen = Regenschreiber.GetID ( ref KosimProject.inventoryManager, value );
                SetKosimProjectModified ();
            }
        }

        [ TypeConverter ( typeof ( BooleanConverter ) ) ]
        [ Browsable ( false ) ]
        public bool EinleitungAlsZeitreiheMenge
        {
            get { return einleitungAlsZeitreiheMenge; }
            set
            {
                einleitungAlsZeitreiheMenge = value;
                // These two setters write the row without calling Check or marking the project as
                // modified.
                row.EinleitungAlsZeitreiheMenge = value;
            }
        }

        [ TypeConverter ( typeof ( BooleanConverter ) ) ]
        [ Browsable ( false ) ]
        public bool EinleitungAlsZeitreiheVerschmutzung
        {
            get { return einleitungAlsZeitreiheVerschmutzung; }
            set
            {
                einleitungAlsZeitreiheVerschmutzung = value;
                // Maps to the row column EinleitungVerschmutzung, whose name differs from this
                // property's.
                row.EinleitungVerschmutzung = value;
            }
        }

        [ TypeConverter ( typeof ( DoublePositiveConverter ) ) ]
        [ Browsable ( false ) ]
        public double Schwerpunktlaufzeit
        {
            get { return schwerpunktlaufzeit; }
            set
            {
                schwerpunktlaufzeit = value;
                row.Schwerpunktlaufzeit = value;
                MainForm.App.GetCurrentPropertyGridManager ().Check ();
            }
        }

        [ TypeConverter ( typeof ( BooleanConverter ) ) ]
        public bool GanglinieAblauf
        {
            get { return ganglinieAblauf; }
            set
            {
                ganglinieAblauf = value;
                row.GanglinieAblauf = value;
                SetKosimProjectModified ();
            }
        }

        /// <summary>
        /// The getter returns the live object, so edits made through its own properties change gkk
        /// without touching the row; only this setter and SetData copy the coordinates into the
        /// row.
        /// </summary>
        public GKKInfo GaussKrueger
        {
            get { return gkk; }
            set
            {
                gkk = value;
                row.GKKHoch = value.GKKHoch;
                row.GKKRechts = value.GKKRechts;
                row.mNN = value.mNN;
            }
        }

        /// <summary>
        /// Get-only: the collection editor changes the same collection instance, which is filled
        /// only by GetData.
        /// </summary>
        [ Editor ( typeof ( StoffTWElementInfo_CollectionEditor ), typeof ( UITypeEditor ) ) ]
        [ TypeConverter ( typeof ( StoffTWElementCollectionConverter ) ) ]
        public StoffTWElementInfo_Collection StoffTWElement
        {
            get { return colStoffTWElementInfo; }
        }

        #endregion

        #region BaseInfo Members

        /// <summary>
        /// Assigns fields directly instead of going through the setters, so loading does not write
        /// back to the row, run Check, toggle visibility or mark the project as modified.
        /// </summary>
        public override void GetData ()
        {
            row = Einzeleinleiter.Get ( ref KosimProject.inventoryManager, myNode.UserFlags );

            if ( row != null )
            {
                bezeichnung = row.Bezeichnung;
                beschreibung = row.Beschreibung;
                schwerpunktlaufzeit = row.Schwerpunktlaufzeit;
                periodischeEinleitung = row.PeriodischeEinleitung;
                wasserverbrauch = row.Wasserverbrauch;
                typWasserverbrauch = ( TypWasserverbrauchEinzeleinleiterKind ) row.TypWasserverbrauch;
                einwohnerwerte = row.Einwohnerwerte;
                // Links each period selector to this row's id before giving it the period name
                // resolved from the stored ID.
                periodeWasserverbrauch.SetIDBasisobjekt ( row.id );
                periodeWasserverbrauch.SetBezeichnung ( Periode.GetBezeichnung ( ref KosimProject.inventoryManager, row.IDPeriodeWasserverbrauch ) );
                niederschlagsbedingtesFremdwasser = row.NiederschlagsbedingtesFW;
                fremdwasseranfall = row.Fremdwasseranfall;
                typFremdwasseranfall = ( TypFremdwasseranfallEinzeleinleiterKind ) row.TypFremdwasseranfall;
                fiktiveFlaeche = row.FiktiveFlaeche;
                maxNiederschlagsbedingterFremdwasserabfluss = row.MaxNiederschlagsbedingtesFW;
                typMaxNiederschlagsbedingterFremdwasserabfluss = ( TypMaxNiederschlagsbedingterFremdwasserabflussEinzeleinleiterKind ) row.TypMaxNiederschlagsbedingtesFW;
                // Stored IDs become display names here; the matching setters turn names back into
                // IDs.
                regenstation = Regenschreiber.GetStationsname ( ref KosimProject.inventoryManager, row.IDRegen );
                parametersatzAbfluss = ParametersatzAbflussBefestigt.GetBezeichnung ( ref KosimProject.inventoryManager, row.IDParametersatzAbfluss );
                periodeFremdwasser.SetIDBasisobjekt ( row.id );
                periodeFremdwasser.SetBezeichnung ( Periode.GetBezeichnung ( ref KosimProject.inventoryManager, row.IDPeriodeFremdwasseranfall ) );
                einleitungAlsZeitreiheMenge = row.EinleitungAlsZeitreiheMenge;
                einleitungAlsZeitreiheVerschmutzung = row.EinleitungVerschmutzung;
                ganglinieAblauf = row.GanglinieAblauf;
                gkk.GKKRechts = row.GKKRechts;
                gkk.GKKHoch = row.GKKHoch;
                gkk.mNN = row.mNN;

                //      StoffTW
                if ( row.id != 0 )
                {
                    // Cleared first so that calling GetData again does not add the same elements
                    // twice.
                    colStoffTWElementInfo.Clear ();

                    // Every element added here is created with standardStoff set to false.
                    bool standardStoff = false;
                    // Nested scan: for each StoffTW row that belongs to this object, every
                    // StoffTWElement row with a matching IDStoffTW is added. For example, one
                    // matching StoffTW row with three elements yields three entries. The element
                    // table is scanned once per matching StoffTW row.
                    foreach ( KosimInventory.StoffTWRow r in KosimProject.inventoryManager.dsKosimInventory.StoffTW )
                    {
                        if ( row.id == r.IDTWObjekt )
                        {
                            foreach ( KosimInventory.StoffTWElementRow r2 in KosimProject.inventoryManager.dsKosimInventory.StoffTWElement )
                            {
                                if ( r2.IDStoffTW == r.id )
                                {
                                    colStoffTWElementInfo.Add ( new StoffTWElementInfo ( r2.idStoffgroesse, r2.IDStoffTW, standardStoff ) );
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the coordinates are copied back, because every other property already writes to the
        /// row in its setter; this picks up in-place edits to the gkk object. It does nothing when
        /// no row was loaded.
        /// </summary>
        public override void SetData ()
        {
            if ( row != null )
            {
                row.GKKRechts = gkk.GKKRechts;
                row.GKKHoch = gkk.GKKHoch;
                row.mNN = gkk.mNN;
            }
        }

        #endregion
    }
}
