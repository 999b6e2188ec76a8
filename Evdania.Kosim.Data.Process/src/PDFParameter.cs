/*
 * Renders the parameter-set section of the process PDF: a bookmarked page followed by up to three
 * tables, for befestigt, unbefestigt and natuerlich surface parameter sets of the current
 * simulation type and run. The constructor sets a default layout and then calls Print at once.
 * Print rebuilds the column lines and cell rectangles for each table that has records. The
 * rectangles are derived from the column lines, so InitCols must run before the rectangle setup.
 * Each record is written between NewDS and EndDS, and NewDS moves to a fresh page with repeated
 * headers when a record would pass the bottom of the printable area.
 */
using System;
using System.Data;
using System.Text;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Shapes;

using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    public class PDFParameter : PDFElement
    {
        /// <summary>
        /// Report title, read from the resources in Print; WriteHeader prints it on every page,
        /// including pages added by NewDS.
        /// </summary>
        private string header;

        public PDFParameter(ProcessManager manager)
            : base()
        {
            // One running y position per table column: column 0 holds the name and columns 1 to 3
            // hold data.
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;
            
            InitCols(false);
            InitRCs(false);

            Print(manager.dsKosimProcess, manager.dsKosimInventory);
        }

        /// <summary>
        /// Places the vertical table lines relative to the printable area dps, at 4, 8.5 and 13 cm.
        /// With natuerlich they sit at 5 and 11.25 cm, and colLine2 is 0 because that table has no
        /// fourth column.
        /// </summary>
        private void InitCols(bool natuerlich)
        {
            if (natuerlich)
            {
                colLineBld1 = dps.X + 5;
                colLine1 = dps.X + 11.25f;
                colLine2 = 0;
            }
            else
            {
                colLineBld1 = dps.X + 4;
                colLine1 = dps.X + 8.5f;
                colLine2 = dps.X + 13;
            }
        }

        /// <summary>
        /// Builds every cell rectangle from the column lines. Each data column has a fixed-width
        /// label box, a unit box aligned against the next column line, and a value box filling the
        /// gap between them with 2-point spacing. Example with p = PointToCm(2) and X = dps.X: the
        /// label starts at X+4+p and ends at X+5.5+p, the unit starts at X+7.9-p, and the value
        /// starts at X+5.5+2p with width 2.4-4p, ending p before the unit.
        /// </summary>
        private void InitRCs(bool unbef)
        {
            // header
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2f);
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // cn is the name cell of column 0: inset 2 points inside the header and ending 2
            // points before the first column line.
            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // col 2
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.5f;
            
            // unbef widens the unit boxes of columns 2 and 3 from 0.6 to 0.9 cm; the unbefestigt
            // table, whose units include mm/min and 1/d, is laid out with it.
            if (!unbef)
            {
                rcC2Einheit.Width = 0.6f;
            }
            else
            {
                rcC2Einheit.Width = 0.9f;
            }
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

            // col3
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.5f;
            
            if (!unbef)
            {
                rcC3Einheit.Width = 0.6f;
            }
            else
            {
                rcC3Einheit.Width = 0.9f;
            }
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

            // col 4
            rcC4Txt.X = colLine2 + PointToCm(2);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 2.0f;

            rcC4Einheit.Width = 0.4f;
            // Column 4 has no line to its right, so its unit box is aligned to the right edge of
            // the header band.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
        }

        /// <summary>
        /// Layout for the natuerlich table: only data columns 1 and 2 get rectangles, with 2.5 cm
        /// labels and unit boxes of 0.9 and 0.4 cm. Column 4 rectangles are set to zero width at x
        /// 0.
        /// </summary>
        private void InitRCsForNatuerlicheAbflussParams()
        {
            // header
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2f);
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            float einhWidth;

            // A
            einhWidth = 0.9f;
            InitRectanglesForData(1, 2.5f, einhWidth);

            // B
            einhWidth = 0.4f;
            InitRectanglesForData(2, 2.5f, einhWidth);
            
            // col 4
            rcC4Txt.X = 0;
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 0;

            rcC4Einheit.Width = 0;
            rcC4Einheit.X = 0;
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = 0;
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = 0;
        }

        /// <summary>
        /// Each table is written only when GetDSCount finds records. bFirst tells whether the
        /// initial page already has its header and table header: the first table written uses that
        /// page, and later tables call NewPage with their own berichtsname. If no table has
        /// records, the added page stays without any header.
        /// </summary>
        private void Print(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {
            header = ProcessManager.rmStr.GetString("Parametersaetze_PDF");

            page = doc.AddPage();

            // hilfvariablen, ob dinge schon vorhanden sind
            bool bFirst = false;
            bool bFirstPage = false;

            // doc.Pages.Count is the number of the page just added, so the bookmark targets it.
            WriteBookmark(header, doc.Pages.Count);

            // Befestigt
            if (ParametersatzAbflussBefestigtBestand.GetDSCount(ref dsKosimProcess, simtype, idRL, FlaechentypParamKind.befestigt) > 0)
            {
                InitRCs(false);
      
                berichtsname = ProcessManager.rmStr.GetString("BefestigteFlaechen");
                if (!bFirst)
                {
                    bFirst = true;

                    WriteHeader();
                    WriteTableHeader();
                }
                else
                {
                    NewPage(ref bFirstPage, berichtsname);
                }
                
                WritePdf_Befestigt(dsKosimProcess, dsKosimInventory, FlaechentypParamKind.befestigt);

                // Aligns all column positions to the end of the last record before the border
                // closes the table.
                RefreshPosY(posDSy);
                DrawTableBorder(0.4f);
            }

            // Unbefestigt
            if (ParametersatzAbflussUnbefestigtBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
            {
                InitRCs(true);

                berichtsname = ProcessManager.rmStr.GetString("UnbefestigteFlaechen");
                if (!bFirst)
                {
                    bFirst = true;

                    WriteHeader();
                    WriteTableHeader();
                }
                else
                {
                    NewPage(ref bFirstPage, berichtsname);
                }

                WritePdf_Unbefestigt(ref dsKosimProcess);

                RefreshPosY(posDSy);
                DrawTableBorder();
            }

            // Natuerlich
            if (ParametersatzAbflussNatuerlichBestand.GetDSCount(ref dsKosimProcess, simtype, idRL) > 0)
            {
                // Must precede InitRCsForNatuerlicheAbflussParams, which reads colLineBld1.
                InitCols(true);
                InitRCsForNatuerlicheAbflussParams();

                berichtsname = ProcessManager.rmStr.GetString("NatuerlicheFlaechen");
                if (!bFirst)
                {
                    bFirst = true;

                    WriteHeader();
                    WriteTableHeader();
                }
                else
                {
                    NewPage(ref bFirstPage, berichtsname);
                }

                WritePdf_Natuerlich(dsKosimProcess);

                RefreshPosY(posDSy);
                DrawTableBorder();
            }
        }
        
        /// <summary>
        /// One record per parameter set of the given Flaechentyp, filtered by simulation type and
        /// run id and sorted by Bezeichnung. The cells form two lines in column order 0 to 3: first
        /// Bezeichnung, VBen, VMuld and PsiA, then Beschreibung, Verdunstung, fD and PsiE.
        /// </summary>
        private void WritePdf_Befestigt(KosimProcess dsKosimProcess, KosimInventory kosimInventory, FlaechentypParamKind fTypKind)
        {
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            filter += " AND (Flaechentyp = '" + ((int)fTypKind).ToString() + "')";
            string sort = "Bezeichnung";

            rowsCountBeschreibung = 3;
            foreach (DataRowView DRV in new DataView(dsKosimProcess.ParamAbflussBefBestand, filter, sort, DataViewRowState.CurrentRows))
            {
                NewDS();
                WriteCell(null, DRV["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell("V", PDFResxIndicies.Ben,
                    DRV["VBen"], 1, PDFResxEinheiten.mm, 1, fontTxt,
                    fontIndicies, FCE.nichtdefiniert);
                WriteCell("V", PDFResxIndicies.Muld,
                    DRV["VMuld"], 2, PDFResxEinheiten.mm, 2, fontTxt,
                    fontIndicies, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("PsiA"),
                    DRV["PsiA"], 2, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Beschreibung"),
                    DRV["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);

                WriteVerdunstungsCell(1, dsKosimProcess, (int)DRV["IDVerdunstung"]);

                // fD is not stored in the parameter row: it is looked up in the inventory data set
                // by Bezeichnung and printed with the suffix (A102).
                double fD = ParametersatzAbflussBefestigt.GetFD(kosimInventory, (string)DRV["Bezeichnung"]);
                WriteCell("f", PDFResxIndicies.DDirekt, fD, 2, "", 2,
                    fontTxt, fontIndicies, PDFElement.FCE.nichtdefiniert, "  (A102)", false);

                WriteCell(rmVar.GetString("PsiE"),
                    DRV["PsiE"], 2, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);

                EndDS();
            }
        }

        /// <summary>
        /// Unbefestigt records take four lines. The first holds Bezeichnung, VBen, VMuld and PsiA,
        /// the second Beschreibung, TypBodenAsString, Verdunstung and PsiE, and the last two hold
        /// the constants and then the infiltration rates. Cells with null label and value fill
        /// columns 3 and 0, so every line keeps four cells.
        /// </summary>
        private void WritePdf_Unbefestigt(ref KosimProcess dsKosimProcess)
        {
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            string sort = "Bezeichnung";

            rowsCountBeschreibung = 4;
            foreach (DataRowView DRV in new DataView(dsKosimProcess.ParamAbflussUnbefBestand, filter, sort, DataViewRowState.CurrentRows))
            {
                NewDS();
                WriteCell(null, DRV["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                WriteCell(rmVar.GetString("VBen"), DRV["VBen"], 1, rmEinh.GetString("mm"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("VMuld"), DRV["VMuld"], 1, rmEinh.GetString("mm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("PsiA"), DRV["PsiA"], 2, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Beschreibung"), DRV["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                WriteCell(rmVar.GetString("TypBodenAsString"), DRV["TypBodenAsString"], 1, rmEinh.GetString("-"), 1, fontTxt, FCE.nichtdefiniert);

                WriteVerdunstungsCell(2, dsKosimProcess, (int)DRV["IDVerdunstung"]);

                WriteCell(rmVar.GetString("PsiE"), DRV["PsiE"], 2, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Rueckgangskonstante"), DRV["Rueckgangskonstante"], 1, rmEinh.GetString("1/d"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Regenerationskonstante"), DRV["Regenerationskonstante"], 1, rmEinh.GetString("1/d"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Anfangsinfiltrationsrate"), DRV["Anfangsinfiltrationsrate"], 1, rmEinh.GetString("mm/min"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Endinfiltrationsrate"), DRV["Endinfiltrationsrate"], 1, rmEinh.GetString("mm/min"), 2, fontTxt, FCE.nichtdefiniert);

                WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);

                EndDS();
            }
        }

        /// <summary>
        /// schreibt die zelle fuer die verdunstung in die angegebene spalte
        /// </summary>
        private void WriteVerdunstungsCell(int column, KosimProcess dsKosimProcess, int idVerdunstung)
        {
            // A value of -1 marks a missing entry for idVerdunstung; only that exact value selects
            // the dash.
            float data = VerdunstungBestand.GetVerdunstung(dsKosimProcess, idVerdunstung);

            if (data != -1)
            {
                WriteCell(rmVar.GetString("Verdunstung"),
                    data, 1, rmEinh.GetString("mm/a"), column, fontTxt, FCE.nichtdefiniert);
            }
            else
            {
                WriteCell(rmVar.GetString("Verdunstung"),
                    "-", 1, rmEinh.GetString("mm/a"), column, fontTxt, FCE.nichtdefiniert);
            }
            // wo nicht vorhanden, dann "-" als Schonung
        }

        /// <summary>
        /// Uses the two-column layout from InitRCsForNatuerlicheAbflussParams; the cell helpers
        /// take the column index first. TypBerechnungsverfahren is printed as its enumeration name,
        /// not as the stored number.
        /// </summary>
        private void WritePdf_Natuerlich(KosimProcess dsKosimProcess)
        {
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            string sort = "Bezeichnung";

            rowsCountBeschreibung = 3;
            foreach (DataRowView DRV in new DataView(dsKosimProcess.ParamAbflussNatBestand, filter, sort, DataViewRowState.CurrentRows))
            {
                NewDS();

                WriteTitleCell(0, DRV["Bezeichnung"]);
                WriteDataCell(1, "Berechnungsverfahren", KosimObjekt.GetNameFromEnumeration<TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind>(DRV["TypBerechnungsverfahren"]), 0, "-");
                WriteDataCell(2, "CN-Wert", DRV["CurveNumber"], 0, "-");

                WriteDescriptionCell(0, "Beschreibung", DRV["Beschreibung"]);
                WriteDataCell(1, "Basisabflussspende", DRV["Basisabflussspende"], 1, "l/(s*qkm)");
                WriteDataCell(2, "PeriodeBasisabfluss", DRV["PeriodeBasisabfluss"], 3, "-");

                EndDS();
            }
        }

        /// <summary>
        /// Saves the column positions of the previous record, records the start y in dsStartY and
        /// leaves a 2-point gap. If dsHeight plus 7 points would pass dps.Bottom, the current table
        /// border is drawn, a new page gets header and table header, and the gap is added again.
        /// All columns then start at posDSy.
        /// </summary>
        protected override void NewDS()
        {
            // alte posY-Werte wegschreiben
            RefreshPosDSy(posY);

            dsStartY = posDSy; // datensatz-startY
            posDSy += PointToCm(2);
            if (posDSy + dsHeight + PointToCm(7) > dps.Bottom)
            {
                DrawTableBorder();

                page = doc.AddPage();

                WriteHeader();
                WriteTableHeader();

                posDSy += PointToCm(2);
            }

            RefreshPosY(posDSy);
        }

        /// <summary>
        /// Title block: header centred in a 13.5 cm box at the top of tps. projektname sits below
        /// it, offset by the title size plus 3 points, and berechnungsmodus below that, offset by
        /// both font sizes plus 6 points. The date shares the berechnungsmodus line, right-aligned
        /// in a 5.3 cm box ending at tps.Right; it is empty when bDateOnSite is false.
        /// </summary>
        protected override void WriteHeader()
        {
            string title = header;

            string date = "";
            if (bDateOnSite) date = ProcessManager.rmStr.GetString("Stand") + dateOnSite.ToLongDateString();

            // Set before any drawing, so all coordinates below are read as centimetres.
            page.Canvas.SetLogicalUnit(cm);

            // Title-Text ausgeben
            page.Canvas.DrawTextBox(title, fontPTitle, null, brushBlack,
                tps.Left, tps.Top,
                13.5f, PointToCm(fontPTitle.Size * 1.2f), 0, TextAlign.MiddleCenter);

            // projektname
            page.Canvas.DrawTextBox(projektname, fontBTitle, null, brushBlack,
                tps.Left, tps.Top + PointToCm(fontPTitle.Size + 3),
                13.5f, PointToCm(fontBTitle.Size), 0, TextAlign.MiddleCenter);

            // berechnungsmodus
            page.Canvas.DrawTextBox(berechnungsmodus, fontBTitle, null, brushBlack,
                tps.Left, tps.Top + PointToCm(fontPTitle.Size + fontBTitle.Size + 6),
                13.5f, PointToCm(fontBTitle.Size), 0, TextAlign.MiddleCenter);

            // Datum - wenn nicht (ganz oben) rechts, dann nirgens
            page.Canvas.DrawTextBox(date, fontTxt, null, brushBlack,
                tps.Right - 5.3f, tps.Top + PointToCm(fontPTitle.Size + fontBTitle.Size + 6),
                5.3f, PointToCm(fontBTitle.Size), 0, TextAlign.MiddleRight);
        }
    }
}
