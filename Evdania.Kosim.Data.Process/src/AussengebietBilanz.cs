/*
 * Derives the Aussengebiet balance for one run from rows already loaded into the KosimProcess
 * dataset, and writes the result as CSV. Calculate sums the five inventory areas over the
 * AussengebietBestand rows of the run, then calls CalculateProzess once for LFZ and once for MJW.
 * Each call sums the five flow totals from the matching process table, adds the balance row and
 * passes it to CalculateSG. CalculateSG sums the loads per substance from the matching process SG
 * table and divides them by the flow totals to get concentrations. Write reads AussengebietBilanz
 * and AussengebietBilanzSG back, so Calculate must run first.
 */
using System.Data;
using System.Windows.Forms;
using Evdania.Kosim.Data.Database;


namespace Evdania.Kosim.Data.Process
{
    /// <summary>
	/// Daten des Aussengebiet-Bilanz der Schmutzfrachten und Regenspenden.
	/// </summary>
	public class AussengebietBilanz : KosimObjekt
    {
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public AussengebietBilanz() { } //AussengebietBilanz


        /// <summary>
        /// Zeileninitialisierung der Tabelle Aussengebiet für Bilanz der Schmutzfrachten und Regenspenden.
        /// </summary>
        /// <param name="row">AussengebietBilanzRow</param>
        private static void RowInit(ref KosimProcess.AussengebietBilanzRow row)
        {
            // Each new balance row takes its ID from ProcessManager.GetFreeID; every other value
            // starts at zero, and the sums in Calculate and CalculateProzess build on these zeros.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;

            row.Prozesstyp = 0;

            row.FlaecheBef = 0f;
            row.FlaecheTeilbef = 0f;
            row.FlaecheUnbef = 0f;
            row.FlaecheNat = 0f;
            row.FlaecheGes = 0f;

            row.VQUrban = 0f;
            row.VQDirekt = 0f;
            row.VQBasis = 0f;
            row.VQInterflow = 0f;
            row.VQGesamt = 0f;
        } //RowInit


        /// <summary>
        /// Zeileninitialisierung der Tabelle Aussengebiet_SG für Bilanz der Schmutzfrachten und Regenspenden.
        /// </summary>
        /// <param name="row">AussengebietBilanzSGRow</param>
        private static void RowInitSG(ref KosimProcess.AussengebietBilanzSGRow row)
        {
            // The zero loads and concentrations matter: CalculateSG adds onto the SF fields, and a
            // concentration whose flow total is 0 keeps the 0 set here.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;

            row.Prozesstyp = 0;

            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFUrban = 0f;
            row.SFDirekt = 0f;
            row.SFBasis = 0f;
            row.SFInterflow = 0f;
            row.SFGesamt = 0f;
            row.CUrban = 0f;
            row.CDirekt = 0f;
            row.CBasis = 0f;
            row.CInterflow = 0f;
            row.CGesamt = 0f;
        } //RowInitSG


        /// <summary>
        /// Schreibt die Bilanz in die CSV-Datei.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // As in the inventory writer, rows of one simulation type are written ordered by run,
            // and the header is written only before the first row.
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string orderby = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.AussengebietBilanz.Select(where, orderby, DataViewRowState.CurrentRows);
            bool first = true;
            foreach (KosimProcess.AussengebietBilanzRow row in rows)
            {
                if (first)
                {
                    // Lese Anzahl Stoffgrößen aus Database...
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, sgAnzahl);
                    first = false;
                }

                // Fourteen base cells per row, with the label from ProcessManager.rmStr first, in
                // the order of the fourteen labels in WriteHeader.
                pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_Bilanz"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.Prozesstyp);
                pw.Write(row.FlaecheBef);
                pw.Write(row.FlaecheTeilbef);
                pw.Write(row.FlaecheUnbef);
                pw.Write(row.FlaecheNat);
                pw.Write(row.FlaecheGes);
                pw.Write(row.VQUrban);
                pw.Write(row.VQDirekt);
                pw.Write(row.VQBasis);
                pw.Write(row.VQInterflow);
                pw.Write(row.VQGesamt);

