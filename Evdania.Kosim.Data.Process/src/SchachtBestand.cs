/*
 * Loads and stores SchachtBestand results in the KosimProcess DataSet from and to text and binary
 * files, one row per element, run and simulation type. Read and ReadBin fill a detached row that
 * starts from RowInit's defaults, take the numeric fields from the input, and get order, name,
 * description and the names behind IDZiel and IDGebiet from KosimSystem before adding the row.
 * Write emits a header line once and then one text line per row of a simulation type. WriteBin
 * writes one binary record per row of a run, and GetDSCount returns how many rows such a WriteBin
 * call covers.
 */
using System.Data;
using System.IO; // -> Schreiben/Lesen von TXT Dateien
using Evdania.IO; // -> Schreiben/Lesen von TXT/BIN Dateien
using Evdania.Kosim.Data.Inventory;


namespace Evdania.Kosim.Data.Process
{
    /**
      Repräsentation von beliebigen Festpunktdatensatz 
      für Simulationsergebnisse der Schacht_Bestand
      **/
    public class SchachtBestand : KosimObjekt
    {
        /// <summary>
        /// Ein leeres Objekt erzeugen
        /// </summary>
        public SchachtBestand()
        {
        }

        /// <summary>
        /// Initialisiert die Werte einer neuen Zeile
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(ref KosimProcess.SchachtBestandRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            // Order starts at -1, unlike the other numeric columns, and keeps that value until
            // GetOrder supplies one.
            row.Order = -1;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.Ziel = "";
            row.IDGebiet = 0;
            row.Gebiet = "";
            row.SohlhoeheTiefpunkt = 0; // [mNN]
            row.GKKRechts = 0; // [m]
            row.GKKHoch = 0; // [m]
            row.mNN = 0; // [mNN]
        }

        /// <summary>
        /// Lese Schacht_Bestand aus einer TXT Datei
        /// </summary>
        /// <param name="csv">Lese-Objekt für TXT Dateien</param>
        /// <param name="dsKosimProcess">DataSet, dass die Tabelle SchachtBestand enthält</param>
        /// <param name="manager"></param>
        public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The row is detached until the final Add, so an exception while reading leaves the
            // table unchanged.
            KosimProcess.SchachtBestandRow row = dsKosimProcess.SchachtBestand.NewSchachtBestandRow();

            // The reader must stand on the Simulationstyp field; the input then supplies run, ID,
            // IDZiel, IDGebiet and four singles, and every other column is derived by lookup.
            SchachtBestand.RowInit(ref row);

            // Inhalt der Zeile
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // Order, name and description depend only on the ID, so these lookups must come after
            // it is assigned.
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID); // Aufruf nach ID-Zuweisung
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            // IDZiel and IDGebiet are each read and then turned into a name through the same
            // KosimSystem lookup used for the element itself.
            row.IDZiel = csv.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.IDGebiet = csv.ReadInt32();
            row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
            row.SohlhoeheTiefpunkt = csv.ReadSingle();
            row.GKKRechts = csv.ReadSingle();
            row.GKKHoch = csv.ReadSingle();
            row.mNN = csv.ReadSingle();

