/*
 * Shows one RegenrueckhaltebeckenNode as an object for the property grid. GetData loads the
 * inventory row whose key is the node's UserFlags into the backing fields. Each property setter
 * writes its new value to both its field and that row, then reruns the grid check, the label, the
 * volume or the optimization bookkeeping as that value needs. Toggle works out which
 * PropertyCommands entries are visible or read-only from the two throttle types, expert mode, the
 * hydrograph output setting and the backwater setting, and it runs again whenever one of those
 * changes. Curve change events feed BerechneVolumen and BerechneDrosselkennlinie1. Init must run
 * before GetData, because Toggle looks up the commands Init registers by name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Property-grid wrapper for one node. Almost every public property is backed by a private
    /// field that is kept equal to a column of the loaded inventory row.
    /// </summary>
    [TypeConverter(typeof(RegenrueckhaltebeckenNodeSort))]
    public class RegenrueckhaltebeckenNodeInfo : BaseInfo
    {
        /// <summary>
        /// The node being edited. Its UserFlags value is the key for every inventory lookup in this
        /// class: the row, the control records and the element name.
        /// </summary>
        protected RegenrueckhaltebeckenNode myNode=null;
		/// <summary>
		/// Inventory row loaded by GetData. Most setters write into it directly, so it must be
		/// loaded before any setter runs.
		/// </summary>
		protected KosimInventory.RegenrueckhaltebeckenRow row=null;
        /// <summary>
        /// Set by GetData when an optimization set exists for any parameter of throttle 1. Toggle
        /// then makes TypDrosselabfluss1 read-only.
        /// </summary>
        protected bool bOptimierungDrosselabfluss1 = false;
        protected bool bOptimierungDrosselabfluss2 = false;

        /// <summary>
        /// Tells checkGeometrie which parameter is being changed, so it tests only the constraints
        /// that depend on that parameter.
        /// </summary>
        enum Geometrie { Laenge, Breite, Tiefe, Boeschungsneigung };
		public RegenrueckhaltebeckenNodeInfo(RegenrueckhaltebeckenNode n)
        {
            // Enables the grid before any data is loaded into it.
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
            myNode = n;
            // The node's UserFlags serve as this info object's id, the same key GetData uses for
            // the row lookup.
            id = myNode.UserFlags;
            // Init must come before GetData, because GetData ends with Toggle, which indexes
            // PropertyCommands by the names Init adds.
            Init();
            GetData();
            // The volume is derived from both the volume curve and the overflow curve, so a change
            // to either one recalculates it.
            volKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
            uebKLInfo.Daten.KennlinieChanged += new EventHandler(Daten_KennlinieChanged);
            // The throttle-1 handler runs on changes to throttle curve 1 and also to the overflow
            // curve, because both feed BerechneDrosselkennlinie1. Toggle then reapplies the
            // read-only state.
            dro1KLInfo.Daten.KennlinieChanged += new EventHandler(DrosselKennlinie1Changed);
            uebKLInfo.Daten.KennlinieChanged += new EventHandler(DrosselKennlinie1Changed);
            Toggle();
        }
        /// <summary>
        /// Builds only the command list. myNode and row stay null, and the setters and GetData
        /// dereference them.
        /// </summary>
        public RegenrueckhaltebeckenNodeInfo()
        {
            Init();
        }
        void Init()
        {
            // Both flags are read from the project's simulation settings once, when the object is
            // built. Toggle uses them for visibility but never reloads them.
            ao = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);
            bStatischerRueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
            // Toggle looks up every entry by these exact strings, so renaming a property means
            // renaming its entry here and in Toggle. The expert-mode entries take bExpertenmodus
            // in the same position where Toggle later sets visibility.
            base.PropertyCommands.AddRange(
                new PropertyCommand[]
                    {
                            new PropertyCommand("Rueckstaugefaehrdet",true,false),
                            new PropertyCommand("Laengsschnitt",true,false),
                            new PropertyCommand("Volumen",true,false),	
                            new PropertyCommand("DrosselEntkoppeln",true,false),	
                            new PropertyCommand("Volumenkennlinie",this.bExpertenmodus,false),
                            new PropertyCommand("Drosselkennlinie1",this.bExpertenmodus,false),
                            new PropertyCommand("Drosselkennlinie2",this.bExpertenmodus,false),
                            new PropertyCommand("Versickerungskennlinie",this.bExpertenmodus,false),
                            new PropertyCommand("Ueberlaufkennlinie",this.bExpertenmodus,false),
                            new PropertyCommand("TypDrosselabfluss1",true,false),	
                            new PropertyCommand("TypDrosselabfluss2",true,false),	
                            new PropertyCommand("DrosselleistungKonstantDrossel1",true,false),	
                            new PropertyCommand("DurchmesserDrossel1",true,false),	
                            new PropertyCommand("BeiwertDrossel1",true,false),	
                            new PropertyCommand("GesteuertDurchDrossel1",true,false),
                            new PropertyCommand("SteuerkennlinieDrossel1",true,false),
                            new PropertyCommand("DescriptionZiel1",true,true),
                            new PropertyCommand("SohlhoeheTiefpunkt",true,false),	
                            new PropertyCommand("GanglinieZulauf",true,false),	
                            new PropertyCommand("GanglinieVersickerung",true,false),	
                            new PropertyCommand("GanglinieUeberlauf",true,false),	
                            new PropertyCommand("GanglinieAblauf",true,false),	
                            new PropertyCommand("GanglinieWasserstand",true,false),	

                            new PropertyCommand("DrosselleistungKonstantDrossel2",true,false),	
                            new PropertyCommand("DurchmesserDrossel2",true,false),	
                            new PropertyCommand("BeiwertDrossel2",true,false),	
                            new PropertyCommand("GesteuertDurchDrossel2",true,false),
                            new PropertyCommand("SteuerkennlinieDrossel2",true,false),
                            new PropertyCommand("DescriptionZiel2",true,true),
                        });
        }
        /// <summary>
        /// Handles change events from the volume curve and the overflow curve. Either change moves
        /// the volume, which BerechneVolumen recomputes and stores in the row.
        /// </summary>
        void Daten_KennlinieChanged(object sender, EventArgs e)
        {
            BerechneVolumen();
        }
        /// <summary>
        /// Recalculates the constant output of throttle 1 from its curve. Toggle then runs because
        /// the read-only state of that output depends on whether the curve is user-defined.
        /// </summary>
        void DrosselKennlinie1Changed(object sender, EventArgs e)
        {
            BerechneDrosselkennlinie1();
            Toggle();
        }
        /// <summary>
        /// Rebuilds all visibility and read-only flags from the current state, then refreshes the
        /// grid. It is idempotent, so callers may run it after any change that could affect the
        /// layout.
        /// </summary>
        public override void Toggle()
        {
            bool konstant;
            bool druckabhaengig;
            bool gesteuert;

            // A user-defined volume curve locks the Volumen entry, because the volume is then
            // derived from that curve.
            if (volKLInfo.Daten.Benutzerdefiniert)
            {
                base.PropertyCommands["Volumen"].ReadOnly = true;
            }
            else
            {
                base.PropertyCommands["Volumen"].ReadOnly = false;
            }

            // While an optimization set refers to a throttle's parameters, its type cannot be
            // changed in the grid.
            base.PropertyCommands["TypDrosselabfluss1"].ReadOnly = bOptimierungDrosselabfluss1;
            base.PropertyCommands["TypDrosselabfluss2"].ReadOnly = bOptimierungDrosselabfluss2;

            // When throttle curve 1 is user-defined, BerechneDrosselkennlinie1 derives the
            // constant output from it, so hand editing is locked.
            if (dro1KLInfo.Daten.Benutzerdefiniert)
                base.PropertyCommands["DrosselleistungKonstantDrossel1"].ReadOnly = true;
            else
                base.PropertyCommands["DrosselleistungKonstantDrossel1"].ReadOnly = false;

            konstant = false;
            druckabhaengig = false;
            gesteuert = false;
            // Exactly one group is shown for each throttle. A pressure-dependent throttle shows
            // diameter and coefficient, a controlled one shows the controlling structure and control
            // curve, and every other type shows the constant output.
            switch (this.typDrosselabfluss1)
            {
                case TypDrosselabflussRegenrueckhaltebeckenKind.druckabhaengig:
                    druckabhaengig = true;
                    break;
                case TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch:
                    gesteuert = true;
                    break;
                default:
                    konstant = true;
                    break;
            }
            // Example: with typDrosselabfluss1 set to gesteuertDurch, only GesteuertDurchDrossel1
            // and SteuerkennlinieDrossel1 are shown. The constant output, diameter and coefficient
            // are hidden, and Drosselkennlinie1 is hidden even in expert mode.
            base.PropertyCommands["DrosselleistungKonstantDrossel1"].Visible = konstant;
            base.PropertyCommands["DurchmesserDrossel1"].Visible = druckabhaengig;
            base.PropertyCommands["BeiwertDrossel1"].Visible = druckabhaengig;
            base.PropertyCommands["GesteuertDurchDrossel1"].Visible = gesteuert;
            base.PropertyCommands["SteuerkennlinieDrossel1"].Visible = gesteuert;
            // The throttle curve is hidden for a controlled throttle, because it is driven by its
            // control curve instead.
            base.PropertyCommands["Drosselkennlinie1"].Visible = bExpertenmodus && !gesteuert;

            // The flags are reset before the second switch, so throttle 2's layout is decided
            // independently of throttle 1.
            konstant = false;
            druckabhaengig = false;
            gesteuert = false;
            switch (this.typDrosselabfluss2)
            {
                case TypDrosselabflussRegenrueckhaltebeckenKind.druckabhaengig:
                    druckabhaengig = true;
                    break;
                case TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch:
                    gesteuert = true;
                    break;
                default:
                    konstant = true;
                    break;
            }
            base.PropertyCommands["DrosselleistungKonstantDrossel2"].Visible = konstant;
            base.PropertyCommands["DurchmesserDrossel2"].Visible = druckabhaengig;
            base.PropertyCommands["BeiwertDrossel2"].Visible = druckabhaengig;
            base.PropertyCommands["GesteuertDurchDrossel2"].Visible = gesteuert;
            base.PropertyCommands["SteuerkennlinieDrossel2"].Visible = gesteuert;
            base.PropertyCommands["Drosselkennlinie2"].Visible = bExpertenmodus && !gesteuert;

            // The five hydrograph output switches appear only when hydrograph output is enabled in
            // the simulation settings.
            base.PropertyCommands["GanglinieZulauf"].Visible = ao;
            base.PropertyCommands["GanglinieAblauf"].Visible = ao;
            base.PropertyCommands["GanglinieVersickerung"].Visible = ao;
            base.PropertyCommands["GanglinieUeberlauf"].Visible = ao;
            base.PropertyCommands["GanglinieWasserstand"].Visible = ao;

            // The longitudinal section and the low-point invert level need both the project-wide
            // static backwater option and this basin's own backwater flag. Turning off either one
            // hides them.
            base.PropertyCommands["Rueckstaugefaehrdet"].Visible = bStatischerRueckstau;
            base.PropertyCommands["Laengsschnitt"].Visible = (rueckstaugefaehrdet && bStatischerRueckstau);
            base.PropertyCommands["SohlhoeheTiefpunkt"].Visible = (rueckstaugefaehrdet && bStatischerRueckstau);

            base.PropertyCommands["Volumenkennlinie"].Visible = this.bExpertenmodus;
            base.PropertyCommands["Versickerungskennlinie"].Visible = this.bExpertenmodus;
            base.PropertyCommands["Ueberlaufkennlinie"].Visible = this.bExpertenmodus;

            // The grid caches its layout, so without this refresh the new visibility and read-only
            // flags would not be shown.
            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }
        public override void SetLabel()
        {
            // Delegates to the node so that the diagram label is redrawn from the node's own
            // state.
            myNode.SetLabel();
        }
        [Browsable(false)]
        public RegenrueckhaltebeckenNode RegenrueckhaltebeckenNode
        {
            get { return myNode; }
            set { myNode = value; }
        }
        /// <summary>
        /// The grid and lists show the node's text rather than a type name.
        /// </summary>
        public override string ToString()
        {
            return myNode.Text;
        }
		#region Properties
        private string bezeichnung = default(string);
        public string Bezeichnung
        {
            get { return bezeichnung; }
            // Runs the grid manager's check and then relabels the node, so a rename appears in the
            // diagram at once.
            set
            {
                bezeichnung = value;
                row.Bezeichnung = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                SetLabel();
            }
        }
        private string beschreibung = default(string);
        public string Beschreibung
        {
            get { return beschreibung; }
            // Marks the project modified but skips the grid check, unlike most other setters.
            set
            {
                beschreibung = value;
                row.Beschreibung = value;
                SetKosimProjectModified();
            }
        }

        private Double laenge = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double Laenge
        {
            get { return laenge; }
            // The candidate length is validated together with the stored width, depth and slope.
            // If checkGeometrie rejects it, nothing is stored and the grid keeps showing the old
            // value.
            set 
            {
                if (checkGeometrie(Geometrie.Laenge, value, breite, tiefe,
                                   boeschungsneigung))
                {
                    laenge = value;
                    row.Laenge = value;
                    MainForm.App.GetCurrentPropertyGridManager().Check();
                    // Length, width and depth all change the basin shape, so each accepted change
                    // recalculates the volume.
                    BerechneVolumen();
                    // Reports the new value to the optimization bookkeeping under this element's
                    // row id. Each geometry and throttle parameter has its own numeric key.
                    OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                    row.id, 1100, row.Laenge);
                } 
            }
        }

        private Double breite = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double Breite
        {
            get { return breite; }
            set 
            {
                // Only the width constraint is tested here, with the new width and the stored
                // length, depth and slope.
                if (checkGeometrie(Geometrie.Breite, laenge, value, tiefe, 
                                   boeschungsneigung))
                {
                    breite = value;
                    row.Breite = value;
                    MainForm.App.GetCurrentPropertyGridManager().Check();
                    BerechneVolumen();
                    OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                    row.id, 1101, row.Breite);
                }
            }
        }

        private Double tiefe = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double Tiefe
        {
            get { return tiefe; }
            set 
            {
                // A depth of zero passes even when the slope leaves no room at the bottom.
                // checkGeometrie rejects a depth only when it is above its tolerance.
                if (checkGeometrie(Geometrie.Tiefe, laenge, breite, value,
                                   boeschungsneigung))
                {
                    tiefe = value;
                    row.Tiefe = value;
                    MainForm.App.GetCurrentPropertyGridManager().Check();
                    BerechneVolumen();
                    OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                    row.id, 1102, row.Tiefe);
                }
            }
        }

        private Double boeschungsneigung = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double Boeschungsneigung
        {
            get { return boeschungsneigung; }
            set 
            {
                // The slope must leave a positive bottom in both length and width. Unlike depth,
                // there is no zero exception.
                if (checkGeometrie(Geometrie.Boeschungsneigung, laenge, breite, 
                                   tiefe, value))
                {
                    boeschungsneigung = value;
                    row.Boeschungsneigung = value;
                    MainForm.App.GetCurrentPropertyGridManager().Check();
                    BerechneVolumen();
                }
            }
        }
        
        /// <summary>
        /// Has no setter. The value comes either from the row in GetData or from BerechneVolumen,
        /// which rounds it to two decimals.
        /// </summary>
        private Double volumen = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double Volumen
        {
            get { return volumen; }
        }

        private Double anfangswasserstand = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double Anfangswasserstand
        {
            get { return anfangswasserstand; }
            set 
            {
                anfangswasserstand = value;
                row.Anfangswasserstand = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();

            }
        }

        private Double kfWertSohle = default(Double);
        [System.ComponentModel.Editor(typeof(KfWertSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Double KfWertSohle
        {
            get { return kfWertSohle; }
            set 
            {
                kfWertSohle = value;
                row.KfWertSohle = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        private Double kfWertBoeschung = default(Double);
        [System.ComponentModel.Editor(typeof(KfWertSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Double KfWertBoeschung
        {
            get { return kfWertBoeschung; }
            set 
            {
                kfWertBoeschung = value;
                row.KfWertBoeschung = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        private TypDrosselabflussRegenrueckhaltebeckenKind typDrosselabfluss1 = default(TypDrosselabflussRegenrueckhaltebeckenKind);
        [System.ComponentModel.TypeConverter(typeof(TypDrosselabflussRegenrueckhaltebeckenConverter))]
        public TypDrosselabflussRegenrueckhaltebeckenKind TypDrosselabfluss1
        {
            get { return typDrosselabfluss1; }
            // The enum is stored in the row as its integer value, and GetData casts it back.
            // Toggle changes the visible fields, then SKL1 rebuilds the control record in slot 0
            // to match the new type.
            set 
            { 
                typDrosselabfluss1 = value;
                row.QabDrosselArt1 = (int)value;
                Toggle();
                SKL1();
                SetKosimProjectModified();
            }
        }

        private Double rohrsohleUeberBeckensohleDrossel1 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double RohrsohleUeberBeckensohleDrossel1
        {
            get { return rohrsohleUeberBeckensohleDrossel1; }
            set 
            { 
                rohrsohleUeberBeckensohleDrossel1 = value;
                row.RohrsohleUeberBeckensohleD1 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        private Double drosselleistungKonstantDrossel1 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double DrosselleistungKonstantDrossel1
        {
            get { return drosselleistungKonstantDrossel1; }
            // BerechneDrosselkennlinie1 also assigns through this setter, so a value computed from
            // the curve goes through the same row write, label update and optimization report as a
            // typed one.
            set 
            { 
                drosselleistungKonstantDrossel1 = value;
                row.DrosselleistungKonstantDrossel1 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                SetLabel();
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                row.id, 1110, row.DrosselleistungKonstantDrossel1);
            }
        }

        private Double durchmesserDrossel1 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double DurchmesserDrossel1
        {
            get { return durchmesserDrossel1; }
            set 
            { 
                durchmesserDrossel1 = value;
                row.DurchmesserDrossel1 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                // Uses key 1111. GetData checks the same key to decide whether TypDrosselabfluss1
                // is locked.
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                row.id, 1111, row.DurchmesserDrossel1);
            }
        }

        private Double beiwertDrossel1 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double BeiwertDrossel1
        {
            get { return beiwertDrossel1; }
            set 
            { 
                beiwertDrossel1 = value;
                row.BeiwertDrossel1 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                row.id, 1112, row.BeiwertDrossel1);
            }
        }	

        private BauwerkSelectElement gesteuertDurchDrossel1 = new BauwerkSelectElement();
        [System.ComponentModel.Editor(typeof(BauwerkSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public BauwerkSelectElement GesteuertDurchDrossel1
        {
            get { return gesteuertDurchDrossel1; }
            // Writes the chosen controlling element into the control record of slot 0, the slot
            // GetSteuerungZiel1 returns. Its name is then copied into the control curve
            // description so the curve editor can show it.
            set 
            { 
                gesteuertDurchDrossel1 = value;
                BauwerkSteuerung.SetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel1(typDrosselabfluss1), gesteuertDurchDrossel1.GetID());
                strKLDrossel1Info.BezeichnungGesteuertDurch = gesteuertDurchDrossel1.GetBezeichnung();
                SetKosimProjectModified();
            }
        }

        /// <summary>
        /// Control curve description for throttle 1. GetData ties it to the row id and always marks
        /// it user-defined.
        /// </summary>
        KennlinieDescription strKLDrossel1Info = new KennlinieDescription((KennlinienartKind)KennlinienartKind.SteuerungDrossel);
        [System.ComponentModel.Editor(typeof(KennlinieEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KennlinieDescription SteuerkennlinieDrossel1
        {
            get { return strKLDrossel1Info; }
            set { strKLDrossel1Info = value; }
        }
        		
        private TypDrosselabflussRegenrueckhaltebeckenKind typDrosselabfluss2 = default(TypDrosselabflussRegenrueckhaltebeckenKind);
        [System.ComponentModel.TypeConverter(typeof(TypDrosselabflussRegenrueckhaltebeckenConverter))]
        public TypDrosselabflussRegenrueckhaltebeckenKind TypDrosselabfluss2
        {
            get { return typDrosselabfluss2; }
            // The throttle-2 counterpart of TypDrosselabfluss1. It stores the integer value in
            // QabDrosselArt2 and rebuilds the control record of slot 1 through SKL2.
            set 
            { 
                typDrosselabfluss2 = value;
                row.QabDrosselArt2 = (int)value;
                Toggle();
                SKL2();
                SetKosimProjectModified();
            }
        }

        private Double rohrsohleUeberBeckensohleDrossel2 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double RohrsohleUeberBeckensohleDrossel2
        {
            get { return rohrsohleUeberBeckensohleDrossel2; }
            set 
            { 
                rohrsohleUeberBeckensohleDrossel2 = value;
                row.RohrsohleUeberBeckensohleD2 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        private Double drosselleistungKonstantDrossel2 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double DrosselleistungKonstantDrossel2
        {
            get { return drosselleistungKonstantDrossel2; }
            set 
            { 
                drosselleistungKonstantDrossel2 = value;
                row.DrosselleistungKonstantDrossel2 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                SetLabel();
                // Uses keys 1120 to 1122 for throttle 2. These are the keys GetData checks to set
                // bOptimierungDrosselabfluss2.
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                row.id, 1120, row.DrosselleistungKonstantDrossel2);
            }
        }

        private Double durchmesserDrossel2 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double DurchmesserDrossel2
        {
            get { return durchmesserDrossel2; }
            set 
            { 
                durchmesserDrossel2 = value;
                row.DurchmesserDrossel2 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                row.id, 1121, row.DurchmesserDrossel2);
            }
        }

        private Double beiwertDrossel2 = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double BeiwertDrossel2
        {
            get { return beiwertDrossel2; }
            set 
            { 
                beiwertDrossel2 = value;
                row.BeiwertDrossel2 = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                OptimierungSet.CheckValueChange(KosimProject.inventoryManager, 160,
                                                row.id, 1122, row.BeiwertDrossel2);
            }
        }	

        private BauwerkSelectElement gesteuertDurchDrossel2 = new BauwerkSelectElement();
        [System.ComponentModel.Editor(typeof(BauwerkSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public BauwerkSelectElement GesteuertDurchDrossel2
        {
            get { return gesteuertDurchDrossel2; }
            set 
            { 
                gesteuertDurchDrossel2 = value;
                // Uses slot 1 from GetSteuerungZiel2, so the two throttles' control records never
                // overlap.
                BauwerkSteuerung.SetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel2(typDrosselabfluss2), gesteuertDurchDrossel2.GetID());
                strKLDrossel2Info.BezeichnungGesteuertDurch = gesteuertDurchDrossel2.GetBezeichnung();
                SetKosimProjectModified();
            }
        }	

        KennlinieDescription strKLDrossel2Info = new KennlinieDescription((KennlinienartKind)KennlinienartKind.SteuerungDrossel2);
        [System.ComponentModel.Editor(typeof(KennlinieEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KennlinieDescription SteuerkennlinieDrossel2
        {
            get { return strKLDrossel2Info; }
            set { strKLDrossel2Info = value; }
        }

        private Double laengeSchwelleUe = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double LaengeSchwelleUe
        {
            get { return laengeSchwelleUe; }
            set 
            {
                laengeSchwelleUe = value;
                row.LaengeSchwelleUe = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                
            }
        }

        private Double ueberfallbeiwertUe = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double UeberfallbeiwertUe
        {
            get { return ueberfallbeiwertUe; }
            set 
            {
                ueberfallbeiwertUe = value;
                row.UeberfallbeiwertUe = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        private Double bemessungshaeufigkeitSoll = default(Double);
        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public Double BemessungshaeufigkeitSoll
        {
            get { return bemessungshaeufigkeitSoll; }
            set 
            {
                bemessungshaeufigkeitSoll = value;
                row.BemessungshaeufigkeitSoll = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        
        private Double sohlhoeheTiefpunkt = default(Double);
        /// <summary>
        /// Uses the plain DoubleConverter rather than the positive-only converter, so negative
        /// levels are accepted.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(DoubleConverter))]
        public Double SohlhoeheTiefpunkt
        {
            get { return sohlhoeheTiefpunkt; }
            set 
            {
                sohlhoeheTiefpunkt = value;
                row.SohlhoeheTiefpunkt = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        private Double sohlhoeheSchwelle = default(Double);
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.TypeConverter(typeof(DoubleConverter))]
        public Double SohlhoeheSchwelle
        {
            get { return sohlhoeheSchwelle; }
            set
            {
                sohlhoeheSchwelle = value;
                row.SohlhoeheSchwelle = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        private Boolean rueckstaugefaehrdet = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean Rueckstaugefaehrdet
        {
            get { return rueckstaugefaehrdet; }
			set 
			{ 
				// Also sets the node's Rueckstau flag so the diagram matches. Toggle then shows or
				// hides the longitudinal section and low-point fields.
				rueckstaugefaehrdet = value;
				row.Rueckstaugefaehrdet = value;
				myNode.Rueckstau = value;
				Toggle();
				SetKosimProjectModified();
			}
        }
        
        private Boolean drosselEntkoppeln = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean DrosselEntkoppeln
        {
            get { return drosselEntkoppeln; }
            set
            {
                // Decoupling changes the node's port layout, so the ports are repositioned and the
                // views invalidated. The target descriptions are then rebuilt, because a second
                // target exists only when throttles are decoupled.
                drosselEntkoppeln = value;
                row.DrosselEntkoppeln = value;
                myNode.DrosselEntkoppeln = value;
                myNode.SetPortPosition();
                myNode.InvalidateViews();
                UpdateZielDescriptions();
                SetKosimProjectModified();
            }
        }

        private LaengsschnittEditorInfo laengsschnitt = new LaengsschnittEditorInfo();
        [System.ComponentModel.Editor(typeof(LaengsschnittEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public LaengsschnittEditorInfo Laengsschnitt
        {
            // Always returns the same instance. GetData sets its IDObjekt to the row id, and the
            // assigned value is discarded.
            get { return laengsschnitt; }
            set { ; } //Get und Set geben hier keinen Sinn
        }

        /// <summary>
        /// The five curve wrappers are each bound to this row's id in GetData. SetData writes each
        /// one's user-defined state back to the row.
        /// </summary>
        KennlinieInfo volKLInfo = new KennlinieInfo(KennlinienartKind.Volumen);
        public KennlinieInfo Volumenkennlinie { get { return volKLInfo; } set { volKLInfo = value; } }
        KennlinieInfo dro1KLInfo = new KennlinieInfo(KennlinienartKind.Drossel);
        public KennlinieInfo Drosselkennlinie1 { get { return dro1KLInfo; } set { dro1KLInfo = value; } }
        KennlinieInfo dro2KLInfo = new KennlinieInfo(KennlinienartKind.Drossel2);
        public KennlinieInfo Drosselkennlinie2 { get { return dro2KLInfo; } set { dro2KLInfo = value; } }
        KennlinieInfo verKLInfo = new KennlinieInfo(KennlinienartKind.Versickerung);
        public KennlinieInfo Versickerungskennlinie { get { return verKLInfo; } set { verKLInfo = value; } }
        KennlinieInfo uebKLInfo = new KennlinieInfo(KennlinienartKind.Ueberlauf);
        public KennlinieInfo Ueberlaufkennlinie { get { return uebKLInfo; } set { uebKLInfo = value; } }

        bool ganglinieAblauf = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean GanglinieAblauf
        {
            get { return ganglinieAblauf; }
            set
            {
                // Writes only to the row. The grid check is not run and the project is not marked
                // modified.
                ganglinieAblauf = value;
                row.GanglinieAblauf = value;
            }
        }

        bool ganglinieZulauf = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean GanglinieZulauf
        {
            get { return ganglinieZulauf; }
            set
            {
                ganglinieZulauf = value;
                row.GanglinieZulauf = value;
            }
        }

        bool ganglinieVersickerung = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean GanglinieVersickerung
        {
            get { return ganglinieVersickerung; }
            set
            {
                ganglinieVersickerung = value;
                row.GanglinieVersickerung = value;
            }
        }

        bool ganglinieUeberlauf = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean GanglinieUeberlauf
        {
            get { return ganglinieUeberlauf; }
            set
            {
                ganglinieUeberlauf = value;
                row.GanglinieUeberlauf = value;
            }
        }

        bool ganglinieWasserstand = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean GanglinieWasserstand
        {
            get { return ganglinieWasserstand; }
            set
            {
                ganglinieWasserstand = value;
                row.GanglinieWasserstand = value;
            }
        }

        bool beckenOffen = default(Boolean);
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public Boolean BeckenOffen
        {
            get { return beckenOffen; }
            set
            {
                beckenOffen = value;
                row.BeckenOffen = value;
            }
        }

        /// <summary>
        /// Read-only in the grid. UpdateZielDescriptions fills it from the row's target ids.
        /// </summary>
        private string descriptionziel1 = default(string);
        public string DescriptionZiel1
        {
            get { return descriptionziel1; }
        }
        private string descriptionziel2 = default(string);
        public string DescriptionZiel2
        {
            get { return descriptionziel2; }
        }

        private GKKInfo gkk = new GKKInfo();
        public GKKInfo GaussKrueger
        {
            get { return gkk; }
            // Copies the three coordinates into the row at assignment. SetData copies them again
            // from the current gkk object.
            set
            {
                gkk = value;
                row.GKKRechts = value.GKKRechts;
                row.GKKHoch = value.GKKHoch;
                row.mNN = value.mNN;

            }
        }
        #endregion
		/// <summary>
		/// Reads all backing fields straight from the row instead of through the setters, so
		/// loading triggers no row writes, geometry messages, control record rebuilds or
		/// optimization reports. If no row exists for the node, every field keeps its previous
		/// value and Toggle does not run.
		/// </summary>
		public override void GetData()
		{
            row = Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, myNode.UserFlags);			
			if (row!=null)
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				laenge = row.Laenge;
				breite = row.Breite;
				tiefe = row.Tiefe;
				boeschungsneigung = row.Boeschungsneigung;
				volumen = row.Volumen;
				anfangswasserstand = row.Anfangswasserstand;
				kfWertSohle = row.KfWertSohle;
				kfWertBoeschung = row.KfWertBoeschung;

				rohrsohleUeberBeckensohleDrossel1 = row.RohrsohleUeberBeckensohleD1;
                drosselleistungKonstantDrossel1 = row.DrosselleistungKonstantDrossel1;
				durchmesserDrossel1 = row.DurchmesserDrossel1;
				beiwertDrossel1 = row.BeiwertDrossel1;
                // The throttle types must be loaded before the control lookups below, because
                // GetSteuerungZiel1 and GetSteuerungZiel2 take the type as input.
                typDrosselabfluss1 = (TypDrosselabflussRegenrueckhaltebeckenKind)row.QabDrosselArt1;

				rohrsohleUeberBeckensohleDrossel2 = row.RohrsohleUeberBeckensohleD2;
				drosselleistungKonstantDrossel2 = row.DrosselleistungKonstantDrossel2;
				durchmesserDrossel2 = row.DurchmesserDrossel2;
				beiwertDrossel2 = row.BeiwertDrossel2;
				typDrosselabfluss2 = (TypDrosselabflussRegenrueckhaltebeckenKind)row.QabDrosselArt2;
				
				laengeSchwelleUe = row.LaengeSchwelleUe;
				ueberfallbeiwertUe = row.UeberfallbeiwertUe;
				bemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
				sohlhoeheTiefpunkt = row.SohlhoeheTiefpunkt;
				sohlhoeheSchwelle = row.SohlhoeheSchwelle;
				rueckstaugefaehrdet = row.Rueckstaugefaehrdet;

				gesteuertDurchDrossel1.SetID(BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel1(typDrosselabfluss1)));
				// The element name comes from a second lookup of the same controlling id that
				// SetID received.
				gesteuertDurchDrossel1.SetBezeichnung(KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel1(typDrosselabfluss1))));
                strKLDrossel1Info.IDBasiselement = row.id;
                strKLDrossel1Info.Benutzerdefiniert = true;
                strKLDrossel1Info.BezeichnungGesteuertDurch=gesteuertDurchDrossel1.GetBezeichnung();

				gesteuertDurchDrossel2.SetID(BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel2(typDrosselabfluss2)));
				gesteuertDurchDrossel2.SetBezeichnung(KosimSystem.GetBezeichnung(ref KosimProject.inventoryManager, BauwerkSteuerung.GetIDGesteuertDurch(ref KosimProject.inventoryManager, myNode.UserFlags, GetSteuerungZiel2(typDrosselabfluss2))));
                strKLDrossel2Info.IDBasiselement = row.id;
                strKLDrossel2Info.Benutzerdefiniert = true;
                strKLDrossel2Info.BezeichnungGesteuertDurch = gesteuertDurchDrossel2.GetBezeichnung();

				// Must be loaded before UpdateZielDescriptions, which reads this flag to decide
				// whether a second target description exists.
				drosselEntkoppeln = row.DrosselEntkoppeln;
				
				UpdateZielDescriptions();

                uebKLInfo.IDBasiselement = row.id;
                uebKLInfo.KennlinieBenutzerdefiniert = row.UeberlaufkennlinieBenDef;
                dro1KLInfo.IDBasiselement = row.id;
                dro1KLInfo.KennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef1;
                dro2KLInfo.IDBasiselement = row.id;
                dro2KLInfo.KennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef2;
                verKLInfo.IDBasiselement = row.id;
                verKLInfo.KennlinieBenutzerdefiniert = row.VersickerungskennlinieBenDef;
                volKLInfo.IDBasiselement = row.id;
                volKLInfo.KennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
                laengsschnitt.IDObjekt = row.id;

                ganglinieAblauf     = row.GanglinieAblauf;
                ganglinieUeberlauf  = row.GanglinieUeberlauf;
                ganglinieVersickerung = row.GanglinieVersickerung;
                ganglinieZulauf     = row.GanglinieZulauf;
                ganglinieWasserstand= row.GanglinieWasserstand;

                beckenOffen         = row.BeckenOffen;
                gkk.GKKRechts       = row.GKKRechts;
                gkk.GKKHoch         = row.GKKHoch;
                gkk.mNN             = row.mNN;
                // Any one of the three throttle-1 keys, 1110 to 1112, is enough to lock the
                // throttle-1 type. Keys 1120 to 1122 do the same for throttle 2.
                if (OptimierungSet.Exists(ref KosimProject.inventoryManager, 160, row.id, 1110))
                    bOptimierungDrosselabfluss1 = true;
                if (OptimierungSet.Exists(ref KosimProject.inventoryManager, 160, row.id, 1111))
                    bOptimierungDrosselabfluss1 = true;
                if (OptimierungSet.Exists(ref KosimProject.inventoryManager, 160, row.id, 1112))
                    bOptimierungDrosselabfluss1 = true;
                if (OptimierungSet.Exists(ref KosimProject.inventoryManager, 160, row.id, 1120))
                    bOptimierungDrosselabfluss2 = true;
                if (OptimierungSet.Exists(ref KosimProject.inventoryManager, 160, row.id, 1121))
                    bOptimierungDrosselabfluss2 = true;
                if (OptimierungSet.Exists(ref KosimProject.inventoryManager, 160, row.id, 1122))
                    bOptimierungDrosselabfluss2 = true;
                // Runs last, so the optimization locks, throttle types and backwater flag loaded
                // above are all reflected in the grid.
                Toggle();
			}
		}
        
        /// <summary>
        /// Target 1 always gets a description when a row is loaded. Target 2 gets one only when
        /// throttles are decoupled and otherwise becomes an empty string, as both do when no row is
        /// loaded.
        /// </summary>
        public void UpdateZielDescriptions()
        {
			if (row!=null)
			{
                descriptionziel1 = Transport.GetZielDescription(ref KosimProject.inventoryManager, row.IDZiel);
                if (drosselEntkoppeln)
				{
                    descriptionziel2 = Transport.GetZielDescription(ref KosimProject.inventoryManager, row.IDZiel2);
				}
				else
				{
					descriptionziel2 = "";
				}
			}
			else
			{
				descriptionziel1 = "";	
				descriptionziel2 = "";	
			}
        }
        
        /// <summary>
        /// Only the curve flags and coordinates are handled here, because every other field is
        /// written to the row as soon as it is set.
        /// </summary>
        public override void SetData()
		{
			if (row!=null)
            {
                // For each curve, the row records whether it is user-defined, and only
                // user-defined curve data has Create called on it.
                row.VolumenkennlinieBenDef = volKLInfo.Daten.Benutzerdefiniert;
                if (volKLInfo.Daten.Benutzerdefiniert)
                    volKLInfo.Daten.Create();

                row.VersickerungskennlinieBenDef = verKLInfo.Daten.Benutzerdefiniert;
                if (verKLInfo.Daten.Benutzerdefiniert)
                    verKLInfo.Daten.Create();

                row.DrosselkennlinieBenDef1 = dro1KLInfo.Daten.Benutzerdefiniert;
                if (dro1KLInfo.Daten.Benutzerdefiniert)
                    dro1KLInfo.Daten.Create();

                row.DrosselkennlinieBenDef2 = dro2KLInfo.Daten.Benutzerdefiniert;
                if (dro2KLInfo.Daten.Benutzerdefiniert)
                    dro2KLInfo.Daten.Create();

                row.UeberlaufkennlinieBenDef = uebKLInfo.Daten.Benutzerdefiniert;
                if (uebKLInfo.Daten.Benutzerdefiniert)
                    uebKLInfo.Daten.Create();

                row.GKKRechts = gkk.GKKRechts;
                row.GKKHoch = gkk.GKKHoch;
                row.mNN = gkk.mNN;
			}
		}

		    #region Steuerkennlinien

        /// <summary>
        /// Slot 0 is the control record of throttle 1. SKL1 uses the same literal.
        /// </summary>
        int GetSteuerungZiel1(TypDrosselabflussRegenrueckhaltebeckenKind typDrosselabfluss)
        {
            int steuerungZiel1 = 0;

            return steuerungZiel1;
        }

        /// <summary>
        /// Control slot 0 belongs to throttle 1. It is always deleted first and recreated only for
        /// the controlled type, so switching to another type drops any existing control for this
        /// slot. GetSteuerungZiel1 returns the same 0, and the two must stay in step.
        /// </summary>
        void SKL1() 
        {
            BauwerkSteuerung.Delete(ref KosimProject.inventoryManager, myNode.UserFlags, 0);
            if (this.typDrosselabfluss1 == TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch)
            {
                if (BauwerkSteuerung.IsCreated(ref KosimProject.inventoryManager, myNode.UserFlags, 0) == false)
                    BauwerkSteuerung.Create(ref KosimProject.inventoryManager, myNode.UserFlags, BauwerkSteuerungKind.Kennlinie, 0);
            }

        }

        /// <summary>
        /// Returns control slot 1 for throttle 2, matching the literal SKL2 deletes and recreates.
        /// </summary>
        int GetSteuerungZiel2(TypDrosselabflussRegenrueckhaltebeckenKind typDrosselabfluss)
        {
            int steuerungZiel2 = 1;

            return steuerungZiel2;
        }
        
        /// <summary>
        /// Same pattern as SKL1 for slot 1. The record is deleted first and recreated only when
        /// throttle 2 is of the controlled type.
        /// </summary>
        void SKL2()
        {
            BauwerkSteuerung.Delete(ref KosimProject.inventoryManager, myNode.UserFlags, 1);
            if (this.typDrosselabfluss2 == TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch)
            {
                if (BauwerkSteuerung.IsCreated(ref KosimProject.inventoryManager, myNode.UserFlags, 1) == false)
                    BauwerkSteuerung.Create(ref KosimProject.inventoryManager, myNode.UserFlags, BauwerkSteuerungKind.Kennlinie, 1);
            }
        }

        #endregion

        /// <summary>
        /// Finds the largest x on the overflow curve and reads the volume curve at that x. For
        /// example, a reading of 1523.4567 is stored as 1523.46. The result goes into the field and
        /// the row, then the grid and label refresh.
        /// </summary>
        void BerechneVolumen()
        {
            double x = uebKLInfo.Daten.GetXMax(0d);
            volumen = volKLInfo.Daten.AuswerteX(x);
            volumen = Math.Round(volumen, 2);
            row.Volumen = volumen;
            MainForm.App.GetCurrentPropertyGrid().Refresh();
            SetLabel();
        }
        /// <summary>
        /// Does nothing unless throttle curve 1 is user-defined. It evaluates that curve at the
        /// same overflow x used for the volume and assigns the rounded result through
        /// DrosselleistungKonstantDrossel1.
        /// </summary>
        void BerechneDrosselkennlinie1()
        {
            if (dro1KLInfo.Daten.Benutzerdefiniert)
            {
                double x = uebKLInfo.Daten.GetXMax(0d);
                DrosselleistungKonstantDrossel1 = Math.Round(dro1KLInfo.Daten.AuswerteX(x), 2);
                MainForm.App.GetCurrentPropertyGrid().Refresh();
            }

        }

        /// <summary>
        /// Returns false and shows a localized error box when the shape leaves no positive bottom.
        /// The setters pass the stored values plus the candidate value, so the check sees the shape
        /// as it would be after the change.
        /// </summary>
        bool checkGeometrie(Geometrie geo, double fLaenge, double fBreite, 
                            double fTiefe, double fBoeschungsneigung)
        {
            double fXbreite = 0;
            double fXlaenge = 0;

            //Hilfsgrößen Breite bzw.Länge am Böschungssaum
            fXbreite = 2*fTiefe*fBoeschungsneigung;
            fXlaenge = fLaenge - fXbreite;
            double breit = 0;
            breit = fBreite - fXbreite;
            Boolean bCheck = true;
            // L1 - 2 * T * M >0
            // B1 - 2 * T * M >0
            // T = 0, wenn L1-2* T * M = 0 oder B1-2*T*M  = 0 ist

            switch (geo)
            {
                case Geometrie.Laenge:
                    // The 0.00001 tolerance treats a bottom of zero or near zero as invalid. Only
                    // the length remainder is tested when length changes.
                    if (fXlaenge < 0.00001)
                    {
                        bCheck = false;
                        MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieLaenge"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case Geometrie.Breite:
                    if (breit < 0.00001)
                    {
                        bCheck = false;
                        MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieBreite"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case Geometrie.Tiefe:
                    // Depth is rejected only when a remainder is non-positive and the depth itself
                    // exceeds the tolerance. Zero depth is always allowed, as the formula comment
                    // above states.
                    if ((breit < 0.00001) || (fXlaenge < 0.00001))
                    {
                        if (fTiefe > 0.00001)
                        {
                            bCheck = false;
                            MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieTiefe"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                        

                    break;
                case Geometrie.Boeschungsneigung:
                    // The slope affects both remainders, so both are tested, with no exception for
                    // zero depth.
                    if ((breit < 0.00001) || (fXlaenge<0.00001))
                    {
                        bCheck = false;
                        MessageBox.Show(MainForm.Rm.GetString("CheckGeometrieBoeschungsneigung"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                
            }
            return bCheck;
        }
	}
}
