/*
 * Shows one time-series record in the property grid. The constructor stores the tree node and id
 * and loads the row through GetData; no commands are registered and there is no Toggle. Each
 * setter writes its field and the matching row column at once. GetData also fills the element
 * collection by scanning every ZeitreiheElement row for the series id.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// The grid takes its property order from ZeitreiheSort.
	/// </summary>
	[TypeConverter( typeof( ZeitreiheSort ) )]
	public class ZeitreiheInfo : BaseInfo
	{
		// den Tree
		private TreeNode myNode;
		// Inventory
		protected Evdania.Kosim.Data.Inventory.KosimInventory.ZeitreiheRow	row;

		#region define Zeitreihe´s variables
		/// <summary>
		/// The four kind values are held here as enums and cast to and from the row's int columns.
		/// The last two are hidden from the grid.
		/// </summary>
		TypZeitreihenformatKind				zeitreihenformat;
		TypZeitreihenrichtungKind			zeitreihenrichtung;
		TypZeitreihenverarbeitungKind		zeitreihenverarbeitung;
		TypZeitreihenumfangKind				zeitreihenumfang;
		private string				bezeichnung;
		private string				beschreibung;
		private string				datei;
		private ZeitreiheElementInfo_Collection colZeitreiheElementInfo = new ZeitreiheElementInfo_Collection();
		#endregion

		public override string ToString()
		{
			return "";
		}

		public ZeitreiheInfo(int id, TreeNode tn)
		{
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			// Knoten dranhängen
			this.myNode = tn;
			// id must be set before GetData, which uses it as the row key.
			this.id = id;

			GetData();
		}


		#region Property´s ID + Beschreibung-Knoten

		///
		[Browsable(false)]
		public int IDZeitreihe
		{
			// Exposes the base id, which is the row id of the series.
			get { return id; }
		}

		#endregion

		#region Property´s
		
		[TypeConverter(typeof(TypZeitreihenformatKindConverter))]
		public TypZeitreihenformatKind Zeitreihenformat
		{
			get
			{
				return zeitreihenformat;
			}
			set
			{
				zeitreihenformat = value;
				row.zeitreihenformat = (int)value;
			}
		}

		[TypeConverter(typeof(TypZeitreihenrichtungKindConverter))]
		public TypZeitreihenrichtungKind Zeitreihenrichtung
		{
			get
			{
				return zeitreihenrichtung;
			}
			set
			{
				zeitreihenrichtung = value;
				row.zeitreihenrichtung = (int)value;
			}
		}

		[Browsable(false)]
		public TypZeitreihenverarbeitungKind Zeitreihenverarbeitung
		{
			get
			{
				return zeitreihenverarbeitung;
			}
			set
			{
				zeitreihenverarbeitung = value;
				row.zeitreihenverarbeitung = (int)value;
			}
		}

		[Browsable(false)]
		public TypZeitreihenumfangKind Zeitreihenumfang
		{
			get
			{
				return zeitreihenumfang;
			}
			set
			{
				zeitreihenumfang = value;
				row.zeitreihenumfang = (int)value;
			}
		}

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
			}
		}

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
			}
		}

		public string Datei
		{
			get
			{
				return datei;
			}
			set
			{
				datei = value;
				row.Datei = value;
			}
		}

		/// <summary>
		/// The current PROPERTIES OF Zeitreihe
		/// </summary>
		[Editor(typeof(ZeitreiheElementCollectionEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ZeitreiheElementCollectionConverter))]
		public ZeitreiheElementInfo_Collection ZeitreiheElement
		{
			get
			{
				// Shown in the grid as the text from ZeitreiheElementCollectionConverter and
				// edited with ZeitreiheElementCollectionEditor.
				return this.colZeitreiheElementInfo;
			}
			set
			{
				this.colZeitreiheElementInfo = value;
			}
		}
		#endregion // Property´s

		#region Inventory
		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void GetData()
		{
			row = Data.Inventory.Zeitreihe.Get( ref KosimProject.inventoryManager, id  );
			if ( row != null  ){
				zeitreihenformat = (TypZeitreihenformatKind) row.zeitreihenformat;
				zeitreihenrichtung = (TypZeitreihenrichtungKind) row.zeitreihenrichtung;
				zeitreihenverarbeitung = (TypZeitreihenverarbeitungKind) row.zeitreihenverarbeitung;
				zeitreihenumfang = (TypZeitreihenumfangKind) row.zeitreihenumfang;

				bezeichnung = row.Bezeichnung;
				beschreibung = row.Beschreibung;
				datei = row.Datei;

				
				// A series whose row id is 0 gets no element scan.
				if ( row.id != 0) {
					foreach( Data.Inventory.KosimInventory.ZeitreiheElementRow zeitreiheElementRow in
							KosimProject.inventoryManager.dsKosimInventory.ZeitreiheElement ) {

						// Every element row whose IDZeitreihe matches is added, in table order.
						if ( zeitreiheElementRow.IDZeitreihe == row.id ) {
							// Each entry gets the series id and the row's IDObjekt, and
							// ZeitreiheElementInfo then looks up its displayed name by that
							// IDObjekt.
							colZeitreiheElementInfo.Add( new ZeitreiheElementInfo(
								zeitreiheElementRow.IDZeitreihe , zeitreiheElementRow.IDObjekt) );
						} // if
					} // foreach
				} // if 
			} // row != null	
		}

		///<inheritdoc />
		///<summary>Die Daten...</summary>
		public override void SetData()
		{
		}

		#endregion

	}
}
