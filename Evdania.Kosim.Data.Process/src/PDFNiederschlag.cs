/*
 * Draws the Niederschlag report page into the shared PDF document when constructed, using the same
 * sequence as the Mulde report: column lines, cell rectangles, then Print. Print adds a page, a
 * bookmark, the header, the table header and the body, then the final row position and the table
 * border. Unlike the Mulde report it takes the dataset directly and has no sort setting. Each
 * column places text, value and unit left to right with fixed widths.
 */
using System.Data;


namespace Evdania.Kosim.Data.Process
{

    /// <summary>
    /// PDF-Reportklasse für Niederschläge
    /// </summary>
    public class PDFNiederschlag : PDFElement
    {

        /// <summary>
        /// PDF-Bild erstellen
        /// </summary>
        public PDFNiederschlag(ref KosimProcess dsKosimProcess)
            : base()
        {
            posY = new float[4];
            dsStartY = 0.0f;
            dsHeight = 0.0f;

            // InitRCs reads the three column lines, so InitCols has to run first.
            InitCols();
            InitRCs();
            Print(ref dsKosimProcess);
        }


        /// <summary>
        /// Tabellenkoordinaten festlegen
        /// </summary>
        void InitCols()
        {
            colLineBld1 = dps.X + 4.0f;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13.0f;
        }


        /// <summary>
        /// Rechengrößen festlegen
        /// </summary>
        void InitRCs()
        {
            // Line height equals the font size, without the extra half used by the Mulde report.
            heightTxt = PointToCm(fontTxt.Size);

            //-Kopfbereich festlegen
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            //-Bauwerksbezeichnung
            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            //-Spalte 2
            //--Text
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            // Text, value and unit are chained left to right, each starting 2 pt after the
            // previous one. With p = PointToCm(2), the text spans colLineBld1 + p to colLineBld1 +
            // 2 and the value runs to colLineBld1 + 4. The unit, 0.5 − PointToCm(4) wide, then
            // ends within the 4.5 cm before colLine1.
            rcC2Txt.Width = 2 - PointToCm(2);

            //--Wert
            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 2 - PointToCm(2);

            //--Einheit
            rcC2Einheit.X = rcC2Wert.Right + PointToCm(2);
            rcC2Einheit.Height = heightTxt;
            rcC2Einheit.Width = 0.5f - PointToCm(4);


            //-Spalte 3
            //--Text
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            // Column 3 repeats column 2's widths, starting from colLine1.
            rcC3Txt.Width = 2 - PointToCm(2);

            //--Wert
            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = 2 - PointToCm(2);

            //--Einheit
            rcC3Einheit.X = rcC3Wert.Right + PointToCm(2);
            rcC3Einheit.Height = heightTxt;
            rcC3Einheit.Width = 0.5f - PointToCm(4);


            //-Spalte 4
            //--Text
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            // Column 4 budgets 1.8 + 1.3 + 0.9 = 4.0 cm from colLine2, each width reduced by its 2
            // pt gaps.
            rcC4Txt.Width = 1.8f - PointToCm(2);

            //--Wert
            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = 1.3f - PointToCm(2);

            //--Einheit
            rcC4Einheit.X = rcC4Wert.Right + PointToCm(2);
            rcC4Einheit.Height = heightTxt;
            rcC4Einheit.Width = 0.9f - PointToCm(4);
        }


        /// <summary>
        /// Reporterstellung steuern
        /// </summary>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Niederschlaege");
            // Added before the bookmark so that doc.Pages.Count gives this page's number.
            page = doc.AddPage();
            WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();
            WriteTableHeader();
            WritePdf(ref dsKosimProcess);
            // Passes the last row position to RefreshPosY before the border, which is drawn last.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }


        /// <summary>
        /// PDF-Bericht anfertigen
        /// </summary>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
        }


        /// <summary>
        /// Einzeldaten des Regens eintragen
        /// </summary>
        private void WriteNiederschlag(int typ, DataRowView drvRegen, ref KosimProcess dsKosimProcess)
        {
        }


        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
        }


        /// <summary>
        /// Regentabelle setzen.
        /// </summary>
        private void SetGraph(ref KosimProcess dsKosimProcess)
        {
        }
    }
}
