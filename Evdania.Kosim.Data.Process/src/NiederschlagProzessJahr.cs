/*
 * Moves yearly precipitation and runoff-formation results between the KosimProcess tables
 * NiederschlagProzessJahr and NiederschlagProzessSGJahr and three external forms: CSV input
 * through CSVReader, tabular text output through ProcessWriter, and a binary stream. A main row
 * and its substance rows are tied together by the four keys Simulationstyp, IDRechenlauf, ID and
 * Jahr. The readers add the main row first and then one substance row per simulated Stoffgröße,
 * copying those keys into it. The writers select main rows with a filter and emit the matching
 * substance rows directly after each one. Each reader's field order must mirror the order its
 * writer uses. In the binary layout the substance rows carry no identifier, so their Stoffgröße is
 * recovered purely from their position.
 */
using System;
using Evdania.IO;
using System.Data;
using Evdania.Kosim.Data.Inventory;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse NiederschlagProzessJahr
    /// </summary>
    public class NiederschlagProzessJahr : KosimObjekt
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public NiederschlagProzessJahr()
        {
        }

        /// <summary>
        /// Datensatz mit Initialvorgaben versorgen.
        /// </summary>
        /// <param name="row">Datensatz</param>
        private static void RowInit(ref KosimProcess.NiederschlagProzessJahrRow row)
        {
            // Gives every column a neutral value (0, empty string or false) on a fresh row, so
            // each field holds a value before the readers overwrite it field by field and before
            // the row is added to its table.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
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
        /// Datensatz SG mit Initialvorgaben versorgen.
        /// </summary>
        /// <param name="row">SG-Datensatz</param>
        private static void RowInitSG(ref KosimProcess.NiederschlagProzessSGJahrRow row)
        {
            // Same neutral start as RowInit, but for a substance row; the readers then set all
            // sixteen columns again.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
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

        #region "CSV-Methoden"

        /// <summary>
        /// CSV-Datensatz in Objektdatenmenge einlesen.
        /// </summary>
        /// <param name="csv">CSV-Datensatz</param>
        /// <param name="dsKosimProcess">Objektdatenmenge</param>
        /// <param name="manager">ProcessManager</param>
		public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Datensatz anlegen und initialisieren
            KosimProcess.NiederschlagProzessJahrRow row = dsKosimProcess.NiederschlagProzessJahr.NewNiederschlagProzessJahrRow();
            // Initialising before reading means a field the reader does not set still has a value
            // instead of being empty.
            RowInit(ref row);

            // CSV-Datensatz
            row.Simulationstyp = csv.ReadInt32();
            // The CSVReader advances through the fields in sequence, so the order of these reads
            // must match the column order of the CSV record exactly; swapping two lines shifts
            // every later value into the wrong column.
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            // The display name is not part of the CSV record: it is looked up in the already
            // loaded dataset by the ID read just before, so ID must be read first and the system
            // data must be present in dsKosimProcess.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.IDRegenschreiber = csv.ReadInt32();
            // Regenschreiber and Abflussbildung names are resolved the same way, each from the ID
            // read on the previous line.
            row.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDRegenschreiber);
            row.IDAbflussbildung = csv.ReadInt32();
            row.Abflussbildung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDAbflussbildung);
            row.Typ = csv.ReadInt32();
            // Enum.GetName returns null when the number matches no member of the enum, so an
            // unknown Typ yields no readable text here.
            row.TypAsString = Enum.GetName(typeof(TypParametersatzAbfluss), row.Typ);
            row.TypBelegung = csv.ReadInt32();
            row.TypBelegungAsString = Enum.GetName(typeof(ParametertypKind), row.TypBelegung);
            // A single boolean column sits between the integer block and the float block; after it
            // every remaining field is read as a single-precision number.
            row.TypZuflussOberhalb = csv.ReadBoolean();
            row.NBruttoOberhalb = csv.ReadSingle();
            row.NBruttoFlaeche = csv.ReadSingle();
            row.NBrutto = csv.ReadSingle();
            row.NNettoDirektOberhalb = csv.ReadSingle();
            row.NNettoDirektFlaeche = csv.ReadSingle();
            row.NNettoDirekt = csv.ReadSingle();
            row.PsiDirektOberhalb = csv.ReadSingle();
            row.PsiDirektFlaeche = csv.ReadSingle();
            row.PsiDirekt = csv.ReadSingle();
            row.Verdunstung = csv.ReadSingle();
            row.PsiVerdunstung = csv.ReadSingle();
            row.NNettoInfiltrationOberhalb = csv.ReadSingle();
            row.NNettoInfiltrationFlaeche = csv.ReadSingle();
            row.NNettoInfiltration = csv.ReadSingle();
            row.PsiInfiltrationOberhalb = csv.ReadSingle();
            row.PsiInfiltrationFlaeche = csv.ReadSingle();
            row.PsiInfiltration = csv.ReadSingle();
            row.NNettoInterflowOberhalb = csv.ReadSingle();
            row.NNettoInterflowFlaeche = csv.ReadSingle();
            row.NNettoInterflow = csv.ReadSingle();
            row.PsiInterflowOberhalb = csv.ReadSingle();
            row.PsiInterflowFlaeche = csv.ReadSingle();
            row.PsiInterflow = csv.ReadSingle();
            row.NNettoBasisOberhalb = csv.ReadSingle();
            row.NNettoBasisFlaeche = csv.ReadSingle();
            row.NNettoBasis = csv.ReadSingle();
            row.PsiBasisOberhalb = csv.ReadSingle();
            row.PsiBasisFlaeche = csv.ReadSingle();
            row.PsiBasis = csv.ReadSingle();
            // BilanzAbflussbildung is the last field of the record; the row is only added to the
            // table once every field has been read.
            row.BilanzAbflussbildung = csv.ReadSingle();

            // Datensatz der Objektdatenmenge anfügen
            dsKosimProcess.NiederschlagProzessJahr.AddNiederschlagProzessJahrRow(row);
        }

        /// <summary>
        /// CSV-Datensatz der Stoffgrößen in Objektdatenmenge einlesen.
        /// </summary>
        /// <param name="csv">CSV-Datensatz</param>
        /// <param name="dsKosimProcess">Objektdatenmenge</param>
        /// <param name="manager">ProcessManager</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // General
            int iSimtyp = csv.ReadInt32();
            // The four key values are read once and copied into every substance row produced by
            // the loop below.
            int iIDRL = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int iJahr = csv.ReadInt32();

            // Message
            int iSGAnz = csv.ReadInt32();

            // The count just read sets how many blocks of ten floats follow; the index runs from
            // 1, and a count of 0 or less creates no rows. Example: a count of 2 means the record
            // holds 4 key values, the count, then 20 floats.
            for (int i = 1; i <= iSGAnz; i++)
            {
                // Datensatz anlegen und initialisieren
                KosimProcess.NiederschlagProzessSGJahrRow row = dsKosimProcess.NiederschlagProzessSGJahr.NewNiederschlagProzessSGJahrRow();
                RowInitSG(ref row);

                // CSV-Datensatz
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iIDRL;
                row.ID = iID;
                row.Jahr = iJahr;
                // The substance row's identity is not in the CSV: the 1-based position i is
                // translated into a Stoffgröße ID for this simulation type, so the blocks must
                // appear in the order Stoffgroessen.GetID expects.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                // The name is looked up from the ID just resolved, so this line depends on the one
                // above.
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.CrOberhalb = csv.ReadSingle();
                row.SFrzuOberhalb = csv.ReadSingle();
                row.CrFlaeche = csv.ReadSingle();
                row.SFrabFlaeche = csv.ReadSingle();
                row.CrDirekt = csv.ReadSingle();
                row.SFrabDirekt = csv.ReadSingle();
                row.CrInterflow = csv.ReadSingle();
                row.SFrabInterflow = csv.ReadSingle();
                row.CrBasis = csv.ReadSingle();
                row.SFrabBasis = csv.ReadSingle();

                // Datensatz der Objektdatenmenge anfügen
                dsKosimProcess.NiederschlagProzessSGJahr.AddNiederschlagProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Objektdatenmenge in CSV-Datensatz schreiben.
        /// </summary>
        /// <param name="dsKosimProcess">Objektdatenmenge</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
		public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects every main row of the given simulation type; the number is inserted as a
            // quoted value in the DataTable filter expression.
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";
            // Only current rows are returned, so rows marked as deleted are not written.
            DataRow[] rows = dsKosimProcess.NiederschlagProzessJahr.Select(filter, sort, DataViewRowState.CurrentRows);
            // Stays true until the header has been written, so the header appears once before the
            // first data line and not at all when no rows match the filter.
            bool bHeaderWritten = true;

            foreach (KosimProcess.NiederschlagProzessJahrRow lrow in rows)
            {
                // Header schreiben
                if (bHeaderWritten)
                {
                    // The header repeats the substance column block once per Stoffgröße of this
                    // simulation type, so the header width depends on this count; a data line gets
                    // as many substance blocks as WriteSG finds matching rows.
                    int iSGAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iSGAnzahl);
                    bHeaderWritten = false;
                }

                // Typ
                pw.Write(ProcessManager.rmStr.GetString("NS_Jahr"));

                // General
                pw.Write(lrow.Simulationstyp);
                // The value order here must match the label order in WriteHeader column for
                // column, starting after the leading type marker.
                pw.Write(lrow.IDRechenlauf);
                pw.Write(lrow.ID);
                pw.Write(lrow.Jahr);
                pw.Write(lrow.Bezeichnung);
                pw.Write(lrow.IDRegenschreiber);
                pw.Write(lrow.Regenschreiber);
                pw.Write(lrow.IDAbflussbildung);
                pw.Write(lrow.Abflussbildung);
                pw.Write(lrow.Typ);
                pw.Write(lrow.TypAsString);
                pw.Write(lrow.TypBelegung);
                pw.Write(lrow.TypBelegungAsString);
                pw.Write(lrow.TypZuflussOberhalb);

                // Data
                pw.Write(lrow.NBruttoOberhalb);
                pw.Write(lrow.NBruttoFlaeche);
                pw.Write(lrow.NBrutto);
                pw.Write(lrow.NNettoDirektOberhalb);
                pw.Write(lrow.NNettoDirektFlaeche);
                pw.Write(lrow.NNettoDirekt);
                pw.Write(lrow.PsiDirektOberhalb);
                pw.Write(lrow.PsiDirektFlaeche);
                pw.Write(lrow.PsiDirekt);
                pw.Write(lrow.Verdunstung);
                pw.Write(lrow.PsiVerdunstung);
                pw.Write(lrow.NNettoInfiltrationOberhalb);
                pw.Write(lrow.NNettoInfiltrationFlaeche);
                pw.Write(lrow.NNettoInfiltration);
                pw.Write(lrow.PsiInfiltrationOberhalb);
                pw.Write(lrow.PsiInfiltrationFlaeche);
                pw.Write(lrow.PsiInfiltration);
                pw.Write(lrow.NNettoInterflowOberhalb);
                pw.Write(lrow.NNettoInterflowFlaeche);
                pw.Write(lrow.NNettoInterflow);
                pw.Write(lrow.PsiInterflowOberhalb);
                pw.Write(lrow.PsiInterflowFlaeche);
                pw.Write(lrow.PsiInterflow);
                pw.Write(lrow.NNettoBasisOberhalb);
                pw.Write(lrow.NNettoBasisFlaeche);
                pw.Write(lrow.NNettoBasis);
                pw.Write(lrow.PsiBasisOberhalb);
                pw.Write(lrow.PsiBasisFlaeche);
                pw.Write(lrow.PsiBasis);
                pw.Write(lrow.BilanzAbflussbildung);

                // sgRows schreiben
                WriteSG(ref dsKosimProcess, simtype, ref pw, lrow.ID, lrow.IDRechenlauf, lrow.Jahr);

                // Ends the line only after the substance blocks, so a main row and all its
                // substance values form a single output line.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Header für Daten in ProcessWriter schreiben.
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        /// <param name="sgAnzahl">Anzahl simulierter Stoffgrößen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // General
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Typ"));
            // Labels are taken from the resource set, and their order mirrors the field order of
            // Write.
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_IDRegenschreiber"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Regenschreiber"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_IDAbflussbildung"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Abflussbildung"));
            // The key "NSJahr_Typ" is used a second time here: the first use labels the leading
            // record-type column, this one labels the Typ field.
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_TypAsString"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_TypBelegung"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_TypBelegungAsString"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_TypZuflussOberhalb"));

            // Data
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NBruttoOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NBruttoFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NBrutto"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiDirektOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiDirektFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Verdunstung"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiVerdunstung"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoInfiltrationOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoInfiltrationFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoInfiltration"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiInfiltrationOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiInfiltrationFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiInfiltration"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiInterflowOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiInterflowFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_NNettoBasis"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiBasisOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiBasisFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_PsiBasis"));
            // Last label of the main block; the substance labels follow on the same line.
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_BilanzAbflussbildung"));

            // Header der sgRows
            for (int i = 0; i < sgAnzahl; i++)
            {
                // One block of fourteen substance labels per simulated Stoffgröße, matching the
                // fourteen values WriteSG emits per substance row.
                WriteHeaderSG(ref pw);
            }

            // Closes the header line once all main and substance labels are written.
            pw.NextLine();
        }

        /// <summary>
        /// Stoffgrößen der Objektdatenmenge in CSV-Datensatz schreiben.
        /// </summary>
        /// <param name="dsKosimProcess">Objektdatenmenge</param>
        /// <param name="pw">ProcessWriter</param>
        /// <param name="id">ID von RegenschreiberPara</param>
        /// <param name="rl">Rechenlauf</param>
        /// <param name="jahr">Jahr</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // General message
            string filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            // All four keys of the parent row are combined so that only that row's substance rows,
            // in that year and calculation run, are selected.
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";
            // Only current rows are included, so deleted substance rows are skipped.
            DataRow[] rows = dsKosimProcess.NiederschlagProzessSGJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            // Writes fourteen values per substance row without starting a new line; the caller
            // ends the line after all substance blocks.
            foreach (KosimProcess.NiederschlagProzessSGJahrRow row in rows)
            {
                // General
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.IDStoffgroesse);
                // Key and name columns precede the ten numeric values, in the same order as the
                // labels in WriteHeaderSG.
                pw.Write(row.Stoffgroesse);

                // Data
                pw.Write(row.CrOberhalb);
                pw.Write(row.SFrzuOberhalb);
                pw.Write(row.CrFlaeche);
                pw.Write(row.SFrabFlaeche);
                pw.Write(row.CrDirekt);
                pw.Write(row.SFrabDirekt);
                pw.Write(row.CrInterflow);
                pw.Write(row.SFrabInterflow);
                pw.Write(row.CrBasis);
                pw.Write(row.SFrabBasis);
            }
        }

        /// <summary>
        /// Header für Stoffgrößen-Daten in ProcessWriter schreiben.
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // SG-Header
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_CrOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_SFrzuOberhalb"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_CrFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_SFrabFlaeche"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_CrDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_SFrabDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_CrInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_SFrabInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_CrBasis"));
            pw.Write(ProcessManager.rmStr.GetString("NSJahr_SFrabBasis"));
        }

        #endregion

        #region "Hilfsmethoden CSV-Export"

        /// <summary>
        /// Objektdatenmenge in CSV-Datensatz schreiben.
        /// </summary>
        /// <param name="csv">CSV-Datensatz</param>
        /// <param name="dsKosimProcess">Objektdatenmenge</param>
        /// <param name="manager">ProcessManager</param>
        /// <param name="withHeader">Mit Header schreiben</param>
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Header für Daten in CSV-Datensatz schreiben.
        /// </summary>
        /// <param name="csv">CSV-Datensatz</param>
        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        /// <summary>
        /// Stoffgrößen der Objektdatenmenge in CSV-Datensatz schreiben.
        /// </summary>
        /// <param name="csv">CSV-Datensatz</param>
        /// <param name="dsKosimProcess">Objektdatenmenge</param>
        /// <param name="manager">ProcessManager</param>
        /// <param name="withHeader">Mit Header schreiben</param>
        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Header für Stoffgrößen-Daten in CSV-Datensatz schreiben.
        /// </summary>
        /// <param name="csv">CSV-Datensatz</param>
        private static void WriteHeaderSG(ref CSVWriter csv)
        {
       }
        #endregion

        #region BIN-Import

        /// <summary>
        /// Einlesen aus einer binären Datei
        /// </summary>
		public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Datensatz anlegen und initialisieren
            KosimProcess.NiederschlagProzessJahrRow row = dsKosimProcess.NiederschlagProzessJahr.NewNiederschlagProzessJahrRow();
            // The stream is read strictly in sequence, so this method expects the position to be
            // at the ID field; in the layout produced by WriteBin a block type and a counter come
            // before the ID, so the caller must already have consumed those.
            RowInit(ref row);
            // Daten aus der Binärdatei
            row.Simulationstyp = (int)simtype;
            // Simulationstyp and calculation run come from the parameters, not from the stream.
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            // Names are not stored in the binary data; they are rebuilt from the dataset using the
            // IDs, so the binary form carries only numbers.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.IDRegenschreiber = bin.ReadInt32();
            row.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDRegenschreiber);
            row.IDAbflussbildung = bin.ReadInt32();
            row.Abflussbildung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDAbflussbildung);
            row.Typ = bin.ReadInt32();
            // As in Read, an unknown number leaves Enum.GetName with a null result.
            row.TypAsString = Enum.GetName(typeof(TypParametersatzAbfluss), row.Typ);
            row.TypBelegung = bin.ReadInt32();
            row.TypBelegungAsString = Enum.GetName(typeof(ParametertypKind), row.TypBelegung);
            // BinaryReader.ReadBoolean consumes one byte, so the writer must emit the flag in the
            // same width for the following floats to line up.
            row.TypZuflussOberhalb = bin.ReadBoolean();
            row.NBruttoOberhalb = bin.ReadSingle();
            row.NBruttoFlaeche = bin.ReadSingle();
            row.NBrutto = bin.ReadSingle();
            row.NNettoDirektOberhalb = bin.ReadSingle();
            row.NNettoDirektFlaeche = bin.ReadSingle();
            row.NNettoDirekt = bin.ReadSingle();
            row.PsiDirektOberhalb = bin.ReadSingle();
            row.PsiDirektFlaeche = bin.ReadSingle();
            row.PsiDirekt = bin.ReadSingle();
			// Verdunstung
			row.Verdunstung = Math.Abs(bin.ReadSingle());
            // Both evaporation values are stored as magnitudes: a value of -12.5 in the stream
            // becomes 12.5, and WriteBin later writes the positive value, so the original sign is
            // not restored.
            row.PsiVerdunstung = Math.Abs(bin.ReadSingle());
            row.NNettoInfiltrationOberhalb = bin.ReadSingle();
            row.NNettoInfiltrationFlaeche = bin.ReadSingle();
            row.NNettoInfiltration = bin.ReadSingle();
            row.PsiInfiltrationOberhalb = bin.ReadSingle();
            row.PsiInfiltrationFlaeche = bin.ReadSingle();
            row.PsiInfiltration = bin.ReadSingle();
            row.NNettoInterflowOberhalb = bin.ReadSingle();
            row.NNettoInterflowFlaeche = bin.ReadSingle();
            row.NNettoInterflow = bin.ReadSingle();
            row.PsiInterflowOberhalb = bin.ReadSingle();
            row.PsiInterflowFlaeche = bin.ReadSingle();
            row.PsiInterflow = bin.ReadSingle();
            row.NNettoBasisOberhalb = bin.ReadSingle();
            row.NNettoBasisFlaeche = bin.ReadSingle();
            row.NNettoBasis = bin.ReadSingle();
            row.PsiBasisOberhalb = bin.ReadSingle();
            row.PsiBasisFlaeche = bin.ReadSingle();
            row.PsiBasis = bin.ReadSingle();
            // The substance blocks follow immediately after this field; the stream holds no count
            // for them, so their number comes from the anzahlSG parameter.
            row.BilanzAbflussbildung = bin.ReadSingle();

            // Datensatz der Objektdatenmenge anfügen
            dsKosimProcess.NiederschlagProzessJahr.AddNiederschlagProzessJahrRow(row);

            // SG-Datensätze einlesen
			ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, row.IDRechenlauf, row.ID, row.Jahr, row.Simulationstyp);
        }

        #endregion
        #region BIN-Import

        /// <summary>
        /// Stoffgrößen aus einer binären Datei einlesen
        /// </summary>
		public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int idRL, int id, int jahr, int iSimtyp)
        {
            // Each pass reads ten floats, 40 bytes, from the stream. Example: anzahlSG = 3
            // consumes 120 bytes; a wrong count leaves the stream misaligned for every later
            // record.
            for (int i = 1; i <= anzahlSG; i++)
            {
                // Datensatz anlegen und initialisieren
                KosimProcess.NiederschlagProzessSGJahrRow row = dsKosimProcess.NiederschlagProzessSGJahr.NewNiederschlagProzessSGJahrRow();
                RowInitSG(ref row);

                // Daten aus der Binärdatei
				row.Simulationstyp = iSimtyp;
				// The keys are copied from the parent row so that WriteSG and WriteBinSG can find
				// these rows again with their four-key filter.
				row.IDRechenlauf = idRL;
                row.ID = id;
                row.Jahr = jahr;
                // As in ReadSG, the identity of the substance comes only from the 1-based position
                // i.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.CrOberhalb = bin.ReadSingle();
                row.SFrzuOberhalb = bin.ReadSingle();
                row.CrFlaeche = bin.ReadSingle();
                row.SFrabFlaeche = bin.ReadSingle();
                row.CrDirekt = bin.ReadSingle();
                row.SFrabDirekt = bin.ReadSingle();
                row.CrInterflow = bin.ReadSingle();
                row.SFrabInterflow = bin.ReadSingle();
                row.CrBasis = bin.ReadSingle();
                row.SFrabBasis = bin.ReadSingle();

                // Datensatz der Objektdatenmenge anfügen
                dsKosimProcess.NiederschlagProzessSGJahr.AddNiederschlagProzessSGJahrRow(row);
            }
        }

        #endregion

        #region BIN-Export

        /// <summary>
        /// Schreiben in die Binärdatei
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
        	// Value written into the counter slot after the block type; nothing here changes it,
        	// so every record gets 0 in that place.
        	int iAnzahl = 0;

			// Datensätze iterieren
			string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
			// Restricts output to one simulation type, calculation run and year; sorting by ID
			// fixes the order of the records in the file.
			filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
			filter += " AND (Jahr = '" + jahr.ToString() + "')";
			string sort = "ID";
        	// The DataView applies filter and sort over current rows only, so deleted rows are not
        	// exported.
        	DataView dv = new DataView(dsKosimProcess.NiederschlagProzessJahr, filter, sort, DataViewRowState.CurrentRows);
			foreach (DataRowView row in dv)
			{
				// Records the stream offset where this record begins; the static value is
				// overwritten for each record, so after the loop it refers to the last one.
				BINManager.StartDatensatz = (int)bin.BaseStream.Position;

				// SimulationsblockTyp
				bin.Write(1004);

				// General
				bin.Write(iAnzahl);
				// Values are unboxed from the row, so the column types must be exactly int, float
				// and bool; a different stored type or DBNull throws InvalidCastException. The
				// name columns are left out, and ReadBin rebuilds them from the IDs.
				bin.Write((int)row["ID"]);
				bin.Write((int)row["Jahr"]);
				bin.Write((int)row["IDRegenschreiber"]);
				bin.Write((int)row["IDAbflussbildung"]);
				bin.Write((int)row["Typ"]);
				bin.Write((int)row["TypBelegung"]);
				// The order from here on must match ReadBin field for field, since the reader
				// relies on position alone.
				bin.Write((bool)row["TypZuflussOberhalb"]);

				// Data
				bin.Write((float)row["NBruttoOberhalb"]);
				bin.Write((float)row["NBruttoFlaeche"]);
				bin.Write((float)row["NBrutto"]);
				bin.Write((float)row["NNettoDirektOberhalb"]);
				bin.Write((float)row["NNettoDirektFlaeche"]);
				bin.Write((float)row["NNettoDirekt"]);
				bin.Write((float)row["PsiDirektOberhalb"]);
				bin.Write((float)row["PsiDirektFlaeche"]);
				bin.Write((float)row["PsiDirekt"]);
				bin.Write((float)row["Verdunstung"]);
				bin.Write((float)row["PsiVerdunstung"]);
				bin.Write((float)row["NNettoInfiltrationOberhalb"]);
				bin.Write((float)row["NNettoInfiltrationFlaeche"]);
				bin.Write((float)row["NNettoInfiltration"]);
				bin.Write((float)row["PsiInfiltrationOberhalb"]);
				bin.Write((float)row["PsiInfiltrationFlaeche"]);
				bin.Write((float)row["PsiInfiltration"]);
				bin.Write((float)row["NNettoInterflowOberhalb"]);
				bin.Write((float)row["NNettoInterflowFlaeche"]);
				bin.Write((float)row["NNettoInterflow"]);
				bin.Write((float)row["PsiInterflowOberhalb"]);
				bin.Write((float)row["PsiInterflowFlaeche"]);
				bin.Write((float)row["PsiInterflow"]);
				bin.Write((float)row["NNettoBasisOberhalb"]);
				bin.Write((float)row["NNettoBasisFlaeche"]);
				bin.Write((float)row["NNettoBasis"]);
				bin.Write((float)row["PsiBasisOberhalb"]);
				bin.Write((float)row["PsiBasisFlaeche"]);
				bin.Write((float)row["PsiBasis"]);
				// Last main field; the substance blocks are appended directly after it with no
				// count in between.
				bin.Write((float)row["BilanzAbflussbildung"]);

				// sgRows schreiben
				WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);

				// Taken after the substance blocks have been written, so the recorded start and
				// end positions span the whole record including its substance data.
				BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
			}
        }

        /// <summary>
        /// Schreiben in die Binärdatei
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            // General message
			string filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
			// The same four-key filter as WriteSG, so only the substance rows of the current main
			// row are written.
			filter += " AND (ID = '" + id.ToString() + "')";
			filter += " AND (Jahr = '" + jahr.ToString() + "')";
			filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
			string sort = "ID";
			DataView dv = new DataView(dsKosimProcess.NiederschlagProzessSGJahr, filter, sort, DataViewRowState.CurrentRows);

            // Only the ten numeric values are written, with no ID or name; a reader assigns the
            // Stoffgröße from the position, so the number and order of rows here must match what
            // ReadBinSG's anzahlSG and Stoffgroessen.GetID expect.
            foreach (DataRowView row in dv)
            {
                // Data
                bin.Write((float)row["CrOberhalb"]);
                bin.Write((float)row["SFrzuOberhalb"]);
                bin.Write((float)row["CrFlaeche"]);
                bin.Write((float)row["SFrabFlaeche"]);
                bin.Write((float)row["CrDirekt"]);
                bin.Write((float)row["SFrabDirekt"]);
                bin.Write((float)row["CrInterflow"]);
                bin.Write((float)row["SFrabInterflow"]);
                bin.Write((float)row["CrBasis"]);
                bin.Write((float)row["SFrabBasis"]);
            }
        }

        #endregion
    }
}
