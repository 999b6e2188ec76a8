/*
 * Builds a PDF report from the A128 table, one block of calculated values per record, each printed
 * line split into three columns. The constructor sets column positions and cell rectangles, picks
 * the sort order from the manager's setting, and then prints right away, so creating the object is
 * what produces the output. Print picks the report title by simulation type and hands over to
 * WritePdf, which filters and sorts the rows, writes each record between NewDSDetails and
 * EndDSDetails, and appends the design parameters. The layout state it uses (posY, the rectangles,
 * fonts, page) is inherited from PDFElement.
 */
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.PDFFile;
using Evdania.Kosim.Data.Tools;

using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics;


namespace Evdania.Kosim.Data.Process {
    /// <summary>
    /// Report element for the A102 output. It fills the layout fields it inherits from PDFElement
    /// and writes its content during construction.
    /// </summary>
    public class PDFA102 : PDFElement {
        #region --> Vars

        /// <summary>
        /// Sort expression given to DataTable.Select in WritePdf. The constructor must set it
        /// before calling Print, or the rows would be read unsorted.
        /// </summary>
        string order = "";

        #endregion --> Vars

        #region Constructor

        /// <summary>
        /// The order of steps matters. InitCols comes first because InitRCs reads colLineBld1 and
        /// colLine1, and order is set before Print because WritePdf sorts by it.
        /// </summary>
        public PDFA102( ref ProcessManager manager ) {
            // Four vertical positions are allocated, but only posY[0] is read here, as the y of
            // the separator line.
            posY = new float[4];
            dsStartY = dsHeight = 0;
            InitCols();
            InitRCs();
            // Calculation order sorts by the Order column first and then by Bezeichnung. Any other
            // setting sorts by Bezeichnung alone.
            if( manager.Sortierung == SortierungKind.Berechnungsreihenfolge ) {
                order = "Order, Bezeichnung";
            } else {
                order = "Bezeichnung";
            }
            Print( ref manager.dsKosimProcess );
        }

        #endregion Constructor   

        #region --> RCs/Cols/Ys

        /// <summary>
        /// The two vertical column lines sit at fixed offsets from the drawing area's left edge.
        /// For example, with dps.X = 2, colLineBld1 = 8 and colLine1 = 14.
        /// </summary>
        private void InitCols() {
            colLineBld1 = dps.X + 6;
            colLine1 = dps.X + 12;
        }

        private void InitRCs() {

            // Line height is 1.5 times the text font size, converted from points. A 10 pt font
            // gives 15 pt per line.
            heightTxt = PointToCm( fontTxt.Size + fontTxt.Size / 2 );

            rcHeader = dps;
            // The header keeps dps's position and width, but its height is the bold font size plus
            // 18 pt.
            rcHeader.Height = PointToCm( fontTxtBold.Size + 18 );

            // The name cell spans from the header's left edge to colLineBld1, with 2 pt of padding
            // on each side, hence the +2 pt shift and the −4 pt width.
            cn = rcHeader;
            cn.X += PointToCm( 2 );
            cn.Width = colLineBld1 - rcHeader.X - PointToCm( 4 );
            cn.Height = heightTxt;

            // The second column's text starts 2 pt right of the first column line and has a fixed
            // width of 6.
            rcC2Txt.X = colLineBld1 + PointToCm( 2 );
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 6;

            // With zero width, X lands exactly 2 pt left of colLine1, so this unit cell is a point
            // anchored at the column line.
            rcC2Einheit.Width = 0;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm( 2 );
            rcC2Einheit.Height = heightTxt;

            // Placed 2 pt after rcC2Txt.Right, so it must come after rcC2Txt's X and Width are
            // set.
            rcC2Wert.X = rcC2Txt.Right + PointToCm( 2 );
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 0;

            rcC3Txt.X = colLine1 + PointToCm( 2 );
            rcC3Txt.Height = heightTxt;
            // Third column label width is fixed at 1.7, starting 2 pt right of colLine1.
            rcC3Txt.Width = 1.7F;

            rcC3Einheit.Width = 1.1F;
            // The unit cell is right-aligned: its right edge sits 2 pt inside the header's right
            // edge.
            rcC3Einheit.X = rcHeader.Right - rcC3Einheit.Width - PointToCm( 2 );
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm( 2 );
            rcC3Wert.Height = heightTxt;
            // The value cell fills the gap between label and unit, with 2 pt on each side. With
            // colLine1 = 14, header right = 19 and p = 2 pt: X = 15.7 + 2p, unit left = 17.9 − p,
            // width = 2.2 − 4p, so the right edge is the unit left minus p.
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm( 2 ) - rcC3Txt.Right;
        }

