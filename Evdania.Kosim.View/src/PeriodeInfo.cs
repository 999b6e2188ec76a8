/*
 * Presents one inventory Periode row, looked up by id, in the property grid and keeps the row in
 * step with edits. The constructor registers the category and property commands, loads the row's
 * fields into local state, and then runs Toggle. Toggle shows or hides parameter groups and sets
 * read-only flags from the calculation type and the all-weekdays-equal flag. The scalar setters
 * write straight into the row and mark the project modified, while curve references are held as
 * names and turned into row IDs through PGanglinie.GetID. The seven weekday descriptions reach the
 * row only when SetData runs, which converts each weekday's curve name to an ID and copies its
 * relative factor.
 */
using System.ComponentModel;



using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Objekt für Periode wird für die Visualisierung mit der PropertyGridLibrary verwendet.
	/// </summary>
	[TypeConverter(typeof(PeriodeSort))]

	public class PeriodeInfo : BaseInfo
	{
		/// <summary>
		/// Tree node whose text follows Bezeichnung through its setter.
		/// </summary>
		private System.Windows.Forms.TreeNode myNode;
		/// <summary>
		/// Row fetched in GetData. It stays null when no Periode matches the id, and GetData and
		/// SetData both return early in that case.
		/// </summary>
		protected KosimInventory.PeriodeRow row;
				
		private string bezeichnung;
		private string beschreibung;
		private TypPeriodeKind periodentyp;
		/// <summary>
		/// Drives most of Toggle: it decides which parameter group is visible, whether the
		/// AlleWochentageGleich switch is offered and whether the curve fields are read-only.
		/// </summary>
		private TypBerechnungPeriodeKind berechnungstyp;		
		private int typPeriodeVorbelegt;
		private TypBerechnungsverfahrenPeriodeKind berechnungsverfahren;
		private double xWertTag;
		private double lagTag;
		private double berechnungsparameter3Tag;
		private double berechnungsparameter4Woche;
		private double berechnungsparameter5Woche;
		private double berechnungsparameter6Woche;
		private double berechnungsparameter7Jahr;
		private double berechnungsparameter8Jahr;
		private double berechnungsparameter9Jahr;
		private bool alleWochentageGleich;
		/// <summary>
		/// Holds the name of the shared daily curve, not its ID. The Tagesgang setter maps the name
		/// to row.IDTagesgangGleich.
		/// </summary>
		private string tagesgangGleich;
		/// <summary>
		/// Holds the name of the yearly curve. The Jahresgang setter maps it to row.IDJahresgang,
		/// and GetData maps the ID back to a name.
		/// </summary>
		private string jahresgang;
		/// <summary>
		/// Each weekday holds a curve name plus a relative factor. GetData fills them in place, and
		/// only SetData copies them back to the row; the weekday setters do not.
		/// </summary>
		TagesganglinieDescription montag = new TagesganglinieDescription();
		TagesganglinieDescription dienstag = new TagesganglinieDescription();
		TagesganglinieDescription mittwoch = new TagesganglinieDescription();
		TagesganglinieDescription donnerstag = new TagesganglinieDescription();
		TagesganglinieDescription freitag = new TagesganglinieDescription();
		TagesganglinieDescription samstag = new TagesganglinieDescription();
		TagesganglinieDescription sonntag = new TagesganglinieDescription();

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="id">Periode ID</param>
		/// <param name="tn">TreeNode</param>
		public PeriodeInfo(int id, System.Windows.Forms.TreeNode tn)
		{
			// Enables the shared grid before this object's commands are built.
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			this.id = id;
			myNode = tn;
			// Init must run before Toggle because Toggle looks up every command by name. GetData
			// must also run first so that Toggle sees the loaded alleWochentageGleich and
			// berechnungstyp instead of their defaults.
			Init();
			GetData();
			Toggle();
		}

		/// <summary>
		/// Initialisierung des Kategoriebaumes im PropertyGrid.
		/// </summary>
		private void Init()
		{
			// Toggle looks up each of these names, so each string must match a property name of
			// this class and the name used in Toggle.
			this.CategoryCommands.Add(new CategoryCommand("3. Ganglinien", false));			
			this.CategoryCommands.Add(new CategoryCommand("2. Berechnungsparameter", false));						
			this.PropertyCommands.Add(new PropertyCommand("Beschreibung", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Bezeichnung", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Periodentyp", true, false));						
			this.PropertyCommands.Add(new PropertyCommand("TypPeriodeVorbelegt", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsverfahren", true, false));
			this.PropertyCommands.Add(new PropertyCommand("XWertTag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("LagTag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsparameter3Tag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsparameter4Woche", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsparameter5Woche", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsparameter6Woche", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsparameter7Jahr", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsparameter8Jahr", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Berechnungsparameter9Jahr", true, false));
			this.PropertyCommands.Add(new PropertyCommand("AlleWochentageGleich", true, false));			
			this.PropertyCommands.Add(new PropertyCommand("Jahresgang", true, false));			
			this.PropertyCommands.Add(new PropertyCommand("Tagesgang", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Montag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Dienstag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Mittwoch", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Donnerstag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Freitag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Samstag", true, false));
			this.PropertyCommands.Add(new PropertyCommand("Sonntag", true, false));							
		}

		/// <summary>
		/// Ein- und Ausblenden der Eigenschaften.
		/// </summary>
		public override void Toggle()
		{
			// Every flag is derived from the current fields, so Toggle must run again after
			// alleWochentageGleich or berechnungstyp changes for the grid to match.
			bool isEnableWeekDays;
			isEnableWeekDays = !alleWochentageGleich;						
			bool isEnableParams;
			// Example: with BerechneteGanglinen, the ten calculation properties are shown, the
			// AlleWochentageGleich switch is hidden and nothing is read-only. With
			// BerechnungOhneTagesgang, the switch is shown and the parameters are hidden. With
			// VorbelegteGanglinen, both groups are hidden and the name, curve and switch fields
			// become read-only.
			isEnableParams = berechnungstyp == TypBerechnungPeriodeKind.BerechneteGanglinen;			
			bool isEnableJahresgang;
			isEnableJahresgang = berechnungstyp == TypBerechnungPeriodeKind.BerechnungOhneTagesgang;			
			bool isVorbelegt;			
			isVorbelegt = berechnungstyp == TypBerechnungPeriodeKind.VorbelegteGanglinen;

			// The shared daily curve and the individual weekdays exclude each other: true shows
			// only Tagesgang, and false shows the seven weekdays. This depends on
			// alleWochentageGleich alone, not on the calculation type.
			PropertyCommands["Tagesgang"].Visible = alleWochentageGleich;				
			PropertyCommands["Montag"].Visible = isEnableWeekDays;
			PropertyCommands["Dienstag"].Visible = isEnableWeekDays;
			PropertyCommands["Mittwoch"].Visible = isEnableWeekDays;
			PropertyCommands["Donnerstag"].Visible = isEnableWeekDays;
			PropertyCommands["Freitag"].Visible = isEnableWeekDays;
			PropertyCommands["Samstag"].Visible = isEnableWeekDays;
			PropertyCommands["Sonntag"].Visible = isEnableWeekDays;

			// The switch is offered only for BerechnungOhneTagesgang. Under the other types it is
			// hidden, but the weekday visibility above still follows its stored value.
			PropertyCommands["AlleWochentageGleich"].Visible = isEnableJahresgang;

			PropertyCommands["Berechnungsverfahren"].Visible = isEnableParams;
			PropertyCommands["XWertTag"].Visible = isEnableParams;
			PropertyCommands["LagTag"].Visible = isEnableParams;
			PropertyCommands["Berechnungsparameter3Tag"].Visible = isEnableParams;
			PropertyCommands["Berechnungsparameter4Woche"].Visible = isEnableParams;
			PropertyCommands["Berechnungsparameter5Woche"].Visible = isEnableParams;
			PropertyCommands["Berechnungsparameter6Woche"].Visible = isEnableParams;
			PropertyCommands["Berechnungsparameter7Jahr"].Visible = isEnableParams;
			PropertyCommands["Berechnungsparameter8Jahr"].Visible = isEnableParams;
			PropertyCommands["Berechnungsparameter9Jahr"].Visible = isEnableParams;

			// Berechnungsverfahren and the nine numeric parameters are not made read-only here.
			// Under VorbelegteGanglinen they are hidden anyway, because isEnableParams is false
			// for that type.
			PropertyCommands["Bezeichnung"].ReadOnly = isVorbelegt;
			PropertyCommands["Beschreibung"].ReadOnly = isVorbelegt;
			PropertyCommands["Periodentyp"].ReadOnly = isVorbelegt;
			PropertyCommands["Tagesgang"].ReadOnly = isVorbelegt;
			PropertyCommands["Montag"].ReadOnly = isVorbelegt;
			PropertyCommands["Dienstag"].ReadOnly = isVorbelegt;
			PropertyCommands["Mittwoch"].ReadOnly = isVorbelegt;
			PropertyCommands["Donnerstag"].ReadOnly = isVorbelegt;
			PropertyCommands["Freitag"].ReadOnly = isVorbelegt;
			PropertyCommands["Samstag"].ReadOnly = isVorbelegt;
			PropertyCommands["Sonntag"].ReadOnly = isVorbelegt;
			PropertyCommands["Jahresgang"].ReadOnly = isVorbelegt;
			PropertyCommands["AlleWochentageGleich"].ReadOnly = isVorbelegt;
			// Redraws the grid so the new visibility and read-only flags take effect at once.
			MainForm.App.GetCurrentPropertyGrid().Refresh();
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
				// The grid manager checks the new state, and then the tree node label is updated
				// to the new name.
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
		///  Periodentyp
		/// </summary>
		[Browsable(false)]
		[TypeConverter(typeof(TypPeriodeConverter))]
		public TypPeriodeKind Periodentyp
		{
			get { return periodentyp; }
			set
			{
				periodentyp = value;
				// Stored in the row as its integer enum value, which GetData casts back.
				row.periodentyp = (int)value;
			}
		}

		/// <summary>
		/// Berechnungsart
		/// </summary>
		[Browsable(false)]
		public TypBerechnungPeriodeKind Berechnungstyp
		{
			get { return berechnungstyp; }
			// Only the field changes. The row is not updated and Toggle is not called, so the grid
			// layout shows the new type only after the next Toggle.
			set { berechnungstyp = value; }
		}

		/// <summary>
		/// Methode zur Berechnung der Periode.
		/// </summary>
		public TypBerechnungsverfahrenPeriodeKind Berechnungsverfahren
		{
			get { return berechnungsverfahren; }
			set 
			{ 
				berechnungsverfahren = value;
				// Stored in the row as its integer value, and GetData casts it back to the enum.
				row.Berechnungsverfahren = (int)value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// x-Wert am Tag
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double XWertTag
		{
			get { return xWertTag; }
			set 
			{ 
				xWertTag = value;
				// Each numeric parameter setter follows the same pattern: set the local field, set
				// the matching row column, then mark the project modified. Text typed in the grid
				// is converted through DoublePositiveConverter.
				row.XWertTag = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Lag-Zeit am Tag
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double LagTag
		{
			get { return lagTag; }
			set 
			{ 
				lagTag = value;
				row.LagTag = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Berechnungsparameter 3.Tag
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Berechnungsparameter3Tag
		{
			get { return berechnungsparameter3Tag; }
			set 
			{ 
				berechnungsparameter3Tag = value;
				// Same write-through pattern as XWertTag, for the third parameter.
				row.Berechnungsparameter3Tag = value;			
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Berechnungsparameter 4.Woche
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Berechnungsparameter4Woche
		{
			get { return berechnungsparameter4Woche; }
			set 
			{ 
				berechnungsparameter4Woche = value;
				row.Berechnungsparameter4Woche = value;			
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Berechnungsparameter 5.Woche
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Berechnungsparameter5Woche
		{
			get { return berechnungsparameter5Woche; }
			set 
			{ 
				berechnungsparameter5Woche = value;
				row.Berechnungsparameter5Woche = value;			
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Berechnungsparameter 6.Woche
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Berechnungsparameter6Woche
		{
			get { return berechnungsparameter6Woche; }
			set 
			{ 
				berechnungsparameter6Woche = value;
				// Same write-through pattern, for the sixth parameter.
				row.Berechnungsparameter6Woche = value;			
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Berechnungsparameter 7.Jahr
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Berechnungsparameter7Jahr
		{
			get { return berechnungsparameter7Jahr; }
			set 
			{ 
				berechnungsparameter7Jahr = value;
				row.Berechnungsparameter7Jahr = value;			
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Berechnungsparameter 8.Jahr
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Berechnungsparameter8Jahr
		{
			get { return berechnungsparameter8Jahr; }
			set 
			{ 
				berechnungsparameter8Jahr = value;
				row.Berechnungsparameter8Jahr = value;			
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Berechnungsparameter 9.Jahr
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double Berechnungsparameter9Jahr
		{
			get { return berechnungsparameter9Jahr; }
			set 
			{ 
				berechnungsparameter9Jahr = value;
				// Same write-through pattern, for the last of the nine numeric parameters.
				row.Berechnungsparameter9Jahr = value;			
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Alle Wochentage sind gleich
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool AlleWochentageGleich
		{
			get { return alleWochentageGleich; }
			set 
			{ 
				alleWochentageGleich = value; 
				row.AlleWochentageGleich = value;
				// Toggle runs before the project is marked modified, so the grid swaps the single
				// Tagesgang entry for the seven weekday entries, or back, as soon as the value
				// changes.
				Toggle();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Tagesganglinie für Montag
		/// </summary>
		public TagesganglinieDescription Montag
		{
			get { return montag; }
			set 
			{ 
				// Only the local description is replaced. The row receives this weekday's curve ID
				// and factor only when SetData runs.
				montag = value;
				// Redraws the grid so the replaced description is shown.
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Tagesganglinie für Dienstag
		/// </summary>
		public TagesganglinieDescription Dienstag
		{
			get { return dienstag; }
			set 
			{ 
				// Same pattern as Montag: the row gets this value only in SetData.
				dienstag = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Tagesganglinie für Mittwoch
		/// </summary>
		public TagesganglinieDescription Mittwoch
		{
			get { return mittwoch; }
			set 
			{ 
				mittwoch = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Tagesganglinie für Donnerstag
		/// </summary>
		public TagesganglinieDescription Donnerstag
		{
			get { return donnerstag; }
			set 
			{ 
				donnerstag = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetKosimProjectModified();
			}
		}
                		            				
		/// <summary>
		/// Tagesganglinie für Freitag
		/// </summary>
		public TagesganglinieDescription Freitag
		{
			get { return freitag; }
			set 
			{ 
				freitag = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Tagesganglinie für Samstag
		/// </summary>
		public TagesganglinieDescription Samstag
		{
			get { return samstag; }
			set 
			{ 
				samstag = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetKosimProjectModified();
			}
		}
		
		/// <summary>
		/// Tagesganglinie für Sonntag
		/// </summary>
		public TagesganglinieDescription Sonntag
		{
			get { return sonntag; }
			set 
			{ 
				// Same pattern as Montag: the row gets this value only in SetData.
				sonntag = value;
				MainForm.App.GetCurrentPropertyGrid().Refresh();
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Tagesganglinie ist für alle Wochentage gleich
		/// </summary>
		[Editor(typeof(TagesganglinieSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Tagesgang
		{
			get { return tagesgangGleich; }
			set 
			{
				tagesgangGleich = value;
				// Converts the chosen name to the ID of a Tagesgang curve and stores it in the row
				// at once, unlike the weekday entries, which wait for SetData.
				row.IDTagesgangGleich = PGanglinie.GetID(KosimProject.inventoryManager, value, PGanglinieTypKind.Tagesgang);
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Jahresganglinie
		/// </summary>
		[Editor(typeof(JahresganglinieSelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Jahresgang
		{
			get { return jahresgang; }
			set 
			{
				jahresgang = value;
				// Converts the chosen name to the ID of a Jahresgang curve and stores it in the
				// row at once.
				row.IDJahresgang = PGanglinie.GetID(KosimProject.inventoryManager, value, PGanglinieTypKind.Jahresgang);
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Lesen der Daten aus der KosimInventory.
		/// </summary>
		public override void GetData()
		{
			// When no row matches, every field keeps its default and the constructor's Toggle runs
			// on those defaults.
			row = Periode.Get(ref KosimProject.inventoryManager, id);
			if (row == null) return;
			
			// The integer columns are cast directly to their enum types.
			periodentyp = (TypPeriodeKind)row.periodentyp;
			berechnungstyp = (TypBerechnungPeriodeKind)row.berechnungstyp;
			bezeichnung = row.Bezeichnung;
			beschreibung = row.Beschreibung;
			typPeriodeVorbelegt = 1;
			// Reading also writes 1 into the row's TypPeriodeVorbelegt column, so loading changes
			// the row.
			row.TypPeriodeVorbelegt = 1;
			berechnungsverfahren = (TypBerechnungsverfahrenPeriodeKind)row.Berechnungsverfahren;
			xWertTag = row.XWertTag;
			lagTag = row.LagTag;
			berechnungsparameter3Tag = row.Berechnungsparameter3Tag;
			berechnungsparameter4Woche = row.Berechnungsparameter4Woche;
			berechnungsparameter5Woche = row.Berechnungsparameter5Woche;
			berechnungsparameter6Woche = row.Berechnungsparameter6Woche;
			berechnungsparameter7Jahr = row.Berechnungsparameter7Jahr;
			berechnungsparameter8Jahr = row.Berechnungsparameter8Jahr;
			berechnungsparameter9Jahr = row.Berechnungsparameter9Jahr;
			alleWochentageGleich = row.AlleWochentageGleich;
			
			// Curve IDs are turned into names through GetBezeichnung with the expected curve type.
			// This is the reverse of the GetID calls in the setters and in SetData.
			tagesgangGleich = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangGleich, PGanglinieTypKind.Tagesgang);
			
			// Fills the existing weekday objects in place rather than replacing them, so no
			// weekday setter runs and the project is not marked modified while loading.
			montag.Tagesgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangMontag, PGanglinieTypKind.Tagesgang);
			montag.Relativfaktor = row.RelativfaktorMontag;

			dienstag.Tagesgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangDienstag, PGanglinieTypKind.Tagesgang);
			dienstag.Relativfaktor = row.RelativfaktorDienstag;

			mittwoch.Tagesgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangMittwoch, PGanglinieTypKind.Tagesgang);
			mittwoch.Relativfaktor = row.RelativfaktorMittwoch;

			donnerstag.Tagesgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangDonnerstag, PGanglinieTypKind.Tagesgang);
			donnerstag.Relativfaktor = row.RelativfaktorDonnerstag;

			freitag.Tagesgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangFreitag, PGanglinieTypKind.Tagesgang);
			freitag.Relativfaktor = row.RelativfaktorFreitag;

			samstag.Tagesgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangSamstag, PGanglinieTypKind.Tagesgang);
			samstag.Relativfaktor = row.RelativfaktorSamstag;

			sonntag.Tagesgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDTagesgangSonntag, PGanglinieTypKind.Tagesgang);
			sonntag.Relativfaktor = row.RelativfaktorSonntag;

			// Loaded last; the yearly curve name comes from its own ID column with type
			// Jahresgang.
			jahresgang = PGanglinie.GetBezeichnung(ref KosimProject.inventoryManager, row.IDJahresgang, PGanglinieTypKind.Jahresgang);			
		}

		/// <summary>
		/// Schreiben der Daten in die KosimInventory.
		/// </summary>
		public override void SetData()
		{
			// Without a row, nothing is written.
			if (row == null) return;

			// Each weekday's curve name is mapped back to an ID through GetID with type Tagesgang,
			// and its factor is copied unchanged. Edits made through the weekday properties reach
			// the row only here.
			row.IDTagesgangMontag = PGanglinie.GetID(KosimProject.inventoryManager, montag.Tagesgang, PGanglinieTypKind.Tagesgang);
			row.RelativfaktorMontag = montag.Relativfaktor;
	
			row.IDTagesgangDienstag = PGanglinie.GetID(KosimProject.inventoryManager, dienstag.Tagesgang, PGanglinieTypKind.Tagesgang);
			row.RelativfaktorDienstag = dienstag.Relativfaktor;
	
			row.IDTagesgangMittwoch = PGanglinie.GetID(KosimProject.inventoryManager, mittwoch.Tagesgang, PGanglinieTypKind.Tagesgang);
			row.RelativfaktorMittwoch = mittwoch.Relativfaktor;
	
			row.IDTagesgangDonnerstag = PGanglinie.GetID(KosimProject.inventoryManager, donnerstag.Tagesgang, PGanglinieTypKind.Tagesgang);
			row.RelativfaktorDonnerstag = donnerstag.Relativfaktor;
	
			row.IDTagesgangFreitag = PGanglinie.GetID(KosimProject.inventoryManager, freitag.Tagesgang, PGanglinieTypKind.Tagesgang);
			row.RelativfaktorFreitag = freitag.Relativfaktor;
	
			row.IDTagesgangSamstag = PGanglinie.GetID(KosimProject.inventoryManager, samstag.Tagesgang, PGanglinieTypKind.Tagesgang);
			row.RelativfaktorSamstag = samstag.Relativfaktor;
	
			row.IDTagesgangSonntag = PGanglinie.GetID(KosimProject.inventoryManager, sonntag.Tagesgang, PGanglinieTypKind.Tagesgang);
			row.RelativfaktorSonntag = sonntag.Relativfaktor;								
		}
	}
}
