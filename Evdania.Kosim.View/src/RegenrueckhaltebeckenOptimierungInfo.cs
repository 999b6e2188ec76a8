/*
 * Lets the property grid pick which retention-basin dimensions and throttle outflows the optimizer
 * may vary. GetData loads the basin row by the node's id and sets each flag when a stored
 * optimization set exists for that basin and field. Each boolean setter then creates or deletes
 * that set in the inventory, marks the project modified and calls Toggle. Toggle turns the flags
 * and the row's throttle types into read-only and visibility states on the PropertyCommands and
 * redraws the grid. SetData is empty because the setters write to the inventory right away.
 */
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Kosim.Misc.CustomControls.HelperClasses;

using Evdania.Kosim.View.Node;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
    [System.ComponentModel.TypeConverter(typeof(RegenrueckhaltebeckenOptimierungSort))]
    class RegenrueckhaltebeckenOptimierungInfo : BaseInfo
    {
        /// <summary>
        /// Source of the id: its UserFlags becomes the base id and the key for the basin lookup,
        /// and ToString and SetLabel pass through to it.
        /// </summary>
        protected RegenrueckhaltebeckenNode myNode = null;
        /// <summary>
        /// Stays null until GetData finds a matching basin. The setters read row.id and the row's
        /// current values, so they need a loaded row.
        /// </summary>
        protected KosimInventory.RegenrueckhaltebeckenRow row = null;

        /// <summary>
        /// Filled by Init after the commands are registered. Every setter uses a DisplayName from
        /// it as the label of the set it creates.
        /// </summary>
        protected PropertyDescriptorCollection pdc = null;

        /// <summary>
        /// Copied once in GetData. The Bezeichnung property has only a getter, so the grid cannot
        /// change it.
        /// </summary>
        private string bezeichnung;
        
        /// <summary>
        /// These flags mirror whether an optimization set exists for the basin and field. They
        /// start false and stay false if GetData finds no row.
        /// </summary>
        private bool laenge;
        private bool breite;
        private bool tiefe;
        private bool volumen;
        /// <summary>
        /// Throttles 1 and 2 each have their own flag, set and visibility rule.
        /// </summary>
        private bool drosselleistungKonstant1;
        private bool drosselleistungKonstant2;

        /// <summary>
        /// Init must run before GetData and Toggle. Toggle reads row, which only GetData assigns.
        /// </summary>
        public RegenrueckhaltebeckenOptimierungInfo(RegenrueckhaltebeckenNode n)
        {
            // The grid is enabled here before the commands and data are set up for it.
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;

            myNode = n;
            id = myNode.UserFlags;

            Init();
            GetData();
            Toggle();
        }

        /// <summary>
        /// Toggle reads row, which this constructor never loads.
        /// </summary>
        public RegenrueckhaltebeckenOptimierungInfo()
        {
            Init();
            Toggle();
        }

        private void Init()
        {
            // The commands are registered before GetProperties so the descriptor collection covers
            // them. The setters rely on pdc for the display names.
            PropertyCommands.AddRange(new PropertyCommand[] {
                new PropertyCommand("Laenge", true, false),
                new PropertyCommand("Breite", true, false),
                new PropertyCommand("Tiefe", true, false),
                new PropertyCommand("Volumen", true, false),
                new PropertyCommand("DrosselleistungKonstant1", true, false),
                new PropertyCommand("DrosselleistungKonstant2", true, false)
            });

            //-- BrowsableProperties ---
            pdc = GetProperties();
        }

        /// <summary>
        /// Toggle only reads the flags and row. It writes nothing to the inventory, so it can run
        /// as often as needed, including after every setter.
        /// </summary>
        public override void Toggle()
        {
            bool bVolumen = false;
            bool bAbmessung = false;

            // Each of the two throttles offers its constant-outflow optimization only when its own
            // throttle type is 0. The two are checked independently.
            bool bQ1 = row != null && row.QabDrosselArt1 == 0;

            bool bQ2 = row != null && row.QabDrosselArt2 == 0;
            
            // Same exclusivity rule as for overflow structures: ticking any dimension locks
            // volume, and a ticked volume locks the dimensions only while no dimension is ticked.
            if (laenge || breite || tiefe)
            {
                // Example: with tiefe and volumen both loaded as true, bVolumen becomes true and
                // bAbmessung stays false. Volume is locked, and length, width and depth stay
                // editable.
                bVolumen = true;
            }
            else if (volumen)
            {
                bAbmessung = true;
            }
            
            // Volume is never hidden here, but the Volumen property is not browsable. Its
            // read-only state has an effect only if the grid lists it some other way.
            PropertyCommands["Volumen"].ReadOnly = bVolumen;

            // All three dimensions share one lock, so a ticked volume blocks each of them at once.
            PropertyCommands["Laenge"].ReadOnly = bAbmessung;
            PropertyCommands["Breite"].ReadOnly = bAbmessung;
            PropertyCommands["Tiefe"].ReadOnly = bAbmessung;
            
            // When row is null, as with the parameterless constructor, bQ1 and bQ2 are false and
            // both throttle checkboxes are hidden.
            PropertyCommands["DrosselleistungKonstant1"].Visible = bQ1;
            PropertyCommands["DrosselleistungKonstant2"].Visible = bQ2;

            // Redraws the grid so new read-only and visibility states show without reselecting the
            // object.
            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }

        /// <summary>
        /// Keeps the node reference out of the grid while still letting code swap it.
        /// </summary>
        [Browsable(false)]
        public RegenrueckhaltebeckenNode RegenrueckhaltebeckenNode
        {
            get { return myNode; }
            set { myNode = value; }
        }

        public override string ToString()
        {
            return myNode.Text;
        }

        public override void SetLabel()
        {
            myNode.SetLabel();
        }

        /// <summary>
        /// Each flag comes from the same existence check. It is keyed by the basin object type, the
        /// basin id and the field kind, so the stored sets alone decide what shows as ticked.
        /// </summary>
        public override void GetData()
        {
            // When no basin row matches the node's id, every flag stays false.
            row = Regenrueckhaltebecken.Get(ref KosimProject.inventoryManager, myNode.UserFlags);

            if (row != null)
            {
                bezeichnung = row.Bezeichnung;

                // A flag is true only when a matching set already exists, so reopening the grid
                // shows the choices saved earlier.
                laenge = OptimierungSet.Exists(ref KosimProject.inventoryManager, 
                    (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_LAENGE);
                
                breite = OptimierungSet.Exists(ref KosimProject.inventoryManager,
                    (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_BREITE);
                
                tiefe = OptimierungSet.Exists(ref KosimProject.inventoryManager, 
                    (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_TIEFE);

                volumen = OptimierungSet.Exists(ref KosimProject.inventoryManager,
                    (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_VOLUMEN);
                
                drosselleistungKonstant1= OptimierungSet.Exists(ref KosimProject.inventoryManager, 
                    (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_DROSSELLEISTUNG1);

                drosselleistungKonstant2 = OptimierungSet.Exists(ref KosimProject.inventoryManager,
                    (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_DROSSELLEISTUNG2);
            }
        }

        /// <summary>
        /// Left empty because each setter writes its change to the inventory directly.
        /// </summary>
        public override void SetData()
        {
        }

        /// <summary>
        /// A get-only property, so the grid shows the basin name as read-only.
        /// </summary>
        public string Bezeichnung
        {
            get { return bezeichnung; }
        }
        
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool Laenge
        {
            get { return laenge; }
            set
            {
                laenge = value;

                // Ticking stores a set seeded with the basin's current length. Unticking deletes
                // it. The project is marked modified before Toggle refreshes the locks.
                if (laenge)
                {
                    double dValue = row.Laenge;
                    // Example: if the basin's Laenge is 40.0, ticking creates a set for RRB_LAENGE
                    // on this basin with starting value 40.0 and the Laenge display name as label.
                    OptimierungSet.Create(ref KosimProject.inventoryManager, 
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, pdc["Laenge"].DisplayName, (int)FeldKind.RRB_LAENGE, dValue);
                }
                else
                {
                    // Deletion is keyed only by object type, basin id and field kind, so no label
                    // or value is needed to remove the set.
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id,(int)FeldKind.RRB_LAENGE);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool Breite
        {
            get { return breite; }
            set
            {
                // Same create-or-delete pattern as Laenge, seeded with the basin's current width.
                breite = value;
                
                if (breite)
                {
                    double dValue = row.Breite;
                    OptimierungSet.Create(ref KosimProject.inventoryManager, 
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, pdc["Breite"].DisplayName, (int)FeldKind.RRB_BREITE, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_BREITE);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool Tiefe
        {
            get { return tiefe; }
            set
            {
                // Same pattern, seeded with the basin's current depth.
                tiefe = value;

                if (tiefe)
                {
                    double dValue = row.Tiefe;
                    OptimierungSet.Create(ref KosimProject.inventoryManager, 
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, pdc["Tiefe"].DisplayName, (int)FeldKind.RRB_TIEFE, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_TIEFE);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }
        
        /// <summary>
        /// Not shown in the grid. It can still be loaded from a stored set by GetData, which then
        /// locks the dimensions through Toggle.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        [System.ComponentModel.Browsable(false)]
        public bool Volumen
        {
            get { return volumen; }
            set
            {
                // Ticking volume here locks all three dimensions through Toggle, unless one of
                // them is already ticked.
                volumen = value;

                if (volumen)
                {
                    double dValue = row.Volumen;
                    OptimierungSet.Create(ref KosimProject.inventoryManager, 
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, pdc["Volumen"].DisplayName, (int)FeldKind.RRB_VOLUMEN, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager, 
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_VOLUMEN);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool DrosselleistungKonstant1
        {
            get { return drosselleistungKonstant1; }
            set
            {
                // Toggle shows this checkbox only while throttle 1's type is 0, but the setter
                // does not check the type itself.
                drosselleistungKonstant1 = value;

                if (drosselleistungKonstant1)
                {
                    // Uses the stored constant outflow of throttle 1 as the starting value.
                    double dValue = row.DrosselleistungKonstantDrossel1;
                    // The set is labelled with this property's display name, which keeps it apart
                    // from the one for throttle 2.
                    OptimierungSet.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, pdc["DrosselleistungKonstant1"].DisplayName, (int)FeldKind.RRB_DROSSELLEISTUNG1, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_DROSSELLEISTUNG1);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool DrosselleistungKonstant2
        {
            get { return drosselleistungKonstant2; }
            set
            {
                // Works like throttle 1, using throttle 2's field kind and value.
                drosselleistungKonstant2 = value;

                if (drosselleistungKonstant2)
                {
                    // Uses the stored constant outflow of throttle 2 as the starting value.
                    double dValue = row.DrosselleistungKonstantDrossel2;
                    OptimierungSet.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, pdc["DrosselleistungKonstant2"].DisplayName, (int)FeldKind.RRB_DROSSELLEISTUNG2, dValue);
                }
                else
                {
                    // Removes only the throttle 2 set. A set for throttle 1 on the same basin
                    // stays in place.
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, row.id, (int)FeldKind.RRB_DROSSELLEISTUNG2);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }
    }
}
