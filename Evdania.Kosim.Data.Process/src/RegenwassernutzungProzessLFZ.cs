/*
 * Moves rainwater-use process results between engine output and two tables of a KosimProcess
 * dataset, and writes them back out as a text report and as binary records. A main row holds one
 * ID's volumes, counts, times and ratios for one calculation run and simulation type. Substance
 * rows carry the same three keys plus a substance ID and name. Read, ReadSG, ReadBin and ReadBinSG
 * build rows by first defaulting every column, then filling fields in exact stream order. Write
 * and WriteBin walk the main rows and, for each one, append the matching substance rows, so each
 * writer relies on readers consuming fields in the same sequence.
 */
#region Using Directives

using Evdania.IO;
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;

#endregion

namespace Evdania.Kosim.Data.Process
{
   /// <summary>
   /// Holds no state: every member except the empty constructor is static and works only on the
   /// dataset, reader or writer passed in.
   /// </summary>
   public class RegenwassernutzungProzessLFZ : KosimObjekt
   {
		#region Constructor
		
		public RegenwassernutzungProzessLFZ()
		{
		}

		#endregion

		#region Public Methods
	   /// <summary>
	   /// Gives every column of a fresh main row a zero or empty value before any field is filled,
	   /// so no column is left as DBNull when the row is added.
	   /// </summary>
	   private static void RowInit(ref KosimProcess.RegenwassernutzungProzessLFZRow row)
      {
			row.Simulationstyp = 0; 
	      row.IDRechenlauf = 0; 
	      row.ID = 0; 
	      row.Bezeichnung = ""; 
	      row.Vbeginn = 0.0f; 
	      row.Vende = 0.0f; 
	      row.Nein = 0.0f; 
	      row.Neind = 0.0f; 
	      row.Tein = 0.0f; 
	      row.Nue = 0.0f; 
	      row.Nued = 0.0f; 
	      row.Tue = 0.0f; 
	      row.VQzu = 0.0f; 
	      row.QzuMax = 0.0f; 
	      row.VQue = 0.0f; 
	      row.QueMax = 0.0f; 
	      row.VQabdr = 0.0f; 
	      row.VQent = 0.0f; 
	      row.VQEinspeisung = 0.0f; 
	      row.Nutzungsgrad = 0.0f; 
	      row.Substitutionsgrad = 0.0f; 
	      row.VFehler = 0.0f; 
	      row.VFehlerProzent = 0.0f; 
		}

		/// <summary>
		/// Defaults every column of a fresh substance row in the same way as RowInit, so only the
		/// columns the readers fill carry data.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.RegenwassernutzungProzessSGLFZRow row)
		{
			row.Simulationstyp = 0; 
	      row.IDRechenlauf = 0; 
	      row.ID = 0; 
	      row.IDStoffgroesse = 0; 
	      row.Stoffgroesse = ""; 
	      row.SFzu = 0.0f; 
	      row.Czu = 0.0f; 
	      row.SFdirekt = 0.0f; 
	      row.Cdirekt = 0.0f; 
	      row.SFue = 0.0f; 
	      row.Cue = 0.0f; 
	      row.SFQdr = 0.0f; 
	      row.Cdr = 0.0f; 
	      row.SFQent = 0.0f; 
	      row.Cent = 0.0f; 
	      row.FFehler = 0.0f; 
	      row.FFehlerProzent = 0.0f; 
		}

		/// <summary>
		/// Consumes one main record from the CSV reader's current position: three integers followed
		/// by 19 singles. If any read throws, the row is never added.
		/// </summary>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			KosimProcess.RegenwassernutzungProzessLFZRow row = dsKosimProcess.RegenwassernutzungProzessLFZ.NewRegenwassernutzungProzessLFZRow();
			RowInit(ref row);

			// The field order is that of the engine's text result record, which has no name
			// column; the process list Write emits (marker RWN_LFZ, with the name) is not read back.
			row.Simulationstyp = csv.ReadInt32();
	      row.IDRechenlauf = csv.ReadInt32(); 
	      row.ID = csv.ReadInt32(); 
		  // The name is not in the record, so it is looked up in the dataset by the ID just read.
		  row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
		   
