/*
 * Produces a PDF detail report with two pages for each combined-sewer structure in the process
 * dataset. The constructor sets up fixed column positions and text boxes, then prints at once.
 * Structures are fetched filtered by simtype and idRL and sorted by the order string. For each
 * structure, page 1 lists connected areas, inflows, characteristic values, extra requirements,
 * overflows and curve flags. Page 2 lists yearly process results and CSB and AFS63 loads. Every
 * page opens with NewDSDetails and closes with EndDSDetails, and both work on state inherited from
 * PDFElement: doc, page, posDSy and the per-column Y positions.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Data;

using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using System.Diagnostics;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Report section for structure details. All of its work happens in the constructor; the other
	/// members are private helpers called from there.
	/// </summary>
	public class PDFMischwasserbauwerkDetails : PDFElement
	{
		#region Variablen

		/// <summary>
		/// Sort expression passed to ProcessDataQuery.GetBestaende. The empty start value is always
		/// replaced in the constructor before it is used.
		/// </summary>
		string order = "";

		#endregion Variablen

		/// <summary>
		/// The manager is only read here: its Sortierung picks the sort string, and its two
		/// datasets are handed to Print.
		/// </summary>
		public PDFMischwasserbauwerkDetails(ref ProcessManager manager)
		{
			// Holds four Y positions, which RefreshPosY resets together at the start of every
			// page.
			posY = new float[4];
			dsStartY = 0;
			dsHeight = 0;

			// InitCols must run first, because InitRCs positions the text boxes from colLineBld1
			// and colLine1.
			InitCols();
			InitRCs();

			// The sort string goes unchanged to GetBestaende and sets the page order; with
			// calculation order, equal Order values are then sorted by name.
			if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
				order = "Order, Bezeichnung";
			else
				order = "Bezeichnung";

			// Printing happens inside the constructor, so creating the object writes the whole
			// report section into the shared document.
			Print(manager.dsKosimProcess, manager.dsKosimInventory);
		}

		#region Koordinaten(system)

		/// <summary>
		/// Column separators sit at fixed offsets of 5 cm and 11 cm from dps.X, so column 2 is 6 cm
		/// wide whatever the page size.
		/// </summary>
		private void InitCols()
		{
			colLineBld1 = dps.X + 5;
			colLine1 = dps.X + 11;
		}

		/// <summary>
		/// Builds the header rectangle and the label, unit and value boxes of columns 2 and 3. All
		/// are in cm and all use the row height heightTxt.
		/// </summary>
		private void InitRCs()
		{
			// Row height is 1.5 times the body font size, converted to cm, because the canvas
			// works in cm (see SetLogicalUnit in the header).
			heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2);

			// Header
			rcHeader = dps;
			// Header height is the bold font size plus 18 pt of padding, converted to cm.
			rcHeader.Height = PointToCm(fontTxtBold.Size + 18);
			cn = rcHeader;
			cn.X = cn.X + PointToCm(2);
			cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
			cn.Height = heightTxt;

			// The 6 cm label width equals the gap between colLineBld1 and colLine1, so the label
			// can take the whole of column 2.
			rcC2Txt.X = colLineBld1 + PointToCm(2);
			rcC2Txt.Height = heightTxt;
			rcC2Txt.Width = 6;
			rcC2Einheit.Width = 0;
			// With width 0, the column-2 unit box is just a point 2 pt left of colLine1. Values in
			// that column are right-aligned against it.
			rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
			rcC2Einheit.Height = heightTxt;

			// Starts 2 pt right of the column-2 label box. With width 0 it only marks a position.
			rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
			rcC2Wert.Height = heightTxt;
			rcC2Wert.Width = 0;

			rcC3Txt.X = colLine1 + PointToCm(2);
			rcC3Txt.Height = heightTxt;
			rcC3Txt.Width = 2.5f;
			// The column-3 unit box is 0.8 cm wide, and its right edge is 2 pt inside the right
			// edge of the header.
			rcC3Einheit.Width = 0.8f;
			rcC3Einheit.X = rcHeader.Right - rcC3Einheit.Width - PointToCm(2);
			rcC3Einheit.Height = heightTxt;

			// Worked width, with p = PointToCm(2): the label ends at colLine1 + p + 2.5, and the
			// unit starts at rcHeader.Right - 0.8 - p. The value width is therefore rcHeader.Right
			// - colLine1 - 3.3 - 4p. If rcHeader.Right lies 8 cm past colLine1, that gives 4.7 -
			// 4p cm.
			rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
			rcC3Wert.Height = heightTxt;
			// The value box fills the space between the label and the unit, minus 2 pt padding on
			// each side.
			rcC3Wert.Width = rcC3Einheit.Left - (2 * PointToCm(2)) - rcC3Txt.Right;
		}

		#endregion Koordinaten(system)

		/// <summary>
		/// berichtsname must be set before WritePdf, because NewDSDetails uses it as the bookmark
		/// title on the first page.
		/// </summary>
		private void Print(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
		{
			berichtsname = ProcessManager.rmStr.GetString("MischwasserbauwerkeDetails");
			WritePdf(dsKosimProcess, dsKosimInventory);
		}

		#region DruckMethoden

		/// <summary>
		/// Walks the sorted structures and writes two pages for each one. firstDS goes by ref into
		/// NewDSDetails, so only the very first page of the report gets the bookmark.
		/// </summary>
		private void WritePdf(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
		{
			// simtype and idRL are inherited fields that pick the simulation type and rain series.
			// The same pair filters every later query in this class.
			var bestaende = ProcessDataQuery.GetBestaende(dsKosimProcess.MischwasserbauwerkBestand, simtype, idRL, order);
			bool firstDS = true;

			// The inventory row is looked up by the structure's name and may be null.
			// WriteKenndaten checks for null before it reads the maximum flow time from it.
			foreach (KosimProcess.MischwasserbauwerkBestandRow rowBestand in bestaende)
			{
				// Inventurdaten
				KosimInventory.MischwasserbauwerkRow rowInventur = Mischwasserbauwerk.GetByName(dsKosimInventory, rowBestand.Bezeichnung);

				string bauwerksName = string.Empty;
				int id = 0;
				// Structures whose ID or name cannot be read are skipped entirely and produce no
				// pages, so the two-pages-per-structure count only holds for readable rows.
				if (rowBestand.ReadValue("ID", ref id) && rowBestand.ReadValue("Bezeichnung", ref bauwerksName))
				{
					// The type text goes into the "Bauwerkstyp" format string in the header of
					// both pages.
					string bwTyp = rowBestand.GetValue("TypMischwasserbauwerkAsString");

					// Computed once per structure and reused for the right-hand header label on
					// both pages.
					string typZusatzanforderungen = GetZusatzanforderungen(rowBestand);

					// The CSB concentration rows, the settling-efficiency rows and any other
					// pollutant data for this structure come from this view, filtered to the same
					// simulation type, rain series and structure ID as the inventory row.
					string condSGB = ProcessDataQuery.CreateCondition(simtype, idRL, id);
					// The view is sorted by ID and holds only current rows, so deleted rows do not
					// appear. WriteZuflussdaten and WriteKenndaten both iterate over this one
					// view.
					DataView dvMwbSGB = new DataView(
						dsKosimProcess.MischwasserbauwerkBestandSG,
						condSGB,
						"ID",
						DataViewRowState.CurrentRows);

					// Bestandsdaten
					NewDSDetails(ref firstDS, bauwerksName, 1,
						bwTyp, typZusatzanforderungen);
					// Page 1 is written in a fixed order: areas, inflows, then characteristic
					// values. The last of these also adds the extra requirements, overflows and
					// curve flags.
					WriteFlaechendaten(rowBestand);
					WriteZuflussdaten(rowBestand, dvMwbSGB);
					WriteKenndaten(rowBestand, dvMwbSGB, rowInventur);
					// An empty cell in column 3 closes the last label/value pair, so the page
					// footer that EndDSDetails draws starts on a fresh row.
					WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
					// Page 1 must be closed here, before NewDSDetails adds the next page and
					// resets posDSy.
					EndDSDetails();
					// Prozessdaten
					NewDSDetails(ref firstDS, bauwerksName, 2,
						bwTyp, typZusatzanforderungen);
					// Page 2 reads the yearly results table by ID. It needs rowBestand only for
					// overflow IDs and mmin.
					WriteProzessdaten(id, rowBestand, dsKosimProcess);
					WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
					EndDSDetails();
				}
			}
		}

		/// <summary>
		/// Starts one detail page: it adds a page, sets the bookmark if needed, draws the general
		/// header and the structure header, then positions the first body row.
		/// </summary>
		private void NewDSDetails(ref bool firstDS,
			string description, int pageno,
			string bwTyp, string typZusatzanforderungen)
		{
			// neue Seite einfuegen
			page = doc.AddPage();

			// The bookmark only points to the first page of the report, so later structures add no
			// outline entries.
			if (firstDS)
			{
				// doc.Pages.Count is the number of the page just added, so the bookmark points at
				// it.
				WriteBookmark(berichtsname, doc.Pages.Count, true);
				firstDS = false;
			}

			// WriteHeader must come before the table header. WriteDetailsTableHeader then sets
			// posDSy, which the next lines adjust.
			WriteHeader();
			WriteDetailsTableHeader(description, pageno, bwTyp, typZusatzanforderungen);

			// A 2 pt gap below the double header line, and every column's Y position is reset to
			// it.
			posDSy = posDSy + PointToCm(2);
			RefreshPosY(posDSy);
		}

		/// <summary>
		/// Draws three texts into the same rcHeader box with different alignment: the type on the
		/// left, the name and page in the centre, and the requirements on the right. For example,
		/// description "B1" with pageno 2 gives "B1, " followed by the localized page word and "
		/// 2".
		/// </summary>
		private void WriteDetailsTableHeader(string description, int pageno,
			string bwTyp, string typZusatzanforderungen)
		{
			var sbDescription = string.Format("{0}, {1} {2}", description, rmVar.GetString("Seite"), pageno);

			// Coordinates below are in cm, so the unit is set on each new page's canvas before
			// anything is drawn.
			page.Canvas.SetLogicalUnit(cm);
			// Fills the header background; the null pen means no border is drawn.
			page.Canvas.DrawRectangle(null, brushTableheader, rcHeader);
			page.Canvas.DrawTextBox(string.Format(ProcessManager.rmStr.GetString("Bauwerkstyp"), bwTyp),
				fontTxtBold, null, brushBlack,
				rcHeader.Left + PointToCm(2), rcHeader.Top, rcHeader.Width, rcHeader.Height,
				0, TextAlign.MiddleLeft);
			page.Canvas.DrawTextBox(sbDescription, fontTxtBold, null, brushBlack,
				rcHeader.Left, rcHeader.Top, rcHeader.Width, rcHeader.Height,
				0, TextAlign.MiddleCenter);

			// The extra-requirements label is right-aligned and drawn only when a type other than
			// KEINE is set (see GetZusatzanforderungen).
			if (!string.IsNullOrEmpty(typZusatzanforderungen))
			{
				// The left edge moves 0.05 cm left and the width shrinks by 0.05 cm, so the right
				// edge ends at Left + Width - 0.1. The text sits 0.1 cm inside the header.
				page.Canvas.DrawTextBox(typZusatzanforderungen,
					fontTxtBold, null, brushBlack,
					rcHeader.Left - 0.05f, rcHeader.Top, rcHeader.Width - 0.05f, rcHeader.Height,
					0, TextAlign.MiddleRight);
			}

			// The return value of DrawDoubleLine becomes posDSy, the Y from which the body rows of
			// this page start.
			posDSy = DrawDoubleLine(rcHeader.X, rcHeader.Y, rcHeader.Height, rcHeader.Width, true);
			// Column separator lines start below the header on every new page.
			colLine1Top = posDSy;
		}

		/// <summary>
		/// Writes the four cumulative area values, each in ha. They are read from the inventory row
		/// by column name, so a missing column raises an ArgumentException from the DataRow
		/// indexer.
		/// </summary>
		private void WriteFlaechendaten(DataRow drvMwbB)
		{
			// Every quantity follows the same pattern: a description call in column 3, a value
			// call with symbol, index and unit, then a spacer call. The last pair gets no spacer,
			// so the next section heading follows it directly.
			WriteCell(null, rmVar.GetString("Angeschlossene Flaechen"), 3, null, 0, fontTxt, FCE.Bezeichnung);

			WriteCell(rmVar.GetString("Befestigte Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Abefkum"), rmInd.GetString("Ebkum"), drvMwbB["Abefkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

			WriteCell(rmVar.GetString("Unbefestigte Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Aunbefkum"), rmInd.GetString("Enbkum"), drvMwbB["Aunbefkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

			WriteCell(rmVar.GetString("Natuerliche Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Anatkum"), rmInd.GetString("Enatkum"), drvMwbB["Anatkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

			WriteCell(rmVar.GetString("Gesamtflaeche"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Ageskum"), rmInd.GetString("Ekum"), drvMwbB["Ageskum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
		}

		/// <summary>
		/// Lists the four flows from the inventory row, then the CSB dry-weather concentration from
		/// the pollutant view.
		/// </summary>
		private void WriteZuflussdaten(DataRow drvMwbB, DataView dvMwbSGB)
		{
			WriteCell(null, rmVar.GetString("Zuflussdaten"), 3, null, 0, fontTxt, FCE.Bezeichnung);

			WriteCell(rmVar.GetString("Mittlerer Schmutzwasserabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			// Qs24 and Qsx use the WriteCell overload without an index text or index font. The
			// other flows add a subscript index from rmInd.
			WriteCell(rmVar.GetString("Qs24"), drvMwbB["Qs24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

			WriteCell(rmVar.GetString("Mittlerer Trockenwetterabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Qt24"), rmInd.GetString("Td"), drvMwbB["Qt24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

			WriteCell(rmVar.GetString("Mittlerer Fremdwasserabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Qf24"), rmInd.GetString("F"), drvMwbB["Qf24"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

			WriteCell(rmVar.GetString("Schmutzwassertagesspitze"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Qsx"), drvMwbB["Qsx"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);

			// Every CSB row in the view prints its own block, so duplicate CSB rows show twice. A
			// DBNull Stoffgroesse makes the string cast throw.
			foreach (DataRowView drv in dvMwbSGB)
			{
				// Only the CSB dry-weather concentration is listed here. The match is
				// case-sensitive and exact, and any other pollutant is ignored.
				if ((string)drv["Stoffgroesse"] == "CSB")
				{
					WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
					WriteCell(rmVar.GetString("Mittlere CSB-Trockenwetterkonzentration"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
					WriteCell(rmVar.GetString("Ct"), rmInd.GetString("T"), drv["Ct"], 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
				}
			}
		}

		/// <summary>
		/// The parameter is a plain DataRow, but WritePdf always passes a
		/// MischwasserbauwerkBestandRow, so the as-cast gives a typed row. That row is needed for
		/// the typed properties used below.
		/// </summary>
		private void WriteKenndaten(DataRow drvMwbBx, DataView dvMwbSGB, 
			KosimInventory.MischwasserbauwerkRow rowMwbInv)
		{
			var drvMwbB = drvMwbBx as KosimProcess.MischwasserbauwerkBestandRow;

            drvMwbB.ReadEnumValue("TypMischwasserbauwerk", out KosimObjekt.Objekttyp typMischwasserBauwerk);

			WriteCell(null, PDFResxVariablen.Kenndaten, 3, null, 0, fontTxt, FCE.Bezeichnung);

			// There are three dimension cases. Storage channels show their profile data, other
			// structures show basin length, width and depth, and rain overflows show no
			// dimensions.
			if (typMischwasserBauwerk == KosimObjekt.Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG ||
				typMischwasserBauwerk == KosimObjekt.Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG)
			{
				WriteCell(PDFResxVariablen.Profiltyp, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Typ, drvMwbB.ProfiltypAsString, 2, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Stauraumlaenge, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Laenge, drvMwbB.Stauraumlaenge, 2, PDFResxEinheiten.m, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Profilhoehe, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				// Profile height and width are given in mm, while lengths and basin dimensions are
				// given in m.
				WriteCell(PDFResxVariablen.HoeheLang, drvMwbB.Profilhoehe, 0, PDFResxEinheiten.mm, 2, fontTxt, FCE.nichtdefiniert);
				// Profile width only prints when Profiltyp is 0; any other profile type shows only
				// its height.
				if (drvMwbB.Profiltyp == 0)
				{
					WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
					WriteCell(PDFResxVariablen.Profilbreite, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
					WriteCell(PDFResxVariablen.Breite, drvMwbB.Profilbreite, 0, PDFResxEinheiten.mm, 2, fontTxt, FCE.nichtdefiniert);
				}
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Gefaelle, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				// The per-mille unit of the gradient is a fixed literal and is not taken from the
				// unit resources.
				WriteCell(PDFResxVariablen.I, drvMwbB.Gefaelle, 2, "°/oo", 2, fontTxt, FCE.nichtdefiniert);
			}
			else if (typMischwasserBauwerk != KosimObjekt.Objekttyp.REGENUEBERLAUF)
			{
				WriteCell(PDFResxVariablen.Beckenlaenge, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Laenge, drvMwbB.Laenge, 2, PDFResxEinheiten.m, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Beckenbreite, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Breite, drvMwbB.Breite, 2, PDFResxEinheiten.m, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Beckentiefe, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Tiefe, drvMwbB.Tiefe, 2, PDFResxEinheiten.m, 2, fontTxt, FCE.nichtdefiniert);
			}

			// Rain overflows have no dimension block above, so this spacer row would leave a blank
			// line.
			if (typMischwasserBauwerk != KosimObjekt.Objekttyp.REGENUEBERLAUF)
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(PDFResxVariablen.Beckenvolumen, null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
			WriteCell(PDFResxVariablen.Vbecken, drvMwbB.Vbecken, 0, PDFResxEinheiten.cbm, 2, fontTxt, FCE.nichtdefiniert, true);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Mindestvolumen (A128)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
			WriteCell(PDFResxVariablen.Vmin, drvMwbB.Vmin, 0, PDFResxEinheiten.cbm, 2, fontTxt, FCE.nichtdefiniert, true);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Statisches Kanalstauvolumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(PDFResxVariablen.Vstat, drvMwbB.Vstat, 0, PDFResxEinheiten.cbm, 2, fontTxt, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(PDFResxVariablen.Gesamtvolumen, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(PDFResxVariablen.Vvorh, drvMwbB.Vvorh, 0, PDFResxEinheiten.cbm, 2, fontTxt, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("spezifisches Volumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(PDFResxVariablen.Vs, drvMwbB.Vs, 1, rmEinh.GetString("cbm/ha"), 2, fontTxt, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Maximaler Drosselabfluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Qdrmax"), rmInd.GetString("Drmax"), drvMwbB.Qdrmax, 0, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			// Minimum throttle outflow only prints when both conditions hold: MSR requirements are
			// set and the type string equals "RUE" exactly.
			if (drvMwbB.CheckEnumValue<TypZusatzanforderungenKind>("TypZusatzanforderungen", TypZusatzanforderungenKind.MSR_FORDERUNGEN) &&
				(drvMwbB["TypMischwasserbauwerkAsString"].ToString() == "RUE"))
			{
				// No spacer call comes before this line, unlike the WriteCell pairs around it. The
				// symbol and index are passed as plain keys.
				WriteDetailLine(null,
					"Minimaler Drosselabfluss", "Qdrmin", "Drmin",
					drvMwbB.Qdrmin, 2, "l/s");
			}

			// Only rain overflows show separation sharpness and the maximum flow time. The flow
			// time comes from the inventory row, the only value on page 1 that is not taken from
			// process data.
			if (typMischwasserBauwerk == KosimObjekt.Objekttyp.REGENUEBERLAUF)
			{
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.Trennschaerfe, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell("", drvMwbB.Trennschaerfe, 2, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
				if (rowMwbInv != null)
				{
					WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
					WriteCell(PDFResxVariablen.MaximaleFliesszeit, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
					WriteCell(PDFResxVariablen.tf1, PDFResxIndicies.Max, rowMwbInv.tfDirekt, 2, PDFResxEinheiten.min, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
				}
			}
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Auslastungswert der Klaeranlage (M177)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("nM177"), drvMwbB.nM177, 2, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("Auslastungswert der Klaeranlage (A198)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			// The A198 load value uses the symbol PDFResxVariablen.f with the index SQM, not a
			// symbol from rmVar.
			WriteCell(PDFResxVariablen.f, rmInd.GetString("SQM"), drvMwbB.nA198, 2, rmEinh.GetString("-"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

			// Maximum clarifier overflow does not apply to rain overflows or catch basins.
			if (typMischwasserBauwerk != KosimObjekt.Objekttyp.REGENUEBERLAUF &&
				typMischwasserBauwerk != KosimObjekt.Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS &&
				typMischwasserBauwerk != KosimObjekt.Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS)
			{
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Maximaler Klaerueberlauf"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.QKuemax, rmInd.GetString("Kuemax"), drvMwbB.QKuemax, 0, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			}

			// This is a second pass over the same view that WriteZuflussdaten used. The pollutants
			// therefore appear in the view's ID order.
			foreach (DataRowView drv in dvMwbSGB)
			{
				// Settling efficiency prints once per pollutant, and only for rows where the value
				// is readable as a float and is 0 or more, so negative placeholder values are left
				// out.
				if (drv.CheckValue<float>("Absetzwirkung", val => val >= 0.0))
				{
					WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
					WriteCell(string.Format("{0} {1}", PDFResxVariablen.AbsetzwirkungLang, drv["Stoffgroesse"]), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
					WriteCell(PDFResxVariablen.Eta, drv["Absetzwirkung"], 0, PDFResxEinheiten.Prozent, 2, fontTxt, FCE.nichtdefiniert);
				}
			}

			// Rain-yield rate and emptying time close the general block, before the type-specific
			// sections that follow.
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(PDFResxVariablen.Regenabflussspende, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
			WriteCell(PDFResxVariablen.Qr, drvMwbB.Qr, 2, rmEinh.GetString("l/s/ha"), 2, fontTxt, FCE.nichtdefiniert);
			WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
			WriteCell(rmVar.GetString("rechnerische Entleerungsdauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
			WriteCell(PDFResxVariablen.Te, drvMwbB.Te, 1, PDFResxEinheiten.h, 2, fontTxt, FCE.nichtdefiniert, true);

			// The trailing sections have a fixed order: extra requirements, then overflows
			// (skipped for rain overflows), then the curve flags.
			WriteZusatzanforderungen(drvMwbB, typMischwasserBauwerk);

			if (typMischwasserBauwerk != KosimObjekt.Objekttyp.REGENUEBERLAUF)
				WriteUeberlaeufe(drvMwbB, typMischwasserBauwerk);

			WriteKennlinien(drvMwbB, typMischwasserBauwerk == KosimObjekt.Objekttyp.REGENUEBERLAUF);
		}

		/// <summary>
		/// In all three branches the critical flow is read from the same Qkrit column; only the
		/// label, symbol and index change with the case.
		/// </summary>
		private void WriteZusatzanforderungen(KosimProcess.MischwasserbauwerkBestandRow drvMwbB,
			KosimObjekt.Objekttyp typMischwasserBauwerk)
		{
			drvMwbB.ReadEnumValue("TypZusatzanforderungen", out TypZusatzanforderungenKind typZusaz);

			// The critical flow label depends on the requirement type: with requirements, rain
			// overflows use the 15 label and other structures the 30 label; with none, the 15 l/(s
			// ha) label is used for every structure type.
			if (typZusaz != TypZusatzanforderungenKind.keine)
			{
				if (typMischwasserBauwerk == KosimObjekt.Objekttyp.REGENUEBERLAUF)
				{
					// Regenueberlauf
					WriteDetailLine(null,
						PDFResxVariablen.Qkrit15lang, "QKrit15", "Krit15",
						drvMwbB["Qkrit"], 0, "l/s");
				}
				else
				{
					// alle Bauwerke außer RUEs
					WriteDetailLine(null,
						PDFResxVariablen.Qkrit30lang, "Qkrit", "Krit30",
						drvMwbB["Qkrit"], 0, "l/s");

					// Surface loading qa is added for type codes 3053 and 3054 only, compared as
					// raw integers and not through the Objekttyp enum.
					if (drvMwbB.TypMischwasserbauwerk == 3054 ||
						drvMwbB.TypMischwasserbauwerk == 3053)
					{
						// In this branch qa comes from the typed property; in the branch without
						// requirements it comes from the indexer, although it is the same column.
						WriteImportantDetailLine(null,
							"Oberflaechenbeschickung aus Qkrit,30", "qa Details", null,
							drvMwbB.qa, 2, "m/h");
					}
				}
			}
			else
			{
				// keine Anforderungen: bei 15 l/(s ha)
				WriteDetailLine(null,
					"kritischer Mischwasserabfluss bei 15l/(s ha)", "QKrit15", "Krit15",
					drvMwbB["Qkrit"], 0, "l/s");

				if (drvMwbB.TypMischwasserbauwerk == 3054 ||
						drvMwbB.TypMischwasserbauwerk == 3053)
				{
					// The 3053/3054 check is the same as in the requirements branch, but the label
					// refers to Qkrit,15 to match the flow printed just above.
					WriteImportantDetailLine(null,
						"Oberflaechenbeschickung aus Qkrit,15", "qa Details", null,
						drvMwbB["qa"], 2, "m/h");
				}
			}
		}

		/// <summary>
		/// Called only for structures that are not rain overflows.
		/// </summary>
		private void WriteUeberlaeufe(DataRow row,
			KosimObjekt.Objekttyp typMischwasserBauwerk)
		{
			// Catch basins in main or side connection are handled alike: neither ever shows
			// clarifier-overflow rows.
			bool bFangbecken = typMischwasserBauwerk == KosimObjekt.Objekttyp.FANGBECKEN_IM_HAUPTSCHLUSS ||
				typMischwasserBauwerk == KosimObjekt.Objekttyp.FANGBECKEN_IM_NEBENSCHLUSS;

			// Clarifier-overflow thresholds are skipped for channels with top overflow. Channels
			// with bottom overflow show them whether or not a maximum opening outflow is set, and
			// catch basins never show them.
			if (typMischwasserBauwerk != KosimObjekt.Objekttyp.STAURAUMKANAL_OBENLIEGENDEENTLASTUNG)
			{
				// Worked cases: a bottom-overflow channel marked NichtVerfuegbar fails this test
				// but takes the else-if, so it shows clarifier rows. A catch basin fails both
				// tests. Any other basin shows clarifier rows only when its type is something
				// other than NichtVerfuegbar.
				if (!row.CheckEnumValue<TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind>("TypMaxAbflussKlaerueberlauf", TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.NichtVerfuegbar) && !bFangbecken)
				{
					WriteDetailLine(null,
						"LaengeSchwelleKlaerueberlauf", "L", "Klaerueberlauf",
						row["LaengeSchwelleKlaerueberlauf"], 2, "m");
					WriteDetailLine(null,
						"UeberfallbeiwertKlaerueberlauf", "my", "Klaerueberlauf",
						row["UeberfallbeiwertKlaerueberlauf"], 2, "-");
				}
				else if (typMischwasserBauwerk == KosimObjekt.Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG)
				{
					WriteDetailLine(null,
						"LaengeSchwelleKlaerueberlauf", "L", "Klaerueberlauf",
						row["LaengeSchwelleKlaerueberlauf"], 2, "m");
					WriteDetailLine(null,
						"UeberfallbeiwertKlaerueberlauf", "my", "Klaerueberlauf",
						row["UeberfallbeiwertKlaerueberlauf"], 2, "-");
				}
			}

			// Channels with bottom overflow have no basin overflow, so its threshold length and
			// weir coefficient are left out for them.
			if (typMischwasserBauwerk != KosimObjekt.Objekttyp.STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG)
			{
				// Worked cases: a top-overflow channel and a catch basin reach only these
				// basin-overflow rows. A bottom-overflow channel never does.
				WriteDetailLine(null,
					"LaengeSchwelleBeckenueberlauf", "L", "Beckenueberlauf",
					row["LaengeSchwelleBeckenueberlauf"], 2, "m");
				WriteDetailLine(null,
					"UeberfallbeiwertBeckenueberlauf", "my", "Beckenueberlauf",
					row["UeberfallbeiwertBeckenueberlauf"], 2, "-");
			}
		}

		/// <summary>
		/// Prints one yes/no row per curve. Each is based on IsTrue for a flag column saying
		/// whether that curve is defined.
		/// </summary>
		private void WriteKennlinien(DataRow drvMwbB, bool regenueberlauf)
		{
			// German defaults, so the rows still read sensibly if the resource lookup below
			// throws.
			string Ja = "Ja";
			string Nein = "Nein";
			// The yes/no words fall back to the German literals when the localized resource
			// throws.
			try
			{
				Ja = PDFResxVariablen.ja_Wort;
				Nein = PDFResxVariablen.nein_Wort;
			}
			catch (Exception) { }


			// Rain overflows only show the throttle curve flag; every other structure type also
			// shows volume, clarifier and basin overflow curves.
			if (!regenueberlauf)
				WriteDetailLine(null,
					"VolumenKennlinie", "VKl", (drvMwbB.IsTrue("VolKlBenDef") ? Ja : Nein), 0, "-");

			// The throttle curve flag is the only flag printed for every structure type.
			WriteDetailLine(null,
				"DrosselKennlinie", "DKl", (drvMwbB.IsTrue("DroKLBenDef") ? Ja : Nein), 0, "-");

			if (!regenueberlauf)
			{
				WriteDetailLine(null,
					"KlaerueberlaufKennlinie", "KKl", (drvMwbB.IsTrue("KUebKLBenDef") ? Ja : Nein), 0, "-");
				WriteDetailLine(null,
					"BeckenueberlaufKennlinie", "BKl", (drvMwbB.IsTrue("BUebKLBenDef") ? Ja : Nein), 0, "-");
			}
		}

		/// <summary>
		/// The yearly result is cast with as, so a missing row, or a row of another type, gives
		/// null and the whole block is skipped.
		/// </summary>
		private void WriteProzessdaten(int id, KosimProcess.MischwasserbauwerkBestandRow rowBestand, KosimProcess dsKosimProcess)
		{
			var dsProzess = ProcessDataQuery.GetJahreswerte(dsKosimProcess.MischwasserbauwerkProzessMJW, simtype, idRL, id) as KosimProcess.MischwasserbauwerkProzessMJWRow;
			// With no yearly result row, page 2 gets only its header and footer.
			if (dsProzess != null)
			{
                // The first argument, "Prozessdaten-Menge", is the section heading; later
                // WriteDetailLine calls pass null there.
                WriteDetailLine("Prozessdaten-Menge", "Mischwasserzufluss", "VQzu", dsProzess["VQzu"], 3, "cbm/a");

                WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Anzahl Einstauereignisse"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				// Here "Nein" is the symbol and column for the count of impoundment events, not
				// the no word used in WriteKennlinien.
				WriteCell(rmVar.GetString("Nein"), dsProzess["Nein"], 1, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Kalendertage mit Einstau"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Neind"), dsProzess["Neind"], 1, rmEinh.GetString("d/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Einstaudauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Tein"), dsProzess["Tein"], 1, rmEinh.GetString("h/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Anzahl Ueberlaufereignisse"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Nue"), dsProzess["Nue"], 1, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Kalendertage mit Ueberlauf"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Nued"), dsProzess["Nued"], 1, rmEinh.GetString("d/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Ueberlaufdauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Tue"), dsProzess["Tue"], 1, rmEinh.GetString("h/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Ueberlaufmenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("VQue"), dsProzess["VQue"], 0, rmEinh.GetString("cbm/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Entlastungsrate"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("E0"), dsProzess["E0"], 2, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);

				// The unit of these two count rows is passed already resolved through rmEinh.
				// Other WriteDetailLine calls pass raw unit strings such as "cbm/a".
				WriteDetailLine(null, "Anzahl Klaerueberlaeufe", "NKue", dsProzess["NKue"], 0, rmEinh.GetString("1/a"));
				WriteDetailLine(null, "Anzahl Beckenueberlaeufe", "NBue", dsProzess["NBue"], 0, rmEinh.GetString("1/a"));

				// A nonzero IDKlaerueberlauf or IDBeckenueberlauf means that overflow has its own
				// ID; in that case the volume prints as 0 here instead of the simulated VQKue or
				// VQBue.
				double klaerueberlauf = rowBestand.IDKlaerueberlauf == 0 ? dsProzess.VQKue : 0;
				WriteDetailLine(null, "Ueberlaufmenge Klaerueberlauf", "VQKue", klaerueberlauf, 0, "cbm/a");
				// Worked case: with IDBeckenueberlauf 0 and VQBue 1200, the row shows 1200. With
				// IDBeckenueberlauf 7, it shows 0 whatever VQBue holds.
				double beckenueberlauf = rowBestand.IDBeckenueberlauf == 0 ? dsProzess.VQBue : 0;
				WriteDetailLine(null, "Ueberlaufmenge Beckenueberlauf", "VQBue", beckenueberlauf, 0, "cbm/a");

				// The pollutant blocks sit between the overflow volumes and the mixing ratios.
				// mmin comes from the inventory row, and Mvorh from the yearly result row.
				WriteCSBProzessdaten(id, dsKosimProcess);
				WriteImportantDetailLine(null, "Mindestmischverhaeltnis (A128/M177)", "mmin", rowBestand["mmin"], 1, "-");
				WriteImportantDetailLine(null, "vorhandenes Mischverhaeltnis (A128/M177)", "Mvorh", dsProzess["Mvorh"], 1, "-");
			}
		}

		/// <summary>
		/// Looks up the yearly result rows of two pollutants for this structure and prints a block
		/// for each one found.
		/// </summary>
		private void WriteCSBProzessdaten(int id, KosimProcess dsKosimProcess)
		{
			// The pollutant name comes from Properties.Resources.CSB and is matched together with
			// simtype, idRL and the structure ID.
			var drvMwbSGJ = ProcessDataQuery.GetStoffgroesse(dsKosimProcess.MischwasserbauwerkProzessSGMJW, simtype, idRL, id, Properties.Resources.CSB);
			// CSB and AFS63 blocks print independently; each is skipped when its pollutant has no
			// result row.
			if (drvMwbSGJ != null)
			{
				WriteCell(null, PDFResxVariablen.ProzessdatenCSB, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("CSB-Ueberlauffracht"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("SFue"), drvMwbSGJ["SFue"], 0, rmEinh.GetString("kg/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("kumulierte spez. CSB-Ueberlauffracht"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("SFueskum"), rmInd.GetString("Ruepkum"), drvMwbSGJ["SFueskum"], 0, rmEinh.GetString("kg/ha/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Zuschlag Ueberlauffracht (A128 / M177)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				// The surcharge prints twice under the same description: first in kg/a from
				// ZuschlagKg, then in % from the Zuschlag column.
				WriteCell(rmVar.GetString("Zuschlag"), drvMwbSGJ["ZuschlagKg"], 0, rmEinh.GetString("kg/a"), 2, fontTxt, FCE.nichtdefiniert);

				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Zuschlag Ueberlauffracht (A128 / M177)"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("ZuschlagPrz"), drvMwbSGJ["Zuschlag"], 2, rmEinh.GetString("%"), 2, fontTxt, FCE.nichtdefiniert);

				WriteDetailLine(null,
					"CSB Ueberlauffracht (A128)", "SFuein128", drvMwbSGJ["SFuein128"],
					0, "kg/a");
				WriteDetailLine(null,
					"CSB Ueberlauffracht Klaerueberlauf", "SFKue", drvMwbSGJ["SFKue"],
					0, "kg/a");
				WriteDetailLine(null,
					"CSB Ueberlauffracht Beckenueberlauf", "SFBue", drvMwbSGJ["SFBue"],
					0, "kg/a");
				WriteDetailLine(null,
					"CSB Ueberlaufkonzentration", "Cue", drvMwbSGJ["Cue"],
					1, "mg/l");
				WriteDetailLine(null,
					"CSB Ueberlaufkonzentration Klaerueberlauf", "CKue", drvMwbSGJ["CKue"],
					1, "mg/l");
				WriteDetailLine(null,
					"CSB Ueberlaufkonzentration Beckenueberlauf", "CBue", drvMwbSGJ["CBue"],
					1, "mg/l");
			}
			// The same variable is reused for the AFS63 lookup, so the CSB row can no longer be
			// reached after this line.
			drvMwbSGJ = ProcessDataQuery.GetStoffgroesse(dsKosimProcess.MischwasserbauwerkProzessSGMJW, simtype, idRL, id, Properties.Resources.AFS63);
			if (drvMwbSGJ != null)
			{
				WriteCell(null, PDFResxVariablen.ProzessdatenAFS63, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.AFSUeberlauffracht, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.SFue, drvMwbSGJ["SFue"], 0, rmEinh.GetString("kg/a"), 2, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.AFS63UeberlauffrachtKlaerueberlauf, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				// In the AFS63 rows the symbol goes in the index position, with a null label and
				// fontIndicies. The CSB rows instead pass a label from rmVar.
				WriteCell(null, PDFResxVariablen.SFKue, drvMwbSGJ["SFKue"], 0, rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.AFS63UeberlauffrachtBeckenueberlauf, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, PDFResxVariablen.SFBue, drvMwbSGJ["SFBue"], 0, rmEinh.GetString("kg/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.AFS63Ueberlaufkonzentration, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, PDFResxVariablen.Cue, drvMwbSGJ["Cue"], 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.AFS63UeberlaufkonzentrationKlaerueberlauf, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, PDFResxVariablen.CKue, drvMwbSGJ["CKue"], 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
				WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
				WriteCell(PDFResxVariablen.AFS63UeberlaufkonzentrationBeckenueberlauf, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, PDFResxVariablen.CBue, drvMwbSGJ["CBue"], 1, rmEinh.GetString("mg/l"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
			}
		}

		/// <summary>
		/// Returns the display text of the extra-requirements type, or an empty string when the
		/// value is unreadable or KEINE.
		/// </summary>
		private string GetZusatzanforderungen(DataRow row)
		{
			string strTypZusaz = string.Empty;

            // An empty string here tells the header to draw no extra-requirements label, and this
            // also covers a value that cannot be read.
            if (row.ReadEnumValue("TypZusatzanforderungen", out TypZusatzanforderungenKind typZusaz) && typZusaz != TypZusatzanforderungenKind.keine)
            {
                // The text is read from the AsString column, not taken from the enum value, so it
                // matches what the process dataset shows elsewhere.
                strTypZusaz = row.GetValue("TypZusatzanforderungenAsString");
            }

			return strTypZusaz;
		}

		#endregion DruckMethoden
	}
}
