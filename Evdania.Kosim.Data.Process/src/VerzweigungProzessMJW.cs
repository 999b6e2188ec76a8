/*
 * Converts results for another kind of branching element between CSV records, the KosimProcess
 * tables VerzweigungProzessMJW and VerzweigungProzessSGMJW, a resource-labelled text export and a
 * binary stream. A main row holds four float values per element and run; substance rows share its
 * Simulationstyp, IDRechenlauf and ID and add seven floats each. Import goes through Read plus
 * ReadSG for CSV, or through ReadBin, which calls ReadBinSG right after adding the main row.
 * Export goes through Write, which appends the WriteSG output to each text line, and WriteBin,
 * which follows each main record with the WriteBinSG output.
 */
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	///Klasse für das Objekt VerzweigungProzess Mindestmengenwasser.
	///</summary>
	public class VerzweigungProzessMJW : KosimObjekt
	{
		/// <summary>
		///Konstruktor
		///</summary>
		public VerzweigungProzessMJW()
		{
		}
    
		/// <summary>
		/// Puts zero or an empty string in every main-row column ahead of the field-by-field
		/// assignments in Read and ReadBin.
		/// </summary>
		private static void RowInit(ref KosimProcess.VerzweigungProzessMJWRow row) 
		{
			row.Simulationstyp		= 0;
			row.IDRechenlauf		= 0;
			row.ID					= 0;
			row.Bezeichnung			= "";
			row.VQzu				= 0.0f;
			row.VQab				= 0.0f;
			row.VQab2				= 0.0f;
			row.VolFehler			= 0.0f;
		}

		/// <summary>
		/// Zero and empty defaults for a substance row, applied before its keys and values are set
		/// by ReadSG or ReadBinSG.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.VerzweigungProzessSGMJWRow row) 
		{
			row.Simulationstyp		= 0;
			row.IDRechenlauf		= 0;
			row.ID					= 0;
			row.IDStoffgroesse		= 0;
			row.Stoffgroesse		= "";
			row.SFzu				= 0.0f;
			row.Czu					= 0.0f;
			row.SFab				= 0.0f;
			row.Cab					= 0.0f;
			row.SFab2				= 0.0f;
			row.Cab2				= 0.0f;
			row.SFFehler			= 0.0f;
		}

		/// <summary>
		///Read-Methode.
		///</summary>
		///<param name="csv"> CSV-Datei
		///</param>
		///<param name="dsKosimProcess"> Datenset für die erzeugte Informationen.
		///</param>
		///<param name="manager"> Importmanager.
        ///</param>
		public static void Read( ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// One CSV record maps to one main row: Simulationstyp, IDRechenlauf and ID as ints,
			// then VQzu, VQab, VQab2 and VolFehler as floats, consumed strictly in this sequence.
			KosimProcess.VerzweigungProzessMJWRow	r;
            
			r		= dsKosimProcess.VerzweigungProzessMJW.NewVerzweigungProzessMJWRow();
                
			RowInit(ref r);

			// date
			r.Simulationstyp = csv.ReadInt32();
			r.IDRechenlauf = csv.ReadInt32();
			r.ID = csv.ReadInt32();
			// The name comes from a lookup by ID rather than from the record, so it has to follow
			// the ID read.
			r.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, r.ID);
			r.VQzu = csv.ReadSingle();
			r.VQab = csv.ReadSingle();
			r.VQab2 = csv.ReadSingle();
			r.VolFehler = csv.ReadSingle();
			
			//Gesamtergebniss erg. Zeitschritt

			dsKosimProcess.VerzweigungProzessMJW.AddVerzweigungProzessMJWRow(r);
		}        

		/// <summary>
		///ReadSG-Methode.
		///</summary>
		///<param name="csv"> CSV-Datei
		///</param>
		///<param name="dsKosimProcess"> Datenset für die erzeugte Informationen.
		///</param>
		///<param name="manager"> Importmanager.
        ///</param>
		public static void ReadSG( ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
		{
			// Header of a substance record: four ints, the last giving how many seven-float blocks
			// follow, each block becoming one row.
			int iSimtyp = csv.ReadInt32();
			int rl		= csv.ReadInt32();
			int id      = csv.ReadInt32();
			int anzahl  = csv.ReadInt32();

			// Positions start at 1 and go to anzahl, and each is turned into a substance ID by
			// Stoffgroessen.GetID. For anzahl = 3, 21 floats are read and 3 rows added; anzahl of
			// 0 or less adds nothing after the four header ints.
			for (int i = 1; i <= anzahl; i++)
			{
				KosimProcess.VerzweigungProzessSGMJWRow r;
			        
				r = dsKosimProcess.VerzweigungProzessSGMJW.NewVerzweigungProzessSGMJWRow();
				RowInitSG(ref r);

				r.Simulationstyp  = iSimtyp;
				r.IDRechenlauf    = rl;
				r.ID              = id;
				r.IDStoffgroesse  = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
				// Looks up the name for the substance ID found just above, under the row's own
				// simulation type.
				r.Stoffgroesse    = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, r.IDStoffgroesse, (Simulationstyp)r.Simulationstyp);

				// date
				r.SFzu     = csv.ReadSingle();
				r.Czu	   = csv.ReadSingle();
				r.SFab     = csv.ReadSingle();
				r.Cab	   = csv.ReadSingle();
				r.SFab2	   = csv.ReadSingle();
				r.Cab2	   = csv.ReadSingle();
				r.SFFehler = csv.ReadSingle();
            
				//Gesamtergebniss erg. Zeitschritt
				dsKosimProcess.VerzweigungProzessSGMJW.AddVerzweigungProzessSGMJWRow(r);
			}
		}

		/// <summary>
		///Write-Methode.
		///</summary>
		///<param name="dsKosimProcess"> Datenset
		///</param>
		///<param name="simtype"> Simulationtyp.
		///</param>
		///<param name="pw"> ProcessWriter.
        ///</param>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
		{
			// Every run of the simulation type is exported, sorted by run; only current row
			// versions are selected, so deleted rows are skipped.
			string where  = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort   = "IDRechenlauf"; 

			DataRow[] rows = dsKosimProcess.VerzweigungProzessMJW.Select(where, sort, DataViewRowState.CurrentRows);

			// The header is emitted only once a first row exists, so an empty selection produces
			// no output at all.
			bool bFirstRun = true;
			foreach(KosimProcess.VerzweigungProzessMJWRow row in rows)
			{
				if(bFirstRun)
				{
					// The number of substance heading groups comes from Stoffgroessen.GetAnzahl,
					// not from any element's rows, so headings match the data only if each element
					// has that many substance rows; 2 substances give 9 + 20 = 29 headings.
					int count = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, count);
					bFirstRun = false;
				}

				// The line begins with the resource label for this element kind, under the Typ
				// heading.
				pw.Write(ProcessManager.rmStr.GetString("Verzweigung_MJW"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.VQzu);
				pw.Write(row.VQab);
				pw.Write(row.VQab2);
				pw.Write(row.VolFehler);
				// The substance values for this element and run are appended to the same output
				// line, which NextLine then closes.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
				pw.NextLine();
			}
		}
        
		/// <summary>
		/// Nine main headings, sgAnzahl copies of the ten-column substance group, then a line
		/// break; sgAnzahl 0 yields only the main headings.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_VQab"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_VQab2"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_VolFehler"));
			for (int i = 0; i < sgAnzahl; i++)
			{
				WriteHeaderSG(ref pw);
			}
			pw.NextLine();
		}

		/// <summary>
		///WriteSG-Methode.
		///</summary>
		///<param name="dsKosimProcess">Datenset.
		///</param>
		///<param name="simtype"> Simulationtyp.
		///</param>
		///<param name="pw"> ProcessWriter.
		///</param>
		///<param name="id"> ID.
		///</param>
		///<param name="rl"> IDRechenlauf.
        ///</param>
		public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
		{
			// Restricts the substance rows to one run, element and simulation type, matching the
			// main row Write is on.
			string where  = "(IDRechenlauf = '" + rl.ToString() + "')";
			where += " AND (ID = '" + id.ToString() + "')";
			where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";

			string sort = "ID"; 

			DataRow[] rows = dsKosimProcess.VerzweigungProzessSGMJW.Select(where, sort, DataViewRowState.CurrentRows);
          
			// Ten fields per row in the order WriteHeaderSG labels them; changing one requires
			// changing the other.
			foreach(KosimProcess.VerzweigungProzessSGMJWRow row in rows)
			{
				pw.Write(row.ID);
				pw.Write(row.IDStoffgroesse);
				pw.Write(row.Stoffgroesse);
				pw.Write(row.SFzu);
				pw.Write(row.Czu);
				pw.Write(row.SFab);
				pw.Write(row.Cab);
				pw.Write(row.SFab2);
				pw.Write(row.Cab2);
				pw.Write(row.SFFehler);
			}
		}
        
		/// <summary>
		/// One substance heading group of ten columns, matching the field order of WriteSG.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_ID"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_Czu"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_SFab"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_Cab"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_SFab2"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_Cab2"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungMJW_SFFehler"));
		}

		/// <summary>
		///ReadBin-Methode.
		///</summary>
		///<param name="bin"> BINReader.
		///</param>
		///<param name="dsKosimProcess"> Datenset.
		///</param>
		///<param name="anzahlSG"> Anzahl der Stoffgrößen.
		///</param>
		///<param name="rechenlaufnr"> Rechenlauf.
		///</param>
		///<param name="simtype"> Simulationstyp.
        ///</param>
		public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
		{
			// The stream provides the ID and four floats for the main row, while type and run are
			// supplied by the caller. Through BinaryReader each value takes four bytes, so with
			// anzahlSG = 2 the call consumes 20 + 2 × 28 = 76 bytes. The int pair that WriteBin
			// emits before the ID is not read here.
			KosimProcess.VerzweigungProzessMJWRow	r;
            
			r		= dsKosimProcess.VerzweigungProzessMJW.NewVerzweigungProzessMJWRow();
                
			RowInit(ref r);

			// date
			r.Simulationstyp  = (int) simtype;
			r.IDRechenlauf = rechenlaufnr; 
			r.ID		   = bin.ReadInt32();
			r.Bezeichnung  =  KosimSystem.GetBezeichnung(ref dsKosimProcess, r.ID);
			r.VQzu		   = bin.ReadSingle();
			r.VQab		   = bin.ReadSingle();
			r.VQab2		   = bin.ReadSingle();
			r.VolFehler    = bin.ReadSingle();

			//Gesamtergebniss erg. Zeitschritt

			dsKosimProcess.VerzweigungProzessMJW.AddVerzweigungProzessMJWRow(r);
			// Substance rows are read only after the main row has been added, so a failing read
			// there leaves a main row with fewer substance rows.
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, r.IDRechenlauf, r.ID, r.Simulationstyp);
		}
		/// <summary>
		///ReadSGBin-Methode.
		///</summary>
		///<param name="bin"> BINReader.
		///</param>
		///<param name="dsKosimProcess"> Datenset.
		///</param>
		///<param name="anzahlSG"> Anzahl der Stoffgrößen.
		///</param>
		///<param name="rechenlaufnr"> Rechenlauf.
		///</param>
		///<param name="id"> ID.
		///</param>
		///<param name="iSimtyp"> Simulationstyp.
        ///</param>
		public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
		{
			// anzahlSG, not the stream, sets the block count; a mismatch with what was written
			// shifts every later read. The i-th block, counted from 1, receives the substance at
			// position i.
			for (int i = 1; i <= anzahlSG; i++)
			{
				KosimProcess.VerzweigungProzessSGMJWRow r;
			        
				r = dsKosimProcess.VerzweigungProzessSGMJW.NewVerzweigungProzessSGMJWRow();
				RowInitSG(ref r);
				r.Simulationstyp  = iSimtyp;
			    r.IDRechenlauf    = rechenlaufnr;
			    r.ID              = id;
				r.IDStoffgroesse  = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
				r.Stoffgroesse    = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, r.IDStoffgroesse, (Simulationstyp)r.Simulationstyp);
				// data
				r.SFzu	   = bin.ReadSingle();
				r.Czu	   = bin.ReadSingle();
				r.SFab	   = bin.ReadSingle();
				r.Cab	   = bin.ReadSingle();
				r.SFab2	   = bin.ReadSingle();
				r.Cab2	   = bin.ReadSingle();
				r.SFFehler = bin.ReadSingle();
			
				//Gesamtergebniss erg. Zeitschritt
				dsKosimProcess.VerzweigungProzessSGMJW.AddVerzweigungProzessSGMJWRow(r);
			}
		}
		/// <summary>
		///WriteBin-Methode.
		///</summary>
		///<param name="bin"> BINWriter.
		///</param>
		///<param name="dsKosimProcess"> Datenset.
		///</param>
		///<param name="simtype"> Simulationstyp.
		///</param>
		///<param name="rl"> Rechenlauf.
        ///</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
			int count = 0;

			// Selects the elements of one simulation type and run, sorted by ID; each yields one
			// binary record.
			string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			where += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";

			DataView dv = new DataView(dsKosimProcess.VerzweigungProzessMJW, where, sort, DataViewRowState.CurrentRows);
			foreach(DataRowView row in dv)
			{
				// Record start and end positions go into static BINManager fields as ints; they
				// are overwritten per record, leaving the last record's bounds after the loop.
				BINManager.StartDatensatz = (int) bin.BaseStream.Position;
				//VerzweigungProzessMJW-Daten
				bin.Write(3037);
				bin.Write(count);
				bin.Write((int) row["ID"]);
				bin.Write((float) row["VQzu"]);
				bin.Write((float) row["VQab"]);
				bin.Write((float) row["VQab2"]);
				bin.Write((float) row["VolFehler"]);

				// Uses this row's own run and ID, so that its substance rows follow its main
				// values directly.
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"],(int) row["ID"], simtype);
				
				BINManager.EndeDatensatz = (int) bin.BaseStream.Position;
			}
         }

		/// <summary>
		///WriteBinSG-Methode.
		///</summary>
		///<param name="bin"> BINWriter.
		///</param>
		///<param name="dsKosimProcess"> Datenset.
		///</param>
		///<param name="idRechenlauf"> IDRechenlauf.
		///</param>
		///<param name="id"> ID.
		///</param>
		///<param name="simtype"> Simulationstyp.
		///</param>
		public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
		{
			// Substance rows are written as seven bare floats without keys; ReadBinSG restores the
			// keys from the element and the block position, so count and order must fit the
			// reader.
			string where = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			where += " AND (ID = '" + id.ToString() + "')";
			where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "ID";

			DataView dv = new DataView(dsKosimProcess.VerzweigungProzessSGMJW, where, sort, DataViewRowState.CurrentRows);
			foreach(DataRowView row in dv)
			{
				// date
				bin.Write((float)row["SFzu"]);
				bin.Write((float)row["Czu"]);
				bin.Write((float)row["SFab"]);
				bin.Write((float)row["Cab"]);
				bin.Write((float)row["SFab2"]);
				bin.Write((float)row["Cab2"]);
				bin.Write((float)row["SFFehler"]);
			}
		}
	}   
}
