/*
 * Writes the detail section of a PDF report for rainwater treatment units whose overflow type is
 * Klaer or Becken (the two soil filter types), with one or more blocks per unit. Everything
 * happens in the constructor: it sets up column lines and cell rectangles, picks a sort expression
 * from the manager's sorting setting, and then prints straight away. WritePdf selects the units
 * for the current simulation type and run (simtype and idRL from the base class). For each unit it
 * writes the key data, the per-substance rows from RegenwasserbehandlungBestandSG and the yearly
 * process figures from RegenwasserbehandlungProzessMJW. For each process row,
 * WriteSchmutzfrachtenToPdf adds the pollutant loads from RWBProzessSGMJW, all matched by the same
 * simulation type, run and ID.
 */
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process.Properties;
using O2S.Components.PDF4NET.Graphics;
using System;
using System.Data;
using System.Linq;

namespace Evdania.Kosim.Data.Process
{

    /// <summary>
    /// Klasse zur Darstellung der regenwasserbehandlungsanlageDetails in der erzeugten PDF-Datei.
    /// </summary>
    public class PDFRegenwasserbehandlungDetails : PDFElement
    {
        #region Felder

        /// <summary>
        /// Sort expression passed to DataTable.Select in WritePdf; the constructor sets it before
        /// printing, so units come out either by calculation order and then name, or by name alone.
        /// </summary>
        private string order = "";
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="PDFRegenwasserbehandlungDetails" />-Klasse.
        /// </summary>
        /// <param name="manager">Instanz des KOSIM ProzessManagers, der die Simulation vorbereitet.</param> 
        public PDFRegenwasserbehandlungDetails(ProcessManager manager)
        {
            posY = new float[4];

            dsStartY = 0;
            dsHeight = 0;
            // InitCols must run before InitRCs, because the cell rectangles are placed relative to
            // colLineBld1 and colLine1.
            InitCols();
            InitRCs();

            //Order nur mit auf die PDF-Anzeigen, wenn die Sortierung nach Berechnungsreihenfolge eingestellt ist
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            // Printing runs inside the constructor, so the layout fields and the sort order must
            // all be set before this call; creating an instance is what produces the output.
            Print(manager.dsKosimProcess);
        }
        #endregion

        #region inits
        /// <summary>
        /// Both column lines are fixed offsets from the left edge of dps, in the same units that
        /// PointToCm converts into: the first divider sits 5 units in and the second 10 units in.
        /// </summary>
        void InitCols()
        {
            colLineBld1 = dps.X + 5;
            colLine1 = dps.X + 10;
        }

        void InitRCs()
        {
            // A text row is one and a half times the font size; with a 10 pt font this gives
            // PointToCm(15).
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);
            rcHeader = dps;
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // The name cell starts from the header rectangle, is inset by 2 pt and ends 2 pt
            // before the first column line, so it fills the first column with a 2 pt margin on
            // each side.
            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 6;

            // The unit and value cells of the second column get zero width, so that column holds
            // only the 6 unit wide text cell; the unit cell is placed flush left of colLine1 with
            // a 2 pt gap.
            rcC2Einheit.Width = 0;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;

            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 0;

            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 2.1f;

            rcC3Einheit.Width = 0.9f;
            rcC3Einheit.X = rcHeader.Right - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;

            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            // The value cell fills the space between the label cell and the unit cell, keeping a 2
            // pt gap on each side: it starts 2 pt after rcC3Txt.Right, and its width removes 4 pt,
            // so it ends 2 pt before rcC3Einheit.Left.
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;
        }
        #endregion


        void Print(KosimProcess dsKosimProcess)
        {
            // The report name comes from the process manager's resources and must be set before
            // WritePdf starts output.
            berichtsname = ProcessManager.rmStr.GetString("RegenwasserbehandlungDetails_PDF");
            WritePdf(dsKosimProcess);
        }

