/*
 * Stores project description records, each a simulation type plus six text fields, in the
 * Projektdaten table of the KosimProcess dataset. Read takes a record from the CSV result file and
 * ReadBin from a binary reader. Each creates a row, fills defaults through RowInit, overwrites the
 * fields in stream order and adds the row. WriteBin writes the rows of one simulation type to a
 * binary stream and records their positions in BINManager. GetDSCount counts those rows. Write and
 * WriteHeader have empty bodies.
 */
using Evdania.IO;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Process
{
    public class Projektdaten : KosimObjekt
    {
        // Constructors (1) 

        public Projektdaten()
        {
        }

        // Public Methods (1) 

        private static void RowInit(ref KosimProcess.ProjektdatenRow row)
        {
            // The row ID comes from ProcessManager.GetFreeID, not from the file. Neither reader
            // replaces it.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0; // 0 - Langzeit, 1 - Regenwettter, 2 - Trockenwetter
            row.Projekt1 = "";
            row.Projekt2 = "";
            row.Auftraggeber1 = "";
            row.Auftraggeber2 = "";
            row.Info1 = "";
            row.Info2 = "";
        }

        /// <summary>
        /// Einlesen der Projektdaten aus der ASCII Ergebnisdatei
        /// </summary>
        /// <param name="manager"></param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.ProjektdatenRow row;
            row = dsKosimProcess.Projektdaten.NewProjektdatenRow();
            RowInit(ref row);

            // The read order must match the file: an integer type, then Projekt1/2,
            // Auftraggeber1/2 and Info1/2.
            row.Simulationstyp = csv.ReadInt32();
            row.Projekt1 = csv.ReadString();
            row.Projekt2 = csv.ReadString();
            row.Auftraggeber1 = csv.ReadString();
            row.Auftraggeber2 = csv.ReadString();
            row.Info1 = csv.ReadString();
            row.Info2 = csv.ReadString();
            dsKosimProcess.Projektdaten.AddProjektdatenRow(row);
        }

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            KosimProcess.ProjektdatenRow row;
            row = dsKosimProcess.Projektdaten.NewProjektdatenRow();

            RowInit(ref row);
            // In the binary path the simulation type comes from the caller, so the stream starts
            // directly with the six strings.
            row.Simulationstyp = (int)simtype;
            // BinaryReader.ReadString expects a string with a length prefix, which is what
            // BinaryWriter-style Write(string) produces.
            row.Projekt1 = bin.ReadString();
            row.Projekt2 = bin.ReadString();
            row.Auftraggeber1 = bin.ReadString();
            row.Auftraggeber2 = bin.ReadString();
            row.Info1 = bin.ReadString();
            row.Info2 = bin.ReadString();
            dsKosimProcess.Projektdaten.AddProjektdatenRow(row);
        }

        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype)
        {
            int rlnr = 0;

            foreach (KosimProcess.ProjektdatenRow row in dsKosimProcess.Projektdaten.Rows)
            {
                if (row.Simulationstyp == (int)simtype)
                {
                    // StartDatensatz and EndeDatensatz are overwritten for each record, so after
                    // the loop they describe the last record written.
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                    // Writes the constant 1061 and then rlnr, which is 0 for every record, ahead
                    // of the six strings. The row's ID and Simulationstyp are not written.
                    bin.Write(1061);
                    bin.Write(rlnr);
                    bin.Write(row.Projekt1);
                    bin.Write(row.Projekt2);
                    bin.Write(row.Auftraggeber1);
                    bin.Write(row.Auftraggeber2);
                    bin.Write(row.Info1);
                    bin.Write(row.Info2);

                    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
                }
            }
        }

        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            // Builds a filter such as "(Simulationstyp = '1')". DataView converts the quoted value
            // to the column type for the comparison.
            string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            DataView view = new DataView(dsKosimProcess.Projektdaten, filter, null, DataViewRowState.CurrentRows);
            return view.Count;
        }
    }
}
