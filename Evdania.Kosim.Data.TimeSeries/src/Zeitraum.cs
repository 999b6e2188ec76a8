using System.Windows.Forms;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.TimeSeries
{
	public class Zeitraum
	{
		/// <summary>
		/// Set only by the binary read and shared by all instances; the text read leaves it
		/// unchanged.
		/// </summary>
		static int deltaT;

		public Zeitraum()
		{
		}

		static void RowInit(ref TimeSeries.ZeitraumRow row)
		{
			row.Beginn = System.DateTime.Now;
			row.Ende = System.DateTime.Now;
		}

		public static void Read(ref TimeSeriesManager manager, ref CSVReader csv)
		{
			TimeSeries.ZeitraumRow row = manager.dsTimeSeries.Zeitraum.NewZeitraumRow();	// ID automatisch von DataColumn
			RowInit(ref row);
			// Beginn and Ende are read as the next two fields in that order, parsed with the
			// current culture's date format.
			row.Beginn = System.DateTime.Parse(csv.ReadString());
			row.Ende = System.DateTime.Parse(csv.ReadString());
			manager.dsTimeSeries.Zeitraum.AddZeitraumRow(row);
		}


		// 30.09.2005 - added read of deltaT (for backward compatibility)
		public static void Read(ref TimeSeriesManager manager, ref BinaryReader bin)
		{
			TimeSeries.ZeitraumRow row = manager.dsTimeSeries.Zeitraum.NewZeitraumRow();	// ID automatisch von DataColumn
			RowInit(ref row);

			// BinaryReader zum lesen des naechsten Datenwertes
			// Beginn als senkrechtes Element (Zahl, day, month, year)
			int day = bin.ReadInt32();
			int month = bin.ReadInt32();
			int year = bin.ReadInt32();
			row.Beginn = new System.DateTime(year, month, day);
			
			day = bin.ReadInt32();
			month = bin.ReadInt32();
			year = bin.ReadInt32();
			row.Ende = new System.DateTime(year, month, day);	// No Time... = 000000 = 00:00:00:000
			manager.dsTimeSeries.Zeitraum.AddZeitraumRow(row);

			// The time step follows the Ende date, so it must be read after both dates to keep the
			// stream aligned.
			deltaT = bin.ReadInt32();
		}
	}
}
