/*
 * Value objects that the property grid shows and edits for network elements. Period and
 * controlling-structure selections are plain holders of ids and labels, and the other descriptions
 * carry the element id and kind for their dialogs. KennlinieDescription reads its support points
 * from the shared inventory in KosimProject.inventoryManager and interpolates between them. Type
 * converters turn selections and curves into cell text, and KennlinieDescription raises its two
 * change events together so listeners learn about edits made to the curve.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Auswahl einer Periode (Tages-/Wochengang) für ein Element: Art der Periode, Element und Bezeichnung.
	/// </summary>
	[TypeConverter(typeof(PeriodeSelectElementConverter))]
	public class PeriodeSelectElement
	{
		/// <summary>
		/// Set only by the constructors, so the period kind of an instance never changes after
		/// creation.
		/// </summary>
		private readonly TypPeriodeKind typ;
		private int idBasisobjekt;
		private string bezeichnung;

		public PeriodeSelectElement(TypPeriodeKind typ)
		{
			this.typ = typ;
		}

		/// <summary>
		/// Copies all three fields, so later setter calls on the copy leave the source unchanged.
		/// </summary>
		public PeriodeSelectElement(PeriodeSelectElement other)
		{
			typ = other.typ;
			idBasisobjekt = other.idBasisobjekt;
			bezeichnung = other.bezeichnung;
		}

		public TypPeriodeKind Typ { get { return typ; } }
		public void SetIDBasisobjekt(int id) { idBasisobjekt = id; }
		public int GetIDBasisobjekt() { return idBasisobjekt; }
		public void SetBezeichnung(string bezeichnung) { this.bezeichnung = bezeichnung; }
		public string GetBezeichnung() { return bezeichnung; }
	}

	/// <summary>
	/// Auswahl des Bauwerks, das ein anderes steuert (id und Bezeichnung).
	/// </summary>
	[TypeConverter(typeof(BauwerkSelectElementConverter))]
	public class BauwerkSelectElement
	{
		/// <summary>
		/// Stays 0 until SetID is called; the label likewise stays null until set.
		/// </summary>
		private int id;
		private string bezeichnung;

		public void SetID(int id) { this.id = id; }
		public int GetID() { return id; }
		public void SetBezeichnung(string bezeichnung) { this.bezeichnung = bezeichnung; }
		public string GetBezeichnung() { return bezeichnung; }
	}

	/// <summary>
	/// Gives the grid cell text of a controlling-structure selection: its label, or an empty string
	/// when no label is set; every other conversion goes to the base converter.
	/// </summary>
	public class BauwerkSelectElementConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is BauwerkSelectElement)
				return ((BauwerkSelectElement)value).GetBezeichnung() ?? "";
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>Nachricht, dass sich eine Kennlinie geändert hat.</summary>
	public class KennlinienChangedEventArgs : EventArgs
	{
		public KennlinienChangedEventArgs(KennlinienartKind art, bool benutzerdefiniert, bool dataChanged)
		{
			Art = art;
			Benutzerdefiniert = benutzerdefiniert;
			DataChanged = dataChanged;
		}

		/// <summary>Die Stützstellen haben sich geändert (nicht nur die Beschreibung).</summary>
		public bool DataChanged { get; private set; }

		public KennlinienartKind Art { get; private set; }
		public bool Benutzerdefiniert { get; private set; }
	}

	/// <summary>
	/// Die Kennlinie einer Art an einem Element (Tabellen Kennlinie/KennlinieElement des Inventars).
	/// </summary>
	[TypeConverter(typeof(KennlinieDescriptionConverter))]
	public class KennlinieDescription
	{
		/// <summary>
		/// Without an argument the curve kind defaults to Pumpe.
		/// </summary>
		public KennlinieDescription() : this(KennlinienartKind.Pumpe) { }

		public KennlinieDescription(KennlinienartKind art)
		{
			Art = art;
		}

		public KennlinienartKind Art { get; set; }
		/// <summary>
		/// Together with Art this identifies the curve in the inventory; every inventory call in
		/// this class passes both.
		/// </summary>
		public int IDBasiselement { get; set; }
		public bool Benutzerdefiniert { get; set; }
		public string BezeichnungGesteuertDurch { get; set; }

		/// <summary>Die Kennlinie wurde im Editor geändert.</summary>
		public event EventHandler KennlinieChanged;
		public event EventHandler<KennlinienChangedEventArgs> KennlinienDescriptionChanged;

		/// <summary>
		/// Raises KennlinieChanged first, then KennlinienDescriptionChanged. The arguments capture
		/// Art and Benutzerdefiniert at the moment of the call, so Benutzerdefiniert must already
		/// hold its new value, as KennlinieEditor ensures.
		/// </summary>
		public void OnKennlinieChanged(bool dataChanged)
		{
			KennlinieChanged?.Invoke(this, EventArgs.Empty);
			KennlinienDescriptionChanged?.Invoke(this, new KennlinienChangedEventArgs(Art, Benutzerdefiniert, dataChanged));
		}

		public bool IsCreated()
		{
			return Kennlinie.IsCreated(ref KosimProject.inventoryManager, IDBasiselement, Art);
		}

		/// <summary>Legt die Kennlinie an, wenn das Element noch keine dieser Art hat.</summary>
		public void Create()
		{
			// The check makes a second call do nothing once the curve exists.
			if (!IsCreated()) Kennlinie.Create(ref KosimProject.inventoryManager, IDBasiselement, Art);
		}

		public void Delete()
		{
			Kennlinie.Delete(ref KosimProject.inventoryManager, IDBasiselement, Art);
		}

		/// <summary>
		/// Looks up the curve id for element and kind, then returns its rows sorted by ascending X.
		/// AuswerteX relies on this order, and each call queries the table anew.
		/// </summary>
		private KosimInventory.KennlinieElementRow[] Punkte()
		{
			int id = Kennlinie.GetID(ref KosimProject.inventoryManager, IDBasiselement, Art);
			return KosimProject.inventoryManager.dsKosimInventory.KennlinieElement.Where(r => r.IDKennlinie == id).OrderBy(r => r.X).ToArray();
		}

		/// <summary>Größter x-Wert der Stützstellen; ohne Stützstellen defaultValue.</summary>
		public double GetXMax(double defaultValue = 0)
		{
			KosimInventory.KennlinieElementRow[] p = Punkte();
			// With no support points the caller's default is returned, since Max over an empty
			// sequence would throw.
			return p.Length == 0 ? defaultValue : p.Max(r => r.X);
		}

		public double GetYMax()
		{
			return Kennlinie.GetYMax(ref KosimProject.inventoryManager, IDBasiselement, Art);
		}

		/// <summary>y-Wert zu x, linear zwischen den Stützstellen, außerhalb der erste bzw. letzte.</summary>
		public double AuswerteX(double x)
		{
			// Example with points (0,0), (10,5), (20,5): x = 4 gives 0 + (5 − 0)·(4 − 0)/10 = 2, x
			// = −1 gives 0 and x = 25 gives 5. No points give 0.
			KosimInventory.KennlinieElementRow[] p = Punkte();
			if (p.Length == 0) return 0;
			if (x <= p[0].X) return p[0].Y;
			for (int i = 1; i < p.Length; i++)
			{
				// The first point whose X is not below x closes the segment that contains x.
				if (x <= p[i].X)
				{
					double dx = p[i].X - p[i - 1].X;
					// Two points with the same X make dx zero; then the Y of the later point is
					// returned instead of dividing.
					return dx == 0 ? p[i].Y : p[i - 1].Y + (p[i].Y - p[i - 1].Y) * (x - p[i - 1].X) / dx;
				}
			}
			return p[p.Length - 1].Y;
		}
	}

	/// <summary>
	/// Cell text of a curve: the localized word for user-defined when Benutzerdefiniert is set, or
	/// the plain word if the resource is missing; otherwise the text is empty.
	/// </summary>
	public class KennlinieDescriptionConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is KennlinieDescription)
				return ((KennlinieDescription)value).Benutzerdefiniert ? MainForm.Rm.GetString("Benutzerdefiniert") ?? "Benutzerdefiniert" : "";
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>Tagesgang eines Wochentags mit seinem Relativfaktor.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TagesganglinieDescription
	{
		/// <summary>
		/// The daily curve is picked by name from the drop-down of TagesganglinieSelectEditor,
		/// which lists the daily P-curves of the inventory.
		/// </summary>
		[Editor(typeof(TagesganglinieSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Tagesgang { get; set; }
		/// <summary>
		/// A new entry starts with factor 1.0.
		/// </summary>
		public double Relativfaktor { get; set; } = 1.0;

		public override string ToString()
		{
			// Shown as the collapsed text of the expandable row; a missing name gives an empty
			// text.
			return Tagesgang ?? "";
		}
	}

	/// <summary>Stoffparameter eines Sonderbauwerks (Mindestkonzentration, Abbauleistung, Absetzwirkung) am Element.</summary>
	public class StoffparameterSonderbauwerkDescription
	{
		public StoffparameterSonderbauwerkDescription(TypStoffparameterSonderbauwerkKind typ)
		{
			Typ = typ;
		}

		public TypStoffparameterSonderbauwerkKind Typ { get; set; }
		public int IDBasiselement { get; set; }

		public override string ToString()
		{
			// The grid cell shows no text for this entry.
			return "";
		}
	}

	/// <summary>Werte einer P-Ganglinie (Tages-/Jahresgang).</summary>
	public class PGanglinieDescription
	{
		public int IDPGanglinie { get; set; }
		public PGanglinieTypKind Typ { get; set; }
		public bool Vorbelegt { get; set; }

		public override string ToString()
		{
			// As above, the cell stays empty.
			return "";
		}
	}

	/// <summary>Leistungsschaltstufen einer Pumpe.</summary>
	public class SchaltstufeDescription
	{
		public int IDBasiselement { get; set; }

		public override string ToString()
		{
			// As above, the cell stays empty.
			return "";
		}
	}
}
