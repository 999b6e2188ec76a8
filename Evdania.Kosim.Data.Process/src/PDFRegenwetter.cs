/*
 * Builds the rain-weather runoff section of a PDF report. Each area gets its own block with its
 * precipitation, runoff volume and substance values, and a framed summed balance follows at the
 * end. The constructor lays out four columns with their label, value and unit rectangles, turns
 * the manager's sort choice into a DataTable sort expression and then prints at once, so the
 * shared static document must already exist. Print runs WritePdf twice, first for areas with
 * IDGebiet above 0 and then for those with IDGebiet 0, switching the filter through the
 * bEinzelflaeche field, and then writes the balance. Each block is opened by NewDS, which can
 * close the table and start a new page with fresh headers, and is closed by EndDS.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse für den Bericht ,,Regenwetterabflüsse''
    /// </summary>
    public class PDFRegenwetter : PDFElement
    {
        /// <summary>
        /// Chooses the pass WritePdf performs. False selects areas with IDGebiet above 0 and writes
        /// a Gebiet heading in each block; true selects areas with IDGebiet 0 and writes no
        /// heading. Print sets it before each call.
        /// </summary>
        bool bEinzelflaeche = false;

        string header = "";

        /// <summary>
        /// Sort expression passed to DataTable.Select in WritePdf, so it must name columns of
        /// FlaecheBestand.
        /// </summary>
        string order = "";

        /// <summary>
        /// Standard-Konstruktor; fügt den Bericht für die Regenwetterabflüsse ein
        /// </summary>
        /// <param name="manager">Manager mit den einzufügenden Bilanzdaten</param>
        public PDFRegenwetter(ProcessManager manager)
        {
            this.header = "";
            // One running vertical position per table column; every row below writes into the
            // column indices 0 to 3.
            posY = new float[4];
            dsStartY = 0;
            // dsHeight is the extra space NewDS reserves for a block. It stays 0 during both area
            // passes, so their page-break check keeps only the 7-point margin, until WriteBilanz
            // sets it to the full summary height.
            dsHeight = 0;
            // InitCols must run before InitRCs, because the rectangles are measured from
            // colLineBld1, colLine1 and colLine2.
            InitCols(); // Spalten werden initialisiert
            InitRCs(); // Recht-Pos werden initialisiert

            //Umsetzen der Sortierung in SQL
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                // Sorting by Order first gives calculation order, and Bezeichnung breaks ties
                // between equal Order values.
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            // Printing happens inside the constructor, so creating the object appends the whole
            // section to the shared document immediately.
            Print(manager.dsKosimProcess, manager.dsKosimInventory);
        }

        #region Spalten und Rechtecke initialisieren
        /// <summary>
        /// die Spalten werden initialisiert
        /// </summary>
        private void InitCols()
        {
            // Column boundaries in cm from the left edge of dps. The first column is 4 cm wide,
            // the second and third 4.5 cm each, and the fourth runs from 13 cm to the right edge.
            colLineBld1 = dps.X + 4.0f;
            colLine1 = dps.X + 8.5f;
            colLine2 = dps.X + 13.0f;
        }

        /// <summary>
        /// die Rechtpostitionen der einzelnen Elemente werden gesetzt
        /// </summary>
        private void InitRCs()
        {
            // Line height is one and a half times the text font size before converting to cm; a
            // 10-point font gives 15-point lines.
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2.0f);

            // Rechteck für Beschreibung
            rcHeader = dps;
            // rcHeader keeps dps's X and width, so later rectangles can use its Right edge as the
            // table's right border.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18.0f); // 18 Points sind der Abstand für den Tabellen digrand (It4W)

            // Rect für Spalte1
            cn = rcHeader;
            cn.X += PointToCm(2f);
            // The first column cell is inset 2 points from the left and keeps another 2 points
            // clear of the column line, which is why twice the inset is subtracted.
            cn.Width = colLineBld1 - rcHeader.X - 2 * PointToCm(2.0f);
            cn.Height = heightTxt;

            // Rect für Spalte2
            rcC2Txt.X = colLineBld1 + PointToCm(2.0f);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 1.7f;

            rcC2Einheit.Width = 0.8f;
            // The unit box is right-aligned to end 2 points before the column line, and the value
            // box later fills the gap between the label and the unit.
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - 1 * PointToCm(2f);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2.0f);
            rcC2Wert.Height = heightTxt;
            // Worked width with p = PointToCm(2): the value box starts at colLineBld1 + p + 1.7 +
            // p and ends at colLine1 − p − 0.8 − 2p, so its width is 4.5 − 2.5 − 4p = 2.0 − 4p cm.
            rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2f) - rcC2Txt.Right;


            // Rect für Spalte3
            rcC3Txt.X = colLine1 + PointToCm(2.0f);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 1.6f;

            rcC3Einheit.Width = 0.8f;
            rcC3Einheit.X = colLine2 - rcC3Einheit.Width - 1 * PointToCm(2f);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2.0f);
            rcC3Wert.Height = heightTxt;
            // Same pattern as column 2 with a 1.6 cm label, so the value box is 4.5 − 0.8 − 1.6 −
            // 4p = 2.1 − 4p cm wide.
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2f) - rcC3Txt.Right;

            // Rect für Spalte4
            rcC4Txt.X = colLine2 + PointToCm(2.0f);
            rcC4Txt.Height = heightTxt;
            rcC4Txt.Width = 1f;

            rcC4Einheit.Width = 0.8f;
            // Column 4 has no column line on its right, so its unit box is aligned to
            // rcHeader.Right. Its value width, dps.Right − colLine2 − 1.8 − 4p, therefore depends
            // on the page width.
            rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - 1 * PointToCm(2f);
            rcC4Einheit.Height = heightTxt;

            rcC4Wert.X = rcC4Txt.Right + PointToCm(2.0f);
            rcC4Wert.Height = heightTxt;
            rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2f) - rcC4Txt.Right;

        }
        #endregion

        /// <summary>
        /// Erstellt die Tabelle ,,Regenwetterabflüsse''
        /// </summary>
        /// <param name="dsKosimProcess">Bilanzdaten, aus denen die Information stammen</param>
        /// <param name="dsKosimInventory">Bestandsdaten, aus denen die Information stammen</param>
        private void Print(KosimProcess dsKosimProcess, Inventory.KosimInventory dsKosimInventory)
        {
            // Stored on the shared static field, where WriteHeader reads it for the title on every
            // page of this section.
            PDFElement.berichtsname = ProcessManager.rmStr.GetString("Regenwetterabfluesse");

            /// Erste Seite hinzufügen
            PDFElement.page = PDFElement.doc.AddPage();

            /// Bookmark 
            WriteBookmark(PDFElement.berichtsname, PDFElement.doc.Pages.Count);

            // Headers are drawn here for the first page only; NewDS draws them again on each page
            // it adds.
            WriteHeader(); // Kopf
            WriteTableHeader(); // Tabellenkopf

            bEinzelflaeche = false;
            // The first pass writes areas that belong to a Gebiet, the second writes single areas,
            // so grouped areas always come first in the report.
            WritePdf(dsKosimProcess, dsKosimInventory);

            bEinzelflaeche = true;
            WritePdf(dsKosimProcess, dsKosimInventory);

            // The balance receives simtype cast to int, matching the int Simulationstyp column it
            // is compared with.
            WriteBilanz(dsKosimProcess, (int)simtype);
            // Aligning the columns to posDSy and then drawing the border closes the table on the
            // last page, just as NewDS does before each page break.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        /// <summary>
        /// Ermittelt den Typ der Fläche als String-Wert
        /// </summary>
        /// <param name="obj">Objekt, aus dem der Typ der Fläche bestimmt werden soll</param>
        /// <returns>Typ der Fläche als String-Wert</returns>
        private string GetFlaechenTypAsString(object obj)
        {
            // The unboxing cast throws on null or on a boxed value of another type. The empty
            // catch swallows that, so such input and any value outside the four listed kinds ends
            // at the fallback text below.
            try
            {
                switch ((Evdania.Kosim.Data.Inventory.FlaecheKind)obj)
                {
                    case Evdania.Kosim.Data.Inventory.FlaecheKind.befestigt:
                        return PDFResxVariablen.FlaecheBef;
                    case Evdania.Kosim.Data.Inventory.FlaecheKind.natuerlich:
                        return PDFResxVariablen.FlaecheNat;
                    case Evdania.Kosim.Data.Inventory.FlaecheKind.teilbefestigt:
                        return PDFResxVariablen.FlaecheTeilbef;
                    case Evdania.Kosim.Data.Inventory.FlaecheKind.unbefestigt:
                        return PDFResxVariablen.FlaecheUnbef;
                    default:
                        break;
                }
            }
            catch { }
            // Text shown in the title brackets when the area type can't be resolved.
            return "n. def.";
        }

        /// <summary>
        /// erstellt einen Bericht, welches nach Per Flaeche
        /// </summary>
        /// <param name="dsKosimProcess">KosimProcess Dataset</param>
        /// <param name="dsKosimInventory">Bestandsdaten</param>
        private void WritePdf(KosimProcess dsKosimProcess, Inventory.KosimInventory dsKosimInventory)
        {
            // Filter expression for DataTable.Select, with the values quoted and converted by the
            // expression engine. For simtype 1, run 5 and the first pass it reads "(Simulationstyp
            // = '1') AND (IDRechenlauf = '5') AND (IDGebiet > '0')".
            string simTypCond = "(Simulationstyp = '" + (int)simtype + "')";

            string strCond = simTypCond;
            strCond += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            // nun die Einzelflächen...
            if (bEinzelflaeche)
            {
                strCond += " AND (IDGebiet = '0')";
            }
            else
            {
                strCond += " AND (IDGebiet > '0')";
            }

            //Abfrage der relevanten Flächen aus der Datenbank entsprechend der Order or Description
            KosimProcess.FlaecheBestandRow[] tmpRows = (KosimProcess.FlaecheBestandRow[])dsKosimProcess.FlaecheBestand.Select(strCond, order, DataViewRowState.CurrentRows);

            rowsCountBeschreibung = 3;

            //Wenn Flächen auszugeben vorhanden
            foreach (KosimProcess.FlaecheBestandRow rowF_B in tmpRows)
            {
                // Rows for which GebietBestand.IsNFW returns true are skipped entirely; no block
                // is opened for them.
                if (!GebietBestand.IsNFW(ref dsKosimProcess, rowF_B.IDGebiet, simtype, idRL))
                {
                    // NewDS runs before any cell, so a page break happens before the block's first
                    // line and not in the middle of it.
                    NewDS();
                    if (!bEinzelflaeche)
                    {
                        // Überschrfit für das Gebiet ...
                        WriteCell(PDFResxVariablen.Gebiet, rowF_B.Gebiet, 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                        WriteCell(null, null, 0, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(null, null, 0, null, 2, fontTxt, FCE.nichtdefiniert);
                        WriteCell(null, null, 0, null, 3, fontTxt, FCE.nichtdefiniert);
                    }
                    // Fläche Überschrift...
                    string titel = (rowF_B).Bezeichnung
                        + " ("
                        + GetFlaechenTypAsString(rowF_B.Flaechentyp)
                        + ")";
                    // Title joins the name and type text; for Bezeichnung "F12" of a paved area it
                    // reads "F12 (" + FlaecheBef + ")".
                    WriteCell(PDFResxVariablen.Bezeichnung, titel, 0, null, 0, fontTxt, FCE.Bezeichnung);
                    WriteCell(PDFResxVariablen.Flaeche, rowF_B.Flaeche, 4, "ha", 1, fontTxt, FCE.nichtdefiniert);
                    // Paved areas repeat their area in column 2 as the paved share; other types
                    // get an empty cell there so the row still spans all four columns.
                    if (rowF_B.Flaechentyp == (int)Inventory.FlaecheKind.befestigt)
                    {
                        WriteCell(PDFResxVariablen.A, PDFResxIndicies.ba, rowF_B.Flaeche, 4, "ha", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }
                    else
                    {
                        WriteCell(null, null, null, 4, null, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }
                    // Column 3 of this row shows the runoff parameter set as label and name in one
                    // piece of text.
                    WrteWholeCol(3, PDFResxVariablen.ParametersatzAbfluss + ": " + rowF_B.ParametersatzAbfluss, fontTxt);


                    int refID = 0;
                    // Precipitation, volume and substance lines are written only when the row's ID
                    // can be read; otherwise the block closes after the area lines.
                    if (DataRowTools.ReadValue<int>(rowF_B, "ID", ref refID))
                    {
                        // Precipitation and volume come before the substances, which begin with
                        // their own spacer line.
                        WriteNiederschlaege(dsKosimProcess, rowF_B, simtype, idRL, refID); // ...logisch
                        WriteStoffgroessen(dsKosimProcess, simtype, idRL, refID);
                    }
                    EndDS();
                }
            }
        }

        /// <summary>
        /// Schreibt die Stoffgroessen
        /// </summary>
        private void WriteStoffgroessen(KosimProcess dsKosimProcess, Simulationstyp simtype, int rechenlauf, int id)
        {
            var l =  ProcessDataQuery.GetStoffgroessen(dsKosimProcess.FlaecheProzessSGMJW, simtype, rechenlauf, id);
            // The blank separator line is added only when at least one substance row exists; with
            // none, nothing more is written.
            if (l.Count() > 0)
                SpaceLine();
            // jeden Datensatz schreiben...
            foreach (var rowSG in l)
            {
                // Each substance takes one row: name, concentration in mg/l, area-specific load in
                // kg/ha/a and annual load in kg/a.
                WriteSGCell(0, rowSG["Stoffgroesse"]);
                WriteDataCell(1, "Crzu", "R", rowSG["Crzu"], 1, "mg/l");
                WriteDataCell(2, "SF", "RS", rowSG["SFrs"], COUNTSFSTELLEN, "kg/ha/a");
                WriteDataCell(3, "SFrzu", "R", rowSG["SFrzu"], COUNTSFSTELLEN, "kg/a");
            }
        }
        
        /// <summary>
        /// Schreibt die Niederschläge und volumenströme
        /// </summary>
        /// <param name="rowF_B">Fläche, zu der geschrieben wird</param>
        private void WriteNiederschlaege(KosimProcess dsKosimProcess, KosimProcess.FlaecheBestandRow rowF_B, Simulationstyp simtype, int rechenlauf, int id)
        {
            string cond = String.Empty;

            // The description sits in column 0 of the same row as the gross and net precipitation
            // in columns 1 and 2 and the volume in column 3.
            WriteCell(null, rowF_B["Beschreibung"], 0, null, 0, fontTxt, FCE.Bezeichnung);
            

            // Niederschlagssummen holen...
            int idPSA = 0;
            // When the parameter set ID can't be read, columns 1 and 2 stay empty on this row.
            if (DataRowTools.ReadValue<int>(rowF_B, "IDParametersatzAbfluss", ref idPSA))
            {
                cond = ProcessDataQuery.CreateCondition(simtype, rechenlauf, idPSA);

                // Only the first matching row is used; further rows for the same condition are
                // ignored.
                var N =  dsKosimProcess.NiederschlagProzessMJW.Select(cond, null, DataViewRowState.CurrentRows) as KosimProcess.NiederschlagProzessMJWRow[];
                if (N.Count() > 0)
                {
                    WriteDataCell(1, "NBruttoLFZ", "brutto", N[0].NBrutto, 1, "mm/a");
                    WriteDataCell(2, "NNettoDirektLFZ", "netto", N[0].NNettoDirekt, 1, "mm/a");
                }
            }

            // Volumenst
            cond = ProcessDataQuery.CreateCondition(simtype, rechenlauf, id);
            // Volume rows are looked up by the area's own ID, not by the parameter set.
            var VQ = dsKosimProcess.FlaecheProzessMJW.Select(cond, null, DataViewRowState.CurrentRows) as KosimProcess.FlaecheProzessMJWRow[];

            if (VQ.Count() > 0)
            {
                // Natural areas report VQRDirekt and all other types report VQR, both under the
                // label VQR.
                if ((Inventory.FlaecheKind)rowF_B.Flaechentyp != Inventory.FlaecheKind.natuerlich)
                {
                    WriteDataCell(3, "VQR", "R", VQ[0].VQR, COUNTVOLSTELLEN, "cbm/a");
                }
                else
                {
                    WriteDataCell(3, "VQR", "R", VQ[0].VQRDirekt, COUNTVOLSTELLEN, "cbm/a");
                }
            }
        }

        /// <summary>
        /// schreibt die Bilanz mit eckigem Rand
        /// </summary>
        private void WriteBilanz(KosimProcess dsKosimProcess, int iSimtype)
        {
            RectangleF dsRect = dps;
            bool bFirstRow = false;
            // Block height is 5 lines for the summary plus 6 lines per substance, each line being
            // heightTxt plus 2 points. With 15-point lines and 2 substances that is 5×17 + 2×6×17
            // = 289 points.
            dsRect.Height = 5.0f * PointToCm(CmToPoint(heightTxt) + 2.0f); // max. 5 Zeilen + Notiz
            dsRect.Height += Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) * 6 * PointToCm(CmToPoint(heightTxt) + 2.0f);
            // Storing the height in dsHeight makes NewDS move the whole summary to a new page when
            // it would not fit on the current one.
            dsHeight = dsRect.Height;

            // die Rows per Schleife durchgehen und die entsprechenden Elementen befüllen
            foreach (KosimProcess.RegenwetterBilanzRow rowRWB in dsKosimProcess.RegenwetterBilanz.Rows)
            {
                // Only rows for the current run, simulation type and MJW process type are printed,
                // and each opens its own block.
                if (rowRWB.IDRechenlauf == idRL && rowRWB.Simulationstyp == iSimtype && rowRWB.Prozesstyp == (int)Processtyp.MJW)
                {
                    NewDS();
                    if (!bFirstRow)
                    {
                        // The frame is drawn only for the first matching row, starting 2 points
                        // above the posDSy that NewDS just set. The fill is drawn before the
                        // outline so the outline stays visible on top.
                        dsRect.Y = posDSy - PointToCm(2f);
                        page.Canvas.DrawRectangle(null, brushMark, dsRect);
                        page.Canvas.DrawRectangle(penLine, null, dsRect);
                        bFirstRow = true;
                    }

                    // The summary takes four rows (total heading with paved and unpaved area,
                    // natural and total area, paved and unpaved volume, natural and total volume),
                    // with empty cells in columns 0 and 2 keeping them aligned.
                    WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.Bezeichnung);
                    WriteCell(rmVar.GetString("FlaecheBef"), rmInd.GetString("Eb"), rowRWB.FlaecheBef, 4,
                        rmEinh.GetString("ha"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell("", "", null, 4, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("FlaecheUnbef"), rmInd.GetString("Enb"), rowRWB.FlaecheUnbef, 4,
                        rmEinh.GetString("ha"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("FlaecheNat"), rmInd.GetString("Enat"), rowRWB.FlaecheNat, 4,
                        rmEinh.GetString("ha"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(null, null, 0, null, 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("FlaecheGes"), rmInd.GetString("E"), rowRWB.FlaecheGes, 4,
                        rmEinh.GetString("ha"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQRbefestigt"), rmInd.GetString("Rb"), rowRWB.VQRbefestigt, COUNTVOLSTELLEN,
                        rmEinh.GetString("cbm/a"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell("", "", null, 0, "", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQRunbefestigt"), rmInd.GetString("Rnb"), rowRWB.VQRunbefestigt, COUNTSFSTELLEN,
                        rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQRnatuerlich"), rmInd.GetString("Rnat"), rowRWB.VQRnatuerlich, COUNTSFSTELLEN,
                        rmEinh.GetString("cbm/a"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(null, null, 0, null, 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQRgesamt"), rmInd.GetString("R"), rowRWB.VQRgesamt, COUNTSFSTELLEN,
                        rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                    // The spacer is the fifth summary line counted in the height above.
                    SpaceLine();

                    // jetzt die dazugehörenden Stoffgroessen...
                    foreach (KosimProcess.RegenwetterBilanzSGRow rowRWB_SG in
                        dsKosimProcess.RegenwetterBilanzSG.Rows)
                    {
                        // Substance rows are filtered by run, by the balance row's simulation type
                        // and by the MJW process type.
                        if (rowRWB_SG.IDRechenlauf == idRL && rowRWB_SG.Simulationstyp == rowRWB.Simulationstyp &&
                            rowRWB_SG.Prozesstyp == (int)Processtyp.MJW)
                        {
                            // Each substance fills six rows, matching the factor 6 in the height:
                            // name with paved concentration; natural, unpaved and total
                            // concentration; paved area-specific load; its natural, unpaved and
                            // total values; then the paved annual load and its natural, unpaved
                            // and total values.
                            WriteCell(null, rowRWB_SG.Stoffgroesse, 3, null, 0, fontTxt, FCE.Stoffgroesse);
                            WriteCell(rmVar.GetString("CRbefestigt"), rmInd.GetString("Rb"), rowRWB_SG.CRbefestigt,
                                1,
                                rmEinh.GetString("mg/l"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(null, null, null, 1, null, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(null, null, 0, null, 3, fontTxt, FCE.nichtdefiniert);

                            WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("CRnatuerlich"), rmInd.GetString("Rnat"), rowRWB_SG.CRnatuerlich,
                                1,
                                rmEinh.GetString("mg/l"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("CRunbefestigt"), rmInd.GetString("Rnb"), rowRWB_SG.CRunbefestigt,
                                1,
                                rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("CRgesamt"), rmInd.GetString("R"), rowRWB_SG.CRgesamt, 1,
                                rmEinh.GetString("mg/l"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                            WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFbefestigt"), rmInd.GetString("RbS"), rowRWB_SG.SFRSbefestigt,
                                COUNTSFSTELLEN,
                                rmEinh.GetString("kg/ha/a"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(null, null, null, 0, null, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(null, null, 0, null, 3, fontTxt, FCE.nichtdefiniert);

                            WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFnatuerlich"), rmInd.GetString("RnatS"), rowRWB_SG.SFRSnatuerlich,
                                COUNTSFSTELLEN,
                                rmEinh.GetString("kg/ha/a"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFunbefestigt"), rmInd.GetString("RnbS"), rowRWB_SG.SFRSunbefestigt,
                                COUNTSFSTELLEN,
                                rmEinh.GetString("kg/ha/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFgesamt"), rmInd.GetString("RS"), rowRWB_SG.SFRSgesamt, COUNTSFSTELLEN,
                                rmEinh.GetString("kg/ha/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

                            WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFbefestigt"), rmInd.GetString("Rb"), rowRWB_SG.SFRbefestigt,
                                COUNTSFSTELLEN,
                                rmEinh.GetString("kg/a"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(null, null, null, 0, null, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(null, null, 0, null, 3, fontTxt, FCE.nichtdefiniert);

                            WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFnatuerlich"), rmInd.GetString("Rnat"), rowRWB_SG.SFRnatuerlich,
                                COUNTSFSTELLEN,
                                rmEinh.GetString("kg/a"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFunbefestigt"), rmInd.GetString("Rnb"), rowRWB_SG.SFRunbefestigt,
                                COUNTSFSTELLEN,
                                rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFgesamt"), rmInd.GetString("R"), rowRWB_SG.SFRgesamt, COUNTSFSTELLEN,
                                rmEinh.GetString("kg/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                        }
                    }
                    // Closes the block only after all substance rows, so the summary and its
                    // substances form one block.
                    EndDS();
                }
            }
        }

        /// <summary>
        /// beginnt am aktuellen Y-Koordinate für Dataset nach einem kleinen Abstand ein Dataset mit einem Kopf von Linien im Umkreis
        /// </summary>
        protected override void NewDS()
        {
            // The per-column positions are passed in before posDSy is taken as the new block's
            // start, so the start follows from where the columns currently stand.
            RefreshPosDSy(posY);
            // der Y Anfang des jetzigen Datasets wird gemerkt
            dsStartY = posDSy;

            // Gap of 2 points above every block.
            posDSy += PointToCm(2.0f);
            // wenn dieses DS auf der Seite nicht vollständig Platz hat, neue Seite...
            if (posDSy + dsHeight + PointToCm(7.0f) > dps.Bottom)
            {
                // The border must be drawn before page is replaced, so it closes the table on the
                // old page.
                DrawTableBorder();

                // ...neue Seite mit Kopf
                page = doc.AddPage();
                WriteHeader();
                WriteTableHeader();
                // The 2-point gap is added again below the new page's headers.
                posDSy += PointToCm(2.0f);
            }

            // All columns are aligned to the block start, so every column of the new block begins
            // on the same line.
            RefreshPosY(posDSy);
        }

        /// <summary>
        /// Schreibt den Kopf
        /// </summary>
        protected override void WriteHeader()
        {
            // The date text stays empty unless bDateOnSite is set, and an empty box is still drawn
            // below.
            string bericht = berichtsname;
            string datum = "";

            if (bDateOnSite)
            {
                datum = ProcessManager.rmStr.GetString("Stand") + dateOnSite.ToLongDateString();
            }


            // From here on, coordinates are in cm, which is why font sizes in points go through
            // PointToCm.
            page.Canvas.SetLogicalUnit(cm);
            // The lines are stacked in a 13.5 cm box from tps.Left: the title at tps.Top, the
            // project name lower by the title size plus 3 points, and the calculation mode lower
            // by both font sizes plus 6 points.
            page.Canvas.DrawTextBox(bericht, fontPTitle, null, brushBlack, tps.Left, tps.Top, 13.5f,
                                        PointToCm(fontPTitle.Size * 1.2f), 0f, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.TopCenter);
            page.Canvas.DrawTextBox(projektname, fontBTitle, null, brushBlack, tps.Left,
                                    tps.Top + PointToCm(fontPTitle.Size + 3), 13.5f, PointToCm(fontBTitle.Size), 0f, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.TopCenter);
            page.Canvas.DrawTextBox(berechnungsmodus, fontBTitle, null, brushBlack, tps.Left,
                                    tps.Top + PointToCm(fontPTitle.Size + fontBTitle.Size + 6), 13.5f, PointToCm(fontBTitle.Size), 0f, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.TopCenter);
#pragma warning disable 612
            // The date is right-aligned in a 5.3 cm box ending at tps.Right, on the same line as
            // the calculation mode. Warning 612, the obsolete-member warning, is suppressed for
            // this call only.
            page.Canvas.DrawTextBox(datum, fontTxt, null, brushBlack, tps.Right - 5.3f,
                                    tps.Top + PointToCm(fontPTitle.Size + fontBTitle.Size + 6), 5.3f, PointToCm(fontBTitle.Size), 0f, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.RightCenter);
#pragma warning restore 612
        }
    }
}
