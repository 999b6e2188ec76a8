/*
 * Wraps one inventory PGanglinie row, looked up by id, as an object for the property grid, and
 * adds an expandable type converter for it. The constructor records the id, tree node, curve type
 * and preset flag, registers the grid categories and property commands, copies the row's fields
 * into local fields, and then sets the read-only flags from the preset state. Editing Bezeichnung,
 * Beschreibung or Zeitschritt writes straight through to the row, and Bezeichnung also renames the
 * tree node. SetData is empty because those setters already write to the row.
 */
using System;
using System.ComponentModel;

using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Infoklasse für Ganglinien
	/// </summary>
	[TypeConverter(typeof(PGanglinieSort))]
	public class PGanglinieInfo : BaseInfo
	{
		private PGanglinieTypKind pGanglinieTyp;
		private System.Windows.Forms.TreeNode myNode;
		protected KosimInventory.PGanglinieRow row;
		protected bool vorbelegt;
		private string bezeichnung;
		private string beschreibung;
		private int zeitschritt;
		/// <summary>
		/// Description handed to the Werte editor. The constructor fills in its id, type and preset
		/// flag before GetData runs, and the Werte setter can replace the whole object.
		/// </summary>
		private PGanglinieDescription gld = new PGanglinieDescription();

		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		public PGanglinieInfo()
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public PGanglinieInfo(int id, System.Windows.Forms.TreeNode tn, PGanglinieTypKind pGanglinieTyp, bool vorbelegt)
		{
			// Enables the shared grid before this object's commands are built and shown.
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			this.id = id;
			myNode = tn;
			this.pGanglinieTyp = pGanglinieTyp;
			gld.IDPGanglinie = id;
			gld.Typ = pGanglinieTyp;
			gld.Vorbelegt = vorbelegt;
			this.vorbelegt = vorbelegt;
			// Order matters. Toggle looks up PropertyCommands by name, so Init must register them
			// first, and GetData must load row before Toggle reads row.Vorbelegt.
			Init();
			GetData();
			Toggle();
		}

		/// <summary>
		/// Initialisierung des Kategoriebaumes im PropertyGrid.
		/// </summary>
		private void Init()
		{
			this.CategoryCommands.Add(new CategoryCommand("3. Ganglinien", false));			
			this.CategoryCommands.Add(new CategoryCommand("2. Berechnungsparameter", false));						
			this.PropertyCommands.Add(new PropertyCommand("Beschreibung", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Bezeichnung", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Zeitschritt", true, false));			
			this.PropertyCommands.Add(new PropertyCommand("Werte", true, false));
		}

		/// <summary>
		/// Ein- und Ausblenden der Eigenschaften.
		/// </summary>
		public override void Toggle()
		{
			
			bool isVorbelegt;			
			// Reads the preset flag from the stored row, or from the flag passed to the
			// constructor when no row was found.
			isVorbelegt = row != null ? row.Vorbelegt : vorbelegt;
			// A preset curve makes all four registered properties read-only, and otherwise all
			// four are editable.
			PropertyCommands["Bezeichnung"].ReadOnly = isVorbelegt;
			PropertyCommands["Beschreibung"].ReadOnly = isVorbelegt;
			PropertyCommands["Zeitschritt"].ReadOnly = isVorbelegt;
			PropertyCommands["Werte"].ReadOnly = isVorbelegt;
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		/// <summary>
		/// Ganglinientyp
		/// </summary>
		[Browsable(false)]
		public PGanglinieTypKind PGanglinieTyp
		{
			get { return pGanglinieTyp; }
		}

		/// <summary>
		/// Vorbelegt
		/// </summary>
		[Browsable(false)]
		public bool Vorbelegt
		{
			get { return vorbelegt; }
		}

		/// <summary>
		/// Umwandeln in String. Für das TypeConverter-Attribut.
		/// </summary>
		public override string ToString()
		{
			return "";
		}
		
		/// <summary>
		/// Bezeichnung
		/// </summary>
		public string Bezeichnung
		{
			get { return bezeichnung; }
			set 
			{ 
				bezeichnung = value;
				row.Bezeichnung = value;
				// The grid manager checks the new state, and then the tree node label is set so it
				// keeps matching bezeichnung.
				MainForm.App.GetCurrentPropertyGridManager().Check();
				
				myNode.Text = bezeichnung;
			}
		}
		
		/// <summary>
		/// Beschreibung
		/// </summary>
		public string Beschreibung
		{
			get { return beschreibung;  }
			set 
			{
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}
		
		/// <summary>
		/// Zeitschritt
		/// </summary>
		[Browsable(false)]
		public int Zeitschritt
		{
			get { return zeitschritt;  }
			set 
			{
				zeitschritt = value;
				row.zeitschritt = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Ganglinie
		/// </summary>
		[Editor(typeof(PGanglinieEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public PGanglinieDescription Werte
		{
			get { return gld; }
			// Replacing the description changes only this reference and does not touch row.
			set { gld = value; }
		}

		/// <summary>
		/// Lesen der Daten aus der KosimInventory.
		/// </summary>
		public override void GetData()
		{
			// When no row matches the id, the method returns early and the text fields stay null
			// and zeitschritt stays 0.
			row = PGanglinie.Get(ref KosimProject.inventoryManager, id);
			if (row == null) return;
			bezeichnung = row.Bezeichnung;
			beschreibung = row.Beschreibung;
			zeitschritt = row.zeitschritt;
		}

		/// <summary>
		/// Schreiben der Daten in die KosimInventory.
		/// </summary>
		public override void SetData()
		{
			//nothing to do			
		}
	}

	/// <summary>
	/// PGanglinieInfoConverter-Klasse für PGanglinieInfo-Objekte.
	/// </summary>
	public class PGanglinieInfoConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Reports that conversion to PGanglinieInfo is possible, and defers every other target
			// to ExpandableObjectConverter.
			if (destinationType == typeof(PGanglinieInfo))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// A PGanglinieInfo converts to an empty string, which matches its ToString.
			if (destinationType == typeof(string) && value is PGanglinieInfo)
			{
				return "";
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				try
				{
					string s = (string) value;
					// The string needs at least two semicolons. For "a;b;c", x is 1 and y is 3, so
					// a new, empty PGanglinieInfo is returned; for "a;b", y is -1 and the base
					// converter handles it.
					int x = s.IndexOf(';');
					int y = s.IndexOf(';', x + 1);
					if (x!=-1 && y!=-1)
					{
						return new PGanglinieInfo();							
					}
				}
				catch
				{
					// Any exception while reading the string is turned into an ArgumentException
					// that names the input.
					throw new ArgumentException("Can not convert '" + (string) value + "' to type PGanglinieInfo	");
				}
			}
			
			return base.ConvertFrom(context, culture, value);
		}
		
	}
}
