/*
 * Builds one PDF report section that lists each combined-sewer structure of the current run and
 * simulation type as a block of labelled values in four columns, followed by a summary block. The
 * constructor sets up the column borders and cell rectangles, chooses the sort order and then
 * prints at once. Printing adds a page, bookmark and headers, writes one record per structure row,
 * and then closes the table. Static structure data come from MischwasserbauwerkBestand, and yearly
 * values come from MischwasserbauwerkProzessMJW rows matched by ID. Layout state such as the
 * rectangles, posY, posDSy and page is shared with PDFElement through the WriteCell, NewDS and
 * EndDS calls.
 */
using System;
using System.Linq;
using System.Text;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using System.Drawing;
using System.Data;
using Evdania.Kosim.Data.Process;


namespace Evdania.Kosim.Data.Process
{
    public class PDFRegelblatt19 : PDFElement
    {
        /// <summary>
        /// DataView sort expression for the structure rows, set in the constructor before Print
        /// reads it; it orders by name alone, or by Order then name when calculation order is
        /// chosen.
        /// </summary>
        string order = "";

        /// <summary>
        /// The order of calls matters: InitRCs reads the column borders that InitCols sets, and
        /// Print needs both the rectangles and the sort expression.
        /// </summary>
        public PDFRegelblatt19(ref ProcessManager manager)
            : base()
        {
            // Four entries, one for each of the column indices 0 to 3 that the WriteCell calls
            // pass.
            posY = new float[4];

            dsStartY = 0f;
            dsHeight = 0f;
           
            InitCols();     
            InitRCs();
            
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
                order = "Order, Bezeichnung";
            else
                order = "Bezeichnung";

            Print(ref manager.dsKosimProcess);
        }

        /// <summary>
        /// Column borders sit at fixed offsets from the left edge of dps: 4.0, 8.5 and 13.0. Column
        /// 0 holds the name, columns 1 and 2 are each 4.5 wide, and column 3 runs to the right edge
        /// of the header.
        /// </summary>
        void InitCols()
        {
            colLineBld1 = dps.X + 4.0f;
            colLine1 = dps.X + 4.0f + 4.5f;
            colLine2 = dps.X + 4.0f + 4.5f + 4.5f;
        }

        /// <summary>
        /// Each value column is split into a label rectangle on the left, a unit rectangle on the
        /// right and a value rectangle between them, with 2-point gaps. For example, column 1 is
        /// 4.5 wide with a 1.5 label and a 0.5 unit, so the value width is 2.5 minus 8 points (four
        /// 2-point gaps).
        /// </summary>
        void InitRCs()
        {
            // A text line is one and a half times the font size, converted from points.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // The name cell keeps 2 points clear of the table edge and 2 points clear of the first
            // column border.
            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            rcC2Txt.X = colLineBld1 + PointToCm(2.0f);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.5f;
            
            rcC2Einheit.Width = 0.5f;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;


            rcC3Txt.X = colLine1 + PointToCm(2.0f);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.6f;

            rcC3Einheit.Width = 0.7f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;


            rcC4Txt.X = colLine2 + PointToCm(2.0f);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.5f;

            rcC4Einheit.Width = 0.8f;
            // The last unit cell is right-aligned to the header's right edge rather than to a
            // column border, so the width of the column 3 value field depends on the page width.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;

        }

