/*
 * Builds the A128 result report from the A128 table of a KosimProcess data set, using the drawing
 * helpers, fonts, page and resource managers inherited from PDFElement. The constructor fixes
 * column and cell geometry, picks the row sort order from the manager's Sortierung and then prints
 * at once, so constructing the object is what produces the report. Print sets the report title for
 * the simulation type and hands over to WritePdf. WritePdf filters the A128 rows, writes one block
 * of labelled values per row and appends the design parameters below each block.
 */
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using System.Data;
using System.Resources;
using System.Drawing;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Ergebnisbericht des A128
    /// </summary>
    public class PDFA128 : PDFElement
    {
        #region Variablen

        /// <summary>
        /// Sort expression for the DataView in WritePdf; the constructor sets it once before
        /// printing, otherwise it stays the empty string.
        /// </summary>
        private string order = "";

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor für die Erstellung des Berichtes für den A128
        /// </summary>
        /// <param name="manager">ProcessManager, die Daten für den Bericht zu Verfügung stellt</param>
        public PDFA128(ref ProcessManager manager)
        {
            // The position array and the data-set start and height values are reset before
            // anything is drawn; posY[0] is read later in WritePdf as the y coordinate of the
            // separator line.
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;
            // InitCols must run before InitRCs, because several cell rectangles are placed
            // relative to colLineBld1 and colLine1, which would still be unset otherwise.
            InitCols();
            InitRCs();

            // With calculation order selected, rows are sorted first by the Order column and then
            // by Bezeichnung; any other setting sorts by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
                order = "Order, Bezeichnung";
            else
                order = "Bezeichnung";

            // Printing happens inside the constructor, after geometry and sort order are ready;
            // the manager's data set is passed on by reference.
            Print(ref manager.dsKosimProcess);
        }

        #endregion

        #region Helfer

        /// <summary>
        /// Festlegung der absoluten Positionen der Spalten.
        /// </summary>
        private void InitCols()
        {
            // Both column lines are fixed offsets from the left edge of dps, 6 and 12 units, in
            // the same units PointToCm returns, so the name area and the second value area each
            // get a 6-unit band and the third area runs from colLine1 to the header's right edge.
            colLineBld1 = dps.X + 6;
            colLine1 = dps.X + 12;
        }

        /// <summary>
        /// Festlegung der absoluten Positionen der einzelnen Report-Cells.
        /// </summary>
        private void InitRCs()
        {
            // Line height is one and a half times the body font size before conversion; a 10 pt
            // font passes 15 to PointToCm.
            heightTxt = PointToCm((fontTxt.Size + (fontTxt.Size / 2)));

            rcHeader = dps;
            // The header band takes position and width from dps and is as tall as the bold font
            // size plus 18 points.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // Ausgabe des Bezeichnungsbereiches
            cn = rcHeader;
            // The name cell is inset 2 points on the left and stops 2 points short of colLineBld1,
            // hence the 4 points subtracted from its width; since colLineBld1 is dps.X + 6, the
            // width works out to 6 less PointToCm(4).
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // Initialisierung des 2.Wertebereiches
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            // In the second area only the label cell has a width of 6, while the unit and value
            // cells are zero wide, so the unit cell's X lands 2 points left of colLine1 and the
            // value cell starts 2 points right of the label cell.
            rcC2Txt.Width = 6;
            rcC2Einheit.Width = 0;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;
            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 0;

            // Initialisierung des 3.Wertebereiches
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            // In the third area the label takes 1.5 and the unit 1.1, with the unit cell placed so
            // its right edge sits 2 points inside the header's right edge.
            rcC3Txt.Width = 1.5f;
            rcC3Einheit.Width = 1.1f;
            rcC3Einheit.X = rcHeader.Right - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;
            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            // The value cell takes whatever remains between label and unit minus a 2 point gap on
            // each side: with label right R and unit left L the width is L - R - 2·PointToCm(2),
            // and since it starts at R + PointToCm(2) it ends exactly 2 points before the unit
            // cell.
            rcC3Wert.Width = rcC3Einheit.Left - (2 * PointToCm(2)) - rcC3Txt.Right;
        }

        /// <summary>
        /// Erstellt einen Teilbericht für den A128-Bericht
        /// </summary>
        /// <param name="dsKosimProcess">Datenset mit den Prozeß-Daten</param>
        private void Print(ref KosimProcess dsKosimProcess)
        {
            // Only the design and the fictive central basin simulation types get a title from the
            // string resources; any other type leaves berichtsname as it was before this call.
            switch (simtype)
            {
                case Simulationstyp.KOSIM_BEMESSUNG:
                    berichtsname = ProcessManager.rmStr.GetString("A128_Bemessung");
                    break;
                case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                    berichtsname = ProcessManager.rmStr.GetString("A128_FZB");
                    break;
                default:
                    break;
            }
            // The body is written only after the title has been chosen, so everything WritePdf
            // draws sees the final berichtsname.
            WritePdf(ref dsKosimProcess);
        }

        /// <summary>
        /// Schreibt den Report des A128 in ein pdf Doument
        /// </summary>
        /// <param name="dsKosimProcess">Datenset mit den Prozeß-Daten</param>
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            #region Erstellung der Grundlagendaten

            // The row filter keeps rows of the current simulation type and drops each row whose
            // Bauwerkstyp is 6; both numbers are written as quoted literals into the DataView
            // filter expression, despite the variable name sort.
            string sort = "Simulationstyp = '" + (int)simtype + "'" +
                          " AND Bauwerkstyp <> '" + 6 + "'";

            // The view applies that filter, sorts by the order field chosen in the constructor and
            // shows only current rows, so deleted rows are left out and edited rows show their
            // current values.
            DataView dv = new DataView(dsKosimProcess.A128,
                                       sort,
                                       order,
                                       DataViewRowState.CurrentRows);

            // The flag turns true when CheckEnumValue reports Erwartungswertemitabminderung for
            // any stock structure row and is never reset, so one matching row is enough; it is
            // read only in the fictive central basin branch further down.
            bool isTypZusatzanforderungenSetToErwartungswertemitAbminderung = false;
            foreach (KosimProcess.MischwasserbauwerkBestandRow rowMwBw in dsKosimProcess.MischwasserbauwerkBestand.Rows)
            {
                if (rowMwBw.CheckEnumValue<TypZusatzanforderungenKind>("TypZusatzanforderungen", TypZusatzanforderungenKind.Erwartungswertemitabminderung))
                    isTypZusatzanforderungenSetToErwartungswertemitAbminderung = true;
            }

            #endregion

            #region Datentabellenschleife

            // first goes to NewDSDetails by reference, so that method can read and change it from
            // one iteration to the next.
            bool first = true;
            foreach (DataRowView dr in dv)
            {
                // The Bezeichnung cast throws if the column holds DBNull.
                NewDSDetails(ref first, (string)dr["Bezeichnung"]);

                // Each item below follows the same pattern of three WriteCell calls whose fifth
                // argument runs 0, 1, 2: the 0 call carries the long heading, the 1 call an
                // optional formula or note, and the 2 call the short label, value and unit; this
                // first item leaves the heading empty.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                // The structure type is printed from its text column, not from the numeric
                // Bauwerkstyp used in the filter.
                WriteCell(rmVar.GetString("Bauwerkstyp:"), dr["BauwerkstypAsString"], 3, null, 2, fontTxt, FCE.nichtdefiniert);

                SpaceLine();


                //mittlere Jahresniederschlagshoehe
                WriteCell(null, rmVar.GetString("mittlere Jahresniederschlagshoehe"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                // Numeric values are passed as the raw row objects with 2 as third argument; the
                // volumes further down pass 0 and the text entries pass 3.
                WriteCell(rmVar.GetString("HNA"), dr["HNA"], 2, rmEinh.GetString("mm"), 2, fontTxt, FCE.nichtdefiniert);



                // undurchlaessige Gesamtflaeche
                WriteCell(null, rmVar.GetString("undurchlaessige Gesamtflaeche"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Au"), dr["AuGG"], 2, rmEinh.GetString("ha"), 2, fontTxt, FCE.nichtdefiniert);



                // Laengste Fliesszeit im Gesamtgebiet
                WriteCell(null, rmVar.GetString("laengste Fliesszeit im Gesamtgebiet"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("nur bedeutsamere Flaechen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("FliesszeitMax"), dr["FliesszeitMax"], 2, rmEinh.GetString("min"), 2, fontTxt, FCE.nichtdefiniert);



                // Mittlere Gelaendeneigungsgruppe
                WriteCell(null, rmVar.GetString("mittlere Gelaendeneigungsgruppe"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("NGm = Sum(NGi * AEKi)/Sum(AEKi)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("NeigungMitt"), dr["NeigungMitt"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // MW - Abfluss der Klaeranlage
                WriteCell(null, rmVar.GetString("MW-Abfluss der Klaeranlage"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("Biologie bei Regenwetter"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Qm"), dr["Qm"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);



                // TW - Abfluss
                WriteCell(null, rmVar.GetString("TW-Abfluss, 24h Tagesmittel"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("aus Misch- und Trenngebieten"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                // Qt24_A128 and Qtx_A128 are only label keys; the values come from the plain Qt24
                // and Qtx columns.
                WriteCell(rmVar.GetString("Qt24_A128"), dr["Qt24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);



                // TW - Tagesspitze
                WriteCell(null, rmVar.GetString("TW-Abfluss, Tagesspitze"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("aus Misch- und Trenngebieten"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Qtx_A128"), dr["Qtx"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);



                // Regenabfluss aus Trenngebieten
                WriteCell(null, rmVar.GetString("Regenabfluss aus Trenngebieten"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("100% Qs24 aus Trenngebieten"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("QrT24"), dr["QrT24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);



                // CSB-Konzentration im TW-Abfluss
                WriteCell(null, rmVar.GetString("CSB-Konzentration im TW-Abfluss"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("Jahresmittel einschl. Qf24"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("CSB"), dr["CSB"], 2, rmEinh.GetString("mg/l"), 2, fontTxt, FCE.nichtdefiniert);



                // A blank line separates the input values above from the group below, most of
                // whose items come with a formula line.
                SpaceLine();



                // Mittlerer Fremdwasserabfluss(A128)
                WriteCell(null, rmVar.GetString("mittlerer Fremdwasserabfluss(A128)"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("in Qt24 enthalten"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Qf24_A128"), dr["Qf24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);



                // Auslastungswert der Klaeranlage
                WriteCell(null, rmVar.GetString("Auslastungswert der Klaeranlage"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("n = (Qm - Qf24)/(Qtx - Qf24)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                // The formula lines are resource keys only; every value printed beside them is
                // taken straight from the row, so this method computes none of them.
                WriteCell(rmVar.GetString("n"), dr["n"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // Regenabfluss, 24h-Tagesmittel
                WriteCell(null, rmVar.GetString("Regenabfluss, 24h-Tagesmittel"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("Qr24 = Qm - Qt24 - QrT24"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Qr24"), dr["Qr24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);



                // Regenabflussspende:
                WriteCell(null, rmVar.GetString("Regenabflussspende"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("qr = Qr24 / Au"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("qr(A128)"), dr["qr"], 2, rmEinh.GetString("l/(s*ha)"), 2, fontTxt, FCE.nichtdefiniert);



                // TW-Abflussspende:
                WriteCell(null, rmVar.GetString("TW-Abflussspende aus Gesamtgebiet"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("qt = Qt24 / Au"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("qt"), dr["qt"], 2, rmEinh.GetString("l/(s*ha)"), 2, fontTxt, FCE.nichtdefiniert);



                // Fliesszeitabminderung
                SpaceLine();
                WriteCell(null, rmVar.GetString("Fliesszeitabminderung"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("af = 0,5 + 50/(tf + 100); >= 0,885"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                // af, n, m, xa, ac, ah and aa are dimensionless, so their value calls pass null as
                // the unit.
                WriteCell(rmVar.GetString("af"), dr["af"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // mittl.Regenabfluss bei Entlastung
                WriteCell(null, rmVar.GetString("mittl. Regenabfluss bei Entlastung"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("Qre = af * (3,0 + 3,2qr) * Au"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("Qre"), dr["Qre"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);



                // mittleres Mischverhaeltnis
                WriteCell(null, rmVar.GetString("mittleres Mischverhaeltnis"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("m = (Qre + QrT24 / Qt24)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("m"), dr["m"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // xa(Wert fuer Kanalablagerungen)
                WriteCell(null, rmVar.GetString("xa-Wert fuer Kanalablagerungen"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("xa = 24 * Qt24 / Qtx"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("xa"), dr["xa"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // Einflusswert TW-Konzentration
                WriteCell(null, rmVar.GetString("Einflusswert TW-Konzentration"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("ac = ct / 600; >= 1,0"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("ac"), dr["ac"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // Einflusswert Jahresniederschlag
                WriteCell(null, rmVar.GetString("Einflusswert Jahresniederschlag"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("ah = hNa/800 - 1; >= -0,25; <= 0,25"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("ah"), dr["ah"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // Einflusswert Kanalablagerungen
                WriteCell(null, rmVar.GetString("Einflusswert Kanalablagerungen"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("aus A128, Bild 12; Anhang 4"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("aa"), dr["aa"], 2, null, 2, fontTxt, FCE.nichtdefiniert);



                // Bemessungskonzentration
                WriteCell(null, rmVar.GetString("Bemessungskonzentration"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("cb = 600 (ac + ah + aa)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("cb"), dr["cb"], 2, rmEinh.GetString("mg/l"), 2, fontTxt, FCE.nichtdefiniert);



                // rechn.Entlastungskonzentration
                WriteCell(null, rmVar.GetString("rechn. Entlastungskonzentration"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("ce = (107m + cb) / (m + 1)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("ce"), dr["ce"], 2, rmEinh.GetString("mg/l"), 2, fontTxt, FCE.nichtdefiniert);



                // zulaessige Entlastungsrate
                WriteCell(null, rmVar.GetString("zulaessige Entlastungsrate"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("e0 = 3700 / (ce - 70)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                // The permissible overflow rate is read from the Entlastungsrate column and
                // printed with the percent unit from the unit resources.
                WriteCell(rmVar.GetString("Entlastungsrate_kurz"), dr["Entlastungsrate"], 2, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);



                SpaceLine();




                // The vsmin column is printed further down as the total Vmin, so the per-hectare
                // value is derived here by dividing by AuGG; vsmin 1200 and AuGG 40 give 30. Both
                // casts throw when a column is DBNull or not a double, and an AuGG of 0 yields
                // infinity or NaN rather than an exception.
                double vsminAuGG = (double)dr["vsmin"] / (double)dr["AuGG"];

                // spezifisches Mindestspeichervolumen
                WriteCell(null, rmVar.GetString("spezifisches Mindestspeichervolumen"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("aus A128 Kap. 7.4"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("vsmin"), vsminAuGG, 2, rmEinh.GetString("cbm/ha"), 2, fontTxt, FCE.nichtdefiniert);


                // Mindestspeichervolumen
                WriteCell(null, rmVar.GetString("Mindestspeichervolumen"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("Vmin = Vs,min * Au"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                // Here the undivided vsmin value is shown, with 0 as third argument like the other
                // volumes.
                WriteCell(rmVar.GetString("Vmin"), dr["vsmin"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);


                // erforderliches Gesamtvolumen
                WriteCell(null, rmVar.GetString("erforderliches Gesamtvolumen"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                // jumpLine
                WriteCell(rmVar.GetString("V = Vs * Au"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                WriteCell(rmVar.GetString("GesamtvolumenErforderlich"), dr["GesamtvolumenErforderlich"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);

                // Design runs list credited, required and chosen volume; fictive central basin
                // runs list the overflow load instead; any other type adds nothing at this point.
                switch (simtype)
                {
                    case Simulationstyp.KOSIM_BEMESSUNG:
                        {
                            // anrechenbares Volumen
                            WriteCell(null, rmVar.GetString("anrechenbares Volumen oberhalb"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                            // jumpLine
                            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                            WriteCell(rmVar.GetString("VolumenAnrechenbar"), dr["VolumenAnrechenbar"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);


                            // erfoderliches Volumen
                            WriteCell(null, PDFResxVariablen.ErforderlVolumen, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                            // jumpLine
                            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                            // The required-volume heading and label come from the typed
                            // PDFResxVariablen class rather than through rmVar.
                            WriteCell(PDFResxVariablen.ErforderlVolumenKurz, dr["VolumenErforderlich"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);


                            // gewaehltes Volumen
                            WriteCell(null, rmVar.GetString("gewaehltes Volumen"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                            // jumpLine
                            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                            WriteCell(rmVar.GetString("GewaehltesVolumen"), dr["GewaehltesVolumen"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);

                            break;
                        }
                    case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                        {
                            // modell spez. Enlastungsfracht
                            WriteCell(null, rmVar.GetString("modellspezifische Entlastungsfracht"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                            // jumpLine
                            WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                            WriteCell(rmVar.GetString("Entlastungsfracht"), dr["Entlastungsfracht"], 0, rmEinh.GetString("kg-CSB/a"), 2, fontTxt, FCE.nichtdefiniert);


                            // modell spez. Enlastungsfracht gemäß Vorgabe 85 Prozent
                            if (isTypZusatzanforderungenSetToErwartungswertemitAbminderung)
                            {
                                WriteCell(null, PDFResxVariablen.ModellspezEntlastungsfrErwAnf, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                                // jumpLine
                                WriteCell(PDFResxVariablen.SFueMal085, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                                WriteCell(PDFResxVariablen.SFue85Proz, (double)dr["Entlastungsfracht"] * 0.85, 0, rmEinh.GetString("kg-CSB/a"), 2, fontTxt, FCE.nichtdefiniert);
                            }

                            break;
                        }
                    default: break;
                }


                // A horizontal rule across the header width is drawn at whatever y position
                // posY[0] holds after the value cells above.
                page.Canvas.DrawLine(penLine, rcHeader.Left, posY[0], rcHeader.Right, posY[0]);
                //jumpLine
                SpaceLine();

                // The parameter rows are not tied to the current A128 row: the whole A128Parameter
                // table is walked for every report block, while values that belong to the block,
                // such as MNQ, are still read from dr.
                foreach (KosimProcess.A128ParameterRow row in dsKosimProcess.A128Parameter.Rows)
                {
                    // Bold font and the Bezeichnung format mark this line as a section heading;
                    // the two calls after it complete the three-call pattern with empty cells.
                    WriteCell(null, rmVar.GetString("Bemessungsparameter"), 3, null, 0, fontTxtBold, FCE.Bezeichnung);
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert);

                    // Mittlere Jahresniederschlagshöhe aus Zeitreihe
                    WriteCell(null, rmVar.GetString("Mittlere Jahresniederschlagshoehe aus Zeitreihe"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // jumpLine
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    // The resource key is built from the stored value, so a value X looks up
                    // TypMittlereJahresniederschlagshoeheKind_X.
                    WriteCell(null, rmVar.GetString("TypMittlereJahresniederschlagshoeheKind_" + row.MittlereHNAAusZeitreihe), 2, null, 2, fontTxt, FCE.nichtdefiniert);

                    // Niedrigwasserabfluß

                    WriteCell(null, rmVar.GetString("Niedrigwasserabfluss"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // jumpLine
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                    double MNQ_A128;
                    // MNQ is read from the A128 row only when TypNiedrigwasserabfluss is 1; any
                    // other type prints 0 and the MNQ column is not touched, so a DBNull there
                    // does no harm in that case.
                    if (row.TypNiedrigwasserabfluss == 1)
                        MNQ_A128 = (double)dr["MNQ"];
                    else
                        MNQ_A128 = 0;

                    WriteCell(rmVar.GetString("Niedrigwasserabfluss"), MNQ_A128, 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);

                    // Standardbemessung
                    WriteCell(null, rmVar.GetString("Standardbemessung"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    // jumpLine
                    WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    // bool.ToString gives True or False, which is lowered to true or false and
                    // used as the resource key.
                    WriteCell(null, rmVar.GetString(row.StandardbemessungA128.ToString().ToLower()), 3, null, 2, fontTxt, FCE.nichtdefiniert);

                    // The detailed parameters appear only when standard design is switched off for
                    // this parameter row.
                    if (!row.StandardbemessungA128)
                    {
                        // Minimaler Einflusswert Starkverschmutzer
                        WriteCell(null, rmVar.GetString("Minimaler Einflusswert Starkverschmutzter"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                        // jumpLine
                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("MinimalerEinflusswertStarkverschmutzer"), row.MinEinflusswertStarkverschmutz, 2, null, 2, fontTxt, FCE.nichtdefiniert);

                        // Typ Einflusswert Jahresniederschlagshöhe
                        WriteCell(null, rmVar.GetString("Typ Einflusswert Jahresniederschlagshoehe"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                        // jumpLine
                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        // Enum.GetName turns the stored number into the member name of
                        // TypEinflusswertJahresniederschlagshoeheKind, which serves as the
                        // resource key; for a number with no member GetName returns null, and
                        // ResourceManager.GetString then throws ArgumentNullException.
                        WriteCell(rmVar.GetString("TypEinflusswertJahresniederschlagshoehe"), rmVar.GetString(System.Enum.GetName(typeof(TypEinflusswertJahresniederschlagshoeheKind), row.TypEinflusswertHNA)), 3, null, 2, fontTxt, FCE.nichtdefiniert);

                        // Faktor Einflusswert Kanalablagerungen
                        WriteCell(null, rmVar.GetString("Faktor Einflusswert Kanalablagerungen"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                        // jumpLine
                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("FaktorEinflusswertKanalablagerungen"), row.FaktorEinflusswertKanalablager, 2, null, 2, fontTxt, FCE.nichtdefiniert);

                        // Maximale Regenabflussspende
                        WriteCell(null, rmVar.GetString("Maximale Regenabflussspende"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                        // jumpLine
                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("MaximaleRegenabflussspende"), row.MaximaleRegenabflussspende, 2, rmEinh.GetString("l/(s*ha)"), 2, fontTxt, FCE.nichtdefiniert);

                        // Entlastungsrate
                        WriteCell(null, rmVar.GetString("Entlastungsrate(Parameter)"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                        // jumpLine
                        WriteCell(rmVar.GetString("25% <= e0 <= 75%"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        // The range check result is printed the same way as the standard design
                        // flag, as a true or false resource key.
                        WriteCell(null, rmVar.GetString(row.EntlastungsrateGE25LE75.ToString().ToLower()), 2, null, 2, fontTxt, FCE.nichtdefiniert);

                        // Faktor Entlastungsrate
                        WriteCell(null, rmVar.GetString("Faktor Entlastungsrate"), 3, null, 0, fontTxt, FCE.nichtdefiniert);

                        // jumpLine
                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("FaktorEntlastungsrate"), row.FaktorEntlastungsrate, 2, null, 2, fontTxt, FCE.nichtdefiniert);

                        // This break leaves the parameter loop, not the row loop: once a
                        // non-standard parameter row has been printed no further parameter rows
                        // follow, while standard rows let the loop go on to the next.
                        break;
                    }
                }

                // A closing call with fifth argument 0 finishes the block before EndDSDetails,
                // which pairs with the NewDSDetails call at the start of the iteration.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                EndDSDetails();

                // Bei Fikt. Zentralbecken nur ein Datensatz möglich
                if (simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN)
                    break;
            }
            #endregion
        }

        #endregion
    }
}