	      row.Vbeginn = csv.ReadSingle(); 
	      row.Vende = csv.ReadSingle(); 
	      row.Nein = csv.ReadSingle(); 
	      row.Neind = csv.ReadSingle(); 
	      row.Tein = csv.ReadSingle(); 
	      row.Nue = csv.ReadSingle(); 
	      row.Nued = csv.ReadSingle(); 
	      row.Tue = csv.ReadSingle(); 
	      row.VQzu = csv.ReadSingle(); 
	      row.QzuMax = csv.ReadSingle(); 
	      row.VQue = csv.ReadSingle(); 
	      row.QueMax = csv.ReadSingle(); 
	      row.VQabdr = csv.ReadSingle(); 
	      row.VQent = csv.ReadSingle(); 
	      row.VQEinspeisung = csv.ReadSingle(); 
	      row.Nutzungsgrad = csv.ReadSingle(); 
	      row.Substitutionsgrad = csv.ReadSingle(); 
	      row.VFehler = csv.ReadSingle(); 
	      row.VFehlerProzent = csv.ReadSingle();

		  // Keeps two decimals, so 3.14159 is stored as 3.14 before the row enters the table.
		  row.VFehlerProzent = (float)Math.Round(row.VFehlerProzent, 2);

		  dsKosimProcess.RegenwassernutzungProzessLFZ.AddRegenwassernutzungProzessLFZRow(row);
		}

		/// <summary>
		/// Consumes a four-integer header (simulation type, run, ID, substance count), then one
		/// block of 12 singles per substance. With a count of zero or less the loop is skipped and
		/// no rows are added, but the header has still been consumed.
		/// </summary>
		public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			int iSimtyp = csv.ReadInt32();
			int iIDRechenlauf = csv.ReadInt32();
			int iID = csv.ReadInt32();
			int iStoffgroessenAnzahl = csv.ReadInt32();
			// The block's 1-based position, together with the simulation type, is passed to
			// Stoffgroessen.GetID to obtain the substance ID. The n-th block in the stream is thus
			// tied to the n-th position of that lookup.
			for (int iStoffgroesse = 1; iStoffgroesse <= iStoffgroessenAnzahl; iStoffgroesse++)
			{
				KosimProcess.RegenwassernutzungProzessSGLFZRow row = dsKosimProcess.RegenwassernutzungProzessSGLFZ.NewRegenwassernutzungProzessSGLFZRow();
				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = iIDRechenlauf;
				row.ID = iID;
            row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iStoffgroesse,
                                   (Simulationstyp)iSimtyp);
            row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

            row.SFzu = csv.ReadSingle();
            row.Czu = csv.ReadSingle();
            row.SFdirekt = csv.ReadSingle();
            row.Cdirekt = csv.ReadSingle();
            row.SFue = csv.ReadSingle();
            row.Cue = csv.ReadSingle();
            row.SFQdr = csv.ReadSingle();
            row.Cdr = csv.ReadSingle();
            row.SFQent = csv.ReadSingle();
            row.Cent = csv.ReadSingle();
            row.FFehler = csv.ReadSingle();
				row.FFehlerProzent = csv.ReadSingle();
            
