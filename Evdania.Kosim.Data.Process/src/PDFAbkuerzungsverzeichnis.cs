/*
 * Renders the abbreviation list into the PDF in two passes over the Abkuerzung table: variables
 * (Teil 1) and then indices (Teil 2). Each pass selects and sorts its rows and writes each one as
 * a record of three columns: abbreviation with a subscript index, unit, and long text. NewDS and
 * EndDS bracket each record. They track the record's height so that the next record moves to a
 * fresh page when it would not fit. The column rectangles must be set up before Print runs,
 * because WriteCell draws into them.
 */
using System.Text;
using System.Data;
using System.Drawing;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
    // PDFAbkürzungsverzeichnis
    public class PDFAbkuerzungsverzeichnis : PDFElement
    {
        private RectangleF rcC1;
        private RectangleF rcC2;
        private RectangleF rcC3;

        string tableHeader;
        bool firstPage;

        short counterDS;
        short teil;

        /// <summary>
        /// Zeroing dsHeight means the first overflow check in NewDS adds no height for a previous
        /// record. InitRCs must run before Print because WriteCell reads the rectangles.
        /// </summary>
        public PDFAbkuerzungsverzeichnis(KosimProcess dsKosimProcess)
        {
            posY = new float[11];
            dsStartY = 0;
            dsHeight = 0;

            InitCols();
            InitRCs();

           
            Print(dsKosimProcess);

            
        }

        #region Initialisierungen
        private void InitCols()
        {
        }

        private void InitRCs()
        {
            // A line is one and a half times the font size, e.g. a 10 pt font gives 15 pt,
            // converted to the page unit.
            heightTxt = PointToCm(((PDFFont)fontTxt).Size + (((PDFFont)fontTxt).Size / 2));


            rcHeader = dps;
            rcHeader.Height = PointToCm(((PDFFont)fontTxtBold).Size + 18);

            // The three columns sit side by side with 4 pt gaps: abbreviation (width 3), unit
            // (width 2), and long text, which takes the remaining width up to 4 pt before the
            // header's right edge.
            rcC1 = rcHeader;
            rcC1.X += PointToCm(4);
            rcC1.Width = 3;
            rcC1.Height = heightTxt;

            rcC2 = rcC1;
            rcC2.X = (rcC1.Right) + PointToCm(4);
            rcC2.Width = 2;

            rcC3 = rcC2;
            rcC3.X = (rcC2.Right) + PointToCm(4);
            rcC3.Width = rcHeader.Right - rcC3.Left - PointToCm(4);

        }
        #endregion

        /// <summary>
        /// Both parts share firstPage, which NewPage receives by ref, so only the first call of the
        /// whole list is treated as the first page.
        /// </summary>
        private void Print(KosimProcess dsKosimProcess)
        {

            berichtsname = ProcessManager.rmStr.GetString("Abkuerzungsverzeichnis");

            firstPage = true;

            tableHeader = berichtsname + " " + ProcessManager.rmStr.GetString("Teil1Variablen");
            teil = 1;
            WritePdf(dsKosimProcess);

            //////Abkuerzungen der Indizies
            tableHeader = berichtsname + " " + ProcessManager.rmStr.GetString("Teil2Indizies");
            teil = 2;
            WritePdf(dsKosimProcess);
        }

        /// <summary>
        /// Writes one part, chosen by the teil field, on freshly started pages and closes the last
        /// page when done.
        /// </summary>
        private void WritePdf(KosimProcess dsKosimProcess)
        {
            counterDS = 0;

            // E.g. teil 2 gives the filter Teil='2'; rows come sorted by Kuerzel, then
            // Kuerzel_tief.
            string selectTeil = "Teil='" + teil.ToString() + "'";
            string selectSort = "Kuerzel, Kuerzel_tief";
            //Variablenname
            DataRow[] drAbkuerzung = dsKosimProcess.Abkuerzung.Select(selectTeil, selectSort); 

            NewPage(ref firstPage, tableHeader);

            foreach (KosimProcess.AbkuerzungRow row in drAbkuerzung)
            {
                NewDS();
                WriteCell(row.Kuerzel, row.Kuerzel_tief, 0, fontTxt, fontIndicies);

                //Einheit
                if (teil == 1)
                {
                    // Indices have no unit, so part 2 writes a blank cell to keep the row layout.
                    WriteCell(row.Einheit, null, 1, fontTxt, fontIndicies);
                }
                else
                {
                    WriteCell(" ", null, 1, fontTxt, fontIndicies);
                }

                //Definition
                WriteCell(row.Langtext, null, 2, fontTxt, fontIndicies);
                EndDS();

                //min. 3, max. 5 Zeilen pro Seite -> DWAT-A-2003, 5.1, Absatz 4
                counterDS++;
                // After every fifth record a blank line is inserted. NewDS also resets the counter
                // on a page break, so each page starts a new group of five.
                if (counterDS == 5)
                {
                    SpaceLine();
                    counterDS = 0;
                }

            }


            EndPage();
        }


        /// <summary>
        /// Each column keeps its own y position in posY[colnr], so the cells of one record stack
        /// independently. EndDS later aligns them all.
        /// </summary>
        protected virtual void WriteCell(object wert, object wertIndicies, int colnr, TrueTypeFont font, TrueTypeFont fontIndicies)
        {
            //Breite des Wertes, falls der Text nicht mit formatiert geschrieben wird
            float widthIndicies = PointToCm(((PDFFont)font).MeasureString(wert.ToString()));


            switch (colnr)
            {
                case 0:
                    page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack, rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height, 0, TextAlign.Left);
                    if (wertIndicies != null)
                    {
                        page.Canvas.DrawTextBox(wertIndicies.ToString(), fontIndicies, null, brushBlack, rcC1.Left + widthIndicies, posY[colnr], rcC1.Width - widthIndicies, rcC1.Height, 0, TextAlign.BottomLeft);
                    }

                    // Each cell moves its column down by one box height plus a 2 pt gap.
                    posY[colnr] += (rcC1.Height + PointToCm(2));
                    break;

                case 1:
                    page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0, TextAlign.Left);
                    if (wertIndicies != null)
                    {
                        page.Canvas.DrawTextBox(wertIndicies.ToString(), fontIndicies, null, brushBlack, rcC2.Left + widthIndicies, posY[colnr], rcC2.Width - widthIndicies, rcC2.Height, 0, TextAlign.BottomLeft);
                    }

                    posY[colnr] += (rcC2.Height + PointToCm(2));
                    break;

                case 2:
                    page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height, 0, TextAlign.Left);
                    if (wertIndicies != null)
                    {
                        page.Canvas.DrawTextBox(wertIndicies.ToString(), fontIndicies, null, brushBlack, rcC3.Left + widthIndicies, posY[colnr], rcC3.Width - widthIndicies, rcC3.Height, 0, TextAlign.BottomLeft);
                    }

                    posY[colnr] += (rcC3.Height + PointToCm(2));
                    break;

                default:
                    break;
            }
        }

        protected override void DrawTableBorder()
        {
            // The frame ends 2 pt above the last record's bottom.
            float bottom = posDSy - PointToCm(2);

            //Umrandung des Datenbereichs
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, bottom - dps.Top);
        }

        /// <summary>
        /// Bold headings; the unit heading is blank for part 2, matching the blank data cells.
        /// </summary>
        protected override void WriteColumnNames()
        {
            WriteCell(ProcessManager.rmStr.GetString("Kuerzel"), null, 0, fontTxtBold, fontIndicies);
            if (teil == 1)
            {
                WriteCell(ProcessManager.rmStr.GetString("Einheit"), null, 1, fontTxtBold, fontIndicies);
            }
            else
            {
                WriteCell(" ", null, 1, fontTxtBold, fontIndicies);
            }
            WriteCell(ProcessManager.rmStr.GetString("Langtext"), null, 2, fontTxtBold, fontIndicies);
        }

        protected override void NewDS()
        {
            //Bestimmung stFläche.Bottom
            RefreshPosDSy(posY);

            // The space check uses the height of the previous record as an estimate for this one.
            // If it would pass the bottom of the data area, the page is ended and a new one is
            // started with the same table header.
            if (posDSy + dsHeight + PointToCm(0) > dps.Bottom)
            {
                EndPage();
                NewPage(ref firstPage, tableHeader);
                counterDS = 0;
            }
            dsStartY = posDSy;
            RefreshPosY(posDSy);
        }

        protected override void EndDS()
        {
            // The record height is the distance from its start to the refreshed bottom, clamped to
            // 0 if that bottom lies above the start. The next NewDS uses this value.
            RefreshPosDSy(posY);

            if (posDSy < dsStartY)
                dsHeight = 0;
            else
                dsHeight = posDSy - dsStartY;

            RefreshPosY(posDSy);
        }
    }
}
