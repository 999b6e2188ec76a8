/*
 * Writes the Klaeranlage part of a PDF report from the KosimProcess results and the KosimInventory
 * data. Constructing a PDFKlaeranlage sets up a four-column cell layout and then writes the whole
 * part at once through Print. Print sets the shared report name and a bookmark, and WritePdf then
 * walks the KlaeranlageBestand rows in descending Bezeichnung order, choosing a writer by each
 * row's Modus. GESIM rows get two detail sections, filled by WritePDFAbschnittGESIM1 and
 * WritePDFAbschnittGESIM2. AbbauleistungMitMindestkonzentration rows get one section, filled by
 * WritePdfAbschnittAbbauMindest, and other modes are skipped. Every cell goes through the
 * inherited WriteCell with a column index from 0 to 3, where column 0 takes the labels of a block
 * and columns 1 to 3 take values, and the firstDS flag is passed by reference through all section
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using O2S.Components.PDF4NET;
using System.Data;
using Evdania.Kosim.Data.Inventory;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Aufbereitung von Klaeranlagen
    /// </summary>
    public class PDFKlaeranlage : Evdania.Kosim.Data.Process.PDFElement
    {
        /// <summary>
        /// Sort expression for the DataView in WritePdfAbschnittAbbauMindest; the constructor sets
        /// it once. The loop order in WritePdf comes from GetSortedRows and does not read this
        /// field.
        /// </summary>
        private string order = "";

        /// <summary>
        /// All the work happens inside this constructor: once the layout is set up, Print writes
        /// every section into the shared PDF document, so creating the object is what produces the
        /// output. The manager is passed by ref, but only its Sortierung and its two datasets are
        /// read here.
        /// </summary>
        public PDFKlaeranlage(ref ProcessManager manager)
        {
            // Four entries, the same count as the column indices 0 to 3 that every WriteCell call
            // in this class uses.
            posY = new Single[4];

            // Both inherited values start at zero before any section of this object is written.
            this.dsStartY = 0;
            this.dsHeight = 0;

            // InitCols must run before InitRCs, because InitRCs places every column rectangle
            // relative to colLineBld1, colLine1 and colLine2. Both must run before Print, which
            // writes cells into these rectangles.
            InitCols();
            InitRCs();

            // With Berechnungsreihenfolge the view sorts by Order first and then by Bezeichnung,
            // so rows with equal Order are listed by name. Any other Sortierung sorts by name
            // alone.
            if(manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
            {
                order = "Order, Bezeichnung";
            }
            else
            {
                order = "Bezeichnung";
            }

            Print(manager.dsKosimProcess, manager.dsKosimInventory);
        }

        /// <summary>
        /// Places the three vertical column boundaries at fixed offsets of 4.0, 8.3 and 12.6 from
        /// the left edge of dps, which gives four columns. With dps.X = 2.0 the boundaries sit at
        /// 6.0, 10.3 and 14.6. The label column is 4.0 wide, the two middle columns are 4.3 wide
        /// each, and the last column runs to the right edge of dps.
        /// </summary>
        private void InitCols()
        {
            colLineBld1 = dps.X + 4.0f;
            colLine1 = dps.X + 8.3f;
            colLine2 = dps.X + 12.6f;
        }

        /// <summary>
        /// Builds the header rectangle and, for each value column, a label box, a value box and a
        /// unit box. The unit box is right-aligned to the next boundary, and the value box fills
        /// the space between label and unit with a PointToCm(2) gap on each side. The value box is
        /// therefore set last in each column, since its X and Width read the label box's Right and
        /// the unit box's Left.
        /// </summary>
        private void InitRCs()
        {
            // Every cell row is one and a half times the text font size tall, converted from
            // points; an 8 pt font gives PointToCm(12).
            heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);
            rcHeader = dps;
            // The header is as wide as dps and as tall as the bold font size plus 18 points.
            rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

            // Spalte 1
            cn = rcHeader;
            // Column 1 starts PointToCm(2) to the right of the header edge and is PointToCm(4)
            // narrower than the space up to colLineBld1, so it does not touch the boundary.
            cn.X = cn.X + PointToCm(2);
            cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
            cn.Height = heightTxt;

            // Spalte 2
            this.rcC2Txt.X = colLineBld1 + PointToCm(2);
            // The label box of column 2 has a fixed width of 1.8 and begins PointToCm(2) right of
            // colLineBld1.
            this.rcC2Txt.Height = heightTxt;
            this.rcC2Txt.Width = 1.8f;

            this.rcC2Einheit.Width = 0.1f;
            // The unit box is only 0.1 wide, and its right edge ends PointToCm(2) before colLine1.
            this.rcC2Einheit.X = colLine1 - this.rcC2Einheit.Width - PointToCm(2);
            this.rcC2Einheit.Height = heightTxt;

            this.rcC2Wert.X = this.rcC2Txt.Right + PointToCm(2);
            this.rcC2Wert.Height = heightTxt;
            // With p = PointToCm(2), and measured from dps.X, the label ends at 5.8 + p and the
            // unit box starts at 8.2 − p. The value box therefore starts at 5.8 + 2p and is 2.4 −
            // 4p wide, ending p before the unit box. Math.Max keeps the width at least 0.01, so it
            // never becomes zero or negative.
            this.rcC2Wert.Width = Math.Max(rcC2Einheit.Left - (2 * PointToCm(2)) - this.rcC2Txt.Right,0.01f);


            // Spalte 3
            this.rcC3Txt.X = colLine1 + PointToCm(2);
            this.rcC3Txt.Height = heightTxt;
            this.rcC3Txt.Width = 1.8f;

            // Column 3 gets a wider unit box of 0.5, right-aligned PointToCm(2) before colLine2.
            this.rcC3Einheit.Width = 0.5f;
            this.rcC3Einheit.X = colLine2 - this.rcC3Einheit.Width - PointToCm(2);
            this.rcC3Einheit.Height = heightTxt;

            this.rcC3Wert.X = this.rcC3Txt.Right + PointToCm(2);
            this.rcC3Wert.Height = heightTxt;
            // Measured from dps.X, the label ends at 10.1 + p and the unit box starts at 12.1 − p,
            // so the computed width is 2.0 − 4p. The floor of 1.4 takes effect only when p is
            // above 0.15.
            this.rcC3Wert.Width = Math.Max(rcC3Einheit.Left - (2 * PointToCm(2)) - this.rcC3Txt.Right,1.4f);


            // Spalte 4
            this.rcC4Txt.X = colLine2 + PointToCm(2);
            this.rcC4Txt.Height = heightTxt;
            this.rcC4Txt.Width = 2.0f;

            this.rcC4Einheit.Width = 0.5f;
            // No boundary line lies right of colLine2, so this unit box is aligned to
            // rcHeader.Right, the right edge taken over from dps.
            this.rcC4Einheit.X = this.rcHeader.Right - this.rcC4Einheit.Width - PointToCm(2);
            this.rcC4Einheit.Height = heightTxt;

            this.rcC4Wert.X = this.rcC4Txt.Right + PointToCm(2);
            this.rcC4Wert.Height = heightTxt;
            // Measured from dps.X, the label ends at 14.6 + p, so the width is rcHeader.Right −
            // dps.X − 15.1 − 4p, kept at least 1.4. With a 17-wide header that comes to 1.9 − 4p.
            this.rcC4Wert.Width = Math.Max(rcC4Einheit.Left - (2 * PointToCm(2)) - this.rcC4Txt.Right,1.4f);
        }

        /// <summary>
        /// Drucken der Klaeranlage in ein PDF-Dokument
        /// </summary>
        private void Print(KosimProcess dsKosimProcess
            , KosimInventory dsKosimInventory
            )
        {
            // berichtsname is static on PDFElement, so this assignment replaces any name set
            // before, and any code that reads it afterwards sees the Klaeranlage name.
            PDFElement.berichtsname = ResxStrings.Klaeranlagen_PDF;
            // The Gesamtemission suffix is appended only when at least one KlaeranlageBestand row
            // counts for the KOSIM_NACHWEIS simulation type.
            if (KlaeranlageBestand.GetDSCountGesim(dsKosimProcess.KlaeranlageBestand, Simulationstyp.KOSIM_NACHWEIS) > 0)
            {
                PDFElement.berichtsname = PDFElement.berichtsname + ResxStrings.Gesamtemission;
            }

            // The bookmark is written before any Klaeranlage content and receives the document's
            // page count as it stands before this class adds anything.
            this.WriteBookmark(PDFElement.berichtsname, PDFElement.doc.Pages.Count);

            this.WritePdf(dsKosimProcess,
                dsKosimInventory
            );
        }

        /// <summary>
        /// Maps the three handled Modus values to their localized resource strings. Any other
        /// value, including an integer cast to the enum that matches none of them, yields the
        /// literal "not def.".
        /// </summary>
        private string ConvertKAModus(KlaeranlagenmodusKind typ)
        {
            if (typ == KlaeranlagenmodusKind.KeinStoffabbau)
            {
                return Properties.Resources.KeinStoffabbau;
            }
            else if (typ == KlaeranlagenmodusKind.AbbauleistungMitMindestkonzentration)
            {
                return Properties.Resources.AbbauleistungMitMindestkonzentration;
            }
            else if (typ == KlaeranlagenmodusKind.GESIM)
            {
                return Properties.Resources.GESIM;
            }
            else
            {
                return "not def.";
            }
        }

        /// <summary>
        /// Orders the rows by the Bezeichnung column from Z to A, whatever the manager's Sortierung
        /// is. For the names "KA Nord" and "KA Sued", WritePdf visits "KA Sued" first. The LINQ
        /// query is deferred and is only evaluated when WritePdf enumerates it.
        /// </summary>
        public EnumerableRowCollection<DataRow> GetSortedRows(DataTable dataRows)
        {
            return dataRows.AsEnumerable().OrderByDescending(r => r["Bezeichnung"]);
        }

        /// <summary>
        /// Writes one null cell into each of the column indices 0 to 3, using 0 as the third
        /// argument for column 0 and 1 for the others. The section writers call it between blocks
        /// so that every column gets an entry at the same point.
        /// </summary>
        private void Leerzeile()
        {
            WriteCell(null,
                    null,
                    0,
                    null,
                    0,
                    fontTxt,
                    FCE.nichtdefiniert);

            WriteCell(null,
                    null,
                    1,
                    null,
                    1,
                    fontTxt,
                    FCE.nichtdefiniert);

            WriteCell(null,
                    null,
                    1,
                    null,
                    2,
                    fontTxt,
                    FCE.nichtdefiniert);

            WriteCell(null,
                    null,
                    1,
                    null,
                    3,
                    fontTxt,
                    FCE.nichtdefiniert);

        }

        /// <summary>
        /// Abschnitt für Klaeranlage wenn der Modus GESIM ist
        /// </summary>
        private void WritePDFAbschnittGESIM(KosimProcess dsKosimProcess
            , KosimProcess.KlaeranlageBestandRow rowKA
            , KosimInventory dsKosimInventory
            , ref Boolean firstDS
        )
        {            
            // A GESIM Klaeranlage produces two detail sections. This first one gets the TW suffix
            // and the value 1; the second, opened further down, gets the plain name and 2. firstDS
            // is passed by reference to both NewDSDetails calls, so any change the first call
            // makes is seen by the second and by every later Klaeranlage.
            this.NewDSDetails(ref firstDS, rowKA.Bezeichnung + " (" + PDFResxVariablen.TW + ")", 1);
            
            // The mode text is looked up once and reused in the mode row of both sections.
            string strModus = ConvertKAModus((KlaeranlagenmodusKind)rowKA.Modus);
            // The mode row puts the label in column 0 and the mode text in column 1. Columns 2 and
            // 3 get null cells, so all four columns have an entry before Leerzeile.
            WriteCell(null,
                PDFResxVariablen.Modus,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(strModus,
                "",
                0,
                null,
                1,
                fontTxt,
                FCE.nichtdefiniert);

            WriteCell(null,
                null,
                1,
                null,
                2,
                fontTxt,
                FCE.nichtdefiniert);

            WriteCell(null,
                null,
                1,
                null,
                3,
                fontTxt,
                FCE.nichtdefiniert);
            
            Leerzeile();

            // The dry-weather daily values, concentrations and sludge figures must be written
            // between this section's NewDSDetails and EndDSDetails calls.
            WritePDFAbschnittGESIM1(dsKosimProcess, rowKA, dsKosimInventory, ref firstDS);

            // Each NewDSDetails in this method is paired with an EndDSDetails before the next one
            // opens.
            this.EndDSDetails();

            // The second section's title is the bare Bezeichnung, with 2 as the last argument.
            this.NewDSDetails(ref firstDS, rowKA.Bezeichnung, 2);
            
            WriteCell(null,
                PDFResxVariablen.Modus,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(strModus,
                "",
                0,
                null,
                1,
                fontTxt,
                FCE.nichtdefiniert);

            WriteCell(null,
                null,
                1,
                null,
                2,
                fontTxt,
                FCE.nichtdefiniert);

            WriteCell(null,
                null,
                1,
                null,
                3,
                fontTxt,
                FCE.nichtdefiniert);

            Leerzeile();

            // The second section holds the yearly means, the emission totals and the sludge
            // figures.
            WritePDFAbschnittGESIM2(dsKosimProcess, rowKA, dsKosimInventory, ref firstDS);
            this.EndDSDetails();

        }

        /// <summary>
        /// Writes the yearly part of a GESIM section as blocks. In each block, column 0 first gets
        /// the heading and labels. Then each result row with a recognised Herkunft fills one value
        /// column with as many cells as column 0 received. Column 3 gets WriteEmptyCell calls
        /// wherever it carries no data. The Fracht rows are fetched once and used by both the
        /// mean-load block and the Gesamtemission block.
        /// </summary>
        private void WritePDFAbschnittGESIM2(KosimProcess dsKosimProcess
                , KosimProcess.KlaeranlageBestandRow rowKA
                , KosimInventory dsKosimInventory
                , ref Boolean firstDS
            )
        {
            // Mean-load block: column 0 gets the bold heading, eight parameter labels in per-year
            // units and a trailing null cell, ten cells in all.
            WriteCell(null,
                PDFResxVariablen.MittlereJahresergebnisse,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Abfluss + " [" + PDFResxEinheiten.cbmProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.BSB5Fracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.CSBFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.PhosphorFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NH4NFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.OrgNFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NO3NFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NgesFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                null,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            // Third WriteCell argument for the load values. It is set to 2 again before the
            // concentration block and to 0 before the sludge blocks.
            int width = 2;

            // Rows are selected by the Klaeranlage's Bezeichnung. The same list is read again for
            // the Gesamtemission block further down.
            List<KosimProcess.KAProzessMitlMwFrachtenRow> prozessmittelMwFracht = KAProzessMitlMwFrachten.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            foreach (KosimProcess.KAProzessMitlMwFrachtenRow prow in prozessmittelMwFracht)
            {
                // Zulauf/Ablauf
                int index = 0;
                string title = String.Empty;

                // Herkunft chooses the column: the Zulauf label goes to column 1 and the Ablauf
                // label to column 2. Any other Herkunft leaves index at 0, and that row is
                // skipped. A second row with the same Herkunft writes its cells into the same
                // column again, after the first row's cells.
                if (prow.Herkunft == Const.GetLabelZulauf())
                {
                    index = 1;
                    title = PDFResxVariablen.Zulauf;
                }
                else if (prow.Herkunft == Const.GetLabelAblauf())
                {
                    index = 2;
                    title = PDFResxVariablen.Ablauf;
                }

                if (index > 0)
                {
                    // Each matched row writes ten cells, the title, eight values and a null, the
                    // same count as the ten cells column 0 received.
                    WriteCell(title,
                        null,
                        2,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);

                    WriteCell("",
                        prow.Q,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.BSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.CSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Phosphor,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NH4N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.ORGN,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NO3N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NGES,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        null,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                }
            }

            int rows = 0;

            // Column 3 carries no data in this block, so it gets ten WriteEmptyCell calls,
            // matching the ten entries in column 0 and in each filled value column.
            rows = 10;

            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(3);
            }

            // Mean-concentration block: the heading, seven Tagesmittel labels in mg/L and a null
            // make nine cells in column 0.
            WriteCell(null,
                PDFResxVariablen.MittlereKonzentrationen,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.BSB5 + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.CSB + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Phosphor + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NH4N + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.OrgN + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NO3N + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Nges + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                null,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            // Concentration rows for the same Bezeichnung, chosen by Herkunft in the same way as
            // the load rows.
            List<KosimProcess.KAProzessMitlMwKonzRow> prozessmittelMwKonz = KAProzessMitlMwKonz.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            width = 2;

            foreach (KosimProcess.KAProzessMitlMwKonzRow prow in prozessmittelMwKonz)
            {
                // Zulauf/Ablauf
                int index = 0;
                string title = String.Empty;

                if (prow.Herkunft == Const.GetLabelZulauf())
                {
                    index = 1;
                    title = PDFResxVariablen.Zulauf;
                }
                else if (prow.Herkunft == Const.GetLabelAblauf())
                {
                    index = 2;
                    title = PDFResxVariablen.Ablauf;
                }

                if (index > 0)
                {
                    // Each matched row writes nine cells: the title, seven concentration values
                    // and a null, matching column 0.
                    WriteCell(title,
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.BSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.CSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Phosphor,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NH4N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.ORGN,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NO3N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NGES,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        null,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                }
            }
            // Nine WriteEmptyCell calls for column 3 match the nine entries of the concentration
            // block.
            rows = 9;

            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(3);
            }

            // Emission block: the heading, five labels and a null make seven cells in column 0.
            // Column 3 gets real data here, so no padding follows.
            WriteCell(null,
                PDFResxVariablen.Gesamtemission,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Abfluss + " [" + PDFResxEinheiten.cbmProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.BSB5Fracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.CSBFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.PhosphorFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NgesFracht + " [" + PDFResxEinheiten.kgProA + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                null,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);


            // This pass reads the same Fracht rows as the mean-load block, but with three Herkunft
            // values. The overflow label goes to column 1, Ablauf goes to column 2 under the
            // KAAblauf title, and the Gesamtemission label goes to column 3. Zulauf rows, which
            // filled column 1 above, are skipped here. Each matched row writes seven cells: title,
            // Q, BSB, CSB, Phosphor, NGES and a null, all with 0 as the third argument.
            foreach (KosimProcess.KAProzessMitlMwFrachtenRow prow in prozessmittelMwFracht)
            {
                // Ueberlauf/Ablauf/Gesamtemission
                int index = 0;
                string title = String.Empty;

                if (prow.Herkunft == Const.GetLabelUeberlaufGebiet())
                {
                    index = 1;
                    title = PDFResxVariablen.UeberlaufMWB;
                }
                else if (prow.Herkunft == Const.GetLabelAblauf())
                {
                    index = 2;
                    title = PDFResxVariablen.KAAblauf;
                }
                else if (prow.Herkunft == Const.GetLabaleGesamtemission())
                {
                    index = 3;
                    title = PDFResxVariablen.Gesamtemission;
                }

                if (index > 0)
                {
                    WriteCell(title,
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Q,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.BSB,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.CSB,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Phosphor,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NGES,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        null,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                }
            }

            // Sludge block: the heading and two labels make three cells in column 0.
            WriteCell(null,
                PDFResxVariablen.Schlammhaushalt,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.TSBB + " [" + PDFResxEinheiten.kg + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Gesamt + " [" + PDFResxEinheiten.gProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            List<KosimProcess.KAProzessMitlTsGehaltBBRow> prozessmittelTsGehalt = KAProzessMitlTsGehaltBB.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            // From here on the third argument stays 0 for the TSges, USges and TC values; only
            // produktion is written with 2.
            width = 0;

            // Holds the TSges of the last row the loop visits. With no rows it stays 0, so a
            // positive volume then gives a produktion of 0.
            double tsges = 0;

            // Every row writes the Belebung title and its TSges into column 1, so two rows would
            // write four cells there.
            foreach (KosimProcess.KAProzessMitlTsGehaltBBRow prow in prozessmittelTsGehalt)
            {
                int index = 1;
                
                WriteCell(PDFResxVariablen.Belebung,
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                WriteCell("",
                    prow.TSges,
                    width,
                    null,
                    index,
                    fontTxt,
                    FCE.nichtdefiniert);

                tsges = prow.TSges;
            }

            // -99999.99 is written when the Belebungsbecken volume is zero or negative, so no
            // division by zero occurs. Otherwise the value is tsges divided by the volume; for
            // example, 12000 and 4000 give 3.0.
            double produktion = -99999.99;
            double volumen = Belebungsbecken.GetVolumen(dsKosimInventory, rowKA.Bezeichnung);
            if (volumen > 0)
            {
                produktion = tsges / volumen;
            }

            // With one TsGehalt row, this is the third cell in column 1 for the block, matching
            // the three entries in column 0.
            WriteCell("",
                            produktion,
                            2,
                            null,
                            1,
                            fontTxt,
                            FCE.nichtdefiniert);

            // Columns 2 and 3 get one WriteEmptyCell call each before the blank row.
            rows = 1;

            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(2);
            }
            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(3);
            }

            Leerzeile();

            // Sludge production block: the heading and one Gesamt label in kg per day.
            WriteCell(null,
                PDFResxVariablen.Schlammproduktion,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Gesamt + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            // Each row writes the Belebung title and its USges into column 1, with no Herkunft
            // check.
            List<KosimProcess.KAProzessMitlSchlammprodBBRow> prozessmittelSchlammprod = KAProzessMitlSchlammprodBB.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            // Porition Schlammproduktion
            foreach (KosimProcess.KAProzessMitlSchlammprodBBRow prow in prozessmittelSchlammprod)
            {
                int index = 1;

                WriteCell(PDFResxVariablen.Belebung,
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                WriteCell("",
                    prow.USges,
                    width,
                    null,
                    index,
                    fontTxt,
                    FCE.nichtdefiniert);
            }

            // The same single padding call for columns 2 and 3 as in the sludge block, followed by
            // a blank row.
            rows = 1;

            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(2);
            }
            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(3);
            }
            Leerzeile();

            // The sludge age label stands alone in column 0 with no heading, and each TC row adds
            // one cell to column 1.
            WriteCell(null,
                PDFResxVariablen.SchlammalterCSB + " [" + PDFResxEinheiten.d + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            List<KosimProcess.KAProzessMitlSchlammalterBBRow> prozessmittelSchlammalter = KAProzessMitlSchlammalterBB.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            // Portion Schlammalter
            foreach (KosimProcess.KAProzessMitlSchlammalterBBRow prow in prozessmittelSchlammalter)
            {
                int index = 1;
                width = 0;

                WriteCell("",
                    prow.TC,
                    width,
                    null,
                    index,
                    fontTxt,
                    FCE.nichtdefiniert);

            }

            // This block closes with Leerzeile alone, without the padding calls for columns 2 and
            // 3 that the two blocks before it make.
            Leerzeile();
        }

        /// <summary>
        /// Trockenwetterabschnitt für Klaeranlage wenn der Modus GESIM ist
        /// </summary>
        private void WritePDFAbschnittGESIM1(KosimProcess dsKosimProcess
                , KosimProcess.KlaeranlageBestandRow rowKA
                , KosimInventory dsKosimInventory
                , ref Boolean firstDS
            )
        {
            // Dry-weather load block: the heading, eight labels in per-day units and a null make
            // ten cells in column 0. Unlike the yearly block, column 3 is not padded here.
            WriteCell(null,
                PDFResxVariablen.Trockenwettertageswerte,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Abfluss + " [" + PDFResxEinheiten.cbmProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.BSB5Fracht + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.CSBFracht + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.PhosphorFracht + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NH4NFracht + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.OrgNFracht + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NO3NFracht + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NgesFracht + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                null,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            // Third argument for the dry-weather loads and, further down, for the concentrations.
            int width = 2;

            // Dry-weather load rows for this Klaeranlage's Bezeichnung.
            List<KosimProcess.KAProzessTwFrachtenRow> prozesstwFracht = KAProzessTwFrachten.GetKAProzessTwFrachtenRows(dsKosimProcess, rowKA.Bezeichnung);

            foreach (KosimProcess.KAProzessTwFrachtenRow prow in prozesstwFracht)
            {
                // Zulauf/Ablauf
                int index = 0;
                string title = String.Empty;

                // Zulauf rows go to column 1 and Ablauf rows to column 2, ten cells each; any
                // other Herkunft is ignored.
                if (prow.Herkunft == Const.GetLabelZulauf())
                {
                    index = 1;
                    title = PDFResxVariablen.Zulauf;
                }
                else if (prow.Herkunft == Const.GetLabelAblauf())
                {
                    index = 2;
                    title = PDFResxVariablen.Ablauf;
                }

                if (index > 0)
                {
                    WriteCell(title,
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Q,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.BSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.CSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Phosphor,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NH4N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.ORGN,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NO3N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NGES,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        null,
                        0,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                }
            }

            // Dry-weather concentration block: column 0 gets the heading, seven daily-mean labels,
            // a null, seven daily-peak labels and another null, 17 cells in all.
            WriteCell(null,
                PDFResxVariablen.Trockenwetterkonzentrationen,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.BSB5 + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.CSB + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Phosphor + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NH4N + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.OrgN + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NO3N + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Nges + " " + PDFResxVariablen.Tagesmittel + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                null,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.BSB5 + " " + PDFResxVariablen.Tagesspitze + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.CSB + " " + PDFResxVariablen.Tagesspitze + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Phosphor + " " + PDFResxVariablen.Tagesspitze + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NH4N + " " + PDFResxVariablen.Tagesspitze + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.OrgN + " " + PDFResxVariablen.Tagesspitze + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.NO3N + " " + PDFResxVariablen.Tagesspitze + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.Nges + " " + PDFResxVariablen.Tagesspitze + " [" + PDFResxEinheiten.mgProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                null,
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            // One list holds both the mean rows and the peak rows; Herkunft tells them apart, and
            // they are written in two passes.
            List<KosimProcess.KAProzessTwKonzentrationenRow> prozesstwKonz = KAProzessTwKonzentrationen.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            width = 2;
            foreach (KosimProcess.KAProzessTwKonzentrationenRow prow in prozesstwKonz)
            {
                // Zulauf/Ablauf
                int index = 0;
                string title = String.Empty;

                // First pass covers the daily-mean rows only: Zulauf goes to column 1 and Ablauf
                // to column 2, with nine cells each (title, seven values, null).
                if (prow.Herkunft == Const.GetLabelZulaufTagesmittel())
                {
                    index = 1;
                    title = PDFResxVariablen.Zulauf;
                }
                else if (prow.Herkunft == Const.GetLabelAblaufTagesmittel())
                {
                    index = 2;
                    title = PDFResxVariablen.Ablauf;
                }

                if (index > 0)
                {
                    WriteCell(title, 
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.BSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.CSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Phosphor,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NH4N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.ORGN,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NO3N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NGES,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        null,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                }
            }

            // Second pass over the same rows covers the daily-peak rows, with eight cells each and
            // no title. Because it runs after the first pass, the peak values sit below the means
            // in each column whatever order the rows are in, and 9 + 8 = 17 matches column 0.
            foreach (KosimProcess.KAProzessTwKonzentrationenRow prow in prozesstwKonz)
            {
                // Zulauf/Ablauf
                int index = 0;

               
                if (prow.Herkunft == Const.GetLabelZuTagSpitze())
                {
                    index = 1;
                }
                else if (prow.Herkunft == Const.GetLabelAblTagSpitze())
                {
                    index = 2;
                }

                if (index > 0)
                {
                    WriteCell("",
                        prow.BSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.CSB,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.Phosphor,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NH4N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.ORGN,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NO3N,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.NGES,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        null,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                }
            }

            // Sludge block: the heading and two TSBB labels make three cells in column 0.
            WriteCell(null,
                PDFResxVariablen.SchlammhaushaltTW,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.TSBB + " [" + PDFResxEinheiten.kg + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.TSBB + " [" + PDFResxEinheiten.gProL + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            List<KosimProcess.KAProzessTwTsGehaltRow> prozesstwTsGehalt = KAProzessTwTsGehalt.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            width = 0;
            foreach (KosimProcess.KAProzessTwTsGehaltRow prow in prozesstwTsGehalt)
            {
                int index = 0;
                string title = String.Empty;

                // Only rows whose Herkunft is the BB label are written. Each one writes the title,
                // its TSges and the derived quotient, three cells in column 1, matching column 0.
                if (prow.Herkunft == Const.GetLabelBB())
                {
                    index = 1;
                    title = PDFResxVariablen.Belebung;
                }

                if (index > 0)
                {
                    WriteCell(title,
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                    WriteCell("",
                        prow.TSges,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);

                    // The quotient is the same as in the yearly block, but it is computed inside
                    // the loop and fetches the volume again for each row. -99999.99 remains when
                    // the volume is not positive.
                    double tsges = prow.TSges;
                    double produktion = -99999.99;
                    double volumen = Belebungsbecken.GetVolumen(dsKosimInventory, rowKA.Bezeichnung);
                    if (volumen > 0)
                    {
                        produktion = tsges / volumen;
                    }

                    WriteCell("",
                        produktion,
                        2,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
                }
            }
            Leerzeile();

            // Dry-weather sludge production block: the heading and one TSBB label in kg per day.
            WriteCell(null,
                PDFResxVariablen.SchlammproduktionTW,
                0,
                null,
                0,
                fontTxtBold,
                FCE.nichtdefiniert);
            WriteCell(null,
                PDFResxVariablen.TSBB + " [" + PDFResxEinheiten.kgProD + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            List<KosimProcess.KAProzessSchlammprodBBRow> prozesstwSchlammprod = KAProzessSchlammprodBB.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            // Porition Schlammproduktion
            foreach (KosimProcess.KAProzessSchlammprodBBRow prow in prozesstwSchlammprod)
            {
                // Each row writes the Belebung title and USges into column 1, with no Herkunft
                // check, unlike the sludge block above.
                int index = 1;

                    WriteCell(PDFResxVariablen.Belebung,
                        null,
                        0,
                        null,
                        index,
                        fontTxtBold,
                        FCE.nichtdefiniert);
                    WriteCell("", 
                        prow.USges,
                        width,
                        null,
                        index,
                        fontTxt,
                        FCE.nichtdefiniert);
            }

            // One WriteEmptyCell call each for columns 2 and 3, then a blank row across all
            // columns.
            int rows = 1;

            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(2);
            }
            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(3);
            }
            Leerzeile();

            // Sludge age label in days; each TC row adds a single cell to column 1.
            WriteCell(null,
                PDFResxVariablen.Schlammalter + " [" + PDFResxEinheiten.d + "]",
                0,
                null,
                0,
                fontTxt,
                FCE.nichtdefiniert);

            List<KosimProcess.KAProzessSchlammalterBBRow> prozesstwSchlammalter = KAProzessSchlammalterBB.GetRows(dsKosimProcess, rowKA.Bezeichnung);

            // Portion Schlammalter
            foreach (KosimProcess.KAProzessSchlammalterBBRow prow in prozesstwSchlammalter)
            {
                int index = 1;
                width = 0;
                
                WriteCell("", 
                    prow.TC,
                    width,
                    null,
                    index,
                    fontTxt,
                    FCE.nichtdefiniert);

            }

            // Unlike the yearly section, this sludge age block also pads columns 2 and 3 before
            // the closing blank row.
            rows = 1;

            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(2);
            }
            for (int i = 0; i < rows; i++)
            {
                WriteEmptyCell(3);
            }
            Leerzeile();
        }

        /// <summary>
        /// Looks up a configured parameter through four selects in a row. The first finds the
        /// Klaeranlage id by name, the second the StoffparameterSBW id by that id and TypK, and the
        /// third the Stoffgroessen id by substance name. The fourth reads Wert from the
        /// StoffparameterSBWElement row that matches both ids. Each step takes the first matching
        /// row, so duplicates beyond it are ignored. The callers pass TypK 1 for Abbauleistung and
        /// 2 for Mindestkonzentration.
        /// </summary>
        private double GetWertFromBestand(KosimInventory dsKosimInventory
                , string strBez
                , int TypK
                , string stoff
            )
        {
            try
            {
                // Single quotes in a name are doubled for the filter expression, so A'B becomes
                // 'A''B'. When a Select finds nothing, indexing [0] on the empty result throws.
                int klaeranlageId = ((KosimInventory.KlaeranlageRow)dsKosimInventory.Klaeranlage.Select("Bezeichnung = '" + strBez.Replace("'", "''") + "'")[0]).id;
                int swId = ((KosimInventory.StoffparameterSBWRow)dsKosimInventory.StoffparameterSBW.Select(string.Format("IDOBJEKT = {0} and TYPK = {1}", klaeranlageId, TypK))[0]).id;
                int stoffId = ((KosimInventory.StoffgroessenRow)dsKosimInventory.Stoffgroessen.Select("Bezeichnung = '" + stoff.Replace("'", "''") + "'")[0]).id;
                return ((KosimInventory.StoffparameterSBWElementRow)dsKosimInventory.StoffparameterSBWElement.Select(string.Format("IDSTOFFPARAMETERSONDERBAUWERK = {0} and IDSTOFFGROESSE = {1}", swId, stoffId))[0]).Wert;
            }
            catch (Exception)
            {
            }

            // Reached when any lookup throws, for example when no row matches. The caller then
            // prints 0, exactly as it would for a stored 0.
            return 0;
        }

        /// <summary>
        /// Writes the body of a section for a Klaeranlage in AbbauleistungMitMindestkonzentration
        /// mode; the caller opens and closes the section. It selects the KlaeranlageBestand rows
        /// matching the inherited simtype and idRL and this row's ID. For each of them it writes
        /// the mode text, the yearly inflow and outflow volumes, the configured Abbauleistung and
        /// Mindestkonzentration per substance, and the computed inflow and outflow concentrations
        /// and loads per substance.
        /// </summary>
        private void WritePdfAbschnittAbbauMindest(KosimProcess dsKosimProcess
                , KosimProcess.KlaeranlageBestandRow rowKA
                , KosimInventory dsKosimInventory
            )
        {
            string filtlauf = "(Simulationstyp = '";
            string filtstring;
            // Each column is compared with a quoted value. With simtype 3, idRL 7 and ID 12 the
            // filter reads (Simulationstyp = '3') AND (IDRechenlauf = '7') AND (ID = '12').
            filtstring = filtlauf + ((int)simtype).ToString() + "')";
            filtstring = filtstring + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
            filtstring = filtstring + " AND (ID = '" + rowKA.ID.ToString() + "')";
            // The view sorts by the order field from the constructor, and CurrentRows leaves
            // deleted rows out.
            DataView dvKA = new DataView(dsKosimProcess.KlaeranlageBestand, filtstring, order, DataViewRowState.CurrentRows);
            rowsCountBeschreibung = 1;
            foreach (DataRowView rka in dvKA)
            {
                // Column 0 gets the bold Modus label with FCE.Bezeichnung. Column 1 then gets the
                // mode text as two cells, and a null resource string is replaced by an empty
                // string.
                WriteCell(null,
                    PDFResxVariablen.Modus,
                    0,
                    null,
                    0,
                    fontTxtBold,
                    FCE.Bezeichnung);

                ConvertKAModus((KlaeranlagenmodusKind)rka["Modus"]);
                WriteCell(PDFResxVariablen.AbbauleistungMit ?? "",
                    "",
                    0,
                    null,
                    1,
                    fontTxt,
                    FCE.nichtdefiniert);
                WriteCell(PDFResxVariablen.Mindestkonzentration ?? "",
                    "",
                    0,
                    null,
                    1,
                    fontTxt,
                    FCE.nichtdefiniert);

                

                // The filter is built again from the view row's ID, so the process table is read
                // for exactly this Klaeranlage and run.
                filtlauf = "(Simulationstyp = '";
                filtstring = filtlauf + ((int)simtype).ToString() + "')";
                filtstring = filtstring + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                filtstring = filtstring + " AND (ID = '" + rka["ID"].ToString() + "')";
                DataView dvABKA = new DataView(dsKosimProcess.KlaeranlageProzessMJW, filtstring, null, DataViewRowState.CurrentRows);
                foreach (DataRowView rabka in dvABKA)
                {
                    // The inventory lookups below use this Bezeichnung from the process row rather
                    // than rowKA.Bezeichnung.
                    string KAbez = (string)rabka["Bezeichnung"];

                    // Label and unit texts come from the rmVar and rmEinh resource managers by
                    // key. The inflow volume goes to column 2 and the outflow volume to column 3.
                    WriteCell(rmVar.GetString("VQzu"), rabka["VQzu"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);
                    WriteCell(rmVar.GetString("VQab"), rabka["VQab"], 0, rmEinh.GetString("cbm/a"), 3, fontTxt, FCE.nichtdefiniert);

                    this.Leerzeile();

                    filtlauf = "(Simulationstyp = '";
                    filtstring = filtlauf + ((int)simtype).ToString() + "')";
                    filtstring = filtstring + " AND (IDRechenlauf = '" + idRL.ToString() + "')";
                    filtstring = filtstring + " AND (ID = '" + rka["ID"].ToString() + "')";
                    // Substance rows for the same Klaeranlage, sorted by ID. The view is
                    // enumerated twice below, so both passes list the substances in the same
                    // order.
                    DataView dvStGrKA = new DataView(dsKosimProcess.KlaeranlageProzessSGMJW, filtstring, "ID", DataViewRowState.CurrentRows);
                    // SpaceLine is emitted only when at least one substance row exists.
                    if (dvStGrKA.Count > 0)
                    {
                        SpaceLine();
                    }
                    foreach (DataRowView rstoffgruppe in dvStGrKA)
                    {

                        // The substance name is both printed in column 0 and used for the
                        // inventory lookups.
                        string stoff = (string)rstoffgruppe["Stoffgroesse"];
                        WriteCell(null, stoff, 0, null, 0, fontTxt, FCE.Stoffgroesse);

                        // Column 1 stays empty for this row. The configured Abbauleistung in %
                        // goes to column 2 and the Mindestkonzentration in mg/L to column 3, both
                        // with 1 as the third argument, and either prints 0 when
                        // GetWertFromBestand finds nothing.
                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                        WriteCell(PDFResxVariablen.Abbauleistung,
                            GetWertFromBestand(dsKosimInventory
                            , KAbez
                            , 1
                            , stoff)
                            , 1,
                            "%",
                            2,
                            fontTxt,
                            FCE.nichtdefiniert
                        );

                        WriteCell(PDFResxVariablen.Mindestkonzentration,
                            GetWertFromBestand(dsKosimInventory
                            , KAbez
                            , 2
                            , stoff
                        ),
                            1,
                            PDFResxEinheiten.mgProL,
                            3,
                            fontTxt,
                            FCE.nichtdefiniert);                        
                    }

                    this.Leerzeile();

                    // Second pass: each substance takes two rows. The first holds its name, Czu
                    // and SFzu; the second has empty columns 0 and 1 and holds Cab and SFab. This
                    // keeps inflow values above outflow values in columns 2 and 3.
                    foreach (DataRowView rstoffgruppe in dvStGrKA)
                    {
                        WriteCell(null,
                            rstoffgruppe["Stoffgroesse"],
                            0,
                            null,
                            0,
                            fontTxt,
                            FCE.Stoffgroesse);

                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                        WriteCell(rmVar.GetString("Czu"),
                            rstoffgruppe["Czu"],
                            1,
                            rmEinh.GetString("mg/l"),
                            2,
                            fontTxt,
                            FCE.nichtdefiniert);

                        WriteCell(rmVar.GetString("SFzu"),
                            rstoffgruppe["SFzu"],
                            0,
                            rmEinh.GetString("kg/a"),
                            3,
                            fontTxt,
                            FCE.nichtdefiniert);

                        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

                        WriteCell(null, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);

                        WriteCell(rmVar.GetString("Cab"),
                            rstoffgruppe["Cab"],
                            1,
                            rmEinh.GetString("mg/l"),
                             2,
                            fontTxt,
                            FCE.nichtdefiniert);

                        WriteCell(rmVar.GetString("SFab"),
                            rstoffgruppe["SFab"],
                            0,
                            rmEinh.GetString("kg/a"),
                             3,
                            fontTxt,
                            FCE.nichtdefiniert);
                    }
                }


                // A blank row closes each matching KlaeranlageBestand row.
                this.Leerzeile();
            }

        }

        // Ende KA Mogelpackung Abbauleistung mit Konzentration
        private void WritePdf(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
        {

            // One flag for every section opened below, passed by reference so each NewDSDetails
            // call sees the state left by the one before it.
            Boolean firstDS = true;

            // All KlaeranlageBestand rows are visited in descending Bezeichnung order. The
            // simulation type and run filters apply only inside WritePdfAbschnittAbbauMindest, and
            // each DataRow is cast to the typed KlaeranlageBestandRow.
            foreach (KosimProcess.KlaeranlageBestandRow r in GetSortedRows(dsKosimProcess.KlaeranlageBestand))
            {
                // GESIM rows open and close both of their sections inside WritePDFAbschnittGESIM.
                if ((KlaeranlagenmodusKind)r.Modus == KlaeranlagenmodusKind.GESIM)
                {
                    WritePDFAbschnittGESIM(dsKosimProcess
                        , r
                        , dsKosimInventory
                        , ref firstDS
                        );
                }
                else if ((KlaeranlagenmodusKind)r.Modus == KlaeranlagenmodusKind.AbbauleistungMitMindestkonzentration)
                {
                    // In this mode the section is opened here, with the TW suffix and 1, the same
                    // title form as the first GESIM section. Rows in any other mode, such as
                    // KeinStoffabbau, write nothing.
                    this.NewDSDetails(ref firstDS, r.Bezeichnung + " (" + PDFResxVariablen.TW + ")", 1);
                    WritePdfAbschnittAbbauMindest(dsKosimProcess
                        , r
                        , dsKosimInventory
                        );
                    this.EndDSDetails();
                }
            }
        }
    }
}
