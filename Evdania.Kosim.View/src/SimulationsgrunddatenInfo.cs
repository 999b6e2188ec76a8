/*
 * Presents the project's single Simulationsgrunddaten row as an editable object for the main
 * form's property grid. The constructor registers a PropertyCommand for each property that can be
 * switched. GetData then copies the row into private fields, and Toggle shows or hides dependent
 * properties based on those fields. Each property setter writes the new value straight into the
 * row and marks the project modified, so SetData has nothing left to write back. Setters whose
 * value controls visibility call Toggle again. Changing the time step or its unit recomputes the
 * simulation end, and switching statistical backwater calculation redraws the affected nodes and
 * links in the current diagram view.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Tools;
using Evdania.Kosim.View.Properties;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
	[TypeConverter(typeof(SimulationsgrunddatenSort))]
	public class SimulationsgrunddatenInfo : BaseInfo
	{
		/// <summary>
		/// Row that the setters write into directly. GetData fetches it through
		/// Simulationsgrunddaten.Get, and when no row is found the fields below keep their default
		/// values.
		/// </summary>
		protected KosimInventory.SimulationsgrunddatenRow row;

		#region deklarieren/instanziieren

		/// <summary>
		/// Snow-melt and wind settings. GetData loads them with 0 in place of null database values
		/// for height, temperature limit and wind speed.
		/// </summary>
		private bool _Schneeschmelze;
		private double _TemperaturgrenzeSchnee;
		private int _Hoehe;
		private int _Windgeschwindigkeit;
		private bool _JahresgangWindVerwenden;
		/// <summary>
		/// Holds the display name of the annual wind curve, while the row stores its ID; PGanglinie
		/// translates between the two in both directions.
		/// </summary>
		private string _JahresgangWind;

		/// <summary>
		/// Time step length. CalculateSimEnde reads its unit from typDeltaT: minutes for
		/// DeltaTKind.m and seconds for every other kind.
		/// </summary>
		private int deltaT;
		private DeltaTKind typDeltaT;
		private int maxTageHochfahrenKA;
		private double prozentEinstauwasserstand;
		private TypAusgabeEinstauKind typAusgabeEinstau;
		private DateTime simulationsbeginn;
		private DateTime simulationsende;
		private string regenstation;
		private UeberregnungKind typUeberregnung;
		private RetentionsberechnungKind retentionsberechnung;
		private bool verdunstungBeiEreignis;
		private bool ganglinienausgabe;
		private DateTime ganglinienbeginn;
		private DateTime ganglinienende;
		private bool statRueckstauInHaltung;
		private double mindestDNBeiRueckstau;
		private bool statVolumenVerringerungQt24;
		private double regenintensitaet;
		private double bemessungsgroesseKlaeranlage;

		public SimulationsgrunddatenInfo()
		{
			// Enables the current property grid before any data is loaded for it.
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			// Order matters here: Init registers the commands that Toggle looks up by name, and
			// GetData fills the fields that Toggle reads, so Toggle must run last.
			Init();
			GetData();
			Toggle();
		}
		#endregion

		private void Init()
		{
			// Each string repeats the name of a public property below, and Toggle indexes
			// PropertyCommands by these same strings. A renamed property therefore needs the
			// matching entry changed here too.
			PropertyCommands.AddRange(new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand[]{
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("StatVolumenVerringerungQt24", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("MindestDNBeiRueckstau", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Ganglinienbeginn", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Ganglinienende", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("TypDeltaT", true, true), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Retentionsberechnung", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("ProzentEinstauwasserstand", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("TypAusgabeEinstau", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("MaxTageHochfahrenKA", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Schneeschmelze", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("GanglinieTemperatur", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("TemperaturgrenzeSchnee", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Hoehe", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Windgeschwindigkeit", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("JahresgangWindVerwenden", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("JahresgangWind", true, false), 
			new Evdania.Kosim.Misc.CustomControls.HelperClasses.PropertyCommand("Regenstation", true, false)});
		}

		#region Toggle Visibility
		/// <summary>
		/// Sets up various items to be visible or invisible
		/// </summary>
		public override void Toggle()
		{
			// The backwater settings are shown only while statistical backwater calculation in
			// sewer sections is switched on.
			PropertyCommands["StatVolumenVerringerungQt24"].Visible = statRueckstauInHaltung;
			PropertyCommands["MindestDNBeiRueckstau"].Visible = statRueckstauInHaltung;
			// A rain station is offered only for UeberregnungKind.ungleichmaessig and is hidden
			// for every other distribution type.
			PropertyCommands["Regenstation"].Visible = typUeberregnung == UeberregnungKind.ungleichmaessig;
			PropertyCommands["Ganglinienbeginn"].Visible = ganglinienausgabe;
			PropertyCommands["Ganglinienende"].Visible = ganglinienausgabe;

			// The whole snow-melt group depends on _Schneeschmelze. JahresgangWind also needs
			// _JahresgangWindVerwenden, so with snow melt on and annual wind off it stays hidden.
			PropertyCommands["GanglinieTemperatur"].Visible = _Schneeschmelze;
			PropertyCommands["TemperaturgrenzeSchnee"].Visible = _Schneeschmelze;
			PropertyCommands["Hoehe"].Visible = _Schneeschmelze;
			PropertyCommands["Windgeschwindigkeit"].Visible = _Schneeschmelze;
			PropertyCommands["JahresgangWindVerwenden"].Visible = _Schneeschmelze;
			PropertyCommands["JahresgangWind"].Visible = _Schneeschmelze && _JahresgangWindVerwenden;

			// Shown only when Klaeranlage.KAModGesimVorhanden returns true for the current
			// inventory; this is checked again on every Toggle call.
			PropertyCommands["MaxTageHochfahrenKA"].Visible = Klaeranlage.KAModGesimVorhanden(ref KosimProject.inventoryManager);
			// Refreshes the grid so the changed Visible flags take effect at once.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		/// <summary>
		/// Alle Gruppen des PropertyGrid ausklappen!
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void Pg_BindingContextChanged(object sender, EventArgs e)
		{
			// Expands every grid item of the current property grid whenever the binding context
			// changes.
			MainForm.App.GetCurrentPropertyGrid().ExpandAllGridItems();
		}

		/// <summary>
		/// Expands all top-level items of a <see cref="System.Windows.Forms.PropertyGrid"/> control.
		/// </summary>
		/// <param name="propertyGrid">The <see cref="PropertyGrid"/> to be manipulted</param>
		/// <param name="groupName">The name of the group</param>
		private void ExpandGroup(PropertyGrid propertyGrid, string groupName)
		{
			// Starts at the selected item and climbs the Parent links until it reaches the item
			// without a parent, which is the root of the grid's item tree.
			GridItem root = propertyGrid.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			// Expands each direct child of the root, that is the top-level entries; deeper levels
			// keep their current state.
			if (root != null)
				foreach (GridItem g in root.GridItems)
					g.Expanded = true;
		}
		#endregion
		public override string ToString()
		{
			// An empty string, so any text display of this object is blank.
			return "";
		}

		#region Properties
		[TypeConverter(typeof(BooleanConverter))]
		public bool Schneeschmelze
		{
			get { return _Schneeschmelze; }
			set
			{
				// Field and row are updated together, then Toggle shows or hides the snow-melt
				// group to match.
				_Schneeschmelze = value;
				row.Schneeschmelze = value;
				SetKosimProjectModified();
				Toggle();
			}
		}

		[TypeConverter(typeof(DoubleConverter))]
		public double TemperaturgrenzeSchnee
		{
			get { return _TemperaturgrenzeSchnee; }
			set
			{
				_TemperaturgrenzeSchnee = value;
				row.TemperaturgrenzeSchnee = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(Int32Converter))]
		public int Hoehe
		{
			get { return _Hoehe; }
			set
			{
				// Height is kept as a whole number both in the field and in the row.
				_Hoehe = value;
				row.Hoehe = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(Int32Converter))]
		public int Windgeschwindigkeit
		{
			get { return _Windgeschwindigkeit; }
			set
			{
				_Windgeschwindigkeit = value;
				row.WindGeschwindigkeit = value;
				SetKosimProjectModified();
			}
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool JahresgangWindVerwenden
		{
			get { return _JahresgangWindVerwenden; }
			set
			{
				// Toggle runs afterwards because JahresgangWind is visible only when this flag and
				// Schneeschmelze are both set.
				_JahresgangWindVerwenden = value;
				row.JahresgangwindVerwenden = value;
				SetKosimProjectModified();
				Toggle();
			}
		}

		[Editor(typeof(JahresganglinieSelectEditor), typeof(UITypeEditor))]
		public string JahresgangWind
		{
			get { return _JahresgangWind; }
			set
			{
				_JahresgangWind = value;
				// The field keeps the name, but the row gets the Jahresgang curve ID looked up by
				// that name. GetData maps the ID back with PGanglinie.GetBezeichnung.
				row.IDJahresgangWind = PGanglinie.GetID(KosimProject.inventoryManager, value, PGanglinieTypKind.Jahresgang);
				SetKosimProjectModified();
				Toggle();
			}
		}

		[Editor(typeof(TemperaturDateiSelector), typeof(UITypeEditor))]
		[TypeConverter(typeof(TemperaturGanglinienConverter))]
		public TemperaturGanglinieInfo GanglinieTemperatur
		{
			// Builds a new TemperaturGanglinieInfo from the row on every read; no field of this
			// class holds it.
			get { return new TemperaturGanglinieInfo(row); }
			set
			{
				// Only Datei and Ort are copied into the row.
				row.TemperaturDatei = value.Datei;
				row.TemperaturOrt = value.Ort;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Zeitschritt delta-t
		/// </summary>
		[TypeConverter(typeof(Int32PositiveConverter))]
		public int DeltaT
		{
			get { return deltaT; }
			set
			{
				deltaT = value;
				row.DeltaT = value;
				// The field is set before CalculateSimEnde runs because that method reads deltaT.
				// With minutes and a new DeltaT of 10, the stored end moves to 23:50 of the same
				// day.
				simulationsende = CalculateSimEnde(simulationsende);
				row.Simulationsende = simulationsende;
				SetKosimProjectModified();
				// Asks the current property grid manager to run its Check once the new value is in
				// the row.
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Typ des Zeitschritts delta-t
		/// </summary>
		[TypeConverter(typeof(TypDeltaTConverter))]
		public DeltaTKind TypDeltaT
		{
			get { return typDeltaT; }
			set
			{
				typDeltaT = value;
				row.TypDeltaT = (int) value;
				// Recomputes the end with the new unit. A deltaT of 30 gives 23:30 when read as
				// minutes but 23:59:30 when read as seconds.
				simulationsende = CalculateSimEnde(simulationsende);
				row.Simulationsende = simulationsende;
				SetKosimProjectModified();
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Maximale Tage zum Hochfahren einer Kläranlage
		/// </summary>
		[TypeConverter(typeof(Int32PositiveConverter))]
		public int MaxTageHochfahrenKA
		{
			get { return maxTageHochfahrenKA; }
			set
			{
				maxTageHochfahrenKA = value;
				row.MaxTageHochfahrenKA = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Prozent Einstaurand =0 : bis [rGesBehAnl], > 0: bis [freier Wasserstand (GOK)] (VStamp1)
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double ProzentEinstauwasserstand
		{
			get { return prozentEinstauwasserstand; }
			set
			{
				prozentEinstauwasserstand = value;
				row.ProzentEinstauwasserstand = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Typ der Einstauhöhenausgabe (0 = nur Einstau; 1 = Einstau seit Trockenwetterabfluss; 2 = Einstauhöhenveränderung ; 3 = gesamter Einstau)
		/// </summary>
		[TypeConverter(typeof(TypAusgabeEinstauConverter))]
		public TypAusgabeEinstauKind TypAusgabeEinstau
		{
			get { return typAusgabeEinstau; }
			set
			{
				typAusgabeEinstau = value;
				row.TypAusgabeEinstau = (int) value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// frühester Simulationsbeginn
		/// </summary>
		[TypeConverter(typeof(DateTimeConverter))]
		[RefreshProperties(RefreshProperties.All)]
		public DateTime Simulationsbeginn
		{
			get { return simulationsbeginn; }
			// Drops the time of day, so any time entered stores midnight of that day.
			// RefreshProperties.All makes the grid re-read every value after the change.
			set
			{
				//nur das Datum als Simulationsbeginn akzeptieren
				simulationsbeginn = new DateTime(value.Year, value.Month, value.Day);
				row.Simulationsbeginn = simulationsbeginn;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// spätest möglichdes Simulationsende
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(DateTimeConverter))]
		public DateTime Simulationsende
		{
			get { return simulationsende; }
			set
			{
				// The time of day entered is ignored, because CalculateSimEnde moves any value to
				// the last time step of its day.
				simulationsende = CalculateSimEnde(value);
				row.Simulationsende = simulationsende;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Simulationsende: Ende des Tages abzüglich eines Zeitschritts
		/// </summary>
		private DateTime CalculateSimEnde(DateTime dtEnde)
		{
			DateTime dt = dtEnde;
			// Starts from one full day, from which one time step is subtracted.
			TimeSpan ts = new TimeSpan(1, 0, 0, 0);
			TimeSpan dtSpan;
			// Minutes for DeltaTKind.m, seconds for every other kind.
			if (typDeltaT == DeltaTKind.m)
				dtSpan = new TimeSpan(0, deltaT, 0);
			else
				dtSpan = new TimeSpan(0, 0, deltaT);
			// Example: minutes with deltaT 5 gives 24:00 minus 0:05, which is 23:55.
			ts -= dtSpan;
			// Truncates to midnight before adding, so the input's time of day never shifts the
			// result.
			dt = new DateTime(dt.Year, dt.Month, dt.Day);
			dt = dt + ts;
			return dt;
		}

		/// <summary>
		/// Regenschreiberstation, an/von der z.B. die Abflußberechnung polygonzuggenau erfolgt /ESF)
		/// </summary>
		[TypeConverter(typeof(TypeConverter))]
		[Editor(typeof(RegenschreiberSelectEditor), typeof(UITypeEditor))]
		public string Regenstation
		{
			get { return regenstation; }
			set
			{
				regenstation = value;
				// Looks up the station ID by its name first, so Flaeche and Einzeleinleiter run
				// SetIDRegenUeberregnungGleichmaessig only after the new ID is in the row.
				row.IDRegen = Regenschreiber.GetID(ref KosimProject.inventoryManager, regenstation);
				Flaeche.SetIDRegenUeberregnungGleichmaessig(ref KosimProject.inventoryManager);Einzeleinleiter.SetIDRegenUeberregnungGleichmaessig(ref KosimProject.inventoryManager);
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Typ der flächendifferenzierten Niederschlagszuweisung (0 = polygonzugscharf; 1 = beliebig verschoben; 2 = Gleichmässig)
		/// </summary>
		[TypeConverter(typeof(TypUeberregnungConverter))]
		public UeberregnungKind TypUeberregnung
		{
			get { return typUeberregnung; }
			set
			{
				typUeberregnung = value;
				row.TypUeberregnung = (int) value;
				// The four element classes run SetIDRegenUeberregnungGleichmaessig once the new
				// type is in the row. Toggle then shows or hides Regenstation to match.
				Gebiet.SetIDRegenUeberregnungGleichmaessig(ref KosimProject.inventoryManager);
				Aussengebiet.SetIDRegenUeberregnungGleichmaessig(ref KosimProject.inventoryManager);
				Flaeche.SetIDRegenUeberregnungGleichmaessig(ref KosimProject.inventoryManager);
				Einzeleinleiter.SetIDRegenUeberregnungGleichmaessig(ref KosimProject.inventoryManager);
				SetKosimProjectModified();
				Toggle();
			}
		}

		/// <summary>
		/// Berechnungsmethode des Rückhalteteils eines im Straßenverlauf zwischengeschalteten, parallel zur Haltung angeordneten, RÜB für Schmutz-und Regenwasserzufluß / CSB
		/// </summary>
		[TypeConverter(typeof(RetentionsberechnungKindConverter))]
		[Browsable(false)]
		public RetentionsberechnungKind Retentionsberechnung
		{
			// Browsable(false) keeps this property out of the grid whatever the command list
			// holds.
			get { return retentionsberechnung; }
			set
			{
				retentionsberechnung = value;
				row.Retentionsberechnung = (int) value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Ausgabe der Ganglinien der Aktiven Elemente
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool Ganglinienausgabe
		{
			get { return ganglinienausgabe; }
			set
			{
				ganglinienausgabe = value;
				row.Ganglinienausgabe = value;
				// Shows or hides Ganglinienbeginn and Ganglinienende to match the new flag.
				Toggle();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// frühester Ausgabebeginn
		/// </summary>
		[TypeConverter(typeof(DateTimeConverter))]
		public DateTime Ganglinienbeginn
		{
			get { return ganglinienbeginn; }
			set
			{
				ganglinienbeginn = value;
				row.Ganglinienbeginn = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// spätestes Ausgabeende
		/// </summary>
		[TypeConverter(typeof(DateTimeConverter))]
		public DateTime Ganglinienende
		{
			get { return ganglinienende; }
			set
			{
				ganglinienende = value;
				row.Ganglinienende = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Statistische Rückstauberechnung in allen Haltungen (0 = nein; 1 = ja)
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool StatRueckstauInHaltung
		{
			get { return statRueckstauInHaltung; }
			set
			{
				statRueckstauInHaltung = value;
				row.StatRueckstauInHaltung = value;
				// Toggle updates the grid first, then UpdateRueckstau redraws the nodes and links
				// in the current diagram.
				Toggle();
				UpdateRueckstau();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Min. DN einer Haltung bei Rückstauberechnung
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double MindestDNBeiRueckstau
		{
			get { return mindestDNBeiRueckstau; }
			set
			{
				mindestDNBeiRueckstau = value;
				row.MindestDNBeiRueckstau = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Verringerung des maßgebenden Abflusses entsprechend Qt24/landwirtschaftl. Misch W. ( 0 = nein; 1 = ja)
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		[Browsable(false)]
		public bool StatVolumenVerringerungQt24
		{
			// Hidden from the grid by Browsable(false), even though Toggle sets the Visible flag
			// of its command.
			get { return statVolumenVerringerungQt24; }
			set
			{
				statVolumenVerringerungQt24 = value;
				row.StatVolumenVerringerungQt24 = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Ganglinien-Regenintensität maßgebend für Speicherkapazitäten von HRW/Zentrale-HRBs
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Regenintensitaet
		{
			get { return regenintensitaet; }
			set
			{
				regenintensitaet = value;
				row.Regenintensitaet = value;
				SetKosimProjectModified();
				// Like DeltaT, this has the property grid manager run Check after the row is
				// updated.
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Bemessungsgröße Kläranlage: durchschnittliches TWW/je E.EZ. der maßgebenden Variante
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double BemessungsgroesseKlaeranlage
		{
			get { return bemessungsgroesseKlaeranlage; }
			set
			{
				bemessungsgroesseKlaeranlage = value;
				row.BemessungsgroesseKlaeranlage = value;
				SetKosimProjectModified();
				// The value is written to the row before Check runs, so Check works on the current
				// state.
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		#endregion

		#region DataHandling

		/// <summary>
		/// Get Data from the referenced Datasets in the Kosim Database
		/// </summary>
		public override void GetData()
		{
			// Fetches the row again on each call and replaces any earlier reference. The fields
			// are overwritten only when a row exists.
			row = Simulationsgrunddaten.Get(ref KosimProject.inventoryManager);
			if (row != null)
			{
				deltaT = row.DeltaT;
				// Both enum values are stored as ints in the row; the setters cast them back with
				// (int).
				typDeltaT = (DeltaTKind) row.TypDeltaT;
				prozentEinstauwasserstand = row.ProzentEinstauwasserstand;
				typAusgabeEinstau = EnumTools.ConvertTo<TypAusgabeEinstauKind>(row.TypAusgabeEinstau);
				simulationsbeginn = row.Simulationsbeginn;
				simulationsende = row.Simulationsende;
				// Maps the stored rain recorder ID to its station name. When no recorder matches,
				// regenstation keeps its previous value, which is null at first.
				var my = Regenschreiber.Get(ref KosimProject.inventoryManager, row.IDRegen);
				if (my != null)
				{
					regenstation = my.Stationsname;
				}

				typUeberregnung = (UeberregnungKind) row.TypUeberregnung;
				verdunstungBeiEreignis = row.VerdunstungBeiEreignis;
				ganglinienausgabe = row.Ganglinienausgabe;
				ganglinienbeginn = row.Ganglinienbeginn;
				ganglinienende = row.Ganglinienende;
				statRueckstauInHaltung = row.StatRueckstauInHaltung;
				mindestDNBeiRueckstau = row.MindestDNBeiRueckstau;
				statVolumenVerringerungQt24 = row.StatVolumenVerringerungQt24;
				regenintensitaet = row.Regenintensitaet;
				bemessungsgroesseKlaeranlage = row.BemessungsgroesseKlaeranlage;
				maxTageHochfahrenKA = row.MaxTageHochfahrenKA;

				_Schneeschmelze = row.Schneeschmelze;

				GanglinieTemperatur.Datei = row.IsTemperaturDateiNull() ? "" : row.TemperaturDatei;
				GanglinieTemperatur.Ort = row.IsTemperaturOrtNull() ? "" : row.TemperaturOrt;

				// Nullable columns are read through their IsXNull checks and fall back to 0.
				_Hoehe = row.IsHoeheNull() ? 0 : row.Hoehe;
				_TemperaturgrenzeSchnee = row.IsTemperaturgrenzeSchneeNull() ? 0d : row.TemperaturgrenzeSchnee;

				_JahresgangWindVerwenden = row.JahresgangwindVerwenden;
				// Reverses the name-to-ID mapping done by the JahresgangWind setter.
				_JahresgangWind = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDJahresgangWind,
				                                            PGanglinieTypKind.Jahresgang);

				_Windgeschwindigkeit = row.IsWindGeschwindigkeitNull() ? 0 : row.WindGeschwindigkeit;
			}
		}


		/// <summary>
		/// Empty because every setter already writes its value into the row.
		/// </summary>
		public override void SetData()
		{

		}

		#endregion DataHandling

		#region Functions

		/// <summary>
		/// begrenzt die Zeitschrittlänge auf 1 bis 60 und rundet Werte über 5 auf Vielfache von 5 ab
		/// </summary>
		/// <param name="wert">Dauer des Zeitschrittes</param>
		/// <returns>Modifizierter Wert DeltaT</returns>
		private int CheckDeltaT(int wert)
		{
			// Values below 1 become 1 and values above 60 become 60. Values from 1 to 5 stay
			// unchanged.
			if (wert < 1)
			{
				wert = 1;
			}
			else if (wert > 60)
			{
				wert = 60;
			}
			else if (wert > 5)
			{
				int rest;
				// DivRem returns the quotient and drops the remainder, so 23 gives 4 and then 20.
				// The value 60 gives 12 and then stays 60.
				wert = Math.DivRem(wert, 5, out rest);
				wert = wert*5;
			}

			return wert;
		}

		/// <summary>
		/// Updates the Views of all displayed calculation results
		/// </summary>
		private void UpdateRueckstau()
		{
			// Layout of the current GoView is suspended while every object in its document is
			// visited, and it is resumed afterwards.
			MainForm.App.GetCurrentGoView().SuspendLayout();
			foreach (GoObject obj in MainForm.App.GetCurrentGoView().Document)
			{
				// Mischwasserbauwerk and Regenrueckhaltebecken nodes call ChangeView, and
				// transport links call TypeProperties; every other object is skipped.
				if (obj is Node.MischwasserbauwerkNode)
					(obj as Node.MischwasserbauwerkNode).ChangeView();
				else if (obj is Node.RegenrueckhaltebeckenNode)
					(obj as Node.RegenrueckhaltebeckenNode).ChangeView();
				else if (obj is Node.TransportLink)
					(obj as Node.TransportLink).TypeProperties();
			}
			MainForm.App.GetCurrentGoView().ResumeLayout();
		}
		#endregion
	}
}
