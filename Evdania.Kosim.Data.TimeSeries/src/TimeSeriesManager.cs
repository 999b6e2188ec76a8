/*
 * Holds the settings for reading a time series file (format, path, CSV header flag), along with a
 * localized string resource manager, a fixed number format and the TimeSeries dataset. Read picks
 * a CSV or BIN reader class by format and hands it this manager by reference, so the reader can
 * reach these settings and shared objects. Init runs from the constructor, so the resource manager
 * and number format exist before any read. Any exception during a read ends in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Reflection;
using Evdania.IO;

namespace  Evdania.Kosim.Data.TimeSeries
{
	/// <summary>
	/// Summary description for TimeSeriesManager.
	/// </summary>
	public class TimeSeriesManager
	{
//		************************************************************************
//		* encapsulated enumerates
//		************************************************************************
		public enum Formattyp : int 
		{
			/// <summary>
			/// XML is 0 and is the default set by Init; CSV is 1 and BIN is 2.
			/// </summary>
			XML=0,
			CSV,
			BIN
		}
//		************************************************************************
//		* compilation datas
//		************************************************************************
		public static String KENNUNG_CSV="EVDANIA KOSIM 7.1 GANG PROG";
		/// <summary>
		/// The BIN identifier holds the same text as the CSV identifier.
		/// </summary>
		public static String KENNUNG_BIN="EVDANIA KOSIM 7.1 GANG PROG";
		/// <summary>
		/// The version text matches the three numeric parts below, 7, 1 and 6.
		/// </summary>
		public static String VERSION_TEXT="7.1.6";
		public static short VERSION_MAJOR=7;
		public static short VERSION_MINOR=1;
		public static short VERSION_BUILD=6;
//		************************************************************************
//		* private data
//		************************************************************************
		private  TimeSeriesManager.Formattyp format; //Filetype
		private  String filename; //Path and name of file
		private  bool csvHeader; //CSV header byte flag
//		************************************************************************
//		* internal data
//		************************************************************************
		internal System.Resources.ResourceManager rm;
		/// <summary>
		/// Init sets this to "." as the decimal separator with no group separator, so a text such
		/// as "1234.5" is read the same way whatever the system culture is.
		/// </summary>
		internal System.Globalization.NumberFormatInfo nf;
//		************************************************************************
//		* public data
//		************************************************************************
		public TimeSeries dsTimeSeries; // Dataset für Timeseries
//		************************************************************************
// 		Konstruktoren, Destruktoren
//		************************************************************************
		public TimeSeriesManager()
		{
			Init();
		}
//		************************************************************************
//		* properties
//		************************************************************************
		public TimeSeriesManager.Formattyp Format
		{
			get
			{
				return format;
			}
			set
			{
				format=value;
			}
		}

		// Filepath & Filename
		public String Filename 
		{
			get 
			{
				return filename;
			}
			set 
			{
				filename=value;
			}
		}
		
		public bool CSVHeader 
		{
			get 
			{
				return csvHeader;
			}
			set 
			{
				csvHeader=value;
			}
		}
//		************************************************************************
//		* static methods
//		************************************************************************
		public  static void  ReaderException(ref TimeSeriesManager manager, Exception e)
		{
			// Takes the message and title from the resource manager by key, so the manager must
			// already have been initialised by its constructor.
			String msg = manager.rm.GetString("msgFormatfehler");
			String title = manager.rm.GetString("msgFehlerBeimLesen");
			System.Windows.Forms.MessageBox.Show(msg,title);
		}
//		************************************************************************
//		* runtime methods
//		************************************************************************
		private void Init()
		{
			// Initializing
			format=TimeSeriesManager.Formattyp.XML;

			// Init Resource Manager
			rm = new System.Resources.ResourceManager ("Evdania.Kosim.Data.TimeSeries.ResxStrings", this.GetType ().Assembly);
			dsTimeSeries=new TimeSeries(); 
			nf=new System.Globalization.NumberFormatInfo();
			nf.NumberGroupSeparator="";
			nf.NumberDecimalSeparator=".";
		}
		/// <summary>
		/// Acts only for CSV and BIN, so any other format returns without reading. An exception
		/// from a reader is shown in a dialog and not rethrown, so the caller gets no sign of
		/// failure.
		/// </summary>
		public void Read()
		{
			try 
			{
				if(format==TimeSeriesManager.Formattyp.CSV) 
				{
					ReadCSV();
				}
				else if (format==TimeSeriesManager.Formattyp.BIN) 
				{
					ReadBIN();
				}
			}
			catch(Exception ex)
			{
				// Copied into a local because `this` cannot be passed by ref inside a class.
				TimeSeriesManager tm=this;
				ReaderException(ref tm,ex);
			}
		}
		private void ReadCSV()
		{
			TimeSeriesManager tm=this;
			// Passes the manager, not the filename alone, so the reader has the same path, header
			// flag and shared objects.
			CSVManager csv=new CSVManager(ref tm);
			csv.Read();
		}
		private void ReadBIN()
		{
			TimeSeriesManager tm=this;
			BINManager bin=new BINManager(ref tm);
			bin.Read();
		}
	}
}
