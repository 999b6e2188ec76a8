/*
 * Renders the area-related water balance table as a PDF page. The constructor sets column lines
 * and cell rectangles, picks a sort expression from the manager, and then prints at once, so
 * building the object produces the output. Print adds a page with a bookmark and headers, then
 * WritePdf emits one block per WasserbilanzFBZ row: a header record, then records for
 * precipitation, runoff, infiltration and evaporation. Every cell goes into one of four columns.
 * The layout fields inherited from PDFElement are shared between steps, so InitCols must run
 * before InitRCs and both before Print.
 */
#region Directive

using System;
using System.Text;
using System.Reflection;
using System.Drawing;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Shapes;
using System.Linq;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;
using C1.Win.C1Chart;
using System.Data;

using PDF4NET = O2S.Components.PDF4NET;

#endregion

namespace Evdania.Kosim.Data.Process
{
    internal class PDFWasserbilanzFlaechenbezogen : PDFElement
    {
        /// <summary>
        /// Sort expression chosen in the constructor: Order then Bezeichnung when calculation order
        /// is requested, otherwise Bezeichnung alone.
        /// </summary>
        string order = "";

        /// <summary>
        /// Takes the manager by ref but reads only Sortierung and dsKosimProcess from it; the whole
        /// page is written before the constructor returns.
        /// </summary>
        public PDFWasserbilanzFlaechenbezogen(ref ProcessManager manager)
        {
            // Resets the position state before any record is started, so each instance begins from
            // zero.
            posY = new float[4];
            dsStartY = 0f;
            dsHeight = 0f;
            // InitCols must come first, because every rectangle in InitRCs is placed against
            // colLineBld1, colLine1 and colLine2.
            InitCols();
            InitRCs();
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
                order = "Order, Bezeichnung";
            else
                order = "Bezeichnung";

            Print(ref manager.dsKosimProcess);
        }

        /// <summary>
        /// Places three vertical column lines at fixed offsets of 4.0, 8.5 and 13.0 from the left
        /// edge of dps. This gives a name column 4.0 wide and two value columns 4.5 wide each; the
        /// last column runs from colLine2 to the right edge of the header.
        /// </summary>
        private void InitCols()
        {
            colLineBld1 = dps.X + 4.0f;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13.0f;
        }

        private void InitRCs()
        {
            // Single-line height is 1.5 times the text font size, e.g. a 10 pt font gives 15 pt
            // before conversion.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            rcHeader = dps;
            // Header band height is the bold font size plus 18 pt.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            cn = rcHeader;                                      // cn -> Cellename
            // The name cell is inset 2 pt from the left and stops 2 pt before the first column
            // line, hence the 2 + 2 subtracted from its width.
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(2 + 2);
            cn.Height = heightTxt;                              // einzeilige Zelle

            // 1.Spalte

            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;                         // einzeilige Zelle
            // Each value column splits into a fixed-width label on the left, a fixed-width unit
            // ending 2 pt before the next column line, and the value filling the gap between them.
            rcC2Txt.Width = 1.5f;

            rcC2Einheit.Width = 0.5f;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;                     // einzeilige Zelle

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;             // einzeilige Zelle
            // Label and unit must already be set, since this width comes from their edges. For
            // this 4.5-wide column it works out to 4.5 − 1.5 − 0.5 minus four 2 pt gaps: label
            // inset, label to value, value to unit, and unit inset.
            rcC2Wert.Width = rcC2Einheit.Left - (2 * PointToCm(2)) - rcC2Txt.Right;

            // 2.Spalte

            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;                          // einzeilige Zelle
            rcC3Txt.Width = 1.6f;

            rcC3Einheit.Width = 0.7f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;                      // einzeilige Zelle

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;             // einzeilige Zelle
            // Same derivation for the middle column: 4.5 − 1.6 − 0.7 minus four 2 pt gaps.
            rcC3Wert.Width = rcC3Einheit.Left - (2 * PointToCm(2)) - rcC3Txt.Right;

            // 3.Spalte

            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;                          // einzeilige Zelle
            rcC4Txt.Width = 1.5f;

            rcC4Einheit.Width = 0.8f;
            // The last unit cell aligns to the table's right edge, as there is no column line
            // after colLine2.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;                      // einzeilige Zelle

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;             // einzeilige Zelle
            // This value width depends on the width of dps, because the column ends at
            // rcHeader.Right rather than at a fixed line.
            rcC4Wert.Width = rcC4Einheit.Left - (2 * PointToCm(2)) - rcC4Txt.Right;
        }

