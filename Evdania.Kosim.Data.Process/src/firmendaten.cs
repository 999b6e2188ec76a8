/*
 * Reads the Firmendaten text fields, Buero1 to Bearbeiter, into the typed table from CSV or binary
 * input and writes them back in binary form for one simulation type. Both readers create the row
 * through RowInit, which draws an ID from ProcessManager. GetDSCount tells how many current rows a
 * simulation type has.
 */
using System.Data;
using System.IO;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process {
    public class Firmendaten : KosimObjekt {
        #region Constructors
        public Firmendaten() {

        }
        #endregion
        #region Static Methods (Instanz)

        private static void RowInit(ref KosimProcess.FirmendatenRow row) {
            // The ID never comes from the input; each row created here draws a fresh one from
            // ProcessManager before any field is read.
            row.ID = ProcessManager.GetFreeID();

            row.Simulationstyp = 0;
            row.Buero1 = "";
            row.Buero2 = "";
            row.Strasse = "";
            row.Ort = "";
            row.Telefon = "";
            row.Fax = "";
            row.EMail = "";
            row.Bearbeiter = "";
        }
        /// <summary>
        /// Liest die Firmendaten-Daten vom Lesezugriff
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.FirmendatenRow row = dsKosimProcess.Firmendaten.NewFirmendatenRow();
            RowInit(ref row);


            // The CSV record starts with the simulation type, followed by the eight text fields in
            // fixed order.
            row.Simulationstyp = csv.ReadInt32();
            row.Buero1 = csv.ReadString();
            row.Buero2 = csv.ReadString();
            row.Strasse = csv.ReadString();
            row.Ort = csv.ReadString();
            row.Telefon = csv.ReadString();
            row.Fax = csv.ReadString();
            row.EMail = csv.ReadString();
            row.Bearbeiter = csv.ReadString();

            dsKosimProcess.Firmendaten.AddFirmendatenRow(row);

        }

        /// <summary>
        /// Schreibt die Firmendaten in ein Schreibzugriff
        /// </summary>

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }
        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        /// <summary>
        /// Liest die Firmendaten-Daten vom Lesezugriff
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            KosimProcess.FirmendatenRow row = dsKosimProcess.Firmendaten.NewFirmendatenRow();
            RowInit(ref row);


            // In binary input the simulation type comes from the caller, and the eight strings are
            // read in BinaryReader's length-prefixed format.
            row.Simulationstyp = (int)simtype;
            row.Buero1 = bin.ReadString();
            row.Buero2 = bin.ReadString();
            row.Strasse = bin.ReadString();
            row.Ort = bin.ReadString();
            row.Telefon = bin.ReadString();
            row.Fax = bin.ReadString();
            row.EMail = bin.ReadString();
            row.Bearbeiter = bin.ReadString();
            dsKosimProcess.Firmendaten.AddFirmendatenRow(row);

        }
        /// <summary>
        /// Schreibt die Firmendaten in ein Schreibzugriff
        /// </summary>
        /// <param name="bin">Schreibzugriff</param>
        /// <param name="dsKosimProcess">DataSet für KOSIM-Process</param>
        /// <param name="simtype">Art der Simulation</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            // Rows of other simulation types are skipped and do not advance idx, so the indices
            // run 0, 1 and so on over the written rows only.
            int idx = 0;
            foreach (KosimProcess.FirmendatenRow row in dsKosimProcess.Firmendaten.Rows)
            {
                if (row.Simulationstyp != (int)simtype)
                {
                    continue;
                }

                // The static record bounds are overwritten for each row and afterwards describe
                // only the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // After the leading 1060 and the index, the eight strings follow in the order in
                // which ReadBin reads them.
                bin.Write(1060);//Identifier
                bin.Write(idx++);
                bin.Write(row.Buero1);
                bin.Write(row.Buero2);
                bin.Write(row.Strasse);
                bin.Write(row.Ort);
                bin.Write(row.Telefon);
                bin.Write(row.Fax);
                bin.Write(row.EMail);
                bin.Write(row.Bearbeiter);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Anzahl der Datensetze für die spezifizierte Simulationsart
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="sSimtype"></param>
        /// <returns></returns>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {

            // Counts only current rows of the given simulation type, so deleted rows are not
            // included.
            string strFilter =
                "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.Firmendaten, strFilter, null, DataViewRowState.CurrentRows);
            return dv.Count;
        }
       

        #endregion
    }
}
