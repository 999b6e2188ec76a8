/*
 * Two property-grid adapters over the optimisation settings stored in the Kosim inventory. Each
 * one loads rows from KosimProject.inventoryManager in GetData and copies their columns into
 * private fields. It exposes those fields as properties whose setters write every change straight
 * back into the row and call SetKosimProjectModified, so SetData has nothing left to do. Both
 * constructors run the same order: enable the current property grid, register named
 * PropertyCommands in Init, load data in GetData, and then let Toggle adjust those commands by
 * name and refresh the grid. OptimierungParameterInfo locks or unlocks all its parameters at once,
 * while OptimierungZielgroesseInfo shows or hides fields depending on the target quantity and
 * TypMinimierungBeckenvolumen. In both, setting either the crossover rate or the mutation rate
 * makes the two sum to 1, and ZykMin is kept no greater than ZykMax.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.Text;
using Evdania.Kosim.Data.Inventory;
using HelperClasses = Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Grid adapter for the parameter row returned by OptimierungParameter.Get. Every property
    /// reads a cached field and writes through to that row, and all properties become read-only
    /// together when the loaded target quantity is a sensitivity kind.
    /// </summary>
    [TypeConverter(typeof(OptimierungParameterSort))]
    public class OptimierungParameterInfo : BaseInfo
    {
 
        #region "Attribute"

        /// <summary>
        /// Row that all setters write to; only GetData assigns it. If Get returns null, the fields
        /// keep their defaults and any setter throws a NullReferenceException when it dereferences
        /// row.
        /// </summary>
        protected KosimInventory.OptimierungParameterRow row;

        /// <summary>
        /// Copied by Toggle into the ReadOnly flag of every registered command. Only GetData sets
        /// it, from the stored Zielgroesse.
        /// </summary>
        bool bSensitivitaet = false;
        /// <summary>
        /// crossoverRate and mutationRate are kept complementary by their setters: after either one
        /// is set, the two sum to 1.
        /// </summary>
        double crossoverRate;
        double mutationRate;
        double crossoverMutationRate; 
        int population;
        /// <summary>
        /// zykMax, zykMin and zykSteady are bounded against each other by their setters; the
        /// ZykMax, ZykMin and ZykSteady properties show the rules.
        /// </summary>
        int zykMax;
        int zykMin;
        int zykSteady;
        int maxFailed;
        ZielgroesseKind zielgroesse;
        int indexStoffgroesse;
        int selektionsfunktion;
        int maxSimultaneMutationen;
        bool objektinterneKreuzung;
        #endregion

        #region "Konstruktor"
        /// <summary>
        /// The order matters: Init must register the commands before Toggle looks them up by name,
        /// and GetData must set bSensitivitaet before Toggle applies it.
        /// </summary>
        public OptimierungParameterInfo()
        {
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
            Init();
            GetData();
            Toggle();
        }
        #endregion

        #region "Methoden"
        /// <summary>
        /// The names registered here must match both the property names and the string keys that
        /// Toggle indexes PropertyCommands with.
        /// </summary>
        public  void Init()
        {
            PropertyCommands.AddRange(new HelperClasses.PropertyCommand[]
                                        {   
                                            new HelperClasses.PropertyCommand("Population",true,true),   
                                            new HelperClasses.PropertyCommand("CrossoverRate",true,true),
                                            new HelperClasses.PropertyCommand("MutationRate",true,true),
                                            new HelperClasses.PropertyCommand("CrossoverMutationRate",true,true),
                                            new HelperClasses.PropertyCommand("ZykMax",true,true),
                                            new HelperClasses.PropertyCommand("ZykMin",true,true),
                                            new HelperClasses.PropertyCommand("ZykSteady",true,true),
                                            new HelperClasses.PropertyCommand("MaxFailed",true,true),
                                            new HelperClasses.PropertyCommand("Zielgroesse",true,true),
                                            new HelperClasses.PropertyCommand("IndexStoffgroesse",true,true),  
                                            new HelperClasses.PropertyCommand("MaxSimultaneMutationen",true,true),
                                            new HelperClasses.PropertyCommand("ObjektinterneKreuzung",true,true),
                                            new HelperClasses.PropertyCommand("Selektionsfunktion",true,true)
                                        });
        }
        /// <summary>
        /// Writes the same bSensitivitaet value into the ReadOnly flag of all thirteen commands, so
        /// the parameter set is either entirely locked or entirely editable. It then refreshes the
        /// grid, which is why setters that clamp a value call Toggle: the grid then shows the
        /// clamped value, not the typed one.
        /// </summary>
        public override void Toggle()
        {
            PropertyCommands["Population"].ReadOnly = bSensitivitaet;
            PropertyCommands["CrossoverRate"].ReadOnly = bSensitivitaet;
            PropertyCommands["MutationRate"].ReadOnly = bSensitivitaet;
            PropertyCommands["CrossoverMutationRate"].ReadOnly = bSensitivitaet;
            PropertyCommands["ZykMax"].ReadOnly = bSensitivitaet;
            PropertyCommands["ZykMin"].ReadOnly = bSensitivitaet;
            PropertyCommands["ZykSteady"].ReadOnly = bSensitivitaet;
            PropertyCommands["MaxFailed"].ReadOnly = bSensitivitaet;
            PropertyCommands["Zielgroesse"].ReadOnly = bSensitivitaet;
            PropertyCommands["IndexStoffgroesse"].ReadOnly = bSensitivitaet;
            PropertyCommands["MaxSimultaneMutationen"].ReadOnly = bSensitivitaet;
            PropertyCommands["ObjektinterneKreuzung"].ReadOnly = bSensitivitaet;
            PropertyCommands["Selektionsfunktion"].ReadOnly = bSensitivitaet;
            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }
        /// <summary>
        /// Returns an empty string instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return ("");
        } 

        #endregion

        #region "Properties"

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double CrossoverRate
        {
            get { return this.crossoverRate; }
            // Values above 1 are cut to 1, and MutationRate becomes the remainder. For example,
            // 0.7 gives MutationRate 0.3, and 1.4 gives CrossoverRate 1 and MutationRate 0.
            set
            {
                this.crossoverRate = value;
                if (this.crossoverRate > 1.0)
                    this.crossoverRate = 1;
                this.mutationRate = 1 - this.crossoverRate;
                // Both columns are written so the row stays consistent with the two fields.
                this.row.CrossoverRate = this.crossoverRate;
                this.row.MutationRate = this.mutationRate;
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double MutationRate
        {
            get { return this.mutationRate; }
            // Mirror of CrossoverRate: 0.25 gives CrossoverRate 0.75, and any value above 1 is cut
            // to 1 with CrossoverRate 0.
            set
            {
                this.mutationRate = value;
                if (this.mutationRate > 1.0)
                    this.mutationRate = 1;
                this.crossoverRate = 1 - this.mutationRate;
                this.row.MutationRate = this.mutationRate;
                this.row.CrossoverRate = this.crossoverRate;
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double CrossoverMutationRate
        {
            get { return this.crossoverMutationRate; }
            // Not tied to the two complementary rates; it is stored exactly as given, with no
            // clamping and no Toggle.
            set
            {
                this.crossoverMutationRate = value;
                this.row.CrossoverMutationRate = value;
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int Population
        {
            get {return this.population;}
            // Written straight through to row.Population.
            set { this.population = value; this.row.Population = value;
            SetKosimProjectModified();}
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int ZykMax
        {
            get { return this.zykMax; }
            // Clamped so it never falls below the current zykMin: with zykMin 20, setting 10
            // stores 20 in both the field and the row.
            set
            {
                this.zykMax = value;
                if (this.zykMax < this.zykMin)
                    this.zykMax = this.zykMin;
                this.row.ZykMax = this.zykMax;
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int ZykMin
        {
            get { return this.zykMin; }
            // Clamped so it never exceeds the current zykMax: with zykMax 50, setting 80 stores
            // 50.
            set
            {
                this.zykMin = value;
                if (this.zykMin > this.zykMax)
                    this.zykMin = this.zykMax;
                this.row.ZykMin = this.zykMin;
                this.SetKosimProjectModified();
                Toggle();
            }
        }
        
        [TypeConverter(typeof(Int32PositiveConverter))]
        public int ZykSteady
        {
            get { return this.zykSteady; }
            // Capped at the span zykMax - zykMin: with zykMin 10 and zykMax 50, setting 60 stores
            // 40, and when both bounds are equal the cap is 0.
            set
            {
                this.zykSteady = value;
                if (this.zykSteady > this.zykMax - this.zykMin)
                    this.zykSteady = this.zykMax - this.zykMin;
                this.row.ZykSteady = this.zykSteady;
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int MaxFailed
        {
            get { return this.maxFailed; }
            // Stored unchanged; the Toggle call only refreshes the grid.
            set 
            { 
                this.maxFailed = value;
                this.row.MaxFailed = this.maxFailed;
                SetKosimProjectModified();
                Toggle();
            }
        }

        /// <summary>
        /// Hidden from the grid and stored in row.Zielgroesse as its integer value. bSensitivitaet
        /// is not recomputed here; only GetData derives it from this column.
        /// </summary>
        [TypeConverter(typeof(ZielgroesseConverter))]
        [Browsable(false)]
        public ZielgroesseKind Zielgroesse
        {
            get
            {
                return this.zielgroesse;
            }
            set { this.zielgroesse = value; this.row.Zielgroesse = (int)value;
            SetKosimProjectModified();}
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        [Browsable(false)]
        public int IndexStoffgroesse
        {
            get { return this.indexStoffgroesse; }
            // Hidden; the integer index is written straight to the row.
            set { this.indexStoffgroesse = value; this.row.IndexStoffgroesse = value;
            SetKosimProjectModified();}
        }


        [TypeConverter(typeof(Int32PositiveConverter))]
        public int Selektionsfunktion
        {
            get { return this.selektionsfunktion; }
            // Stored as an integer without any range check in the setter.
            set { this.selektionsfunktion = value; this.row.Selektionsfunktion = value;
            SetKosimProjectModified();}
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int MaxSimultaneMutationen
        {
            get { return this.maxSimultaneMutationen; }
            set { this.maxSimultaneMutationen = value; this.row.MaxSimultaneMutationen = value;
            SetKosimProjectModified();}
        }

        [TypeConverter(typeof(BooleanConverter))]
        public bool ObjektinterneKreuzung
        {
            get { return this.objektinterneKreuzung; }
            set { this.objektinterneKreuzung = value; this.row.ObjektinterneKreuzung = value;
            SetKosimProjectModified();}
        }

        #endregion

        #region "Methoden"
        /// <summary>
        /// Fetches the parameter row from the project inventory and caches each column in its
        /// field. If no row exists, nothing is loaded and bSensitivitaet keeps its initial false,
        /// so Toggle leaves every command editable.
        /// </summary>
        public override void GetData()
        {
            row = OptimierungParameter.Get(ref KosimProject.inventoryManager);
            if (row != null)
            {
                population = row.Population;
                zykMax = row.ZykMax;
                zykMin = row.ZykMin;
                zykSteady = row.ZykSteady;
                MaxFailed = row.MaxFailed;
                crossoverRate = row.CrossoverRate;
                mutationRate = row.MutationRate;
                crossoverMutationRate = row.CrossoverMutationRate;
                zielgroesse = (ZielgroesseKind)row.Zielgroesse;
                indexStoffgroesse = row.IndexStoffgroesse;
                selektionsfunktion = row.Selektionsfunktion;
                maxSimultaneMutationen = row.MaxSimultaneMutationen;
                objektinterneKreuzung = row.ObjektinterneKreuzung;
                // Relies on the integer order of ZielgroesseKind: the stored value counts as a
                // sensitivity target when it equals SensitivitaetMittel or any kind numbered above
                // it.
                if (row.Zielgroesse >= (int) ZielgroesseKind.SensitivitaetMittel)
                    bSensitivitaet = true;
            }
        }
        /// <summary>
        /// Nothing to do, because each setter already writes its change into row as it happens.
        /// </summary>
        public override void SetData()
        {
            return;
        }
        #endregion

    }


    /// <summary>
    /// Grid adapter that combines two rows: the criterion row from
    /// OptimierungKriterium.GetZielgroesse and the parameter row from OptimierungParameter.Get.
    /// Verfahren, Zielgroesse, IndexStoffgroesse and the algorithm settings live in prow.
    /// TypMinimierungBeckenvolumen, Trend and the restriction limit live in row.
    /// </summary>
    [TypeConverter(typeof(OptimierungZielgroesseSort))]
    public class OptimierungZielgroesseInfo : BaseInfo
    {

        #region "Attribute"

        /// <summary>
        /// Criterion row holding typk, Trend and Restriktion. Setters of those properties need it
        /// non-null.
        /// </summary>
        protected KosimInventory.OptimierungKriteriumRow row;
        /// <summary>
        /// Parameter row, fetched through the same OptimierungParameter.Get call that
        /// OptimierungParameterInfo uses. Toggle does nothing while it is null.
        /// </summary>
        protected KosimInventory.OptimierungParameterRow prow;

        /// <summary>
        /// Derived from Verfahren, both on load and whenever Verfahren changes.
        /// </summary>
        protected bool bSensitivitaet = false;

        VerfahrenKind verfahren;
        ZielgroesseKind zielgroesse;
        string attribut;
        TypMinimierungBeckenvolumenKind typMinimierungBeckenvolumen;
        /// <summary>
        /// entlastungsmengeMax and entlastungsfrachtMax both map to the single column
        /// row.Restriktion.
        /// </summary>
        double entlastungsmengeMax;
        double entlastungsfrachtMax;
        int diskretisierungOptimierungGlobal;
        TrendKind trend;
        /// <summary>
        /// Holds the material designation shown in the grid, while prow stores the matching index.
        /// </summary>
        string indexStoffgroesse;
        double crossoverRate;
        double mutationRate;
        double crossoverMutationRate;
        int population;
        int zykMax;
        int zykMin;
        int zykSteady;
        int maxFailed;
        /// <summary>
        /// Cached like zielgroesse. Zielgroesse and PZielgroesse write the same prow column, but
        /// each setter updates only its own field.
        /// </summary>
        ZielgroesseKind pzielgroesse;
        int selektionsfunktion;
        int maxSimultaneMutationen;
        bool objektinterneKreuzung;
        #endregion

        #region "Konstruktor"
        /// <summary>
        /// Same order as the other class: commands must exist before GetData and Toggle, and Toggle
        /// needs prow loaded to decide visibility.
        /// </summary>
        public OptimierungZielgroesseInfo() 
        {
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
            Init();
            GetData();
            Toggle();
        }
        #endregion

        #region "Methoden"
        /// <summary>
        /// Toggle later looks up TypMinimierungBeckenvolumen, EntlastungsmengeMax,
        /// EntlastungsfrachtMax and IndexStoffgroesse by these names.
        /// </summary>
        public void Init()
        {
            PropertyCommands.AddRange(new HelperClasses.PropertyCommand[]
                                        {    
                                            new HelperClasses.PropertyCommand("Verfahren",true,false),
                                            new HelperClasses.PropertyCommand("Zielgroesse",true,false),
                                            new HelperClasses.PropertyCommand("TypMinimierungBeckenvolumen",true,false),
                                            new HelperClasses.PropertyCommand("IndexStoffgroesse",true,false),
                                            new HelperClasses.PropertyCommand("DiskretisierungOptimierungGlobal", true, false),
                                            new HelperClasses.PropertyCommand("Trend", true, true),
                                            new HelperClasses.PropertyCommand("EntlastungsmengeMax",true,false),
                                            new HelperClasses.PropertyCommand("EntlastungsfrachtMax",true,false), 

                                            new HelperClasses.PropertyCommand("Population",true,false),
                                            new HelperClasses.PropertyCommand("CrossoverRate",true,false),
                                            new HelperClasses.PropertyCommand("MutationRate",true,false),
                                            new HelperClasses.PropertyCommand("CrossoverMutationRate",true,false),
                                            new HelperClasses.PropertyCommand("ZykMax",true,false),
                                            new HelperClasses.PropertyCommand("ZykMin",true,false),
                                            new HelperClasses.PropertyCommand("ZykSteady",true,false),
                                            new HelperClasses.PropertyCommand("MaxFailed",true,false),
                                            new HelperClasses.PropertyCommand("MaxSimultaneMutationen",true,false),
                                            new HelperClasses.PropertyCommand("ObjektinterneKreuzung",true,false),
                                            new HelperClasses.PropertyCommand("Selektionsfunktion",true,false),

                                        });
        }
        /// <summary>
        /// Decides visibility from prow.Zielgroesse, not the zielgroesse field, so it reflects
        /// whichever of Zielgroesse or PZielgroesse wrote last. Without prow, nothing changes and
        /// the grid is not refreshed.
        /// </summary>
        public override void Toggle()
        {
            if (prow == null)
                return;
            // The minimisation type is only shown for the Beckenvolumen target.
            PropertyCommands["TypMinimierungBeckenvolumen"].Visible = (prow.Zielgroesse == (int)ZielgroesseKind.Beckenvolumen);
            // With target Beckenvolumen, typ Entlastungsmenge shows EntlastungsmengeMax, and typ
            // Entlastungsfracht shows EntlastungsfrachtMax if this.an is also true. At most one
            // limit is visible at a time, and any other target hides both.
            PropertyCommands["EntlastungsmengeMax"].Visible = ((prow.Zielgroesse == (int)ZielgroesseKind.Beckenvolumen) && (typMinimierungBeckenvolumen == TypMinimierungBeckenvolumenKind.Entlastungsmenge));
            PropertyCommands["EntlastungsfrachtMax"].Visible = ((prow.Zielgroesse == (int)ZielgroesseKind.Beckenvolumen) && (typMinimierungBeckenvolumen == TypMinimierungBeckenvolumenKind.Entlastungsfracht) && this.an);

            // Shown for target Entlastungsfracht, or for Beckenvolumen with typ Entlastungsfracht,
            // in both cases only when this.an is true. For example, Beckenvolumen with typ
            // Entlastungsmenge hides it.
            PropertyCommands["IndexStoffgroesse"].Visible = (((prow.Zielgroesse == (int)ZielgroesseKind.Entlastungsfracht) || ((prow.Zielgroesse == (int)ZielgroesseKind.Beckenvolumen) && (typMinimierungBeckenvolumen == TypMinimierungBeckenvolumenKind.Entlastungsfracht))) && this.an);

            MainForm.App.GetCurrentPropertyGrid().Refresh();
        }
        public override string ToString()
        {
            return ("");
        }

        #endregion

        #region "Properties"
        [TypeConverter(typeof(VerfahrenConverter))]
        [Browsable(false)]
        public VerfahrenKind Verfahren
        {
            get
            {
                return verfahren;
            }
            // Writes prow.Verfahren, updates bSensitivitaet, marks the project modified and
            // refreshes visibility. It then calls OptimierungSet.SetUnabhaengigeGroesse on the
            // inventory and asks the sync manager to refresh the OptimierungSet table, in that
            // order, so both calls run after the new method is already in prow.
            set
            {
                verfahren = value;
                prow.Verfahren = (int)value;
                this.bSensitivitaet = this.verfahren == VerfahrenKind.Sensitivitaet;
                this.SetKosimProjectModified();
                Toggle();
                OptimierungSet.SetUnabhaengigeGroesse(ref KosimProject.inventoryManager);
                MainForm.App.GetCurrentSyncManager().SetTableOptmierungSet();
            }
        }

        [TypeConverter(typeof(ZielgroesseConverter))]
        public ZielgroesseKind Zielgroesse
        {
            get
            {
                return this.zielgroesse;
            }
            // Follows the same sequence as Verfahren; Toggle is needed because the visible fields
            // depend on the target. The attribut label is not recomputed here, only in GetData.
            set 
            { 
                this.zielgroesse = value;
                prow.Zielgroesse = (int)value;
                this.SetKosimProjectModified();
                Toggle();
                OptimierungSet.SetUnabhaengigeGroesse(ref KosimProject.inventoryManager);
                MainForm.App.GetCurrentSyncManager().SetTableOptmierungSet();
            }
        }

        /// <summary>
        /// Read-only and hidden; holds the localised label that GetData picks for the target
        /// quantity.
        /// </summary>
        [TypeConverter(typeof(Int32PositiveConverter))]
        [Browsable(false)]
        public string Attribut
        {
            get
            { return this.attribut;}
        }
        
        [TypeConverter(typeof(TypMinimierungBeckenvolumenConverter))]
        public TypMinimierungBeckenvolumenKind TypMinimierungBeckenvolumen 
        {
            get { return this.typMinimierungBeckenvolumen; }
            // Stored in row.typk. Toggle follows because the visibility of both limits and of
            // IndexStoffgroesse depends on it.
            set
            {
                this.typMinimierungBeckenvolumen = value;
                this.row.typk = (int) value;
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double EntlastungsmengeMax
        {
            get
            {
                return this.entlastungsmengeMax;
            }
            // Writes the Restriktion column shared with EntlastungsfrachtMax. Setting 500 here
            // leaves the entlastungsfrachtMax field unchanged until GetData reloads both from
            // Restriktion, which then reads 500.
            set 
            { 
                this.entlastungsmengeMax = value;
                row.Restriktion = (double) value;
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double EntlastungsfrachtMax
        {
            get
            {
                return entlastungsfrachtMax  ;
            }
            // Writes the same Restriktion column as EntlastungsmengeMax; only the limit visible
            // for the current typ is editable in the grid.
            set
            {
                this.entlastungsfrachtMax = value;
                row.Restriktion = (double)value;
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int DiskretisierungOptimierungGlobal
        {
            get { return this.diskretisierungOptimierungGlobal; }
            // Stored in prow.DiskretisierungOptGlobal; Check on the current property grid manager
            // runs before the project is marked modified.
            set { this.diskretisierungOptimierungGlobal = value;
            prow.DiskretisierungOptGlobal = value;
            MainForm.App.GetCurrentPropertyGridManager().Check();
            this.SetKosimProjectModified();}
        }


        [TypeConverter(typeof(TrendConverter))]
        [Browsable(false)]
        public TrendKind Trend
        {
            get { return this.trend; }
            // Hidden; stored in row.Trend as its integer value.
            set { this.trend = value; this.row.Trend = (int)value;
            this.SetKosimProjectModified();}
        }

        [Editor(typeof(StoffgroesseSelectEditor), typeof(UITypeEditor))]
        public string IndexStoffgroesse
        {
            get { return this.indexStoffgroesse; }
            // The grid edits a designation picked through StoffgroesseSelectEditor. The setter
            // translates it into its index with Stoffgroessen.GetIndex and stores only the index,
            // and GetData translates back with GetBezeichnungByIndex.
            set
            {
                indexStoffgroesse = value;
                prow.IndexStoffgroesse = Stoffgroessen.GetIndex(ref KosimProject.inventoryManager,value);
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        [Browsable(false)]
        public double CrossoverRate
        {
            get { return this.crossoverRate; }
            // Same complement rule as in OptimierungParameterInfo, applied to prow: 0.6 gives
            // MutationRate 0.4, and values above 1 become 1 with MutationRate 0.
            set
            {
                this.crossoverRate = value;
                if (this.crossoverRate > 1.0)
                    this.crossoverRate = 1;
                this.mutationRate = 1 - this.crossoverRate;
                this.prow.CrossoverRate = this.crossoverRate;
                this.prow.MutationRate = this.mutationRate;
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double MutationRate
        {
            get { return this.mutationRate; }
            // Clamped at 1, then Check runs, and crossoverRate becomes the remainder: 0.2 gives
            // CrossoverRate 0.8.
            set
            {
                this.mutationRate = value;
                if (this.mutationRate > 1.0)
                    this.mutationRate = 1;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                this.crossoverRate = 1 - this.mutationRate;
                this. prow.MutationRate = this.mutationRate;
                this. prow.CrossoverRate = this.crossoverRate;
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        [Browsable(false)]
        public double CrossoverMutationRate
        {
            get { return this.crossoverMutationRate; }
            set
            {
                // Stored as given in prow, independent of the two complementary rates.
                this.crossoverMutationRate = value;
                this.prow.CrossoverMutationRate = value;
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        [Browsable(false)]
        public int Population
        {
            get { return this.population; }
            set
            {
                // Hidden; written straight to prow.Population.
                this.population = value;
                this.prow.Population = value;
                SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int ZykMax
        {
            get { return this.zykMax; }
            // Clamped so it is never below zykMin: with zykMin 30, setting 5 stores 30. The value
            // is written to prow before Check runs.
            set
            {
                this.zykMax = value;
                if (this.zykMax < this.zykMin)
                    this.zykMax = this.zykMin;
                this.prow.ZykMax = this.zykMax;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int ZykMin
        {
            get { return this.zykMin; }
            // Clamped so it never exceeds zykMax: with zykMax 40, setting 90 stores 40.
            set
            {
                this.zykMin = value;
                if (this.zykMin > this.zykMax)
                    this.zykMin = this.zykMax;
                this.prow.ZykMin = this.zykMin;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int ZykSteady
        {
            get { return this.zykSteady; }
            // Stored as given in prow, then Check runs and Toggle refreshes the grid.
            set
            {
                this.zykSteady = value;
                prow.ZykSteady = this.zykSteady;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                this.SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        public int MaxFailed
        {
            get { return this.maxFailed; }
            // Stored unchanged; Check and Toggle follow as in the other cycle settings.
            set
            {
                this.maxFailed = value;
                prow.MaxFailed = this.maxFailed;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                SetKosimProjectModified();
                Toggle();
            }
        }

        [TypeConverter(typeof(ZielgroesseConverter))]
        [Browsable(false)]
        public ZielgroesseKind PZielgroesse
        {
            get
            {
                return this.pzielgroesse;
            }
            // Writes the same prow.Zielgroesse column as Zielgroesse, but without Toggle, the
            // OptimierungSet update or the table refresh.
            set
            {
                this.pzielgroesse = value;
                prow.Zielgroesse = (int)value;
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        [Browsable(false)]
        public int Selektionsfunktion
        {
            get { return this.selektionsfunktion; }
            set
            {
                this.selektionsfunktion = value;
                prow.Selektionsfunktion = value;
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(Int32PositiveConverter))]
        [Browsable(false)]
        public int MaxSimultaneMutationen
        {
            get { return this.maxSimultaneMutationen; }
            set
            {
                this.maxSimultaneMutationen = value;
                prow.MaxSimultaneMutationen = value;
                this.SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        [Browsable(false)]
        public bool ObjektinterneKreuzung
        {
            get { return this.objektinterneKreuzung; }
            set
            {
                this.objektinterneKreuzung = value;
                prow.ObjektinterneKreuzung = value;
                this.SetKosimProjectModified();
            }
        }

        #endregion

        #region "Methoden"
        /// <summary>
        /// Target-related fields (attribut, zielgroesse, trend, typ and the designation) are filled
        /// only when both rows exist. Method and algorithm fields need only prow, and the two
        /// limits additionally need row.
        /// </summary>
        public override void GetData()
        {
            prow = OptimierungParameter.Get(ref KosimProject.inventoryManager);
            row = OptimierungKriterium.GetZielgroesse(ref KosimProject.inventoryManager);
            if (row != null && prow != null)
            {
                // Chooses the resource key for the label. Any value not listed here, including
                // every kind other than the four named cases, falls to the default key.
                switch (prow.Zielgroesse)
                {
                    case (int)ZielgroesseKind.Entlastungsmenge:
                        attribut = MainForm.Rm.GetString("Entlastungsmenge");
                        break;
                    case (int)ZielgroesseKind.Entlastungsfracht:
                        attribut = MainForm.Rm.GetString("Entlastungsfracht");
                        break;
                    case (int)ZielgroesseKind.Beckenvolumen:
                        attribut = MainForm.Rm.GetString("Beckenvolumen");
                        break;
                    case (int)ZielgroesseKind.SensitivitaetMittel:
                        attribut = MainForm.Rm.GetString("Sensitivitaet1");
                        break;
                    default:
                        attribut = MainForm.Rm.GetString("Sensitivitaet2");
                        break;
                }

                zielgroesse = (ZielgroesseKind) prow.Zielgroesse;
                trend = (TrendKind)row.Trend;
                typMinimierungBeckenvolumen = (TypMinimierungBeckenvolumenKind)row.typk;
                // Converts the stored index back into a designation so the grid editor can show
                // it.
                indexStoffgroesse = Stoffgroessen.GetBezeichnungByIndex(ref KosimProject.inventoryManager, prow.IndexStoffgroesse);
            }
            if (prow != null)
            {
                verfahren = (VerfahrenKind)prow.Verfahren;
                population = prow.Population;
                diskretisierungOptimierungGlobal = prow.DiskretisierungOptGlobal;
                if (row != null)
                {
                    // Both limits are loaded from the one Restriktion column, so they always start
                    // with equal values.
                    entlastungsmengeMax = row.Restriktion;
                    entlastungsfrachtMax = row.Restriktion;
                }
                zykMax = prow.ZykMax;
                zykMin = prow.ZykMin;
                zykSteady = prow.ZykSteady;
                MaxFailed = prow.MaxFailed;
                crossoverRate = prow.CrossoverRate;
                mutationRate = prow.MutationRate;
                crossoverMutationRate = prow.CrossoverMutationRate;
                pzielgroesse = (ZielgroesseKind)prow.Zielgroesse;
                selektionsfunktion = prow.Selektionsfunktion;
                maxSimultaneMutationen = prow.MaxSimultaneMutationen;
                objektinterneKreuzung = prow.ObjektinterneKreuzung;
                // Derived from the method here, whereas OptimierungParameterInfo derives its flag
                // from the target value.
                this.bSensitivitaet = this.verfahren == VerfahrenKind.Sensitivitaet;
            }
       }
        /// <summary>
        /// Nothing to do, because each setter already writes its change into row or prow
        /// immediately.
        /// </summary>
        public override void SetData()
        {
            return;
        }
        #endregion

  
        
    }


}
