/*
 * Loads, exports and counts the branching elements held in the VerzweigungBestand table of the
 * shared KosimProcess dataset. Each row carries two target IDs with their names, two outflow
 * values, a flag and coordinates. Read parses one record from CSV and ReadBin one from a binary
 * stream. Both start from RowInit defaults and derive Order, Bezeichnung, Beschreibung, Ziel and
 * Ziel2 through KosimSystem from the IDs just read. Write produces text lines under one header for
 * a simtype, WriteBin binary records for one run, and GetDSCount the number of rows WriteBin would
 * select for the same arguments.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// DataTable Verzweigung 
    /// </summary>
    public class VerzweigungBestand : KosimObjekt
    {
        public VerzweigungBestand()
        {
        }
        
        /// <summary>
        /// Order defaults to -1, while every other numeric column starts at 0, strings empty and
        /// KLBendef false. Both readers replace Order with the result of KosimSystem.GetOrder.
        /// </summary>
        private static void RowInit(ref KosimProcess.VerzweigungBestandRow row)
        {
            // Initialization
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Order = -1;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.Ziel = "";
            row.IDZiel2 = 0;
            row.Ziel2 = "";
            row.KLBendef = false;
            row.Ablauf = 0;
            row.Ablauf2 = 0;

            row.GKKRechts = 0;
            row.GKKHoch = 0;
            row.mNN = 0;
        }

        /// <summary>
        /// Reads fields from the CSV in this order: Simulationstyp, IDRechenlauf, ID, IDZiel,
        /// IDZiel2, Ablauf, Ablauf2, KLBendef, GKKRechts, GKKHoch, mNN. The lookup calls in between
        /// read nothing from the CSV. The manager argument is not used.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            //neue VerzweigungBestandRow erzeugen und Werte zuweisen
            KosimProcess.VerzweigungBestandRow rowVerzweigungBestand = dsKosimProcess.VerzweigungBestand.NewVerzweigungBestandRow();

            RowInit(ref rowVerzweigungBestand);     // Werte initalisieren

            rowVerzweigungBestand.Simulationstyp = csv.ReadInt32();
            rowVerzweigungBestand.IDRechenlauf = csv.ReadInt32();
            rowVerzweigungBestand.ID = csv.ReadInt32();
            // Order, name and description are all derived from ID, so ID must be set before these
            // lookups.
            rowVerzweigungBestand.Order = KosimSystem.GetOrder(rowVerzweigungBestand.ID);
            rowVerzweigungBestand.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerzweigungBestand.ID);
            rowVerzweigungBestand.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, rowVerzweigungBestand.ID);
            rowVerzweigungBestand.IDZiel = csv.ReadInt32();
            // Each target name is looked up by its target ID, so the lookup must follow the read
            // of that ID.
            rowVerzweigungBestand.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerzweigungBestand.IDZiel);
            rowVerzweigungBestand.IDZiel2 = csv.ReadInt32();
            rowVerzweigungBestand.Ziel2 = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerzweigungBestand.IDZiel2);
            rowVerzweigungBestand.Ablauf = csv.ReadSingle();
            rowVerzweigungBestand.Ablauf2 = csv.ReadSingle();
            rowVerzweigungBestand.KLBendef = csv.ReadBoolean();
            rowVerzweigungBestand.GKKRechts = csv.ReadSingle();
            rowVerzweigungBestand.GKKHoch = csv.ReadSingle();
            rowVerzweigungBestand.mNN = csv.ReadSingle();

            // neue VerzweigungBestandRow an DataTable VerzweigungBestand anhängen
            dsKosimProcess.VerzweigungBestand.AddVerzweigungBestandRow(rowVerzweigungBestand);
        }

        /// <summary>
        /// Selects the rows of simtype for all runs, ordered by IDRechenlauf. When no rows match,
        /// not even the header is written.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Filter and Sort
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";

            // Extract
            DataRow[] rows = dsKosimProcess.VerzweigungBestand.Select(filter, sort, DataViewRowState.CurrentRows);

            // Write
            bool bHeader = true;
            foreach (KosimProcess.VerzweigungBestandRow rowVerzweigungBestand in rows)
            {
                if (bHeader == true)
                { // Kopfzeile
                    WriteHeader(ref pw);
                    bHeader = false;
                }

                // Writes sixteen columns in WriteHeader order. Here KLBendef comes before Ablauf
                // and Ablauf2, whereas in the CSV input it follows them.
                pw.Write(ProcessManager.rmStr.GetString( "Verzweigung_Bestand"));  // 1                
                pw.Write(rowVerzweigungBestand.Simulationstyp);             // 2
                pw.Write(rowVerzweigungBestand.IDRechenlauf);               // 3      
                // Auslegung
                pw.Write(rowVerzweigungBestand.ID);                         // 4
                pw.Write(rowVerzweigungBestand.Bezeichnung);                // 5
                pw.Write(rowVerzweigungBestand.Beschreibung);               // 6
                pw.Write(rowVerzweigungBestand.IDZiel);                     // 7
                pw.Write(rowVerzweigungBestand.Ziel);                       // 8
                pw.Write(rowVerzweigungBestand.IDZiel2);                    // 9
                pw.Write(rowVerzweigungBestand.Ziel2);                      // 10
                pw.Write(rowVerzweigungBestand.KLBendef);                   // 11
                pw.Write(rowVerzweigungBestand.Ablauf);                     // 12
                pw.Write(rowVerzweigungBestand.Ablauf2);                    // 13
                pw.Write(rowVerzweigungBestand.GKKRechts);                  // 14
                pw.Write(rowVerzweigungBestand.GKKHoch);                    // 15
                pw.Write(rowVerzweigungBestand.mNN);                        // 16
                
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes localized labels from ProcessManager.rmStr, one for each data column of Write,
        /// then ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_IDZiel"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Ziel"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_IDZiel2"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Ziel2"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_KLBendef"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Ablauf"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Ablauf2"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_GKKRechts"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_GKKHoch"));
            pw.Write(ProcessManager.rmStr.GetString("Verzweigung_mNN"));
            pw.NextLine();
        }

        /// <summary>
        /// Simulationstyp and IDRechenlauf come from the arguments rather than the input. The
        /// stream holds ID, IDZiel and IDZiel2 as Int32, Ablauf and Ablauf2 as Single, KLBendef as
        /// Boolean, and GKKRechts, GKKHoch and mNN as Single. This is the layout WriteBin writes
        /// after its two leading ints.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            // neue Row erzeugen und Werte zuweisen
            KosimProcess.VerzweigungBestandRow rowVerzweigungBestand = dsKosimProcess.VerzweigungBestand.NewVerzweigungBestandRow();         
            RowInit(ref rowVerzweigungBestand);     // Werte initalisieren
            rowVerzweigungBestand.Simulationstyp = (int)simtype;
            rowVerzweigungBestand.IDRechenlauf = rechenlaufnr;
            rowVerzweigungBestand.ID = bin.ReadInt32();
            // Order, name and description come from ID, so ID must be read first.
            rowVerzweigungBestand.Order = KosimSystem.GetOrder(rowVerzweigungBestand.ID);
            rowVerzweigungBestand.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerzweigungBestand.ID);
            rowVerzweigungBestand.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, rowVerzweigungBestand.ID);
            rowVerzweigungBestand.IDZiel = bin.ReadInt32();
            rowVerzweigungBestand.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerzweigungBestand.IDZiel);
            rowVerzweigungBestand.IDZiel2 = bin.ReadInt32();
            rowVerzweigungBestand.Ziel2 = KosimSystem.GetBezeichnung(ref dsKosimProcess, rowVerzweigungBestand.IDZiel2);
            rowVerzweigungBestand.Ablauf = bin.ReadSingle();
            rowVerzweigungBestand.Ablauf2 = bin.ReadSingle();
            rowVerzweigungBestand.KLBendef = bin.ReadBoolean();
            rowVerzweigungBestand.GKKRechts = bin.ReadSingle();
            rowVerzweigungBestand.GKKHoch = bin.ReadSingle();
            rowVerzweigungBestand.mNN = bin.ReadSingle();
            
            dsKosimProcess.VerzweigungBestand.AddVerzweigungBestandRow(rowVerzweigungBestand);
        }

        /// <summary>
        /// Writes one binary record for every row of simtype and run rl, ordered by ID.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int iLfdNr = 0;

            // Filter and Sort
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sortOrder = "ID";

            DataView dv = new DataView(dsKosimProcess.VerzweigungBestand, filter, sortOrder, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {

                // BINManager's static start and end positions are overwritten for every record, so
                // afterwards they hold the bounds of the last record.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Set type number 3037 and iLfdNr come before the fields that ReadBin reads; the
                // order of those fields must match ReadBin.
                bin.Write(3037);           // Settypnr
                bin.Write(iLfdNr);
                bin.Write((int)row["ID"]);          // ID
                bin.Write((int)row["IDZiel"]);      // Ziel 
                bin.Write((int)row["IDZiel2"]);       // Ziel2
                bin.Write((Single)row["Ablauf"]);      // Ablauf
                bin.Write((Single)row["Ablauf2"]);   // Ablauf2
                bin.Write((bool)row["KLBendef"]);
                bin.Write((Single)row["GKKRechts"]);            // Rw
                bin.Write((Single)row["GKKHoch"]);        // Hw
                bin.Write((Single)row["mNN"]);    // mNN
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Counts the current rows for sSimtype and iRL, using the same filter as WriteBin. The
        /// null sort leaves the row order unspecified, which does not affect the count.
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.VerzweigungBestand, filter, null, DataViewRowState.CurrentRows);

            return dv.Count;
        }
    }
}