            // Zeile dem DataSet hinzufügen
            dsKosimProcess.SchachtBestand.AddSchachtBestandRow(row);

        } // Read

        /// <summary>
        /// Schreibe Schacht_Bestand in eine TXT Datei
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw">Schreib-Objekt für TXT Dateien</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            DataRow[] row;
            // The header is written on the first matching row only, so a simulation type without
            // rows produces no output.
            bool bKopfzeile = true;

            // Alle Zeilen lesen
            row = dsKosimProcess.SchachtBestand.Select("(Simulationstyp = '" + ((int)simtype) + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
            foreach (KosimProcess.SchachtBestandRow r in row)
            {
                if (bKopfzeile == true)
                {
                    SchachtBestand.WriteHeader(ref pw);
                    bKopfzeile = false;
                }

                // Fourteen fields per line, starting with the localized type label, in the order
                // WriteHeader lists its titles.
                pw.Write(ProcessManager.rmStr.GetString("Schacht_Bestand"));
                pw.Write(r.Simulationstyp);
                pw.Write(r.IDRechenlauf);
                pw.Write(r.ID);
                pw.Write(r.Bezeichnung);
                pw.Write(r.Beschreibung);
                pw.Write(r.IDZiel);
                pw.Write(r.Ziel);
                pw.Write(r.IDGebiet);
                pw.Write(r.Gebiet);
                pw.Write(r.SohlhoeheTiefpunkt);
                pw.Write(r.GKKRechts);
                pw.Write(r.GKKHoch);
                pw.Write(r.mNN);

                pw.NextLine();
            }

        } // Write

        /// <summary>
        /// Schreibe die Kopfzeile in eine TXT Datei
        /// </summary>
        /// <param name="pw"></param>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            // These fourteen titles must stay aligned with the fields emitted in Write.
            pw.Write(ProcessManager.rmStr.GetString("Schacht_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_IDZiel"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_Ziel"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_IDGebiet"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_Gebiet"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_SohlhoeheTiefpunkt"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_GKKRechts"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_GKKHoch"));
            pw.Write(ProcessManager.rmStr.GetString("Schacht_mNN"));
            pw.NextLine();
        }

        /// <summary>
        /// Lese Schacht_Bestand aus einer BIN Datei
        /// </summary>
        /// <param name="bin">Lese-Objekt für BIN Dateien</param>
        /// <param name="dsKosimProcess">Dataset, dass die Tabelle SchachtBestand enthält</param>
        /// <param name="rechenlaufnr"></param>
        /// <param name="simtype"></param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            // Simulation type and run come from the caller and the reader must stand on the ID;
            // three ints and four singles follow, 28 bytes with BinaryReader.
            KosimProcess.SchachtBestandRow row = dsKosimProcess.SchachtBestand.NewSchachtBestandRow();

            SchachtBestand.RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.IDZiel = bin.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.IDGebiet = bin.ReadInt32();
            row.Gebiet = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGebiet);
            row.SohlhoeheTiefpunkt = bin.ReadSingle();
            row.GKKRechts = bin.ReadSingle();
            row.GKKHoch = bin.ReadSingle();
            row.mNN = bin.ReadSingle();

            // Zeile dem DataSet hinzufügen
            dsKosimProcess.SchachtBestand.AddSchachtBestandRow(row);

        } //ReadBin

        /// <summary>
        /// Schreibe Schacht_Bestand in eine BIN Datei
        /// </summary>
        /// <param name="bin">Schreib-Objekt für BIN Dateien</param>
        /// <param name="dsKosimProcess">Dataset, dass die Tabelle SchachtBestand enthält</param>
        /// <param name="rl"></param>
        /// <param name="simtype"></param>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int i = 0;
            string filter;

            filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.SchachtBestand, filter, "ID"
                , DataViewRowState.CurrentRows);

            foreach (DataRowView xrow in dv)
            {
                // BINManager's record bounds are set around each record, so after the loop they
                // hold the bounds of the last record.
                BINManager.StartDatensatz = (int)(bin.BaseStream.Position);
                // Record layout is the fixed int 3035, the value of i, then the three IDs and four
                // singles; ReadBin starts at the ID, so it does not read the two leading ints.
                bin.Write(3035);
                bin.Write(i);
                bin.Write((int)xrow["ID"]);
                bin.Write((int)xrow["IDZiel"]);
                bin.Write((int)xrow["IDGebiet"]);
                bin.Write((float)xrow["SohlhoeheTiefpunkt"]);
                bin.Write((float)xrow["GKKRechts"]);
                bin.Write((float)xrow["GKKHoch"]);
                bin.Write((float)xrow["mNN"]);

                BINManager.EndeDatensatz = (int)(bin.BaseStream.Position);
            }

        } //WriteBin

        /// <summary>
        /// Counts current rows using the same simulation type and run filter as WriteBin, without
        /// sorting. Example: three elements in run 2 of a type give 3, and a run with no rows gives
        /// 0.
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string sFilter;
            sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataView dv = new DataView(dsKosimProcess.SchachtBestand, sFilter, null
                , DataViewRowState.CurrentRows);
            return dv.Count;
        }

    } // class SchachtBestand

} // ns Evdania.Kosim.Data.Process
