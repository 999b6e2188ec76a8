/*
 * Moves yearly rainwater-use process results between four forms: comma-separated input, two tables
 * of the KosimProcess data set, a tabular text report and a binary record stream. Each year record
 * is one row of RegenwassernutzungProzessJahr plus one row per substance quantity (Stoffgroesse)
 * in RegenwassernutzungProzessSGJahr, linked by simulation type, run ID, ID and year. Each reader
 * fills the year row first and then its substance rows, and the matching writer emits fields in
 * the same order, so a field added on one side must be added at the same position on the other.
 * Substance rows carry no identifier in either input; their identity comes from their position,
 * mapped through Stoffgroessen.
 */
using System.Data;
using System.Windows.Forms;
using System.Text;
using Evdania.IO;
using System.IO;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// All working members are static and take the data set and the reader or writer by reference,
    /// so no instance state is shared between calls.
    /// </summary>
    public class RegenwassernutzungProzessJahr : KosimObjekt
    {
        /// <summary>
        /// Only delegates to the KosimObjekt constructor.
        /// </summary>
        public RegenwassernutzungProzessJahr()
            :base()
        {
        }
        /// <summary>
        /// Gives every column of a new year row a defined value (zero, and an empty name) before
        /// any field is filled, so the callers only need to overwrite what they read.
        /// </summary>
        private static void RowInit(ref KosimProcess.RegenwassernutzungProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.Vbeginn = 0;
            row.Vende = 0;
            row.Nein = 0;
            row.Neind = 0;
            row.Tein = 0;
            row.Nue = 0;
            row.Nued = 0;
            row.Tue = 0;
            row.VQzu = 0;
            row.QzuMax = 0;
            row.VQue = 0;
            row.QueMax = 0;
            row.VQabdr = 0;
            row.VQent = 0;
            row.VQEinspeisung = 0;
            row.Nutzungsgrad = 0;
            row.Substitutionsgrad = 0;
            row.VFehler = 0;
            row.VFehlerProzent = 0;
        }
        /// <summary>
        /// Same defaulting for a substance row; the float columns are set with float literals to
        /// match their column type.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.RegenwassernutzungProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;

            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";

            row.SFzu = 0f;
            row.Czu = 0f;
            row.SFdirekt = 0f;
            row.Cdirekt = 0f;
            row.SFue = 0f;
            row.Cue = 0f;
            row.SFQdr = 0f;
            row.Cdr = 0f;
            row.SFQent = 0f;
            row.Cent = 0f;
            row.FFehler = 0f;
            row.FFehlerProzent = 0f;
        }

        /// <summary>
        /// Consumes one year record from the current CSV position in a fixed order: four integer
        /// keys, two floats, six integer counters, then eleven floats. The reader is left at the
        /// first value after the record.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.RegenwassernutzungProzessJahrRow row = dsKosimProcess.RegenwassernutzungProzessJahr.NewRegenwassernutzungProzessJahrRow();

            RowInit(ref row);
            row.Simulationstyp           = csv.ReadInt32();
            row.IDRechenlauf             = csv.ReadInt32();
            row.ID                       = csv.ReadInt32();
            row.Jahr                     = csv.ReadInt32();
            // The name is not part of the input; it is looked up in the data set by the record ID,
            // so the CSV column count is one less than the row's column count.
            row.Bezeichnung              = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn                  = csv.ReadSingle();
            row.Vende                    = csv.ReadSingle();
            row.Nein                     = csv.ReadInt32();
            row.Neind                    = csv.ReadInt32();
            row.Tein                     = csv.ReadInt32();
            row.Nue                      = csv.ReadInt32();
            row.Nued                     = csv.ReadInt32();
            row.Tue                      = csv.ReadInt32();
            row.VQzu                     = csv.ReadSingle();
            row.QzuMax                   = csv.ReadSingle();
            row.VQue                     = csv.ReadSingle();
            row.QueMax                   = csv.ReadSingle();
            row.VQabdr                   = csv.ReadSingle();
            row.VQent                    = csv.ReadSingle();
            row.VQEinspeisung            = csv.ReadSingle();
            row.Nutzungsgrad             = csv.ReadSingle();
            row.Substitutionsgrad        = csv.ReadSingle();
            row.VFehler                  = csv.ReadSingle();
            row.VFehlerProzent           = csv.ReadSingle();

            // The row joins the table only after every field has been read, so a failing read
            // leaves the table without a partial row.
            dsKosimProcess.RegenwassernutzungProzessJahr.AddRegenwassernutzungProzessJahrRow(row);
        }
        /// <summary>
        /// Consumes a substance block: four keys shared by all substance rows, a count, then twelve
        /// floats per substance. Each created row repeats the shared keys so it can later be
        /// matched to its year row.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int simtype                  = csv.ReadInt32();
            int rechenlaufnr             = csv.ReadInt32();
            int id                       = csv.ReadInt32();
            int jahr                     = csv.ReadInt32();

            // The count comes from the input itself, not from Stoffgroessen, so the input decides
            // how many substance rows are created.
            int sgAnzahl                 = csv.ReadInt32();
            // Positions run from 1 to the count; with a count of 2 this reads 24 floats after the
            // count and creates two rows. A count of zero or less creates no rows, but the five
            // leading integers are still consumed.
            for (int iX = 1; iX <= sgAnzahl; iX++)
            {
                KosimProcess.RegenwassernutzungProzessSGJahrRow row = dsKosimProcess.RegenwassernutzungProzessSGJahr.NewRegenwassernutzungProzessSGJahrRow();

                RowInitSG(ref row);
                row.Simulationstyp       = simtype;
                row.IDRechenlauf         = rechenlaufnr;
                row.ID                   = id;
                row.Jahr                 = jahr;

                // The 1-based position is translated into a substance ID for the simulation type,
                // and the substance name is then looked up by that ID.
                row.IDStoffgroesse       = Stoffgroessen.GetID(ref dsKosimProcess, iX, (Simulationstyp)simtype);
                row.Stoffgroesse         = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                row.SFzu                 = csv.ReadSingle();
                row.Czu                  = csv.ReadSingle();
                row.SFdirekt             = csv.ReadSingle();
                row.Cdirekt              = csv.ReadSingle();
                row.SFue                 = csv.ReadSingle();
                row.Cue                  = csv.ReadSingle();
                row.SFQdr                = csv.ReadSingle();
                row.Cdr                  = csv.ReadSingle();
                row.SFQent               = csv.ReadSingle();
                row.Cent                 = csv.ReadSingle();
                row.FFehler              = csv.ReadSingle();
                row.FFehlerProzent       = csv.ReadSingle();


                dsKosimProcess.RegenwassernutzungProzessSGJahr.AddRegenwassernutzungProzessSGJahrRow(row);
            }

        }

        /// <summary>
        /// Writes the text report for one simulation type: a header line, then one line per year
        /// row with its substance columns appended. Rows are taken in run-ID order.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // The filter compares the integer column with a quoted number; the DataTable
            // expression engine converts it for the comparison.
            KosimProcess.RegenwassernutzungProzessJahrRow[] rows =
                (KosimProcess.RegenwassernutzungProzessJahrRow[])dsKosimProcess.RegenwassernutzungProzessJahr.Select(
                "(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf",
                DataViewRowState.CurrentRows);

            // The header is written inside the loop, so when no row matches the simulation type
            // nothing at all is written, not even the header.
            bool bHeader = true;
            foreach (KosimProcess.RegenwassernutzungProzessJahrRow row in rows)
            {
                if (bHeader) // nur einmal Header schreiben!
                {
                    // The header width is taken from the number of substance quantities defined
                    // for the simulation type, not from the rows actually present.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    bHeader = false;
                }

                // The first column is a localized record label, matching the RWNJahr_Typ column of
                // the header.
                pw.Write(ProcessManager.rmStr.GetString("RWN_Jahr"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Vbeginn);
                pw.Write(row.Vende);
                pw.Write(row.Nein);
                pw.Write(row.Neind);
                pw.Write(row.Tein);
                pw.Write(row.Nue);
                pw.Write(row.Nued);
                pw.Write(row.Tue);
                pw.Write(row.VQzu);
                pw.Write(row.QzuMax);
                pw.Write(row.VQue);
                pw.Write(row.QueMax);
                pw.Write(row.VQabdr);
                pw.Write(row.VQent);
                pw.Write(row.VQEinspeisung);
                pw.Write(row.Nutzungsgrad);
                pw.Write(row.Substitutionsgrad);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);

                // Substance columns go on the same line as the year row, before the line is ended.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);
                pw.NextLine();
            }
        }
        /// <summary>
        /// Writes the 25 fixed column titles and then one set of 16 substance titles per substance
        /// quantity, all on one line. With three substance quantities the header has 25 + 48 = 73
        /// columns.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_VQent"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_VQEinspeisung"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Nutzungsgrad"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Substitutionsgrad"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_VFehlerProzent"));

            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// Appends the substance columns for one year row to the current line without ending it;
        /// the caller ends the line.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // All four keys must match, so only substance rows created together with that year row
            // are selected.
            KosimProcess.RegenwassernutzungProzessSGJahrRow[] rows =
                (KosimProcess.RegenwassernutzungProzessSGJahrRow[])dsKosimProcess.RegenwassernutzungProzessSGJahr.Select(
                      "(IDRechenlauf = '" + rl.ToString() + "')" +
                      " AND (ID = '" + id.ToString() + "')" +
                      " AND (Jahr = '" + jahr.ToString() + "')" +
                      " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')", "ID",
                  DataViewRowState.CurrentRows);

            // Each matching row adds 16 columns; the report lines up with the header only when the
            // number of matching rows equals the count used for the header.
            foreach (KosimProcess.RegenwassernutzungProzessSGJahrRow row in rows)
            {
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Czu);
                pw.Write(row.SFdirekt);
                pw.Write(row.Cdirekt);
                pw.Write(row.SFue);
                pw.Write(row.Cue);
                pw.Write(row.SFQdr);
                pw.Write(row.Cdr);
                pw.Write(row.SFQent);
                pw.Write(row.Cent);
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
            }
        }
        /// <summary>
        /// Titles for one substance block, in the same order as the values written by WriteSG.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_SFQent"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_Cent"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWNJahr_FFehlerProzent"));
        }
        /// <summary>
        /// Reads one binary year record and its substance blocks. Simulation type and run ID come
        /// from the parameters, not from the stream, and the number of substance blocks comes from
        /// anzahlSG.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, 
                                   int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.RegenwassernutzungProzessJahrRow row = dsKosimProcess.RegenwassernutzungProzessJahr.NewRegenwassernutzungProzessJahrRow();

            RowInit(ref row);
            // These two keys are stored in the row even though the stream does not carry them;
            // they are needed to match the substance rows and for later filtering.
            row.Simulationstyp      = (int)simtype;
            row.IDRechenlauf        = rechenlaufnr;
            // The stream must be positioned at the ID, i.e. past the two leading integers that
            // WriteBin writes before it. BinaryReader reads four bytes for each Int32 and Single,
            // so this record part takes 21 values, 84 bytes.
            row.ID                  = bin.ReadInt32();
            row.Jahr                = bin.ReadInt32();
            row.Bezeichnung         = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn             = bin.ReadSingle();
            row.Vende               = bin.ReadSingle();
            row.Nein                = bin.ReadInt32();
            row.Neind               = bin.ReadInt32();
            row.Tein                = bin.ReadInt32();
            row.Nue                 = bin.ReadInt32();
            row.Nued                = bin.ReadInt32();
            row.Tue                 = bin.ReadInt32();
            row.VQzu                = bin.ReadSingle();
            row.QzuMax              = bin.ReadSingle();
            row.VQue                = bin.ReadSingle();
            row.QueMax              = bin.ReadSingle();
            row.VQabdr              = bin.ReadSingle();
            row.VQent               = bin.ReadSingle();
            row.VQEinspeisung       = bin.ReadSingle();
            row.Nutzungsgrad        = bin.ReadSingle();
            row.Substitutionsgrad   = bin.ReadSingle();
            row.VFehler             = bin.ReadSingle();
            row.VFehlerProzent      = bin.ReadSingle();

            // The year row is added before the substance rows are read, so a failure in a
            // substance block leaves the year row in the table.
            dsKosimProcess.RegenwassernutzungProzessJahr.AddRegenwassernutzungProzessJahrRow(row);

            // The substance blocks follow the year fields directly in the stream.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }
        /// <summary>
        /// Reads anzahlSG blocks of twelve floats (48 bytes each); with anzahlSG of 3 this consumes
        /// 144 bytes and, together with the year part, 228 bytes per record. Each block is
        /// identified only by its position, mapped to a substance ID as in ReadSG.
        /// </summary>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, 
                                     int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            for (int iX = 1; iX <= anzahlSG; iX++)
            {
                KosimProcess.RegenwassernutzungProzessSGJahrRow row = dsKosimProcess.RegenwassernutzungProzessSGJahr.NewRegenwassernutzungProzessSGJahrRow();

                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iX, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFdirekt = bin.ReadSingle();
                row.Cdirekt = bin.ReadSingle();
                row.SFue = bin.ReadSingle();
                row.Cue = bin.ReadSingle();
                row.SFQdr = bin.ReadSingle();
                row.Cdr = bin.ReadSingle();
                row.SFQent = bin.ReadSingle();
                row.Cent = bin.ReadSingle();
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();

                dsKosimProcess.RegenwassernutzungProzessSGJahr.AddRegenwassernutzungProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Writes every year row matching simulation type, run and year as one binary record,
        /// followed by its substance blocks. The field order after the two leading integers is the
        /// order ReadBin expects.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            // Always written as zero in the second slot of each record.
            int ts = 0;

            // Rows are written in ID order; the filter uses quoted numbers that the DataView
            // expression engine converts for the comparison.
            DataView dvJahr = new DataView(dsKosimProcess.RegenwassernutzungProzessJahr,
                "(Simulationstyp = '" + ((int)simtype).ToString() + "')" +
                      " AND (IDRechenlauf = '" + rl.ToString() + "')" +
                      " AND (Jahr = '" + jahr.ToString() + "')",
                "ID", DataViewRowState.CurrentRows);

            foreach (DataRowView drView in dvJahr)
            {
                // Record bounds are kept in static BINManager members and overwritten for each
                // record, so after the loop they describe the last record written. The stream
                // position is narrowed to int.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // A fixed integer marker opens every record, followed by the zero slot; ReadBin
                // starts reading after these two values.
                bin.Write(3061);
                bin.Write(ts);
                bin.Write((int)drView["ID"]);
                bin.Write((int)drView["Jahr"]);
                // The unboxing casts require the columns to hold exactly float or int values; any
                // other stored type throws InvalidCastException.
                bin.Write((float)drView["Vbeginn"]);
                bin.Write((float)drView["Vende"]);
                bin.Write((int)drView["Nein"]);
                bin.Write((int)drView["Neind"]);
                bin.Write((int)drView["Tein"]);
                bin.Write((int)drView["Nue"]);
                bin.Write((int)drView["Nued"]);
                bin.Write((int)drView["Tue"]);
                bin.Write((float)drView["VQzu"]);
                bin.Write((float)drView["QzuMax"]);
                bin.Write((float)drView["VQue"]);
                bin.Write((float)drView["QueMax"]);
                bin.Write((float)drView["VQabdr"]);
                bin.Write((float)drView["VQent"]);
                bin.Write((float)drView["VQEinspeisung"]);
                bin.Write((float)drView["Nutzungsgrad"]);
                bin.Write((float)drView["Substitutionsgrad"]);
                bin.Write((float)drView["VFehler"]);
                bin.Write((float)drView["VFehlerProzent"]);

                // Stoffinformationen (Stoffgrössen und Teileinzugsgebiete)
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drView["IDRechenlauf"], (int)drView["ID"], jahr, simtype);

                // The end position is taken after the substance blocks, so the recorded bounds
                // cover the whole record.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        /// <summary>
        /// Writes only the twelve values of each matching substance row, without any keys, so a
        /// reader must know how many blocks follow and in which order they belong to the substance
        /// quantities.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            // Matches on all four keys, as in WriteSG, so only the substance rows belonging to the
            // current year row are written.
            DataView dvJahr_SG = new DataView(dsKosimProcess.RegenwassernutzungProzessSGJahr,
                "(IDRechenlauf = '" + idRechenlauf.ToString() + "')" +
                      " AND (ID = '" + id.ToString() + "')" +
                      " AND (Jahr = '" + jahr.ToString() + "')" +
                      " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')",
                "ID", DataViewRowState.CurrentRows);

            foreach (DataRowView drView in dvJahr_SG)
            {
                bin.Write((float)drView["SFzu"]);
                bin.Write((float)drView["Czu"]);
                bin.Write((float)drView["SFdirekt"]);
                bin.Write((float)drView["Cdirekt"]);
                bin.Write((float)drView["SFue"]);
                bin.Write((float)drView["Cue"]);
                bin.Write((float)drView["SFQdr"]);
                bin.Write((float)drView["Cdr"]);
                bin.Write((float)drView["SFQent"]);
                bin.Write((float)drView["Cent"]);
                bin.Write((float)drView["FFehler"]);
                bin.Write((float)drView["FFehlerProzent"]);
            }
        }
    }
}
