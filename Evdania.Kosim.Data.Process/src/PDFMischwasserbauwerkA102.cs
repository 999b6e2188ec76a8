/*
 * Turns the combined-sewer structure rows of the process dataset into a PDF report section: one
 * bordered data block per structure, followed by a shaded summary block for the selected
 * calculation run. The constructor picks a sort expression and lays out the column geometry, with
 * InitCols before InitRCs because the rectangles are measured from the column lines. It then calls
 * Print, so creating the object renders the whole section into the inherited document. WritePdf
 * walks the sorted rows, calls WriteMittlereJahresWerte and WriteStoffgroessen for each shown
 * structure, and totals catchment areas for WriteBilanz. Inherited state such as simtype, idRL,
 * posDSy, fonts and cell rectangles is shared by every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using Evdania.Kosim.Data.Process.Properties;
using Evdania.Kosim.Data.Database;


namespace Evdania.Kosim.Data.Process
{
    public class PDFMischwasserbauwerkA102 : PDFElement
    {
        /// <summary>
        /// Sort expression handed to ProcessDataQuery.GetBestaende; it is set in the constructor
        /// before Print runs, so the row order is fixed before any block is written.
        /// </summary>
        private string order = "";

        /// <summary>
        /// Everything happens inside the constructor. posY gets four slots, the geometry is
        /// computed, the sort order is chosen, and Print writes the page. Nothing needs to be
        /// called afterwards.
        /// </summary>
        public PDFMischwasserbauwerkA102(ProcessManager manager)
        {
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;

            // InitRCs reads colLineBld1, colLine1 and colLine2, so this order must stay; reversed,
            // the rectangles would be measured from unset column lines.
            InitCols();
            InitRCs();

            // Calculation-order sorting uses Order and then Bezeichnung as a tie-breaker; any
            // other setting sorts by name alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            Print(manager.dsKosimProcess, manager.dsKosimInventory);
        }

        /// <summary>
        /// Three vertical lines split the table into four columns at 4, 8.5 and 13 units right of
        /// the printable area's left edge. For example, with dps.X = 1 the lines fall at 5, 9.5 and
        /// 14, leaving 4.5 units between the second and third lines and between the third and
        /// fourth.
        /// </summary>
        private void InitCols()
        {
            colLineBld1 = dps.X + 4;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13;
        }

        private void InitRCs()
        {
            // Line height is one and a half times the text font size, converted from points, so a
            // 10 pt font gives 15 pt of height.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            rcHeader = dps;
            // The header band takes the bold font size plus 18 pt of padding.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // First-column text box: it starts 2 pt inside the header's left edge and ends 4 pt
            // before the first column line, so text stays clear of the rule on both sides.
            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            //Spalte 2, 1. Text
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.5f;

            // The unit box is pinned to the right, 2 pt before the next column line. The value box
            // fills the gap between label and unit with 2 pt on each side. With p = PointToCm(2),
            // the value width is 4.5 − 0.5 − 1.5 − 4p = 2.5 − 4p.
            rcC2Einheit.Width = .5f;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;
            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            //Spalte 3, 1. Text
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.6f;

            // Same layout as the second column with a 1.6 wide label and a 0.7 wide unit, so the
            // value width is 4.5 − 0.7 − 1.6 − 4p = 2.2 − 4p.
            rcC3Einheit.Width = .7f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;
            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

            //Spalte 4, 1. Text
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.5f;

            rcC4Einheit.Width = .8f;
            // The last column has no line to its right, so its unit box is aligned to the header's
            // right edge instead. Its value width therefore depends on the page width.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;
            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }

        /// <summary>
        /// The page is added before the bookmark so that doc.Pages.Count points at the new page.
        /// The header and table header come before the body. The border is drawn last, once the
        /// body and summary have been written and RefreshPosY has been given the final block
        /// position.
        /// </summary>
        private void Print(KosimProcess dsKosimProcess, Evdania.Kosim.Data.Inventory.KosimInventory dsKosimInventory)
        {
            berichtsname = ResxStrings.MischwasserbauwerkeA102_PDF;

            page = doc.AddPage();

            WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();
            WriteTableHeader();
            WritePdf(dsKosimProcess, dsKosimInventory);
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        private void WritePdf(KosimProcess dsKosimProcess, Evdania.Kosim.Data.Inventory.KosimInventory dsKosimInventory)
        {
            // Rows come back already filtered by simulation type and run and sorted by the order
            // field.
            IEnumerable<DataRow> rowsBestand = ProcessDataQuery.GetBestaende(dsKosimProcess.MischwasserbauwerkBestand, simtype, idRL, order);

            // Set once before the loop, so the same value applies to every block written below.
            rowsCountBeschreibung = 5;

            // Aba is summed over every returned row, and Abakum keeps the largest cumulative area.
            // Skipped overflow structures still count, because both are updated before the skip
            // check. Example: rows with Aba 3 and 4 and Abakum 5 and 12 give Aba 7 and Abakum 12,
            // so WriteBilanz receives 12.
            double Aba = 0;
            double Abakum = 0;

            foreach (DataRow drvMwbB in rowsBestand)
            {
                KosimProcess.MischwasserbauwerkBestandRow r = (KosimProcess.MischwasserbauwerkBestandRow)drvMwbB;

                Aba += r.Aba;
                Abakum = Math.Max(r.Abakum, Abakum);

                // A structure is hidden when any system row with the same ID has the
                // REGENUEBERLAUF type. Several matching rows simply set the flag again.
                bool showZwischengeschaltet = false;
                foreach (KosimProcess.KosimSystemRow rSys in (from myRow in dsKosimProcess.KosimSystem.AsEnumerable()
                                                              where myRow.ID == ((int)drvMwbB["ID"])
                                                              select myRow))
                {
                    if (rSys.IDTyp == (int)KosimObjekt.Objekttyp.REGENUEBERLAUF)
                    {
                        showZwischengeschaltet = true;
                    }
                }

                if (!showZwischengeschaltet)
                {
                    // NewDS and EndDS bracket each structure's block; every WriteCell for the
                    // structure must fall between them.
                    NewDS();

                    //Zeile 1
                    WriteCell(null, drvMwbB["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);

                    //Zeile 2
                    WriteCell(rmVar.GetString("TypMischwasserbauwerkAsString"), r.TypMischwasserbauwerkAsString, 0, null, 1, fontTxt);
                    WriteCell(PDFResxVariablen.Q, PDFResxIndicies.Drmax, r.Qdrmax, 1, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies);
                    WriteCell(rmVar.GetString("Te"), r.Te, 1, rmEinh.GetString("h"), 3, fontTxt);

                    //Zeile 3
                    WriteCell(rmVar.GetString("Beschreibung"), r.Beschreibung, 0, null, 0, fontTxt, FCE.Beschreibung);

                    // The inventory row is found by name. When it is missing, the flow time prints
                    // as 0 and row 6 (throttle data) is left out entirely.
                    Evdania.Kosim.Data.Inventory.KosimInventory.MischwasserbauwerkRow rowInvMWB = Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.GetByName(dsKosimInventory, r.Bezeichnung);

                    if (rowInvMWB != null)
                    {
                        WriteCell(PDFResxVariablen.tf1, PDFResxIndicies.Max, rowInvMWB.tfDirekt, 1, PDFResxEinheiten.min, 1, fontTxt, fontIndicies);
                    }
                    else
                    {
                        WriteCell(PDFResxVariablen.tf1, PDFResxIndicies.Max, 0, 1, PDFResxEinheiten.min, 1, fontTxt, fontIndicies);
                    }
                    WriteCell(PDFResxVariablen.V1, PDFResxIndicies.spkum, r.VskumA102, 1, rmEinh.GetString("cbm/ha"), 2, fontTxt, fontIndicies);
                    // The surface loading qa is printed with two decimals only for flow-through
                    // and settling tanks. Every other type shows "-".
                    if (r.TypMischwasserbauwerk == (int)KosimObjekt.Objekttyp.DURCHLAUFBECKEN || r.TypMischwasserbauwerk == (int)KosimObjekt.Objekttyp.REGENKLAERBECKEN)
                    {
                        WriteCell(PDFResxVariablen.qa, r.qa, 2, rmEinh.GetString("m/h"), 3, fontTxt);
                    }
                    else
                    {
                        WriteCell(PDFResxVariablen.qa, "-", 1, rmEinh.GetString("m/h"), 3, fontTxt);
                    }

                    //Zeile 4
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.A, PDFResxIndicies.ba, r.Aba, 2, rmEinh.GetString("ha"), 1, fontTxt, fontIndicies);
                    base.WriteCell(null, null, 0, null, 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.V1, PDFResxIndicies.vorh, r.Vvorh, COUNTVOLSTELLEN, rmEinh.GetString("cbm"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert, true);

                    //Zeile 5
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.A, PDFResxIndicies.bakum, r.Abakum, 2, rmEinh.GetString("ha"), 1, fontTxt, fontIndicies);
                    WriteCell(PDFResxVariablen.V1, PDFResxIndicies.stat, r.Vstat, COUNTVOLSTELLEN, rmEinh.GetString("cbm"), 2, fontTxt, fontIndicies);
                    WriteCell(PDFResxVariablen.V1, PDFResxIndicies.Becken, r.Vbecken, COUNTVOLSTELLEN, rmEinh.GetString("cbm"), 3, fontTxt, fontIndicies);


                    //Zeile 6
                    if (rowInvMWB != null)
                    {
                        //Spalte 2
                        WriteSGCell(0, null);

                        // For structures driven by a control, the throttle type cell is left blank
                        // and column 3 shows the literal text "Control" in place of throttle data.
                        if (r.ControlledByCtl)
                        {
                            WriteCell(PDFResxVariablen.TypDrossel, "", 0, null, 1, fontTxt);
                        }
                        else
                        {
                            WriteCell(PDFResxVariablen.TypDrossel, Evdania.Kosim.Data.Inventory.Mischwasserbauwerk.GetDescription((Evdania.Kosim.Data.Inventory.TypDrosselabflussMischwasserbauwerkKind)rowInvMWB.TypDrosselabfluss), 0, null, 1, fontTxt);
                        }

                        //Einträge in Spalte 3+4 je  nach Typ
                        if (r.ControlledByCtl)
                        {
                            WriteCell(PDFResxVariablen.gestDurch, null, "Control", 1, "", 2, fontTxt, fontIndicies);
                            WriteCell(null, null, null, 3, "", 3, fontTxt, fontIndicies);
                        }
                        else if (rowInvMWB.TypDrosselabfluss == (int)Evdania.Kosim.Data.Inventory.TypDrosselabflussMischwasserbauwerkKind.gesteuertDurch)
                        {
                            WriteCell(PDFResxVariablen.gestDurch, null, Evdania.Kosim.Data.Inventory.BauwerkSteuerung.GetNameGesteurtDurch(dsKosimInventory, rowInvMWB.id), 1, "", 2, fontTxt, fontIndicies);
                            WriteCell(null, null, null, 3, "", 3, fontTxt, fontIndicies);
                        }
                        else if (rowInvMWB.TypDrosselabfluss == (int)Evdania.Kosim.Data.Inventory.TypDrosselabflussMischwasserbauwerkKind.druckabhaengig)
                        {
                            WriteCell(PDFResxVariablen.DurchmesserDrossel, null, rowInvMWB.DurchmesserDrossel, 0, "mm", 2, fontTxt, fontIndicies);
                            WriteCell(PDFResxVariablen.Drosselbeiwert, null, rowInvMWB.Drosselbeiwert, 1, "-", 3, fontTxt, fontIndicies);
                        }
                        else if (rowInvMWB.TypDrosselabfluss == (int)Evdania.Kosim.Data.Inventory.TypDrosselabflussMischwasserbauwerkKind.konstant)
                        {
                            WriteCell(PDFResxVariablen.Drosselleist, null, rowInvMWB.DrosselleistungKonstant, 1, "l/s", 2, fontTxt, fontIndicies);
                            WriteCell(null, null, null, 3, "", 3, fontTxt, fontIndicies);
                        }
                        else
                        {
                            WriteCell(null, null, null, 2, "", 2, fontTxt, fontIndicies);
                            WriteCell(null, null, null, 3, "", 3, fontTxt, fontIndicies);
                        }
                    }

                    //Zeile 7+8
                    int ID = 0; // auf ungültigen Wert setzen 
                    if (DataRowTools.ReadValue<int>(drvMwbB, "ID", ref ID))
                    {
                        WriteMittlereJahresWerte(dsKosimProcess, drvMwbB, simtype, idRL, ID);
                        WriteStoffgroessen(r, dsKosimProcess, dsKosimInventory, simtype, idRL, ID, (KosimObjekt.Objekttyp)r.TypMischwasserbauwerk);
                    }


                    EndDS();
                }
            }


            // The larger of the summed and the maximum cumulative area is used as the total area
            // for the summary and for the specific loads computed there.
            WriteBilanz(dsKosimProcess, dsKosimInventory, Math.Max(Aba, Abakum));
        }

        /// <summary>
        /// Writes the summary block for the current run. A shaded, framed rectangle is drawn behind
        /// it, sized in advance from the number of lines the block will take.
        /// </summary>
        private void WriteBilanz(KosimProcess dsKosimProcess, Evdania.Kosim.Data.Inventory.KosimInventory dsKosimInventory, double AbaGes)
        {
            RectangleF pdfRect = this.dps;
            bool firstTime = false;
            // Base height is three lines, each being the text height in points plus 2 pt,
            // converted back.
            pdfRect.Height = 3 * PointToCm(CmToPoint(heightTxt) + 2);

            int Zeilenanzahl;
            bool hasTypesPsi = false;
            // The whole table is scanned, not just the current run, and a single row with
            // TypZusatzanforderungen 2 adds a fourth line per substance.
            foreach (KosimProcess.MischwasserbauwerkBestandRow row in dsKosimProcess.MischwasserbauwerkBestand.Rows)
            {
                if (row.TypZusatzanforderungen == 2)
                {
                    hasTypesPsi = true;
                }
            }
            if (hasTypesPsi)
            {
                Zeilenanzahl = 4;
            }
            else
            {
                Zeilenanzahl = 3;
            }

            // Height grows with the substance count N. With N = 1 it adds Zeilenanzahl lines. With
            // N > 1 it adds Zeilenanzahl + 4 + 3·(N − 2) lines. For example, Zeilenanzahl 4 and N
            // = 3 give 3 + 4 + 4 + 3 = 14 lines. With N = 0 it stays at 3 lines.
            if (Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) == 1) //Wenn nur eine Stoffgröße dann nur zusätzliche Höhe der Zeilen
            {
                pdfRect.Height += Zeilenanzahl * PointToCm(CmToPoint(heightTxt) + 2);
            }
            else if (Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) > 1) //Ansonsten kommen noch die SF dazu
            {
                pdfRect.Height += Zeilenanzahl * PointToCm(CmToPoint(heightTxt) + 2);
                pdfRect.Height += 4 * PointToCm(CmToPoint(heightTxt) + 2);

                pdfRect.Height += (Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) - 2) * 3 * PointToCm(CmToPoint(heightTxt) + 2);
            }

            foreach (KosimProcess.MischwasserbauwerkBilanzRow rowBilanz in dsKosimProcess.MischwasserbauwerkBilanz.Rows)
            {
                // Only balance rows of the current run, simulation type and mean-annual process
                // type are printed. The single & evaluates all three comparisons every time.
                if (rowBilanz.IDRechenlauf == idRL & rowBilanz.Simulationstyp == (int)simtype & rowBilanz.Prozesstyp == (int)Processtyp.MJW)
                {
                    NewDS();

                    // The rectangle is drawn only for the first matching row, 2 pt above its
                    // start. The fill goes first so that the border line is painted over it.
                    if (!firstTime)
                    {
                        //Errrechnung der Grid Höhe
                        pdfRect.Y = posDSy - PointToCm(2);

                        //rows, 2.Rechteck
                        page.Canvas.DrawRectangle(null, brushMark, pdfRect);
                        //rows, 1.Randlinie
                        page.Canvas.DrawRectangle(penLine, null, pdfRect);

                        firstTime = true;
                    }

                    WriteCell(null, PDFResxVariablen.Summe, 0, null, 0, fontTxtBold, FCE.Bezeichnung, true);
                    // The area column shows the total passed in by WritePdf, not a value stored in
                    // the balance row.
                    WriteCell(PDFResxVariablen.A, PDFResxIndicies.ba, AbaGes, 2, PDFResxEinheiten.ha, 1, fontTxt, fontIndicies);
                    WriteCell(PDFResxVariablen.V1, PDFResxIndicies.stat, rowBilanz.Vstat, COUNTVOLSTELLEN, PDFResxEinheiten.cbm, 2, fontTxt, fontIndicies);
                    WriteCell(PDFResxVariablen.V1, PDFResxIndicies.vorh, rowBilanz.Vvorh, COUNTVOLSTELLEN, PDFResxEinheiten.cbm, 3, fontTxt, fontIndicies);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.VQ, PDFResxIndicies.ue, rowBilanz.VQue, COUNTVOLSTELLEN, rmEinh.GetString("cbm/a"), 2, fontTxt, fontIndicies);
                    // e0 comes from the global mean-annual balance for this run rather than from
                    // rowBilanz.
                    WriteCell(PDFResxVariablen.e, PDFResxIndicies.O, BilanzGlobalProzessMJW.GetE0(ref dsKosimProcess, simtype, idRL), 2, " %", 3, fontTxt, fontIndicies);

                    SpaceLine();

                    foreach (KosimProcess.MischwasserbauwerkBilanzSGRow rowSG in dsKosimProcess.MischwasserbauwerkBilanzSG.Rows)
                    {
                        // Substance rows must match the run and the balance row's simulation type,
                        // and must be of the mean-annual process type.
                        if (rowSG.IDRechenlauf == idRL & rowSG.Simulationstyp == rowBilanz.Simulationstyp & rowSG.Prozesstyp == (int)Processtyp.MJW)
                        {
                            WriteCell(null, rowSG.Stoffgroesse, 3, null, 0, fontTxt, FCE.Stoffgroesse);
                            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                            WriteCell(PDFResxVariablen.C, PDFResxIndicies.ue, rowSG.Cue, 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies);
                            // The specific load is written back into the dataset row as well as
                            // printed; the total is 0 when the area is not positive. Example: SFue
                            // 500 kg/a with AbaGes 25 ha gives 20 kg/ha/a.
                            rowSG.SFueskumA102 = (float)(AbaGes > 0d ? rowSG.SFue / AbaGes : 0d);
                            WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ueskum, rowSG.SFueskumA102, COUNTSFSTELLEN, rmEinh.GetString("kg/ha/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert, true);
                            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                            // CSB adds a line with the overflow load in column 3 and the A 128
                            // comparison load in column 4.
                            if (rowSG.Stoffgroesse == "CSB")
                            {
                                WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                                WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue, rowSG.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies);
                                WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue128, rowSG.SFuein128, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert, true);
                            }
                            else if (rowSG.Stoffgroesse == Properties.Resources.AFS63)
                            {
                                // For AFS63, the treatment plant load and the overflow load are
                                // printed side by side, and their sum is printed as the total.
                                // Example: 1200 kg/a plus 300 kg/a gives 1500 kg/a.
                                double SF_KA = this.GetSFKA(dsKosimProcess);
                                WriteCell(PDFResxVariablen.SF, PDFResxIndicies.KA, SF_KA, COUNTSFSTELLEN, "kg/a", 1, fontTxt, fontIndicies);
                                WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue, rowSG.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies);
                                WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ges, SF_KA + rowSG.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert, true);

                                // Both A128 calls below fill this value through ref and always
                                // query the fictitious central basin, whatever the current
                                // simtype. The second call overwrites the result of the first.
                                double RefSGratutilsierungPSI = 0d;
                                if (hasTypesPsi && A128.GetEntlastungsfrachtAFSWGA(ref dsKosimProcess, Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, ref RefSGratutilsierungPSI))
                                {
                                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                                    // The 85 % value is shown only for a fictitious-central-basin
                                    // run; otherwise the cell is left empty. Example: SFue 1000
                                    // kg/a prints as 850 with no decimals.
                                    if (simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN) { WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue85Proz, rowSG.SFue * 0.85, 0, "kg/a", 2, fontTxt, fontIndicies); } else { WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert); }
                                    WriteCell(PDFResxVariablen.SF, PDFResxIndicies.refWGA, RefSGratutilsierungPSI, 0, "kg/a", 3, fontTxt, fontIndicies, FCE.nichtdefiniert, true);

                                }

                                if (A128.GetEntlastungsfrachtAFS(ref dsKosimProcess, Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN, ref RefSGratutilsierungPSI))
                                {
                                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                                    WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert);
                                    WriteCell(PDFResxVariablen.SF, PDFResxIndicies.Ref_102, RefSGratutilsierungPSI, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert, true);
                                }
                            }
                            else
                            {
                                // Every other substance gets only its overflow load in column 3,
                                // and column 4 is left empty.
                                WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue, rowSG.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies);
                                WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);
                            }

                            SpaceLine();
                        }
                    }

                    EndDS();
                }

            }
        }

        /// <summary>
        /// Returns the treatment plant AFS discharge. For a fictitious-central-basin run, the first
        /// A128 row matching the listed type codes wins and ends the search at once. Otherwise, or
        /// when no such row exists, the last LFZ balance row in the whole table is used, whatever
        /// its run. With no match at all the result is 0.
        /// </summary>
        private double GetSFKA(KosimProcess dsKosimProcess)
        {
            double cSFKA = 0;
            if (simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
            {
                foreach (KosimProcess.A128Row myRow in
                      (from myRow in dsKosimProcess.A128.AsEnumerable()

                       where myRow.Field<int>("Simulationstyp") == 8
                       && !(myRow.Field<int>("Bauwerkstyp") == 6)
                       select myRow))
                {
                    return myRow.StoffaustragKaAblaufAFS;
                }
            }

            foreach (KosimProcess.MischwasserbauwerkBilanzRow bilanzRow in dsKosimProcess.MischwasserbauwerkBilanz)
            {
                if (bilanzRow.Prozesstyp == (int)Processtyp.LFZ)
                {
                    cSFKA = bilanzRow.StoffaustragKaAblaufAFS;
                }
            }

            return cSFKA;
        }

        /// <summary>
        /// Adds up to three lines of mean-annual values. Nothing is written when no annual row
        /// exists for this simulation type, run and ID.
        /// </summary>
        private void WriteMittlereJahresWerte(KosimProcess dsKosimProcess, DataRow drvMwbB, Simulationstyp simtype, int rechenlauf, int id)
        {

            DataRow rowMJW = ProcessDataQuery.GetJahreswerte(dsKosimProcess.MischwasserbauwerkProzessMJW, simtype, rechenlauf, id);
            if ((rowMJW) != null)
            {
                //Zeile1
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                // The geometry in column 2 depends on the structure type. Storage and backwater
                // sewers show the storage length, profile height in whole millimetres, and slope.
                // Ditches print "-" because their dimensions are not entered. All other types show
                // length, width and depth.
                if ((int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.SPEICHERKANAL || (int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.STAUKANAL)
                {
                    WriteCell(rmVar.GetString("LaengeSRK"), drvMwbB["Stauraumlaenge"], 2, rmEinh.GetString("m"), 1, fontTxt);
                }
                else if ((int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.MISCHWASSERGRABEN) //Für Mischwassergraben Eingabe von Länge und Breite nicht möglich, daher "-" ausgeben
                {
                    WriteCell(rmVar.GetString("Laenge"), "-", 2, rmEinh.GetString("m"), 1, fontTxt);
                }
                else
                {
                    WriteCell(rmVar.GetString("Laenge"), drvMwbB["Laenge"], 2, rmEinh.GetString("m"), 1, fontTxt);
                }
                // Columns 3 and 4 hold overflow days and overflow duration here, then overflow
                // volume and e0, then the minimum and actual mixing ratio. The minimum ratio is
                // read from the inventory row and the actual ratio from the annual row.
                WriteCell(PDFResxVariablen.n, PDFResxIndicies.ued, rowMJW["Nued"], 1, rmEinh.GetString("d/a"), 2, fontTxt, fontIndicies);
                WriteCell(PDFResxVariablen.T, PDFResxIndicies.ue, rowMJW["Tue"], 1, rmEinh.GetString("h/a"), 3, fontTxt, fontIndicies);

                //Zeile2
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                if ((int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.SPEICHERKANAL || (int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.STAUKANAL)
                {
                    WriteCell(rmVar.GetString("Profilhoehe"), drvMwbB["Profilhoehe"], 0, rmEinh.GetString("mm"), 1, fontTxt);
                }
                else if ((int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.MISCHWASSERGRABEN)
                {
                    WriteCell(rmVar.GetString("Breite"), "-", 2, rmEinh.GetString("m"), 1, fontTxt);
                }
                else
                {
                    WriteCell(rmVar.GetString("Breite"), drvMwbB["Breite"], 2, rmEinh.GetString("m"), 1, fontTxt);
                }

                WriteCell(PDFResxVariablen.VQ, PDFResxIndicies.ue, rowMJW["VQue"], COUNTVOLSTELLEN, rmEinh.GetString("cbm/a"), 2, fontTxt, fontIndicies);
                WriteCell(PDFResxVariablen.e, PDFResxIndicies.O, rowMJW["E0"], 2, rmEinh.GetString("%"), 3, fontTxt, fontIndicies);

                //Zeile3
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                if ((int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.SPEICHERKANAL || (int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.STAUKANAL)
                {
                    WriteCell(rmVar.GetString("Gefaelle"), drvMwbB["Gefaelle"], 2, "°/oo", 1, fontTxt);
                }
                else if ((int)drvMwbB["TypMischwasserbauwerk"] == (int)KosimObjekt.Objekttyp.MISCHWASSERGRABEN) //Für Mischwassergraben Eingabe der Tiefe nicht möglich, daher "-" ausgeben
                {
                    WriteCell(rmVar.GetString("Tiefe"), "-", 2, rmEinh.GetString("m"), 1, fontTxt);
                }
                else
                {
                    WriteCell(rmVar.GetString("Tiefe"), drvMwbB["Tiefe"], 2, rmEinh.GetString("m"), 1, fontTxt);
                }

                WriteCell(PDFResxVariablen.m, PDFResxIndicies.min, drvMwbB["mmin"], 1, rmEinh.GetString("-"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert, true);
                WriteCell(PDFResxVariablen.m, PDFResxIndicies.vorh, rowMJW["Mvorh"], 1, rmEinh.GetString("-"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert, true);

            }

        }

        /// <summary>
        /// Writes one line group per substance of the structure, with the settling effect in column
        /// 2 and the results in columns 3 and 4.
        /// </summary>
        private void WriteStoffgroessen(KosimProcess.MischwasserbauwerkBestandRow rowMwbBest, KosimProcess dsKosimProcess,
        Evdania.Kosim.Data.Inventory.KosimInventory dsKosimInventory, Simulationstyp simtype, int rechenlauf, int id, KosimObjekt.Objekttyp typMWB)
        {
            IEnumerable<DataRow> stoffgroessen = ProcessDataQuery.GetStoffgroessen(dsKosimProcess.MischwasserbauwerkBestandSG, simtype, rechenlauf, id);

            // A spacer is added only when at least one substance exists, so structures without
            // substances end with no blank line.
            if ((stoffgroessen).Count() > 0)
            {
                SpaceLine();
            }

            foreach (KosimProcess.MischwasserbauwerkBestandSGRow drvMwbSG in stoffgroessen)
            {
                //Spalte 1
                WriteSGCell(0, drvMwbSG["Stoffgroesse"]);

                // Negative settling effects are printed as 0. Overflow-type structures always
                // print 0, whatever is stored. Example: −3 becomes 0.
                float absetzwirkung = DataRowTools.GetValue<float>(drvMwbSG, "Absetzwirkung");
                if (absetzwirkung < 0)
                    absetzwirkung = 0;
                if (typMWB == KosimObjekt.Objekttyp.REGENUEBERLAUF)
                {
                    absetzwirkung = 0;
                }

                WriteDataCell(1, "Absetzwirkung", absetzwirkung, 0, "%");

                //Spalte 2,3,4
                int idStoffgroesse = DataRowTools.GetValue<int>(drvMwbSG, "IDStoffgroesse");
                // The process result is looked up by substance ID. Without it, columns 3 and 4 get
                // empty cells and the substance shows only its name and settling effect.
                KosimProcess.MischwasserbauwerkProzessSGMJWRow rowMwBprozSG = (KosimProcess.MischwasserbauwerkProzessSGMJWRow)ProcessDataQuery.GetStoffgroesse(dsKosimProcess.MischwasserbauwerkProzessSGMJW, simtype, rechenlauf, id, idStoffgroesse);
                if (rowMwBprozSG != null)
                {
                    WriteCell(PDFResxVariablen.C, PDFResxIndicies.ue, rowMwBprozSG.Cue, 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies);
                    WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ueskum, rowMwBprozSG.SFueskumA102, COUNTSFSTELLEN, rmEinh.GetString("kg/ha/a"), 3, fontTxt, fontIndicies);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                    // For CSB, column 3 shows the overflow load and column 4 the A 128 comparison
                    // load. Other substances leave column 3 empty and put the overflow load in
                    // column 4.
                    if (drvMwbSG.Stoffgroesse == Properties.Resources.CSB)
                    {
                        WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue, rowMwBprozSG.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies);
                    }
                    else
                    {

                        WriteCell(null, null, COUNTSFSTELLEN, null, 2, fontTxt, FCE.nichtdefiniert);
                    }

                    if (drvMwbSG.Stoffgroesse == Properties.Resources.CSB)
                    {
                        WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue128, rowMwBprozSG.SFuein128, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, fontIndicies);
                    }
                    else
                    {
                        WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue, rowMwBprozSG.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, fontIndicies);

                    }
                }
                else
                {
                    WriteEmptyCell(2);
                    WriteEmptyCell(3);
                }
            }
        }

    }
}
