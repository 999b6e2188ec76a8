/*
 * Converts long-term (Langfristzeitraum) Klaeranlage results between the KosimProcess typed
 * DataSet and a Kosim text file, a ProcessWriter report and a binary stream. It mirrors the yearly
 * handling but has no Jahr key. Each plant row in KlaeranlageProzessLFZ is followed by one
 * KlaeranlageProzessSGLFZ row per substance, linked by Simulationstyp, IDRechenlauf and ID. The
 * plant and substance names and substance IDs come from DataSet lookups, and VolFehler is rounded
 * to two decimals whenever it is read.
 */
using System;
using System.Text;
using System.Data;
using Evdania.IO;
using System.IO;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Handelt es um einen Datensatz vom Typ 5036
    /// 
    /// </summary>
    /// <remarks>
    /// <para>
    /// Der Datensatz Typ 5036 enthaelt jeweils fuer den Langfristzeitraum die zugeflossene und ueberlaufende Wassermenge jeder Klaeranlage.
    /// Des weiteren enthaelt der Datensatz je fuer alle miteingebundenen Modellstoffe die zugeflossene und ueberlaufende Schmutzfracht.
    /// Der Datensatz wird vom Kanalisationsmodell Kosim generiert.
    /// Er ist ueblicherweise in der Exportdatei "Kanalnetz.Bericht(X)" in den jeweiligen Rechenlaeufen X in der Tabelle enthalten,
    /// die im Kanalisationsmodell unter Rechenlauf/Ergebnisbericht zu finden ist.
    /// 
    /// Die zweite Dateneinheit repraesentiert die Schmutzfrachten der eingebundenen Stoffgroessen.
    /// </para>
    /// </remarks>
    public class KlaeranlageProzessLFZ : KosimObjekt
    {
        // der Konstruktor wird mit dem Schluesselwort "new" innerhalb der Entkapselungseinheit aufgerufen
        public KlaeranlageProzessLFZ()
            : base()
        {
        }

        /// <summary>
        /// Gives every column of a new long-term plant row a zero or empty value so that none stays
        /// DBNull; the readers overwrite each one.
        /// </summary>
        private static void RowInit(ref KosimProcess.KlaeranlageProzessLFZRow row)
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
        /// Same defaults for a long-term substance row; every column is assigned again by the
        /// reader loops.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.KlaeranlageProzessSGLFZRow row)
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

        #region Kosim

        #region CSVReader

        /// <summary>
        /// Datensatztyp 5036 einlesen.
        /// </summary>
        /// <param name="csv">Kosim-Datei im 5000-ASCII-Format, die einzulesen ist.</param>
        /// <param name="dsKosimProcess">Der DataSet, in den die Angaben zur Anlage eingetragen werden.</param>
        /// <param name="manager"></param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Neue DataRow vorbereiten
            KosimProcess.KlaeranlageProzessLFZRow row = dsKosimProcess.KlaeranlageProzessLFZ.NewKlaeranlageProzessLFZRow();
            RowInit(ref row);

            // Anlage
            row.Simulationstyp = csv.ReadInt32();
            // The reading order is Simulationstyp, IDRechenlauf, ID, then three floats; unlike the
            // yearly record there is no Jahr field.
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is looked up in the DataSet by the ID just read, so the ID line must come
            // before it.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.VQab = csv.ReadSingle();
            row.VolFehler = csv.ReadSingle();
            // Rounds through double with Math.Round's default to-even midpoint rule: 1.23456
            // becomes 1.23, and 0.125 becomes 0.12 rather than 0.13; the float result is the
            // nearest single to that value.
            row.VolFehler = (float)Math.Round(row.VolFehler, 2);

            // Zeile anfuegen
            dsKosimProcess.KlaeranlageProzessLFZ.AddKlaeranlageProzessLFZRow(row);
        }

        /// <summary>
        /// Kosim-Datensatztyp 5036-Stoffgroessenfrachten einlesen.
        /// </summary>
        /// <param name="csv">Kosim-Datei im ASCII-Format , die einzulesen ist.</param>
        /// <param name="dsKosimProcess">Der DataSet, in den die Stoffgroessenfrachten eingetragen werden.</param>
        /// <param name="manager"></param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Simulationstyp
            int simTyp = csv.ReadInt32();

            // IDRechenlauf
            int rechenlauf = csv.ReadInt32();

            // ID
            int id = csv.ReadInt32();

            // Anzahl der Stoffgroessen
            int anzahl = csv.ReadInt32();
            // Creates one row per substance; i is the 1-based position passed to
            // Stoffgroessen.GetID for this simulation type. With anzahl 2 it adds two rows and
            // reads 10 floats; with a count of 0 or less it adds nothing.
            for (int i = 1; i <= anzahl; i++)
            {
                // Neue DataRow vorbereiten
                KosimProcess.KlaeranlageProzessSGLFZRow row = dsKosimProcess.KlaeranlageProzessSGLFZ.NewKlaeranlageProzessSGLFZRow();
                RowInitSG(ref row);

                // Kopie
                row.Simulationstyp = simTyp;
                // Copies the three key values read before the loop into each substance row, so
                // that WriteSG can select the rows again.
                row.IDRechenlauf = rechenlauf;
                row.ID = id;

                // Stoffgroessen
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simTyp); ;
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // The text input order is SFzu, Czu, SFab, Cab, SFFehler, while the report writer
                // WriteSG emits SFab before Czu.
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.Cab = csv.ReadSingle();
                row.SFFehler = csv.ReadSingle();

                // Zeile anfuegen
                dsKosimProcess.KlaeranlageProzessSGLFZ.AddKlaeranlageProzessSGLFZRow(row);
            }
        }
        #endregion

        #region CSVWriter

        /// <summary>
        /// Langfristwerte der Klaeranlagen samt Stoffgroessenfrachten schreiben.
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw"></param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects only long-term rows of the requested simulation type, sorted by run number.
            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            string sort = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.KlaeranlageProzessLFZ.Select(filter, sort, DataViewRowState.CurrentRows);

            // The header is written only before the first selected row; if no row matches, the
            // method writes nothing.
            bool bFirst = true;
            foreach (KosimProcess.KlaeranlageProzessLFZRow row in rows)
            {
                if (bFirst)
                {
                    // The header repeats the substance block once per substance counted by
                    // Stoffgroessen, independent of how many substance rows WriteSG finds for a
                    // given plant.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    bFirst = false;
                }

                pw.Write(ProcessManager.rmStr.GetString("KLA_LFZ"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQzu);
                pw.Write(row.VQab);
                pw.Write(row.VolFehler);

                // Appends the plant's substance blocks to the current line before NextLine closes
                // it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                pw.NextLine();
            }

        }

        /// <summary>
        /// Writes eight plant column titles, then eight per substance; two substances give 8 + 16 =
        /// 24 titles, matching the field order of Write and WriteSG.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_VolFehler"));

            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Appends one eight-field block per substance row that matches the run, plant ID and
        /// simulation type; if nothing matches, nothing is appended.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // All three keys go into the filter expression as quoted literals so that only the
            // blocks of this one plant row are chosen.
            string filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";
            DataRow[] rows = dsKosimProcess.KlaeranlageProzessSGLFZ.Select(filter, sort, DataViewRowState.CurrentRows);

            foreach (KosimProcess.KlaeranlageProzessSGLFZRow row in rows)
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
        /// Titles of one substance block, in the order WriteSG writes the fields.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_Cab"));
            pw.Write(ProcessManager.rmStr.GetString("KLALFZ_SFFehler"));
        }

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }

        #endregion

        #endregion Kosim

        #region Gesim

        #region BinaryReader
        /// <summary>
        /// Reads one long-term plant record: ID as a 4-byte int and three 4-byte floats (16 bytes),
        /// then 20 bytes per substance in ReadBinSG. Simulation type and run come from the caller.
        /// With anzahlSG 2, one record consumes 16 + 40 = 56 bytes.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Neue DataRow vorbereiten
            KosimProcess.KlaeranlageProzessLFZRow row = dsKosimProcess.KlaeranlageProzessLFZ.NewKlaeranlageProzessLFZRow();
            RowInit(ref row);

            // Anlage
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            // Must be set before IsModus below, which looks up the plant by this name.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = bin.ReadSingle();
            row.VQab = bin.ReadSingle();
            row.VolFehler = bin.ReadSingle();
            // Applies the same two-decimal, to-even rounding as the text reader, so both inputs
            // store equal VolFehler values.
            row.VolFehler = (float)Math.Round(row.VolFehler, 2);

            // Plants in mode Abgekoppelt for this simulation type and run are read but not added;
            // the flag is passed on to the substance rows.
            bool bSafe = !KlaeranlageBestand.IsModus(dsKosimProcess, row.Bezeichnung, simtype, rechenlaufnr, KlaeranlagenmodusKind.Abgekoppelt);
            if (bSafe)
            {
                // Zeile anfuegen
                dsKosimProcess.KlaeranlageProzessLFZ.AddKlaeranlageProzessLFZRow(row);
            }

            // Always called, so the substance floats are consumed even for a plant that is not
            // stored; otherwise the following record would be read out of position.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp, bSafe);

        }

        /// <summary>
        /// Reads anzahlSG blocks of five floats regardless of bSafe, keeping the stream position
        /// the same whether or not the rows are added.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp, bool bSafe)
        {
            // Anzahl der Stoffgroessen
            int anzahl = anzahlSG;
            for (int i = 1; i <= anzahl; i++)
            {
                // Neue DataRow vorbereiten
                KosimProcess.KlaeranlageProzessSGLFZRow row = dsKosimProcess.KlaeranlageProzessSGLFZ.NewKlaeranlageProzessSGLFZRow();
                RowInitSG(ref row);

                // Kopie
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;

                // Stoffgroessen
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp); ;
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFab = bin.ReadSingle();
                row.Cab = bin.ReadSingle();
                row.SFFehler = bin.ReadSingle();

                if (bSafe)
                {
                    // Zeile anfuegen
                    dsKosimProcess.KlaeranlageProzessSGLFZ.AddKlaeranlageProzessSGLFZRow(row);
                }
            }
        }
        #endregion

        #region BinaryWriter
        /// <summary>
        /// Writes one binary record per long-term plant row of the simulation type and run, ordered
        /// by ID. Each record holds the int 3038, the local sim (0), ID, three volume floats, then
        /// five floats per matching substance row. With two substance rows a record is 12 + 12 + 40
        /// = 64 bytes.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int sim = 0;

            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            filter += " AND (IDRechenlauf = '" + rl + "')";
            string sort = "ID";
            DataView tab = new DataView(dsKosimProcess.KlaeranlageProzessLFZ, filter, sort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in tab)
            {
                // The static StartDatensatz and EndeDatensatz fields are replaced for every
                // record, leaving the int-cast offsets of the last record after the loop.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3038);
                bin.Write(sim);
                bin.Write((int)row["ID"]);
                bin.Write((float)row["VQzu"]);
                bin.Write((float)row["VQab"]);
                bin.Write((float)row["VolFehler"]);

                // Passes the row's run number, which the filter above makes equal to rl.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes the five floats of each matching substance row in the order ReadBinSG reads them;
        /// names and substance IDs are not written.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            string filter = "(IDRechenlauf = '" + idRechenlauf + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";
            DataView tab = new DataView(dsKosimProcess.KlaeranlageProzessSGLFZ, filter, sort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in tab)
            {
                // Each unboxing cast requires the column to store System.Single; any other stored
                // type throws InvalidCastException.
                bin.Write((float)row["SFzu"]);
                bin.Write((float)row["Czu"]);
                bin.Write((float)row["SFab"]);
                bin.Write((float)row["Cab"]);
                bin.Write((float)row["SFFehler"]);
            }

        }
        #endregion
        #endregion
    }

}
