/*
 * Adds Stream rows to the manager's dataset and numbers them from a static counter.
 */
namespace Evdania.Kosim.Data.TimeSeries
{
	public class Stream
	{
		public Stream()
		{
		}

		static void RowInit (ref TimeSeries.StreamRow row)
		{
			row.id = 0;
			row.typ = 0;
			row.Bezeichnung = "";
			row.IDElement = 0;
		}

		/// <summary>
		/// The counter is never reset, so ids keep rising from 100 across every file loaded in the
		/// process.
		/// </summary>
		static int idCount = 100;

		public static void Read (ref TimeSeriesManager manager, ref Evdania.IO.CSVReader csv)
		{
			TimeSeries.StreamRow row = manager.dsTimeSeries.Stream.NewStreamRow ();
			RowInit (ref row);
			row.id = idCount;
			// The fields on each line come in the order element id, type, then name.
			row.IDElement = csv.ReadInt32 ();
			row.typ = csv.ReadInt32 ();
			row.Bezeichnung = csv.ReadString ();
			manager.dsTimeSeries.Stream.AddStreamRow (row);
			idCount++;
		}

		public static void Read (ref TimeSeriesManager manager, ref System.IO.BinaryReader bin)
		{
			int size = bin.ReadInt32 ();
			TimeSeries.StreamRow row = manager.dsTimeSeries.Stream.NewStreamRow ();
			RowInit (ref row);
			row.id = idCount;
			manager.dsTimeSeries.Stream.AddStreamRow (row);
			idCount++;
		}
	}
}
