/*
 * Buffers records of permeable-runoff parameter sets read from a CSV source and turns them into
 * ParametersatzAbflussUnbefestigt rows of the inventory. Read parses one record per call and
 * appends it to the static list data. Every instance shares that list, so the indexer on any new
 * object reaches the whole buffer. CreateTable walks the buffer, creates one inventory row per
 * record, fills it through PreInit and passes the record name and new id on to
 * Kosim6StoffRW.PreInit. ClearData empties the buffer between imports, and all Read calls must
 * come before CreateTable.
 */
#region

using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

#endregion

namespace Evdania.Kosim.Data.Import
{

	public class Kosim6AbflussbildungDurchlaessig
	{
		static ArrayList data = new ArrayList();
		
		string Name;
		double Anfangsabflussbeiwert;
		double Endabflussbeiwert;
		double Muldenverluste;
		double Benetzungsverluste;
		double Anfangsinfiltrationsrate;
		double Endinfiltrationsrate;
		double Rueckgangskonstante;
		double Regenerationskonstante;
		int SteuerBoden;
		
		/// <summary>
		/// The getter returns null for any index outside 0..Count-1. The setter replaces in range,
		/// appends at exactly Count and otherwise only logs to ImportProtokoll; with 3 buffered
		/// records, index 3 appends and index 5 is logged.
		/// </summary>
		public Kosim6AbflussbildungDurchlaessig this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
				{
					return (Kosim6AbflussbildungDurchlaessig)data[index];
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (index > -1 && index < data.Count)
				{
					data[index] = value;
				}
				else if (index == data.Count)
				{
					data.Add(value);
				}
				else
				{
					ImportProtokoll.SetMessage(
						string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerAbflDurch"), value.Name));
				}
			}
		}
		
		internal static void ClearData()
		{
			data.Clear();
		}
		
		/// <summary>
		/// Fields are read in fixed column order, and the record is then appended through the
		/// indexer at data.Count.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6AbflussbildungDurchlaessig daten = new Kosim6AbflussbildungDurchlaessig();
			
			daten.Name = csv.ReadString();
			daten.Anfangsabflussbeiwert = System.Convert.ToDouble(csv.ReadDouble());
			daten.Endabflussbeiwert = System.Convert.ToDouble(csv.ReadDouble());
			daten.Muldenverluste = System.Convert.ToDouble(csv.ReadDouble());
			daten.Benetzungsverluste = System.Convert.ToDouble(csv.ReadDouble());
			daten.Anfangsinfiltrationsrate = System.Convert.ToDouble(csv.ReadDouble());
			daten.Endinfiltrationsrate = System.Convert.ToDouble(csv.ReadDouble());
			daten.Rueckgangskonstante = System.Convert.ToDouble(csv.ReadDouble());
			daten.Regenerationskonstante = System.Convert.ToDouble(csv.ReadDouble());
			daten.SteuerBoden = csv.ReadInt32();
			
			//[index]-Indexer , um in die Datenarrayliste zu schreiben
			daten[data.Count] = daten;
		}
		
		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6AbflussbildungDurchlaessig datentemp = new Kosim6AbflussbildungDurchlaessig();

			for (int i = 0; i < data.Count; i++)
			{
				int id = ParametersatzAbflussUnbefestigt.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i, id);
				Kosim6StoffRW.PreInit(ref manager, datentemp[i].Name, id);
			}
		}
		
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6AbflussbildungDurchlaessig datentemp = new Kosim6AbflussbildungDurchlaessig();

			KosimInventory.ParametersatzAbflussUnbefestigtRow row = ParametersatzAbflussUnbefestigt.Get(ref manager, id);

			// Marked user-defined because Kosim6Flaeche.FindAndSet only links areas to
			// user-defined sets, matched by Bezeichnung.
			row.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;
			row.Bezeichnung = datentemp[index].Name;
			row.Beschreibung = "";
			row.PsiA = datentemp[index].Anfangsabflussbeiwert;
			row.PsiE = datentemp[index].Endabflussbeiwert;
			row.VMuld = datentemp[index].Muldenverluste;
			row.VBen = datentemp[index].Benetzungsverluste;
			row.Anfangsinfiltrationsrate = datentemp[index].Anfangsinfiltrationsrate;
			row.Endinfiltrationsrate = datentemp[index].Endinfiltrationsrate;
			row.Regenerationskonstante = datentemp[index].Regenerationskonstante;
			row.Rueckgangskonstante = datentemp[index].Rueckgangskonstante;
			row.TypBoden = datentemp[index].SteuerBoden;
		}
	}
}
