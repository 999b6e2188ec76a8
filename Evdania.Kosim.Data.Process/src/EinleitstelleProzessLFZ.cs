/*
 * Keeps the EinleitstelleProzessLFZ table, keyed by simulation type, Rechenlauf and ID, in step
 * with EinleitstelleProzessSGLFZ, which holds one SFzu per Stoffgroesse for the same key. CSV
 * input brings the main row and its values as separate records (Read, ReadSG). Binary input and
 * output put the values directly after each record's main fields. Text output prints each row and
 * its values on one line, under a header sized by Stoffgroessen.GetAnzahl. There is no Jahr column
 * here, and Tein and Neind are Single values.
 */
using System.Data;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class EinleitstelleProzessLFZ : KosimObjekt
    {
        public EinleitstelleProzessLFZ()
        { }

        /// <summary>
        /// Gives every column a value, with Tein and Neind as floats, so new rows hold no DBNull
        /// before the reader fills them.
        /// </summary>
        private static void RowInit(ref KosimProcess.EinleitstelleProzessLFZRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.VQzu = 0.0f;
            row.Tein = 0.0f;
            row.Neind = 0.0f;
        }
        private static void RowInitSG(ref KosimProcess.EinleitstelleProzessSGLFZRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
        }

        #region RW Einleitstelle

        /// <summary>
        /// Field order in the CSV record is Simulationstyp, IDRechenlauf and ID as Int32, then
        /// VQzu, Tein and Neind as Single. Bezeichnung comes from KosimSystem for the ID.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.EinleitstelleProzessLFZRow row = dsKosimProcess.EinleitstelleProzessLFZ.NewEinleitstelleProzessLFZRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.Tein = csv.ReadSingle();
            row.Neind = csv.ReadSingle();
            dsKosimProcess.EinleitstelleProzessLFZ.AddEinleitstelleProzessLFZRow(row);
        }
        /// <summary>
        /// Reads Simulationstyp, IDRechenlauf, ID and a count n, followed by n Single values. Value
        /// k becomes a row for the Stoffgroesse at position k. Example: n = 2 adds two rows, and n
        /// = 0 adds none.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int simtyp = csv.ReadInt32();
            int irl = csv.ReadInt32();
            int id = csv.ReadInt32();
            int anzahlsg = csv.ReadInt32();
            for (int sg = 1; sg <= anzahlsg; sg++)
            {
                KosimProcess.EinleitstelleProzessSGLFZRow row = dsKosimProcess.EinleitstelleProzessSGLFZ.NewEinleitstelleProzessSGLFZRow();
                RowInitSG(ref row);
                row.Simulationstyp = simtyp;
                row.IDRechenlauf = irl;
                row.ID = id;
                // Looks up the ID for position sg within this simulation type, so the value order
                // in the record decides which Stoffgroesse each value belongs to.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)simtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                dsKosimProcess.EinleitstelleProzessSGLFZ.AddEinleitstelleProzessSGLFZRow(row);
            }
        }

        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            string filter = "("
                            + "Simulationstyp = '" + (int)simtype + "')";
            string sort = "IDRechenlauf";
            // Filters only on the simulation type. Rows are ordered by IDRechenlauf, with no sort
            // among rows of the same Rechenlauf.
            DataRow[] row = dsKosimProcess.EinleitstelleProzessLFZ.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);

            bool header = true;
            foreach (KosimProcess.EinleitstelleProzessLFZRow r in row)
            {
                // The header goes out once, before the first row. Its Stoffgroesse groups are
                // counted from Stoffgroessen, not from the rows, so the two agree only when each
                // row has one SG row per Stoffgroesse.
                if (header)
                {
                    int SGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, SGAnzahl);
                    header = false;
                }
                pw.Write(ProcessManager.rmStr.GetString("ELS_LFZ"));
                pw.Write(r.Simulationstyp);
                pw.Write(r.IDRechenlauf);
                pw.Write(r.ID);
                pw.Write(r.Bezeichnung);
                pw.Write(r.VQzu);
                pw.Write(r.Tein);
                pw.Write(r.Neind);
                // The row's Stoffgroesse values extend the same line, and NextLine below closes
                // it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, r.ID, r.IDRechenlauf);
                pw.NextLine();
            }
        }
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_Neind"));
            // Adds four captions per Stoffgroesse, in the order WriteSG writes ID, IDStoffgroesse,
            // Stoffgroesse and SFzu.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }
        /// <summary>
        /// Selects the SG rows for one ID and Rechenlauf within simtype. They all share the sorted
        /// ID, so the sort does not fix their order relative to each other.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            string filter = "(" + "IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (" + "ID = '" + id.ToString() + "')";
            string filter2 = " AND (" + "Simulationstyp = '" + (int)simtype + "')";
            filter += filter2;
            string sort = "ID";
            KosimProcess.EinleitstelleProzessSGLFZRow[] row = (KosimProcess.EinleitstelleProzessSGLFZRow[])dsKosimProcess.EinleitstelleProzessSGLFZ.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);

            foreach (KosimProcess.EinleitstelleProzessSGLFZRow r in row)
            {
                pw.Write(r.ID);
                pw.Write(r.IDStoffgroesse);
                pw.Write(r.Stoffgroesse);
                pw.Write(r.SFzu);
            }
        }
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("ELSLFZ_SFzu"));
        }

        #endregion
        #region IB Einleitstelle

        /// <summary>
        /// Simulationstyp and IDRechenlauf come from the arguments. The stream holds ID (Int32) and
        /// three Single values, 16 bytes, then the anzahlSG Single values read by ReadBinSG.
        /// Example: anzahlSG 4 makes one call consume 16 + 16 = 32 bytes.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.EinleitstelleProzessLFZRow row = dsKosimProcess.EinleitstelleProzessLFZ.NewEinleitstelleProzessLFZRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = bin.ReadSingle();
            row.Tein = bin.ReadSingle();
            row.Neind = bin.ReadSingle();
            // The row is added before its Stoffgroesse values are read, so an exception there
            // leaves this row in the table.
            dsKosimProcess.EinleitstelleProzessLFZ.AddEinleitstelleProzessLFZRow(row);

            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // Positions run from 1 to anzahlSG. Each one reads one Single and maps the position to
            // a Stoffgroesse ID, as in ReadSG.
            for (int sg = 1; sg <= anzahlSG; sg++)
            {
                KosimProcess.EinleitstelleProzessSGLFZRow row = dsKosimProcess.EinleitstelleProzessSGLFZ.NewEinleitstelleProzessSGLFZRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                dsKosimProcess.EinleitstelleProzessSGLFZ.AddEinleitstelleProzessSGLFZRow(row);
            }
        }

        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int idempty = 0;
            string filter = "(" + "Simulationstyp = '" + (int)simtype + "') AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sort = "ID";
            DataView row = new DataView(dsKosimProcess.EinleitstelleProzessLFZ, filter, sort, System.Data.DataViewRowState.CurrentRows);
            // Each record is the constant 3039, a zero, ID, VQzu, Tein and Neind, then the SFzu
            // values from WriteBinSG. The unboxing casts need Int32 and Single columns without
            // DBNull.
            foreach (DataRowView r in row)
            {
                // The start and end positions go into static BINManager fields and are overwritten
                // for each record, so after the loop they mark the last one.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3039);
                bin.Write(idempty);
                bin.Write((int)r["ID"]);
                bin.Write((float)r["VQzu"]);
                bin.Write((float)r["Tein"]);
                bin.Write((float)r["Neind"]);
                WriteBinSG(ref bin, ref dsKosimProcess, (int)r["IDRechenlauf"], (int)r["ID"], simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            string filter = "(" + "IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (" + "ID = '" + id.ToString() + "')";
            string filter2 = " AND (" + "Simulationstyp = '" + (int)simtype + "')";
            filter += filter2;
            string sort = "ID";
            DataView row = new DataView(dsKosimProcess.EinleitstelleProzessSGLFZ, filter, sort, System.Data.DataViewRowState.CurrentRows);
            foreach (DataRowView r in row)
            {
                // Writes only the values, in the view's order. The reader recovers each
                // Stoffgroesse from its position, so the number written here must equal the
                // anzahlSG later passed to ReadBin.
                bin.Write((float)r["SFzu"]);
            }
        }

        #endregion
    }
}
