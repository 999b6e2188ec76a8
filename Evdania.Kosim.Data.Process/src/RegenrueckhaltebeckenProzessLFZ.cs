/*
 * Moves per-basin process results and their per-substance breakdown between the typed KosimProcess
 * dataset and three formats: CSV input, a tabular text report and a binary file. Read and ReadSG
 * fill the main and substance tables from separate CSV records, while ReadBin reads a main record
 * and then, from the same stream, its substance records through ReadBinSG. Write emits one header
 * line and then one line per main row, with WriteSG appending that row's substance blocks on the
 * same line; WriteBin does the binary equivalent through WriteBinSG and stores record start and
 * end offsets in BINManager. The Get and Set helpers find rows by the key Simulationstyp,
 * IDRechenlauf and ID to read or change single columns.
 */
using System;
using System.Data;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// All members are static and work on the KosimProcess dataset passed in. The class keeps no
	/// state of its own; the only shared state it touches is BINManager.StartDatensatz and
	/// EndeDatensatz.
	/// </summary>
	public class RegenrueckhaltebeckenProzessLFZ : KosimObjekt
	{
		#region Constructors
		#endregion
		#region Methods
		#region RowInit
		/// <summary>
		/// Gives every column of a new main row a defined value before any input is read.
		/// RegressionA, RegressionB and r2 are never filled by Read or ReadBin, so they stay 0 from
		/// here until the Set methods change them.
		/// </summary>
		private static void RowInit(ref KosimProcess.RegenrueckhaltebeckenProzessLFZRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf   = 0;
			row.ID             = 0;
			row.Bezeichnung    = "";
			row.Vbeginn        = 0;
			row.Vende 		   = 0;
    		row.Nein 		   = 0;
    		row.Neind 		   = 0;
    		row.Tein 		   = 0;
    		row.Nue 		   = 0;
   			row.Nued 		   = 0;
    		row.Tue 		   = 0;
    		row.VQzu 		   = 0;
    		row.QzuMax 		   = 0;
    		row.VQRdirekt 	   = 0;
    		row.VQue 		   = 0;
    		row.QueMax 		   = 0;
    		row.VQsicker 	   = 0;
    		row.VQdr1 		   = 0;
    		row.VQdr2 		   = 0;
    		row.VVerd 		   = 0;
    		row.VFehler 	   = 0;
    		row.VFehlerProzent = 0;
    		row.Nvorh		   = 0;
    		row.Verf 		   = 0;
    		row.RegressionA    = 0;
    		row.RegressionB    = 0;
    		row.r2             = 0;           
		}
		#endregion RowInit
		
		#region RowInitSG
		/// <summary>
		/// Gives every column of a new substance row a defined value. The readers overwrite each of
		/// these fields, so the defaults only hold if a read throws part way through, before the
		/// row is added.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.RRBProzessSGLFZRow row)
		{
			row.Simulationstyp = 0;
			row.IDRechenlauf   = 0;
			row.ID             = 0;
			row.IDStoffgroesse = 0;
			row.Stoffgroesse   = "";
			row.SFzu  	       = 0;
			row.Czu   	       = 0;
			row.SFdirekt       = 0;
			row.Cdirekt		   = 0;
			row.SFue 	       = 0;
			row.Cue			   = 0;
			row.SFsicker       = 0;
			row.Csicker        = 0;
			row.SFQdr1		   = 0;
			row.Cdr1   		   = 0;
			row.SFQdr2 		   = 0;
			row.Cdr2   		   = 0;
			row.FFehler        = 0;
			row.FFehlerProzent = 0;
		}
		#endregion RowInitSG
		
		#region Read
		/// <summary>
		/// Consumes one main record from the CSV reader in a fixed order: three ints, then 21
		/// singles ending with Verf. The order of the csv calls is the file layout, so adding,
		/// removing or swapping a line shifts every later field. Substance values are not part of
		/// this record; ReadSG reads them from a separate one.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.RegenrueckhaltebeckenProzessLFZRow newRow = dsKosimProcess.RegenrueckhaltebeckenProzessLFZ.NewRegenrueckhaltebeckenProzessLFZRow();
			
			RowInit(ref newRow);
			
			// Alte und neue Werte einlesen
			newRow.Simulationstyp  = csv.ReadInt32();
			// Read in file order right after Simulationstyp; these three ints together form the
			// key that WriteSG and the Get and Set helpers later filter on.
			newRow.IDRechenlauf    = csv.ReadInt32();
			newRow.ID              = csv.ReadInt32();
			// Consumes no CSV field. The name is looked up by ID, so this must come after ID is
			// read.
			newRow.Bezeichnung     = KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.ID);
			newRow.Vbeginn         = csv.ReadSingle();
			newRow.Vende           = csv.ReadSingle();
			newRow.Nein            = csv.ReadSingle();
			newRow.Neind           = csv.ReadSingle();
			newRow.Tein            = csv.ReadSingle();
			newRow.Nue             = csv.ReadSingle();
			newRow.Nued            = csv.ReadSingle();
			newRow.Tue             = csv.ReadSingle();
			newRow.VQzu            = csv.ReadSingle();
			newRow.QzuMax          = csv.ReadSingle();
			newRow.VQRdirekt       = csv.ReadSingle();
			newRow.VQue            = csv.ReadSingle();
			newRow.QueMax          = csv.ReadSingle();
			newRow.VQsicker        = csv.ReadSingle();
			newRow.VQdr1           = csv.ReadSingle();
			newRow.VQdr2           = csv.ReadSingle();
			newRow.VVerd           = csv.ReadSingle();
			newRow.VFehler         = csv.ReadSingle();
			newRow.VFehlerProzent  = csv.ReadSingle();
			// Rounds to two decimals through double, then back to float. Math.Round defaults to
			// round-half-to-even, so 0.125 becomes 0.12 and 12.3456 becomes 12.35, stored as the
			// nearest float.
			newRow.VFehlerProzent  = (float) System.Math.Round((double)newRow.VFehlerProzent, 2);
			newRow.Nvorh           = csv.ReadSingle();
			newRow.Verf            = csv.ReadSingle();
			
			// Datensatz ans Dataset anfuegen
			dsKosimProcess.RegenrueckhaltebeckenProzessLFZ.AddRegenrueckhaltebeckenProzessLFZRow(newRow);           
		}
		#endregion Read
		
		#region ReadSG
		/// <summary>
		/// Reads one substance record: key ints, a count, then that many blocks of 14 singles,
		/// turning each block into one substance row under the same key. With count 3 it reads 4
		/// ints and 42 singles and adds 3 rows; with a count of 0 or less it adds none but still
		/// consumes the four ints.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			int tmpSimtype       = csv.ReadInt32();
			int tmpIDRechenlauf  = csv.ReadInt32();
			int tmpID            = csv.ReadInt32();
			// The number of substance blocks that follow in this same record; it controls how many
			// singles the loop consumes.
			int tmpCountSGPB     = csv.ReadInt32();
			
			// One-based on purpose: i is the position passed to Stoffgroessen.GetID, so block 1
			// maps to the first substance of this simulation type.
			for(int i = 1; i <= tmpCountSGPB; i++)
			{
    		KosimProcess.RRBProzessSGLFZRow newRow = dsKosimProcess.RRBProzessSGLFZ.NewRRBProzessSGLFZRow();
			
			RowInitSG(ref newRow);

			// Alte und neue Werte einlesen
			newRow.Simulationstyp  = tmpSimtype;
			newRow.IDRechenlauf    = tmpIDRechenlauf;
			newRow.ID              = tmpID;
			// The substance is known only by its position in the record, not by a stored ID, so
			// block order in the file must match the order Stoffgroessen uses for this simulation
			// type.
			newRow.IDStoffgroesse  = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) tmpSimtype);
			newRow.Stoffgroesse    = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, newRow.IDStoffgroesse, (Simulationstyp)newRow.Simulationstyp);
			// Fourteen singles per block, in this order; the count must match WriteSG and
			// WriteBinSG so reading and writing stay in step.
			newRow.SFzu            = csv.ReadSingle();
			newRow.Czu             = csv.ReadSingle();
			newRow.SFdirekt        = csv.ReadSingle();
			newRow.Cdirekt         = csv.ReadSingle();
			newRow.SFue            = csv.ReadSingle();
			newRow.Cue            = csv.ReadSingle();
			newRow.SFsicker        = csv.ReadSingle();
			newRow.Csicker         = csv.ReadSingle();
			newRow.SFQdr1          = csv.ReadSingle();
			newRow.Cdr1            = csv.ReadSingle();
			newRow.SFQdr2          = csv.ReadSingle();
			newRow.Cdr2            = csv.ReadSingle();
			newRow.FFehler         = csv.ReadSingle();
			// Stored as read; unlike VFehlerProzent in Read, this value is not rounded.
			newRow.FFehlerProzent  = csv.ReadSingle();
						
			// Datensatz ans Dataset anfuegen
			dsKosimProcess.RRBProzessSGLFZ.AddRRBProzessSGLFZRow(newRow);     
			}
		}
		#endregion ReadSG

		#region Write
		/// <summary>
		/// Writes every main row of one simulation type as a text table, sorted by IDRechenlauf,
		/// with one header line before the first data line. If no row matches, nothing is written
		/// at all, header included.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			string tmpSort;
			bool tmpHeader;
			int tmpCountSGPB;
			
			
			string tmpFilter = "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
			tmpSort    = "IDRechenlauf";
			
			// Select returns a snapshot array, so the loop works on a fixed set of rows even
			// though WriteSG queries the other table.
			DataRow[] dataDatarows = dsKosimProcess.RegenrueckhaltebeckenProzessLFZ.Select(tmpFilter, tmpSort, DataViewRowState.CurrentRows);
			
			tmpHeader  = true;
			
			foreach(KosimProcess.RegenrueckhaltebeckenProzessLFZRow rowData in dataDatarows)
			{
				// Kopfzeile schreiben
				if (tmpHeader == true)
				{
					// The number of substance header blocks comes from Stoffgroessen, not from the
					// rows themselves. Columns line up only when each main row has exactly that
					// many substance rows.
					tmpCountSGPB = Stoffgroessen.GetAnzahl(ref dsKosimProcess, (Simulationstyp) simtype);
					
					WriteHeader(ref pw, tmpCountSGPB);
					tmpHeader  = false;
				}
				
				// Daten schreiben
				pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRB_LFZ"));
				pw.Write(rowData.Simulationstyp);
				pw.Write(rowData.IDRechenlauf);
				pw.Write(rowData.ID);
				pw.Write(rowData.Bezeichnung);
				pw.Write(rowData.Vbeginn);
				pw.Write(rowData.Vende);
				pw.Write(rowData.Nein);
				pw.Write(rowData.Neind);
				pw.Write(rowData.Tein);
				pw.Write(rowData.Nue);
				pw.Write(rowData.Nued);
				pw.Write(rowData.Tue);
			    pw.Write(rowData.VQzu);
			    pw.Write(rowData.QzuMax);
			    pw.Write(rowData.VQRdirekt);
			    pw.Write(rowData.VQue);
			    pw.Write(rowData.QueMax);
			    pw.Write(rowData.VQsicker);
			    pw.Write(rowData.VQdr1);
			    pw.Write(rowData.VQdr2);
			    pw.Write(rowData.VVerd);
			    pw.Write(rowData.VFehler);
			    pw.Write(rowData.VFehlerProzent);
			    pw.Write(rowData.Nvorh);
			    pw.Write(rowData.Verf);
			    // These three columns are written only by this text output; WriteBin leaves them
			    // out and neither reader fills them.
			    pw.Write(rowData.RegressionA);
			    pw.Write(rowData.RegressionB);
			    pw.Write(rowData.r2);

			    // Stoffgroessendaten
			    WriteSG(ref dsKosimProcess, simtype, ref pw, rowData.ID, rowData.IDRechenlauf);
			    
			    // Datensatzende
			    pw.NextLine();
			}
		}
		#endregion Write
		
		#region WriteHeader
		/// <summary>
		/// Writes 29 main column labels in the same order as Write's fields, then sgAnzahl blocks
		/// of 17 substance labels, then ends the line. With sgAnzahl 2 the header has 29 + 34 = 63
		/// columns.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Typ"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Simulationstyp"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_IDRechenlauf"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_ID"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Bezeichnung"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Vbeginn"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Vende"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Nein"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Neind"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Tein"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Nue"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Nued"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Tue"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VQzu"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_QzuMax"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VQRdirekt"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VQue"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_QueMax"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VQsicker"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VQdr1"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VQdr2"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VVerd"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VFehler"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_VFehlerProzent"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Nvorh"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Verf"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_RegressionA"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_RegressionB"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_r2"));
			
			// SG Header
			for(int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			
			// NextLine
			pw.NextLine();
		}
		#endregion WriteHeader
		
		#region WriteSG
		/// <summary>
		/// Writes the substance rows of one main row as consecutive 17-field blocks on the current
		/// line. Every selected row has the same ID, so sorting by ID does not set the order of the
		/// blocks. With no matching rows nothing is written, and the line ends up shorter than the
		/// header.
		/// </summary>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
		{
			string tmpFilter;
			string tmpSort;
			
			// All three key parts are needed; without Simulationstyp or IDRechenlauf, rows from
			// other runs or types with the same ID would be mixed into this line.
			tmpFilter  = "(IDRechenlauf = '" + rl.ToString() + "')";
			tmpFilter += " AND (ID = '" + id.ToString() + "')";
			tmpFilter += " AND (Simulationstyp = '" + ((int) simtype).ToString() + "')";
			tmpSort    = "ID";
			
			DataRow[] dataDatarows = dsKosimProcess.RRBProzessSGLFZ.Select(tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(KosimProcess.RRBProzessSGLFZRow rowData in dataDatarows)
			{
			    pw.Write(rowData.ID);
				pw.Write(rowData.IDStoffgroesse);
				pw.Write(rowData.Stoffgroesse);
				pw.Write(rowData.SFzu);
				pw.Write(rowData.Czu);
				pw.Write(rowData.SFdirekt);
				pw.Write(rowData.Cdirekt);
				pw.Write(rowData.SFue);
				pw.Write(rowData.Cue);
				pw.Write(rowData.SFsicker);
				pw.Write(rowData.Csicker);
				pw.Write(rowData.SFQdr1);
				pw.Write(rowData.Cdr1);
				pw.Write(rowData.SFQdr2);
				pw.Write(rowData.Cdr2);
				pw.Write(rowData.FFehler);
				pw.Write(rowData.FFehlerProzent);
			}
			// KEIN NextLine; da Stoffgroessendaten am selben Datensatzende stehen
			// sollen wie die RRB-Prozessdaten
		}
		#endregion WriteSG
		
		#region WriteHeaderSG
		/// <summary>
		/// Labels one substance block in the same 17-field order that WriteSG writes; RRBLFZ_ID is
		/// reused for the leading ID field.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{		
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_ID"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_IDStoffgroesse"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Stoffgroesse"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_SFzu"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Czu"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_SFdirekt"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Cdirekt"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_SFue"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Cue"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_SFsicker"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Csicker"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_SFQdr1"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Cdr1"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_SFQdr2"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_Cdr2"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_FFehler"));
			pw.Write(Evdania.Kosim.Data.Process.ProcessManager.rmStr.GetString("RRBLFZ_FFehlerProzent"));
		}
		#endregion
		
		#region ReadBin
		
		/// <summary>
		/// Reads one binary main record and its substance blocks from a BinaryReader. Simulation
		/// type and run number come from the caller, not from the stream; the stream must be
		/// positioned at the ID, so the two ints WriteBin writes before ID must already have been
		/// consumed. The record is 4 + 21×4 bytes, then anzahlSG × 56 bytes; with anzahlSG 2 that
		/// is 200 bytes.
		/// </summary>
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr,
		                           Simulationstyp simtype)
		{
			KosimProcess.RegenrueckhaltebeckenProzessLFZRow newRow = dsKosimProcess.RegenrueckhaltebeckenProzessLFZ.NewRegenrueckhaltebeckenProzessLFZRow();
			
			RowInit(ref newRow);
			
			// Alte und neue Werte einlesen
			newRow.Simulationstyp  = (int) simtype;
			newRow.IDRechenlauf    = rechenlaufnr;
			newRow.ID              = bin.ReadInt32();
			// The name comes from a lookup by ID and is not part of the binary record.
			newRow.Bezeichnung     = KosimSystem.GetBezeichnung(ref dsKosimProcess, newRow.ID);
			newRow.Vbeginn         = bin.ReadSingle();
			newRow.Vende           = bin.ReadSingle();
			newRow.Nein            = bin.ReadSingle();
			newRow.Neind           = bin.ReadSingle();
			newRow.Tein            = bin.ReadSingle();
			newRow.Nue             = bin.ReadSingle();
			newRow.Nued            = bin.ReadSingle();
			newRow.Tue             = bin.ReadSingle();
			newRow.VQzu            = bin.ReadSingle();
			newRow.QzuMax          = bin.ReadSingle();
			newRow.VQRdirekt       = bin.ReadSingle();
			newRow.VQue            = bin.ReadSingle();
			newRow.QueMax          = bin.ReadSingle();
			newRow.VQsicker        = bin.ReadSingle();
			newRow.VQdr1           = bin.ReadSingle();
			newRow.VQdr2           = bin.ReadSingle();
			newRow.VVerd           = bin.ReadSingle();
			newRow.VFehler         = bin.ReadSingle();
			newRow.VFehlerProzent  = bin.ReadSingle();
			// Same two-decimal, half-to-even rounding as in Read.
			newRow.VFehlerProzent  = (float) System.Math.Round((double)newRow.VFehlerProzent, 2);
			newRow.Nvorh           = bin.ReadSingle();
			newRow.Verf            = bin.ReadSingle();
			// Datensatz ans Dataset anfuegen
			dsKosimProcess.RegenrueckhaltebeckenProzessLFZ.AddRegenrueckhaltebeckenProzessLFZRow(newRow);           
		
			// The substance blocks follow the main fields directly in the stream, so they must be
			// read now before anything else uses the reader. The main row is already added at this
			// point, so a failure inside ReadBinSG leaves it in the table without its substance
			// rows.
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, newRow.ID, newRow.Simulationstyp);
		}

		/// <summary>
		/// Reads anzahlSG blocks of 14 singles (56 bytes each) and adds one substance row per block
		/// under the given key. The blocks carry no substance ID; block i is mapped through
		/// Stoffgroessen.GetID by position, so anzahlSG and the order must match what WriteBinSG
		/// wrote.
		/// </summary>
		public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{			
			// Stoffgroessendaten
			for(int i = 1; i <= anzahlSG; i++)
			{
			
			KosimProcess.RRBProzessSGLFZRow newRow = dsKosimProcess.RRBProzessSGLFZ.NewRRBProzessSGLFZRow();
			
			RowInitSG(ref newRow);

			// Alte und neue Werte einlesen
			newRow.Simulationstyp  = iSimtyp;
			newRow.IDRechenlauf    = rechenlaufnr;
			newRow.ID              = id;
			newRow.IDStoffgroesse  = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
			newRow.Stoffgroesse    = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, newRow.IDStoffgroesse, (Simulationstyp)newRow.Simulationstyp);
			newRow.SFzu            = bin.ReadSingle();
			newRow.Czu             = bin.ReadSingle();
			newRow.SFdirekt        = bin.ReadSingle();
			newRow.Cdirekt         = bin.ReadSingle();
			newRow.SFue            = bin.ReadSingle();
			newRow.Cue             = bin.ReadSingle();
			newRow.SFsicker        = bin.ReadSingle();
			newRow.Csicker         = bin.ReadSingle();
			newRow.SFQdr1          = bin.ReadSingle();
			newRow.Cdr1            = bin.ReadSingle();
			newRow.SFQdr2          = bin.ReadSingle();
			newRow.Cdr2            = bin.ReadSingle();
			newRow.FFehler         = bin.ReadSingle();
			newRow.FFehlerProzent  = bin.ReadSingle();
					
			// Datensatz ans Dataset anfuegen
			dsKosimProcess.RRBProzessSGLFZ.AddRRBProzessSGLFZRow(newRow); 
			}
		}
		
		#endregion ReadBin
		
		#region WriteBin
		/// <summary>
		/// Writes every main row of one simulation type and run, sorted by ID, as a binary record:
		/// the constant 3060, a status of 0, the ID, 21 floats, then the row's substance floats.
		/// The BINManager positions are overwritten on each record, so after the loop they describe
		/// only the last record written; with no matching rows they are left unchanged.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			int tmpStatus = 0;
			string tmpFilter;
			string tmpSort;
			DataView tmpDataView;
			
			tmpFilter  = "(Simulationstyp = '" + ((int) simtype).ToString() + "')";
			tmpFilter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			tmpSort    = "ID";
			
			// The indexer casts below unbox the stored values, so each of these columns must hold
			// an int or a float respectively, or the cast throws.
			tmpDataView = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);
			
			foreach(DataRowView rowData in tmpDataView)
			{
				// Nimmt die Position des begin des Datensatz im File auf
				BINManager.StartDatensatz = (int) bin.BaseStream.Position;
			    bin.Write(3060);
			    bin.Write(tmpStatus);
			    bin.Write((int) rowData["ID"]);
			    bin.Write((float) rowData["Vbeginn"]);
			    bin.Write((float) rowData["Vende"]);
			    bin.Write((float) rowData["Nein"]);
			    bin.Write((float) rowData["Neind"]);
			    bin.Write((float) rowData["Tein"]);
			    bin.Write((float) rowData["Nue"]);
			    bin.Write((float) rowData["Nued"]);
			    bin.Write((float) rowData["Tue"]);
			    bin.Write((float) rowData["VQzu"]);
			    bin.Write((float) rowData["QzuMax"]);
			    bin.Write((float) rowData["VQRdirekt"]);
			    bin.Write((float) rowData["VQue"]);
			    bin.Write((float) rowData["QueMax"]);
			    bin.Write((float) rowData["VQsicker"]);
			    bin.Write((float) rowData["VQdr1"]);
			    bin.Write((float) rowData["VQdr2"]);
			    bin.Write((float) rowData["VVerd"]);
			    bin.Write((float) rowData["VFehler"]);
			    bin.Write((float) rowData["VFehlerProzent"]);
			    bin.Write((float) rowData["Nvorh"]);
			    bin.Write((float) rowData["Verf"]);

			    // Stoffgroessendaten
			    WriteBinSG(ref bin, ref dsKosimProcess, (int) rowData["IDRechenlauf"], (int) rowData["ID"], simtype);

			    // Nimmt die Position des Datensatzendes im File auf
				BINManager.EndeDatensatz = (int) bin.BaseStream.Position;
			}
		}
		#endregion WriteBin
		
		#region WriteBinSG
		/// <summary>
		/// Writes 14 floats for each matching substance row, with no ID, count or substance ID, so
		/// a reader must know the number of blocks and their order beforehand, as ReadBinSG does
		/// through anzahlSG and Stoffgroessen.
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
		{
			string tmpFilter;
			string tmpSort;
			DataView tmpDataView;
			
			// ACHTUNG: falls auf dieses Dataview aus mehreren Projekten gleichzeitig zugegriffen wird,
			// kommt es zu Laufzeitfehlern, deshalb einfach bei jedem Schreibzugriff neu erzeugen
			
			tmpFilter  = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			tmpFilter += " AND (ID = '" + id.ToString() + "')";
			tmpFilter += " AND (Simulationstyp = '" + ((int) simtype).ToString() + "')";
			tmpSort    = "ID";
			
			// With no matching rows, nothing is written and the record has no substance part.
			tmpDataView = new DataView(dsKosimProcess.RRBProzessSGLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);
			
			foreach(DataRowView rowData in tmpDataView)
			{
				bin.Write((float) rowData["SFzu"]);
				bin.Write((float) rowData["Czu"]);
				bin.Write((float) rowData["SFdirekt"]);
				bin.Write((float) rowData["Cdirekt"]);
				bin.Write((float) rowData["SFue"]);
				bin.Write((float) rowData["Cue"]);
				bin.Write((float) rowData["SFsicker"]);
				bin.Write((float) rowData["Csicker"]);
				bin.Write((float) rowData["SFQdr1"]);
				bin.Write((float) rowData["Cdr1"]);
				bin.Write((float) rowData["SFQdr2"]);
				bin.Write((float) rowData["Cdr2"]);
				bin.Write((float) rowData["FFehler"]);
				bin.Write((float) rowData["FFehlerProzent"]);
			}
		}
		#endregion WriteBinSG
		#endregion Methods

		#region GetVerf
		//gibt Verfahren des RRB-Prozesses zurück
		public static float GetVerf(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
		{
			// Like every Get helper below, it returns the value of the first matching row in table
			// order, because the sort is null, or 0 when no row matches. A returned 0 therefore
			// cannot be told apart from a stored 0.
			string tmpFilter;
		    string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				// Returning inside foreach ends the enumeration after the first match; any
				// duplicates with the same key are ignored.
				return (float) rowData["Verf"];
			}
			
			return 0;
		}
		#endregion GetVerf
		
		#region GetNvorh
		//gibt Nvorh von RRB-Prozess zurück
		public static float GetNvorh(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
		{
			// Same lookup as GetVerf, reading the Nvorh column instead.
			string tmpFilter;
			string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				return (float) rowData["Nvorh"];
			}
			
			return 0;
		}
	#endregion GetNvorh
		
		#region SetVerf
		//Verfahren von RRB-Prozess wird gesetzt
		public static void SetVerf(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float Verf)
		{
			// Unlike the getters, this sets Verf on every row that matches the key, and does
			// nothing when none matches.
			string tmpFilter;
			string tmpSort = null;
	
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				rowData["Verf"] = Verf;
			}
		}
		#endregion SetVerf
		
		#region SetNvorh
		//Nvorh von RRB-Prozess wird gesetzt
		public static void SetNvorh(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float Nvorh)
		{
			// Sets Nvorh on every matching row; with no match the call has no effect and gives no
			// signal.
			string tmpFilter;
			string tmpSort = null;
	
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				rowData["Nvorh"] = Nvorh;
			}
		}
		#endregion SetNvorh
		
		#region GetARegressionsgerade
		//gibt A Wert der Regressionsgerade von RRB-Prozess zurück
		public static float GetARegressionsgerade(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
		{
			// Returns RegressionA of the first matching row, or 0 if none. Since the readers never
			// fill this column, it is 0 until SetARegressionsgerade has run for that key.
			string tmpFilter;
			string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				return (float) rowData["RegressionA"];
			}
			
			return 0;
		}
		
		/// <summary>
		/// Sets RegressionA on every matching row. The value is kept only in memory and in Write's
		/// text output.
		/// </summary>
		public static void SetARegressionsgerade(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float a)
		{
			string tmpFilter;
			string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				rowData["RegressionA"] = a;
			}
		}
		#endregion GetARegressionsgerade
		
        #region GetBRegressionsgerade
		//gibt B Wert der Regressionsgerade von RRB-Prozess zurück
		public static float GetBRegressionsgerade(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
		{
			// Returns RegressionB of the first matching row, or 0 when no row has the key.
			string tmpFilter;
			string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				return (float) rowData["RegressionB"];
			}
			
			return 0;
		}
		
		/// <summary>
		/// Sets RegressionB on every matching row; a missing key is silently ignored.
		/// </summary>
		public static void SetBRegressionsgerade(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float b)
		{
			string tmpFilter;
			string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);

			foreach(DataRowView rowData in dataviewdata)
			{
				rowData["RegressionB"] = b;
			}
		}
		#endregion GetBRegressionsgerade
		
        #region SetKorrelationskoeffizient
		//Korrelationskoeffizient von RRB-Prozess wird gesetzt
		internal static void SetKorrelationskoeffizient(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess,Simulationstyp sSimtype, int iRL, int idBW, float r2)
		{
			// Internal, like GetKorrelationskoeffizient, so only code in the same assembly can set
			// r2. It sets the value on every matching row.
			string tmpFilter;
			string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);
			
			foreach(DataRowView rowData in dataviewdata)
			{
				rowData["r2"] = r2;
			}
		}
		#endregion SetKorrelationskoeffizient
		
		#region GetKorrelationskoeffizient
		//gibt Wert von Bestimmtheitsmaß r2 von RRB-Prozess zurück
		internal static float GetKorrelationskoeffizient(ref Evdania.Kosim.Data.Process.KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
		{
			// Returns r2 of the first matching row, or 0 if none, which is also the value left by
			// RowInit when nothing has set it.
			string tmpFilter;
			string tmpSort = null;
			tmpFilter   = "(Simulationstyp = '" + ((int) sSimtype).ToString() + "')";
			tmpFilter  += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
			tmpFilter  += " AND (ID = '" + idBW.ToString() + "')";
			
			DataView dataviewdata = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, tmpFilter, tmpSort, DataViewRowState.CurrentRows);
			
			foreach(DataRowView rowData in dataviewdata)
			{
				return (float) rowData["r2"];
			}
			
			return 0;
		}
		#endregion GetKorrelationskoeffizient
	}
}
