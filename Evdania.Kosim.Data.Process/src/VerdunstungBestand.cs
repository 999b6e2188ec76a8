/*
 * Loads, exports and queries the evaporation settings held in the VerdunstungBestand table of the
 * shared KosimProcess dataset. Read takes one record from a CSV reader and ReadBin one from a
 * binary stream. Both start from RowInit defaults and look up Bezeichnung and Beschreibung from
 * KosimSystem by ID instead of reading them. Write emits the rows of a simtype as text lines under
 * one header line, WriteBin emits the rows of one run as binary records, and GetVerdunstung
 * returns the evaporation value for an ID.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// DataTable VerdunstungBestand
    /// </summary>
    public class VerdunstungBestand : KosimObjekt
    {
        public VerdunstungBestand()
        {
        }

        /// <summary>
        /// Gives every column a value before the reader assigns the real ones. Numbers start at 0,
        /// strings empty and the three flags false.
        /// </summary>
        private static void RowInit(ref KosimProcess.VerdunstungBestandRow row)
        {
            // Initialization
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Verdunstung = 0;
            row.Jahresgang = false;
			row.Tagesgang = false;
            row.VerdunstungBeiRegen = false;
            row.TypVerdunstungKind = 0;
        }

        /// <summary>
        /// Reads fields from the CSV in a fixed order: Simulationstyp, IDRechenlauf, ID,
        /// Verdunstung, Jahresgang, Tagesgang, VerdunstungBeiRegen, TypVerdunstungKind. Changing
        /// this order shifts every later value. The manager argument is not used.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            //neue VerdunstungBestandRow erzeugen und Werte zuweisen
            KosimProcess.VerdunstungBestandRow rowVerdunstungBestand = dsKosimProcess.VerdunstungBestand.NewVerdunstungBestandRow();

            RowInit(ref rowVerdunstungBestand);     // Werte initalisieren

            rowVerdunstungBestand.Simulationstyp = csv.ReadInt32();
            rowVerdunstungBestand.IDRechenlauf = csv.ReadInt32();
            rowVerdunstungBestand.ID = csv.ReadInt32();
            // Name and description are not part of the CSV record; they come from KosimSystem by
            // ID, so ID must be assigned first.
            rowVerdunstungBestand.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerdunstungBestand.ID);
            rowVerdunstungBestand.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, rowVerdunstungBestand.ID);
            rowVerdunstungBestand.Verdunstung = csv.ReadSingle();
            rowVerdunstungBestand.Jahresgang = csv.ReadBoolean();
            rowVerdunstungBestand.Tagesgang = csv.ReadBoolean();
            rowVerdunstungBestand.VerdunstungBeiRegen = csv.ReadBoolean();
            rowVerdunstungBestand.TypVerdunstungKind = csv.ReadInt32();

            // neue VerdunstungBestandRow an DataTable VerdunstungBestand anhängen
            dsKosimProcess.VerdunstungBestand.AddVerdunstungBestandRow(rowVerdunstungBestand);
        }

        /// <summary>
        /// Selects the rows of simtype across all runs, ordered by IDRechenlauf. The header is
        /// written before the first row only, so when no rows match nothing is written.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {            
            // Filter and Sort
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";

            // Extract
            DataRow[] rows = dsKosimProcess.VerdunstungBestand.Select(filter, sort, DataViewRowState.CurrentRows);

            // Write
            bool bHeader = true;
            foreach (KosimProcess.VerdunstungBestandRow rowVerdunstungBestand in rows)
            {
                if (bHeader == true)
                { // Kopfzeile
                    WriteHeader(ref pw);
                    bHeader = false;
                }

                // Writes eleven columns in WriteHeader order, starting with the localized record
                // label.
                pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Bestand"));  // 1                
                pw.Write(rowVerdunstungBestand.Simulationstyp);             // 2
                pw.Write(rowVerdunstungBestand.IDRechenlauf);               // 3      
                // Auslegung
                pw.Write(rowVerdunstungBestand.ID);                         // 4
                pw.Write(rowVerdunstungBestand.Bezeichnung);                // 5
                pw.Write(rowVerdunstungBestand.Beschreibung);               // 6
                pw.Write(rowVerdunstungBestand.Verdunstung);                // 7
                pw.Write(rowVerdunstungBestand.Jahresgang);                 // 8
                pw.Write(rowVerdunstungBestand.Tagesgang);                  // 9
                pw.Write(rowVerdunstungBestand.VerdunstungBeiRegen);        // 10
                pw.Write(rowVerdunstungBestand.TypVerdunstungKind);         // 11
                pw.NextLine();
            }
        }
        
        /// <summary>
        /// Labels come from ProcessManager.rmStr, in the same order as the data columns of Write.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Verdunstung"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Jahresgang"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_Tagesgang"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_VerdunstungBeiRegen"));
            pw.Write(ProcessManager.rmStr.GetString("Verdunstung_TypVerdunstungKind"));
            pw.NextLine();
        }

        /// <summary>
        /// Unlike Read, Simulationstyp and IDRechenlauf come from the arguments rather than the
        /// input. The stream holds ID (Int32), Verdunstung (Single), three booleans and
        /// TypVerdunstungKind (Int32), which is the layout WriteBin writes after its two leading
        /// ints.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            // neue Row erzeugen und Werte zuweisen
            KosimProcess.VerdunstungBestandRow rowVerdunstungBestand = dsKosimProcess.VerdunstungBestand.NewVerdunstungBestandRow();
            RowInit(ref rowVerdunstungBestand);         // Werte initalisieren
            rowVerdunstungBestand.Simulationstyp = (int)simtype;
            rowVerdunstungBestand.IDRechenlauf = rechenlaufnr;
            rowVerdunstungBestand.ID = bin.ReadInt32();          // Index
            rowVerdunstungBestand.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerdunstungBestand.ID);
            rowVerdunstungBestand.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, rowVerdunstungBestand.ID);
            rowVerdunstungBestand.Verdunstung = bin.ReadSingle();       // Verdunstung
            rowVerdunstungBestand.Jahresgang = bin.ReadBoolean();          // Jahresgang         
            rowVerdunstungBestand.Tagesgang = bin.ReadBoolean();           // Tagesgang          
            rowVerdunstungBestand.VerdunstungBeiRegen = bin.ReadBoolean();    // VerdunstungBeiRegen
            rowVerdunstungBestand.TypVerdunstungKind = bin.ReadInt32();     // TypVerdunstungKind
            // neue Row anhängen
            dsKosimProcess.VerdunstungBestand.AddVerdunstungBestandRow(rowVerdunstungBestand);
        }

        /// <summary>
        /// Writes one binary record for every row of the given simtype and run, ordered by ID.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int iLfdNr = 0;

            // Filter and Sort
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sortOrder = "ID";

            DataView dv = new DataView(dsKosimProcess.VerdunstungBestand, filter, sortOrder, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {
                // Each record's start and end stream positions are stored in static BINManager
                // fields. Both are overwritten for every record, so after the loop they describe
                // the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Each record begins with set type number 1051, followed by iLfdNr, before the
                // fields that ReadBin reads.
                bin.Write(1051);                    //Settypnr
                bin.Write(iLfdNr);                  //Lfd. Nummer
                // The field order from here on must match the read order of ReadBin.
                bin.Write((int)row["ID"]);          //IDVerdunstung
                bin.Write((Single)row["Verdunstung"]);   //Verdunstung
                bin.Write((bool)row["Jahresgang"]);               //Jahresgang
                bin.Write((bool)row["Tagesgang"]);     //Tagesgang
                bin.Write((bool)row["VerdunstungBeiRegen"]);      //VerdunstungBeiRegen
                bin.Write((int)row["TypVerdunstungKind"]);   //TypVerdunstungKind
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Returns the Verdunstung of the first row with this ID, searching across all simulation
        /// types and runs; the loop returns on its first pass. When no row has that ID, -1 is
        /// returned.
        /// </summary>
        public static Single GetVerdunstung(KosimProcess dsKosimProcess, int idVerdunstung)
        {
            DataRow[] dr = dsKosimProcess.VerdunstungBestand.Select("ID ='" + idVerdunstung.ToString() +"'");
            for (int i = 0; i < dr.Length; i++)
            {
                return ((KosimProcess.VerdunstungBestandRow)dr[i]).Verdunstung;
            }
            return -1;
        }
    }

}
