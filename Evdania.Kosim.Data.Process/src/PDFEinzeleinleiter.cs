/*
 * Writes the Einzeleinleiter section of a PDF report: one multi-line record per Einzeleinleiter of
 * the current run and simulation type, followed by a shaded sum block. The constructor lays out
 * four columns and renders at once through Print. Print adds the page, bookmark and headers, calls
 * WritePdf and finally draws the table frame. Each record is written as lines of WriteCell calls,
 * one per column 0 to 3, between NewDS and EndDS, and columns 1 to 3 split into label, value and
 * unit rectangles. Year values and substance lines come from separate tables looked up by the
 * record's ID, and WriteBilanz adds the totals from EinzeleinleiterBilanz and
 * EinzeleinleiterBilanzSG.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;

namespace Evdania.Kosim.Data.Process
{
    public class PDFEinzeleinleiter : PDFElement
    {
        /// <summary>
        /// Sort expression passed to ProcessDataQuery.GetBestaende; the constructor chooses it from
        /// manager.Sortierung.
        /// </summary>
        private string order = "";
        public PDFEinzeleinleiter(ProcessManager manager)
        {
            // One write position per column 0 to 3.
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;

            InitCols();
            InitRCs();

            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            // The whole section is rendered during construction.
            Print(manager.dsKosimProcess);
        }

        private void InitCols()
        {
            // Column lines sit 4, 8.5 and 13 cm right of dps.X. Column 0 is 4 cm wide, columns 1
            // and 2 are 4.5 cm each, and column 3 runs to the right edge of rcHeader.
            colLineBld1 = dps.X + 4;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13;
        }

        private void InitRCs()
        {
            // One line is 1.5 times the regular font size; for example, a 10pt font gives 15pt.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            cn = rcHeader;
            cn.X += PointToCm(2);
            // The name column spans from 2pt right of the left edge to 2pt before the first bold
            // line.
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            
            cn.Height = heightTxt;

            // In columns 1 to 3 the label sits 2pt right of the column line and the unit ends 2pt
            // before the next line. The value takes the rest, with 2pt gaps on both sides. For
            // column 1: 4.5 cm minus the 0.8 cm label and the 0.5 cm unit leaves a value box of
            // 3.2 cm minus 8pt.
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 0.8f;

            rcC2Einheit.Width = 0.5f;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = rcC2Einheit.Left - 2*PointToCm(2) - rcC2Txt.Right;

            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.3f;

            rcC3Einheit.Width = 0.3f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - 2*PointToCm(2) - rcC3Txt.Right;

            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.5f;

            rcC4Einheit.Width = 0.5f;
            // The last unit box is anchored to the header's right edge instead of a column line.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2*PointToCm(2) - rcC4Txt.Right;
        }

        private void Print(KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Einzeleinleiter");

            // A fresh page is started here, and the bookmark points at its page number.
            page = doc.AddPage();

            WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();
            WriteTableHeader();

            WritePdf(dsKosimProcess);

            // Aligns all columns to the final record position, so DrawTableBorder closes the frame
            // below the last line written.
            RefreshPosY(posDSy);

            DrawTableBorder();
        }

        private void WritePdf(KosimProcess dsKosimProcess)
        {
            // GetBestaende receives the simulation type, run and sort expression for selecting and
            // ordering the rows.
            IEnumerable<DataRow> query = ProcessDataQuery.GetBestaende(dsKosimProcess.EinzeleinleiterBestand, simtype, idRL, order);

            rowsCountBeschreibung = 3;
            foreach (DataRow drEinzelBest in query)
            {
                // First line: name, Einwohnerwerte, PeriodeWD and Qt24. Second line: Beschreibung,
                // Wasserverbrauch, Qf24 and X. Third line: Qs24, Qf24spezifisch and Qtx after an
                // empty name cell.
                NewDS();
                WriteCell((string)null, drEinzelBest["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(rmVar.GetString("Einwohnerwerte"), drEinzelBest["Einwohnerwerte"], 1, rmEinh.GetString("E"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("PeriodeWD"), drEinzelBest["PeriodeWasserverbrauch"], 1, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                // This overload adds an index text from rmInd, drawn in fontIndicies, to the
                // label.
                WriteCell(rmVar.GetString("Qt24"),
                    rmInd.GetString("Td"),
                    drEinzelBest["Qt24"], 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Beschreibung"), drEinzelBest["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                WriteCell(rmVar.GetString("Wasserverbrauch"), drEinzelBest["Wasserverbrauch"], 1, rmEinh.GetString("l/E/d"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qf24"),
                    rmInd.GetString("F"),
                    drEinzelBest["Qf24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("X"), drEinzelBest["X"], 1, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);

                // The empty cell keeps column 0 in step with the other columns on this line.
                WriteCell((string)null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qs24"), drEinzelBest["Qs24"], 2, rmEinh.GetString("l/s"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qf24spezifisch"),
                    rmInd.GetString("FPrz"),
                    drEinzelBest["Qf24spezifisch"], 1, rmEinh.GetString("%"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qtx"),
                    rmInd.GetString("Tx"),
                    drEinzelBest["Qtx"], 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                int id = 0;
                // The year values and substance lines are looked up only if ID can be read;
                // otherwise the record ends after three lines.
                if (Database.DataRowTools.ReadValue<int>(drEinzelBest, "ID", ref id))
                {
                    WriteEmptyCell(0);
                    WriteEmptyCell(1);

                    WriteDataCell(2, "PeriodeFW", drEinzelBest["PeriodeFremdwasseranfall"], 1, "-");
                    // The year row is found by simulation type, run and ID. When none exists,
                    // column 3 gets an empty cell so the line stays complete.
                    DataRow drMJW = ProcessDataQuery.GetJahreswerte(dsKosimProcess.EinzeleinleiterProzessMJW,
                        simtype, idRL, id);
                    if (drMJW != null)
                    {
                        WriteDataCell(3, "VQT", "T", drMJW["VQT"], 0, "cbm/a");
                    }
                    else
                    {
                        WriteEmptyCell(3);
                    }

                    WriteStoffgroessen(dsKosimProcess.EinzeleinleiterProzessSGMJW, simtype, idRL, id);
                }

                EndDS();
            }

            // The totals follow all records in the same table.
            WriteBilanz(dsKosimProcess);
        }

        private void WriteBilanz(KosimProcess dsKosimProcess)
        {
            // rc is the shaded area behind the totals: 4 lines plus one per Stoffgroesse, each
            // heightTxt plus 2pt high. With 3 substances and a 15pt line this gives 7 × 17pt =
            // 119pt. The 4 lines match the three value lines and the SpaceLine written below.
            RectangleF rc = dps;
            bool colored = false;

            rc.Height = 4 * PointToCm(CmToPoint(heightTxt) + 2);
            rc.Height += Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) * PointToCm(CmToPoint(heightTxt) + 2);

            foreach (KosimProcess.EinzeleinleiterBilanzRow drEW in dsKosimProcess.EinzeleinleiterBilanz.Rows)
            {
                // Only LFZ balance rows of the current run and simulation type produce a sum
                // block.
                if (drEW.IDRechenlauf != idRL || drEW.Simulationstyp != (int)simtype || drEW.Prozesstyp != (int)Processtyp.LFZ)
                {
                    continue;
                }

                NewDS();

                // The background and its outline are drawn once, 2pt above the first sum record
                // and before its text, so the text lies on top.
                if (!colored)
                {
                    rc.Y = posDSy - PointToCm(2);

                    page.Canvas.DrawRectangle(null, brushMark, rc);
                    page.Canvas.DrawRectangle(penLine, null, rc);

                    colored = true;
                }

                WriteCell((string)null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(rmVar.GetString("Qs24"), drEW.Qs24, 2, rmEinh.GetString("l/s"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qf24"),
                    rmInd.GetString("F"),
                    drEW.Qf24, 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qtx"),
                    rmInd.GetString("Tx"),
                    drEW.Qtx, 2, rmEinh.GetString("l/s"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                WriteCell((string)null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell((string)null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qf24spezifisch"),
                    rmInd.GetString("FPrz"),
                    drEW.Qf24spezifisch, 2, rmEinh.GetString("%"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

                // Only the first MJW balance row of this run and simulation type supplies VQT for
                // column 3.
                foreach (KosimProcess.EinzeleinleiterBilanzRow drEWPJA in dsKosimProcess.EinzeleinleiterBilanz.Rows)
                {
                    if (drEWPJA.IDRechenlauf == idRL && drEWPJA.Simulationstyp == (int)simtype && drEWPJA.Prozesstyp == (int)Processtyp.MJW)
                    {
                        WriteCell(rmVar.GetString("VQT"),
                            rmInd.GetString("T"), drEWPJA.VQT, 0, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                        break;
                    }
                }

                WriteCell((string)null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell((string)null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qt24"),
                    rmInd.GetString("Td"),
                    drEW.Qt24, 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell((string)null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);

                SpaceLine();

                // Substance rows must match the run and the sum row's simulation and process type;
                // each one gives a line with the name and CT.
                foreach (KosimProcess.EinzeleinleiterBilanzSGRow drEWBSG in dsKosimProcess.EinzeleinleiterBilanzSG.Rows)
                {
                    if (drEWBSG.IDRechenlauf != idRL || drEWBSG.Simulationstyp != drEW.Simulationstyp || drEWBSG.Prozesstyp != drEW.Prozesstyp)
                    {
                        continue;
                    }

                    WriteCell((string)null, drEWBSG.Stoffgroesse, 3, null, 0, fontTxt, FCE.Stoffgroesse);
                    WriteCell(rmVar.GetString("Ct"),
                        rmInd.GetString("T"),
                        drEWBSG.CT, 1, rmEinh.GetString("mg/l"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell((string)null, null, 2, null, 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell((string)null, null, 2, null, 3, fontTxt, FCE.nichtdefiniert);
                }

                EndDS();
            }
        }

        /// <summary>
        /// Writes one line per substance of the given ID: the name in column 0, CT in column 1 and
        /// empty cells in columns 2 and 3.
        /// </summary>
        private void WriteStoffgroessen(DataTable dataTable, Simulationstyp simtype, int rechenlauf, int id)
        {
            IEnumerable<DataRow> query = ProcessDataQuery.GetStoffgroessen(dataTable, simtype, idRL, id);

            // The separating SpaceLine is written only when at least one substance exists.
            if (query.Count() > 0)
            {
                SpaceLine();
            }

            foreach (DataRow drEWZS in query)
            {
                WriteSGCell(0, drEWZS["Stoffgroesse"]);
                WriteDataCell(1, "Ct", "T", drEWZS["CT"], 1, "mg/l");
                WriteEmptyCell(2);
                WriteEmptyCell(3);
            }
        }
    }
}
