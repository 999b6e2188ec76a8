/*
 * Builds a PDF report that lists, for each object of type REGENWASSERBEHANDLUNG in the current run
 * and simulation type, its Einstau rows as an eleven-column table. Objects for which
 * Regenwasserbehandlung.IsRKB is true are left out. The constructor lays out the column rectangles
 * and then renders at once, so the whole report is written during construction. WritePdf first
 * collects the qualifying object IDs. For each ID it selects the visible rows ordered by Rang,
 * opens a page titled with the object's name and writes one record per row. WriteCell places each
 * value in its column and advances that column's own entry in posY, while NewDS and EndDS bracket
 * every record to measure its height and break the page before a record would run past dps.Bottom.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    class PDFEinstaulisteRWB : PDFElement
    {
        /// <summary>
        /// Cell rectangles for the eleven columns, addressed as 0 to 10 in WriteCell and posY;
        /// InitRCs sets them once and only posY moves while printing.
        /// </summary>
        private RectangleF rcC1;
        private RectangleF rcC2;
        private RectangleF rcC3;
        private RectangleF rcC4;
        private RectangleF rcC5;
        private RectangleF rcC6;
        private RectangleF rcC7;
        private RectangleF rcC8;
        private RectangleF rcC9;
        private RectangleF rcC10;
        private RectangleF rcC11;
        /// <summary>
        /// Sort expression for DataTable.Select; the constructor picks it from manager.Sortierung,
        /// and WritePdf sets it to Rang before each select.
        /// </summary>
        private string order = "";
        /// <summary>
        /// Current page title, kept in a field so NewDS can repeat it when a record forces a page
        /// break in the middle of a table.
        /// </summary>
        private string tableHeader;
        /// <summary>
        /// Passed by reference to NewPage on every page start; WritePdf sets it to true once before
        /// the first object's page.
        /// </summary>
        private bool firstPage;
        public PDFEinstaulisteRWB(ref ProcessManager manager)
        {
            // One vertical write position per column, so each column advances independently in
            // WriteCell; NewDS and EndDS pass posDSy to RefreshPosY to bring them together again.
            posY = new float[11];
            // With zero height, the first NewDS breaks the page only if the start position itself
            // lies past dps.Bottom.
            dsStartY = 0;
            dsHeight = 0;

            InitCols();
            InitRCs();

            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bauwerk";
            }
            else
            {
                order = "Bauwerk";
            }

            // Rendering starts from the constructor, so the rectangles and order must be set
            // before this call.
            Print(ref manager.dsKosimProcess);
        }

        private void InitCols()
        {
        }

        private void InitRCs()
        {
            // Height of one text line, from the regular font size in points.
            heightTxt = PointToCm(fontTxt.Size);

            rcHeader = dps;
            // The header band is the bold font size plus 18pt high.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            rcC1 = rcHeader;
            // Each column starts 4pt right of the previous one's right edge and is its nominal
            // width in cm narrowed by 8pt. The nominal widths add up to 18.2 cm (1 + 2.7 + 1.5 +
            // 1.5 + 1.9 + 1.9 + 1.5 + 1.5 + 2.3 + 1.2 + 1.2). Copying each rectangle from its
            // predecessor carries over Y and the one-line height.
            rcC1.X += PointToCm(4);
            rcC1.Width = 1f - PointToCm(8);
            rcC1.Height = heightTxt;

            rcC2 = rcC1;
            rcC2.X = rcC1.Right + PointToCm(4);
            rcC2.Width = 2.7f - PointToCm(8);

            rcC3 = rcC2;
            rcC3.X = rcC2.Right + PointToCm(4);
            rcC3.Width = 1.5f - PointToCm(8);

            rcC4 = rcC3;
            rcC4.X = rcC3.Right + PointToCm(4);
            rcC4.Width = 1.5f - PointToCm(8);

            rcC5 = rcC4;
            rcC5.X = rcC4.Right + PointToCm(4);
            rcC5.Width = 1.9f - PointToCm(8);

            rcC6 = rcC5;
            rcC6.X = rcC5.Right + PointToCm(4);
            rcC6.Width = 1.9f - PointToCm(8);

            rcC7 = rcC6;
            // rcC7 was just copied from rcC6, so rcC7.Right here still equals rcC6.Right and the
            // column keeps the same 4pt gap as the others.
            rcC7.X = rcC7.Right + PointToCm(4);
            rcC7.Width = 1.5f - PointToCm(8);

            rcC8 = rcC7;
            rcC8.X = rcC7.Right + PointToCm(4);
            rcC8.Width = 1.5f - PointToCm(8);

            rcC9 = rcC8;
            rcC9.X = rcC8.Right + PointToCm(4);
            rcC9.Width = 2.3f - PointToCm(8);

            rcC10 = rcC9;
            rcC10.X = rcC9.Right + PointToCm(4);
            rcC10.Width = 1.2f - PointToCm(8);

            rcC11 = rcC10;
            rcC11.X = rcC10.Right + PointToCm(4);
            rcC11.Width = 1.2f - PointToCm(8);
        }

        private void Print(ref KosimProcess dsKosimProcess)
        {
            // Report title for the base class, read from ResxStrings before any page is written.
            berichtsname = ResxStrings.StatistischeAuswertungRWB;
            WritePdf(ref dsKosimProcess);
        }

        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            // Laden der IDs, die benutzt werden
            ArrayList arl = new ArrayList();
            List<int> lwkg1 = new List<int>();

            // Rows of the current simulation type and run, sorted by IDBauwerk so that all rows of
            // one object come one after another and the before check can skip repeats. arl
            // receives each qualifying ID once, in ascending order, and drives the page loop
            // below.
            IEnumerable<KosimProcess.EinstauRow> query = dsKosimProcess.Einstau
                .Where(fl => fl.Simulationstyp == (int)simtype && fl.IDRechenlauf == idRL)
                .OrderBy(s => s.IDBauwerk);
            int before = -1;
            foreach (KosimProcess.EinstauRow dr in query)
            {
                {
                    // before changes only when an ID qualifies, so further rows of a qualifying
                    // object are skipped. Rows of an object that fails the checks repeat the type
                    // lookup but are never added.
                    if ((int)dr["IDBauwerk"] != before)
                    {
                        //Typ ist RWB
                        if (KosimSystem.GetTyp(ref dsKosimProcess, (int)dr["IDBauwerk"]) ==
                            KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG)
                        {
                            var rwb = dsKosimProcess.RegenwasserbehandlungBestand
                                .Where(rwbst => rwbst.ID == dr.IDBauwerk)
                                .FirstOrDefault();
                            // Objects without a matching RegenwasserbehandlungBestand row, or
                            // whose TypUeberlauf makes IsRKB true, stay out of the report.
                            if (rwb != null && !Regenwasserbehandlung.IsRKB(rwb.TypUeberlauf))
                            {
                                before = (int)dr["IDBauwerk"];
                                arl.Add(before); // Speichern aller IDs
                                lwkg1.Add(before); // speichern aller IDs
                            }
                        }
                    }
                }
            }
            // Set once, so that NewPage sees the first page of the whole report rather than the
            // first page of each object.
            firstPage = true;
            foreach (int id in arl) // Sortierung der Objekte nach ID und Rang
            {
                // Filter for DataTable.Select: current simulation type, run and object, visible
                // rows only.
                string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                filter += " AND (IDBauwerk = '" + id.ToString() + "')";
                filter += " AND (visible = 'true')";

                // Rows are listed by Rang, whatever order the constructor chose.
                order = "Rang";

                DataRow[] rows = dsKosimProcess.Einstau.Select(filter, order, DataViewRowState.CurrentRows);

                // An object with no visible rows gets no page, and the record loop below writes
                // nothing for it.
                if (rows.Length > 0)
                {
                    // Object name, used as the page title and repeated on page breaks through
                    // tableHeader.
                    tableHeader = KosimSystem.GetBezeichnung(ref dsKosimProcess, id);

                    NewPage(ref firstPage, tableHeader);
                }

                // The returned row is compared by reference below, so it matches only if it is the
                // very row object held in dsKosimProcess.Einstau.
                KosimProcess.EinstauRow row =
                    Einstau.GetRowOfFirstWkzGreaterThen1(ref dsKosimProcess,
                        Simulationstyp.KOSIM_NACHWEIS, idRL, id);
                TrueTypeFont tf = fontTxt;
                
                    foreach (DataRow dr1 in rows)
                {
                    this.NewDS();
                    bool markRow = false;
                    // Reference equality: only that same DataRow instance is drawn in bold, and
                    // every other row uses the regular font.
                    if (row != null && (object)row == (object)dr1)
                    {
                        tf = fontTxtBold;
                    }
                    else
                    {
                        tf = fontTxt;
                    }
                    this.WriteCell(dr1["Rang"], 0, tf, markRow);
                    this.WriteCell(dr1["Beginn"], 1, tf, markRow);
                    // Zeitraum is an int divided by 60f, so 90 prints as 1.5 instead of being
                    // truncated to 1.
                    this.WriteCell((int)dr1["Zeitraum"] / 60f, 2, tf, markRow);
                    this.WriteCell(dr1["MaximalerWasserstand"], 3, tf, markRow);
                    this.WriteCell(dr1["MaximalerUeberlauf"], 4, tf, markRow);
                    this.WriteCell(dr1["SummeZulauf"], 5, tf, markRow);
                    this.WriteCell(dr1["MaximalesEinstauvolumen"], 6, tf, markRow);
                    this.WriteCell(dr1["SummeUeberlauf"], 7, tf, markRow);
                    this.WriteCell(dr1["MaximalesEinstauvolumenUe"], 8, tf, markRow);
                    this.WriteCell(dr1["Haeufigkeit"], 9, tf, markRow);
                    this.WriteCell(dr1["Wiederkehrzeit"], 10, tf, markRow);
                    this.EndDS();
                }
                if (rows.Length > 0)
                {
                    // Closes the object's page after its last record; NewDS may already have
                    // opened further pages for the same object.
                    this.EndPage();
                }
            }
        }

        /// <summary>
        /// Draws one value into column colnr (0 to 10) at posY[colnr], then advances that position
        /// by the cell height plus 2pt. Any other colnr draws nothing and moves nothing. A null
        /// value prints as an empty string.
        /// </summary>
        private void WriteCell(object wert, int colnr, TrueTypeFont font, bool markBackground)
        {
            if (wert == null)
            {
                wert = "";
            }

            switch (colnr)
            {
                case 0:
                    if (markBackground)
                    {
                        // The background is filled before the text is drawn, so the text lies on
                        // top of it.
                        page.Canvas.DrawRectangle2(null, brushMark, rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height);
                    }

                    page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack,
                        rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height, 0, TextAlign.BottomCenter);

                    posY[colnr] += rcC1.Height + PointToCm(2);

                    break;
                case 1:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height);
                    }
                    // DateTime values are written as day.month.year with 24-hour time; any other
                    // value uses ToString.
                    if (wert.GetType().FullName == "System.DateTime")
                    {
                        page.Canvas.DrawTextBox(((DateTime)wert).ToString("dd.MM.yyyy HH:mm:ss"), font, null, brushBlack, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0, TextAlign.TopCenter);
                    }
                    else
                    {
                        page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0, TextAlign.TopCenter);
                    }

                    posY[colnr] += rcC2.Height + PointToCm(2);
                    break;
                case 2:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height);
                    }

                    // Columns 2, 3, 9 and 10 pass 2 to WriteWertInPdf, and columns 4 to 8 pass 1.
                    WriteWertInPdf(wert, 2, font, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height);

                    posY[colnr] += rcC3.Height + PointToCm(2);

                    break;
                case 3:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC4.Left, posY[colnr], rcC4.Width, rcC4.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC4.Left, posY[colnr], rcC4.Width, rcC4.Height);

                    posY[colnr] += rcC4.Height + PointToCm(2);

                    break;
                case 4:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC5.Left, posY[colnr], rcC5.Width, rcC5.Height);
                    }

                    WriteWertInPdf(wert, 1, font, rcC5.Left, posY[colnr], rcC5.Width, rcC5.Height);

                    posY[colnr] += rcC5.Height + PointToCm(2);

                    break;
                case 5:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC6.Left, posY[colnr], rcC6.Width, rcC6.Height);
                    }

                    WriteWertInPdf(wert, 1, font, rcC6.Left, posY[colnr], rcC6.Width, rcC6.Height);

                    posY[colnr] += rcC6.Height + PointToCm(2);

                    break;
                case 6:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC7.Left, posY[colnr], rcC7.Width, rcC7.Height);
                    }

                    WriteWertInPdf(wert, 1, font, rcC7.Left, posY[colnr], rcC7.Width, rcC7.Height);

                    posY[colnr] += rcC7.Height + PointToCm(2);

                    break;
                case 7:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC8.Left, posY[colnr], rcC8.Width, rcC8.Height);
                    }

                    WriteWertInPdf(wert, 1, font, rcC8.Left, posY[colnr], rcC8.Width, rcC8.Height);

                    posY[colnr] += rcC8.Height + PointToCm(2);

                    break;
                case 8:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC9.Left, posY[colnr], rcC9.Width, rcC9.Height);
                    }

                    WriteWertInPdf(wert, 1, font, rcC9.Left, posY[colnr], rcC9.Width, rcC9.Height);

                    posY[colnr] += rcC9.Height + PointToCm(2);

                    break;
                case 9:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC10.Left, posY[colnr], rcC10.Width, rcC10.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC10.Left, posY[colnr], rcC10.Width, rcC10.Height);

                    posY[colnr] += rcC10.Height + PointToCm(2);
                    break;
                case 10:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC11.Left, posY[colnr], rcC11.Width, rcC11.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC11.Left, posY[colnr], rcC11.Width, rcC11.Height);

                    posY[colnr] += rcC11.Height + PointToCm(2);
                    break;
            }
        }

        //Zeichnen der Tabellenumrahmung
        protected override void DrawTableBorder()
        {
            // The frame starts at the top of dps, spans its full width and ends 2pt above the
            // current record position, so it encloses everything written on the page.
            float bottom = posDSy - PointToCm(2);
            page.Canvas.DrawRectangle2(this.penLineBold, null, dps.Left, dps.Top, dps.Width, bottom - dps.Top);
        }

        protected override void WriteColumnNames()
        {
            // Column labels go through the same WriteCell as the data, so they use the same
            // rectangles and advance posY like a data record.
            WriteCell(ProcessManager.rmStr.GetString("Rang"), 0, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Beginn"), 1, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Tein"), 2, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("maxh"), 3, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Quemax"), 4, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("VQzu"), 5, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("VQein"), 6, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("VQue"), 7, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("VQeinVQue"), 8, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("n"), 9, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("T"), 10, fontTxtBold, false);
        }

        protected override void NewDS()
        {
            // posDSy is refreshed from the column positions before the page check.
            RefreshPosDSy(posY);

            // dsHeight, the height of the previous record, serves as the estimate for this one. If
            // it would end below dps.Bottom, the page is closed and a new one is opened with the
            // same title. PointToCm(0) adds no margin.
            if ((posDSy + dsHeight) + PointToCm(0) > dps.Bottom)
            {
                EndPage();
                NewPage(ref firstPage, tableHeader);
            }

            // Stored so that EndDS can compute this record's height.
            dsStartY = posDSy;

            // All columns restart at the same position, so the cells of a record line up.
            RefreshPosY(posDSy);
        }

        protected override void EndDS()
        {
            RefreshPosDSy(posY);

            // If posDSy ends up above dsStartY, dsHeight becomes 0 rather than negative, so the
            // next NewDS check never uses a negative height.
            if (posDSy < dsStartY)
            {
                dsHeight = 0;
            }
            else
            {
                dsHeight = posDSy - dsStartY;
            }

            // All columns continue from posDSy, so the next record starts on a single line.
            RefreshPosY(posDSy);
        }
    }
}
