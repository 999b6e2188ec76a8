namespace Evdania.Kosim.View
{
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using C1.Win.C1TrueDBGrid;
	using Evdania.Kosim.Data.Inventory;
	using Evdania.Kosim.Misc.CustomControls;
	using Evdania.Kosim.Misc.CustomControls.HelperClasses;

	/// <summary>
	/// Info-Klasse zur Speicherung und Bearbeitung des Parametersatzes Abfluss Befestigt.
	/// </summary>
	[TypeConverter(typeof(ParametersatzAbflussBefestigtSort))]
	public class ParametersatzAbflussBefestigtInfo : BaseInfo
	{
		/// <summary>
		/// Tree node showing this set's name; may be null, so every use is guarded.
		/// </summary>
		private TreeNode myNode;
		protected KosimInventory.ParametersatzAbflussBefestigtRow row;

		private ParametertypKind parametersatztyp;
		private TypVorbelegungParametersatzAbflussKind vorbelegungstyp;
		private FlaechentypParamKind flaechentyp;
		private string bezeichnung;
		private string beschreibung;
		private int verdunstung;

		private double psiA;
		private double psiE;
		private double vMuld;
		private double vBen;
		private double startwertBenetzungsspeicher;
		private double startwertMuldenauffuellgrad;
		private double startwertInfiltrationsrate;

		private bool speicherkonstanteKonstant;
		private double charakteristischeRegenspende;
		private double speicherkonstanteNull;
		private double speicherkonstanteMax;
		private double faktorSpeicherkonstante;

		private bool abmindFaktorFDStandard;
		private double abmindFaktorFD;
		private StoffRWElementInfo_Collection colStoffRWElementInfo = new StoffRWElementInfo_Collection();

		/// <summary>
		/// Initialisiert den Info-Container zur Bearbeitung des Parametersatzes und setzt diesen auf die neue Id und das übergebene TreeNode.
		/// </summary>
		/// <param name="id">ID des neuen/anzuzeigenden/zu bearbeitenden Parameters.</param>
		/// <param name="tn">TreeNode des Baumes auf der linken Seite. TreeNode wird nur bei neuen/bei Änderung belegt.</param>
		public ParametersatzAbflussBefestigtInfo(int id, TreeNode tn)
		{
			// The id must be set before GetData, which looks the row up by it.
			this.id = id;
			this.myNode = tn;
			Init();
			this.GetData();
			this.Toggle();
		}

		/// <summary>
		/// Initialisiert den Info-Container zur Bearbeitung des Parametersatzes.
		/// </summary>
		private void Init()
		{
			// The first two names are lower-case and match no property, unlike the others.
			PropertyCommands.AddRange(new PropertyCommand[]
				{
					new PropertyCommand("parametersatztyp", true, false),
					new PropertyCommand("flaechentyp", true, false),
					new PropertyCommand("Bezeichnung", true, false),
					new PropertyCommand("Beschreibung", true, false),

					new PropertyCommand("PsiA", true, false),
					new PropertyCommand("PsiE", true, false),
					new PropertyCommand("AbmindFaktorFDStandard", true, false),
					new PropertyCommand("AbmindFaktorFD", true, false),
					new PropertyCommand("VMuld", true, false),
					new PropertyCommand("VBen", true, false),
					new PropertyCommand("StartwertBenetzungsspeicher", true, false),
					new PropertyCommand("StartwertMuldenauffuellgrad", true, false),
					new PropertyCommand("StartwertInfiltrationsrate", true, false),
					new PropertyCommand("SpeicherkonstanteKonstant", true, false),
					new PropertyCommand("CharakteristischeRegenspende", true, false),
					new PropertyCommand("SpeicherkonstanteNull", true, false),
					new PropertyCommand("SpeicherkonstanteMax", true, false),
					new PropertyCommand("FaktorSpeicherkonstante", true, false),
					new PropertyCommand("StoffRWElement", true, false)
				});
		}

		/// <summary>
		/// Steuerungsmethode zum Ein- oder Ausblenden von Einträgen im PropertyGrid.
		/// </summary>
		public override void Toggle()
		{
			// Standard parameter sets are read-only in the grid, apart from the F_D factor and its
			// switch, which are re-enabled below.
			bool standard = parametersatztyp == ParametertypKind.vorbelegt;

			// The variable-storage-constant inputs are shown only when the storage constant is not
			// fixed.
			PropertyCommands["CharakteristischeRegenspende"].Visible = !speicherkonstanteKonstant;
			PropertyCommands["SpeicherkonstanteMax"].Visible = !speicherkonstanteKonstant;
			PropertyCommands["SpeicherkonstanteNull"].Visible = !speicherkonstanteKonstant;
			PropertyCommands["FaktorSpeicherkonstante"].Visible = !speicherkonstanteKonstant;

			// This overwrites read-only on every entry, so any exception must be set after the
			// loop, as the F_D entries are.
			foreach (PropertyCommand cmd in PropertyCommands)
			{
				cmd.ReadOnly = standard;
			}

			PropertyCommands["StoffRWElement"].Visible = true;
			PropertyCommands["AbmindFaktorFDStandard"].ReadOnly = false;
			PropertyCommands["AbmindFaktorFD"].ReadOnly = false;
			// The custom F_D value is shown only when the program is not choosing it.
			PropertyCommands["AbmindFaktorFD"].Visible = !AbmindFaktorFDStandard;

			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		/// <summary>
		/// ID des Parametersatzes Abfluss Befestigt
		/// </summary>
		[Browsable(false)]
		public int IDRWObjekt
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// Gibt den Parametersatztyp an. 
		/// </summary>
		[Browsable(false)]
		public ParametertypKind Parametersatztyp
		{
			get
			{
				return parametersatztyp;
			}

			set
			{
				parametersatztyp = value;
				row.parametersatztyp = (int)value;
			}
		}

		/// <summary>
		/// Gibt den Flächentyp dieses Parametersatzes an.
		/// </summary>
		[Browsable(false)]
		public FlaechentypParamKind Flaechentyp
		{
			get
			{
				return flaechentyp;
			}

			set
			{
				flaechentyp = value;
				row.flaechentyp = (int)value;
			}
		}

		/// <summary>
		/// Gibt die Bezeichnung des Parametersatzes an.
		/// </summary>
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
				// Rerunning the grid manager's check lets a renamed set be validated right away;
				// the tree label follows afterwards.
				MainForm.App.GetCurrentPropertyGridManager().Check();
				if (myNode != null)
				{
					myNode.Text = bezeichnung;
				}
			}
		}
		/// <summary>
		/// Gibt die Beschreibung des Parametersatzes an.
		/// </summary>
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
				// Text-only change: marks the project modified without the grid manager's check.
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Gibt die Verdunstung des Parametersatzes an.
		/// </summary>
		[Browsable(false)]
		public int Verdunstung
		{
			get
			{
				return verdunstung;
			}

			set
			{
				verdunstung = value;
				row.IDVerdunstung = value;
			}
		}
		
		/// <summary>
		/// Gibt den Abflussbeiwert für den Sommer zu diesem Parametersatz an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double PsiA
		{
			get
			{
				return psiA;
			}

			set
			{
				psiA = value;
				row.PsiA = value;
				// Numeric runoff parameters hand validation to the grid manager's check rather
				// than recalculating.
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		/// <summary>
		/// Gibt den Abflussbeiwert für den Winter zu diesem Parametersatz an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double PsiE
		{
			get
			{
				return psiE;
			}

			set
			{
				psiE = value;
				row.PsiE = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		/// <summary>
		/// Gibt das Speichervolumen für den Regenabfluss anhand des Muldenvolumens an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VMuld
		{
			get
			{
				return vMuld;
			}

			set
			{
				vMuld = value;
				row.VMuld = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Gibt das Speichervolumen für den Regenabfluss anhand des Benetzungsverlusten an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double VBen
		{
			get
			{
				return vBen;
			}

			set
			{
				vBen = value;
				row.VBen = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		/// <summary>
		/// Gibt den Startwert des Benetzungsverluste an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double StartwertBenetzungsspeicher
		{
			get
			{
				return startwertBenetzungsspeicher;
			}

			set
			{
				startwertBenetzungsspeicher = value;
				row.StartwertBenetzungspeicher = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Gibt den Startwert des Muldenauffüllgrades an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double StartwertMuldenauffuellgrad
		{
			get
			{
				return startwertMuldenauffuellgrad;
			}

			set
			{
				startwertMuldenauffuellgrad = value;
				row.StartwertMuldenauffuellgrad = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		/// <summary>
		/// Gibt den Startwert der Infiltrationsrate an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double StartwertInfiltrationsrate
		{
			get
			{
				return startwertInfiltrationsrate;
			}

			set
			{
				startwertInfiltrationsrate = value;
				row.StartwertInfiltrationsrate = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Gibt an, ob die Speicherkonstante konstant sein soll.
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool SpeicherkonstanteKonstant
		{
			get
			{
				return speicherkonstanteKonstant;
			}

			set
			{
				speicherkonstanteKonstant = value;
				row.SpeicherkonstanteKonstant = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				// Toggle runs after the check so the dependent rows show or hide with the new
				// value.
				this.Toggle();
			}
		}
		/// <summary>
		/// Gibt die charakteristische Regenspende an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double CharakteristischeRegenspende
		{
			get
			{
				return charakteristischeRegenspende;
			}

			set
			{
				charakteristischeRegenspende = value;
				row.CharakteristischeRegenspende = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Gibt den kleinsten Wert der Speicherkonstante an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SpeicherkonstanteNull
		{
			get
			{
				return speicherkonstanteNull;
			}

			set
			{
				speicherkonstanteNull = value;
				// The property name says Null but the value goes to the row's minimum column.
				row.SpeicherkonstanteMin = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		/// <summary>
		/// Gibt den größten Wert der Speicherkonstante an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double SpeicherkonstanteMax
		{
			get
			{
				return speicherkonstanteMax;
			}

			set
			{
				speicherkonstanteMax = value;
				row.SpeicherkonstanteMax = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}
		/// <summary>
		/// Gibt den Faktor für die Erhöhung der Speicherkonstante an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		[Browsable(false)]
		public double FaktorSpeicherkonstante
		{
			get
			{
				return faktorSpeicherkonstante;
			}

			set
			{
				faktorSpeicherkonstante = value;
				row.FaktorSpeicherkonstante = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
			}
		}

		/// <summary>
		/// Gibt die Stoffgrößen des Parametersatzes an.
		/// </summary>
		[Editor(typeof(StoffRWElementInfo_CollectionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(StoffRWElementCollectionConverter))]
		public StoffRWElementInfo_Collection StoffRWElement
		{
			get
			{
				return colStoffRWElementInfo;
			}
		}

		/// <summary>
		/// Gibt an, ob der Abminderungsfaktor F_D vom Programm festgelegt werden soll.
		/// </summary>
		[TypeConverter(typeof(BooleanConverter))]
		public bool AbmindFaktorFDStandard
		{
			get
			{
				return abmindFaktorFDStandard;
			}

			set
			{
				this.abmindFaktorFDStandard = value;
				this.row.AbmindFaktorFDStandard = value;
				this.SetKosimProjectModified();
				// Toggle follows so the custom F_D value shows or hides together with the switch.
				this.Toggle();
			}
		}

		/// <summary>
		/// Gibt den benutzerdefinierten Abminderungsfaktor F_D an.
		/// </summary>
		[TypeConverter(typeof(DoublePositiveConverter))]
		public double AbmindFaktorFD
		{
			get
			{
				return abmindFaktorFD;
			}

			set
			{
				abmindFaktorFD = value;
				row.AbmindFaktorFD = value;
				SetKosimProjectModified();
			}
		}


		/// <summary>
		/// Methode zur Aktualisierung der Infoklasse.
		/// </summary>
		public override void GetData()
		{
			row = Evdania.Kosim.Data.Inventory.ParametersatzAbflussBefestigt.Get(ref KosimProject.inventoryManager, id);
			if (row != null)
			{
				parametersatztyp = (ParametertypKind)this.row.parametersatztyp;
				vorbelegungstyp = (TypVorbelegungParametersatzAbflussKind)this.row.Vorbelegungstyp;
				flaechentyp = (FlaechentypParamKind)this.row.flaechentyp;
				bezeichnung = this.row.Bezeichnung;
				this.beschreibung = this.row.Beschreibung;
				this.verdunstung = this.row.IDVerdunstung;

				this.psiA = this.row.PsiA;
				this.psiE = this.row.PsiE;

				this.vMuld = this.row.VMuld;
				this.vBen = this.row.VBen;
				this.startwertBenetzungsspeicher = this.row.StartwertBenetzungspeicher;
				this.startwertMuldenauffuellgrad = this.row.StartwertMuldenauffuellgrad;
				this.startwertInfiltrationsrate = this.row.StartwertInfiltrationsrate;
				this.speicherkonstanteKonstant = this.row.SpeicherkonstanteKonstant;
				this.charakteristischeRegenspende = this.row.CharakteristischeRegenspende;
				this.speicherkonstanteNull = this.row.SpeicherkonstanteMin;
				this.speicherkonstanteMax = this.row.SpeicherkonstanteMax;
				this.faktorSpeicherkonstante = this.row.FaktorSpeicherkonstante;

				this.abmindFaktorFD = this.row.AbmindFaktorFD;
				this.abmindFaktorFDStandard = this.row.AbmindFaktorFDStandard;

				// The tree label is updated on load too, not only on rename.
				if (myNode != null)
				{
					myNode.Text = bezeichnung;
				}

				// Pollutant entries are built only for a stored set; for id 0 the collection is
				// left as it was.
				if (row.id != 0)
				{
					// Cleared first so repeated GetData calls do not add the same pollutant
					// entries twice.
					this.colStoffRWElementInfo.Clear();
					int AFSID = -1;
					int CSBID = -1;

					// If several pollutant rows match, the last one wins; if none does, the id
					// stays -1 and matches no element.
					foreach (KosimInventory.StoffgroessenRow stoffrow in KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen)
					{
						if (KosimProject.IsAFS(stoffrow.Bezeichnung))
						{
							AFSID = stoffrow.id;
						}

						if (KosimProject.IsCSB(stoffrow.Bezeichnung))
						{
							CSBID = stoffrow.id;
						}
					}

					foreach (KosimInventory.StoffRWRow rwrow in KosimProject.inventoryManager.dsKosimInventory.StoffRW)
					{
						if (row.id == rwrow.IDRWObjekt)
						{
							foreach (KosimInventory.StoffRWElementRow elementrow in KosimProject.inventoryManager.dsKosimInventory.StoffRWElement)
							{
								bool selected = false;
								// Only elements belonging to this set's pollutant group are added;
								// all of them are added, selected or not.
								if (elementrow.IDStoffRW == rwrow.id)
								{
									// For the SiNiSi presets both the AFS and CSB elements start
									// selected.
									if (row.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.SiNiSi || row.Vorbelegungstyp ==  (int)TypVorbelegungParametersatzAbflussKind.SiNiSi_Straße || row.Vorbelegungstyp ==  (int)TypVorbelegungParametersatzAbflussKind.SiNiSi_Straße_Seitensensitiv || row.Vorbelegungstyp ==  (int)TypVorbelegungParametersatzAbflussKind.SiNiSi_Straße_HauptverbindungsstraßenSensitiv)
									{
										selected = elementrow.idStoffgroesse == AFSID || elementrow.idStoffgroesse == CSBID;
									}
									else if (row.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.MiFlB || row.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.MiFlB_Straße || row.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.MiFlB_Durchgangsstraße)
									{
										// For the MiFlB presets only CSB starts selected; any
										// other preset leaves every element unselected.
										selected = elementrow.idStoffgroesse == CSBID;
									}

									colStoffRWElementInfo.Add(new StoffRWElementInfo(elementrow.idStoffgroesse, elementrow.IDStoffRW, selected, false));
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Methode zum Speichern der Daten aus der Infoklasse in die Inventory.
		/// </summary>
		public override void SetData()
		{
			// Saving only refreshes the tree label; values already went to the row as each setter
			// ran.
			if (myNode != null)
			{
				myNode.Text = bezeichnung;
			}
		}
	}
}
