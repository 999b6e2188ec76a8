/*
 * Builds a PDF report with two detail pages for each combined-sewer structure, and it does all of
 * this from the constructor. The constructor chooses a sort order, sets column positions and
 * drawing rectangles, then calls Print. WritePdf walks the selected Bestand rows and, for each
 * one, opens a page with NewDSDetails, writes area, inflow and characteristic data, and closes
 * with EndDSDetails; it then repeats this for a process-data page. Drawing uses shared static
 * PDFElement state (doc, page, berichtsname) and the instance cursor posDSy, so the helpers depend
 * on this call order and on the rectangles from InitRCs. Which rows appear depends on the
 * structure type and on the additional-requirement type.
 */
namespace Evdania.Kosim.Data.Process
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Evdania.Kosim.Data.Database;
    using Evdania.Kosim.Data.Inventory;
    using KosimInventory = Evdania.Kosim.Data.Inventory.KosimInventory;
    using Evdania.Kosim.Data.Process.Properties;
    using Objekttyp = Evdania.Kosim.Data.Process.KosimObjekt.Objekttyp;
    using O2S.Components.PDF4NET.Graphics.Shapes;

    /// <summary>
    /// Enthält die Methoden zur Erstellung des PDFs für den Berechnungsstand
    /// der einzelnen Mischwasserbauwerke
    /// </summary>
    public class PDFMischwasserbauwerkDetailsA102 : PDFElement
    {
        #region Variablen
        /// <summary>
        /// Inventory data set taken from the manager in the constructor; WritePdf receives the same
        /// set as a parameter and reads it from there.
        /// </summary>
        private KosimInventory dsKosimInventory;

        /// <summary>
        /// Sortierung der Mischwasserbauwerke im PDF
        /// </summary>
        private string order = "";
        #endregion

        #region Initialisierung
        /// <summary>
        /// Initialisierung PDFMischwasserbauwerkDetailsA102
        /// </summary>
        public PDFMischwasserbauwerkDetailsA102(ref ProcessManager manager)
        {
            // Creating an instance produces the whole report: layout setup runs first, then Print
            // writes every page into PDFElement.doc.
            this.posY = new float[4];
            this.dsStartY = 0;
            this.dsHeight = 0;
            // InitCols must run before InitRCs, because InitRCs places the column-two and
            // column-three rectangles relative to colLineBld1 and colLine1.
            this.InitCols();
            this.InitRCs();

            // Calculation order sorts by Order and then by Bezeichnung to break ties; any other
            // Sortierung value sorts by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                this.order = "Order, Bezeichnung";
            }
            else
            {
                this.order = "Bezeichnung";
            }

            this.dsKosimInventory = manager.dsKosimInventory;
            // Print runs only after order is set, so GetBestaende receives the chosen sorting.
            this.Print(manager.dsKosimProcess, manager.dsKosimInventory);
        }

        /// <summary>
        /// Hilfsfunktion zum Initialisieren der Spaltenkoordinaten
        /// </summary>
        private void InitCols()
        {
            // Column lines sit at fixed offsets of 5 and 11 from the left edge of dps; for dps.X =
            // 1.5 they land at 6.5 and 12.5, in the same unit as dps.
            this.colLineBld1 = this.dps.X + 5.0f;
            this.colLine1 = this.dps.X + 11.0f;
        }

        /// <summary>
        /// Hilfsfunktion zum Initialisieren der Zeichenrechtecke
        /// </summary>
        private void InitRCs()
        {
            // Text row height is one and a half times the font size in points, passed through
            // PointToCm; a 10 pt font gives 15 pt of row height.
            this.heightTxt = this.PointToCm(this.fontTxt.Size + (this.fontTxt.Size / 2));

            this.rcHeader = this.dps;
            // Header band spans the full width of dps and is as tall as the bold font size plus 18
            // points.
            this.rcHeader.Height = this.PointToCm(this.fontTxtBold.Size + 18);

            // cn takes the header's position, moves right by 2 points and gets narrowed so that
            // its right edge ends at X + 2pt + (colLineBld1 − X − 4pt) = colLineBld1 − 2pt, just
            // left of the first column line.
            this.cn = this.rcHeader;
            this.cn.X += this.PointToCm(2);
            this.cn.Width = this.colLineBld1 - this.rcHeader.X - this.PointToCm(4);
            this.cn.Height = this.heightTxt;

            // Column-two text starts 2 points right of colLineBld1 and has a fixed width of 6.
            this.rcC2Txt.X = this.colLineBld1 + this.PointToCm(2);
            this.rcC2Txt.Height = this.heightTxt;
            this.rcC2Txt.Width = 6.0f;

            this.rcC2Einheit.Width = 0.0f;
            // With width 0, the column-two unit box reduces to a point 2 points left of colLine1.
            this.rcC2Einheit.X = this.colLine1 - this.rcC2Einheit.Width - this.PointToCm(2);
            this.rcC2Einheit.Height = this.heightTxt;

            // Column-two value box starts 2 points after the text box ends, that is at colLineBld1
            // + 6 plus 4 points.
            this.rcC2Wert.X = this.rcC2Txt.Right + this.PointToCm(2);
            this.rcC2Wert.Height = this.heightTxt;
            this.rcC2Wert.Width = 0.0f;

            // Column three follows the same pattern as column two, starting 2 points right of
            // colLine1 with a text width of 2.5.
            this.rcC3Txt.X = this.colLine1 + this.PointToCm(2);
            this.rcC3Txt.Height = this.heightTxt;
            this.rcC3Txt.Width = 2.5f;

            this.rcC3Einheit.Width = 0.8f;
            // Unit box is anchored to the header's right edge: its right side sits 2 points inside
            // rcHeader.Right, and it is 0.8 wide.
            this.rcC3Einheit.X = this.rcHeader.Right - this.rcC3Einheit.Width - this.PointToCm(2);
            this.rcC3Einheit.Height = this.heightTxt;

            this.rcC3Wert.X = this.rcC3Txt.Right + this.PointToCm(2);
            this.rcC3Wert.Height = this.heightTxt;
            // Value width fills the gap between text and unit, less two 2-point margins; with text
            // Right = 15, unit Left = 18 and PointToCm(2) taken as 0.07, the box is 18 − 0.14 − 15
            // = 2.86 wide.
            this.rcC3Wert.Width = this.rcC3Einheit.Left - (2 * this.PointToCm(2)) - this.rcC3Txt.Right;
        }
        #endregion

        #region PDF-Ausgabe Funktionen
        /// <summary>
        /// PDF-Erstellungsaufruf
        /// Erstellt ein Übersichtsblatt mit allen berechneten Daten aus KosimProcess
        /// und den Objektparametern aus KosimInventory
        /// </summary>
        /// <param name="dsKosimProcess">Berechnunsgdatenset</param>
        /// <param name="dsKosimInventory">Bauwerksdatenset</param>
        private void Print(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {
            // berichtsname is static and NewDSDetails reads it as the bookmark title, so it has to
            // be set before WritePdf opens any page.
            PDFElement.berichtsname = ResxStrings.MischwasserbauwerkeDetailsA102_PDF;
            this.WritePdf(dsKosimProcess, dsKosimInventory);
        }

        private void WritePdf(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {
            // Rows are selected by the current simtype and idRL and sorted by order; the foreach
            // casts each returned row to MischwasserbauwerkBestandRow.
            IEnumerable<DataRow> bestaende = ProcessDataQuery.GetBestaende(dsKosimProcess.MischwasserbauwerkBestand, simtype, idRL, this.order);
            // Declared outside the loop and passed by ref, so only the first page of the whole
            // report gets a bookmark, not the first page of each structure.
            bool firstDS = true;
            foreach (KosimProcess.MischwasserbauwerkBestandRow drvMwbB in bestaende)
            {
                // Inventory row is looked up by the structure's name and may be null;
                // WriteKenndaten checks for null before reading its flow time.
                KosimInventory.MischwasserbauwerkRow rowMwbInv = Mischwasserbauwerk.GetByName(dsKosimInventory, drvMwbB.Bezeichnung);
                string description = string.Empty;
                int id = 0;
                // A structure is written only when both ID and Bezeichnung can be read; if either
                // read fails, it is skipped and gets no pages.
                if (drvMwbB.ReadValue<int>("ID", ref id) && drvMwbB.ReadValue("Bezeichnung", ref description))
                {
                    // Erste Seite: Flächen-, Zufluss- und Kenndaten
                    string typMiwA = drvMwbB.GetValue("TypMischwasserbauwerkAsString");
                    // Empty when no additional requirement applies, which makes the header leave
                    // out its right-aligned text.
                    string typZusatzanforderungen = this.GetZusatzanforderungen(drvMwbB);
                    string filter = ProcessDataQuery.CreateCondition(simtype, idRL, id);
                    // This structure's substance rows, filtered by simtype, idRL and ID, sorted by
                    // ID and limited to current rows; both WriteZuflussdaten and WriteKenndaten
                    // iterate this same view.
                    DataView dvMwbSGB = new DataView(dsKosimProcess.MischwasserbauwerkBestandSG, filter, "ID", DataViewRowState.CurrentRows);
                    // Each section writer advances posDSy, so the call order below is the
                    // top-to-bottom order on page 1.
                    this.NewDSDetails(ref firstDS, description ?? "", 1, typMiwA, typZusatzanforderungen);
                    this.WriteFlaechendaten(drvMwbB);
                    this.WriteZuflussdaten(drvMwbB, dvMwbSGB);
                    this.WriteKenndaten(drvMwbB, dvMwbSGB, rowMwbInv);
                    // The same all-null WriteCell call that precedes each entry also follows the
                    // last section before the page is closed.
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.EndDSDetails();

                    // Zweite Seite: Prozessdaten
                    this.NewDSDetails(ref firstDS, description, 2, typMiwA, typZusatzanforderungen);
                    // Page 2 holds the annual process values; if no annual row exists, the page
                    // keeps only its header and the closing call.
                    this.WriteProzessdaten(id, drvMwbB, dsKosimProcess);
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.EndDSDetails();
                }
            }
        }

        /// <summary>
        /// Erstellt eine neue PDF-Seite für das aktuelle Mischwasserbauwerk
        /// </summary>
        /// <param name="firstDS">Flag für die erste Seite; ist es gesetzt, wird ein Lesezeichen erstellt und das Flag zurückgesetzt</param>
        /// <param name="description">Bezeichnung des Mischwasserbauwerks</param>
        /// <param name="pageno">Seitenzahl</param>
        /// <param name="bwTyp">Bauwerkstyp des Bauwerks</param>
        /// <param name="typZusatzanforderungen">Typ der Zusatzanforderungen eines Mischwasserbauwerks</param>
        private void NewDSDetails(ref bool firstDS, string description, int pageno, string bwTyp, string typZusatzanforderungen)
        {
            // Neue Seite der Einzeldarstellung
            PDFElement.page = PDFElement.doc.AddPage();

            // Lesezeichen erstellen
            if (firstDS)
            {
                // Pages.Count taken right after AddPage is the number of the page just added, so
                // the bookmark points at it.
                this.WriteBookmark(berichtsname, PDFElement.doc.Pages.Count, true);
                firstDS = false;
            }

            // Header und Einzeltabelle mit Überschriften
            this.WriteHeader();
            // Draws the header band and sets posDSy to the bottom of the double line under it.
            this.WriteDetailsTableHeader(description, pageno, bwTyp, typZusatzanforderungen);

            // Abstand zwischen Überschrift und Einleitungstext
            this.posDSy += PointToCm(2);
            // Adds a 2-point gap under the header and syncs the shared y positions with posDSy
            // before any content rows are written.
            this.RefreshPosY(this.posDSy);
        }
        
        /// <summary>
        /// Einzeltabellen-Überschriftszeilen ausgeben
        /// </summary>
        /// <param name="description">Bezeichnung des Mischwasserbauwerks</param>
        /// <param name="pageno">Seitenzahl</param>
        /// <param name="bwTyp">Bauwerkstyp des Bauwerks</param>
        /// <param name="typZusatzanforderungen">Typ der Zusatzanforderungen eines Mischwasserbauwerks</param>
        private void WriteDetailsTableHeader(string description, int pageno, string bwTyp, string typZusatzanforderungen)
        {
            // Header für Einzeltabelle
            string pageHeader = string.Format("{0}, {1} {2}", description, PDFElement.rmVar.GetString("Seite"), pageno);
            // Later coordinates on this page use the unit held in cm, which matches the rectangles
            // from InitRCs; pageHeader joins name and number, so description "B7" with pageno 2
            // gives "B7, " + the Seite text + " 2".
            PDFElement.page.Canvas.SetLogicalUnit(this.cm);

            // Erste Headerzeile
            PDFElement.page.Canvas.DrawRectangle(null, this.brushTableheader, this.rcHeader);

            // Bauwerkstyp
            PDFElement.page.Canvas.DrawTextBox(string.Format(ProcessManager.rmStr.GetString("Bauwerkstyp"), bwTyp), this.fontTxtBold, null, this.brushBlack, this.rcHeader.Left + this.PointToCm(2), this.rcHeader.Top, this.rcHeader.Width, this.rcHeader.Height, 0, TextAlign.MiddleLeft);

            // Bezeichnung & Seitenzahl
            PDFElement.page.Canvas.DrawTextBox(pageHeader, this.fontTxtBold, null, this.brushBlack, this.rcHeader.Left, this.rcHeader.Top, this.rcHeader.Width, this.rcHeader.Height, 0, TextAlign.MiddleCenter);

            // All three header texts share rcHeader and differ only in alignment: structure type
            // on the left, name and page in the centre, and the additional requirement on the
            // right, drawn only when non-empty.
            if (!string.IsNullOrEmpty(typZusatzanforderungen))
            {
                PDFElement.page.Canvas.DrawTextBox(typZusatzanforderungen, this.fontTxtBold, null, this.brushBlack, this.rcHeader.Left - 0.05f, this.rcHeader.Top, this.rcHeader.Width - 0.05f, this.rcHeader.Height, 0, TextAlign.MiddleRight);
            }

            // Doppelten Linie --> Trennstrich Überschriftszeile und Einzeldaten
            this.posDSy = this.DrawDoubleLine(this.rcHeader.X, this.rcHeader.Y, this.rcHeader.Height, this.rcHeader.Width, true);
            // colLine1Top records where the content area starts, directly under the header's
            // double line.
            this.colLine1Top = this.posDSy;
        }

        /// <summary>
        /// Schreibt die Flächendaten des Bauwerks in die pdf Datei
        /// </summary>
        private void WriteFlaechendaten(DataRow drvMwbB)
        {
            // WritePdf only passes MischwasserbauwerkBestandRow instances, so this cast holds for
            // every call made here.
            KosimProcess.MischwasserbauwerkBestandRow bes = (KosimProcess.MischwasserbauwerkBestandRow)drvMwbB;
            // Section title first; then each area gets a caption row and a value row with symbol,
            // index, value and unit.
            this.WriteCell(null, PDFElement.rmVar.GetString("Angeschlossene Flaechen"), 3, null, 0, this.fontTxt, FCE.Bezeichnung);
            this.WriteCell(PDFResxVariablen.BefestigteAngeschlFlaeche, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.A, PDFResxIndicies.ba, bes.Aba, 2, PDFResxEinheiten.ha, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("Unbefestigte Flaeche Details"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.A, PDFResxIndicies.Enb, bes.Aunbef, 2, PDFResxEinheiten.ha, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("Natuerliche Flaeche Details"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.A, PDFResxIndicies.Enat, bes.Anat, 2, PDFResxEinheiten.ha, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            // Total area sums four fields, including Abna, which has no row of its own above; Aba
            // 2.5, Abna 0.5, Anat 1.0 and Aunbef 0.0 give 4.0.
            double E = bes.Aba + bes.Abna + bes.Anat + bes.Aunbef;
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Gesamtflaeche, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.A, PDFResxIndicies.E, E, 2, PDFResxEinheiten.ha, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
        }

        /// <summary>
        /// Writes the inflow section: flow values from the Bestand row first, then dry-weather
        /// concentrations taken from the substance view.
        /// </summary>
        private void WriteZuflussdaten(DataRow drvMwbB, DataView dvMwbSGB)
        {
            KosimProcess.MischwasserbauwerkBestandRow bes = (KosimProcess.MischwasserbauwerkBestandRow)drvMwbB;
            this.WriteCell(null, PDFElement.rmVar.GetString("Zuflussdaten"), 3, null, 0, this.fontTxt, FCE.Bezeichnung);
            this.WriteCell(PDFElement.rmVar.GetString("Mittlerer Schmutzwasserabfluss"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Q, PDFResxIndicies.s_aM, bes.Qs24, 2, PDFElement.rmEinh.GetString("l/s"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("Mittlerer Trockenwetterabfluss"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Q, PDFResxIndicies.T_aM, bes.Qt24, 2, PDFElement.rmEinh.GetString("l/s"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("Mittlerer Fremdwasserabfluss"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Q, PDFResxIndicies.F, bes.Qf24, 2, PDFElement.rmEinh.GetString("l/s"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);

            // Schmutzwassertagesspitze zwischen Fremdwasser und Stoffgröße
            this.WriteCell(PDFResxVariablen.Schmutzwassertagesspitze, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            // Daily peak Qsx sits after the Qf24 row and before any substance concentrations.
            this.WriteCell(PDFResxVariablen.Q, PDFResxIndicies.s_h_max, bes.Qsx, 2, PDFElement.rmEinh.GetString("l/s"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            // Only substance rows named exactly "CSB" or "AFS 63" add a concentration; other
            // Stoffgroesse values are passed over, and the rows appear in the view's ID order.
            foreach (DataRowView drvMwbSGBx in dvMwbSGB)
            {
                KosimProcess.MischwasserbauwerkBestandSGRow besSG = (KosimProcess.MischwasserbauwerkBestandSGRow)drvMwbSGBx.Row;
                if (besSG.Stoffgroesse == "CSB")
                {
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFElement.rmVar.GetString("Mittlere CSB-Trockenwetterkonzentration"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.T_aM_CSB, besSG.Ct, 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                }

                if (besSG.Stoffgroesse == "AFS 63")
                {
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.MittlAFS63TwKonz, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.T_aM_AFS, besSG.Ct, 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                }
            }
        }

        /// <summary>
        /// Writes the characteristic-data section; its rows depend on typMW and on the substance
        /// view, and it ends by calling the additional-requirement, overflow and curve writers in
        /// that order.
        /// </summary>
        private void WriteKenndaten(DataRow drvMwbBx, DataView dvMwbSGB, KosimInventory.MischwasserbauwerkRow rowMwbInv)
        {
            KosimProcess.MischwasserbauwerkBestandRow bes = drvMwbBx as KosimProcess.MischwasserbauwerkBestandRow;
            Objekttyp typMW;
            // The structure type read here decides which dimension block and which later rows are
            // written.
            bes.ReadEnumValue("TypMischwasserbauwerk", out typMW);

            this.WriteCell(null, PDFResxVariablen.Kenndaten, 3, null, 0, this.fontTxt, FCE.Bezeichnung);
            // Storage sewers with either overflow position list profile type, length, height, an
            // optional width and the gradient.
            if (typMW == Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG || typMW == Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG)
            {
                this.WriteCell(PDFResxVariablen.Profiltyp, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Typ, bes.ProfiltypAsString, 2, PDFElement.rmEinh.GetString("-"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Stauraumlaenge, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Laenge, bes.Stauraumlaenge, 2, PDFResxEinheiten.m, 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Profilhoehe, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.HoeheLang, bes.Profilhoehe, 0, PDFResxEinheiten.mm, 2, this.fontTxt, FCE.nichtdefiniert);

                // Profile width is listed only for Profiltyp 0; other profile types show the
                // height alone.
                if (bes.Profiltyp == 0)
                {
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.Profilbreite, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.Breite, bes.Profilbreite, 0, PDFResxEinheiten.mm, 2, this.fontTxt, FCE.nichtdefiniert);
                }

                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Gefaelle, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.I, bes.Gefaelle, 2, "°/oo", 2, this.fontTxt, FCE.nichtdefiniert);
            }
            else if (typMW != Objekttyp.REGENUEBERLAUF)
            {
                // All other types except Regenüberlauf list basin length, width and depth; a
                // Regenüberlauf gets no dimension block at all.
                this.WriteCell(PDFResxVariablen.Beckenlaenge, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Laenge, bes.Laenge, 2, PDFResxEinheiten.m, 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Beckenbreite, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Breite, bes.Breite, 2, PDFResxEinheiten.m, 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Beckentiefe, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Tiefe, bes.Tiefe, 2, PDFResxEinheiten.m, 2, this.fontTxt, FCE.nichtdefiniert);
            }

            // The extra all-null call follows only a dimension block, so a Regenüberlauf goes
            // straight to the volume rows.
            if (typMW != Objekttyp.REGENUEBERLAUF)
            {
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            }

            base.WriteCell(PDFResxVariablen.Beckenvolumen, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert, true);
            this.WriteCell(PDFResxVariablen.V1, PDFResxIndicies.Becken, bes.Vbecken, 0, PDFResxEinheiten.cbm, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert, true);

            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("Statisches Kanalstauvolumen"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            // Vbecken, Vstat and Vvorh are printed as stored; this method does not combine them.
            this.WriteCell("V", PDFResxIndicies.stat, bes.Vstat, 0, PDFResxEinheiten.cbm, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Gesamtvolumen, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell("V", PDFResxIndicies.vorh, bes.Vvorh, 0, PDFResxEinheiten.cbm, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("spezifisches Volumen"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Vs, bes.VsA102, 1, PDFElement.rmEinh.GetString("cbm/ha"), 2, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("Maximaler Drosselabfluss"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Qdrmax, PDFResxIndicies.Drmax, bes.Qdrmax, 0, PDFElement.rmEinh.GetString("l/s"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);

            // Qdrmin is added only when the additional-requirement type is RUE_Mod and the type
            // string is exactly "RUE".
            bool isTypZusanderungenSet = bes.CheckEnumValue<TypZusatzanforderungenKind>("TypZusatzanforderungen", TypZusatzanforderungenKind.RUE_Mod);
            if (isTypZusanderungenSet && bes["TypMischwasserbauwerkAsString"].ToString() == "RUE")
            {
                this.WriteDetailLine(null, "Minimaler Drosselabfluss", "Qdrmin", "Drmin", bes.Qdrmin, 2, "l/s");
            }

            // Regenüberlauf rows: separation sharpness always, and the direct flow time tfDirekt
            // only when the inventory row was found by name.
            if (typMW == Objekttyp.REGENUEBERLAUF)
            {
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.Trennschaerfe, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(String.Empty, bes.Trennschaerfe, 2, PDFElement.rmEinh.GetString("-"), 2, this.fontTxt, FCE.nichtdefiniert);

                // Anzeige der maximalen Fließzeiten
                if (rowMwbInv != null)
                {
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.MaximaleFliesszeit, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.tf1, PDFResxIndicies.Max, rowMwbInv.tfDirekt, 2, PDFResxEinheiten.min, 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                }
            }

            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFElement.rmVar.GetString("Auslastungswert der Klaeranlage (A198)"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.f, PDFElement.rmInd.GetString("SQM"), bes.nA198, 2, PDFElement.rmEinh.GetString("-"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);

            // Maximum Klärüberlauf flow is left out for Regenüberlauf and for both Fangbecken
            // types.
            if (typMW != Objekttyp.REGENUEBERLAUF && typMW != Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS && typMW != Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS)
            {
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Maximaler Klaerueberlauf"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.QKuemax, PDFElement.rmInd.GetString("Kuemax"), bes.QKuemax, 0, PDFElement.rmEinh.GetString("l/s"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            }

            foreach (DataRowView drvMwbSGBx in dvMwbSGB)
            {
                KosimProcess.MischwasserbauwerkBestandSGRow besSG = drvMwbSGBx.Row as KosimProcess.MischwasserbauwerkBestandSGRow;
                // Settling effect is shown per substance when it is 0 or above; a negative value
                // such as -1 hides that substance's row, and the caption appends Stoffgroesse.
                if (besSG.Absetzwirkung >= 0)
                {
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.AbsetzwirkungLang + " " + besSG.Stoffgroesse, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                    this.WriteCell(PDFResxVariablen.Eta, besSG.Absetzwirkung, 0, PDFResxEinheiten.Prozent, 2, this.fontTxt, FCE.nichtdefiniert);
                }
            }

            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Regenabflussspende, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
            this.WriteCell(PDFResxVariablen.Qr, bes.Qr, 2, PDFElement.rmEinh.GetString("l/s/ha"), 2, this.fontTxt, FCE.nichtdefiniert);

            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            base.WriteCell(PDFElement.rmVar.GetString("rechnerische Entleerungsdauer"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert, true);
            this.WriteCell(PDFResxVariablen.Te, bes.Te, 1, PDFResxEinheiten.h, 2, this.fontTxt, FCE.nichtdefiniert, true);

            this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
            base.WriteCell(PDFResxVariablen.Abminderungswert, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert, true);
            this.WriteCell("f", PDFResxIndicies.DDirekt, bes.AbmindFaktorFdDirekt, 2, "-", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert, "(A102)", true);

            // Zusatzanforderungen
            this.WriteZusatzanforderungen(bes, typMW);

            if (typMW != Objekttyp.REGENUEBERLAUF)
            {
                this.WriteUeberlaeufe(bes, typMW);
            }

            this.WriteKennlinien(bes, typMW == Objekttyp.REGENUEBERLAUF);
        }

        /// <summary>
        /// Writes the critical combined-flow rows; the caption and index switch between the 15 and
        /// 30 variants, while the value always comes from QKritA102.
        /// </summary>
        private void WriteZusatzanforderungen(KosimProcess.MischwasserbauwerkBestandRow drvMwbB, Objekttyp typMischwasserBauwerk)
        {
            // Any type other than keine takes this branch: a Regenüberlauf gets the 15 l/(s ha)
            // caption and every other structure gets the 30 caption.
            if (drvMwbB.TypZusatzanforderungen != (int)TypZusatzanforderungenKind.keine)
            {
                if (typMischwasserBauwerk == Objekttyp.REGENUEBERLAUF)
                {
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    base.WriteCell(PDFElement.rmVar.GetString("kritischer Mischwasserabfluss bei 15l/(s ha)"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert, true);
                    this.WriteCell(PDFResxVariablen.Q, PDFResxIndicies.Krit15, drvMwbB.QKritA102, 0, "l/s", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert, true);
                }
                else
                {
                    this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                    base.WriteCell(PDFResxVariablen.Qkrit30lang, null, 0, null, 1, this.fontTxt, FCE.nichtdefiniert, true);
                    this.WriteCell(PDFResxVariablen.Q, PDFResxIndicies.Krit30, drvMwbB.QKritA102, 0, "l/s", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert, true);

                    // qa is added only for the two top-overflow storage sewer variants AUTOMATISCH
                    // and STARR, compared as ints against TypMischwasserbauwerk.
                    if (drvMwbB.TypMischwasserbauwerk == (int)Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG_AUTOMATISCH ||
                        drvMwbB.TypMischwasserbauwerk == (int)Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG_STARR)
                    {
                        this.WriteImportantDetailLine(null, "Oberflaechenbeschickung aus Qkrit,30", "qa Details", null, drvMwbB.qa, 2, "m/h");
                    }
                }
            }
            else
            {
                // With no additional requirement, every type gets the 15 l/(s ha) caption, and the
                // same two variants get qa labelled with Qkrit,15.
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                base.WriteCell(PDFElement.rmVar.GetString("kritischer Mischwasserabfluss bei 15l/(s ha)"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert, true);
                this.WriteCell(PDFResxVariablen.Q, PDFResxIndicies.Krit15, drvMwbB.QKritA102, 0, "l/s", 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert, true);

                if (drvMwbB.TypMischwasserbauwerk == (int)Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG_AUTOMATISCH ||
                    drvMwbB.TypMischwasserbauwerk == (int)Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG_STARR)
                {
                    this.WriteImportantDetailLine(null, "Oberflaechenbeschickung aus Qkrit,15", "qa Details", null, drvMwbB.qa, 2, "m/h");
                }
            }
        }

        /// <summary>
        /// Writes weir length and overflow coefficient rows for the Klärüberlauf and
        /// Beckenüberlauf, read by column name from the Bestand row.
        /// </summary>
        private void WriteUeberlaeufe(DataRow row, Objekttyp typMischwasserBauwerk)
        {
            // Fangbecken types suppress the Klärüberlauf weir rows in the first test below.
            bool fbBecken = typMischwasserBauwerk == Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS || typMischwasserBauwerk == Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS;

            // Top-overflow storage sewers skip the Klärüberlauf block entirely, and
            // bottom-overflow storage sewers skip the Beckenüberlauf block further down.
            if (typMischwasserBauwerk != Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG)
            {
                // Klärüberlauf rows appear when a maximum-flow type is available and the structure
                // is not a Fangbecken; a bottom-overflow storage sewer gets them anyway. For
                // example, a Fangbecken shows only the Beckenüberlauf rows.
                if (!row.CheckEnumValue<TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind>("TypMaxAbflussKlaerueberlauf", TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.NichtVerfuegbar) && !fbBecken)
                {
                    this.WriteDetailLine(null, "LaengeSchwelleKlaerueberlauf", "L", "Klaerueberlauf", row["LaengeSchwelleKlaerueberlauf"], 2, "m");
                    this.WriteDetailLine(null, "UeberfallbeiwertKlaerueberlauf", "my", "Klaerueberlauf", row["UeberfallbeiwertKlaerueberlauf"], 2, "-");
                }
                else if (typMischwasserBauwerk == Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG)
                {
                    this.WriteDetailLine(null, "LaengeSchwelleKlaerueberlauf", "L", "Klaerueberlauf", row["LaengeSchwelleKlaerueberlauf"], 2, "m");
                    this.WriteDetailLine(null, "UeberfallbeiwertKlaerueberlauf", "my", "Klaerueberlauf", row["UeberfallbeiwertKlaerueberlauf"], 2, "-");
                }
            }

            if (typMischwasserBauwerk != Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG)
            {
                // Every type except the bottom-overflow storage sewer gets these rows, including
                // Fangbecken types.
                this.WriteDetailLine(null, "LaengeSchwelleBeckenueberlauf", "L", "Beckenueberlauf", row["LaengeSchwelleBeckenueberlauf"], 2, "m");
                this.WriteDetailLine(null, "UeberfallbeiwertBeckenueberlauf", "my", "Beckenueberlauf", row["UeberfallbeiwertBeckenueberlauf"], 2, "-");
            }
        }

        /// <summary>
        /// Writes yes/no rows stating whether each curve is defined, based on the boolean columns
        /// read through DataRowTools.IsTrue.
        /// </summary>
        private void WriteKennlinien(DataRow drvMwbB, bool regenueberlauf)
        {
            // Fallback words stay in effect if reading the localized resources throws; the empty
            // catch lets the report continue with them.
            string sJa = "Ja";
            string sNein = "Nein";
            try
            {
                sJa = PDFResxVariablen.ja_Wort;
                sNein = PDFResxVariablen.nein_Wort;
            }
            catch (Exception)
            {
            }
            // A Regenüberlauf shows only the throttle curve flag, while other types show all four
            // flags.
            if (!regenueberlauf)
            {
                this.WriteDetailLine(null, "VolumenKennlinie", "VKl", DataRowTools.IsTrue(drvMwbB, "VolKlBenDef") ? sJa : sNein, 0, "-");
            }
            this.WriteDetailLine(null, "DrosselKennlinie", "DKl", DataRowTools.IsTrue(drvMwbB, "DroKLBenDef") ? sJa : sNein, 0, "-");
            if (!regenueberlauf)
            {
                this.WriteDetailLine(null, "KlaerueberlaufKennlinie", "KKl", DataRowTools.IsTrue(drvMwbB, "KUebKLBenDef") ? sJa : sNein, 0, "-");
                this.WriteDetailLine(null, "BeckenueberlaufKennlinie", "BKl", DataRowTools.IsTrue(drvMwbB, "BUebKLBenDef") ? sJa : sNein, 0, "-");
            }
        }

        /// <summary>
        /// Writes the page-2 body from the annual process row, then the substance blocks, then the
        /// mixing ratios.
        /// </summary>
        private void WriteProzessdaten(int id, KosimProcess.MischwasserbauwerkBestandRow rowBestand, KosimProcess dsKosimProcess)
        {
            // The annual-values row for this structure; the as-cast gives null when nothing
            // matches, and then the whole page body is skipped.
            KosimProcess.MischwasserbauwerkProzessMJWRow rowMwb = ProcessDataQuery.GetJahreswerte(dsKosimProcess.MischwasserbauwerkProzessMJW, simtype, idRL, id) as KosimProcess.MischwasserbauwerkProzessMJWRow;
            if (rowMwb != null)
            {
                // Values are read from rowMwb by column name, and each caption and symbol resource
                // is looked up by its key.
                this.WriteDetailLine("Prozessdaten-Menge", "Mischwasserzufluss", "VQzu", rowMwb["VQzu"], 3, "cbm/a");
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Anzahl Einstauereignisse"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Nein"), rowMwb["Nein"], 1, PDFElement.rmEinh.GetString("1/a"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Kalendertage mit Einstau"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Neind"), rowMwb["Neind"], 1, PDFElement.rmEinh.GetString("d/a"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Einstaudauer"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Tein"), rowMwb["Tein"], 1, PDFElement.rmEinh.GetString("h/a"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Anzahl Ueberlaufereignisse"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Nue"), rowMwb["Nue"], 1, PDFElement.rmEinh.GetString("1/a"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Kalendertage mit Ueberlauf"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Nued"), rowMwb["Nued"], 1, PDFElement.rmEinh.GetString("d/a"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Ueberlaufdauer"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Tue"), rowMwb["Tue"], 1, PDFElement.rmEinh.GetString("h/a"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Ueberlaufmenge"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("VQue"), rowMwb["VQue"], 0, PDFElement.rmEinh.GetString("cbm/a"), 2, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Entlastungsrate"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.e, PDFResxIndicies.O, rowMwb["E0"], 2, PDFElement.rmEinh.GetString("%"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteDetailLine(null, "Anzahl Klaerueberlaeufe", "NKue", rowMwb["NKue"], 0, PDFElement.rmEinh.GetString("1/a"));
                this.WriteDetailLine(null, "Anzahl Beckenueberlaeufe", "NBue", rowMwb["NBue"], 0, PDFElement.rmEinh.GetString("1/a"));
                // Klärüberlauf volume is shown only when IDKlaerueberlauf is 0; any other ID, such
                // as 5, prints 0 instead of VQKue. VQBue follows the same rule with
                // IDBeckenueberlauf.
                double VQKue = rowBestand.IDKlaerueberlauf == 0 ? rowMwb.VQKue : 0;
                this.WriteDetailLine(null, "Ueberlaufmenge Klaerueberlauf", "VQKue", VQKue, 0, "cbm/a");
                double VQBue = rowBestand.IDBeckenueberlauf == 0 ? rowMwb.VQBue : 0;
                this.WriteDetailLine(null, "Ueberlaufmenge Beckenueberlauf", "VQBue", VQBue, 0, "cbm/a");

                // Substance blocks go between the overflow volumes and the mixing ratios; mmin
                // comes from the Bestand row and Mvorh from the annual row.
                this.WriteCSBProzessdaten(id, dsKosimProcess);

                this.WriteImportantDetailLine(null, "Mindestmischverhaeltnis", "mmin", rowBestand["mmin"], 1, "-");
                this.WriteImportantDetailLine(null, "vorhandenesMischverhaeltnis", "Mvorh", rowMwb["Mvorh"], 1, "-");
            }
        }

        /// <summary>
        /// Writes one block per substance, CSB then AFS63, each only when an annual substance row
        /// exists for this structure.
        /// </summary>
        private void WriteCSBProzessdaten(int id, KosimProcess dsKosimProcess)
        {
            // Looked up by the substance key Resources.CSB; when no row exists, the CSB block is
            // skipped.
            DataRow drvMwbSGx = ProcessDataQuery.GetStoffgroesse(dsKosimProcess.MischwasserbauwerkProzessSGMJW, simtype, idRL, id, Resources.CSB);
            if (drvMwbSGx != null)
            {
                this.WriteCell(null, PDFResxVariablen.ProzessdatenCSB, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("CSB-Ueberlauffracht"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue, drvMwbSGx["SFue"], 0, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("kumulierte spez. CSB-Ueberlauffracht"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ueskum, drvMwbSGx["SFueskum"], 0, PDFElement.rmEinh.GetString("kg/ha/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);

                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                // Zuschlag is printed twice under the same caption, once as ZuschlagKg in kg/a and
                // once as Zuschlag in percent.
                this.WriteCell(PDFElement.rmVar.GetString("Zuschlag Ueberlauffracht (A128 / M177)"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Zuschlag"), drvMwbSGx["ZuschlagKg"], 0, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, FCE.nichtdefiniert);

                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("Zuschlag Ueberlauffracht (A128 / M177)"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("ZuschlagPrz"), drvMwbSGx["Zuschlag"], 2, PDFElement.rmEinh.GetString("%"), 2, this.fontTxt, FCE.nichtdefiniert);

                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("CSB Ueberlauffracht (A128)"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue128, drvMwbSGx["SFuein128"], 2, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);

                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("CSB Ueberlauffracht Klaerueberlauf"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.Kue, drvMwbSGx["SFKue"], 2, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("CSB Ueberlauffracht Beckenueberlauf"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.Bue, drvMwbSGx["SFBue"], 2, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("CSB Ueberlaufkonzentration"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.ue, drvMwbSGx["Cue"], 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("CSB Ueberlaufkonzentration Klaerueberlauf"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.Kue, drvMwbSGx["CKue"], 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFElement.rmVar.GetString("CSB Ueberlaufkonzentration Beckenueberlauf"), null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.Bue, drvMwbSGx["CBue"], 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            }

            // The variable is reused for the AFS63 row; the AFS block has no Zuschlag or A128
            // rows, only loads and concentrations.
            drvMwbSGx = ProcessDataQuery.GetStoffgroesse(dsKosimProcess.MischwasserbauwerkProzessSGMJW, simtype, idRL, id, Resources.AFS63);
            if (drvMwbSGx != null)
            {
                this.WriteCell(null, PDFResxVariablen.ProzessdatenAFS63, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.AFSUeberlauffracht, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.ue, drvMwbSGx["SFue"], 0, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.AFS63UeberlauffrachtKlaerueberlauf, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.Kue, drvMwbSGx["SFKue"], 0, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.AFS63UeberlauffrachtBeckenueberlauf, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.SF, PDFResxIndicies.Bue, drvMwbSGx["SFBue"], 0, PDFElement.rmEinh.GetString("kg/a"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.AFS63Ueberlaufkonzentration, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.ue, drvMwbSGx["Cue"], 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.AFS63UeberlaufkonzentrationKlaerueberlauf, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.Kue, drvMwbSGx["CKue"], 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
                this.WriteCell(null, null, 3, null, 0, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.AFS63UeberlaufkonzentrationBeckenueberlauf, null, 3, null, 1, this.fontTxt, FCE.nichtdefiniert);
                this.WriteCell(PDFResxVariablen.C, PDFResxIndicies.Bue, drvMwbSGx["CBue"], 1, PDFElement.rmEinh.GetString("mg/l"), 2, this.fontTxt, this.fontIndicies, FCE.nichtdefiniert);
            }
        }
        #endregion

        #region private functions
        /// <summary>
        /// Formatiert den Typ der Zusatzanforderungen für das PDF
        /// </summary>
        private string GetZusatzanforderungen(DataRow row)
        {
            // Returns the display string only when the enum reads successfully and is not keine;
            // otherwise the empty string tells WriteDetailsTableHeader to draw nothing on the
            // right.
            string typZusatzanforderungen = string.Empty;
            TypZusatzanforderungenKind typZusatzanforderungenKind;
            if (row.ReadEnumValue<TypZusatzanforderungenKind>("TypZusatzanforderungen", out typZusatzanforderungenKind) && typZusatzanforderungenKind != TypZusatzanforderungenKind.keine)
            {
                typZusatzanforderungen = row.GetValue("TypZusatzanforderungenAsString");
            }

            return typZusatzanforderungen;
        }
        #endregion
    }
}
