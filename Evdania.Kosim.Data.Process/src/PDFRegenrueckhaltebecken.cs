/*
 * Renders a PDF report page listing the rows of the RegenrueckhaltebeckenBestand table, with one
 * framed data block per row and a shaded totals block at the end. The constructor resets the
 * layout state, computes the column lines and cell rectangles, and picks a sort expression from
 * the manager's Sortierung setting. It then calls Print, which adds the page and writes its
 * headers, the per-row blocks and the totals. WritePdf and WriteBilanz read only rows whose
 * Simulationstyp and IDRechenlauf match the inherited simtype and idRL. All drawing goes through
 * inherited helpers that share the page, the fonts and the vertical position posDSy.
 */
using System;
using Evdania.Kosim.Data.Database;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET;


namespace Evdania.Kosim.Data.Process
{
    public class PDFRegenrueckhaltebecken : PDFElement
    {
        // Spalten der Zeilen eines Beckens
        private const int Fsp_Ctx1 = 1;
        private const int Fsp_Ctx2 = 2;
        private const int Fsp_Ctx3 = 3;

        /// <summary>
        /// Sort expression for the main DataView. It is set in the constructor before Print runs,
        /// so WritePdf sees the final value.
        /// </summary>
        private string order = "";

        /// <summary>
        /// All rendering happens inside the constructor, so creating the object writes the complete
        /// page into the shared document.
        /// </summary>
        public PDFRegenrueckhaltebecken(ref ProcessManager manager)
        {
            posY = new float[4];

            // Starts with an empty current block before any NewDS call.
            dsStartY = 0;
            dsHeight = 0;

            // InitCols must run first because InitRCs places every cell rectangle relative to
            // colLineBld1, colLine1 and colLine2.
            InitCols();
            InitRCs();

            // With Berechnungsreihenfolge, rows are sorted by Order and ties by Bezeichnung.
            // Otherwise they are sorted by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            // Runs last, after order has been chosen.
            Print(ref manager.dsKosimProcess);

        }

        private void InitCols()
        {
            // The three vertical column lines sit 4, 8.5 and 13 units to the right of the
            // printable area's left edge. For example, with dps.X = 2 they fall at 6, 10.5 and 15.
            colLineBld1 = dps.X + 4;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13f;
        }
        private void InitRCs()
        {
            // Line height is 1.5 times the text font size, converted from points. An 8 pt font
            // gives 12 pt, about 0.42 cm.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            cn = rcHeader;
            cn.X += PointToCm(2);
            // The name cell is inset 2 pt from the left edge and ends one 2 pt gap before the
            // first column line, which is why two gaps are subtracted.
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(2 * 2); //2*Abstaende
            cn.Height = heightTxt;

            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 3 - 1.5f;

            rcC2Einheit.Width = 0.4f;
            // The unit cell is right-aligned 2 pt before the next column line. It is set before
            // the value cell because the value width is derived from its left edge.
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2); //2*Abstaende
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2); //2*Abstaende
            rcC2Wert.Height = heightTxt;
            // The value fills the space between the label and the unit. With dps.X = 2 and
            // PointToCm(2) ≈ 0.0706: the label spans 6.07 to 7.57, the unit starts at 10.03, and
            // the value runs from 7.64 with width ≈ 2.32, ending one gap before the unit.
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.6f;

