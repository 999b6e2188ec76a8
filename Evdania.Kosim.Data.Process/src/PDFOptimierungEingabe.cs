/*
 * Renders the optimisation input values as one section of a PDF report: it adds a page with a
 * bookmark and headers, then draws three blocks. The first is an unframed list of the target
 * quantity, the restriction and the optimisation parameters; the second is a framed table of local
 * restrictions; the third is a framed table of chromosome rows for the current simtype. All
 * drawing moves the y-cursors inherited from PDFElement (posY, posDSy, dsStartY, dsHeight). Each
 * record sits between a NewDSTable… call, which starts a new page when the previous record's
 * height no longer fits above dps.Bottom, and an EndDSTable… call, which measures the record just
 * drawn. The column-name routines store startTableY, which the border routines read later, so
 * column names must be drawn before a table's border.
 */
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.PDFFile;
using O2S.Components.PDF4NET.Graphics.Shapes;
using System;
using System.Text;
using System.Drawing;
using System.Data;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// All drawing happens inside the constructor. The instance keeps the column rectangles of each
    /// table and the top y of the framed table in progress.
    /// </summary>
    public class PDFOptimierungEingabe : PDFElement
    {
        /// <summary>
        /// Cells of table 1: label area, caption and value. Drawing reads only their Left, Right,
        /// Width and Height; the y given to DrawTextBox always comes from posY.
        /// </summary>
        RectangleF rcT1C1, rcT1C2, rcT1C3;
        /// <summary>
        /// Five columns of the local-restriction table. Their nominal widths are 4.5 + 2.5 + 2 + 2
        /// + 2 = 13, and each has PointToCm(8) subtracted as padding.
        /// </summary>
        RectangleF rcT2C1, rcT2C2, rcT2C3, rcT2C4, rcT2C5;
        /// <summary>
        /// Six columns of the chromosome table. Their nominal widths are 4.5 + 2.5 + 4 + 2 + 2 + 2
        /// = 17, each reduced by PointToCm(8).
        /// </summary>
        RectangleF rcT3C1, rcT3C2, rcT3C3, rcT3C4, rcT3C5, rcT3C6;

        // y-Position vor dem Zeichnen
        float startTableY;
        /// <summary>
        /// Row height for bold text. It is set equal to heightTxt, so bold headings and normal rows
        /// advance the cursor by the same amount.
        /// </summary>
        float heightTxtBld;
        
        /// <summary>
        /// Resets the cursor state, computes the column rectangles and then writes the whole
        /// section into doc. The dataset is passed on by ref to the readers that Print calls.
        /// </summary>
        public PDFOptimierungEingabe(ref KosimProcess dsKosimProcess)
        {
            // Seven y-cursors, one per column position. The tables use indices 0 to 5.
            posY = new float[7];
            // dsStartY and dsHeight start at zero, so the first page-break check adds no previous
            // record height.
            dsStartY = 0;
            dsHeight = 0;

            // Must run before Print, because every Write… method reads the rectangles set here.
            this.InitRCs();
            this.Print(ref dsKosimProcess);
        }

        private void InitRCs() {
            // Row height comes from the normal font size. Rows use it as a fixed height, so long
            // text is not measured to grow a row.
            heightTxt = this.PointToCm(this.fontTxt.Size);
            heightTxtBld = heightTxt;

            // Starts from the drawable page area dps so that all tables share its left edge. The
            // header band is the bold font size plus 18 points high.
            this.rcHeader = this.dps;
            this.rcHeader.Height = this.PointToCm(this.fontTxtBold.Size + 18f);

            // Column 1 is indented by PointToCm(4) + 0.5 from the page area. Each later column
            // starts PointToCm(4) right of the previous column's Right, which leaves a gap where
            // tables 2 and 3 draw separators at Right + PointToCm(2).
            this.rcT1C1 = this.rcHeader;
            this.rcT1C1.X += this.PointToCm(4f) + 0.5f;
            this.rcT1C1.Width = 4.5f - this.PointToCm(8f);
            this.rcT1C1.Height = heightTxtBld;

            // Copying the previous rectangle keeps its Y and Height, so only X and Width change.
            this.rcT1C2 = this.rcT1C1;
            this.rcT1C2.X = this.rcT1C1.Right + this.PointToCm(4f);
            this.rcT1C2.Width = 5.5f - this.PointToCm(8f);

            // The nominal widths of table 1 are 4.5 + 5.5 + 6 = 16 before padding.
            this.rcT1C3 = this.rcT1C2;
            this.rcT1C3.X = this.rcT1C2.Right + this.PointToCm(4f);
            this.rcT1C3.Width = 6f - this.PointToCm(8f);

            // Tables 2 and 3 reuse table 1's first-column indent and width, so their first columns
            // line up with table 1's labels.
            this.rcT2C1 = this.rcHeader;
            this.rcT2C1.X += this.PointToCm(4f) + 0.5f;
            this.rcT2C1.Width = 4.5f - this.PointToCm(8f);
            this.rcT2C1.Height = heightTxt;
 
            this.rcT2C2 = this.rcT2C1;
            this.rcT2C2.X = this.rcT2C1.Right + this.PointToCm(4f);
            this.rcT2C2.Width = 2.5f - this.PointToCm(8f);

            this.rcT2C3 = this.rcT2C2;
            this.rcT2C3.X = this.rcT2C2.Right + this.PointToCm(4f);
            this.rcT2C3.Width = 2f - this.PointToCm(8f);

            this.rcT2C4 = this.rcT2C3;
            this.rcT2C4.X = this.rcT2C3.Right + this.PointToCm(4f);
            this.rcT2C4.Width = 2f - this.PointToCm(8f);

            this.rcT2C5 = this.rcT2C4;
            this.rcT2C5.X = this.rcT2C4.Right + this.PointToCm(4f);
            this.rcT2C5.Width = 2f - this.PointToCm(8f);

            this.rcT3C1 = this.rcHeader;
            this.rcT3C1.X += this.PointToCm(4f) + 0.5f;
            this.rcT3C1.Width = 4.5f - this.PointToCm(8f);
            this.rcT3C1.Height = heightTxt;

            this.rcT3C2 = this.rcT3C1;
            this.rcT3C2.X = this.rcT3C1.Right + this.PointToCm(4f);
            this.rcT3C2.Width = 2.5f - this.PointToCm(8f);

            this.rcT3C3 = this.rcT3C2;
            this.rcT3C3.X = this.rcT3C2.Right + this.PointToCm(4f);
            this.rcT3C3.Width = 4f - this.PointToCm(8f);

            this.rcT3C4 = this.rcT3C3;
            this.rcT3C4.X = this.rcT3C3.Right + this.PointToCm(4f);
            this.rcT3C4.Width = 2f - this.PointToCm(8f);

            this.rcT3C5 = this.rcT3C4;
            this.rcT3C5.X = this.rcT3C4.Right + this.PointToCm(4f);
            this.rcT3C5.Width = 2f - this.PointToCm(8f);

            this.rcT3C6 = this.rcT3C5;
            this.rcT3C6.X = this.rcT3C5.Right + this.PointToCm(4f);
            this.rcT3C6.Width = 2f - this.PointToCm(8f);

        }
        
        /// <summary>
        /// Fixes the report name, adds the first page with its bookmark and headers, then hands
        /// over to WritePdf for the three blocks.
        /// </summary>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            // berichtsname also becomes the table header that every page break in all three tables
            // writes.
            berichtsname = ProcessManager.rmStr.GetString("SystemoptimierungEingabewerte");

            // Seite erstellen
            page = doc.AddPage();

            // Outline
            this.WriteBookmark(berichtsname, doc.Pages.Count);
            
            // Seitenheader
            this.WriteHeader();
            this.WriteTableHeader();

            this.WritePdf(ref dsKosimProcess);
        }


        /// <summary>
        /// Draws the three blocks in a fixed order with a two-row gap between them. Each block
        /// continues from the y-cursors the previous one left.
        /// </summary>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            this.WriteTable1(ref dsKosimProcess);
            
            // SpaceLine moves only posY[0]. Two calls leave a gap of two text rows.
            this.SpaceLine();
            this.SpaceLine();

            // Clearing dsHeight keeps the last record height of the previous block out of the
            // first page-break check of the next block.
            this.dsHeight = 0;
            this.WriteTable2(ref dsKosimProcess);

            this.SpaceLine();
            this.SpaceLine();

            this.dsHeight = 0;
            this.WriteTable3(ref dsKosimProcess);
        }


        /// <summary>
        /// Draws an unframed label/value list. Every row sits between NewDSTable1 and EndDSTable1
        /// and advances posY[0] by one row plus PointToCm(2). Section labels are drawn bold in
        /// column 1; detail rows leave column 1 empty and put the caption and value in columns 2
        /// and 3.
        /// </summary>
        private void WriteTable1(ref KosimProcess dsKosimProcess)
        {
            
            RestriktionKonstant.GetAnzahl(ref dsKosimProcess, simtype);
            // firstPage stays false in this method, so page breaks inside this list add no further
            // bookmark.
            bool firstPage = false;
            string tableHeader = berichtsname;
            KosimProcess.RestriktionKonstantRow rowRK;

            this.NewDSTable1(ref firstPage, tableHeader);
            
            // Section label. Its height comes from rcT1C1, like that of every detail row.
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Verfahren"), fontTxtBold, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
            this.EndDSTable1();

            this.NewDSTable1(ref firstPage, tableHeader);
            page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Zielgroesse"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
            // The displayed text comes from GetZielgroesseAsString, while the switch below chooses
            // its rows from GetZielgroesse for the same simtype.
            page.Canvas.DrawTextBox(OptimierungParameterKonstant.GetZielgroesseAsString(ref dsKosimProcess, simtype), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
            this.EndDSTable1();

            // The target quantity decides the extra rows. Entlastungsfracht adds one Stoffgroesse
            // row, Beckenvolumen adds rows from the global restriction, and nichtDefiniert and
            // Entlastungsmenge add none.
            switch (OptimierungParameterKonstant.GetZielgroesse(ref dsKosimProcess, simtype)) {
                case OptimierungParameterKonstant.Zielgroesse.Entlastungsfracht:
                    this.NewDSTable1(ref firstPage, tableHeader);
                    page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                    page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Stoffgroesse"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                    page.Canvas.DrawTextBox(OptimierungParameterKonstant.GetStoffgroesse(ref dsKosimProcess, simtype), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                    this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                    this.EndDSTable1();
                    break;
                case OptimierungParameterKonstant.Zielgroesse.Beckenvolumen:
                    // When the global restriction row is missing (null), no restriction rows are
                    // printed.
                    rowRK = RestriktionKonstant.GetRowGlobal(ref dsKosimProcess, simtype);
                    if (rowRK != null) {
                        // TypRestriktion 0 prints the restriction kind and its value (two rows).
                        // TypRestriktion 1 prints kind, substance and value (three rows). Any
                        // other value prints nothing.
                        if (rowRK.TypRestriktion == 0) {
                            this.NewDSTable1(ref firstPage, tableHeader);
                            page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Restriktion"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("MaxEntlastungsmenge"), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                            this.EndDSTable1();

                            this.NewDSTable1(ref firstPage, tableHeader);
                            page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("EntlastungsmengeMitEinheit"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(rowRK.Restriktion.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                            this.EndDSTable1();
                        }
                        else if (rowRK.TypRestriktion == 1) {
                            this.NewDSTable1(ref firstPage, tableHeader);
                            page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Restriktion"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("MaxEntlastungsfracht"), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                            this.EndDSTable1();

                            this.NewDSTable1(ref firstPage, tableHeader);
                            page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Stoffgroesse"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(rowRK.Stoffgroesse, fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                            this.EndDSTable1();

                            this.NewDSTable1(ref firstPage, tableHeader);
                            page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("EntlastungsfrachtMitEinheit"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                            page.Canvas.DrawTextBox(rowRK.Restriktion.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                            this.EndDSTable1();
                        }
                    }
                    break;
                case OptimierungParameterKonstant.Zielgroesse.nichtDefiniert:
                    break;
                case OptimierungParameterKonstant.Zielgroesse.Entlastungsmenge:
                    break;
            }


            // This heading is drawn even when the parameter row below is missing.
            this.NewDSTable1(ref firstPage, tableHeader);
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Einflussgroessen"), fontTxtBold, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
            this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
            this.EndDSTable1();

            // A null row leaves the heading standing alone. Otherwise six parameter rows follow.
            KosimProcess.OptimierungParameterKonstantRow rowOP = OptimierungParameterKonstant.GetRow(ref dsKosimProcess, simtype);
            if (rowOP != null) {
                this.NewDSTable1(ref firstPage, tableHeader);
                page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("DiskretisierungDesLoesungsraums"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                // Only the discretisation value is right-aligned; the other parameter values are
                // left-aligned.
                page.Canvas.DrawTextBox(rowOP.DiskretisierungOptimierung.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Right);
                this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                this.EndDSTable1();

                this.NewDSTable1(ref firstPage, tableHeader);
                page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("MinZyklen"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(rowOP.minZyk.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                this.EndDSTable1();

                this.NewDSTable1(ref firstPage, tableHeader);
                page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("MaxZyklen"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(rowOP.maxZyk.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                this.EndDSTable1();

                this.NewDSTable1(ref firstPage, tableHeader);
                page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("AbbruchNachZyklen"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(rowOP.steadyZyk.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                this.EndDSTable1();

                this.NewDSTable1(ref firstPage, tableHeader);
                page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("maxErfolglSim"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(rowOP.maxFailed.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                this.EndDSTable1();

                this.NewDSTable1(ref firstPage, tableHeader);
                page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Mutationsrate"), fontTxt, null, brushBlack, this.rcT1C2.Left, this.posY[1], this.rcT1C2.Width, this.rcT1C2.Height, 0f, TextAlign.Left);
                page.Canvas.DrawTextBox(rowOP.mutationRate.ToString(), fontTxt, null, brushBlack, this.rcT1C3.Left, this.posY[2], this.rcT1C3.Width, this.rcT1C3.Height, 0f, TextAlign.Left);
                this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                this.EndDSTable1();
            }
        }

        /// <summary>
        /// Begins a record. The page-break test uses the previous record's height (dsHeight) as the
        /// estimate for this one. Example: posDSy 26.0 and dsHeight 0.6 against dps.Bottom 26.5
        /// gives 26.6 &gt; 26.5, so a new page is begun before anything is drawn.
        /// </summary>
        private void NewDSTable1(ref bool firstPage, string tableHeader)
        {
            // posDSy is refreshed from the column cursors before it is tested.
            this.RefreshPosDSy(this.posY);
            // Bei Seitenende neue Seite beginnen und Tabellenheader schreiben
            if (this.posDSy + this.dsHeight + this.PointToCm(0f) > this.dps.Bottom) {
                // The current page is closed before NewPage adds the next page, writes its headers
                // and repeats the table 2 column names.
                this.EndPage();
                this.NewPage(ref firstPage, tableHeader);
            }
            // The start y is stored after any page break, so EndDSTable1 measures only what was
            // drawn on the current page.
            this.dsStartY = this.posDSy;
            this.RefreshPosY(this.posDSy);
        }

        /// <summary>
        /// Measures the record just drawn as posDSy minus dsStartY. With dsStartY 12.0 and posDSy
        /// 12.6, the next NewDSTable1 tests with a height of 0.6.
        /// </summary>
        private void EndDSTable1()
        {
            this.RefreshPosDSy(this.posY);

            // A cursor above the stored start would give a negative difference; it is clamped to
            // zero so the next page-break test is not shortened.
            if (this.posDSy < this.dsStartY) {
                this.dsHeight = 0f;
            }
            else {
                this.dsHeight = this.posDSy - this.dsStartY;
            }
            this.RefreshPosY(this.posDSy);
        }

        /// <summary>
        /// Draws the framed table of local restrictions. It writes a bold heading, a shaded
        /// column-name row that records startTableY, and one row per restriction, then frames
        /// everything from startTableY down to the final cursor.
        /// </summary>
        private void WriteTable2(ref KosimProcess dsKosimProcess)
        {
            DataRow[] rowsRK = RestriktionKonstant.GetRowsLokal(ref dsKosimProcess, simtype);

            // A null result draws nothing. An empty array also skips the heading, rows and border,
            // so startTableY is never read for this table.
            if (rowsRK != null) {

                bool firstPage = false;
                string tableHeader = berichtsname;

                if (rowsRK.Length > 0) {
                    // Tabelle 2
                    this.NewDSTable2(ref firstPage, tableHeader);
                    page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("lokaleRestriktionen"), fontTxtBold, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                    this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                    this.EndDSTable2();

                    this.NewDSTable2(ref firstPage, tableHeader);
                    // Stores startTableY at the top of the shaded header box. DrawTable2Border
                    // uses it as the top of the frame.
                    this.WriteColumnNamesT2();
                    this.EndDSTable2();

                    // Datensätze
                    foreach (KosimProcess.RestriktionKonstantRow row in rowsRK) {
                        // foreach casts each DataRow to RestriktionKonstantRow, so a row of
                        // another type would throw InvalidCastException.
                        this.NewDSTable2(ref firstPage, tableHeader);
                        // Zeile 1
                        // Bezeichnung
                        page.Canvas.DrawTextBox(row.Bezeichnung, fontTxt, null, this.brushBlack, this.rcT2C1.Left, this.posY[0], this.rcT2C1.Width, this.rcT2C1.Height, 0f, TextAlign.Left);
                        // Typ
                        page.Canvas.DrawTextBox(row.TypBWAsString, fontTxt, null, this.brushBlack, this.rcT2C2.Left, this.posY[1], this.rcT2C2.Width, this.rcT2C2.Height, 0f, TextAlign.Left);
                        // Attribut
                        page.Canvas.DrawTextBox(row.Attribut, fontTxt, null, this.brushBlack, this.rcT2C3.Left, this.posY[2], this.rcT2C3.Width, this.rcT2C3.Height, 0f, TextAlign.Center);
                        // Restriktion
                        page.Canvas.DrawTextBox(row.Restriktion.ToString(), fontTxt, null, this.brushBlack, this.rcT2C4.Left, this.posY[3], this.rcT2C4.Width, this.rcT2C4.Height, 0f, TextAlign.Center);
                        // Einheit
                        page.Canvas.DrawTextBox(row.Einheit, fontTxt, null, this.brushBlack, this.rcT2C5.Left, this.posY[4], this.rcT2C5.Width, this.rcT2C5.Height, 0f, TextAlign.Center);
                        // Y
                        this.posY[0] += this.rcT2C1.Height + this.PointToCm(2);

                        this.EndDSTable2();
                    }
                    // The frame is closed once, after the last row. If a page break occurred,
                    // startTableY belongs to the column-name row repeated on the final page, so
                    // the frame starts there.
                    this.EndPage2();
                }
            }
        }


        // Schreibt die Spaltennamen für die Tabelle 2 und speichert die y-Position
        private void WriteColumnNamesT2()
        {
            // The shaded box starts PointToCm(2) above the text line. Its top is kept as the
            // table's upper edge.
            this.startTableY = this.posY[0] - this.PointToCm(2);

            // The box runs from PointToCm(2) left of column 1 to PointToCm(2) right of column 5,
            // and is one row plus PointToCm(2) high.
            this.page.Canvas.DrawRectangle2(this.penLine, this.brushMark, this.rcT2C1.Left - this.PointToCm(2), this.startTableY, this.rcT2C5.Right - this.rcT2C1.Left + this.PointToCm(4), this.rcT2C1.Height + this.PointToCm(2));
            // Bezeichnung
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Bezeichnung"), this.fontTxtBold, null, this.brushBlack, this.rcT2C1.Left, this.posY[0], this.rcT2C1.Width, this.rcT2C1.Height, 0f, TextAlign.Left);
            // Typ
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Typ"), this.fontTxtBold, null, this.brushBlack, this.rcT2C2.Left, this.posY[1], this.rcT2C2.Width, this.rcT2C2.Height, 0f, TextAlign.Left);
            // Attribut
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Attribut"), this.fontTxtBold, null, this.brushBlack, this.rcT2C3.Left, this.posY[2], this.rcT2C3.Width, this.rcT2C3.Height, 0f, TextAlign.Center);
            // Restriktion
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Restriktion"), this.fontTxtBold, null, this.brushBlack, this.rcT2C4.Left, this.posY[3], this.rcT2C4.Width, this.rcT2C4.Height, 0f, TextAlign.Center);
            // Einheit
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Einheit"), this.fontTxtBold, null, this.brushBlack, this.rcT2C5.Left, this.posY[4], this.rcT2C5.Width, this.rcT2C5.Height, 0f, TextAlign.Center);
            // Y
            this.posY[1] += this.rcT2C1.Height + this.PointToCm(2);
        }

        /// <summary>
        /// Same page-break rule as NewDSTable1, using the previous record's height. A break goes
        /// through NewPage, which repeats the table 2 column names and resets startTableY on the
        /// new page.
        /// </summary>
        private void NewDSTable2(ref bool firstPage, string tableHeader)
        {
            this.RefreshPosDSy(this.posY);
            // Bei Seitenende neue Seite beginnen und Tabellenheader schreiben
            if (this.posDSy + this.dsHeight + this.PointToCm(0) > this.dps.Bottom) {
                this.EndPage();
                this.NewPage(ref firstPage, tableHeader);
            }
            this.dsStartY = this.posDSy;
            this.RefreshPosY(this.posDSy);
        }

        /// <summary>
        /// Same measurement as EndDSTable1: the record height is posDSy minus dsStartY, clamped at
        /// zero.
        /// </summary>
        private void EndDSTable2()
        {
            this.RefreshPosDSy(this.posY);

            if (this.posDSy < this.dsStartY) {
                this.dsHeight = 0;
            }
            else {
                this.dsHeight = this.posDSy - this.dsStartY;
            }
            this.RefreshPosY(this.posDSy);
        }
        
        /// <summary>
        /// Overrides the base page break; NewDSTable1 and NewDSTable2 call it. It adds a page,
        /// optionally a bookmark, the page and detail headers and a PointToCm(4) gap, then draws
        /// the table 2 column names, which sets startTableY on the new page.
        /// </summary>
        protected override void NewPage(ref bool firstPage, string tableHeader)
        {
            // Neue Seite erstellen
            page = doc.AddPage();
            // The flag is cleared through ref, so one caller's flag yields at most one bookmark.
            if (firstPage == true) {
                // Outline
                this.WriteBookmark(berichtsname, doc.Pages.Count, true);
                firstPage = false;
            }

            this.WriteHeader();
            this.WriteDetailsTableHeader(tableHeader);
            // The PointToCm(4) gap is added to posDSy and then passed to the column cursors before
            // the column names are drawn.
            this.posDSy += this.PointToCm(4);
            this.RefreshPosY(this.posDSy);            
            this.WriteColumnNamesT2();
            this.NewDS(true);
        }

        /// <summary>
        /// Refreshes posDSy from the column cursors so that the frame bottom matches the last row
        /// drawn.
        /// </summary>
        protected void EndPage2()
        {
            this.RefreshPosDSy(this.posY);

            // Unterer Abschluss der Tabelle 2
            this.DrawTable2Border();
        }

        /// <summary>
        /// Draws the outer frame and the column separators from startTableY down to posDSy.
        /// </summary>
        private void DrawTable2Border()
        {
            // The bottom lies below the last row's PointToCm(2) gap, because each row advanced
            // posY[0] by its height plus that gap.
            float posBottomTable1D = this.posDSy;
            float margin = this.PointToCm(4);

            // The frame has the same left edge and width as the shaded header box, and its height
            // is the distance from startTableY to the final cursor.
            this.page.Canvas.DrawRectangle2(this.penLine, null, this.rcT2C1.Left - this.PointToCm(2), this.startTableY, this.rcT2C5.Right - this.rcT2C1.Left + this.PointToCm(4), posBottomTable1D - this.startTableY);
            // Each separator sits at a column's Right + PointToCm(2), inside the PointToCm(4) gap
            // before the next column.
            this.page.Canvas.DrawLine(this.penLine, this.rcT2C1.Right + this.PointToCm(2), this.startTableY, this.rcT2C1.Right + this.PointToCm(2), posBottomTable1D);
            this.page.Canvas.DrawLine(this.penLine, this.rcT2C2.Right + this.PointToCm(2), this.startTableY, this.rcT2C2.Right + this.PointToCm(2), posBottomTable1D);
            this.page.Canvas.DrawLine(this.penLine, this.rcT2C3.Right + this.PointToCm(2), this.startTableY, this.rcT2C3.Right + this.PointToCm(2), posBottomTable1D);
            this.page.Canvas.DrawLine(this.penLine, this.rcT2C4.Right + this.PointToCm(2), this.startTableY, this.rcT2C4.Right + this.PointToCm(2), posBottomTable1D);
            this.page.Canvas.DrawLine(this.penLine, this.rcT2C5.Right + this.PointToCm(2), this.startTableY, this.rcT2C5.Right + this.PointToCm(2), posBottomTable1D);
        }

        /// <summary>
        /// Draws the chromosome table for the current simtype. It is laid out like table 2 but has
        /// six columns and breaks pages through NewPage3. The heading, column names and border
        /// depend on the count from GetAnzahl, while the rows come from a separate Select on the
        /// same simulation type.
        /// </summary>
        private void WriteTable3(ref KosimProcess dsKosimProcess)
        {
            // The count is used only to decide whether the heading, column names and border are
            // drawn.
            int anzahlChromosome = ChromosomKonstant.GetAnzahl(ref dsKosimProcess, simtype);

            bool firstPage = false;
            string tableHeader = berichtsname;

            if (anzahlChromosome > 0) {
                // Tabelle 3
                this.NewDSTable3(ref firstPage, tableHeader);
                page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("UnabhaengigeGroessen"), fontTxtBold, null, brushBlack, this.rcT1C1.Left, this.posY[0], this.rcT1C1.Width, this.rcT1C1.Height, 0f, TextAlign.Left);
                this.posY[0] += this.rcT1C1.Height + this.PointToCm(2);
                this.EndDSTable3();

                this.NewDSTable3(ref firstPage, tableHeader);
                this.WriteColumnNamesT3();
                this.EndDSTable3();
            }

            // Chromosomdatensätze
            foreach (KosimProcess.ChromosomKonstantRow row in dsKosimProcess.ChromosomKonstant.Select("(Simulationstyp = '" + ((int)simtype).ToString() + "')")) {
                // Rows come from a filter expression built from the integer value of simtype; a
                // value of 2 gives "(Simulationstyp = '2')".
                this.NewDSTable3(ref firstPage, tableHeader);
                // Zeile 1
                // Bezeichnung
                page.Canvas.DrawTextBox(row.Bezeichnung, fontTxt, null, this.brushBlack, this.rcT3C1.Left, this.posY[0], this.rcT3C1.Width, this.rcT3C1.Height, 0f, TextAlign.Left);
                // Typ
                page.Canvas.DrawTextBox(row.TypBWAsString, fontTxt, null, this.brushBlack, this.rcT3C2.Left, this.posY[1], this.rcT3C2.Width, this.rcT3C2.Height, 0f, TextAlign.Left);
                // Attribut
                page.Canvas.DrawTextBox(row.Attribut, fontTxt, null, this.brushBlack, this.rcT3C3.Left, this.posY[3], this.rcT3C3.Width, this.rcT3C3.Height, 0f, TextAlign.Center);
                // Minimum
                page.Canvas.DrawTextBox(row.Minimum.ToString(), fontTxt, null, this.brushBlack, this.rcT3C4.Left, this.posY[3], this.rcT3C4.Width, this.rcT3C4.Height, 0f, TextAlign.Center);
                // Maximum
                page.Canvas.DrawTextBox(row.Maximum.ToString(), fontTxt, null, this.brushBlack, this.rcT3C5.Left, this.posY[4], this.rcT3C5.Width, this.rcT3C5.Height, 0f, TextAlign.Center);
                // Einheit
                page.Canvas.DrawTextBox(row.Einheit, fontTxt, null, this.brushBlack, this.rcT3C6.Left, this.posY[5], this.rcT3C6.Width, this.rcT3C6.Height, 0f, TextAlign.Center);
                // Y
                this.posY[0] += this.rcT3C1.Height + this.PointToCm(2);

                this.EndDSTable3();
            }

            // The border needs the startTableY that WriteColumnNamesT3 sets, so it is drawn only
            // when the column names were drawn.
            if (anzahlChromosome > 0) {
                this.EndPage3();
            }
        }

        // Schreibt die Spaltennamen für die Tabelle 3 und speichert die y-Position
        private void WriteColumnNamesT3()
        {
            // Same box geometry as table 2, but spanning from column 1 to column 6. startTableY
            // now refers to table 3.
            this.startTableY = this.posY[0] - this.PointToCm(2);

            this.page.Canvas.DrawRectangle2(this.penLine, this.brushMark, this.rcT3C1.Left - this.PointToCm(2), this.startTableY, this.rcT3C6.Right - this.rcT3C1.Left + this.PointToCm(4), this.rcT3C1.Height + this.PointToCm(2));
            // Bezeichnung
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Bezeichnung"), this.fontTxtBold, null, this.brushBlack, this.rcT3C1.Left, this.posY[0], this.rcT3C1.Width, this.rcT3C1.Height, 0f, TextAlign.Left);
            // Typ
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Typ"), this.fontTxtBold, null, this.brushBlack, this.rcT3C2.Left, this.posY[1], this.rcT3C2.Width, this.rcT3C2.Height, 0f, TextAlign.Left);
            // Attribut
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Attribut"), this.fontTxtBold, null, this.brushBlack, this.rcT3C3.Left, this.posY[2], this.rcT3C3.Width, this.rcT3C3.Height, 0f, TextAlign.Center);
            // Minimum
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Minimum"), this.fontTxtBold, null, this.brushBlack, this.rcT3C4.Left, this.posY[3], this.rcT3C4.Width, this.rcT3C4.Height, 0f, TextAlign.Center);
            // Maximum
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Maximum"), this.fontTxtBold, null, this.brushBlack, this.rcT3C5.Left, this.posY[4], this.rcT3C5.Width, this.rcT3C5.Height, 0f, TextAlign.Center);
            // Einheit
            this.page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Einheit"), this.fontTxtBold, null, this.brushBlack, this.rcT3C6.Left, this.posY[5], this.rcT3C6.Width, this.rcT3C6.Height, 0f, TextAlign.Center);
            // Y
            this.posY[1] += this.rcT2C1.Height + this.PointToCm(2);
        }

        /// <summary>
        /// Same rule as NewDSTable1, but a break goes through NewPage3, so the new page repeats the
        /// table 3 column names.
        /// </summary>
        private void NewDSTable3(ref bool firstPage, string tableHeader)
        {
            this.RefreshPosDSy(this.posY);
            // Bei Seitenende neue Seite beginnen und Tabellenheader schreiben
            if (this.posDSy + this.dsHeight + this.PointToCm(0f) > this.dps.Bottom) {
                this.EndPage();
                this.NewPage3(ref firstPage, tableHeader);
            }
            this.dsStartY = this.posDSy;
            this.RefreshPosY(this.posDSy);
        }

        /// <summary>
        /// Same record measurement as EndDSTable1: posDSy minus dsStartY, clamped at zero.
        /// </summary>
        private void EndDSTable3()
        {
            this.RefreshPosDSy(this.posY);

            if (this.posDSy < this.dsStartY) {
                this.dsHeight = 0f;
            }
            else {
                this.dsHeight = this.posDSy - this.dsStartY;
            }
            this.RefreshPosY(this.posDSy);
        }

        /// <summary>
        /// Counterpart of NewPage that writes the table 3 column names, so startTableY on the new
        /// page belongs to table 3.
        /// </summary>
        private void NewPage3(ref bool firstPage, string tableHeader)
        {
            // Neue Seite erstellen
            page = doc.AddPage();
            // As in NewPage, the bookmark is written at most once per caller flag, and the flag is
            // cleared through ref.
            if (firstPage == true) {
                // Outline
                this.WriteBookmark(berichtsname, doc.Pages.Count, true);
                firstPage = false;
            }

            this.WriteHeader();
            this.WriteDetailsTableHeader(tableHeader);
            // A PointToCm(4) gap below the headers comes before the repeated column names.
            this.posDSy += this.PointToCm(4);
            this.RefreshPosY(this.posDSy);
            this.WriteColumnNamesT3();
            this.NewDS(true);
        }

        /// <summary>
        /// Refreshes posDSy from the column cursors and then closes table 3 on the current page.
        /// </summary>
        protected void EndPage3()
        {
            this.RefreshPosDSy(this.posY);

            // Unterer Abschluss der Tabelle 3
            this.DrawTable3Border();
        }

        /// <summary>
        /// Besides the table frame, draws a bold frame around the page area from dps.Top to just
        /// below the last row. This closing call therefore also frames the final page of the
        /// section.
        /// </summary>
        private void DrawTable3Border()
        {
            // The bold frame ends PointToCm(4) below the cursor. With posDSy 20.0 its bottom is
            // 20.0 + PointToCm(4).
            float seitenende = this.posDSy + this.PointToCm(4);
            float muBTable2DPos = this.posDSy;

            this.page.Canvas.DrawRectangle2(this.penLineBold, null, this.dps.Left, this.dps.Top, this.dps.Width, seitenende - this.dps.Top);
            // The table frame runs from startTableY to the cursor; its right edge closes column 6.
            this.page.Canvas.DrawRectangle2(this.penLine, null, this.rcT3C1.Left - this.PointToCm(2), this.startTableY, this.rcT3C6.Right - this.rcT3C1.Left + this.PointToCm(4), muBTable2DPos - this.startTableY);
            // Separators are drawn after columns 1 to 5, each at Right + PointToCm(2).
            this.page.Canvas.DrawLine(this.penLine, this.rcT3C1.Right + this.PointToCm(2), this.startTableY, this.rcT3C1.Right + this.PointToCm(2), muBTable2DPos);
            this.page.Canvas.DrawLine(this.penLine, this.rcT3C2.Right + this.PointToCm(2), this.startTableY, this.rcT3C2.Right + this.PointToCm(2), muBTable2DPos);
            this.page.Canvas.DrawLine(this.penLine, this.rcT3C3.Right + this.PointToCm(2), this.startTableY, this.rcT3C3.Right + this.PointToCm(2), muBTable2DPos);
            this.page.Canvas.DrawLine(this.penLine, this.rcT3C4.Right + this.PointToCm(2), this.startTableY, this.rcT3C4.Right + this.PointToCm(2), muBTable2DPos);
            this.page.Canvas.DrawLine(this.penLine, this.rcT3C5.Right + this.PointToCm(2), this.startTableY, this.rcT3C5.Right + this.PointToCm(2), muBTable2DPos);
        }

        /// <summary>
        /// One blank row: posY[0] advances by one text row plus PointToCm(2), the same step a data
        /// row takes.
        /// </summary>
        protected override void SpaceLine()
        {
            this.posY[0] += this.rcT2C1.Height + this.PointToCm(2);
        }
    }
}
