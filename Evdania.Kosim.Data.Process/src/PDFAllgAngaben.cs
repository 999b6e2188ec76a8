/*
 * Writes the page of general report data for the current simulation type, as a two-column table of
 * labels and values. The page holds project and client rows, the contractor's contact block,
 * general info, run descriptions, simulation base data with evaporation settings, and the file
 * name. Print adds the page and its bookmark, then writes the headers and the records, and finally
 * frames the table. InitCols must run before InitRCs, because the value column starts from the
 * separator position that InitCols sets. Each WriteCell call advances only the y position of its
 * own column, so blank label cells keep labels and values on the same lines.
 */
using System;
using System.Text;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using O2S.Components.PDF4NET;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
    // Allgemeine Angaben zum Bericht, zur Datenübergabe und zur Simulation
    public class PDFAllgAngaben : PDFElement
    {
        public PDFAllgAngaben(KosimProcess dsKosimProcess, string filename)
        {
            // Four y positions match the four columns that SpaceLine addresses, though only
            // columns 0 and 1 are drawn.
            posY = new float[4];

            InitCols();
            InitRCs();

            Print(dsKosimProcess, filename);
            
        }

        #region Initialisierungen
        private void InitCols()
        {
            // x position of the vertical line between the label and value columns, 4 units right
            // of the data area's left edge.
            colLineBld1 = dps.X + 4;
        }

        private void InitRCs()
        {
            heightTxt = PointToCm(((PDFFont)fontTxt).Size);

            rcHeader = dps;
            rcHeader.Height = PointToCm(((PDFFont)fontTxtBold).Size + 18);

            cn = rcHeader;
            cn.X += PointToCm(2);
            // The label box starts 2 pt right of the left edge and has width 4 minus 4 pt, so it
            // ends 2 pt before the separator line.
            cn.Width = dps.X + 4 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // The value box starts 4 pt right of the separator and runs to the right edge of the
            // header.
            rcC2Txt.X = colLineBld1 + PointToCm(4);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = (rcHeader.X + rcHeader.Width) - colLineBld1 - PointToCm(4);
        }
        #endregion

        private void Print(KosimProcess dsKosimProcess, string filename)
        {
            //Überschrift
            berichtsname = PDFResxVariablen.Allgemeines;
            page = doc.AddPage();
            // The new page's number equals the page count right after AddPage, so the bookmark
            // points to this page.
            WriteBookmark(berichtsname, doc.Pages.Count);


            WriteHeader();
            WriteTableHeader();
            WritePdf(dsKosimProcess, filename);
            // The column positions are brought to the last record's bottom before the frame is
            // drawn from them.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        protected override void DrawTableBorder()
        {
            // The frame and the column separator end 8 pt above the final record's bottom.
            float bottom = posDSy - PointToCm(8);

            //Umrandung des Datenbereichs
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, bottom - dps.Top);

            //Spaltentrennung
            page.Canvas.DrawLine(penLineBold, colLineBld1, colLine1Top, colLineBld1, bottom);
        }

        private void WritePdf(KosimProcess dsKosimProcess, string filename)
        {
            // Every section is limited to rows of the current simulation type, e.g. the filter
            // (Simulationstyp = '1').
            string filter = "(Simulationstyp = '" + (int)simtype + "')";

            //Datensätze
            DataView dvPrj = new DataView(dsKosimProcess.Projektdaten, filter, null, DataViewRowState.CurrentRows);
            DataView dvRechenlaufdaten = new DataView(dsKosimProcess.Rechenlaufdaten, filter, null, DataViewRowState.CurrentRows);
            DataView dvSimGD = new DataView(dsKosimProcess.Simulationsgrunddaten, filter, null, DataViewRowState.CurrentRows);

            KosimProcess.VerdunstungBestandDataTable vbTbl = dsKosimProcess.VerdunstungBestand;
            DataRow[] vbRows = vbTbl.Select("Simulationstyp = '" + (int)simtype + "'");

               
            foreach (DataRowView dv in dvPrj)
            {
                NewDS();
                WriteCell(null, PDFElement.rmVar.GetString("Projekt"), 0, fontTxt);
                WriteCell(dv["Projekt1"].ToString(), null, 1, fontTxt);
                // An empty label cell moves the label column down with the value column, so the
                // second value line lines up with a blank label.
                WriteCell(null, null, 0, fontTxt);
                WriteCell(dv["Projekt2"].ToString(), null, 1, fontTxt);
                SpaceLine();

                WriteCell(null, PDFElement.rmVar.GetString("Auftraggeber"), 0, fontTxt);
                WriteCell(dv["Auftraggeber1"].ToString(), null, 1, fontTxt);
                WriteCell(null, null, 0, fontTxt);
                WriteCell(dv["Auftraggeber2"].ToString(), null, 1, fontTxt);
                SpaceLine();
            }

            // The contractor block comes from static fields, not from the dataset, so it is
            // written once even when no project rows match.
            NewDS();
            WriteCell(null, PDFElement.rmVar.GetString("Auftragnehmer"), 0, fontTxt);
            WriteCell(PDFElement.buero1, null, 1, fontTxt);
            WriteCell(null, null, 0, fontTxt);
            WriteCell(PDFElement.buero2, null, 1, fontTxt);
            SpaceLine();
            
            WriteCell(null, PDFElement.rmVar.GetString("Strasse"), 0, fontTxt);
            WriteCell(PDFElement.strasse, null, 1, fontTxt);
            SpaceLine();

            WriteCell(null, PDFElement.rmVar.GetString("Ort"), 0, fontTxt);
            WriteCell(PDFElement.ort, null, 1, fontTxt);
            SpaceLine();

            WriteCell(null, PDFElement.rmVar.GetString("Telefon"), 0, fontTxt);
            WriteCell(PDFElement.telefon, null, 1, fontTxt);
            SpaceLine();

            WriteCell(null, PDFElement.rmVar.GetString("Fax"), 0, fontTxt);
            WriteCell(PDFElement.fax, null, 1, fontTxt);
            SpaceLine();

            WriteCell(null, PDFElement.rmVar.GetString("EMail"), 0, fontTxt);
            WriteCell(PDFElement.email, null, 1, fontTxt);
            SpaceLine();

            WriteCell(null, PDFElement.rmVar.GetString("Bearbeiter"), 0, fontTxt);
            WriteCell(PDFElement.bearbeiter, null, 1, fontTxt);
            
            EndDS();

            foreach (DataRowView dv in dvPrj)
            {
                NewDS();

                //Allgemeines
                WriteCell(null, PDFElement.rmVar.GetString("Allgemeines"), 0, fontTxt);
                WriteCell(dv["Info1"].ToString(), null, 1, fontTxt);
                WriteCell(null, null, 0, fontTxt);
                WriteCell(dv["Info2"].ToString(), null, 1, fontTxt);

                EndDS();
            }

            foreach (DataRowView dv in dvRechenlaufdaten)
            {
                NewDS();

                //Rechenlauf
                WriteCell(null, PDFElement.rmVar.GetString("Rechenlauf"), 0, fontTxt);
                WriteCell(dv["Bezeichnung1"].ToString(), null, 1, fontTxt);
                WriteCell(null, null, 0, fontTxt);
                WriteCell(dv["Bezeichnung2"].ToString(), null, 1, fontTxt);
                WriteCell(null, null, 0, fontTxt);
                WriteCell(dv["Bezeichnung3"].ToString(), null, 1, fontTxt);

                EndDS();
            }

            foreach (DataRowView dv in dvSimGD)
            {
                KosimProcess.SimulationsgrunddatenRow simRow = (KosimProcess.SimulationsgrunddatenRow)dv.Row;

                NewDS();
                WriteCell(null, PDFElement.rmVar.GetString("Simulationsbeginn"), 0, fontTxt);
                WriteCell(dv["Simulationsbeginn"].ToString(), null, 1, fontTxt);
                SpaceLine();

                WriteCell(null, PDFElement.rmVar.GetString("Simulationsende"), 0, fontTxt);
                WriteCell(dv["Simulationsende"].ToString(), null, 1, fontTxt);
                SpaceLine();

                WriteCell(null, PDFElement.rmVar.GetString("DeltaT"), 0, fontTxt);
                WriteCell(dv["DeltaT"].ToString(), null, 1, fontTxt);
                SpaceLine();

                WriteCell(null, PDFResxVariablen.Schneeansatz, 0, fontTxt);
                WriteCell(simRow.Schneeschmelze.ToString(), null, 1, fontTxt);
                
                // Each matching evaporation row adds its amount, event evaporation, and kind. The
                // kind's enum name is used as the resource key for its label.
                foreach (KosimProcess.VerdunstungBestandRow simVerdunstung in vbRows)
                {
                    SpaceLine();

                    WriteCell(null, PDFElement.rmVar.GetString("Verdunstungsmenge"), 0, fontTxt);
                    WriteCell(simVerdunstung.Verdunstung.ToString() + " mm/a", null, 1, fontTxt);
                    SpaceLine();

                    WriteCell(null, PDFElement.rmVar.GetString("VerdunstungBeiEreignis"), 0, fontTxt);
                    WriteCell(dv["VerdunstungBeiEreignis"].ToString(), null, 1, fontTxt);
                    SpaceLine();

                    WriteCell(null, PDFElement.rmVar.GetString("Verdunstungsart"), 0, fontTxt);
                    WriteCell(ProcessManager.rmStr.GetString(Enum.GetName(typeof(VerdunstungKind), simVerdunstung.TypVerdunstungKind)), null, 1, fontTxt);

                    // Only kind 1 also lists the annual and daily cycle values.
                    if (simVerdunstung.TypVerdunstungKind == 1)
                    {
                        SpaceLine();

                        WriteCell(null, PDFElement.rmVar.GetString("Jahresgang"), 0, fontTxt);
                        WriteCell(simVerdunstung.Jahresgang.ToString(), null, 1, fontTxt);
                        SpaceLine();

                        WriteCell(null, PDFElement.rmVar.GetString("Tagesgang"), 0, fontTxt);
                        WriteCell(simVerdunstung.Tagesgang.ToString(), null, 1, fontTxt);
                    }
                }

                SpaceLine();
                WriteCell(null, PDFElement.rmVar.GetString("StatRueckstauInHaltung"), 0, fontTxt);
                WriteCell(dv["StatRueckstauInHaltung"].ToString(), null, 1, fontTxt);
                EndDS();
            }
            // The file name is written after the last record's EndDS, without a NewDS, and is then
            // closed by a final EndDS.
            WriteLine("Dateiname", filename);
            EndDS();
        }

        /// <summary>
        /// Looks up the localized label by key. If the lookup throws, the label shows "???" so the
        /// line is still written.
        /// </summary>
        protected void WriteLine(string title, string content)
        {
            string titleCel = "";

            try
            {
                titleCel = PDFElement.rmVar.GetString(title);
            }
            catch (Exception)
            {
                titleCel = "???";
            }

            WriteCell(null, titleCel, 0, fontTxt);
            WriteCell(content, null, 1, fontTxt);
        }

        /// <summary>
        /// Column 0 draws txt (the label) and column 1 draws wert (the value); the other parameter
        /// is ignored. A null value prints as empty.
        /// </summary>
        protected void WriteCell(string wert, string txt, int colnr, TrueTypeFont font)
        {
            string wertUpper = "";

            if (wert != null) wertUpper = wert.ToUpper();

            if (txt == null) txt = "";

            if (wert == null)
            {
                wert = "";
            }
            else
            {
                // Boolean text is localized regardless of case: e.g. true.ToString() gives "True",
                // which becomes "TRUE" and prints as the yes word.
                if (wertUpper == "FALSE") wert = PDFResxVariablen.nein_Wort;
                else if (wertUpper == "TRUE") wert = PDFResxVariablen.ja_Wort;
            }

            switch (colnr) // 0 = Comlumn 1, 1 = Comlumn 2
            {
                case 0:
                    page.Canvas.DrawTextBox(txt, font, null, brushBlack, cn.Left, posY[colnr], cn.Width, cn.Height, 0, TextAlign.TopLeft);
                    posY[colnr] += (cn.Height + PointToCm(2));
                    break;

                case 1:
                    page.Canvas.DrawTextBox(wert, font, null, brushBlack, rcC2Txt.Left, posY[colnr], rcC2Txt.Width, rcC2Txt.Height, 0, TextAlign.TopLeft);
                    posY[colnr] += (rcC2Txt.Height + PointToCm(2));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Draws blank cells in columns 0 and 1, moving both down one line. Column numbers 2 and 3
        /// fall to the default case, so they draw and advance nothing.
        /// </summary>
        protected override void SpaceLine()
        {
            WriteCell(null, null, 0, fontTxt);
            WriteCell(null, null, 1, fontTxt);
            WriteCell(null, null, 2, fontTxt);
            WriteCell(null, null, 3, fontTxt);
        }
    }
}
