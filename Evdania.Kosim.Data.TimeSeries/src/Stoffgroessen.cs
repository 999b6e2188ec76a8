/*
 * Fills the Stoffgroessen table from CSV or binary input. Both readers insert a leading "Q" row
 * before the names that the input lists.
 */
namespace Evdania.Kosim.Data.TimeSeries
{
	public class Stoffgroessen
	{
		public Stoffgroessen()
		{
		}

		static void RowInit (ref TimeSeries.StoffgroessenRow row)
		{
			row.id = 0;
			row.Bezeichnung = "";
		}

		/// <summary>
		/// Both readers share this counter and reset it to 1 on each Read, so the ids in one read
		/// run from 1 to size+1.
		/// </summary>
		static int idCount = 0;

		public static void Read (ref TimeSeriesManager manager, ref Evdania.IO.CSVReader csv)
		{
			idCount  = 1;
			int size = csv.ReadInt32 ();
			// The loop runs size+1 times: with size 3, row 1 is "Q" and rows 2 to 4 take the three
			// names read from input.
			for (int i=0; i<=size; i++)
			{
				TimeSeries.StoffgroessenRow row = manager.dsTimeSeries.Stoffgroessen.NewStoffgroessenRow();
				RowInit (ref row);
				row.id = idCount;
				// dummy Q-Reihe einfuegen
				if (i == 0)
					row.Bezeichnung = "Q";
				else
					row.Bezeichnung = csv.ReadString ();
				manager.dsTimeSeries.Stoffgroessen.AddStoffgroessenRow (row);
				idCount++;
			}
		}

		public static void Read (ref TimeSeriesManager manager, ref System.IO.BinaryReader bin)
		{
			idCount  = 1;
			int size = bin.ReadInt32 ();
			for (int i=0; i<=size; i++)
			{
				TimeSeries.StoffgroessenRow row = manager.dsTimeSeries.Stoffgroessen.NewStoffgroessenRow();
				RowInit (ref row);
				row.id = idCount;
				// dummy Q-Reihe einfuegen
				if (i == 0)
					row.Bezeichnung = "Q";
				else
					row.Bezeichnung = bin.ReadString ();
				manager.dsTimeSeries.Stoffgroessen.AddStoffgroessenRow (row);
				idCount++;
			}
		}
	
		public static int GetID (ref TimeSeriesManager manager, int index)
		{
			return ((TimeSeries.StoffgroessenRow) manager.dsTimeSeries.Stoffgroessen.Rows[index]).id;
		}

	}
}
