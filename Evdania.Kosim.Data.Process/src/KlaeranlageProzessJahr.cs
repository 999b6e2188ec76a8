/*
 * Converts yearly Klaeranlage results (inflowing and overflowing volumes, plus per-substance
 * loads) between the KosimProcess typed DataSet and three outside forms: a Kosim text file read
 * through CSVReader, a tabular report written through ProcessWriter, and a binary stream read with
 * BinaryReader and written with BINWriter. Each form is handled in the same two steps: first a
 * plant row in KlaeranlageProzessJahr, then one KlaeranlageProzessSGJahr row per substance. The
 * two are linked by Simulationstyp, IDRechenlauf, ID and Jahr. The readers fill the plant name,
 * substance ID and substance name from lookups in the same DataSet rather than from the input. The
 * writers select rows by those keys and emit each substance block after its plant fields, on the
 * same line or in the same record.
 */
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
    /// Handelt es um einen Datensatz vom Typ 5035
    /// 
    /// </summary>
    /// <remarks>
    /// <para>
    /// Der Datensatz Typ 5035 enthaelt jeweils fuer ein Jahr die zugeflossene und ueberlaufende Wassermenge jeder Klaeranlage.
    /// Des weiteren enthaelt der Datensatz je fuer alle miteingebundenen Modellstoffe die zugeflossene und ueberlaufende Schmutzfracht.
    /// Der Datensatz wird vom Kanalisationsmodell Kosim generiert.
    /// Er ist ueblicherweise in der Exportdatei "Kanalnetz.Bericht(X)" in den jeweiligen Rechenlaeufen X in der Tabelle enthalten,
    /// die im Kanalisationsmodell unter Rechenlauf/Ergebnisbericht zu finden ist.
    /// 
    /// Die zweite Dateneinheit repraesentiert die Schmutzfrachten der eingebundenen Stoffgroessen.
    /// </para>
    /// </remarks>
    public class KlaeranlageProzessJahr : KosimObjekt
    {
        // der Konstruktor wird mit dem Schluesselwort "new" innerhalb der Entkapselungseinheit aufgerufen
        public KlaeranlageProzessJahr()
            : base()
        {
        }

        /// <summary>
        /// Gives every column of a new plant row a zero or empty value so that none is left DBNull;
        /// the readers then overwrite each column.
        /// </summary>
        private static void RowInit(ref KosimProcess.KlaeranlageProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.VQzu = 0;
            row.VQab = 0;
            row.VolFehler = 0;
        }

        /// <summary>
        /// Same defaults for a substance row; the reader loops assign every column again
        /// afterwards.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.KlaeranlageProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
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
        /// Datensatztyp 5035 einlesen.
        /// </summary>
        /// <param name="csv">Kosim-Datei im 5000-ASCII-Format, die einzulesen ist.</param>
        /// <param name="dsKosimProcess">Der DataSet, in den die Angaben zur Anlage eingetragen werden.</param>
        /// <param name="manager"></param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Neue DataRow vorbereiten
            KosimProcess.KlaeranlageProzessJahrRow row = dsKosimProcess.KlaeranlageProzessJahr.NewKlaeranlageProzessJahrRow();
            RowInit(ref row);

            // Anlage
            row.Simulationstyp = csv.ReadInt32();
            // Fields are consumed in the fixed order Simulationstyp, IDRechenlauf, ID, Jahr, then
            // three floats; reordering these lines would shift every later value.
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            // The name is not in the input; it is looked up in the DataSet by the plant ID read
            // just above, so ID must be assigned first.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.VQab = csv.ReadSingle();
            row.VolFehler = csv.ReadSingle();

            // Zeile anfuegen
            dsKosimProcess.KlaeranlageProzessJahr.AddKlaeranlageProzessJahrRow(row);
        }

        /// <summary>
        /// Kosim-Datensatztyp 5035-Stoffgroessenfrachten einlesen.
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

            // Jahr
            int jahr = csv.ReadInt32();

            // Anzahl der Stoffgroessen
            int anzahl = csv.ReadInt32();
            // Creates one row per substance; i is the 1-based position within the record, which
            // Stoffgroessen.GetID maps to a substance ID for this simulation type. With anzahl 3
            // the loop adds three rows and reads 15 numbers; with 0 or a negative count it adds
            // nothing and reads nothing further.
            for (int i = 1; i <= anzahl; i++)
            {
                // Neue DataRow vorbereiten
                KosimProcess.KlaeranlageProzessSGJahrRow row = dsKosimProcess.KlaeranlageProzessSGJahr.NewKlaeranlageProzessSGJahrRow();
                RowInitSG(ref row);

                // Kopie
                row.Simulationstyp = simTyp;
                // The key values are read once before the loop and copied into every substance
                // row, so that WriteSG can find the rows again by run, plant ID, year and
                // simulation type.
                row.IDRechenlauf = rechenlauf;
                row.ID = id;
                row.Jahr = jahr;

                // Stoffgroessen
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simTyp); ;
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // The input order is SFzu, Czu, SFab, Cab, SFFehler; the report writer WriteSG
                // emits SFab before Czu, so each reader and writer must be kept in step with its
                // own format.
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.Cab = csv.ReadSingle();
                row.SFFehler = csv.ReadSingle();

                // Zeile anfuegen
                dsKosimProcess.KlaeranlageProzessSGJahr.AddKlaeranlageProzessSGJahrRow(row);
            }
        }
        #endregion

        #region CSVWriter

        /// <summary>
        /// Jahreswerte der Klaeranlagen samt Stoffgroessenfrachten schreiben.
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw"></param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects only rows of the requested simulation type, sorted by run number.
            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            string sort = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.KlaeranlageProzessJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            // The header is written just before the first data row, so an empty selection produces
            // no output at all, not even a header line.
            bool bFirst = true;
            foreach (KosimProcess.KlaeranlageProzessJahrRow row in rows)
            {
                if (bFirst)
                {
                    // The header width follows the substance count from Stoffgroessen, while each
                    // data line gets as many blocks as WriteSG finds matching substance rows.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    bFirst = false;
                }

                pw.Write(ProcessManager.rmStr.GetString("KLA_Jahr"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQzu);
                pw.Write(row.VQab);
                pw.Write(row.VolFehler);

                // The substance blocks go onto the same output line as the plant fields; NextLine
                // ends the line only after them.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);
                pw.NextLine();
            }

        }

        /// <summary>
        /// Writes nine plant column titles from the resource strings, then nine more per substance.
        /// For example, two substances give 9 + 18 = 27 titles, in the same order that Write and
        /// WriteSG use for each data line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_VolFehler"));

            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }

            pw.NextLine();
        }

        /// <summary>
        /// Appends one nine-field block per substance row whose run, plant ID, year and simulation
        /// type match the given plant row; if nothing matches, nothing is appended. Fields follow
        /// the order of WriteHeaderSG, with SFab before Czu.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // Numbers are embedded as quoted literals in the DataTable filter expression; all four
            // keys are combined so that only the substance rows of this one plant row are
            // selected.
            string filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";
            DataRow[] rows = dsKosimProcess.KlaeranlageProzessSGJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            foreach (KosimProcess.KlaeranlageProzessSGJahrRow row in rows)
            {
                pw.Write(row.ID);
                pw.Write(row.Jahr);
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
        /// Column titles of one substance block; WriteHeader repeats this block once per substance.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_Cab"));
            pw.Write(ProcessManager.rmStr.GetString("KLAJahr_SFFehler"));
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
        /// Reads one plant-year record from the binary stream: ID and Jahr as 4-byte ints and three
        /// 4-byte floats (20 bytes), then 20 bytes per substance in ReadBinSG. The simulation type
        /// and run number come from the caller, not the stream. With anzahlSG 2, one record
        /// consumes 20 + 40 = 60 bytes.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Neue DataRow vorbereiten
            KosimProcess.KlaeranlageProzessJahrRow row = dsKosimProcess.KlaeranlageProzessJahr.NewKlaeranlageProzessJahrRow();
            RowInit(ref row);

            // Anlage
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            // The name must be set before IsModus below, which identifies the plant by this name.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = bin.ReadSingle();
            row.VQab = bin.ReadSingle();
            row.VolFehler = bin.ReadSingle();

            // Plants in mode Abgekoppelt for this simulation type and run are not stored; bSafe
            // carries that decision into ReadBinSG.
            bool bSafe = !KlaeranlageBestand.IsModus(dsKosimProcess, row.Bezeichnung, simtype, rechenlaufnr, KlaeranlagenmodusKind.Abgekoppelt);
            if (bSafe)
            {
                // Zeile anfuegen
                dsKosimProcess.KlaeranlageProzessJahr.AddKlaeranlageProzessJahrRow(row);
            }

            // Called even when bSafe is false, because the substance values still have to be
            // consumed; without the call the next read would start inside this record's substance
            // floats.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp, bSafe);

        }

        /// <summary>
        /// Reads exactly anzahlSG blocks of five floats, whether or not they are kept, so the
        /// stream position after the call does not depend on bSafe.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp, bool bSafe)
        {
            // Anzahl der Stoffgroessen
            int anzahl = anzahlSG;
            for (int i = 1; i <= anzahl; i++)
            {
                // Neue DataRow vorbereiten
                KosimProcess.KlaeranlageProzessSGJahrRow row = dsKosimProcess.KlaeranlageProzessSGJahr.NewKlaeranlageProzessSGJahrRow();
                RowInitSG(ref row);

                // Kopie
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;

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
                    dsKosimProcess.KlaeranlageProzessSGJahr.AddKlaeranlageProzessSGJahrRow(row);
                }
            }
        }
        #endregion

        #region BinaryWriter
        /// <summary>
        /// Writes one binary record per plant row of the given simulation type, run and year, in
        /// ascending ID order. Each record holds the int 3038, the local sim (0), ID and Jahr, the
        /// three volume floats, then five floats per matching substance row from WriteBinSG. With
        /// two substance rows a record takes 16 + 12 + 40 = 68 bytes.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            int sim = 0;

            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            filter += " AND (IDRechenlauf = '" + rl + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            string sort = "ID";
            DataView tab = new DataView(dsKosimProcess.KlaeranlageProzessJahr, filter, sort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in tab)
            {
                // StartDatensatz and EndeDatensatz are static and are overwritten for each record,
                // so after the loop they hold the int-cast byte offsets of the last record
                // written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3038);
                bin.Write(sim);
                bin.Write((int)row["ID"]);
                bin.Write((int)row["Jahr"]);
                bin.Write((float)row["VQzu"]);
                bin.Write((float)row["VQab"]);
                bin.Write((float)row["VolFehler"]);

                // Passes the jahr parameter; the filter above makes it equal to this row's Jahr.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes the five floats of each substance row that matches all four keys, in the order
        /// ReadBinSG reads them. No name or substance ID goes into the stream.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            string filter = "(IDRechenlauf = '" + idRechenlauf + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";
            DataView tab = new DataView(dsKosimProcess.KlaeranlageProzessSGJahr, filter, sort, DataViewRowState.CurrentRows);

            foreach (DataRowView row in tab)
            {
                // An unboxing cast to float succeeds only if the column stores System.Single; any
                // other stored type throws InvalidCastException.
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
