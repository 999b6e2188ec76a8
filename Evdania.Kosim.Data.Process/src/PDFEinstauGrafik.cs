/*
 * Produces a structure's graphic page: a statistics chart of its visible Einstau rows, a
 * two-column block with regression line, r² and an extrapolation note, and, for MULDE,
 * REGENRUECKHALTEBECKEN and RIGOLE, a summary of frequencies, return periods and volumes. All work
 * runs from the constructor. InitCols must precede InitRCs because the text cells are placed
 * relative to colLineBld1, and both precede WritePdf. posY[0] tracks the label column and the
 * chart, and posY[1] the value column. Both are realigned to the Y returned by each
 * DrawDoubleLine. DrawTableBorder then draws the frame plus a vertical separator at colLineBld1
 * starting from posYTable.
 */
using System.Text;
using System.Windows.Forms;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.PDFFile;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;

using System.Resources;

using Evdania.Kosim.Data.Inventory;

using System.Data;
using System.Drawing;

namespace Evdania.Kosim.Data.Process
{
    public class PDFEinstauGrafik : PDFElement
    {
        private  string tableHeader;
        private string reportHeader;

        bool firstPage;

        /// <summary>
        /// Top end of the vertical separator drawn by DrawTableBorder; it is set to the Y returned
        /// by each DrawDoubleLine call.
        /// </summary>
        private float posYTable;

        /// <summary>
        /// Structure id: it filters Einstau rows by IDBauwerk and the summary tables by ID.
        /// </summary>
        private int id;
        
        /// <summary>
        /// Builds and writes the whole page during construction. posY gets four slots, of which
        /// WriteCell2 advances only 0 and 1.
        /// </summary>
        public PDFEinstauGrafik(ref KosimProcess dsKosimProcess, int idBW, string tmpHeader)
        {
            this.id = idBW;
            this.reportHeader = tmpHeader;
            posY = new float[4];

            InitCols();
            InitRCs();

            Print(ref dsKosimProcess);
        }
        private void InitCols()
        {
            // Separator position 4f right of the printable area's left edge; InitRCs derives
            // rcC2Txt from it, so this must run first.
            colLineBld1 = dps.X + 4f;
        }
        private void InitRCs()
        {
            heightTxt = PointToCm(fontTxt.Size);

            rcHeader = dps;
            // Header band height is the bold font size plus 18 pt, converted with PointToCm.
            rcHeader.Height = PointToCm((float)(fontTxtBold.Size ) + 18f);

       
            cn = rcHeader;
            cn.X += PointToCm(2);
            // rcHeader.X equals dps.X here, so the width reduces to 4f - PointToCm(4): the first
            // column fills the space up to the separator with 2 pt padding on each side.
            cn.Width = dps.X + 4f - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // Text, value and unit cells follow left to right, each starting 2 pt after the
            // previous Right, with nominal widths 4, 2 and 1 minus padding.
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 4f - PointToCm(2);

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 2f - PointToCm(2);

            rcC2Einheit.X = rcC2Wert.Right + PointToCm(2);
            rcC2Einheit.Height = heightTxt;
            rcC2Einheit.Width = 1f - PointToCm(4);
        }
        protected override void DrawTableBorder()
        {
            // The frame ends 9 pt above posDSy, and the separator runs from posYTable down to that
            // same bottom edge.
            float b = posDSy - PointToCm(2 + 7);
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, b - dps.Top);

            page.Canvas.DrawLine(penLineBold, colLineBld1, posYTable, colLineBld1, b);
        }
        private void Print(ref KosimProcess dsKosimProcess)
        {
            WritePdf(ref dsKosimProcess);
        }
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            string strFilter = "";
            string strSort = "";

            //
            // Statistische Grafiken
            //

            strFilter = "(Simulationstyp = '" + ((int)(simtype)).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            strFilter += " AND (IDBauwerk = '" + id.ToString() + "')";
            strFilter += " AND (visible = 'true')";
            strSort = "Rang";

            // Visible Einstau rows for the current simulation type, run and this structure in Rang
            // order; these feed the chart and decide whether a page is opened at all.
            DataView dv = new DataView(dsKosimProcess.Einstau, strFilter, strSort, DataViewRowState.CurrentRows);

            // firstPage is passed by reference to NewPage, which receives false for this page.
            firstPage = false;

            if (dv.Count > 0)
            {
                tableHeader = KosimSystem.GetBezeichnung(ref dsKosimProcess, id);
                NewPage(ref firstPage, tableHeader);
            }
            else
            {
                // A structure without visible rows gets no page, no chart and no summary.
                return;
            }

            Statistik s = new Statistik();
            s.ClearGrafik();

            s.SetSeries(ref dsKosimProcess, dv);

            // Any exception from highlighting is swallowed, so the chart is still produced with
            // its plain series.
            try
            {
                s.SetSeriesHervorhebung(ref dsKosimProcess, simtype, idRL, id);
            }
            catch { }

