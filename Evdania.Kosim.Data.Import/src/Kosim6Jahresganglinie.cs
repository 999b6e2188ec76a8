/*
 * Builds daily annual hydrographs of 365 values from imported data and stores them as hydrograph
 * rows in the inventory dataset. Create appends a zeroed curve to a static list shared by all
 * instances. SetTag copies one month's daily values into the matching day-of-year range.
 * CreateTable writes one hydrograph row per buffered curve, with elements only where the daily
 * value changes.
 */
using System;
using System.Collections;
using System.Data;
using System.Resources;

using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Data.Import
{
	public class Kosim6Jahresganglinie
	{
		public Kosim6Jahresganglinie()
		{
		}

		/// <summary>
		/// Shared by every instance and by the static helpers; ClearData empties it between
		/// imports.
		/// </summary>
		private static System.Collections.ArrayList data = new System.Collections.ArrayList();

		private string	Name;
		private float[] Tag;

		/// <summary>
		/// Works like the other import buffers: reads out of range give null, writing at Count
		/// appends, and other out-of-range writes only log.
		/// </summary>
		public Kosim6Jahresganglinie this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
					return (Kosim6Jahresganglinie)data[index];
				else
					return null;
			}
			set
			{
				if (index > -1 && index < data.Count)
					data[index] = value;
				else if (index == data.Count)
					data.Add(value);
				else
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerJahresganglinie"), value.Name));
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		public static int GetDataCount()
		{
			return data.Count;
		}

		public static string GetName(int index)
		{
			Kosim6Jahresganglinie ganglinie = new Kosim6Jahresganglinie();
			// An index without a record makes the indexer return null, so reading Name then
			// throws.
			return ganglinie[index].Name;
		}

		/// <summary>
		/// Month offsets assume a 365-day year, with February at days 31 to 58. For example, Monat
		/// 3 copies Tag[0..30] into indices 59..89. The source array must hold at least as many
		/// values as the month has days, and a Monat outside 1 to 12 changes nothing.
		/// </summary>
		public static void SetTag(float[] Tag, int Monat, int index)
		{
			Kosim6Jahresganglinie ganglinie = new Kosim6Jahresganglinie();

			int i;
			if (Monat == 1) { for (i=0; i<31; i++) { ganglinie[index].Tag[i] = Tag[i]; } }
			else if (Monat == 2) { for (i=31; i<59; i++) { ganglinie[index].Tag[i] = Tag[i-31]; } }
			else if (Monat == 3) { for (i=59; i<90; i++) { ganglinie[index].Tag[i] = Tag[i-59]; } }
			else if (Monat == 4) { for (i=90; i<120; i++) { ganglinie[index].Tag[i] = Tag[i-90]; } }
			else if (Monat == 5) { for (i=120; i<151; i++) { ganglinie[index].Tag[i] = Tag[i-120]; } }
			else if (Monat == 6) { for (i=151; i<181; i++) { ganglinie[index].Tag[i] = Tag[i-151]; } }
			else if (Monat == 7) { for (i=181; i<212; i++) { ganglinie[index].Tag[i] = Tag[i-181]; } }
			else if (Monat == 8) { for (i=212; i<243; i++) { ganglinie[index].Tag[i] = Tag[i-212]; } }
			else if (Monat == 9) { for (i=243; i<273; i++) { ganglinie[index].Tag[i] = Tag[i-243]; } }
			else if (Monat == 10) { for (i=273; i<304; i++) { ganglinie[index].Tag[i] = Tag[i-273]; } }
			else if (Monat == 11) { for (i=304; i<334; i++) { ganglinie[index].Tag[i] = Tag[i-304]; } }
			else if (Monat == 12) { for (i=334; i<365; i++) { ganglinie[index].Tag[i] = Tag[i-334]; } }
		}

		public static void Read(ref CSVReader csv)
		{
			Create(csv.ReadString());
		}

		public static void Create(string Name)
		{
			Kosim6Jahresganglinie temp = new Kosim6Jahresganglinie();

			temp.Name = Name;
			// The array length is fixed at 365, which the offsets in SetTag rely on.
			temp.Tag = new float[365];

			for (int i = 0; i < 365; i++)
				temp.Tag[i] = 0.0F;

			temp[data.Count] = temp;
		}

		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6Jahresganglinie ganglinie = new Kosim6Jahresganglinie();

			for (int i=0; i<data.Count; i++)
			{
				int id = PGanglinie.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i, id);
			}
		}

		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			// Throwaway instance used only to reach the shared list through the indexer.
			Kosim6Jahresganglinie gangl = new Kosim6Jahresganglinie();

			KosimInventory.PGanglinieRow temp = PGanglinie.Get(ref manager, id);

			temp.pganglinietyp	= (int)PGanglinieTypKind.Jahresgang;
			temp.Vorbelegt		= false;
			temp.zeitschritt	= (int)ZeitschrittKind.Tag;
			temp.Bezeichnung	= gangl[index].Name;
			temp.Beschreibung	= "";

			// Create always allocates 365 values, so this branch is taken for every curve built
			// there.
			int temp_count = gangl[index].Tag.Length;

			if(temp_count > 0)
			{
				// The element at index 0 is taken from PGanglinieElement.Get rather than created
				// here, and it receives the first day's value.
				KosimInventory.PGanglinieElementRow set = PGanglinieElement.Get(ref manager, id, 0);
				set.IDPGanglinie	= id; //Tag den Wert geben
				set.KIndex			= 0;
				set.Wert			= gangl[index].Tag[0];
				double temp_old		= gangl[index].Tag[0];
				
				for (int j = 1; j < temp_count; j++)
				{
					// Only value changes become new elements, so daily values 1,1,1,2,2 give
					// elements at KIndex 0 (value 1) and KIndex 3 (value 2).
					if (temp_old != gangl[index].Tag[j])
					{
						set = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
						set.IDPGanglinie	= id;
						set.KIndex			= j;
						set.Wert			= gangl[index].Tag[j];
						temp_old			= gangl[index].Tag[j];

						manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(set);
					}
				}
			}
		}
	}
}
