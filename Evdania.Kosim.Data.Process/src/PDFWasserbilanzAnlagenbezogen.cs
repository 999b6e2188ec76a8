/*
 * Builds the "Wasserbilanz anlagenbezogen" PDF report: one new page with a header, a table head,
 * one four-column block per row of the WasserbilanzABZ table, and a closing table border. The
 * constructor resets the block tracking state. It then works out the column boundaries and cell
 * rectangles, which the inherited writing helpers use. Finally it calls Print straight away, so
 * creating the object writes the report. Each data row is turned into sections for inflow,
 * infiltration, evaporation and withdrawal, each followed by a summary row, then remainder and
 * total runoff. Column 1 holds simulation-period values in m³, column 2 mean annual values in m³
 * per year, and column 3 percentages.
 */
using System;
using System.Drawing;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Erzeugen eines PDF-Berichts "Wasserbilanz anlagenbezogen"
	/// </summary>
	internal class PDFWasserbilanzAnlagenbezogen : PDFElement
	{
		/// <summary>
		/// internes ResourceManager-Objekt (Ressource aus Kosim.Data.Process)
		/// </summary>
		protected static System.Resources.ResourceManager rmVar = new System.Resources.ResourceManager("Evdania.Kosim.Data.Process.PDFResxVariablen", System.Reflection.Assembly.GetExecutingAssembly());

		/// <summary>
		/// Set in the constructor from the manager's sort setting: "Order, Bezeichnung" for
		/// calculation order, otherwise "Bezeichnung".
		/// </summary>
		private string order = "";

		/// <summary>
		/// Erzeugt den PDF-Bericht "Wasserbilanz anlagenbezogen"
		/// </summary>
		/// <param name="manager">ProcessManager-Objekt als Referenz</param>
		public PDFWasserbilanzAnlagenbezogen(ref ProcessManager manager)
		{
			// The array has four slots, matching the column indices 0 to 3 passed to the writing
			// calls in WritePdf.
			posY = new float[4];
			// Block start and height begin at zero before any block is opened with NewDS or
			// NewDS_Summary.
			dsStartY = 0;
			dsHeight = 0;

			// InitCols must run before InitRCs, because every column 2 to 4 rectangle is placed
			// relative to colLineBld1, colLine1 and colLine2.
			InitCols();
			InitRCs();

			if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
			{
				order = "Order, Bezeichnung";
			}
			else
			{
				order = "Bezeichnung";
			}

			// The manager's dataset is passed by reference down through Print to WritePdf. Only
			// its WasserbilanzABZ table is read.
			Print(ref manager.dsKosimProcess);
		}

		/// <summary>
		/// The three inner vertical lines sit at fixed offsets of 4, 8.5 and 13 from the left edge
		/// of dps. This gives four columns: the label column, then three value columns of 4.5 units
		/// each, the last one ending at the header's right edge.
		/// </summary>
		private void InitCols()
		{
			colLineBld1 = dps.X + 4;
			colLine1 = dps.X + 8.5f;
			colLine2 = dps.X + 13;
		}

		/// <summary>
		/// Each value column is split into a text part of fixed width at its left, a unit part of
		/// fixed width at its right, and a value part that fills the gap, with PointToCm(2) padding
		/// between the parts.
		/// </summary>
		private void InitRCs()
		{
			// The row height is 1.5 times the regular font size, converted from points. For
			// example, an 8 pt font gives PointToCm(12).
			heightTxt = PointToCm(fontTxt.Size + (fontTxt.Size / 2));

			// The header starts as a copy of the printable area and keeps its position and width.
			// Only its height is replaced by the bold font size plus 18 points.
			rcHeader = dps;
			rcHeader.Height = PointToCm(fontTxtBold.Size + 18);

			// Spalte 1
			cn = rcHeader;
			// Column 1 is inset by PointToCm(2) from the left edge. Its width is the 4-unit span
			// up to colLineBld1 minus PointToCm(4).
			cn.X = cn.X + PointToCm(2);
			cn.Width = (colLineBld1 - rcHeader.X) - PointToCm(4);
			cn.Height = heightTxt;

			// Spalte 2
			rcC2Txt.X = colLineBld1 + PointToCm(2);
			rcC2Txt.Height = heightTxt;
			rcC2Txt.Width = 1.5f;

			rcC2Einheit.Width = 0.5f;
			// The unit box is right-aligned against colLine1 with PointToCm(2) padding. Taking p =
			// PointToCm(2) and X = dps.X, it starts at X+8.5-0.5-p = X+8-p.
			rcC2Einheit.X = (colLine1 - rcC2Einheit.Width) - PointToCm(2);
			rcC2Einheit.Height = heightTxt;

			rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
			rcC2Wert.Height = heightTxt;
			// The value fills the space between text and unit. Text ends at X+4+p+1.5 = X+5.5+p,
			// so the value starts at X+5.5+2p. Its width is (X+8-p) - 2p - (X+5.5+p) = 2.5-4p,
			// which leaves a gap of p before the unit.
			rcC2Wert.Width = (rcC2Einheit.Left - (2 * PointToCm(2))) - rcC2Txt.Right;

			// Spalte 3
			rcC3Txt.X = colLine1 + PointToCm(2);
			rcC3Txt.Height = heightTxt;
			rcC3Txt.Width = 1.6f;

			rcC3Einheit.Width = 0.7f;
			// Same scheme as column 2 against colLine2. The unit starts at X+13-0.7-p, and the
			// text ends at X+8.5+p+1.6 = X+10.1+p.
			rcC3Einheit.X = (colLine2 - rcC3Einheit.Width) - PointToCm(2);
			rcC3Einheit.Height = heightTxt;

			rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
			rcC3Wert.Height = heightTxt;
			// With the numbers above, the value width is (X+12.3-p) - 2p - (X+10.1+p) = 2.2-4p.
			rcC3Wert.Width = (rcC3Einheit.Left - (2 * PointToCm(2))) - rcC3Txt.Right;

			// Spalte 4
			rcC4Txt.X = colLine2 + PointToCm(2);
			rcC4Txt.Height = heightTxt;
			rcC4Txt.Width = 1.5f;

			rcC4Einheit.Width = 0.8f;
			// The last unit box is aligned to the header's right edge rather than to an inner
			// line, because column 4 is bounded by the table border.
			rcC4Einheit.X = (rcHeader.Right - rcC4Einheit.Width) - PointToCm(2);
			rcC4Einheit.Height = heightTxt;

			rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
			rcC4Wert.Height = heightTxt;
			// As in columns 2 and 3, the value width is what remains after text, unit and three
			// paddings. With a wider unit box (0.8), less room is left for the value.
			rcC4Wert.Width = (rcC4Einheit.Left - (2 * PointToCm(2))) - rcC4Txt.Right;
		}

		private void Print(ref KosimProcess dsKosimProcess)
		{
			// The report name is set before the page and bookmark are created, so WriteBookmark
			// receives this report's name.
			PDFElement.berichtsname = PDFResxVariablen.Wasserbilanz_ABZ;

			//neue Seite wird geöffnet
			PDFElement.page = PDFElement.doc.AddPage();

			//Eintrag der Berichtsmerkmale für den Bookmark
			WriteBookmark(PDFElement.berichtsname, doc.Pages.Count);

			//Header und Tabellenkopf erstellen
			WriteHeader();
			// The table head is written once per report. The per-row column titles are written
			// again inside WritePdf for every data row.
			WriteTableHeader();

			// If the WasserbilanzABZ table has no rows, no blocks are written, and the page keeps
			// only its header, table head and border.
			WritePdf(ref dsKosimProcess);

			// After all rows, posY is refreshed from posDSy, which DrawTableBorder then uses when
			// it draws the border.
			RefreshPosY(posDSy);

			DrawTableBorder();
		}

		private void WritePdf(ref KosimProcess dsKosimProcess)
		{
			// Each row of WasserbilanzABZ produces one complete balance. Rows are visited in the
			// table's own order.
			foreach (KosimProcess.WasserbilanzABZRow abzRow in dsKosimProcess.WasserbilanzABZ)
			{
				NewDS();
				// The title block leaves column 0 empty. It labels columns 1 to 3 as simulation
				// period, mean annual results and percent.
				WriteTableHeaderAlign("", 0, fontTxtBold, FCE.Bezeichnung, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.VCenter | O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.Left);
				WriteTableHeaderAlign(PDFResxVariablen.Wasserbilanz_ABZ_Header_Simulationszeitraum, 1, fontTxtBold, FCE.Bezeichnung, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.VCenter | O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.Left);
				WriteTableHeaderAlign(PDFResxVariablen.Wasserbilanz_ABZ_Header_MittlereJahresergebnisse, 2, fontTxtBold, FCE.Bezeichnung, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.VCenter | O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.Left);
				WriteTableHeaderAlign(PDFResxVariablen.Wasserbilanz_ABZ_Header_Prozent, 3, fontTxtBold, FCE.Bezeichnung, O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.VCenter | O2S.Components.PDF4NET.Graphics.Shapes.TextAlign.Left);
				EndDS();

				NewDS();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_ZuflussInDasSystem, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				// A section title row puts its bold label in column 0 and leaves columns 1 to 3
				// empty.
				WriteCell("", "", 0, "", 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_ZuflussVonDenFlaechen, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.FLAECHE_VQRDIREKT_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.FLAECHE_VQRDIREKT_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				// Component rows leave the percent column empty. Only the summary rows further
				// down fill column 3.
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_NiederschlagAufDieMulden, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.MULDE_VQRDIREKT_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.MULDE_VQRDIREKT_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_Muldenbett, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				// The change in swale storage is derived as begin volume minus end volume. For
				// example, 120 m³ at the start and 80 m³ at the end give 40. A rise in storage
				// gives a negative value.
				WriteCell("", abzRow.MULDE_VBEGIN_LFZ - abzRow.MULDE_VEND_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.MULDE_VBEGIN_MJW - abzRow.MULDE_VEND_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_NiederschlagAufDieRRB, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RRB_VQRDIREKT_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RRB_VQRDIREKT_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_NiederschlagAufDieRWB, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RWB_VQRDIREKT_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RWB_VQRDIREKT_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_NiederschlagAufDieRKB, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RKB_VQRDIREKT_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RKB_VQRDIREKT_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);
				EndDS();

				NewDS_Summary();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_Summe_Zufluss, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				WriteCell("", abzRow.ZU_ANL_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.ZU_ANL_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				// The inflow sum shows the fixed text "100" as its percentage. The other summary
				// rows read their percentage from the row's _PRZ fields.
				WriteCell("", "100", 1, PDFResxEinheiten.Prozent, 3, fontTxt, FCE.nichtdefiniert);
				EndDS();

				NewDS();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VersickerungAusDenBewirtschaftungselementen, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VersickerungMulden, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.MULDE_VQSICKERE_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				// The column 1 value comes from MULDE_VQSICKERE_LFZ and the column 2 value from
				// MULDE_VQSICKER_MJW. These field names differ in more than the LFZ/MJW suffix.
				WriteCell("", abzRow.MULDE_VQSICKER_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VersickerungRigolen, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RIGOLE_VQSICKER_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RIGOLE_VQSICKER_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VersickerungRRB, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RRB_VQSICKER_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RRB_VQSICKER_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);
				EndDS();

				NewDS_Summary();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_Summe_Versickerung, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				WriteCell("", abzRow.GWN_ANL_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.GWN_ANL_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				// The infiltration sum takes its three values straight from the GWN_ANL fields.
				// They are not added up from the component rows above.
				WriteCell("", abzRow.GWN_ANL_PRZ, 1, PDFResxEinheiten.Prozent, 3, fontTxt, FCE.nichtdefiniert);
				EndDS();

				NewDS();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VerdunstungAusDenBewirtschaftungselementen, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 0, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VerdunstungMulden, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.MULDE_VVERD_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.MULDE_VVERD_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VerdunstungRRB, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RRB_VVERD_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RRB_VVERD_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VerdunstungRWB, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RWB_VVERD_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RWB_VVERD_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_VerdunstungRKB, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RKB_VVERD_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RKB_VVERD_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				NewDS_Summary();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_Summe_Verdunstung, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				// The evaporation sum reads the ETA_ANL fields. It opens its own summary block
				// right after the four evaporation component rows.
				WriteCell("", abzRow.ETA_ANL_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.ETA_ANL_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.ETA_ANL_PRZ, 1, PDFResxEinheiten.Prozent, 3, fontTxt, FCE.nichtdefiniert);
				EndDS();

				// The withdrawal row is written without a NewDS call of its own, directly after
				// the evaporation summary block is closed.
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_EntnahmeAusDerRegenwassernutzung, 1, "", 0, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.ENT_VQENT_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.ENT_VQENT_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", "", 1, "", 3, fontTxt, FCE.nichtdefiniert);

				NewDS_Summary();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_Summe_Entnahme, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				WriteCell("", abzRow.ENT_ANL_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.ENT_ANL_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.ENT_ANL_PRZ, 1, PDFResxEinheiten.Prozent, 3, fontTxt, FCE.nichtdefiniert);
				EndDS();

				NewDS_Summary();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_SummeRest, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				// The remainder row reads REST_LFZ, REST_MJW and REST_PRZ as stored. No value is
				// computed here.
				WriteCell("", abzRow.REST_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.REST_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.REST_PRZ, 1, PDFResxEinheiten.Prozent, 3, fontTxt, FCE.nichtdefiniert);
				EndDS();

				NewDS_Summary();
				WriteCell("", PDFResxVariablen.Wasserbilanz_ABZ_Gesamtabfluss, 1, "", 0, fontTxtBold, FCE.nichtdefiniert);
				// Total runoff closes each row's balance. After the last data row, control returns
				// to Print for the border.
				WriteCell("", abzRow.RD_ANL_LFZ, 1, PDFResxEinheiten.cbm, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RD_ANL_MJW, 1, PDFResxEinheiten.CbmProJahr, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell("", abzRow.RD_ANL_PRZ, 1, PDFResxEinheiten.Prozent, 3, fontTxt, FCE.nichtdefiniert);
				EndDS();
			}
		}
	}
}