        /// <summary>
        /// The bookmark gets the page count taken right after AddPage, which is the new page's
        /// ordinal. The border is drawn only after RefreshPosY has taken the final record position.
        /// </summary>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Wasserbilanz_FBZ");
            page = doc.AddPage();
            WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();
            WriteTableHeader();
            WritePdf(ref dsKosimProcess);
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        /// <summary>
        /// Each WasserbilanzFBZ row yields one block; an empty table leaves only the page and table
        /// headers. Records are bracketed by NewDS or NewDS_Summary and EndDS, and each line writes
        /// four cells, column indices 0 to 3, with blanks where a column has no value.
        /// </summary>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            foreach (KosimProcess.WasserbilanzFBZRow dr in dsKosimProcess.WasserbilanzFBZ)
            {
                // Überschrift "Bezeichnung" und "Simulationszeitraum"

                NewDS();
                // The first header cell stays empty; columns 1 to 3 carry the period, mean annual
                // and percentage headings.
                WriteTableHeaderAlign("", 0, fontTxtBold, FCE.Bezeichnung, TextAlign.Middle | TextAlign.Left);
                WriteTableHeaderAlign(PDFResxVariablen.Wasserbilanz_FBZ_Header_Simulationszeitraum, 1, fontTxtBold, FCE.Bezeichnung, TextAlign.Middle | TextAlign.Left);
                WriteTableHeaderAlign(PDFResxVariablen.Wasserbilanz_FBZ_Header_MittlereJahresergebnisse, 2, fontTxtBold, FCE.Bezeichnung, TextAlign.Middle | TextAlign.Left);
                WriteTableHeaderAlign(PDFResxVariablen.Wasserbilanz_FBZ_Header_Prozent, 3, fontTxtBold, FCE.Bezeichnung, TextAlign.Middle | TextAlign.Left);
                EndDS();

                #region Niederschlag

                NewDS_Summary();
                
                // 1. Zeile: Niederschlag
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_BruttoNiederschlag, 1, "", 0, fontTxtBold);
                WriteCell("", dr.NBRUTTOLFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.NBRUTTOMJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                // Precipitation is the reference quantity, so its share is a constant 100 rather
                // than a value from the row.
                WriteCell("", 100, 0, PDFResxVariablen.Wasserbilanz_FBZ_Format_prozent, 3, fontTxt);
                EndDS();

                #endregion

                #region Flächenabfluss

                // Runoff detail record: a bold title line with three empty cells, then paved,
                // unpaved and natural lines with total-period and mean annual values but no
                // percentage.
                NewDS();
                                
                // 2. Zeile: Flächenabfluss
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenAbfluss, 1, "", 0, fontTxtBold);
                WriteCell("", "", 0, "", 1, fontTxt);
                WriteCell("", "", 0, "", 2, fontTxt);
                WriteCell("", "", 0, "", 3, fontTxt);

