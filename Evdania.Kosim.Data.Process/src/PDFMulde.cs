/*
 * Draws the Mulde report into the shared PDF document as soon as it is constructed. The
 * constructor sets the column lines and cell rectangles and picks a sort order from the manager,
 * then runs Print. Print adds a page, a bookmark and the headers, then writes one record per
 * MuldeBestand row of the current simulation type and run. It then appends the sum block from
 * MuldeBilanz and draws the table border last. The layout fields, page, doc and posDSy are not
 * declared in this class and are shared by every step, so InitCols must run before InitRCs, and
 * both before Print.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Chart;
using O2S.Components.PDF4NET.Graphics;

namespace Evdania.Kosim.Data.Process
{

    /// <summary>
    /// PDF-Reportklasse für Mulden
    /// </summary>
    public class PDFMulde : PDFElement
    {
        /// <summary>
        /// Sort expression for the DataView in WritePdf; it stays empty until the constructor sets
        /// it from manager.Sortierung.
        /// </summary>
        string order = "";

        /// <summary>
        /// PDF-Bild erstellen
        /// </summary>
        public PDFMulde(ref ProcessManager manager)
            : base()
        {
            posY = new float[4];
            dsStartY = 0.0f;
            dsHeight = 0.0f;

            // InitCols must come first, because InitRCs derives every cell rectangle from
            // colLineBld1, colLine1 and colLine2.
            InitCols();
            InitRCs();

            // Calculation order sorts by Order and breaks ties by Bezeichnung; any other setting
            // sorts by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            // The whole report is drawn inside the constructor, so creating the object is enough
            // to add its page to the document.
            Print(ref manager.dsKosimProcess);
        }


        /// <summary>
        /// Tabellenkoordinaten festlegen
        /// </summary>
        void InitCols()
        {
            // The lines sit 4, 8.5 and 13 cm right of the printable area's left edge, so columns 2
            // and 3 are each 4.5 cm wide.
            colLineBld1 = dps.X + 4.0f;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13.0f;
        }


        /// <summary>
        /// Rechengrößen festlegen
        /// </summary>
        void InitRCs()
        {
            // Line height is one and a half times the font size, converted to cm; a 10 pt font
            // gives 15 pt.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            //-Kopfbereich festlegen
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            //-Bauwerksbezeichnung
            cn = rcHeader;
            cn.X += PointToCm(2);
            // The name cell starts 2 pt inside the header and ends 2 pt before the first column
            // line.
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;


            //-Spalte 2
            //--Text
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.5f;

            //--Einheit
            rcC2Einheit.Width = 0.3f;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            //--Wert
            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            // The value fills the gap between text and unit, less 2 pt on each side. With p =
            // PointToCm(2), the unit's left edge is colLine1 − 0.3 − p and the text's right edge
            // is colLineBld1 + p + 1.5. The width is then 4.5 − 0.3 − 1.5 − 4p = 2.7 cm − 4p,
            // ending p before the unit.
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;


            //-Spalte 3
            //--Text
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.3f;

            //--Einheit
            rcC3Einheit.Width = 0.4f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            //--Wert
            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            // Same rule as column 2: 4.5 − 0.4 − 1.3 − 4p = 2.8 cm − 4p.
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;


            //-Spalte 4
            //--Text
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.4f;

            //--Einheit
            rcC4Einheit.Width = 0.4f;
            // Column 4 has no closing column line, so its unit is anchored to the header's right
            // edge and its value width depends on the page width.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;

            //--Wert
            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }


        /// <summary>
        /// Reporterstellung steuern
        /// </summary>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Mulden");
            // The page is added before the bookmark so that doc.Pages.Count is the number of the
            // page this report starts on.
            page = doc.AddPage();
            WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();
            WriteTableHeader();
            WritePdf(ref dsKosimProcess);
            // Runs after all records and sums with the last row position posDSy, before the border
            // is drawn as the final step.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }


        /// <summary>
        /// PDF-Bericht anfertigen
        /// </summary>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            // Restricts the rows to the current simulation type and run; CurrentRows leaves out
            // deleted rows.
            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            DataView dvBestaende = new DataView(dsKosimProcess.MuldeBestand, filter, order, DataViewRowState.CurrentRows);

            rowsCountBeschreibung = 5;
            // Each row becomes one record bracketed by NewDS and EndDS. An empty view writes no
            // records, but WriteBilanz still runs afterwards.
            foreach (DataRowView drv in dvBestaende)
            {
                //-Zeile
                NewDS();

                //-Allgemeines        
                WriteCell(null, drv["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(rmVar.GetString("Laenge"), drv["Laenge"], 2, rmEinh.GetString("m"), 1, fontTxt);
                WriteCell(rmVar.GetString("Abef"), rmInd.GetString("Eb"), drv["Abef"], 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies);

                string filterProzesse = "(Simulationstyp = '" + (int)simtype + "')";
                filterProzesse += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                // Single quotes in the ID are doubled so the value stays a valid string literal
                // inside the RowFilter expression.
                filterProzesse += " AND (ID = '" + drv["ID"].ToString().Replace("'", "''") + "')";
                DataView dvProzesse = new DataView(dsKosimProcess.MuldeProzessLFZ, filterProzesse, null, DataViewRowState.CurrentRows);
                // Values from the MuldeBestand row (drv) and the process row (drvProz) are
                // interleaved by column number. With no matching process row the record holds only
                // the name, Laenge and Abef; several matches repeat the whole block.
                foreach (DataRowView drvProz in dvProzesse)
                {
                    WriteCell(rmVar.GetString("VVerd"), drvProz["VVerd"], 0, rmEinh.GetString("cbm"), 3, fontTxt);
                    WriteCell(rmVar.GetString("Beschreibung"), drv["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                    WriteCell(rmVar.GetString("Breite"), drv["Breite"], 2, rmEinh.GetString("m"), 1, fontTxt);


                    WriteCellExponential(rmVar.GetString("Kf"), drv["Kf"], 1, rmEinh.GetString("m/s"), 2, fontTxt);
                    WriteCell(rmVar.GetString("VQsicker"), drvProz["VQsicker"], 0, rmEinh.GetString("cbm"), 3, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);


                    WriteCell(rmVar.GetString("Tiefe"), drv["MaxEinstautiefe"], 2, rmEinh.GetString("m"), 1, fontTxt);
                    WriteCell(rmVar.GetString("Qs"), drv["Qs"], 1, rmEinh.GetString("l/h"), 2, fontTxt);
                    WriteCell(rmVar.GetString("VQue"), drvProz["VQue"], 0, rmEinh.GetString("cbm"), 3, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);


                    WriteCell(rmVar.GetString("Neigung"), drv["Neigung"], 2, rmEinh.GetString("-"), 1, fontTxt);
                    WriteCell(rmVar.GetString("Maechtigkeit"), drv["Maechtigkeit"], 2, rmEinh.GetString("m"), 2, fontTxt);
                    WriteCell(rmVar.GetString("QueMax"), drvProz["QueMax"], 2, rmEinh.GetString("l/s"), 3, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Oberflaeche"), drv["Oberflaeche"], 2, rmEinh.GetString("qm"), 1, fontTxt);
                    WriteCell(rmVar.GetString("V"), drv["V"], 2, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("Verf"), drvProz["Verf"], 2, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Sohlflaeche"), drv["Sohlflaeche"], 2, rmEinh.GetString("qm"), 1, fontTxt);
                    WriteCell(rmVar.GetString("Nerf"), drv["Nerf"], 2, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("Nvorh"), drvProz["Nvorh"], 2, rmEinh.GetString("1/a"), 3, fontTxt, FCE.nichtdefiniert, true);
                }

                EndDS();
            }

            // The sums are written after the individual records, into the same table.
            WriteBilanz(ref dsKosimProcess);
        }

        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
            //-Zeile
            RectangleF rcZeile = dps;
            // Makes sure the highlight rectangle is drawn only for the first matching sum row.
            bool firstTM = false;

            // Four lines of heightTxt plus 2 pt each. With heightTxt at 15 pt this gives 4 × 17 =
            // 68 pt, converted back to cm. The round trip through CmToPoint lets the 2 pt gap be
            // added in points.
            rcZeile.Height = 4 * PointToCm(CmToPoint(heightTxt) + 2);

            foreach (KosimProcess.MuldeBilanzRow mbr in dsKosimProcess.MuldeBilanz.Rows)
            {
                // Only sum rows of the current run and simulation type with process type LFZ are
                // written.
                if (mbr.IDRechenlauf == idRL & mbr.Simulationstyp == (int)simtype & mbr.Prozesstyp == (int)Processtyp.LFZ)
                {
                    NewDS();

                    if (firstTM == false)
                    {
                        // The rectangle is placed 2 pt above the row start set by NewDS. It is
                        // filled with brushMark before the outline so the border stays visible,
                        // and both are drawn before the cells so the text lies on top.
                        rcZeile.Y = posDSy - PointToCm(2);
                        page.Canvas.DrawRectangle(null, brushMark, rcZeile);
                        page.Canvas.DrawRectangle(penLine, null, rcZeile);

                        firstTM = true;
                    }


                    WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                    WriteCell(rmVar.GetString("Laenge"), mbr.Laenge, 2, rmEinh.GetString("m"), 1, fontTxt);
                    WriteCell(rmVar.GetString("Abef"), rmInd.GetString("Eb"), mbr.Abef, 4, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies);
                    WriteCell(rmVar.GetString("VVerd"), mbr.VVerd, 0, rmEinh.GetString("cbm"), 3, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Breite"), mbr.Breite, 2, rmEinh.GetString("m"), 1, fontTxt);
                    WriteCell(rmVar.GetString("Qs"), mbr.Qs, 2, rmEinh.GetString("l/h"), 2, fontTxt);
                    WriteCell(rmVar.GetString("VQsicker"), mbr.VQsicker, 0, rmEinh.GetString("cbm"), 3, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Oberflaeche"), mbr.Oberflaeche, 2, rmEinh.GetString("qm"), 1, fontTxt);
                    WriteCell(null, null, 3, null, 2, fontTxt);
                    WriteCell(rmVar.GetString("VQue"), mbr.VQue, 0, rmEinh.GetString("cbm"), 3, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Sohlflaeche"), mbr.Sohlflaeche, 2, rmEinh.GetString("qm"), 1, fontTxt);
                    WriteCell(rmVar.GetString("V"), mbr.V, 2, rmEinh.GetString("cbm"), 2, fontTxt);
                    WriteCell(rmVar.GetString("Verf"), mbr.Verf, 2, rmEinh.GetString("cbm"), 3, fontTxt);

                    EndDS();
                }
            }
        }
    }
}