            // A null image skips the chart, and posY[0] stays where NewDS left it.
            Image bild = s.GetImagefromChart();

            NewDS();

            if (bild != null)
            {
                // The chart box is the header width minus 4 pt and 15f tall, with the image fitted
                // inside at its aspect ratio. posY[0] then advances by 9.5f plus 2 pt, not by the
                // box height.
                page.Canvas.DrawImage(bild, cn.Left, posY[0], rcHeader.Width - PointToCm(4), 15f, 0f, KeepAspectRatio.KeepAspectRatioByFit);
                posY[0] += 9.5f + PointToCm(2);
            }

            //
            // Zusammenfassung
            //

            posY[0] = DrawDoubleLine(rcHeader.Left, posY[0], 2f, rcHeader.Width, true);
            // Aligning posYTable and posY[1] to the double line makes the separator and the value
            // column start level with the label column.
            posYTable = posY[0];
            posY[1] = posY[0];

            // leerzeile
            SpaceLine(); SpaceLine(); SpaceLine();

            // Joins resource text, slope a, more resource text and intercept b. "0.##" keeps at
            // most two decimals, so 1.2345 prints as 1.23 and 2.0 as 2.
            string strRGGleichung = ProcessManager.rmStr.GetString("RegressionsgleichungTeil1");
            strRGGleichung += ProcessManager.GetARegressionsgerade(ref dsKosimProcess, simtype, idRL, id, KosimSystem.GetTyp(ref dsKosimProcess, id)).ToString("0.##");
            strRGGleichung += ProcessManager.rmStr.GetString("RegressionsgleichungTeil2");
            strRGGleichung += ProcessManager.GetBRegressionsgerade(ref dsKosimProcess, simtype, idRL, id, KosimSystem.GetTyp(ref dsKosimProcess, id)).ToString("0.##");
            // Labels go in column 0 and values in column 1, each pair on its own line. Every call
            // advances only its own posY slot.
            WriteCell2(rmVar.GetString("Regressionsgleichung"), null, 0, fontTxt);
            WriteCell2(null, strRGGleichung, 1, fontTxt);
            WriteCell2(rmVar.GetString("Bestimmtheitsmass"), null, 0, fontTxt);
            string strRG = rmVar.GetString("r2") + " = " + ProcessManager.GetKorrelationskoeffizient(ref dsKosimProcess, simtype, idRL, id, KosimSystem.GetTyp(ref dsKosimProcess, id)).ToString("0.##");
            WriteCell2(null, strRG, 1, fontTxt);

            // The note is written through column 9 at full width on the label line. For none or an
            // unknown status an empty line is still written, so the spacing is the same.
            switch (s.StatusExtrapolation)
            {
                case Statistik.ExtrapoliertKind.none:
                    WriteCell2(null, null, 9, fontTxt);
                    break;
                case Statistik.ExtrapoliertKind.Verf:
                    WriteCell2(null, ProcessManager.rmStr.GetString("VerfExtrapoliert"), 9, fontTxt);
                    break;
                case Statistik.ExtrapoliertKind.Terf:
                    WriteCell2(null, ProcessManager.rmStr.GetString("TerfExtrapoliert"), 9, fontTxt);
                    break;
                case Statistik.ExtrapoliertKind.both:
                    WriteCell2(null, ProcessManager.rmStr.GetString("VerfTerfExtrapoliert"), 9, fontTxt);
                    break;
                default:
                    WriteCell2(null, null, 9, fontTxt);
                    break;
            }




            // A second double line closes the regression block and realigns both columns and the
            // separator start.
            posY[0] = DrawDoubleLine(rcHeader.Left, posY[0], 2f, rcHeader.Width, true);
            posYTable = posY[0];
            posY[1] = posY[0];

            

            
            //
            // Beginn Zusammenfassung
            //
            strFilter = "(Simulationstyp = '" + ((int)(simtype)).ToString() + "')";
            strFilter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            // The summary tables are keyed by ID rather than IDBauwerk, with no visible filter.
            strFilter += " AND (ID = '" + id.ToString() + "')";

            System.Data.DataView dvBe = null;
            System.Data.DataView dvPLFZe = null;

            KosimObjekt.Objekttyp objtyp = KosimSystem.GetTyp(ref dsKosimProcess, id);

            bool rrb = false;

