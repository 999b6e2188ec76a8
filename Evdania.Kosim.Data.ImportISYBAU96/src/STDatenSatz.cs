/*
 * Reads the structures section of an ISYBAU96 ST file, which is laid out in fixed columns, and
 * stores storage structures in the dataset. STManager.Read checks the file header, then walks the
 * lines. It hands each record-1 line to the reader for that structure type; that reader consumes
 * the rest of the structure and reports through a ref flag that it has already advanced.
 * Speichereinrichtung.Read passes the overflow names from its record-6 lines to IsybauSystem.
 * GetSchwellenhoehe later looks up overflows per storage, keeps the lowest threshold, and clears
 * the IsybauSystem and Ueberlauf data. Read_SB and Write_SB save and load storage rows as XML with
 * matching element names, and STManager.Write emits a CSV header with version fields.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Resources;
using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	#region Speichereinrichtung

	public class Speichereinrichtung
	{
		#region statics

		/// <summary>
		/// Gives every column a defined value ("" or 0), so fields that the parsed records never
		/// fill still hold a value.
		/// </summary>
		public static void RowInit(ref ISYBAU96.SpeichereinrichtungRow row)
		{
			row.name = "";
			row.art = 0;
			row.langtext = "";
			row.nameUeberlauf = "";
			row.schwellenhoehe = 0;
			row.nameEinleitstelle = "";
		}

		#endregion

		public static void Clear()
		{
		}

		/// <summary>
		/// Parses records 1 to 6 of one storage structure. kennung is the 10-character name
		/// STManager has already read, and recordnr is that line's record number. A missing or
		/// mismatched record is logged as an error and makes the result false. Parsing still
		/// continues, and the row is added in every case.
		/// </summary>
		public static bool Read(ref ImportISYBAU96Manager manager, ref FortranReader ft, int recordnr, string kennung, ref bool nextline, ref bool isnextlined)
		{
			bool returnvalue = true;
			ISYBAU96.SpeichereinrichtungRow row = manager.dsIsybau96.Speichereinrichtung.NewSpeichereinrichtungRow();
			RowInit(ref row);
			ArrayList nameen = new ArrayList();
			string nameon = "";
			int art = 0;

			if (recordnr == 1) 
			{
				row.name = kennung.TrimEnd();
				ft.X(3);
				// The storage type follows three skipped characters after the type digit STManager
				// read. Values outside 1 to 6 are logged but still stored.
				ft.I(out art, 2); 
				if ((art < 1) || (art > 6)) 
				{
					Protokoll.WriteFehlerXML(
						string.Format(ImportISYBAU96Manager.rmStr.GetString("ungueltigeBauwerksart"), row.name));
					returnvalue = false;
				}
				row.art = art;
				
				// experimentell, da SYNEPS keine Speichereinrichtung.Art="Durchlass" kennt
				if (art == 5) 
				{
					row.art = 0;
				}
				art = 0;
				ft.X(11);
				ft.A(out nameon,40);
				// A missing long text is only logged as information and does not affect the
				// result.
				if (nameon == "") 
				{
					Protokoll.WriteInformationXML(
						string.Format(ImportISYBAU96Manager.rmStr.GetString("fehlenderLangtextFuerBauwerk"), row.name));
				}
				row.langtext = nameon.TrimEnd();
				nameon = "";
				nextline = manager.NextLine(ref ft);
			}
			else
			{
				Protokoll.WriteFehlerXML(
					ImportISYBAU96Manager.rmStr.GetString("Record1fehlt"));
				nextline = manager.NextLine(ref ft);
				returnvalue = false;
			} // 1

			// Each deeper record is parsed only while lines remain, so end of input stops the
			// nesting at that point. Records 2, 3 and 5 are only checked by number; their contents
			// are not read.
			if (nextline) 
			{
				ft.X(2);
				ft.I(out recordnr, 2); 
				if (recordnr == 2) 
				{
					nextline = manager.NextLine(ref ft);
				}
				else 
				{
					Protokoll.WriteFehlerXML(
						ImportISYBAU96Manager.rmStr.GetString("Record2fehlt"));
					nextline = manager.NextLine(ref ft);
					returnvalue = false;
				} // 2

				if (nextline) 
				{
					ft.X(2);
					ft.I(out recordnr, 2); 
					if (recordnr == 3) 
					{
						nextline = manager.NextLine(ref ft);
					}
					else 
					{
						Protokoll.WriteFehlerXML(
							ImportISYBAU96Manager.rmStr.GetString("Record3fehlt"));
						nextline = manager.NextLine(ref ft);
						returnvalue = false;
					} // 3

					if (nextline) 
					{
						ft.X(2);
						ft.I(out recordnr, 2); 
						if (recordnr == 4) 
						{
							ft.A(out nameon,10);
							if (nameon == "") 
							{
								Protokoll.WriteFehlerXML(
									ImportISYBAU96Manager.rmStr.GetString("fehlendeSpeichereinrichtungsbezeichnung"));
								returnvalue = false;
							}
							// Record 4 repeats the structure name. The discharge point name, 40
							// characters further on, is read only when that name matches.
							if (nameon.TrimEnd() == row.name) 
							{
								nameon = "";
								ft.X(40);
								ft.A(out nameon,10);
								row.nameEinleitstelle = nameon.TrimEnd();
								nameon = "";
								nextline = manager.NextLine(ref ft);
							}
							else 
							{
								Protokoll.WriteFehlerXML(
									string.Format(ImportISYBAU96Manager.rmStr.GetString("keineEindeutigeSpeichereinrichtungsbezeichnung"), row.name, nameon));
								nextline = manager.NextLine(ref ft);
								returnvalue = false;
							}
						}
						else 
						{
							Protokoll.WriteFehlerXML(
								ImportISYBAU96Manager.rmStr.GetString("Record4fehlt"));
							nextline = manager.NextLine(ref ft);
							returnvalue = false;
						} // 4
	
						if (nextline) 
						{
							ft.X(2);
							ft.I(out recordnr, 2); 
							if (recordnr == 5) 
							{
								nextline = manager.NextLine(ref ft);
							}
							else 
							{
								Protokoll.WriteFehlerXML(
									ImportISYBAU96Manager.rmStr.GetString("Record5fehlt"));
								nextline = manager.NextLine(ref ft);
								returnvalue = false;
							} // 5

							// The record-number check below consumes the next line whether or not
							// record 6 is present. ReReadLine then hands that line back for
							// STManager.Read.
							if (nextline) 
							{
								ft.X(2);
								ft.I(out recordnr, 2); 
								if (recordnr == 6) 
								{
									// Record 6 can repeat. Each matching line adds one overflow
									// name to nameen, and a line with a different name is skipped.
									// The loop ends at the first line whose record number is not
									// 6.
									while (recordnr==6)
									{
										ft.A(out nameon,10);
										if (nameon == "") 
										{
											Protokoll.WriteFehlerXML(
												ImportISYBAU96Manager.rmStr.GetString("fehlendeSpeichereinrichtungsbezeichnung"));
											returnvalue = false;
										}
										if (nameon.TrimEnd() == row.name) 
										{
											nameon = "";
											ft.X(6);
											ft.A(out nameon,10);
											nameen.Add(nameon.TrimEnd());
											nameon = "";
											nextline = manager.NextLine(ref ft);
											ft.X(2);
											ft.I(out recordnr, 2); 
										}
										else 
										{
											Protokoll.WriteFehlerXML(
												string.Format(
													ImportISYBAU96Manager.rmStr.GetString("keineEindeutigeSpeichereinrichtungsbezeichnung"), 
													row.name, nameon));
											nextline = manager.NextLine(ref ft);
											ft.X(2);
											ft.I(out recordnr, 2); 
											returnvalue = false;
										}
									}
								}
								// experimentell, Änderung um eine Zeile zurück zu springen, da diese Zeile bereits
								// im while-Durchlauf gelesen wird
								ft.ReReadLine();
								// letzte Zeile muss wieder gelesen werden, damit sie im STManager verarbeitet wird
							} // 6
						}
					}
				}
				
			}
			// Set on every path. It tells STManager.Read not to advance again, because this method
			// has already moved the reader.
			isnextlined = true;
			// Registered even when parsing failed. nameen is empty when no record 6 was present.
			IsybauSystem.CreateIsybauSystem(ref manager, 1, row.name, nameen);
			manager.dsIsybau96.Speichereinrichtung.AddSpeichereinrichtungRow(row);
			return returnvalue;
		}

		/// <summary>
		/// Gives each storage the lowest schwellenhoehe among the overflows linked to it by name.
		/// </summary>
		public static void GetSchwellenhoehe(ref ImportISYBAU96Manager manager)
		{
			// The action message and progress maximum are set only when storage rows exist.
			if (manager.dsIsybau96.Speichereinrichtung.Rows.Count > 0) 
			{
				manager.SetActionMsg(ImportISYBAU96Manager.rmStr.GetString("Schritt3von4"));
				manager.SetMaxStep(manager.dsIsybau96.Speichereinrichtung.Rows.Count);
			}
			foreach( ISYBAU96.SpeichereinrichtungRow srow in manager.dsIsybau96.Speichereinrichtung.Rows ) 
			{
				DataRow[] ueberlaufnamen = Find.GetRowsByFilter(ref manager, srow.name, "Ueberlaufverweise");
				int i = 0;
				foreach (ISYBAU96.IsybauSystemElementRow uurow in ueberlaufnamen) 
				{
					DataRow[] schwellenhoehe = Find.GetRowsByFilter(ref manager, uurow.wert, "Ueberlaeufe");
					if (schwellenhoehe.Length >= 1) 
					{
						ISYBAU96.UeberlaufRow urow = ((ISYBAU96.UeberlaufRow)schwellenhoehe[0]);
						// i counts matched overflows only, so the first match sets the value and
						// later matches can only lower it. Example: thresholds 102.5 and 101.8
						// give 101.8. With no match the previous value stays.
						if (i == 0) 
						{
							srow.schwellenhoehe = urow.schwellenhoehe;
						} 
						else 
						{
							if (srow.schwellenhoehe > urow.schwellenhoehe)
							{
								srow.schwellenhoehe = urow.schwellenhoehe;
							}
						}
						i++;
					}
				}
				manager.setStep();
			}
			// Clears the IsybauSystem and Ueberlauf data afterwards, so any step that needs that
			// data must run before this one.
			IsybauSystem.Clear(ref manager);
			Ueberlauf.Clear(ref manager);
		}

		/// <summary>
		/// Fills one row from child elements until the closing Speichereinrichtung tag, then adds
		/// it. Unknown elements are ignored, and missing ones keep their RowInit defaults. If input
		/// ends before the closing tag, no row is added.
		/// </summary>
		public static void Read_SB(ref ImportISYBAU96Manager manager, ref XmlTextReader tr)
		{
			ISYBAU96.SpeichereinrichtungRow row = manager.dsIsybau96.Speichereinrichtung.NewSpeichereinrichtungRow();
			RowInit(ref row);
			while ( manager.NextLine(ref tr) )
			{
				string name = String.Intern(tr.Name);
				switch (tr.NodeType)   
				{   
					case XmlNodeType.Element:   
						//      
						// Wert & Attribute lesen   
						//      
						if (tr.Name.CompareTo("Name") == 0)
						{
							row.name = XMLHelper.getElementString(tr);
						}
						else if (tr.Name.CompareTo("Art") == 0)
						{
							row.art = XMLHelper.getElementInt32(tr);
						}
						else if (tr.Name.CompareTo("Langtext") == 0)
						{
							row.langtext = XMLHelper.getElementString(tr);
						}
						else if (tr.Name.CompareTo("NameUeberlauf") == 0)
						{
							row.nameUeberlauf = XMLHelper.getElementString(tr);
						}
						else if (tr.Name.CompareTo("Schwellenhoehe") == 0)
						{
							row.schwellenhoehe = XMLHelper.getElementDouble(tr);
						}
						else if (tr.Name.CompareTo("NameEinleitstelle") == 0)
						{
							row.nameEinleitstelle = XMLHelper.getElementString(tr);
						}
						break;

					case XmlNodeType.EndElement:   
						if (tr.Name.CompareTo("Speichereinrichtung") == 0)
						{
							manager.dsIsybau96.Speichereinrichtung.AddSpeichereinrichtungRow(row);
							return;
						}
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Writes one element per row with trimmed strings and the threshold formatted with
		/// manager.nf. The element names match those Read_SB looks for.
		/// </summary>
		public static void Write_SB(ref ImportISYBAU96Manager manager, ref XmlTextWriter tw)
		{
			foreach ( ISYBAU96.SpeichereinrichtungRow row in manager.dsIsybau96.Speichereinrichtung.Rows )
			{
				tw.WriteStartElement("Speichereinrichtung");
				tw.WriteElementString("Name", row.name.Trim());
				tw.WriteElementString("Art", row.art.ToString());
				tw.WriteElementString("Langtext", row.langtext.Trim());
				tw.WriteElementString("NameUeberlauf", row.nameUeberlauf.Trim());
				tw.WriteElementString("Schwellenhoehe", row.schwellenhoehe.ToString(manager.nf)); 
				tw.WriteElementString("NameEinleitstelle", row.nameEinleitstelle.Trim());
				tw.WriteEndElement();
			}
		}
	}

	#endregion
	#region STManager

	/// <summary>
	/// Zusammenfassung für STManager.
	/// </summary>
	internal class STManager : FormatManager
	{
		#region Read

		/// <summary>
		/// The extension is set before Extension() is called.
		/// </summary>
		internal STManager( ref ImportISYBAU96Manager manager ) 
		{
			extension = "ST";

			this.manager = manager;		
			Extension();
		}

		/// <summary>
		/// Reads the ST file line by line and sends each structure to its reader; non-matching
		/// lines are skipped one at a time.
		/// </summary>
		internal bool Read()
		{
			Boolean returnvalue = true;
			string s;
			int id, art;
			bool next_line = false;
			bool next_line_done = false;
			FortranReader ft = new FortranReader(fiFile.FullName);

			string kennung = null;
			ft.A(out kennung, 6);
			// The first six characters must equal KENNUNG_ST; otherwise nothing is read.
			if (kennung.CompareTo(ImportISYBAU96Manager.KENNUNG_ST) != 0)
			{
				Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("ungueltigesISYBAU96Format"));
				return false;
			}
				
			manager.SetActionMsg(ImportISYBAU96Manager.rmStr.GetString("Schritt2von4"));
				
			manager.SetMaxStep((int)ft.MaxRow);

			next_line = manager.NextLine(ref ft);
			while(next_line) 
			{ 	
				// Line layout: 2 skipped characters, a 2-digit record number and a 10-character
				// name. A name starting with a blank is logged, and the line is not dispatched.
				ft.X(2);
				ft.I(out id, 2);
				ft.A(out s, 10);
				if (s.StartsWith(" "))
				{
					Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("BauwerksbezeichnungFehlerhaft"));
				} 
				else 
				{
					// 2+2+10+9 characters come before the type digit, so it is the 24th character
					// of the line.
					ft.X(9);
					ft.I(out art, 1);

					// Only record-1 lines with type 1, 3, 4 or 6 start a structure; any other line
					// is passed over.
					if ((id == 1) & (art == 1))		// SPEICHEREINRICHTUNG
					{
						returnvalue = Speichereinrichtung.Read(ref manager, ref ft, id, s, ref next_line, ref next_line_done);
					} 
					else if ((id == 1) & (art == 3))	// KLÄRANLAGE
					{
						returnvalue = Klaeranlage.Read(ref manager, ref ft, id, s, ref next_line, ref next_line_done);
					} 
					else if ((id == 1) & (art == 4))	// EINLEITSTELLE
					{
						returnvalue = Einleitstelle.Read(ref manager, ref ft, id, s, ref next_line, ref next_line_done);
					} 
					else if ((id == 1) & (art == 6))	// ÜBERLAUF
					{
						returnvalue = Ueberlauf.Read(ref manager, ref ft, id, s, ref next_line, ref next_line_done);
					}
				}

				// A reader that already advanced sets next_line_done, so this loop skips its own
				// NextLine once and resets the flag.
				if(next_line_done)
				{
					next_line_done = false;
				} 
				else 
				{
					next_line = manager.NextLine(ref ft);
				}
			}	
			ft.Close();
			ft=null;
			WriteProtokollInformation();
			return true;
		}

		#endregion
		#region Write

		internal void Write()
		{
			// Output is encoded as ISO-8859-1.
			Encoding win1252 = Encoding.GetEncoding("iso-8859-1");
			CSVWriter csv = new CSVWriter(fiFile.FullName, win1252);

			// The file has two lines: the CSV header marker, then a VERSION line with text and
			// three version numbers.
			csv.Write(InventoryManager.KENNUNG_CSV);
			csv.NextLine();

			csv.WriteString("VERSION");
			csv.WriteString(ImportISYBAU96Manager.VERSION_TEXT);
			csv.WriteInt16(ImportISYBAU96Manager.VERSION_MAJOR);
			csv.WriteInt16(ImportISYBAU96Manager.VERSION_MINOR);
			csv.WriteInt16(ImportISYBAU96Manager.VERSION_BUILD);
			csv.NextLine();

			csv.Close();
		}

		/// <summary>
		/// Logs the number of rows read into each of the four structure tables.
		/// </summary>
		private void WriteProtokollInformation()
		{
			// Speichereinrichtungen
			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenSpeichereinrichtungenEingelesen"),manager.dsIsybau96.Speichereinrichtung.Count));

			// Klärwerke
			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenKlaeranlagenEingelesen"),manager.dsIsybau96.Klaeranlage.Count));

			// Einleitstellen
			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenEinleitstellenEingelesen"),manager.dsIsybau96.Einleitstelle.Count, ImportISYBAU96Manager.rmStr.GetString("EinleitstellenEingelesen")));

			//Überlaufbauwerke
			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenUeberlaeufeEingelesen"),manager.dsIsybau96.Ueberlauf.Count));
		}


		#endregion

	}	
	#endregion
}
