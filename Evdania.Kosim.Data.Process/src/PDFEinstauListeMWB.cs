/*
 * Builds a PDF report that lists, for each structure of a set of basin and overflow types, the
 * visible rows of the Einstau table for the current simulation type and calculation run, ordered
 * by Rang. The constructor lays out column rectangles and picks the sort order. It then prints at
 * once, so creating the object writes the report. WritePdf first collects the qualifying structure
 * IDs and then opens a page per structure with rows, drawing each row as a data set between NewDS
 * and EndDS. Vertical progress is shared through posY (one cursor per column), posDSy, dsStartY
 * and dsHeight, which the page-break check reads.
 */
using System;
using System.Text;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using System.Drawing;
using System.Data;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Report element whose layout and paging hooks (DrawTableBorder, WriteColumnNames, NewDS,
    /// EndDS) override those of PDFElement.
    /// </summary>
    public class PDFEinstauListeMWB : PDFElement
    {
        #region Variablen
        /// <summary>
        /// Column rectangles, placed left to right by InitRCs; WriteCell maps column index 0 to
        /// rcC1 up to index 9 to rcC10.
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
        /// Structure name shown on each page; NewDS reuses it when a table breaks onto a further
        /// page.
        /// </summary>
        private string tableHeader;

        /// <summary>
        /// Passed by reference to NewPage, so NewPage can change it between pages.
        /// </summary>
        private bool firstPage;

        /// <summary>
        /// Sort expression for the first DataView; WritePdf later overwrites it with "Rang".
        /// </summary>
        private string order = "";
        #endregion

        #region Funktionen
        /// <summary>
        /// Runs the whole report: layout, sort choice, then Print, so the manager's data set must
        /// be filled before construction.
        /// </summary>
        public PDFEinstauListeMWB(ref ProcessManager manager)
        {
            // One vertical cursor per column; WriteCell uses indices 0 to 9.
            posY = new float[11];
            dsStartY = 0;
            dsHeight = 0;

            InitCols();
            InitRCs();
       
            // Sorting by calculation order still adds Bauwerk as a second key, so rows of one
            // structure stay grouped within equal Order values.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bauwerk";
            }
            else
            {
                order = "Bauwerk";
            }

            // Report erzeugen
            Print(ref manager.dsKosimProcess);
        }

        private void InitCols()
        {
        }

        /// <summary>
        /// Computes every column rectangle from the page area dps; WriteCell depends on these, so
        /// this must run before any drawing.
        /// </summary>
        private void InitRCs()
        {
            heightTxt = this.PointToCm(fontTxt.Size);

            rcHeader = dps;
            // Header band height is the bold font size plus 18 points, converted with PointToCm.
            rcHeader.Height = this.PointToCm(fontTxtBold.Size + 18.0f);

            // Each column is indented 4 points and given its nominal width minus 8 points, leaving
            // 4 points on each side. For example, rcC1 is 1.0 minus 8 points wide, and rcC2 starts
            // 4 points after rcC1.Right.
            rcC1 = rcHeader;
            rcC1.X += this.PointToCm(4.0f);
            rcC1.Width = 1.0f - this.PointToCm(8.0f);
            rcC1.Height = heightTxt;

            // Copying the previous rectangle carries over its Y and text height, so only X and
            // Width change.
            rcC2 = rcC1;
            rcC2.X = rcC1.Right + this.PointToCm(4.0f);
            rcC2.Width = 2.7f - this.PointToCm(8.0f);

            rcC3 = rcC2;
            rcC3.X = rcC2.Right + this.PointToCm(4.0f);
            rcC3.Width = 1.5f - this.PointToCm(8.0f);

            rcC4 = rcC3;
            rcC4.X = rcC3.Right + this.PointToCm(4.0f);
            rcC4.Width = 1.5f - this.PointToCm(8.0f);

            rcC5 = rcC4;
            rcC5.X = rcC4.Right + this.PointToCm(4.0f);
            rcC5.Width = 1.9f - this.PointToCm(8.0f);

            rcC6 = rcC5;
            rcC6.X = rcC5.Right + this.PointToCm(4.0f);
            rcC6.Width = 1.9f - this.PointToCm(8.0f);

            rcC7 = rcC6;
            // rcC7 was just copied from rcC6, so rcC7.Right equals rcC6.Right here and the step
            // matches the other columns.
            rcC7.X = rcC7.Right + this.PointToCm(4.0f);
            rcC7.Width = 1.9f - this.PointToCm(8.0f);

            rcC8 = rcC7;
            rcC8.X = rcC7.Right + this.PointToCm(4.0f);
            rcC8.Width = 1.5f - this.PointToCm(8.0f);

            rcC9 = rcC8;
            rcC9.X = rcC8.Right + this.PointToCm(4.0f);
            rcC9.Width = 2.3f - this.PointToCm(8.0f);

            rcC10 = rcC9;
            rcC10.X = rcC9.Right + this.PointToCm(4.0f);
            rcC10.Width = 2.0f - this.PointToCm(8.0f);

            rcC11 = rcC10;
            rcC11.X = rcC10.Right + this.PointToCm(4.0f);
            rcC11.Width = 0.0f - this.PointToCm(8.0f);
        }

        /// <summary>
        /// Sets the report title from the resource strings before writing.
        /// </summary>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("StatistischeAuswertungMWB");

            WritePdf(ref dsKosimProcess);
        }

        /// <summary>
        /// Runs in two passes. The first collects qualifying structure IDs from the run's Einstau
        /// rows. The second filters each structure's visible rows, sorts them by Rang and writes
        /// them as one table.
        /// </summary>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            // Bauwerke mit Regenbeckenüberläufen ermitteln
            System.Collections.ArrayList tab = new System.Collections.ArrayList();
            string sortFilter = "";
            int IDBauwerk = 0;

            sortFilter = "";
            // Filter values are written as quoted literals combined with AND; this filter does not
            // yet restrict by visible.
            sortFilter = sortFilter + "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sortFilter = sortFilter + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            DataView dvBau = new DataView(dsKosimProcess.Einstau, sortFilter, order, DataViewRowState.CurrentRows);
            
            // A new ID is added only when it differs from the last one added. This relies on the
            // sort keeping a structure's rows adjacent. Rows of a type not listed leave IDBauwerk
            // unchanged, so the next row of that structure is checked again.
            IDBauwerk = -1;
            foreach (DataRowView drv in dvBau)
            {
                if (IDBauwerk != (int)drv["IDBauwerk"])
                {
                    // Only these eight structure types get a table; any other type is skipped.
                    switch (KosimSystem.GetTyp(ref dsKosimProcess, (int)drv["IDBauwerk"]))
                    {
                        case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_HAUPTSCHLUSS:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;

                        case KosimObjekt.Objekttyp.DURCHLAUFBECKEN_IM_NEBENSCHLUSS:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;

                        case KosimObjekt.Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;

                        case KosimObjekt.Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;

                        case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;

                        case KosimObjekt.Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;

                        case KosimObjekt.Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;

                        case KosimObjekt.Objekttyp.REGENUEBERLAUF:
                            IDBauwerk = (int)drv["IDBauwerk"];
                            tab.Add(IDBauwerk);
                            break;
                    }
                }
            }


            // Reset so the first structure's table starts with first-page handling in NewPage.
            firstPage = true;
            foreach (int IDBau in tab)
            {
                sortFilter = "";
                sortFilter = sortFilter + "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                sortFilter = sortFilter + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                sortFilter = sortFilter + " AND (IDBauwerk = '" + IDBau.ToString() + "')";
                // The second pass adds the structure ID and visible = 'true' to the first filter.
                sortFilter += " AND (visible = 'true')";

                // Setting the field here means it holds "Rang" from now on, not the sort chosen in
                // the constructor.
                order = "Rang";

                DataView dv = new DataView(dsKosimProcess.Einstau, sortFilter, order, DataViewRowState.CurrentRows);

                // A page and header are started only when the structure has rows, so structures
                // without visible rows produce no page.
                if (dv.Count > 0)
                {
                    tableHeader = KosimSystem.GetBezeichnung(ref dsKosimProcess, IDBau);
                    NewPage(ref firstPage, tableHeader);
                }

                foreach (DataRowView drv1 in dv)
                {
                    // Each row is one data set: NewDS may break the page first, and EndDS records
                    // its height for the next check.
                    NewDS();

                    WriteCell(drv1["Rang"], 0, fontTxt, false);
                    WriteCell(drv1["Beginn"], 1, fontTxt, false);
                    // The Zeitraum and ZeitraumUeberlauf integers are divided by 60 as floats, so
                    // 90 becomes 1.5.
                    WriteCell(((int)drv1["Zeitraum"]) / 60f, 2, fontTxt, false);
                    WriteCell(drv1["MaximalerWasserstand"], 3, fontTxt, false);
                    WriteCell(drv1["MaximalesEinstauvolumen"], 4, fontTxt, false);
                    WriteCell(drv1["SummeZulauf"], 5, fontTxt, false);
                    WriteCell(drv1["SummeUeberlauf"], 6, fontTxt, false);
                    WriteCell(((int)drv1["ZeitraumUeberlauf"]) / 60f, 7, fontTxt, false);
                    WriteCell(drv1["MaximalerUeberlauf"], 8, fontTxt, false);
                    WriteCell(drv1["SummeCSBUeberlauf"], 9, fontTxt, false);
                    
                    EndDS();
                }

                // Seite abschließen 
                if (dv.Count > 0)
                {
                    // Closes the last page of this structure so the next structure starts on a
                    // fresh page.
                    EndPage();
                }
            }           
        }

        /// <summary>
        /// Draws one value into column colnr at that column's own cursor and then moves that cursor
        /// down by the cell height plus 2 points. Column numbers outside 0 to 9 draw nothing and
        /// move no cursor.
        /// </summary>
        private void WriteCell(Object wert, int colnr, TrueTypeFont font, bool markBackground)
        {
            // Null becomes an empty string so the ToString calls below do not fail.
            if (wert == null)
            {
                wert = "";
            }

            switch (colnr)
            {
                case 0:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height);
                    }
                    // The background mark is drawn before the text so the text stays visible on
                    // top of it.
                    page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack, rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height, 0, TextAlign.MiddleRight);
                    // Only this column's cursor moves; NewDS and EndDS bring the columns back into
                    // line.
                    posY[colnr] += rcC1.Height + this.PointToCm(2.0f);
                    break;

                case 1:
                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height);
                    }
                    // Dates get a fixed day.month.year 24-hour format; anything else, such as
                    // header text, is printed with ToString.
                    if (wert.GetType().FullName == "System.DateTime")
                    {
                        page.Canvas.DrawTextBox(((DateTime)wert).ToString("dd.MM.yyyy HH:mm:ss"), font, null, brushBlack, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0, TextAlign.MiddleLeft);
                    }
                    else
                    {
                        page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0, TextAlign.MiddleLeft);
                    }
                    posY[colnr] += rcC2.Height + this.PointToCm(2.0f);
                    break;

                case 2:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height);
                    }
                    // Numeric columns go through WriteWertInPdf, passing 2 or 1 per column as its
                    // second argument.
                    WriteWertInPdf(wert, 2, font, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height);
                    posY[colnr] += rcC3.Height + this.PointToCm(2.0f);
                    break;

                case 3:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC4.Left, posY[colnr], rcC4.Width, rcC4.Height);
                    }
                    WriteWertInPdf(wert, 2, font, rcC4.Left, posY[colnr], rcC4.Width, rcC4.Height);
                    posY[colnr] += rcC4.Height + this.PointToCm(2.0f);
                    break;

                case 4:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC5.Left, posY[colnr], rcC5.Width, rcC5.Height);
                    }
                    WriteWertInPdf(wert, 1, font, rcC5.Left, posY[colnr], rcC5.Width, rcC5.Height);
                    posY[colnr] += rcC5.Height + this.PointToCm(2.0f);
                    break;

                case 5:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC6.Left, posY[colnr], rcC6.Width, rcC6.Height);
                    }
                    WriteWertInPdf(wert, 1, font, rcC6.Left, posY[colnr], rcC6.Width, rcC6.Height);
                    posY[colnr] += rcC6.Height + this.PointToCm(2.0f);
                    break;

                case 6:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC7.Left, posY[colnr], rcC7.Width, rcC7.Height);
                    }
                    WriteWertInPdf(wert, 1, font, rcC7.Left, posY[colnr], rcC7.Width, rcC7.Height);
                    posY[colnr] += rcC7.Height + this.PointToCm(2.0f);
                    break;

                case 7:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC8.Left, posY[colnr], rcC8.Width, rcC8.Height);
                    }
                    WriteWertInPdf(wert, 1, font, rcC8.Left, posY[colnr], rcC8.Width, rcC8.Height);
                    posY[colnr] += rcC8.Height + this.PointToCm(2.0f);
                    break;

                case 8:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC9.Left, posY[colnr], rcC9.Width, rcC9.Height);
                    }
                    WriteWertInPdf(wert, 1, font, rcC9.Left, posY[colnr], rcC9.Width, rcC9.Height);
                    posY[colnr] += rcC9.Height + this.PointToCm(2.0f);
                    break;

                case 9:
                                    if (markBackground)
                {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC10.Left, posY[colnr], rcC10.Width, rcC10.Height);
                    }
                    WriteWertInPdf(wert, 2, font, rcC10.Left, posY[colnr], rcC10.Width, rcC10.Height);
                    posY[colnr] += rcC10.Height + this.PointToCm(2.0f);
                    break;
            }
        }
        
        /// <summary>
        /// Frames the table in a bold rectangle the full width of dps, from dps.Top to 2 points
        /// above the current data-set position.
        /// </summary>
        protected override void DrawTableBorder()
        {
            float my = posDSy - PointToCm(2);

            // The height is my minus dps.Top, so the frame ends just below the last row written.
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, my - dps.Top);
        }

        /// <summary>
        /// Writes the bold column captions from the resource strings through WriteCell, so they use
        /// the same rectangles and advance the same cursors as the data rows.
        /// </summary>
        protected override void WriteColumnNames()
        {
            WriteCell(ProcessManager.rmStr.GetString("Rang"), 0, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Beginn"), 1, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Tein"), 2, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("maxh"), 3, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Vmax"), 4, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("VQzu"), 5, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("VQue"), 6, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Tue"), 7, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("Quemax"), 8, fontTxtBold, false);
            WriteCell(ProcessManager.rmStr.GetString("SFue"), 9, fontTxtBold, false);
        }

        /// <summary>
        /// Before a row: it finds the current position and breaks the page if the row may not fit.
        /// It then starts all columns at the same Y.
        /// </summary>
        protected override void NewDS()
        {
            // Takes the current position from the column cursors, so a row starts below the lowest
            // column of the one before.
            RefreshPosDSy(posY);

            // The previous row's height is used as an estimate for this one. With posDSy 25.0,
            // dsHeight 0.6 and a bottom of 25.5, the page breaks and the table continues with the
            // same header.
            if (posDSy + dsHeight + this.PointToCm(0) > dps.Bottom)
            {
                EndPage();
                NewPage(ref firstPage, tableHeader);
            }

            // Records where this row starts and moves every column cursor to that Y.
            dsStartY = posDSy;
            RefreshPosY(posDSy);
        }

        /// <summary>
        /// After a row: it finds the new position and stores the row's height for the next
        /// page-break check in NewDS.
        /// </summary>
        protected override void EndDS()
        {
            RefreshPosDSy(posY);
            // A position above the start is taken as height 0, so a negative height never reaches
            // the next check.
            if (posDSy < dsStartY)
            {
                dsHeight = 0;
            }
            else
            {
                dsHeight = posDSy - dsStartY;
            }
            // Aligns all column cursors to the end of the row so the next row starts on one line.
            RefreshPosY(posDSy);
        }
        
        #endregion
    }
}
