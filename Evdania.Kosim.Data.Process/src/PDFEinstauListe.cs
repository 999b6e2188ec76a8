/*
 * Writes the statistics report as a table per structure, followed for each by the graphic page
 * from PDFEinstauGrafik. A first pass over the Einstau rows of the current simulation type and run
 * collects the ids of MULDE, REGENRUECKHALTEBECKEN and RIGOLE structures. A second pass lists each
 * structure's visible rows in Rang order, one row per data set across eleven columns. Every column
 * keeps its own Y in posY. NewDS and EndDS bracket each row: they align the columns, measure the
 * row height in dsHeight and use it to decide on a page break before the next row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.PDFFile;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;

using System.Collections;
using System.Resources;

using Evdania.Kosim.Data.Inventory;

using System.Data;
using System.Drawing;


namespace Evdania.Kosim.Data.Process
{
    public class PDFEinstauListe : PDFElement
    {
        /// <summary>
        /// Cell rectangles for the eleven table columns, left to right, all as tall as one text
        /// line.
        /// </summary>
        private System.Drawing.RectangleF rcC1, rcC2, rcC3, rcC4, rcC5, rcC6, rcC7, rcC8, rcC9, rcC10, rcC11;

        private string tableHeader;

        /// <summary>
        /// Passed by reference to every NewPage call; it is set to true before the first
        /// structure's page.
        /// </summary>
        bool firstPage = false;

        /// <summary>
        /// Sort expression picked from the manager's sort setting.
        /// </summary>
        string order = "";

        public PDFEinstauListe(ref ProcessManager manager)
        {
            // One Y slot per column. Zero dsStartY and dsHeight make the first NewDS test only
            // posDSy against the page bottom.
            posY = new float[11];
            dsStartY = dsHeight = 0f;

            InitCols();
            InitRCs();

            // Calculation order sorts by Order, then Bauwerk; any other setting sorts by Bauwerk
            // alone.
            if (manager.Sortierung == Evdania.Kosim.Data.Process.SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bauwerk";
            }
            else
            {
                order = "Bauwerk";
            }


            // The whole report is written during construction, from the manager's dataset.
            Print(ref manager.dsKosimProcess);

        }

        private void InitCols()
        {
            
        }

        private void InitRCs()
        {
            heightTxt = PointToCm(fontTxt.Size);

            rcHeader = dps;
            rcHeader.Height = PointToCm((float)(fontTxtBold.Size) + 18f);
            
            // The first column starts 4 pt inside the header's left edge and takes the header's X
            // and Y with one text line's height.
            rcC1 = rcHeader;
            rcC1.X += PointToCm(4);
            rcC1.Width = 1f - PointToCm(8);
            rcC1.Height = heightTxt;

            // Each next column starts 4 pt after the previous Right and is its nominal width minus
            // 8 pt. The nominal widths add to 18.2, so rcC11.Right = dps.X + PointToCm(4) + 18.2 -
            // 11·PointToCm(8) + 10·PointToCm(4).
            rcC2 = rcC1;
            rcC2.X = rcC1.Right + PointToCm(4); ;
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
            // rcC7 is still a copy of rcC6 here, so its Right equals rcC6.Right and the 4 pt gap
            // follows the same rule as the other columns.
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
            // The static report name is set before writing; each graphic page receives it as its
            // header argument.
            berichtsname = ProcessManager.rmStr.GetString("StatistischeAuswertung");

            WritePdf(ref dsKosimProcess);
        }

        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            //
            // Listen
            //
            ArrayList arr1 = new ArrayList();
            // arr1 and arr2 are filled with the same ids in the same order.
            System.Collections.Generic.List<int> arr2 = new List<int>();

            string strFilter = "";
            string strSort = "IDBauwerk";

            strFilter = strFilter + "(Simulationstyp = '" + ((int)(simtype)).ToString() + "')";
            strFilter = strFilter + " AND (IDRechenlauf = '" + idRL.ToString() + "')";

            // Sorting by IDBauwerk groups each structure's rows, so comparing with the last added
            // id is enough to collect each id once.
            DataView dv = new DataView(dsKosimProcess.Einstau, strFilter, strSort, DataViewRowState.CurrentRows);

            // Holds the last collected id. Rows of other types do not update it, so their type is
            // looked up again for every such row.
            int test = -1;

            foreach (DataRowView tmpdrv in dv)
            {
                if (test != (int)tmpdrv["IDBauwerk"])
                {
                    switch (KosimSystem.GetTyp(ref dsKosimProcess, (int)tmpdrv["IDBauwerk"]))
                    {
                        case KosimObjekt.Objekttyp.MULDE:
                            test = (int)tmpdrv["IDBauwerk"];
                            arr1.Add(test);
                            arr2.Add(test);
                            break;
                        case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                            test = (int)tmpdrv["IDBauwerk"];
                            arr1.Add(test);
                            arr2.Add(test);
                            break;
                        case KosimObjekt.Objekttyp.RIGOLE:
                            test = (int)tmpdrv["IDBauwerk"];
                            arr1.Add(test);
                            arr2.Add(test);
                            break;
                        default:
                            break;
                    }
                }
            }

            // firstPage is set to true once, before any structure's page is opened.
            firstPage = true;


            foreach (int tmpi in arr1)
            {
                // Per structure, only visible rows are listed, ordered by Rang.
                strFilter = "(Simulationstyp = '" + ((int)(simtype)).ToString() + "')";
                strFilter = strFilter + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                strFilter = strFilter + " AND (IDBauwerk = '" + tmpi.ToString() + "')";
                strFilter += " AND (visible = 'true')";
                strSort = "Rang";

                dv = new DataView(dsKosimProcess.Einstau, strFilter, strSort, DataViewRowState.CurrentRows);

                // A page titled with the structure's name opens only when it has rows. With none,
                // no table is drawn, but the graphic step still runs and writes nothing.
                if (dv.Count > 0)
                {
                    
                    tableHeader = KosimSystem.GetBezeichnung(ref dsKosimProcess, tmpi);
                    NewPage(ref firstPage, tableHeader);
                }

                foreach (DataRowView drv in dv)
                {
                    // Each Einstau row is one data set: NewDS may break the page first, and EndDS
                    // records the row's height.
                    NewDS();

                    WriteCell(drv["Rang"], 0, fontTxt, false);
                    WriteCell(drv["Beginn"], 1, fontTxt, false);
                    // Zeitraum is unboxed as int and divided by 60, so 90 prints as 1.5.
                    WriteCell((int)drv["Zeitraum"] /60f, 2, fontTxt, false);
                    WriteCell(drv["MaximalerWasserstand"], 3, fontTxt, false);
                    WriteCell(drv["MaximalerUeberlauf"], 4, fontTxt, false);
                    WriteCell(drv["SummeZulauf"], 5, fontTxt, false);
                    WriteCell(drv["MaximalesEinstauvolumen"], 6, fontTxt, false);
                    WriteCell(drv["SummeUeberlauf"], 7, fontTxt, false);
                    WriteCell(drv["MaximalesEinstauvolumenUe"], 8, fontTxt, false);
                    WriteCell(drv["Haeufigkeit"], 9, fontTxt, false);
                    WriteCell(drv["Wiederkehrzeit"], 10, fontTxt, false);

                    EndDS();
                }

                // A page is closed only if one was opened for this structure.
                if (dv.Count > 0)
                    EndPage();

                // The structure's graphic page follows its table.
                if (arr2.IndexOf(tmpi) > -1)
                    new PDFEinstauGrafik(ref dsKosimProcess, tmpi, PDFElement.berichtsname);
            }
              
        }

        /// <summary>
        /// Draws one cell and advances that column's own Y by the cell height plus 2 pt; a null
        /// value prints empty. When markBackground is true a brushMark rectangle is filled first,
        /// though every call shown passes false.
        /// </summary>
        private void WriteCell(object wert, int colnr, TrueTypeFont font, bool markBackground)
        {
            if (wert == null)
                wert = "";

            switch (colnr)
            {
                case 0:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC1.Left, posY[0], rcC1.Width, rcC1.Height);

                    page.Canvas.DrawTextBox(wert.ToString(), 
                        font, null, brushBlack, rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height, 0f, TextAlign.MiddleCenter);
                
                    posY[colnr] += rcC1.Height + PointToCm(2);
                    break;
                case 1:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC2.Left, posY[1], rcC2.Width, rcC2.Height);

                    // DateTime values print as day.month.year with 24-hour time; any other value
                    // uses ToString.
                    if (wert.GetType().FullName == "System.DateTime")
                    {
                        page.Canvas.DrawTextBox(((DateTime)wert).ToString("dd.MM.yyyy HH:mm:ss"), 
                            font, null, brushBlack, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0f, TextAlign.MiddleLeft);
                    }
                    else
                    {
                        page.Canvas.DrawTextBox(wert.ToString(), 
                            font, null, brushBlack, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0f, TextAlign.MiddleLeft);
                    }

                    posY[colnr] += rcC2.Height + PointToCm(2);
                    break;
                case 2:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC3.Left, posY[2], rcC3.Width, rcC3.Height);

                    // Numeric columns go through WriteWertInPdf. Columns 2, 3, 9 and 10 pass 2 as
                    // its second argument, and columns 4 to 8 pass 1.
                    WriteWertInPdf(wert, 2, font, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height);
                    posY[colnr] += rcC3.Height + PointToCm(2);
                    break;
                case 3:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark,rcC4.Left, posY[3], rcC4.Width, rcC4.Height);

                    WriteWertInPdf(wert, 2, font, rcC4.Left, posY[colnr], rcC4.Width, rcC4.Height);
                    posY[colnr] += rcC4.Height + PointToCm(2);
                    break;
                case 4:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC5.Left, posY[4], rcC5.Width, rcC5.Height);

                    WriteWertInPdf(wert, 1, font, rcC5.Left, posY[colnr], rcC5.Width, rcC5.Height);
                    posY[colnr] += rcC5.Height + PointToCm(2);
                    break;
                case 5:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC6.Left, posY[5], rcC6.Width, rcC6.Height);

                    WriteWertInPdf(wert, 1, font, rcC6.Left, posY[colnr], rcC6.Width, rcC6.Height);
                    posY[colnr] += rcC6.Height + PointToCm(2);
                    break;
                case 6:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC7.Left, posY[6], rcC7.Width, rcC7.Height);

                    WriteWertInPdf(wert, 1, font, rcC7.Left, posY[colnr], rcC7.Width, rcC7.Height);
                    posY[colnr] += rcC7.Height + PointToCm(2);
                    break;
                case 7:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC8.Left, posY[7], rcC8.Width, rcC8.Height);

                    WriteWertInPdf(wert, 1, font, rcC8.Left, posY[colnr], rcC8.Width, rcC8.Height);
                    posY[colnr] += rcC8.Height + PointToCm(2);
                    break;
                case 8:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC9.Left, posY[8], rcC9.Width, rcC9.Height);

                    WriteWertInPdf(wert, 1, font, rcC9.Left, posY[colnr], rcC9.Width, rcC9.Height);
                    posY[colnr] += rcC9.Height + PointToCm(2);
                    break;
                case 9:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC10.Left, posY[9], rcC10.Width, rcC10.Height);

                    WriteWertInPdf(wert, 2, font, rcC10.Left, posY[colnr], rcC10.Width, rcC10.Height);
                    posY[colnr] += rcC10.Height + PointToCm(2);
                    break;
                case 10:
                    if (markBackground)
                        page.Canvas.DrawRectangle2((PDFPen)null, brushMark, rcC11.Left, posY[10], rcC11.Width, rcC11.Height);

                    WriteWertInPdf(wert, 2, font, rcC11.Left, posY[colnr], rcC11.Width, rcC11.Height);
                    posY[colnr] += rcC11.Height + PointToCm(2);
                    break;
                default:
                    break;
            }
        }

        protected override void DrawTableBorder()
        {
            // The frame runs from the top of the printable area down to 2 pt above posDSy.
            float b = posDSy - PointToCm(2);
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, b - dps.Top);
        }

        /// <summary>
        /// Bold header labels use the same column indices as the data rows, so they align with the
        /// cells below.
        /// </summary>
        protected override void WriteColumnNames()
        {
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

        /// <summary>
        /// Starts a row. If the current Y plus the previous row's height would pass dps.Bottom, the
        /// page is ended and a new one opened with the same structure header. For example, posDSy
        /// 27.5 and dsHeight 0.6 against a bottom of 28 forces a break.
        /// </summary>
        protected override void NewDS()
        {
            RefreshPosDSy(posY);
            if ((posDSy + dsHeight + PointToCm(0)) > dps.Bottom)
            {
                EndPage();
                NewPage(ref firstPage, tableHeader);
            }

            // Remembers where this row starts so EndDS can measure it.
            dsStartY = posDSy;

            RefreshPosY(posDSy);          
        }
        protected override void EndDS()
        {
            // Measures the row just written: with dsStartY 5.0 and posDSy 5.6, dsHeight becomes
            // 0.6, and the next NewDS reserves that much.
            RefreshPosDSy(posY);
            // A negative difference is treated as zero height, so it never shrinks the break test
            // below the current Y.
            if (posDSy < dsStartY)
            {
                dsHeight =  0;
            }
            else
            {
                dsHeight = posDSy - dsStartY;
            }
            RefreshPosY(posDSy);
        }
    }
}