        void Print(ref KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Regelblatt19");

            page = doc.AddPage();

            // The page was just added, so the page count is the 1-based number of this section's
            // first page.
            WriteBookmark(berichtsname, doc.Pages.Count);

            // Header
             WriteHeader();
             WriteTableHeader(); // Spaltenüberschriften

            // Inhalt

             WritePdf(ref dsKosimProcess);

            // Abschlussseite
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        void WritePdf(ref KosimProcess dsKosimProcess)
        {
            string strFilter;

            // Restricts the rows to the current simulation type and run, and to structure types
            // below 3056.
            strFilter = "(Simulationstyp = '" + ((int)simtype) + "')";
            strFilter = strFilter + " AND (IDRechenlauf = '" + idRL + "')";
            strFilter = strFilter + " AND (TypMischwasserbauwerk < 3056)";
            DataView dvMischwasserbauwerkBestand = new DataView(dsKosimProcess.MischwasserbauwerkBestand, strFilter, order, DataViewRowState.CurrentRows);
            
            // Set once, before any record is written, so it applies to every record's description.
            rowsCountBeschreibung = 5;

            // Stays false when the filter matches nothing, and in that case the summary is not
            // written.
            bool blRecordsExists = false;

            foreach (DataRowView r in dvMischwasserbauwerkBestand)
            {
                blRecordsExists = true;
                // Each structure row becomes its own record, opened here and closed by EndDS.
                NewDS();

                WriteCell(null, r["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);

                WriteCell(rmVar.GetString("TypMischwasserbauwerkAsString"), r["TypMischwasserbauwerkAsString"], 0, null, 1, fontTxt, FCE.nichtdefiniert);
                // Calls that pass an rmInd text and fontIndicies add a second label text, set in
                // the index font.
                WriteCell(rmVar.GetString("Qdrmax"), rmInd.GetString("Drmax"), r["Qdrmax"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Te"), r["Te"], 1, rmEinh.GetString("h"), 3, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Beschreibung"), r["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                WriteCell(rmVar.GetString("Tf"), r["Tf"], 1, rmEinh.GetString("min"), 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Vskum"), r["Vskum"], 1, rmEinh.GetString("cbm/ha"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("qa"), r["qa"], 1, rmEinh.GetString("m/h"), 3, fontTxt, FCE.nichtdefiniert);

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Abef"), rmInd.GetString("Eb"),r["Abef"], 2, rmEinh.GetString("ha"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vmin"), r["Vmin"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vvorh"), r["Vvorh"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Abefkum"), rmInd.GetString("Ebkum"), r["Abefkum"], 2, rmEinh.GetString("ha"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vstat"), r["Vstat"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vbecken"), r["Vbecken"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // Types 3052 and 3055 show Stauraumlaenge under the LaengeSRK label, and type 3056
                // prints a dash. The cast needs an int in the column, so a DBNull value would
                // throw.
                if ((int)r["TypMischwasserbauwerk"] == 3052 || (int)r["TypMischwasserbauwerk"] == 3055)
                    WriteCell(rmVar.GetString("LaengeSRK"), r["Stauraumlaenge"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                else if ((int)r["TypMischwasserbauwerk"] == 3056)
                    WriteCell(rmVar.GetString("Laenge"), "-", 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                else
                    WriteCell(rmVar.GetString("Laenge"), r["Laenge"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);

                strFilter = "(Simulationstyp = '" + ((int)simtype) + "')";
                strFilter = strFilter + " AND (IDRechenlauf = '" + idRL + "')";
                strFilter = strFilter + " AND (ID = '" + r["ID"] + "')";

                // Joins the yearly process values to this structure by ID. If no row matches, the
                // yearly lines are left out of the record; if several rows match, the lines are
                // repeated.
                DataView dvMischwasserbauwerkProzessMJW = new DataView(dsKosimProcess.MischwasserbauwerkProzessMJW, strFilter, null, DataViewRowState.CurrentRows);

                foreach (DataRowView rV in dvMischwasserbauwerkProzessMJW)
                {
                    WriteCell(rmVar.GetString("Nued"), rV["Nued"], 1, rmEinh.GetString("d/a"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Tue"), rV["Tue"], 1, rmEinh.GetString("h/a"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);                   

                    // The same type split as for the length: for types 3052 and 3055, profile
                    // height in millimetres replaces width.
                    if ((int)r["TypMischwasserbauwerk"] == 3052 || (int)r["TypMischwasserbauwerk"] == 3055)
                        WriteCell(rmVar.GetString("Profilhoehe"), r["Profilhoehe"] ,0 , rmEinh.GetString("mm"), 1, fontTxt, FCE.nichtdefiniert);
                    else if ((int)r["TypMischwasserbauwerk"] == 3056)
                        WriteCell(rmVar.GetString("Breite"), "-" , 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    else
                        WriteCell(rmVar.GetString("Breite"), r["Breite"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("VQue"), rV["VQue"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("E0"), rV["E0"], 1, rmEinh.GetString("%"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // For types 3052 and 3055, slope in per mille replaces depth.
                    if ((int)r["TypMischwasserbauwerk"] == 3052 || (int)r["TypMischwasserbauwerk"] == 3055)
                        WriteCell(rmVar.GetString("Gefaelle"), r["Gefaelle"], 2, "°/oo", 1, fontTxt, FCE.nichtdefiniert);
                    else if ((int)r["TypMischwasserbauwerk"] == 3056)
                        WriteCell(rmVar.GetString("Tiefe"), "-", 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    else
                        WriteCell(rmVar.GetString("Tiefe"), r["Tiefe"], 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("mmin"), r["mmin"], 1, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Mvorh"), rV["Mvorh"], 1, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // The three efficiency cells mix sources: sedimentation comes from the
                    // structure row, while the two pollutant efficiencies come from the process
                    // row.
                    WriteCell(rmVar.GetString("WGradSediment"), r["Sedimentationswirkungsgrad"], 1, rmEinh.GetString("%"), 1, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("WGradGS"), rV["WirkungsgradGel"], 1, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("WGradAFS"), rV["WirkungsgradAFS"], 1, rmEinh.GetString("%"), 3, fontTxt, FCE.nichtdefiniert, true);

                }
                EndDS();
            }

            // The summary needs at least one printed record, so an empty run gets only the headers
            // and the table border.
            if (blRecordsExists)
                WriteBilanz(ref dsKosimProcess);
        }

        /// <summary>
        /// Writes one summary record for each balance row of this run, simulation type and MJW
        /// process type, sharing one highlighted background.
        /// </summary>
        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
            RectangleF rc = dps;
            bool blIsFirst = false;

            // The highlight box is four text lines high, each line heightTxt plus 2 points.
            rc.Height = PointToCm(CmToPoint(heightTxt) + 2 ) * 4;

            foreach (KosimProcess.MischwasserbauwerkBilanzRow r in dsKosimProcess.MischwasserbauwerkBilanz.Rows)
            {
                if (r.IDRechenlauf == idRL && r.Simulationstyp == (int)simtype && r.Prozesstyp == (int)Processtyp.MJW)
                {
                    NewDS();

                    if (!blIsFirst)
                    {

                        // Runs after NewDS, so posDSy already marks the top of the new record; the
                        // box starts 2 points above it. The fill is drawn before the outline so
                        // the outline stays visible.
                        rc.Y = posDSy - PointToCm(2);

                        page.Canvas.DrawRectangle(null, brushMark, rc);
                        page.Canvas.DrawRectangle(penLine, null, rc);

                        blIsFirst = true;
                    }

                    base.WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.Bezeichnung, true);

                    WriteCell(rmVar.GetString("Abef"), rmInd.GetString("Eb"), r.Abef, 2, rmEinh.GetString("ha"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Vstat"), r.Vstat, 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Vvorh"), r.Vvorh, 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("VQue"), r.VQue, 0, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
                    // E0 is computed over the whole run by BilanzGlobalProzessMJW.GetE0 rather
                    // than read from the balance row.
                    WriteCell(rmVar.GetString("E0"), BilanzGlobalProzessMJW.GetE0(ref dsKosimProcess, simtype, idRL), 2, rmEinh.GetString("%"), 3, fontTxt, FCE.nichtdefiniert);

                    // FirstOrDefault returns null when no global row matches the run and
                    // simulation type, so the property reads below need both rows to exist.
                    KosimProcess.BilanzGlobalBestandRow rbgB = dsKosimProcess.BilanzGlobalBestand.Where(c => c.IDRechenlauf == idRL && c.Simulationstyp == (int)simtype).FirstOrDefault();
                    KosimProcess.BilanzGlobalProzessMJWRow rbgP = dsKosimProcess.BilanzGlobalProzessMJW.Where(c => c.IDRechenlauf == idRL && c.Simulationstyp == (int)simtype).FirstOrDefault();
                    
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    // The required minimum efficiency in column 2 is set beside the achieved
                    // efficiency in column 3, for the settleable solids pair here and the AFS pair
                    // below.
                    WriteCell(rmVar.GetString("MinWGradGS"), rbgB.MindestwirkungsgradGelR19, 1, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("WGradGS"), rbgP.WirkungsgradGelR19, 1, rmEinh.GetString("%"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("MinWGradAFS"), rbgB.MindestwirkungsgradAFSR19, 1, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("WGradAFS"), rbgP.WirkungsgradAFSR19, 1, rmEinh.GetString("%"), 3, fontTxt, FCE.nichtdefiniert);

                    EndDS();
                }
            }
        }
    }
}
