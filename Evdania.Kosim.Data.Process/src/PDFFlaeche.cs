/*
 * Lays out and writes one PDF report section listing area records from the KOSIM dataset, either
 * individual areas (IDGebiet 0) or areas that belong to a catchment (IDGebiet above 0), as chosen
 * in the constructor. The constructor fixes column lines and cell rectangles in centimetres, picks
 * the sort expression from the manager's sort setting and then calls Print. Print opens a page,
 * sets a bookmark and, for each of the area kinds befestigt, teilbefestigt and unbefestigt that
 * has records, calls WritePdf. WritePdf writes one framed block per area row, joined through
 * filtered DataViews to precipitation, process and substance tables, and then calls WriteBilanz
 * for the sum block. Every block starts with the overridden NewDS, which moves on to a new page
 * and redraws the headers by calling WriteHeader when the next block would pass the bottom of the
 * printable area. The blocks share the inherited position fields posY and posDSy, the current page
 * and the layout rectangles set up here.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using Evdania.Kosim.Data.Inventory;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Shapes;


namespace Evdania.Kosim.Data.Process {
    /// <summary>
    /// Erzeugt die Tabellen mit der Ergebnisausgabe für die befestigten Flächen, teilbefestigten Flächen sowie die Bilanz.
    /// </summary>
    public class PDFFlaeche : PDFElement {
        #region --- Felder ---

        /// <summary>
        /// True selects individual areas: rows with IDGebiet 0 in WritePdf and FlaecheBilanz rows
        /// whose Einzelflaeche flag is true in WriteBilanz. False selects the catchment areas and
        /// adds the Gebiet cell to each block.
        /// </summary>
        private Boolean bEinzelflaeche;
        /// <summary>
        /// Report title read from the resources in Print and drawn by WriteHeader on the first page
        /// and again after every page break that NewDS makes.
        /// </summary>
        private String header;
        /// <summary>
        /// Sort expression for the main DataView in WritePdf. Its first key is always
        /// TypZuflussOberhalb and the second depends on the manager's sort setting.
        /// </summary>
        private String order = "";

        #endregion

        #region --- Klassen-Methoden ---

        /// <summary>
        /// Klassenkonstruktor. Erzeugt das Dokument mit allen Tabellen.
        /// </summary>
        /// <param name="einzelflaeche">True, wenn Einzelflächen ausgegeben werden sollen. False für die Gebietsflächen.</param>
        public PDFFlaeche(ref ProcessManager manager, Boolean einzelflaeche) {

            // The flag must be stored before Print runs, because Print, WritePdf and WriteBilanz
            // all read it.
            bEinzelflaeche = einzelflaeche;
            header = "";

            // Four vertical positions that NewDS hands to RefreshPosDSy. dsHeight stays zero in
            // this class, so the page-break test in NewDS adds only its fixed margin to the
            // current position.
            posY = new float[4];
            dsStartY = 0.0f;
            dsHeight = 0.0f;

            // Setzen aller Spaltenpositionen in cm
            InitCols();

            // Setzen aller X,Y-Positionen in cm
            InitRCs();

            // Sortierung der Tabelle
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
                order = "TypZuflussOberhalb, Order";
            else
                order = "TypZuflussOberhalb, Bezeichnung";

            // Erzeugung des Dokumentes
            Print(ref manager.dsKosimProcess);
        }

        /// <summary>
        /// Festlegung der x-Positionen der Spalterlinien in cm.
        /// </summary>
        private void InitCols() {
            // Three vertical lines measured from the left edge of the printable area split the
            // page into a label block and three value columns. With dps.X = 2 cm the lines lie at
            // 6, 10.5 and 15 cm.
            this.colLineBld1 = this.dps.X + 4.0f;                        // Spaltenlinie 1 in cm
            this.colLine1 = this.dps.X + 8.5f;                           // Spaltenlinie 2 in cm
            this.colLine2 = this.dps.X + 13.0f;                          // Spaltenlinie 3 in cm
        }

        /// <summary>
        /// Festlegung der x,y-Positionen der Elemente
        /// </summary>
        private void InitRCs() {
            /* Zeilenhöhe */
            this.heightTxt = PointToCm(((PDFFont)fontTxt).Size + (((PDFFont)fontTxt).Size / 2));

            /* Tabellenobjekt */
            this.rcHeader = this.dps;                                    // Tabellenobjekt
            // The header row is the bold font size plus 18 points. A 10 pt bold font gives 28 pt,
            // about 0.99 cm. The line height heightTxt set just above is 1.5 times the text font
            // size, so 10 pt gives 15 pt.
            this.rcHeader.Height = PointToCm(((PDFFont)fontTxtBold).Size + 18.0f);

            /* Block 1 der Datensatzzeile */
            this.cn = this.rcHeader;                                     // Blocküberschrift
            // cn begins as a copy of the header rectangle, because RectangleF is a struct. It is
            // then narrowed to the label block with a 2 pt gap on each side, which is why 4 pt is
            // subtracted from the width. With rcHeader.X = 2 and colLineBld1 = 6 the width is 4 −
            // 0.141 = 3.859 cm.
            this.cn.X += PointToCm(2.0f);
            this.cn.Width = this.colLineBld1 - this.rcHeader.X - PointToCm(4.0f);
            this.cn.Height = heightTxt;

            // Spalte 1
            rcC2Txt.X = this.colLineBld1 + PointToCm(2.0f);              // Spaltentext (Spaltenüberschrift oder Bezeichner gefolgt von Dypenpunkt)
            // Each value column follows one pattern: a label box of fixed width 2 pt right of the
            // column line, a unit box ending 2 pt before the next line, and a value box filling
            // the gap between them with 2 pt on each side.
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.7f;

            rcC2Einheit.Width = 0.5f;                                    // Spaltenwert 1 (z.B. Einheit gefolgt von Klammer)
            // The unit width is set before X because X is computed from it. With colLine1 = 10.5
            // the unit box starts at 10.5 − 0.5 − 0.071 = 9.929 cm.
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2.0f);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2.0f);              // Spaltenwert 2 (Wert)
            rcC2Wert.Height = heightTxt;
            // This depends on the unit box and the label box being placed first. With colLineBld1
            // = 6 the label ends at 7.771, so the width is 9.929 − 0.141 − 7.771 = 2.017 cm, which
            // leaves 2 pt before the unit box.
            rcC2Wert.Width = rcC2Einheit.Left - (2.0f * PointToCm(2.0f)) - rcC2Txt.Right;

            // Spalte 2
            rcC3Txt.X = colLine1 + PointToCm(2.0f);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.6f;

            rcC3Einheit.Width = 0.8f;
            // Same pattern for the second value column, bounded by colLine2 and given wider label
            // and unit boxes.
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2.0f);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2.0f);
            rcC3Wert.Height = heightTxt;
            rcC3Wert.Width = rcC3Einheit.Left - (2.0f * PointToCm(2.0f)) - rcC3Txt.Right;

            // Spalte 3
            rcC4Txt.X = colLine2 + PointToCm(2.0f);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1.0f;

            rcC4Einheit.Width = 0.6f;
            // The last column has no closing line of its own, so its unit box is right-aligned 2
            // pt inside the right edge of the header rectangle.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2.0f);
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2.0f);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - (2.0f * PointToCm(2.0f)) - rcC4Txt.Right;
        }

        /// <summary>
        /// Erstellt die Flaecheninventartabellen und teilt auf mehrere Seiten auf
        /// </summary>
        private void Print(ref KosimProcess dsKosimProcess) {
            // The section title comes from the resources and depends only on the
            // individual/catchment flag, not on the area kind.
            if (bEinzelflaeche) {
                header = ProcessManager.rmStr.GetString("Einzelflaechen_PDF");
            } else {
                header = ProcessManager.rmStr.GetString("Gebietsflaechen_PDF");
            }

            // A page is always added and bookmarked first. If none of the three kinds has records,
            // that page gets only the bookmark and no header.
            PDFElement.page = PDFElement.doc.AddPage();

            // bHeaderPrinted makes only the first kind that has records draw the page and table
            // headers directly on the new page. Every later kind goes through the inherited
            // NewPage instead and passes it bBookmarkWritten and the current berichtsname.
            Boolean bHeaderPrinted = false;
            Boolean bBookmarkWritten = false;

            WriteBookmark(header, doc.Pages.Count);

            // Befestigte Flächen
            if (FlaecheBestand.GetDSCount(ref dsKosimProcess,
                                          PDFElement.simtype,
                                          PDFElement.idRL,
                                          FlaecheKind.befestigt,
                                          bEinzelflaeche) > 0) {

                // berichtsname is set before the header or NewPage call so that they use the name
                // of the kind being written.
                berichtsname = ProcessManager.rmStr.GetString("BefestigteFlaechen");

                if (!bHeaderPrinted) {
                    // wenn Element in der aktuellen Sitzung bisher nicht geschrieben wurde
                    bHeaderPrinted = true;

                    WriteHeader();
                    WriteTableHeader();
                }
                else
                    NewPage(ref bBookmarkWritten, berichtsname);

                // Inhaltsausgabe
                WritePdf(ref dsKosimProcess, FlaecheKind.befestigt);

                // After the last record the inherited Y position is updated to posDSy before the
                // table frame is drawn around the section.
                RefreshPosY(posDSy);

                DrawTableBorder();
            }

            // Teilbefestigte Flächen
            if (FlaecheBestand.GetDSCount(ref dsKosimProcess,
                                          PDFElement.simtype,
                                          PDFElement.idRL,
                                          FlaecheKind.teilbefestigt,
                                          bEinzelflaeche) > 0) {

                // Same sequence as for befestigt, for the teilbefestigt kind. It reaches NewPage
                // only if the befestigt section already printed the header.
                berichtsname = ProcessManager.rmStr.GetString("TeilbefestigteFlaechen");

                if (!bHeaderPrinted) {
                    // wenn Element in der aktuellen Sitzung bisher nicht geschrieben wurde
                    bHeaderPrinted = true;

                    WriteHeader();
                    WriteTableHeader();
                }
                else
                    NewPage(ref bBookmarkWritten, berichtsname);

                // Inhaltsausgabe
                WritePdf(ref dsKosimProcess, FlaecheKind.teilbefestigt);

                RefreshPosY(posDSy);

                DrawTableBorder();
            }

            // Unbefestigte Flächen
            if (FlaecheBestand.GetDSCount(ref dsKosimProcess,
                                          PDFElement.simtype,
                                          PDFElement.idRL,
                                          FlaecheKind.unbefestigt,
                                          bEinzelflaeche) > 0) {

                // Same sequence for the unbefestigt kind.
                berichtsname = ProcessManager.rmStr.GetString("UnbefestigteFlaechen");

                if (!bHeaderPrinted) {
                    // wenn Element in der aktuellen Sitzung bisher nicht geschrieben wurde
                    bHeaderPrinted = true;

                    WriteHeader();
                    WriteTableHeader();
                }
                else
                    NewPage(ref bBookmarkWritten, berichtsname);

                // Inhaltsausgabe
                WritePdf(ref dsKosimProcess, FlaecheKind.unbefestigt);

                RefreshPosY(posDSy);

                DrawTableBorder();
            }
        }

        /// <summary>
        /// Schreibt die Datensätze einer Flächenart samt anschließender Bilanz in das PDF-Dokument
        /// </summary>
        /// <param name="dsKosimProcess">Das DataSet mit den Flächenwerten</param>
        /// <param name="flaecheKind">Die auszugebende Flächenart</param>
        private void WritePdf(ref KosimProcess dsKosimProcess, FlaecheKind flaecheKind) {
            // The row filter is built as text. For individual areas with simulation type 1, run 5
            // and kind 2 it reads "(Simulationstyp = '1') AND (IDRechenlauf = '5') AND
            // (Flaechentyp = '2') AND (IDGebiet = '0')". For catchment areas the last term becomes
            // IDGebiet > '0'. Only current rows are included, sorted by the field order.
            DataView dv_Fl = new DataView(dsKosimProcess.FlaecheBestand,
                                          "(Simulationstyp = '" + ((int)PDFElement.simtype).ToString() + "')" +
                                          " AND (IDRechenlauf = '" + PDFElement.idRL.ToString() + "')" +
                                          " AND (Flaechentyp = '" + ((int)flaecheKind).ToString() + "')" +
                                          (bEinzelflaeche ? " AND (IDGebiet = '" + 0 + "')" : " AND (IDGebiet > '" + 0 + "')"), // Gebietsflächen haben immer IDGebiet > 0
                                          order,
                                          DataViewRowState.CurrentRows);

            rowsCountBeschreibung = 3;
            foreach (DataRowView rvw_fl in dv_Fl) {
                // Each area row opens a new block, and NewDS may first move to a new page.
                NewDS();

                // The area name is written in bold in column 0, marked as Bezeichnung.
                WriteCell(null,
                          (object)rvw_fl["Bezeichnung"],
                          0, null, 0,
                          fontTxtBold,
                          PDFElement.FCE.Bezeichnung);

                // Catchment areas show their Gebiet in column 1. Individual areas get an empty
                // cell there instead.
                if (!bEinzelflaeche) {
                    WriteCell(PDFElement.rmVar.GetString("Gebiet"),
                              (object)rvw_fl["Gebiet"],
                              0, null, 1,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                }
                else {
                    WriteCell(null,
                              null,
                              0, null, 1,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                }

                // The area in hectares goes in column 2.
                WriteCell(PDFElement.rmVar.GetString("Flaeche"),
                          (object)rvw_fl["Flaeche"],
                          4, PDFElement.rmEinh.GetString("ha"), 2,
                          fontTxt,
                          PDFElement.FCE.nichtdefiniert);

                // Joins the area row to its runoff parameter set: the precipitation result rows
                // whose ID equals the area's IDParametersatzAbfluss, under the same simulation
                // type and run, sorted by Bezeichnung.
                DataView dv_PFA = new DataView(dsKosimProcess.NiederschlagProzessMJW,
                                               "(Simulationstyp = '" + ((int)PDFElement.simtype).ToString() + "')" +
                                               " AND (IDRechenlauf = '" + PDFElement.idRL.ToString() + "')" +
                                               " AND (ID = '" + rvw_fl["IDParametersatzAbfluss"].ToString() + "')",
                                               "Bezeichnung",
                                               DataViewRowState.CurrentRows);

                // The gross precipitation, the description, the inflow type, the parameter set
                // name and the net direct precipitation are all written inside this loop. They
                // therefore appear once per matching precipitation row, and not at all when no row
                // matches, even though the middle three come from the area row.
                foreach (DataRowView rvw_pfa in dv_PFA) {
                    WriteCell(PDFElement.rmVar.GetString("NBruttoLFZ"),
                              PDFElement.rmInd.GetString("brutto"),
                              (object)rvw_pfa["NBrutto"],
                              1, PDFElement.rmEinh.GetString("mm/a"), 3,
                              fontTxt,
                              fontIndicies,
                              PDFElement.FCE.nichtdefiniert);
                    // The middle three cells take their values from the area row rvw_fl rather
                    // than from the precipitation row.
                    WriteCell(PDFElement.rmVar.GetString("Beschreibung"),
                              (object)rvw_fl["Beschreibung"],
                              0, null, 0,
                              fontTxt,
                              PDFElement.FCE.Beschreibung);
                    WriteCell(PDFElement.rmVar.GetString("TypZuflussOberhalb"),
                              (object)rvw_fl["TypZuflussOberhalb"],
                              0, null, 1,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                    WriteCell(PDFElement.rmVar.GetString("ParametersatzAbfluss"),
                              (object)rvw_fl["ParametersatzAbfluss"],
                              0, null, 2,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                    // The 9-argument WriteCell overload adds an index text from rmInd, drawn in
                    // fontIndicies, after the label.
                    WriteCell(PDFElement.rmVar.GetString("NNettoDirektLFZ"),
                              PDFElement.rmInd.GetString("netto"),
                              (object)rvw_pfa["NNettoDirekt"],
                              1, PDFElement.rmEinh.GetString("mm/a"), 3,
                              fontTxt,
                              fontIndicies,
                              PDFElement.FCE.nichtdefiniert);
                }


                // An empty cell in column 0 is written before the flow values in columns 1 and 2.
                WriteCell(null,
                          null,
                          0, null, 0,
                          fontTxt,
                          PDFElement.FCE.nichtdefiniert);

                // For the natuerlich kind, stream length in km and its slope in % are shown. Every
                // other kind shows the surface flow time and the longest sewer flow time, both in
                // minutes.
                if (flaecheKind == FlaecheKind.natuerlich) {
                    WriteCell(PDFElement.rmVar.GetString("Fliessgewaesserlaenge"),
                              (object)rvw_fl["Fliessgewaesserlaenge"],
                              2, PDFElement.rmEinh.GetString("km"), 1,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                }
                else {

                    WriteCell(PDFElement.rmVar.GetString("FliesszeitOberflaeche"),
                              (object)rvw_fl["FliesszeitOberflaeche"],
                              1, PDFElement.rmEinh.GetString("min"), 1,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                }

                if (flaecheKind == FlaecheKind.natuerlich) {
                    WriteCell(PDFElement.rmVar.GetString("GefaelleFliessgewaesserlaenge"),
                              (object)rvw_fl["GefaelleFliessgewaesserlaenge"],
                              3, PDFElement.rmEinh.GetString("%"), 2,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                }
                else {
                    WriteCell(PDFElement.rmVar.GetString("LaengsteFliesszeitKanal"),
                              (object)rvw_fl["LaengsteFliesszeitKanal"],
                              1, PDFElement.rmEinh.GetString("min"), 2,
                              fontTxt,
                              PDFElement.FCE.nichtdefiniert);
                }

                // Joins the area to its process result rows by ID under the same simulation type
                // and run. The empty sort string gives no explicit sort order.
                DataView dv_Flmjw = new DataView(dsKosimProcess.FlaecheProzessMJW,
                                                 "(Simulationstyp = '" + ((int)PDFElement.simtype).ToString() + "')" +
                                                 " AND (IDRechenlauf = '" + PDFElement.idRL.ToString() + "')" +
                                                 " AND (ID = '" + rvw_fl["ID"].ToString() + "')",
                                                 "",
                                                 DataViewRowState.CurrentRows);

                foreach (DataRowView mjw_fl in dv_Flmjw) {
                    // The runoff volume goes in column 3, using the shared constant
                    // COUNTVOLSTELLEN in the same argument slot where other calls pass literal
                    // numbers.
                    WriteCell(PDFElement.rmVar.GetString("VQR"),
                              PDFElement.rmInd.GetString("R"),
                              (object)mjw_fl["VQR"],
                              COUNTVOLSTELLEN,
                              PDFElement.rmEinh.GetString("cbm/a"), 3,
                              fontTxt,
                              fontIndicies,
                              PDFElement.FCE.nichtdefiniert);

                    // The substance rows are joined on the ID of the result row, not directly on
                    // the area row.
                    DataView dv_FlmjwSG = new DataView(dsKosimProcess.FlaecheProzessSGMJW,
                                                       "(Simulationstyp = '" + ((int)PDFElement.simtype).ToString() + "')" +
                                                       " AND (IDRechenlauf = '" + PDFElement.idRL.ToString() + "')" +
                                                       " AND (ID = '" + mjw_fl["ID"].ToString() + "')",
                                                       "",
                                                       DataViewRowState.CurrentRows);
                    // The spacing line is added only when at least one substance row exists, so
                    // areas without substances get no extra gap.
                    if (dv_FlmjwSG.Count > 0) {
                        SpaceLine();
                    }

                    // Each substance takes one line: its name in column 0, then concentration,
                    // area-specific load and total load in columns 1 to 3.
                    foreach (DataRowView mjwSG_fl in dv_FlmjwSG) {
                        WriteCell(null,
                                  (object)mjwSG_fl["Stoffgroesse"],
                                  3, null, 0,
                                  fontTxt,
                                  PDFElement.FCE.Stoffgroesse);
                        WriteCell(PDFElement.rmVar.GetString("Crzu"),
                                  PDFElement.rmInd.GetString("R"),
                                  (object)mjwSG_fl["Crzu"],
                                  1, PDFElement.rmEinh.GetString("mg/l"), 1,
                                  fontTxt,
                                  fontIndicies,
                                  PDFElement.FCE.nichtdefiniert);
                        WriteCell(PDFElement.rmVar.GetString("SF"),
                                  PDFElement.rmInd.GetString("RS"),
                                  (object)mjwSG_fl["SFrs"],
                                  COUNTSFSTELLEN,
                                  PDFElement.rmEinh.GetString("kg/ha/a"), 2,
                                  fontTxt,
                                  fontIndicies,
                                  PDFElement.FCE.nichtdefiniert);
                        WriteCell(PDFElement.rmVar.GetString("SFrzu"),
                                  PDFElement.rmInd.GetString("R"),
                                  (object)mjwSG_fl["SFrzu"],
                                  COUNTSFSTELLEN,
                                  PDFElement.rmEinh.GetString("kg/a"), 3,
                                  fontTxt,
                                  fontIndicies,
                                  PDFElement.FCE.nichtdefiniert);
                    }
                }

                // Closes the block opened by NewDS for this area row.
                EndDS();
            }

            // Once all area rows are written, the sum block for this kind follows. It runs once
            // per kind, because Print calls WritePdf only for kinds that have records.
            WriteBilanz ( ref dsKosimProcess, (int)flaecheKind, (int)PDFElement.simtype );
        }

        /// <summary>
        /// Erstellt die Bilanz für alle teilbefestigten und befestigten Flächen
        /// </summary>
        private void WriteBilanz ( ref KosimProcess dsKosimProcess, int iFtyp, int iSimtype ) {
            // rcTmp is a copy of the printable area and becomes the shaded background of the sum
            // block.
            RectangleF rcTmp = this.dps;
            Boolean bTableborderWasWritten = false;

            /* Höhe berechnen */
            rcTmp.Height = 1.0f * PointToCm ( CmToPoint ( heightTxt ) + 2.0f );
            // The height is one line plus one line per substance, each line being heightTxt plus 2
            // pt. With heightTxt at 15 pt and 3 substances this gives 4 × 17 pt, about 2.40 cm.
            rcTmp.Height += Stoffgroessen.GetAnzahl(ref dsKosimProcess, PDFElement.simtype) * PointToCm ( CmToPoint ( heightTxt ) + 2.0f );

            // Every FlaecheBilanz row is scanned. Only rows of the current run, kind and
            // simulation type with process type MJW, the matching individual/catchment flag and
            // HTML set to false are printed.
            foreach ( KosimProcess.FlaecheBilanzRow dRow in dsKosimProcess.FlaecheBilanz.Rows) {
                if (dRow.IDRechenlauf == PDFElement.idRL && dRow.Flaechentyp == iFtyp && dRow.Simulationstyp == iSimtype &&
                    dRow.Prozesstyp == (int)Processtyp.MJW && dRow.Einzelflaeche == bEinzelflaeche && dRow.HTML == false) {

                    // The sum block starts with NewDS like any area block, so it can also move to
                    // a new page.
                    NewDS ();

                    // The shaded box is drawn only once, starting 2 pt above the block. The fill
                    // comes first so that the outline drawn next stays visible on top of it.
                    if ( !bTableborderWasWritten ) {
                        rcTmp.Y = posDSy - PointToCm ( 2.0f );

                        page.Canvas.DrawRectangle ( null, brushMark, rcTmp );
                        page.Canvas.DrawRectangle ( penLine, null, rcTmp );

                        bTableborderWasWritten = true;
                    }

                    // The label Summe in bold in column 0, then an empty column 1, the total area
                    // in column 2 and the total runoff volume in column 3, in the same layout as
                    // an area block.
                    WriteCell ( null,
                                ( object )PDFElement.rmVar.GetString ( "Summe" ),
                                0, null, 0,
                                fontTxtBold,
                                PDFElement.FCE.Bezeichnung );
                    WriteCell ( null,
                                null,
                                3, null, 1,
                                fontTxt,
                                PDFElement.FCE.nichtdefiniert );
                    WriteCell ( PDFElement.rmVar.GetString ( "Flaeche" ),
                                ( object )dRow.Flaeche,
                                4, PDFElement.rmEinh.GetString ( "ha" ), 2,
                                fontTxt,
                                PDFElement.FCE.nichtdefiniert );
                    WriteCell ( PDFElement.rmVar.GetString ( "VQR" ),
                                PDFElement.rmInd.GetString ( "R" ),
                                ( object )dRow.VQR,
                                COUNTVOLSTELLEN,
                                PDFElement.rmEinh.GetString ( "cbm/a" ), 3,
                                fontTxt,
                                fontIndicies,
                                PDFElement.FCE.nichtdefiniert );

                    // The substance sums are matched only on run, simulation type, kind, process
                    // type, the individual flag and HTML. Every matching row is written under this
                    // sum row.
                    foreach( KosimProcess.FlaecheBilanzSGRow dRowSG in dsKosimProcess.FlaecheBilanzSG.Rows) {

                        if (dRowSG.IDRechenlauf == PDFElement.idRL && dRowSG.Simulationstyp == dRow.Simulationstyp
                            && dRowSG.Flaechentyp == dRow.Flaechentyp && dRowSG.Prozesstyp == (int)Processtyp.MJW && dRowSG.Einzelflaeche == bEinzelflaeche && dRowSG.HTML == false) {
                            WriteCell ( null,
                                        ( object )dRowSG.Stoffgroesse,
                                        3, null, 0,
                                        fontTxt,
                                        PDFElement.FCE.Stoffgroesse );
                            WriteCell ( PDFElement.rmVar.GetString ( "Crzu" ),
                                        PDFElement.rmInd.GetString ( "R" ),
                                        ( object )dRowSG.Crzu,
                                        1, PDFElement.rmEinh.GetString ( "mg/l" ), 1,
                                        fontTxt,
                                        fontIndicies,
                                        PDFElement.FCE.nichtdefiniert );
                            WriteCell ( PDFElement.rmVar.GetString ( "SF" ),
                                        PDFElement.rmInd.GetString ( "RS" ),
                                        ( object )dRowSG.SFrs,
                                        COUNTSFSTELLEN,
                                        PDFElement.rmEinh.GetString ( "kg/ha/a" ), 2,
                                        fontTxt,
                                        fontIndicies,
                                        PDFElement.FCE.nichtdefiniert );
                            WriteCell ( PDFElement.rmVar.GetString ( "SFrzu" ),
                                        PDFElement.rmInd.GetString ( "R" ),
                                        ( object )dRowSG.SFrzu,
                                        COUNTSFSTELLEN,
                                        PDFElement.rmEinh.GetString ( "kg/a" ), 3,
                                        fontTxt,
                                        fontIndicies,
                                        PDFElement.FCE.nichtdefiniert );
                        }
                    }

                    // Closes the sum block.
                    EndDS ();
                }
            }
        }

        /// <summary>
        /// Überschreibt die überladene Methode der Ableitungsimpl.
        /// Setzt den aktuellen widget0Y-Wert des PDF-Seitensegments in Bezug zum this-Element.
        /// </summary>
        protected override void NewDS () {
            // Takes the start position of the next block from posY and then adds 2 pt of top
            // padding.
            RefreshPosDSy ( posY );

            dsStartY = posDSy;
            posDSy = posDSy + PointToCm(2.0f);

            // Breaks the page when the block start plus dsHeight plus a 7 pt margin would pass the
            // bottom of the printable area. With dps.Bottom = 27.7 and posDSy = 27.5 the test is
            // 27.5 + 0 + 0.247 = 27.747 > 27.7, so a new page follows.
            if ((posDSy + dsHeight + PointToCm ( 7.0f )) > dps.Bottom) { 
                // The open table is framed on the old page first. Then the new page gets the
                // report header and the table header, and 2 pt are added again after them.
                DrawTableBorder();
                page = doc.AddPage ();
                WriteHeader ();
                WriteTableHeader ();
                posDSy = posDSy + PointToCm ( 2.0f );
            }
            // Stores the block start as the new inherited Y position so the following cells line
            // up with it.
            RefreshPosY ( posDSy );
        }

        /// <summary>
        /// Erstellt diverse Texte im rechten oberen Bereich der Seite. Referenzpunkte sind TopRight..I.II.III Rand zum umliegenden Element hin.
        /// </summary>
        protected override void WriteHeader() {
            // The date line stays empty unless the inherited bDateOnSite flag is set. In that case
            // it is the Stand resource text followed by the long date form.
            String strDate = "";
            String reportHeader = this.header;

            if (PDFElement.bDateOnSite)
                strDate = ProcessManager.rmStr.GetString ( "Stand" ) + PDFElement.dateOnSite.ToLongDateString ();

            // Sets the canvas unit to the inherited cm value before anything is drawn, so the
            // coordinates below are all in centimetres.
            page.Canvas.SetLogicalUnit ( this.cm );

            // The title is right-aligned in a 13.5 cm box starting at the left edge of tps, with a
            // height of 1.2 times the title font size.
            page.Canvas.DrawTextBox(reportHeader,
                                         this.fontPTitle,
                                         null,
                                         brushBlack,
                                         tps.Left,
                                         tps.Top,
                                         13.5f,
                                         PointToCm ( fontPTitle.Size * 1.2f ),
                                         0.0f,
                                         TextAlign.MiddleRight );

            // The project name sits below the title, offset by the title size plus 3 pt.
            page.Canvas.DrawTextBox ( PDFElement.projektname,
                                           fontBTitle,
                                           null,
                                           brushBlack,
                                           tps.Left,
                                           tps.Top + PointToCm ( fontPTitle.Size + 3.0f ),
                                           13.5f,
                                           PointToCm ( fontBTitle.Size ),
                                           0.0f,
                                           TextAlign.MiddleRight);

            // The calculation mode follows, offset by the title size plus the body size plus 6 pt.
            // With 16 pt and 10 pt that is 32 pt, about 1.13 cm below tps.Top.
            page.Canvas.DrawTextBox ( PDFElement.berechnungsmodus,
                                           fontBTitle,
                                           null,
                                           brushBlack,
                                           tps.Left,
                                           tps.Top + PointToCm ( fontPTitle.Size + fontBTitle.Size + 6.0f ),
                                           13.5f,
                                           PointToCm ( fontBTitle.Size ),
                                           0.0f,
                                           TextAlign.MiddleRight );

            // The date is drawn on the same line as the calculation mode, left-aligned in a 5.3 cm
            // box ending at the right edge of tps.
            page.Canvas.DrawTextBox ( strDate,
                                           fontTxt,
                                           null,
                                           brushBlack,
                                           tps.Right - 5.3f,
                                           tps.Top + PointToCm ( fontPTitle.Size + fontBTitle.Size + 6.0f ),
                                           5.3f,
                                           PointToCm ( fontBTitle.Size ),
                                           0.0f,
                                           TextAlign.MiddleLeft );
        }

        #endregion
    }
}
