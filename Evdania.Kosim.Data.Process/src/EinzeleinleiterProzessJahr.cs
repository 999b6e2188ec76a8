/*
 * Fills and exports yearly process rows, one per ID and Jahr of a run, together with their
 * per-parameter SG rows in the KosimProcess dataset. Rows are read either from CSV through Read
 * and ReadSG, or from a binary stream through ReadBin, which calls ReadBinSG for the SG blocks
 * that follow each record. WriteBin and WriteBinSG produce that binary layout. Write and WriteSG
 * produce the text output through a ProcessWriter, with one line per yearly row and its SG groups
 * appended. In both SG readers a parameter's ID comes from its position in the input, mapped
 * through Stoffgroessen.GetID, so writers and readers must agree on the order and number of SG
 * blocks.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;

using Evdania.Kosim;
using Evdania.IO;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
	public class EinzeleinleiterProzessJahr : KosimObjekt
	{
		#region Constructors
		public EinzeleinleiterProzessJahr() {}
		#endregion
		
		#region RowInit functions
		/// <summary>
		/// Unlike the balance rows, ID is not drawn from ProcessManager; it starts at 0 and is
		/// overwritten with the value from the input.
		/// </summary>
		private static void RowInit(ref KosimProcess.EinzeleinleiterProzessJahrRow row)
		{
			// Initalizing structure-Row
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Jahr = 0;
			row.Bezeichnung = "";
			row.VQT = 0;
			row.VQNFW = 0;
			row.VQZeitreihe = 0;
			row.VQMW = 0;
		}//RowInit
		
		private static void RowInitSG(ref KosimProcess.EinzeleinleiterProzessSGJahrRow row)
		{
			// Initalizing structure-Row
			row.Simulationstyp = 0;
			row.IDRechenlauf = 0;
			row.ID = 0;
			row.Jahr = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse = "";
			row.SFT = 0;
			row.SFNFW = 0;
			row.SFTZeitreihe = 0;
			row.SFMW = 0;
			row.CT = 0;
			row.CNFW = 0;
			row.CZeitreihe = 0;
			row.CMW = 0;
		}//RowInit
		#endregion
		
		#region Read-Methods
		/// <summary>
		/// Read in CSV-structure datas of EELJahr
		/// </summary>
		/// <param name="csv">Reference to CSVReader</param>
		/// <param name="dsKosimProcess">Reference to KosimProcess-Dataset</param>
		/// <param name="manager">Reference to ProcessManager</param>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// The CSV fields are read in fixed order: Simulationstyp, IDRechenlauf, ID, Jahr, then
			// four Singles. Bezeichnung is not in the input but is looked up by ID through
			// KosimSystem.GetBezeichnung.
			KosimProcess.EinzeleinleiterProzessJahrRow row = dsKosimProcess.EinzeleinleiterProzessJahr.NewEinzeleinleiterProzessJahrRow();

			RowInit(ref row);

			row.Simulationstyp = csv.ReadInt32();
			row.IDRechenlauf = csv.ReadInt32();
			row.ID = csv.ReadInt32();
			row.Jahr = csv.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQT = csv.ReadSingle();
			row.VQNFW = csv.ReadSingle();
			row.VQZeitreihe = csv.ReadSingle();
			row.VQMW = csv.ReadSingle();
			
			dsKosimProcess.EinzeleinleiterProzessJahr.AddEinzeleinleiterProzessJahrRow(row);			
		}
		/// <summary>
		/// The SG line holds four key integers, then the number of parameters, then eight Singles
		/// per parameter. All rows created here share the four keys.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			int iSimulationstyp = csv.ReadInt32();
			int rowIDRechenlauf = csv.ReadInt32();
			int rowID = csv.ReadInt32();
			int rowJahr = csv.ReadInt32();
			
			int anzahlSG = csv.ReadInt32();

			// A count of 0 adds no rows. A count larger than the fields present makes the reader
			// run past this line's data.
			for (int i=1;i<=anzahlSG;i++)
			{
				KosimProcess.EinzeleinleiterProzessSGJahrRow row = dsKosimProcess.EinzeleinleiterProzessSGJahr.NewEinzeleinleiterProzessSGJahrRow();

				RowInitSG(ref row);

				row.Simulationstyp = iSimulationstyp;
				row.IDRechenlauf = rowIDRechenlauf;
				row.ID = rowID;
				row.Jahr = rowJahr;
				// The loop position i (1-based) is turned into the parameter ID for this
				// simulation type, and the name is looked up from that ID.
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimulationstyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFT = csv.ReadSingle();
				row.SFNFW = csv.ReadSingle();
				row.SFTZeitreihe = csv.ReadSingle();
				row.SFMW = csv.ReadSingle();
				row.CT = csv.ReadSingle();
				row.CNFW = csv.ReadSingle();
				row.CZeitreihe = csv.ReadSingle();
				row.CMW = csv.ReadSingle();
				
				dsKosimProcess.EinzeleinleiterProzessSGJahr.AddEinzeleinleiterProzessSGJahrRow(row);
			}//for
		}//Read
		#endregion
		
		#region Write-Methods
		/// <summary>
		/// Write EELJahr in dataset KosimProcess to stream
		/// </summary>
		/// <param name="dsKosimProcess">Reference to dataset KosimProcess</param>
		/// <param name="simtype">Type of Statistic</param>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// Same scheme as the balance export: filtered by the simulation type's integer value,
			// sorted by run, with the header written only before the first row.
			DataRow[] rows = dsKosimProcess.EinzeleinleiterProzessJahr.Select("(Simulationstyp = '"+((int)simtype).ToString()+"')", "IDRechenlauf", DataViewRowState.CurrentRows);
			
			bool blnfirst = true;
			foreach (KosimProcess.EinzeleinleiterProzessJahrRow row in rows)
			{
				if (blnfirst)
				{
					int iAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);

					WriteHeader(ref pw, iAnzahl);
					
					blnfirst = false;
				}//if
								
				pw.Write(ProcessManager.rmStr.GetString("EEL_Jahr"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Jahr);
				pw.Write(row.Bezeichnung);
				pw.Write(row.VQT);
				pw.Write(row.VQNFW);
				pw.Write(row.VQZeitreihe);
				pw.Write(row.VQMW);
				
				// Arguments are passed in WriteSG's order (id, rl, jahr), which differs from the
				// column order of the row itself.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);
				
				pw.NextLine();
			}//foreach
		}//Write
		
		/// <summary>
		/// The column order must match the writes in Write, and each SG group must match WriteSG.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_ID"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_Jahr"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_VQT"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_VQNFW"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_VQZeitreihe"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_VQMW"));
			
			for (int i=0; i<sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			
			pw.NextLine();
		}//WriteHeader
		
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
		{
			// Selects the SG rows of exactly one yearly row through its four keys.
			string where = "(IDRechenlauf = '"+rl.ToString()+"')";
			where += " AND (ID = '"+id.ToString()+"')";
			where += " AND (Jahr = '"+jahr.ToString()+"')";
			where += " AND (Simulationstyp = '"+((int)simtype).ToString()+"')";
			DataRow[] rows = dsKosimProcess.EinzeleinleiterProzessSGJahr.Select(where, "ID", DataViewRowState.CurrentRows);
			foreach (KosimProcess.EinzeleinleiterProzessSGJahrRow row in rows)
			{
				// Each SG group repeats ID and Jahr before the parameter, which matches the first
				// two columns in WriteHeaderSG.
				pw.Write(row.ID);
				pw.Write(row.Jahr);
				pw.Write(row.IDStoffgroesse);
				pw.Write(row.Stoffgroesse);
				pw.Write(row.SFT);
				pw.Write(row.SFNFW);
				pw.Write(row.SFTZeitreihe);
				pw.Write(row.SFMW);
				pw.Write(row.CT);
				pw.Write(row.CNFW);
				pw.Write(row.CZeitreihe);
				pw.Write(row.CMW);
			}//foreach
		}//Write
		
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_ID"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_Jahr"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_SFT"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_SFNFW"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_SFTZeitreihe"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_SFMW"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_CT"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_CNFW"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_CZeitreihe"));
			pw.Write(ProcessManager.rmStr.GetString("EELJahr_CMW"));
		}//WriteHeaderSG
		
		public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}//Write
		
		private static void WriteHeader(ref CSVWriter csv)
		{
		}//WriteHeader
		
		public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
		{
		}//Write
		
		private static void WriteHeaderSG(ref CSVWriter csv)
		{
		}//WriteHeaderSG
		#endregion
		
		#region ReadWriteBin-Methoden
		/// <summary>
		/// Simulation type and run number come from the caller. The stream supplies ID, Jahr and
		/// four Singles, in the order WriteBin writes them after its two leading integers.
		/// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess,
		                           int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			KosimProcess.EinzeleinleiterProzessJahrRow row = dsKosimProcess.EinzeleinleiterProzessJahr.NewEinzeleinleiterProzessJahrRow();

			RowInit(ref row);

			row.Simulationstyp = (int)simtype;
			row.IDRechenlauf = rechenlaufnr;					
			row.ID = bin.ReadInt32();
			row.Jahr = bin.ReadInt32();
			row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
			row.VQT = bin.ReadSingle();
			row.VQNFW = bin.ReadSingle();
			row.VQZeitreihe = bin.ReadSingle();
			row.VQMW = bin.ReadSingle();
			
			dsKosimProcess.EinzeleinleiterProzessJahr.AddEinzeleinleiterProzessJahrRow(row);
			
			// The SG blocks follow directly in the stream, so anzahlSG must equal the number of
			// blocks written, or every later read is shifted.
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG,
			          rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
		}//ReadBin		

		public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG,
		                             int rechenlaufnr, int id, int jahr, int iSimtyp)
		{
			// Each block is eight Singles. The parameter ID is not stored, so it is rebuilt from
			// the position i through Stoffgroessen.GetID.
			for (int i=1;i<=anzahlSG;i++)
			{
				KosimProcess.EinzeleinleiterProzessSGJahrRow row = dsKosimProcess.EinzeleinleiterProzessSGJahr.NewEinzeleinleiterProzessSGJahrRow();

				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;					
				row.ID = id;
				row.Jahr = jahr;
				row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
				row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
				row.SFT = bin.ReadSingle();
				row.SFNFW = bin.ReadSingle();
				row.SFTZeitreihe = bin.ReadSingle();
				row.SFMW = bin.ReadSingle();
				row.CT = bin.ReadSingle();
				row.CNFW = bin.ReadSingle();
				row.CZeitreihe = bin.ReadSingle();
				row.CMW = bin.ReadSingle();
				
				dsKosimProcess.EinzeleinleiterProzessSGJahr.AddEinzeleinleiterProzessSGJahrRow(row);
			}//for
		}//ReadBinSG
		
		/// <summary>
		/// Writes one record per yearly row of the given run and year, ordered by ID.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
		{
			// iBezug is always 0 here and is written as the second integer of each record.
			int iBezug = 0;
			DataView dv = new DataView(dsKosimProcess.EinzeleinleiterProzessJahr, "(Simulationstyp = '"+((int)simtype).ToString()+"')"
			                           +" AND (IDRechenlauf = '"+rl.ToString()+"')"
			                           +" AND (Jahr = '"+jahr.ToString()+"')", "ID", DataViewRowState.CurrentRows);
			foreach			(DataRowView row in dv)
			{
				// BINManager start and end are static fields, so after the loop they only hold the
				// positions of the last record. The int cast limits them to positions below 2^31.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;
				// Each record begins with the literal 3020, followed by iBezug; ReadBin starts
				// reading after these two integers at the ID.
				bin.Write(3020);
				bin.Write(iBezug);
				bin.Write((int)row["ID"]);
				bin.Write((int)row["Jahr"]);
				bin.Write((float)row["VQT"]);
				bin.Write((float)row["VQNFW"]);
				bin.Write((float)row["VQZeitreihe"]);
				bin.Write((float)row["VQMW"]);
				
				// The year passed on equals the row's Jahr because of the filter above.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);
				
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}//foreach
		}//WriteBin
		
		/// <summary>
		/// Writes only the eight Singles per parameter, without IDs, matching ReadBinSG. The order
		/// of these rows therefore decides which parameter each block is read back as.
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
		{
			string where = "(IDRechenlauf = '"+idRechenlauf.ToString()+"')";
			where += " AND (ID = '"+id.ToString()+"')";
			where += " AND (Jahr = '"+jahr.ToString()+"')";
			where += " AND (Simulationstyp = '"+((int)simtype).ToString()+"')";
			
			DataView dv = new DataView(dsKosimProcess.EinzeleinleiterProzessSGJahr, where, "ID", DataViewRowState.CurrentRows);
			foreach (DataRowView row in dv)
			{
				bin.Write((float)row["SFT"]);
				bin.Write((float)row["SFNFW"]);
				bin.Write((float)row["SFTZeitreihe"]);
				bin.Write((float)row["SFMW"]);
				bin.Write((float)row["CT"]);
				bin.Write((float)row["CNFW"]);
				bin.Write((float)row["CZeitreihe"]);
				bin.Write((float)row["CMW"]);
			}//foreach
		}//WriteBinSG
		#endregion		
	}//class
}//namespace
