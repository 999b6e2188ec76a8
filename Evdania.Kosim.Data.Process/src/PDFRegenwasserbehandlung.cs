/*
 * Writes the rainwater-treatment section of a PDF report from a KosimProcess result dataset. The
 * constructor first sets the column geometry and a sort order, then calls Print, so creating the
 * object writes the section into the inherited document. WritePdf writes one block per treatment
 * element, bracketed by NewDS and EndDS. Each block holds the element's annual water-balance rows
 * and, for each of its substances, the lines written by WriteStoffgroessenToPDF. WriteBilanz then
 * adds highlighted summary blocks. Every WriteCell call takes a column index from 0 to 3, which
 * selects one of the four table columns laid out in InitRCs.
 */
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.PDFFile;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Regenwasserbehandlungen in PDF-Datei schreiben
    /// </summary>
    public class PDFRegenwasserbehandlung : PDFElement
    {
        # region Variablen

        /// <summary>
        /// Sort expression passed to DataTable.Select in WritePdf. It is set once in the
        /// constructor and is either "Order, Bezeichnung" or "Bezeichnung".
        /// </summary>
        string order = "";

        #endregion

        #region Konstruktoren
        /// <summary>
        /// Konstruktor der Tabellenzeile für die Regenwasserbehandlung
        /// </summary>
        /// <param name="manager">Prozessdatenmanager</param>
        public PDFRegenwasserbehandlung(ProcessManager manager)
        {
            // Four vertical positions, matching the four column indices 0 to 3 used with
            // WriteCell.
            this.posY = new float[4];
            this.dsStartY = 0f;
            this.dsHeight = 0f;
            // InitCols must run before InitRCs, because InitRCs reads colLineBld1, colLine1 and
            // colLine2.
            this.InitCols();
            this.InitRCs();

            // In calculation order, rows sort by Order, and Bezeichnung breaks ties. Otherwise
            // rows sort by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                this.order = "Order, Bezeichnung";
            }
            else
            {
                this.order = "Bezeichnung";
            }
            // Print is called from the constructor, so building this object is enough to emit the
            // whole section.
            this.Print(manager.dsKosimProcess);
        }
        #endregion

        #region Initialisieren von Spalten und Zeilen

        /// <summary>
        /// Initialisieren von Spalten für Regenwasserbehandlung
        /// </summary>
        private void InitCols()
        {
            // The column boundaries lie 4, 8.5 and 13 cm right of the printable area's left edge.
            // The fourth column runs on to the header rectangle's right edge.
            this.colLineBld1 = this.dps.X + 4f;
            this.colLine1 = this.dps.X + 8.5f;
            this.colLine2 = this.dps.X + 13f;
        }

        /// <summary>
        /// Initialisieren von Zeilen und Reihenfolge der Elemente
        /// </summary>
        private void InitRCs()
        {
            // Row height is 1.5 times the font size, converted from points to cm; a 10 pt font
            // gives a 15 pt row.
            this.heightTxt = PointToCm(fontTxt.Size + (fontTxt.Size / 2f));
            this.rcHeader = this.dps;

            this.rcHeader.Height = PointToCm(fontTxtBold.Size + 18f);

            // The first-column text rectangle is inset 2 pt from the left edge. It ends 2 pt
            // before the first boundary, so its width is the column width minus 4 pt.
            this.cn = this.rcHeader;
            this.cn.X = this.cn.X + PointToCm(2f);
            this.cn.Width = (this.colLineBld1 - this.rcHeader.X) - PointToCm(4f);
            this.cn.Height = this.heightTxt;

            //Anfang 2. Tabellenspalte
            this.rcC2Txt.X = this.colLineBld1 + PointToCm(2f);
            this.rcC2Txt.Height = this.heightTxt;
            this.rcC2Txt.Width = 1.7f;

            this.rcC2Einheit.Width = 0.5f;
            // Each column uses the same pattern. The label starts 2 pt after the column boundary,
            // the unit box ends 2 pt before the next boundary, and the value box fills the gap
            // with 2 pt on each side. For column 2 (4 to 8.5 cm), the value width is 4.5 − 1.7 −
            // 0.5 = 2.3 cm minus four 2 pt gaps.
            this.rcC2Einheit.X = (this.colLine1 - this.rcC2Einheit.Width) - PointToCm(2f);
            this.rcC2Einheit.Height = this.heightTxt;

            this.rcC2Wert.X = this.rcC2Txt.Right + PointToCm(2f);
            this.rcC2Wert.Height = this.heightTxt;
            this.rcC2Wert.Width = (this.rcC2Einheit.Left - (2f * PointToCm(2f))) - this.rcC2Txt.Right;
            //Ende 2. Tabellenspalte

            //Anfang 3. Tabellenspalte
            this.rcC3Txt.X = this.colLine1 + PointToCm(2f);
            this.rcC3Txt.Height = this.heightTxt;
            this.rcC3Txt.Width = 1.9f;

            this.rcC3Einheit.Width = 0.5f;
            this.rcC3Einheit.X = (this.colLine2 - this.rcC3Einheit.Width) - PointToCm(2f);
            this.rcC3Einheit.Height = this.heightTxt;

            this.rcC3Wert.X = this.rcC3Txt.Right + PointToCm(2f);
            this.rcC3Wert.Height = this.heightTxt;
            this.rcC3Wert.Width = (this.rcC3Einheit.Left - (2f * PointToCm(2f))) - this.rcC3Txt.Right;
            //Ende 3. Tabellenspalte

            //Anfang 4. Tabellenspalte
            this.rcC4Txt.X = this.colLine2 + PointToCm(2f);
            this.rcC4Txt.Height = this.heightTxt;
            this.rcC4Txt.Width = 1.8f;

            this.rcC4Einheit.Width = 0.8f;
            // The last unit box is wider (0.8 cm) and aligns with the header rectangle's right
            // edge instead of a column line.
            this.rcC4Einheit.X = (this.rcHeader.Right - this.rcC4Einheit.Width) - PointToCm(2f);
            this.rcC4Einheit.Height = this.heightTxt;

            this.rcC4Wert.X = this.rcC4Txt.Right + PointToCm(2f);
            this.rcC4Wert.Height = this.heightTxt;
            this.rcC4Wert.Width = (this.rcC4Einheit.Left - (2f * PointToCm(2f))) - this.rcC4Txt.Right;
            //Ende 4. Tabellenspalte
        }
        #endregion

        #region Pdf-Ausgabe

        /// <summary>
        /// Eine neue Seite im Pdf anlegen, Kopfzeilen schreiben und anschließend die Regenwasserbehandlungen in das Pdf-Dokument schreiben
        /// </summary>
        /// <param name="dsKosimProcess">Ergebnisdatenbank</param>
        private void Print(KosimProcess dsKosimProcess)
        {
            berichtsname = ProcessManager.rmStr.GetString("Regenwasserbehandlung_PDF");

            // After AddPage, doc.Pages.Count equals the new page's 1-based number, so the bookmark
            // points to this page.
            page = doc.AddPage();
            this.WriteBookmark(berichtsname, doc.Pages.Count);
            WriteHeader();
            this.WriteTableHeader();
            this.WritePdf(dsKosimProcess);
            // The border is drawn after all blocks have been written, using the final block
            // position.
            RefreshPosY(posDSy);
            DrawTableBorder();
        }

        /// <summary>
        /// Regenwasserbehandlungen in das Pdf-Dokument scheiben
        /// </summary>
        /// <param name="dsKosimProcess">Ergebnisdatenbank</param>
        private void WritePdf(KosimProcess dsKosimProcess)
        {
            #region Abfluss-RWB

            rowsCountBeschreibung = 2;
            // Select with an empty filter returns all rows in the chosen order. The LINQ filter
            // then keeps overflow types 0 and 1 for the current simulation type and calculation
            // run; rows with any other TypUeberlauf are not printed here.
            foreach (KosimProcess.RegenwasserbehandlungBestandRow row in dsKosimProcess.RegenwasserbehandlungBestand.Select("", this.order).Cast<KosimProcess.RegenwasserbehandlungBestandRow>().Where(
                 fl => (fl.TypUeberlauf == 1 || fl.TypUeberlauf == 0) && (fl.Simulationstyp == (int)simtype)
                     && (fl.IDRechenlauf == idRL)))
            {
                this.NewDS();
                WriteCell(null, row["Bezeichnung"], 0, null, 0, fontTxtBold, FCE.Bezeichnung);

                string TypBodenfilter = "";
                // Each of the two enum cases maps to its own resource text. A value matching
                // neither case leaves the type text empty.
                switch ((TypUeberlaufRegenwasserbehandlungKind)row["TypUeberlauf"])
                {
                    case TypUeberlaufRegenwasserbehandlungKind.Becken:
                        TypBodenfilter = ResxStrings.TyBodenfilterFFB;
                        break;
                    case TypUeberlaufRegenwasserbehandlungKind.Klaer:
                        TypBodenfilter = ResxStrings.TyBodenfilterDFB;
                        break;
                }

                WriteCell(PDFResxVariablen.OberhalbRKB, row.OberhalbDB, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.TypBodenfilter, TypBodenfilter, 0, null, 2, fontTxt, FCE.nichtdefiniert);
                // An empty cell fills column 3 of this row.
                WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);

                WriteCell(PDFResxVariablen.Beschreibung, row["Beschreibung"], 0, null, 0, fontTxt, FCE.Beschreibung);
                WriteCell(PDFResxVariablen.Vvorh, row["Vvorh"], COUNTVOLSTELLEN, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);

                //Wasserhaushaltsrechnung für RWB
                string filter = "(Simulationstyp = '" + (int)simtype + "')";
                filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                filter += " AND (ID = '" + (row["ID"]).ToString() + "')";
                // If this view is empty, the element block shows only its name, type, volume and
                // description. No water-balance or substance lines are written.
                DataView dvMJW = new DataView(dsKosimProcess.RegenwasserbehandlungProzessMJW, filter, null, DataViewRowState.CurrentRows);
                foreach (DataRowView dvr in dvMJW)
                {
                    WriteCell(PDFResxVariablen.VQzu, dvr["VQzu"], COUNTVOLSTELLEN, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);

                    WriteCell(PDFResxVariablen.HydrWirk, dvr["HydrWirk"], 2, rmEinh.GetString("%"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // This cell reads HoeheRetRaum from the inventory row, while the cells around
                    // it read from the process row dvr.
                    WriteCell(PDFResxVariablen.Einstauhoehe, row.HoeheRetRaum, 2, rmEinh.GetString("m"), 1, fontTxt, FCE.nichtdefiniert);
                    // The overload with an rmInd text and fontIndicies adds an index text to the
                    // label, written in the index font.
                    WriteCell(PDFResxVariablen.VQabdr, rmInd.GetString("Dr"), dvr["VQabdr"], COUNTVOLSTELLEN, rmEinh.GetString("cbm/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(PDFResxVariablen.TeinTgl1a, row["TeinGT1a"], 2, rmEinh.GetString("h"), 3, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("Qdrmax"), rmInd.GetString("Drmax"), row["Qdrmax"], 2, rmEinh.GetString("l/s"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), dvr["VQue"], COUNTVOLSTELLEN, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("hs"), rmInd.GetString("Fm"), dvr["hs"], 1, rmEinh.GetString("m/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("Nue"), dvr["Nue"], 1, rmEinh.GetString("1/a"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Tue"), dvr["Tue"], 1, rmEinh.GetString("h/a"), 2, fontTxt, FCE.nichtdefiniert);
                    // The unboxing cast requires the column to hold a non-null float. A negative
                    // value, for example −1, is printed as "-" instead of a number.
                    float hsmax = (float)dvr["hsmax"];
                    if (hsmax >= 0)
                    {
                        WriteCell(rmVar.GetString("hsmax"), rmInd.GetString("Fmax"), hsmax, 1, rmEinh.GetString("m/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }
                    else
                    {
                        WriteCell(rmVar.GetString("hsmax"), rmInd.GetString("Fmax"), "-", 1, rmEinh.GetString("m/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }

                    //Austausch Stoffgrößen:
                    filter = "(Simulationstyp = '" + (int)simtype + "')";
                    filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                    filter += " AND (ID = '" + (row["ID"]).ToString() + "')";
                    DataView dvSG = new DataView(dsKosimProcess.RegenwasserbehandlungBestandSG, filter, "ID", DataViewRowState.CurrentRows);
                    // The spacer line is written only when the element has at least one substance
                    // row.
                    if (dvSG.Count > 0)
                    {
                        this.SpaceLine();
                    }
                    foreach (DataRowView dvrSG in dvSG)
                    {
                        // Each substance fills columns 0 to 2 here. WriteStoffgroessenToPDF then
                        // continues in column 3.
                        WriteCell(null, dvrSG["Stoffgroesse"], 3, null, 0, fontTxt, FCE.Stoffgroesse);
                        WriteCell(PDFResxVariablen.Abbauleistung, dvrSG["Abbauleistung"], 0, rmEinh.GetString("%"), 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(PDFResxVariablen.Mindestkonzentration, dvrSG["Mindestkonzentration"], 0, rmEinh.GetString("mg/l"), 2, fontTxt, FCE.nichtdefiniert);
                        // Both IDs are passed so that only process rows for this element and this
                        // substance are printed.
                        WriteStoffgroessenToPDF(dsKosimProcess, dvrSG["ID"].ToString(), dvrSG["IDStoffgroesse"].ToString());
                    }
                }
                //Wasserhaushaltsrechnung für RWB Ende
                this.EndDS();
            }
            #endregion
            // The summary blocks follow after the last element block.
            WriteBilanz(ref dsKosimProcess);
        }

        /// <summary>
        /// Writes a summary block for each MJW balance row of the current run and simulation type,
        /// inside one shaded box. The ref parameter is needed because Stoffgroessen.GetAnzahl takes
        /// the dataset by ref.
        /// </summary>
        private void WriteBilanz(ref KosimProcess dsKosimProcess)
        {
            // Ziel der Procedure: Alle RW-Elemente zusammenfassen

            RectangleF rb = this.dps;
            bool ausgabe = false;
            // Gap between lines, in points, added to each row height when sizing the box.
            float lineHeight = 2f;

            //zum Boxenrahmen
            rb.Height = 2f * this.PointToCm(this.CmToPoint(this.heightTxt) + lineHeight);
            rb.Height += 4 * Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype) * this.PointToCm(this.CmToPoint(this.heightTxt) + lineHeight);


            //Zusammenfassung der Bilanztabelle
            foreach (KosimProcess.RegenwasserbehandlungBilanzRow row in dsKosimProcess.RegenwasserbehandlungBilanz.Rows)
            {
                // The non-short-circuit & evaluates all three comparisons, but the result equals
                // that of &&.
                if (row.IDRechenlauf == idRL & row.Simulationstyp == (int)simtype & row.Prozesstyp == (int)Processtyp.MJW)
                {
                    this.NewDS();

                    //Boxen-Rahmen weitere Zeile drauf
                    if (!ausgabe)
                    {
                        // The box is drawn only before the first matching summary row, starting 2
                        // pt above that block. The fill is drawn first and the outline after it,
                        // so the outline stays visible. Its height comes from the estimate above,
                        // not from the cells actually written.
                        rb.Y = this.posDSy - this.PointToCm(2f);
                        page.Canvas.DrawRectangle((PDFPen)null, brushMark, rb);
                        page.Canvas.DrawRectangle(penLine, (PDFBrush)null, rb);
                        ausgabe = true;
                    }

                    WriteCell(null, rmVar.GetString("Summe"), 0, null, 0, fontTxtBold, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Vvorh"), row.Vvorh, COUNTVOLSTELLEN, rmEinh.GetString("cbm"), 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), row.VQue, COUNTSFSTELLEN, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);

                    // Every substance balance row is scanned. Only rows of the current run, the
                    // summary row's simulation type and process type MJW are written.
                    foreach (KosimProcess.RegenwasserbehandlungBilanzSGRow rowSG in dsKosimProcess.RegenwasserbehandlungBilanzSG.Rows)
                    {
                        if (rowSG.IDRechenlauf == idRL & rowSG.Simulationstyp == row.Simulationstyp & rowSG.Prozesstyp == (int)Processtyp.MJW)
                        {
                            // Four empty cells, one per column, give a blank row before each
                            // substance.
                            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                            WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert);
                            WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);

                            WriteCell(null, rowSG.Stoffgroesse, 0, null, 0, fontTxt, FCE.Stoffgroesse);
                            WriteCell(rmVar.GetString("Czu"), rowSG.Czu, 1, rmEinh.GetString("mg/l"), 1, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("Cdr"), rmInd.GetString("Dr"), rowSG.Cdr, 1, rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("Cue"), rowSG.Cue, 1, rmEinh.GetString("mg/l"), 3, fontTxt, FCE.nichtdefiniert);
                            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                            WriteCell(rmVar.GetString("SFzu"), rowSG.SFzu, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 1, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFQdr"), rmInd.GetString("Dr"), rowSG.SFQdr, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFue"), rowSG.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, FCE.nichtdefiniert);
                            // Three empty cells move the combined load into column 3 of a row of
                            // its own.
                            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                            WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert);
                            WriteCell(rmVar.GetString("SFabUndSFue"), rowSG.SFabUndSFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, FCE.nichtdefiniert);
                        }
                    }
                    this.SpaceLine();
                    this.EndDS();
                }
            }
        }

        /// <summary>
        /// Zeile(n) für die Stoffgrößen der Regenwasserbehandlungen in das Pdf-Dokument schreiben
        /// </summary>
        /// <param name="dsKosimProcess">Ergebnisdatenbank</param>
        /// <param name="id">Id der derzeitigen Regenwasserbehandlung</param>
        private void WriteStoffgroessenToPDF(KosimProcess dsKosimProcess, string id, string idStoffgroesse)
        {
            // Four conditions narrow the process rows to one element and one substance in the
            // current run and simulation type. The view sorts them by ID.
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (IDStoffgroesse = '" + idStoffgroesse + "')";

            DataView dv = new DataView(dsKosimProcess.RWBProzessSGMJW, filter, "ID", DataViewRowState.CurrentRows);

            foreach (DataRowView dvr in dv)
            {
                // The view is built over RWBProzessSGMJW, so each row casts to that table's row
                // type.
                KosimProcess.RWBProzessSGMJWRow rswdr = dvr.Row as KosimProcess.RWBProzessSGMJWRow;

                // The load-rate cell is filled only for a substance named exactly "AFS 63",
                // compared case-sensitively. Other substances get an empty cell so column 3 of the
                // caller's row is still filled.
                if (rswdr.Stoffgroesse == "AFS 63")
                {
                    WriteCell(PDFResxVariablen.Frachtrate, rswdr.Frachtrate, 2, rmEinh.GetString("kg/qm/a"), 3, fontTxt, FCE.nichtdefiniert);
                }
                else
                {
                    WriteCell(null, null, 2, null, 3, fontTxt, FCE.nichtdefiniert);
                }

                // The following lines repeat the concentration and load layout used for the
                // substance lines in WriteBilanz.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Czu, rswdr.Czu, 1, rmEinh.GetString("mg/l"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Cdr, rmInd.GetString("Dr"), rswdr.Cdr, 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Cue, rswdr.Cue, 1, rmEinh.GetString("mg/l"), 3, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                WriteCell(PDFResxVariablen.SFzu, rswdr.SFzu, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.SFQdr, rmInd.GetString("Dr"), rswdr.SFQdr, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.SFue, rswdr.SFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, FCE.nichtdefiniert);
                // Three empty cells move the combined load into column 3 of a row of its own.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.SFabUndSFue, rswdr.SFabUndSFue, COUNTSFSTELLEN, rmEinh.GetString("kg/a"), 3, fontTxt, FCE.nichtdefiniert);

            }

        }

        #endregion
    }
}
