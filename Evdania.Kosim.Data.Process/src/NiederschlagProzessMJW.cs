/*
 * Moves rainfall process results between the KosimProcess typed dataset and three forms: CSV
 * input, tabular text output through ProcessWriter, and a binary file, plus a lookup of gross
 * rainfall by ID. Each result is one main MJW row plus a block of substance rows (SG). The two are
 * linked only by Simulationstyp, IDRechenlauf and ID, which the write methods use as filters to
 * find a row's substance block. Every reader creates a detached row, fills all columns with
 * defaults via RowInit or RowInitSG, overwrites them in a fixed field order, and only then adds
 * the row to its table. Substance rows carry no identifier in the streams, so their substance is
 * rebuilt from their position 1..n through Stoffgroessen.
 */
using System;
using Evdania.IO;
using System.Data;
using System.Linq;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Basisklasse für die MJW-Niederschlagsdaten
    /// </summary>
    public class NiederschlagProzessMJW: KosimObjekt
	{
        /// <summary>
        /// ctor
        /// </summary>
		public NiederschlagProzessMJW()
		{
		}

        /// <summary>
        /// Rowinitialisierung
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(ref KosimProcess.NiederschlagProzessMJWRow row)
        {
            // Gives every column of a new MJW row a non-null default (0, empty string or false),
            // so no column is left DBNull. The typed getters used in Write and the unboxing casts
            // in WriteBin would otherwise throw on such a column.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.IDRegenschreiber = 0;
            row.Regenschreiber = "";
            row.IDAbflussbildung = 0;
            row.Abflussbildung = "";
            row.Typ = 0;
            row.TypAsString = "";
            row.TypBelegung = 0;
            row.TypBelegungAsString = "";
            row.TypZuflussOberhalb = false;
            row.NBruttoOberhalb = 0;
            row.NBruttoFlaeche = 0;
            row.NBrutto = 0;
            row.NNettoDirektOberhalb = 0;
            row.NNettoDirektFlaeche = 0;
            row.NNettoDirekt = 0;
            row.PsiDirektOberhalb = 0;
            row.PsiDirektFlaeche = 0;
            row.PsiDirekt = 0;
            row.Verdunstung = 0;
            row.PsiVerdunstung = 0;
            row.NNettoInfiltrationOberhalb = 0;
            row.NNettoInfiltrationFlaeche = 0;
            row.NNettoInfiltration = 0;
            row.PsiInfiltrationOberhalb = 0;
            row.PsiInfiltrationFlaeche = 0;
            row.PsiInfiltration = 0;
            row.NNettoInterflowOberhalb = 0;
            row.NNettoInterflowFlaeche = 0;
            row.NNettoInterflow = 0;
            row.PsiInterflowOberhalb = 0;
            row.PsiInterflowFlaeche = 0;
            row.PsiInterflow = 0;
            row.NNettoBasisOberhalb = 0;
            row.NNettoBasisFlaeche = 0;
            row.NNettoBasis = 0;
            row.PsiBasisOberhalb = 0;
            row.PsiBasisFlaeche = 0;
            row.PsiBasis = 0;
            row.BilanzAbflussbildung = 0;

        }
        /// <summary>
        /// Rowinitialisierung
        /// </summary>
        /// <param name="row"></param>
        private static void RowInitSG(ref KosimProcess.NiederschlagProzessSGMJWRow row)
        {
            // Same defaulting for a substance row, so the typed getters in WriteSG and the float
            // unboxing in WriteBinSG never meet DBNull.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.CrOberhalb = 0;
            row.SFrzuOberhalb = 0;
            row.CrFlaeche = 0;
            row.SFrabFlaeche = 0;
            row.CrDirekt = 0;
            row.SFrabDirekt = 0;
            row.CrInterflow = 0;
            row.SFrabInterflow = 0;
            row.CrBasis = 0;
            row.SFrabBasis = 0;
        }

        /// <summary>
        /// Einlesen der MJW-Niederschlagsdaten einer Kostenstelle aus CSV-Datei
        /// </summary>
        /// <param name="csv">CSV-Dateiobjekt</param>
        /// <param name="dsKosimProcess">Typed dataset</param>
        /// <param name="manager">ProcessManager </param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Reads one MJW record as a fixed sequence of CSV fields: 7 Int32 values (three keys,
            // three object IDs, two type codes), one Boolean and 30 Single values. The order here
            // must match the file layout field for field.
            KosimProcess.NiederschlagProzessMJWRow wrow;


            wrow = dsKosimProcess.NiederschlagProzessMJW.NewNiederschlagProzessMJWRow();
            RowInit(ref wrow);

            wrow.Simulationstyp = csv.ReadInt32();
            wrow.IDRechenlauf = csv.ReadInt32();
            wrow.ID = csv.ReadInt32();
            // Names are not stored in the CSV; Bezeichnung, Regenschreiber and Abflussbildung are
            // looked up from their IDs through KosimSystem, so the result depends on what the
            // dataset already holds at this point.
            wrow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, wrow.ID);

            wrow.IDRegenschreiber = csv.ReadInt32();
            wrow.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, wrow.IDRegenschreiber);

            wrow.IDAbflussbildung = csv.ReadInt32();
            wrow.Abflussbildung = KosimSystem.GetBezeichnung(ref dsKosimProcess, wrow.IDAbflussbildung);

            wrow.Typ = csv.ReadInt32();
            // Enum.GetName returns null when the number is not a defined member of
            // TypParametersatzAbfluss, so an unknown code leaves TypAsString null instead of
            // RowInit's empty string.
            wrow.TypAsString = Enum.GetName(typeof(TypParametersatzAbfluss), wrow.Typ);

            wrow.TypBelegung = csv.ReadInt32();
            // Same lookup for the assignment kind; the numeric code is kept in TypBelegung either
            // way.
            wrow.TypBelegungAsString = Enum.GetName(typeof(Evdania.Kosim.Data.Inventory.ParametertypKind), wrow.TypBelegung);

            wrow.TypZuflussOberhalb = csv.ReadBoolean();
            wrow.NBruttoOberhalb = csv.ReadSingle();
            wrow.NBruttoFlaeche = csv.ReadSingle();
            wrow.NBrutto = csv.ReadSingle();
            wrow.NNettoDirektOberhalb = csv.ReadSingle();
            wrow.NNettoDirektFlaeche = csv.ReadSingle();
            wrow.NNettoDirekt = csv.ReadSingle();
            wrow.PsiDirektOberhalb = csv.ReadSingle();
            wrow.PsiDirektFlaeche = csv.ReadSingle();
            wrow.PsiDirekt = csv.ReadSingle();
            wrow.Verdunstung = csv.ReadSingle();
            wrow.PsiVerdunstung = csv.ReadSingle();
            wrow.NNettoInfiltrationOberhalb = csv.ReadSingle();
            wrow.NNettoInfiltrationFlaeche = csv.ReadSingle();
            wrow.NNettoInfiltration = csv.ReadSingle();
            wrow.PsiInfiltrationOberhalb = csv.ReadSingle();
            wrow.PsiInfiltrationFlaeche = csv.ReadSingle();
            wrow.PsiInfiltration = csv.ReadSingle();
            wrow.NNettoInterflowOberhalb = csv.ReadSingle();
            wrow.NNettoInterflowFlaeche = csv.ReadSingle();
            wrow.NNettoInterflow = csv.ReadSingle();
            wrow.PsiInterflowOberhalb = csv.ReadSingle();
            wrow.PsiInterflowFlaeche = csv.ReadSingle();
            wrow.PsiInterflow = csv.ReadSingle();
            wrow.NNettoBasisOberhalb = csv.ReadSingle();
            wrow.NNettoBasisFlaeche = csv.ReadSingle();
            wrow.NNettoBasis = csv.ReadSingle();
            wrow.PsiBasisOberhalb = csv.ReadSingle();
            wrow.PsiBasisFlaeche = csv.ReadSingle();
            wrow.PsiBasis = csv.ReadSingle();
            wrow.BilanzAbflussbildung = csv.ReadSingle();

            // The row joins the table only here; if any read above throws, the half-filled
            // detached row is dropped and the table stays unchanged.
            dsKosimProcess.NiederschlagProzessMJW.AddNiederschlagProzessMJWRow(wrow);

        }

        /// <summary>
        /// Einlesen der MJW-Niederschlagsstoffgrößendaten einer Kostenstelle
        /// </summary>
        /// <param name="csv">CSV-Objekt</param>
        /// <param name="dsKosimProcess">typed dataset</param>
        /// <param name="manager">ProcessManager</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Reads the three keys once, then a count anzSG, then anzSG blocks of ten Single
            // values. For example, anzSG = 2 consumes 4 Int32 and 20 Single values and adds two
            // rows that share the same Simulationstyp, IDRechenlauf and ID.
            int iSimtype;
            int iIDRechenlauf;
            int id;
            int anzSG;

            KosimProcess.NiederschlagProzessSGMJWRow wrow;

            iSimtype = csv.ReadInt32();
            iIDRechenlauf = csv.ReadInt32();
            id = csv.ReadInt32();

            anzSG = csv.ReadInt32();


            // The loop runs 1..anzSG and passes i as the position to Stoffgroessen.GetID, so the
            // n-th block in the file becomes the n-th substance of the simulation type. A count of
            // zero or less adds no rows.
            for (int i = 1; i <= anzSG; i++)
            {
                wrow = dsKosimProcess.NiederschlagProzessSGMJW.NewNiederschlagProzessSGMJWRow();
                RowInitSG(ref wrow);

                wrow.Simulationstyp = iSimtype;
                wrow.IDRechenlauf = iIDRechenlauf;

                wrow.ID = id;

                // The substance comes from the block position, not from a value in the file, so
                // the block order in the file must follow the order Stoffgroessen uses for this
                // simulation type.
                wrow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtype);
                // Casting the stored int back to Simulationstyp never throws, even for an
                // undefined number; the name lookup receives the value as it is.
                wrow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, wrow.IDStoffgroesse, (Simulationstyp)wrow.Simulationstyp);

                wrow.CrOberhalb = csv.ReadSingle();
                wrow.SFrzuOberhalb = csv.ReadSingle();
                wrow.CrFlaeche = csv.ReadSingle();
                wrow.SFrabFlaeche = csv.ReadSingle();
                wrow.CrDirekt = csv.ReadSingle();
                wrow.SFrabDirekt = csv.ReadSingle();
                wrow.CrInterflow = csv.ReadSingle();
                wrow.SFrabInterflow = csv.ReadSingle();
                wrow.CrBasis = csv.ReadSingle();
                wrow.SFrabBasis = csv.ReadSingle();

                dsKosimProcess.NiederschlagProzessSGMJW.AddNiederschlagProzessSGMJWRow(wrow);
            }
        }

        /// <summary>
        /// herausschreiben Niederschlagsdaten (MJW) einer Kostenstelle
        /// </summary>
        /// <param name="dsKosimProcess">Typed dataset</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw"><see cref="ProcessWriter"/></param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Writes one text line per current MJW row of the given simulation type. Each line
            // holds a record marker, the 43 row fields, and then the substance cells that WriteSG
            // finds for that row's ID and IDRechenlauf.
            bool bFirst;
            
            string filter;
            string sort;
            DataRow[] wrows;

            // Filters only on the simulation type, so rows of every calculation run are written.
            // CurrentRows below excludes deleted rows.
            filter = "(Simulationstyp = '" + (int)simtype + "')";
            sort = "IDRechenlauf";
            // Sorting by IDRechenlauf groups the output lines by calculation run.
            wrows = dsKosimProcess.NiederschlagProzessMJW.Select(filter, sort, DataViewRowState.CurrentRows);
            bFirst = true;
            foreach (KosimProcess.NiederschlagProzessMJWRow wrow in wrows)
            {
                // The header is written just before the first data row, so an empty selection
                // produces no output at all, not even a header line.
                if (bFirst)
                {
                    int iAnzSG;
                    // The header gets one substance column group per substance defined for the
                    // simulation type. For example, 3 substances give 44 + 3 × 13 = 83 header
                    // cells. Columns line up with the data only when each MJW row has that many
                    // substance rows.
                    iAnzSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iAnzSG);
                    bFirst = false;
                }
                // The first cell is a fixed marker from the resource strings, placed under the
                // NSMJW_Typ title that opens the header.
                pw.Write(ProcessManager.rmStr.GetString("NS_MJW"));
                pw.Write(wrow.Simulationstyp);
                pw.Write(wrow.IDRechenlauf);
                pw.Write(wrow.ID);
                pw.Write(wrow.Bezeichnung);
                pw.Write(wrow.IDRegenschreiber);
                pw.Write(wrow.Regenschreiber);
                pw.Write(wrow.IDAbflussbildung);
                pw.Write(wrow.Abflussbildung);
                pw.Write(wrow.Typ);
                pw.Write(wrow.TypAsString);
                pw.Write(wrow.TypBelegung);
                pw.Write(wrow.TypBelegungAsString);
                pw.Write(wrow.TypZuflussOberhalb);
                pw.Write(wrow.NBruttoOberhalb);
                pw.Write(wrow.NBruttoFlaeche);
                pw.Write(wrow.NBrutto);
                pw.Write(wrow.NNettoDirektOberhalb);
                pw.Write(wrow.NNettoDirektFlaeche);
                pw.Write(wrow.NNettoDirekt);
                pw.Write(wrow.PsiDirektOberhalb);
                pw.Write(wrow.PsiDirektFlaeche);
                pw.Write(wrow.PsiDirekt);
                pw.Write(wrow.Verdunstung);
                pw.Write(wrow.PsiVerdunstung);
                pw.Write(wrow.NNettoInfiltrationOberhalb);
                pw.Write(wrow.NNettoInfiltrationFlaeche);
                pw.Write(wrow.NNettoInfiltration);
                pw.Write(wrow.PsiInfiltrationOberhalb);
                pw.Write(wrow.PsiInfiltrationFlaeche);
                pw.Write(wrow.PsiInfiltration);
                pw.Write(wrow.NNettoInterflowOberhalb);
                pw.Write(wrow.NNettoInterflowFlaeche);
                pw.Write(wrow.NNettoInterflow);
                pw.Write(wrow.PsiInterflowOberhalb);
                pw.Write(wrow.PsiInterflowFlaeche);
                pw.Write(wrow.PsiInterflow);
                pw.Write(wrow.NNettoBasisOberhalb);
                pw.Write(wrow.NNettoBasisFlaeche);
                pw.Write(wrow.NNettoBasis);
                pw.Write(wrow.PsiBasisOberhalb);
                pw.Write(wrow.PsiBasisFlaeche);
                pw.Write(wrow.PsiBasis);
                pw.Write(wrow.BilanzAbflussbildung);

                // Substance cells are appended to the same line before NextLine, so an MJW row and
                // all its substances form a single output line.
                WriteSG(ref dsKosimProcess, simtype, ref pw, wrow.ID, wrow.IDRechenlauf);

                pw.NextLine();
            }
        }


        /// <summary>
        /// Writes the 44 titles for the main fields in the same order Write emits their values,
        /// then sgAnzahl copies of the 13 substance titles, and ends the header line. Any field
        /// added to Write needs a title at the same position here.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_IDRegenschreiber"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Regenschreiber"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_IDAbflussbildung"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Abflussbildung"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_TypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_TypBelegung"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_TypBelegungAsString"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_TypZuflussOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NBruttoOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NBruttoFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NBrutto"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Verdunstung"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiVerdunstung"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoInfiltrationOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoInfiltrationFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoInfiltration"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiInfiltrationOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiInfiltrationFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiInfiltration"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_NNettoBasis"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_PsiBasis"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_BilanzAbflussbildung"));

            // With sgAnzahl of zero, only the main column titles are written.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        }

        /// <summary>
        /// herausschreiben Ergebnisse der Stoffgrößen zum Niederschlagsprozess (MJW)
        /// </summary>
        /// <param name="dsKosimProcess">typed dataset</param>
        /// <param name="simtype">betreffender Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
        /// <param name="id">dazugehörige Teilgebietsid</param>
        /// <param name="rl">betreffener Rechenlaufnummer</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // Appends the substance rows of one MJW row to the current line without ending it; the
            // caller calls NextLine. Rows are matched on IDRechenlauf, ID and simulation type, and
            // each contributes 13 cells, starting with the repeated ID.
            string filter;
            string sort;
            DataRow[] wrows;

            // If no substance rows match, nothing is appended and the line ends after the main
            // fields.
            filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            sort = "ID";
            // All selected rows share the same ID because of the filter, so sorting by ID leaves
            // their relative order to Select.
            wrows = dsKosimProcess.NiederschlagProzessSGMJW.Select(filter, sort, DataViewRowState.CurrentRows);
            foreach (KosimProcess.NiederschlagProzessSGMJWRow wrow in wrows)
            {
                pw.Write(wrow.ID);
                pw.Write(wrow.IDStoffgroesse);
                pw.Write(wrow.Stoffgroesse);
                pw.Write(wrow.CrOberhalb);
                pw.Write(wrow.SFrzuOberhalb);
                pw.Write(wrow.CrFlaeche);
                pw.Write(wrow.SFrabFlaeche);
                pw.Write(wrow.CrDirekt);
                pw.Write(wrow.SFrabDirekt);
                pw.Write(wrow.CrInterflow);
                pw.Write(wrow.SFrabInterflow);
                pw.Write(wrow.CrBasis);
                pw.Write(wrow.SFrabBasis);
            }
        }

        /// <summary>
        /// Titles for one substance group, in the order of the 13 values WriteSG writes per
        /// substance row. WriteHeader calls this once per substance.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_CrOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_SFrzuOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_CrFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_SFrabFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_CrDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_SFrabDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_CrInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_SFrabInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_CrBasis"));
            pw.Write(ProcessManager.rmStr.GetString("NSMJW_SFrabBasis"));
        }



        /// <summary>
        /// herausschreiben Niederschlagsprozessdaten (MJW) einer Kostenstelle in CSV-Datei (ohne Ausgabe)
        /// </summary>
        /// <param name="csv"><see cref="CSVWriter"/></param>
        /// <param name="dsKosimProcess">Typed dataset</param>
        /// <param name="manager">ProcessManager</param>
        /// <param name="withHeader">true --> Kopfinformation mit ausgeben für den Anfang der Ausgabedatei</param>
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }



        /// <summary>
        /// herausschreiben Ergebnisse der Stoffgrößen zum Niederschlagsprozess (MJW) in CSV-Datei (ohne Ausgabe)
        /// </summary>
        /// <param name="csv"><see cref="CSVWriter"/></param>
        /// <param name="dsKosimProcess">Typed dataset</param>
        /// <param name="manager">ProcessManager</param>
        /// <param name="withHeader">true --> Kopfinformation mit ausgeben für den Anfang der Ausgabedatei</param>
        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }

        /// <summary>
        /// einlesen der Niederschlagsdaten aus dem BIN-File ins typed dataset
        /// </summary>
        /// <param name="bin">BinaryReader</param>
        /// <param name="dsKosimProcess">typed dataset</param>
        /// <param name="anzahlSG">Anzahl Stoffgrößen</param>
        /// <param name="rechenlaufnr">Rechenlaufnr</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Reads one MJW record in the layout WriteBin produces after its two leading integers.
            // The stream must already be past the file number and counter, because this method
            // starts with ID. Simulationstyp and IDRechenlauf are not part of the record and come
            // from the parameters.
            KosimProcess.NiederschlagProzessMJWRow wrow;
            wrow = dsKosimProcess.NiederschlagProzessMJW.NewNiederschlagProzessMJWRow();
            RowInit(ref wrow);

            wrow.Simulationstyp = (int)simtype;
            wrow.IDRechenlauf = rechenlaufnr;

            wrow.ID = bin.ReadInt32();
            // As in the CSV path, names are looked up from the IDs in the dataset rather than read
            // from the stream.
            wrow.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, wrow.ID);

            wrow.IDRegenschreiber = bin.ReadInt32();
            wrow.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, wrow.IDRegenschreiber);

            wrow.IDAbflussbildung = bin.ReadInt32();
            wrow.Abflussbildung = KosimSystem.GetBezeichnung(ref dsKosimProcess, wrow.IDAbflussbildung);

            wrow.Typ = bin.ReadInt32();
            wrow.TypAsString = Enum.GetName(typeof(TypParametersatzAbfluss), wrow.Typ);

            wrow.TypBelegung = bin.ReadInt32();
            wrow.TypBelegungAsString = Enum.GetName(typeof(Evdania.Kosim.Data.Inventory.ParametertypKind), wrow.TypBelegung);

            // ReadBoolean consumes one byte. In total a record consumes 5 Int32, this Boolean and
            // 30 Single values before the substance block.
            wrow.TypZuflussOberhalb = bin.ReadBoolean();
            wrow.NBruttoOberhalb = bin.ReadSingle();
            wrow.NBruttoFlaeche = bin.ReadSingle();
            wrow.NBrutto = bin.ReadSingle();
            wrow.NNettoDirektOberhalb = bin.ReadSingle();
            wrow.NNettoDirektFlaeche = bin.ReadSingle();
            wrow.NNettoDirekt = bin.ReadSingle();
            wrow.PsiDirektOberhalb = bin.ReadSingle();
            wrow.PsiDirektFlaeche = bin.ReadSingle();
            wrow.PsiDirekt = bin.ReadSingle();
            // Only the binary path keeps the magnitude of the evaporation value and its
            // coefficient: a stored -2.5 becomes 2.5, while the CSV reader keeps the sign.
            wrow.Verdunstung = Math.Abs(bin.ReadSingle());
            wrow.PsiVerdunstung = Math.Abs(bin.ReadSingle());
            wrow.NNettoInfiltrationOberhalb = bin.ReadSingle();
            wrow.NNettoInfiltrationFlaeche = bin.ReadSingle();
            wrow.NNettoInfiltration = bin.ReadSingle();
            wrow.PsiInfiltrationOberhalb = bin.ReadSingle();
            wrow.PsiInfiltrationFlaeche = bin.ReadSingle();
            wrow.PsiInfiltration = bin.ReadSingle();
            wrow.NNettoInterflowOberhalb = bin.ReadSingle();
            wrow.NNettoInterflowFlaeche = bin.ReadSingle();
            wrow.NNettoInterflow = bin.ReadSingle();
            wrow.PsiInterflowOberhalb = bin.ReadSingle();
            wrow.PsiInterflowFlaeche = bin.ReadSingle();
            wrow.PsiInterflow = bin.ReadSingle();
            wrow.NNettoBasisOberhalb = bin.ReadSingle();
            wrow.NNettoBasisFlaeche = bin.ReadSingle();
            wrow.NNettoBasis = bin.ReadSingle();
            wrow.PsiBasisOberhalb = bin.ReadSingle();
            wrow.PsiBasisFlaeche = bin.ReadSingle();
            wrow.PsiBasis = bin.ReadSingle();
            wrow.BilanzAbflussbildung = bin.ReadSingle();

            // The main row is added before its substance rows are read. A failure inside ReadBinSG
            // therefore leaves this row in the table with fewer than anzahlSG substance rows.
            dsKosimProcess.NiederschlagProzessMJW.AddNiederschlagProzessMJWRow(wrow);

            // anzahlSG comes from the caller, not from the stream, so it must equal the number of
            // substance blocks written for this record or the stream position drifts.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, wrow.IDRechenlauf, wrow.ID, wrow.Simulationstyp);
        }


        /// <summary>
        /// einlesen der Stoffgrößendaten zum Niederschlag aus dem BIN-File ins typed dataset
        /// </summary>
        /// <param name="bin">BinaryReader</param>
        /// <param name="dsKosimProcess">typed dataset</param>
        /// <param name="anzahlSG">Anzahl Stoffgrößen</param>
        /// <param name="idRL">Rechenlaufid</param>
        /// <param name="id"></param>
        /// <param name="iSimtyp"></param>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int idRL, int id, int iSimtyp)
        {
            // Reads anzahlSG blocks of ten Single values; the stream holds no count and no IDs.
            // Keys come from the parameters, and the substance from the 1-based position j through
            // Stoffgroessen, as in ReadSG. For example, anzahlSG = 4 consumes 40 Single values.
            for (int j = 1; j <= anzahlSG; j++)
            {
                KosimProcess.NiederschlagProzessSGMJWRow wrow;

                wrow = dsKosimProcess.NiederschlagProzessSGMJW.NewNiederschlagProzessSGMJWRow();
                RowInitSG(ref wrow);

                wrow.Simulationstyp = iSimtyp;
                wrow.IDRechenlauf = idRL;
                wrow.ID = id;

                wrow.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, j, (Simulationstyp)iSimtyp);
                wrow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, wrow.IDStoffgroesse, (Simulationstyp)wrow.Simulationstyp);

                wrow.CrOberhalb = bin.ReadSingle();
                wrow.SFrzuOberhalb = bin.ReadSingle();
                wrow.CrFlaeche = bin.ReadSingle();
                wrow.SFrabFlaeche = bin.ReadSingle();
                wrow.CrDirekt = bin.ReadSingle();
                wrow.SFrabDirekt = bin.ReadSingle();
                wrow.CrInterflow = bin.ReadSingle();
                wrow.SFrabInterflow = bin.ReadSingle();
                wrow.CrBasis = bin.ReadSingle();
                wrow.SFrabBasis = bin.ReadSingle();

                dsKosimProcess.NiederschlagProzessSGMJW.AddNiederschlagProzessSGMJWRow(wrow);
            }
        }

        /// <summary>
        /// herausschreiben der MJW-Daten zum Niederschlag aus typed dataset ins BIN-File
        /// </summary>
        /// <param name="bin">BINWriter</param>
        /// <param name="dsKosimProcess">typed dataset</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="rl">Rechenlauf</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // Writes each current MJW row of one simulation type and one calculation run, sorted
            // by ID, as a binary record. The record holds a file number, a counter, 5 integer IDs
            // and codes, the Boolean, 30 floats, and then the substance floats. Names,
            // Simulationstyp and IDRechenlauf are left out; ReadBin rebuilds them from its
            // parameters and the dataset.
            String filter;
            String sort;

            // Unlike the text Write, the run number rl narrows the output to a single calculation
            // run.
            filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + (rl).ToString() + "')";
            sort = "ID";
            DataView dv;
            dv = new DataView(dsKosimProcess.NiederschlagProzessMJW, filter, sort, DataViewRowState.CurrentRows);

            int i = 0;

            foreach (DataRowView rowView in dv)
            {
                // Stream positions at the start and end of each record go into static BINManager
                // fields. After the loop they hold the positions of the last record written; with
                // no matching rows they are not touched.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(1004); // interne Filenummer
                bin.Write(i);

                // The exact-type unboxing casts require each column to hold an int, bool or float
                // (Single) and not DBNull. RowInit's defaults guarantee this for rows created by
                // this class.
                bin.Write((int)rowView["ID"]);
                bin.Write((int)rowView["IDRegenschreiber"]);
                bin.Write((int)rowView["IDAbflussbildung"]);
                bin.Write((int)rowView["Typ"]);
                bin.Write((int)rowView["TypBelegung"]);
                bin.Write((bool)rowView["TypZuflussOberhalb"]);
                bin.Write((float)rowView["NBruttoOberhalb"]);
                bin.Write((float)rowView["NBruttoFlaeche"]);
                bin.Write((float)rowView["NBrutto"]);
                bin.Write((float)rowView["NNettoDirektOberhalb"]);
                bin.Write((float)rowView["NNettoDirektFlaeche"]);
                bin.Write((float)rowView["NNettoDirekt"]);
                bin.Write((float)rowView["PsiDirektOberhalb"]);
                bin.Write((float)rowView["PsiDirektFlaeche"]);
                bin.Write((float)rowView["PsiDirekt"]);
                bin.Write((float)rowView["Verdunstung"]);
                bin.Write((float)rowView["PsiVerdunstung"]);
                bin.Write((float)rowView["NNettoInfiltrationOberhalb"]);
                bin.Write((float)rowView["NNettoInfiltrationFlaeche"]);
                bin.Write((float)rowView["NNettoInfiltration"]);
                bin.Write((float)rowView["PsiInfiltrationOberhalb"]);
                bin.Write((float)rowView["PsiInfiltrationFlaeche"]);
                bin.Write((float)rowView["PsiInfiltration"]);
                bin.Write((float)rowView["NNettoInterflowOberhalb"]);
                bin.Write((float)rowView["NNettoInterflowFlaeche"]);
                bin.Write((float)rowView["NNettoInterflow"]);
                bin.Write((float)rowView["PsiInterflowOberhalb"]);
                bin.Write((float)rowView["PsiInterflowFlaeche"]);
                bin.Write((float)rowView["PsiInterflow"]);
                bin.Write((float)rowView["NNettoBasisOberhalb"]);
                bin.Write((float)rowView["NNettoBasisFlaeche"]);
                bin.Write((float)rowView["NNettoBasis"]);
                bin.Write((float)rowView["PsiBasisOberhalb"]);
                bin.Write((float)rowView["PsiBasisFlaeche"]);
                bin.Write((float)rowView["PsiBasis"]);
                bin.Write((float)rowView["BilanzAbflussbildung"]);

                // The substance floats are written directly after the main fields, inside the same
                // record, before the end position is taken.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)rowView["IDRechenlauf"], (int)rowView["ID"], simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }


        /// <summary>
        /// herausschreiben der MJW-Teilprozess-Stoffgrößenergebnisse im BIN-File
        /// </summary>
        /// <param name="bin"><see cref="BINWriter"/></param>
        /// <param name="dsKosimProcess">Typed dataset</param>
        /// <param name="idRechenlauf"></param>
        /// <param name="id"></param>
        /// <param name="simtype"></param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            // Writes only the ten floats of each matching substance row, with no IDs or count.
            // ReadBinSG rebuilds their identity from the substance count and their order, so the
            // matched rows must be exactly the blocks the reader will expect.
            String filter;
            String sort;

            filter = "(IDRechenlauf = '" + (idRechenlauf).ToString() + "')";
            filter += " AND (ID = '" + (id).ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sort = "ID";
            DataView dv;
            // CurrentRows excludes deleted rows, so a substance row deleted from the table is not
            // written and the block becomes shorter.
            dv = new DataView(dsKosimProcess.NiederschlagProzessSGMJW, filter, sort, DataViewRowState.CurrentRows);

            foreach (DataRowView rowView in dv)
            {
                bin.Write((float)rowView["CrOberhalb"]);
                bin.Write((float)rowView["SFrzuOberhalb"]);
                bin.Write((float)rowView["CrFlaeche"]);
                bin.Write((float)rowView["SFrabFlaeche"]);
                bin.Write((float)rowView["CrDirekt"]);
                bin.Write((float)rowView["SFrabDirekt"]);
                bin.Write((float)rowView["CrInterflow"]);
                bin.Write((float)rowView["SFrabInterflow"]);
                bin.Write((float)rowView["CrBasis"]);
                bin.Write((float)rowView["SFrabBasis"]);
            }
        }


        /// <summary>
        /// holt die aktuelle Bruttoregenhöhe des übergeordneten Niederschlags zur übergebenen Regen-ID
        /// </summary>
        /// <param name="dsKosimProcess">Typed dataset</param>
        /// <param name="IdRegen">ID des Regenschreibers</param>
        /// <returns>Bruttoregenhöhe zu Regenschreiber, Wert = 0 dann Regenschreiber nicht gefunden!</returns>
        public static float GetBruttoRegen(KosimProcess dsKosimProcess, int IdRegen)
        {
            // Scans the MJW table and returns NBrutto of the first row whose ID equals IdRegen,
            // across all simulation types and calculation runs. Without a match it returns the
            // default 0, which a caller cannot tell apart from a stored gross rainfall of 0.
            float bruttroRegenschreiber = 0.0F;
            // Where and FirstOrDefault enumerate rows in table order, so when several rows match,
            // the first in that order wins.
            var ns = dsKosimProcess.NiederschlagProzessMJW.Where(row => row.ID == IdRegen).FirstOrDefault();
            if (ns != null)
                bruttroRegenschreiber = ns.NBrutto;

            return bruttroRegenschreiber;
        }
    }
}
