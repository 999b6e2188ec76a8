/*
 * Moves results for one kind of branching element between CSV records, the KosimProcess data set,
 * a resource-labelled text export and a binary stream. Each element has one main row in
 * VerzweigungProzessLFZ and one row per substance in VerzweigungProzessSGLFZ, linked by
 * Simulationstyp, IDRechenlauf and ID. Read and ReadSG fill the two tables from separate CSV
 * records, while ReadBin reads a main row and then calls ReadBinSG for its substance rows. Write
 * and WriteBin go the other way: each emits a main row and then calls WriteSG or WriteBinSG for
 * the matching substance rows, so both outputs keep a main-then-substances order per element.
 */
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	///Klasse für das Objekt VerzweigungProzess Leerfahrzeug.
	///</summary>
	public class VerzweigungProzessLFZ : KosimObjekt
	{
		/// <summary>
		///Konstruktor
		///</summary>
		public VerzweigungProzessLFZ()
		{
		}
    
		/// <summary>
		/// Gives every column of a new main row a zero or empty-string value, so the row is fully
		/// populated before Read or ReadBin set the fields one by one.
		/// </summary>
		private static void RowInit(ref KosimProcess.VerzweigungProzessLFZRow row) 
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
		/// Same defaults for a substance row; ReadSG and ReadBinSG call it on each new row before
		/// setting its keys and values.
		/// </summary>
		private static void RowInitSG(ref KosimProcess.VerzweigungProzessSGLFZRow row) 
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
			// One CSV record becomes one main row: three ints (Simulationstyp, IDRechenlauf, ID)
			// and then four floats, taken in this fixed sequence because each ReadInt32 or
			// ReadSingle call consumes the next value of the record.
			KosimProcess.VerzweigungProzessLFZRow	r;
            
			r		= dsKosimProcess.VerzweigungProzessLFZ.NewVerzweigungProzessLFZRow();
                
			RowInit(ref r);

			// date
			r.Simulationstyp   = csv.ReadInt32();
			r.IDRechenlauf  = csv.ReadInt32();
			r.ID			= csv.ReadInt32();
			// Bezeichnung is not part of the record; it is looked up from the ID already read, so
			// the lookup must stay after the ID read.
			r.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, r.ID);
			r.VQzu			= csv.ReadSingle();
			r.VQab			= csv.ReadSingle();
			r.VQab2			= csv.ReadSingle();
			r.VolFehler		= csv.ReadSingle();
			// Math.Round widens the float to double and rounds to two decimals (ties to even), and
			// the cast stores the nearest float, so 12.3456 is kept as about 12.35.
			r.VolFehler = (float) Math.Round(r.VolFehler, 2);
			
			//Gesamtergebniss erg. Zeitschritt

			dsKosimProcess.VerzweigungProzessLFZ.AddVerzweigungProzessLFZRow(r);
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
			// A substance record starts with four ints: simulation type, run, element ID and the
			// number of seven-float blocks that follow; the first three are copied into every row
			// made below.
			int iSimtyp = csv.ReadInt32();
			int rl = csv.ReadInt32();
			int id = csv.ReadInt32();
			int anzahl = csv.ReadInt32();

			// i runs from 1 to anzahl and is the position passed to Stoffgroessen.GetID, so the
			// n-th block of floats belongs to the substance at position n. With anzahl = 2 the
			// record holds 4 ints and 14 floats and yields 2 rows; with anzahl 0 or less no row is
			// added, though the four ints are still consumed.
			for (int i = 1; i <= anzahl; i++)
			{
				KosimProcess.VerzweigungProzessSGLFZRow r;
			        
				r = dsKosimProcess.VerzweigungProzessSGLFZ.NewVerzweigungProzessSGLFZRow();
				RowInitSG(ref r);

				r.Simulationstyp = iSimtyp;
				r.IDRechenlauf = rl;
				r.ID = id;
				r.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
				// The name is resolved from the substance ID just obtained, under the same
				// simulation type, so it depends on GetID having run first.
				r.Stoffgroesse		= Stoffgroessen.GetBezeichnung(ref dsKosimProcess, r.IDStoffgroesse, (Simulationstyp)r.Simulationstyp);

				// date
				r.SFzu	= csv.ReadSingle();
				r.Czu	= csv.ReadSingle();
				r.SFab		= csv.ReadSingle();
				r.Cab		= csv.ReadSingle();
				r.SFab2		= csv.ReadSingle();
				r.Cab2		= csv.ReadSingle();
				r.SFFehler	= csv.ReadSingle();
            
				//Gesamtergebniss erg. Zeitschritt

				dsKosimProcess.VerzweigungProzessSGLFZ.AddVerzweigungProzessSGLFZRow(r);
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
			// Takes every run of the given simulation type, ordered by IDRechenlauf, and only rows
			// in their current state, so deleted rows are left out.
			string where  = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort   = "IDRechenlauf"; 

			DataRow[] rows = dsKosimProcess.VerzweigungProzessLFZ.Select(where, sort, DataViewRowState.CurrentRows);

			// The header is written lazily before the first data line, so an empty selection
			// writes nothing at all, not even the header.
			bool bFirstRun = true;
			foreach(KosimProcess.VerzweigungProzessLFZRow row in rows)
			{
				if(bFirstRun)
				{
					// The header repeats the substance headings once per count from
					// Stoffgroessen.GetAnzahl, while each data line gets one group per substance
					// row that WriteSG finds; headings and values line up only when each element
					// has exactly that many substance rows. Example: count 3 gives 9 + 3 × 10 = 39
					// header columns.
					int count = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
					WriteHeader(ref pw, count);
					bFirstRun = false;
				}

				// Each data line starts with a fixed label from the resources, filling the Typ
				// column of the header.
				pw.Write(ProcessManager.rmStr.GetString("Verzweigung_LFZ"));
				pw.Write(row.Simulationstyp);
				pw.Write(row.IDRechenlauf);
				pw.Write(row.ID);
				pw.Write(row.Bezeichnung);
				pw.Write(row.VQzu);
				pw.Write(row.VQab);
				pw.Write(row.VQab2);
				pw.Write(row.VolFehler);
				// The substance groups are appended before NextLine, so one output line holds an
				// element and all its substance values.
				WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
				pw.NextLine();
			}
		}
        
		/// <summary>
		/// Writes the nine main headings, then sgAnzahl groups of ten substance headings, then ends
		/// the line; with sgAnzahl 0 only the nine main headings appear.
		/// </summary>
		private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
		{
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_Typ"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_Simulationstyp"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_IDRechenlauf"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_ID"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_Bezeichnung"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_VQzu"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_VQab"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_VQab2"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_VolFehler"));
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
			// Limits the substance rows to the run, element and simulation type of the main row
			// that Write is currently on, so each group lands beside its own main values.
			string where  = "(IDRechenlauf = '" + rl.ToString() + "')";
			where += " AND (ID = '" + id.ToString() + "')";
			where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";

			string sort = "ID"; 

			DataRow[] rows = dsKosimProcess.VerzweigungProzessSGLFZ.Select(where, sort, DataViewRowState.CurrentRows);
          
			// Ten fields per substance row, in the order WriteHeaderSG labels them, so the two
			// methods have to be changed together.
			foreach(KosimProcess.VerzweigungProzessSGLFZRow row in rows)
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
		/// One heading group of ten columns, matching the field order of WriteSG.
		/// </summary>
		private static void WriteHeaderSG(ref ProcessWriter pw)
		{
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_ID"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_IDStoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_Stoffgroesse"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_SFzu"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_Czu"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_SFab"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_Cab"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_SFab2"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_Cab2"));
			pw.Write(ProcessManager.rmStr.GetString("VerzweigungLFZ_SFFehler"));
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
			// Simulationstyp and run come from the caller, not the stream; the stream supplies the
			// ID and four floats, then ReadBinSG reads anzahlSG blocks of seven floats.
			// BinaryReader takes four bytes per value, so anzahlSG = 3 consumes 4 + 16 + 3 × 28 =
			// 104 bytes. The two ints that WriteBin puts in front of the ID are not read here.
			KosimProcess.VerzweigungProzessLFZRow	r;
            
			r		= dsKosimProcess.VerzweigungProzessLFZ.NewVerzweigungProzessLFZRow();
                
			RowInit(ref r);

			// date
			r.Simulationstyp  = (int) simtype;
			r.IDRechenlauf = rechenlaufnr;
			r.ID		   = bin.ReadInt32();
			r.Bezeichnung  = KosimSystem.GetBezeichnung(ref dsKosimProcess, r.ID);
			r.VQzu		   = bin.ReadSingle();
			r.VQab		   = bin.ReadSingle();
			r.VQab2		   = bin.ReadSingle();
			r.VolFehler    = bin.ReadSingle();
			// Rounded to two decimals as in Read, so both import paths store VolFehler with the
			// same precision.
			r.VolFehler = (float) Math.Round(r.VolFehler, 2);
			//Gesamtergebniss erg. Zeitschritt
			dsKosimProcess.VerzweigungProzessLFZ.AddVerzweigungProzessLFZRow(r);
			
			// The main row is already in the table when the substance rows are read, so an
			// exception in ReadBinSG leaves it there with fewer substance rows than anzahlSG.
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
			// No count is read from the stream: anzahlSG from the caller decides how many
			// seven-float blocks are consumed, so it must equal the number written for this
			// element or every later read is shifted. Block i, counted from 1, gets the substance
			// at position i from Stoffgroessen.GetID.
			for (int i = 1; i <= anzahlSG; i++)
			{
				KosimProcess.VerzweigungProzessSGLFZRow r;
			        
				r = dsKosimProcess.VerzweigungProzessSGLFZ.NewVerzweigungProzessSGLFZRow();
				RowInitSG(ref r);
				r.Simulationstyp = iSimtyp;
				r.IDRechenlauf = rechenlaufnr;
				r.ID = id;
				r.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp) iSimtyp);
				r.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, r.IDStoffgroesse, (Simulationstyp)r.Simulationstyp);
				// data
				r.SFzu	= bin.ReadSingle();
				r.Czu	= bin.ReadSingle();
				r.SFab		= bin.ReadSingle();
				r.Cab		= bin.ReadSingle();
				r.SFab2		= bin.ReadSingle();
				r.Cab2		= bin.ReadSingle();
				r.SFFehler		= bin.ReadSingle();
				//Gesamtergebniss erg. Zeitschritt
				dsKosimProcess.VerzweigungProzessSGLFZ.AddVerzweigungProzessSGLFZRow(r);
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

			// Only main rows of the given simulation type and run are written, ordered by ID, as
			// one binary record per element.
			string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			where += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			string sort = "ID";

			DataView dv = new DataView(dsKosimProcess.VerzweigungProzessLFZ, where, sort, DataViewRowState.CurrentRows);
			foreach(DataRowView row in dv)
			{
				// StartDatensatz and EndeDatensatz receive the stream position before and after
				// each record, cast to int; each iteration overwrites them, so after the loop they
				// hold the bounds of the last record only.
				BINManager.StartDatensatz = (int) bin.BaseStream.Position;
				//VerzweigungProzessLFZ-Daten
				bin.Write(3037);
				bin.Write(count);
				bin.Write((int) row["ID"]);
				bin.Write((float) row["VQzu"]);
				bin.Write((float) row["VQab"]);
				bin.Write((float) row["VQab2"]);
				bin.Write((float) row["VolFehler"]);

				// Passes this row's own run and ID, so only its substance rows follow its main
				// values in the stream.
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
			// Writes just the seven values per substance row, with no ID or substance key;
			// ReadBinSG rebuilds those from the element and the block position, so the number and
			// order of rows written here must match what the reader expects.
			string where = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			where += " AND (ID = '" + id.ToString() + "')";
			where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "ID";

			DataView dv = new DataView(dsKosimProcess.VerzweigungProzessSGLFZ, where, sort, DataViewRowState.CurrentRows);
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
