/*
 * Moves yearly values per ID between the EinleitstelleProzessJahr table and
 * EinleitstelleProzessSGJahr. The second table holds one SFzu per Stoffgroesse for the same
 * simulation type, Rechenlauf, ID and Jahr. In CSV input the main row and its Stoffgroesse values
 * arrive as separate records (Read, ReadSG). In binary input, ReadBin reads the main fields and
 * then ReadBinSG reads the values that follow directly. Write and WriteBin reverse this, appending
 * each row's values through WriteSG or WriteBinSG to the same line or record.
 */
using System.Data;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class EinleitstelleProzessJahr : KosimObjekt
    {
        public EinleitstelleProzessJahr()
        { }

        /// <summary>
        /// Gives every column a value so new rows hold no DBNull before the reader assigns them.
        /// RowInitSG does the same for the Stoffgroesse rows.
        /// </summary>
        private static void RowInit(ref KosimProcess.EinleitstelleProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.VQzu = 0.0f;
            row.Tein = 0;
            row.Neind = 0;
        }
        private static void RowInitSG(ref KosimProcess.EinleitstelleProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
        }

        #region RW Einleitstelle

        /// <summary>
        /// Reads Simulationstyp, IDRechenlauf, ID and Jahr, then VQzu as Single and Tein and Neind
        /// as Int32. Bezeichnung is looked up from the ID, not read.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.EinleitstelleProzessJahrRow row = dsKosimProcess.EinleitstelleProzessJahr.NewEinleitstelleProzessJahrRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.Tein = csv.ReadInt32();
            row.Neind = csv.ReadInt32();
            dsKosimProcess.EinleitstelleProzessJahr.AddEinleitstelleProzessJahrRow(row);
        }
        /// <summary>
        /// Reads four key values and a count, then that many Single values. Example: a count of 3
        /// runs sg from 1 to 3 and adds three rows. A count of 0 or less adds none.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int simtyp = csv.ReadInt32();
            int irl = csv.ReadInt32();
            int id = csv.ReadInt32();
            int j = csv.ReadInt32();
            int anzahlsg = csv.ReadInt32();
            for (int sg = 1; sg <= anzahlsg; sg++)
            {
                KosimProcess.EinleitstelleProzessSGJahrRow row = dsKosimProcess.EinleitstelleProzessSGJahr.NewEinleitstelleProzessSGJahrRow();
                RowInitSG(ref row);
                row.Simulationstyp = simtyp;
                row.IDRechenlauf = irl;
                row.ID = id;
                row.Jahr = j;
                // Maps the 1-based position to a Stoffgroesse ID for this simulation type, so the
                // order of values in the record decides which Stoffgroesse each one belongs to.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)simtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                dsKosimProcess.EinleitstelleProzessSGJahr.AddEinleitstelleProzessSGJahrRow(row);
            }
        }

        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            string filter = "("
                            + "Simulationstyp = '" + (int)simtype + "')";
            string sort = "IDRechenlauf";
            DataRow[] row = dsKosimProcess.EinleitstelleProzessJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            bool header = true;
            foreach (KosimProcess.EinleitstelleProzessJahrRow r in row)
            {
                if (header)
                {
                    // The caption row repeats the Stoffgroesse group once per Stoffgroesse known
                    // for simtype. Data lines align with it only if each row has that many SG
                    // rows.
                    int SGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, SGAnzahl);
                    header = false;
                }
                pw.Write(ProcessManager.rmStr.GetString("ELS_Jahr"));
                pw.Write(r.Simulationstyp);
                pw.Write(r.IDRechenlauf);
                pw.Write(r.ID);
                pw.Write(r.Jahr);
                pw.Write(r.Bezeichnung);
                pw.Write(r.VQzu);
                pw.Write(r.Tein);
                pw.Write(r.Neind);
                // Appends this row's Stoffgroesse values to the same line before NextLine closes
                // it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, r.ID, r.IDRechenlauf, r.Jahr);
                pw.NextLine();
            }
        }
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Neind"));
            // Adds one group of five captions per Stoffgroesse, matching the five fields WriteSG
            // prints for each value.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // Example: rl 5, id 12, jahr 1 and simtype 2 give (IDRechenlauf = '5') AND (ID = '12')
            // AND (Jahr = '1') AND (Simulationstyp = '2').
            string filter = "(" + "IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (" + "ID = '" + id.ToString() + "')";
            filter += " AND (" + "Jahr = '" + jahr.ToString() + "')";
            string filter2 = " AND (" + "Simulationstyp = '" + (int)simtype + "')";
            filter += filter2;
            // All selected rows share the same ID, so this sort key does not order them against
            // each other.
            string sort = "ID";
            KosimProcess.EinleitstelleProzessSGJahrRow[] row = (KosimProcess.EinleitstelleProzessSGJahrRow[])dsKosimProcess.EinleitstelleProzessSGJahr.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);

            foreach (KosimProcess.EinleitstelleProzessSGJahrRow r in row)
            {
                pw.Write(r.ID);
                pw.Write(r.Jahr);
                pw.Write(r.IDStoffgroesse);
                pw.Write(r.Stoffgroesse);
                pw.Write(r.SFzu);
            }
        }
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("ELSJahr_SFzu"));
        }

        #endregion
        #region IB Einleitstelle

        /// <summary>
        /// The stream holds ID and Jahr (Int32), VQzu (Single), Tein and Neind (Int32), followed
        /// directly by anzahlSG Single values. With 3 Stoffgroessen one call consumes 20 + 12 = 32
        /// bytes. anzahlSG must equal the count WriteBinSG wrote for the row, or every later read
        /// is shifted.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.EinleitstelleProzessJahrRow row = dsKosimProcess.EinleitstelleProzessJahr.NewEinleitstelleProzessJahrRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = bin.ReadSingle();
            row.Tein = bin.ReadInt32();
            row.Neind = bin.ReadInt32();
            // The main row is added before its Stoffgroesse values are read, so a stream that ends
            // midway leaves it in the table with only part of its SG rows.
            dsKosimProcess.EinleitstelleProzessJahr.AddEinleitstelleProzessJahrRow(row);

            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            for (int sg = 1; sg <= anzahlSG; sg++)
            {
                KosimProcess.EinleitstelleProzessSGJahrRow row = dsKosimProcess.EinleitstelleProzessSGJahr.NewEinleitstelleProzessSGJahrRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                dsKosimProcess.EinleitstelleProzessSGJahr.AddEinleitstelleProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Writes per row the constant 3039, a zero, ID, Jahr, VQzu, Tein and Neind, then the row's
        /// SFzu values. The BINManager positions are overwritten for each record and end up marking
        /// the last one.
        /// </summary>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            int idempty = 0;
            string filter = "(" + "Simulationstyp = '" + (int)simtype + "') AND (IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (" + "Jahr = '" + jahr.ToString() + "')";
            string sort = "ID";
            DataView row = new DataView(dsKosimProcess.EinleitstelleProzessJahr, filter, sort, System.Data.DataViewRowState.CurrentRows);
            foreach (DataRowView r in row)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3039);
                bin.Write(idempty);
                bin.Write((int)r["ID"]);
                bin.Write((int)r["Jahr"]);
                bin.Write((float)r["VQzu"]);
                bin.Write((int)r["Tein"]);
                bin.Write((int)r["Neind"]);
                // Passing jahr instead of the row's own Jahr is equivalent, because the filter
                // already limits rows to that year.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)r["IDRechenlauf"], (int)r["ID"], jahr, simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            string filter = "(" + "IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (" + "ID = '" + id.ToString() + "')";
            filter += " AND (" + "Jahr = '" + jahr.ToString() + "')";
            filter += " AND (" + "Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";
            DataView row = new DataView(dsKosimProcess.EinleitstelleProzessSGJahr, filter, sort, System.Data.DataViewRowState.CurrentRows);
            foreach (DataRowView r in row)
            {
                // Writes only the values, in the view's order, with no count or IDs. ReadBinSG
                // rebuilds the IDs from position, so fewer or more SG rows shift the whole record.
                bin.Write((float)r["SFzu"]);
            }
        }


        #endregion
    }
}
