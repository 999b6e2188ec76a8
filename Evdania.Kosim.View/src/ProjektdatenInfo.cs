using System;
using System.ComponentModel;

using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Infoklasse für KoSim Projektdaten
	/// </summary>
	[Serializable()]
	public class ProjektdatenInfo : BaseInfo
	{
		protected KosimInventory.ProjektdatenRow row;

		private string projekt1;
		private string projekt2;
		private string info1;
		private string info2;
		private string auftraggeber1;
		private string auftraggeber2;

		
		/// <summary>
		/// Konstruktor der Klasse.
		/// </summary>
		public ProjektdatenInfo()
		{
			// Enables the shared property grid. GetData must load the row here because every
			// setter writes to it.
			MainForm.App.GetCurrentPropertyGrid().Enabled = true;
			GetData();
		}

		/// <summary>
		/// Umwandeln in String. Für das TypeConverter-Attribut.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Projekt 1
		/// </summary>
		public string Projekt1
		{
			get { return projekt1; }
			set 
			{
				projekt1 = value;
				if (row != null) row.Projekt1 = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Projekt 2
		/// </summary>
		public string Projekt2
		{
			get { return projekt2; }
			set 
			{
				projekt2 = value;
				if (row != null) row.Projekt2 = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Info 1
		/// </summary>
		public string Info1
		{
			get { return info1; }
			set 
			{
				info1 = value;
				if (row != null) row.Info1 = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Info 2
		/// </summary>
		public string Info2
		{
			get { return info2; }
			set 
			{
				info2 = value;
				if (row != null) row.Info2 = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Auftraggeber 1
		/// </summary>
		public string Auftraggeber1
		{
			get { return auftraggeber1; }
			set 
			{
				auftraggeber1 = value;
				if (row != null) row.Auftraggeber1 = value;
				SetKosimProjectModified();
			}
		}

		/// <summary>
		/// Auftraggeber 2
		/// </summary>
		public string Auftraggeber2
		{
			get { return auftraggeber2; }
			set 
			{
				auftraggeber2 = value;
				if (row != null) row.Auftraggeber2 = value;
				SetKosimProjectModified();
			}
		}
	
		/// <summary>
		/// Lesen der Daten aus der KosimInventory.
		/// </summary>
		public override void GetData()
		{
			// The project data is fetched without an id, as the single project-data row of the
			// inventory. If it is missing, every field stays null.
			row = Projektdaten.Get(ref KosimProject.inventoryManager);
			if (row == null) return;

			projekt1 = row.Projekt1;
			projekt2 = row.Projekt2;
			auftraggeber1 = row.Auftraggeber1;
			auftraggeber2 = row.Auftraggeber2;
			info1 = row.Info1;
			info2 = row.Info2;
		}

		/// <summary>
		/// Schreiben der Daten in die KosimInventory.
		/// </summary>
		public override void SetData()
		{
			//nothing to do			
		}

	}
}
