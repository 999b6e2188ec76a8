/*
 * Backs the property grid for an area node, for the global settings that generate area data, and
 * for a coordinate pair. GebietNodeInfo loads a KosimInventory.GebietRow in GetData and copies its
 * columns into private fields. Each setter writes both the field and the row, then validates
 * through the grid manager or marks the project modified. Toggle shows or hides the properties
 * registered in Init from simulation settings and current values, recomputes derived areas, then
 * refreshes the grid. The converters and the indexed property descriptor let the grid list
 * FlaecheNodeInfo collections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using Evdania.Kosim.View.Node;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View.Licence;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// For designer serialization it answers with a descriptor for the parameterless
	/// FlaecheNodeInfo constructor, so the converted value's contents are never passed on.
	/// </summary>
	internal class FlaecheNodeInfo_Converter : ExpandableObjectConverter
	{
		// Methods
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destType);
		}
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value, System.Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
				return new InstanceDescriptor(typeof(FlaecheNodeInfo).GetConstructor(new System.Type[0]), null, false);
			return base.ConvertTo(context, info, value, destType);
		}
	}
	/// <summary>
	/// Exposes one element of a FlaecheNodeInfo_Collection as a grid property, addressed by its
	/// position in the collection.
	/// </summary>
	public class FlaecheNodeInfo_CollectionPropertyDescriptor : System.ComponentModel.PropertyDescriptor
	{
		// Methods
		public FlaecheNodeInfo_CollectionPropertyDescriptor(FlaecheNodeInfo_Collection coll, int idx) : base("#" + idx.ToString(), null)
		{
			this.collection = coll;
			this.index = idx;
		}
		public override bool CanResetValue(object component)
		{
			return true;
		}
		public override void ResetValue(object component)
		{
		}
		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}
		public override void SetValue(object component, object value)
		{
		}

		// Properties
		public override AttributeCollection Attributes
		{
			get
			{
				return new System.ComponentModel.AttributeCollection(null);
			}
		}
		public override System.Type ComponentType
		{
			get
			{
				// The owning component type is the collection's runtime type, not the element's
				// type.
				return this.collection.GetType();
			}
		}
		public override string DisplayName
		{
			get
			{
				// Reads the element on every call, so a changed Bezeichnung shows up the next time
				// the grid draws the row.
				return collection[index].Bezeichnung;
			}
		}
		public override string Description
		{
			get
			{
				// The description is built from Bezeichnung alone, so it shows the same text as
				// DisplayName.
				FlaecheNodeInfo fli = this.collection[this.index];
				System.Text.StringBuilder description = new System.Text.StringBuilder();
				description.Append(fli.Bezeichnung);
				return description.ToString();
			}
		}
		public override object GetValue(object component)
		{
			// Hands the grid the element object itself, so edits in an expanded row act on the
			// collection's element.
			return this.collection[this.index];
		}
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		public override string Name
		{
			get
			{
				return "#" + this.index.ToString();
			}
		}
		public override System.Type PropertyType
		{
			get
			{
				// Uses the element's runtime type, so the grid looks up converters and editors for
				// that actual type.
				return this.collection[this.index].GetType();
			}
		}
		// Fields
		private FlaecheNodeInfo_Collection collection;
		/// <summary>
		/// The constructor always overwrites this start value with the given index.
		/// </summary>
		private int index = -1;
	}
	/// <summary>
	/// Shows a fixed resource text for a FlaecheNodeInfo_Collection instead of its contents; every
	/// other conversion goes to the base TypeConverter.
	/// </summary>
	internal class FlaechenCollectionConverter : System.ComponentModel.TypeConverter
	{
		// Methods
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destType)
		{
			if ((destType == typeof(string)) && (value is FlaecheNodeInfo_Collection))
				return Evdania.Kosim.View.Properties.Resources.PropertyAuflistung;
			return base.ConvertTo(context, culture, value, destType);
		}
	}
	/// <summary>
	/// Summary description for GebietNodeInfo.
	/// </summary>
	[TypeConverter(typeof(GebietNodeSort))]
	public class GebietNodeInfo : BaseInfo
	{
		#region privat
		/// <summary>
		/// The tree node for this area: it supplies the row id through UserFlags, owns the label
		/// and receives the Trenngebiet flag.
		/// </summary>
		protected Evdania.Kosim.View.Node.GebietNode myNode;
		#endregion

		/// <summary>
		/// Stays null until GetData runs; every setter writes into it directly.
		/// </summary>
		protected KosimInventory.GebietRow row;
		/// <summary>
		/// Read once in Init from the simulation base data; only the ungleichmaessig value makes
		/// Regenstation visible.
		/// </summary>
		protected Evdania.Kosim.Data.Inventory.UeberregnungKind typUeberregnung;
		/// <summary>
		/// Also read once in Init; it switches all hydrograph output properties on or off together.
		/// </summary>
		protected bool bGanglinienausgabe;

		#region PrivateFields
		/// <summary>
		/// Rebuilt by GetData from the Flaeche rows that belong to this area.
		/// </summary>
		private FlaecheNodeInfo_Collection colFlaecheInfo = new FlaecheNodeInfo_Collection();
		/// <summary>
		/// Its values are copied into the row by the GaussKrueger setter and again by SetData.
		/// </summary>
		private GKKInfo gkk = new GKKInfo();

		private Data.Inventory.GebietKind gebietstyp;
		private string bezeichnung;
		private string beschreibung;
		private string parametersatzTWAbflussspende;
		private string regenstation;
		private double gebietsgefaelle;
		private double gesamtlaenge;
		private double neigungsgruppe;
		/// <summary>
		/// Computed in UpdateTempValues, never loaded from the row; the getter rounds it.
		/// </summary>
		private double abmindFaktorFD;
		private double _AbgemindFlaeche;
		private double _AngeschlFlaeche;

		private Evdania.Kosim.Data.Inventory.TypEinflusswertKanalablagerungKind typNeigungsberechnung;
		private double einwohnerwerte;
		private Evdania.Kosim.Data.Inventory.TypEinwohnerwerteKind typEinwohnerwerte;
		private bool niederschlagsbedingtesFremdwasser;
		private double maxNiederschlagsbedingterFremdwasserabfluss;
		private Evdania.Kosim.Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind typMaxNiederschlagsbedingterFremdwasserabfluss;
		private bool ganglinieAblauf;
		#endregion

		#region Properties
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double AbgemindFlaeche { get { return _AbgemindFlaeche; } }
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double AngeschlFlaeche
		{
			get { return _AngeschlFlaeche; }
		}
		/// <summary>
		/// Asks Gebiet.GetAbminderungsfaktorFd for the factor, which also fills the connected area
		/// and two further values by reference; only the area is kept. Example: connected area 10
		/// and factor 0.8 give a reduced area of 8. With rain-dependent infiltration water switched
		/// on, the factor becomes 1.0 and the reduced area stays 10.
		/// </summary>
		private void UpdateTempValues()
		{
			double trennEr = 0;
			double trennetgrEr = 0;

			// Reset first so a stale value cannot remain if the call leaves the reference
			// untouched.
			_AngeschlFlaeche = 0;
			abmindFaktorFD = Gebiet.GetAbminderungsfaktorFd(KosimProject.inventoryManager.dsKosimInventory, id, ref _AngeschlFlaeche, ref trennEr, ref trennetgrEr);
			if (!NiederschlagsbedingtesFremdwasser)
				_AbgemindFlaeche = _AngeschlFlaeche * abmindFaktorFD;
			else
			{
				abmindFaktorFD = 1.0;
				_AbgemindFlaeche = _AngeschlFlaeche;
			}
			
		}

		/// <summary>
		/// Every name used here is registered in Init. It must be called after GetData so
		/// visibility follows the loaded values.
		/// </summary>
		public override void Toggle()
		{
			base.PropertyCommands["Regenstation"].Visible = (typUeberregnung == Data.Inventory.UeberregnungKind.ungleichmaessig);
			// Gebietsgefaelle and Neigungsgruppe depend on the slope method; any enum value
			// besides these two hides both.
			base.PropertyCommands["Gebietsgefaelle"].Visible = (typNeigungsberechnung == Data.Inventory.TypEinflusswertKanalablagerungKind.DmalIausKanalartM177);
			base.PropertyCommands["Neigungsgruppe"].Visible = (typNeigungsberechnung == Data.Inventory.TypEinflusswertKanalablagerungKind.Neigungsgruppe);
			base.PropertyCommands["MaxNiederschlagsbedingterFremdwasserabfluss"].Visible = niederschlagsbedingtesFremdwasser;
			base.PropertyCommands["TypMaxNiederschlagsbedingterFremdwasserabfluss"].Visible = niederschlagsbedingtesFremdwasser;
			base.PropertyCommands["GanglinieZulauf"].Visible = bGanglinienausgabe;
			base.PropertyCommands["GanglinieAblauf"].Visible = bGanglinienausgabe;
			
			
			
			base.PropertyCommands["GanglinieAblaufUrban"].Visible = bGanglinienausgabe;
			base.PropertyCommands["GanglinieAblaufNatuerlich"].Visible = bGanglinienausgabe;
			base.PropertyCommands["GanglinieAblaufTrockenwetter"].Visible = bGanglinienausgabe;
			base.PropertyCommands["AbmindFaktorFD"].Visible = true;
			// Chained assignment: both area properties take the single result of KOSIM7Intern.
			base.PropertyCommands["AngeschlFlaeche"].Visible = base.PropertyCommands["AbgemindFlaeche"].Visible = HelperClassGeneral.KOSIM7Intern();

			// The derived areas are recomputed before the refresh so the grid shows values that
			// match the current flag.
			UpdateTempValues();
			
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		[Browsable(false)]
		public Evdania.Kosim.View.Node.GebietNode GebietNode
		{
			get { return myNode; }
			set { myNode = value; }
		}

		public override string ToString()
		{
			// Depends on myNode, which the parameterless constructor leaves unset.
			return this.myNode.Text;
		}
		public override void SetLabel()
		{
            myNode.SetLabel();
        }

        [Browsable(false)]
        public Data.Inventory.GebietKind Gebietstyp
        {
            get { return this.gebietstyp; }
            set
            {
                this.gebietstyp = value;
                // Stored as the enum's integer; this setter triggers neither validation nor a
                // label update.
                this.row.gebietstyp = (int)value;
            }
        }
        public string Bezeichnung
        {
            get { return this.bezeichnung; }
            set
            {
                this.bezeichnung = value;
                this.row.Bezeichnung = value;
                // The label is refreshed after validation so the tree node shows the new name.
                MainForm.App.GetCurrentPropertyGridManager().Check();
                SetLabel();
            }
        }
        public string Beschreibung
        {
            get { return this.beschreibung; }
            set
            {
                this.beschreibung = value;
                this.row.Beschreibung = value;
                // Only marks the project modified; no validation runs for the description.
                SetKosimProjectModified();
            }
        }
        [TypeConverter(typeof(System.ComponentModel.TypeConverter))]
        [Editor(typeof(ParametersatzTWAbflussspendeSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ParametersatzTWAbflussspende
        {
            get { return this.parametersatzTWAbflussspende; }
            set
            {
                this.parametersatzTWAbflussspende = value;
                // The grid holds the parameter set's name, while the row stores the ID looked up
                // by that name; GetData maps the ID back with GetBezeichnung.
                this.row.IDParametersatzTWAbflussspende = Data.Inventory.ParametersatzTWAbflussspende.GetID(ref KosimProject.inventoryManager, value);
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        [TypeConverter(typeof(System.ComponentModel.TypeConverter))]
        [Editor(typeof(RegenschreiberSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Regenstation
        {
            get { return this.regenstation; }
            set
            {
                this.regenstation = value;
                // As with the parameter set, the station name is turned into a rain gauge ID;
                // GetData reverses this with GetStationsname.
                this.row.IDRegen = Regenschreiber.GetID(ref KosimProject.inventoryManager, value);
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Gebietsgefaelle
        {
            get { return this.gebietsgefaelle; }
            set
            {
                this.gebietsgefaelle = value;
                // The gradient is kept in the row's DurchmesserGefaelle column.
                row.DurchmesserGefaelle = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        [Browsable(false)]
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Gesamtlaenge
        {
            get { return this.gesamtlaenge; }
            set
            {
                this.gesamtlaenge = value;
                this.row.Gesamtlaenge = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Neigungsgruppe
        {
            get { return this.neigungsgruppe; }
            set
            {
                this.neigungsgruppe = value;
                this.row.Neigungsgruppe = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double AbmindFaktorFD {
			// Rounded for display only, for example 0.8349 shows as 0.83; the reduced area uses
			// the unrounded factor.
			get { return Math.Round(abmindFaktorFD,2); }
        }
        [TypeConverter(typeof(TypEinflusswertKanalablagerungConverter))]
        public Evdania.Kosim.Data.Inventory.TypEinflusswertKanalablagerungKind TypNeigungsberechnung
        {
            get { return this.typNeigungsberechnung; }
            set
            {
                this.typNeigungsberechnung = value;
                row.TypNeigungsberechnung = (int)value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                // Toggle runs afterwards so Gebietsgefaelle and Neigungsgruppe swap visibility
                // right away.
                Toggle();
            }
        }
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Einwohnerwerte
        {
            get { return this.einwohnerwerte; }
            set
            {
                this.einwohnerwerte = value;
                row.Einwohnerwerte = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                // The node label is refreshed after the change.
                SetLabel();
            }
        }
        [TypeConverter(typeof(TypEinwohnerwerteConverter))]
        public Evdania.Kosim.Data.Inventory.TypEinwohnerwerteKind TypEinwohnerwerte
        {
            get { return this.typEinwohnerwerte; }
            set
            {
                this.typEinwohnerwerte = value;
                this.row.TypEinwohnerwerte = (int)value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        [TypeConverter(typeof(BooleanConverter))]
        public bool NiederschlagsbedingtesFremdwasser
        {
            get { return this.niederschlagsbedingtesFremdwasser; }
            set
            {
                this.niederschlagsbedingtesFremdwasser = value;
                row.NiederschlagsbedingtesFW = value;
                // Also marks the tree node as a Trenngebiet. Toggle then shows the two maximum
                // flow fields and forces the factor to 1.0 when true.
                myNode.Trenngebiet = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                Toggle();
            }
        }
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double MaxNiederschlagsbedingterFremdwasserabfluss
        {
            get { return this.maxNiederschlagsbedingterFremdwasserabfluss; }
            set
            {
                this.maxNiederschlagsbedingterFremdwasserabfluss = value;
                row.MaxNiederschlagsbedingtesFW = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }
        [TypeConverter(typeof(TypMaxNiederschlagsbedingterFremdwasserabflussConverter))]
        public Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind TypMaxNiederschlagsbedingterFremdwasserabfluss
        {
            get { return this.typMaxNiederschlagsbedingterFremdwasserabfluss; }
            set
            {
                this.typMaxNiederschlagsbedingterFremdwasserabfluss = value;
                this.row.TypMaxNiederschlagsbedingtesFW = (int)value;
                // Marks the project modified without running the grid manager's validation.
                SetKosimProjectModified();
            }
        }
        [Editor(typeof(FlaecheNodeInfo_CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(FlaechenCollectionConverter))]
        public FlaecheNodeInfo_Collection Flaechen
        {
            // Read-only: the grid edits the collection through its editor, and only GetData
            // replaces its contents.
            get { return colFlaecheInfo; }
        }
        [TypeConverter(typeof(BooleanConverter))]
        public bool GanglinieAblauf
        {
            get { return this.ganglinieAblauf; }
            set
            {
                this.ganglinieAblauf = value;
                this.row.GanglinieAblauf = value;
                SetKosimProjectModified();
            }
        }
        public GKKInfo GaussKrueger
        {
            get { return gkk; }
            set
            {
                // Copies all three values into the row at once; the later change marking is left
                // to GKKInfo's own setters.
                gkk = value;
                row.GKKRechts = value.GKKRechts;
                row.GKKHoch = value.GKKHoch;
                row.mNN = value.mNN;
            }
        }
        #endregion

        #region BaseInfo overrides
        public GebietNodeInfo(Evdania.Kosim.View.Node.GebietNode n)
        {
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			myNode = n;

			// The id is set before Init because UpdateTempValues, called from Init, uses it.
			id = myNode.UserFlags;
			// Init must come first: Toggle indexes PropertyCommands entries that only Init adds.
			Init();
			GetData();
			Toggle();
		}

        /// <summary>
        /// Leaves myNode and row unset and registers no property commands.
        /// </summary>
        public GebietNodeInfo() { }

        private void Init()
        {
            // Both simulation settings are read only here, so a later change to them shows up only
            // in a new instance.
            typUeberregnung = Simulationsgrunddaten.Ueberregnung(ref KosimProject.inventoryManager);
			bGanglinienausgabe = Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);

            #region properties
            // Registers the names Toggle switches; a name used in Toggle but missing here would
            // not be found.
            base.PropertyCommands.AddRange(new PropertyCommand[] {
            new PropertyCommand("Gebietsgefaelle", true, false),
            new PropertyCommand("Neigungsgruppe", true, false),
            new PropertyCommand("MaxNiederschlagsbedingterFremdwasserabfluss", true, false),

            new PropertyCommand("TypMaxNiederschlagsbedingterFremdwasserabfluss", true, false),
            new PropertyCommand("GanglinieZulauf", true, false),
            new PropertyCommand("GanglinieAblauf", true, false),

            new PropertyCommand("GanglinieAblaufUrban", true, false),
            new PropertyCommand("GanglinieAblaufNatuerlich", true, false),
            new PropertyCommand("GanglinieAblaufTrockenwetter", true, false),

            new PropertyCommand("AbmindFaktorFD", true, true),

			new PropertyCommand("AngeschlFlaeche", true, true),
			new PropertyCommand("AbgemindFlaeche", true, true),

            new PropertyCommand("Regenstation", true, false)
                });
            #endregion
			// At this point niederschlagsbedingtesFremdwasser still holds its default false,
			// because GetData has not run; the constructor's Toggle recomputes these values with
			// the loaded flag.
			UpdateTempValues();
		}
		public override void GetData()
		{
			// The row is looked up again by the node's UserFlags, so calling GetData reloads
			// everything from the inventory.
			row = Gebiet.Get(ref KosimProject.inventoryManager, myNode.UserFlags);

			this.bezeichnung = row.Bezeichnung;
			this.beschreibung = row.Beschreibung;
			this.gebietstyp = (Data.Inventory.GebietKind)row.gebietstyp;
			this.gebietsgefaelle = row.DurchmesserGefaelle;
			this.gesamtlaenge = row.Gesamtlaenge;
			this.neigungsgruppe = row.Neigungsgruppe;
			this.typNeigungsberechnung = (Evdania.Kosim.Data.Inventory.TypEinflusswertKanalablagerungKind)row.TypNeigungsberechnung;
            // Stored IDs are turned back into display names for the grid.
            this.parametersatzTWAbflussspende = Data.Inventory.ParametersatzTWAbflussspende.GetBezeichnung(ref KosimProject.inventoryManager, row.IDParametersatzTWAbflussspende);
            this.einwohnerwerte = row.Einwohnerwerte;
            this.typEinwohnerwerte = (Evdania.Kosim.Data.Inventory.TypEinwohnerwerteKind)row.TypEinwohnerwerte;
            this.niederschlagsbedingtesFremdwasser = row.NiederschlagsbedingtesFW;
            this.maxNiederschlagsbedingterFremdwasserabfluss = row.MaxNiederschlagsbedingtesFW;
            this.typMaxNiederschlagsbedingterFremdwasserabfluss = (Evdania.Kosim.Data.Inventory.TypMaxNiederschlagsbedingterFremdwasserabflussKind)row.TypMaxNiederschlagsbedingtesFW;
            this.regenstation = Regenschreiber.GetStationsname(ref KosimProject.inventoryManager, row.IDRegen);
            this.ganglinieAblauf = row.GanglinieAblauf;
            this.gkk.GKKRechts = row.GKKRechts;
            this.gkk.GKKHoch = row.GKKHoch;
            this.gkk.mNN = row.mNN;

            // Keeps the node's flag in step with the loaded value, as the property setter does.
            this.myNode.Trenngebiet = niederschlagsbedingtesFremdwasser;

            // Cleared first so repeated GetData calls do not add duplicate areas.
            this.colFlaecheInfo.Clear();
            // A row id of 0 skips the scan. Otherwise every Flaeche row is checked, and each one
            // whose IDGebiet matches is added in table order.
            if (row.id != 0)
                foreach (KosimInventory.FlaecheRow rowFL in KosimProject.inventoryManager.dsKosimInventory.Flaeche)
                {
                    if (row.id == rowFL.IDGebiet)
                        this.colFlaecheInfo.Add(new FlaecheNodeInfo(rowFL.id, rowFL.IDGebiet, false));
                }
		}
		/// <summary>
		/// Only the coordinates are copied back, because all other setters already write straight
		/// into the row; the null check covers instances whose GetData never ran.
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
		#endregion
	}

	/// <summary>
	/// Summary description for GenerierungGebietsdatenInfo.
	/// </summary>
	[TypeConverter(typeof(GenerierungGebietsdatenSort))]
	public class GenerierungGebietsdatenInfo : BaseInfo
	{
		/// <summary>
		/// The single settings row from GenerierungGebietsdaten.Get; GetData leaves all fields at
		/// their defaults when it is null.
		/// </summary>
		protected KosimInventory.GenerierungGebietsdatenRow row;

		#region PrivateFields
		private GenGebietsdaten flaecheBefestigtAnlegen;
		private TypEinheitFlaecheKind typFlaecheBefestigt;
		private bool flaecheUnbefestigtAnlegen;
		private TypEinheitFlaecheKind typFlaecheUnbefestigt;
		private bool flaecheNatuerlichAnlegen;
		private TypEinheitFlaecheKind typFlaecheNatuerlich;
		#endregion

		#region Properties
		public override void Toggle()
		{
			// The unit for paved areas is shown only for the Ja or Flaechen3 choice; any other
			// value hides it.
			base.PropertyCommands["TypFlaecheBefestigt"].Visible = 
				(flaecheBefestigtAnlegen == GenGebietsdaten.Ja || flaecheBefestigtAnlegen == GenGebietsdaten.Flaechen3);
			base.PropertyCommands["TypFlaecheUnbefestigt"].Visible = flaecheUnbefestigtAnlegen;
			base.PropertyCommands["TypFlaecheNatuerlich"].Visible = flaecheNatuerlichAnlegen;


			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}
		[TypeConverter(typeof(TypBefFlaechenAnlegenConverter))]
		public GenGebietsdaten FlaecheBefestigtAnlegen
		{
			get { return this.flaecheBefestigtAnlegen; }
			set
			{
				this.flaecheBefestigtAnlegen = value;
				this.row.FlaecheBefestigtAnlegen = (int)value;
				// Toggle runs so the matching unit property appears or disappears at once.
				Toggle();
			}
		}
		[TypeConverter(typeof(TypEinheitFlaecheConverter))]
		public TypEinheitFlaecheKind TypFlaecheBefestigt
		{
			get { return this.typFlaecheBefestigt; }
			set
			{
				this.typFlaecheBefestigt = value;
				// The unit setters store the integer value and change no visibility, so they need
				// no Toggle.
				this.row.TypFlaecheBefestigt = (int)value;
			}
		}
		[TypeConverter(typeof(BooleanConverter))]
		public bool FlaecheUnbefestigtAnlegen
		{
			get { return this.flaecheUnbefestigtAnlegen; }
			set
			{
				this.flaecheUnbefestigtAnlegen = value;
				this.row.FlaecheUnbefestigtAnlegen = value;
				Toggle();
			}
		}
		[TypeConverter(typeof(TypEinheitFlaecheConverter))]
		public TypEinheitFlaecheKind TypFlaecheUnbefestigt
		{
			get { return this.typFlaecheUnbefestigt; }
			set
			{
				this.typFlaecheUnbefestigt = value;
				this.row.TypFlaecheUnbefestigt = (int)value;
			}
		}
		[TypeConverter(typeof(TypEinheitFlaecheNatConverter))]
		public TypEinheitFlaecheKind TypFlaecheNatuerlich
		{
			get { return this.typFlaecheNatuerlich; }
			set
			{
				this.typFlaecheNatuerlich = value;
				this.row.TypFlaecheNatuerlich = (int)value;
			}
		}
		#endregion

		#region BaseInfo overrides
		public GenerierungGebietsdatenInfo() {
            // Same order as for areas: register the commands, load the row, then apply visibility.
            MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			
			Init();
			GetData();
			Toggle();
		}

		private void Init()
		{
			#region properties
			// Registers only the three unit properties, the ones Toggle switches.
			base.PropertyCommands.AddRange(new PropertyCommand[] {
				new PropertyCommand("TypFlaecheBefestigt", true, false),
				new PropertyCommand("TypFlaecheUnbefestigt", true, false),
				new PropertyCommand("TypFlaecheNatuerlich", true, false)});
			#endregion
		}
		public override void GetData()
		{
			// Reads the one settings row from the inventory manager.
			row = Evdania.Kosim.Data.Inventory.GenerierungGebietsdaten.Get(ref KosimProject.inventoryManager);

			if (row != null)
			{
				this.flaecheBefestigtAnlegen = (GenGebietsdaten)row.FlaecheBefestigtAnlegen;
				this.typFlaecheBefestigt = (Evdania.Kosim.Data.Inventory.TypEinheitFlaecheKind)row.TypFlaecheBefestigt;
				this.flaecheUnbefestigtAnlegen = row.FlaecheUnbefestigtAnlegen;
				this.typFlaecheUnbefestigt = (Evdania.Kosim.Data.Inventory.TypEinheitFlaecheKind)row.TypFlaecheUnbefestigt;
				this.flaecheNatuerlichAnlegen = row.FlaecheNatuerlichAnlegen;
				this.typFlaecheNatuerlich = (Evdania.Kosim.Data.Inventory.TypEinheitFlaecheKind)row.TypFlaecheNatuerlich;
			}
		}
		/// <summary>
		/// Nothing to copy back, since every setter already writes into the row.
		/// </summary>
		public override void SetData() { }
		#endregion
	}

	/// <summary>
	/// Summary description for GKKInfo
	/// </summary>
	[TypeConverter(typeof(GKKInfoConverter))]
	public class GKKInfo : BaseInfo
	{
		public override string ToString()
		{
			// Writes Hoch before Rechts, separated by ';', the same order CreateFromString reads
			// back. Example: Hoch 5.3 and Rechts 2.5 give "5.3;2.5". Both this and double.Parse
			// use the current culture, so a comma decimal separator still round-trips.
			return string.Format("{0};{1}", this.gkkHoch, this.gkkRechts);
		}
		#region PrivateFields
		double gkkRechts;
		double gkkHoch;
		double mNN_priv;
		#endregion

		#region Properties
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double GKKRechts
		{
			get { return this.gkkRechts; }
			set 
			{
				// The project is marked modified only when the value really changes.
				if (this.gkkRechts != value)
				{
					this.gkkRechts = value;
					SetKosimProjectModified();
				}
			}
		}
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double GKKHoch
		{
			get { return this.gkkHoch; }
			set 
			{
				if (this.gkkHoch != value)
				{
					this.gkkHoch = value;
					SetKosimProjectModified();
				}
			}
		}
        [TypeConverter(typeof(DoublePositiveConverter))]
        [Browsable(false)]
        public double mNN
        {
            get { return this.mNN_priv; }
            set
            {
                if (this.mNN_priv != value)
                {
                    this.mNN_priv = value;
                    SetKosimProjectModified();
                }
            }
        }
		#endregion
		#region Public functions
		/// <summary>
		/// Two parts set Hoch and Rechts separately, and a blank part keeps 0, so "1;" gives Hoch 1
		/// and Rechts 0. One part sets both, so "7" gives 7 and 7. Three or more parts leave both
		/// at 0. Any parse error, including an empty or null input, resets both to 0; for example
		/// "abc;1" gives 0 and 0.
		/// </summary>
		public static GKKInfo CreateFromString(string input)
		{
			GKKInfo result = new GKKInfo();
			try {
				string[] split = input.Split(';');
				if (split.Length == 2)
				{
					if (!String.IsNullOrWhiteSpace(split[0]))
					{
						result.GKKHoch = double.Parse(split[0]);
					}
					if (!String.IsNullOrWhiteSpace(split[1]))
					{
						result.GKKRechts = double.Parse(split[1]);
					}
				}
				else if (split.Length == 1)
				{
					double value = double.Parse(split[0]);
					result.GKKHoch = value;
					result.GKKRechts = value;
					
				}
			}
			catch (Exception)
			{
				// Both are reset together so a half-parsed input such as "2;x" does not keep Hoch
				// 2.
				result.GKKHoch = 0;
				result.GKKRechts= 0;
			}
			
			return result;
		}
        #endregion
    }
}
