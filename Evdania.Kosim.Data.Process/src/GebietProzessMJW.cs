/*
 * Moves per-area result records between a KosimProcess dataset and three formats: CSV input, a
 * text report written through ProcessWriter, and a binary stream. Each area record is a row in
 * GebietProzessMJW and owns one child row per Stoffgroesse position in GebietProzessSGMJW. Parent
 * and child rows are linked by Simulationstyp, IDRechenlauf and ID. Readers create a row, zero it,
 * fill its fields in the exact order the source holds them and add it to the table. Writers select
 * parent rows by a filter and append the matching child rows to the same line or record, so the
 * field order in readers and writers must stay in step.
 */
using System;
using System.Text;
using System.Data;
using Evdania.IO;
using System.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Stateless holder of static row converters; the public constructor creates no state used by
    /// any member.
    /// </summary>
    public class GebietProzessMJW : KosimObjekt
    {
        public GebietProzessMJW() { }

        /// <summary>
        /// Gives every column of a new row a zero or empty value before the reader assigns it, so
        /// no column is left null while the row is being filled.
        /// </summary>
        private static void RowInit(ref KosimProcess.GebietProzessMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Gebietstyp = 0;
            row.GebietstypAsString = "";
            row.VQRbefestigt = 0;
            row.VQRteilbefestigt = 0;
            row.VQRunbefestigt = 0;
            row.VQRnatuerlich = 0;
            row.VQRgesamt = 0;
            row.VQT = 0;
            row.NFW = 0;
            row.VQMW = 0;
        }
        /// <summary>
        /// Child-row counterpart of RowInit, covering all 16 numeric columns plus the key and name
        /// fields.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.GebietProzessSGMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFRbefestigt = 0;
            row.SFRteilbefestigt = 0;
            row.SFRunbefestigt = 0;
            row.SFRnatuerlich = 0;
            row.SFRgesamt = 0;
            row.SFT = 0;
            row.SFNFW = 0;
            row.SFMW = 0;
            row.CRbefestigt = 0;
            row.CRteilbefestigt = 0;
            row.CRunbefestigt = 0;
            row.CRnatuerlich = 0;
            row.CRgesamt = 0;
            row.CT = 0;
            row.CNFW = 0;
            row.CMW = 0;
        }

        #region Read/Write (ASCII)
        /// <summary>
        /// Consumes one CSV record of four ints and eight singles in this order: Simulationstyp,
        /// IDRechenlauf, ID, Gebietstyp, then the volume values. Bezeichnung and GebietstypAsString
        /// are not read from the file; they are derived. Child rows arrive in separate records
        /// through ReadSG.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.GebietProzessMJWRow row = dsKosimProcess.GebietProzessMJW.NewGebietProzessMJWRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is looked up in the dataset by area ID rather than read from the CSV, so it
            // reflects whatever system data is loaded at this point.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref  dsKosimProcess, row.ID);
            row.Gebietstyp = csv.ReadInt32();
            // Enum.GetName returns null when the number matches no GebietKind member, and ??
            // stores an empty string instead; for example, a Gebietstyp with no matching member
            // yields "".
            row.GebietstypAsString = Enum.GetName(typeof(GebietKind), row.Gebietstyp) ?? "";
            row.VQRbefestigt = csv.ReadSingle();
            row.VQRteilbefestigt = csv.ReadSingle();
            row.VQRunbefestigt = csv.ReadSingle();
            row.VQRnatuerlich = csv.ReadSingle();
            row.VQRgesamt = csv.ReadSingle();
            row.VQT = csv.ReadSingle();
            row.NFW = csv.ReadSingle();
            row.VQMW = csv.ReadSingle();
            dsKosimProcess.GebietProzessMJW.AddGebietProzessMJWRow(row);
        }

        /// <summary>
        /// Reads a header of simtype, run number, area ID and count n, then n blocks of 16 singles,
        /// creating one child row per block that carries the header's keys.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int simtype = csv.ReadInt32();
            int idrechenlauf = csv.ReadInt32();
            int idgebiet = csv.ReadInt32();
            int n = csv.ReadInt32();
            // i is a 1-based position, not an ID; n of zero or less reads no blocks and adds no
            // rows.
            for (int i = 1; i <= n; i++)
            {
                KosimProcess.GebietProzessSGMJWRow row = dsKosimProcess.GebietProzessSGMJW.NewGebietProzessSGMJWRow();
                RowInitSG(ref row);

                row.Simulationstyp = simtype;
                row.IDRechenlauf = idrechenlauf;
                row.ID = idgebiet;
                // Position i is mapped to the Stoffgroesse ID for this simulation type, and the
                // name is then looked up from that ID, so the order of blocks in the file decides
                // which substance each block belongs to.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Evdania.Kosim.Data.Process.Simulationstyp)simtype);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFRbefestigt = csv.ReadSingle();
                row.SFRteilbefestigt = csv.ReadSingle();
                row.SFRunbefestigt = csv.ReadSingle();
                row.SFRnatuerlich = csv.ReadSingle();
                row.SFRgesamt = csv.ReadSingle();
                row.SFT = csv.ReadSingle();
                row.SFNFW = csv.ReadSingle();
                row.SFMW = csv.ReadSingle();
                row.CRbefestigt = csv.ReadSingle();
                row.CRteilbefestigt = csv.ReadSingle();
                row.CRunbefestigt = csv.ReadSingle();
                row.CRnatuerlich = csv.ReadSingle();
                row.CRgesamt = csv.ReadSingle();
                row.CT = csv.ReadSingle();
                row.CNFW = csv.ReadSingle();
                row.CMW = csv.ReadSingle();
                dsKosimProcess.GebietProzessSGMJW.AddGebietProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Writes the text report for one simulation type: one line per area row sorted by
        /// IDRechenlauf, each followed by its child groups. The header is written only before the
        /// first row, so when no rows match, nothing is written at all, not even the header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            string sFilter, sSort;
            bool first = true;
            // Example: simtype with value 2 gives "(Simulationstyp = '2')"; DataTable.Select
            // converts the quoted literal to the column's type for comparison.
            sFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sSort = "IDRechenlauf";

            DataRow[] arrRowsGebProzessMJW = dsKosimProcess.GebietProzessMJW.Select(sFilter, sSort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.GebietProzessMJWRow rowGebProzessMJW in arrRowsGebProzessMJW)
            {
                if (first)
                {
                    // Header schreiben
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    // The header repeats the child column block sgAnzahl times, one per
                    // Stoffgroesse. The columns only line up if each area has exactly that many
                    // child rows for WriteSG to emit.
                    WriteHeader(ref pw, sgAnzahl);
                    first = false;
                }

                // The first cell is a localized record tag, matching the "GebietMJW_Typ" caption
                // that opens the header.
                pw.Write(ProcessManager.rmStr.GetString("Gebiet_MJW"));
                pw.Write(rowGebProzessMJW.Simulationstyp);
                pw.Write(rowGebProzessMJW.IDRechenlauf);
                pw.Write(rowGebProzessMJW.ID);
                pw.Write(rowGebProzessMJW.Bezeichnung);
                pw.Write(rowGebProzessMJW.Gebietstyp);
                pw.Write(rowGebProzessMJW.GebietstypAsString);
                pw.Write(rowGebProzessMJW.VQRbefestigt);
                pw.Write(rowGebProzessMJW.VQRteilbefestigt);
                pw.Write(rowGebProzessMJW.VQRunbefestigt);
                pw.Write(rowGebProzessMJW.VQRnatuerlich);
                pw.Write(rowGebProzessMJW.VQRgesamt);
                pw.Write(rowGebProzessMJW.VQT);
                pw.Write(rowGebProzessMJW.NFW);
                pw.Write(rowGebProzessMJW.VQMW);
                
                // Child values are appended to the same line before NextLine ends it, so one
                // report line holds an area and all of its substances.
                WriteSG(ref dsKosimProcess, simtype, ref pw, rowGebProzessMJW.ID, rowGebProzessMJW.IDRechenlauf);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes the 15 area captions in the same order Write emits values, then one child caption
        /// block per Stoffgroesse, and ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_Gebietstyp"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_GebietstypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_VQRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_VQRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_VQRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_VQRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_VQRgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_VQT"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_NFW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_VQMW"));
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Emits 19 values per matching child row: ID, IDStoffgroesse, the name and 16 floats. The
        /// filter uses all three link keys, so only children of the given area, run and simulation
        /// type are written. It writes no line break; the caller ends the line.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            string sFilter, sSort;

            sFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + id.ToString() + "')";
            sFilter = sFilter + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sSort = "ID";
            DataRow[] arrRows = dsKosimProcess.GebietProzessSGMJW.Select(sFilter, sSort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.GebietProzessSGMJWRow row in arrRows)
            {
                pw.Write(row.ID);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFRbefestigt);
                pw.Write(row.SFRteilbefestigt);
                pw.Write(row.SFRunbefestigt);
                pw.Write(row.SFRnatuerlich);
                pw.Write(row.SFRgesamt);
                pw.Write(row.SFT);
                pw.Write(row.SFNFW);
                pw.Write(row.SFMW);
                pw.Write(row.CRbefestigt);
                pw.Write(row.CRteilbefestigt);
                pw.Write(row.CRunbefestigt);
                pw.Write(row.CRnatuerlich);
                pw.Write(row.CRgesamt);
                pw.Write(row.CT);
                pw.Write(row.CNFW);
                pw.Write(row.CMW);
            }
        }

        /// <summary>
        /// Writes 19 captions, one for each value WriteSG writes per child row and in the same
        /// order.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFRgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFT"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFNFW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_SFMW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CRbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CRteilbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CRunbefestigt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CRnatuerlich"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CRgesamt"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CT"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CNFW"));
            pw.Write(ProcessManager.rmStr.GetString("GebietMJW_CMW"));
        }

        // !!!!! ÜBERLADEN WEGEN CSV !!!!!
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader) { }
        private static void WriteHeader(ref CSVWriter csv) { }

        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader) { }
        private static void WriteHeaderSG(ref CSVWriter csv) { }
        #endregion

        #region Read/Write Binär
        /// <summary>
        /// Reads one binary area record: an int ID, an int Gebietstyp and eight singles, followed
        /// directly by anzahlSG child blocks. The simulation type and run number are not in the
        /// stream; they come from the parameters.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Evdania.Kosim.Data.Process.Simulationstyp simtype)
        {
            KosimProcess.GebietProzessMJWRow row = dsKosimProcess.GebietProzessMJW.NewGebietProzessMJWRow();
            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref  dsKosimProcess, row.ID);
            row.Gebietstyp = bin.ReadInt32();
            row.GebietstypAsString = Enum.GetName(typeof(GebietKind), row.Gebietstyp) ?? "";
            row.VQRbefestigt = bin.ReadSingle();
            row.VQRteilbefestigt = bin.ReadSingle();
            row.VQRunbefestigt = bin.ReadSingle();
            row.VQRnatuerlich = bin.ReadSingle();
            row.VQRgesamt = bin.ReadSingle();
            row.VQT = bin.ReadSingle();
            row.NFW = bin.ReadSingle();
            row.VQMW = bin.ReadSingle();
            dsKosimProcess.GebietProzessMJW.AddGebietProzessMJWRow(row);
            // Child blocks follow the parent fields directly in the stream, so this call must come
            // right after them to keep the reader positioned correctly.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        /// <summary>
        /// Reads anzahlSG blocks of 16 four-byte singles each, so each block is 64 bytes; for
        /// example, anzahlSG 3 consumes 192 bytes.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // As in ReadSG, i is a 1-based position mapped to a Stoffgroesse ID, because the
            // stream stores no substance IDs.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.GebietProzessSGMJWRow row = dsKosimProcess.GebietProzessSGMJW.NewGebietProzessSGMJWRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Evdania.Kosim.Data.Process.Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFRbefestigt = bin.ReadSingle();
                row.SFRteilbefestigt = bin.ReadSingle();
                row.SFRunbefestigt = bin.ReadSingle();
                row.SFRnatuerlich = bin.ReadSingle();
                row.SFRgesamt = bin.ReadSingle();
                row.SFT = bin.ReadSingle();
                row.SFNFW = bin.ReadSingle();
                row.SFMW = bin.ReadSingle();
                row.CRbefestigt = bin.ReadSingle();
                row.CRteilbefestigt = bin.ReadSingle();
                row.CRunbefestigt = bin.ReadSingle();
                row.CRnatuerlich = bin.ReadSingle();
                row.CRgesamt = bin.ReadSingle();
                row.CT = bin.ReadSingle();
                row.CNFW = bin.ReadSingle();
                row.CMW = bin.ReadSingle();
                dsKosimProcess.GebietProzessSGMJW.AddGebietProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// For each area row of the given simtype and run, taken in ID order, writes the int 3100,
        /// the mode, ID, Gebietstyp and eight floats, followed by its child blocks. One record is
        /// 16 + 32 = 48 bytes plus 64 per child; with three children that is 240 bytes.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Evdania.Kosim.Data.Process.Simulationstyp simtype, int rl)
        {
            // Mode is always written as 0 here.
            int mode = 0;

            string sFilter;
            sFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sSort = "ID";

            foreach (DataRowView rowGebProzessMJW in new DataView(dsKosimProcess.GebietProzessMJW, sFilter, sSort, DataViewRowState.CurrentRows))
            {
                // Record start and end offsets go into static BINManager fields. Each loop pass
                // overwrites them, so after the loop they describe only the last record. The
                // stream position is cast to int.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3100);
                bin.Write(mode);
                // The indexer returns boxed values, and each cast unboxes them to the exact column
                // type; the values must be int and float for these casts to succeed.
                bin.Write((int)rowGebProzessMJW["ID"]);
                bin.Write((int)rowGebProzessMJW["Gebietstyp"]);
                bin.Write((float)rowGebProzessMJW["VQRbefestigt"]);
                bin.Write((float)rowGebProzessMJW["VQRteilbefestigt"]);
                bin.Write((float)rowGebProzessMJW["VQRunbefestigt"]);
                bin.Write((float)rowGebProzessMJW["VQRnatuerlich"]);
                bin.Write((float)rowGebProzessMJW["VQRgesamt"]);
                bin.Write((float)rowGebProzessMJW["VQT"]);
                bin.Write((float)rowGebProzessMJW["NFW"]);
                bin.Write((float)rowGebProzessMJW["VQMW"]);
                // The run number is taken from the row itself, and it equals rl because of the
                // filter.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)rowGebProzessMJW["IDRechenlauf"], (int)rowGebProzessMJW["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes only the 16 floats of each matching child row, in the order ReadBinSG reads them.
        /// No ID or name is written, so the reader rebuilds IDStoffgroesse from each row's
        /// position, and the order of the rows carries that mapping.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Evdania.Kosim.Data.Process.Simulationstyp simtype)
        {
            string sFilter, sSort;

            sFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + id.ToString() + "')";
            sFilter = sFilter + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sSort = "ID";
            foreach (DataRowView rowGebProzessSGMJW in new DataView(dsKosimProcess.GebietProzessSGMJW, sFilter, sSort, DataViewRowState.CurrentRows))
            {
                bin.Write((float)rowGebProzessSGMJW["SFRbefestigt"]);
                bin.Write((float)rowGebProzessSGMJW["SFRteilbefestigt"]);
                bin.Write((float)rowGebProzessSGMJW["SFRunbefestigt"]);
                bin.Write((float)rowGebProzessSGMJW["SFRnatuerlich"]);
                bin.Write((float)rowGebProzessSGMJW["SFRgesamt"]);
                bin.Write((float)rowGebProzessSGMJW["SFT"]);
                bin.Write((float)rowGebProzessSGMJW["SFNFW"]);
                bin.Write((float)rowGebProzessSGMJW["SFMW"]);
                bin.Write((float)rowGebProzessSGMJW["CRbefestigt"]);
                bin.Write((float)rowGebProzessSGMJW["CRteilbefestigt"]);
                bin.Write((float)rowGebProzessSGMJW["CRunbefestigt"]);
                bin.Write((float)rowGebProzessSGMJW["CRnatuerlich"]);
                bin.Write((float)rowGebProzessSGMJW["CRgesamt"]);
                bin.Write((float)rowGebProzessSGMJW["CT"]);
                bin.Write((float)rowGebProzessSGMJW["CNFW"]);
                bin.Write((float)rowGebProzessSGMJW["CMW"]);
            }
        }
        #endregion
    }
}
