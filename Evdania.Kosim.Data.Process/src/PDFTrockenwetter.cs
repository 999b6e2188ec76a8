/*
 * Renders the dry-weather inflow section of a PDF report for one calculation run and simulation
 * type, taken from the simtype and idRL fields. The constructor first lays out the column dividers
 * and cell rectangles, then picks the sort expression, and only then calls Print, so creating the
 * object already writes the output. Print adds a page with a bookmark and writes the page and
 * table headers. It then emits the body in a fixed order (area dischargers, single dischargers,
 * the summed balance) and finally draws the table border. Each record is a block opened by NewDS
 * and closed by EndDS, with cells placed by column index 0 to 3 into the rectangles prepared in
 * InitRCs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;

using Evdania.Kosim.Data;

namespace Evdania.Kosim.Data.Process
{   
    /// <summary>
    /// Das Element mit den Trockenwetterabflüssen des Einlaufs für einen vorgewählten Rechenlauf als PDF-Dokument
    /// </summary>
    public class PDFTrockenwetter : PDFElement
    {
        #region Konstruktoren

        /// <summary>
        /// Main
        /// </summary>
        /// <param name="manager">ProcessManager</param>
        public PDFTrockenwetter(ProcessManager manager)
        {
            // posY is sized for four entries, the same count as the column indices 0 to 3 passed
            // to WriteCell below.
            posY = new float[4];
            dsStartY = 0f;
            dsHeight = 0f;
            // InitCols must run before InitRCs, because the rectangles are positioned from
            // colLineBld1, colLine1 and colLine2.
            InitCols();
            InitRCs();
            
            /// Bedingungen für Ausgabereihenfolge der Dynamischen Einträge 
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
                order = "Order, Bezeichnung";
            else
                order = "Bezeichnung";

            // Print runs from inside the constructor, so order has to be set first, since the row
            // queries sort with it.
            Print(manager.dsKosimProcess);
        }

        /// <summary>
        /// Initialisiert die Spaltenbreiten
        /// </summary>
        private void InitCols()
        {
            colLineBld1 = dps.X + 4f;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 12f;
        }

        /// <summary>
        /// Initialisiert die vordefinierten Rechtecke
        /// </summary>
        private void InitRCs()
        {
            // A text line is 1.5 times the font size, converted to cm; for example, a 10 pt font
            // gives 15 pt, about 0.53 cm.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            rcHeader = dps;
            // The header spans the full width of dps and is the bold font size plus 18 pt high.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // Hauptüberschrift
            cn = rcHeader;
            // The name cell starts 2 pt inside the header and stops 2 pt before the bold divider,
            // so its width is reduced by 4 pt in total.
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // Spalte 1
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.3f;

            rcC2Einheit.Width = 0.5f;
            // The unit box is right-aligned against the next divider with a 2 pt gap.
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            // The value box fills the space between label and unit with 2 pt of padding on each
            // side; for example, with the label ending at 5.4 cm and the unit starting at 7.9 cm,
            // the value starts at 5.47 cm and is about 2.36 cm wide.
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            // Spalte 2
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1f;

            rcC3Einheit.Width = 0.5f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

            // Spalte 3
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.5f;

            rcC4Einheit.Width = 0.5f;
            // The last column has no divider on its right, so its unit box is anchored to the
            // right edge of the header instead.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }
        #endregion 

        #region Hauptmethoden
        /// <summary>
        /// Main
        /// </summary>
        /// <param name="dsKosimProcess">KosimProcess</param>
        private void Print(KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Trockenwetterabfluesse");
            // Assigning the shared static page sends all later drawing to this new page, and the
            // bookmark targets it by its number, which is the current page count.
            PDFElement.page = doc.AddPage();
            WriteBookmark(berichtsname, doc.Pages.Count);

            WriteHeader();
            WriteTableHeader();
            // Body content must be written before posY is refreshed from posDSy and before the
            // border is drawn.
            WritePdf(dsKosimProcess);
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        /// <summary>
        /// Füllt die PDF-Datei
        /// </summary>
        /// <param name="dsKosimProcess">KosimProcess</param>
        private void WritePdf(KosimProcess dsKosimProcess)
        {
            // The balance comes last so that the sum block follows all individual dischargers.
            WritePdfGebiet(dsKosimProcess);
            WritePdfEinzeleinleiter(dsKosimProcess);
            WriteBilanz(dsKosimProcess);
        }

        /// <summary>
        /// Schreibt die Gebietseinleiter in die PDF-Datei
        /// </summary>
        /// <param name="dsKosimProcess">KosimProccess</param>
        private void WritePdfGebiet(KosimProcess dsKosimProcess)
        {
            // The rows are filtered to the current simulation type and run, and sorted by the
            // order expression chosen in the constructor.
            string condition = ProcessDataQuery.CreateCondition(simtype, idRL);
            KosimProcess.GebietBestandRow[] rows = (KosimProcess.GebietBestandRow[])dsKosimProcess.GebietBestand.Select(condition, order, DataViewRowState.CurrentRows);
            // The description row count of 3 applies to every block written in the loop below.
            rowsCountBeschreibung = 3;
            
            foreach (KosimProcess.GebietBestandRow row in rows)
            {
                // Each area row becomes one block, bracketed by NewDS and EndDS.
                NewDS();

                // Column 0 carries the bold name, and the three following calls fill columns 1 to
                // 3 of the same line; the overloads with an extra index string also take
                // fontIndicies for that index.
                WriteCell(null, row.Bezeichnung, 0, null, 0, fontTxtBold, FCE.Bezeichnung);

                WriteCell(rmVar.GetString("Qs24"), row.Qs24, 2, rmEinh.GetString("l/s"), 1, fontTxt);
                WriteCell(rmVar.GetString("Qf24"), rmInd.GetString("F"), row.Qf24, 2,
                    rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies);
                WriteCell(rmVar.GetString("Qt24"), rmInd.GetString("Td"), row.Qt24, 2,
                    rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies);

                WriteCell(null, ProcessManager.rmStr.GetString("Typ_Gebiet"), 0, null, 0, fontTxtBold, FCE.Beschreibung);
                // The consumption period, the external-water period and the water consumption are
                // not stored on the area row; they are looked up from the parameter set referenced
                // by IDTWAbflussspende for this run.
                string sPWD = ParametersatzTWAbflussspendeBestand.GetPeriodeWasserverbrauch(
                    ref dsKosimProcess, row.IDTWAbflussspende, simtype, idRL);
                WriteCell(rmVar.GetString("PeriodeWD"), sPWD, 1, rmEinh.GetString("-"), 1, fontTxt);

                WriteCell(rmVar.GetString("Qf24spezifisch"), rmInd.GetString("FPrz"),
                    row.Qf24spezifisch, 1, rmEinh.GetString("%"), 2, fontTxt, fontIndicies);
                string sPFW = ParametersatzTWAbflussspendeBestand.GetPeriodeFremdwasser(
                    ref dsKosimProcess, row.IDTWAbflussspende, simtype, idRL);
                WriteCell(rmVar.GetString("PeriodeFW"), sPFW, 1, rmEinh.GetString("-"), 3, fontTxt);

                // An empty cell in column 0 starts the next line of the block, so that the
                // following three values line up under the value columns.
                WriteCell(null, null, 3, null, 0, fontTxt);
                WriteCell(rmVar.GetString("X"), row.X, 1, PDFResxEinheiten.h_d, 1, fontTxt);
                WriteCell(rmVar.GetString("Qsx"), row.Qsx, 2, rmEinh.GetString("l/s"), 2, fontTxt);
                WriteCell(rmVar.GetString("Qtx"), rmInd.GetString("Tx"), row.Qtx, 2,
                    rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies);
                
                WriteCell(null, null, 3, null, 0, fontTxt);
                WriteCell(rmVar.GetString("Einwohnerwerte"), row.Einwohnerwerte, 1, rmEinh.GetString("E"), 1, fontTxt);
                float fWasserverbrauch = ParametersatzTWAbflussspendeBestand.GetWasserverbrauch(
                        ref dsKosimProcess, row.IDTWAbflussspende, simtype, idRL);
                WriteCell(rmVar.GetString("Wasserverbrauch"), fWasserverbrauch, 1, rmEinh.GetString("l/E/d"), 
                    2, fontTxt);

                // The filter is built by hand from the simulation type as an integer, the run and
                // the row ID, to find this area's process result.
                condition = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                condition = condition + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                condition = condition + " AND (ID = '" + row.ID.ToString() + "')";
               
                KosimProcess.GebietProzessMJWRow[] rowss = (KosimProcess.GebietProzessMJWRow[])dsKosimProcess.GebietProzessMJW.Select(
                    condition,
                    null, DataViewRowState.CurrentRows);

                // Only the first match is used; when nothing matches, column 3 is written empty so
                // that the line still has all four cells.
                if (rowss.Length != 0)
                    WriteCell(rmVar.GetString("VQT"), rmInd.GetString("T"), rowss[0].VQT, 0, 
                        rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies);
                else
                    WriteEmptyCell(3);

                // Pollutant lines for this area are appended inside the same block, before EndDS
                // closes it.
                WriteStoffgroessen(dsKosimProcess.GebietProzessSGMJW, simtype, idRL, row.ID);
                
                EndDS();
            }
        }

        /// <summary>
        /// Schreibt die Einzeleinleiter in die PDF-Datei
        /// </summary>
        /// <param name="dsKosimProcess">KosimProcess</param>
        private void WritePdfEinzeleinleiter(KosimProcess dsKosimProcess)
        {
            string strCondition = ProcessDataQuery.CreateCondition(simtype, idRL);
            KosimProcess.EinzeleinleiterBestandRow[] arrayRows = (KosimProcess.EinzeleinleiterBestandRow[])dsKosimProcess.EinzeleinleiterBestand.Select(
                strCondition, order, DataViewRowState.CurrentRows);
            rowsCountBeschreibung = 3;

            foreach (KosimProcess.EinzeleinleiterBestandRow row in arrayRows)
            {
                NewDS();

                WriteCell(null, row.Bezeichnung, 0, null, 0, fontTxtBold, FCE.Bezeichnung);

                WriteCell(rmVar.GetString("Qs24"), row.Qs24, 2, rmEinh.GetString("l/s"), 1, fontTxt);
                WriteCell(rmVar.GetString("Qf24"), rmInd.GetString("F"), row.Qf24, 2,
                    rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies);
                WriteCell(rmVar.GetString("Qt24"), rmInd.GetString("Td"), row.Qt24, 2,
                    rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies);

                // Unlike areas, single dischargers carry their periods and water consumption
                // directly on the row, so no parameter-set lookup is needed.
                WriteCell(null, ProcessManager.rmStr.GetString("Typ_Einzeleinleiter"), 0, null, 0, fontTxtBold, FCE.Beschreibung);

                WriteCell(rmVar.GetString("PeriodeWD"), row.PeriodeWasserverbrauch, 
                    1, rmEinh.GetString("-"), 1, fontTxt);
                WriteCell(rmVar.GetString("Qf24spezifisch"), rmInd.GetString("FPrz"),
                    row.Qf24spezifisch, 1, rmEinh.GetString("%"), 2, fontTxt, fontIndicies);
                WriteCell(rmVar.GetString("PeriodeFW"), row.PeriodeFremdwasseranfall,
                    1, rmEinh.GetString("-"), 3, fontTxt);

                WriteCell(null, null, 3, null, 0, fontTxt);
                WriteCell(rmVar.GetString("X"), row.X, 1, PDFResxEinheiten.h_d, 1, fontTxt);
                WriteCell(rmVar.GetString("Qsx"), row.Qsx, 2, rmEinh.GetString("l/s"), 2, fontTxt);
                WriteCell(rmVar.GetString("Qtx"), rmInd.GetString("Tx"), row.Qtx, 2,
                    rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies);
                
                WriteCell(null, null, 3, null, 0, fontTxt);
                WriteCell(rmVar.GetString("Einwohnerwerte"), row.Einwohnerwerte, 1, rmEinh.GetString("E"), 1, fontTxt);
                WriteCell(rmVar.GetString("Wasserverbrauch"), row.Wasserverbrauch, 1,
                    rmEinh.GetString("l/E/d"), 2, fontTxt);

                // This CreateCondition overload adds the row ID to the simulation type and run
                // filter.
                strCondition = ProcessDataQuery.CreateCondition(simtype, idRL, row.ID);
                KosimProcess.EinzeleinleiterProzessMJWRow[] rowss = (KosimProcess.EinzeleinleiterProzessMJWRow[])dsKosimProcess.EinzeleinleiterProzessMJW.Select(
                    strCondition, null, DataViewRowState.CurrentRows);
                if (rowss.Length != 0)
                    WriteCell(rmVar.GetString("VQT"), rmInd.GetString("T"), rowss[0].VQT, 0,
                        rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies);
                else
                    WriteEmptyCell(3);

                WriteStoffgroessen(dsKosimProcess.EinzeleinleiterProzessSGMJW, simtype, idRL, row.ID);
                
                EndDS();
            }
        }

        /// <summary>
        /// Writes one line per pollutant row: the name goes in column 0 and the CT value in mg/l in
        /// column 1, while columns 2 and 3 are left blank so each line stays complete.
        /// </summary>
        private void WriteStoffgroessen(DataTable dataTable, Simulationstyp simtype, int rechenlauf, int id)
        {
            var rows = ProcessDataQuery.GetStoffgroessen(dataTable, simtype, idRL, id);
            // The spacer line is written only when at least one pollutant row exists; with no
            // rows, nothing is added to the block.
            if (rows.Count() > 0)
                SpaceLine();
            
            foreach (DataRow row in rows)
            {
                WriteSGCell(0, row["Stoffgroesse"]);
                WriteDataCell(1, "Ct", "T", row["CT"], 1, "mg/l");
                WriteEmptyCell(2);
                WriteEmptyCell(3);
            }
        }

        /// <summary>
        /// Schreibt die Bilanz in die PDF-Datei
        /// </summary>
        /// <param name="dsKosimProcess">KosimProcess</param>
        private void WriteBilanz(KosimProcess dsKosimProcess)
        {
            // The shaded box spans the full width of dps, and its height is one line of heightTxt
            // plus 2 pt for each of the four fixed lines and each pollutant; for example, 12 pt
            // text with 3 pollutants gives 7 × 14 pt = 98 pt, about 3.46 cm.
            RectangleF rcAll = dps;
            bool blnBefore = false;
            rcAll.Height = 4 * PointToCm(CmToPoint(heightTxt) + 2);
            rcAll.Height += Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) * PointToCm(CmToPoint(heightTxt) + 2);
            
            try
            {
                KosimProcess.TrockenwetterBilanzRow row = 
                    (KosimProcess.TrockenwetterBilanzRow)ProcessDataQuery.GetBilanzwert(
                    dsKosimProcess.TrockenwetterBilanz, simtype, idRL, Processtyp.MJW);
                // When no balance row exists for this run, the method returns before NewDS, so no
                // block and no box are drawn.
                if (row == null) return;

                NewDS();

                if (!blnBefore)
                {
                    // The box starts 2 pt above the block's Y position; it is filled with
                    // brushMark first and then outlined with penLine, all before any text is
                    // written on it.
                    rcAll.Y = posDSy - PointToCm(2);
                    page.Canvas.DrawRectangle((PDFPen)null, brushMark, rcAll);
                    page.Canvas.DrawRectangle(penLine, (PDFBrush)null, rcAll);
                    blnBefore = true;
                }

                WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.Bezeichnung);

                WriteCell(rmVar.GetString("Qs24"), row.Qs24, 2, rmEinh.GetString("l/s"), 1, fontTxt);
                WriteCell(rmVar.GetString("Qf24"), rmInd.GetString("F"), row.Qf24, 2,
                    rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies);
                WriteCell(rmVar.GetString("Qt24"), rmInd.GetString("Td"), row.Qt24, 2,
                    rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies);
                // The empty cell in column 0 moves output to the second line of the sum block.
                WriteCell(null, null, 3, null, 0, fontTxt);
                
                WriteCell(rmVar.GetString("Einwohnerwerte"), row.Einwohnerwerte, 1, rmEinh.GetString("E"), 1, fontTxt);
                WriteCell(rmVar.GetString("Qsx"), row.Qsx, 2, rmEinh.GetString("l/s"), 2, fontTxt);
                WriteCell(rmVar.GetString("Qtx"), rmInd.GetString("Tx"), row.Qtx, 2,
                    rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies);

                // Three empty cells push the VQT value alone into column 3 of the third line.
                WriteEmptyCell(0);
                WriteEmptyCell(1);
                WriteEmptyCell(2);
                WriteDataCell(3, "VQT", "T", row["VQT"], 0, "cbm/a");

                SpaceLine();
                // All balance pollutant rows are scanned, and only those matching the run and the
                // balance row's simulation type and process type are printed.
                foreach (KosimProcess.TrockenwetterBilanzSGRow rowsg in dsKosimProcess.TrockenwetterBilanzSG.Rows)
                {
                    if (rowsg.IDRechenlauf == idRL & rowsg.Simulationstyp == row.Simulationstyp & rowsg.Prozesstyp ==
                        row.Prozesstyp)
                    {
                        // Pollutant name in column 0 and its CT in column 1, with blank cells
                        // filling columns 2 and 3.
                        WriteCell(null, rowsg.Stoffgroesse, 3, null, 0, fontTxt, FCE.Stoffgroesse);
                        WriteCell(rmVar.GetString("Ct"), rmInd.GetString("T"), rowsg.CT, 1,
                            rmEinh.GetString("mg/l"), 1, fontTxt, fontIndicies);
                        WriteCell(null, null, 2, null, 2, fontTxt);
                        WriteCell(null, null, 2, null, 3, fontTxt);
                    }
                }

                EndDS();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        #endregion

        /// <summary>
        /// This is the sort expression handed to DataTable.Select: "Order, Bezeichnung" for
        /// calculation order, otherwise "Bezeichnung" alone.
        /// </summary>
        private string order = "";
    }
}
