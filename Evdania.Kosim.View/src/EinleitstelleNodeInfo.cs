/*
 * Exposes one discharge point's master data from the inventory in the property grid. The
 * constructor takes the record id from the node's UserFlags. Init then reads whether hydrograph
 * output is enabled and registers the two hydrograph entries, GetData copies the inventory row
 * into the fields, and Toggle shows those entries only when output is enabled. Property setters
 * write each change straight into the row, and the name and invert level setters also refresh the
 * node label; SetData writes back only the coordinates.
 */
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.View.Node;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// EinleitstelleNodeInfo
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(EinleitstelleNodeSort))]
	public class EinleitstelleNodeInfo : BaseInfo
	{
		#region Member

		/// <summary>
		/// Referenz auf den Netzwerkverknüpfungspunkt
		/// </summary>
		protected EinleitstelleNode myNode;
		private string bezeichnung;
		private string beschreibung;
		private double sohlhoeheTiefpunkt;
		private int gebiet;
		private bool ganglinieAblauf;
		private bool ganglinieZulauf;
		/// <summary>
		/// Instance shared with the grid; GetData fills its members in place and the GaussKrueger
		/// setter replaces it.
		/// </summary>
		private GKKInfo gkk = new GKKInfo();
		
		/// <summary>
		/// Acces auf den Stammdatensatz in der Inventarkomponente
		/// </summary>
		protected KosimInventory.EinleitstelleRow row;

		#endregion Member

		#region Konstruktor

		/// <summary>
		/// Init must run before Toggle, which looks up the entries that Init registers.
		/// </summary>
		public EinleitstelleNodeInfo(EinleitstelleNode n)
			: base()
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;

			this.myNode = n; 
			this.id = myNode.UserFlags;

			this.Init();

			this.GetData();
			this.Toggle();
		}

		/// <summary>
		/// Does no initialisation or loading; no node or row is bound.
		/// </summary>
		public EinleitstelleNodeInfo()
			: base()
		{
		}

		#endregion Konstruktor

		/// <summary>
		/// Initialisierung
		/// </summary>
		private void Init()
		{
			// ao comes from the simulation base data and is read once here; Toggle applies it to
			// both hydrograph entries.
			this.ao = Evdania.Kosim.Data.Inventory.Simulationsgrunddaten.Ganglinienausgabe(ref KosimProject.inventoryManager);

			this.PropertyCommands.AddRange(new PropertyCommand[]{
					new Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieZulauf", true, false),
					new Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieAblauf", true, false)});
		}

		/// <summary>
		/// Zeigt alle abhängigen Eigenschaften im Eigenschaftendialog
		/// </summary>
		public override void Toggle()
		{
			this.PropertyCommands["GanglinieZulauf"].Visible						= ao;
			this.PropertyCommands["GanglinieAblauf"].Visible						= ao;

			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		#region Properties

		/// <summary>
		/// Get- und Set-Methode für Zeiger auf Knoten
		/// </summary>
		[System.ComponentModel.Browsable(false), ]
		public EinleitstelleNode EinleitstelleNode
		{
			get {return myNode;}
			set {this.myNode = value;}
		}		
		
		public override string ToString()
		{
			// The grid label shows the node's text rather than the designation field.
			return this.myNode.Text;
		}

		public override void SetLabel()
		{
			this.myNode.SetLabel();
		}

		public string Bezeichnung 
		{
			get {return bezeichnung;}
			set {
				bezeichnung = value;
				this.row.Bezeichnung = value;
				// Name changes affect the node label, so it is redrawn.
				this.SetLabel();
			}
		}

		public string Beschreibung 
		{
			get {return beschreibung;}
			set {
				beschreibung = value;
				this.row.Beschreibung = value;
			}
		}

        [System.ComponentModel.TypeConverter(typeof(DoubleConverter))]
        public double SohlhoeheTiefpunkt 
		{
			get {return sohlhoeheTiefpunkt;}
			set{
				sohlhoeheTiefpunkt = value;
				this.row.SohlhoeheTiefpunkt = value;
				this.SetLabel();
			}
		}

        [System.ComponentModel.TypeConverter(typeof(Int32PositiveConverter))]
        public int Gebiet 
		{
			get {return gebiet;}
			set{
				gebiet = value;
				this.row.IDGebiet = value;
			}
		}

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool GanglinieAblauf 
		{
			get {
					return ganglinieAblauf;
				}
			set {
				ganglinieAblauf = value;
				this.row.GanglinieAblauf = value;
			}
		}

        [System.ComponentModel.TypeConverter(typeof(BooleanConverter))]
        public bool GanglinieZulauf 
		{
			get {
					return ganglinieZulauf;
				}
			set {
				ganglinieZulauf = value;
				this.row.GanglinieZulauf = value;
			}
		}

		public GKKInfo GaussKrueger
		{
			get {return gkk;}
			set {
				gkk = value;
				// Copies the three values from the new object into the row; later edits to that
				// object's members reach the row only through SetData.
				row.GKKHoch = value.GKKHoch;
				row.GKKRechts = value.GKKRechts;
				row.mNN = value.mNN;
			}
		}
		#endregion Properties

		/// <summary>
		/// Lies aktuelle Informationen aus dem Netzwerkverknüpfungspunkt
		/// </summary>
		public override void GetData()
		{
			// The row is looked up again by the node's UserFlags; when no row exists, the fields
			// keep their previous values.
			this.row				= Evdania.Kosim.Data.Inventory.Einleitstelle.Get(ref KosimProject.inventoryManager, this.myNode.UserFlags);
			if (this.row != null)
			{
				this.bezeichnung		= row.Bezeichnung;
				this.beschreibung		= row.Beschreibung;
				this.gebiet				= row.IDGebiet;
				this.sohlhoeheTiefpunkt	= row.SohlhoeheTiefpunkt;
				this.ganglinieZulauf	= row.GanglinieZulauf;
				this.ganglinieAblauf	= row.GanglinieAblauf;
				this.gkk.GKKRechts		= row.GKKRechts;
				this.gkk.GKKHoch		= row.GKKHoch;
				this.gkk.mNN			= row.mNN;
			}
		}

		/// <summary>
		/// Schreibe aktuelle Daten zurück
		/// </summary>
		public override void SetData()
		{
			if (this.row != null)
			{
				// Only the coordinates are written back here, since the other setters already
				// update the row directly.
				row.GKKRechts		= gkk.GKKRechts;
				row.GKKHoch			= gkk.GKKHoch;
				row.mNN				= gkk.mNN;
			}
		}

	}
}
