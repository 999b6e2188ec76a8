/*
 * Exposes one pump of the inventory as an editable object for the property grid, linked to its
 * tree node. The node constructor stores the node, then runs Init, GetData, Toggle and SKL in that
 * order to register the grid commands, load the pump row, set which properties are visible and
 * create or delete the pump's curve record. After that, each property setter writes its value both
 * to a field and straight into the loaded row, and some also call the grid manager's Check,
 * relabel the node or rerun Toggle. The parameterless constructor skips all of this, so the node
 * and row stay unset.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.View.Node;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	#region PumpeNodeInfo !!
	[TypeConverter(typeof(PumpeNodeSort))]
	public class PumpeNodeInfo : BaseInfo
	{
		#region Konstruktuktor/Destruktoren
		public PumpeNodeInfo( PumpeNode n )
		{
			// PropertyGrid wieder aktivieren
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;

			myNode = n;
			// UserFlags serves as the pump's key for every inventory call in this class.
			id = myNode.UserFlags;

			// Init must come before Toggle, because Toggle indexes the commands that Init
			// registers. GetData must come before Toggle and SKL, so both act on the stored type
			// and control flag rather than on the field defaults.
			Init();
			GetData();
			Toggle();
			SKL();
		}

		/// <summary>
		/// Konstruktor für Standalone-Version
		/// </summary>
		public PumpeNodeInfo()
		{
			
		}
		#endregion

		#region Init
		/// <summary>
		/// Reads the global hydrograph output setting and registers one command for each property
		/// whose grid visibility Toggle changes.
		/// </summary>
		private void Init()
		{
			// Toggle later uses this result to show or hide both hydrograph properties.
			ao = Simulationsgrunddaten.Ganglinienausgabe( ref KosimProject.inventoryManager );
			
			// Eigenschaftsmanipulation
			PropertyCommands.AddRange( new PropertyCommand[]
				{
					new PropertyCommand( "GanglinieZulauf", true, false ),
					new PropertyCommand( "GanglinieAblauf", true, false ),
					new PropertyCommand( "AnzahlSchaltstufen", true, false ),
					new PropertyCommand( "Schaltstufe", true, false ),
					new PropertyCommand( "Kennlinie", true, false ),
					new PropertyCommand( "GesteuertDurch", true, false )
				} );
		}
		#endregion

		#region Toggle
		/// <summary>
		/// Shows either the curve or the switch-stage properties, depending on the pump type. For
		/// example, with Kennlinie, Kennlinie is visible and AnzahlSchaltstufen and Schaltstufe are
		/// hidden; any other type gives the reverse. The controller picker appears only when the
		/// pump is externally controlled.
		/// </summary>
		public override void Toggle()
		{
			bool boolPS = ( pumpentyp == TypPumpeKind.Kennlinie );

			PropertyCommands[ "AnzahlSchaltstufen" ].Visible = !boolPS;
			PropertyCommands[ "Schaltstufe" ].Visible = !boolPS;

			PropertyCommands[ "Kennlinie" ].Visible = boolPS;

			PropertyCommands[ "GesteuertDurch" ].Visible = fremdgesteuert;

			PropertyCommands[ "GanglinieZulauf" ].Visible = ao;
			PropertyCommands[ "GanglinieAblauf" ].Visible = ao;

			// Without a refresh, the grid would keep showing the old set of properties.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Kept out of the grid; it gives access to the linked node.
		/// </summary>
		[Browsable(false)]
		public PumpeNode PumpeNode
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
		#endregion

		#region Properties !!

		#region Pumpentyp
		[TypeConverter(typeof(TypPumpeConverter))]
		public TypPumpeKind Pumpentyp
		{
			get { return pumpentyp; }
			set
			{
				pumpentyp = value;
				// The enum is stored as its integer value, and GetData casts it back.
				row.pumpentyp = (int) value;
				// Changing the type switches between curve and switch stages in the grid. The
				// curve record itself is created or deleted by SKL.
				Toggle();
				SKL();
			}
		}
		#endregion

		#region Bezeichnung
		public string Bezeichnung
		{
			get {	return bezeichnung;}
			set
			{	bezeichnung = value; 
				row.Bezeichnung = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				// Updates the node's label so it shows the new name.
				SetLabel();
			}
		}
		#endregion

		#region Beschreibung
		public string Beschreibung
		{
			get {	return beschreibung;}
			set
			{	beschreibung = value; 
				row.Beschreibung = value;
			}
		}		
		#endregion

		#region VolumenPumpensumpf
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VolumenPumpensumpf
		{
			get { return volumenPumpensumpf; }
			set
			{
				volumenPumpensumpf = value;
				row.VolumenPumpensumpf = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		#endregion

		#region AnfangsvolumenPumpensumpf
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double AnfangsvolumenPumpensumpf
		{
			get { return anfangsvolumenPumpensumpf; }
			set
			{
				anfangsvolumenPumpensumpf = value;
				row.AnfangsvolumenPumpensumpf = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		#endregion

		#region SohlhoehePumpensumpf
		[TypeConverter(typeof(DoubleConverter))]
		public double SohlhoehePumpensumpf
		{
			get { return sohlhoehePumpensumpf; }
			set
			{
				sohlhoehePumpensumpf = value;
				row.SohlhoehePumpensumpf = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		#endregion

		#region Schaltstufen
		/// <summary>
		/// Only held in this object; neither GetData nor any setter reads it from or writes it to
		/// the row.
		/// </summary>
		[Browsable( false )]
		public int Schaltstufen
		{
			get { return schaltstufen;	}
			set	{ schaltstufen = value; }
		}
		#endregion

		#region AnzahlSchaltstufen
		/// <summary>
		/// Hidden by attribute, although Toggle still sets visibility on its command.
		/// </summary>
		[Browsable( false )]
		public int AnzahlSchaltstufen
		{
			get { return anzahlSchaltstufen; }
			set
			{
				anzahlSchaltstufen = value;
				row.AnzahlSchaltstufen = value;
			}
		}
		#endregion

		#region GanglinieAblauf
		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieAblauf
		{
			get { return ganglinieAblauf; }
			set
			{
				ganglinieAblauf = value;
				row.GanglinieAblauf = value; 
			}
		}
		#endregion

		#region GanglinieZulauf
		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieZulauf
		{
			get { return ganglinieZulauf; }
			set
			{ 
				ganglinieZulauf = value;
				row.GanglinieZulauf = value;
			}
		}
		#endregion

		#region Fremdgesteuert
		[TypeConverter(typeof(BooleanConverter))]
		public bool Fremdgesteuert
		{
			get { return fremdgesteuert; }
			set
			{
				fremdgesteuert = value;
				// The flag is stored in the row's GesteuertDurch column. Toggle then shows or
				// hides the controller picker to match.
				row.GesteuertDurch = value;
				Toggle();
			}
		}
		#endregion

		#region GesteuertDurch
		[Editor(typeof(BauwerkSelectEditor),typeof(UITypeEditor))]
		public BauwerkSelectElement GesteuertDurch
		{
			get { return gesteuertDurch; }
			set
			{
				gesteuertDurch = value;
				// The chosen controller goes into a control relation keyed by this pump's
				// UserFlags with relation code Keine, not into the pump row.
				BauwerkSteuerung.SetIDGesteuertDurch( ref KosimProject.inventoryManager, myNode.UserFlags, (int)BauwerkSteuerung.HilfsrelationCode.Keine, gesteuertDurch.GetID() );
			}
		}
		#endregion

		#region Kennlinie
		[Editor(typeof(KennlinieEditor),typeof(UITypeEditor))]
		public KennlinieDescription Kennlinie
		{
			get { return	KLInfo; }
			// Only replaces the description. The curve record itself belongs to SKL, and GetData
			// sets the description's IDBasiselement.
			set
			{
				KLInfo = value;
			}
		}
		#endregion

		#region Schaltstufe
		[Editor( typeof( SchaltstufeEditor ), typeof( UITypeEditor ) )]
		public SchaltstufeDescription Schaltstufe
		{
			get { return SchaltstufeInfo; }
			set
			{
				SchaltstufeInfo = value;
			}
		}
		#endregion

		#region GaussKrueger
		public GKKInfo GaussKrueger
		{
			get { return gkk; }
			// Copies the three coordinates into the row and keeps the same object for SetData.
			set
			{	
				gkk = value;
				row.GKKHoch = value.GKKHoch;
				row.GKKRechts = value.GKKRechts;
				row.mNN = value.mNN;
			}
		}
		#endregion

		#endregion

		#region Getter/Setter - DatenbankZugriff

		/// <summary>
		/// Fetches the pump row by UserFlags and copies its columns into the fields. If no row is
		/// found, every field keeps its default and row stays null.
		/// </summary>
		public override void GetData()
		{	
			row = Pumpe.Get( ref KosimProject.inventoryManager, myNode.UserFlags );		

			if ( row != null )
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				ganglinieZulauf = row.GanglinieZulauf;
				ganglinieAblauf = row.GanglinieAblauf;
				pumpentyp = (TypPumpeKind) row.pumpentyp;
				volumenPumpensumpf = row.VolumenPumpensumpf;
				anfangsvolumenPumpensumpf = row.AnfangsvolumenPumpensumpf;
				sohlhoehePumpensumpf = row.SohlhoehePumpensumpf;
				anzahlSchaltstufen = row.AnzahlSchaltstufen;
				fremdgesteuert = row.GesteuertDurch;
				gesteuertDurch.SetID( BauwerkSteuerung.GetIDGesteuertDurch( ref KosimProject.inventoryManager, myNode.UserFlags, (int)BauwerkSteuerung.HilfsrelationCode.Keine ) );
				// Looks up the controlling element again, this time to fetch its display name for
				// the picker.
				gesteuertDurch.SetBezeichnung( KosimSystem.GetBezeichnung( ref KosimProject.inventoryManager, BauwerkSteuerung.GetIDGesteuertDurch( ref KosimProject.inventoryManager, myNode.UserFlags, (int)BauwerkSteuerung.HilfsrelationCode.Keine ) ) );
				KLInfo.Benutzerdefiniert = true;
				// Both editor descriptions get the row id, so they edit this pump's curve and
				// switch stages.
				KLInfo.IDBasiselement = row.id;
				SchaltstufeInfo.IDBasiselement = row.id;
				gkk.GKKRechts = row.GKKRechts;
				gkk.GKKHoch = row.GKKHoch;
				gkk.mNN = row.mNN;
			}			
		}
		
        /// <summary>
        /// Writes back only the coordinates, because every other property is written to the row by
        /// its own setter.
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

		#region Methoden 
		/// <summary>
		/// Keeps the pump curve record in step with the type. For example, switching to Kennlinie
		/// creates the record if IsCreated reports none, and switching to any other type deletes
		/// it.
		/// </summary>
		private void SKL()
		{
			if ( Pumpentyp == TypPumpeKind.Kennlinie )
			{
				// anlegen wenn nicht vorhanden
				if ( !Evdania.Kosim.Data.Inventory.Kennlinie.IsCreated( ref KosimProject.inventoryManager, myNode.UserFlags, KennlinienartKind.Pumpe ) )
					Evdania.Kosim.Data.Inventory.Kennlinie.Create( ref KosimProject.inventoryManager, myNode.UserFlags, KennlinienartKind.Pumpe );
			}
			else
			{
				// ansonsten löschen
				Evdania.Kosim.Data.Inventory.Kennlinie.Delete( ref KosimProject.inventoryManager, myNode.UserFlags, KennlinienartKind.Pumpe );
			}
		}
		#endregion
	
		#region Membervariablen !!
		protected PumpeNode myNode;

		/// <summary>
		/// Null until GetData finds a row; the setters write to it.
		/// </summary>
		protected KosimInventory.PumpeRow row;

		private TypPumpeKind pumpentyp;
		private string bezeichnung;
		private string beschreibung;
		private double volumenPumpensumpf = 0;
		private double anfangsvolumenPumpensumpf = 0;
		private double sohlhoehePumpensumpf = 0;
		private int schaltstufen = 0;
		private int anzahlSchaltstufen = 0;
		private bool ganglinieAblauf = false;
		private bool ganglinieZulauf = false;
		private bool fremdgesteuert = false;
		private BauwerkSelectElement gesteuertDurch = new BauwerkSelectElement();

		/// <summary>
		/// Built for the pump curve kind, the same kind SKL creates and deletes.
		/// </summary>
		private KennlinieDescription KLInfo = new KennlinieDescription( KennlinienartKind.Pumpe );
		private SchaltstufeDescription SchaltstufeInfo = new SchaltstufeDescription();

		private GKKInfo gkk = new GKKInfo();
		#endregion
	}
	#endregion
}
