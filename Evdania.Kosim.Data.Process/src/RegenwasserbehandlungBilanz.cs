/*
 * Builds and exports balance summaries for rainwater treatment facilities, keyed by simulation
 * type and calculation run, using the KosimProcess dataset as the only shared state. Calculate
 * first sums inventory values over every facility whose overflow type is not RKB and collects
 * their IDs. It then builds one LFZ and one MJW summary row by adding up the process rows of those
 * IDs, and for each substance it adds a per-substance row with summed loads and derived
 * concentrations. Write later reads these rows back and emits a header line, then one line per
 * summary row with its substance cells appended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Holds only static helpers; instance members come from KosimObjekt.
    /// </summary>
    public class RegenwasserbehandlungBilanz : KosimObjekt
    {

        #region Constructor

        public RegenwasserbehandlungBilanz()
            : base()
        {

        }

        #endregion

        #region Static

        /// <summary>
        /// Gives a new summary row a fresh ID from ProcessManager.GetFreeID and sets every numeric
        /// column to zero, so the += accumulation in Calculate and AddRowValues starts from a
        /// defined value.
        /// </summary>
        private static void RowInit(ref KosimProcess.RegenwasserbehandlungBilanzRow row)
        {
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;

            row.Prozesstyp = 0;

            row.Einstauhoehe = 0;
            row.Vvorh = 0;
            row.Filterflaeche = 0;
            row.Qdrmax = 0;
            row.Te = 0;
            row.QKuemax = 0;
            row.QBuemax = 0;

            row.Nein = 0;
            row.Neind = 0;
            row.Tein = 0;
            row.NBue = 0;
            row.NBued = 0;
            row.TBue = 0;
            row.NKue = 0;
            row.NKued = 0;
            row.TKue = 0;
            row.Nue = 0;
            row.Nued = 0;
            row.Tue = 0;
            row.hs = 0;
            row.hsmax = 0;
            row.VQzu = 0;
            row.QzuMax = 0;
            row.VQBue = 0;
            row.QBueMaxProzess = 0;
            row.VQKue = 0;
            row.QKueMaxProzess = 0;
            row.VQue = 0;
            row.QueMax = 0;
            row.VQuein = 0;
            row.QueinMax = 0;
            row.VQabdr = 0;
            row.HydrWirk = 0;
            row.VFehler = 0;
            row.VFehlerProzent = 0;

        }

        /// <summary>
        /// Does the same for a new substance row; the empty Stoffgroesse name and the zero
        /// IDStoffgroesse are overwritten by CalculateSG before the row is added.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.RegenwasserbehandlungBilanzSGRow row)
        {
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;

            row.Prozesstyp = 0;

            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.Abbauleistung = 0;
            row.Mindestkonzentration = 0;
            row.SFzu = 0;
            row.Czu = 0;
            row.SFBue = 0;
            row.CBue = 0;
            row.SFKue = 0;
            row.CKue = 0;
            row.SFQdr = 0;
            row.Cdr = 0;
            row.FFehler = 0;
            row.FFehlerProzent = 0;
            row.SFue = 0;
            row.Cue = 0;
            row.Frachtrate = 0;
            row.SFabUndSFue = 0;

        }

        /// <summary>
        /// Exports all summary rows of one simulation type, sorted by IDRechenlauf;
        /// DataViewRowState.CurrentRows leaves deleted rows out, and if nothing matches, not even
        /// the header is written.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw )
        {

            // The numeric column is compared with a quoted value, which the DataTable expression
            // engine converts; a simtype with value 2 gives "(Simulationstyp = '2')".
            string strWhere = "(Simulationstyp = '" + (int)simtype + "')";
            DataRow[] drResS = dsKosimProcess.RegenwasserbehandlungBilanz.Select(strWhere, "IDRechenlauf", DataViewRowState.CurrentRows);

            bool bFirst = true;
            foreach (KosimProcess.RegenwasserbehandlungBilanzRow rowBestandsErgebnis in drResS)
            {
                // bFirst puts the header out exactly once, before the first data line, so an empty
                // selection produces no output.
                if (bFirst == true)
                {
                    // The substance count sets how many repeated substance header blocks follow
                    // the main header columns.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);

                    WriteHeader(ref pw, sgAnzahl);

                    bFirst = false;
                }

                // The first cell of every data line is a localized label, which lines up under the
                // RWBBilanz_Typ header cell.
                pw.Write(ProcessManager.rmStr.GetString("RWB_Bilanz"));

                // From here to VFehlerProzent the 39 cells (counting the label) must keep the same
                // order as the headers in WriteHeader; adding or moving a column means changing
                // both places.
                pw.Write(rowBestandsErgebnis.Simulationstyp);
                pw.Write(rowBestandsErgebnis.IDRechenlauf);

                pw.Write(rowBestandsErgebnis.Prozesstyp);

                pw.Write(rowBestandsErgebnis.Einstauhoehe);
                pw.Write(rowBestandsErgebnis.Vvorh);
                pw.Write(rowBestandsErgebnis.Filterflaeche);
                pw.Write(rowBestandsErgebnis.Qdrmax);
                pw.Write(rowBestandsErgebnis.Te);
                pw.Write(rowBestandsErgebnis.QKuemax);
                pw.Write(rowBestandsErgebnis.QBuemax);

                pw.Write(rowBestandsErgebnis.Nein);
                pw.Write(rowBestandsErgebnis.Neind);
                pw.Write(rowBestandsErgebnis.Tein);
                pw.Write(rowBestandsErgebnis.NBue);
                pw.Write(rowBestandsErgebnis.NBued);
                pw.Write(rowBestandsErgebnis.TBue);
                pw.Write(rowBestandsErgebnis.NKue);
                pw.Write(rowBestandsErgebnis.NKued);
                pw.Write(rowBestandsErgebnis.TKue);
                pw.Write(rowBestandsErgebnis.Nue);
                pw.Write(rowBestandsErgebnis.Nued);
                pw.Write(rowBestandsErgebnis.Tue);
                pw.Write(rowBestandsErgebnis.hs);
                pw.Write(rowBestandsErgebnis.hsmax);
                pw.Write(rowBestandsErgebnis.VQzu);
                pw.Write(rowBestandsErgebnis.QzuMax);
                pw.Write(rowBestandsErgebnis.VQBue);
                pw.Write(rowBestandsErgebnis.QBueMaxProzess);
                pw.Write(rowBestandsErgebnis.VQKue);
                pw.Write(rowBestandsErgebnis.QKueMaxProzess);
                pw.Write(rowBestandsErgebnis.VQue);
                pw.Write(rowBestandsErgebnis.QueMax);
                pw.Write(rowBestandsErgebnis.VQuein);
                pw.Write(rowBestandsErgebnis.QueinMax);
                pw.Write(rowBestandsErgebnis.VQabdr);
                pw.Write(rowBestandsErgebnis.HydrWirk);
                pw.Write(rowBestandsErgebnis.VFehler);
                pw.Write(rowBestandsErgebnis.VFehlerProzent);

                // The substance cells of the same run and process type are appended to the current
                // line, so this call must come before NextLine.
                WriteSG(ref dsKosimProcess, simtype, ref pw, rowBestandsErgebnis.IDRechenlauf, rowBestandsErgebnis.Prozesstyp);

                pw.NextLine();
            }

        }

        /// <summary>
        /// Writes 39 main header cells, then one 18-cell substance block per substance; for
        /// example, 3 substances give 39 + 3 × 18 = 93 header cells in one line.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {

            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Typ"));

            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_IDRechenlauf"));

            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Prozesstyp"));

            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Einstauhoehe"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Vvorh"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Filterflaeche"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Qdrmax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Te"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_QKuemax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_QBuemax"));

            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_NBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_NBued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_TBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_NKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_NKued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_TKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_hs"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_hsmax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VQBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_QBueMax_Process"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VQKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_QKueMax_Process"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VQuein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_QueinMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_HydrWirk"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_VFehlerProzent"));

            // With sgAnzahl of zero only the main header cells are written.
            for (int i = 0; i < sgAnzahl; i++)
            {
                WriteHeaderSG(ref pw);
            }
            pw.NextLine();

        }

        /// <summary>
        /// Appends 18 cells per substance row that matches run, process type and simulation type.
        /// Sorting by IDStoffgroesse keeps the blocks in the same order as the repeated header
        /// blocks. If nothing matches, nothing is appended.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int rl, int prozesstyp)
        {
            // All three conditions are combined with AND, so LFZ and MJW rows of the same run stay
            // apart.
            String where = "(IDRechenlauf = '" + rl + "')";
            where += " AND (Prozesstyp = '" + prozesstyp + "')";
            where += " AND (Simulationstyp = '" + (int)simtype + "')";
            string order = "IDStoffgroesse";

            DataRow[] drResSg = dsKosimProcess.RegenwasserbehandlungBilanzSG.Select(where, order, DataViewRowState.CurrentRows);
            foreach (KosimProcess.RegenwasserbehandlungBilanzSGRow rowBestSGErgebnis in drResSg)
            {
                // The order of these 18 cells must match WriteHeaderSG.
                pw.Write(rowBestSGErgebnis.IDStoffgroesse);
                pw.Write(rowBestSGErgebnis.Stoffgroesse);
                pw.Write(rowBestSGErgebnis.Abbauleistung);
                pw.Write(rowBestSGErgebnis.Mindestkonzentration);
                pw.Write(rowBestSGErgebnis.SFzu);
                pw.Write(rowBestSGErgebnis.Czu);
                pw.Write(rowBestSGErgebnis.SFBue);
                pw.Write(rowBestSGErgebnis.CBue);
                pw.Write(rowBestSGErgebnis.SFKue);
                pw.Write(rowBestSGErgebnis.CKue);
                pw.Write(rowBestSGErgebnis.SFQdr);
                pw.Write(rowBestSGErgebnis.Cdr);
                pw.Write(rowBestSGErgebnis.FFehler);
                pw.Write(rowBestSGErgebnis.FFehlerProzent);
                pw.Write(rowBestSGErgebnis.SFue);
                pw.Write(rowBestSGErgebnis.Cue);
                pw.Write(rowBestSGErgebnis.Frachtrate);
                pw.Write(rowBestSGErgebnis.SFabUndSFue);
            }
        }

        /// <summary>
        /// Writes one substance header block; its 18 cells follow the column order of WriteSG.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {

            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Abbauleistung"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Mindestkonzentration"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_SFBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_CBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_SFKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_CKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_FFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_Frachtrate"));
            pw.Write(ProcessManager.rmStr.GetString("RWBBilanz_SFabUndSFue"));

        }
        #endregion

        #region Calculate

        /// <summary>
        /// Berechnung der Bilanz für LFZ- und MJW-Filter
        /// </summary>
        /// <param name="dsKosimProcess">Datenset kosim Process</param>
        /// <param name="idRL">Id Rechenlauf</param>
        /// <param name="countSG">Anzahl Stoffgrößen</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void Calculate(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype)
        {
            string where = "(Simulationstyp = '" + (int)simtype + "')";
            where += " AND (IDRechenlauf = '" + idRL + "')";

            //Liste der RWB-Ids
            var rwbIds = new List<int>();

            //Nur Regenwasserbehandlungsanlagen ohne RKB einbeziehen
            EnumerableRowCollection<KosimProcess.RegenwasserbehandlungBestandRow> drRWBs = dsKosimProcess
                .RegenwasserbehandlungBestand
                .Where(rwb => rwb.Simulationstyp == (int)simtype && rwb.IDRechenlauf == idRL && !Inventory.Regenwasserbehandlung.IsRKB(rwb.TypUeberlauf));

            // Without any non-RKB facility in this run, no summary or substance rows are created
            // at all.
            if (drRWBs.Any())
            {
                //Ergebniszeile anlegen
                KosimProcess.RegenwasserbehandlungBilanzRow rowB = dsKosimProcess.RegenwasserbehandlungBilanz.NewRegenwasserbehandlungBilanzRow();
                // RowInit assigns the ID; the run and simulation type are set afterwards because
                // RowInit zeroes them.
                RowInit(ref rowB);

                rowB.Simulationstyp = (int)simtype;
                rowB.IDRechenlauf = idRL;

                //Berechnung der Ergebnisse für LFZ-Filter
                foreach (KosimProcess.RegenwasserbehandlungBestandRow r in drRWBs)
                {
                    // The collected IDs restrict the process and substance rows summed later to
                    // exactly these facilities.
                    rwbIds.Add(r.ID);

                    // Inventory values are plain sums over the facilities; with filter areas 100
                    // and 50 Filterflaeche becomes 150, which CalculateSG later uses as the
                    // divisor for Frachtrate.
                    rowB.Einstauhoehe += r.Einstauhoehe;
                    rowB.Vvorh += r.Vvorh;
                    rowB.Filterflaeche += r.Filterflaeche;
                    rowB.Qdrmax += r.Qdrmax;
                    rowB.Te += r.Te;
                    rowB.QKuemax += r.QKuemax;
                    rowB.QBuemax += r.QBuemax;
                }

                // The LFZ row is added to the table inside CalculateProzessLFZ, and only if LFZ
                // process rows exist for this run.
                CalculateProzessLFZ(ref dsKosimProcess, idRL, countSG, simtype, ref rowB, where, Processtyp.LFZ, rwbIds);

                //Berechnung der Ergebnisse für MJW-Filter
                KosimProcess.RegenwasserbehandlungBilanzRow rowBMjw = dsKosimProcess.RegenwasserbehandlungBilanz.NewRegenwasserbehandlungBilanzRow();
                RowInit(ref rowBMjw);
                // Copies the summed inventory columns of the LFZ row so they need not be summed
                // again; the process columns that came along are zeroed by InitBilanz inside
                // CalculateProzessMJW.
                rowBMjw.ItemArray = rowB.ItemArray;

                rowBMjw.Simulationstyp = (int)simtype;
                rowBMjw.IDRechenlauf = idRL;

                CalculateProzessMJW(ref dsKosimProcess, idRL, countSG, simtype, ref rowBMjw, where, Processtyp.MJW, rwbIds);
            }
        }

        /// <summary>
        /// Sums the LFZ process rows of this run into rowB, counting only facilities in listRwbIds.
        /// It then adds rowB to the summary table and builds its substance rows. If the run has LFZ
        /// rows but none match an ID, the row is still added with zero process values.
        /// </summary>
        private static void CalculateProzessLFZ(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype,
            ref KosimProcess.RegenwasserbehandlungBilanzRow rowB, String where, Processtyp pTyp, List<int> listRwbIds)
        {
            EnumerableRowCollection<KosimProcess.RegenwasserbehandlungProzessLFZRow> drRWBProzessLFZs =
                dsKosimProcess.RegenwasserbehandlungProzessLFZ.Where(rwblfz =>
                    rwblfz.Simulationstyp == (int)simtype && rwblfz.IDRechenlauf == idRL);

            // Must run before the accumulation, because rowB may already hold values when it was
            // copied from another row.
            InitBilanz(rowB, pTyp);

            if (drRWBProzessLFZs.Any())
            {

                foreach (KosimProcess.RegenwasserbehandlungProzessLFZRow drvRwbLfz in drRWBProzessLFZs)
                {
                    // Process rows of RKB facilities, or of IDs not seen in the inventory
                    // selection, are skipped here.
                    if (listRwbIds.Contains(drvRwbLfz.ID))
                    {
                        AddRowValues(rowB, drvRwbLfz);
                    }

                }

                // Set again just before the row is added; CalculateSG copies rowB.Prozesstyp into
                // every substance row.
                rowB.Prozesstyp = (int)pTyp;
                dsKosimProcess.RegenwasserbehandlungBilanz.AddRegenwasserbehandlungBilanzRow(rowB);

                // Has to follow the accumulation, because CalculateSG divides by the summed VQ
                // volumes of rowB.
                CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp, listRwbIds);
            }
        }

        /// <summary>
        /// Works the same way as CalculateProzessLFZ, but reads the MJW process table and gives its
        /// rows the MJW process type.
        /// </summary>
        private static void CalculateProzessMJW(ref KosimProcess dsKosimProcess, int idRL, int countSG, Simulationstyp simtype,
            ref KosimProcess.RegenwasserbehandlungBilanzRow rowB, String where, Processtyp pTyp, List<int> listRwbIds)
        {
            EnumerableRowCollection<KosimProcess.RegenwasserbehandlungProzessMJWRow> drRWBProzessMJWs =
                dsKosimProcess.RegenwasserbehandlungProzessMJW.Where(rwblfz =>
                    rwblfz.Simulationstyp == (int)simtype && rwblfz.IDRechenlauf == idRL);


            // Clears the LFZ process totals that arrived through the ItemArray copy, while keeping
            // the inventory sums.
            InitBilanz(rowB, pTyp);

            if (drRWBProzessMJWs.Any())
            {

                foreach (KosimProcess.RegenwasserbehandlungProzessMJWRow drvRwbMjw in drRWBProzessMJWs)
                {
                    if (listRwbIds.Contains(drvRwbMjw.ID))
                    {
                        AddRowValues(rowB, drvRwbMjw);
                    }

                }
                rowB.Prozesstyp = (int)pTyp;
                dsKosimProcess.RegenwasserbehandlungBilanz.AddRegenwasserbehandlungBilanzRow(rowB);

                CalculateSG(ref dsKosimProcess, rowB, idRL, countSG, rowB.Simulationstyp, pTyp, listRwbIds);
            }
        }

        /// <summary>
        /// Takes a plain DataRow so that LFZ and MJW process rows can share one routine; columns
        /// are read by name, and the (float) unboxing needs Single columns without DBNull,
        /// otherwise it throws InvalidCastException.
        /// </summary>
        private static void AddRowValues(KosimProcess.RegenwasserbehandlungBilanzRow rowB, DataRow drvRwbP)
        {
            rowB.Nein += (float)drvRwbP["Nein"];
            rowB.Neind += (float)drvRwbP["Neind"];
            rowB.Tein += (float)drvRwbP["Tein"];
            rowB.NBue += (float)drvRwbP["NBue"];
            rowB.NBued += (float)drvRwbP["NBued"];
            rowB.TBue += (float)drvRwbP["TBue"];
            rowB.NKue += (float)drvRwbP["NKue"];
            rowB.NKued += (float)drvRwbP["NKued"];
            rowB.TKue += (float)drvRwbP["TKue"];
            rowB.Nue += (float)drvRwbP["Nue"];
            rowB.Nued += (float)drvRwbP["Nued"];
            rowB.Tue += (float)drvRwbP["Tue"];
            rowB.hs += (float)drvRwbP["hs"];
            rowB.hsmax += (float)drvRwbP["hsmax"];
            rowB.VQzu += (float)drvRwbP["VQzu"];
            rowB.QzuMax += (float)drvRwbP["QzuMax"];
            rowB.VQBue += (float)drvRwbP["VQBue"];
            // The process column QBueMax is summed into QBueMaxProzess, because the summary row
            // keeps its own QBuemax from the inventory.
            rowB.QBueMaxProzess += (float)drvRwbP["QBueMax"];
            rowB.VQKue += (float)drvRwbP["VQKue"];
            rowB.QKueMaxProzess += (float)drvRwbP["QKueMax"];
            rowB.VQue += (float)drvRwbP["VQue"];
            rowB.QueMax += (float)drvRwbP["QueMax"];
            rowB.VQuein += (float)drvRwbP["VQuein"];
            rowB.QueinMax += (float)drvRwbP["QueinMax"];
            rowB.VQabdr += (float)drvRwbP["VQabdr"];

        }

        /// <summary>
        /// Creates countSG substance rows numbered 1 to countSG for one summary row; substance IDs
        /// are taken to run consecutively from 1, and a countSG of zero creates none.
        /// </summary>
        private static void CalculateSG(ref KosimProcess dsKosimProcess, KosimProcess.RegenwasserbehandlungBilanzRow rowB, int idRL, int countSG, int iSimtyp, Processtyp pTyp, List<int> listRwbIds)
        {
            for (int i = 1; i <= countSG; i++)
            {
                KosimProcess.RegenwasserbehandlungBilanzSGRow rowSG = dsKosimProcess.RegenwasserbehandlungBilanzSG.NewRegenwasserbehandlungBilanzSGRow();
                RowInitSG(ref rowSG);

                rowSG.Simulationstyp = iSimtyp;
                rowSG.Prozesstyp = rowB.Prozesstyp;

                rowSG.IDRechenlauf = idRL;
                rowSG.IDStoffgroesse = i;
                // The display name is looked up by substance ID and simulation type, and WriteSG
                // writes it out next to the ID.
                rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);

                // The same filter selects both the inventory substance rows and the process
                // substance rows of this substance.
                string where = "(Simulationstyp = '" + iSimtyp + "')";
                where += " AND (IDRechenlauf = '" + idRL + "')";
                where += " AND (IDStoffgroesse = '" + i + "')";

                DataView drRwb_SGs = new DataView(dsKosimProcess.RegenwasserbehandlungBestandSG, where, null, DataViewRowState.CurrentRows);
                foreach (DataRowView drvRwbSg in drRwb_SGs)
                {
                    // As in the process sums, only facilities collected in Calculate contribute.
                    if (listRwbIds.Contains((int)drvRwbSg["Id"]))
                    {
                        // Abbauleistung and Mindestkonzentration are summed across facilities, not
                        // averaged.
                        rowSG.Abbauleistung += (float)drvRwbSg["Abbauleistung"];
                        rowSG.Mindestkonzentration += (float)drvRwbSg["Mindestkonzentration"];
                    }
                }


                // Calculate only passes LFZ or MJW, so one of the two views is chosen here.
                DataView drRWBProzessSG = null;
                switch (pTyp)
                {
                    case Processtyp.LFZ:
                        drRWBProzessSG = new DataView(dsKosimProcess.RWBProzessSGLFZ, where, null, DataViewRowState.CurrentRows);
                        break;
                    case Processtyp.MJW:
                        drRWBProzessSG = new DataView(dsKosimProcess.RWBProzessSGMJW, where, null, DataViewRowState.CurrentRows);
                        break;
                }

                // Loads are summed per facility; the concentrations below are derived from these
                // totals.
                foreach (DataRowView drvRwbPSg in drRWBProzessSG)
                {
                    if (listRwbIds.Contains((int)drvRwbPSg["Id"]))
                    {
                        rowSG.SFzu += (float)drvRwbPSg["SFzu"];
                        rowSG.SFBue += (float)drvRwbPSg["SFBue"];
                        rowSG.SFKue += (float)drvRwbPSg["SFKue"];
                        rowSG.SFQdr += (float)drvRwbPSg["SFQdr"];
                        rowSG.SFue += (float)drvRwbPSg["SFue"];
                        rowSG.SFabUndSFue += (float)drvRwbPSg["SFabUndSFue"];

                    }
                }

                // A concentration is the load times 1000 divided by the summed volume, for example
                // SFzu 5 and VQzu 2000 give Czu 2.5; a zero volume leaves the value at the zero
                // set by RowInitSG.
                if (rowB.VQzu != 0)
                {
                    rowSG.Czu = rowSG.SFzu * 1000 / rowB.VQzu;
                }
                if (rowB.VQBue != 0)
                {
                    rowSG.CBue = rowSG.SFBue * 1000 / rowB.VQBue;
                }
                if (rowB.VQKue != 0)
                {
                    rowSG.CKue = rowSG.SFKue * 1000 / rowB.VQKue;
                }
                // The drain concentration pairs the SFQdr load with the VQabdr volume.
                if (rowB.VQabdr != 0)
                {
                    rowSG.Cdr = rowSG.SFQdr * 1000 / rowB.VQabdr;
                }
                if (rowB.VQue != 0)
                {
                    rowSG.Cue = rowSG.SFue * 1000 / rowB.VQue;
                }

                // Frachtrate is the retained load per filter area, for example (12 − 4) / 200 =
                // 0.04; a zero or negative area gives NaN instead of a division.
                if (rowB.Filterflaeche > 0)
                {
                    rowSG.Frachtrate = (rowSG.SFzu - rowSG.SFue) / rowB.Filterflaeche;
                }
                else
                {
                    rowSG.Frachtrate = Single.NaN;
                }

                // The row is added only after all its sums and derived values are set.
                dsKosimProcess.RegenwasserbehandlungBilanzSG.AddRegenwasserbehandlungBilanzSGRow(rowSG);
            }
        }

        /// <summary>
        /// Sets the process type and zeroes the accumulated process columns, while leaving the
        /// inventory sums from Einstauhoehe to QBuemax untouched; this is what lets the MJW row
        /// keep the copied inventory values. HydrWirk, VFehler and VFehlerProzent are not touched
        /// by AddRowValues, so they keep this zero.
        /// </summary>
        private static void InitBilanz(KosimProcess.RegenwasserbehandlungBilanzRow rowB, Processtyp pTyp)
        {
            rowB.Prozesstyp = (int)pTyp;
            rowB.Nein = 0;
            rowB.Neind = 0;
            rowB.Tein = 0;
            rowB.NBue = 0;
            rowB.NBued = 0;
            rowB.TBue = 0;
            rowB.NKue = 0;
            rowB.NKued = 0;
            rowB.TKue = 0;
            rowB.Nue = 0;
            rowB.Nued = 0;
            rowB.Tue = 0;
            rowB.hs = 0;
            rowB.hsmax = 0;
            rowB.VQzu = 0;
            rowB.QzuMax = 0;
            rowB.VQBue = 0;
            rowB.QBueMaxProzess = 0;
            rowB.VQKue = 0;
            rowB.QKueMaxProzess = 0;
            rowB.VQue = 0;
            rowB.QueMax = 0;
            rowB.VQuein = 0;
            rowB.QueinMax = 0;
            rowB.VQabdr = 0;
            rowB.HydrWirk = 0;
            rowB.VFehler = 0;
            rowB.VFehlerProzent = 0;

        }
        #endregion
    }

}
