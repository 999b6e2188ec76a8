/*
 * Wraps one ParametersatzAbflussUnbefestigt row of the Kosim inventory so it can be edited in the
 * property grid. The constructor registers the grid commands and loads the row into private
 * fields. It then applies soil-type defaults to the four infiltration values and sets the
 * read-only and visibility states. After that, each setter writes both its field and the same row
 * column, then runs the grid manager check or marks the project modified, so field and row stay
 * equal. Toggle derives the grid states from three inputs: the parameter set type, the soil type
 * and the storage-constant switch. The setters of the last two call Toggle again.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	#region PropertyInfo

	/// <summary> PropertyInfo-Klasse ParametersatzAbflussUnbefestigt
	/// </summary>
	[TypeConverter(typeof(ParametersatzAbflussUnbefestigtSort))]
	public class ParametersatzAbflussUnbefestigtInfo : BaseInfo
	{
		/// <summary>
		/// Tree node whose text mirrors Bezeichnung. GetData and SetData skip it when it is null,
		/// but the Bezeichnung setter writes to it without a check.
		/// </summary>
		private TreeNode myNode;
		/// <summary>
		/// Row loaded by GetData. Every setter and GetDefaultDataBodentyp write into it, so it must
		/// be non-null before any property is set.
		/// </summary>
		protected KosimInventory.ParametersatzAbflussUnbefestigtRow row;

		/// <summary>
		/// The value vorbelegt makes every grid entry read-only in Toggle.
		/// </summary>
		private ParametertypKind parametersatztyp;
		private string bezeichnung;
		private string beschreibung;
		private int verdunstung;

		private double psiA;
		private double psiE;
		private double vMuld;
		private double vBen;

		private double anfangsinfiltrationsrate;
		private double endinfiltrationsrate;
		private double regenerationskonstante;
		private double rueckgangskonstante;

		private double startwertBenetzungsspeicher;
		private double startwertMuldenauffuellgrad;
		private double startwertInfiltrationsrate;

		/// <summary>
		/// When true, Toggle hides four entries: CharakteristischeRegenspende,
		/// SpeicherkonstanteNull, SpeicherkonstanteMax and FaktorSpeicherkonstante.
		/// </summary>
		private bool speicherkonstanteKonstant;

		private double charakteristischeRegenspende;
		/// <summary>
		/// Kept in the row column SpeicherkonstanteMin.
		/// </summary>
		private double speicherkonstanteNull;
		private double speicherkonstanteMax;
		private double faktorSpeicherkonstante;

		/// <summary>
		/// Any value other than Benutzerdefiniert replaces the four infiltration values with
		/// defaults for that soil type and locks them in the grid.
		/// </summary>
		private BodentypKind bodentyp;

		/// <summary>
		/// Filled by GetData from the StoffRW and StoffRWElement tables. The property only has a
		/// getter, so this collection object is never replaced.
		/// </summary>
		private StoffRWElementInfo_Collection colStoffRWElementInfo = new StoffRWElementInfo_Collection();


		/// <summary>
		/// Order matters here. Init must fill PropertyCommands before Toggle looks them up by name,
		/// and GetData must load row before defaults are written into it. For a non-user-defined
		/// soil type, the defaults are applied inside GetData and once more here.
		/// </summary>
		public ParametersatzAbflussUnbefestigtInfo(int id, TreeNode tn)
		{
			this.id = id;
			myNode = tn;

			Init();
			GetData();
			if (row != null && bodentyp != BodentypKind.Benutzerdefiniert)
				GetDefaultDataBodentyp(bodentyp);
			Toggle();
		}

		/// <summary>
		/// Registers one grid command per entry. Toggle looks these up by the same strings, so a
		/// renamed property needs its string changed here as well.
		/// </summary>
		private void Init()
		{
			PropertyCommands.AddRange(new PropertyCommand[]
                                          {
                                              new PropertyCommand("parametersatztyp", true, false),
                                              new PropertyCommand("flaechentyp", true, false),
                                              new PropertyCommand("Bezeichnung", true, false),
                                              new PropertyCommand("Beschreibung", true, false),
                                              new PropertyCommand("PsiA", true, false),
                                              new PropertyCommand("PsiE", true, false),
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
                                              new PropertyCommand("StoffRWElement", true, false),
									          new PropertyCommand("Bodentyp", true, false),
									          new PropertyCommand("Anfangsinfiltrationsrate", true, false),
									          new PropertyCommand("Endinfiltrationsrate", true, false),
									          new PropertyCommand("Regenerationskonstante", true, false),
									          new PropertyCommand("Rueckgangskonstante", true, false),
                                          });
		}

		/// <summary>
		/// Recomputes the read-only and visibility state of each registered entry from the current
		/// field values, then redraws the grid.
		/// </summary>
		public override void Toggle()
		{
            // Blanket rule: a vorbelegt set makes all entries read-only, and any other set makes
            // them all editable before the overrides below.
            bool readOnly = (parametersatztyp == ParametertypKind.vorbelegt ? true : false);
            foreach (PropertyCommand item in PropertyCommands)
                item.ReadOnly = readOnly;

            PropertyCommands["StoffRWElement"].Visible = true;

            // Example: with SpeicherkonstanteKonstant true these four entries are hidden; with
            // false they are shown.
            PropertyCommands["CharakteristischeRegenspende"].Visible = !SpeicherkonstanteKonstant;
            PropertyCommands["SpeicherkonstanteMax"].Visible = !SpeicherkonstanteKonstant;
            PropertyCommands["SpeicherkonstanteNull"].Visible = !SpeicherkonstanteKonstant;
            PropertyCommands["FaktorSpeicherkonstante"].Visible = !SpeicherkonstanteKonstant;

            // This rule runs after the loop so it overrides the blanket value. Example: a soil
            // type other than Benutzerdefiniert on a set that is not vorbelegt leaves the set
            // editable but locks the four infiltration entries. Benutzerdefiniert on such a set
            // unlocks them.
            bool infiltrationEditierbar = (Bodentyp == BodentypKind.Benutzerdefiniert && parametersatztyp != ParametertypKind.vorbelegt);

            PropertyCommands["Anfangsinfiltrationsrate"].ReadOnly = !infiltrationEditierbar;
            PropertyCommands["Endinfiltrationsrate"].ReadOnly = !infiltrationEditierbar;
            PropertyCommands["Regenerationskonstante"].ReadOnly = !infiltrationEditierbar;
            PropertyCommands["Rueckgangskonstante"].ReadOnly = !infiltrationEditierbar;

            // Redraws the grid so the new read-only and visibility states take effect.
            MainForm.App.GetCurrentPropertyGrid().Refresh();
		}

		/// <summary>
		/// Returns an empty string, so any display that relies on ToString shows no text for this
		/// object.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

        [BrowsableAttribute(false)]
        public int IDRWObjekt
		{
			get { return id; }
		}

        [BrowsableAttribute(false)]
        public ParametertypKind Parametersatztyp
		{
			get { return parametersatztyp; }

			// Writes only the field and the row. Read-only states follow the new type only the
			// next time Toggle runs.
			set
			{
				parametersatztyp = value;
                row.parametersatztyp = (int)value;
			}
		}

		public string Bezeichnung
		{
			get { return bezeichnung; }

			// Besides storing the value, renames the tree node, so this needs myNode to be set.
			set
			{
				bezeichnung = value;
				row.Bezeichnung = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				myNode.Text = bezeichnung;
			}
		}

		public string Beschreibung
		{
			get { return beschreibung; }

			// Marks the project modified instead of running the grid check that most other setters
			// use.
			set
			{
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

        /// <summary>
        /// Hidden from the grid; holds the IDVerdunstung reference of the row.
        /// </summary>
        [BrowsableAttribute(false)]
        public int Verdunstung
        {
            get { return verdunstung; }
            set
            {
                verdunstung = value;
                row.IDVerdunstung = value;
            }
        }

        /// <summary>
        /// The numeric properties share one pattern: set the field, set the matching row column,
        /// then run the grid manager check. DoublePositiveConverter handles the grid's text
        /// conversion.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double PsiA
        {
            get { return psiA; }
            
            set
            {
                psiA = value;
                row.PsiA = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double PsiE
        {
            get { return psiE; }
            
            set
            {
                psiE = value;
                row.PsiE = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double VMuld
        {
            get { return vMuld; }
            
            set
            {
                vMuld = value;
                row.VMuld = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
            
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double VBen
        {
            get { return vBen; }
            
            set
            {
                vBen = value;
                row.VBen = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
            
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Anfangsinfiltrationsrate
        {
            get { return anfangsinfiltrationsrate; }
            
            set
            {
                anfangsinfiltrationsrate = value;
                row.Anfangsinfiltrationsrate = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Endinfiltrationsrate
        {
            get { return endinfiltrationsrate; }
            
            set
            {
                endinfiltrationsrate = value;
                row.Endinfiltrationsrate = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Regenerationskonstante
        {
            get { return regenerationskonstante; }
            
            set
            {
                regenerationskonstante = value;
                row.Regenerationskonstante = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double Rueckgangskonstante
        {
            get { return rueckgangskonstante; }
            
            set
            {
                rueckgangskonstante = value;
                row.Rueckgangskonstante = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        /// Stored in the row column spelled StartwertBenetzungspeicher.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double StartwertBenetzungsspeicher
        {
            get { return startwertBenetzungsspeicher; }
            
            set
            {
                startwertBenetzungsspeicher = value;
                row.StartwertBenetzungspeicher = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double StartwertMuldenauffuellgrad
        {
            get { return startwertMuldenauffuellgrad; }

            set
            {
                startwertMuldenauffuellgrad = value;
                row.StartwertMuldenauffuellgrad = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double StartwertInfiltrationsrate
        {
            get { return startwertInfiltrationsrate; }

            set
            {
                startwertInfiltrationsrate = value;
                row.StartwertInfiltrationsrate = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(BooleanConverter))]
        public bool SpeicherkonstanteKonstant
        {
            get { return speicherkonstanteKonstant; }
            
            // Calls Toggle so the four storage-constant entries are shown or hidden right away.
            set
            {
                speicherkonstanteKonstant = value;
                row.SpeicherkonstanteKonstant = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
                Toggle();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double CharakteristischeRegenspende
        {
            get { return charakteristischeRegenspende; }
            
            set
            {
                charakteristischeRegenspende = value;
                row.CharakteristischeRegenspende = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        /// <summary>
        /// Written to the row column SpeicherkonstanteMin, which GetData also reads back into this
        /// field.
        /// </summary>
        [TypeConverter(typeof(DoublePositiveConverter))]
        public double SpeicherkonstanteNull
        {
            get { return speicherkonstanteNull; }

            set
            {
                speicherkonstanteNull = value;
                row.SpeicherkonstanteMin = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double SpeicherkonstanteMax
        {
            get { return speicherkonstanteMax; }

            set
            {
                speicherkonstanteMax = value;
                row.SpeicherkonstanteMax = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter)), BrowsableAttribute(false)]
        public double FaktorSpeicherkonstante
        {
            get { return faktorSpeicherkonstante; }

            set
            {
                faktorSpeicherkonstante = value;
                row.FaktorSpeicherkonstante = value;
                MainForm.App.GetCurrentPropertyGridManager().Check();
            }
        }

        [TypeConverter(typeof(BodentypConverter))]
        public BodentypKind Bodentyp
        {
            get { return bodentyp; }
            
            // Order matters. The row gets the new soil type, then GetDefaultDataBodentyp
            // overwrites the four infiltration values in field and row, then Toggle recomputes
            // which of them are editable. Unlike GetData, this path calls the defaults for every
            // soil type, Benutzerdefiniert included.
            set
            {
                bodentyp = value;
                row.TypBoden = (int)value;
                GetDefaultDataBodentyp(value);
                Toggle();
                SetKosimProjectModified();
            }
        }

		/// <summary>
		/// Only a getter is exposed; the grid edits the existing collection through the collection
		/// editor.
		/// </summary>
		[Editor(typeof(StoffRWElementInfo_CollectionEditor), typeof(UITypeEditor)), TypeConverter(typeof(StoffRWElementCollectionConverter))]
		public StoffRWElementInfo_Collection StoffRWElement
		{
			get { return colStoffRWElementInfo; }
		}

		/// <summary>
		/// Reloads the row by id and copies every column into its field. If no row is found, row
		/// becomes null and the fields keep their previous values.
		/// </summary>
		public override void GetData()
		{
            row = ParametersatzAbflussUnbefestigt.Get(ref KosimProject.inventoryManager, id);

            if (row != null)
            {
                parametersatztyp = (ParametertypKind)row.parametersatztyp;
                bezeichnung = row.Bezeichnung;
                beschreibung = row.Beschreibung;
                verdunstung = row.IDVerdunstung;

                psiA = row.PsiA;
                psiE = row.PsiE;
                vMuld = row.VMuld;
                vBen = row.VBen;

                anfangsinfiltrationsrate = row.Anfangsinfiltrationsrate;
                endinfiltrationsrate = row.Endinfiltrationsrate;
                regenerationskonstante = row.Regenerationskonstante;
                rueckgangskonstante = row.Rueckgangskonstante;

                startwertBenetzungsspeicher = row.StartwertBenetzungspeicher;
                startwertMuldenauffuellgrad = row.StartwertMuldenauffuellgrad;
                startwertInfiltrationsrate = row.StartwertInfiltrationsrate;

                speicherkonstanteKonstant = row.SpeicherkonstanteKonstant;

                charakteristischeRegenspende = row.CharakteristischeRegenspende;
                speicherkonstanteNull = row.SpeicherkonstanteMin;
                speicherkonstanteMax = row.SpeicherkonstanteMax;
                faktorSpeicherkonstante = row.FaktorSpeicherkonstante;

                // For any soil type other than Benutzerdefiniert, the defaults replace the
                // infiltration values just copied from the row. Only for Benutzerdefiniert do the
                // stored values remain.
                bodentyp = (BodentypKind)row.TypBoden;
                if (bodentyp != BodentypKind.Benutzerdefiniert)
                    GetDefaultDataBodentyp(bodentyp);

                if (myNode != null) myNode.Text = bezeichnung;
				
				// Elements are loaded only for a non-zero row id. Clear comes first so that
				// repeated GetData calls do not add duplicates.
				if (row.id != 0)
				{
					colStoffRWElementInfo.Clear();

					// The vorbelegt state of the set is passed to every element created below.
					bool isParametersatztypBasispaB = (parametersatztyp == ParametertypKind.vorbelegt);

					// Two-level join. Each StoffRW row with IDRWObjekt equal to row.id selects the
					// StoffRWElement rows whose IDStoffRW equals its id. Example: set 7 with
					// StoffRW rows 3 and 5 gets one entry per element row pointing to 3 or 5. The
					// inner table is scanned once for each matching StoffRW row.
					foreach (KosimInventory.StoffRWRow item in KosimProject.inventoryManager.dsKosimInventory.StoffRW)
					{
						if (row.id == item.IDRWObjekt)
						{				
							foreach (KosimInventory.StoffRWElementRow t_2 in KosimProject.inventoryManager.dsKosimInventory.StoffRWElement)
							{
								if (t_2.IDStoffRW == item.id)
									colStoffRWElementInfo.Add(new StoffRWElementInfo(t_2.idStoffgroesse, t_2.IDStoffRW, isParametersatztypBasispaB, false));								
							}
						}

					}

				} // if
			}
		}

		/// <summary>
		/// Only pushes the name to the tree node; the row columns are already written by the
		/// setters.
		/// </summary>
		public override void SetData()
		{
			if (myNode != null) myNode.Text = bezeichnung;
		}

        /// <summary>
        /// DefaultValueBodenart fills the four infiltration fields by reference; its argument order
        /// puts the end rate first. The filled values are then copied into row, so this needs a
        /// non-null row.
        /// </summary>
        public void GetDefaultDataBodentyp(BodentypKind typ)
        {
            ParametersatzAbflussUnbefestigt.DefaultValueBodenart(typ, ref endinfiltrationsrate, ref anfangsinfiltrationsrate, ref regenerationskonstante, ref rueckgangskonstante);

            row.Anfangsinfiltrationsrate = anfangsinfiltrationsrate;
            row.Endinfiltrationsrate = endinfiltrationsrate;
            row.Regenerationskonstante = regenerationskonstante;
            row.Rueckgangskonstante = rueckgangskonstante;

            // The start infiltration rate is not changed by this method; its current field value
            // is just written to the row again.
            row.StartwertInfiltrationsrate = startwertInfiltrationsrate;
        }

	}

	#endregion PropertyInfo

}