        void WritePdf(KosimProcess dsKosimProcess)
        {
            // Only overflow types Klaer and Becken (the soil filters) are printed, and only rows of the
            // current simulation type and calculation run. Both values must already be set in the
            // base class before this runs.
            var RWBs = dsKosimProcess.RegenwasserbehandlungBestand.Select("", order).Cast<KosimProcess.RegenwasserbehandlungBestandRow>().Where(
                    (fl) => (fl.TypUeberlauf == (int)TypUeberlaufRegenwasserbehandlungKind.Klaer || fl.TypUeberlauf == (int)TypUeberlaufRegenwasserbehandlungKind.Becken)
                                                                    && (fl.Simulationstyp == (int)simtype) && (fl.IDRechenlauf == idRL));
            // This flag is passed by reference to every NewDSDetails call for every unit, so
            // changes the base class makes to it carry over to later blocks.
            bool print = true;
            foreach (KosimProcess.RegenwasserbehandlungBestandRow rw in RWBs)
            {
                // The first block of each unit is opened with part number 1; the part 2 block for
                // the same unit is opened further down, after the process figures.
                NewDSDetails(ref print, (string)rw["Bezeichnung"], 1);
                WriteCell(null, rmVar.GetString("Kenndaten"), 3, null, 0, fontTxt, FCE.Bezeichnung);

                string info = "";
                // The row filter admits only Becken and Klaer, so one of the two cases always sets
                // info; any other type would leave it empty.
                switch ((TypUeberlaufRegenwasserbehandlungKind)rw["TypUeberlauf"])
                {
                    case TypUeberlaufRegenwasserbehandlungKind.Becken:
                        info = ResxStrings.TyBodenfilterFFBLang;
                        break;
                    case TypUeberlaufRegenwasserbehandlungKind.Klaer:
                        info = ResxStrings.TyBodenfilterDFBLang;
                        break;
                }
                // Each quantity is written as a label cell, then a symbol/value/unit cell, then an
                // empty cell at position 0; the empty cell appears to close the row, so keep all
                // three together when adding or moving a quantity.
                WriteCell(PDFResxVariablen.OberhalbRKB, null, 2, null, 1, fontTxt);
                WriteCell(null, rw.OberhalbDB, 3, null, 2, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.TypBodenfilter, null, 2, null, 1, fontTxt);
                WriteCell(info, null, 3, null, 2, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.Laenge, null, 3, null, 1, fontTxt);
                WriteCell(PDFResxVariablen.L, rw["Laenge"], 2, rmEinh.GetString("m"), 2, fontTxt );
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.Breite, null, 3, null, 1, fontTxt);
                WriteCell(PDFResxVariablen.B, rw["Breite"], 2, rmEinh.GetString("m"), 2, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.HoeheRetRaum, null, 3, null, 1, fontTxt);
                // This overload also takes an index text (here RR) that is set in fontIndicies
                // after the symbol.
                WriteCell(PDFResxVariablen.H, PDFResxIndicies.RR, rw["HoeheRetRaum"], 2, rmEinh.GetString("m"), 2, fontTxt, fontIndicies );
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.HoeheFilterkoerper, null, 3, null, 1, fontTxt);
                WriteCell(PDFResxVariablen.H, PDFResxIndicies.FK, rw["HoeheFilterkoerper"], 2, rmEinh.GetString("m"), 2, fontTxt, fontIndicies);
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.Boeschungsneigung, null, 3, null, 1, fontTxt);
                // The slope is shown as the prefix "1:" followed by the stored value, for example
                // 1:2.
                WriteCell(rmVar.GetString("1:"), rw["Boeschungsneigung"], 2, rmEinh.GetString("-"), 2, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.AnteilPorenvolumen, null, 3, null, 1, fontTxt);
                WriteCell(PDFResxVariablen.Vp, rw["Porenvolumen"], 2, rmEinh.GetString("-"), 2, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(PDFResxVariablen.Filterflaeche, null, 3, null, 1, fontTxt); 
                WriteCell(PDFResxVariablen.AFilter, PDFResxIndicies.Filter, rw["Filterflaeche"], 2, PDFResxEinheiten.qm, 2, fontTxt, fontIndicies);
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(rmVar.GetString("Vorhandenes Volumen"), null, 3, null, 1, fontTxt);
                WriteCell(PDFResxVariablen.Vvorh, rw["Vvorh"], 0, rmEinh.GetString("cbm"), 2, fontTxt);
                WriteCell(null, null, 3, null, 0, fontTxt);


                WriteCell(PDFResxVariablen.Drosselleistung, null, 3, null, 1, fontTxt);
                WriteCell(PDFResxVariablen.Qdr, PDFResxIndicies.Dr, rw["Qdrmax"], 0, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies);
                // The drainage rate per area needs five float casts of row values. If any of them
                // throws (for example on DBNull or a different boxed type), the catch skips the
                // rest of the block and the drainage-rate row is left out.
                double drossel = 0;
                try
                {
                    drossel = BerechneSpendeVonFlaeche((float)rw["Qdrmax"], (float)rw["Laenge"], (float)rw["Breite"], (float)rw["HoeheRetRaum"], (float)rw["Boeschungsneigung"]);

                    WriteCell(null, null, 3, null, 0, fontTxt);
                    WriteCell(PDFResxVariablen.Drosselspende, null, 3, null, 1, fontTxt);
                    WriteCell(PDFResxVariablen.KleinQ, PDFResxIndicies.Dr, drossel, 2, PDFResxEinheiten.l_pro_s_qm, 2, fontTxt, fontIndicies);
                }
                catch { }
                // If the try block completes, this closes the drainage-rate row; if it threw
                // before its first empty cell, this closes the throttle-capacity row instead, so
                // either way exactly one closing cell follows.
                WriteCell(null, null, 3, null, 0, fontTxt);

                WriteCell(rmVar.GetString("rechnerische Entleerungsdauer"), null, 3, null, 1, fontTxt);
                WriteCell(PDFResxVariablen.Te, rw["Te"], 1, PDFResxEinheiten.h, 2, fontTxt);
                // The same filter (simulation type, run and this unit's ID) is used for both the
                // substance view and the process view below. The values are quoted and left to
                // DataView's type conversion.
                string filter = "(Simulationstyp = '" + ( (int) simtype).ToString() + "')";
                filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                filter += " AND (ID = '" + rw["ID"].ToString() + "')";



                // Only current rows are included, so rows that were deleted or are still pending a
                // change do not appear in the report.
                var RwbSg = new DataView(dsKosimProcess.RegenwasserbehandlungBestandSG, filter, "ID", DataViewRowState.CurrentRows);
                foreach (DataRowView rwSg in RwbSg)
                {
                    // Only the CSB and AFS63 substances are printed; each block begins with an
                    // empty cell to close the row before it, so other substance values are skipped
                    // without leaving anything open.
                    if ((string)rwSg["Stoffgroesse"] == Resources.CSB)
                    {
                        WriteCell(null, null, 3, null, 0, fontTxt);
                        WriteCell(PDFResxVariablen.Abbauleistung_CSB, null, 3, null, 1, fontTxt);
                        WriteCell(PDFResxVariablen.Abb, rwSg["Abbauleistung"], 0, rmEinh.GetString("%"), 2, fontTxt);
                        WriteCell(null, null, 3, null, 0, fontTxt);

                        WriteCell(PDFResxVariablen.Mindestkonzentration_CSB, null, 3, null, 1, fontTxt);
                        WriteCell(PDFResxVariablen.Cmin, rwSg["Mindestkonzentration"], 0, rmEinh.GetString("mg/l"), 2, fontTxt);
                    }
                    if ((string)rwSg["Stoffgroesse"] == Resources.AFS63)
                    {
                        WriteCell(null, null, 3, null, 0, fontTxt);
                        WriteCell(PDFResxVariablen.Abbauleistung_AFS, null, 3, null, 1, fontTxt);
                        WriteCell(PDFResxVariablen.Abb, rwSg["Abbauleistung"], 0, rmEinh.GetString("%"), 2, fontTxt);
                        WriteCell(null, null, 3, null, 0, fontTxt);

                        WriteCell(PDFResxVariablen.Mindestkonzentration_AFS, null, 3, null, 1, fontTxt);
                        WriteCell(PDFResxVariablen.Cmin, rwSg["Mindestkonzentration"], 0, rmEinh.GetString("mg/l"), 2, fontTxt);
                    }
                }

                // A blank detail line separates the key data from the process data that follows.
                WriteDetailLine(null, " ", " ", " ", 0, " ");

                // No sort order is given, so process rows appear in the view's default order.
                var RwbMJW = new DataView(dsKosimProcess.RegenwasserbehandlungProzessMJW, filter, null, DataViewRowState.CurrentRows);
                foreach (DataRowView rwMJW in RwbMJW)
                {
                    // The typed row is used for VQverd and VQRWB, while the other values are read
                    // by column name from the row view.
                    KosimProcess.RegenwasserbehandlungProzessMJWRow rowMJW = rwMJW.Row as KosimProcess.RegenwasserbehandlungProzessMJWRow;

                    WriteCell(null, rmVar.GetString("Prozessdaten-Menge"), 3, null, 0, fontTxt, FCE.Bezeichnung);
                    WriteCell(rmVar.GetString("Zulaufmenge"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("VQzu"), rwMJW["VQzu"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(PDFResxVariablen.Verdunstungsmenge, null, 3, null, 1, fontTxt, FCE.Bezeichnung);
                    WriteCell(PDFResxVariablen.VQ, PDFResxIndicies.Verd, rowMJW.VQverd, 0, rmEinh.GetString("cbm/a"), 2, fontTxt, fontIndicies);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(PDFResxVariablen.NiederschlagAufRWB, null, 3, null, 1, fontTxt, FCE.Bezeichnung);
                    WriteCell(PDFResxVariablen.VQ, PDFResxIndicies.RWB, rowMJW.VQRWB, 0,  rmEinh.GetString("cbm/a"), 2, fontTxt, fontIndicies);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Ablaufmenge"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("VQabdr"), rmInd.GetString("Dr"), rwMJW["VQabdr"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt, fontIndicies);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Ueberlaufmenge"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("VQue"), rwMJW["VQue"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Maximaler Ueberlauf"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("QueMax"), rwMJW["QueMax"], 2, rmEinh.GetString("l/s"), 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Ueberlaufdauer"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("Tue"), rwMJW["Tue"], 1, rmEinh.GetString("h/a"), 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(PDFResxVariablen.EinstaudauerTgl1a, null, 3, null, 1, fontTxt);
                    WriteCell(PDFResxVariablen.TeinTgl1a, rwMJW["TeinGT1a"], 1, "h", 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Anzahl Ueberlaufereignisse"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("Nue"), rwMJW["Nue"], 1, rmEinh.GetString("1/a"), 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Kalendertage mit Ueberlauf"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("Nued"), rwMJW["Nued"], 1, rmEinh.GetString("d/a"), 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("Hydraulischer Wirkungsgrad"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("HydrWirk"), rwMJW["HydrWirk"], 2, rmEinh.GetString("%"), 2, fontTxt);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("mittlere Flaechenbelastung"), null, 3, null, 1, fontTxt);
                    WriteCell(rmVar.GetString("hs Details"), rmInd.GetString("Fm"), rwMJW["hs"], 1, rmEinh.GetString("m/a"), 2, fontTxt, fontIndicies);
                    WriteCell(null, null, 3, null, 0, fontTxt);

                    WriteCell(rmVar.GetString("maximale Flaechenbelastung"), null, 3, null, 1, fontTxt);
                    // A negative maximum surface load is shown as "-" instead of a number; zero
                    // and positive values are printed with one decimal place.
                    float maxHs = (float)rwMJW["hsmax"];
                    if (maxHs >= 0)
                        WriteCell(rmVar.GetString("hs Details"), rmInd.GetString("Fmax"), maxHs, 1, rmEinh.GetString("m/a"), 2, fontTxt, fontIndicies);
                    else
                        WriteCell(rmVar.GetString("hs Details"), rmInd.GetString("Fmax"), "-", 1, rmEinh.GetString("m/a"), 2, fontTxt, fontIndicies);

                    WriteDetailLine(null, " ", " ", " ", 0, " ");


                    // After each process row, the current block is closed and a part 2 block for
                    // the same unit is opened, so the pollutant loads start in a separate block.
                    EndDSDetails();
                    NewDSDetails(ref print, (string)rw["Bezeichnung"], 2);

                    // The loads are matched by this process row's ID, converted to text for the
                    // filter.
                    WriteSchmutzfrachtenToPdf(dsKosimProcess, rwMJW["ID"].ToString());
                }

                // Closes the last open block of the unit. With no process rows this is still the
                // part 1 block; otherwise it is the last part 2 block.
                WriteCell(null, null, 3, null, 0, fontTxt);
                EndDSDetails();
            }
        }


        /// <summary>
        /// Divides the throttle capacity by the area at the top of the retention space. Each side
        /// is shortened by the width the slope takes up, so the result is capacity per unit of
        /// area, printed as l/(s·m²).
        /// </summary>
        public float BerechneSpendeVonFlaeche(float leistung, float laenge, float breite, float dHoeheRetRaum, float dBoeschungsneigung)
        {
            //Boeschungsneigung
            float eneu;
            // The slope takes up hRet·n on each side, so each dimension shrinks by twice that; for
            // hRet = 0.5 and n = 2 this gives eneu = 2.
            eneu = 2 * dHoeheRetRaum * dBoeschungsneigung;

            // If length or width is practically zero, no area can be formed, so the capacity is
            // returned unchanged.
            if (IsNull(laenge) || IsNull(breite))
            {
                return leistung;
            }
            else
            {
                // Example: capacity 20, length 30, width 10, eneu 2 gives 20 / (28 · 8) = 20 / 224
                // ≈ 0.089. If a shortened side is zero, float division yields infinity or NaN
                // rather than an exception.
                return (leistung / ((laenge - eneu) * (breite - eneu)));
            }
        }

        /// <summary>
        /// Treats any magnitude below 0.00001 as zero; float arguments are widened to double for
        /// the comparison.
        /// </summary>
        private static bool IsNull(double value)
        {
            return (Math.Abs(value) < 0.00001);
        }

        private void WriteSchmutzfrachtenToPdf(KosimProcess dsKosimProcess, string id)
        {
            // The filter matches the unit's process row by simulation type, run and ID, in the
            // same way WritePdf does.
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            filter += " AND (ID = '" + id + "')";

            // The filter fixes the ID, so sorting by ID does not decide whether CSB or AFS63 comes
            // first.
            DataView PBSg = new DataView(dsKosimProcess.RWBProzessSGMJW, filter, "ID", DataViewRowState.CurrentRows);
            foreach (DataRowView PBSgrow in PBSg)
            {
                if ((string)PBSgrow["Stoffgroesse"] == Resources.CSB)
                {
                    // The first line of each substance carries its section heading; the following
                    // lines pass null so no further heading is written.
                    WriteDetailLine("ProzessdatenCSB", "Zulauffracht", "SFzu", PBSgrow["SFzu"], 0, "kg/a");
                    WriteDetailLine(null, "Zulaufkonzentration", "Czu", PBSgrow["Czu"], 1, "mg/l");

                    WriteDetailLine(null, "Ablauffracht", "SFQdr", "Dr", PBSgrow["SFQdr"], 0, "kg/a");
                    WriteDetailLine(null, "Ablaufkonzentration", "Cdr", "Dr", PBSgrow["Cdr"], 1, "mg/l");
                    WriteDetailLine(null, "Ueberlauffracht", "SFue", PBSgrow["SFue"], 0, "kg/a");
                    WriteDetailLine(null, "Ueberlaufkonzentration", "Cue", PBSgrow["Cue"], 1, "mg/l");

                    // The discharged load is the throttle outflow load plus the overflow load, for
                    // example 120 + 30 = 150 kg/a; both columns are unboxed as float.
                    float SFeig = (float)PBSgrow["SFQdr"] + (float)PBSgrow["SFue"];

                    WriteDetailLine(null, "Einleitungsfracht", "SFabUndSFue", SFeig, 0, "kg/a");

                    // A blank line after the CSB lines is added only when the view holds more than
                    // one substance row, so that the next substance is visually separated.
                    if (PBSg.Count > 1)
                        WriteDetailLine(null, " ", " ", " ", 0, " ");
                }
                if ((string)PBSgrow["Stoffgroesse"] == Resources.AFS63)
                {
                    WriteDetailLine("ProzessdatenAFS63", "Zulauffracht", "SFzu", PBSgrow["SFzu"], 0, "kg/a");
                    WriteDetailLine(null, "Zulaufkonzentration", "Czu", PBSgrow["Czu"], 1, "mg/l");
                    // Only AFS63 also reports the load per filter area, taken from the Frachtrate
                    // column.
                    WriteDetailLine(null, "StofflFlaechenbel", "bF", PBSgrow["Frachtrate"], 1, "kg/qm/a");

                    WriteDetailLine(null, "Ablauffracht", "SFQdr", "Dr", PBSgrow["SFQdr"], 0, "kg/a");
                    WriteDetailLine(null, "Ablaufkonzentration", "Cdr", "Dr", PBSgrow["Cdr"], 1, "mg/l");
                    WriteDetailLine(null, "Ueberlauffracht", "SFue", PBSgrow["SFue"], 0, "kg/a");
                    WriteDetailLine(null, "Ueberlaufkonzentration", "Cue", PBSgrow["Cue"], 1, "mg/l");

                    float SFeig = (float)PBSgrow["SFQdr"] + (float)PBSgrow["SFue"];

                    WriteDetailLine(null, "Einleitungsfracht", "SFabUndSFue", SFeig, 0, "kg/a");
                }
            }
        }
    }
}