                // 3. Zeile: Befestigt
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenAbfluss_Befestigt, 1, "", 0, fontTxt);
                WriteCell("", dr.RDBEF_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.RDBEF_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                // 4. Zeile: Unbefestigt
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenAbfluss_Unbefestigt, 1, "", 0, fontTxt);
                WriteCell("", dr.RDUNBEF_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.RDUNBEF_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                // 5. Zeile: Naturnah (Natürlich)
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenAbfluss_Natuerlich, 1, "", 0, fontTxt);
                WriteCell("", dr.RDNAT_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.RDNAT_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                EndDS();

                // Only the sum line carries a percentage, taken from RD_F_PRZ rather than computed
                // here.
                NewDS_Summary();
                
                // 6. Zeile: Summe
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenAbfluss_Summe, 1, "", 0, fontTxtBold);
                WriteCell("", dr.RD_F_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.RD_F_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", dr.RD_F_PRZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_prozent, 3, fontTxt);
                EndDS();

                #endregion

                #region Flächenversickerung

                // Infiltration has only unpaved and natural lines; this group has no paved line.
                NewDS();

                // 7. Zeile: Flächenversickerung
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVersickerung, 1, "", 0, fontTxtBold);
                WriteCell("", "", 0, "", 1, fontTxt);
                WriteCell("", "", 0, "", 2, fontTxt);
                WriteCell("", "", 0, "", 3, fontTxt);

                // 8. Zeile: Unbefestigt
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVersickerung_Unbefestigt, 1, "", 0, fontTxt);
                WriteCell("", dr.GWNUNBEF_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.GWNUNBEF_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                // 9. Zeile: Naturnah (Natürlich)
                WriteCell("", rmVar.GetString("Wasserbilanz_FBZ_FlaechenVersickerung_Natuerlich"), 1, "", 0, fontTxt);
                WriteCell("", dr.GWNNAT_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.GWNNAT_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                EndDS();

                NewDS_Summary();

                // 10. Zeile: Summe
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVersickerung_Summe, 1, "", 0, fontTxtBold);
                WriteCell("", dr.GWN_F_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.GWN_F_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", dr.GWN_F_PRZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_prozent, 3, fontTxt);
                
                EndDS();
                
                #endregion

                #region Flächenverdunstung

                // Evaporation follows the runoff layout: paved, unpaved and natural lines, then a
                // summary record with ETA_F_PRZ.
                NewDS();

                // 11. Zeile: Flächenverdunstung
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVerdunstung, 1, "", 0, fontTxtBold);
                WriteCell("", "", 0, "", 1, fontTxt);
                WriteCell("", "", 0, "", 2, fontTxt);
                WriteCell("", "", 0, "", 3, fontTxt);

                // 12. Zeile: Befestigt
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVerdunstung_Befestigt, 1, "", 0, fontTxt);
                WriteCell("", dr.ETABEF_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.ETABEF_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                // 13. Zeile: Unbefestigt
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVerdunstung_Unbefestigt, 1, "", 0, fontTxt);
                WriteCell("", dr.ETAUNBEF_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.ETAUNBEF_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                // 14. Zeile: Naturnah (Natürlich)
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVerdunstung_Natuerlich, 1, "", 0, fontTxt);
                WriteCell("", dr.ETANAT_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.ETANAT_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", "", 1, "", 3, fontTxt);

                EndDS();

                NewDS_Summary();

                // 15. Zeile: Summe
                WriteCell("", PDFResxVariablen.Wasserbilanz_FBZ_FlaechenVerdunstung_Summe, 1, "", 0, fontTxtBold);
                WriteCell("", dr.ETA_F_LFZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm, 1, fontTxt);
                WriteCell("", dr.ETA_F_MJW, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_mm_pro_jahr, 2, fontTxt);
                WriteCell("", dr.ETA_F_PRZ, 1, PDFResxVariablen.Wasserbilanz_FBZ_Format_prozent, 3, fontTxt);

                EndDS();

                #endregion
                
            }
        }

        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
        }

        /// <summary>
        /// Static resource manager over the PDFResxVariablen resources of this assembly, shared by
        /// all instances.
        /// </summary>
        protected static System.Resources.ResourceManager rmVar = new System.Resources.ResourceManager("Evdania.Kosim.Data.Process.PDFResxVariablen", Assembly.GetExecutingAssembly());
    }
}
