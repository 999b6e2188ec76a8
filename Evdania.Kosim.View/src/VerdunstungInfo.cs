/*
 * Presents one evaporation record (a VerdunstungRow) in the property grid and keeps it in step
 * with that row. The constructor enables the current grid, registers four toggled property
 * commands, loads the row and its values through GetData, and then runs Toggle, which reads and
 * writes the row. Every setter writes both its field and the row at once and marks the project
 * modified. The type setter and the two flag setters also rerun Toggle so that the curve
 * properties appear or hide. The grid shows the curves by name, but the row stores them as ids.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Properties einer Verdunstung
	/// </summary>
	[System.Serializable, TypeConverter( typeof( VerdunstungSort ) )]
	public class VerdunstungInfo : BaseInfo
	{
		// Inventory
		protected Evdania.Kosim.Data.Inventory.KosimInventory.VerdunstungRow	row;

		#region define Verdunstung´s variables
		private string					bezeichnung;
		private string					beschreibung;
		/// <summary>
		/// Cast to and from the row's int column verdunstungstyp. Only VerdunstungKind.periodisch
		/// makes the curve properties visible.
		/// </summary>
		private VerdunstungKind			verdunstungstyp;
		private EinheitVerdunstungKind	einheitVerdunstung;
		private double					verdunstungswert;
		private bool					jahresgang;
		private bool					tagesgang;
		private bool					verdunstungBeiRegen;
		/// <summary>
		/// Display names of the selected annual and daily curves, while the row keeps their ids.
		/// GetData leaves a name null when the matching id column is null.
		/// </summary>
		private string					jahresgangX;
		private string					tagesgangX;
		#endregion

		public VerdunstungInfo(int id)
		{
			// The order matters here. Init must register the commands that Toggle looks up by
			// name, and GetData must set row before Toggle reads and writes it.
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			this.id = id;
			Init();
			GetData();
			Toggle();
		}

		private void Init()
		{
			// Each command name matches a property of this class, and Toggle addresses the
			// commands by that name.
			base.PropertyCommands.AddRange( new PropertyCommand[] {
				new PropertyCommand( "Jahresgang", true, false ),
				new PropertyCommand( "Tagesgang", true, false ),
				new PropertyCommand( "Jahresganglinie", true, false ),
				new PropertyCommand( "Tagesganglinie", true, false )
			} );
		}

		/// <summary>
		/// Blendet die Ganglinien-Properties je nach Verdunstungstyp ein oder aus
		/// </summary>
		public override void Toggle()
		{
			// The two flags show only for periodisch, and each curve picker also needs its own
			// flag. For example, periodisch with Jahresgang true and Tagesgang false shows
			// Jahresganglinie but hides Tagesganglinie.
			base.PropertyCommands["Jahresgang"].Visible = verdunstungstyp == VerdunstungKind.periodisch;
			base.PropertyCommands["Tagesgang"].Visible = verdunstungstyp == VerdunstungKind.periodisch;
			base.PropertyCommands["Tagesganglinie"].Visible = tagesgang && verdunstungstyp == VerdunstungKind.periodisch;
			base.PropertyCommands["Jahresganglinie"].Visible = jahresgang && verdunstungstyp == VerdunstungKind.periodisch;

			// A null id is first set to 0 so that the next check treats null and 0 alike. Either
			// case ends with the id from PGanglinie.GetIdVerdBrandt written into the row.
			if ( row.IsIDJahresgangNull() ) {
				row.IDJahresgang = 0;
			}
			if ( row.IDJahresgang == 0 ) {
				row.IDJahresgang = PGanglinie.GetIdVerdBrandt( InventoryManager.Manager );
			}
			// Same defaulting for the daily curve, using PGanglinie.GetIdVerdTageGL.
			if ( row.IsIDTagesgangNull() ) {
				row.IDTagesgang = 0;
			}
			if ( row.IDTagesgang == 0 ) {
				row.IDTagesgang = PGanglinie.GetIdVerdTageGL( InventoryManager.Manager );
			}
			// Refresh makes the grid pick up the changed visibility.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		#region Property´s

		[Browsable(false)]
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
				SetKosimProjectModified();
			}
		}

		[Browsable(false)]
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

		[TypeConverter(typeof(TypVerdunstungConverter))]
		public VerdunstungKind Verdunstungstyp
		{
			get
			{
				return verdunstungstyp;
			}
			set
			{
				verdunstungstyp = value;
				row.verdunstungstyp = (int)value;
				// The field is assigned before Toggle runs because Toggle reads it to decide
				// visibility.
				Toggle();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(TypEinheitVerdunstungConverter))]
		public EinheitVerdunstungKind EinheitVerdunstung
		{
			get
			{
				return einheitVerdunstung;
			}
			set
			{
				einheitVerdunstung = value;
				row.Einheit = (int)value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Verdunstungswert
		{
			get
			{
				return verdunstungswert;
			}
			set
			{
				verdunstungswert = value;
				row.Verdunstung = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool Jahresgang
		{
			get
			{
				return jahresgang;
			}
			set
			{
				jahresgang = value;
				row.Jahresgang = value;
				Toggle();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool Tagesgang
		{
			get
			{
				return tagesgang;
			}
			set
			{
				tagesgang = value;
				row.Tagesgang = value;
				Toggle();
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool VerdunstungBeiRegen
		{
			get
			{
				return verdunstungBeiRegen;
			}
			set
			{
				verdunstungBeiRegen = value;
				row.VerdunstungBeiRegen = value;
				SetKosimProjectModified();
			}
		}

		[Editor(typeof(JahresganglinieSelectEditor), typeof(UITypeEditor))]
		public string Jahresganglinie
		{
			get
			{
				return jahresgangX;
			}
			set
			{
				jahresgangX = value;
				// The chosen name is mapped back to an id of kind Jahresgang, and only that id
				// goes into the row.
				row.IDJahresgang = PGanglinie.GetID( KosimProject.inventoryManager, value, PGanglinieTypKind.Jahresgang );
				SetKosimProjectModified();
			}
		}

		[Editor(typeof(TagesganglinieSelectEditor), typeof(UITypeEditor))]
		public string Tagesganglinie
		{
			get
			{
				return tagesgangX;
			}
			set
			{
				tagesgangX = value;
				row.IDTagesgang = PGanglinie.GetID( KosimProject.inventoryManager, value, PGanglinieTypKind.Tagesgang );
				SetKosimProjectModified();
			}
		}
		#endregion // Property´s

		#region Inventory
		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void GetData()
		{
			// Fetches the row by id. If none is found, row stays null and the fields keep their
			// previous values.
			row = Data.Inventory.Verdunstung.Get( ref KosimProject.inventoryManager, id );
			if ( row != null ) {
				verdunstungstyp = (VerdunstungKind) row.verdunstungstyp;
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				verdunstungswert = row.Verdunstung;
				einheitVerdunstung = (EinheitVerdunstungKind) row.Einheit;
				jahresgang = row.Jahresgang;
				tagesgang = row.Tagesgang;
				verdunstungBeiRegen = row.VerdunstungBeiRegen;
				// Ids are resolved to display names so that the grid can show and edit the curves
				// by name.
				tagesgangX = row.IsIDTagesgangNull() ? null : PGanglinie.GetBezeichnung( ref KosimProject.inventoryManager, row.IDTagesgang, PGanglinieTypKind.Tagesgang );
				jahresgangX = row.IsIDJahresgangNull() ? null : PGanglinie.GetBezeichnung( ref KosimProject.inventoryManager, row.IDJahresgang, PGanglinieTypKind.Jahresgang );
			}
		}

		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void SetData()
		{
		}

		#endregion
	}
}
