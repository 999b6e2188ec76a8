/*
 * Fills the Klaeranlage table from a fixed-column text file, and reads and writes its rows as XML
 * elements with Name and Art children. The text reader expects a sequence of numbered records.
 * Record 1 carries the art, records 2 to 4 are only checked for their number and then passed over,
 * and any run of record 5 lines is skipped. Each call to Read adds exactly one row, even when
 * records are missing or the art is out of range.
 */
using System;
using System.Xml;
using System.Resources;
using Evdania.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Summary description for Klaeranlage.
	/// </summary>
	public class Klaeranlage
	{

		private static void RowInit(ref ISYBAU96.KlaeranlageRow row)
		{
			row.name = "";
			row.art = 0;
		}

		public static void Clear()
		{
			
		}

		/// <summary>
		/// recordnr and kennung come from the caller's already-parsed line. nextline reports
		/// whether a further line was found. isnextlined is set to true on every path.
		/// </summary>
		public static bool Read(ref ImportISYBAU96Manager manager, ref FortranReader ft, int recordnr, string kennung, ref bool nextline, ref bool isnextlined)
		{
			ISYBAU96.KlaeranlageRow rw = manager.dsIsybau96.Klaeranlage.NewKlaeranlageRow();
			RowInit(ref rw);
			int intValue = 0;
			bool status = true;
			if(recordnr==1)
			{	
				rw.name = kennung.TrimEnd();	
				ft.X(3);
				ft.I(out intValue, 2);
				// Art must lie between 1 and 6. For example, a value of 7 logs an error and sets
				// status false, but is still stored in the row.
				if (intValue<1 || intValue>6)
				{
					Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("ungueltigeBauwerksart"), rw.name));
					status = false;
				}
				rw.art = intValue;
				intValue = 0;
				nextline = manager.NextLine(ref ft);
			}
			else
			{
				// Without record 1 the row keeps its empty name and art 0, and the line is
				// consumed so the following line is checked as record 2.
				Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record1fehlt"));
				nextline = manager.NextLine(ref ft);
				status = false;
			}
			// Each nested level runs only if the previous NextLine found a line. A record with the
			// wrong number is logged and its line consumed anyway, so the next line is tested for
			// the following record number.
			if(nextline) //record 2
			{
				ft.X(2);
				ft.I(out recordnr,2);
				if (recordnr==2)
				{
					nextline = manager.NextLine(ref ft);
				}
				else
				{
					Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record2fehlt"));
					nextline = manager.NextLine(ref ft);
					status = false;
				}
				if(nextline) //record 3
				{
					ft.X(2);
					ft.I(out recordnr,2);
					if (recordnr==3)
					{
						nextline = manager.NextLine(ref ft);
					}
					else
					{
						Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record3fehlt"));
						nextline = manager.NextLine(ref ft);
						status = false;
					}
					if(nextline)	//record 4		
					{
						ft.X(2);
						ft.I(out recordnr,2);
						if (recordnr==4)
						{
							nextline = manager.NextLine(ref ft);
						}
						else
						{
							Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record4fehlt"));
							nextline = manager.NextLine(ref ft);
							status = false;
						}
                        if(nextline)//record 5
                        {
                            ft.X(2);
                            ft.I(out recordnr, 2);
                            if (recordnr == 5)
                            {
                                // Consumes consecutive record 5 lines until one with a different
                                // number is read.
                                while (recordnr == 5)
                                {
                                    nextline = manager.NextLine(ref ft);
                                    ft.X(2);
                                    ft.I(out recordnr, 2);
                                }
                            }
                            // ReReadLine is called after the record 5 check, whether or not any
                            // record 5 line was present.
                            ft.ReReadLine();
                        }
					}
				}
			}
			isnextlined = true;
			manager.dsIsybau96.Klaeranlage.AddKlaeranlageRow(rw);
			return status;
		}

		/// <summary>
		/// Fills one row from the Name and Art child elements and adds it only when the closing
		/// Klaeranlage tag is reached. If the reader runs out before that tag, the row is not
		/// added.
		/// </summary>
		public static void Read_SB(ref ImportISYBAU96Manager manager, ref XmlTextReader tr)
		{			
            ISYBAU96.KlaeranlageRow rw = manager.dsIsybau96.Klaeranlage.NewKlaeranlageRow();
            RowInit(ref rw);
			while(manager.NextLine(ref tr))
			{
				string.Intern(tr.Name);
				switch(tr.NodeType)
				{
					case XmlNodeType.Element:	
						if(tr.Name.CompareTo("Name")==0)
							rw.name = XMLHelper.getElementString(tr);
						else if(tr.Name.CompareTo("Art")==0)
							rw.art = XMLHelper.getElementInt32(tr);		
						break;
					case XmlNodeType.EndElement:	
						if(tr.Name.CompareTo("Klaeranlage")==0)
						{
							manager.dsIsybau96.Klaeranlage.AddKlaeranlageRow(rw);
							return;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Writes one Klaeranlage element per row with the name trimmed, in the layout that Read_SB
		/// reads back.
		/// </summary>
		public static void Write_SB(ref ImportISYBAU96Manager manager, ref XmlTextWriter tw)
		{
			foreach(ISYBAU96.KlaeranlageRow rw in manager.dsIsybau96.Klaeranlage.Rows)
			{
				tw.WriteStartElement("Klaeranlage"); 
				tw.WriteElementString("Name", rw.name.Trim());
				tw.WriteElementString("Art",rw.art.ToString()); 
				
				tw.WriteEndElement();
			}
		}
	}
}
