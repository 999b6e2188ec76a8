/*
 * Builds one report page from the Rigole tables in the PDF document held by PDFElement. The
 * constructor places three column lines, derives every cell rectangle from them, picks the sort
 * order from the manager and prints straight away. Printing adds a page, a bookmark and both
 * headers. It then writes one record block per RigoleBestand row of the current simulation type
 * and run, joined by ID to RigoleProzessLFZ, followed by the marked sum rows from RigoleBilanz.
 * Layout state in the base class, such as posDSy, heightTxt and the rc rectangles, is read and
 * moved by every write call, so the steps must run in this order.
 */
using System.Data;
using System.Drawing;
using Evdania.Kosim;
using O2S.Components.PDF4NET.Graphics;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    public class PDFRigole : PDFElement
    {
        /// <summary>
        /// Sort expression for the DataView in WritePdf. It must be set before Print runs, and the
        /// constructor does that.
        /// </summary>
        string order = "";

        /// <summary>
        /// Constructing the object writes the whole page, so callers need nothing else. InitCols
        /// must run before InitRCs because every rectangle is placed relative to the column lines.
        /// </summary>
        public PDFRigole(ref ProcessManager manager)
            : base()
        {
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;

            InitCols();
            InitRCs();

            // With Berechnungsreihenfolge, rows sort by Order and Bezeichnung only breaks ties;
            // any other setting sorts by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
                order = "Order, Bezeichnung";
            else
                order = "Bezeichnung";
            this.Print(ref manager.dsKosimProcess);
        }

        /// <summary>
        /// The column lines are fixed offsets from the left edge of dps, in the same units as the
        /// rectangle widths in InitRCs.
        /// </summary>
        private void InitCols()
        {
            colLineBld1 = this.dps.X + 4;
            colLine1 = this.dps.X + 8.5f;
            colLine2 = this.dps.X + 13;
        }

        private void InitRCs()
        {
            // Line height is one and a half times the font size, converted from points; a 10 pt
            // font gives 15 pt per line.
            this.heightTxt = PointToCm(fontTxt.Size + (fontTxt.Size / 2));

            //TabHeader Rigolen
            this.rcHeader = this.dps;
            // Header height is the bold font size plus 18 points.
            this.rcHeader.Height = PointToCm((fontTxtBold.Size + 18));
            // cn starts as a copy of the header rectangle and is inset 2 points on the left, so
            // its right edge ends 2 points before colLineBld1.
            this.cn = this.rcHeader;
            this.cn.X += PointToCm(2);
            this.cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            this.cn.Height = this.heightTxt;

            // Each value column follows the same pattern: a label box at the column line plus p =
            // PointToCm(2), a unit box ending p before the next line, and a value box filling the
            // gap. With dps.X = 0, rcC2Txt ends at 5.7+p and rcC2Einheit starts at 8.1−p. rcC2Wert
            // therefore starts at 5.7+2p with width 2.4−4p and ends at 8.1−2p, leaving a gap of p
            // on each side.
            this.rcC2Txt.X = colLineBld1 + PointToCm(2);
            this.rcC2Txt.Height = this.heightTxt;
            this.rcC2Txt.Width = 1.7f;
            rcC2Einheit.Width = 0.4f;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = this.heightTxt;
            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = this.heightTxt;
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            this.rcC3Txt.X = colLine1 + PointToCm(2);
            this.rcC3Txt.Height = this.heightTxt;
            this.rcC3Txt.Width = 1.7f;
            this.rcC3Einheit.Width = 0.6f;
            this.rcC3Einheit.X = this.colLine2 - this.rcC3Einheit.Width - PointToCm(2);
            this.rcC3Einheit.Height = this.heightTxt;
            this.rcC3Wert.X = this.rcC3Txt.Right + PointToCm(2);
            this.rcC3Wert.Height = this.heightTxt;
            this.rcC3Wert.Width = this.rcC3Einheit.Left - 2 * PointToCm(2) - this.rcC3Txt.Right;

            this.rcC4Txt.X = this.colLine2 + PointToCm(2);
            this.rcC4Txt.Height = this.heightTxt;
            this.rcC4Txt.Width = 1.8f;
            this.rcC4Einheit.Width = 0.4f;
            // The last column has no line to its right, so its unit box is anchored to
            // rcHeader.Right.
            this.rcC4Einheit.X = this.rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            this.rcC4Einheit.Height = this.heightTxt;
            this.rcC4Wert.X = this.rcC4Txt.Right + PointToCm(2);
            this.rcC4Wert.Height = this.heightTxt;
            this.rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }

        private void Print(ref KosimProcess dsKosimProcess)
        {
            // berichtsname and page are static and shared through the base class. The page must be
            // added before the bookmark, which takes doc.Pages.Count as the number of the page
            // just added.
            PDFRigole.berichtsname = ProcessManager.rmStr.GetString("Rigolen");
            PDFRigole.page = doc.AddPage();
            this.WriteBookmark(PDFRigole.berichtsname, doc.Pages.Count);
            this.WriteHeader();
            this.WriteTableHeader();
            WritePdf(ref dsKosimProcess);
            // The border is drawn only after all rows are written and posY is refreshed from the
            // final posDSy.
            RefreshPosY(this.posDSy);
            DrawTableBorder();
        }

        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            string filterExpression;

            // Keeps rows of the current simulation type, as its integer value, and of run idRL.
            filterExpression = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filterExpression += " AND (IDRechenlauf = '" + PDFRigole.idRL.ToString() + "')";
            // Only current row versions are listed, sorted by the order chosen in the constructor.
            DataView rlView = new DataView(dsKosimProcess.RigoleBestand, filterExpression, order, DataViewRowState.CurrentRows);
            // Set once before the loop, so the value holds for every record on this page.
            rowsCountBeschreibung = 6;

            foreach (DataRowView drv in rlView)
            {
                // Each inventory row becomes one block between NewDS and EndDS. Name, length and
                // Abefkum are written even when no process row matches.
                NewDS();
                WriteCell(null, drv["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(rmVar.GetString("Laenge"), drv["Laenge"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Abef"), rmInd.GetString("Ebkum"), drv["Abefkum"], 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                // write Rigolenprozessdaten                
                filterExpression = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                filterExpression += " AND (IDRechenlauf = '" + PDFRigole.idRL.ToString() + "')";
                // Process rows must also match the inventory ID. With no match only the three
                // cells above appear; with several matches the whole block below repeats,
                // inventory values such as Beschreibung and Breite included.
                filterExpression += " AND (ID = '" + drv["ID"].ToString() + "')";
                DataView rlViewLFZ = new DataView(dsKosimProcess.RigoleProzessLFZ, filterExpression, null, DataViewRowState.CurrentRows);
                foreach (DataRowView drv1 in rlViewLFZ)
                {
                    // Completes the first line: name, length and Abefkum took column arguments 0
                    // to 2, and VQsicker takes 3.
                    WriteCell(rmVar.GetString("VQsicker"), drv1["VQsicker"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Beschreibung"), drv["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                    WriteCell(rmVar.GetString("Breite"), drv["Breite"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    // Kf goes through WriteCellExponential rather than WriteCell.
                    WriteCellExponential(rmVar.GetString("Kf"), drv["Kf"], 1, rmEinh.GetString("m/s"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQdr"), rmInd.GetString("Dr"), drv1["VQdr"], 0, rmEinh.GetString("cbm"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    // A cell with null label and value and column 0 leaves the first column blank
                    // on this line.
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Hoehe"), drv["Hoehe"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qs"), drv["Qs"], 1, rmEinh.GetString("l/h"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), drv1["VQue"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // The Qdr label shows Drosselleistung, while the Drosselspende label shows the
                    // Qdr column.
                    WriteCell(rmVar.GetString("Qdr"), rmInd.GetString("Dr"), drv["Drosselleistung"], 2, rmEinh.GetString("l/s"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Drosselspende"), drv["Qdr"], 2, rmEinh.GetString("l/s/ha"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("QueMax"), drv1["QueMax"], 2, rmEinh.GetString("l/s"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("DurchmesserDraenrohr"), drv["DurchmesserDraenrohr"], 0, rmEinh.GetString("mm"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("V"), drv["V"], 2, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("Verf"), drv1["Verf"], 2, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("DraenrohrsohleUeberRigolensohle"), drv["DraenrohrsohleUeberRigolensohle"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nerf"), drv["Nerf"], 2, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("Nvorh"), drv1["Nvorh"], 2, rmEinh.GetString("1/a"), 3, fontTxt, FCE.nichtdefiniert, true);
                }
                this.EndDS();
            }

            WriteBilanz(ref dsKosimProcess);
        }

        /// <summary>
        /// Scans all of RigoleBilanz and keeps, in code, rows of the current run and simulation
        /// type with the LFZ process type.
        /// </summary>
        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
            RectangleF rcDraw = dps;
            bool isBilanz = false;

            // The mark spans three lines of heightTxt plus 2 points each; with 15 pt lines that is
            // (15+2)×3 = 51 pt over the full dps width.
            rcDraw.Height = PointToCm(CmToPoint(heightTxt) + 2) * 3;

            foreach (KosimProcess.RigoleBilanzRow drw in dsKosimProcess.RigoleBilanz)
            {
                // & evaluates all three comparisons; any mismatch skips the row.
                if (drw.IDRechenlauf == idRL & drw.Simulationstyp == ((int)simtype) & drw.Prozesstyp == (int)Processtyp.LFZ)
                {
                    NewDS();
                    /*------write Bilanz----*/
                    //diesen Datensatz kennzeichnen
                    if (!isBilanz)
                    {
                        // Only the first matching row gets the mark. It sits 2 points above posDSy
                        // as it stands after NewDS, and the fill is drawn before the outline so
                        // the outline stays on top.
                        rcDraw.Y = this.posDSy - PointToCm(2);
                        page.Canvas.DrawRectangle(null, this.brushMark, rcDraw);
                        page.Canvas.DrawRectangle(this.penLine, null, rcDraw);
                        isBilanz = true;
                    }

                    WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                    WriteCell(rmVar.GetString("Laenge"), drw.Laenge, 1, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Qs"), drw.Qs, 1, rmEinh.GetString("l/h"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQsicker"), drw.VQsicker, 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("Breite"), drw.Breite, 1, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("V"), drw.V, 2, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), drw.VQue, 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // The third line carries only Verf in column 2; columns 1 and 3 are written
                    // blank.
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    
                    WriteCell(rmVar.GetString("Verf"), drw.Verf, 2, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);

                    this.EndDS();
                }
            }
        }


    }
}