                // Substance blocks are matched by run and process type, so the LFZ row and the MJW
                // row of one run each get their own substance values.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);
                pw.NextLine();
            }
        } //Write


        /// <summary>
        /// Schreibt Kopfsatz der Bilanz in die CSV-Datei.
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        /// <param name="sgAnzahl">Anzahl Stoffgrößen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_Prozesstyp"));

            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_FlaecheBef"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_FlaecheTeilbef"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_FlaecheUnbef"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_FlaecheNat"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_FlaecheGes"));

            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_VQUrban"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_VQDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_VQBasis"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_VQInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_VQGesamt"));

            // The header is 14 + 12 × sgAnzahl columns wide; with 3 substances that is 50 columns.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();
        } //WriteHeader


        /// <summary>
        /// Schreibt Bilanz der Stoffgrößen in die CSV-Datei.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // Selects the substance rows of one balance row, sorted by substance ID so that the
            // blocks follow the header order.
            string where = "(IDRechenlauf = '" + rl.ToString() + "')";
            where += " AND (Prozesstyp = '" + prozesstyp.ToString() + "')";
            where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";

            string orderby = "IDStoffgroesse";
            DataRow[] rows = dsKosimProcess.AussengebietBilanzSG.Select(where, orderby, DataViewRowState.CurrentRows);
            foreach (KosimProcess.AussengebietBilanzSGRow sgrow in rows)
            {
                // Twelve cells per substance, matching the twelve labels of WriteHeaderSG.
                pw.Write(sgrow.IDStoffgroesse);
                pw.Write(sgrow.Stoffgroesse);

                pw.Write(sgrow.SFUrban);
                pw.Write(sgrow.SFDirekt);
                pw.Write(sgrow.SFBasis);
                pw.Write(sgrow.SFInterflow);
                pw.Write(sgrow.SFGesamt);
                pw.Write(sgrow.CUrban);
                pw.Write(sgrow.CDirekt);
                pw.Write(sgrow.CBasis);
                pw.Write(sgrow.CInterflow);
                pw.Write(sgrow.CGesamt);
            }
        } //WriteSG


        /// <summary>
        /// Schreibt Kopfsatz der Stoffgrößen in die CSV-Datei.
        /// </summary>
        /// <param name="pw">ProcessWriter</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_SFUrban"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_SFDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_SFBasis"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_SFInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_SFGesamt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_CUrban"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_CDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_CBasis"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_CInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietBilanz_CGesamt"));
        } //WriteHeaderSG


        /// <summary>
        /// Berechnet die Bilanz der Schmutzfrachten und Regenspenden.
        /// </summary>
        public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            //Bestanddaten-Filter laden
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            where = where + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            // Only inventory rows of this simulation type and run are summed; if none exist, no
            // balance rows for either process are created.
            DataView dvBestand = new DataView(dsKosimProcess.AussengebietBestand, where, null, DataViewRowState.CurrentRows);
            if (dvBestand.Count > 0)
            {
                KosimProcess.AussengebietBilanzRow rowB = dsKosimProcess.AussengebietBilanz.NewAussengebietBilanzRow();
                RowInit(ref rowB); //Zeile initialisieren

                rowB.Simulationstyp = (int)simtype;
                rowB.IDRechenlauf = idRL;

                //Bestandsflächen berechnen
                foreach (DataRowView kBestand in dvBestand)
                {
                    // Areas are summed over all inventory rows of the run; for example, two rows
                    // with FlaecheGes 1.5 and 2.0 give 3.5. The unboxing casts require float
                    // columns.
                    rowB.FlaecheBef += (float)kBestand["FlaecheBef"];
                    rowB.FlaecheTeilbef += (float)kBestand["FlaecheTeilbef"];
                    rowB.FlaecheUnbef += (float)kBestand["FlaecheUnbef"];
                    rowB.FlaecheNat += (float)kBestand["FlaecheNat"];
                    rowB.FlaecheGes += (float)kBestand["FlaecheGes"];
                }

                //Prozess LFZ berechnen
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.LFZ);

                //Prozess MJW berechnen
                KosimProcess.AussengebietBilanzRow rowBilanzMJW = dsKosimProcess.AussengebietBilanz.NewAussengebietBilanzRow();
                // The MJW row gets its own ID from RowInit, but the ItemArray copy that follows
                // replaces every column value with the LFZ row's values, including the summed
                // areas.
                RowInit(ref rowBilanzMJW); //Zeile initialisieren
                rowBilanzMJW.ItemArray = rowB.ItemArray;
                // The keys are set again after the copy; the flow totals copied from the LFZ row
                // are cleared and re-summed in CalculateProzess.
                rowBilanzMJW.Simulationstyp = (int)simtype;
                rowBilanzMJW.IDRechenlauf = idRL;

                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowBilanzMJW, where, Processtyp.MJW);
            }
        } //Calculate


        /// <summary>
        /// Prozess berechnen.
        /// </summary>
        private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.AussengebietBilanzRow rowB, string where, Processtyp pTyp)
        {
            DataView dvProzess = null;

            // Only LFZ and MJW select a process table, and Calculate passes only these two.
            switch (pTyp)
            {
                case Processtyp.LFZ:    
                    // The filter built in Calculate, on simulation type and run, selects the
                    // process rows whose flows are summed, across all areas.
                    dvProzess = new DataView(dsKosimProcess.AussengebietProzessLFZ, where, null, DataViewRowState.CurrentRows);
                    break;
                case Processtyp.MJW:  
                    dvProzess = new DataView(dsKosimProcess.AussengebietProzessMJW, where, null, DataViewRowState.CurrentRows);
                    break;
                default: break;
            }

            // The process type is recorded on the row, and CalculateSG later uses it to choose the
            // SG table.
            rowB.Prozesstyp = (int)pTyp;

            // The flow totals are cleared before summing because the MJW row arrives with the LFZ
            // totals copied into it.
            rowB.VQUrban = 0;
            rowB.VQDirekt = 0;
            rowB.VQBasis = 0;
            rowB.VQInterflow = 0;
            rowB.VQGesamt = 0;
            foreach (DataRowView kProzess in dvProzess)
            {
                rowB.VQUrban += (float)kProzess["VQUrban"];
                rowB.VQDirekt += (float)kProzess["VQDirekt"];
                rowB.VQBasis += (float)kProzess["VQBasis"];
                rowB.VQInterflow += (float)kProzess["VQInterflow"];
                rowB.VQGesamt += (float)kProzess["VQGesamt"];
            }

            // The row is added only after its totals are final, and before its substances are
            // calculated, because those calculations read the totals.
            dsKosimProcess.AussengebietBilanz.AddAussengebietBilanzRow(rowB);

            CalculateSG(ref dsKosimProcess, rowB, countSG);
        } //CalculateProzess


        /// <summary>
        /// Stoffgroessen berechnen.
        /// </summary>
        private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.AussengebietBilanzRow rowB, int countSG)
        {
            KosimProcess.AussengebietBilanzSGRow rowBSG;
            DataView dvProzess;

            // One SG row per substance with IDs 1 to countSG; a countSG of 0 creates none.
            for (int i = 1; i <= countSG; i++)
            {
                rowBSG = dsKosimProcess.AussengebietBilanzSG.NewAussengebietBilanzSGRow();
                RowInitSG(ref rowBSG);

                rowBSG.Simulationstyp = rowB.Simulationstyp;
                rowBSG.IDRechenlauf = rowB.IDRechenlauf;
                rowBSG.Prozesstyp = rowB.Prozesstyp;

                rowBSG.IDStoffgroesse = i; //Im Datenblatt wird bei 1 angefangen
                rowBSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowBSG.IDStoffgroesse, (Simulationstyp)rowBSG.Simulationstyp);

                // The loads for substance i are summed over all process SG rows of this run and
                // simulation type, across every area.
                string where = "(Simulationstyp = '" + rowB.Simulationstyp.ToString() + "')";
                where = where + " AND (IDRechenlauf = '" + rowB.IDRechenlauf.ToString() + "')";
                where = where + " AND (IDStoffgroesse = '" + i.ToString() + "')";

                dvProzess = null;

                // The balance row's process type picks the LFZ or the MJW substance table.
                if (rowB.Prozesstyp == (int)Processtyp.LFZ)
                {
                    dvProzess = new DataView(dsKosimProcess.AussengebietProzessSGLFZ, where, null, DataViewRowState.CurrentRows);
                }
                else if (rowB.Prozesstyp == (int)Processtyp.MJW)
                {
                    dvProzess = new DataView(dsKosimProcess.AussengebietProzessSGMJW, where, null, DataViewRowState.CurrentRows);
                }

                // Each load component is accumulated onto the zero set by RowInitSG; the casts
                // require float columns.
                foreach (DataRowView kProzess in dvProzess)
                {
                    rowBSG.SFUrban += (float)kProzess["SFUrban"];
                    rowBSG.SFDirekt += (float)kProzess["SFDirekt"];
                    rowBSG.SFBasis += (float)kProzess["SFBasis"];
                    rowBSG.SFInterflow += (float)kProzess["SFInterflow"];
                    rowBSG.SFGesamt += (float)kProzess["SFGesamt"];
                }

                // Concentration is load × 1000 / flow total, computed per flow component; for
                // example, SFUrban 2.5 and VQUrban 500 give 2.5 × 1000 / 500 = 5. A zero flow
                // skips the division, and the concentration stays 0.
                if (rowB.VQUrban != 0f)
                {
                    rowBSG.CUrban = rowBSG.SFUrban * 1000f / rowB.VQUrban;
                }
                if (rowB.VQDirekt != 0f)
                {
                    rowBSG.CDirekt = rowBSG.SFDirekt * 1000f / rowB.VQDirekt;
                }
                if (rowB.VQBasis != 0f)
                {
                    rowBSG.CBasis = rowBSG.SFBasis * 1000f / rowB.VQBasis;
                }
                if (rowB.VQInterflow != 0f)
                {
                    rowBSG.CInterflow = rowBSG.SFInterflow * 1000f / rowB.VQInterflow;
                }
                if (rowB.VQGesamt != 0f)
                {
                    rowBSG.CGesamt = rowBSG.SFGesamt * 1000f / rowB.VQGesamt;
                }

                // Each substance row is added as soon as its loads and concentrations are
                // complete.
                dsKosimProcess.AussengebietBilanzSG.AddAussengebietBilanzSGRow(rowBSG);
            }
        } //CalculateSG
    }
}
