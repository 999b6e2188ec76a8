/*
 * Reads one time point from CSV into a new Zeitreihe row with a running id, then lets
 * ZeitreiheElement.Read consume the values that follow on the same reader.
 */
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.Kosim.Data.TimeSeries
{
	public class Zeitreihe
	{
		/// <summary>
		/// Static, so ids keep rising across all reads.
		/// </summary>
		private static int idCount=1000;

		public Zeitreihe()
		{
		}

		static void RowInit(ref TimeSeries.ZeitreiheRow row)
		{
			row.id = 0;
			row.Zeitpunkt = System.DateTime.Now;
		}

		public static void Read(ref TimeSeriesManager manager, ref CSVReader csv)
		{
			TimeSeries.ZeitreiheRow row = manager.dsTimeSeries.Zeitreihe.NewZeitreiheRow();	// ID automatisch von DataColumn
			RowInit(ref row);
			row.id = idCount;
			row.Zeitpunkt = System.DateTime.Parse(csv.ReadString());
			manager.dsTimeSeries.Zeitreihe.AddZeitreiheRow(row);
			idCount++;

			ZeitreiheElement.Read(ref manager, ref csv, row.id);
		}
	}
}
