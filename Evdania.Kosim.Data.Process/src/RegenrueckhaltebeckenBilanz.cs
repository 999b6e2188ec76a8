/*
 * Builds and writes the balance for retention basins per calculation run. Calculate sums one run's
 * inventory rows into a balance row. CalculateProzess then completes that row twice, once from the
 * LFZ process table and once from the MJW process table, and adds each finished row to
 * RegenrueckhaltebeckenBilanz. For each of these rows, CalculateSG adds one substance row per
 * substance ID to RegenrueckhaltebeckenBilanzSG and derives concentrations from the parent row's
 * volumes. Write reads these tables back and emits them through a ProcessWriter: a header from
 * WriteHeader and WriteHeaderSG, then one line per balance row with its substance blocks appended
 * by WriteSG.
 */
using System.Data;
using System.Diagnostics;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Holds only static helpers with no instance state; all data lives in the KosimProcess dataset
    /// passed in by reference.
    /// </summary>
    public class RegenrueckhaltebeckenBilanz : KosimObjekt
    {
        /// <summary>
        /// Initialisiert den übergebenen Datensatz.
        /// Es wird die Vorbelegung der Daten abgebildet.
        /// </summary>
        /// <param name="row">Der zu initialisierende Datensatz.</param>
        private static void RowInit(ref KosimProcess.RegenrueckhaltebeckenBilanzRow row)
        {
            // Each new row takes its key from ProcessManager.GetFreeID. The numeric fields start
            // at zero because Calculate and CalculateProzess add into them with +=, so any other
            // start value would end up in the sums.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.Abefkum = (float)0;
            row.Abef = (float)0;
            row.Ateilbefkum = (float)0;
            row.Ateilbef = (float)0;
            row.Aunbefkum = (float)0;
            row.Aunbef = (float)0;
            row.Aunbefkum = (float)0;
            row.Aunbef = (float)0;
            row.Anatkum = (float)0;
            row.Anat = (float)0;
            row.Ageskum = (float)0;
            row.Ages = (float)0;
            row.Sohllaenge = (float)0;
            row.Sohlbreite = (float)0;
            row.Laenge = (float)0;
            row.Breite = (float)0;
            row.Tiefe = (float)0;
            row.Neigung = (float)0;
            row.Sohlflaeche = (float)0;
            row.Oberflaeche = (float)0;
            row.VBecken = (float)0;
            row.Vdauer = (float)0;
            row.Vnutz = (float)0;
            row.Vstat = (float)0;
            row.Vvorh = (float)0;
            row.Nerf = (float)0;
            row.Qdr1 = (float)0;
            row.Qdr2 = (float)0;
            row.Kfs = (float)0;
            row.Kfb = (float)0;
            row.Qs = (float)0;
            row.Quemax = (float)0;
            row.Qrbef = (float)0;
            row.Qrges = (float)0;
            row.Vbeginn = (float)0;
            row.Vende = (float)0;
            row.Nein = (float)0;
            row.Neind = (float)0;
            row.Tein = (float)0;
            row.Nue = (float)0;
            row.Nued = (float)0;
            row.Tue = (float)0;
            row.VQzu = (float)0;
            row.QzuMax = (float)0;
            row.VQRdirekt = (float)0;
            row.VQue = (float)0;
            row.QueMaxProzess = (float)0;
            row.VQsicker = (float)0;
            row.VQdr1 = (float)0;
            row.VQdr2 = (float)0;
            row.VVerd = (float)0;
            row.VFehler = (float)0;
            row.VFehlerProzent = (float)0;
            row.Nvorh = (float)0;
            row.Verf = (float)0;
        }

        /// <summary>
        /// Initialisiert den übergebenen Datensatz.
        /// Es wird die Vorbelegung der Daten abgebildet.
        /// </summary>
        /// <param name="row">Der zu initialisierende Datensatz.</param>
        private static void RowInitSG(ref KosimProcess.RegenrueckhaltebeckenBilanzSGRow row)
        {
            // The zero start values matter here: CalculateSG adds the SF fields with +=, and it
            // leaves a C field at this zero when the matching volume of the parent balance row is
            // zero.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = (float)0;
            row.Czu = (float)0;
            row.SFdirekt = (float)0;
            row.Cdirekt = (float)0;
            row.SFue = (float)0;
            row.Cue = (float)0;
            row.SFsicker = (float)0;
            row.Csicker = (float)0;
            row.SFQdr1 = (float)0;
            row.Cdr1 = (float)0;
            row.SFQdr2 = (float)0;
            row.Cdr2 = (float)0;
            row.FFehler = (float)0;
            row.FFehlerProzent = (float)0;
        }

        /// <summary>
        /// Schreibt die Ergebnistabelle des Datasets dsKosimProcess.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects the balance rows of the requested simulation type, sorted by IDRechenlauf,
            // skipping deleted rows. The enum goes into the filter expression as its integer
            // value.
            DataRow[] rows = dsKosimProcess.RegenrueckhaltebeckenBilanz.Select
                (string.Format("(Simulationstyp = '{0}')", (int)simtype),
                "IDRechenlauf",
                DataViewRowState.CurrentRows);

            // The header is written lazily inside the loop, so an empty selection produces no
            // output at all, not even a header line.
            bool schreibeKopf = true;
            foreach (KosimProcess.RegenrueckhaltebeckenBilanzRow row in rows)
            {
                if (schreibeKopf)
                {
                    // The header repeats the substance column block once per substance counted for
                    // this simulation type, so it is sized before the first data line.
                    int countSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, countSG);
                    schreibeKopf = false;
                }
                // Each data line starts with a fixed type label from the resources, under the
                // first header column.
                pw.Write(ProcessManager.rmStr.GetString("RRB_Bilanz"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.Prozesstyp);
                // The order of these writes has to match WriteHeader one to one; reordering either
                // side puts values under the wrong headings.
                pw.Write(row.Abefkum);
                pw.Write(row.Abef);
                pw.Write(row.Ateilbefkum);
                pw.Write(row.Ateilbef);
                pw.Write(row.Aunbefkum);
                pw.Write(row.Aunbef);
                pw.Write(row.Aunbefkum);
                pw.Write(row.Aunbef);
                pw.Write(row.Anatkum);
                pw.Write(row.Anat);
                pw.Write(row.Ageskum);
                pw.Write(row.Ages);
                pw.Write(row.Sohllaenge);
                pw.Write(row.Sohlbreite);
                pw.Write(row.Laenge);
                pw.Write(row.Breite);
                pw.Write(row.Tiefe);
                pw.Write(row.Neigung);
                pw.Write(row.Sohlflaeche);
                pw.Write(row.Oberflaeche);
                pw.Write(row.VBecken);
                pw.Write(row.Vdauer);
                pw.Write(row.Vnutz);
                pw.Write(row.Vstat);
                pw.Write(row.Vvorh);
                pw.Write(row.Nerf);
                pw.Write(row.Qdr1);
                pw.Write(row.Qdr2);
                pw.Write(row.Kfs);
                pw.Write(row.Kfb);
                pw.Write(row.Qs);
                pw.Write(row.Quemax);
                pw.Write(row.Qrbef);
                pw.Write(row.Qrges);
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
                pw.Write(row.VQRdirekt);
                pw.Write(row.VQue);
                pw.Write(row.QueMaxProzess);
                pw.Write(row.VQsicker);
                pw.Write(row.VQdr1);
                pw.Write(row.VQdr2);
                pw.Write(row.VVerd);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);
                pw.Write(row.Nvorh);
                pw.Write(row.Verf);

                // stoffgrössenabhängig
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);

                // The record ends only after WriteSG has appended the substance blocks for the
                // same run and process type, so the fixed columns and the substance columns share
                // one line.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Writes one header line: the fixed balance headings, then sgAnzahl copies of the
        /// substance headings, then a line break. Data lines line up with it when WriteSG finds
        /// exactly sgAnzahl substance rows for a balance row.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Headings are read from the string resources through ProcessManager.rmStr, so their
            // text depends on the loaded resource set.
            pw.Write(ProcessManager.rmStr.GetString("RRBBilanz_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RRBBilanz_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Prozesstyp"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Abefkum"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Abef"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Ateilbefkum"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Ateilbef"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Aunbefkum"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Aunbef"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Aunbefkum"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Aunbef"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Anatkum"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Anat"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Ageskum"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Ages"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Sohllaenge"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Sohlbreite"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Laenge"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Breite"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Tiefe"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Neigung"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Sohlflaeche"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Oberflaeche"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VBecken"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Vdauer"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Vnutz"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Vstat"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Vvorh"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Nerf"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Qdr1"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Qdr2"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Kfs"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Kfb"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Qs"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Quemax"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Qrbef"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Qrges"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Vende"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Nein"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Neind"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Tein"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Nue"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Nued"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Tue"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VQRdirekt"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VQue"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_QueMax_Process"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VQdr1"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VQdr2"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Verf"));
            // With sgAnzahl zero or negative the loop is skipped, and only the fixed headings are
            // written.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }

            pw.NextLine();
        }

        /// <summary>
        /// Schreibt die Stoffgrößenabhängigen Felder einer Zeile.
        /// </summary>
        /// <param name="dsKosimProcess">KosimProcess-Daten</param>
        /// <param name="pw">Writer für Prozess-Daten</param>
        /// <param name="rl">IDRechenlauf</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // Restricts the substance rows to the parent row's run, process type and simulation
            // type, so the LFZ and MJW blocks of the same run stay apart.
            string where = string.Format("(IDRechenlauf = '{0}')", rl);
            where += string.Format(" AND (Prozesstyp = '{0}')", prozesstyp);
            where += string.Format(" AND (Simulationstyp = '{0}')", (int)simtype);
            // Sorting by IDStoffgroesse puts the blocks in substance order, as CalculateSG creates
            // them from 1 upwards. If no row matches, nothing is appended to the line.
            DataRow[] sgRows = dsKosimProcess.RegenrueckhaltebeckenBilanzSG.Select(where, "IDStoffgroesse", DataViewRowState.CurrentRows);

            foreach (KosimProcess.RegenrueckhaltebeckenBilanzSGRow sgRow in sgRows)
            {
                // Sixteen values per substance, in the same order as the sixteen headings of
                // WriteHeaderSG.
                pw.Write(sgRow.IDStoffgroesse);
                pw.Write(sgRow.Stoffgroesse);
                pw.Write(sgRow.SFzu);
                pw.Write(sgRow.Czu);
                pw.Write(sgRow.SFdirekt);
                pw.Write(sgRow.Cdirekt);
                pw.Write(sgRow.SFue);
                pw.Write(sgRow.Cue);
                pw.Write(sgRow.SFsicker);
                pw.Write(sgRow.Csicker);
                pw.Write(sgRow.SFQdr1);
                pw.Write(sgRow.Cdr1);
                pw.Write(sgRow.SFQdr2);
                pw.Write(sgRow.Cdr2);
                pw.Write(sgRow.FFehler);
                pw.Write(sgRow.FFehlerProzent);
            }
        }

        /// <summary>
        /// Writes the sixteen headings of one substance block; WriteHeader calls it once per
        /// substance.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RRBBilanz_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Czu"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_SFue"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Cue"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_SFQdr1"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Cdr1"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_SFQdr2"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_Cdr2"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString ("RRBBilanz_FFehlerProzent"));
        }

        /// <summary>
        /// Berechnung der Bilanz für einen RL.
        /// </summary>
        public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            // This filter on simulation type and run selects the run's inventory rows here, and
            // CalculateProzess reuses it on the process tables.
            string where = string.Format("(Simulationstyp = '{0}')", (int)simtype);
            where += string.Format(" AND (IDRechenlauf = '{0}')", idRL);
            
            // A DataView over current rows only, so rows marked as deleted do not enter the sums.
            DataView rows = new DataView(dsKosimProcess.RegenrueckhaltebeckenBestand, where, null, DataViewRowState.CurrentRows);

            // If the run has no inventory rows, no balance row and no substance rows are created
            // for it.
            if (rows.Count > 0)
            {
                // The row is created but not yet attached; CalculateProzess adds it to the table
                // once its process values are filled in.
                KosimProcess.RegenrueckhaltebeckenBilanzRow rowBBestand = dsKosimProcess.RegenrueckhaltebeckenBilanz.NewRegenrueckhaltebeckenBilanzRow();
                RowInit(ref rowBBestand);

                // Replaces the zeros set by RowInit, so the row carries the key that Write and
                // WriteSG filter on.
                rowBBestand.Simulationstyp = (int)simtype;            
                rowBBestand.IDRechenlauf = idRL;

                // Each inventory value is summed over all basins of the run; for example, two
                // basins with VBecken 1200 and 800 give 2000. The cast unboxes the column value as
                // float, so a column of another type or a DBNull value throws an
                // InvalidCastException.
                foreach (DataRowView row in rows)
                {
                    rowBBestand.Abefkum += (float)row["Abefkum"];
                    rowBBestand.Abef += (float)row["Abef"];
                    rowBBestand.Ateilbefkum += (float)row["Ateilbefkum"];
                    rowBBestand.Ateilbef += (float)row["Ateilbef"];
                    rowBBestand.Aunbefkum += (float)row["Aunbefkum"];
                    rowBBestand.Aunbef += (float)row["Aunbef"];
                    rowBBestand.Anatkum += (float)row["Anatkum"];
                    rowBBestand.Anat += (float)row["Anat"];
                    rowBBestand.Ageskum += (float)row["Ageskum"];
                    rowBBestand.Ages += (float)row["Ages"];
                    rowBBestand.Sohllaenge += (float)row["Sohllaenge"];
                    rowBBestand.Sohlbreite += (float)row["Sohlbreite"];
                    rowBBestand.Laenge += (float)row["Laenge"];
                    rowBBestand.Breite += (float)row["Breite"];
                    rowBBestand.Tiefe += (float)row["Tiefe"];
                    rowBBestand.Neigung += (float)row["Neigung"];
                    rowBBestand.Sohlflaeche += (float)row["Sohlflaeche"];
                    rowBBestand.Oberflaeche += (float)row["Oberflaeche"];
                    rowBBestand.VBecken += (float)row["VBecken"];
                    rowBBestand.Vdauer += (float)row["Vdauer"];
                    rowBBestand.Vnutz += (float)row["Vnutz"];
                    rowBBestand.Vstat += (float)row["Vstat"];
                    rowBBestand.Vvorh += (float)row["Vvorh"];
                    rowBBestand.Nerf += (float)row["Nerf"];
                    rowBBestand.Qdr1 += (float)row["Qdr1"];
                    rowBBestand.Qdr2 += (float)row["Qdr2"];
                    rowBBestand.Kfs += (float)row["Kfs"];
                    rowBBestand.Kfb += (float)row["Kfb"];
                    rowBBestand.Qs += (float)row["Qs"];
                    rowBBestand.Quemax += (float)row["Quemax"];
                    rowBBestand.Qrbef += (float)row["Qrbef"];
                    rowBBestand.Qrges += (float)row["Qrges"];
                }

                // Prozesswerte Flächen-Zeitreihen-Verfahren
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowBBestand, where, Processtyp.LFZ);

                // Prozesswerte Mittlere-Jahres-Wasserbilanz
                KosimProcess.RegenrueckhaltebeckenBilanzRow rowBMittelwert = dsKosimProcess.RegenrueckhaltebeckenBilanz.NewRegenrueckhaltebeckenBilanzRow();
                // The second balance row of the run, for the MJW process type.
                RowInit(ref rowBMittelwert);
                // Copies every column of the already completed LFZ row, so the MJW row starts with
                // the same summed inventory values. The LFZ process sums it also receives are
                // reset to zero in CalculateProzess before the MJW sums are added.
                rowBMittelwert.ItemArray = rowBBestand.ItemArray;
                // Set again after the copy so that these keys come from the arguments, not from
                // the copied array.
                rowBMittelwert.Simulationstyp = (int)simtype;
                rowBMittelwert.IDRechenlauf = idRL;
                // Adds the MJW balance row and its substance rows; within the run they differ from
                // the LFZ ones only by Prozesstyp.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowBMittelwert, where, Processtyp.MJW);
            }
        }

        /// <summary>
        /// Berechnung Prozessabhängige Werte der Bilanz für einen Prozess.
        /// </summary>
        private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.RegenrueckhaltebeckenBilanzRow rowB, string where, Processtyp pTyp)
        {
            // Stoffgrössenneutrale Werte der Bilanz
            DataView rows = null;
            // Prozesstyp der Bilanz aktualisieren
            switch (pTyp)
            {
                // The process type chooses the source table; the same simulation-type and run
                // filter from Calculate applies to either table.
                case Processtyp.LFZ:
                    rows = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, where, null, DataViewRowState.CurrentRows);
                    break;
                case Processtyp.MJW:
                    rows = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessMJW, where, null, DataViewRowState.CurrentRows);
                    break;
            }
            // Prozesstyp separates the two balance rows of one run, and CalculateSG copies it into
            // every substance row.
            rowB.Prozesstyp = (int)pTyp;
            // The reset is needed for the MJW row, which arrives as a copy of the LFZ row with the
            // LFZ sums already in place; without it the MJW values would include the LFZ totals.
            rowB.Vbeginn = (float)0.0;
            rowB.Vende = (float)0.0;
            rowB.Nein = (float)0.0;
            rowB.Neind = (float)0.0;
            rowB.Tein = (float)0.0;
            rowB.Nue = (float)0.0;
            rowB.Nued = (float)0.0;
            rowB.Tue = (float)0.0;
            rowB.VQzu = (float)0.0;
            rowB.QzuMax = (float)0.0;
            rowB.VQRdirekt = (float)0.0;
            rowB.VQue = (float)0.0;
            rowB.QueMaxProzess = (float)0.0;
            rowB.VQsicker = (float)0.0;
            rowB.VQdr1 = (float)0.0;
            rowB.VQdr2 = (float)0.0;
            rowB.VVerd = (float)0.0;
            rowB.VFehler = (float)0.0;
            rowB.VFehlerProzent = (float)0.0;
            rowB.Nvorh = (float)0.0;
            rowB.Verf = (float)0.0;

            // Every process column is added up across the matching rows of the chosen table.
            // QueMaxProzess is fed from the column named QueMax.
            foreach (DataRowView row in rows)
            {
                rowB.Vbeginn += (float)row["Vbeginn"];
                rowB.Vende += (float)row["Vende"];
                rowB.Nein += (float)row["Nein"];
                rowB.Neind += (float)row["Neind"];
                rowB.Tein += (float)row["Tein"];
                rowB.Nue += (float)row["Nue"];
                rowB.Nued += (float)row["Nued"];
                rowB.Tue += (float)row["Tue"];
                rowB.VQzu += (float)row["VQzu"];
                rowB.QzuMax += (float)row["QzuMax"];
                rowB.VQRdirekt += (float)row["VQRdirekt"];
                rowB.VQue += (float)row["VQue"];
                rowB.QueMaxProzess += (float)row["QueMax"];
                rowB.VQsicker += (float)row["VQsicker"];
                rowB.VQdr1 += (float)row["VQdr1"];
                rowB.VQdr2 += (float)row["VQdr2"];
                rowB.VVerd += (float)row["VVerd"];
                rowB.VFehler += (float)row["VFehler"];
                rowB.VFehlerProzent += (float)row["VFehlerProzent"];
                rowB.Nvorh += (float)row["Nvorh"];
                rowB.Verf += (float)row["Verf"];
            }

            // The row is attached only now, when its sums are final, and before CalculateSG, which
            // reads its volumes to derive concentrations.
            dsKosimProcess.RegenrueckhaltebeckenBilanz.AddRegenrueckhaltebeckenBilanzRow(rowB);

            // Stoffgrössenabhängige Werte der Bilanz
            CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);
        }

        /// <summary>
        /// Berechnung Stoffgrössenabhängige Werte der Bilanz.
        /// </summary>
        private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.RegenrueckhaltebeckenBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp)
        {
            // Stoffgrössenabhängige Werte der Bilanz
            // kleinste IDStoffgrösse ist 1 und größter Wert ist count
            
            for (int iIDStoffgroesse = 1; iIDStoffgroesse <= countSG; iIDStoffgroesse++)
            {
                // One substance row is created per ID from 1 to countSG; with countSG zero or
                // less, none is created.
                KosimProcess.RegenrueckhaltebeckenBilanzSGRow rowBSG = dsKosimProcess.RegenrueckhaltebeckenBilanzSG.NewRegenrueckhaltebeckenBilanzSGRow();
                RowInitSG(ref rowBSG);

                rowBSG.Simulationstyp = iSimtyp;
                // Takes the process type from the parent balance row, so WriteSG finds these rows
                // under the same run and process type.
                rowBSG.Prozesstyp = rowB.Prozesstyp;
                rowBSG.IDRechenlauf = idRL;
                rowBSG.IDStoffgroesse = iIDStoffgroesse;
                // The substance name is looked up by ID and simulation type and stored in the row,
                // so Write needs no lookup.
                rowBSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowBSG.IDStoffgroesse, (Simulationstyp)rowBSG.Simulationstyp);

                // Process type is not part of this filter; the table chosen below decides it.
                string where = string.Format("(Simulationstyp = '{0}')", iSimtyp);
                where += string.Format(" AND (IDRechenlauf = '{0}')", idRL);
                where += string.Format(" AND (IDStoffgroesse = '{0}')", iIDStoffgroesse);

                DataView rows = null;
                // Prozesstyp der Bilanz aktualisieren
                switch (pTyp)
                {
                    // LFZ and MJW keep their substance process values in separate tables, matching
                    // the choice made in CalculateProzess.
                    case Processtyp.LFZ:
                        rows = new DataView(dsKosimProcess.RRBProzessSGLFZ, where, null, DataViewRowState.CurrentRows);
                        break;
                    case Processtyp.MJW:
                        rows = new DataView(dsKosimProcess.RRBProzessSGMJW, where, null, DataViewRowState.CurrentRows);
                        break;
                }

                // Only the loads (the SF fields) are summed here; the concentrations are derived
                // from these totals afterwards, not summed.
                foreach (DataRowView row in rows)
                {
                    rowBSG.SFzu += (float)row["SFzu"];
                    rowBSG.SFdirekt += (float)row["SFdirekt"];
                    rowBSG.SFue += (float)row["SFue"];
                    rowBSG.SFsicker += (float)row["SFsicker"];
                    rowBSG.SFQdr1 += (float)row["SFQdr1"];
                    rowBSG.SFQdr2 += (float)row["SFQdr2"];
                }

                // A concentration is the load times 1000 divided by the matching volume from the
                // parent row; for example, SFzu 2.5 and VQzu 500 give Czu 5. A zero volume skips
                // the division, so the concentration stays at its initial zero instead of becoming
                // infinity or NaN.
                if (rowB.VQzu != (float)0.0)
                {
                    rowBSG.Czu = (rowBSG.SFzu * 1000) / rowB.VQzu;
                }
                if (rowB.VQRdirekt != (float)0.0)
                {
                    rowBSG.Cdirekt = (rowBSG.SFdirekt * 1000) / rowB.VQRdirekt;
                }
                if (rowB.VQue != (float)0.0)
                {
                    rowBSG.Cue = (rowBSG.SFue * 1000) / rowB.VQue;
                }
                if (rowB.VQsicker != (float)0.0)
                {
                    rowBSG.Csicker = (rowBSG.SFsicker * 1000) / rowB.VQsicker;
                }
                if (rowB.VQdr1 != (float)0.0)
                {
                    rowBSG.Cdr1 = (rowBSG.SFQdr1 * 1000) / rowB.VQdr1;
                }
                if (rowB.VQdr2 != (float)0.0)
                {
                    rowBSG.Cdr2 = (rowBSG.SFQdr2 * 1000) / rowB.VQdr2;
                }

                // Each substance row is added as soon as it is complete; Write later reads these
                // rows back through WriteSG.
                dsKosimProcess.RegenrueckhaltebeckenBilanzSG.AddRegenrueckhaltebeckenBilanzSGRow(rowBSG);
            }
        }
    }
}
