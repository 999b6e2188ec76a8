/*
 * Shows the project's run data (three labels and a result display type) in the property grid. The
 * constructor re-enables the grid and loads the data row through GetData. After that, each setter
 * writes its value to a field and at once into that row, so SetData has nothing left to do.
 */
using System;

using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	#region class RechenlaufdatenInfo !!
	[Serializable]
	public class RechenlaufdatenInfo : BaseInfo
	{
		#region Konstruktor/Destruktor
		public RechenlaufdatenInfo()
		{
			// PropertyGrid wieder aktivieren
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;

			GetData();
		}
		#endregion
		
		#region Overrides
		/// <summary>
		/// Returns an empty string, so this object has no text of its own.
		/// </summary>
		public override string ToString()
		{
			return "";
		}
		#endregion

		#region Properties !!
		#region Bezeichnung1
		public string Bezeichnung1
		{
			get { return bezeichnung1; }
			set
			{
				bezeichnung1 = value;
				row.Bezeichnung1 = value;
			}
		}
		#endregion

		#region Bezeichnung2
		public string Bezeichnung2
		{
			get { return bezeichnung2; }
			set
			{
				bezeichnung2 = value;
				row.Bezeichnung2 = value;
			}
		}
		#endregion

		#region Bezeichnung3
		public string Bezeichnung3
		{
			get { return bezeichnung3; }
			set
			{
				bezeichnung3 = value;
				row.Bezeichnung3 = value;
			}
		}
		#endregion

		#region TypErgebnisdarstellung
		public ErgebnisdarstellungKind TypErgebnisdarstellung
		{
			get { return typErgebnisdarstellung; }
			set
			{
				typErgebnisdarstellung = value;
				// The enum is stored as its integer value, and GetData casts it back.
				row.TypErgebnisdarstellung = (int)value;
			}
		}
		#endregion

		#endregion

		#region Getter/Setter
		public override void GetData()
		{
			// The row is fetched without any key, only through the inventory manager. If it is
			// null, the fields keep their defaults.
			row = Rechenlaufdaten.Get( ref KosimProject.inventoryManager );		

			if ( row != null )
			{
				bezeichnung1 = row.Bezeichnung1;
				bezeichnung2 = row.Bezeichnung2;
				bezeichnung3 = row.Bezeichnung3;
				typErgebnisdarstellung = (ErgebnisdarstellungKind) row.TypErgebnisdarstellung;
			}	
		}

		public override void SetData()
		{
			// wird nicht benötigt
		}
		#endregion

		#region Membervariablen !!
		protected KosimInventory.RechenlaufdatenRow row;

		private string bezeichnung1;
		private string bezeichnung2;
		private string bezeichnung3;
		private ErgebnisdarstellungKind typErgebnisdarstellung;
		#endregion
	}
	#endregion
}