        #endregion --> RCs/Cols/Ys           

        #region Methods         

        /// <summary>
        /// If simtype matches neither case, berichtsname keeps whatever value it already had before
        /// WritePdf runs.
        /// </summary>
        private void Print( ref KosimProcess dsKosimProcess ) {
            switch( simtype ) {
                case Simulationstyp.KOSIM_BEMESSUNG:
                    berichtsname = ResxStrings.A102_Bemessung;
                    break;
                case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                    berichtsname = ResxStrings.A102_FZB;
                    break;
            }
            WritePdf( ref dsKosimProcess );
        }

        /// <summary>
        /// Writes one block per filtered A128 row. Each block is a series of lines, each built from
        /// three WriteCell calls whose fifth argument runs 0, 1, 2 (description, formula, symbol
        /// with value and unit). After the fixed values come type-specific values, a separator line
        /// and the design parameters.
        /// </summary>
        private void WritePdf( ref KosimProcess dsKosimProcess ) {
            // The query only keeps rows of the active simulation type and excludes structure type
            // 6. It is deferred LINQ, so it is evaluated when the foreach below starts. The rows
            // come in the sort order chosen in the constructor.
            var tb = from myRow in dsKosimProcess.A128.Select("", order).Cast<KosimProcess.A128Row>() where myRow.Simulationstyp == (int)simtype && myRow.Bauwerkstyp != 6 select myRow;

            // Passed by reference so NewDSDetails can update it between records. It starts true
            // for the first record only.
            bool firstDs = true;

            // Datensatzschleife geht los
            foreach( var row in tb ) {
                // Opens the record's block, titled with the row's Bezeichnung. EndDSDetails
                // further down must close it.
                NewDSDetails( ref firstDs, row.Bezeichnung );

                // The first line leaves columns 0 and 1 empty and shows only the structure type in
                // column 2.
                WriteCell( null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.Bauwerkstyp, row.BauwerkstypAsString, 3, null, 2, fontTxt, FCE.nichtdefiniert );
                SpaceLine();

                // From here each group of three calls is one printed line: description in column
                // 0, formula (or nothing) in column 1, and the symbol, row value and unit in
                // column 2.
                WriteCell( null, PDFResxVariablen.mittlere_Jahresniederschlagshoehe, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.HNA, row.HNA, 2, PDFResxEinheiten.mm, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.AngeschlBefGesamtflaeche, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.Ab_a, row.AuGG, 2, PDFResxEinheiten.ha, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.AbminderungsfaktDurchlTeilflaechen, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.fD, row.AbmindFaktorFD, 3, "[-]", 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.LaengsteFliesszeitImGesamtgebiet, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( "", null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.FliesszeitMax, row.FliesszeitMax, 2, PDFResxEinheiten.min, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "mittlere Gelaendeneigungsgruppe" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( "", null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.NeigungMitt, row.NeigungMitt, 2, null, 2, fontTxt, FCE.nichtdefiniert );

                WriteCell( null, PDFResxVariablen.LaengengewichtetesProdukt, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.FormelLaengengewProdukt, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                // The symbol is the literal text "d*I". This value passes 4 as the third argument,
                // where most values pass 2.
                WriteCell( "d*I", row.LangGewichtProduktDI, 4, rmVar.GetString( "m" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.MwAbflussZurKlaeranlage, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( string.Empty, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.QMgross, row.Qm, 2, rmEinh.GetString( "l/s" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.TWAbfluss24hMittel, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( "", null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.QT_aM, row.Qt24, 2, rmEinh.GetString( "l/s" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.TwAbflussStuendlSpitzenwert, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( "", null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.QgrossThmax, row.Qtx, 2, rmEinh.GetString( "l/s" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "Regenabfluss aus Trenngebieten" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( "", null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.QgrossRTr, row.QrT24, 2, rmEinh.GetString( "l/s" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "CSB-Konzentration im TW-Abfluss" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( string.Empty, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.CT_aM_CSB, row.CSB, 2, rmEinh.GetString( "mg/l" ), 2, fontTxt, FCE.nichtdefiniert );

                // SpaceLine separates the input values above from the derived values that follow.
                SpaceLine();

                WriteCell( null, PDFResxVariablen.Regenabfluss_24h_Mittel, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.Regenabfluss_24h_Mittel_Formel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.QR_dr, row.Qr24, 2, "l/s", 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.Regenabflussspende, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.RegenabflussspendeFormelA102, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.qR_Dr_A102, row.qr, 2, rmEinh.GetString( "l/(s*ha)" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "TW-Abflussspende aus Gesamtgebiet" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.TwAbflussspendeGesamtgebiet, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.qgrossTaM, row.qt, 2, rmEinh.GetString( "l/(s*ha)" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.Fliesszeitabminderung, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.Fliesszeitabminderung_FormelA102, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.af, row.af, 3, null, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "mittl. Regenabfluss bei Entlastung" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.MittlRegenabflussBeiEntlastungFormelA102, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                // Qre is read through the row's string indexer by column name, not through a typed
                // property, so a renamed column would fail only at run time.
                WriteCell( PDFResxVariablen.QgrossRe, row["Qre"], 2, rmEinh.GetString( "l/s" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "mittleres Mischverhaeltnis" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.MittleresMischverhaeltnis_FormelA102, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( rmVar.GetString( "m" ), row.m, 2, null, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.EinflusswertCsbTwKonzentration, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.EinflusswertCsbTwKonzentrationFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.ACCSB, row.ac, 2, null, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "Einflusswert Jahresniederschlag" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                // The formula text itself is used as the resource key for the lookup.
                WriteCell( rmVar.GetString( "ah = hNa/800 - 1; >= -0,25; <= 0,25" ), null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.ah, row.ah, 2, null, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.XaWertfuerKanalablagerungen, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.XaWertfuerKanalablagerungenFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.xa, row.xa, 2, null, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.TauWertFuerKanalablagerungen, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.TauWertFuerKanalablagerungenFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.Tau, row.t, 2, null, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "Einflusswert Kanalablagerungen" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.EinflusswertKanalablagerungenFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.aa, row.aa, 2, null, 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.BemessungskonzentrationCSB, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.BemessungskonzentrationCsbFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.BemessungskonzentrationCsbKurz, row.cb, 2, "mg/l", 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.FlaechenspezStoffabtragAFS63, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.FlaechenspezStoffabtragAFS63Formel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.FlaechenspezStoffabtragAFS63Kurz, row.brafs, 2, "kg/(ha*a)", 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.EinflusswertAFS63FrachtRwAbfluss, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.EinflusswertAFS63FrachtRwAbflussFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.EinflusswertAFS63FrachtRwAbflussKurz, row.arafs, 2, "", 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, PDFResxVariablen.RechnerischeCSBEntlkonzentration, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.RechnerischeCSBEntlkonzentrationFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.RechnerischeCSBEntlkonzentrationKurz, row.ce, 2, "mg/l", 2, fontTxt, FCE.nichtdefiniert );

                WriteCell( null, PDFResxVariablen.ZulaessigeEntlastungsrate, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.ZulaessigeEntlastungsrateFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                // The unit string carries a leading space.
                WriteCell( PDFResxVariablen.Entlastungsrate_kurz, row.Entlastungsrate, 2, " %", 2, fontTxt, FCE.nichtdefiniert );

                SpaceLine();

                WriteCell( null, PDFResxVariablen.ErforderlichesSpezVolumen, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.VsAusGleichung, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.SpeichervolumenSpezifisch, row.vs, 2, rmEinh.GetString( "cbm/ha" ), 2, fontTxt, FCE.nichtdefiniert );
                WriteCell( null, rmVar.GetString( "spezifisches Mindestspeichervolumen" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.SpezMindestspeichervolumenFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                // The minimum specific volume is printed as the constant 5, not read from the row.
                WriteCell( PDFResxVariablen.vsmin, 5d, 2, rmEinh.GetString( "cbm/ha" ), 2, fontTxt, FCE.nichtdefiniert );

                // The formula in column 1 is a literal string, not a resource entry. Volume values
                // here and below pass 0 as the third argument.
                WriteCell( null, rmVar.GetString( "erforderliches Gesamtvolumen" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                WriteCell( "V = MAX(Vs,min;Vs) * Ab,a * fD", null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                WriteCell( PDFResxVariablen.GesamtvolumenErforderlich, row.GesamtvolumenErforderlich, 0,
                        rmEinh.GetString( "cbm" ), 2, fontTxt, FCE.nichtdefiniert );

                // The closing values depend on the simulation type. Design runs show creditable,
                // required and chosen volumes; the fictive central tank shows the AFS loads from
                // overflows, from the plant outflow and in total.
                switch( simtype ) {
                    case Simulationstyp.KOSIM_BEMESSUNG:
                        WriteCell( null, rmVar.GetString( "anrechenbares Volumen oberhalb" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                        WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.VolumenAnrechenbar, row.VolumenAnrechenbar, 0,
                                rmEinh.GetString( "cbm" ), 2, fontTxt, FCE.nichtdefiniert );

                        WriteCell( null, PDFResxVariablen.ErforderlVolumen, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                        WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.ErforderlVolumenKurz, row.VolumenErforderlich, 0,
                                rmEinh.GetString( "cbm" ), 2, fontTxt, FCE.nichtdefiniert );

                        WriteCell( null, rmVar.GetString( "gewaehltes Volumen" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                        WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.GewaehltesVolumen, row.GewaehltesVolumen, 0,
                                rmEinh.GetString( "cbm" ), 2, fontTxt, FCE.nichtdefiniert );
                        break;
                    case Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN:
                        WriteCell( null, PDFResxVariablen.ModellspezStoffaustragMwUeberlaeufe, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.ModellspezStoffaustragMwUeberlaeufeFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.ModellspezStoffaustragMwUeberlaeufeKurz, row.EntlastungsfrachtAFS, 0,
                                "kg/a", 2, fontTxt, FCE.nichtdefiniert );

                        WriteCell( null, PDFResxVariablen.StoffaustragKaAblauf, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.StoffaustragKaAblaufFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.StoffaustragKaAblaufKurz, row.StoffaustragKaAblaufAFS, 0,
                                "kg/a", 2, fontTxt, FCE.nichtdefiniert );

                        WriteCell( null, PDFResxVariablen.GesamtstoffaustragFZB, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.GesamtstoffaustragFZBFormel, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                        WriteCell( PDFResxVariablen.GesamtstoffaustragFZBKurz, row.StoffaustragGesamtAFS, 0,
                                "kg/a", 2, fontTxt, FCE.nichtdefiniert );
                        break;
                }

                SpaceLine();
                // Draws a full-width rule across the header's horizontal extent at the current
                // posY[0], between two spacer lines.
                page.Canvas.DrawLine( penLine, rcHeader.Left, posY[0], rcHeader.Right, posY[0] );
                SpaceLine();

                // The design parameters are printed for each parameter row, starting with a bold
                // heading. The loop ends after the first row whose standard design flag is false.
                foreach( KosimProcess.A128ParameterRow parRow in dsKosimProcess.A128Parameter.Rows ) {

                    WriteCell( null, PDFResxVariablen.Bemessungsparameter, 3, null, 0, fontTxtBold, FCE.Bezeichnung );
                    WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                    WriteCell( null, null, 3, null, 2, fontTxt, FCE.nichtdefiniert );

                    WriteCell( null, rmVar.GetString( "Mittlere Jahresniederschlagshoehe aus Zeitreihe" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                    WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                    // The resource key is built by appending the value's ToString() to a fixed
                    // prefix, so each possible value needs a matching key.
                    WriteCell( null, rmVar.GetString( "TypMittlereJahresniederschlagshoeheKind_" + parRow.MittlereHNAAusZeitreihe.ToString() ), 2, null, 2, fontTxt, FCE.nichtdefiniert );

                    WriteCell( null, PDFResxVariablen.Standardbemessung, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                    WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                    // The boolean flag becomes the key "true" or "false" through
                    // ToString().ToLower().
                    WriteCell( null, rmVar.GetString( parRow.StandardbemessungA128.ToString().ToLower() ), 3, null, 2, fontTxt, FCE.nichtdefiniert );

                    // Only non-standard design adds the relief-rate factor line. The break then
                    // leaves the parameter loop, so no further parameter rows are printed.
                    if( ! parRow.StandardbemessungA128 ) {
                        WriteCell( null, rmVar.GetString( "Faktor Entlastungsrate" ), 3, null, 0, fontTxt, FCE.nichtdefiniert );
                        WriteCell( null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert );
                        WriteCell( rmVar.GetString( "FaktorEntlastungsrate" ), parRow.FaktorEntlastungsrate, 2, null, 2, fontTxt, FCE.nichtdefiniert );
                        break;
                    }
                }
                // An empty cell in column 0 is written before EndDSDetails closes the record's
                // block.
                WriteCell( null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert );
                EndDSDetails();

                // For the fictive central tank the method returns after the first record, so only
                // one block is written even if more rows pass the filter.
                if( simtype == Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN ) {
                    return;
                }
            }
        }

        #endregion Methods      
    }
}
