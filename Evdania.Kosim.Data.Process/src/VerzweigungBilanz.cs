/*
 * Builds and exports the water and substance balance of the branch nodes for one simulation type.
 * Calculate first totals the Ablauf and Ablauf2 columns of the run's VerzweigungBestand rows.
 * CalculateProzess then adds one VerzweigungBilanz row for LFZ and one for MJW from the matching
 * process tables, and CalculateSG adds one VerzweigungBilanzSG row per substance under each. Write
 * later reads these tables back sorted by run and emits one line per balance row: the volume
 * columns, then the substance blocks that WriteSG selects by run, process type and simulation
 * type.
 */
using System.Text;
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Bilanz des Verzweigungsknotens: Zufluss - Abfluss
    /// </summary>
    public class VerzweigungBilanz : KosimObjekt 
    {
        public VerzweigungBilanz()
            : base()
        { }


        /// <summary>
        /// Gives a new balance row its start values so it can be added to the table and summed
        /// into. The ID comes from ProcessManager.GetFreeID and every other column starts at zero.
        /// Calculate and CalculateProzess add onto Ablauf, Ablauf2, VQzu, VQab, VQab2 and VolFehler
        /// with +=, so they rely on these zeros.
        /// </summary>
        private static void RowInit(ref KosimProcess.VerzweigungBilanzRow row)
        {
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.Ablauf = 0.0f;
            row.Ablauf2 = 0.0f;
            row.VQzu = 0.0f;
            row.VQab = 0.0f;
            row.VQab2 = 0.0f;
            row.VolFehler = 0.0f;
        }


        /// <summary>
        /// Start values for a substance balance row. CalculateSG adds SFzu, SFab, SFab2 and
        /// SFFehler with +=. When the matching volume total is zero it leaves Czu, Cab and Cab2
        /// untouched, so the zeros set here are part of the result.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.VerzweigungBilanzSGRow row)
        {
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Prozesstyp = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
            row.Czu = 0.0f;
            row.SFab = 0.0f;
            row.Cab = 0.0f;
            row.SFab2 = 0.0f;
            row.Cab2 = 0.0f;
            row.SFFehler = 0.0f;
        }


        /// <summary>
        /// Writes the balance rows of one simulation type to pw, one line per row. Each line ends
        /// with the substance blocks from WriteSG. These line up with the header only when each row
        /// has as many substance rows as Stoffgroessen.GetAnzahl returns for simtype.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // The enum's integer value is written as a quoted string; the DataTable filter
            // converts it to the column type when it compares.
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";
            
            // Daten holen
            DataRow[] rows;
            // Sorting by IDRechenlauf keeps the lines of one run together in the output.
            rows = dsKosimProcess.VerzweigungBilanz.Select(where, sort, DataViewRowState.CurrentRows);

            // The header is written inside the loop, before the first row only, so an empty
            // selection writes nothing at all, not even titles.
            bool first = true;            
            foreach (KosimProcess.VerzweigungBilanzRow row in rows)
            {
                // Kopf schreiben
                if (first)
                {
                    // anzahl Stoffgroessen holen
                    int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    // Header schreiben
                    WriteHeader(ref pw, anzahlSG);
                    first = false;
                }
                // Objekttyp (Name)
                pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Bilanz"));
                // Simulationstyp
                pw.Write(row.Simulationstyp);
                // Rechenlaufnr
                pw.Write(row.IDRechenlauf);
                // Processtyp
                pw.Write(row.Prozesstyp);
                // Ablauf
                pw.Write(row.Ablauf);
                // Ablauf2
                pw.Write(row.Ablauf2);
                // Zufluss MW
                pw.Write(row.VQzu);
                // Abfluss MW
                pw.Write(row.VQab);
                // Abfluss2 MW
                pw.Write(row.VQab2);
                // Volumenfehler MW
                pw.Write(row.VolFehler);
                // Appends this run's and process type's substance blocks to the same line before
                // NextLine closes it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.IDRechenlauf, row.Prozesstyp);
                // Zeilenende
                pw.NextLine();
            }                       
        }


        /// <summary>
        /// The titles come from the ProcessManager.rmStr resources in exactly the order Write emits
        /// the values, so a change to one order must be made in the other as well.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Objekttyp (Name)
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Typ"));
            // Simulationstyp
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Simulationstyp"));
            // RechenlaufNr
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_IDRechenlauf"));
            // Processtyp
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Prozesstyp"));
            // Ablauf
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Ablauf"));
            // Ablauf2
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Ablauf2"));
            // Zufluss MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_VQzu"));
            // Abfluss MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_VQab"));
            // Abfluss2 MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_VQab2"));
            // Volumenfehler MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_VolFehler"));
            // Adds one set of nine substance titles per substance. For example, with sgAnzahl = 3
            // the header has 10 + 3 × 9 = 37 columns.
            for(int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);

            pw.NextLine();
        }


        /// <summary>
        /// Writes nine columns for each VerzweigungBilanzSG row of run rl, process type prozesstyp
        /// and simtype, in IDStoffgroesse order. It writes no line break, because the caller owns
        /// the line.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            string where = "(IDRechenlauf = '" + rl.ToString() + "')";
            where += " AND (Prozesstyp = '" + prozesstyp.ToString() + "')";
            where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDStoffgroesse";

            DataRow[] rows;
            rows = dsKosimProcess.VerzweigungBilanzSG.Select(where, sort, DataViewRowState.CurrentRows);
            
            foreach (KosimProcess.VerzweigungBilanzSGRow row in rows)
            {
                // ID Stoffgroesse
                pw.Write(row.IDStoffgroesse);
                // Name Stoffgroesse
                pw.Write(row.Stoffgroesse);
                // Zufluss SF
                pw.Write(row.SFzu);
                // Zufluss C
                pw.Write(row.Czu);
                // Abfluss Ablauf SF
                pw.Write(row.SFab);
                // Abfluss Ablauf C
                pw.Write(row.Cab);
                // Abfluss Ablauf2 SF
                pw.Write(row.SFab2);
                // Abfluss Ablauf2 C
                pw.Write(row.Cab2);
                // VolFehler SF
                pw.Write(row.SFFehler);
            }
        }


        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // ID Stoffgroesse
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_IDStoffgroesse"));
            // Name Stoffgroesse
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Stoffgroesse"));
            // Zufluss SF
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_SFzu"));
            // Zufluss C
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Czu"));
            // Abfluss Ablauf SF
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_SFab"));
            // Abfluss Ablauf C
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Cab"));
            // Abfluss Ablauf2 SF
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_SFab2"));
            // Abfluss Ablauf2 C
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_Cab2"));
            // VolFehler SF
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungBilanz_SFFehler"));
        }


        /// <summary>
        /// Builds the balance of run idRL from VerzweigungBestand, VerzweigungProzessLFZ/MJW and
        /// their substance tables, so those tables must already be filled. When VerzweigungBestand
        /// has no row for this run and simtype, nothing is added. Otherwise it adds two
        /// VerzweigungBilanz rows, first LFZ and then MJW, and countSG substance rows under each.
        /// </summary>
        public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            // where für die DataView des Verzweigungsprozesses
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            where += " AND (IDRechenlauf = '" + idRL.ToString() + "')";

            // Daten holen
            DataView dv = new DataView(dsKosimProcess.VerzweigungBestand, where, null, DataViewRowState.CurrentRows);

            // Verzweigungs-Datensatz bauen
            if (dv.Count > 0)
            {
                KosimProcess.VerzweigungBilanzRow rowLFZ = dsKosimProcess.VerzweigungBilanz.NewVerzweigungBilanzRow();
                RowInit(ref rowLFZ);
                // Simulationstyp
                rowLFZ.Simulationstyp = (int)simtype;
                // RechenlaufNr
                rowLFZ.IDRechenlauf = idRL;

                // Ablauf and Ablauf2 are totals over all of the run's branch rows. For example,
                // two rows with Ablauf 1.5 and 2.0 give 3.5. The casts require these columns to
                // hold float values.
                foreach (DataRowView row in dv)
                {
                    // Ablauf
                    rowLFZ.Ablauf += (float)row["Ablauf"];
                    // Ablauf2
                    rowLFZ.Ablauf2 += (float)row["Ablauf2"];
                }                             
                
                // Bilanz der Verzweigung Berechnen (LFZ)                
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowLFZ, where, Processtyp.LFZ);                

                // Bilanz der Verzweigung Berechnen (MJW)                
                KosimProcess.VerzweigungBilanzRow rowMJW = dsKosimProcess.VerzweigungBilanz.NewVerzweigungBilanzRow();
                RowInit(ref rowMJW);
                // Copies every column of the finished LFZ row, including its Ablauf and Ablauf2
                // totals, so they need not be summed again. The copy also overwrites the values
                // RowInit just set. That is why simulation type and run are set again below, and
                // why CalculateProzess resets the VQ sums.
                rowMJW.ItemArray = rowLFZ.ItemArray;
                // Simulationstyp
                rowMJW.Simulationstyp = (int)simtype;
                // RechenlaufNr
                rowMJW.IDRechenlauf = idRL;
                // CalculateProzess adds rowMJW to the table itself, so it is not added here.
                CalculateProzess(ref dsKosimProcess, idRL, countSG, simtype, ref rowMJW, where, Processtyp.MJW);
            }
        }


        /// <summary>
        /// Completes one balance row for process type pTyp. It picks that type's process table,
        /// sums the volume columns of the rows matching where into rowB, adds rowB to
        /// VerzweigungBilanz and then builds its substance rows. Only LFZ and MJW are mapped to a
        /// table.
        /// </summary>
        private static void CalculateProzess(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype, ref KosimProcess.VerzweigungBilanzRow rowB, string where, Processtyp pTyp)
        {
            // Daten holen
            DataView dv = null;
            switch (pTyp)
            {
                case Processtyp.LFZ:
                    dv = new DataView(dsKosimProcess.VerzweigungProzessLFZ, where, null, DataViewRowState.CurrentRows);
                    break;
                case Processtyp.MJW:
                    dv = new DataView(dsKosimProcess.VerzweigungProzessMJW, where, null, DataViewRowState.CurrentRows);
                    break;
            }

            // Prozesstyp
            rowB.Prozesstyp = (int)pTyp;
            // The sums restart at zero because rowB may arrive as a copy of the finished LFZ row.
            // Without the reset, that row's totals would be counted twice.
            rowB.VQzu = 0.0f;
            rowB.VQab = 0.0f;
            rowB.VQab2 = 0.0f;
            // VolFehler is summed from the process rows' volume errors, as the other balance
            // classes do.
            rowB.VolFehler = 0.0f;
            foreach (DataRowView row in dv)
            {
                // VQ Zulauf
                rowB.VQzu += (float)row["VQzu"];
                // VQ Ablauf
                rowB.VQab += (float)row["VQab"];
                // VQ Ablauf2
                rowB.VQab2 += (float)row["VQab2"];                
                rowB.VolFehler += (float)row["VolFehler"];
            }
            // The row is added only after all sums are finished. This happens before CalculateSG,
            // which copies rowB's Prozesstyp and divides by its VQ totals.
            dsKosimProcess.VerzweigungBilanz.AddVerzweigungBilanzRow(rowB);

            CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp);            
        }


        /// <summary>
        /// Adds one VerzweigungBilanzSG row for each substance number from 1 to countSG, using the
        /// number itself as IDStoffgroesse; a countSG of zero or less adds no row. Each row sums
        /// the loads of the matching process substance rows of type pTyp and derives concentrations
        /// from the volume totals already in rowB.
        /// </summary>
        private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.VerzweigungBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp)
        {                
            // Verzweigung Stoffgroessen
            KosimProcess.VerzweigungBilanzSGRow sgRow;
            for (int sg = 1; sg <= countSG; sg++)
            {
                sgRow = dsKosimProcess.VerzweigungBilanzSG.NewVerzweigungBilanzSGRow();
                RowInitSG(ref sgRow);
                // Simulationstyp
                sgRow.Simulationstyp = iSimtyp;
                // RechenlaufNr
                sgRow.IDRechenlauf = idRL;
                // Prozesstyp
                sgRow.Prozesstyp = rowB.Prozesstyp;
                // ID Stoffgröße
                sgRow.IDStoffgroesse = sg;
                // Name der Stoffgröße
                sgRow.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, sgRow.IDStoffgroesse, (Simulationstyp)sgRow.Simulationstyp);
                
                // where für die DataView des Verzweigungsprozesses
                string wSG = "(Simulationstyp = '" + iSimtyp.ToString() + "')";
                wSG += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                // The substance number narrows the process substance rows to this one substance of
                // the run.
                wSG += " AND (IDStoffgroesse = '" + sg.ToString() + "')";
                // Daten holen
                DataView dvSG = null;
                // Makes the same table choice as CalculateProzess: LFZ and MJW keep their
                // substance results in separate tables.
                switch (pTyp)
                {
                    case Processtyp.LFZ:
                        dvSG = new DataView(dsKosimProcess.VerzweigungProzessSGLFZ, wSG, null, DataViewRowState.CurrentRows);
                        break;
                    case Processtyp.MJW:
                        dvSG = new DataView(dsKosimProcess.VerzweigungProzessSGMJW, wSG, null, DataViewRowState.CurrentRows);
                        break;
                }
                
                // Stoffgrössen
                foreach (DataRowView row in dvSG)
                {
                    // Zulauf / Abfluss Stofffracht
                    sgRow.SFzu += (float)row["SFzu"];                        
                    // Loads are summed across all matching rows, in the same way as the volume
                    // totals in CalculateProzess.
                    sgRow.SFab += (float)row["SFab"];                        
                    sgRow.SFab2 += (float)row["SFab2"];                        
                    sgRow.SFFehler += (float)row["SFFehler"];
                }
                
                // C Zu / Ablauf / Ablauf2
                if (rowB.VQzu != 0)
                    sgRow.Czu = sgRow.SFzu * 1000.0f / rowB.VQzu;
                // Concentration is load × 1000 / volume total. For example, SFzu 2.5 with VQzu 500
                // gives Czu 5.0. When a volume total is zero, its concentration keeps the zero
                // from RowInitSG instead of dividing by zero.
                if (rowB.VQab != 0)
                    sgRow.Cab = sgRow.SFab * 1000.0f / rowB.VQab;
                if (rowB.VQab2 != 0)
                    sgRow.Cab2 = sgRow.SFab2 * 1000.0f / rowB.VQab2;

                // SG in die Verzweigungs-Tabelle Schreiben
                dsKosimProcess.VerzweigungBilanzSG.AddVerzweigungBilanzSGRow(sgRow);
            }                       
        }
    }
}
