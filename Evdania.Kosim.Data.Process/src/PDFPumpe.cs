/*
 * Renders the pump section of the process PDF: a bookmarked table of all pumps for the current
 * simulation type and run. The constructor sets a fixed column layout and picks the sort order
 * from the manager's Sortierung, either Order then Bezeichnung or Bezeichnung alone, then prints
 * at once. WritePdf writes each pump's own fields, then each matching PumpeProzessLFZ row, each
 * followed by per-Stoffgroesse rows from PumpeProzessSGLFZ. The base class's NewDS and EndDS
 * bracket every record.
 */
using System;
using System.Data;
using System.Text;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Shapes;

namespace Evdania.Kosim.Data.Process
{
    public class PDFPumpe : PDFElement
    {
        private string order = "";

        public PDFPumpe(ref ProcessManager manager)
            : base()
        {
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

            Print(ref manager.dsKosimProcess);
        }

        private void InitCols()
        {
            colLineBld1 = dps.X + 4;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13;
        }

        /// <summary>
        /// Each data column runs left to right from its column line: label, value and unit, each 2
        /// points apart. Column 3 with p = PointToCm(2): the label spans colLine1+p to colLine1+2,
        /// the value colLine1+2+p to colLine1+4, and the unit colLine1+4+p to colLine1+4.5-p. The
        /// unit box therefore ends p before colLine2 = colLine1+4.5.
        /// </summary>
        private void InitRCs()
        {
            // header
            heightTxt = PointToCm(fontTxt.Size);
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // col 2
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 2 - PointToCm(2);

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 2 - PointToCm(2);

            rcC2Einheit.X = rcC2Wert.Right + PointToCm(2);
            rcC2Einheit.Height = heightTxt;
            rcC2Einheit.Width = 0.5f - PointToCm(4);

            // col3
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 2 - PointToCm(2);

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = 2 - PointToCm(2);

            rcC3Einheit.X = rcC3Wert.Right + PointToCm(2);
            rcC3Einheit.Height = heightTxt;
            rcC3Einheit.Width = 0.5f - PointToCm(4);

            // col 4
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.8f - PointToCm(2);

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = 1.3f - PointToCm(2);

            rcC4Einheit.X = rcC4Wert.Right + PointToCm(2);
            rcC4Einheit.Height = heightTxt;
            rcC4Einheit.Width = 0.9f - PointToCm(4);
        }

        /// <summary>
        /// The header and table header are written once here; NewDS repeats them on any further
        /// page.
        /// </summary>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Pumpen");

            page = doc.AddPage();
 
            WriteBookmark(berichtsname, doc.Pages.Count);

            WriteHeader();
            WriteTableHeader();
            WritePdf(ref dsKosimProcess);

            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";

            // Pumpe
            foreach (DataRowView DRV in new DataView(dsKosimProcess.PumpeBestand, filter, order, DataViewRowState.CurrentRows))
            {
                NewDS();

                // First line of a record: Bezeichnung, TypPumpeAsString and Beschreibung. An empty
                // column 3 cell closes the line and an empty column 0 cell opens the next.
                WriteCell(null, DRV["Bezeichnung"], 3, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(
                    rmVar.GetString("TypPumpeAsString"),
                    DRV["TypPumpeAsString"], 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(
                    rmVar.GetString("Beschreibung"), 
                    DRV["Beschreibung"], 3, null, 2, fontTxt, FCE.Beschreibung);

                WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("VolumenPumpensumpf"), DRV["volumenPumpensumpf"], 0, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("AnzahlSchaltstufen"), DRV["AnzahlSchaltstufen"], 3, null, 2, fontTxt, FCE.nichtdefiniert);
                // Pumpenleistung is written as a label with a unit but no value.
                WriteCell(rmVar.GetString("Pumpenleistung"), null, 3, rmEinh.GetString("l/s"), 3, fontTxt, FCE.nichtdefiniert);

                // PumpeProzessLFZ
                string filter2 = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                // Both this filter and filter3 select by the pump's ID. They are equal and do not
                // depend on DRV2, so every LFZ row of a pump is followed by the same Stoffgroesse
                // rows.
                filter2 += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                filter2 += " AND (ID = '" + DRV["ID"].ToString() + "')";

                foreach (DataRowView DRV2 in new DataView(dsKosimProcess.PumpeProzessLFZ, filter2, null, DataViewRowState.CurrentRows))
                {
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQzu"),
                        DRV2["VQzu"], 0, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Betriebsstunden"),
                        DRV2["Betriebsstunden"], 3, rmEinh.GetString("h"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);

                    // PumpeProzessSGLFZ
                    string filter3 = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                    filter3 += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                    filter3 += " AND (ID = '" + DRV["ID"].ToString() + "')";
                    DataView DVsgLFZ = new DataView(dsKosimProcess.PumpeProzessSGLFZ, filter3, "ID", DataViewRowState.CurrentRows);
                    // The spacer line is written only when the pump has PumpeProzessSGLFZ rows.
                    if (DVsgLFZ.Count > 0)
                    {
                        SpaceLine();
                    }
                    foreach (DataRowView DRV3 in DVsgLFZ)
                    {
                        // Each row shows Stoffgroesse in column 0 and Crzu in column 1; columns 2
                        // and 3 get empty cells. Example: SFzu 0.5 with VQzu 100 gives 0.5 × 1000
                        // / 100 = 5.
                        WriteCell(null, DRV3["Stoffgroesse"], 3, null, 0, fontTxt, FCE.Stoffgroesse);
                        // The inflow concentration is the substance's inflow load over the pump's inflow volume
                        // (kg/m³ times 1000 gives mg/l); without inflow it stays 0.
                        WriteCell(rmVar.GetString("Crzu"), (float)DRV2["VQzu"] != 0.0f ? (float)DRV3["SFzu"] * 1000.0f / (float)DRV2["VQzu"] : 0.0f, 3, rmEinh.GetString("mg/l"), 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert);
                        WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);
                    }
                }

                EndDS();
            }
        }

        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
        }
    }
}
