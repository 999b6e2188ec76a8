/*
 * A property-grid view of the sizing results for one combined-sewer structure. Almost every setter
 * writes both a cached field and the matching column of the shared `row` record. A few setters
 * also recalculate or reload: HNA, MNQ and AbmindFaktorFD call GetData, and AbmindFaktorFD first
 * runs the A128 calculation on the row. Init registers four extra property commands by name.
 * Toggle then looks those names up to hide, show or lock rows, based on the A128 type and the
 * upstream structure's requirement type, and finally refreshes the grid.
 */
namespace Evdania.Kosim.View
{
    [global::System.ComponentModel.TypeConverter(typeof(A102Sort))]
    public class A102Info : Evdania.Kosim.View.BemessungBase
    {
        /// <summary>
        /// Passes the structure id and tree node to the base. GewaehltesVolumen later uses the node
        /// to refresh its label.
        /// </summary>
        public A102Info(int idBauwerk, Evdania.Kosim.View.Node.MischwasserbauwerkNode n) : base(idBauwerk, n) {}
        /// <summary>
        /// Leaves the node unset. This is why GewaehltesVolumen checks myNode for null before
        /// relabelling.
        /// </summary>
        public A102Info() {}
        public override void Init() {
            // The base properties are added first, then the four commands below are appended.
            // Toggle indexes these four by name, so Init is expected to run before Toggle.
            AddProperties(false);
            base.PropertyCommands.AddRange(new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand[] {
            new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("BRAFS", true, true),
            new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("AbgeminderteFlaeche", true, true),
            new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GesamtStoffaustragWGA", true, true),
            new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("ModelSpezStoffaustragWGA", true, true)
            });
        }
        public override void Toggle() {
            // The base settings are applied first, so every assignment below overrides whatever
            // the base chose for the same command.
            base.Toggle();
            // AFSRW, AFSTW and Qf24 are hidden unconditionally in this view, whatever the
            // structure type.
            base.PropertyCommands["AFSRW"].Visible = false;
            base.PropertyCommands["AFSTW"].Visible = false;
            base.PropertyCommands["Qf24"].Visible = false;
            // The three AFS load rows are shown only when typA128 is A102 and hidden for every
            // other kind.
            bool istA102 = typA128 == Evdania.Kosim.Data.Inventory.TypA128Kind.A102;
            base.PropertyCommands["EntlastungsfrachtAFS"].Visible = istA102;
            base.PropertyCommands["StoffaustragKaAblaufAFS"].Visible = istA102;
            base.PropertyCommands["StoffaustragGesamtAFS"].Visible = istA102;
            // These three values come from the calculation or straight from row, so the grid shows
            // them but does not let the user edit them.
            base.PropertyCommands["AbmindFaktorFD"].ReadOnly = true;
            base.PropertyCommands["BRAFS"].ReadOnly = true;
            base.PropertyCommands["AbgeminderteFlaeche"].ReadOnly = true;
            // Starts false, so the two WGA rows stay hidden when GetVorgaenger finds no upstream
            // structure and returns null.
            bool zusatzanforderung = false;
            Evdania.Kosim.Data.Inventory.KosimInventory.MischwasserbauwerkRow vorgaenger = Evdania.Kosim.Data.Inventory.Klaeranlage.GetVorgaenger(ref KosimProject.inventoryManager, idBauwerk);
            if (vorgaenger != null)
            {
            // Only requirement type 2 on the upstream structure turns the WGA rows on; any other
            // value keeps them hidden.
            zusatzanforderung = vorgaenger.TypZusatzanforderungen == 2;
            }
            base.PropertyCommands["GesamtStoffaustragWGA"].Visible = zusatzanforderung;
            base.PropertyCommands["ModelSpezStoffaustragWGA"].Visible = zusatzanforderung;
            MainForm.App.GetCurrentPropertyGrid();
            // Redraws the grid so the visibility and read-only changes made above actually appear.
            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Qr {
            get {
            return qr;
            }
            set {
            qr = value;
            row.qr = value;
            }
        }
        /// <summary>
        /// Unlike its neighbours, this property has no DoublePositiveConverter attached.
        /// </summary>
        public double Entlastungsrate {
            get {
            return entlastungsrate;
            }
            set {
            entlastungsrate = value;
            row.Entlastungsrate = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double EntlastungsfrachtAFS {
            get {
            return entlastungsfrachtAFS;
            }
            set {
            entlastungsfrachtAFS = value;
            row.EntlastungsfrachtAFS = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double BRAFS {
            get {
            return global::System.Math.Round(row.brafs, 2);
            }
            set {
            row.brafs = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double AbgeminderteFlaeche {
            get {
            return row.Aabgemges;
            }
            set {
            row.Aabgemges = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double GesamtvolumenErforderlich {
            get {
            return gesamtvolumenErforderlich;
            }
            set {
            gesamtvolumenErforderlich = value;
            row.GesamtvolumenErforderlich = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double GewaehltesVolumen {
            get {
            return gewaehltesVolumen;
            }
            set {
            gewaehltesVolumen = value;
            row.GewaehltesVolumen = value;
            if (myNode != null)
            {
            myNode.SetLabel();
            }
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double HNA {
            get {
            return hna;
            }
            set {
            hna = value;
            row.HNA = value;
            GetData();
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double AFSRW {
            get {
            return afsrw;
            }
            set {
            afsrw = value;
            row.AFSRW = value;
            }
        }
        /// <summary>
        /// Stores the value in field and row, then calls GetData, just like HNA.
        /// </summary>
        public double MNQ {
            get {
            return mnq;
            }
            set {
            mnq = value;
            row.MNQ = value;
            GetData();
            }
        }
        /// <summary>
        /// The setter only updates the field; nothing is written to row.
        /// </summary>
        public double MNQOhneBeruecksichtigung {
            get {
            return mnqOhneBeruecksichtigung;
            }
            set {
            mnqOhneBeruecksichtigung = value;
            }
        }
        public double SpeichervolumenSpezifisch {
            get {
            return speichervolumenSpezifisch;
            }
            set {
            speichervolumenSpezifisch = value;
            row.SpeichervolumenSpezifisch = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Zuschlag {
            get {
            return zuschlag;
            }
            set {
            zuschlag = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Vmin {
            get {
            return vmin;
            }
            set {
            vmin = value;
            row.vmin = value;
            }
        }
        public double VolumenAnrechenbar {
            get {
            return volumenAnrechenbar;
            }
            set {
            volumenAnrechenbar = value;
            row.VolumenAnrechenbar = value;
            }
        }
        public double VolumenErforderlich {
            get {
            return volumenErforderlich;
            }
            set {
            volumenErforderlich = value;
            row.VolumenErforderlich = value;
            }
        }
        /// <summary>
        /// Field only; row is not touched.
        /// </summary>
        public double VolumenVorhanden {
            get {
            return volumenVorhanden;
            }
            set {
            volumenVorhanden = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(global::System.ComponentModel.BooleanConverter))]
        public bool GewaehltesVolumenAlsVorhandenesEintragen {
            get {
            return gewaehltesVolumenAlsVorhandenesEintragen;
            }
            set {
            gewaehltesVolumenAlsVorhandenesEintragen = value;
            row.GewaehltesVolAlsVorhandenes = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double CSB {
            get {
            return csb;
            }
            set {
            csb = value;
            row.CSB = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Qrt24 {
            get {
            return qrt24;
            }
            set {
            qrt24 = value;
            row.QrT24 = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Qf24 {
            get {
            return qf24;
            }
            set {
            qf24 = value;
            row.Qf24 = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double StoffaustragGesamtAFS {
            get {
            return stoffaustragGesamtAFS;
            }
            set {
            stoffaustragGesamtAFS = value;
            row.StoffaustragGesamtAFS = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double StoffaustragKaAblaufAFS {
            get {
            return stoffaustragKaAblaufAFS;
            }
            set {
            stoffaustragKaAblaufAFS = value;
            row.StoffaustragKaAblaufAFS = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double GesamtStoffaustragWGA {
            get {
            return global::System.Math.Round((stoffaustragGesamtAFS - stoffaustragKaAblaufAFS) * 0.85 + stoffaustragKaAblaufAFS, 0);
            }
            set {
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double ModelSpezStoffaustragWGA {
            get {
            return global::System.Math.Round((stoffaustragGesamtAFS - stoffaustragKaAblaufAFS) * 0.85, 0);
            }
            set {
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double CsbEntlKonzentration {
            get {
            return csbEntlKonzentration;
            }
            set {
            csbEntlKonzentration = value;
            row.ce = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double AbmindFaktorFD {
            get {
            return abmindFaktorFD;
            }
            set {
            // Runs only when the value actually changes. This skips a full recalculation when the
            // grid reassigns the current value.
            if (abmindFaktorFD != value)
            {
            abmindFaktorFD = value;
            // The row is updated before Calculate so that the calculation sees the new factor. Row
            // is passed by ref, so Calculate may replace it. GetData then reloads this object's
            // values. Toggle marks this row read-only in the grid.
            row.AbmindFaktorFD = value;
            new Evdania.Kosim.Misc.Bemessung.A128().Calculate(ref KosimProject.inventoryManager, ref row, mischwasserbauwerktyp);
            GetData();
            }
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Qtx {
            get {
            return qtx;
            }
            set {
            qtx = value;
            row.Qtx = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Qt24 {
            get {
            return qt24;
            }
            set {
            qt24 = value;
            row.Qt24 = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Qm {
            get {
            return qm;
            }
            set {
            qm = value;
            row.Qm = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        [global::System.ComponentModel.Browsable(false)]
        public double DmalI {
            get {
            return dmali;
            }
            set {
            dmali = value;
            row.DmalI = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double NeigungMitt {
            get {
            return neigungMitt;
            }
            set {
            neigungMitt = value;
            row.NeigungMitt = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double FliesszeitMax {
            get {
            return fliesszeitMax;
            }
            set {
            fliesszeitMax = value;
            row.FliesszeitMax = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Au {
            get {
            return au;
            }
            set {
            au = value;
            row.AuGG = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double AFSTW {
            get {
            return afstw;
            }
            set {
            afstw = value;
            row.AFSTW = value;
            }
        }
        [global::System.ComponentModel.TypeConverter(typeof(MischwasserbauwerktypConverter))]
        public global::Evdania.Kosim.Data.Inventory.MischwasserbauwerktypKind Mischwasserbauwerktyp {
            get {
            return mischwasserbauwerktyp;
            }
            set {
            mischwasserbauwerktyp = value;
            }
        }
        /// <summary>
        /// Field only; the name is not written into row here.
        /// </summary>
        public string Bezeichnung {
            get {
            return bezeichnung;
            }
            set {
            bezeichnung = value;
            }
        }
    }
}
