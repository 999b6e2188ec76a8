/*
 * Shows a branching node of the network in the property grid and keeps it in step with its
 * VerzweigungRow, using the node's UserFlags as the row id. The constructor registers the toggled
 * commands, loads the row, and then sets visibility. The two outflow shares are percentages tied
 * to each other: setting one clamps it to 0..100 and sets the other to the remainder. bInSetAblauf
 * stops the two setters from calling each other without end. Name and outflow setters relabel the
 * node, and the flag, description and curve setters mark the project modified.
 */
using System.ComponentModel;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Properties einer Verzweigung
	/// </summary>
	[TypeConverter( typeof( VerzweigungNodeSort ) )]
	public class VerzweigungNodeInfo : BaseInfo
	{
		// den Knoten
		protected Evdania.Kosim.View.Node.VerzweigungNode myNode;
		// Inventory
		protected Evdania.Kosim.Data.Inventory.KosimInventory.VerzweigungRow	row;
		// verhindert die Rekursion beim gegenseitigen Setzen der Abläufe
		protected bool bInSetAblauf;

		#region define Verzweigung´s variables
		private string		bezeichnung;
		private string		beschreibung;
		private double		ablauf1;
		private string		descriptionziel1;
		private double		ablauf2;
		private string		descriptionziel2;
		private bool		ganglinieAblauf1;
		private bool		ganglinieAblauf2;
		private bool		ganglinieZulauf;
		/// <summary>
		/// Starts as an outflow curve. GetData fills its user-defined flag and base element id from
		/// the row, and Toggle reads Daten.Benutzerdefiniert from it.
		/// </summary>
		private KennlinieInfo	ablKLInfo = new KennlinieInfo( KennlinienartKind.Ablauf );
		private GKKInfo			gkk = new GKKInfo();
		#endregion

		public VerzweigungNodeInfo(Evdania.Kosim.View.Node.VerzweigungNode n)
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			myNode = n;
			id = myNode.UserFlags;
			// Init runs first because it sets ao and registers the commands that Toggle reads.
			// GetData must set row before UpdateZielDescriptions and the setters use it.
			Init();
			GetData();
			Toggle();
		}

		/// <summary>
		/// Leaves node, row and commands unset and loads nothing.
		/// </summary>
		public VerzweigungNodeInfo()
		{
		}

		private void Init()
		{
			// Read once here; Toggle uses this stored value for the three curve-output flags.
			ao = Simulationsgrunddaten.Ganglinienausgabe( ref KosimProject.inventoryManager );
			base.PropertyCommands.AddRange( new PropertyCommand[] {
				new PropertyCommand( "GanglinieZulauf", true, false ),
				new PropertyCommand( "GanglinieAblauf1", true, false ),
				new PropertyCommand( "GanglinieAblauf2", true, false ),
				new PropertyCommand( "Ablaufkennlinie", true, false ),
				new PropertyCommand( "DescriptionZiel1", true, true ),
				new PropertyCommand( "Ablauf1", true, false ),
				new PropertyCommand( "DescriptionZiel2", true, true ),
				new PropertyCommand( "Ablauf2", true, false )
			} );
		}

		/// <summary>
		/// Blendet Properties je nach Modus und Ganglinienausgabe ein oder aus
		/// </summary>
		public override void Toggle()
		{
			// Ablaufkennlinie shows only in expert mode. With a user-defined curve, both shares
			// become read-only.
			base.PropertyCommands["Ablaufkennlinie"].Visible = bExpertenmodus;
			bool ablaufkennlinieBenutzerdefiniert = ablKLInfo.Daten.Benutzerdefiniert;
			base.PropertyCommands["Ablauf1"].ReadOnly = ablaufkennlinieBenutzerdefiniert;
			base.PropertyCommands["Ablauf2"].ReadOnly = ablaufkennlinieBenutzerdefiniert;
			base.PropertyCommands["GanglinieZulauf"].Visible = ao;
			base.PropertyCommands["GanglinieAblauf1"].Visible = ao;
			base.PropertyCommands["GanglinieAblauf2"].Visible = ao;
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		#region Property´s Knoten

		[Browsable(false)]
		public Evdania.Kosim.View.Node.VerzweigungNode VerzweigungNode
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

		#region Property´s

		public string Bezeichnung
		{
			get
			{
				return bezeichnung;
			}
			set
			{
				bezeichnung = value;
				row.Bezeichnung = value;
				// Runs the grid manager's Check and relabels the node so that the new name shows.
				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}

		public string Beschreibung
		{
			get
			{
				return beschreibung;
			}
			set
			{
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Ablauf1
		{
			get
			{
				return ablauf1;
			}
			set
			{
				// Only a user edit is clamped and mirrored; the inner call from SetAblauf2 arrives
				// with bInSetAblauf set and takes the value as given. Entering 130 gives ablauf1 =
				// 100 and then Ablauf2 = 0, and entering 30 gives Ablauf2 = 70.
				if ( !bInSetAblauf ) {
					value = CheckAblauf( ref value );
				}
				ablauf1 = value;
				if ( !bInSetAblauf ) {
					SetAblauf2();
				}
				row.Ablauf1 = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetLabel();
			}
		}

		public string DescriptionZiel1
		{
			get { return descriptionziel1; }
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Ablauf2
		{
			get
			{
				return ablauf2;
			}
			set
			{
				// Mirror of Ablauf1: entering -5 clamps to 0 and sets Ablauf1 to 100.
				if ( !bInSetAblauf ) {
					value = CheckAblauf( ref value );
				}
				ablauf2 = value;
				if ( !bInSetAblauf ) {
					SetAblauf1();
				}
				row.Ablauf2 = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetLabel();
			}
		}

		public string DescriptionZiel2
		{
			get { return descriptionziel2; }
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieAblauf1
		{
			get
			{
				return ganglinieAblauf1;
			}
			set
			{
				ganglinieAblauf1 = value;
				row.GanglinieAblauf1 = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieAblauf2
		{
			get
			{
				return ganglinieAblauf2;
			}
			set
			{
				ganglinieAblauf2 = value;
				row.GanglinieAblauf2 = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool GanglinieZulauf
		{
			get
			{
				return ganglinieZulauf;
			}
			set
			{
				ganglinieZulauf = value;
				row.GanglinieZulauf = value;
				SetKosimProjectModified();
			}
		}

		public KennlinieInfo Ablaufkennlinie
		{
			get
			{
				return ablKLInfo;
			}
			set
			{
				ablKLInfo = value;
				// Rerun so that the read-only state of the shares follows the new curve's
				// user-defined flag.
				Toggle();
				SetKosimProjectModified();
			}
		}

		public GKKInfo GaussKrueger
		{
			get
			{
				return gkk;
			}
			set
			{
				gkk = value;
				// Copies the three coordinates into the row at once.
				row.GKKHoch = value.GKKHoch;
				row.GKKRechts = value.GKKRechts;
				row.mNN = value.mNN;
			}
		}
		#endregion // Property´s

		#region Inventory
		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void GetData()
		{
			// The row is looked up by the node's UserFlags, the same value the constructor stored
			// in id.
			row = Data.Inventory.Verzweigung.Get( ref KosimProject.inventoryManager, myNode.UserFlags );
			if ( row != null ) {
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				ablauf1 = row.Ablauf1;
				ablauf2 = row.Ablauf2;
				ganglinieZulauf = row.GanglinieZulauf;
				ganglinieAblauf1 = row.GanglinieAblauf1;
				ganglinieAblauf2 = row.GanglinieAblauf2;
				ablKLInfo.KennlinieBenutzerdefiniert = row.AblaufkennlinieBenDef;
				ablKLInfo.IDBasiselement = row.id;
				gkk.GKKRechts = row.GKKRechts;
				gkk.GKKHoch = row.GKKHoch;
				gkk.mNN = row.mNN;
				// Needs row to be set, so it runs after the loads above.
				UpdateZielDescriptions();
			}
		}

		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void SetData()
		{
			if ( row != null ) {
				// Writes back values that the helper objects hold. With a user-defined curve,
				// Daten.Create is called as well.
				row.GKKRechts = gkk.GKKRechts;
				row.GKKHoch = gkk.GKKHoch;
				row.mNN = gkk.mNN;
				row.AblaufkennlinieBenDef = ablKLInfo.Daten.Benutzerdefiniert;
				if ( ablKLInfo.Daten.Benutzerdefiniert ) {
					ablKLInfo.Daten.Create();
				}
			}
		}

		#endregion

		#region Abläufe

		/// <summary>
		/// Begrenzt den Ablauf auf 0 bis 100 %
		/// </summary>
		private double CheckAblauf(ref double wert)
		{
			// 130 becomes 100, -5 becomes 0, and 42.5 is kept. The value is changed through ref
			// and also returned.
			if ( wert > 100d ) {
				wert = 100d;
			}
			else if ( wert < 0d ) {
				wert = 0d;
			}
			return wert;
		}

		private void SetAblauf1()
		{
			// The flag wraps the property call so that the Ablauf1 setter neither clamps nor calls
			// SetAblauf2 back, and it is cleared right after.
			bInSetAblauf = true;
			Ablauf1 = 100d - ablauf2;
			bInSetAblauf = false;
		}

		private void SetAblauf2()
		{
			// Same guard as in SetAblauf1, seen from the other share.
			bInSetAblauf = true;
			Ablauf2 = 100d - ablauf1;
			bInSetAblauf = false;
		}

		/// <summary>
		/// Aktualisiert die Beschreibungen der beiden Ziele
		/// </summary>
		public void UpdateZielDescriptions()
		{
			// Both target descriptions come from the row's IDZiel1 and IDZiel2; without a row,
			// both become empty.
			if ( row != null ) {
				descriptionziel1 = Transport.GetZielDescription( ref KosimProject.inventoryManager, row.IDZiel1 );
				descriptionziel2 = Transport.GetZielDescription( ref KosimProject.inventoryManager, row.IDZiel2 );
				return;
			}
			descriptionziel1 = "";
			descriptionziel2 = "";
		}

		#endregion
	}
}
