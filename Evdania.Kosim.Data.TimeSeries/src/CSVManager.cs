/*
 * Reads a CSV time-series file whose first field must equal TimeSeriesManager.KENNUNG_CSV. Each
 * following line goes to a table reader chosen by the line's first field, which is compared with
 * localized marker strings from manager.rm.
 */
using System;
using System.IO;
using System.Text;

namespace Evdania.Kosim.Data.TimeSeries
{
	internal class CSVManager : FormatManager
	{
		private bool withHeader = true;

		internal CSVManager (ref TimeSeriesManager manager)
		{
			extension = "csv";

			this.manager = manager;
			Extension();
		}

		public bool WithHeader
		{
			set{this.withHeader = value;}
			get {return this.withHeader;}
		}

		internal void Read ()
		{
			Encoding enc = Encoding.GetEncoding ("iso-8859-1");
			Evdania.IO.CSVReader csv = new Evdania.IO.CSVReader (fiFile.FullName, enc);
			
			// With a wrong marker, ReaderException is raised and reading stops before any row is
			// added.
			if (csv.ReadString().CompareTo(TimeSeriesManager.KENNUNG_CSV) != 0)
			{
				TimeSeriesManager.ReaderException (ref manager, null);
				csv.Close ();
				csv = null;
				return;
			}
			while (csv.NextLine())
			{
				// Each table reader consumes the rest of its line, and lines with an unknown
				// marker are skipped.
				string strKennung = csv.ReadString ();
				if (strKennung == manager.rm.GetString ("CSVKennungZeitraum"))
					Zeitraum.Read (ref manager, ref csv);
				else if (strKennung == manager.rm.GetString ("CSVKennungStoffgroessen"))
					Stoffgroessen.Read (ref manager, ref csv);
				else if (strKennung == manager.rm.GetString ("CSVKennungElement"))
					Element.Read (ref manager, ref csv);
				else if (strKennung == manager.rm.GetString ("CSVKennungStream"))
					Stream.Read (ref manager, ref csv);
				else if (strKennung == manager.rm.GetString ("CSVKennungV"))
					Zeitreihe.Read (ref manager, ref csv);
			}

			csv.Close ();
			csv = null;
		}
	}
}
