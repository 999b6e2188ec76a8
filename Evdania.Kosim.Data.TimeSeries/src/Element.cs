/*
 * Fills the Element table from CSV or binary input and maps a row position back to its id.
 */
namespace Evdania.Kosim.Data.TimeSeries
{
	public class Element
	{

		public Element()
		{
		}

		static void RowInit (ref TimeSeries.ElementRow row)
		{
			row.id = 0;
			row.Bezeichnung = "";
		}

		/// <summary>
		/// Each CSV line yields one row, with the id first and then the name.
		/// </summary>
		public static void Read (ref TimeSeriesManager manager, ref Evdania.IO.CSVReader csv)
		{
			TimeSeries.ElementRow row = manager.dsTimeSeries.Element.NewElementRow();
			RowInit (ref row);
			row.id = csv.ReadInt32 ();
			row.Bezeichnung = csv.ReadString ();
			manager.dsTimeSeries.Element.AddElementRow (row);
		}

		/// <summary>
		/// The binary block is a row count followed by that many id and name pairs.
		/// </summary>
		public static void Read (ref TimeSeriesManager manager, ref System.IO.BinaryReader bin)
		{
			int size = bin.ReadInt32 ();
			for (int i=0; i<size; i++)
			{
				TimeSeries.ElementRow row = manager.dsTimeSeries.Element.NewElementRow();
				RowInit (ref row);
				row.id = bin.ReadInt32 ();
				row.Bezeichnung = bin.ReadString ();
				manager.dsTimeSeries.Element.AddElementRow (row);
			}
		}

		/// <summary>
		/// The index is the row's position in the table, not its id.
		/// </summary>
		public static int GetID (ref TimeSeriesManager manager, int index)
		{
			return ((TimeSeries.ElementRow) manager.dsTimeSeries.Element.Rows[index]).id;
		}

	}
}
