/*
 * Parses a shaft's three fixed-column records into a Schacht row and deletes shafts that no
 * lookups under VonSchachtname or BisSchachtname still find. Read expects the reader to be on
 * record 1's number and leaves it on record 3's line.
 */
using System;
using System.Data;
using System.Resources;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	#region Schacht

	public class Schacht
	{
		#region statics

		private static void RowInit(ref ISYBAU96.SchachtRow row)
		{
			row.name = "";
			row.gkkHoch = 0;
			row.gkkRechts = 0;
			row.sohle = 0;
		}

		#endregion

		public static void Clear()
		{
		}

		/// <summary>
		/// Zero coordinates or a zero invert height are only warnings. Errors make the result
		/// false, but the row is added anyway.
		/// </summary>
		public static bool Read(ref ImportISYBAU96Manager manager, ref FortranReader ft)
		{
			bool returnvalue = true;

			ISYBAU96.SchachtRow row = manager.dsIsybau96.Schacht.NewSchachtRow();
			RowInit(ref row);

			int recordnr;
			string sName = "";
			double val = 0.0;
			// The record number is read with no skip first, so the caller must already have
			// positioned the reader on it.
			ft.I(out recordnr, 2); // 1
			if (recordnr == 1) 
			{
				ft.A(out sName, 10); 
				if (sName == "") 
				{
					returnvalue =false;
					Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeSchachtbezeichnung"));
				}
				else
				{
					row.name = sName.TrimEnd();
					sName = "";

					ft.X(10);
					// The easting (Rechtswert) and northing (Hochwert) are read as two fields of
					// width 11 with 3 decimals, after 10 skipped characters.
					ft.F(out val, 11, 3); 
					if (val == 0.0) 
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("falscherRechtswertFuerDenSchacht"), row.name));
					}
					row.gkkRechts = val;
					val = 0.0;
					
					ft.F(out val, 11, 3); 
					if (val == 0.0) 
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("falscherHochwertFuerDenSchacht"), row.name));
					}
					row.gkkHoch = val;
					val = 0.0;
					manager.NextLine(ref ft);
				}
			}
			else 
			{
				returnvalue = false;
				Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record1fehlt"));
				manager.NextLine(ref ft);
			} // 1

			ft.X(2);
			ft.I(out recordnr, 2); // 2
			if (recordnr == 2) 
			{
				ft.A(out sName, 10); 
				if (sName == "") 
				{
					returnvalue = false;
					Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeSchachtbezeichnung"));
				} 
				else if (sName.TrimEnd() == row.name.ToString())
				{
					// The invert height (Sohle) is read 41 characters after the repeated name,
					// width 8 with 3 decimals.
					ft.X(41);
					ft.F(out val, 8, 3); 
					if (val == 0.0) 
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("SchachtsohlenhoeheEvtlFehlerhaft"), row.name));
					}
					row.sohle = val;
					manager.NextLine(ref ft);
				}
				else
				{
					returnvalue = false;
					Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("keineEindeutigeSchachtbezeichnung"), row.name, sName));
					manager.NextLine(ref ft);
				}
				sName = "";
			}
			else
			{
				returnvalue = false;
				Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record2fehlt"));
				manager.NextLine(ref ft);
			} // 2

			// Record 3 is only checked and gives just a warning. The reader is not advanced past
			// this line, so the caller must move it on.
			ft.X(2);
			ft.I(out recordnr, 2); // 3
			if (recordnr != 3) 
			{
				Protokoll.WriteWarnungXML(ImportISYBAU96Manager.rmStr.GetString("Record3fehlt"));
			} // 3

			manager.dsIsybau96.Schacht.AddSchachtRow(row);
			return returnvalue;
		}

		/// <summary>
		/// Deletes every shaft whose name in column 0 is found by neither the VonSchachtname nor
		/// the BisSchachtname lookup.
		/// </summary>
		public static void DeleteRow(ref ImportISYBAU96Manager manager)
		{
			for(int i=0; i < manager.dsIsybau96.Schacht.Rows.Count; i++)
			{
				DataRow[] von = Find.GetRowsByFilter(ref manager, manager.dsIsybau96.Schacht.Rows[i].ItemArray[0].ToString(), "VonSchachtname");
				DataRow[] bis = Find.GetRowsByFilter(ref manager, manager.dsIsybau96.Schacht.Rows[i].ItemArray[0].ToString(), "BisSchachtname");
				if (von.Length == 0 && bis.Length == 0)
				{
					Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("SchachtGeloescht"), manager.dsIsybau96.Schacht.Rows[i].ItemArray[0].ToString()));
					manager.dsIsybau96.Schacht.Rows[i].Delete();
					// AcceptChanges makes the deleted row leave Rows, and stepping i back
					// re-examines the same index. Example: with S1,S2,S3 and S1 unreferenced, i
					// goes back to 0 and S2 is checked next.
					manager.dsIsybau96.Schacht.AcceptChanges();
					i--;
				}
			}
		}
	}

	#endregion
}