            rcC3Einheit.Width = 0.4f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2); //2*Abstaende
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2); //2*Abstaende
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.5f;

            rcC4Einheit.Width = 0.6f;
            // The last column's unit cell is aligned to the header's right edge instead of a
            // column line.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2); //2*Abstaende
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2); //2*Abstaende
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;

        }


        private void Print(ref KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Regenrueckhaltebecken_PDF");
            page = doc.AddPage();
            // doc.Pages.Count is read after AddPage, so the bookmark points at the page just
            // added.
            WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();
            WriteTableHeader();
            WritePdf(ref dsKosimProcess);
            // The position is refreshed from posDSy after all blocks are written, so
            // DrawTableBorder can use the final height.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        /// <summary>
        /// Erstellt jeden einzelnen EintragRHB
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            // The run and simulation type are inserted as quoted strings into a DataView RowFilter
            // expression.
            string Filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            Filter += " AND (IDRechenlauf = '" + idRL + "')";

            // CurrentRows leaves out deleted rows; the rows are ordered by the sort expression
            // chosen in the constructor.
            System.Data.DataView dvRHB = new System.Data.DataView(dsKosimProcess.RegenrueckhaltebeckenBestand, Filter, order, System.Data.DataViewRowState.CurrentRows);
            rowsCountBeschreibung = 5;

            foreach (System.Data.DataRowView row in dvRHB)
            {
                // Each basin row is written between NewDS and the EndDS call at the end of the
                // loop body.
                NewDS();

                WriteCell(null, row["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);

                // The first line holds Abefkum, Kfs (in exponential notation) and Qrges in the
                // three data columns. The description follows in the first column.
                WriteCell(rmVar.GetString("Abefkum"), rmInd.GetString("Ebkum"), row["Abefkum"], 2, rmEinh.GetString("ha"), Fsp_Ctx1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCellExponential(   rmVar.GetString("Kfs"), row["Kfs"], 1, rmEinh.GetString("m/s"), Fsp_Ctx2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qrges"), row["Qrges"], 1, rmEinh.GetString("l/s/ha"), Fsp_Ctx3, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Beschreibung"), row["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);

                WriteCell(rmVar.GetString("Aunbefkum"), rmInd.GetString("Enbkum"), row["Aunbefkum"], 2, rmEinh.GetString("ha"), Fsp_Ctx1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCellExponential(  rmVar.GetString("Kfb"), row["Kfb"], 1, rmEinh.GetString("m/s"), Fsp_Ctx2, fontTxt, FCE.nichtdefiniert);

                //Prozess LFZ
                Filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                Filter += " AND (IDRechenlauf = '" + idRL + "')";
                Filter += " AND (ID = '" + row["ID"].ToString() + "')";
                foreach (KosimProcess.RegenrueckhaltebeckenProzessLFZRow rhb in dsKosimProcess.RegenrueckhaltebeckenProzessLFZ.Select(Filter))
                {

                    // The displayed outlet volume is the sum of both outlet volumes, for example
                    // 120.5 + 30 = 150.5.
                    float VQdr = rhb.VQdr1 + rhb.VQdr2;
                    WriteCell(rmVar.GetString("VQdr"), rmInd.GetString("Dr"), VQdr, COUNTVOLSTELLEN,
                        rmEinh.GetString("cbm"), Fsp_Ctx3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    // Filler cells with no text, written in the same sequence as the data cells.
                    WriteCell(null, null, Fsp_Ctx3, null, 0, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                    WriteCell(rmVar.GetString("Ageskum"), rmInd.GetString("Ekum"), row["Ageskum"], 2, rmEinh.GetString("ha"),
                        Fsp_Ctx1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qs"), row["Qs"], 2, rmEinh.GetString("l/h"), Fsp_Ctx2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), rhb.VQue, COUNTSFSTELLEN,
                        rmEinh.GetString("cbm"), Fsp_Ctx3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, Fsp_Ctx3, null, 0, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                    WriteCell(rmVar.GetString("Laenge"), row["Laenge"], 2, rmEinh.GetString("m"), Fsp_Ctx1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qdr1"), rmInd.GetString("Dr1"), row["Qdr1"], 2, rmEinh.GetString("l/s"),
                        Fsp_Ctx2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nued"), rhb.Nued, 1, rmEinh.GetString("d"), Fsp_Ctx3, fontTxt, FCE.nichtdefiniert);

                    WriteCell(null, null, Fsp_Ctx3, null, 0, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                    WriteCell(rmVar.GetString("Breite"), row["Breite"], 2, rmEinh.GetString("m"), Fsp_Ctx1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qdr2"), rmInd.GetString("Dr2"), row["Qdr2"], 2, rmEinh.GetString("l/s"),
                        Fsp_Ctx2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nue"), rhb.Nue, 1, rmEinh.GetString("-"), Fsp_Ctx3, fontTxt, FCE.nichtdefiniert);
                    
                    WriteCell(null, null, Fsp_Ctx3, null, 0, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                    WriteCell(rmVar.GetString("Tiefe"), row["Tiefe"], 2, rmEinh.GetString("m"), Fsp_Ctx1, fontTxt, FCE.nichtdefiniert);
                    // This call and the next two pass an extra true argument, unlike the other
                    // data cells.
                    WriteCell(rmVar.GetString("Nerf"), row["Nerf"], 2, rmEinh.GetString("-"), Fsp_Ctx2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("Nvorh"), rhb.Nvorh, 2, rmEinh.GetString("-"), Fsp_Ctx3, fontTxt, FCE.nichtdefiniert, true);
                    
                    WriteCell(null, null, Fsp_Ctx3, null, 0, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                    WriteCell(rmVar.GetString("Neigung"), row["Neigung"], 1, rmEinh.GetString("-"), Fsp_Ctx1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("V"), row["Vvorh"], COUNTVOLSTELLEN,
                        rmEinh.GetString("cbm"), Fsp_Ctx2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("Verf"), rhb.Verf, COUNTVOLSTELLEN, rmEinh.GetString("cbm"),
                        Fsp_Ctx3, fontTxt, FCE.nichtdefiniert, true);

                    //Prozess SGLF
                    Filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                    Filter += " AND (IDRechenlauf = '" + idRL + "')";
                    Filter += " AND (ID = '" + row["ID"].ToString() + "')";
                    System.Data.DataView dvSGLF = new System.Data.DataView(dsKosimProcess.RRBProzessSGLFZ, Filter, "ID", System.Data.DataViewRowState.CurrentRows);
                    // The spacer line is written only when at least one substance row follows.
                    if (dvSGLF.Count > 0)
                    {
                        SpaceLine();
                    }
                    foreach (System.Data.DataRowView rhbsg in dvSGLF)
                    {
                        // Each substance gets its name, then Dr1 load and concentration, then Dr2,
                        // then the overflow load and concentration.
                        WriteCell(null, rhbsg["Stoffgroesse"], Fsp_Ctx3, null, 0, fontTxt, FCE.Stoffgroesse);
                        WriteCell(null, null, Fsp_Ctx3, null, 1, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                        WriteCell(rmVar.GetString("SFQdr"), rmInd.GetString("Dr1"), rhbsg["SFQdr1"], COUNTSFSTELLEN,
                            rmEinh.GetString("kg"), Fsp_Ctx2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Cdr"), rmInd.GetString("Dr1"), rhbsg["Cdr1"], 1, rmEinh.GetString("mg/l"),
                            Fsp_Ctx3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                        WriteCell(null, null, Fsp_Ctx3, null, 0, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                        WriteCell(null, null, Fsp_Ctx3, null, 1, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                        WriteCell(rmVar.GetString("SFQdr"), rmInd.GetString("Dr2"), rhbsg["SFQdr2"], COUNTSFSTELLEN,
                            rmEinh.GetString("kg"), Fsp_Ctx2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Cdr"), rmInd.GetString("Dr2"), rhbsg["Cdr2"], 1, rmEinh.GetString("mg/l"),
                            Fsp_Ctx3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                        WriteCell(null, null, Fsp_Ctx3, null, 0, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                        WriteCell(null, null, Fsp_Ctx3, null, 1, fontTxt, FCE.nichtdefiniert); //Leerzeichen

                        WriteCell(rmVar.GetString("SFue"), rhbsg["SFue"], COUNTSFSTELLEN, rmEinh.GetString("kg"),
                        Fsp_Ctx2, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Cue"), rhbsg["Cue"], 1, rmEinh.GetString("mg/l"), Fsp_Ctx3, fontTxt, FCE.nichtdefiniert);


                    }
                }

                EndDS();
            }
            // The totals are written once, after all basin blocks.
            WriteBilanz(ref dsKosimProcess);
        }

        /// <summary>
        /// Erstellt die Gesamtbilanz der RHB
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
            System.Drawing.RectangleF rc = dps;
            bool rcFilled = false;

            // The frame holds four text lines, each heightTxt plus 2 pt.
            rc.Height = 4 * (PointToCm(CmToPoint(heightTxt) + 2));

            // One more line is added per substance. For example, with 12 pt text (14 pt per line)
            // and 2 substances, the height is 6 × 14 pt ≈ 2.96 cm.
            rc.Height += Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) * (PointToCm(CmToPoint(heightTxt) + 2));


            foreach (KosimProcess.RegenrueckhaltebeckenBilanzRow row in dsKosimProcess.RegenrueckhaltebeckenBilanz.Rows)
            {
                // The non-short-circuit & evaluates all three comparisons. Only LFZ balance rows
                // of the current run and simulation type are written.
                if (row.IDRechenlauf == idRL & row.Simulationstyp == (int)simtype & row.Prozesstyp == (int)Processtyp.LFZ)
                {
                    NewDS();
                    // The flag makes the shaded frame drawn only once, at the first matching row.
                    // It is filled before it is outlined so the outline stays visible.
                    if (rcFilled == false)
                    {
                        // The frame starts 2 pt above the current block position.
                        rc.Y = posDSy - PointToCm(2); //rahmenanfang
                        page.Canvas.DrawRectangle(null, brushMark, rc);
                        page.Canvas.DrawRectangle(penLine, null, rc);
                        rcFilled = true;
                    }


                    WriteTitleCell(0, rmVar.GetString("Summe"));
                    WriteDataCell(Fsp_Ctx1, "Abef", "Ebkum", row.Abef, 2, "ha");
                    WriteEmptyCell(Fsp_Ctx2);
                    WriteEmptyCell(Fsp_Ctx3);

                    WriteEmptyCell(0);
                    WriteDataCell(Fsp_Ctx1, "Aunbef", "Enbkum", row.Aunbef, 2, "ha");
                    WriteDataCell(Fsp_Ctx2, "Qs", row.Qs, 2, "l/h");
                    WriteDataCell(Fsp_Ctx3, "VQue", row.VQue, COUNTVOLSTELLEN, "cbm");
                    WriteEmptyCell(0);
                    WriteDataCell(Fsp_Ctx1, "Ages", "Ekum", row.Ages, 2, "ha");
                    WriteDataCell(Fsp_Ctx2, "Vvorh", row.Vvorh, COUNTVOLSTELLEN, "cbm");
                    WriteDataCell(Fsp_Ctx3, "Verf", row.Verf, COUNTVOLSTELLEN, "cbm");
                    SpaceLine();
                    // row.Simulationstyp equals simtype here because of the outer check, so the
                    // substance totals follow the same run and type.
                    foreach (KosimProcess.RegenrueckhaltebeckenBilanzSGRow rowSG in dsKosimProcess.RegenrueckhaltebeckenBilanzSG.Rows)
                    {
                        if (rowSG.IDRechenlauf == idRL & rowSG.Simulationstyp == row.Simulationstyp & rowSG.Prozesstyp == (int)Processtyp.LFZ)
                        {
                            WriteCell(null, rowSG.Stoffgroesse, 0, null, 0, fontTxt, FCE.Stoffgroesse);
                            WriteCell(null, null, 0, null, 1, fontTxt, FCE.nichtdefiniert); //Leerzeichen
                            WriteCell(rmVar.GetString("SFue"), rowSG.SFue, COUNTVOLSTELLEN, rmEinh.GetString("kg"),
                                Fsp_Ctx2, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("Cue"), rowSG.Cue, 1, rmEinh.GetString("mg/l"),
                                Fsp_Ctx3, fontTxt, FCE.nichtdefiniert);
                        }
                    }
                    // Closes the totals block opened by NewDS above.
                    EndDS();
                }
            }
        }
    }
}
