/*
 * Moves KlaeranlageProzessMJW main records, each with one child row per Stoffgroesse in
 * KlaeranlageProzessSGMJW, between the KosimProcess dataset and three formats: a CSV reader, a
 * binary stream and a ProcessWriter that writes text lines. The readers create a main row, fill it
 * and add it, and then add a fixed number of child rows keyed by the same Simulationstyp,
 * IDRechenlauf and ID. The writers select main rows, by Simulationstyp and, for binary, also by
 * run, and append the matching child values right after each main row. Child rows take their
 * Stoffgroesse ID and name from the Stoffgroessen lookup by 1-based position. The binary reader
 * zeroes outflow values when the plant is in mode Notbetrieb for that run.
 */
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Tools;
using System;
using System.IO;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Holds no state; the work is done by static methods that receive the dataset and the streams
    /// by ref.
    /// </summary>
    public class KlaeranlageProzessMJW : KosimObjekt
    {

        public KlaeranlageProzessMJW()
        {
        }

        /// <summary>
        /// Gives every column of a new main row a zero or empty default before any field is read,
        /// so no column is left without a value even where a caller does not set it.
        /// </summary>
        private static void RowInit(ref KosimProcess.KlaeranlageProzessMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.VQzu = 0;
            row.VQab = 0;
            row.VolFehler = 0;
        }

        /// <summary>
        /// Same defaulting for a child row, covering the concentration columns Czu and Cab as well
        /// as the loads.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.KlaeranlageProzessSGMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0;
            row.SFab = 0;
            row.Czu = 0;
            row.Cab = 0;
            row.SFFehler = 0;
        }

        /// <summary>
        /// Reads one main record in a fixed order: three Int32 keys, then VQzu, VQab and VolFehler
        /// as singles. Bezeichnung is not in the stream; it is looked up from the ID through
        /// KosimSystem. manager is not used here.
        /// </summary>
        public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.KlaeranlageProzessMJWRow row = dsKosimProcess.KlaeranlageProzessMJW.NewKlaeranlageProzessMJWRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.VQab = csv.ReadSingle();
            row.VolFehler = csv.ReadSingle();
            dsKosimProcess.KlaeranlageProzessMJW.AddKlaeranlageProzessMJWRow(row);
        }

        /// <summary>
        /// The four leading Int32 values are shared by all child rows of one record, and the fourth
        /// gives how many groups of five singles follow. Example: anzStoffgroessen = 3 reads 4
        /// ints, then 15 singles, and adds three rows for sgId 1, 2 and 3. A count of 0 or less
        /// reads only the four ints and adds nothing.
        /// </summary>
        public static void ReadSG(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            Int32 simtype = csv.ReadInt32();
            Int32 rl = csv.ReadInt32();
            Int32 id = csv.ReadInt32();
            Int32 anzStoffgroessen = csv.ReadInt32();
            Int32 sgId;
            // sgId is a 1-based position that Stoffgroessen.GetID turns into the real Stoffgroesse
            // ID for this Simulationstyp.
            for (sgId = 1; sgId <= anzStoffgroessen; sgId++)
            {
                KosimProcess.KlaeranlageProzessSGMJWRow row = dsKosimProcess.KlaeranlageProzessSGMJW.NewKlaeranlageProzessSGMJWRow();
                RowInitSG(ref row);
                row.Simulationstyp = simtype;
                row.IDRechenlauf = rl;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sgId, (Simulationstyp)simtype);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // The stream order per child is SFzu, Czu, SFab, Cab, SFFehler, while the text
                // writer below emits SFzu, SFab, Czu, Cab, so a change to one order does not carry
                // over to the other.
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.Cab = csv.ReadSingle();
                row.SFFehler = csv.ReadSingle();
                dsKosimProcess.KlaeranlageProzessSGMJW.AddKlaeranlageProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Writes one text line per main row of the given Simulationstyp, sorted by IDRechenlauf,
        /// with its child rows on the same line. The header precedes the first data line only; if
        /// no row matches, nothing is written, not even the header.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            DataRow[] rows = dsKosimProcess.KlaeranlageProzessMJW.Select("(Simulationstyp = '" + (Int32)simtype + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
            bool withHeader = true;
            foreach (KosimProcess.KlaeranlageProzessMJWRow row in rows)
            {
                // Header nur einmal schreiben
                if (withHeader)
                {
                    // The number of child column groups in the header comes from Stoffgroessen,
                    // not from the child rows, so header and data line up only when each record
                    // has that many children. Example: 3 Stoffgroessen give 8 + 3 × 8 = 32 header
                    // cells.
                    int stoffgroessen = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, stoffgroessen);
                    withHeader = false;
                }

                // The first cell is the KLA_MJW resource string, which sits under the KLAMJW_Typ
                // header column.
                pw.Write(ProcessManager.rmStr.GetString("KLA_MJW"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQzu);
                pw.Write(row.VQab);
                pw.Write(row.VolFehler);

                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                pw.NextLine();
            }
        }

        /// <summary>
        /// Emits the eight main column titles in the same order as the data cells in Write, then
        /// one group of eight child titles per Stoffgroesse, and ends the line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, Int32 sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_ID")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_Bezeichnung")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_VQzu")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_VQab")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_VolFehler")); 
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Appends eight cells for each child row matching run, ID and Simulationstyp without
        /// ending the line; the caller ends it after this returns.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, Int32 id, Int32 rl)
        {
            string filter;
            filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            filter = filter + " AND (ID = '" + id.ToString() + "')";
            filter = filter + " AND (Simulationstyp = '" + (Int32)simtype + "')";
            DataRow[] rows = dsKosimProcess.KlaeranlageProzessSGMJW.Select(filter, "ID", DataViewRowState.CurrentRows);
            foreach (KosimProcess.KlaeranlageProzessSGMJWRow row in rows)
            {
                pw.Write(row.ID); 
                pw.Write(row.IDStoffgroesse); 
                pw.Write(row.Stoffgroesse); 
                pw.Write(row.SFzu); 
                pw.Write(row.SFab); 
                pw.Write(row.Czu); 
                pw.Write(row.Cab); 
                pw.Write(row.SFFehler); 
            }
        }

        /// <summary>
        /// Titles for one child group, matching the cell order in WriteSG, including the repeated
        /// ID column.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_ID")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_IDStoffgroesse")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_Stoffgroesse")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_SFzu")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_SFab")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_Czu")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_Cab")); 
            pw.Write(ProcessManager.rmStr.GetString("KLAMJW_SFFehler")); 
        }

        public static void Write(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref Evdania.IO.CSVWriter csv)
        {
        }

        public static void WriteSG(ref Evdania.IO.CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeaderSG(ref Evdania.IO.CSVWriter csv)
        {
        }

        /// <summary>
        /// Reads one main record whose run number and Simulationstyp come from the caller; only the
        /// ID and three singles come from the stream, and its anzahlSG child records are read right
        /// after. Bezeichnung is looked up first because the mode check below needs it.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, Int32 anzahlSG, Int32 rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.KlaeranlageProzessMJWRow row = dsKosimProcess.KlaeranlageProzessMJW.NewKlaeranlageProzessMJWRow();
            RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = bin.ReadSingle();
            row.VQab = bin.ReadSingle();
            row.VolFehler = bin.ReadSingle();
            // Prüfung ob Betriebsmodus sicher oder im Notbetrieb ist
            dsKosimProcess.KlaeranlageBestand.Select(string.Format("Id = {0}", row.ID));
            // bSafe is false when the KlaeranlageBestand entry with this Bezeichnung is in mode
            // Notbetrieb for this run and Simulationstyp; VQab is then set to 0 here, and
            // ReadBinSG zeroes the child outflow values.
            Boolean bSafe = !KlaeranlageBestand.IsModus(dsKosimProcess,
                                                        row.Bezeichnung,
                                                        simtype,
                                                        rechenlaufnr,
                                                        KlaeranlagenmodusKind.Notbetrieb);
            if (bSafe == false)
            {
                row.VQab = 0;
            }
            // The main row is added before its children are read because the child groups follow
            // it directly in the stream, so these two steps must stay in this order.
            dsKosimProcess.KlaeranlageProzessMJW.AddKlaeranlageProzessMJWRow(row);
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp, bSafe);
        }

        /// <summary>
        /// Reads anzahlSG groups of five singles into child rows keyed by the given run, ID and
        /// Simulationstyp, resolving each Stoffgroesse by 1-based position as ReadSG does.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, Int32 anzahlSG, Int32 rechenlaufnr, Int32 id, Int32 iSimtyp, Boolean bSafe)
        {
            Int32 sgId;
            for (sgId = 1; sgId <= anzahlSG; sgId++)
            {
                KosimProcess.KlaeranlageProzessSGMJWRow row = dsKosimProcess.KlaeranlageProzessSGMJW.NewKlaeranlageProzessSGMJWRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sgId, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFab = bin.ReadSingle();
                row.Cab = bin.ReadSingle();
                // SFab and Cab are read from the stream before being zeroed, so the stream stays
                // in place for SFFehler and the next group; SFFehler keeps the value read.
                if (bSafe == false)
                {
                    row.SFab = 0;
                    row.Cab = 0;
                }
                row.SFFehler = bin.ReadSingle();
                dsKosimProcess.KlaeranlageProzessSGMJW.AddKlaeranlageProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Writes each main row of one run and Simulationstyp, ordered by ID, as one binary record
        /// followed by its child values.
        /// </summary>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, Int32 rl)
        {
            int iTyp = 0;
            string filter;
            filter = "(Simulationstyp = '" + (Int32)simtype + "')";
            filter = filter + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sort;
            sort = "ID";
            DataView dv = new DataView(dsKosimProcess.KlaeranlageProzessMJW, filter, sort, DataViewRowState.CurrentRows);
            // BINManager.StartDatensatz and EndeDatensatz are static and overwritten on each pass,
            // so after the loop they hold the bounds of the last record only; the stream position
            // is cast to Int32.
            foreach (DataRowView row in dv)
            {
                // 1. Es wird die aktuelle Position im Chart-Stream auf den Anfang des aktuellen Datensatzes gesetzt
                BINManager.StartDatensatz = (Int32)bin.BaseStream.Position;
                // 2.Es werden die Inhalte des aktuellen Datensatzes geschrieben
                bin.Write(3038); // 0-3 Ermöglichen sofort die Zuordnung des Datensatzes
                // The type field is always 0 when written from this method.
                bin.Write(iTyp);
                // ID, VQzu, VQab and VolFehler follow in the order ReadBin reads them; run number
                // and Simulationstyp are not stored, and ReadBin takes them from its caller.
                bin.Write((Int32)row["ID"]);
                bin.Write((float)row["VQzu"]);
                bin.Write((float)row["VQab"]);
                bin.Write((float)row["VolFehler"]);
                WriteBinSG(ref bin, ref dsKosimProcess, (Int32)row["IDRechenlauf"], (Int32)row["ID"], simtype);
                // 4.Es wird die aktuelle Position im Chart-Stream auf das Ende des aktuellen Datensatzes gesetzt
                BINManager.EndeDatensatz = (Int32)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Appends the five singles of each matching child row as SFzu, Czu, SFab, Cab, SFFehler,
        /// the order ReadBinSG reads. The number of groups is not written, so the reader must be
        /// given it as anzahlSG.
        /// </summary>
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Int32 idRechenlauf, Int32 id, Simulationstyp simtype)
        {
            string filter;
            filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter = filter + " AND (ID = '" + id.ToString() + "')";
            filter = filter + " AND (Simulationstyp = '" + (Int32)simtype + "')";
            string sort;
            sort = "ID";
            DataView dv = new DataView(dsKosimProcess.KlaeranlageProzessSGMJW, filter, sort, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {
                bin.Write((float)row["SFzu"]);
                bin.Write((float)row["Czu"]);
                bin.Write((float)row["SFab"]);
                bin.Write((float)row["Cab"]);
                bin.Write((float)row["SFFehler"]);
            }
        }
    }
}
