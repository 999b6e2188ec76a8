using System;
using System.Drawing;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using System.Collections.Generic;
using System.Text;
using O2S.Components.PDF4NET.Graphics.Shapes;
using System.Resources;
using System.Reflection;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Basisklasse für die Erstellung von PDF-Dokumenten
    /// </summary>
    public class PDFElement
    {
        #region Attributes
        /// <summary>
        /// in dieser Variable wird der Projektname gespeichert
        /// </summary>
        protected static String projektname = "";

        /// <summary>
        /// in dieser Variable wird die Bezeichnung des Rechenlaufs gespeichert
        /// </summary>
        protected static String rechenlaufname = "";

        /// <summary>
        /// in dieser Variable wird der Name des Berichts gespeichert
        /// </summary>
        protected static String berichtsname = "";

        /// <summary>
        /// in dieser Variable wird der Berechnungsmodus gespeichert
        /// </summary>
        protected static String berechnungsmodus = "";

        /// <summary>
        /// Gibt an ob zu bearbeitender Stand im Bericht angezeigt werden soll. False wird keine Anzeige gereneriert.
        /// </summary>
        protected static Boolean bDateOnSite = false;

        /// <summary>
        /// Dieser Wert wird für die Anzeige des zu bearbeitenden Standes benötigt. Das Datum wird als Datum on site
        /// angezeigt, wenn bDateOnSite auf true gesetzt ist.
        /// </summary>
        protected static DateTime dateOnSite = DateTime.Now;

        /// <summary>
        /// in dieser Variable wird Büro oben in den Infos des Projektes gespeichert
        /// </summary>
        protected static String buero1 = "";

        /// <summary>
        /// in dieser Variable wird Büro unten in den Infos des Projektes gespeichert
        /// </summary>
        protected static String buero2 = "";

        /// <summary>
        /// in dieser Variable wird Strasse in den Infos des Projektes gespeichert
        /// </summary>
        protected static String strasse = "";

        /// <summary>
        /// in dieser Variable wird Ort in den Infos des Projektes gespeichert
        /// </summary>
        protected static String ort = "";

        /// <summary>
        /// in dieser Variable wird Telefon in den Infos des Projektes gespeichert
        /// </summary>
        protected static String telefon = "";

        /// <summary>
        /// in dieser Variable wird Fax in den Infos des Projektes gespeichert
        /// </summary>
        protected static String fax = "";

        /// <summary>
        /// in dieser Variable wird E-Mail in den Infos des Projektes gespeichert
        /// </summary>
        protected static String email = "";

        /// <summary>
        /// in dieser Variable wird Bearbeiter in den Infos des Projektes gespeichert
        /// </summary>
        protected static String bearbeiter = "";

        /// <summary>
        /// Pfad des zu verwendenden Logos
        /// </summary>
        protected static String logo = "";

        /// <summary>
        /// Like the other static fields, this value is shared by all instances and persists between
        /// reports until it is set again.
        /// </summary>
        protected static String projectFile = "";

        /// <summary>
        /// – die Simulationsart
        /// </summary>
        protected static Simulationstyp simtype;

        /// <summary>
        /// Die Rohrleitungs-ID
        /// </summary>
        protected static Int32 idRL;

        /// <summary>
        /// Das PDF-Dokument
        /// </summary>
        protected static O2S.Components.PDF4NET.PDFDocument doc;

        /// <summary>
        /// Die PDF-Seite
        /// </summary>
        protected static PDFPage page;

        /// <summary>
        /// Die Root-Bookmark
        /// </summary>
        protected static PDFOutline rootBookmark;

        /// <summary>
        /// Die physikalische Maßeinheit Centimeter
        /// </summary>
        protected PDFCMLogicalUnit cm = new PDFCMLogicalUnit();

        /// <summary>
        /// Die physikalische Maßeinheit Punkt
        /// </summary>
        protected PDFPointLogicalUnit pt = new PDFPointLogicalUnit();

        /// <summary>
        /// Der Stift für die Schriftfarben
        /// </summary>
        protected PDFPen penBlack = new PDFPen(new PDFColor(0, 0, 0), 0.1f);

        /// <summary>
        /// Der Stift für die Schriftfarben
        /// </summary>
        protected PDFPen penBlackSmall = new PDFPen(new PDFColor(0, 0, 0), 0.01f);

        /// <summary>
        /// Der Stift für die Schriftfarben
        /// </summary>
        protected PDFPen penRed = new PDFPen(new PDFColor(255, 0, 0), 0.1f);

        /// <summary>
        /// Der Stift für die Schriftfarben
        /// </summary>
        protected PDFPen penBlue = new PDFPen(new PDFColor(0, 0, 255), 0.1f);

        /// <summary>
        /// Der Stift für die Striche (z. B. Tabelle)
        /// </summary>
        protected PDFPen penLine = new PDFPen(new PDFColor(0, 0, 0), 0.5f);

        /// <summary>
        /// Der Stift für die Striche in Tabellen
        /// </summary>
        protected PDFPen penLineBold = new PDFPen(new PDFColor(0, 0, 0), 1.0f);

        /// <summary>
        /// Der Pinsel schwarz
        /// </summary>
        protected PDFBrush brushBlack = new PDFBrush(new PDFColor(0, 0, 0));

        /// <summary>
        /// Der Pinsel für das Hintergrund in der Tabelle Header
        /// </summary>
        protected PDFBrush brushTableheader = new PDFBrush(new PDFColor(216, 216, 216));

        /// <summary>
        /// Der Pinsel für das Hintergrund von wichtigen Daten
        /// </summary>
        protected PDFBrush brushMark = new PDFBrush(new PDFColor(242, 242, 242));

        /// <summary>
        /// Textformatierungsoptionen
        /// </summary>
        protected PDFTextFormatOptions tfo = new PDFTextFormatOptions();

        /// <summary>
        /// Schrift für den Titel
        /// </summary>
        protected TrueTypeFont fontPTitle = new TrueTypeFont(new Font("Arial", 12, FontStyle.Bold), true, true);

        /// <summary>
        /// Schrift für den Untertitel
        /// </summary>
        protected TrueTypeFont fontBTitle = new TrueTypeFont(new Font("Arial", 9, FontStyle.Bold), true, true);

        /// <summary>
        /// Schrift für den Body
        /// </summary>
        protected TrueTypeFont fontTxt = new TrueTypeFont(new Font("Arial", 7), true, true);

        /// <summary>
        /// Schrift für ds Body
        /// </summary>
        protected TrueTypeFont fontIndicies = new TrueTypeFont(new Font("Arial", 7), true, true);

        /// <summary>
        /// Schrift für ds Body
        /// </summary>
        protected TrueTypeFont fontIndiciesHoch = new TrueTypeFont(new Font("Arial", 5), true, true);

        /// <summary>
        /// Schrift für den Body
        /// </summary>
        protected TrueTypeFont fontTxtBold = new TrueTypeFont(new Font("Arial", 7, FontStyle.Bold), true, true);

        /// <summary>
        /// das Rechteck für den Header
        /// </summary>
        protected RectangleF hps;

        /// <summary>
        /// das Rechteck für das Title
        /// </summary>
        protected RectangleF tps;

        /// <summary>
        /// das Rechteck für das Detail
        /// </summary>
        protected RectangleF dps;

        /// <summary>
        /// das Rechteck für das Footer
        /// </summary>
        protected RectangleF fps;

        /// <summary>
        /// der Startwert von Y (für das aktuele Datensatzt) in der Tabelle wird gespeichert
        /// </summary>
        protected float dsStartY;

        /// <summary>
        /// gesamte Höhe von dem aktuelen Datensatz wird gespeichert
        /// </summary>
        protected float dsHeight;

        /// <summary>
        /// das Y-Wert von dem End der Tabelle (aller Datensätze)
        /// </summary>
        protected float posDSy;

        /// <summary>
        /// das Array mit den Y-Wert der einzelnen Spalten
        /// </summary>
        protected float[] posY;

        /// <summary>
        /// gibt den X-Wert für den Linie, der die Tabelle in 2 Teile schneidet (z. B. in der Darstellung der europäischen Normenreihe)
        /// </summary>
        protected float colLineBld1;

        /// <summary>
        /// gibt den X-Wert für den Linie, der die Spalte 2 von der Spalte 1
        /// </summary>
        protected float colLine1;

        /// <summary>
        /// gibt den X-Wert für den Linie, der die Spalte 3 von den Spalten 1 und 2
        /// </summary>
        protected float colLine2;

        /// <summary>
        /// gibt den Y-Wert für den Anfang des Linie, der die Spalt von bestimmten Spalten
        /// </summary>
        protected float colLine1Top;

        /// <summary>
        /// Die Höhe eines Textfeldes in einer Tabelle
        /// wird für das Frame in den Body benötigt
        /// </summary>
        protected float heightTxt;

        //Dieses Rechteck ist für die Ausschrift des Tabellenkopfs zuständig
        /// <summary>
        /// Das Rechteck für den Header der Tabelle
        /// </summary>
        protected RectangleF rcHeader;

        /// <summary>
        /// Das Rechteck für die Name Beschreibung und Stoffgrößenzuordnung
        /// </summary>
        protected RectangleF cn;

        /// <summary>
        /// Das Rechteck für den Text der Rechenspalte 2
        /// </summary>
        protected RectangleF rcC2Txt;

        /// <summary>
        /// Das Rechteck für den Wert der Rechenspalte 2
        /// </summary>
        protected RectangleF rcC2Wert;

        /// <summary>
        /// Das Rechteck für die Einheit der Rechenspalte 2
        /// </summary>
        protected RectangleF rcC2Einheit;

        /// <summary>
        /// Das Rechteck für den Text der Rechenspalte 3
        /// </summary>
        protected RectangleF rcC3Txt;

        /// <summary>
        /// Das Rechteck für den Wert der Rechenspalte 3
        /// </summary>
        protected RectangleF rcC3Wert;

        /// <summary>
        /// Das Rechteck für die Einheit der Rechenspalte 3
        /// </summary>
        protected RectangleF rcC3Einheit;

        /// <summary>
        /// Das Rechteck für den Text der Rechenspalte 4
        /// </summary>
        protected RectangleF rcC4Txt;

        /// <summary>
        /// Das Rechteck für den Wert der Rechenspalte 4
        /// </summary>
        protected RectangleF rcC4Wert;

        /// <summary>
        /// Das Rechteck für die Einheit der Rechenspalte 4
        /// </summary>
        protected RectangleF rcC4Einheit;

        /// <summary>
        /// Number of text rows a description cell spans. It sets the height of the description box
        /// in both cell writers.
        /// </summary>
        protected int rowsCountBeschreibung;

        /// <summary>
        /// Anzahl der gewuenschten Werte nach dem Komma
        /// </summary>
        protected int COUNTSFSTELLEN;

        /// <summary>
        /// Angezahl der dargestellten Ziffern
        /// </summary>
        protected int COUNTVOLSTELLEN;

        /// <summary>
        /// alle relevanten Resourcen (Excel spez) – hier: Variablen
        /// </summary>
        protected static ResourceManager rmVar = new ResourceManager("Evdania.Kosim.Data.Process.PDFResxVariablen", Assembly.GetExecutingAssembly());

        /// <summary>
        /// alle relevanten Resourcen (Excel spez) – hier: Indicies
        /// </summary>
        protected static ResourceManager rmInd = new ResourceManager("Evdania.Kosim.Data.Process.PDFResxIndicies", Assembly.GetExecutingAssembly());

        /// <summary>
        /// alle relevanten Resourcen (Excel spez) – hier: Einheiten
        /// </summary>
        protected static ResourceManager rmEinh = new ResourceManager("Evdania.Kosim.Data.Process.PDFResxEinheiten", Assembly.GetExecutingAssembly());
        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor der PDF-Klasse
        /// </summary>
        public PDFElement()
        {
            // These options are used for the description cells. Long words are broken and overflow
            // is clipped, so a long description stays inside its box.
            tfo.BreakLongWords = true;
            tfo.Align = TextAlign.LeftTop;
            tfo.Orientation = 0;
            tfo.ClipText = ClipText.Yes;

            // The layout rectangles can only be set once the shared document exists. An instance
            // created before that keeps empty rectangles until InitDocument is called.
            if (doc != null)
            {
                // Always assumes a pipe header line, so the detail area starts one subtitle font
                // size lower than without it.
                InitDocument(true);
            }
        }
        #endregion

        /// <summary>
        /// Umrechnung von Punkt in Cm: Punkt / 28.3f
        /// </summary>
        /// <param name="fPoint"></param>
        /// <returns></returns>
        protected float PointToCm(float fPoint)
        {
            // Punkt-Größe / Umrechnungsfaktor
            return fPoint / 28.3f;
        }

        /// <summary>
        /// Umrechnung von Cm in Punkt: Cm*28.3f
        /// </summary>
        /// <param name="fCm"></param>
        /// <returns></returns>
        protected float CmToPoint(float fCm)
        {
            // Centimeter-Größe * Umrechnungsfaktor
            return fCm * 28.3f;
        }

        /// <summary>
        /// das Rechteck für die Komponenten des PDFDokument berechnen
        /// </summary>
        protected void InitDocument(Boolean bHeaderRL)
        {
            hps = HeadPrintSize();
            tps = TitlePrintSize();
            dps = DetailPrintSize(bHeaderRL);
            fps = FootPrintSize();
        }
        /// <summary>
        /// das Rechteck für den Header berechnen
        /// </summary>
        /// <returns></returns>
        private RectangleF HeadPrintSize()
        {
            RectangleF ps = new RectangleF();

            ps.X = 1.5f;
            ps.Y = 1.4f;
            ps.Height = 3.5f;
            ps.Width = 18;
            return ps;
        }
        /// <summary>
        /// das Rechteck für den Title berechnen
        /// </summary>
        /// <returns></returns>
        private RectangleF TitlePrintSize()
        {
            RectangleF ps = new RectangleF();

            ps.X = 1.5f;
            ps.Y = 4.3f;
            ps.Height = 1.5f;
            ps.Width = 18;
            return ps;
        }
        /// <summary>
        /// das Rechteck für den Detail berechnen
        /// </summary>
        /// <returns></returns>
        private RectangleF DetailPrintSize(Boolean bHeaderRL)
        {
            RectangleF ps = new RectangleF();

            ps.X = 2.5f;
            ps.Y = 5.7f;
            if (bHeaderRL)
            {
                // Lowers the detail area by the 9 pt subtitle font. That is about 0.318 cm, so the
                // top moves from 5.7 cm to about 6.018 cm.
                ps.Y += PointToCm(fontBTitle.Size);
            }
            // The height stays fixed, so with the extra header line the bottom moves down too. It
            // becomes about 27.418 cm instead of 27.1 cm, still above the footer at 27.878 cm.
            ps.Height = 21.4f;
            ps.Width = 17;
            return ps;
        }
        /// <summary>
        /// das Rechteck für den Footer berechnen
        /// </summary>
        /// <returns></returns>
        private RectangleF FootPrintSize()
        {
            RectangleF ps = new RectangleF();

            ps.X = 2.5f;
            ps.Y = 27.878f;
            ps.Height = 1;
            ps.Width = 17;
            return ps;
        }

        /// <summary>
        /// die Zeilenhöhe berechnen
        /// wird für Frame im Body u. ä. benötigt
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="ttf"></param>
        /// <param name="widthSoll"></param>
        protected float GetCellHeight(string txt, TrueTypeFont ttf, float widthSoll)
        {
            //die wir ergeben sich die Höhe des Frame dynamisch in Abhängigkeit von den Texlänge
            float height = 0.0f;
            float widthIst = 0.0f;
            // Null text is measured as a single "W", so a null cell gets the height of one line
            // instead of failing.
            if (txt == null)
                txt = "W";
            widthIst = ttf.MeasureString(txt);
            int countTexZeilen = 0;

            // Text that fits on one line gets exactly the font size as height, with no line gap
            // added.
            if (widthIst <= widthSoll)
                height = ttf.Size;
            else
            {
                // Estimates the wrapped line count from the total text width. Example: a 7 pt font
                // with text 250 wide in a box 100 wide gives 3 lines and 7*3 + 2*2 = 25 in height.
                // Text width and widthSoll must be in the same unit as MeasureString.
                countTexZeilen = (int)(Math.Ceiling(widthIst / widthSoll));
                height = ttf.Size * countTexZeilen + (countTexZeilen - 1) * 2.0f;
            }
            return height;
        }

        /// <summary>
        /// Zeichnet zwei Linien mit vordefiniertem Abstand nach unten oder nach oben.
        /// Wird als Abschluss von einer Titel- bzw. einer Detailzeile verwendet.
        /// Die Parameter PosX und PosY sind in der PDF4Net CM-Einheit die absolute Position in der Seite, wo die Line endet, wenn das Flag fromTop true ist,
        /// oder wo die Line anfängt, wenn das Flag fromTop false ist.
        /// </summary>
        /// <param name="posX">X-Wert der Linie</param>
        /// <param name="posY">Y-Wert der Linie</param>
        /// <param name="distY">Abstand in Y-Richtung der Linie vom Wert posY</param>
        /// <param name="width">Breite der Linie</param>
        /// <param name="fromTop">flag gibt an, ob der Linie nach oben(true), nach unten(false) gezeichnet wird</param>
        /// <returns></returns>
        protected float DrawDoubleLine(float posX, float posY, float distY, float width, bool fromTop)
        {
            float y = 0.0f;   // Abstand zwischen den beiden Linien

            // The gap between the two lines follows the page's logical unit. In point mode it is 2
            // pt; in cm mode it is 2/28.3, about 0.0707 cm.
            if (page.LogicalUnit == pt)
            {
                y = 2;                       // Punkt-Einheit
            }
            else
            {
                y = PointToCm(2.0f);          // Punkt in cm umrechnen
            }

            // The returned y is the second line. With fromTop it lies distY + gap below posY,
            // otherwise the same distance above. Callers use it as the next write position.
            if (fromTop)
            {
                posY += distY;
                page.Canvas.DrawLine(penLine, posX, posY, posX + width, posY);
                posY += y;
                page.Canvas.DrawLine(penLine, posX, posY, posX + width, posY);
            }
            else
            {
                posY -= distY;
                page.Canvas.DrawLine(penLine, posX, posY, posX + width, posY);
                posY -= y;
                page.Canvas.DrawLine(penLine, posX, posY, posX + width, posY);
            }
            return posY;
        }

        /// <summary>
        /// den Defaultwert(den größten Wert) für das Eintragen in das Array berechnen
        /// </summary>
        /// <param name="posDSy"></param>
        protected void RefreshPosY(float posDSy)
        {
            // Puts every column back on the same y so the next record starts level in all columns.
            // The array must already exist or this throws.
            for (int i = 0; i < this.posY.Length; i++)
            {
                this.posY.SetValue(posDSy, i);
            }
        }

        /// <summary>
        /// den größten Wert im Array posY ermitteln
        /// </summary>
        /// <param name="posY"></param>
        protected void RefreshPosDSy(float[] posY)
        {
            // Only ever raises posDSy to the largest column position. Callers that need a lower
            // value, for example after a page change, must assign posDSy directly.
            foreach (float yPos in posY)
            {
                if (this.posDSy < yPos)
                    this.posDSy = yPos;
            }
        }

        /// <summary>
        /// Berechnung des Defaultwert(den nächten Y-Wert) im Array posY;
        /// testen, ob der vorhandene Platz auf der aktuellen Seite noch ausreicht
        /// wenn nicht - neue Seite anlegen
        /// </summary>
        protected virtual void NewDS(Boolean newpage)
        {
            RefreshPosDSy(posY);

            dsStartY = this.posDSy;
            // NewDS(true) leaves out the 2 pt gap because the callers have just written a header
            // that already ends with its own spacing.
            if (!newpage) this.posDSy += PointToCm(2.0f);

            // Space check for the next record uses dsHeight, which EndDS set from the previous
            // record, plus 7 pt reserve. If the previous record fits below the current position,
            // the next one is assumed to fit too.
            if (this.posDSy + dsHeight + PointToCm(7) > dps.Bottom)
            {
                // The border must close the old page before AddPage replaces the shared page
                // field. DrawTableBorder always draws on whatever page currently holds.
                DrawTableBorder();
                page = doc.AddPage();
                WriteHeader();
                // WriteTableHeader assigns posDSy anew from the header line. This reset is needed
                // because RefreshPosDSy can only raise posDSy, never lower it back to the top of
                // the new page.
                WriteTableHeader();
                this.posDSy += PointToCm(2.0f);
            }
            // Levels all columns at the new start position, which is on the new page after a
            // break.
            RefreshPosY(posDSy);
        }

        /// <summary>
        /// Berechnung des Defaultwert(den nächten Y-Wert) im Array posY;
        /// testen, ob der vorhandene Platz auf der aktuellen Seite noch ausreicht
        /// wenn nicht - neue Seite anlegen
        /// </summary>
        protected virtual void NewDS()
        {
            RefreshPosDSy(posY);

            dsStartY = this.posDSy;
            this.posDSy += PointToCm(2.0f);

            if (this.posDSy + dsHeight + PointToCm(7) > dps.Bottom)
            {
                DrawTableBorder();
                page = doc.AddPage();
                WriteHeader();
                WriteTableHeader();
                this.posDSy += PointToCm(2.0f);
            }
            // Same as NewDS(false); this overload always adds the 2 pt gap before the record.
            RefreshPosY(posDSy);
        }

        /// <summary>
        /// Berechnung des Defaultwert(den nächten Y-Wert) im Array posY;
        /// wenn der freie Platz auf der aktuellen Seite nicht ausreicht, neue Seite anlegen
        /// Schattenrechteck nach dem Übersprung in die neue Seite für den Titel zeichnen
        /// </summary>
        protected virtual void NewDS_Summary()
        {
            // NewDS runs first so the shading lands on the new page if a page break happened.
            NewDS();

            RectangleF r = dps;
            // Converting heightTxt to points, adding 2 pt and converting back gives one row plus
            // its 2 pt gap in cm. The factor 1 keeps it to a single row.
            r.Height = 1 * PointToCm(CmToPoint(this.heightTxt) + 2.0f);
            // Starts 2 pt above the first column's position so the shading covers the gap that
            // NewDS just added above the row.
            r.Y = this.posY[0] - PointToCm(2.0f);
            // Fill first, then outline, so the border stays visible on top of the shading.
            page.Canvas.DrawRectangle(null, brushMark, r);
            page.Canvas.DrawRectangle(penLine, null, r);
        }

        /// <summary>
        /// für die Adressen der Linien gewisse Werte
        /// vordefinieren, wenn noch kein Datensatz übergeben wurde
        /// </summary>
        protected virtual void EndDS()
        {
            //den größten Wert im X-Array ermitteln
            RefreshPosDSy(posY);
            // A record that ended above its start, for example after a page change reset posDSy,
            // counts as height 0. That keeps the next space check from using a negative height.
            if (posDSy < dsStartY)
                dsHeight = 0;
            else
                dsHeight = posDSy - dsStartY;

            // The 7 pt gap after each record is the same reserve NewDS checks and DrawTableBorder
            // subtracts again. Changing one means changing all three.
            this.posDSy += PointToCm(7.0f);
            RefreshPosY(posDSy);
        }

        /// <summary>
        /// In den Detail-Blöcken wird immer nach der neuen Seite die Titelzeile der Tabelle geschrieben
        /// </summary>
        /// <param name="firstDS">Jeder Block soll einen Tabellentitel haben; das Flag gibt an, ob es zu tun ist</param>
        /// <param name="tableHeader">es wird genau dieser Text im Kopf der Tabelle gesetzt</param>
        protected void NewDSDetails(ref Boolean firstDS, string tableHeader)
        {
            page = doc.AddPage();
            if (firstDS)  // für jedes Block-e die erste Page, dem TOC hinzufügen
            {
                // The bookmark uses the 1-based number of the page just added. It is set only for
                // the first page of a block, and the flag is cleared through ref so later pages of
                // the block get none.
                WriteBookmark(PDFElement.berichtsname, doc.Pages.Count, true);
                firstDS = false;
            }
            WriteHeader();
            WriteDetailsTableHeader(tableHeader);
            // WriteDetailsTableHeader(string) already adds 2 pt, so the first row starts 4 pt
            // below the header lines.
            this.posDSy += PointToCm(2.0f);

            RefreshPosY(posDSy);
        }

        /// <summary>
        /// für die Adressen der Linien gewisse Werte
        /// vordefinieren, wenn noch kein Datensatz übergeben wurde
        /// </summary>
        protected void EndDSDetails()
        {
            // Only collects the lowest column before drawing the frame. It adds no 7 pt, so the
            // frame bottom is 9 pt above the last row.
            RefreshPosDSy(posY);
            //für die Erstellung der Linien nach unten die Y-Koordinate in die die
            //Adresse reinschreiben
            DrawTableBorder();
        }

        /// <summary>
        /// In den Detail-Blöcken wird immer nach der neuen Seite die Titelzeile der Tabelle geschrieben
        /// </summary>
        /// <param name="firstPage">Jeder Block soll einen Tabellentitel haben; das Flag gibt an, ob es zu tun ist</param>
        protected virtual void NewPage(ref Boolean firstPage, string tableHeader)
        {
            page = doc.AddPage();
            if (firstPage)  // für jedes Block-e die erste Page, dem TOC hinzufügen
            {
                WriteBookmark(PDFElement.berichtsname, doc.Pages.Count, true);
                firstPage = false;
            }
            WriteHeader();
            WriteDetailsTableHeader(tableHeader);
            // Columns are leveled below the header before the column names are written, so they
            // start at the same y.
            RefreshPosY(posDSy);
            WriteColumnNames();
            // NewDS(true) leaves out the extra 2 pt because the header and column names were just
            // written.
            NewDS(true);
        }

        /// <summary>
        /// für die Adressen der Linien gewisse Werte
        /// vordefinieren, wenn noch kein Datensatz übergeben wurde
        /// </summary>
        protected void EndPage()
        {
            RefreshPosDSy(posY);
            //für die Erstellung der Linien nach unten die Y-Koordinate in die die
            //Adresse reinschreiben
            DrawTableBorder();
        }

        /// <summary>
        /// In den Detail-Blöcken wird immer nach der neuen Seite die Titelzeile der Tabelle geschrieben
        /// </summary>
        /// <param name="iPage">Position der einzufügenden Seite</param>
        protected void NewPageIV(ref int iPage, string tableHeader)
        {
            // The page is inserted at position iPage instead of appended. Because iPage is
            // increased afterwards, the next call inserts directly behind this page and keeps the
            // order.
            page = doc.InsertPage(iPage);
            // Only a block inserted at the very front gets a bookmark, and it points to page
            // number 1.
            if (iPage == 0)
            {
                WriteBookmark(PDFElement.berichtsname, iPage + 1, true);
            }
            iPage = iPage + 1;

            WriteHeader();
            WriteDetailsTableHeader(tableHeader);
            // WriteDetailsTableHeader with a text already adds 2 pt, so this adds a second gap.
            // NewDS(true) then adds none.
            this.posDSy += PointToCm(2.0f);
            RefreshPosY(posDSy);
            NewDS(true);
        }

        /// <summary>
        /// für die Adressen der Linien gewisse Werte
        /// vordefinieren, wenn noch kein Datensatz übergeben wurde
        /// </summary>
        protected void EndPageIV()
        {
            RefreshPosDSy(posY);
            //für die Erstellung der Linien nach unten die Y-Koordinate in die die
            //Adresse reinschreiben
            DrawTableBorder();
        }

        protected virtual void DrawTableBorder(float offset)
        {
            // Going back 9 pt undoes the 7 pt that EndDS adds after a record and the 2 pt that
            // NewDS adds before the next one. The frame therefore ends at the last drawn row.
            // Example: posDSy 20.0 cm gives a bottom of about 19.682 cm.
            float yBottom = this.posDSy - PointToCm(9.0f) + offset;
            // The frame always starts at the top of the detail area, not at the table header, so
            // it encloses the header band on every page.
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, yBottom - dps.Top);

            // A column line value of 0 means that separator does not exist. Only positive x
            // positions are drawn, from the line under the header (colLine1Top) down to the frame
            // bottom.
            if (this.colLineBld1 > 0)
                page.Canvas.DrawLine(this.penLineBold, this.colLineBld1, this.colLine1Top, this.colLineBld1, yBottom);

            if (this.colLine1 > 0)
                page.Canvas.DrawLine(this.penLine, this.colLine1, this.colLine1Top, this.colLine1, yBottom);

            if (this.colLine2 > 0)
                page.Canvas.DrawLine(this.penLine, this.colLine2, this.colLine1Top, this.colLine2, yBottom);
        }

        /// <summary>
        /// Im Table Borden wird der vollständige Rahmen der Tabelle mit den Liniendsystemen gezeichnen
        /// </summary>
        protected virtual void DrawTableBorder()
        {
            // Same 9 pt back-off as the overload with offset: 7 pt from EndDS plus 2 pt from
            // NewDS, so the frame closes on the last row rather than on the reserved gap.
            float yBottom = this.posDSy - PointToCm(9.0f);
            page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, yBottom - dps.Top);

            if (this.colLineBld1 > 0)
                page.Canvas.DrawLine(this.penLineBold, this.colLineBld1, this.colLine1Top, this.colLineBld1, yBottom);

            if (this.colLine1 > 0)
                page.Canvas.DrawLine(this.penLine, this.colLine1, this.colLine1Top, this.colLine1, yBottom);

            if (this.colLine2 > 0)
                page.Canvas.DrawLine(this.penLine, this.colLine2, this.colLine1Top, this.colLine2, yBottom);
        }

        /// <summary>
        /// Table Header in den einzelnen Detailbereichen
        /// </summary>
        protected virtual void WriteTableHeader()
        {
            page.Canvas.SetLogicalUnit(this.cm);
            page.Canvas.DrawRectangle(null, brushTableheader, rcHeader);
            page.Canvas.DrawTextBox(PDFElement.berichtsname, fontTxtBold, null, brushBlack, rcHeader.Left, rcHeader.Top, rcHeader.Width, rcHeader.Height, 0, TextAlign.VerticalCenterAndHorizontalCenter);

            // The header band and its double line end at rcHeader.Bottom plus one line gap. The
            // column separators start there.
            this.posDSy = DrawDoubleLine(rcHeader.X, rcHeader.Y, rcHeader.Height, rcHeader.Width, true);
            this.colLine1Top = posDSy;
            this.posDSy += PointToCm(2.0f);

            this.RefreshPosY(this.posDSy);
        }

        /// <summary>
        /// Table Header in den einzelnen Detailbereichen
        /// </summary>
        /// <param name="tableHeader">Zu setzender Table-Header text</param>
        protected void WriteDetailsTableHeader(string tableHeader)
        {
            page.Canvas.SetLogicalUnit(this.cm);
            page.Canvas.DrawRectangle(null, this.brushTableheader, this.rcHeader);
            page.Canvas.DrawTextBox(tableHeader, this.fontTxtBold, null, this.brushBlack, rcHeader.Left, rcHeader.Top, this.rcHeader.Width, rcHeader.Height, 0, TextAlign.VerticalCenterAndHorizontalCenter);

            this.posDSy = DrawDoubleLine(this.rcHeader.X, this.rcHeader.Y, this.rcHeader.Height, this.rcHeader.Width, true);    // die Trennlinie
            // The column separators start at the header's lower line, so they do not cross the
            // header band.
            this.colLine1Top = posDSy;
            this.posDSy += PointToCm(2.0f);
            this.RefreshPosY(this.posDSy);
        }

        /// <summary>
        /// In den Detail-Blöcken wird immer nach der neuen Seite die Titelzeile der Tabelle geschrieben
        /// </summary>
        /// <param name="firstDS">Jeder Block soll einen Tabellentitel haben; das Flag gibt an, ob es zu tun ist</param>
        /// <param name="description">Detailtitel - der gesetzt wird</param>
        protected void NewDSDetails(ref Boolean firstDS, string description, int pageno)
        {
            page = doc.AddPage();
            if (firstDS)  // für jedes Block-e die erste Page, dem TOC hinzufügen
            {
                WriteBookmark(PDFElement.berichtsname, doc.Pages.Count, true);
                firstDS = false;
            }
            WriteHeader();
            WriteDetailsTableHeader(description, pageno);
            // The page-number overload of WriteDetailsTableHeader adds no gap of its own, so this
            // gives the usual 2 pt.
            this.posDSy += PointToCm(2.0f);
            RefreshPosY(posDSy);
        }

        /// <summary>
        /// Details-Overview-Seite - Tabelenkopf schreiben
        /// </summary>
        /// <param name="description">Tabellenhead-Text</param>
        protected void WriteDetailsTableHeader(string description, int pageno)
        {
            // The header text is the description followed by the localized word for page and the
            // number, separated by a comma.
            string header = string.Format("{0}, {1} {2}", description, rmVar.GetString("Seite"), pageno);

            page.Canvas.SetLogicalUnit(this.cm);
            page.Canvas.DrawRectangle(null, this.brushTableheader, this.rcHeader);
            page.Canvas.DrawTextBox(header, this.fontTxtBold, null, this.brushBlack, rcHeader.Left, rcHeader.Top, this.rcHeader.Width, rcHeader.Height, 0, TextAlign.VerticalCenterAndHorizontalCenter);

            this.posDSy = DrawDoubleLine(this.rcHeader.X, this.rcHeader.Y, this.rcHeader.Height, this.rcHeader.Width, true);    // die Trennlinie
            // Unlike the other header overloads, posY is not updated here. The caller must call
            // RefreshPosY before writing cells.
            this.colLine1Top = posDSy;
        }

        /// <summary>
        /// schreibt ein Kommentar rein (Verarbeitungsanweisungen) - spez. Export EP-Optimierungsergenisse
        /// </summary>
        /// <param name="strText">ein Text der geschrieben station soll</param>
        protected virtual void WriteComment(string strText)
        {
            // The comment is drawn at the current table position, indented 1 cm from the title
            // area, one line of 1.2 times the font size high. It does not advance posDSy.
            page.Canvas.DrawTextBox(strText, this.fontTxt, null, this.brushBlack, this.tps.Left + 1, this.posDSy, 13.5f, PointToCm(this.fontTxt.Size * 1.2f), 0, TextAlign.Left);
        }

        /// <summary>
        /// Header in den einzelnen Detailblöcken
        /// Infotexte (Rahmendaten)
        /// </summary>
        protected virtual void WriteHeader()
        {
            string f1 = PDFElement.berichtsname;
            string f2 = "";
            if (PDFElement.bDateOnSite)
            {
                // The date text uses the current culture's long date format after the localized
                // prefix.
                f2 = ProcessManager.rmStr.GetString("Stand") + PDFElement.dateOnSite.ToLongDateString();
            }

            page.Canvas.SetLogicalUnit(this.cm);
            page.Canvas.DrawTextBox(f1, this.fontPTitle, null, this.brushBlack, this.tps.Left, this.tps.Top, 17.5f, PointToCm(this.fontPTitle.Size * 1.2f), 0, TextAlign.Left);
            // Each line goes below the previous one by the font sizes plus a 3 pt gap. The project
            // name sits 15 pt and the calculation mode 27 pt below the title top.
            page.Canvas.DrawTextBox(PDFElement.projektname, this.fontBTitle, null, this.brushBlack, this.tps.Left, this.tps.Top + PointToCm(this.fontPTitle.Size + 3.0f), 13.5f, PointToCm(this.fontBTitle.Size), 0, TextAlign.Left);
            page.Canvas.DrawTextBox(PDFElement.berechnungsmodus, this.fontBTitle, null, this.brushBlack, this.tps.Left, this.tps.Top + PointToCm(this.fontPTitle.Size + this.fontBTitle.Size + 6.0f), 13.5f, PointToCm(this.fontBTitle.Size), 0, TextAlign.Left);
            // The date box is 5.3 cm wide, flush with the right edge of the title area and
            // right-aligned, on the same line as the calculation mode.
            page.Canvas.DrawTextBox(f2, this.fontTxt, null, this.brushBlack, this.tps.Right - 5.3f, this.tps.Top + PointToCm(this.fontPTitle.Size + this.fontBTitle.Size + 6.0f), 5.3f, PointToCm(this.fontBTitle.Size), 0, TextAlign.Right);
        }

        /// <summary>
        /// Dieses Bookmark bezieht sich auf das Detailbereich
        /// es wird für jeden Bereich genau einmal gesetzt (bei der ersten Seite des Bereiches)
        /// </summary>
        /// <param name="bookmark">Bookmark Text</param>
        /// <param name="pageCount">Seitenanzahl</param>
        protected void WriteBookmark(string bookmark, int pageCount, Boolean bIV)
        {
            // Page numbers are 1-based, and 0 or less adds no bookmark at all.
            if (pageCount > 0)
            {
                // In this mode only the information is stored through IVInfo and no outline entry
                // is created.
                if (bIV)
                {
                    IVInfo.SetNewIVInfo(bookmark, pageCount);
                    return;
                }
                // The root entry is created only when the first page is bookmarked. Any later
                // entry expects rootBookmark to exist already from such a call, or this throws.
                if (pageCount == 1)
                {
                    // zu Beginn, die Bookmark "Berichtsseiten"
                    rootBookmark = doc.Outlines.Add(ProcessManager.rmStr.GetString("KOSIM_Bericht"), new PDFColor(System.Drawing.Color.Black), true, OutlineDisplay.Bold, doc.Pages[pageCount - 1], 0);
                }
                // an die Bookmark "Berichtsseiten" werden alle anderen Bookmarks angehängt
                rootBookmark.Outlines.Add(bookmark, new PDFColor(System.Drawing.Color.Black), false, OutlineDisplay.Normal, doc.Pages[pageCount - 1], 0);
            }
        }

        /// <summary>
        /// speziell für EP-Optimierungsberichte
        /// </summary>
        /// <param name="bookmark">Bookmark Text</param>
        /// <param name="pageCount">Seitenanzahl</param>
        protected void WriteBookmark(string bookmark, int pageCount)
        {
            // Only records the information through IVInfo. No outline entry is ever created here.
            if (pageCount > 0)
            {
                IVInfo.SetNewIVInfo(bookmark, pageCount);
            }
        }

        /// <summary>
        /// Spalte der Tabelle mit den Werten, Texte bzw. Einheiten mit besonderen Arten schreiben
        /// </summary>
        /// <param name="txt">eingabe Text</param>
        /// <param name="wert">eingabe Wert</param>
        /// <param name="nachkommastellen"></param>
        /// <param name="einheit">die entspechende Einheit vom Wert</param>
        /// <param name="colnr">Spaltenummer</param>
        /// <param name="font">Schriftart</param>
        /// <param name="doppeltehoehe">Gibt an, ob von den Zellen doppelte Höhe sein sollen</param>
        /// <param name="fce">gibt an, was für ein Text der Schreibende muss (z.b Description ens)</param>
        protected void WriteCell(string txt, object wert, int nachkommastellen, string einheit, int colnr, TrueTypeFont font, bool doppeltehoehe, FCE fce)
        {
            // Despite its name, this overload always draws at double height; the doppeltehoehe
            // argument is not read.
            WriteCellDoppelteHoehe(wert, new Specification(txt, string.Empty, nachkommastellen, einheit, false), colnr, font, fontIndicies, fce);
        }

        /// <summary>
        /// Spalte der Tabelle mit den Werten, Texte bzw. Einheiten schreiben
        /// </summary>
        /// <param name="txt">eingabe Text</param>
        /// <param name="wert">eingabe Wert</param>
        /// <param name="nachkommastellen"></param>
        /// <param name="einheit">die entspechende Einheit vom Wert</param>
        /// <param name="colnr">Spaltenummer</param>
        /// <param name="font">Schriftart</param>
        /// <param name="fce">gibt an, was für ein Text der Schreibende muss (z.b Description ens)</param>
        protected void WriteCell(string txt, object wert, int nachkommastellen, string einheit, int colnr, TrueTypeFont font, FCE fce = FCE.nichtdefiniert)
        {
            WriteCell(wert, new Specification(txt, string.Empty, nachkommastellen, einheit, false), colnr, font, fontIndicies, fce);
        }

        /// <summary>
        /// schreibt Wert, Text bzw. Einheit in den einzelne Zellen der Tabelle und verwendet das auch flag wichtig
        /// </summary>
        /// <param name="txt">eingabe Text</param>
        /// <param name="wert">eingabe Wert</param>
        /// <param name="nachkommastellen">anzahl der gewünschten Ziffern nach dem Komma (falls der Bericht ein Wert ausgibt)</param>
        /// <param name="einheit">die entspechende Einheit vom Wert</param>
        /// <param name="colnr">Spalten nummer</param>
        /// <param name="font">Schriftart</param>
        /// <param name="fce">gibt an, was für ein Text der Schreibende muss (z.b Description ens)</param>
        /// <param name="markBackground">gibt an, ob dieser Bereich als wichtig gekennzeichtnet werden soll</param>
        protected void WriteCell(string txt, object wert, int nachkommastellen, string einheit, int colnr, TrueTypeFont font, FCE fce, bool markBackground)
        {
            WriteCell(wert, new Specification(txt, string.Empty, nachkommastellen, einheit, markBackground), colnr, font, fontIndicies, fce);
        }

        /// <summary>
        /// schreibt Wert, Text bzw. Einheit in den einzelne Zellen der Tabelle und verwendet das auch flag wichtig
        /// </summary>
        /// <param name="txt">eingabe Text</param>
        /// <param name="wert">eingabe Wert</param>
        /// <param name="nachkommastellen"></param>
        /// <param name="einheit">die entspechende Einheit vom Wert</param>
        /// <param name="colnr">Spaltenummer</param>
        /// <param name="font">Schriftart</param>
        /// <param name="fce">gibt an, was für ein Text der Schreibende muss (z.b Description ens)</param>
        /// <param name="important">gibt an, ob dieser Bereich als wichtig gekennzeichtnet werden soll</param>
        protected void WriteCell(string txt, string txtIndicies, object wert, int nachkommastellen, string einheit, int colnr, TrueTypeFont font, TrueTypeFont fontIndicies, FCE fce, string version, bool important = false)
        {
            WriteCell(wert, new Specification(txt, txtIndicies, "", nachkommastellen, einheit, important, version), colnr, font, fontIndicies, fce);
        }

        protected void WriteCell(string txt, string txtIndicies, object wert, int nachkommastellen, string einheit, int colnr, TrueTypeFont font, TrueTypeFont fontIndicies, FCE fce = FCE.nichtdefiniert)
        {
            WriteCell(wert, new Specification(txt, txtIndicies, nachkommastellen, einheit, false), colnr, font, fontIndicies, fce);
        }

        protected void WriteCell(string txt, string txtIndicies, object wert, int nachkommastellen, string einheit, int colnr, TrueTypeFont font, TrueTypeFont fontIndicies, FCE fce, bool markBackground)
        {
            WriteCell(wert, new Specification(txt, txtIndicies, nachkommastellen, einheit, markBackground), colnr, font, fontIndicies, fce);
        }

        /// <summary>
        /// Spalte der Tabelle mit den Werten, Texte bzw. Einheiten schreiben
        /// </summary>
        /// <param name="txt">eingabe Text</param>
        /// <param name="wert">eingabe Wert</param>
        /// <param name="nachkommastellen"></param>
        /// <param name="einheit">die entspechende Einheit vom Wert</param>
        /// <param name="colnr">Spaltenummer</param>
        /// <param name="font">Schriftart</param>
        /// <param name="fce">gibt an, was für ein Text der Schreibende muss (z.b Description ens)</param>
        protected virtual void WriteCellExponential(string txt, object wert, int nachkommastellen, string einheit, int colnr, TrueTypeFont font, FCE fce = FCE.nichtdefiniert)
        {
            if (txt == null) txt = "";
            if (einheit == null) einheit = "";
            switch (colnr)
            {
                case 0:
                    if (wert == null) wert = "";
                    //eine Spalte
                    switch (fce)
                    {
                        case FCE.nichtdefiniert:
                            // Column 0 ignores the abbreviation and unit and draws only the
                            // value's text.
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height, 0, TextAlign.HorizontalLeft);
                            break;
                        case FCE.Bezeichnung:
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height, 0, TextAlign.HorizontalLeft);
                            break;
                        case FCE.Beschreibung:
                            // The box height grows with rowsCountBeschreibung. For 2 rows it is 2
                            // row heights plus 2 pt minus 2 pt, so exactly 2 rows. Column 0 still
                            // moves on by only one row.
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left + PointToCm(5), this.posY[colnr], cn.Width - PointToCm(5), cn.Height * rowsCountBeschreibung + PointToCm(2) * (rowsCountBeschreibung - 1) - PointToCm(2), tfo);
                            break;
                        case FCE.Stoffgroesse:
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height, 0, TextAlign.HorizontalRight);
                            break;
                        default:
                            break;
                    }
                    // Column 0 moves down by one row regardless of the value type. Wrapped
                    // descriptions must reserve their extra rows elsewhere.
                    this.posY[colnr] += cn.Height + PointToCm(2.0f);
                    break;
                case 1:
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC2Txt.Left, this.posY[colnr], rcC2Txt.Width, rcC2Txt.Height, 0, TextAlign.HorizontalLeft);
                    WriteWertInPdfExponential(wert, nachkommastellen, font, rcC2Wert.Left, this.posY[colnr], rcC2Wert.Width, rcC2Wert.Height);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC2Einheit.Left, this.posY[colnr], rcC2Einheit.Width, rcC2Einheit.Height, 0, TextAlign.HorizontalLeft);
                    // Each cell moves only its own column, so columns can end at different heights
                    // until RefreshPosDSy collects the lowest.
                    this.posY[colnr] += rcC2Txt.Height + PointToCm(2.0f);
                    break;
                case 2:
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC3Txt.Left, this.posY[colnr], rcC3Txt.Width, rcC3Txt.Height, 0, TextAlign.HorizontalLeft);
                    WriteWertInPdfExponential(wert, nachkommastellen, font, rcC3Wert.Left, this.posY[colnr], rcC3Wert.Width, rcC3Wert.Height);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC3Einheit.Left, this.posY[colnr], rcC3Einheit.Width, rcC3Einheit.Height, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC3Txt.Height + PointToCm(2.0f);
                    break;
                case 3:
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC4Txt.Left, this.posY[colnr], rcC4Txt.Width, rcC4Txt.Height, 0, TextAlign.HorizontalLeft);
                    WriteWertInPdfExponential(wert, nachkommastellen, font, rcC4Wert.Left, this.posY[colnr], rcC4Wert.Width, rcC4Wert.Height);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC4Einheit.Left, this.posY[colnr], rcC4Einheit.Width, rcC4Einheit.Height, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC4Txt.Height + PointToCm(2.0f);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Table Header in der ganzen Colonne eine Spezifische Alignment schreiben
        /// </summary>
        /// <param name="txt">Zu setzender Table-Header text</param>
        protected void WriteTableHeaderAlign(string txt, int colnr, TrueTypeFont font, FCE fce, TextAlign align)
        {
            if (string.IsNullOrEmpty(txt))
            {
                txt = "";
            }
            // Every header spans the combined width of column 2's text, value and unit boxes,
            // whichever column it is in.
            float bigcolumns = rcC2Txt.Width + rcC2Wert.Width + rcC2Einheit.Width;
            switch (colnr)
            {
                case 0:
                    // Column 0 is not advanced here, unlike columns 1 to 3. The next write into
                    // column 0 overlaps this text unless the caller moves it.
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, cn.Left, this.posY[colnr], bigcolumns, cn.Height, 0, align);
                    break;
                case 1:
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC2Txt.Left, this.posY[colnr], bigcolumns, rcC2Txt.Height, 0, align);
                    this.posY[colnr] += rcC2Txt.Height + PointToCm(2.0f);
                    break;
                case 2:
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC3Txt.Left, this.posY[colnr], bigcolumns, rcC3Txt.Height, 0, align);
                    this.posY[colnr] += rcC3Txt.Height + PointToCm(2.0f);
                    break;
                case 3:
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC4Txt.Left, this.posY[colnr], bigcolumns, rcC4Txt.Height, 0, align);
                    this.posY[colnr] += rcC4Txt.Height + PointToCm(2.0f);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Spalte der Tabelle mit den Werten, Texte bzw. Einheiten schreiben
        /// </summary>
        /// <param name="wert">eingabe Wert</param>
        /// <param name="spec">f</param>
        /// <param name="colnr">Spaltenummer</param>
        /// <param name="font">Schriftart</param>
        /// <param name="fce">gibt an, was für ein Text der Schreibende muss (z.b Description ens)</param>
        private void WriteCellDoppelteHoehe(object wert, Specification spec, int colnr, TrueTypeFont font, TrueTypeFont fontIndicies, FCE fce)
        {
            string txt = spec.Abbreviation;
            var einheit = spec.Einheit;

            if (txt == null) txt = "";
            if (einheit == null) einheit = "";

            // Measured in the main font and converted to cm, so the index starts right after the
            // abbreviation's last character.
            var abbreviationWidth = PointToCm(font.MeasureString(txt));

            switch (colnr)
            {
                case 0:
                    if (wert == null)
                        wert = "";
                    //eine Spalte
                    switch (fce)
                    {
                        case FCE.nichtdefiniert:
                            if (spec.Important)
                            {
                                // The highlight is drawn before the text so the text stays
                                // readable on top of it.
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height * 2);
                            }
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height * 2, 0, TextAlign.HorizontalLeft);
                            break;
                        case FCE.Bezeichnung:
                            float n = 1.0f;
                            // A title wider than the column gets 1.5 times the height, so its
                            // wrapped second line has room. Column 0 still moves on by only a
                            // normal row.
                            if (this.cn.Width < this.PointToCm(font.MeasureString(wert.ToString())))
                                n = 1.5f;

                            if (spec.Important)
                            {
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height * n * 2);
                            }
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height * 2 * n, 0, TextAlign.HorizontalLeft);
                            break;
                        case FCE.Beschreibung:
                            if (spec.Important)
                            {
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height * 2);
                            }
                            // Box height in double-height mode is 2 * height * (rows + 1) plus
                            // (rows - 1) gaps minus one gap. For rows = 1 that is 4 row heights.
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left + PointToCm(5), this.posY[colnr], cn.Width - PointToCm(5), cn.Height * 2 * (rowsCountBeschreibung + 1) + PointToCm(2) * (rowsCountBeschreibung - 1) - PointToCm(2), tfo);
                            break;
                        case FCE.Stoffgroesse:
                            if (spec.Important)
                            {
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height * 2);
                            }
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height * 2, 0, TextAlign.HorizontalRight);
                            break;
                        default:
                            break;
                    }
                    // Every double-height cell moves the column down by two rows plus the usual 2
                    // pt.
                    this.posY[colnr] += cn.Height * 2 + PointToCm(2.0f);
                    break;
                case 1:
                    if (spec.Important)
                    {
                        page.Canvas.DrawRectangle2(null, this.brushMark, this.rcC2Txt.Left, this.posY[colnr], this.rcC2Txt.Width + this.rcC2Wert.Width + this.rcC2Einheit.Width, this.rcC2Txt.Height * 2);
                    }
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC2Txt.Left, this.posY[colnr], rcC2Txt.Width, rcC2Txt.Height * 2, 0, TextAlign.HorizontalLeft);
                    if (!string.IsNullOrEmpty(spec.Index))
                    {
                        page.Canvas.DrawTextBox(spec.Index, fontIndicies, null, brushBlack, rcC2Txt.Left + abbreviationWidth, this.posY[colnr], rcC2Txt.Width - abbreviationWidth, rcC2Txt.Height * 2, 0, TextAlign.Left);
                    }
                    this.WriteWertInPdf(wert, spec.Nachkommastellen, font, rcC2Wert.Left, this.posY[colnr], rcC2Wert.Width, rcC2Wert.Height * 2, spec.Formatting);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC2Einheit.Left, this.posY[colnr], rcC2Einheit.Width, rcC2Einheit.Height * 2, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC2Txt.Height * 2 + PointToCm(2.0f);
                    break;
                case 2:
                    if (spec.Important)
                    {
                        page.Canvas.DrawRectangle2(null, this.brushMark, this.rcC3Txt.Left, this.posY[colnr], this.rcC3Txt.Width + this.rcC3Wert.Width + this.rcC3Einheit.Width, this.rcC3Txt.Height * 2);
                    }
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC3Txt.Left, this.posY[colnr], rcC3Txt.Width, rcC3Txt.Height * 2, 0, TextAlign.HorizontalLeft);
                    if (!string.IsNullOrEmpty(spec.Index))
                    {
                        page.Canvas.DrawTextBox(spec.Index, fontIndicies, null, brushBlack, rcC3Txt.Left + abbreviationWidth, this.posY[colnr], rcC3Txt.Width - abbreviationWidth, rcC3Txt.Height * 2, 0, TextAlign.Left);
                    }
                    this.WriteWertInPdf(wert, spec.Nachkommastellen, font, rcC3Wert.Left, this.posY[colnr], rcC3Wert.Width, rcC3Wert.Height * 2, spec.Formatting);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC3Einheit.Left, this.posY[colnr], rcC3Einheit.Width, rcC3Einheit.Height * 2, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC3Txt.Height * 2 + PointToCm(2.0f);
                    break;
                case 3:
                    if (spec.Important)
                    {
                        page.Canvas.DrawRectangle2(null, this.brushMark, this.rcC4Txt.Left, this.posY[colnr], this.rcC4Txt.Width + this.rcC4Wert.Width + this.rcC4Einheit.Width, this.rcC4Txt.Height * 2);
                    }
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC4Txt.Left, this.posY[colnr], rcC4Txt.Width, rcC4Txt.Height * 2, 0, TextAlign.HorizontalLeft);
                    // In column 3 the index width is clamped to 0 for abbreviations wider than
                    // their box.
                    float indicesLeft = rcC4Txt.Width - abbreviationWidth > 0 ? rcC4Txt.Width - abbreviationWidth : 0;
                    if (!string.IsNullOrEmpty(spec.Index))
                    {
                        page.Canvas.DrawTextBox(spec.Index, fontIndicies, null, brushBlack, rcC4Txt.Left + abbreviationWidth, this.posY[colnr], indicesLeft, rcC4Txt.Height * 2, 0, TextAlign.Left);
                    }
                    this.WriteWertInPdf(wert, spec.Nachkommastellen, font, rcC4Wert.Left, this.posY[colnr], rcC4Wert.Width, rcC4Wert.Height * 2, spec.Formatting);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC4Einheit.Left, this.posY[colnr], rcC4Einheit.Width, rcC4Einheit.Height * 2, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC4Txt.Height * 2 + PointToCm(2.0f);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// speziell für den zweispaltigen Chart
        /// </summary>
        /// <param name="colnr"></param>
        /// <param name="txt"></param>
        /// <param name="font"></param>
        public void WrteWholeCol(int colnr, string txt, TrueTypeFont font)
        {
            // Breite des Textes ermitteln
            // Nicht benutzt
            float f1 = PointToCm(font.MeasureString(txt));
            float f2 = 0.0f;

            switch (colnr)
            {
                case 3:
                    // With f2 at 0 the text spans the full width of column 4, from the text box to
                    // the end of the unit box.
                    float b4 = rcC4Wert.Width + rcC4Txt.Width + rcC4Einheit.Width - PointToCm(f2);
                    float l4 = rcC4Txt.Left + PointToCm(f2);
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, l4, this.posY[colnr], b4, rcC4Wert.Height * 2, this.tfo);
                    // The box is drawn two rows high, but the column moves down only one row plus
                    // 2 pt.
                    this.posY[colnr] += rcC4Wert.Height + PointToCm(2.0f);
                    break;
            }
        }

        /// <summary>
        /// Spalte der Tabelle mit den Werten, Texte bzw. Einheiten schreiben
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="spec"></param>
        /// <param name="colnr"></param>
        /// <param name="font"></param>
        private void WriteCell(object wert, Specification spec, int colnr, TrueTypeFont font, TrueTypeFont fontIndicies, FCE fce)
        {
            string txt = spec.Abbreviation;
            var einheit = spec.Einheit;

            if (txt == null) txt = "";
            if (einheit == null) einheit = "";

            var abbreviationWidth = PointToCm(font.MeasureString(txt));
            var versionWidth = 0f;

            if (!string.IsNullOrEmpty(spec.Version))
            {
                // The shift for the version text is the index width in the index font plus one "f"
                // in the main font. With an empty index only the "f" width counts.
                versionWidth = PointToCm(fontIndicies.MeasureString(spec.Index)) + PointToCm(font.MeasureString("f"));
            }

            switch (colnr)
            {
                case 0:
                    if (wert == null)
                        wert = "";
                    //eine Spalte
                    switch (fce)
                    {
                        case FCE.nichtdefiniert:
                            if (spec.Important)
                            {
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height);
                            }
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height, 0, TextAlign.HorizontalLeft);
                            break;
                        case FCE.Bezeichnung:
                            float n = 1.0f;
                            if (this.cn.Width < this.PointToCm(font.MeasureString(wert.ToString())))
                                n = 1.5f;

                            if (spec.Important)
                            {
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height * n);
                            }
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height * n, 0, TextAlign.HorizontalLeft);
                            break;
                        case FCE.Beschreibung:
                            if (spec.Important)
                            {
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height);
                            }
                            // For rows = 2 this is 3 row heights plus 2 pt minus 2 pt, which is 3
                            // row heights. The shading still covers only one row.
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left + PointToCm(5), this.posY[colnr], cn.Width - PointToCm(5), cn.Height * (rowsCountBeschreibung + 1) + PointToCm(2) * (rowsCountBeschreibung - 1) - PointToCm(2), tfo);
                            break;
                        case FCE.Stoffgroesse:
                            if (spec.Important)
                            {
                                page.Canvas.DrawRectangle2(null, this.brushMark, this.cn.Left, this.posY[colnr], this.cn.Width, this.cn.Height);
                            }
                            page.Canvas.DrawTextBox(wert.ToString(), font, null, this.brushBlack, cn.Left, this.posY[colnr], cn.Width, cn.Height, 0, TextAlign.HorizontalRight);
                            break;
                        default:
                            break;
                    }
                    this.posY[colnr] += cn.Height + PointToCm(2.0f);
                    break;
                case 1:
                    if (spec.Important)
                    {
                        // The highlight covers text, value and unit boxes together, from the text
                        // box's left edge.
                        page.Canvas.DrawRectangle2(null, this.brushMark, this.rcC2Txt.Left, this.posY[colnr], this.rcC2Txt.Width + this.rcC2Wert.Width + this.rcC2Einheit.Width, this.rcC2Txt.Height);
                    }
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC2Txt.Left, this.posY[colnr], rcC2Txt.Width, rcC2Txt.Height, 0, TextAlign.HorizontalLeft);

                    if (!string.IsNullOrEmpty(spec.Index))
                    {
                        // The index box starts right after the abbreviation and takes the rest of
                        // the text box's width. An abbreviation wider than the box leaves it a
                        // negative width.
                        page.Canvas.DrawTextBox(spec.Index, fontIndicies, null, brushBlack, rcC2Txt.Left + abbreviationWidth, this.posY[colnr], rcC2Txt.Width - abbreviationWidth, rcC2Txt.Height, 0, TextAlign.Left);
                    }

                    this.WriteWertInPdf(wert, spec.Nachkommastellen, font, rcC2Wert.Left, this.posY[colnr], rcC2Wert.Width, rcC2Wert.Height, spec.Formatting);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC2Einheit.Left, this.posY[colnr], rcC2Einheit.Width, rcC2Einheit.Height, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC2Txt.Height + PointToCm(2.0f);
                    break;
                case 2:
                    if (spec.Important)
                    {
                        page.Canvas.DrawRectangle2(null, this.brushMark, this.rcC3Txt.Left, this.posY[colnr], this.rcC3Txt.Width + this.rcC3Wert.Width + this.rcC3Einheit.Width, this.rcC3Txt.Height);
                    }
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC3Txt.Left, this.posY[colnr], rcC3Txt.Width, rcC3Txt.Height, 0, TextAlign.HorizontalLeft);

                    if (!string.IsNullOrEmpty(spec.Index))
                    {
                        page.Canvas.DrawTextBox(spec.Index, fontIndicies, null, brushBlack, rcC3Txt.Left + abbreviationWidth, this.posY[colnr], rcC3Txt.Width - abbreviationWidth, rcC3Txt.Height, 0, TextAlign.Left);
                    }

                    if (!string.IsNullOrEmpty(spec.Version))
                    {
                        // The version text starts after the abbreviation, the index and a small
                        // gap. Only column 2 draws it.
                        page.Canvas.DrawTextBox(spec.Version, font, null, brushBlack, rcC3Txt.Left + abbreviationWidth + versionWidth, this.posY[colnr], rcC3Txt.Width - abbreviationWidth, rcC3Txt.Height, 0, TextAlign.HorizontalLeft);
                    }

                    this.WriteWertInPdf(wert, spec.Nachkommastellen, font, rcC3Wert.Left, this.posY[colnr], rcC3Wert.Width, rcC3Wert.Height, spec.Formatting);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC3Einheit.Left, this.posY[colnr], rcC3Einheit.Width, rcC3Einheit.Height, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC3Txt.Height + PointToCm(2.0f);
                    break;
                case 3:
                    if (spec.Important)
                    {
                        page.Canvas.DrawRectangle2(null, this.brushMark, this.rcC4Txt.Left, this.posY[colnr], this.rcC4Txt.Width + this.rcC4Wert.Width + this.rcC4Einheit.Width, this.rcC4Txt.Height);
                    }
                    page.Canvas.DrawTextBox(txt, font, null, this.brushBlack, rcC4Txt.Left, this.posY[colnr], rcC4Txt.Width, rcC4Txt.Height, 0, TextAlign.HorizontalLeft);
                    // In column 3 the index width is clamped to 0, so an abbreviation wider than
                    // its box cannot produce a negative width.
                    float indicesLeft = rcC4Txt.Width - abbreviationWidth > 0 ? rcC4Txt.Width - abbreviationWidth : 0;

                    if (!string.IsNullOrEmpty(spec.Index))
                    {
                        page.Canvas.DrawTextBox(spec.Index, fontIndicies, null, brushBlack, rcC4Txt.Left + abbreviationWidth, this.posY[colnr], indicesLeft, rcC4Txt.Height, 0, TextAlign.Left);
                    }
                    
                    this.WriteWertInPdf(wert, spec.Nachkommastellen, font, rcC4Wert.Left, this.posY[colnr], rcC4Wert.Width, rcC4Wert.Height, spec.Formatting);
                    page.Canvas.DrawTextBox(einheit, font, null, this.brushBlack, rcC4Einheit.Left, this.posY[colnr], rcC4Einheit.Width, rcC4Einheit.Height, 0, TextAlign.HorizontalLeft);
                    this.posY[colnr] += rcC4Txt.Height + PointToCm(2.0f);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Leerzeile
        /// </summary>
        protected virtual void SpaceLine()
        {
            // Writing nothing into all four columns moves each column's position down by one row
            // plus 2 pt, leaving a blank line across the table.
            WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert);
            WriteCell(null, null, 3, null, 3, fontTxt, FCE.nichtdefiniert);
        }

        /// <summary>
        /// Kopftext in der Tabellenüberschrift
        /// </summary>
        protected virtual void WriteColumnNames()
        {

        }

        /// <summary>
        /// der Format-Typ des Wertes ermitteln
        /// </summary>
        /// <param name="value">wert</param>
        /// <param name="nachkommastellen">Nachkommastellen</param>
        /// <returns></returns>
        private string GetStringFromType(object value, int nachkommastellen)
        {
            string strValue = null;
            // Only double, int, float and string are formatted. Any other type, including bool,
            // becomes an empty text here.
            switch (value.GetType().FullName)
            {
                case "System.Double":
                    strValue = GetFormatDoubleString((double)value, nachkommastellen);
                    break;
                case "System.Int32":
                    strValue = GetFormatInt32String((int)value, nachkommastellen);
                    break;
                case "System.Single":
                    strValue = GetFormatSingleString((float)value, nachkommastellen);
                    break;
                case "System.String":
                    strValue = (string)value;
                    break;
                default: strValue = "";
                    break;
            }
            return strValue;
        }

        /// <summary>
        /// die Anzahl der gewünschten Ziffern nach dem Komma ermitteln für Int
        /// </summary>
        /// <param name="p"></param>
        /// <param name="nachkommastellen"></param>
        /// <returns></returns>
        private string GetFormatInt32String(int p, int nachkommastellen)
        {
            // Integers always show without decimals and with the culture's group separator,
            // whatever nachkommastellen says. For example, 1234567 gives "1,234,567" in an English
            // culture.
            return p.ToString("#,##0");
        }

        /// <summary>
        /// die Anzahl der gewünschten Ziffern nach dem Komma ermitteln für double
        /// </summary>
        /// <param name="p"></param>
        /// <param name="nachkommastellen"></param>
        /// <returns></returns>
        private string GetFormatDoubleString(double p, int nachkommastellen)
        {
            switch (nachkommastellen)
            {
                case 0: return p.ToString("#,##0");
                case 1: return p.ToString("#,##0.0");
                case 2: return p.ToString("#,##0.00");
                case 3: return p.ToString("#,##0.000");
                case 4: return p.ToString("#,##0.0000");
                // Values outside 0 to 4, including negative ones, use the default general format
                // without grouping.
                default: return p.ToString("");
            }
        }

        /// <summary>
        /// die Anzahl der gewünschten Ziffern nach dem Komma ermitteln für Single
        /// </summary>
        /// <param name="p"></param>
        /// <param name="nachkommastellen"></param>
        /// <returns></returns>
        private string GetFormatSingleString(float p, int nachkommastellen)
        {
            switch (nachkommastellen)
            {
                case 0: return p.ToString("#,##0");
                case 1: return p.ToString("#,##0.0");
                case 2: return p.ToString("#,##0.00");
                case 3: return p.ToString("#,##0.000");
                case 4: return p.ToString("#,##0.0000");
                // As for double: 0 to 4 places are fixed and rounded, everything else uses the
                // general format.
                default: return p.ToString("");
            }
        }

        /// <summary>
        /// jeden PDF-Ausgabe werden hier diese Funktionen aufgerufen
        /// die Anzahl der gewünschten Ziffern  und die Anzahl der dargestellten Ziffern werden hier berücksichtigt
        /// bzw. diese Werte werden aus den Variablen entnommen
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="nachkommastellen"></param>
        /// <param name="font"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        internal void WriteWertInPdf(object wert, int nachkommastellen, TrueTypeFont font, float x, float y, float width, float height)
        {
            // An empty format string selects the default path, which includes the exponent
            // detection.
            WriteWertInPdf(wert, nachkommastellen, font, x, y, width, height, string.Empty);
        }

        /// <summary>
        /// jeden PDF-Ausgabe werden hier diese Funktionen aufgerufen
        /// die Anzahl der gewünschten Ziffern  und die Anzahl der dargestellten Ziffern werden hier berücksichtigt
        /// bzw. diese Werte werden aus den Variablen entnommen
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="nachkommastellen"></param>
        /// <param name="font"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="formatting">C-typ formatting instruction for the output</param>
        internal void WriteWertInPdf(object wert, int nachkommastellen, TrueTypeFont font, float x, float y, float width, float height, string formatting)
        {
            // A null value still draws an empty box, so every value cell is drawn even when it
            // holds no text.
            if (wert == null)
            {
                page.Canvas.DrawTextBox("", font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                return;
            }
            if (wert.GetType().FullName == "System.Single")
            {
                // NaN cannot be found with ==, because NaN never equals itself. Comparing the
                // formatted texts does match, so a NaN float is drawn as an empty, right-aligned
                // cell instead of the text the culture uses for NaN.
                if (((float)wert).ToString() == float.NaN.ToString())
                {
                    page.Canvas.DrawTextBox("", font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                    return;
                }
            }
            // Booleans are shown as localized yes/no words from the variables resource,
            // right-aligned like numbers.
            if (wert.GetType().FullName == "System.Boolean")
            {
                if ((bool)wert)
                {
                    page.Canvas.DrawTextBox(rmVar.GetString("ja_Wort"), font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                    return;
                }
                else
                {
                    page.Canvas.DrawTextBox(rmVar.GetString("nein_Wort"), font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                    return;
                }
            }
            if (wert.GetType().FullName == "System.String")
            {
                String strWert = wert.ToString();
                // Strings of up to 16 characters stay whole. Longer ones are cut to their first 15
                // characters, so a 17-character text shows 15.
                if (strWert.Length > 16)
                {
                    strWert = strWert.Remove(15);
                }
                page.Canvas.DrawTextBox(strWert, font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                return;
            }

            if (string.IsNullOrEmpty(formatting))
            {
                // Scientific notation is detected only in the value's default ToString text. A
                // double such as 1.5E-07 therefore gets the raised exponent, while 0.15 goes
                // through GetStringFromType.
                string[] substr1 = wert.ToString().ToUpper().Split(new char[] { 'E' });

                if (substr1.Length > 1)
                {
                    String strSF = "";
                    try
                    {
                        strSF = (Math.Round(Convert.ToDouble(substr1[0]), 2)).ToString() + "*10";
                    }
                    catch { }
                    String strExponenent = "";
                    Int32 iIndex = -1;
                    // A leading '+' in the exponent is removed. "E+05" shows as "05", while "E-05"
                    // keeps its sign.
                    iIndex = substr1[1].IndexOf('+');
                    if (iIndex == -1)
                    {
                        strExponenent = substr1[1];
                    }
                    else
                    {
                        strExponenent = substr1[1].Remove(iIndex, 1);	// der kleinere Exponent
                    }

                    // Both boxes share the same right edge. The exponent sits top right, and the
                    // mantissa box is narrowed by the exponent's width so the two do not overlap.
                    var widthIndex = PointToCm(fontIndiciesHoch.MeasureString(strExponenent));

                    page.Canvas.DrawTextBox(strExponenent, fontIndiciesHoch, null, this.brushBlack, x, y, width, height, 0, TextAlign.RightTop);      // der kleinere Exponent
                    // Assumes the mantissa fits in width minus the exponent width. Longer text is
                    // laid out by the library within that box.
                    page.Canvas.DrawTextBox(strSF, font, null, this.brushBlack, x, y, width - widthIndex, height, 0, TextAlign.HorizontalRight);        // der Rest
                }
                else
                {
                    page.Canvas.DrawTextBox(GetStringFromType(wert, nachkommastellen), font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                }
            }
            else
            {
                // When a format string is given, only float values are drawn. Double, int or other
                // values with a format produce no text at all.
                if (wert.GetType().FullName == "System.Single")
                {
                    string strWert = "";
                    try
                    {
                        // A format string that float.ToString rejects leaves strWert empty, so an
                        // empty cell is drawn instead of throwing.
                        strWert = Convert.ToSingle(wert).ToString(formatting);
                    }
                    catch (Exception) { }

                    page.Canvas.DrawTextBox(strWert, font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                }
            }
        }

        /// <summary>
        /// Spalte der Tabelle mit den Werten, Texte bzw. Einheiten schreiben (exponentiell)
        /// </summary>
        /// <param name="wert"></param>
        /// <param name="nachkommastellen"></param>
        /// <param name="font"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        internal void WriteWertInPdfExponential(object wert, int nachkommastellen, TrueTypeFont font, float x, float y, float width, float height)
        {
            string strWert = "";
            if (wert == null)
            {
                page.Canvas.DrawTextBox("", font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                return;
            }
            if (wert.GetType().FullName == "System.Single")
            {
                if (((float)wert).ToString() == float.NaN.ToString())
                {
                    page.Canvas.DrawTextBox("", font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                    return;
                }
                // "0.00E00" keeps two mantissa decimals and at least two exponent digits. For
                // example, 12345f becomes "1.23E04", which then always takes the exponent branch below.
                strWert = ((float)wert).ToString("0.00E00");
            }
            // Values that are not float, or not formatted above, fall back to their own ToString.
            // Whether they split on 'E' or ',' depends on that text.
            if (strWert == "")
            {
                strWert = wert.ToString();
            }


            // Scientific text like "1.5E-07" splits into "1.5" and "-07". The mantissa is rounded
            // to 2 places and "*10" is added. The exponent is drawn separately in the small raised
            // font.
            string[] substr1 = strWert.ToUpper().Split(new char[] { 'E' });
            if (substr1.Length > 1)
            {
                String strSF = "";
                try
                {
                    strSF = (Math.Round(Convert.ToDouble(substr1[0]), 2)).ToString() + "*10";
                }
                catch { }
                String strExponenent = "";
                // The exponent must have its '+' removed so that the raised text and its measured
                // width agree.
                Int32 iIndex = -1;
                iIndex = substr1[1].IndexOf('+');
                if (iIndex == -1)
                {
                    strExponenent = substr1[1];
                }
                else
                {
                    strExponenent = substr1[1].Remove(iIndex, 1);
                }

                var widthIndex = PointToCm(fontIndiciesHoch.MeasureString(strExponenent));

                page.Canvas.DrawTextBox(strExponenent, fontIndiciesHoch, null, this.brushBlack, x, y, width, height, 0, TextAlign.RightTop);     // der kleinere Exponent
                page.Canvas.DrawTextBox(strSF, font, null, this.brushBlack, x, y, width - widthIndex, height, 0, TextAlign.HorizontalRight);                          // der Rest
                // An exponent value is never passed to the normal type formatting, so
                // nachkommastellen has no effect on it.
                return;
            }
            else
            {
                // Covers a text with no 'E' that uses a comma as decimal separator. Worked
                // example: "0,000123" splits into "0" and "000123". There are 6 fractional digits, so
                // n = 6 and the cell shows "123*10" with a raised "-06".
                substr1 = strWert.ToUpper().Split(new char[] { ',' });  //Wenn die Werte sehr klein z.B 1.14286E-06 und alle Stellen vor der letzten Nullstelle
                if (substr1.Length > 1)
                {
                    // Only values whose integer part is 0 are shown as a mantissa with a raised
                    // exponent. Any other integer part goes through the normal type formatting.
                    // Convert.ToInt32 throws if the part before the comma is not a whole number.
                    if (Convert.ToInt32(substr1[0]) == 0)
                    {
                        string nachKomma = substr1[1];

                        Int32 nachKommaLastNullIndex = nachKomma.LastIndexOf("0");
                        // If the fractional digits end in '0', the last zero is the final
                        // character and the normal formatting is used instead of the exponent
                        // form.
                        if (nachKommaLastNullIndex < nachKomma.Length - 1)
                        {
                            int n = nachKomma.Length;
                            string strValue = nachKomma.Remove(0, nachKommaLastNullIndex + 1) + "*10";

                            var exponent = "";
                            // The exponent text is built only when n is below 10. From 10 upwards
                            // it stays empty, its width is 0 and only the "...*10" part is drawn.
                            if (n < 10)
                            {
                                exponent = "-0" + n.ToString();
                            }

                            // With an empty exponent its width is 0 and the mantissa uses the
                            // whole box.
                            var widthIndex = PointToCm(fontIndiciesHoch.MeasureString(exponent.ToString()));

                            page.Canvas.DrawTextBox(exponent.ToString(), fontIndiciesHoch, null, this.brushBlack, x, y, width, height, 0, TextAlign.RightTop);     // der kleinere Exponent
                            page.Canvas.DrawTextBox(strValue, font, null, this.brushBlack, x, y, width - widthIndex, height, 0, TextAlign.HorizontalRight);                          // der Rest
                            return;
                        }
                        else
                        {
                            // Formatted with the requested decimal places from the original value,
                            // not from the text used for detection.
                            page.Canvas.DrawTextBox(GetStringFromType(wert, nachkommastellen), font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                            return;
                        }
                    }
                    else
                    {
                        page.Canvas.DrawTextBox(GetStringFromType(wert, nachkommastellen), font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                        return;
                    }
                }
                else
                {
                    page.Canvas.DrawTextBox(GetStringFromType(wert, nachkommastellen), font, null, this.brushBlack, x, y, width, height, 0, TextAlign.HorizontalRight);
                    return;
                }
            }
        }

        /// <summary>
        /// zeilenweise die Daten schreiben
        /// </summary>
        /// <param name="section">Abschnitt (z.B. Ergebnisse)</param>
        /// <param name="description">Beschreibung</param>
        /// <param name="abbreviation">Kurzform (dient auch als Schlüssel für die Resource)</param>
        /// <param name="wert">Wert</param>
        /// <param name="nachkommastellen">Rundung</param>
        /// <param name="einheit">Einheit der Kurzform (wird auch über Schlüssel geholt)</param>
        protected void WriteDetailLine(string section, string description, string abbreviation, object wert, int nachkommastellen, string einheit)
        {
            WriteDetailLine(section, description, wert, new Specification(abbreviation, string.Empty, nachkommastellen, einheit, false));
        }

        /// <summary>
        /// zeilenweise die Daten schreiben
        /// </summary>
        /// <param name="section">Abschnitt (z.B. Ergebnisse)</param>
        /// <param name="description">Beschreibung</param>
        /// <param name="abbreviation">Kurzform (dient auch als Schlüssel für die Resource)</param>
        /// <param name="wert">Wert</param>
        /// <param name="nachkommastellen">Rundung</param>
        /// <param name="einheit">Einheit der Kurzform (wird auch über Schlüssel geholt)</param>
        protected void WriteDetailLine(string section, string description, string abbreviation, string index, object wert, int nachkommastellen, string einheit)
        {
            WriteDetailLine(section, description, wert, new Specification(abbreviation, index, nachkommastellen, einheit, false));
        }

        protected void WriteImportantDetailLine(string section, string description, string abbreviation, string index, object wert, int nachkommastellen, string einheit)
        {
            // Same as WriteDetailLine, but the description and value cells get the highlight
            // background.
            WriteDetailLine(section, description, wert, new Specification(abbreviation, index, nachkommastellen, einheit, true));
        }

        protected void WriteImportantDetailLine(string section, string description, string abbreviation, object wert, int nachkommastellen, string einheit)
        {
            WriteDetailLine(section, description, wert, new Specification(abbreviation, string.Empty, nachkommastellen, einheit, true));
        }

        /// <summary>
        /// zeilenweise die Daten schreiben
        /// </summary>
        /// <param name="section">Abschnitt (z.B. Ergebnisse)</param>
        /// <param name="description">Beschreibung</param>
        /// <param name="abbreviation">Kurzform (dient auch als Schlüssel für die Resource)</param>
        /// <param name="wert">Wert</param>
        /// <param name="formatting">Formatierung</param>
        /// <param name="einheit">Einheit der Kurzform (wird auch über Schlüssel geholt)</param>
        protected void WriteDetailLine(string section, string description, string abbreviation, object wert, string formatting, string einheit)
        {
            // This overload always marks the line as important and sets decimals to 0. The value
            // is then shown through the format string.
            WriteDetailLine(section, description, wert, new Specification(abbreviation, string.Empty, formatting, einheit, true));
        }

        /// <summary>
        /// in einer Spalte Wert setzen
        /// </summary>
        /// <param name="column">column</param>
        /// <param name="abbreviation"></param>
        /// <param name="wert"></param>
        /// <param name="nachkommastellen"></param>
        /// <param name="einheit"></param>
        protected void WriteDataCell(int column, string abbreviation, string index, object wert, int nachkommastellen, string einheit)
        {
            WriteDataCell(column, wert, new Specification(abbreviation, index, nachkommastellen, einheit, false));
        }

        /// <summary>
        /// in einer Spalte Wert setzen
        /// </summary>
        /// <param name="column">column</param>
        /// <param name="abbreviation"></param>
        /// <param name="wert"></param>
        /// <param name="nachkommastellen"></param>
        /// <param name="einheit"></param>
        protected void WriteDataCell(int column, string abbreviation, object wert, int nachkommastellen, string einheit)
        {
            WriteDataCell(column, wert, new Specification(abbreviation, string.Empty, nachkommastellen, einheit, false));
        }

        /// <summary>
        /// ans passende Stelle in der Tabelle eine neutrale Zelle setzen
        /// </summary>
        /// <param name="column">die aktuelle Position in der Tabelle, wo die Darstellung von dem Wert festgelegt wird</param>
        protected void WriteEmptyCell(int column)
        {
            // Moves only the given column down one row, so that column stays aligned with its
            // neighbours.
            WriteCell(null, null, 3, null, column, fontTxt, FCE.nichtdefiniert);
        }

        /// <summary>
        /// Titel für ein Unterabschnitt setzen
        /// Es spielt für die Berechnung der Rechenspalten keine Rolle
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="wert">Stoffgrößen Titel</param>
        protected void WriteTitleCell(int column, object wert)
        {
            WriteCell(null, wert, 0, null, column, fontTxtBold, FCE.Bezeichnung);
        }

        /// <summary>
        /// Titel für Stoffgrößen setzen
        /// Es spielt für die Berechnung der Rechenspalten keine Rolle
        /// </summary>
        /// <param name="column">Spalte</param>
        /// <param name="wert">Stoffgrößen Titel</param>
        protected void WriteSGCell(int column, object wert = null)
        {
            WriteCell(null, wert, 0, null, column, fontTxt, FCE.Stoffgroesse);
        }

        /// <summary>
        /// Beschreibung zum Wert
        /// </summary>
        /// <param name="column"></param>
        /// <param name="title"></param>
        /// <param name="wert"></param>
        protected void WriteDescriptionCell(int column, string title, object wert)
        {
            // A failed resource lookup or drawing step skips the cell, and the column's position
            // then stays where it was.
            try
            {
                string strTitle = null;
                if (!string.IsNullOrEmpty(title))
                {
                    // The title text is a resource key, not the displayed text. Keys that are not
                    // found yield null, which is drawn as empty.
                    strTitle = rmVar.GetString(title);
                }
                WriteCell(strTitle, wert, 0, null, column, fontTxt, FCE.Beschreibung);
            }
            catch (Exception) { }
        }

        protected void WriteTextCell(int column, string title)
        {
            try
            {
                string strTitle = null;
                if (!string.IsNullOrEmpty(title))
                {
                    strTitle = rmVar.GetString(title);
                }
                // The localized text is passed as the cell value, so column 0 draws it through the
                // value path.
                WriteCell(null, strTitle, 0, null, column, fontTxt, FCE.nichtdefiniert);
            }
            catch (Exception) { }
        }

        protected void InitRectanglesForData(int column, float widthText, float widthEinheit)
        {
            switch (column)
            {
                case 1:
                    // Column 2's cells lie between the bold separator and the first thin
                    // separator, so both must be set before this call.
                    InitRectanglesForData(widthText, widthEinheit, this.colLineBld1, this.colLine1, ref this.rcC2Txt, ref this.rcC2Wert, ref this.rcC2Einheit);
                    break;
                case 2:
                    // With no third separator, column 3 reaches to the right edge of the header,
                    // which gives a two-value-column layout.
                    InitRectanglesForData(widthText, widthEinheit, this.colLine1, this.colLine2 > 0 ? this.colLine2 : this.rcHeader.Right, ref this.rcC3Txt, ref this.rcC3Wert, ref this.rcC3Einheit);
                    break;
                case 3:
                    InitRectanglesForData(widthText, widthEinheit, this.colLine2, this.rcHeader.Right, ref this.rcC4Txt, ref this.rcC4Wert, ref this.rcC4Einheit);
                    break;
            }
        }

        //schreibt die einzelnen Zeilen (Spalten), die zusammen ein Zuordungsparameter beschreiben 
        //z.B. Symbol, Beschreibung, Einheit, Berechnungswert
        private void WriteDataCell(int column, object wert, Specification spec)
        {
            try
            {
                string strTitel = null;
                if (!string.IsNullOrEmpty(spec.Abbreviation))
                {
                    strTitel = rmVar.GetString(spec.Abbreviation);
                }
                string strIndicies = null; ;
                if (!string.IsNullOrEmpty(spec.Index))
                {
                    strIndicies = rmInd.GetString(spec.Index);
                }
                // Units are always looked up, with no empty check. A null unit key throws here and
                // the whole cell is skipped by the catch.
                string strEinheit = rmEinh.GetString(spec.Einheit);
                // The looked-up texts replace the keys, while format, decimals and the important
                // flag are carried over unchanged.
                WriteCell(wert, new Specification(strTitel, strIndicies, spec.Formatting, spec.Nachkommastellen, strEinheit, spec.Important), column, fontTxt, fontIndicies, FCE.nichtdefiniert);
            }
            catch (Exception) { }
        }

        private void WriteDetailLine(string section, string description, object wert, Specification spec)
        {
            try
            {
                string strSection = null;
                if (!string.IsNullOrEmpty(section))
                {
                    strSection = rmVar.GetString(section);
                }
                // The description is a required resource key. If it is null, the lookup throws and
                // both section and description cells are skipped.
                string strDescription = rmVar.GetString(description); ;
                WriteCell(null, strSection, 3, null, 0, fontTxt, FCE.nichtdefiniert);   //////bestimmt also in welche Spalte wo rein soll
                // Only the description cell carries the important flag, so the highlight shows in
                // column 1 and in the data cell, not in the section cell.
                WriteCell(strDescription, null, 3, null, 1, fontTxt, FCE.nichtdefiniert, spec.Important);

            }
            catch (Exception) { }

            //in die letzten beiden Spalten die Abkürzung und Einheit ergänzen
            WriteDataCell(2, wert, spec);
        }

        /// <summary>
        /// Selects how column 0 draws its value: plain, as a title, as a wrapped description, or
        /// right-aligned as a material quantity.
        /// </summary>
        protected enum FCE
        {
            nichtdefiniert,
            Bezeichnung,
            Beschreibung,
            Stoffgroesse
        }

        private void InitRectanglesForData(float widthText, float widthEinheit, float left, float right, ref RectangleF rectText, ref RectangleF rectWert, ref RectangleF rectEinheit)
        {
            // Worked example: left 10, right 15, text width 2, unit width 1. The 2 pt gap is about
            // 0.0707 cm, so text runs from 10.071, the unit from 13.929, and the value from 12.141
            // with width 1.717.
            float distance = PointToCm(2.0f);
            rectText.X = left + distance;
            rectText.Width = widthText;
            // All three boxes share heightTxt, so it must be set before the rectangles are built.
            rectText.Height = this.heightTxt;

            // The unit is right-aligned in the column, one gap inside the right border.
            rectEinheit.X = right - widthEinheit - distance;
            rectEinheit.Width = widthEinheit;
            rectEinheit.Height = this.heightTxt;

            rectWert.X = rectText.Right + distance;
            rectWert.Height = this.heightTxt;
            // The value takes all remaining space, with one gap on each side between text and
            // unit. A text and unit too wide for the column make this width negative.
            rectWert.Width = (rectEinheit.Left - 2 * distance) - rectText.Right;
        }

        /// <summary>
        /// Holds the cell parts for one value: abbreviation, index, format, decimals, unit,
        /// highlight and version. The setters are private, so it cannot change after construction.
        /// </summary>
        private class Specification
        {
            public Specification(string abbreviation, string index, int nachkommastellen, string einheit, bool important)
                : this(abbreviation, index, string.Empty, nachkommastellen, einheit, important)
            {
                
            }

            /// <summary>
            /// A format string overload sets decimals to 0; the value is then shaped by the format
            /// string instead.
            /// </summary>
            public Specification(string abbreviation, string index, string formatting, string einheit, bool important)
                : this(abbreviation, index, formatting, 0, einheit, important)
            {

            }

            /// <summary>
            /// Version defaults to empty, so only callers that give a version get the extra text in
            /// column 2.
            /// </summary>
            public Specification(string abbreviation, string index, string formatting, int nachkommastellen, string einheit, bool important)
                : this(abbreviation, index, formatting, nachkommastellen, einheit, important, string.Empty)
            {
                
            }
            
            public Specification(string abbreviation, string index, string formatting, int nachkommastellen, string einheit, bool important, string version)
            {
                Abbreviation = abbreviation;
                Index = index;
                Formatting = formatting;
                Nachkommastellen = nachkommastellen;
                Einheit = einheit;
                Important = important;
                Version = version;
            }

            public string Version { get; private set;}

            public string Abbreviation { get; private set; }

            public string Index { get; private set; }

            public string Formatting {get; private set;}

            public int Nachkommastellen { get; private set; }

            public string Einheit { get; private set; }

            public bool Important { get; private set; }
        }
    }
}
