/*
 * Builds the full PDF report for a process run. The constructor sets up an A4 document, lets each
 * selected sub-report render its part, then stamps a letterhead and a footer onto every page,
 * saves the file, may add a watermark and opens the result in the system's default viewer. Print
 * picks reports by the names of the visible DataView rows, and creates the table of contents last
 * so it can use the page entries that IVInfo collects in its static list. Head and Foot must run
 * after Print, because they only loop over the pages that exist at that moment.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using O2S.Components.PDF4NET.PDFFile;
using System.Windows.Forms;
using System.Diagnostics;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Report root. It fills the base-class fields (the document, the simulation type, the office
    /// address data) that the sub-reports and the header and footer code read.
    /// </summary>
    public class PDFDocument: PDFElement
    {
        /// <summary>
        /// Copied from bReportHead. When false, the constructor skips the letterhead, and the value
        /// is also passed to InitDocument.
        /// </summary>
        private bool bHeaderRL = false;
        /// <summary>
        /// First number printed in the footer page counter. Page index i is shown as i +
        /// siteOffset.
        /// </summary>
        private int siteOffset;
        /// <summary>
        /// When false, the footer page-number box is drawn with an empty string.
        /// </summary>
        private bool bSiteCount;
        /// <summary>
        /// Chooses the counter format: "n/total" when true, just "n" when false.
        /// </summary>
        private bool bNummerAnzahl;

        /// <summary>
        /// Does all of the work in this call, so constructing the object produces, saves and opens
        /// the file. manager supplies the dataset, the target file name and the watermark flags,
        /// and dv lists the reports to include.
        /// </summary>
        public PDFDocument(ref ProcessManager manager, int iSimtype, int iRL, DataView dv, string logo, bool bReportHead, bool bDate, DateTime dtDateOnSite, bool bSiteCount, int siteOffset, string strBuero1, string strBuero2, string strStrasse, string strOrt, string strTelefon, string strFax, string strEmail, string strBearbeiter, string strLogo, bool bNummerAnzahl)
		{
            doc = new O2S.Components.PDF4NET.PDFDocument();
            doc.PageSize = O2S.Components.PDF4NET.PageSize.A4;
            
            bHeaderRL = bReportHead;

            // iSimtype must be a value of Simulationstyp. InitHeadlines maps only four of its
            // values to a mode label and leaves the label unchanged for any other.
            simtype = (Simulationstyp)iSimtype;
            idRL = iRL;
            bDateOnSite = bDate;
            dateOnSite = dtDateOnSite;
            this.bSiteCount = bSiteCount;
            this.bNummerAnzahl = bNummerAnzahl;
            this.siteOffset = siteOffset;
            
            buero1 = strBuero1;
            buero2 = strBuero2;
            strasse = strStrasse;
            ort = strOrt;
            telefon = strTelefon;
            fax = strFax;
            email = strEmail;
            bearbeiter = strBearbeiter;
            logo = strLogo;
            projectFile = manager.Filename;

            // The order matters: headline data must be set before the sub-reports render, and Head
            // and Foot then draw over the finished pages.
            InitDocument(bHeaderRL);
            InitHeadlines(ref manager.dsKosimProcess);
            Print(ref manager, dv);

            // Only the letterhead is optional. The footer is drawn on every page in all cases.
            if (bReportHead)
            {
                Head(ref manager.dsKosimProcess, logo);
            }
            Foot(ref manager);
            
            // A run that selected no reports leaves zero pages. Then nothing is saved or opened.
            if (doc.Pages.Count > 0)
            {
                // If saving fails, the user has already seen an error box, and the watermark and
                // the viewer launch are both skipped.
                if (SaveDocumentToFile(manager.Filename))
                {
                    // The watermark pass reopens the file that was just saved, so it has to run
                    // after the save and before the viewer starts.
                    if ((manager.KfWert) || (manager.Tenelsen))
                    {
                        SetKfWert(ref manager, manager.Tenelsen);
                    }
                    StartDocumentInApplication(manager.Filename);
                }
            }
        }

        /// <summary>
        /// Reloads the saved PDF and draws a light, partly transparent 40 pt bold text under the
        /// existing content of each page, then writes it back to the same file. tennelsen selects
        /// the Tenelsen text in a wrapped box. Otherwise the KfWert text is centred on the page.
        /// </summary>
        private void SetKfWert(ref ProcessManager manager, bool tennelsen)
        {
            PDFBrush brush = new PDFBrush(new PDFColor(205, 192, 176));
            TrueTypeFont fontKF = new TrueTypeFont(new System.Drawing.Font("Arial", 40, System.Drawing.FontStyle.Bold), true, true);
            // Each page of a reloaded file is treated as an imported page, which is why the pages
            // are cast to PDFImportedPage below.
            O2S.Components.PDF4NET.PDFDocument pdf = new O2S.Components.PDF4NET.PDFDocument(manager.Filename);
            for (int i = 0; i < pdf.Pages.Count; i++)
            {
                PDFImportedPage page = (PDFImportedPage)pdf.Pages[i];
                // Drawing on the under-canvas keeps the watermark behind the report text, and the
                // transparency lightens it further.
                page.UnderCanvas.SetTransparency(65);
                if (!tennelsen)
                {
                    // Width/2 and Height/2 are in page units (points), so the text is anchored at
                    // the page centre.
                    page.UnderCanvas.DrawText(ResxStrings.KfWert, fontKF, null, brush, page.Width / 2, page.Height / 2, 20, TextAlign.MiddleCenter);
                }
                else
                {
                    // The box spans the full page size but is shifted left by 110 and down by 150
                    // units, with word wrap on, so the longer text wraps across the page.
                    page.UnderCanvas.DrawTextBox(ResxStrings.Tenelsen, fontKF, null, brush, -110, 150, page.Width, page.Height, 20, TextAlign.MiddleCenter, true);
                }
                
            }
            // If the overwrite fails, the message goes only to the console. The unwatermarked file
            // from the first save stays in place.
            try
            {
                pdf.SaveToFile(manager.Filename);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            
        }

        /// <summary>
        /// Draws the letterhead on every page in centimetres: an optional logo at hps, then two
        /// address columns whose bottom rows end at y = 3.1 cm, and two double lines. ds is not
        /// read here.
        /// </summary>
        public void Head(ref KosimProcess ds, string strLogo)
        {
            PDFMetafile metaFile = null;
            bool bImage = false;
            try
            {
                // Picks the logo type from the file extension, with an exact, case-sensitive
                // match. An ".emf" file is loaded as a metafile; bmp/png/jpg/jpeg are drawn by
                // path. Any other extension, including ".PNG", means no logo, and load errors are
                // ignored.
                switch (System.IO.Path.GetExtension(strLogo)) 
                {
                    case ".emf":
                        metaFile = new PDFMetafile(strLogo);
                        break;
                    case ".bmp":
                    case ".png":
                    case ".jpg":
                    case ".jpeg":
                        bImage = true;
                        break;
                }
            }
            catch (Exception) { }

            
            // Height in points that buero1 needs when wrapped into the 5.5 cm column. The two
            // office boxes and the upper double line are placed with it, so a longer office name
            // moves them upward.
            float fontHeightInPoint = GetCellHeight(buero1, fontTxt, CmToPoint(5.5f));

            // Loops only over pages that already exist, which is why Head is called after Print.
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                page = doc.Pages[i];
                page.Canvas.SetLogicalUnit(cm);

                try
                {
                    if (metaFile != null)
                    {
                        page.Canvas.DrawMetafile(metaFile, hps.X, hps.Y, 3f, 1.7f, 0, KeepAspectRatio.WidthHeight);
                    }
                    if (bImage)
                    {
                        page.Canvas.DrawImage(strLogo, hps.X, hps.Y, 3f, 1.7f, 0, KeepAspectRatio.WidthHeight);
                    }
                }
                catch (Exception) { }
                
                // Rows stack upward from 3.1 cm: ort takes the lowest line (one font height),
                // strasse sits one font height plus 2 pt higher, and the office block sits above
                // that with another 2 pt gap.
                page.Canvas.DrawTextBox(ort, fontTxt, null, brushBlack, 5f, 3.1f - PointToCm(fontTxt.Size), 5.5f, PointToCm(fontTxt.Size), 0, TextAlign.MiddleLeft);

                page.Canvas.DrawTextBox(strasse, fontTxt, null, brushBlack, 5f, 3.1f - PointToCm(2*fontTxt.Size + 2), 5.5f, PointToCm(fontTxt.Size), 0, TextAlign.MiddleLeft);

                // buero1 and buero2 share the same top and height, in columns at 5 cm and 11 cm.
                // Both use the measured buero1 height, so buero2 can be clipped if it wraps to
                // more lines than buero1.
                PDFTextBox buero1Box = new PDFTextBox(buero1, fontTxt, null, brushBlack, 5f, 3.1f - PointToCm(2 * fontTxt.Size + fontHeightInPoint + 4), 5.5f, PointToCm(fontHeightInPoint), 0, TextAlign.MiddleLeft, false, PointToCm(2));
                page.Canvas.Add(buero1Box);
                PDFTextBox buero2Box = new PDFTextBox(buero2, fontTxt, null, brushBlack, 11f, 3.1f - PointToCm(2 * fontTxt.Size + fontHeightInPoint + 4), 5.5f, PointToCm(fontHeightInPoint), 0, TextAlign.MiddleLeft, false, PointToCm(2));
                page.Canvas.Add(buero2Box);

                // The phone/fax column at 11 cm and the email/editor column at 15.2 cm reuse the y
                // positions of the strasse and ort rows.
                page.Canvas.DrawTextBox(ResxStrings.Tel + telefon, fontTxt, null, brushBlack, 11f, 3.1f - PointToCm(2 * fontTxt.Size + 2), 3.7f, PointToCm(fontTxt.Size), 0, TextAlign.MiddleLeft);
                page.Canvas.DrawTextBox(ResxStrings.Fax + fax, fontTxt, null, brushBlack, 11f, 3.1f - PointToCm(fontTxt.Size), 3.7f, PointToCm(fontTxt.Size), 0, TextAlign.MiddleLeft);

                page.Canvas.DrawTextBox(ResxStrings.EMail + email, fontTxt, null, brushBlack, 15.2f, 3.1f - PointToCm(2 * fontTxt.Size + 2), 4, PointToCm(fontTxt.Size), 0, TextAlign.MiddleLeft);
                page.Canvas.DrawTextBox(ResxStrings.Bearbeiter + bearbeiter, fontTxt, null, brushBlack, 15.2f, 3.1f - PointToCm(fontTxt.Size), 3.7f, PointToCm(fontTxt.Size), 0, TextAlign.MiddleLeft);

                // Drawn at the same y as the top of the office boxes, across the 14.5 cm of the
                // address columns.
                DrawDoubleLine(5f, 3.1f - PointToCm(2 * fontTxt.Size + fontHeightInPoint + 4), 0.2f, 14.5f, false);

                // A full-width 18 cm double line at the 3.1 cm baseline, under the letterhead
                // block.
                DrawDoubleLine(hps.X, 3.1f, 0.2f, 18f, true);
            }
        }

        /// <summary>
        /// Sets the headline texts that later drawing code uses: the project name and the
        /// calculation mode label. ds must already be loaded.
        /// </summary>
        public void InitHeadlines(ref KosimProcess ds)
        {
            try
            {
                // Takes the first Projektdaten row. If the table is empty, the exception is
                // swallowed and projektname keeps its earlier value.
                projektname = ds.Projektdaten[0].Projekt1;
            }
            catch (Exception) { }
            try
            {
                rechenlaufname = "";
            }
            catch (Exception) { }

            try
            {
                // Only these four simulation types set a mode label. Any other value leaves
                // berechnungsmodus as it was.
                switch (simtype)
                {
                    case Simulationstyp.KOSIM_NACHWEIS:
                        berechnungsmodus = ResxStrings.PDF_ModusNachweis;
                        break;
                    case Simulationstyp.KOSIM_BEMESSUNG:
                        berechnungsmodus = ResxStrings.PDF_ModusBemessung;
                        break;
                    case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                        berechnungsmodus = ResxStrings.PDF_ModusFZB;
                        break;
                    case Simulationstyp.KOSIM_OPTIMIERUNG:
                        berechnungsmodus = ResxStrings.PDF_ModusOptimierung;
                        break;
                }
            }
            catch (Exception) { }
        }
        public void Foot(ref ProcessManager manager)
        {
            // The footer logo is loaded from the application folder. If it is missing, PDFMetafile
            // fails quietly and the rule is drawn with a gap and no logo.
            string logo = Application.StartupPath + "\\logo-evdania-bericht.emf";
            string versioninfo = "KOSIM " + Helper.AssemblyVersion + " " + Helper.AssemblyCopyright;
            string evdania = "GmbH, Beispielweg 1, D-00000 Beispielstadt, www.vendor.example";

            PDFMetafile metaFile = null;
            try
            {
                metaFile = new PDFMetafile(logo);
            }
            catch (Exception) { }

            for (int i = 0; i < doc.Pages.Count; i++)
            {
                page = doc.Pages[i];
                page.Canvas.SetLogicalUnit(cm);

                // The two rule segments end at 6.05 cm and restart at 7.585 cm, leaving a gap for
                // the logo placed at 6.25 cm with a width of 1.135 cm.
                page.Canvas.DrawLine(penLine, fps.X, 28.2f, 6.05f, 28.2f);

                try
                {
                    if (metaFile != null)
                    {
                        page.Canvas.DrawMetafile(metaFile, 6.25f, fps.Y, 1.135f, 0.664f, 0f, KeepAspectRatio.WidthHeight);
                    }
                }
                catch
                {
                }
                page.Canvas.DrawLine(penLine, 7.585f, 28.2f, 19.5f, 28.2f);

                page.Canvas.DrawText(versioninfo, fontTxt, null, brushBlack, fps.X, 28.4f, 0, TextAlign.BottomLeft);
                page.Canvas.DrawText(evdania, fontTxt, null, brushBlack, 7.585f, 28.4f, 0, TextAlign.BottomLeft);

                string sSiteCount = "";
                if (bSiteCount)
                {
                    if (bNummerAnzahl)
                    {
                        // Example: siteOffset 1 and 3 pages give "1/3", "2/3", "3/3". With
                        // siteOffset 5 they give "5/7", "6/7", "7/7", so the total is the last
                        // printed number.
                        sSiteCount = String.Format(PDFElement.rmVar.GetString("Seite") + " {0}/{1}", i + siteOffset, doc.Pages.Count + siteOffset - 1);
                    }
                    else
                    {
                        sSiteCount = String.Format(PDFElement.rmVar.GetString("Seite") + " {0}", i + siteOffset);
                    }
                }
                // The box is exactly as wide as the measured text and starts at page width − 1.5
                // cm − text width. Its right edge therefore stays 1.5 cm from the page edge
                // whatever the number's length. page.Width is in points and is converted first.
                page.Canvas.DrawTextBox(sSiteCount, fontTxt, null, brushBlack, PointToCm(page.Width) - 1.5f - PointToCm(fontTxt.MeasureString(sSiteCount)), 28.4f, PointToCm(fontTxt.MeasureString(sSiteCount)), PointToCm(fontTxt.Size), 0, TextAlign.BottomRight);
            }
        }

        /// <summary>
        /// Walks dv in order and creates the report whose localized title equals the row's Name,
        /// for rows with Anzeigen set. Unknown names are ignored. Report order in the PDF follows
        /// the row order.
        /// </summary>
        public void Print(ref ProcessManager manager, DataView dv)
        {
            bool bIV = false;

            // Resets the static page-entry list, so entries from an earlier run do not appear in
            // this run's bookmarks.
            IVInfo.Init();

            foreach (DataRowView item in dv)
            {
                if ((bool)item["Anzeigen"])
                {
                    // The names are compared with ordinal CompareTo against resource strings, so
                    // they must match the current UI language texts exactly.
                    if (((string)item["Name"]).CompareTo(ResxStrings.A128_PDF) == 0)
                    {
                        new PDFA128(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.A102_PDF) == 0)
                    {
                        new PDFA102(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Abkuerzungsverzeichnis_PDF) == 0)
                    {
                        new PDFAbkuerzungsverzeichnis(manager.dsKosimProcess);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.AllgemeineAngaben_PDF) == 0)
                    {
                        new PDFAllgAngaben(manager.dsKosimProcess, manager.ProcessFile);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Einzeleinleiter_PDF) == 0)
                    {
                        new PDFEinzeleinleiter(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Einstau_PDF) == 0)
                    {
                        // One selection produces two reports: the overflow list and its MWB
                        // variant.
                        new PDFEinstauListe(ref manager);
                        new PDFEinstauListeMWB(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Einzelflaechen_PDF) == 0)
                    {
                        new PDFFlaeche(ref manager, true);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Gebietsflaechen_PDF) == 0)
                    {
                        new PDFFlaeche(ref manager, false);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Gebiete_PDF) == 0)
                    {
                        new PDFGebiet(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.KlaeranlagenBestand_PDF) == 0)
                    {
                        new PDFKlaeranlageBestand(ref manager);
                    }
                    else if (((string)item["Name"]).Contains(ResxStrings.Klaeranlagen_PDF))
                    {
                        new PDFKlaeranlage(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Inhaltsverzeichnis_PDF) == 0)
                    {
                        // The table of contents is only flagged here and is built after all other
                        // reports, so that it can list them.
                        bIV = true;
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Mischwasserbauwerke_PDF) == 0)
                    {
                        new PDFMischwasserbauwerk(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.MischwasserbauwerkeA102_PDF) == 0)
                    {
                        new PDFMischwasserbauwerkA102(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.MischwasserbauwerkeDetails_PDF) == 0)
                    {
                        new PDFMischwasserbauwerkDetails(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.MischwasserbauwerkeDetailsA102_PDF) == 0)
                    {
                        new PDFMischwasserbauwerkDetailsA102(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Regelblatt19_PDF) == 0)
                    {
                        new PDFRegelblatt19(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Regelblatt19Details_PDF) == 0)
                    {
                        new PDFRegelblatt19Details(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Wasserbilanz_Flaechenbezogen_PDF) == 0)
                    {
                        new PDFWasserbilanzFlaechenbezogen(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Wasserbilanz_Anlagenbezogen_PDF) == 0)
                    {
                        new PDFWasserbilanzAnlagenbezogen(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Mulden_PDF) == 0)
                    {
                        new PDFMulde(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Pumpen_PDF) == 0)
                    {
                        new PDFPumpe(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Parametersaetze_PDF) == 0)
                    {
                        new PDFParameter(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Regenrueckhaltebecken_PDF) == 0)
                    {
                        new PDFRegenrueckhaltebecken(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.RegenrueckhaltebeckenDetails_PDF) == 0)
                    {
                        new PDFRegenrueckhaltebeckenDetails(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Regenklaerbecken_PDF) == 0)
                    {
                        new PDFRegenklaerbecken(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Regenwasserbehandlung_PDF) == 0)
                    {
                        new PDFRegenwasserbehandlung(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.RegenwasserbehandlungDetails_PDF) == 0)
                    {
                        new PDFRegenwasserbehandlungDetails(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.RegenwasserbehandlungEinstauereignisse_PDF) == 0)
                    {
                        new PDFEinstaulisteRWB(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Regenwassernutzung_PDF) == 0)
                    {
                        new PDFRegenwassernutzung(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Rigolen_PDF) == 0)
                    {
                        new PDFRigole(ref manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Transport_PDF) == 0)
                    {
                        new PDFTransport(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Trockenwetterabfluesse_PDF) == 0)
                    {
                        new PDFTrockenwetter(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Regenwetterabfluesse_PDF) == 0)
                    {
                        new PDFRegenwetter(manager);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.SystemoptimierungZusammenfassung) == 0)
                    {
                        new PDFOptimierung(manager.dsKosimProcess);
                    }
                    else if (((string)item["Name"]).CompareTo(ResxStrings.Aussengebiete_PDF) == 0)
                    {
                        new PDFAussengebiet(ref manager);
                    }
                }
            }
            if (bIV)
            {
                // siteOffset is passed so the contents can use the same numbering as the footer
                // counter.
                new PDFInhaltsverzeichnis(manager.dsKosimProcess, siteOffset);
            }
            WriteBookMarks(bIV);
        }

        /// <summary>
        /// Adds a document bookmark for each entry collected in IVInfo.alIVInfo, with the entry's
        /// report name and page number, in list order.
        /// </summary>
        private void WriteBookMarks(bool bIV)
        {
            if (!bIV)
            {
                IVInfo.ReOrganisation(bIV);
            }
            for (int i = 0; i < IVInfo.alIVInfo.Count; i++)
            {
                WriteBookmark(((IVInfo)IVInfo.alIVInfo[i]).berichtsname, ((IVInfo)IVInfo.alIVInfo[i]).seitenzahl, false);
            }

        }

        /// <summary>
        /// Returns false after showing the user a localized error, for example when the file is
        /// locked by an open viewer. The constructor then skips all later steps.
        /// </summary>
        private bool SaveDocumentToFile(string filename)
        {
            bool result = false;
            try
            {
                doc.SaveToFile(filename);
                result = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format(ResxStrings.Schreibfehler, filename) + "\n" + e.Message, ResxStrings.FehlerBeimSpeichern);
                Console.WriteLine(e.Message);
            }

            return result;
        }
        /// <summary>
        /// Process.Start with a document path opens it in the application registered for .pdf.
        /// Failures are reported in a message box and do not propagate.
        /// </summary>
        private void StartDocumentInApplication(string filename)
        {
            try
            {
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception e)
            {
                string title = ResxStrings.FehlerBeimOeffnen;
                MessageBox.Show(string.Format(ResxStrings.Oeffnenfehler, filename) + "\n" + e.Message, title);
                Console.WriteLine(e.Message);
            }
        }



	}

    /// <summary>
    /// Records one table-of-contents or bookmark entry: a report name and its page number. The
    /// static list holds every entry for the current run.
    /// </summary>
    public class IVInfo
    {
        /// <summary>
        /// Shared by all instances, so only one report run can collect entries at a time. Init
        /// replaces it with a new, empty list.
        /// </summary>
        internal static ArrayList alIVInfo;

        internal string berichtsname;
        internal int seitenzahl;

        public IVInfo()
        {
            berichtsname = "";
            seitenzahl = 0;
        }

        public IVInfo(string berichtsname, int seitenzahl)
        {
            this.berichtsname = berichtsname;
            this.seitenzahl = seitenzahl;
        }

        internal static void Init()
        {
            alIVInfo = new ArrayList();
        }

        /// <summary>
        /// Appends in call order. Bookmarks and any later reordering rely on that order.
        /// </summary>
        internal static void SetNewIVInfo(string berichtsname, int seitenzahl)
        {
            IVInfo ivInfo = new IVInfo(berichtsname, seitenzahl);
            alIVInfo.Add(ivInfo);
        }

        /// <summary>
        /// When bIV is true and the list is not empty, moves the last entry to the front and adds
        /// one to the page number of every other entry. Example: [A 3, B 5, C 1] becomes [C 1, A 4,
        /// B 6].
        /// </summary>
        internal static void ReOrganisation(bool bIV)
        {
            if (!bIV)
            {
                return;
            }
            if ((alIVInfo == null) | (alIVInfo.Count == 0))
            {
                return;
            }
            // The last entry is copied to index 0 first, and then its old slot at the end is
            // removed. The count stays the same.
            alIVInfo.Insert(0, alIVInfo[alIVInfo.Count - 1]);
            alIVInfo.RemoveAt(alIVInfo.Count - 1);
            // Index 0 is skipped, so the moved entry keeps its page number and every entry after
            // it is shifted by one page.
            for (int i = 0; i < alIVInfo.Count; i++)
            {
                if (i > 0)
                {
                    ((IVInfo)alIVInfo[i]).seitenzahl = ((IVInfo)alIVInfo[i]).seitenzahl + 1;
                }
            }
        }
    }
}