				dsKosimProcess.RegenwassernutzungProzessSGLFZ.AddRegenwassernutzungProzessSGLFZRow(row);
			}
		}

		/// <summary>
		/// Emits every main row of the given simulation type as one text line, ordered by
		/// IDRechenlauf. The header is written only when the first row is reached, so a type with
		/// no rows produces no output at all.
		/// </summary>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "IDRechenlauf";

			DataRow[] rows = dsKosimProcess.RegenwassernutzungProzessLFZ.Select(filter, sort, DataViewRowState.CurrentRows);

         bool isFirstRow = true;
			foreach(KosimProcess.RegenwassernutzungProzessLFZRow row in rows)
			{
            if (isFirstRow)
            {
               // The header repeats the substance column group GetAnzahl times. With 3 substances
               // that gives 24 main header cells plus 3 × 15 = 45 substance cells, 69 in total.
               int iStoffgrößenAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
               WriteHeader(ref pw, iStoffgrößenAnzahl);
               isFirstRow = false;
            }

				// The resource marker fills the first cell, lining up with the RWNLFZ_Typ header
				// column.
				pw.Write(ProcessManager.rmStr.GetString("RWN_LFZ"));
				
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);

				pw.Write(row.Vbeginn);
				pw.Write(row.Vende);
				pw.Write(row.Nein);
				pw.Write(row.Neind);
				pw.Write(row.Tein);
				pw.Write(row.Nue);
				pw.Write(row.Nued);
				pw.Write(row.Tue);
				pw.Write(row.VQzu);
				pw.Write(row.QzuMax);
				pw.Write(row.VQue);
				pw.Write(row.QueMax);
				pw.Write(row.VQabdr);
				pw.Write(row.VQent);
				pw.Write(row.VQEinspeisung);
				pw.Write(row.Nutzungsgrad);
				pw.Write(row.Substitutionsgrad);
				pw.Write(row.VFehler);
				pw.Write(row.VFehlerProzent);

				// Substance values are appended to the same line before NextLine, so every line
				// holds the 24 main cells followed by 15 cells per matching substance row.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
				pw.NextLine();
			}
		}
		
		/// <summary>
		/// Writes the header line: 24 main captions in the same order Write uses for data, then
		/// sgAnzahl copies of the substance captions, then ends the line.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Typ"));

			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_ID"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Bezeichnung"));
			
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Vbeginn"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Vende"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Nein"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Neind"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Tein"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Nue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Nued"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Tue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_QzuMax"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_VQue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_QueMax"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_VQabdr"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_VQent"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_VQEinspeisung"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Nutzungsgrad"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Substitutionsgrad"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_VFehler"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_VFehlerProzent"));

			for(int sg = 0; sg < sgAnzahl; sg++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}

    /// <summary>
    /// Selects the substance rows matching run, ID and simulation type and writes 15 cells for each
    /// one. It does not end the line; Write calls NextLine after it returns.
    /// </summary>
    public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
    {
      string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
      filter += " AND (ID = '" + id.ToString() + "')";
      filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
      string sort = "ID";

      DataRow[] rows = dsKosimProcess.RegenwassernutzungProzessSGLFZ.Select(filter, sort, DataViewRowState.CurrentRows);

      foreach (KosimProcess.RegenwassernutzungProzessSGLFZRow row in rows)
      {
        pw.Write(row.ID);
        pw.Write(row.IDStoffgroesse);
        pw.Write(row.Stoffgroesse);
        pw.Write(row.SFzu);
        pw.Write(row.Czu);
        pw.Write(row.SFdirekt);
        pw.Write(row.Cdirekt);
        pw.Write(row.SFue);
        pw.Write(row.Cue);
        pw.Write(row.SFQdr);
        pw.Write(row.Cdr);
        pw.Write(row.SFQent);
        pw.Write(row.Cent);
        pw.Write(row.FFehler);
        pw.Write(row.FFehlerProzent);
      }
    }
		
		/// <summary>
		/// Writes the 15 substance captions in the same order WriteSG writes its values.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_ID"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_IDStoffgroesse"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Czu"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_SFdirekt"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Cdirekt"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_SFue"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Cue"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_SFQdr"));
         pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Cdr"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_SFQent"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_Cent"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_FFehler"));
			pw.Write(ProcessManager.rmStr.GetString("RWNLFZ_FFehlerProzent"));
		}


		/// <summary>
		/// Reads one binary main record: a 4-byte ID and 19 singles, 80 bytes in all, then anzahlSG
		/// substance blocks of 48 bytes each. With 2 substances that is 80 + 96 = 176 bytes.
		/// Simulation type and run number come from the arguments. The reader must already sit at
		/// the ID, because the two integers WriteBin puts before it are not read here.
		/// </summary>
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
         KosimProcess.RegenwassernutzungProzessLFZRow row = dsKosimProcess.RegenwassernutzungProzessLFZ.NewRegenwassernutzungProzessLFZRow();
         RowInit(ref row);

         row.Simulationstyp = (int)simtype;
         row.IDRechenlauf = rechenlaufnr;
         row.ID = bin.ReadInt32();
         row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);

         row.Vbeginn = bin.ReadSingle();
         row.Vende = bin.ReadSingle();
         row.Nein = bin.ReadSingle();
         row.Neind = bin.ReadSingle();
         row.Tein = bin.ReadSingle();
         row.Nue = bin.ReadSingle();
         row.Nued = bin.ReadSingle();
         row.Tue = bin.ReadSingle();
         row.VQzu = bin.ReadSingle();
         row.QzuMax = bin.ReadSingle();
         row.VQue = bin.ReadSingle();
         row.QueMax = bin.ReadSingle();
         row.VQabdr = bin.ReadSingle();
         row.VQent = bin.ReadSingle();
         row.VQEinspeisung = bin.ReadSingle();
         row.Nutzungsgrad = bin.ReadSingle();
         row.Substitutionsgrad = bin.ReadSingle();
         row.VFehler = bin.ReadSingle();
         row.VFehlerProzent = bin.ReadSingle();

		   // The same two-decimal rounding as in Read, so text and binary input give equal stored
		   // values.
		   row.VFehlerProzent = (float)Math.Round(row.VFehlerProzent, 2);

         // The main row is added before its substance blocks are read, so it stays in the table
         // even if a later substance read throws.
         dsKosimProcess.RegenwassernutzungProzessLFZ.AddRegenwassernutzungProzessLFZRow(row);

         // Substance blocks follow the main fields directly in the stream, so this call must come
         // right after the last main read.
         ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
		}

      /// <summary>
      /// Works like ReadSG but without a header: key values and the block count come from the
      /// caller, and each block is exactly 12 singles, 48 bytes.
      /// </summary>
      public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			for (int iStoffgroesse = 1; iStoffgroesse <= anzahlSG; iStoffgroesse++)
			{
				KosimProcess.RegenwassernutzungProzessSGLFZRow row = dsKosimProcess.RegenwassernutzungProzessSGLFZ.NewRegenwassernutzungProzessSGLFZRow();
				RowInitSG(ref row);

				row.Simulationstyp = iSimtyp;
				row.IDRechenlauf = rechenlaufnr;
				row.ID = id;
            row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iStoffgroesse,
                                   (Simulationstyp)iSimtyp);
            row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

            row.SFzu = bin.ReadSingle();
            row.Czu = bin.ReadSingle();
            row.SFdirekt = bin.ReadSingle();
            row.Cdirekt = bin.ReadSingle();
            row.SFue = bin.ReadSingle();
            row.Cue = bin.ReadSingle();
            row.SFQdr = bin.ReadSingle();
            row.Cdr = bin.ReadSingle();
            row.SFQent = bin.ReadSingle();
            row.Cent = bin.ReadSingle();
            row.FFehler = bin.ReadSingle();
				row.FFehlerProzent = bin.ReadSingle();

				dsKosimProcess.RegenwassernutzungProzessSGLFZ.AddRegenwassernutzungProzessSGLFZRow(row);
			}
		}

		/// <summary>
		/// Writes one binary record per main row of the given simulation type and run, ordered by
		/// ID. Each record is three integers plus 19 singles, 88 bytes, followed by 48 bytes per
		/// matching substance row. With 2 substance rows, EndeDatensatz minus StartDatensatz is 88
		/// + 96 = 184. Both positions are static fields, so after the loop they hold only the last
		/// record's bounds.
		/// </summary>
		public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
		{
			int iTyp = 0;
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";

			DataView viewLFZ = new DataView(dsKosimProcess.RegenwassernutzungProzessLFZ, 
						  filter, sort, DataViewRowState.CurrentRows);			

         foreach(DataRowView row in viewLFZ)
				{                                           
               // The stream position is captured before the first byte of the record, and the cast
               // to int assumes the file stays below 2 GB.
               BINManager.StartDatensatz = (int)bin.BaseStream.Position;
					// This constant is written unchanged as the first integer of every record;
					// iTyp follows and is always 0.
					bin.Write (3061);                             // 4 byte
					bin.Write (iTyp);                             // 4 byte
					// Unboxing casts require the column to hold exactly an int here, and exactly a
					// Single for the float fields below, or an InvalidCastException is thrown.
					bin.Write ((int)row["ID"]);                   // 4 byte

					bin.Write ((Single)row["Vbeginn"]);           // 4 byte
					bin.Write ((Single)row["Vende"]);             // 4 byte
					bin.Write ((Single)row["Nein"]);              // 4 byte
					bin.Write ((Single)row["Neind"]);             // 4 byte
					bin.Write ((Single)row["Tein"]);              // 4 byte
					bin.Write ((Single)row["Nue"]);               // 4 byte
					bin.Write ((Single)row["Nued"]);              // 4 byte
					bin.Write ((Single)row["Tue"]);               // 4 byte
					bin.Write ((Single)row["VQzu"]);              // 4 byte
					bin.Write ((Single)row["QzuMax"]);            // 4 byte
					bin.Write ((Single)row["VQue"]);              // 4 byte
					bin.Write ((Single)row["QueMax"]);            // 4 byte
					bin.Write ((Single)row["VQabdr"]);            // 4 byte
					bin.Write ((Single)row["VQent"]);             // 4 byte
					bin.Write ((Single)row["VQEinspeisung"]);     // 4 byte
					bin.Write ((Single)row["Nutzungsgrad"]);      // 4 byte
					bin.Write ((Single)row["Substitutionsgrad"]); // 4 byte
					bin.Write ((Single)row["VFehler"]);           // 4 byte
					bin.Write ((Single)row["VFehlerProzent"]);    // 4 byte


					// Writes as many substance blocks as the table holds for this run and ID.
					// ReadBin instead reads a caller-supplied count, so the two counts must agree
					// for a record to round-trip.
					WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);
                    // Taken after the substance blocks, so the recorded range covers the whole
                    // record including substance data.
                    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
				}
		}

		/// <summary>
		/// Writes 12 singles, 48 bytes, per matching substance row. No ID, substance ID or count is
		/// written, so a reader can only rely on the order of the rows and a count known from
		/// elsewhere.
		/// </summary>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
      {
			string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			filter += " AND (ID = '" + id.ToString() + "')";
			filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";

			string sort = "ID";

			DataView viewSG = new DataView(dsKosimProcess.RegenwassernutzungProzessSGLFZ, 
				      filter, sort, DataViewRowState.CurrentRows);			
			
         foreach(DataRowView row in viewSG)
		   {
				bin.Write ((Single)row["SFzu"]);              // 4 byte
				bin.Write ((Single)row["Czu"]);               // 4 byte
				bin.Write ((Single)row["SFdirekt"]);          // 4 byte
				bin.Write ((Single)row["Cdirekt"]);           // 4 byte
				bin.Write ((Single)row["SFue"]);              // 4 byte
				bin.Write ((Single)row["Cue"]);               // 4 byte
				bin.Write ((Single)row["SFQdr"]);             // 4 byte
				bin.Write ((Single)row["Cdr"]);               // 4 byte
				bin.Write ((Single)row["SFQent"]);            // 4 byte
				bin.Write ((Single)row["Cent"]);              // 4 byte
				bin.Write ((Single)row["FFehler"]);           // 4 byte
				bin.Write ((Single)row["FFehlerProzent"]);    // 4 byte
			}
		}

        #endregion
   }
}
