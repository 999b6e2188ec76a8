/*
 * Reads a K-type text file line by line with FortranReader. It first checks a six-character header
 * against KENNUNG_K. It then hands each record starting with KS, KH or KT to Schacht, Haltung or
 * TEGebiet, which read the rest of that record from the same reader. Read returns false if any of
 * those readers reported a failure. Write creates a CSV file holding only the KENNUNG_CSV line and
 * a version line. Both methods work on fiFile and the manager given to the constructor.
 */
using System;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;
using System.Text;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Summary description for KManager.
	/// </summary>
	internal class KManager : FormatManager
	{
		internal KManager(ref ImportISYBAU96Manager manager)
		{
			extension = "K";
			this.manager = manager;
			Extension();
		}

		internal bool Read()
		{
			bool validity = true;
			bool stat = true;
			Encoding enc = Encoding.GetEncoding("iso-8859-1");
			string strValue;
			
			FortranReader ft = new FortranReader(fiFile.FullName);
			string buffer = null;
			ft.A(out buffer, 6);
			
			// A header other than KENNUNG_K logs an error and stops the import before any progress
			// is set up or any record is read.
			if(buffer.CompareTo(ImportISYBAU96Manager.KENNUNG_K)!=0)
			{
				Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("ungueltigesFormatTypK"));
				return false;
			}
			manager.SetActionMsg(ImportISYBAU96Manager.rmStr.GetString("Schritt1von4"));
			manager.SetMaxStep(ft.MaxRow);
			// Moves past the header line before the loop begins; its return value is not checked,
			// so the loop's own NextLine call decides whether records follow.
			manager.NextLine(ref ft);
			
			while(manager.NextLine(ref ft))
			{
				// Two-character record code; lines with any other code are skipped, and stat keeps
				// its value from the previous record.
				ft.A(out strValue,2);
				if(strValue=="KS")
				{
					stat = Schacht.Read(ref manager, ref ft);
				}
				else if(strValue=="KH")
				{
					stat = Haltung.Read(ref manager, ref ft);
				}
				else if(strValue=="KT")
				{
					stat = TEGebiet.Read(ref manager, ref ft);
				}
				// validity can only change from true to false, so one failing record makes Read
				// return false while the remaining records are still read.
				if(!stat) validity = stat;
			}
			ft.Close();
			ft = null;

			WriteProtokollInformation();
			return validity;
		}

		/// <summary>
		/// Produces two lines: KENNUNG_CSV alone, then VERSION followed by the version text and its
		/// major, minor and build numbers as Int16 values.
		/// </summary>
		internal void Write()
		{
			Encoding enc = Encoding.GetEncoding("iso-8859-1");
			CSVWriter w = new CSVWriter(fiFile.FullName, enc);

			// KENNUNG_CSV
			w.Write(InventoryManager.KENNUNG_CSV);
			w.NextLine();

			// Version
			w.WriteString("VERSION");
			w.WriteString(ImportISYBAU96Manager.VERSION_TEXT);
			w.WriteInt16(ImportISYBAU96Manager.VERSION_MAJOR);
			w.WriteInt16(ImportISYBAU96Manager.VERSION_MINOR);
			w.WriteInt16(ImportISYBAU96Manager.VERSION_BUILD);
			w.NextLine();
		
			w.Close();
		}

		private void WriteProtokollInformation()
		{
			// The counts are of all rows in the tables at this point, not only those added by this
			// read.
			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenSchaechteEingelesen"), manager.dsIsybau96.Schacht.Count));
			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenHaltungenEingelesen"), manager.dsIsybau96.Haltung.Count));
			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenTEGebieteEingelesen"), manager.dsIsybau96.TEGebiet.Count));
		}
	}
}
