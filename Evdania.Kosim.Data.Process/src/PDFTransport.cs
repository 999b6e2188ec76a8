/*
 * Builds one report page from the Transport tables in the PDF document held by PDFElement, using
 * the same layout steps as the other report pages. Each TransportBestand row of the current
 * simulation type and run becomes a record block. When the row ID can be read, the block is
 * extended with values from the TransportProzessLFZ row found by ProcessDataQuery.GetJahreswerte
 * and with one line per substance from TransportProzessSGLFZ. Matching TransportBilanz rows then
 * add one-line marked sums. Column lines and rectangles are fixed in the constructor before Print,
 * and every write call moves the shared position in the base class.
 */
using System.Data;
using System.Drawing;
using Evdania.Kosim;
using O2S.Components.PDF4NET.Graphics;
using Evdania.Kosim.Data.Inventory;
using System.Linq;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
    public class PDFTransport : PDFElement
    {
        /// <summary>
        /// Sort expression read by WritePdf and set in the constructor before Print.
        /// </summary>
        string order = "";

        /// <summary>
        /// Construction alone writes the page, because Print is called at the end of the
        /// constructor.
        /// </summary>
        public PDFTransport(ProcessManager manager)
        {
            //Position
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;

            InitCols();
            InitRCs();

            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
                order = "Order, Bezeichnung";
            else
                order = "Bezeichnung";
            this.Print(manager.dsKosimProcess);
        }

        private void InitCols()
        {
            // Same column offsets as the Rigole page; only the label and unit widths in InitRCs
            // differ.
            this.colLineBld1 = this.dps.X + 4.0f;
            this.colLine1 = this.dps.X + 8.5f;
            this.colLine2 = this.dps.X + 13.0f;
        }

        private void InitRCs()
        {
            // Line height is one and a half times the text font size, converted from points.
            this.heightTxt = PointToCm(fontTxt.Size + (fontTxt.Size / 2));

            //TabHeader Transportsystem
            this.rcHeader = this.dps;
            this.rcHeader.Height = PointToCm((fontTxtBold.Size + 18));
            this.cn = this.rcHeader;
            this.cn.X += PointToCm(2);
            this.cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            this.cn.Height = this.heightTxt;

            // With dps.X = 0 and p = PointToCm(2), rcC2Txt ends at 5.5+p and rcC2Einheit starts at
            // 8.1−p. rcC2Wert therefore starts at 5.5+2p with width 2.6−4p, leaving p on each
            // side.
            this.rcC2Txt.X = this.colLineBld1 + PointToCm(2);
            this.rcC2Txt.Height = this.heightTxt;
            this.rcC2Txt.Width = 1.5f;
            this.rcC2Einheit.Width = 0.4f;
            this.rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            this.rcC2Einheit.Height = this.heightTxt;
            this.rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            this.rcC2Wert.Height = this.heightTxt;
            this.rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            this.rcC3Txt.X = colLine1 + PointToCm(2);
            this.rcC3Txt.Height = heightTxt;
            this.rcC3Txt.Width = 1.5f;
            this.rcC3Einheit.Width = 0.4f;
            this.rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            this.rcC3Einheit.Height = heightTxt;
            this.rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            this.rcC3Wert.Height = heightTxt;
            this.rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

            this.rcC4Txt.X = colLine2 + PointToCm(2);
            this.rcC4Txt.Height = heightTxt;
            this.rcC4Txt.Width = 1.6f;
            this.rcC4Einheit.Width = 0.5f;
            // The last unit box is anchored to the header's right edge, as no column line follows
            // it.
            this.rcC4Einheit.X = this.rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            this.rcC4Einheit.Height = this.heightTxt;
            this.rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            this.rcC4Wert.Height = this.heightTxt;
            this.rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }

        private void Print(KosimProcess dsKosimProcess)
        {
            PDFTransport.berichtsname = ProcessManager.rmStr.GetString("Transport_PDF");
            // The page is added before the bookmark so that doc.Pages.Count is the number of this
            // page.
            page = doc.AddPage();
            this.WriteBookmark(PDFTransport.berichtsname, doc.Pages.Count);
            this.WriteHeader();
            this.WriteTableHeader();
            WritePdf(dsKosimProcess);
            // The border comes last, after posY is refreshed from the final posDSy.
            RefreshPosY(this.posDSy);
            this.DrawTableBorder();
        }

        private void WritePdf(KosimProcess dsKosimProcess)
        {
            string filterExpression;

            // Keeps only rows of the current simulation type and run idRL; only current row
            // versions are listed.
            filterExpression = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filterExpression += " AND (IDRechenlauf = '" + PDFTransport.idRL.ToString() + "')";
            DataView rlView = new DataView(dsKosimProcess.TransportBestand, filterExpression, order, DataViewRowState.CurrentRows);
            // Set once before the loop, so it applies to every record of this page.
            rowsCountBeschreibung = 5;

            foreach (DataRowView drv in rlView)
            {
                this.NewDS();

                // The first line fills column arguments 0 to 3: name, transport type, slope and
                // mode.
                WriteCell(null, drv["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(rmVar.GetString("TransporttypAsString"), drv["TransporttypAsString"], 0, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Sohlgefaelle"), drv["Sohlgefaelle"], 2, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("TransportmodusAsString"), drv["TransportmodusAsString"], 0, null, 3, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Beschreibung"), drv["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                WriteCell(rmVar.GetString("ProfiltypAsString"), drv["ProfiltypAsString"], 0, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Betriebsrauheit"), drv["Betriebsrauheit"], 2, rmEinh.GetString("mm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("TypQmaxAsString"), drv["TypQmaxAsString"], 0, null, 3, fontTxt, FCE.nichtdefiniert);
                // Leaves column 0 blank on the third line, so the line holds only Profilhoehe,
                // Qvoll and Qmax.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Profilhoehe"), drv["Profilhoehe"], 0, rmEinh.GetString("mm"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qvoll"), drv["Qvoll"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);

                //zeigt "-" wenn qmax = 0
                if ((int)drv["TypQmax"] == 0)
                    WriteCell(rmVar.GetString("Qmax"), "-", 2, rmEinh.GetString("l/s"), 3, fontTxt, FCE.nichtdefiniert);
                else
                    WriteCell(rmVar.GetString("Qmax"), drv["Qmax"], 2, rmEinh.GetString("l/s"), 3, fontTxt, FCE.nichtdefiniert);

                // If ReadValue returns false, neither the yearly values nor the substance lines
                // are written, and the block ends after Qmax.
                int id = 0;
                if (drv.ReadValue("ID", ref id))
                {
                    WriteSummierteJahresWerte(dsKosimProcess, drv, simtype, idRL, id);
                    WriteStoffgroessen(dsKosimProcess.TransportProzessSGLFZ, simtype, idRL, id);
                }

                this.EndDS();
            }

            WriteBilanz(dsKosimProcess);
        }

        private void WriteSummierteJahresWerte(KosimProcess dsKosimProcess, DataRowView drvTransportB, Simulationstyp simtype, int rechenlauf, int id)
        {
            // Opens a new line with a blank column 0 and puts Profilbreite in column 1.
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

            //Profilbreite
            WriteCell(rmVar.GetString("Profilbreite"), drvTransportB["Profilbreite"], 0, rmEinh.GetString("mm"), 1, fontTxt, FCE.nichtdefiniert);

            // Looks up the process row by the simulation type, run and id passed in.
            DataRow jahreswerte = ProcessDataQuery.GetJahreswerte(dsKosimProcess.TransportProzessLFZ, simtype, rechenlauf, id);

            if (jahreswerte != null)
            {
                //Rueckstaugefaehrdet
                WriteCell(rmVar.GetString("Rueckstaugefaehrdet"), drvTransportB["Rueckstaugefaehrdet"], 0, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                //Fliesszeit
                WriteCell(rmVar.GetString("Fliesszeit"), drvTransportB["Fliesszeit"], 1, rmEinh.GetString("min"), 3, fontTxt, FCE.nichtdefiniert);

                // With a yearly row a further line follows: length, maximum backwater volume and
                // VQab.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                //Profillaenge
                WriteCell(rmVar.GetString("Laenge"), drvTransportB["Laenge"], 1, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                //max_Einstauvolumen
                WriteCell(rmVar.GetString("MaxEinstauvolumenBeiRueckstau"), drvTransportB["MaxEinstauvolumenBeiRueckstau"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                //VQab
                WriteCell(rmVar.GetString("VQab"), jahreswerte["VQab"], 0, rmEinh.GetString("cbm"), 3, fontTxt, FCE.nichtdefiniert);
            }
            else
            {
                // Without a yearly row, columns 2 and 3 get empty cells to finish the Profilbreite
                // line.
                WriteEmptyCell(2);
                WriteEmptyCell(3);
            }
        }

        private void WriteStoffgroessen(DataTable dataTable, Simulationstyp simtype, int rechenlauf, int id)
        {
            // Rows are selected by simtype, idRL and id.
            var sgs = ProcessDataQuery.GetStoffgroessen(dataTable, simtype, idRL, id);
            // The spacer is written only when at least one substance row exists, so records
            // without substances get no gap.
            if (sgs.Count() > 0) SpaceLine();

            foreach (var drw in sgs)
            {
                // Each substance takes its own line: its name in column 0, columns 1 and 2 empty,
                // and Crab in column 3 with mg/l as unit.
                WriteSGCell(0, drw["Stoffgroesse"]);
                WriteEmptyCell(1);
                WriteEmptyCell(2);
                WriteDataCell(3, "Crab", "ab", drw["Crab"], 1, "mg/l");
            }
        }

        private void WriteBilanz(KosimProcess dsKosimProcess)
        {
            RectangleF rcDraw = dps;
            bool isBilanz = false;

            // The mark covers one line of heightTxt plus 2 points; with a 10 pt font that is 15+2
            // = 17 pt.
            rcDraw.Height = PointToCm(CmToPoint(heightTxt) + 2) * 1;

            foreach (KosimProcess.TransportBilanzRow drw in dsKosimProcess.TransportBilanz)
            {
                // & evaluates all three comparisons; rows of another run, simulation type or
                // process type are skipped.
                if (drw.IDRechenlauf == idRL & drw.Simulationstyp == ((int)simtype) & drw.Prozesstyp == (int)Processtyp.LFZ)
                {
                    this.NewDS();
                    /*------write Bilanz----*/
                    //diesen Datensatz kennzeichnen
                    if (!isBilanz)
                    {
                        // Only the first matching row is marked, 2 points above posDSy after
                        // NewDS, with the fill drawn before the outline.
                        rcDraw.Y = this.posDSy - PointToCm(2);
                        page.Canvas.DrawRectangle(null, this.brushMark, rcDraw);
                        page.Canvas.DrawRectangle(this.penLine, null, rcDraw);
                        isBilanz = true;
                    }

                    // The sum line holds Summe, the total length and the maximum backwater volume,
                    // with column 3 left blank.
                    WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Laenge"), drw.Laenge, 1, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("MaxEinstauvolumenBeiRueckstau"), drw.MaxEinstauvolumenBeiRueckstau, 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);
                    //--------end write Bilanz-----------------
                    this.EndDS();
                }
            }
        }
    }
}
