/*
 * Holds the project-wide A128 design parameters for editing in the property grid and mirrors each
 * value in an inventory A128Parameter row. The constructor enables the grid, runs the overridable
 * Init, loads the fields from the row in GetData and then sets entry visibility in Toggle. Every
 * setter writes both its backing field and the matching row column, and all but one then call
 * Calculate. Calculate recomputes the A128 sizing of each combined-sewer structure and each
 * treatment plant and marks the project modified. Changing how the mean annual precipitation or
 * the low-flow type is obtained also calls CalculatePTC, which reruns A128 in the active view and
 * reloads the rounded precipitation from the row.
 */
namespace Evdania.Kosim.View
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using C1.Win.C1TrueDBGrid;
	using Evdania.Kosim.Data.Inventory;
	using Evdania.Kosim.Data.Simulation;
	using Evdania.Kosim.Data.Tools;
	using Evdania.Kosim.Misc.CustomControls;
	using Evdania.Kosim.Misc.CustomControls.HelperClasses;
	using Microsoft.Win32;

	/// <summary>
	/// Info-Klasse zur Speicherung und Bearbeitung der Parameter.
	/// </summary>
	[TypeConverter(typeof(A128ParameterSort))]
	public class ParameterInfoBase : BaseInfo
	{
		/// <summary>
		/// Set only by GetData; every setter writes to it without a null check, so setters need
		/// GetData to have found a row.
		/// </summary>
		protected Evdania.Kosim.Data.Inventory.KosimInventory.A128ParameterRow row;

		protected TypMittlereJahresniederschlagshoeheKind mittlereJahresniederschlagshoeheAusZeitreihe;
		private double mittlereJahresniederschlagshoehe;
		protected TypNiedrigwasserabflussKind typNiedrigwasserabfluss;
		private double niedrigwasserabfluss;
		/// <summary>
		/// Loaded in GetData and read by Toggle, where true hides most of the non-standard entries.
		/// </summary>
		protected bool standardbemessungA128;
		private double minimalerEinflusswertStarkverschmutzer;
		protected TypEinflusswertJahresniederschlagshoeheKind typEinflusswertJahresniederschlagshoehe;
		private double einflusswertJahresniederschlagshoehe;
		private double faktorEinflusswertKanalablagerungen;
		private bool entlastungsrateGE25LE75;
		private double maximaleRegenabflussspende;
		private double faktorEntlastungsrate;
		private bool gewaehltesVolumenAusVorhandenemUebernehmen;

		/// <summary>
		/// Initialisiert ein neues Objekt vom Typ ParameterInfoBase.
		/// </summary>
		public ParameterInfoBase()
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			// Init is virtual and called from this constructor, so an override runs before the
			// derived class's own constructor body; it must register the entries that Toggle later
			// looks up by name.
			Init();
			this.GetData();
			// Toggle runs after GetData because it decides visibility from the freshly loaded
			// fields.
			this.Toggle();
		}

		/// <summary>
		/// Initialisiert den Info-Container zur Bearbeitung der Parameter.
		/// </summary>
		public virtual void Init()
		{
		}

		/// <summary>
		/// Wird überschrieben.
		/// </summary>
		/// <param name="bA128"></param>
		protected virtual void AddProperties(bool bA128)
		{
			// The first eight entries pass a fixed true as their second argument, while the last
			// five take bA128 instead.
			bool readOnly = bA128;
			PropertyCommands.AddRange(new PropertyCommand[]
				{
					new PropertyCommand("MittlereJahresniederschlagshoeheAusZeitreihe", true, false),
					new PropertyCommand("MittlereJahresniederschlagshoehe", true, false),
					new PropertyCommand("Niedrigwasserabfluss", true, false),
					new PropertyCommand("StandardbemessungA128", true, false),
					new PropertyCommand("TypEinflusswertJahresniederschlagshoehe", true, false),
					new PropertyCommand("EinflusswertJahresniederschlagshoehe", true, false),
					new PropertyCommand("FaktorEntlastungsrate", true, false),
					new PropertyCommand("GewaehltesVolumenAusVorhandenemUebernehmen", true, false),
					new PropertyCommand("TypNiedrigwasserabfluss", readOnly, false),
					new PropertyCommand("MinimalerEinflusswertStarkverschmutzer", readOnly, false),
					new PropertyCommand("FaktorEinflusswertKanalablagerungen", readOnly, false),
					new PropertyCommand("MaximaleRegenabflussspende", readOnly, false),
					new PropertyCommand("EntlastungsrateGE25LE75", readOnly, false)
				});
		}

		/// <summary>
		/// Steuerungsmethode zum Ein- oder Ausblenden von Einträgen im PropertyGrid.
		/// </summary>
		public override void Toggle()
		{
			bool standard = standardbemessungA128;
			bool hnajn = this.typEinflusswertJahresniederschlagshoehe == TypEinflusswertJahresniederschlagshoeheKind.Eingabewert;
			bool datjn = mittlereJahresniederschlagshoeheAusZeitreihe == TypMittlereJahresniederschlagshoeheKind.direkt;

			// The precipitation value is shown only for the direkt mode; with ausZeitreihe it is
			// hidden because CalculatePTC fills it in.
			PropertyCommands["MittlereJahresniederschlagshoehe"].Visible = datjn;
			PropertyCommands["MinimalerEinflusswertStarkverschmutzer"].Visible = !standard;
			PropertyCommands["TypEinflusswertJahresniederschlagshoehe"].Visible = !standard;
			// Standard sizing hides the value whatever the type; otherwise it is shown only for
			// Eingabewert, e.g. standard false with Eingabewert gives visible.
			PropertyCommands["EinflusswertJahresniederschlagshoehe"].Visible = standard ? false : hnajn;
			PropertyCommands["FaktorEinflusswertKanalablagerungen"].Visible = !standard;
			PropertyCommands["MaximaleRegenabflussspende"].Visible = !standard;
			PropertyCommands["EntlastungsrateGE25LE75"].Visible = !standard;
			PropertyCommands["FaktorEntlastungsrate"].Visible = !standard;

			// The grid is refreshed so the changed Visible flags take effect right away.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		/// <summary>
		/// Gibt einen leeren String zurück.
		/// </summary>
		/// <returns>Leerzeichenfolge</returns>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Legt fest, ob die maßgebende Jahresniederschlagshoehe aus der Zeitreihe ermittelt werden soll.
		/// Optionen sind NEIN (User-Defined) oder JA (auto).
		/// </summary>
		[TypeConverter(typeof(TypMittlereJahresniederschlagshoeheConverter))]
		public TypMittlereJahresniederschlagshoeheKind MittlereJahresniederschlagshoeheAusZeitreihe
		{
			get
			{
				return mittlereJahresniederschlagshoeheAusZeitreihe;
			}

			set
			{
				mittlereJahresniederschlagshoeheAusZeitreihe = value;
				// The enum is stored in the row as its int value, which GetData casts back.
				this.row.MittlereHNAAusZeitreihe = (int)value;
				// Toggle runs first so the precipitation entry is shown or hidden for the new mode
				// before any recalculation.
				this.Toggle();
				if (mittlereJahresniederschlagshoeheAusZeitreihe == TypMittlereJahresniederschlagshoeheKind.ausZeitreihe) {
					// Only the ausZeitreihe mode pulls a new precipitation value through the view;
					// this must precede Calculate so the sizing uses that value.
					CalculatePTC();
				}

				this.Calculate();
			}
		}

		/// <summary>
		/// Gibt die mittlere Jahresniederschlagshoehe an. 
		/// </summary>
		public double MittlereJahresniederschlagshoehe
		{
			get
			{
				return mittlereJahresniederschlagshoehe;
			}

			set
			{
				mittlereJahresniederschlagshoehe = value;
				this.row.MittlereHNA = value;
				this.Calculate();
			}
		}
		/// <summary>
		/// Gibt an, wie der Niedrigwasserabfluss zu ermitteln ist. Optionen sind User-Defined bzw. Dränagentlastung.
		/// </summary>
		[TypeConverter(typeof(TypNiedrigwasserabflussConverter))]
		public TypNiedrigwasserabflussKind TypNiedrigwasserabfluss
		{
			get
			{
				return typNiedrigwasserabfluss;
			}

			set
			{
				typNiedrigwasserabfluss = value;
				this.row.TypNiedrigwasserabfluss = (int)value;
				this.Toggle();
				// Unlike the precipitation mode, any change of the low-flow type reruns
				// CalculatePTC, whatever the new value.
				CalculatePTC();
				this.Calculate();
			}
		}
		/// <summary>
		/// Niedrigwasserabfluss, der zur Verdünnung des Abwassers am Kläranlagenablauf zur Verfügung steht.
		/// </summary>
		[Browsable(false)]
		public double Niedrigwasserabfluss
		{
			get
			{
				return niedrigwasserabfluss;
			}

			set
			{
				niedrigwasserabfluss = value;
				this.row.Niedrigwasserabfluss = value;
				// Browsable(false) hides this from the grid, but setting it from code still
				// triggers a full recalculation.
				this.Calculate();
			}
		}

		public double MinimalerEinflusswertStarkverschmutzer
		{
			get
			{
				return minimalerEinflusswertStarkverschmutzer;
			}

			set
			{
				minimalerEinflusswertStarkverschmutzer = value;
				this.row.MinEinflusswertStarkverschmutz = value;
				this.Calculate();
			}
		}

		[TypeConverter(typeof(TypEinflusswertJahresniederschlagshoeheConverter))]
		public TypEinflusswertJahresniederschlagshoeheKind TypEinflusswertJahresniederschlagshoehe
		{
			get
			{
				return typEinflusswertJahresniederschlagshoehe;
			}

			set
			{
				typEinflusswertJahresniederschlagshoehe = value;
				this.row.TypEinflusswertHNA = (int)value;
				this.Toggle();
				this.Calculate();
			}
		}
		public double EinflusswertJahresniederschlagshoehe
		{
			get
			{
				return einflusswertJahresniederschlagshoehe;
			}

			set
			{
				// Clamps the value into the range -0.25 to 0.25, e.g. 0.4 becomes 0.25 and -1
				// becomes -0.25; the clamped value is what reaches both the field and the row.
				if (value < -0.25)
				{
					value = -0.25;
				}

				if (value > 0.25)
				{
					value = 0.25;
				}

				einflusswertJahresniederschlagshoehe = value;
				this.row.EinflusswertHNA = value;
				this.Calculate();
			}
		}

		public double FaktorEinflusswertKanalablagerungen
		{
			get
			{
				return faktorEinflusswertKanalablagerungen;
			}

			set
			{
				faktorEinflusswertKanalablagerungen = value;
				this.row.FaktorEinflusswertKanalablager = value;
				this.Calculate();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool EntlastungsrateGE25LE75
		{
			get
			{
				return entlastungsrateGE25LE75;
			}

			set
			{
				entlastungsrateGE25LE75 = value;
				this.row.EntlastungsrateGE25LE75 = value;
				this.Calculate();
			}
		}

		public double MaximaleRegenabflussspende
		{
			get
			{
				return maximaleRegenabflussspende;
			}

			set
			{
				maximaleRegenabflussspende = value;
				this.row.MaximaleRegenabflussspende = value;
				this.Calculate();
			}
		}

		public double FaktorEntlastungsrate
		{
			get
			{
				return faktorEntlastungsrate;
			}

			set
			{
				faktorEntlastungsrate = value;
				this.row.FaktorEntlastungsrate = value;
				this.Calculate();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		[Browsable(false)]
		public bool GewaehltesVolumenAusVorhandenemUebernehmen
		{
			get
			{
				return gewaehltesVolumenAusVorhandenemUebernehmen;
			}

			set
			{
				gewaehltesVolumenAusVorhandenemUebernehmen = value;
				// The only setter here that neither recalculates nor marks the project modified.
				row.GewaehltesVolAusVorhandenem = value;
			}
		}
		/// <summary>
		/// Methode zur Aktualisierung der Infoklasse.
		/// </summary>
		public override void GetData()
		{
			// If no row is returned, every field keeps its previous value.
			row = Evdania.Kosim.Data.Inventory.A128Parameter.Get(ref KosimProject.inventoryManager);
			if (row != null)
			{
				// Casting an int to an enum does not validate it, so an undefined stored value
				// passes through unchanged.
				this.mittlereJahresniederschlagshoeheAusZeitreihe = (TypMittlereJahresniederschlagshoeheKind)this.row.MittlereHNAAusZeitreihe;
				// Only the precipitation is rounded to two decimals, e.g. 812.3456 becomes 812.35;
				// the row keeps the unrounded value.
				this.mittlereJahresniederschlagshoehe = Math.Round(this.row.MittlereHNA, 2);
				this.typNiedrigwasserabfluss = (TypNiedrigwasserabflussKind)this.row.TypNiedrigwasserabfluss;
				this.niedrigwasserabfluss = this.row.Niedrigwasserabfluss;
				this.standardbemessungA128 = this.row.StandardbemessungA128;
				this.minimalerEinflusswertStarkverschmutzer = this.row.MinEinflusswertStarkverschmutz;
				this.typEinflusswertJahresniederschlagshoehe = (TypEinflusswertJahresniederschlagshoeheKind)row.TypEinflusswertHNA;
				this.einflusswertJahresniederschlagshoehe = this.row.EinflusswertHNA;
				this.faktorEinflusswertKanalablagerungen = this.row.FaktorEinflusswertKanalablager;
				this.maximaleRegenabflussspende = this.row.MaximaleRegenabflussspende;
				this.entlastungsrateGE25LE75 = this.row.EntlastungsrateGE25LE75;
				this.faktorEntlastungsrate = this.row.FaktorEntlastungsrate;
				this.gewaehltesVolumenAusVorhandenemUebernehmen = this.row.GewaehltesVolAusVorhandenem;
			}
		}

		private void CalculatePTC()
		{
			// A128 is rerun only in the Bemessung and NachweisFiktivesZentralbecken modes; in any
			// other mode the method only rereads the precipitation.
			if (KosimProject.modus == ModusKind.Bemessung)
			{
				BemessungView bemessungView = MainForm.App.GetCurrentBemessungView();
				// The view's ViewAktualisierung flag is cleared before its A128 run.
				bemessungView.ViewAktualisierung = false;
				bemessungView.A128();
			}
			else if (KosimProject.modus == ModusKind.NachweisFiktivesZentralbecken)
			{
				FiktivesZentralbeckenView fikzentralbeckenView = MainForm.App.GetCurrentFiktivesZentralbeckenView();
				fikzentralbeckenView.ViewAktualisierung = false;
				fikzentralbeckenView.A128();
			}

			if (row != null)
			{
				// Rereading after the view's A128 run means a value that run stored in MittlereHNA
				// reaches the field, rounded as in GetData.
				this.mittlereJahresniederschlagshoehe = Math.Round(this.row.MittlereHNA, 2);
			}
		}

		/// <summary>
		/// Berechnet die Bemessung aller Mischwasserbauwerke und Kläranlagen neu.
		/// </summary>
		protected void Calculate()
		{
			// The loop variable named row hides the field row inside this loop and the one below.
			foreach (KosimInventory.MischwasserbauwerkRow row in KosimProject.inventoryManager.dsKosimInventory.Mischwasserbauwerk)
			{
				// Structures use their A128 row of kind Bemessung; a structure without such a row
				// is skipped.
				KosimInventory.A128Row a128Row = Evdania.Kosim.Data.Inventory.A128.Get(ref KosimProject.inventoryManager, row.id, TypA128Kind.Bemessung);
				if (a128Row != null)
				{
					MischwasserbauwerktypKind mwbTyp = (MischwasserbauwerktypKind)row.mischwasserbauwerktyp;
					// Each structure is calculated with its own structure type, cast from the
					// stored int.
					new Evdania.Kosim.Misc.Bemessung.A128().Calculate(ref KosimProject.inventoryManager, ref a128Row, mwbTyp);
				}
			}

			// The overall check runs only when at least one structure exists.
			if (KosimProject.inventoryManager.dsKosimInventory.Mischwasserbauwerk.Rows.Count > 0)
			{
				Evdania.Kosim.Data.Inventory.Check.CheckAllBemessung(ref KosimProject.inventoryManager, CheckKind.Bemessung);
			}

			foreach (KosimInventory.KlaeranlageRow row in KosimProject.inventoryManager.dsKosimInventory.Klaeranlage)
			{
				// Treatment plants use their FiktivesZentralbecken row and are always calculated
				// as type KLAERANL.
				KosimInventory.A128Row a128Row = Evdania.Kosim.Data.Inventory.A128.Get(ref KosimProject.inventoryManager, row.id, TypA128Kind.FiktivesZentralbecken);
				if (a128Row != null)
				{
					new Evdania.Kosim.Misc.Bemessung.A128().Calculate(ref KosimProject.inventoryManager, ref a128Row, MischwasserbauwerktypKind.KLAERANL);
				}
			}

			// The project is marked modified even when no row was recalculated.
			SetKosimProjectModified();
		}

		/// <summary>
		/// Methode zum Speichern der Daten aus der Infoklasse in die Inventory.
		/// </summary>
		public override void SetData()
		{
		}
	}
}
