/*
 * Renders the result pages of a system optimisation run into the shared PDF document, entirely
 * from the constructor. InitRCs fixes the column rectangles once. Print then adds a page and,
 * through WritePdf, writes the info rows, a chart image rendered by C1Chart and a table of preset
 * chromosomes against the best-ranked individuals, followed by a fitness row. The per-column
 * cursors posY, the record cursor posDSy and the dsStartY/dsHeight pair carry vertical positions
 * between steps. NewDSTable and EndDSTable wrap every table row and start a new page, with
 * repeated column names, when the previous row's height no longer fits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// PDF-Element Ergebnisdaten Systemoptimierung
    /// </summary>
    public class PDFOptimierungErgebnis : PDFElement
    {
        /// <summary>
        /// The four rectangles of the info block (heading, label, value, unit) move down together
        /// row by row through NewRowInfo.
        /// </summary>
        private RectangleF rcInfoHead;
        private RectangleF rcInfoText;
        private RectangleF rcInfoWert;
        private RectangleF rcInfoEinheit;

        /// <summary>
        /// The eight table columns C1..C8 hold name, attribute, unit and the values of up to five
        /// ranked individuals; WriteCell indexes them as colnr 0..7.
        /// </summary>
        private RectangleF rcC1;
        private RectangleF rcC2;
        private RectangleF rcC3;
        private RectangleF rcC4;
        private RectangleF rcC5;
        private RectangleF rcC6;
        private RectangleF rcC7;
        private RectangleF rcC8;

        /// <summary>
        /// Top edge of the grey column-name bar, set by WriteColumnNames each time the header is
        /// drawn and used by DrawTableBorder as the top of the table frame and column lines.
        /// </summary>
        private float startTableY;

        /// <summary>
        /// Height of the bold heading row; it feeds rcInfoHead.Height and therefore the step
        /// NewRowInfo applies to rcInfoHead.
        /// </summary>
        private float heightTxtBld;
        /// <summary>
        /// Created fresh by InitChart on every WriteGrafik call and only used to produce the chart
        /// image.
        /// </summary>
        private C1.Win.C1Chart.C1Chart chart;

        /// <summary>
        /// Konstruktor
        /// Parameterübergabe
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        public PDFOptimierungErgebnis(ref KosimProcess dsKosimProcess)
        {
            // One vertical cursor per table column (index = colnr in WriteCell), so each cell of a
            // row advances only its own column.
            posY = new float[8];

            dsStartY = 0;
            dsHeight = 0;

            // The rectangles must exist before Print, because every drawing step reads their X,
            // Width and Height.
            InitRCs();
            Print(ref dsKosimProcess);
        }

        /// <summary>
        /// RecktAngles bilden für Inhaltsbereiche
        /// </summary>
        private void InitRCs()
        {
            // Text row height comes from the regular font size converted to the layout unit; all
            // data rows use it.
            heightTxt = PointToCm(fontTxt.Size);
            heightTxtBld = heightTxt; // Bereitstellung von gesonderten Varaiblen für Möglichkeit heightTxtBld zu ändern

            // RectangleF is a struct, so rcHeader and every rectangle derived from it below are
            // independent copies of the printable area dps.
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            rcInfoHead = rcHeader;
            rcInfoHead.X = rcInfoHead.X + PointToCm(4f);
            // Each rectangle gets its nominal width minus 8 pt and starts 4 pt after the previous
            // one's right edge, leaving 4 pt of air on each side of a gap.
            rcInfoHead.Width = 5f - PointToCm(8f);
            rcInfoHead.Height = heightTxtBld;

            rcInfoText = rcInfoHead;
            // The label column starts to the right of the heading column, so the label rows are
            // indented under the bold heading.
            rcInfoText.X = rcInfoHead.Right + PointToCm(4f);
            rcInfoText.Width = 4.5f - PointToCm(8f);
            rcInfoText.Height = heightTxt;

            rcInfoWert = rcInfoText;
            rcInfoWert.X = rcInfoText.Right + PointToCm(4f);
            rcInfoWert.Width = 6f - PointToCm(8f);

            rcInfoEinheit = rcInfoWert;
            rcInfoEinheit.X = rcInfoWert.Right + PointToCm(4f);
            rcInfoEinheit.Width = 2f - PointToCm(8f);


            // Table columns are shifted 0.5 beyond the 4 pt inset; nominal widths are 4, 2.7, 1.2
            // and five times 1.8, i.e. 16.9 in total before padding.
            rcC1 = rcHeader;
            rcC1.X = rcC1.X + PointToCm(4f) + 0.5f;
            rcC1.Width = 4f - PointToCm(8f);
            rcC1.Height = heightTxt;

            rcC2 = rcC1;
            rcC2.X = rcC1.Right + PointToCm(4f);
            rcC2.Width = 2.7f - PointToCm(8f);

            rcC3 = rcC2;
            rcC3.X = rcC2.Right + PointToCm(4f);
            rcC3.Width = 1.2f - PointToCm(8f);

            rcC4 = rcC3;
            rcC4.X = rcC3.Right + PointToCm(4f);
            rcC4.Width = 1.8f - PointToCm(8f);

            rcC5 = rcC4;
            rcC5.X = rcC4.Right + PointToCm(4f);
            rcC5.Width = 1.8f - PointToCm(8f);

            rcC6 = rcC5;
            rcC6.X = rcC5.Right + PointToCm(4f);
            rcC6.Width = 1.8f - PointToCm(8f);

            rcC7 = rcC6;
            rcC7.X = rcC6.Right + PointToCm(4f);
            rcC7.Width = 1.8f - PointToCm(8f);

            // rcC8 starts as a copy of rcC7, so rcC8.Right here is still rcC7.Right and the column
            // lands 4 pt after C7 like the others.
            rcC8 = rcC7;
            rcC8.X = rcC8.Right + PointToCm(4f);
            rcC8.Width = 1.8f - PointToCm(8f);
        }

        /// <summary>
        /// Steuerungvorgabe für Ausgabe 
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            // The localised report name is used both for the bookmark and as the table header text
            // on continuation pages.
            berichtsname = ProcessManager.rmStr.GetString("SystemoptimierungErgebniswerte");

            page = doc.AddPage();

            // The bookmark points at the page just added, whose number equals the current page
            // count.
            WriteBookmark(berichtsname, doc.Pages.Count);

            WriteHeader();
            WriteTableHeader();

            WritePdf(ref dsKosimProcess);

            // After the table, the column cursors are aligned to posDSy so the border drawing
            // below ends at the last row.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        /// <summary>
        /// Steuerung Ausgabe Infos, Chart und Vorgabewerte
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            NewDS();

            WriteInfos(ref dsKosimProcess);

            // WriteInfos has left rcInfoText.Y just below its last row; the chart starts from
            // there.
            posY[0] = rcInfoText.Y;

            WriteGrafik(ref dsKosimProcess);

            EndDS();

            // Discards the height of the info/chart block so the first table row's page-break test
            // in NewDSTable is not based on that block.
            dsHeight = 0;

            WriteTable(ref dsKosimProcess);
        }

        /// <summary>
        /// Ausgabe der InfoZeilen
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        private void WriteInfos(ref KosimProcess dsKosimProcess)
        {
            // All four info rectangles start on the same line at the current column-0 cursor.
            rcInfoHead.Y = posY[0];
            rcInfoText.Y = posY[0];
            rcInfoWert.Y = posY[0];
            rcInfoEinheit.Y = posY[0];

            float ausgangszustand = 0f;
            float besterZustand = 0f;
            float trend = 0f;
            int anzahlSimProZyklus = 0;
            int anzahlZyklen = 0;
            string einheit = "";
            string abbruchgrund = "";
            float verbesserung = 0f;

            // Each value is read from the dataset for the current simtype; the unit string applies
            // to both the start and the best state.
            ausgangszustand = IndividuumProzess.GetAusgangszustand(ref dsKosimProcess, simtype);
            besterZustand = IndividuumProzess.GetBesterZustand(ref dsKosimProcess, simtype);
            trend = RestriktionKonstant.GetTrend(ref dsKosimProcess, simtype);
            anzahlSimProZyklus = IndividuumProzess.GetAnzahlSimProZyklus(ref dsKosimProcess, simtype);
            anzahlZyklen = IndividuumProzess.GetAnzahlZyklen(ref dsKosimProcess, simtype);
            einheit = OptimierungParameterKonstant.GetEinheitZielgroesse(ref dsKosimProcess, simtype);
            abbruchgrund = OptimierungStatus.GetAbbruchgrund(ref dsKosimProcess, simtype);

            // A start value of zero would make the division produce infinity or NaN, so
            // improvement is shown as 0 instead.
            if (ausgangszustand != 0)
            {
                // Relative decrease in percent, e.g. start 200 and best 150 give (1 - 0.75) * 100
                // = 25.00; a best value above the start yields a negative figure.
                verbesserung = (1 - (besterZustand / ausgangszustand))*100;
            }
            else
            {
                verbesserung = 0;
            }

            // 1. Column
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Ergebniswerte"), fontTxtBold, null, brushBlack,
                rcInfoHead.X, rcInfoHead.Y, rcInfoHead.Width, rcInfoHead.Height, 0, TextAlign.TopLeft);

            // The bold heading takes the first row alone; every following row holds a label in
            // rcInfoText and a value in rcInfoWert.
            NewRowInfo();

            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("SimulationenJeZyklen"), fontTxt, null, brushBlack,
                rcInfoText.X, rcInfoText.Y, rcInfoText.Width, rcInfoText.Height);

            page.Canvas.DrawTextBox(anzahlSimProZyklus.ToString(), fontTxt, null, brushBlack,
                rcInfoWert.X, rcInfoWert.Y, rcInfoWert.Width, rcInfoWert.Height);

            NewRowInfo();

            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("ZahlDerBerechnetenZyklen"), fontTxt, null, brushBlack,
                rcInfoText.X, rcInfoText.Y, rcInfoText.Width, rcInfoText.Height);

            page.Canvas.DrawTextBox(anzahlZyklen.ToString(), fontTxt, null, brushBlack,
                rcInfoWert.X, rcInfoWert.Y, rcInfoWert.Width, rcInfoWert.Height);

            NewRowInfo();

            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("GrundDesAbbruchs"), fontTxt, null, brushBlack,
                rcInfoText.X, rcInfoText.Y, rcInfoText.Width, rcInfoText.Height);

            // The abort reason has no unit, so its box is widened over the value and unit columns
            // to give the text more room.
            page.Canvas.DrawTextBox(abbruchgrund, fontTxt, null, brushBlack,
                rcInfoWert.X, rcInfoWert.Y, rcInfoWert.Width + rcInfoEinheit.Width, rcInfoWert.Height);

            NewRowInfo();

            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Ausgangszustand"), fontTxt, null, brushBlack,
                rcInfoText.X, rcInfoText.Y, rcInfoText.Width, rcInfoText.Height);

            // Numeric values are printed with two decimals using the current culture's decimal
            // separator.
            page.Canvas.DrawTextBox(ausgangszustand.ToString("0.00"), fontTxt, null, brushBlack,
                rcInfoWert.X, rcInfoWert.Y, rcInfoWert.Width, rcInfoWert.Height);

            page.Canvas.DrawTextBox(einheit, fontTxt, null, brushBlack,
                rcInfoEinheit.X, rcInfoEinheit.Y, rcInfoEinheit.Width, rcInfoEinheit.Height);


            NewRowInfo();

            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("BesterZustand"), fontTxt, null, brushBlack,
                rcInfoText.X, rcInfoText.Y, rcInfoText.Width, rcInfoText.Height);

            page.Canvas.DrawTextBox(besterZustand.ToString("0.00"), fontTxt, null, brushBlack,
                rcInfoWert.X, rcInfoWert.Y, rcInfoWert.Width, rcInfoWert.Height);

            page.Canvas.DrawTextBox(einheit, fontTxt, null, brushBlack,
                rcInfoEinheit.X, rcInfoEinheit.Y, rcInfoEinheit.Width, rcInfoEinheit.Height);

            NewRowInfo();

            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("VerbesserungZumAusgangszustand"), fontTxt, null, brushBlack,
                rcInfoText.X, rcInfoText.Y, rcInfoText.Width, rcInfoText.Height);

            page.Canvas.DrawTextBox(verbesserung.ToString("0.00"), fontTxt, null, brushBlack,
                rcInfoWert.X, rcInfoWert.Y, rcInfoWert.Width, rcInfoWert.Height);

            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Prozent"), fontTxt, null, brushBlack,
                rcInfoEinheit.X, rcInfoEinheit.Y, rcInfoEinheit.Width, rcInfoEinheit.Height);

            // This final step leaves rcInfoText.Y one row below the last line, which WritePdf
            // takes as the chart's top.
            NewRowInfo();
        }

        /// <summary>
        /// neue Infozeile bilden
        /// </summary>
        private void NewRowInfo()
        {
            // Each rectangle advances by its own height plus 2 pt; rows stay aligned only while
            // heightTxtBld equals heightTxt.
            rcInfoHead.Y = rcInfoHead.Y + rcInfoHead.Height + PointToCm(2f);
            rcInfoText.Y = rcInfoText.Y + rcInfoText.Height + PointToCm(2f);
            rcInfoWert.Y = rcInfoWert.Y + rcInfoWert.Height + PointToCm(2f);
            rcInfoEinheit.Y = rcInfoEinheit.Y + rcInfoEinheit.Height + PointToCm(2f);
        }

        /// <summary>
        /// Ausgabe von Chartgrafik im PDF
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        private void WriteGrafik(ref KosimProcess dsKosimProcess)
        {
            // The chart is rebuilt and refilled from the dataset on each call, so no data from an
            // earlier run remains.
            InitChart();

            ClearGrafik();

            SetSeries(ref dsKosimProcess);

            try
            {
                chart.GetImage(ImageFormat.Wmf);
            }
            catch
            {
                
            }
                
            // The image comes back as a WMF metafile, or null when there is no chart.
            Image img = GetImagefromChart();

            NewDS();

            if (img != null)
            {
                // The 825 x 350 chart image is scaled into the full printable width and a
                // 7.5-unit-high box with its aspect ratio kept.
                page.Canvas.DrawImage(img, dps.Left, posY[0], dps.Width, 7.5f, 0, KeepAspectRatio.HeightAndWidth);
                // Only a drawn image moves the cursor; with no image the table begins directly
                // below the info rows.
                posY[0] = posY[0] + 7.5f + PointToCm(2f);
            }
        }

        /// <summary>
        /// Init der Grafik
        /// </summary>
        private void InitChart()
        {
            // Axis titles are localised and both axes use decimal labels with light grey minor
            // grids.
            chart = new C1.Win.C1Chart.C1Chart();
            chart.BackColor = Color.White;

            chart.ChartArea.Axes["X"].Text = ProcessManager.rmStr.GetString("Rechenlauf");
            chart.ChartArea.Axes["Y"].Text = ProcessManager.rmStr.GetString("AenderungZumAusgangszustand");
            chart.ChartArea.AxisX.AnnoFormat = C1.Win.C1Chart.FormatEnum.Decimal;
            chart.ChartArea.AxisY.AnnoFormat = C1.Win.C1Chart.FormatEnum.Decimal;
            chart.ChartArea.AxisX.GridMinor.AutoSpace = true;
            chart.ChartArea.AxisX.GridMinor.Color = Color.LightGray;
            chart.ChartArea.AxisX.GridMinor.Visible = true;
            chart.ChartArea.AxisY.GridMinor.AutoSpace = true;
            chart.ChartArea.AxisY.GridMinor.Color = Color.LightGray;
            chart.ChartArea.AxisY.GridMinor.Visible = true;

            // Pixel size of the rendered chart; it sets the image's aspect ratio and so the height
            // it takes in the PDF box.
            chart.Width = 825;
            chart.Height = 350;

            chart.ChartArea.Style.Border.BorderStyle = C1.Win.C1Chart.BorderStyleEnum.Double;
            chart.ChartArea.Style.Border.Color = Color.Red;
            chart.ChartArea.Style.Border.Thickness = 2;

        }

        internal void SetSeries(ref KosimProcess dsKosimProcess)
        {
            // The single data series is added to chart group 0, which ClearGrafik has emptied
            // beforehand.
            C1.Win.C1Chart.ChartData data = chart.ChartGroups[0].ChartData;
            C1.Win.C1Chart.ChartDataSeries series = new C1.Win.C1Chart.ChartDataSeries();

            series.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
            series.SymbolStyle.Color = Color.Black;
            series.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.Box;
            series.SymbolStyle.Size = 2;
            data.SeriesList.Add(series);

            // The points come from IndividuumProzess for the current simtype; when null the series
            // stays empty and the chart shows only axes.
            PointF[] punkte = IndividuumProzess.GetPointsForGrafik(ref dsKosimProcess, simtype);

            if (punkte != null)
            {
                series.PointData.CopyDataIn(punkte);
            }

            // The Y range is taken from 0 to the largest Y value, because the axis minimum is
            // pinned to 0 below.
            double differenz = chart.ChartGroups.Group0.ChartData.MaxY - 0;
            // Aims at about five major steps, e.g. MaxY 23 gives 4.6, rounded to 5, with minor
            // steps of 2.5; Math.Round rounds halves to even, so MaxY 12.5 gives 2.
            chart.ChartArea.AxisY.UnitMajor = Math.Round(differenz / 5, 0);
            chart.ChartArea.AxisY.UnitMinor = chart.ChartArea.AxisY.UnitMajor / 2;

            // Both axes start at the origin regardless of the data.
            chart.ChartArea.AxisY.Min = 0;
            chart.ChartArea.AxisX.Min = 0;
        }

        private void ClearGrafik()
        {
            // Series, function and label collections are emptied so SetSeries starts from a chart
            // with no content.
            chart.ChartGroups.Group0.ChartData.SeriesList.RemoveAll();
            chart.ChartGroups.Group0.ChartData.FunctionsList.Clear();
            chart.ChartLabels.LabelsCollection.RemoveAll();
        }

        /// <summary>
        /// holt die Grafik aus dem Chart und gibt Image an sender zurück
        /// </summary>
        /// <returns></returns>
        private Image GetImagefromChart()
        {
            System.Drawing.Image copyOfImage = null;

            if (chart != null)
            {
                // Rendering happens at this call; the caller gets a new image each time.
                copyOfImage = chart.GetImage(ImageFormat.Wmf);
            }

            return copyOfImage;
        }

        /// <summary>
        /// Ausgabe der Tabelle in das PDF
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        private void WriteTable(ref KosimProcess dsKosimProcess)
        {
            // The number of preset chromosome rows decides whether the header and the final
            // EndPage are written at all.
            int anzahlVorgabeChromosomen = ChromosomKonstant.GetAnzahl(ref dsKosimProcess, simtype);
            int idrechenlauf = IndividuumProzess.GetLastIDRechenlauf(ref dsKosimProcess, simtype);

            // With firstPage false, NewPage does not add a second bookmark when the table spills
            // onto further pages.
            bool firstPage = false;
            string strTableHeaderTxt = berichtsname;

            List<float> finalFitness = new List<float>();

            DataRow[] drowsIndividuumProzess;

            // The column names form their own record, so the page-break check also covers them.
            if (anzahlVorgabeChromosomen > 0)
            {
                NewDSTable(ref firstPage, strTableHeaderTxt);
                WriteColumnNames();
                EndDSTable();
            }

            int spalte;

            // One table row per preset chromosome, in the order of the ChromosomKonstant table.
            foreach (KosimProcess.ChromosomKonstantRow zeileVorgabeChromosomen in dsKosimProcess.ChromosomKonstant.Rows)
            {
                NewDSTable(ref firstPage, strTableHeaderTxt);

                WriteCell(zeileVorgabeChromosomen.Bezeichnung, 0, fontTxt, false);
                WriteCell(zeileVorgabeChromosomen.Attribut, 1, fontTxt, false);
                WriteCell(zeileVorgabeChromosomen.Einheit, 2, fontTxt, false);

                string filterIndividuumProzess;
                string sortIndividuumProzess;

                // DataTable.Select filter for the current simtype and the last run; the enum is
                // written as its integer value.
                filterIndividuumProzess = "(Simulationstyp = '" + (int) simtype + "')";
                filterIndividuumProzess += " AND (IDRechenlauf = '" + idrechenlauf + "')";
                sortIndividuumProzess = "Rang";

                // Sorting by Rang ascending fills columns 1. to 5. in rank order.
                drowsIndividuumProzess = dsKosimProcess.IndividuumProzess.Select(filterIndividuumProzess, sortIndividuumProzess);

                // Value columns start at index 3; spalte is raised before each write.
                spalte = 2;

                foreach (KosimProcess.IndividuumProzessRow zeileIndividuumProzess in drowsIndividuumProzess) //5 Einzugeben
                {
                    float attribut = 0;

                    // A cell is written only when a value exists for this individual and
                    // chromosome, so missing values shift later ranks to the left.
                    if (ChromosomProzess.GetID(ref dsKosimProcess, simtype, zeileIndividuumProzess.ID, zeileVorgabeChromosomen.ID, idrechenlauf, ref attribut))
                    {
                        spalte++;
                        WriteCell(attribut, spalte, fontTxt, false);

                        // finalFitness grows by one entry per written cell across all chromosome
                        // rows, not only the current one.
                        finalFitness.Add(zeileIndividuumProzess.Fitness);
                    }

                    // Column index 7 is the last one, so at most five individuals appear per row.
                    if (spalte == 7)
                    {
                        break;
                    }
                }

                EndDSTable();
            }

            // The closing row shows the target quantity and its unit on a marked background.
            NewDSTable(ref firstPage, strTableHeaderTxt);

            WriteCell("-", 0, fontTxt, true);
            WriteCell(RestriktionKonstant.GetZielgroesse(ref dsKosimProcess, simtype), 1, fontTxt, true);
            WriteCell(RestriktionKonstant.GetZielgroesseEinheit(ref dsKosimProcess, simtype), 2, fontTxt, true);

            spalte = 2;

            // Entries from index 3 to 7 are drawn; higher indices match no case in WriteCell and
            // draw nothing, so with several chromosome rows only the first five collected fitness
            // values appear.
            foreach (float attribut in finalFitness)
            {
                spalte++;
                WriteCell(attribut, spalte, fontTxt, true);
            }

            EndDSTable();

            // The current page is closed only when a header was written, matching the check above.
            if (anzahlVorgabeChromosomen > 0)
            {
                EndPage();
            }
        }

        /// <summary>
        /// Für Columns HeaderTxt ausgeben
        /// Linien um Header an Spalteninhalt anpassen
        /// </summary>
        protected override void WriteColumnNames()
        {
            // The bar starts 2 pt above the text so the text does not touch its top line.
            startTableY = posY[0] - PointToCm(2f);
            // The filled bar spans from 2 pt left of C1 to 2 pt right of C8, one text row plus 2
            // pt high.
            page.Canvas.DrawRectangle2(penLine, brushMark, rcC1.Left - PointToCm(2f), startTableY, rcC8.Right - rcC1.Left + PointToCm(4f), rcC1.Height + PointToCm(2f));


            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Bezeichnung"), fontTxtBold, null, brushBlack,
                rcC1.Left, posY[0], rcC1.Width, rcC1.Height, 0, TextAlign.TopLeft);
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Attribut"), fontTxtBold, null, brushBlack,
                rcC2.Left, posY[1], rcC2.Width, rcC2.Height, 0, TextAlign.TopLeft);
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Einheit"), fontTxtBold, null, brushBlack,
                rcC3.Left, posY[2], rcC3.Width, rcC3.Height, 0, TextAlign.TopLeft);
            page.Canvas.DrawTextBox("1.", fontTxtBold, null, brushBlack,
                rcC4.Left, posY[3], rcC4.Width, rcC4.Height, 0, TextAlign.TopRight);
            page.Canvas.DrawTextBox("2.", fontTxtBold, null, brushBlack,
                rcC5.Left, posY[4], rcC5.Width, rcC5.Height, 0, TextAlign.TopRight);
            page.Canvas.DrawTextBox("3.", fontTxtBold, null, brushBlack,
                rcC6.Left, posY[5], rcC6.Width, rcC6.Height, 0, TextAlign.TopRight);
            page.Canvas.DrawTextBox("4.", fontTxtBold, null, brushBlack,
                rcC7.Left, posY[6], rcC7.Width, rcC7.Height, 0, TextAlign.TopRight);
            page.Canvas.DrawTextBox("5.", fontTxtBold, null, brushBlack,
                rcC8.Left, posY[7], rcC8.Width, rcC8.Height, 0, TextAlign.TopRight);
            
            // Only posY[1] is advanced here; the following row's start is derived from posY
            // through RefreshPosDSy in EndDSTable and NewDSTable.
            posY[1] = posY[1] + rcC1.Height + PointToCm(2f);
        }

        /// <summary>
        /// Ausgabe der Daten in die jeweiligen Columns
        /// Ausgabe der Daten auf Seiten abhängig der HeaderTxt aus der Tabelle  und
        /// Bildung der Records abhängig des gewählten Simulationstyp
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="colnr"></param>
        /// <param name="font"></param>
        /// <param name="markBackground"></param>
        private void WriteCell(object wert, int colnr, TrueTypeFont font, bool markBackground)
        {
            // Null is printed as an empty cell instead of throwing on ToString.
            if (wert == null)
            {
                wert = "";
            }

            // colnr selects the column rectangle; a value outside 0..7 draws nothing and moves no
            // cursor.
            switch (colnr)
            {
                case 0:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height);
                    }

                    // Text columns 0 and 1 are drawn directly, left aligned; columns 2..7 go
                    // through WriteWertInPdf.
                    page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack,
                        rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height, 0, TextAlign.TopLeft);
                    posY[colnr] = posY[colnr] + rcC1.Height + PointToCm(2f);
                    break;

                case 1:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height);
                    }

                    page.Canvas.DrawTextBox(wert.ToString(), font, null, brushBlack,
                        rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0,
                        TextAlign.TopLeft);
                    posY[colnr] = posY[colnr] + rcC2.Height + PointToCm(2f);
                    break;

                case 2:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC3.Left, posY[colnr], rcC3.Width, rcC3.Height);
                    posY[colnr] = posY[colnr] + rcC3.Height + PointToCm(2f);
                    break;

                case 3:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC4.Left, posY[colnr], rcC4.Width, rcC4.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC4.Left, posY[colnr], rcC4.Width, rcC4.Height);
                    posY[colnr] = posY[colnr] + rcC4.Height + PointToCm(2f);
                    break;

                case 4:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC5.Left, posY[colnr], rcC5.Width, rcC5.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC5.Left, posY[colnr], rcC5.Width, rcC5.Height);
                    posY[colnr] = posY[colnr] + rcC5.Height + PointToCm(2f);
                    break;

                case 5:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC6.Left, posY[colnr], rcC6.Width, rcC6.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC6.Left, posY[colnr], rcC6.Width, rcC6.Height);
                    posY[colnr] = posY[colnr] + rcC6.Height + PointToCm(2f);
                    break;

                case 6:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC7.Left, posY[colnr], rcC7.Width, rcC7.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC7.Left, posY[colnr], rcC7.Width, rcC7.Height);
                    posY[colnr] = posY[colnr] + rcC7.Height + PointToCm(2f);
                    break;

                case 7:

                    if (markBackground)
                    {
                        page.Canvas.DrawRectangle2(null, brushMark, rcC8.Left, posY[colnr], rcC8.Width, rcC8.Height);
                    }

                    WriteWertInPdf(wert, 2, font, rcC8.Left, posY[colnr], rcC8.Width, rcC8.Height);
                    posY[colnr] = posY[colnr] + rcC8.Height + PointToCm(2f);
                    break;
            }
        }

        /// <summary>
        /// TableArea setzen und prüfen das nicht aus der Seite geschrieben wird.
        /// Wenn ja neue Seite erstellen
        /// </summary>
        /// <param name="firstPage"></param>
        /// <param name="tableHeader"></param>
        private void NewDSTable(ref bool firstPage, string tableHeader)
        {
            // The record start is recomputed from the column cursors before the fit check.
            RefreshPosDSy(posY);

            // The previous row's height serves as the estimate for this one; if it would cross the
            // bottom of the printable area, the page is closed and a continuation page with column
            // names is started.
            if (posDSy + dsHeight + PointToCm(0) > dps.Bottom)
            {
                EndPage();

                NewPage(ref firstPage, tableHeader);
            }

            // The row's start is remembered so EndDSTable can measure the height it took.
            dsStartY = posDSy;

            RefreshPosY(posDSy);
        }

        private void EndDSTable()
        {
            RefreshPosDSy(posY);

            // A smaller end than start, e.g. after a page change, yields 0 rather than a negative
            // height.
            if (posDSy < dsStartY)
            {
                dsHeight = 0;
            }
            else
            {
                // E.g. start 10.0 and end 10.6 store 0.6, which the next NewDSTable uses to test
                // whether another row fits.
                dsHeight = posDSy - dsStartY;
            }

            RefreshPosY(posDSy);
        }

        /// <summary>
        /// Anlage neue Seite die passend zur Tabelle aufgerufen wird
        /// </summary>
        /// <param name="firstPage"></param>
        /// <param name="tableHeader"></param>
        protected override void NewPage(ref bool firstPage, string tableHeader)
        {
            page = doc.AddPage();
            // The bookmark is set at most once through the ref flag, which is cleared after use.
            if (firstPage)
            {
                WriteBookmark(berichtsname, doc.Pages.Count, true);
                firstPage = false;
            }
            WriteHeader();
            WriteDetailsTableHeader(tableHeader);
            // A 4 pt gap separates the detail header from the repeated column names.
            posDSy += PointToCm(4f);
            RefreshPosY(posDSy);
            // Column names are redrawn on each continuation page, which also moves startTableY to
            // this page.
            WriteColumnNames();
            NewDS(true);
        }

        /// <summary>
        /// Zeichnet einen Rahmen um den gesamte Tabelle.
        /// </summary>
        protected override void DrawTableBorder()
        {
            // The outer frame extends 4 pt below the last row; the inner table frame ends exactly
            // at it.
            float posBottom = posDSy + PointToCm(4f);
            float tableBottom = posDSy;

            // Bold frame around the whole content from the top of the printable area down, on the
            // current page only.
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, posBottom - dps.Top);

            // Table frame from the top of the last drawn column-name bar to the last row.
            page.Canvas.DrawRectangle2(penLine, null, rcC1.Left - PointToCm(2f), startTableY, rcC8.Right - rcC1.Left + PointToCm(4f), tableBottom - startTableY);

            // Separator lines sit 2 pt right of each column, in the middle of the 4 pt gap; C8 has
            // none because the frame closes it.
            page.Canvas.DrawLine(penLine, rcC1.Right + PointToCm(2f), startTableY, rcC1.Right + PointToCm(2f), tableBottom);
            page.Canvas.DrawLine(penLine, rcC2.Right + PointToCm(2f), startTableY, rcC2.Right + PointToCm(2f), tableBottom);
            page.Canvas.DrawLine(penLine, rcC3.Right + PointToCm(2f), startTableY, rcC3.Right + PointToCm(2f), tableBottom);
            page.Canvas.DrawLine(penLine, rcC4.Right + PointToCm(2f), startTableY, rcC4.Right + PointToCm(2f), tableBottom);
            page.Canvas.DrawLine(penLine, rcC5.Right + PointToCm(2f), startTableY, rcC5.Right + PointToCm(2f), tableBottom);
            page.Canvas.DrawLine(penLine, rcC6.Right + PointToCm(2f), startTableY, rcC6.Right + PointToCm(2f), tableBottom);
            page.Canvas.DrawLine(penLine, rcC7.Right + PointToCm(2f), startTableY, rcC7.Right + PointToCm(2f), tableBottom);
        }
    }
}