            // Only these three types get views; any other type leaves both null, which skips the
            // summary.
            switch (objtyp)
            {
                case KosimObjekt.Objekttyp.MULDE:
                    dvBe = new System.Data.DataView(dsKosimProcess.MuldeBestand, strFilter, null, System.Data.DataViewRowState.CurrentRows);
                    dvPLFZe = new System.Data.DataView(dsKosimProcess.MuldeProzessLFZ, strFilter, null, System.Data.DataViewRowState.CurrentRows);
                    break;
                case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                    dvBe = new System.Data.DataView(dsKosimProcess.RegenrueckhaltebeckenBestand, strFilter, null, System.Data.DataViewRowState.CurrentRows);
                    dvPLFZe = new System.Data.DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, strFilter, null, System.Data.DataViewRowState.CurrentRows);
                    rrb = true;
                    break;
                case KosimObjekt.Objekttyp.RIGOLE:
                    dvBe = new System.Data.DataView(dsKosimProcess.RigoleBestand, strFilter, null, System.Data.DataViewRowState.CurrentRows);
                    dvPLFZe = new System.Data.DataView(dsKosimProcess.RigoleProzessLFZ, strFilter, null, System.Data.DataViewRowState.CurrentRows);
                    break;
                default:
                    break;
            }

            // The summary is written only when each table holds exactly one row for the structure;
            // zero or duplicate rows omit it.
            if (dvBe != null && dvPLFZe != null && dvBe.Count == 1 && dvPLFZe.Count == 1)
            {
                DataRowView rvB = dvBe[0];
                DataRowView rvP = dvPLFZe[0];


                 
                SpaceLine();
                WriteCell(null, rmVar.GetString("Zusammenfassung"), 3, null, 0, fontTxtBold, FCE.Bezeichnung);

                WriteCell(rmVar.GetString("Nvorh-Lang"), rvP["Nvorh"], 2, rmEinh.GetString("1/a"), 1, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);
                WriteCell(rmVar.GetString("Nerf-Lang"), rvB["Nerf"], 2, rmEinh.GetString("1/a"), 1, fontTxt);

                SpaceLine();

                float tvorh;

                // Return period is the reciprocal of frequency: Nvorh 0.2 gives 5, and a zero
                // frequency prints 0 instead of dividing. The cast unboxes, so the column must
                // hold float.
                if ((float)rvP["Nvorh"] != 0f)
                    tvorh = 1f / (float)rvP["Nvorh"];
                else
                    tvorh = 0f;

                float terf;

                if ((float)rvB["Nerf"] != 0f)
                    terf = 1f / (float)rvB["Nerf"];
                else
                    terf = 0f;

                WriteCell(rmVar.GetString("Tvorh-Lang"), tvorh, 2, rmEinh.GetString("a"), 1, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);
                WriteCell(rmVar.GetString("Terf-Lang"), terf, 2, rmEinh.GetString("a"), 1, fontTxt);

                SpaceLine();

                // REGENRUECKHALTEBECKEN rows supply the existing volume from Vvorh; the other two
                // types use V.
                if (!rrb)
                    WriteCell(rmVar.GetString("V-Lang"), rvB["V"], 2, rmEinh.GetString("cbm"), 1, fontTxt);
                else
                    WriteCell(rmVar.GetString("V-Lang"), rvB["Vvorh"], 2, rmEinh.GetString("cbm"), 1, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);
                WriteCell(rmVar.GetString("Verf-Lang"), rvP["Verf"], 2, rmEinh.GetString("cbm"), 1, fontTxt);

                SpaceLine();
            }
            //
            // Ende Zusammenfassung
            //



            EndDS();

            if (dv.Count > 0)
                EndPage();
        }

        /// <summary>
        /// Writes one line of the two-column block; null text or value becomes empty. Column 0
        /// draws txt at the text cell, column 1 draws wert at the value cell spanning text, value
        /// and unit widths, and column 9 draws wert across everything on posY[0]. Any other colnr
        /// draws nothing.
        /// </summary>
        protected void WriteCell2(string txt, string wert, int colnr, TrueTypeFont font)
        {
            if (txt == null)
                txt = "";

            if (wert == null)
                wert = "";

            switch (colnr)
            {
                case 0:
                    page.Canvas.DrawTextBox(txt, font, null, brushBlack, rcC2Txt.Left, posY[colnr], cn.Width, cn.Height, 0f, TextAlign.LeftCenter);
                    posY[colnr] += cn.Height + PointToCm(2);
                    break;
                case 1:
                    page.Canvas.DrawTextBox(wert, font, null, brushBlack, rcC2Wert.Left, posY[colnr], rcC2Txt.Width + rcC2Wert.Width + rcC2Einheit.Width, rcC2Txt.Height, 0f, TextAlign.LeftCenter);
                    posY[colnr] += rcC2Txt.Height + PointToCm(2);
                    break;
                case 9:
                    // Column 9 writes at posY[0] and advances it, so it lines up with labels
                    // rather than values.
                    page.Canvas.DrawTextBox(wert, font, null, brushBlack, rcC2Txt.Left, posY[0], cn.Width + rcC2Txt.Width + rcC2Wert.Width + rcC2Einheit.Width, cn.Height, 0f, TextAlign.LeftCenter);
                    posY[0] += rcC2Txt.Height + PointToCm(2);
                    break;
                default:
                    break;
            }
        }

    }
}
