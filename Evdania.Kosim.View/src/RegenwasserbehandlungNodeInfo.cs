/*
 * Adapts one rain-water treatment node and its inventory data row for editing in the PropertyGrid.
 * The constructor registers the grid entries in Init, loads the row into private fields through
 * GetData, subscribes to curve changes, and then sets visibility with Toggle and recalculates the
 * outflow pair. Each property setter writes its field and the row. Many setters then re-run the
 * grid checks, Toggle, UpdateDrosselwert (which keeps Ablaufleistung and Ablaufspende consistent)
 * and BerechneVolumen (which reads the volume from the curves). Geometry setters first validate
 * the candidate value with checkGeometrie and change nothing if it fails. SetData pushes the curve
 * flags, coordinates and geometry back into the row and creates the user-defined curves.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Evdania.Kosim.View.Node;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
    /// <summary>
    ///     Class representing a RegenwasserbehandlungNode to be displayed and edited in the PropertyGrid.
    /// </summary>
    [TypeConverter(typeof(RegenwasserbehandlungNodeSort))]
    public class RegenwasserbehandlungNodeInfo : BaseInfo
    {
        /// <summary>
        /// The node being edited. Its UserFlags are the key used to look up the inventory row and
        /// the control entries, and it supplies the text and label.
        /// </summary>
        protected RegenwasserbehandlungNode myNode;

        /// <summary>
        /// The inventory row loaded by GetData. Almost every property setter writes straight into
        /// it, so it must be non-null before any setter runs.
        /// </summary>
        protected Data.Inventory.KosimInventory.RegenwasserbehandlungRow row;

        /// <summary>
        /// These private fields mirror the row's columns, so the grid reads cached values. GetData
        /// fills them and the setters keep each field and its column in step.
        /// </summary>
        private string bezeichnung;
        private string beschreibung;
        private Data.Inventory.TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind typMaxAbflussKlaerueberlauf;

        private double maxAbflussKlaerueberlauf;
        private bool schraegklaerer;
        private double faktorOberflaechenErhoehung;
        private double tiefeRKB;
        private double hoeheDauerstau;
        private bool oberhalbDB;

        private Data.Inventory.TypUeberlaufRegenwasserbehandlungKind typUeberlauf;
        private double volumen;
        private double boeschungsneigung;
        private double laenge;
        private double breite;
        private double hoeheRetRaum;
        private double hoeheFilterkoerper;
        private double porenvolumen;
        private double kfWert;
        private Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind typAblaufleistung;
        private double ablaufleistung;
        private double ablaufspende;
        private double maxEinstauhoehe;
        private double anfangsvolumen;
        private bool ganglinieAblauf;
        private bool ganglinieZulauf;
        private bool ganglinieKlaerueberlauf;
        private bool ganglinieBeckenueberlauf;
        private bool ganglinieWasserstand;
        private int nachRegenende;
        private double bemessungshaeufigkeitSoll;
        /// <summary>
        /// Filled only by GetData. The property has no setter, so the value cannot be changed
        /// through this class.
        /// </summary>
        private bool beckenOffen;

        /// <summary>
        /// The selected controlling structure. Its ID and label are loaded in GetData and saved
        /// through BauwerkSteuerung in the GesteuertDurch setter.
        /// </summary>
        private BauwerkSelectElement gesteuertDurch = new BauwerkSelectElement();
        /// <summary>
        /// The control curve. Unlike the other curves it is held as a KennlinieDescription, and its
        /// label follows the chosen controlling structure.
        /// </summary>
        private KennlinieDescription strKLInfo = new KennlinieDescription(Data.Inventory.KennlinienartKind.SteuerungDrossel);
        /// <summary>
        /// Each curve object is bound to one curve kind, and GetData points all of them at this
        /// row's id. The constructor subscribes the volume, basin-overflow, clarifier-overflow and
        /// throttle curves to Daten_KennlinieChanged; the infiltration curve is not subscribed.
        /// </summary>
        private KennlinieInfo buebKLInfo = new KennlinieInfo(Data.Inventory.KennlinienartKind.Beckenueberlauf);
        private KennlinieInfo kuebKLInfo = new KennlinieInfo(Data.Inventory.KennlinienartKind.Klaerueberlauf);
        private KennlinieInfo verKLInfo = new KennlinieInfo(Data.Inventory.KennlinienartKind.Versickerung);
        private KennlinieInfo volKLInfo = new KennlinieInfo(Data.Inventory.KennlinienartKind.Volumen);
        private KennlinieInfo droKLInfo = new KennlinieInfo(Data.Inventory.KennlinienartKind.Drossel);
        /// <summary>
        /// Substance parameters for this structure, bound to the row id in GetData. Their property
        /// setters only swap the object and write nothing to the row.
        /// </summary>
        private StoffparameterSonderbauwerkDescription mindestkonzentration = new StoffparameterSonderbauwerkDescription(Data.Inventory.TypStoffparameterSonderbauwerkKind.Mindestkonzentration);
        private StoffparameterSonderbauwerkDescription abbauleistung = new StoffparameterSonderbauwerkDescription(Data.Inventory.TypStoffparameterSonderbauwerkKind.Abbauleistung);
        /// <summary>
        /// Coordinates shown in the grid. GetData fills them from the row and SetData copies them
        /// back.
        /// </summary>
        private GKKInfo gkk = new GKKInfo();

        /// <summary>
        ///     Constructor.
        /// </summary>
        public RegenwasserbehandlungNodeInfo(RegenwasserbehandlungNode n)
        {
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
            myNode = n;
            // The node's UserFlags are stored as id and are reused below as the inventory key.
            id = myNode.UserFlags;
            // Init must run before GetData. GetData ends with Toggle, which looks up
            // PropertyCommands by name, and those entries are only added in Init.
            Init();
            GetData();
            // The handler writes to row, so it is subscribed only after GetData has loaded the
            // row.
            volKLInfo.Daten.KennlinieChanged += Daten_KennlinieChanged;
            buebKLInfo.Daten.KennlinieChanged += Daten_KennlinieChanged;
            kuebKLInfo.Daten.KennlinieChanged += Daten_KennlinieChanged;
            droKLInfo.Daten.KennlinieChanged += Daten_KennlinieChanged;
            // Toggle and UpdateDrosselwert run again here. The Ablaufspende computed inside
            // GetData uses HoeheRetRaum for the slope width even for RKB types, while
            // UpdateDrosselwert uses TiefeRKB for them.
            Toggle();
            UpdateDrosselwert();
        }

        /// <summary>
        /// Creates an instance with no node and no row. ToString, SetLabel and every setter that
        /// touches myNode or row need the node assigned (through the RegenwasserbehandlungNode
        /// property) and GetData called first.
        /// </summary>
        public RegenwasserbehandlungNodeInfo()
        {
        }

        /// <summary>
        ///     Initialize RegenwasserbehandlungInfo.
        /// </summary>
        private void Init()
        {
            // an is true when the inventory defines at least one substance. Toggle uses it to show
            // Abbauleistung and Mindestkonzentration.
            an = KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Count > 0;
            // ao comes from the simulation base data. In Toggle it gates every hydrograph output
            // flag (the Ganglinie entries).
            ao = Data.Inventory.Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
            // Registers one grid entry per property name; Toggle later indexes them by name.
            // Volumen, Laenge, Breite, Boeschungsneigung, MaxEinstauhoehe, TypUeberlauf and
            // TypMaxAbflussKlaerueberlauf are never touched by Toggle, so their settings here are
            // final. The four curve entries take bExpertenmodus as their first flag.
            PropertyCommands.AddRange(new[]
            {
                new PropertyCommand("GanglinieZulauf", true, false),
                new PropertyCommand("GanglinieBeckenueberlauf", true, false),
                new PropertyCommand("GanglinieKlaerueberlauf", true, false),
                new PropertyCommand("GanglinieAblauf", true, false),
                new PropertyCommand("GanglinieWasserstand", true, false),
                new PropertyCommand("TypUeberlauf", true, false),
                new PropertyCommand("Volumenkennlinie", bExpertenmodus, false),
                new PropertyCommand("Drosselkennlinie", bExpertenmodus, false),
                new PropertyCommand("Beckenueberlaufkennlinie", bExpertenmodus, false),
                new PropertyCommand("Klaerueberlaufkennlinie", bExpertenmodus, false),
                new PropertyCommand("Volumen", true, true),
                new PropertyCommand("Abbauleistung", true, false),
                new PropertyCommand("Ablaufspende", true, false),
                new PropertyCommand("Ablaufleistung", true, false),
                new PropertyCommand("Mindestkonzentration", true, false),
                new PropertyCommand("GesteuertDurch", true, false),
                new PropertyCommand("Steuerkennlinie", true, false),
                new PropertyCommand("Laenge", true, false),
                new PropertyCommand("Breite", true, false),
                new PropertyCommand("Porenvolumen", true, false),
                new PropertyCommand("HoeheFilterkoerper", true, false),
                new PropertyCommand("HoeheRetRaum", true, false),
                new PropertyCommand("Boeschungsneigung", true, false),
                new PropertyCommand("MaxEinstauhoehe", false, true),
                new PropertyCommand("Schraegklaerer", true, false),
                new PropertyCommand("FaktorOberflaechenErhoehung", true, false),
                new PropertyCommand("Schraegklaerer", true, false),
                new PropertyCommand("TiefeRKB", true, false),
                new PropertyCommand("HoeheDauerstau", true, false),
                new PropertyCommand("NachRegenende", true, false),
                new PropertyCommand("TypMaxAbflussKlaerueberlauf", true, true),
                new PropertyCommand("MaxAbflussKlaerueberlauf", true, false),
                new PropertyCommand("Mindestkonzentration",true,false),
                new PropertyCommand("OberhalbDB", true, false)
            });
        }

        /// <summary>
        /// Handel Response on Kennlinie change.
        /// </summary>
        private void Daten_KennlinieChanged(object sender, EventArgs e)
        {
            // Raised by the volume, basin-overflow, clarifier-overflow or throttle curve. The
            // sender is cast to KennlinieDescription, and its Art selects which row flag is
            // synchronised.
            switch ((sender as KennlinieDescription).Art)
            {
                case Data.Inventory.KennlinienartKind.Drossel:
                    {
                        // Copies the curve's user-defined flag into the row. When the curve is
                        // user-defined, Ablaufleistung is set to the curve's largest y value;
                        // assigning through the property also writes the row and runs the checks.
                        row.DrosselkennlinieBenDef = droKLInfo.Daten.Benutzerdefiniert;
                        if (row.DrosselkennlinieBenDef)
                        {
                            Ablaufleistung = droKLInfo.Daten.GetYMax();
                        }
                        UpdateDrosselwert();
                    }
                    break;
                case Data.Inventory.KennlinienartKind.Beckenueberlauf:
                    {
                        row.BeckenueberlaufkennlinieBenDef = buebKLInfo.Daten.Benutzerdefiniert;
                    }
                    break;
                case Data.Inventory.KennlinienartKind.Volumen:
                // STRU shares the volume branch and syncs the volume curve's flag.
                case Data.Inventory.KennlinienartKind.STRU:
                    {
                        row.VolumenkennlinieBenDef = volKLInfo.Daten.Benutzerdefiniert;
                    }
                    break;
                case Data.Inventory.KennlinienartKind.Klaerueberlauf:
                    {
                        row.KlaerueberlaufkennlinieBenDef = kuebKLInfo.Daten.Benutzerdefiniert;
                        if (row.KlaerueberlaufkennlinieBenDef)
                        {
                            // A user-defined clarifier-overflow curve sets
                            // MaxAbflussKlaerueberlauf to its largest y value. Toggle below then
                            // sets the read-only state of that entry from the curve info.
                            MaxAbflussKlaerueberlauf = kuebKLInfo.Daten.GetYMax();
                        }
                    }
                    break;
            }
            // Runs for every curve kind. With a user-defined volume curve, the volume is read at
            // the height given by an overflow curve, so a change to any of these curves can shift
            // it.
            BerechneVolumen();
            Toggle();
        }

        /// <summary>
        /// Recomputes which grid entries are visible or read-only, then refreshes the grid. The
        /// inputs are the outflow type, whether the overflow type is RKB, expert mode, the an/ao
        /// flags and the schraegklaerer field. It writes no data fields, so it can follow any
        /// change.
        /// </summary>
        public override void Toggle()
        {
            var bVisibleDrosselabfluss = false;
            var bVisibleSteuerung = false;
            var bReadOnlyDrosselspende = false;
            var bVisibleDrosselN = false;
            var isRKB = Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(typUeberlauf);
            // The outflow type decides the entries. LiterProSekunde shows Ablaufleistung and hides
            // Ablaufspende. LiterProSekundeM2 shows Ablaufspende and hides Ablaufleistung.
            // gesteuertDurch hides both and shows the control entries. NachRegenendeEntleeren
            // shows Ablaufleistung and hides the throttle curve.
            switch (typAblaufleistung)
            {
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.gesteuertDurch:
                    bVisibleSteuerung = true;
                    break;
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.LiterProSekunde:
                    bVisibleDrosselabfluss = true;
                    break;
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.LiterProSekundeM2:
                    bReadOnlyDrosselspende = true;
                    break;
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.NachRegenendeEntleeren:
                    bVisibleDrosselabfluss = true;
                    bVisibleDrosselN = true;
                    break;
            }

            PropertyCommands["Ablaufleistung"].Visible = bVisibleDrosselabfluss;
            // This ReadOnly value does not last. It is assigned again near the end of the method
            // from the throttle curve's user-defined flag, and that later value takes effect.
            PropertyCommands["Ablaufleistung"].ReadOnly = bReadOnlyDrosselspende;
            PropertyCommands["Ablaufspende"].Visible = bReadOnlyDrosselspende;
            PropertyCommands["Ablaufspende"].ReadOnly = bVisibleDrosselabfluss;
            // RKB types never show Ablaufspende, not even in LiterProSekundeM2 mode.
            if (isRKB)
            {
                PropertyCommands["Ablaufspende"].Visible = false;
            }
            PropertyCommands["GesteuertDurch"].Visible = bVisibleSteuerung;
            PropertyCommands["Steuerkennlinie"].Visible = bVisibleSteuerung;
            // The substance entries need at least one substance. Mindestkonzentration is also
            // hidden for RKB types.
            PropertyCommands["Abbauleistung"].Visible = an;
            PropertyCommands["Mindestkonzentration"].Visible = !isRKB && an;

            PropertyCommands["GanglinieZulauf"].Visible = ao;
            // By operator precedence this reads ao && ((typUeberlauf == Becken) | isRKB). The
            // entry shows when hydrograph output is on and the overflow is either Becken or an RKB
            // type.
            PropertyCommands["GanglinieBeckenueberlauf"].Visible =
                ao && typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.Becken | isRKB;
            PropertyCommands["GanglinieAblauf"].Visible = ao;
            PropertyCommands["GanglinieKlaerueberlauf"].Visible =
                ao && typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.Klaer | isRKB;
            PropertyCommands["GanglinieWasserstand"].Visible = ao;
            // These filter-body entries apply only to non-RKB types. For RKB types, checkGeometrie
            // and UpdateDrosselwert use TiefeRKB instead.
            PropertyCommands["OberhalbDB"].Visible = !isRKB;
            PropertyCommands["Porenvolumen"].Visible = !isRKB;
            PropertyCommands["HoeheFilterkoerper"].Visible = !isRKB;
            PropertyCommands["HoeheRetRaum"].Visible = !isRKB;
            PropertyCommands["Volumenkennlinie"].Visible = bExpertenmodus;
            // In expert mode, the basin-overflow curve shows for Becken or RKB types and the
            // clarifier-overflow curve shows for Klaer or RKB types.
            var visibleBeckenueberlauf =
                bExpertenmodus && (typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.Becken || isRKB);
            PropertyCommands["Beckenueberlaufkennlinie"].Visible = visibleBeckenueberlauf;
            PropertyCommands["Klaerueberlaufkennlinie"].Visible = bExpertenmodus && (
                typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.Klaer ||
                Data.Inventory.Regenwasserbehandlung.IsRKB(typUeberlauf));
            // The throttle curve is hidden when the outflow is controlled or when the basin is
            // emptied after the end of the rain.
            PropertyCommands["Drosselkennlinie"].Visible = bExpertenmodus && !bVisibleSteuerung && !bVisibleDrosselN;
            PropertyCommands["Schraegklaerer"].Visible = isRKB;
            PropertyCommands["TiefeRKB"].Visible = isRKB;
            // NachRegenende shows only for an RKB type combined with the NachRegenendeEntleeren
            // outflow type.
            PropertyCommands["NachRegenende"].Visible = isRKB
                                                        && typAblaufleistung ==
                                                        Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind
                                                            .NachRegenendeEntleeren;
            PropertyCommands["HoeheDauerstau"].Visible = typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.RkbMitDauerstau;
            // Reads the schraegklaerer field. The Schraegklaerer setter updates that field and the
            // row together before it calls Toggle.
            PropertyCommands["FaktorOberflaechenErhoehung"].Visible = schraegklaerer & isRKB;
            // The value is read-only while the clarifier-overflow curve is user-defined, because
            // Daten_KennlinieChanged then takes it from that curve.
            PropertyCommands["MaxAbflussKlaerueberlauf"].ReadOnly = kuebKLInfo.KennlinieBenutzerdefiniert;
            PropertyCommands["MaxAbflussKlaerueberlauf"].Visible = isRKB;
            // This is the ReadOnly value that takes effect for Ablaufleistung.
            PropertyCommands["Ablaufleistung"].ReadOnly = droKLInfo.KennlinieBenutzerdefiniert;

            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }

        #region des PropertieGrid kompatiblen properties

        /// <summary>
        ///     Gets and sets the RegenwasserbehandlungNode.
        /// </summary>
        [Browsable(false)]
        public RegenwasserbehandlungNode RegenwasserbehandlungNode
        {
            // Replacing the node does not reload the row. Call GetData afterwards to pick up the
            // new node's data.
            get { return myNode; }
            set { myNode = value; }
        }

        /// <summary>
        /// Text property of Node
        /// </summary>
        public override string ToString()
        {
            return myNode.Text;
        }

        public override void SetLabel()
        {
            myNode.SetLabel();
        }

        /// <summary>
        ///     Bezeichnung (Id) des Regenwasserbehandlung.
        /// </summary>
        public String Bezeichnung
        {
            get { return bezeichnung; }
            set
            {
                // Writes the name to the row, runs the grid checks, and then refreshes the node's
                // label so it shows the new name.
                bezeichnung = value;
                row.Bezeichnung = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                SetLabel();
            }
        }

        /// <summary>
        ///     Beschreibung des Regenwasserbehandlung.
        /// </summary>
        public String Beschreibung
        {
            get { return beschreibung; }
            set
            {
                beschreibung = value;
                row.Beschreibung = value;
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(TypMaxAbflussKlaerueberlaufConverter))]
        public Data.Inventory.TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind TypMaxAbflussKlaerueberlauf
        {
            get { return typMaxAbflussKlaerueberlauf; }
            set
            {
                // Stored in the row as the enum's int value. GetData does not read this column
                // back; it resets the field to Unendlich.
                typMaxAbflussKlaerueberlauf = value;
                row.TypMaxAbflussKlaerueberlauf = (int)value;
                Toggle();
                SetKosimProjectModified();
            }
        }

        /// <summary>
        ///     Maximaler Klaerueberlauf.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double MaxAbflussKlaerueberlauf
        {
            get { return maxAbflussKlaerueberlauf; }
            set
            {
                // Writes the field and the row only, with no checks and no modified flag.
                // Daten_KennlinieChanged also sets this value from the clarifier-overflow curve.
                maxAbflussKlaerueberlauf = value;
                row.MaxAbflussKlaerueberlauf = value;
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        public bool Schraegklaerer
        {
            // The getter reads the row rather than the field. The setter keeps both in step and
            // re-runs Toggle, because the visibility of FaktorOberflaechenErhoehung depends on
            // this flag.
            get { return row.Schraegklaerer; }
            set
            {
                schraegklaerer = value;
                row.Schraegklaerer = value;
                Toggle();
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double FaktorOberflaechenErhoehung
        {
            get { return faktorOberflaechenErhoehung; }
            set
            {
                faktorOberflaechenErhoehung = value;
                row.FaktorOberflaechenErhoehung = value;
                SetKosimProjectModified();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double TiefeRKB
        {
            get { return tiefeRKB; }
            set
            {
                // Validates the new depth together with the current length, width and slope. If
                // the check fails, checkGeometrie has already shown an error and nothing is
                // stored.
                if (!checkGeometrie(Laenge, Breite, HoeheFilterkoerper, HoeheRetRaum, Boeschungsneigung, value))
                {
                    return;
                }
                tiefeRKB = value;
                row.TiefeRKB = value;
                // UpdateDrosselwert uses this depth for the slope width of RKB types.
                // UpdateDrosselwert and BerechneVolumen read disjoint fields, so their order here
                // does not change the result.
                UpdateDrosselwert();
                BerechneVolumen();
                SetKosimProjectModified();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double HoeheDauerstau
        {
            get { return hoeheDauerstau; }
            set
            {
                // Unlike the other geometry values, this height is not validated by
                // checkGeometrie.
                hoeheDauerstau = value;
                row.HoeheDauerstau = value;
                BerechneVolumen();
                UpdateDrosselwert();
                SetKosimProjectModified();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        public bool OberhalbDB
        {
            // Like Schraegklaerer, the getter reads the row while the setter writes both the field
            // and the row.
            get { return row.OberhalbDB; }
            set
            {
                oberhalbDB = value;
                row.OberhalbDB = value;
                Toggle();
                SetKosimProjectModified();
            }
        }

        /// <summary>
        /// Picks the clarifier-overflow maximum type from the overflow type: Unendlich for any RKB
        /// type, der_Uebelauf for Becken and der_Klaereinrichtung for Klaer. Any other non-RKB type
        /// keeps the current value. Only the field changes, not the row.
        /// </summary>
        private void SetTypMaxKue()
        {
            if (Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(typUeberlauf))
            {
                typMaxAbflussKlaerueberlauf = Data.Inventory.TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.Unendlich;
                return;
            }
            if (typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.Becken)
            {
                typMaxAbflussKlaerueberlauf = Data.Inventory.TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.der_Uebelauf;
            }
            else if (typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.Klaer)
            {
                typMaxAbflussKlaerueberlauf =
                    Data.Inventory.TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.der_Klaereinrichtung;
            }
        }

        /// <summary>
        ///     Typ des Überlaufs.
        /// </summary>
        [TypeConverter(typeof(TypUeberlaufRegenwasserbehandlungConverter))]
        public Data.Inventory.TypUeberlaufRegenwasserbehandlungKind TypUeberlauf
        {
            get { return typUeberlauf; }
            set
            {
                // An outflow type that does not fit the new overflow type is reset to
                // LiterProSekunde: LiterProSekundeM2 for RKB types, and NachRegenendeEntleeren for
                // non-RKB types. Assigning through the TypAblaufleistung property also writes the
                // row and rebuilds the control entry through SKL.
                typUeberlauf = value;
                row.TypUeberlauf = (int)value;
                if (Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(typUeberlauf)
                    && typAblaufleistung ==
                    Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.LiterProSekundeM2)
                {
                    TypAblaufleistung =
                        Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.LiterProSekunde;
                }
                else if (!Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(typUeberlauf)
                    && typAblaufleistung ==
                    Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.NachRegenendeEntleeren)
                {
                    TypAblaufleistung =
                        Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.LiterProSekunde;
                }
                // After the type switch, the node's own type is updated and the derived values are
                // recalculated. UpdateDrosselwert chooses between TiefeRKB and HoeheRetRaum for
                // the slope width according to the new type.
                SetTypMaxKue();
                Toggle();
                SetKosimProjectModified();
                myNode.TypRegenwasserbehandlung = value;
                UpdateDrosselwert();
                BerechneVolumen();
                // Refreshes the current NachweisView and the node's views once all data has
                // changed.
                MainForm.App.GetCurrentNachweisView().UpdateView();
                myNode.InvalidateViews();
            }
        }

        /// <summary>
        ///     Volumen.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Volumen
        {
            get { return volumen; }
            set
            {
                // The entered volume only holds until BerechneVolumen runs again after a geometry,
                // overflow-type or curve change. BerechneVolumen overwrites it from the volume
                // curve.
                volumen = value;
                row.Volumen = value;
                UpdateDrosselwert();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        ///     Boeschungsneigung.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Boeschungsneigung
        {
            get { return boeschungsneigung; }
            set
            {
                // Validates the new slope against the current geometry; a rejected value leaves
                // the field and the row unchanged.
                if (!checkGeometrie(Laenge, Breite, HoeheFilterkoerper, HoeheRetRaum, value, TiefeRKB))
                {
                    return;
                }
                boeschungsneigung = value;
                row.Boeschungsneigung = value;
                BerechneVolumen();
                UpdateDrosselwert();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }


        /// <summary>
        /// Computes the top and bottom dimensions for a candidate geometry and rejects it, with an
        /// error box, when either is negative. Each geometry setter passes its new value in its own
        /// position and the current values everywhere else.
        /// </summary>
        private bool checkGeometrie(double fLaenge, double fBreite, double fHFK, double fHrr, double fBoeschungsneigung, double fTiefeRKB)
        {
            double oben = 0;
            double unten = 0;
            // RKB types pass 0 for the filter-body height and TiefeRKB as the second height. Other
            // types pass the filter-body and retention-space heights.
            if (Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(TypUeberlauf))
                Kosim.Data.Inventory.Regenwasserbehandlung.CalcGeometrie(0, fTiefeRKB, fBoeschungsneigung, fLaenge, fBreite, ref oben, ref unten);
            else
                Kosim.Data.Inventory.Regenwasserbehandlung.CalcGeometrie(fHFK, fHrr, fBoeschungsneigung, fLaenge, fBreite, ref oben, ref unten);

            // Only negative dimensions are rejected; zero passes.
            if (oben < 0 || unten < 0)
            {
                MessageBox.Show(View.Properties.Resources.WertNichtMoeglichGeometrie, View.Properties.Resources.Fehler,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Länge/Durchmesser.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Laenge
        {
            get { return laenge; }
            set
            {
                // Validates the new length against the current width, heights, slope and depth
                // before storing it.
                if (!checkGeometrie(value, Breite, HoeheFilterkoerper, HoeheRetRaum, Boeschungsneigung, TiefeRKB))
                {
                    return;
                }
                laenge = value;
                row.Laenge = value;
                BerechneVolumen();
                UpdateDrosselwert();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        ///     Breite/Tiefe.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Breite
        {
            get { return breite; }
            set
            {
                if (!checkGeometrie(Laenge, value, HoeheFilterkoerper, HoeheRetRaum, Boeschungsneigung, TiefeRKB))
                {
                    return;
                }
                breite = value;
                row.Breite = value;
                BerechneVolumen();
                UpdateDrosselwert();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        ///     Hoehe Retentionsraum
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double HoeheRetRaum
        {
            get { return hoeheRetRaum; }
            set
            {
                // For RKB types checkGeometrie ignores this height, so the check then only
                // re-validates the current geometry.
                if (!checkGeometrie(Laenge, Breite, HoeheFilterkoerper, value, Boeschungsneigung, TiefeRKB))
                {
                    return;
                }

                hoeheRetRaum = value;
                row.HoeheRetRaum = value;
                UpdateDrosselwert();
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }


        /// <summary>
        ///     Hoehe Filterkoerper
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double HoeheFilterkoerper
        {
            get { return hoeheFilterkoerper; }
            set
            {
                // As with HoeheRetRaum, this height does not enter the RKB branch of
                // checkGeometrie.
                if (!checkGeometrie(Laenge, Breite, value, HoeheRetRaum, Boeschungsneigung, TiefeRKB))
                {
                    return;
                }

                hoeheFilterkoerper = value;
                row.HoeheFilterkoerper = value;
                UpdateDrosselwert();
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Porenvolumen
        {
            get { return porenvolumen; }
            set
            {
                // Unlike the geometry values, porosity is stored without a checkGeometrie call.
                porenvolumen = value;
                row.Porenvolumen = value;
                UpdateDrosselwert();
                BerechneVolumen();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        ///     Kf ist der Trockendurchlassbeiwert des Filterkoerpers.
        /// </summary>
        [Editor(typeof(KfWertSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        public double KfWert
        {
            // Hidden from the grid, so only code sets it. GetData loads it from the row.
            get { return kfWert; }
            set
            {
                kfWert = value;
                row.KfWert = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(TypAblaufleistungRegenwasserbehandlungConverter))]
        public Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind TypAblaufleistung
        {
            get { return typAblaufleistung; }
            set
            {
                // Switching to NachRegenendeEntleeren clears a user-defined throttle curve, since
                // Toggle hides the throttle curve in that mode. SKL then rebuilds the control
                // entry for the new outflow type.
                typAblaufleistung = value;
                row.TypAblaufleistung = (int)value;
                if (value == Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.NachRegenendeEntleeren &&
                    droKLInfo.KennlinieBenutzerdefiniert)
                {
                    droKLInfo.KennlinieBenutzerdefiniert = false;
                }
                Toggle();
                SKL();
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Ablaufleistung
        {
            get { return ablaufleistung; }
            set
            {
                // In LiterProSekundeM2 mode, UpdateDrosselwert at once replaces this value with
                // one derived from Ablaufspende. In the other listed modes, it derives
                // Ablaufspende from this value.
                ablaufleistung = value;
                row.Ablaufleistung = value;
                UpdateDrosselwert();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Ablaufspende
        {
            get { return ablaufspende; }
            set
            {
                // Not stored in the row. In LiterProSekundeM2 mode it drives Ablaufleistung. In
                // the LiterProSekunde, gesteuertDurch and NachRegenendeEntleeren modes,
                // UpdateDrosselwert recomputes it from Ablaufleistung and discards the entered
                // value.
                ablaufspende = value;
                UpdateDrosselwert();
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        ///     gesteuert durch. Wird angezeigt wenn TypAblaufleistung = Steuerhoehe
        /// </summary>
        [Editor(typeof(BauwerkSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public BauwerkSelectElement GesteuertDurch
        {
            get { return gesteuertDurch; }
            set
            {
                // Saves the chosen structure's ID as the controller of this node at target 0,
                // since GetSteuerungZiel returns 0. It then relabels the control curve with the
                // structure's name.
                gesteuertDurch = value;
                Data.Inventory.BauwerkSteuerung.SetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags,
                    GetSteuerungZiel(typAblaufleistung), gesteuertDurch.GetID());
                strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();
                SetKosimProjectModified();
            }
        }

        /// <summary>
        ///     Steuerkennlinie. Wird angezeigt wenn TypAblaufleistung = Steuerhoehe.
        /// </summary>
        [Editor(typeof(KennlinieEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KennlinieDescription Steuerkennlinie
        {
            get { return strKLInfo; }
            set { strKLInfo = value; }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double MaxEinstauhoehe
        {
            get { return maxEinstauhoehe; }
            set
            {
                maxEinstauhoehe = value;
                row.MaxEinstauhoehe = value;
                // The value is stored even when Check fails; only the recalculation is skipped
                // then.
                if (MainForm.App.GetCurrentPropertyGridManager().Check())
                {
                    UpdateDrosselwert();
                }
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        [Browsable(false)]
        public double Anfangsvolumen
        {
            get { return anfangsvolumen; }
            set
            {
                // Hidden from the grid; writes the field and the row and runs the checks.
                anfangsvolumen = value;
                row.Anfangsvolumen = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        /// The curve setters only swap the object. The KennlinieChanged subscription made in the
        /// constructor stays on the old object's Daten.
        /// </summary>
        public KennlinieInfo Beckenueberlaufkennlinie
        {
            get { return buebKLInfo; }
            set { buebKLInfo = value; }
        }

        public KennlinieInfo Klaerueberlaufkennlinie
        {
            get { return kuebKLInfo; }
            set { kuebKLInfo = value; }
        }

        [Browsable(false)]
        public KennlinieInfo Versickerungskennlinie
        {
            get { return verKLInfo; }
            set { verKLInfo = value; }
        }

        /// <summary>
        ///     Volumenkennlinie.
        /// </summary>
        public KennlinieInfo Volumenkennlinie
        {
            get { return volKLInfo; }
            set { volKLInfo = value; }
        }

        public KennlinieInfo Drosselkennlinie
        {
            get { return droKLInfo; }
            set { droKLInfo = value; }
        }

        /// <summary>
        /// Hydrograph output flags. Toggle shows them only when ao is set, and shows the overflow
        /// flags only for matching overflow types.
        /// </summary>
        [TypeConverter(typeof(BooleanConverter))]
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

        [TypeConverter(typeof(BooleanConverter))]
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

        [TypeConverter(typeof(BooleanConverter))]
        public bool GanglinieKlaerueberlauf
        {
            get { return ganglinieKlaerueberlauf; }
            set
            {
                ganglinieKlaerueberlauf = value;
                row.GanglinieKlaerueberlauf = value;
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        public bool GanglinieBeckenueberlauf
        {
            get { return ganglinieBeckenueberlauf; }
            set
            {
                ganglinieBeckenueberlauf = value;
                row.GanglinieBeckenueberlauf = value;
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        public bool GanglinieWasserstand
        {
            get { return ganglinieWasserstand; }
            set
            {
                ganglinieWasserstand = value;
                row.GanglinieWasserstand = value;
                SetKosimProjectModified();
            }
        }

        /// <summary>
        ///     NachRegenende. Only used when Entleerungstyp  = Entleerung
        /// </summary>
        [TypeConverter(typeof(Int32PositiveConverter))]
        [Browsable(true)]
        public int NachRegenende
        {
            get { return nachRegenende; }
            set
            {
                // Stored as an int. GetData casts the row value to int when loading.
                nachRegenende = value;
                row.NachRegenende = value;
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        [Browsable(false)]
        public double BemessungshaeufigkeitSoll
        {
            get { return bemessungshaeufigkeitSoll; }
            set
            {
                // Hidden from the grid; writes the field and the row with no checks.
                bemessungshaeufigkeitSoll = value;
                row.BemessungshaeufigkeitSoll = value;
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        public bool BeckenOffen
        {
            // Set only by GetData.
            get { return beckenOffen; }
        }

        /// <summary>
        ///     Mindestkonzentration auf dem RwbDimmElement.
        /// </summary>
        [Editor(typeof(StoffparameterSonderbauwerkEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public StoffparameterSonderbauwerkDescription Mindestkonzentration
        {
            get { return mindestkonzentration; }
            set
            {
                // Replacing the object writes nothing to the row. GetData bound the original
                // object to this row's id.
                mindestkonzentration = value;
            }
        }

        /// <summary>
        ///     Abbauleistungen auf dem RwbDimmElement.
        /// </summary>
        [Editor(typeof(StoffparameterSonderbauwerkEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public StoffparameterSonderbauwerkDescription Abbauleistung
        {
            get { return abbauleistung; }
            set
            {
                abbauleistung = value;
            }
        }

        public GKKInfo GaussKrueger
        {
            get { return gkk; }
            set
            {
                // Copies the three coordinates into the row. SetData copies them again from gkk.
                gkk = value;
                row.GKKRechts = value.GKKRechts;
                row.GKKHoch = value.GKKHoch;
                row.mNN = value.mNN;
            }
        }

        /// <summary>
        ///     Aktuelle Daten von Regenwasserbehandlung laden
        /// </summary>
        public override void GetData()
        {
            // Looks the row up by the node's UserFlags. If no row is found, row becomes null, no
            // field is loaded and Toggle is not called here.
            row = Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.Get(ref KosimProject.inventoryManager,
                myNode.UserFlags);
            if (row != null)
            {
                bezeichnung = row.Bezeichnung;
                beschreibung = row.Beschreibung;
                typUeberlauf = (Data.Inventory.TypUeberlaufRegenwasserbehandlungKind)row.TypUeberlauf;
                // SetTypMaxKue needs typUeberlauf, so it follows that assignment. Its result is
                // replaced further down.
                SetTypMaxKue();
                volumen = row.Volumen;
                typAblaufleistung = (Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind)row.TypAblaufleistung;
                ablaufleistung = row.Ablaufleistung;
                maxEinstauhoehe = row.MaxEinstauhoehe;
                kfWert = row.KfWert;
                anfangsvolumen = row.Anfangsvolumen;

                // The controller ID is looked up twice, once for the selector and once to fetch
                // its label, both at target 0 from GetSteuerungZiel.
                gesteuertDurch.SetID(Data.Inventory.BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager,
                    myNode.UserFlags,
                    GetSteuerungZiel(typAblaufleistung)));
                gesteuertDurch.SetBezeichnung(Data.Inventory.KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager,
                    Data.Inventory.BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags,
                        GetSteuerungZiel(
                            typAblaufleistung))));

                // The control curve is bound to this row and is always marked user-defined.
                strKLInfo.IDBasiselement = row.id;
                strKLInfo.Benutzerdefiniert = true;
                strKLInfo.BezeichnungGesteuertDurch = gesteuertDurch.GetBezeichnung();

                volKLInfo.IDBasiselement = row.id;

                verKLInfo.IDBasiselement = row.id;

                droKLInfo.IDBasiselement = row.id;

                kuebKLInfo.IDBasiselement = row.id;

                buebKLInfo.IDBasiselement = row.id;

                mindestkonzentration.IDBasiselement = row.id;
                abbauleistung.IDBasiselement = row.id;

                ganglinieAblauf = row.GanglinieAblauf;
                ganglinieBeckenueberlauf = row.GanglinieBeckenueberlauf;
                ganglinieKlaerueberlauf = row.GanglinieKlaerueberlauf;
                ganglinieZulauf = row.GanglinieZulauf;
                ganglinieWasserstand = row.GanglinieWasserstand;
                bemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
                beckenOffen = row.BeckenOffen;
                boeschungsneigung = row.Boeschungsneigung;
                laenge = row.Laenge;
                breite = row.Breite;
                hoeheRetRaum = row.HoeheRetRaum;
                hoeheFilterkoerper = row.HoeheFilterkoerper;
                porenvolumen = row.Porenvolumen;
                tiefeRKB = row.TiefeRKB;
                hoeheDauerstau = row.HoeheDauerstau;

                // The row value is cast to int for the field.
                nachRegenende = (int)row.NachRegenende;
                maxAbflussKlaerueberlauf = row.MaxAbflussKlaerueberlauf;
                // Overrides the type chosen by SetTypMaxKue, so after loading it is always
                // Unendlich. The row's TypMaxAbflussKlaerueberlauf column is not read.
                typMaxAbflussKlaerueberlauf = Data.Inventory.TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.Unendlich;
                schraegklaerer = row.Schraegklaerer;
                faktorOberflaechenErhoehung = row.FaktorOberflaechenErhoehung;

                volKLInfo.IDBasiselement = row.id;
                // Each curve's user-defined flag comes from its row column. SetData writes the
                // flags back from the curve data.
                volKLInfo.KennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;

                droKLInfo.IDBasiselement = row.id;
                droKLInfo.KennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;

                kuebKLInfo.IDBasiselement = row.id;
                kuebKLInfo.KennlinieBenutzerdefiniert = row.KlaerueberlaufkennlinieBenDef;

                buebKLInfo.IDBasiselement = row.id;
                buebKLInfo.KennlinieBenutzerdefiniert = row.BeckenueberlaufkennlinieBenDef;

                gkk.GKKRechts = row.GKKRechts;
                gkk.GKKHoch = row.GKKHoch;
                gkk.mNN = row.mNN;

                // HoeheRetRaum 1.5 with Boeschungsneigung 2 gives a slope width of 6, so a 20 by
                // 10 footprint is passed as 14 by 4, and the result is rounded to 2 decimals. This
                // uses HoeheRetRaum even for RKB types.
                var fBoeschung = 2 * HoeheRetRaum * Boeschungsneigung;
                ablaufspende =
                    Math.Round(
                        Evdania.Kosim.Data.Inventory.FormelRechner.BerechneSpendeVonFlaeche(ablaufleistung, laenge - fBoeschung,
                            breite - fBoeschung), 2);

                // Toggle relies on the entries added by Init.
                Toggle();
            }
        }

        /// <summary>
        ///     Daten des Regenwasserbehandlung speichern
        /// </summary>
        public override void SetData()
        {
            if (row != null)
            {
                // For each curve, the Daten flag is copied to the row, and Daten.Create is called
                // when the flag is set. Flags that are not set are still written, as false.
                row.VolumenkennlinieBenDef = volKLInfo.Daten.Benutzerdefiniert;
                if (volKLInfo.Daten.Benutzerdefiniert)
                {
                    volKLInfo.Daten.Create();
                }

                row.VersickerungskennlinieBenDef = verKLInfo.Daten.Benutzerdefiniert;
                if (verKLInfo.Daten.Benutzerdefiniert)
                {
                    verKLInfo.Daten.Create();
                }

                row.DrosselkennlinieBenDef = droKLInfo.Daten.Benutzerdefiniert;
                if (droKLInfo.Daten.Benutzerdefiniert)
                {
                    droKLInfo.Daten.Create();
                }

                row.BeckenueberlaufkennlinieBenDef = buebKLInfo.Daten.Benutzerdefiniert;
                if (buebKLInfo.Daten.Benutzerdefiniert)
                {
                    buebKLInfo.Daten.Create();
                }

                row.KlaerueberlaufkennlinieBenDef = kuebKLInfo.Daten.Benutzerdefiniert;
                if (kuebKLInfo.Daten.Benutzerdefiniert)
                {
                    kuebKLInfo.Daten.Create();
                }

                // Copies the coordinate and geometry fields to the row. Volumen and the outflow
                // values are not written here.
                row.GKKRechts = gkk.GKKRechts;
                row.GKKHoch = gkk.GKKHoch;
                row.mNN = gkk.mNN;
                row.Boeschungsneigung = boeschungsneigung;
                row.Laenge = laenge;
                row.Breite = breite;
                row.HoeheRetRaum = hoeheRetRaum;
                row.HoeheFilterkoerper = hoeheFilterkoerper;
                row.Porenvolumen = porenvolumen;
                row.Schraegklaerer = schraegklaerer;
                row.FaktorOberflaechenErhoehung = faktorOberflaechenErhoehung;
                row.TiefeRKB = tiefeRKB;
                row.HoeheDauerstau = hoeheDauerstau;
                row.NachRegenende = nachRegenende;
                row.MaxAbflussKlaerueberlauf = maxAbflussKlaerueberlauf;
            }
        }

        /// <summary>
        ///     Gibt die Steuerreihenfolge zurück.
        /// </summary>
        private int GetSteuerungZiel(Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind typDrosselabfluss)
        {
            // Returns 0 for every outflow type. The switch reads the field rather than the
            // parameter, so the argument never changes the result.
            switch (typAblaufleistung)
            {
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.gesteuertDurch:
                    return 0;
                default:
                    return 0;
            }
        }

        private void SKL()
        {
            // First removes this node's control entry at target 0. It then creates a
            // Kennlinie-type entry if the outflow is controlled and none is reported, so switching
            // away from gesteuertDurch leaves no entry behind.
            Evdania.Kosim.Data.Inventory.BauwerkSteuerung.Delete(ref KosimProject.inventoryManager, myNode.UserFlags, 0);
            if (typAblaufleistung == Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.gesteuertDurch &&
                !Evdania.Kosim.Data.Inventory.BauwerkSteuerung.IsCreated(ref KosimProject.inventoryManager, myNode.UserFlags, 0))
            {
                Evdania.Kosim.Data.Inventory.BauwerkSteuerung.Create(ref KosimProject.inventoryManager, myNode.UserFlags,
                    Data.Inventory.BauwerkSteuerungKind.Kennlinie, 0);
            }
        }

        /// <summary>
        /// With a user-defined volume curve, the volume is that curve evaluated at the largest x of
        /// the basin-overflow curve for Becken, or of the clarifier-overflow curve for every other
        /// type. For example, x 2.5 and a curve value of 1234.56789 give 1234.568. Otherwise the
        /// volume curve's largest y value is used. Either way the field and the row are
        /// overwritten.
        /// </summary>
        private void BerechneVolumen()
        {
            if (volKLInfo.Daten.Benutzerdefiniert)
            {
                var fHoeheDauerstau = 0.0;
                if (typUeberlauf == Data.Inventory.TypUeberlaufRegenwasserbehandlungKind.Becken)
                {
                    fHoeheDauerstau = buebKLInfo.Daten.GetXMax();
                }
                else
                {
                    fHoeheDauerstau = kuebKLInfo.Daten.GetXMax();
                }
                volumen = Math.Round(volKLInfo.Daten.AuswerteX(fHoeheDauerstau), 3);
            }
            else
            {
                volumen = Math.Round(volKLInfo.Daten.GetYMax(), 3);
            }
            row.Volumen = volumen;
            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }

        private void UpdateDrosselwert()
        {
            var bRefresh = false;
            // Slope width subtracted from both footprint sides. For example, TiefeRKB 2 with
            // Boeschungsneigung 1.5 gives 6, so a 30 by 12 RKB is treated as 24 by 6.
            var fBoeschungsbreite = Evdania.Kosim.Data.Inventory.Regenwasserbehandlung.IsRKB(TypUeberlauf)
                ? 2 * TiefeRKB * Boeschungsneigung
                : 2 * HoeheRetRaum * Boeschungsneigung;
            switch (typAblaufleistung)
            {
                // In these modes Ablaufleistung is the input, and Ablaufspende is derived from it
                // and rounded to 2 decimals. It is not written to the row.
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.gesteuertDurch:
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.LiterProSekunde:
                    ablaufspende =
                        Math.Round(Evdania.Kosim.Data.Inventory.FormelRechner.BerechneSpendeVonFlaeche(ablaufleistung,
                            laenge - fBoeschungsbreite, breite - fBoeschungsbreite), 2);
                    bRefresh = true;
                    break;
                // The reverse direction: the area-specific rate drives Ablaufleistung, which is
                // also written to the row.
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.LiterProSekundeM2:
                    ablaufleistung =
                        Math.Round(
                            Evdania.Kosim.Data.Inventory.FormelRechner.BerechneLeistungVonFlaeche(ablaufspende,
                                laenge - fBoeschungsbreite, breite - fBoeschungsbreite), 2);
                    row.Ablaufleistung = ablaufleistung;
                    bRefresh = true;
                    break;
                case Data.Inventory.TypAblaufleistungRegenwasserbehandlungKind.NachRegenendeEntleeren:
                    ablaufspende =
                        Math.Round(Evdania.Kosim.Data.Inventory.FormelRechner.BerechneSpendeVonFlaeche(ablaufleistung,
                            laenge - fBoeschungsbreite, breite - fBoeschungsbreite), 2);
                    bRefresh = true;
                    break;
            }
            // Outflow types not listed in the switch change nothing and skip the refresh.
            if (bRefresh)
            {
                MainForm.App.GetCurrentPropertyGrid().Refresh();
            }
        }

        #endregion
    }
}
