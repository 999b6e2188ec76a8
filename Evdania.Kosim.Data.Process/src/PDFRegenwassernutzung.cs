/*
 * Renders the rain-water-use section of a PDF report, and the constructor does all the work. It
 * sets the column lines and cell rectangles, picks a sort order from the manager's sorting mode
 * and then prints at once. Printing adds a page, a bookmark, the header and the table header, then
 * writes one block per matching row of RegenwassernutzungBestand. Matching
 * RegenwassernutzungProzessLFZ rows, found by ID, are nested into each block, and LFZ balance
 * blocks follow. Layout state such as dps, posDSy, page and the fonts is shared with the
 * PDFElement base.
 */
using System;
using System.Text;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.PDFFile;
using System.Drawing;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
    public class PDFRegenwassernutzung : PDFElement
    {
        #region Members

        /// <summary>
        /// DataView sort expression for the main rows; the constructor sets it before Print, which
        /// reads it.
        /// </summary>
        string order = "";

        #endregion

        #region ctor

        public PDFRegenwassernutzung(ref ProcessManager manager)
        {
            // Four entries, matching the column indices 0 to 3 that WriteCell receives as its
            // second integer.
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;

            // Must run before InitRCs, because the rectangles are placed relative to colLineBld1,
            // colLine1 and colLine2.
            InitCols();
            InitRCs();

            // In calculation-order mode rows sort by Order and ties fall back to Bezeichnung;
            // otherwise they sort by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            // Printing happens inside the constructor, so creating an instance writes the section
            // to the document.
            Print(ref manager.dsKosimProcess);
        }

        private void InitCols()
        {
            // Vertical column lines sit 4, 8.5 and 13 units right of the drawing area's left edge;
            // point values are converted with PointToCm before being mixed with these.
            colLineBld1 = dps.X + 4;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13;
        }

        private void InitRCs()
        {
            // One text line is 1.5 times the font size, e.g. a 10 pt font gives 15 pt, converted
            // to the layout unit.
            heightTxt = PointToCm(fontTxt.Size + (fontTxt.Size / 2));

            rcHeader = dps;
            // The header is as tall as the bold font plus 18 pt of padding.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // Starts from the header rectangle, indented by 2 pt and ending 4 pt before the first
            // column line, one text line tall.
            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            //col1
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            // Each value column is split into a fixed-width label, a unit box pressed against the
            // right boundary and a value box filling the gap.
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 2;

            rcC2Einheit.Width = 0.3f;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            // With dps.X = 0 the label spans 4+2pt to 6+2pt and the unit starts at 8.2-2pt, so the
            // value width is 8.2-2pt-4pt-(6+2pt) = 2.2-8pt.
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            //col2
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 2;

            rcC3Einheit.Width = 0.5f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            // Same scheme as the first column, with a wider 0.5 unit box.
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

            //col3
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.6f;

            rcC4Einheit.Width = 0.3f;
            // The last unit box aligns to the header's right edge rather than to a column line.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            // A negative width would result if the column lines moved closer than the fixed label
            // and unit widths allow.
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }

        #endregion

        #region private

        private void Print(ref KosimProcess dsKosimProcess)
        {
            // The localized report title names both the bookmark and the header; the bookmark
            // points at the page just added.
            berichtsname = ProcessManager.rmStr.GetString("Regenwassernutzung_PDF");
            page = doc.AddPage();

            // Write Header
            WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();

            // Write TableHeader
            WriteTableHeader();

            WritePdf(ref dsKosimProcess);

            // After all blocks and the balance, the position is refreshed from posDSy before the
            // table border is drawn.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            // Only rows of the current simulation type and calculation run are shown; simtype is
            // written as its integer value.
            string fltr = "(Simulationstyp = '" + (int)simtype + "')";
            fltr += " AND (IDRechenlauf = '" + idRL + "')";
            DataView dv = new DataView(dsKosimProcess.RegenwassernutzungBestand, fltr, order, DataViewRowState.CurrentRows);

            rowsCountBeschreibung = 5;

            foreach (DataRowView dr in dv)
            {
                // NewDS and EndDS bracket every block, including blocks that have no LFZ rows.
                NewDS();
                //col1
                WriteCell(null, dr["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(rmVar.GetString("Nutzungsvolumen"), dr["Nutzungsvolumen"], 3, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qent"), dr["Qent"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("PeriodeEntnahme"), dr["PeriodeEntnahme"], 0, null, 3, fontTxt, FCE.nichtdefiniert);

                //col2
                WriteCell(rmVar.GetString("Beschreibung"), dr["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                WriteCell(rmVar.GetString("Retentionsvolumen"), dr["Retentionsvolumen"], 3, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qdr"), rmInd.GetString("Dr"), dr["Qdr"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                string fltrlfz = "(Simulationstyp = '" + (int)simtype + "')";
                fltrlfz += " AND (IDRechenlauf = '" + idRL + "')";
                // Single quotes in the ID are doubled, as DataView filter strings require inside
                // quoted literals.
                fltrlfz += " AND (ID = '" + dr["ID"].ToString().Replace("'", "''") + "')";
                // No sort is given, so LFZ rows keep the table's own order.
                DataView dvlfz = new DataView(dsKosimProcess.RegenwassernutzungProzessLFZ, fltrlfz, null, DataViewRowState.CurrentRows);

                // Each LFZ row adds four visual lines; the all-null calls with column index 0
                // leave the first column blank before each continuation line.
                foreach (DataRowView drlfz in dvlfz)
                {
                    WriteCell(rmVar.GetString("Vbeginn"), drlfz["Vbeginn"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("QueMax"), drlfz["QueMax"], 2, rmEinh.GetString("l/s"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Tue"), drlfz["Tue"], 1, rmEinh.GetString("h"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Vende"), drlfz["Vende"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("QzuMax"), drlfz["QzuMax"], 2, rmEinh.GetString("l/s"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQzu"), drlfz["VQzu"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), drlfz["VQue"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQent"), drlfz["VQent"], 0, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nutzungsgrad"), drlfz["Nutzungsgrad"], 2, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQabdr"), rmInd.GetString("Dr"), drlfz["VQabdr"], 0, rmEinh.GetString("cbm"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQEinspeisung"), drlfz["VQEinspeisung"], 0, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Substitutionsgrad"), drlfz["Substitutionsgrad"], 2, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nue"), drlfz["Nue"], 1, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);
                }
                EndDS();
            }

            // Balance blocks are written once, after every per-item block.
            WriteBilanz(ref dsKosimProcess);
        }

        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
            RectangleF brsum = dps;
            bool sumHeaderFilled = false;
            // The shaded area is three text lines tall, each line padded by 2 pt; converting to
            // points and back lets the pt padding be added.
            brsum.Height = 3 * PointToCm(CmToPoint(heightTxt) + 2);

            foreach (KosimProcess.RegenwassernutzungBilanzRow dr in dsKosimProcess.RegenwassernutzungBilanz.Rows)
            {
                // All three conditions must hold, so only LFZ balance rows of the current run and
                // simulation type are printed.
                if (dr.IDRechenlauf == idRL &
                    dr.Simulationstyp == (int)simtype &
                    dr.Prozesstyp == (int)Processtyp.LFZ)
                {
                    NewDS();

                    // Shading and its frame are drawn only for the first matching balance row,
                    // before any text, so the text lies on top.
                    if (!sumHeaderFilled)
                    {
                        //Hintergrundfarbe vor die Bereichsueberschrift malen
                        brsum.Y = posDSy - PointToCm(2);
                        page.Canvas.DrawRectangle(null, brushMark, brsum);
                        //Und einen Rahmen drum herum
                        page.Canvas.DrawRectangle(penLine, null, brsum);
                        sumHeaderFilled = true;
                    }

                    // The sum label goes in the bold first column; the remaining cells form three
                    // lines across columns 1 to 3.
                    WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nutzungsvolumen"), dr.Nutzungsvolumen, 0, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQEinspeisung"), dr.VQEinspeisung, 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQzu"), dr.VQzu, 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("Retentionsvolumen"), dr.Retentionsvolumen, 0, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQent"), dr.VQent, 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), dr.VQue, 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("Substitutionsgrad"), dr.Substitutionsgrad, 2, rmEinh.GetString("%"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nutzungsgrad"), dr.Nutzungsgrad, 2, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQabdr"), rmInd.GetString("Dr"), dr.VQabdr, 0, rmEinh.GetString("cbm"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    EndDS();
                }
            }
        }
        #endregion
    }
}
