/*
 * These are the data classes of the per-user and shared settings profiles, read and written with
 * XmlSerializer, so their public fields and read-write properties become XML elements.
 * KosimPersistUser gathers the other classes. Window state is kept as key/value string pairs in
 * KWindow, and the whole window array can also round-trip as an XML string through GetKWindowsList
 * and SetListKWindow. ViewGrid keeps its colours out of the XML and stores them as ARGB integers.
 * The table layout classes nest tables, fields, related tables and value items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml.Serialization;
using C1.Win.C1TrueDBGrid;
using Evdania.Kosim.Data.Inventory;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Benutzerprofil (kosim.config, XmlSerializer): Optionen, Raster der Ansichten, Firmendaten, Tabellenlayout,
	/// zuletzt geöffnete Dateien, Fenster, Berichtsassistent und Längsschnitt.
	/// </summary>
	public class KosimPersistUser
	{
		public ViewOption Option;
		public ViewGrid NachweisGrid;
		public ViewGrid BemessungGrid;
		public ViewGrid BemessungGridA102;
		public ViewGrid FiktivesZentralbeckenGrid;
		public ViewGrid FiktivesZentralbeckenGridA102;
		public ViewGrid OptimierungGrid;
		public FirmendatenInfo Firmendaten;
		public TDBGLayout Layout;
		public MRU MRU;
		public KWindow[] Windows;
		public Berichtsassistent KBerichtsassistent;
		public LaengsschnittInfo KLaengsschnittInfo;
		/// <summary>
		/// Because of this initialiser, a profile without a PageSettings element still yields a
		/// usable object: XmlSerializer keeps the initial value when the element is missing.
		/// </summary>
		public KPageSettings PageSettings = new KPageSettings();

		/// <summary>Die Fenster als XML-Text (für die Programmeinstellungen).</summary>
		public string GetKWindowsList()
		{
			// An empty string comes back for null Windows, and SetListKWindow ignores empty input,
			// so a null array survives a round trip as "leave Windows unchanged".
			if (Windows == null) return String.Empty;
			using (StringWriter sw = new StringWriter())
			{
				new XmlSerializer(typeof(KWindow[])).Serialize(sw, Windows);
				return sw.ToString();
			}
		}

		/// <summary>Liest die Fenster aus dem XML-Text von GetKWindowsList.</summary>
		public void SetListKWindow(string list)
		{
			if (String.IsNullOrEmpty(list)) return;
			using (StringReader sr = new StringReader(list))
			{
				// This replaces the whole array. Malformed text makes Deserialize throw, and
				// Windows then keeps its old value.
				Windows = (KWindow[])new XmlSerializer(typeof(KWindow[])).Deserialize(sr);
			}
		}
	}

	/// <summary>Für alle Benutzer gemeinsame Einstellungen.</summary>
	public class KosimPersistCommon
	{
		public FirmendatenInfo Firmendaten;
	}

	/// <summary>Raster und Hintergrund einer Ansicht.</summary>
	public class ViewGrid
	{
		/// <summary>
		/// The backing fields are XmlIgnore'd so that only the properties below are written, and no
		/// value appears twice in the XML.
		/// </summary>
		[XmlIgnore] public GoViewGridStyle gridStyle = GoViewGridStyle.None;
		[XmlIgnore] public SizeF gridCellSize = new SizeF(10, 10);
		[XmlIgnore] public GoViewSnapStyle gridSnapDrag = GoViewSnapStyle.None;
		[XmlIgnore] public Color gridColor = Color.LightGray;
		[XmlIgnore] public Color backColor = Color.White;
		private int width;
		private int height;

		public GoViewGridStyle GridStyle { get { return gridStyle; } set { gridStyle = value; } }
		public SizeF GridCellSize { get { return gridCellSize; } set { gridCellSize = value; } }
		public GoViewSnapStyle GridSnapDrag { get { return gridSnapDrag; } set { gridSnapDrag = value; } }
		/// <summary>
		/// Color is excluded from the XML. Each colour travels as an integer through GridColorArgb
		/// and BackColorArgb instead.
		/// </summary>
		[XmlIgnore] public Color GridColor { get { return gridColor; } set { gridColor = value; } }
		[XmlIgnore] public Color BackColor { get { return backColor; } set { backColor = value; } }
		/// <summary>
		/// Colours are stored as 32-bit ARGB. For example, Color.White gives -1 (all bits set).
		/// Reading it back with FromArgb gives an unnamed colour with the same ARGB value, so it
		/// does not Equals the named Color.White.
		/// </summary>
		[Browsable(false)] public int GridColorArgb { get { return gridColor.ToArgb(); } set { gridColor = Color.FromArgb(value); } }
		[Browsable(false)] public int BackColorArgb { get { return backColor.ToArgb(); } set { backColor = Color.FromArgb(value); } }
		public int Width { get { return width; } set { width = value; } }
		public int Height { get { return height; } set { height = value; } }

		/// <summary>
		/// An empty string makes the object show no text wherever it is displayed as text, such as
		/// its row in a property grid, instead of the type name.
		/// </summary>
		public override string ToString()
		{
			return String.Empty;
		}
	}

	/// <summary>Firmendaten für die Berichte.</summary>
	[TypeConverter(typeof(FirmendatenSort))]
	public class FirmendatenInfo
	{
		public string Buero1 { get; set; }
		public string Buero2 { get; set; }
		public string Strasse { get; set; }
		public string Ort { get; set; }
		public string Telefon { get; set; }
		public string Fax { get; set; }
		public string EMail { get; set; }
		public string Bearbeiter { get; set; }
		[Editor(typeof(LogoEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Logo { get; set; }

		public override string ToString()
		{
			return String.Empty;
		}
	}

	/// <summary>Letzte Einstellungen des Berichtsassistenten.</summary>
	public class Berichtsassistent
	{
		/// <summary>
		/// These initialisers are the defaults for a fresh profile. Values read from the XML
		/// overwrite them.
		/// </summary>
		public DateTime Datum = DateTime.Today;
		public string[] Einzelberichte = new string[0];
		public bool Nummer = true;
		public bool ReportHead = true;
		public bool SiteCount;
		public int SiteOffset;
		public bool UseDatum;
		public bool ViewSave;
		public string Vorauswahl = String.Empty;
	}

	/// <summary>Gespeicherte Werte eines Fensters.</summary>
	public class KWindow
	{
		public string Name;
		public KWindowValue[] Values;

		/// <summary>
		/// The search is linear, and the first matching key wins. A value that parses as Int32
		/// comes back as a boxed int and anything else as the raw string; for example "120" gives
		/// 120, while "1.5" or "True" stay strings. A missing key or a null Values array gives
		/// null.
		/// </summary>
		public object LoadState(string key)
		{
			if (Values != null)
			{
				foreach (KWindowValue v in Values)
				{
					if (v.Key == key)
					{
						int i;
						return Int32.TryParse(v.Value, out i) ? (object)i : v.Value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The value is stored as text formatted with the invariant culture, so LoadState gets back
		/// an int only for integer values. A null value becomes an empty string.
		/// </summary>
		public void SaveState(string key, object value)
		{
			string text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			if (Values != null)
			{
				foreach (KWindowValue v in Values)
				{
					if (v.Key == key)
					{
						v.Value = text;
						return;
					}
				}
			}
			// A new key grows the array by one and copies the old pairs over. For example, 3 pairs
			// become a 4-element array with the new pair at index 3.
			KWindowValue[] values = new KWindowValue[Values == null ? 1 : Values.Length + 1];
			if (Values != null) Values.CopyTo(values, 0);
			values[values.Length - 1] = new KWindowValue { Key = key, Value = text };
			Values = values;
		}
	}

	public class KWindowValue
	{
		public string Key;
		public string Value;
	}

	/// <summary>Seiteneinstellungen der Ansichten für Druck und Vorschau.</summary>
	public class KPageSettings
	{
		public bool Landscape = true;

		/// <summary>
		/// Only the orientation is copied onto the caller's PageSettings; its other settings are
		/// left as they are.
		/// </summary>
		public void SetPageSettings(ref PageSettings pageSettings)
		{
			pageSettings.Landscape = Landscape;
		}
	}

	/// <summary>Layout der Tabellen (Spalten, Anzeige, Auswahllisten).</summary>
	public class TDBGLayout
	{
		public TDBGTable[] Tables;
	}

	public class TDBGTable
	{
		public string Name;
		public bool Fixed;
		public bool FilterBar;
		public TDBGField[] Fields;
	}

	public class TDBGField
	{
		public string Name;
		public string Caption;
		public bool Visible = true;
		public bool Locked;
		public int Width;
		public string RelationNotSetValue = string.Empty;
		public PresentationEnum Presentation = PresentationEnum.Normal;
		public string RelatedTable;
		public string RelatedField;
		public string DisplayField;
		public TDBGRelatedTables RelatedTables;
		public TDBValueItems ValueItems;
	}

	public class TDBGRelatedTables
	{
		public string DependedField;
		public RelatedTable[] Tables;
	}

	public class RelatedTable
	{
		public string Name;
		public string Description;
		public string DependedValue = "-1";
	}

	public class TDBValueItems
	{
		public string[] Name;
	}
}
