/*
 * Builds a PDF detail report with one section per row of the MischwasserbauwerkBestand table for
 * the current simulation type and run. The constructor computes column positions and cell
 * rectangles, picks a sort order from the process manager, and renders straight away, so creating
 * the object produces the output. WritePdf filters the structure table and opens a new page for
 * each row through NewDSDetails. It then writes area, inflow, geometry, volume and process values
 * through the inherited WriteCell, pulling matching rows from two further tables by ID. Layout
 * state such as page, posDSy and the rectangles is shared with PDFElement and must be set before
 * any cell is written.
 */
using System;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Tools;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Shapes;
 
namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Report element built on PDFElement; all work runs from the constructor, and no separate
    /// render call is needed.
    /// </summary>
    public class PDFRegelblatt19Details : PDFElement
    {
        /// <summary>
        /// Sort expression for the DataView in WritePdf; it stays empty until the constructor sets
        /// it from manager.Sortierung.
        /// </summary>
        private string order = "";
 
        /// <summary>
        /// Order matters: InitCols must run before InitRCs because the rectangles are derived from
        /// colLineBld1 and colLine1, and order must be set before Print because WritePdf sorts by
        /// it.
        /// </summary>
        public PDFRegelblatt19Details(ref ProcessManager manager)
        {
            // Resets the inherited vertical tracking state so this element starts from zero.
            posY = new float[4];
            dsStartY = 0;
            dsHeight = 0;
            InitCols();
            InitRCs();
            // With Berechnungsreihenfolge, rows sort by Order first and Bezeichnung breaks ties;
            // any other setting sorts by Bezeichnung alone.
            if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }
            Print(ref manager.dsKosimProcess);
        }
 
        /// <summary>
        /// Divider positions are fixed offsets from dps.X in the same units, e.g. dps.X = 1.5 gives
        /// dividers at 6.5 and 12.5.
        /// </summary>
        private void InitCols()
        {
            colLineBld1 = dps.X + 5;
            colLine1 = dps.X + 11;
        }
 
        private void InitRCs()
        {
            // Text row height is 1.5 times the text font size, converted from points, e.g. a
            // 10-point font gives PointToCm(15).
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);
 
            rcHeader = dps;
            // Header band spans the full width of dps and is the bold font size plus 18 points
            // tall.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);
 
            // First-column cell starts 2 points inside the header's left edge; subtracting 4
            // points from the width leaves a 2-point gap before colLineBld1.
            cn = rcHeader;
            cn.X += PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;
 
            rcC2Txt.X = colLineBld1 + PointToCm(2);
            rcC2Txt.Height = heightTxt;
            rcC2Txt.Width = 6;
 
            // With zero width, the column-2 unit box collapses to a point 2 points left of
            // colLine1.
            rcC2Einheit.Width = 0;
            rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
            rcC2Einheit.Height = heightTxt;
 
            // Column-2 value box starts 2 points after the 6-wide text box.
            rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
            rcC2Wert.Height = heightTxt;
            rcC2Wert.Width = 0;
 
            rcC3Txt.X = colLine1 + PointToCm(2);
            rcC3Txt.Height = heightTxt;
            rcC3Txt.Width = 2.5f;
 
            rcC3Einheit.Width = 0.8f;
            // Column-3 unit box is 0.8 wide and right-aligned 2 points inside the header's right
            // edge.
            rcC3Einheit.X = rcHeader.Right - rcC3Einheit.Width - PointToCm(2);
            rcC3Einheit.Height = heightTxt;
 
            rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
            rcC3Wert.Height = heightTxt;
            // Value box fills the gap between text box and unit box with 2 points on each side;
            // with p = PointToCm(2) and colLine1 = 12, the text box ends at 14.5 + p, so the value
            // starts at 14.5 + 2p and ends p before the unit box.
            rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;
        }
 
        private void Print(ref KosimProcess dsKosimProcess)
        {
            // Sets the static report name shared by all PDFElement instances before writing,
            // because NewDSDetails uses it as the bookmark title.
            PDFElement.berichtsname = ProcessManager.rmStr.GetString("Regelblatt19Details");
            WritePdf(ref dsKosimProcess);
        }
 
        private void WritePdf(ref KosimProcess dsKosimProcess)
        {
            // RowFilter keeps the current simtype and idRL and only type codes below 3056;
            // CurrentRows hides deleted rows.
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter = filter + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            filter = filter + " AND (TypMischwasserbauwerk < 3056)";
            System.Data.DataView dsv = new System.Data.DataView((System.Data.DataTable)dsKosimProcess.MischwasserbauwerkBestand, filter, order, System.Data.DataViewRowState.CurrentRows);
            // Passed by ref so NewDSDetails clears it after the first page, which yields one
            // bookmark for the whole report.
            bool firstDS = true;
            // Each row gets its own page; with zero matching rows, no page or bookmark is written.
            foreach (System.Data.DataRowView drv in dsv)
            {
                // The direct string casts require Bezeichnung and TypMischwasserbauwerkAsString to
                // hold strings; DBNull makes them throw InvalidCastException.
                NewDSDetails(ref firstDS, (string)drv["Bezeichnung"], (string)drv["TypMischwasserbauwerkAsString"]);
 
                // Section headings pass FCE.Bezeichnung with text in the second argument. Each
                // entry pairs a column-1 label call with a column-2 call carrying symbol, value, a
                // numeric argument and unit. The null/null column-0 calls sit between entries as
                // spacers.
                WriteCell(null, rmVar.GetString("Angeschlossene Flaechen"), 3, null, 0, fontTxt, FCE.Bezeichnung);
 
                WriteCell(rmVar.GetString("Befestigte Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                // Overloads that take an rmInd string also take fontIndicies as a second font for
                // that text.
                WriteCell(rmVar.GetString("Abefkum"), rmInd.GetString("Ebkum"), drv["Abefkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Unbefestigte Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Aunbefkum"), rmInd.GetString("Enbkum"), drv["Aunbefkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Natuerliche Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Anatkum"), rmInd.GetString("Enatkum"), drv["Anatkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Gesamtflaeche"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Ageskum"), rmInd.GetString("Ekum"), drv["Ageskum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
 
                WriteCell(null, rmVar.GetString("Zuflussdaten"), 3, null, 0, fontTxt, FCE.Bezeichnung);
 
                WriteCell(rmVar.GetString("Mittlerer Schmutzwasserabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qs24"), drv["Qs24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Mittlerer Trockenwetterabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qt24"), rmInd.GetString("Td"), drv["Qt24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Mittlerer Fremdwasserabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qf24"), rmInd.GetString("F"), drv["Qf24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Schmutzwassertagesspitze"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qsx"), drv["Qsx"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);
 
                // The filter variable is rebuilt with this row's ID to select its rows in
                // MischwasserbauwerkBestandSG; dsv2 is enumerated here and again further down.
                filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                filter = filter + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                filter = filter + " AND (ID = '" + drv["ID"].ToString() + "')";
                System.Data.DataView dsv2 = new System.Data.DataView((System.Data.DataTable)dsKosimProcess.MischwasserbauwerkBestandSG, filter, "ID", System.Data.DataViewRowState.CurrentRows);
                foreach (System.Data.DataRowView drv2 in dsv2)
                {
                    // Only rows whose Stoffgroesse equals exactly "CSB" (case-sensitive string ==)
                    // print, and each such row adds its own entry.
                    if ((string)drv2["Stoffgroesse"] == "CSB")
                    {
                        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Mittlere CSB-Trockenwetterkonzentration"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Ct"), rmInd.GetString("T"), drv2["Ct"], 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                    }
                }
 
                WriteCell(null, rmVar.GetString("Kenndaten"), 3, null, 0, fontTxt, FCE.Bezeichnung);
                // The non-short-circuit | evaluates both Int32 unboxings; types 3052 and 3055 get
                // profile data, and the branch below covers other types except 3056.
                if ((Int32)drv["TypMischwasserbauwerk"] == 3052 | (Int32)drv["TypMischwasserbauwerk"] == 3055)
                {
                    WriteCell(rmVar.GetString("Profiltyp"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Typ"), drv["ProfiltypAsString"], 2, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(rmVar.GetString("Stauraumlaenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Laenge"), drv["Stauraumlaenge"], 2, rmEinh.GetString("m"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(rmVar.GetString("Profilhoehe"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("HoeheLang"), drv["Profilhoehe"], 0, rmEinh.GetString("mm"), 2, fontTxt, FCE.nichtdefiniert);
                    // A Profiltyp of 0 is the only case that adds a width entry; the unboxing
                    // requires the column to hold an Int32.
                    if ((Int32)drv["Profiltyp"] == 0)
                    {
                        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Profilbreite"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Breite"), drv["Profilbreite"], 0, rmEinh.GetString("mm"), 2, fontTxt, FCE.nichtdefiniert);
                    }
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(rmVar.GetString("Gefaelle"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    // Gefaelle uses the literal unit "°/oo" instead of an rmEinh lookup.
                    WriteCell(rmVar.GetString("I"), drv["Gefaelle"], 2, "°/oo", 2, fontTxt, FCE.nichtdefiniert);
                }
                else if ((Int32)drv["TypMischwasserbauwerk"] != 3056)
                {
                    WriteCell(rmVar.GetString("Beckenlaenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Laenge"), drv["Laenge"], 2, rmEinh.GetString("m"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(rmVar.GetString("Beckenbreite"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Breite"), drv["Breite"], 2, rmEinh.GetString("m"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(rmVar.GetString("Beckentiefe"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Tiefe"), drv["Tiefe"], 2, rmEinh.GetString("m"), 2, fontTxt, FCE.nichtdefiniert);
                }
                // Volume, throttle and load entries below are written for every type.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Beckenvolumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vbecken"), drv["Vbecken"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Mindestvolumen (A128)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vmin"), drv["Vmin"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Statisches Kanalstauvolumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vstat"), drv["Vstat"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Gesamtvolumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vvorh"), drv["Vvorh"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("spezifisches Volumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Vs"), drv["Vs"], 1, rmEinh.GetString("cbm/ha"), 2, fontTxt, FCE.nichtdefiniert);
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(rmVar.GetString("Maximaler Drosselabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qdrmax"), rmInd.GetString("Drmax"), drv["Qdrmax"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
 
                if (
                (Int32)drv["TypMischwasserbauwerk"] == 3056)
                {
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Trennschaerfe"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell("", drv["Trennschaerfe"], 2, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("5fachQkrit"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("5xQKrit15"), rmInd.GetString("Krit15"), (float)drv["Qkrit"] * 5, 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                }
                
 
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Auslastungswert der Klaeranlage (M177)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("nM177"), drv["nM177"], 2, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Auslastungswert der Klaeranlage (A198)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("f"), rmInd.GetString("SQM"), drv["nA198"], 2, rmEinh.GetString("-"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
 
                // The & operator evaluates all three comparisons; the maximum overflow entry is
                // shown for every type except 3056, 3050 and 3051.
                if ((Int32)drv["TypMischwasserbauwerk"] != 3056 & (Int32)drv["TypMischwasserbauwerk"] != 3050 & (Int32)drv["TypMischwasserbauwerk"] != 3051)
                {
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Maximaler Klaerueberlauf"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("QKuemax"), rmInd.GetString("Kuemax"), drv["QKuemax"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
                }
 
 
                // Second pass over the same dsv2 view; enumerating a DataView again yields its
                // rows again, placing the CSB settling value after the load values.
                foreach (System.Data.DataRowView drv2 in dsv2)
                {
                    if ((string)drv2["Stoffgroesse"] == "CSB")
                    {
                        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Absetzwirkung-CSB"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                        WriteCell(rmVar.GetString("Absetzwirkung Details"), drv2["Absetzwirkung"], 0, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
                       
                    }
                }
 
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Regenabflussspende"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Qr"), drv["Qr"], 2, rmEinh.GetString("l/s/ha"), 2, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("rechnerische Entleerungsdauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Te"), drv["Te"], 1, rmEinh.GetString("h"), 2, fontTxt, FCE.nichtdefiniert);
 
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("kritischer Mischwasserabfluss bei 15l/(s ha)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("QKrit15"), rmInd.GetString("Krit15"), drv["Qkrit"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
 
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("Oberflaechenbeschickung aus Qkrit,15"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                WriteCell(rmVar.GetString("qa Details"), drv["qa"], 2, rmEinh.GetString("m/h"), 2, fontTxt, FCE.nichtdefiniert);
 
                // Same filter pattern, now selecting this structure's rows in
                // MischwasserbauwerkProzessMJW.
                filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
                filter = filter + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                filter = filter + " AND (ID = '" + drv["ID"].ToString() + "')";
                // A null sort leaves the rows unsorted; each matching row writes a full process
                // block with its headings, and zero rows omit the block entirely.
                System.Data.DataView dsv3 = new System.Data.DataView((System.Data.DataTable)dsKosimProcess.MischwasserbauwerkProzessMJW, filter, null, System.Data.DataViewRowState.CurrentRows);
                foreach (System.Data.DataRowView drv3 in dsv3)
                {
                    WriteCell(null, rmVar.GetString("Prozessdaten-Menge"), 3, null, 0, fontTxt, FCE.Bezeichnung);
 
                    WriteCell(rmVar.GetString("Mischwasserzufluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQzu"), drv3["VQzu"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(rmVar.GetString("Anzahl Einstauereignisse"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nein"), drv3["Nein"], 1, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Kalendertage mit Einstau"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Neind"), drv3["Neind"], 1, rmEinh.GetString("d/a"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Einstaudauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Tein"), drv3["Tein"], 1, rmEinh.GetString("h/a"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Anzahl Ueberlaufereignisse"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nue"), drv3["Nue"], 1, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Kalendertage mit Ueberlauf"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Nued"), drv3["Nued"], 1, rmEinh.GetString("d/a"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Ueberlaufdauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Tue"), drv3["Tue"], 1, rmEinh.GetString("h/a"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Ueberlaufmenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQue"), drv3["VQue"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("Entlastungsrate"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("E0"), drv3["E0"], 1, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);
 
                    WriteCell(null, rmVar.GetString("KenndatenRegelblatt19"), 3, null, 0, fontTxt, FCE.Bezeichnung);
 
                    // These entries pass an extra true argument that the other WriteCell calls
                    // here do not.
                    WriteCell(rmVar.GetString("WeiterleitungsgradGS"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("WGradGS"), drv3["WirkungsgradGel"], 1, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("WeiterleitungsgradAFS"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(rmVar.GetString("WGradAFS"), drv3["WirkungsgradAFS"], 1, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert, true);
                    WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                    WriteCell(rmVar.GetString("WeiterleitungsgradSediment"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
                    // The sediment value is read from the structure row drv, not from the process
                    // row drv3.
                    WriteCell(rmVar.GetString("WGradSediment"), drv["Sedimentationswirkungsgrad"], 1, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert, true);
                }
                // A closing spacer, then EndDSDetails finishes the record before the next row
                // opens a new page.
                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
                EndDSDetails();
            }
        }
 
        /// <summary>
        /// Every record starts on a freshly added page; right after AddPage, doc.Pages.Count is
        /// that page's number, which the bookmark points to.
        /// </summary>
        private void NewDSDetails(ref bool firstDS, string tableHeader, string bwTyp)
        {
            page = doc.AddPage();
            if (firstDS)
            {
                WriteBookmark(berichtsname, doc.Pages.Count, true);
                firstDS = false;
            }
            WriteHeader();
            WriteDetailsTableHeader(tableHeader, bwTyp);
            // Moves posDSy 2 points below the header's double line and passes it to RefreshPosY so
            // the first cell row starts there.
            posDSy = posDSy + PointToCm(2);
            RefreshPosY(posDSy);
        }
 
        /// <summary>
        /// Draws the filled header band with two texts in the same rectangle: the structure type is
        /// left-aligned with a 2-point inset, and the record name is centred.
        /// </summary>
        private void WriteDetailsTableHeader(string tableHeader, string bwTyp)
        {
            // Sets the logical unit to centimetres so the rectangles computed through PointToCm
            // map onto the page correctly.
            page.Canvas.SetLogicalUnit(cm);
            page.Canvas.DrawRectangle(null, brushTableheader, rcHeader);
            // The Bauwerkstyp resource is used as a String.Format pattern, with bwTyp inserted at
            // its placeholder.
            page.Canvas.DrawTextBox(String.Format(ProcessManager.rmStr.GetString("Bauwerkstyp"), bwTyp), fontTxtBold, null, brushBlack, rcHeader.Left + PointToCm(2), rcHeader.Top, rcHeader.Width, rcHeader.Height, 0, TextAlign.Left | TextAlign.Middle);
            page.Canvas.DrawTextBox(tableHeader, fontTxtBold, null, brushBlack, rcHeader.Left, rcHeader.Top, rcHeader.Width, rcHeader.Height, 0, TextAlign.Center | TextAlign.Middle);
            // DrawDoubleLine returns the y below the header; that value becomes posDSy and is
            // copied into colLine1Top.
            posDSy = DrawDoubleLine(rcHeader.X, rcHeader.Y, rcHeader.Height, rcHeader.Width, true);
            colLine1Top = posDSy;
        }
    }
}
