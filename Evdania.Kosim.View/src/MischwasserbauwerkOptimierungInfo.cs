/*
 * Presents one combined-sewer structure's optimization choices in the property grid as checkboxes
 * plus a mixing-ratio limit. The node constructor fetches the structure row by the node's
 * UserFlags. It then reads which dimensions, the volume and the throttle rate are already
 * registered as optimization variables, and whether a mixing-ratio criterion exists. Toggle then
 * sets each grid row's visibility and read-only state from those flags. Each checkbox setter
 * creates or deletes the matching OptimierungSet or OptimierungKriterium entry in the shared
 * inventory, marks the project modified and re-runs Toggle. The Mischverhaeltnis setter instead
 * writes its limit into the existing criterion row.
 */
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Kosim.Misc.CustomControls.HelperClasses;

using Evdania.Kosim.View.Node;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
    [System.ComponentModel.TypeConverter(typeof(MischwasserbauwerkOptimierungSort))]
    class MischwasserbauwerkOptimierungInfo : BaseInfo
    {
        protected MischwasserbauwerkNode myNode = null;
        /// <summary>
        /// Inventory row of the structure, null until GetData finds it; every property setter
        /// dereferences it, so the setters need an instance built with the node constructor.
        /// </summary>
        protected KosimInventory.MischwasserbauwerkRow row = null;
        /// <summary>
        /// Mixing-ratio criterion row, looked up again by GetData and by the Mischverhaeltnis
        /// setter; null when no criterion exists for this structure.
        /// </summary>
        protected KosimInventory.OptimierungKriteriumRow krow = null;

        /// <summary>
        /// Browsable properties captured once in Init; the setters read DisplayName from it to
        /// label the optimization entries they create.
        /// </summary>
        protected PropertyDescriptorCollection pdc = null;

        /// <summary>
        /// Set by GetData to whether the optimization goal is SensitivitaetMittel.
        /// </summary>
        protected bool bSensitivitaet;
        /// <summary>
        /// Evaluated only once in Init, so substances added later do not reveal the ratio rows
        /// until a new instance is built.
        /// </summary>
        protected bool bStoffgroessenVorhanden;

        /// <summary>
        /// True for RUE structures; GetData then forces volumen to false, and Toggle hides the
        /// Volumen row instead of making it read-only.
        /// </summary>
        bool isRue;

        private string bezeichnung;
        
        /// <summary>
        /// Each of these flags mirrors whether an optimization entry exists for that field; GetData
        /// fills them from the inventory and the setters keep them in step with it.
        /// </summary>
        private bool laenge;
        private bool breite;
        private bool tiefe;
        private bool volumen;
        
        private bool drosselleistungKonstant;
        
        private bool restriktionMischverhaeltnis;
        /// <summary>
        /// Limit value for the mixing ratio, copied from the criterion's Restriktion.
        /// </summary>
        private double mischverhaeltnis;

        public MischwasserbauwerkOptimierungInfo(MischwasserbauwerkNode n)
        {
            // Enables the shared property grid before any data is read.
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;

            myNode = n;
            // The node's UserFlags serve both as this info's id and as the key GetData uses to
            // fetch the row.
            id = myNode.UserFlags;

            // Init must run first because Toggle looks up the PropertyCommands it registers by
            // name; GetData must precede Toggle so the flags and row are loaded.
            Init();
            GetData();
            Toggle();
        }

        /// <summary>
        /// Without row and myNode, Toggle treats the structure as having no constant throttle
        /// outflow and no storage-sewer type.
        /// </summary>
        public MischwasserbauwerkOptimierungInfo()
        {
            Init();
            Toggle();
        }

        private void Init()
        {
            bStoffgroessenVorhanden = KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen.Count > 0;

            // Seven commands, one per optimization property, through which Toggle changes each
            // row's Visible and ReadOnly state.
            PropertyCommands.AddRange(new PropertyCommand[] {
                new PropertyCommand("Laenge", true, false),
                new PropertyCommand("Breite", true, false),
                new PropertyCommand("Tiefe", true, false),
                new PropertyCommand("Volumen", true, false),
                
                new PropertyCommand("DrosselleistungKonstant", true, false),
                
                new PropertyCommand("RestriktionMischverhaeltnis", true, false),
                new PropertyCommand("Mischverhaeltnis", true, false)
            });

            //-- BrowsableProperties ---
            pdc = GetProperties();
        }

        /// <summary>
        /// Recomputes visibility and read-only state of every registered row from the current
        /// flags, then refreshes the grid so the change shows at once.
        /// </summary>
        public override void Toggle()
        {
            bool bVolumen = false;
            bool bAbmessung = false;

            
            // The constant throttle rate is offered only when a row is loaded and its
            // TypDrosselabfluss is 0.
            bool bDrosselleistungKonstant = row != null && row.TypDrosselabfluss == 0;
            // Both overflow-basin types hide length, width and depth, so for them only volume and
            // the throttle remain selectable (the storage sewers SKOE and SKUE).
            bool bQ0 = myNode != null && (myNode.Mischwasserbauwerktyp == MischwasserbauwerktypKind.SKOE || myNode.Mischwasserbauwerktyp == MischwasserbauwerktypKind.SKUE);
            
            // Dimensions and volume exclude each other: with Laenge checked, Volumen becomes
            // read-only, while Volumen checked with no dimension locks all three dimensions. If
            // both kinds are set, as loaded data may have it, the dimension branch wins and only
            // Volumen is locked.
            if (laenge || breite || tiefe)
            {
                bVolumen = true;
            }
            else if (volumen) 
            {
                bAbmessung = true;
            }
            
            if (isRue)
            {
                PropertyCommands["Volumen"].Visible = false;
            }
            else
            {
                PropertyCommands["Volumen"].ReadOnly = bVolumen;
            }
                        
            PropertyCommands["Laenge"].ReadOnly = bAbmessung;
            PropertyCommands["Breite"].ReadOnly = bAbmessung;
            PropertyCommands["Tiefe"].ReadOnly = bAbmessung;

            PropertyCommands["Laenge"].Visible = !bQ0;
            PropertyCommands["Breite"].Visible = !bQ0;
            PropertyCommands["Tiefe"].Visible = !bQ0;
            
            PropertyCommands["DrosselleistungKonstant"].Visible = bDrosselleistungKonstant;
            
            // The ratio checkbox needs at least one substance, and the value row appears only when
            // the restriction is also checked.
            PropertyCommands["RestriktionMischverhaeltnis"].Visible = bStoffgroessenVorhanden;
            PropertyCommands["Mischverhaeltnis"].Visible = (bStoffgroessenVorhanden && restriktionMischverhaeltnis);

            // Makes the grid redraw with the changed Visible and ReadOnly settings.
            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }

        [Browsable(false)]
        public MischwasserbauwerkNode MischwasserbauwerkNode
        {
            get { return myNode; }
            set { myNode = value; }
        }

        public override string ToString()
        {
            // The grid shows the node's text as this object's label; myNode must be set.
            return myNode.Text;
        }

        public override void SetLabel()
        {
            myNode.SetLabel();
        }

        public override void GetData()
        {
            // Looks up the structure by the node's UserFlags; when none is found, every flag keeps
            // its current value and only the parameter row below is read.
            row = Mischwasserbauwerk.Get(ref KosimProject.inventoryManager, myNode.UserFlags);

            if (row != null)
            {
                bezeichnung = row.Bezeichnung;

                // Each flag is true when an OptimierungSet entry exists for this structure's id
                // and the field kind, for example MWB_LAENGE for the length.
                laenge = OptimierungSet.Exists(ref KosimProject.inventoryManager, 
                    (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_LAENGE);
                
                breite = OptimierungSet.Exists(ref KosimProject.inventoryManager,
                    (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_BREITE);
                
                tiefe = OptimierungSet.Exists(ref KosimProject.inventoryManager, 
                    (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_TIEFE);

                isRue = Mischwasserbauwerk.IsBauwerkFromTyp(KosimProject.inventoryManager, row.id, MischwasserbauwerktypKind.RUE);
                if(!isRue)
                {
                    volumen = OptimierungSet.Exists(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_VOLUMEN);
                }
                else
                {
                    volumen = false;
                }

                drosselleistungKonstant = OptimierungSet.Exists(ref KosimProject.inventoryManager, 
                    (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DROSSELLEISTUNG);

                // The criterion id is resolved first and then fetched; a found row turns the
                // restriction on and copies its Restriktion into the ratio.
                int okID = OptimierungKriterium.GetID(ref KosimProject.inventoryManager,
                    (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id,
                    (int)FeldKind.MWB_MISCHVERHAELTNIS);
                
                krow = OptimierungKriterium.Get(ref KosimProject.inventoryManager, okID);

                if (krow != null)
                {
                    restriktionMischverhaeltnis = true;
                    mischverhaeltnis = krow.Restriktion;
                }
            }

            // The parameter row is read whether or not a structure row was found.
            KosimInventory.OptimierungParameterRow params_row = OptimierungParameter.Get(ref KosimProject.inventoryManager);
            if (params_row != null)
            {
                bSensitivitaet = (params_row.Zielgroesse == (int)ZielgroesseKind.SensitivitaetMittel);
            }
        }

        public override void SetData()
        {
        }

        /// <summary>
        /// Getter only, so the grid shows the name read-only.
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

                // Checking registers the field, with the row's current length as its value and the
                // grid's display name as its label; unchecking removes the entry. Toggle then
                // relocks volume or dimensions to match.
                if (laenge)
                {
                    double dValue = row.Laenge;
                    OptimierungSet.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, pdc["Laenge"].DisplayName, (int)FeldKind.MWB_LAENGE, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_LAENGE);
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
                breite = value;

                // Same pattern as Laenge, using the row's current width.
                if (breite)
                {
                    double dValue = row.Breite;
                    OptimierungSet.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, pdc["Breite"].DisplayName, (int)FeldKind.MWB_BREITE, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_BREITE);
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
                tiefe = value;

                // Same pattern as Laenge, using the row's current depth.
                if (tiefe)
                {
                    double dValue = row.Tiefe;
                    OptimierungSet.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, pdc["Tiefe"].DisplayName, (int)FeldKind.MWB_TIEFE, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_TIEFE);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool Volumen
        {
            get { return volumen; }
            set
            {
                volumen = value;

                // Checking volume makes Toggle lock the three dimensions unless one of them is
                // already checked.
                if (volumen)
                {
                    double dValue = row.Volumen;
                    OptimierungSet.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, pdc["Volumen"].DisplayName, (int)FeldKind.MWB_VOLUMEN, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_VOLUMEN);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool DrosselleistungKonstant
        {
            get { return drosselleistungKonstant; }
            set
            {
                drosselleistungKonstant = value;

                // The entry's value is the row's constant throttle rate.
                if (drosselleistungKonstant)
                {
                    double dValue = row.DrosselleistungKonstant;
                    OptimierungSet.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, pdc["DrosselleistungKonstant"].DisplayName, (int)FeldKind.MWB_DROSSELLEISTUNG, dValue);
                }
                else
                {
                    OptimierungSet.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DROSSELLEISTUNG);
                }

                SetKosimProjectModified();
                Toggle();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool RestriktionMischverhaeltnis
        {
            get { return restriktionMischverhaeltnis; }
            set
            {
                restriktionMischverhaeltnis = value;

                // The criterion is created with the Mischverhaeltnis display name and
                // TrendKind.Trendlos but no limit; the limit is written only when Mischverhaeltnis
                // is set afterwards.
                if (restriktionMischverhaeltnis)
                {
                    OptimierungKriterium.Create(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, pdc["Mischverhaeltnis"].DisplayName,
                        (int)FeldKind.MWB_MISCHVERHAELTNIS,
                        TrendKind.Trendlos);
                }
                else
                {
                    OptimierungKriterium.Delete(ref KosimProject.inventoryManager,
                        (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_MISCHVERHAELTNIS);
                }

                // Shows or hides the Mischverhaeltnis row to match the new checkbox state.
                Toggle();

                SetKosimProjectModified();
            }
        }

        [System.ComponentModel.TypeConverter(typeof(DoublePositiveConverter))]
        public double Mischverhaeltnis
        {
            get { return mischverhaeltnis; }
            set
            {
                mischverhaeltnis = value;

                // The criterion is fetched again because it may have been created since GetData
                // ran; without one, only the field changes and nothing is stored in the inventory.
                int okID = OptimierungKriterium.GetID(ref KosimProject.inventoryManager,
                    (int)KosimObjekt.Objekttyp.MISCHWASSERBAUWERK,
                    row.id,
                    (int)FeldKind.MWB_MISCHVERHAELTNIS);

                krow = OptimierungKriterium.Get(ref KosimProject.inventoryManager, okID);
                if (krow != null)
                {
                    restriktionMischverhaeltnis = true;
                    krow.Restriktion = mischverhaeltnis;
                }

                SetKosimProjectModified();
            }
        }
    }
}
