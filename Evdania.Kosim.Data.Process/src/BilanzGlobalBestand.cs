/*
 * Holds the global balance values of the existing state, one row per simulation type, run and ID
 * with five Single values. Rows are read one record at a time from CSV or from a binary stream,
 * where the caller supplies the simulation type and run. WriteBin emits the rows of one type and
 * run as fixed-size binary records and keeps the start and end offsets of each one in BINManager.
 * GetDSCount returns how many rows exist for a type and run.
 */
using Evdania.IO;
using System;
using System.Data;
using System.IO;


namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse für BilanzGlobalBestand
    /// </summary>
    public class BilanzGlobalBestand : KosimObjekt
    {
        #region  Konstruktoren, Destruktoren
        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse.
        /// </summary>
        public BilanzGlobalBestand()
        { }
        #endregion

        #region statische Methoden
        #region datasetunabhängig

        /// <summary>
        /// Initialisiert eine neue Zeile.
        /// </summary>
        static private void RowInit(ref KosimProcess.BilanzGlobalBestandRow row)
        {
            // Sets every column to zero before the readers overwrite the fields.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.eNull = 0.0f;
            row.RegenintensitaetR19 = 0.0f;
            row.BemessungsgroesseKlaeranlageR19 = 0.0f;
            row.MindestwirkungsgradGelR19 = 0.0f;
            row.MindestwirkungsgradAFSR19 = 0.0f;
        }
        #endregion

        #region CSV
        /// <summary>
        /// Liest die Daten ab.
        /// </summary>
        static public void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // CSV order is simulation type, run, ID, then eNull and the four R19 values.
            KosimProcess.BilanzGlobalBestandRow row = dsKosimProcess.BilanzGlobalBestand.NewBilanzGlobalBestandRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.eNull = csv.ReadSingle();
            row.RegenintensitaetR19 = csv.ReadSingle();
            row.BemessungsgroesseKlaeranlageR19 = csv.ReadSingle();
            row.MindestwirkungsgradGelR19 = csv.ReadSingle();
            row.MindestwirkungsgradAFSR19 = csv.ReadSingle();

            dsKosimProcess.BilanzGlobalBestand.AddBilanzGlobalBestandRow(row);
        }

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Schreibt den Datei-Kopf.
        /// </summary>
        static private void WriteHeader(ref CSVWriter csv)
        {
        }
        #endregion

        #region BIN
        /// <summary>
        /// Liest die Daten ab.
        /// </summary>
        static public void ReadBin(ref System.IO.BinaryReader bin
                                , ref KosimProcess dsKosimProcess
                                , Int32 rechenlaufnr
                                , Simulationstyp simtype)
        {
            // The stream must be positioned at the record's ID; type and run come from the caller.
            KosimProcess.BilanzGlobalBestandRow row = dsKosimProcess.BilanzGlobalBestand.NewBilanzGlobalBestandRow();
            RowInit(ref row);

            row.Simulationstyp = (Int32)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // Order is ID followed by five Singles, the order WriteBin uses after its two leading
            // Int32 values.
            row.ID = bin.ReadInt32();
            row.eNull = bin.ReadSingle();
            row.RegenintensitaetR19 = bin.ReadSingle();
            row.BemessungsgroesseKlaeranlageR19 = bin.ReadSingle();
            row.MindestwirkungsgradGelR19 = bin.ReadSingle();
            row.MindestwirkungsgradAFSR19 = bin.ReadSingle();

            dsKosimProcess.BilanzGlobalBestand.AddBilanzGlobalBestandRow(row);
        }

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, Int32 rl)
        {
            // Written as the second value of every record in this method.
            Int32 bincount = 0;

            // Selects one simulation type and run, ordered by ID.
            String filter = "(Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            String sort = "ID";

            DataView dv = new System.Data.DataView(dsKosimProcess.BilanzGlobalBestand, filter, sort, System.Data.DataViewRowState.CurrentRows);

            foreach (DataRowView rw in dv)
            {
                // Static record start offset in BINManager, replaced for each record written.
                BINManager.StartDatensatz = (Int32)bin.BaseStream.Position;

                // bin physische Reihenfolge
                bin.Write(3300);                                //Bin-DS-Kennung
                bin.Write(bincount);                            //Bin-DS-Beginn
                // ReadBin starts at this ID, so the marker and count above are outside what it
                // consumes.
                bin.Write((Int32)rw["ID"]);
                bin.Write((Single)rw["eNull"]);
                bin.Write((Single)rw["RegenintensitaetR19"]);
                bin.Write((Single)rw["BemessungsgroesseKlaeranlageR19"]);
                bin.Write((Single)rw["MindestwirkungsgradGelR19"]);
                bin.Write((Single)rw["MindestwirkungsgradAFSR19"]);

                // Each record is 3 Int32 + 5 Single = 32 bytes, so the end offset is the start
                // plus 32.
                BINManager.EndeDatensatz = (Int32)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Ermittelt die Anzahl der Datensätze.
        /// </summary>
        static public Int32 GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, Int32 iRL)
        {
            // Uses the same type and run filter as WriteBin, so the count equals the number of
            // records WriteBin writes for the same arguments.
            String filter = "(Simulationstyp = '" + ((Int32)sSimtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataView dv = new System.Data.DataView(dsKosimProcess.BilanzGlobalBestand, filter, null, System.Data.DataViewRowState.CurrentRows);

            return dv.Count;
        }
        #endregion
        #endregion
    }
}
