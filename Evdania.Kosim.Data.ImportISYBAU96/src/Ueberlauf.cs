/*
 * Parses one overflow block of fixed-width records 1 to 5 into a new Ueberlauf row. The caller has
 * already read record 1's number and name. Each later line is fetched with manager.NextLine and
 * starts with two skipped columns and a two-digit record number. Only record 3 carries data: a
 * name that must equal record 1's, and the schwellenhoehe.
 */
using System;
using System.Data;

using static Evdania.Kosim.Data.ImportISYBAU96.ISYBAU96;
using Evdania.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Summary description for Ueberlauf.
	/// </summary>
	public class Ueberlauf
	{
		private static void RowInit(ref UeberlaufRow row)
		{
			row.name = "";
			row.schwellenhoehe = 0;
		}

		public static void Clear(ref ImportISYBAU96Manager manager)
		{
			manager.dsIsybau96.Ueberlauf.Clear();
		}

		public static bool Read(ref ImportISYBAU96Manager manager, ref FortranReader ft, int recordnr, string kennung, ref bool nextline, ref bool isnextlined)
		{
			UeberlaufRow rowUe = manager.dsIsybau96.Ueberlauf.NewUeberlaufRow(); 
			Ueberlauf.RowInit(ref rowUe);

			string name = "";
			double wert = 0;

			bool ok = true;

			// A missing record logs an error and sets ok to false, but reading still moves to the
			// next line; a false nextline ends the block early.
			if (recordnr == 1)
			{
				rowUe.name = kennung.TrimEnd();
				nextline = manager.NextLine(ref ft);
			}		
			else
			{
				Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record1fehlt"));
				nextline = manager.NextLine(ref ft);
				ok = false;
			}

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
					Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record 2 fehlt"));
					nextline = manager.NextLine(ref ft);
					ok = false;
				}
				
				if (nextline)
				{
					ft.X(2);
					ft.I(out recordnr, 2);
					if (recordnr == 3)
					{
						ft.A(out name, 10);
						if (name == "")
						{
							Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeUeberlaufsbezeichnung"));
							ok = false;
						}
						// The schwellenhoehe sits 35 columns after the ten-character name and is
						// seven wide with two decimals; if the names differ it stays 0.
						if(name.TrimEnd() == rowUe.name)
						{
							name = "";
							ft.X(35);
							
							ft.F(out wert, 7, 2);
							rowUe.schwellenhoehe = wert;
							wert = 0;

							nextline = manager.NextLine(ref ft);
						}
						else 
						{	
							Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("keineEindeutigeUeberlaufsbezeichnung"), rowUe.name, name));
							nextline = manager.NextLine(ref ft);
							ok = false;
						}
				
					}
					else
					{
						Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record 3 fehlt"));
						nextline = manager.NextLine(ref ft);
						ok = false;
					}
				

					if (nextline)
					{
						ft.X(2);
						ft.I(out recordnr, 2);
						if (recordnr == 4)
						{
							nextline = nextline = manager.NextLine(ref ft);
						}
						else
						{
							Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record 4 fehlt"));
							nextline = nextline = manager.NextLine(ref ft);
							ok = false;
						}

						if (nextline)
						{
							ft.X(2);
							ft.I(out recordnr, 2);
							if (recordnr == 5)
							{
								// Any number of record 5 lines are consumed. The first line with
								// another number stops the loop, and ReReadLine is called while
								// that line is current.
								while (recordnr == 5)
								{
									nextline = manager.NextLine(ref ft);
									ft.X(2);
									ft.I(out recordnr, 2);
								}
							}
							ft.ReReadLine();
						}
					}
				}
			}
						
			// isnextlined is set on every path, and the row is added even when ok is false.
			isnextlined = true;

			manager.dsIsybau96.Ueberlauf.AddUeberlaufRow(rowUe);

			return ok;

		}
	}
}
