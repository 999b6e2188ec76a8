/*
 * Wraps one ParametersatzTWAbflussspende row of the Kosim inventory so it can be edited in the
 * property grid. The id constructor runs GetData, which copies the row columns into fields and
 * turns the two stored period IDs into names on PeriodeSelectElement objects. The constructor then
 * refreshes the grid. Each setter writes its field and the same row column; the period setters
 * convert the chosen name back into an ID for the row. GetData also rebuilds the Stoff element
 * collection from the StoffTW and StoffTWElement tables.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;

namespace Evdania.Kosim.View
{
	#region PropertyInfo

	/// <summary> PropertyInfo-Klasse ParametersatzAbflussspende
	/// </summary>
	[TypeConverter(typeof(ParametersatzTWAbflussspendeSort))]
	public class ParametersatzTWAbflussspendeInfo : BaseInfo
	{
		/// <summary>
		/// Tree node given to the constructor. SetData copies Bezeichnung into it when it is not
		/// null.
		/// </summary>
		protected TreeNode myNode;
		/// <summary>
		/// Null after the parameterless constructor or when GetData finds no row. Every setter
		/// dereferences it.
		/// </summary>
		protected KosimInventory.ParametersatzTWAbflussspendeRow row;

		private string bezeichnung;
		private string beschreibung;

		private ParametertypKind parametersatztyp;

		private double spezifischerWasserverbrauch;
        private TypWasserverbrauchParametersatzTWAbflussspendeKind typSpezifischerWasserverbrauch;

		private double spezifischerFremdwasseranfall;
		private TypFremdwasseranfallParametersatzTWAbflussspendeKind typSpezifischerFremdwasseranfall;
       
        /// <summary>
        /// Created with their period kinds by the field initializers, so they exist before GetData
        /// runs. GetData fills them in place rather than replacing them.
        /// </summary>
        private PeriodeSelectElement periodeSpezifischerWasserverbrauch = new PeriodeSelectElement(TypPeriodeKind.Schmutzwasserabfluss);
        private PeriodeSelectElement periodeSpezifischerFremdwasseranfall = new PeriodeSelectElement(TypPeriodeKind.Fremdwasserabfluss);
        private StoffTWElementInfo_Collection colStoffTWElementInfo = new StoffTWElementInfo_Collection();
				

		public ParametersatzTWAbflussspendeInfo(int id, TreeNode tn)
		{
			this.id = id;
			myNode = tn;
			Init();
			GetData();
			Toggle();
		}

		/// <summary>
		/// Leaves id, node and row unset, so the setters need a loaded row before use.
		/// </summary>
		public ParametersatzTWAbflussspendeInfo()
		{
		}

		private void Init()
		{
		}

		/// <summary>
		/// Only redraws the grid; this class sets no read-only or visibility rules.
		/// </summary>
		public override void Toggle()
		{
			MainForm.App.GetCurrentPropertyGrid().Refresh();
		}


        [BrowsableAttribute(false)]
        public int IDTWObjekt
		{
			get { return id; }
		}

		public string Bezeichnung
		{
			get { return bezeichnung; }
			// Runs the grid check and SetLabel instead of marking the project modified.
			set
			{
				bezeichnung = value;
                row.Bezeichnung = value;
				MainForm.App.GetCurrentPropertyGridManager().Check();
				SetLabel();
			}
		}

		public string Beschreibung
		{
			get { return beschreibung; }

			set
			{
				beschreibung = value;
				row.Beschreibung = value;
				SetKosimProjectModified();
			}
		}

        [BrowsableAttribute(false)]
        public ParametertypKind Parametersatztyp
		{
			get { return parametersatztyp; }

			set
			{
				parametersatztyp = value;
                row.parametersatztyp = (int)value;
				SetKosimProjectModified();
			}
		}

        [TypeConverter(typeof(DoublePositiveConverter))]
		public double SpezifischerWasserverbrauch
		{
			get { return spezifischerWasserverbrauch; }

			set
			{
				spezifischerWasserverbrauch = value;
				row.SpezifischerWasserverbrauch = value;
				SetKosimProjectModified();
			}
		}

        [TypeConverter(typeof(TypWasserverbrauchPAConverter))]
        public TypWasserverbrauchParametersatzTWAbflussspendeKind TypSpezifischerWasserverbrauch
        {
            get { return typSpezifischerWasserverbrauch; }
            
            set
            {
                typSpezifischerWasserverbrauch = value;
                row.TypSpezifischerWasserverbrauch = (int)value;
                SetKosimProjectModified();
            }
        }

        [Editor(typeof(PeriodeSelectEditor), typeof(UITypeEditor))]
        public PeriodeSelectElement PeriodeSpezifischerWasserverbrauch
        {
            get { return periodeSpezifischerWasserverbrauch; }
          
            // The row stores an ID while the grid shows a name, so the chosen element's
            // Bezeichnung is converted through Periode.GetID.
            set
            {
                periodeSpezifischerWasserverbrauch = value;
                row.IDPeriodeWasserverbrauch = Periode.GetID(ref KosimProject.inventoryManager, value.GetBezeichnung());
                SetKosimProjectModified();
            
            }
        }

        [TypeConverter(typeof(DoublePositiveConverter))]
        public double SpezifischerFremdwasseranfall
        {
            get { return spezifischerFremdwasseranfall; }

            set
            {
                spezifischerFremdwasseranfall = value;
                row.SpezifischerFremdwasseranfall = value;
				SetKosimProjectModified();
            }
        }

        [TypeConverter(typeof(TypFremdwasseranfallPAConverter))]
        public TypFremdwasseranfallParametersatzTWAbflussspendeKind TypSpezifischerFremdwasseranfall
		{
			get { return typSpezifischerFremdwasseranfall; }

			set
			{
				typSpezifischerFremdwasseranfall = value;
				row.TypSpezFremdwasseranfall = (int)value;
				SetKosimProjectModified();
			}
		}

        [Editor(typeof(PeriodeSelectEditor), typeof(UITypeEditor))]
        public PeriodeSelectElement PeriodeSpezifischerFremdwasseranfall
        {
            get { return periodeSpezifischerFremdwasseranfall; }

            set
            {
                periodeSpezifischerFremdwasseranfall = value;
                row.IDPeriodeFremdwasserganglinie = Periode.GetID(ref KosimProject.inventoryManager, value.GetBezeichnung());
                SetKosimProjectModified();

            }
        }

		[Editor(typeof(StoffTWElementInfo_CollectionEditor), typeof(UITypeEditor)), TypeConverter(typeof(StoffTWElementCollectionConverter))]
		public StoffTWElementInfo_Collection StoffTWElement
		{
			get { return colStoffTWElementInfo; }
		}

		/// <summary>
		/// Reloads the row by id. If none is found, row becomes null and the fields and period
		/// elements keep their previous values.
		/// </summary>
		public override void GetData()
		{
			row = ParametersatzTWAbflussspende.Get(ref KosimProject.inventoryManager, id);

			if (row != null)
			{
				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				parametersatztyp = (ParametertypKind)row.parametersatztyp;
				spezifischerWasserverbrauch = row.SpezifischerWasserverbrauch;
				typSpezifischerWasserverbrauch = (TypWasserverbrauchParametersatzTWAbflussspendeKind)row.TypSpezifischerWasserverbrauch;
                // Gives each period element the row id as its base object and the name for the
                // stored period ID. The period setters convert that name back to an ID.
                periodeSpezifischerWasserverbrauch.SetIDBasisobjekt(row.id);
                periodeSpezifischerWasserverbrauch.SetBezeichnung(Periode.GetBezeichnung(ref KosimProject.inventoryManager, row.IDPeriodeWasserverbrauch));
				spezifischerFremdwasseranfall = row.SpezifischerFremdwasseranfall;
				typSpezifischerFremdwasseranfall = (TypFremdwasseranfallParametersatzTWAbflussspendeKind)row.TypSpezFremdwasseranfall;
                periodeSpezifischerFremdwasseranfall.SetIDBasisobjekt(row.id);
                periodeSpezifischerFremdwasseranfall.SetBezeichnung(Periode.GetBezeichnung(ref KosimProject.inventoryManager, row.IDPeriodeFremdwasserganglinie));
				
				// Elements are loaded only for a non-zero row id. Clear first keeps repeated
				// GetData calls from adding duplicates.
				if (row.id != 0)
				{
					colStoffTWElementInfo.Clear();

					bool isBasispaB = (parametersatztyp == ParametertypKind.vorbelegt ? true : false);

					// Two-level join. Each StoffTW row with IDTWObjekt equal to row.id selects the
					// StoffTWElement rows whose IDStoffTW equals its id. Each selected row gets an
					// entry carrying the vorbelegt flag.
					foreach (KosimInventory.StoffTWRow item in KosimProject.inventoryManager.dsKosimInventory.StoffTW)
					{
						if (row.id == item.IDTWObjekt)
						{				
							foreach (KosimInventory.StoffTWElementRow t_2 in KosimProject.inventoryManager.dsKosimInventory.StoffTWElement)
							{
								if (t_2.IDStoffTW == item.id)
									colStoffTWElementInfo.Add(new StoffTWElementInfo(t_2.idStoffgroesse, t_2.IDStoffTW, isBasispaB));
							}
						}

					}

				} // if
			}
		}

		/// <summary>
		/// Only updates the tree node text; the row columns are already written by the setters.
		/// </summary>
		public override void SetData()
		{
			if (myNode != null)
				myNode.Text = bezeichnung;
		}
	}

	#endregion PropertyInfo

}
