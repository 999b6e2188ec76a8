/*
 * Transfers the MJW variant of a result record between the typed KosimProcess dataset and CSV or
 * binary streams: a main row with an ID and four floats, and one substance row per substance
 * holding SF. Each reader starts a row from defaults, overwrites every column from the stream and
 * adds it to its table; substance rows take their ID and name from Stoffgroessen by 1-based
 * position. WriteBin writes the main rows of one simulation type and run sorted by ID, each
 * followed by its SF values, and stores start and end stream positions in BINManager. ReadBin
 * expects the same layout from the ID onward, with the caller supplying the substance count. GetE0
 * looks up the eNull value of a run from the rows already in the table.
 */
using System.Data;
using System.Data.SqlClient;
using Evdania.Kosim.Data.Tools;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Static helpers only; main and substance rows are joined through Simulationstyp, IDRechenlauf
    /// and ID.
    /// </summary>
    public class BilanzGlobalProzessMJW : KosimObjekt
    {
        public BilanzGlobalProzessMJW() { }

        #region aktuelle Row

        /// <summary>
        /// All columns get a neutral value; the readers replace every one of them before the row is
        /// added.
        /// </summary>
        private static void RowInit(ref KosimProcess.BilanzGlobalProzessMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;

            // Überlaufwehr
            row.eNull = 0f;
            row.Entlastungsmenge = 0f;
            row.WirkungsgradGelR19 = 0f;
            row.WirkungsgradAFSR19 = 0f;
        }
        /// <summary>
        /// Defaults for a substance row; the readers fill the key from the record and the name from
        /// the Stoffgroessen lookup.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.BilanzGlobalProzessSGMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SF = 0f;
        }
        #endregion
        #region CSV

        /// <summary>
        /// liest einen Datensatz
        /// </summary>
        /// <param name="csv">Hndl der csv-Schnittstelle</param>
        /// <param name="dsKosimProcess">ds</param>
        public static void Read(ref CSVReader csv,
            ref KosimProcess dsKosimProcess,
            ref ProcessManager manager)
        {
            // Reads seven CSV values: type, run and ID as ints, then the four floats in the order
            // below.
            KosimProcess.BilanzGlobalProzessMJWRow row =
                dsKosimProcess.BilanzGlobalProzessMJW.NewBilanzGlobalProzessMJWRow();
            BilanzGlobalProzessMJW.RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();

            // Überlaufwehr
            row.eNull = csv.ReadSingle();
            row.Entlastungsmenge = csv.ReadSingle();
            row.WirkungsgradGelR19 = csv.ReadSingle();
            row.WirkungsgradAFSR19 = csv.ReadSingle();
            dsKosimProcess.BilanzGlobalProzessMJW.AddBilanzGlobalProzessMJWRow(row);
        }
        public static void ReadSG(ref CSVReader csv,
            ref KosimProcess dsKosimProcess,
            ref ProcessManager manager)
        {
            int simtyp = csv.ReadInt32();
            int rl = csv.ReadInt32();
            int id = csv.ReadInt32();
            int sgCount = csv.ReadInt32();
            // Zero or a negative count adds nothing and leaves the following values unread.
            for (int stoff = 1; stoff <= sgCount; stoff++)
            {
                KosimProcess.BilanzGlobalProzessSGMJWRow row =
                    dsKosimProcess.BilanzGlobalProzessSGMJW.NewBilanzGlobalProzessSGMJWRow();
                BilanzGlobalProzessMJW.RowInitSG(ref row);
                row.Simulationstyp = simtyp;
                row.IDRechenlauf = rl;
                row.ID = id;
                // stoff is the substance's position, which Stoffgroessen turns into the substance
                // ID for this simulation type.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, stoff, (Simulationstyp)simtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SF = csv.ReadSingle();
                dsKosimProcess.BilanzGlobalProzessSGMJW.AddBilanzGlobalProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// schreibt selektierte Datensätze in eine csv-Datei
        /// </summary>
        public static void Write(ref CSVWriter csv,
            ref KosimProcess dsKosimProcess,
            ref ProcessManager manager,
            bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        #endregion
        #region Binärdaten

        /// <summary>
        /// Run and type are taken from the parameters; only the ID and the values come from the
        /// stream, which must already be past the two ints WriteBin writes before the ID.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin,
            ref KosimProcess dsKosimProcess,
            int anzahlSG,
            int rechenlaufnr,
            Simulationstyp simtype)
        {
            KosimProcess.BilanzGlobalProzessMJWRow row =
                dsKosimProcess.BilanzGlobalProzessMJW.NewBilanzGlobalProzessMJWRow();
            BilanzGlobalProzessMJW.RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();

            // Überlaufwehr
            row.eNull = bin.ReadSingle();
            row.Entlastungsmenge = bin.ReadSingle();
            row.WirkungsgradGelR19 = bin.ReadSingle();
            row.WirkungsgradAFSR19 = bin.ReadSingle();
            dsKosimProcess.BilanzGlobalProzessMJW.AddBilanzGlobalProzessMJWRow(row);

            // The SF values are read right after the four floats, keyed to the row just added.
            ReadBinSG(ref bin, ref dsKosimProcess,
                anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }
        public static void ReadBinSG(ref System.IO.BinaryReader bin,
            ref KosimProcess dsKosimProcess,
            int anzahlSG,
            int rechenlaufnr,
            int id,
            int iSimtyp)
        {
            // Reads anzahlSG floats; a count that does not match the written SF values shifts all
            // following reads.
            for (int stoff = 1; stoff <= anzahlSG; stoff++)
            {
                KosimProcess.BilanzGlobalProzessSGMJWRow row =
                    dsKosimProcess.BilanzGlobalProzessSGMJW.NewBilanzGlobalProzessSGMJWRow();
                BilanzGlobalProzessMJW.RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, stoff, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SF = bin.ReadSingle();

                dsKosimProcess.BilanzGlobalProzessSGMJW.AddBilanzGlobalProzessSGMJWRow(row);
            }
        }
        /// <summary>
        /// schreibt Datensätze in eine binär-Datei
        /// </summary>
        public static void WriteBin(ref BINWriter bin,
            ref KosimProcess dsKosimProcess,
            Simulationstyp simtype,
            int rl)
        {
            // Record layout per main row: int 3300, int 0, int ID, eNull, Entlastungsmenge, the
            // two efficiency floats, then the SF floats.
            int zero = 0;
            string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            select = select + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sort = "ID";

            // Filters on type and run, with values compared as quoted strings, and walks only
            // current rows ordered by ID.
            foreach (DataRowView drv in new System.Data.DataView(dsKosimProcess.BilanzGlobalProzessMJW, select, sort, DataViewRowState.CurrentRows))
            {
                // Only one start/end pair is kept in BINManager, so after the loop it describes
                // the last record written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3300);
                bin.Write(zero);
                bin.Write((int)drv["ID"]);
                bin.Write((float)drv["eNull"]);
                bin.Write((float)drv["Entlastungsmenge"]);
                bin.Write((float)drv["WirkungsgradGelR19"]);
                bin.Write((float)drv["WirkungsgradAFSR19"]);

                // The filter guarantees that IDRechenlauf here equals rl.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        public static void WriteBinSG(ref BINWriter bin,
            ref KosimProcess dsKosimProcess,
            int idRechenlauf, int id, Simulationstyp simtype)
        {
            string select = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            select = select + " AND (ID = '" + id.ToString() + "')";
            select = select + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";

            // Write order here is the order in which ReadBinSG hands values to substance positions
            // 1, 2, 3….
            foreach (DataRowView drv in new System.Data.DataView(dsKosimProcess.BilanzGlobalProzessSGMJW, select, sort, DataViewRowState.CurrentRows))
            {
                bin.Write((float)drv["SF"]);
            }
        }
        #endregion
        /// <summary>
        /// Gives the eNull of the lowest-ID main row for this type and run, or 0 when the table
        /// holds no such row; for example rows with ID 3 and ID 8 yield the eNull of ID 3.
        /// </summary>
        public static float GetE0(ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            select = select + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sort = "ID";

            DataRow[] rows = dsKosimProcess.BilanzGlobalProzessMJW.Select(select, sort);
            // The loop returns on its first pass, so only rows[0] is ever read.
            for (int i = 0; i < rows.Length; i++)
            {
                return ((KosimProcess.BilanzGlobalProzessMJWRow)rows[i]).eNull;
            }
            return 0;
        }
    }
}
