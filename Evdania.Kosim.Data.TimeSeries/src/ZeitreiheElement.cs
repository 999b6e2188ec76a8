/*
 * Reads the values for one time point from CSV, one ZeitreiheElement row per stream of each
 * element and per Stoffgroessen row, all tied to the given Zeitreihe id.
 */
using System.Windows.Forms;
using System.IO;
using Evdania.IO;
using System.Data;

namespace Evdania.Kosim.Data.TimeSeries
{
	public class ZeitreiheElement
	{
		public ZeitreiheElement()
		{
		}

		static void RowInit(ref TimeSeries.ZeitreiheElementRow row)
		{
			row.IDZeitreihe = 0;
			row.IDStoffgroesse = 0;
			row.IDStream = 0;
			row.Wert = 0;
		}

		public static void Read(ref TimeSeriesManager manager, ref CSVReader csv, int idZeitreihe)
		{
			int nStoffErg = manager.dsTimeSeries.Stoffgroessen.Rows.Count;	// Anzahl der Ergebnisgroessen
			int nStreams = manager.dsTimeSeries.Stream.Rows.Count;			// Anzahl der Streams
			int nElements = manager.dsTimeSeries.Element.Rows.Count;		// Anzahl der Elementen

			// IDList-Loop
			for (int i = 0; i < nElements; i++) {
				int id = Element.GetID(ref manager, i);	// aktuelle Element-ID
				string filter = "IDElement = " + id.ToString();
				string sort = "id";
				// Streams of the current element, sorted by id, so the CSV value order is element,
				// then stream by id, then Stoffgroesse.
				System.Data.DataView dvStreams = new DataView(manager.dsTimeSeries.Stream, filter, sort,  System.Data.DataViewRowState.CurrentRows);
				int nStream = dvStreams.Count;
				for (int j = 0; j < nStream; j++) {	// fuer alle Streams dieses Elements 
					for (int k = 0; k < nStoffErg; k++) {	// fuer alle Ergebnisgroessen

						// fuege eine Zeile

						TimeSeries.ZeitreiheElementRow row = manager.dsTimeSeries.ZeitreiheElement.NewZeitreiheElementRow();
						RowInit(ref row);

						row.IDZeitreihe = idZeitreihe;

						row.IDStoffgroesse = Stoffgroessen.GetID(ref manager, k);

						DataRowView dvRow = dvStreams[j];
						// j indexes the sorted view; the row's own id is stored.
						row.IDStream = (int)dvRow["id"];
						
						// Reads values in loop order; e.g. 2 elements with 3 streams each and 4
						// Stoffgroessen consume 24 values.
						row.Wert = csv.ReadDouble();
				
						manager.dsTimeSeries.ZeitreiheElement.AddZeitreiheElementRow(row);
					}
				}
			} // end of for(i)
		}
	}
}
