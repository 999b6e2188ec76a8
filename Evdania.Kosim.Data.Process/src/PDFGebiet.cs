/*
 * Builds the catchment-area section of a PDF report from a process dataset and an inventory
 * dataset. It writes one data block per matching Gebiet row, then one per matching Aussengebiet
 * row, and ends with a summary block. The constructor fixes the column dividers, derives every
 * cell rectangle from them, chooses a sort expression and then prints at once, so all layout has
 * to be ready before Print runs. Each block is opened with NewDS and closed with EndDS, and its
 * cells are placed by WriteCell in groups whose column argument runs 0 to 3, one per column. The
 * summary adds up balance rows, merges substance rows by name and turns the summed loads into
 * concentrations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Shapes;

using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Writing happens entirely inside the constructor, so a new instance has already added its
    /// page, blocks and border to the shared document when it returns.
    /// </summary>
    public class PDFGebiet : PDFElement
    {

        /// <summary>
        /// Sort expression passed to ProcessDataQuery.GetBestaende. It affects only the Gebiet
        /// blocks; the Aussengebiet blocks keep table order.
        /// </summary>
        private string order = "";

        /// <summary>
        /// Reads the sort setting and both datasets from the manager. Column positions must exist
        /// before InitRCs, and both must run before Print, because every cell rectangle is derived
        /// from them.
        /// </summary>
        public PDFGebiet(ProcessManager manager)
        {
            // Array die die Positionen speichert
            posY = new float[4];
            // Reset to zero before any data block is opened.
            dsStartY = 0;
            dsHeight = 0;

            // initialisierung der Spalten x-werte
            InitCols();
            // Initialisierung der Rechtecke, welche für den Datenblock zuständig sind
            InitRCs();

            // In calculation order, rows are sorted by Order with Bezeichnung as the tie breaker;
            // any other sort kind sorts by name only.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            // Schreibe PDF
            Print(manager.dsKosimProcess, manager.dsKosimInventory);
        }

        /// <summary>
        /// Places the three vertical dividers 4, 8.5 and 13 units right of the left edge of dps,
        /// which splits the table into four columns: 4, 4.5, 4.5 units, and the remainder up to the
        /// right edge.
        /// </summary>
        private void InitCols()
        {
            colLineBld1 = dps.X + 4f;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13f;
        }

        private void InitRCs()
        {
            // One text line is one and a half times the font size, converted from points. For
            // example, a 10 pt font gives a 15 pt line height.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            // Gesamter Block
            rcHeader = dps;
            // The header keeps the full width of dps and is 18 pt taller than the bold font.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);
            // Block1
            cn = rcHeader;
            cn.X += PointToCm(2);
            // Block 1 starts 2 pt right of the left edge, and its width is 4 pt short of the first
            // divider, so it ends 2 pt before colLineBld1.
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;
            // Block2
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.5f;
            rcC2Einheit.Width = 0.5f;
            // The unit box is pinned to the right end of its column with a 2 pt gap before the
            // divider. The label box, 1.5 units wide, sits at the left end.
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;
            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            // The value box fills the space between label and unit with 2 pt on each side. Example
            // for column 2: it spans 4.5 units; the label ends at colLineBld1 + 2 pt + 1.5 and the
            // unit starts at colLine1 − 0.5 − 2 pt. That leaves the value a width of 2.5 − 6 pt,
            // ending 2 pt before the unit.
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            // Block3
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.5f;
            rcC3Einheit.Width = 0.8f;
            // Column 3 uses the same layout with a 0.8 unit wide unit box, which fits longer unit
            // texts such as cbm/a.
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;
            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

            // Block4
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.5f;
            rcC4Einheit.Width = 0.6f;
            // The last column has no divider to its right, so its unit box is aligned to the right
            // edge of the header instead.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;
            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }

        /// <summary>
        /// Iniitialisiert das PDF-Dokument
        /// </summary>
        private void Print(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {
            // The report name comes from the resource manager and serves as the bookmark text.
            berichtsname = ProcessManager.rmStr.GetString("Gebiete");

            page = doc.AddPage();
            // The page count is read after AddPage, so the bookmark points to the page just added.
            WriteBookmark(berichtsname, doc.Pages.Count);

            // The order matters: the page header and table header go first, then the data blocks,
            // which move posDSy downward as they are written.
            WriteHeader();
            WriteTableHeader();
            WritePdf(dsKosimProcess, dsKosimInventory);

            // The border is drawn only after the vertical position has been refreshed from posDSy,
            // once all blocks, including the summary, are on the page.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        /// <summary>
        /// Erstellt das PDF-Dokument
        /// </summary>
        private void WritePdf(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {
            // Gebiete
            IEnumerable<DataRow> gebiet = ProcessDataQuery.GetBestaende(dsKosimProcess.GebietBestand, simtype, idRL, order);
            rowsCountBeschreibung = 7;

            foreach (DataRow rowG_B in gebiet)
            {
                // Typed view of the same row; the code uses it only for Bezeichnung when looking
                // up fD in the inventory.
                KosimProcess.GebietBestandRow row = rowG_B as KosimProcess.GebietBestandRow;
                NewDS();

                // The first cell group holds the bold name in column 0, the area type, the paved
                // area in hectares and Qt24. The column argument runs 0 to 3 within each group.
                WriteCell(null, rowG_B["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(PDFResxVariablen.GebietstypAsString, rowG_B["GebietstypAsString"], 0, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(PDFResxVariablen.FlaecheBef, PDFResxIndicies.ba, rowG_B["FlaecheBef"], 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Qt24, rmInd.GetString("Td"), rowG_B["Qt24"], 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(PDFResxVariablen.Beschreibung, rowG_B["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                WriteCell(PDFResxVariablen.Einwohnerwerte, rowG_B["Einwohnerwerte"], 3, rmEinh.GetString("E"), 1, fontTxt, FCE.nichtdefiniert);
                // GetFdByName returns fD and writes a second value into f through the ref
                // argument. That f later becomes dAba in WriteStoffgroessen. If the lookup leaves
                // it at 0, every SF factor prints as 0.
                double f = 0;
                double fd = Gebiet.GetFdByName(dsKosimInventory, row.Bezeichnung, ref f);
                // Unlike the neighbouring cells, the fD label is a literal and its index text is
                // empty.
                WriteCell("fD", "", fd, 2, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Qtx, rmInd.GetString("Tx"), rowG_B["Qtx"], 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                int id = 0;
                // The yearly values and substance rows are written only when ID can be read.
                // Otherwise the block ends after its first two cell groups.
                if (rowG_B.ReadValue("ID", ref id))
                {
                    WriteJahresWerte(dsKosimProcess, rowG_B, simtype, idRL, id);
                    WriteStoffgroessen(dsKosimProcess, simtype, idRL, id, f);
                }

                EndDS();
            }

            // AussenGebiete
            IEnumerator<KosimProcess.AussengebietBestandRow> aussen
                = dsKosimProcess.AussengebietBestand.Where((c) => c.Simulationstyp == (int)simtype && c.IDRechenlauf == idRL).GetEnumerator();
            // Outer areas are filtered by simulation type and run only and are written in table
            // order, without the sort expression used for Gebiet rows.
            while (aussen.MoveNext() == true)
            {
                KosimProcess.AussengebietBestandRow rowAG_B = aussen.Current;
                // Computed before the block opens. A value of −1 means the area has no runoff
                // parameter set.
                float nbrutto = GetNBrutto(dsKosimProcess, rowAG_B.ID);

                NewDS();

                WriteCell(null, rowAG_B.Bezeichnung, 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                // Outer areas have no type column in their row, so the type cell always shows the
                // fixed text AG.
                WriteCell(PDFResxVariablen.GebietstypAsString, "AG", 0, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(PDFResxVariablen.FlaecheBef, rmInd.GetString("Eb"), rowAG_B.FlaecheBef, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                KosimProcess.AussengebietProzessMJWRow rowAG_MJW
                    = dsKosimProcess.AussengebietProzessMJW.Where((c) => c.Simulationstyp == (int)simtype && c.IDRechenlauf == idRL && c.ID == rowAG_B.ID).FirstOrDefault();
                // Without a yearly row for this ID, the block holds only name, type and total
                // paved area.
                if (rowAG_MJW != null)
                {
                    // Quantities that outer areas do not carry are passed as null. The labels and
                    // units still appear, in the columns they occupy in the Gebiet blocks.
                    WriteCell(PDFResxVariablen.Qt24, rmInd.GetString("Td"), null, 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(PDFResxVariablen.Beschreibung, rowAG_B.Beschreibung, 0, null, 0, fontTxt, FCE.Beschreibung);
                    WriteCell(PDFResxVariablen.Einwohnerwerte, null, 3, rmEinh.GetString("E"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.FlaecheUnbef, rmInd.GetString("Enb"), rowAG_B.FlaecheUnbef, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.Qtx, rmInd.GetString("Tx"), null, 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.Wasserverbrauch, null, 1, rmEinh.GetString("l/E/d"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.FlaecheTeilbef, rmInd.GetString("Etb"), rowAG_B.FlaecheTeilbef, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    // The −1 from GetNBrutto is printed as a dash instead of a number.
                    if (nbrutto >= 0.0f)
                    {
                        WriteCell(rmVar.GetString("NBruttoLFZ"), rmInd.GetString("brutto"), nbrutto, 1, rmEinh.GetString("mm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }
                    else
                    {
                        WriteCell(rmVar.GetString("NBruttoLFZ"), rmInd.GetString("brutto"), "-", 1, rmEinh.GetString("mm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }

                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qs24"), null, 2, rmEinh.GetString("l/s"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("FlaecheNat"), rmInd.GetString("Enat"), rowAG_B.FlaecheNat, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    // For outer areas, the VQT row shows the base runoff volume, with index B
                    // instead of T.
                    WriteCell(rmVar.GetString("VQT"), rmInd.GetString("B"), rowAG_MJW.VQBasis, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qf24"), rmInd.GetString("F"), null, 2, rmEinh.GetString("l/s"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("FlaecheGes"), rmInd.GetString("E"), rowAG_B.FlaecheGes, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("NFW"), rmInd.GetString("RTr"), null, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qf24spezifisch"), rmInd.GetString("FPrz"), null, 1, rmEinh.GetString("%"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Xstat"), null, 1, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                    // Total runoff is the sum of direct runoff and interflow; WriteBilanz adds
                    // outer areas into its total the same way.
                    WriteCell(rmVar.GetString("VQRgesamt"), rmInd.GetString("R"), rowAG_MJW.VQDirekt + rowAG_MJW.VQInterflow, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("PeriodeFW"), null, 0, rmEinh.GetString("-"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("PeriodeWD"), null, 0, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQMW"), rmInd.GetString("M"), null, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    // Stoffgroessen
                    var avm_sg = dsKosimProcess.AussengebietProzessSGMJW.Where((c) => c.Simulationstyp == (int)simtype && c.IDRechenlauf == idRL && c.ID == rowAG_B.ID);

                    // The blank line is added only when at least one substance row exists, so
                    // blocks without substances end without a gap.
                    if (avm_sg.Count() > 0)
                    {
                        SpaceLine();
                    }
                    foreach (KosimProcess.AussengebietProzessSGMJWRow rowAGSG_MJW in avm_sg)
                    {
                        // Each substance gets one cell group: its name in column 0, then base,
                        // natural-runoff and total concentrations in columns 1 to 3.
                        WriteCell(null, rowAGSG_MJW.Stoffgroesse, 3, null, 0, fontTxt, FCE.Stoffgroesse);
                        WriteCell(rmVar.GetString("Cbasis"), rmInd.GetString("T"), rowAGSG_MJW.CBasis, 1, rmEinh.GetString("mg/l"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("CRnatuerlich"), rmInd.GetString("Rn"), rowAGSG_MJW.CDirekt, 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Cgesamt"), rmInd.GetString("Ges"), rowAGSG_MJW.CGesamt, 1, rmEinh.GetString("mg/l"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }
                }

                EndDS();
            }

            // Bilanz
            WriteBilanz(dsKosimProcess);
        }

        private string GetPeriodeWasservebrauch(KosimProcess dsKosimProcess, int idTW)
        {
            // The row is looked up by ID within the current run and simulation type. Only the
            // first match is returned.
            DataRow[] rows = new DataRow[] { ProcessDataQuery.GetBestand(dsKosimProcess.ParamTWABestand, simtype, idRL, idTW) }.Where(r => r != null).ToArray();

            // The array holds at most the one non-null row from GetBestand, so this loop runs zero
            // or one time. With no row it falls through to the empty string.
            for (int i = 0; i < rows.Length; i++)
            {
                return ((KosimProcess.ParamTWABestandRow)rows[i]).PeriodeWasserverbrauch;
            }

            return "";
        }

        private string GetPeriodeFremdwasser(KosimProcess dsKosimProcess, int idTW)
        {
            // Same lookup as GetPeriodeWasservebrauch, but it returns the infiltration-water
            // period of the row, or an empty string when no row matches.
            DataRow[] rows = new DataRow[] { ProcessDataQuery.GetBestand(dsKosimProcess.ParamTWABestand, simtype, idRL, idTW) }.Where(r => r != null).ToArray();

            for (int i = 0; i < rows.Length; i++)
            {
                return ((KosimProcess.ParamTWABestandRow)rows[i]).PeriodeFremdwasseranfall;
            }

            return "";
        }

        private float GetNBrutto(KosimProcess dsKosimProcess, int idGebiet)
        {
            // A result of 0 is treated as no runoff parameter set for the area.
            int pa = FlaecheBestand.GetParametersatzAbfluss(dsKosimProcess, idGebiet);
            if (pa != 0)
            {
                return NiederschlagProzessMJW.GetBruttoRegen(dsKosimProcess, pa);
            }

            // −1 marks a missing value. Callers test for values at or above zero and print a dash
            // otherwise.
            return -1f;
        }

        /// <param name="dAba">Befestigte Fläche des aktuellen Gebietes</param>
        private void WriteStoffgroessen(KosimProcess dsKosimProcess, Simulationstyp simtype, int rechenlauf, int id, double dAba)
        {
            // The query uses the idRL field, not the rechenlauf argument, together with the given
            // area ID.
            var rows = ProcessDataQuery.GetStoffgroessen(dsKosimProcess.GebietProzessSGMJW, simtype, idRL, id);
            if (rows.Count() > 0)
            {
                SpaceLine();
            }
            foreach (DataRow rows_SG in rows)
            {
                // Same four-column pattern as the other blocks: substance name first, then Ct, the
                // SF factor and CRgesamt.
                WriteSGCell(0, rows_SG["Stoffgroesse"]);

                WriteDataCell(1, "Ct", "T", rows_SG["CT"], 1, "mg/l");

                // The paved-area load is divided by the paved area. For example, 120 over 4 ha
                // gives 30 kg/ha/a. If the area is zero or less, the factor is 0, so nothing is
                // divided by zero. The cell is unboxed as float, so the column must hold a float
                // value.
                double faktor = (dAba > 0) ? (double)((float)rows_SG["SFRbefestigt"]) / dAba : 0.0f;
                WriteDataCell(2, "SF", "Rsb", faktor, 0, "kg/ha/a");

                WriteDataCell(3, "CRgesamt", "R", rows_SG["CRgesamt"], 1, "mg/l");
            }
        }

        /// <summary>
        /// Collects the water-use parameter row, gross precipitation and both period texts before
        /// anything is written. The yearly row decides whether the last four cell groups appear at
        /// all.
        /// </summary>
        private void WriteJahresWerte(KosimProcess dsKosimProcess, DataRow drvGebietB, Simulationstyp simtype, int rechenlauf, int id)
        {
            int idTWA = drvGebietB.GetValue<int>("IDTWAbflussspende");

            DataRow drTWAB = ProcessDataQuery.GetBestand(dsKosimProcess.ParamTWABestand, simtype, rechenlauf, idTWA);

            float nbrutto = GetNBrutto(dsKosimProcess, (int)drvGebietB["ID"]);
            string pe_wasser = GetPeriodeWasservebrauch(dsKosimProcess, (int)drvGebietB["IDTWAbflussspende"]);
            string pe_fremd = GetPeriodeFremdwasser(dsKosimProcess, (int)drvGebietB["IDTWAbflussspende"]);

            DataRow drGebietMJW = ProcessDataQuery.GetJahreswerte(dsKosimProcess.GebietProzessMJW, simtype, rechenlauf, id);

            // Without a yearly row for this area, none of the groups below are written and the
            // block ends after its first two groups.
            if (drGebietMJW != null)
            {
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // With no water-use parameter row, the water-use cell keeps its label and unit but
                // gets a null value.
                if (drTWAB != null)
                {
                    WriteCell(PDFResxVariablen.Wasserverbrauch, drTWAB["SpezifischerWasserverbrauch"], 1, rmEinh.GetString("l/E/d"), 1, fontTxt, FCE.nichtdefiniert);
                }
                else
                {
                    WriteCell(PDFResxVariablen.Wasserverbrauch, null, 1, rmEinh.GetString("l/E/d"), 1, fontTxt, FCE.nichtdefiniert);
                }

                WriteCell(PDFResxVariablen.FlaecheUnbef, rmInd.GetString("Enb"), drvGebietB["FlaecheUnbef"], 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                if (nbrutto >= 0.0f)
                {
                    WriteCell(PDFResxVariablen.NBruttoLFZ, rmInd.GetString("brutto"), nbrutto, 1, rmEinh.GetString("mm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                }
                else
                {
                    WriteCell(PDFResxVariablen.NBruttoLFZ, rmInd.GetString("brutto"), "-", 1, rmEinh.GetString("mm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                }

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Qs24, drvGebietB["Qs24"], 2, rmEinh.GetString("l/s"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.FlaecheNat, rmInd.GetString("Enat"), drvGebietB["FlaecheNat"], 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.VQT, rmInd.GetString("T"), drGebietMJW["VQT"], 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Qf24, rmInd.GetString("F"), drvGebietB["Qf24"], 2, rmEinh.GetString("l/s"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.FlaecheGes, rmInd.GetString("E"), drvGebietB["FlaecheGes"], 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.NFW, rmInd.GetString("RTr"), drGebietMJW["NFW"], 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Qf24spezifisch, rmInd.GetString("FPrz"), drvGebietB["Qf24spezifisch"], 1, rmEinh.GetString("%"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Xstat, drvGebietB["X"], 1, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.VQRgesamt, rmInd.GetString("R"), drGebietMJW["VQRgesamt"], 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                // The period texts come from the parameter row and are empty strings when it is
                // missing.
                WriteCell(PDFResxVariablen.PeriodeFW, pe_fremd, 0, rmEinh.GetString("-"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.PeriodeWD, pe_wasser, 0, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.VQMW, rmInd.GetString("M"), drGebietMJW["VQMW"], 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }
        }

        /// <summary>
        /// Builds the summary block: Gebiet totals come from one balance row, outer-area totals are
        /// added on top, and substance rows are merged by name before concentrations are derived.
        /// </summary>
        private void WriteBilanz(KosimProcess dsKosimProcess)
        {
            RectangleF rcWert = this.dps;
            bool hasBilanz = false;

            // The marked background is six text lines tall, plus one line per substance counted
            // for this simulation type. Each line is one text height plus 2 pt; with three
            // substances that makes nine such lines.
            rcWert.Height = 6 * PointToCm(CmToPoint(this.heightTxt) + 2);
            rcWert.Height = rcWert.Height + (Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) * PointToCm(CmToPoint(this.heightTxt) + 2));

            #region variablen Initialisieren
            double QS24 = 0;
            double QT24 = 0;
            double QF24 = 0;
            double Qf24spezifisch = 0;
            double QTX = 0;

            double Flaeche_befestigt = 0;
            double Flaeche_gesamt = 0;
            double Flaeche_Teil = 0;
            double Flaeche_Natuer = 0;
            double Flaeche_unbefesitgt = 0;

            double Bilanz_NFW = 0;
            double Vqr_gesamt = 0;
            double Vqr_befestigt = 0;
            double VQT = 0;
            double VQMW = 0;

            List<SG_Bilanz> SG = new List<SG_Bilanz>();
            #endregion

            // Only the first MJW balance row for this type and run is used. Since the totals start
            // at zero, they equal that row's values.
            KosimProcess.GebietBilanzRow GebietRow = dsKosimProcess.GebietBilanz.Where(c => c.Simulationstyp == (int)simtype && c.Prozesstyp == (int)Processtyp.MJW && c.IDRechenlauf == idRL).FirstOrDefault();
            var GebietBilanz_SG = dsKosimProcess.GebietBilanzSG.Where(c => c.Simulationstyp == (int)simtype && c.Prozesstyp == (int)Processtyp.MJW && c.IDRechenlauf == idRL);
            if (GebietRow != null)
            {
                QS24 += GebietRow.Qs24;
                QT24 += GebietRow.Qt24;
                QF24 += GebietRow.Qf24;
                Qf24spezifisch += GebietRow.Qf24spezifisch;
                QTX += GebietRow.Qtx;

                Flaeche_befestigt += GebietRow.FlaecheBef;
                Flaeche_gesamt += GebietRow.FlaecheGes;
                Flaeche_Natuer += GebietRow.FlaecheNat;
                Flaeche_Teil += GebietRow.FlaecheTeilbef;
                Flaeche_unbefesitgt += GebietRow.FlaecheUnbef;

                Bilanz_NFW += GebietRow.NFW;
                Vqr_gesamt += GebietRow.VQRgesamt;
                Vqr_befestigt += GebietRow.VQRbefestigt;
                VQT += GebietRow.VQT;
                VQMW += GebietRow.VQMW;
            }

            // Substance rows are merged by name: the first occurrence creates an entry, and later
            // ones add their paved, total and base loads to it.
            foreach (KosimProcess.GebietBilanzSGRow GebietRow_SG in GebietBilanz_SG)
            {
                var s = SG.Find(f => f.SG == GebietRow_SG.Stoffgroesse);

                if (s == null)
                {
                    SG.Add(new SG_Bilanz(GebietRow_SG.Stoffgroesse, (double)GebietRow_SG.SFRbefestigt, (double)GebietRow_SG.SFRgesamt, (double)GebietRow_SG.SFT));
                }
                else
                {
                    s.AddiereValues(GebietRow_SG.SFRbefestigt, GebietRow_SG.SFRgesamt, GebietRow_SG.SFT);
                }
            }

            KosimProcess.AussengebietBilanzRow AussengebietRow = dsKosimProcess.AussengebietBilanz.Where(c => c.Simulationstyp == (int)simtype && c.Prozesstyp == (int)Processtyp.MJW && c.IDRechenlauf == idRL).FirstOrDefault();
            var AussengebietBilanz_SG = dsKosimProcess.AussengebietBilanzSG.Where(c => c.Simulationstyp == (int)simtype && c.Prozesstyp == (int)Processtyp.MJW && c.IDRechenlauf == idRL);
            if (AussengebietRow != null)
            {
                Flaeche_befestigt += AussengebietRow.FlaecheBef;
                Flaeche_gesamt += AussengebietRow.FlaecheGes;
                Flaeche_Natuer += AussengebietRow.FlaecheNat;
                Flaeche_Teil += AussengebietRow.FlaecheTeilbef;
                Flaeche_unbefesitgt += AussengebietRow.FlaecheUnbef;

                // Outer areas add their areas, direct plus interflow runoff, base volume and total
                // volume. They add nothing to the flows, to NFW or to the paved runoff volume.
                Vqr_gesamt += AussengebietRow.VQDirekt + AussengebietRow.VQInterflow;
                VQT += AussengebietRow.VQBasis;
                VQMW += AussengebietRow.VQGesamt;
            }

            foreach (KosimProcess.AussengebietBilanzSGRow AussengebietRow_SG in AussengebietBilanz_SG)
            {
                var s = SG.Find(f => f.SG == AussengebietRow_SG.Stoffgroesse);

                if (s == null)
                {
                    // Outer-area substance loads count toward the total and base loads only; the
                    // paved load is 0.
                    SG.Add(new SG_Bilanz(AussengebietRow_SG.Stoffgroesse, 0, (double)AussengebietRow_SG.SFGesamt, (double)AussengebietRow_SG.SFBasis));
                }
                else
                {
                    s.AddiereValues(0, AussengebietRow_SG.SFGesamt, AussengebietRow_SG.SFBasis);
                }
            }
            // Loads become concentrations only once both balance sources have been summed, so each
            // concentration uses the final volumes.
            if (SG.Count > 0)
            {
                // Konzentrationen
                CalculateKonzentration(SG, Vqr_gesamt, Vqr_befestigt, VQT);
            }

            // The summary is written only if at least one of the two balance rows exists.
            // Substance rows alone do not produce it.
            if (GebietRow != null || AussengebietRow != null)
            {
                NewDS();
                if (hasBilanz == false)
                {
                    // Background and outline are drawn before the cells, starting 2 pt above the
                    // block position, so the text lies on top of the filled rectangle.
                    rcWert.Y = posDSy - PointToCm(2f);
                    page.Canvas.DrawRectangle(null, brushMark, rcWert);
                    page.Canvas.DrawRectangle(penLine, null, rcWert);
                    hasBilanz = true;
                }

                WriteCell(null, rmVar.GetString("Summe"), 3, null, 0, fontTxtBold, FCE.Bezeichnung);

                WriteCell(rmVar.GetString("Qs24"), QS24, 2, rmEinh.GetString("l/s"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("FlaecheBef"), rmInd.GetString("Eb"), Flaeche_befestigt, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qt24"), rmInd.GetString("Td"), QT24, 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qf24"), rmInd.GetString("F"), QF24, 2, rmEinh.GetString("l/s"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("FlaecheUnbef"), rmInd.GetString("Enb"), Flaeche_unbefesitgt, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qtx"), rmInd.GetString("Tx"), QTX, 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 1, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qf24spezifisch"), rmInd.GetString("FPrz"), Qf24spezifisch, 1, rmEinh.GetString("%"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("VQT"), rmInd.GetString("T"), VQT, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(null, null, 1, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 1, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("FlaecheNat"), rmInd.GetString("Enat"), Flaeche_Natuer, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("NFW"), rmInd.GetString("RTr"), Bilanz_NFW, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(null, null, 1, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 1, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("FlaecheGes"), rmInd.GetString("E"), Flaeche_gesamt, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("VQRgesamt"), rmInd.GetString("R"), Vqr_gesamt, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                // The explicit casts pick the overload with separate index text and index font for
                // this empty cell.
                WriteCell(null, (string)null, (object)null, 4, null, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 1, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 1, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 1, null, 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("VQMW"), rmInd.GetString("M"), VQMW, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                // Substances are listed in the order they were first seen, Gebiet rows before
                // outer-area rows.
                foreach (SG_Bilanz rowSG in SG)
                {
                    WriteCell(null, rowSG.SG, 3, null, 0, fontTxt, FCE.Stoffgroesse);
                    WriteCell(rmVar.GetString("Ct"), rmInd.GetString("T"), rowSG.CT, 1, rmEinh.GetString("mg/l"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("CRbefestigt"), rmInd.GetString("Rb"), rowSG.CRbefestigt, 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("CRgesamt"), rmInd.GetString("R"), rowSG.CRgesamt, 1, rmEinh.GetString("mg/l"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                }

                EndDS();
            }
        }

        /// <summary>
        /// Berechnung der Konzentrationen
        /// </summary>
        private void CalculateKonzentration(List<SG_Bilanz> lSG, double vqrGes, double vqrBef, double vqrT)
        {
            // Each concentration is load × 1000 / volume. For example, 50 kg/a over 25,000 m³/a
            // gives 2 mg/l. A volume of zero or less leaves that concentration unchanged.
            foreach (SG_Bilanz sg in lSG)
            {
                if (vqrGes > 0)
                {
                    sg.CRgesamt = (sg.SFRgesamt * 1000) / vqrGes;
                }
                if (vqrBef > 0)
                {
                    sg.CRbefestigt = (sg.SFRbefestigt * 1000) / vqrBef;
                }
                if (vqrT > 0)
                {
                    sg.CT = (sg.SFT * 1000) / vqrT;
                }
            }
        }
    }
}
