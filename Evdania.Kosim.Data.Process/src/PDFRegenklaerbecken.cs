/*
 * Writes the report section for rain clarification basins into the shared PDF document as soon as
 * an instance is built. The constructor lays out a four-column grid, picks the sort order from the
 * manager, then calls Print, which adds a page, bookmark and headers and lets WritePdf emit one
 * record block per matching basin. Each block pairs a process row with the inventory row of the
 * same Bezeichnung and adds optional lines from the LFZ and MJW process tables. WriteStoffgroessen
 * then appends lines for each substance of that basin. InitCols must run before InitRCs, and order
 * must be set before Print, because later steps read those values.
 */
using System;
using System.Data;
using System.Linq;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics.Shapes;

using Evdania.Kosim.Data.Inventory;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics;

namespace Evdania.Kosim.Data.Process
{
	public class PDFRegenklaerbecken : PDFElement
	{
		#region Member
		private ProcessManager m_manager;
		/// <summary>
		/// Sort expression passed to DataTable.Select in WritePdf; it must be assigned before Print
		/// runs.
		/// </summary>
		string order = "";
		#endregion

		public PDFRegenklaerbecken(ProcessManager manager)
		{
            // Sized for four entries; the cell writes below use column indexes 0 through 3.
            posY = new float[4];
			dsStartY = 0;
			dsHeight = 0;
			m_manager = manager;
			// InitCols must come first, since every rectangle in InitRCs is placed relative to
			// colLineBld1, colLine1 and colLine2.
			InitCols();
			InitRCs();
			// In calculation order, rows sort by Order first, with Bezeichnung breaking ties.
			if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
			{
				order = "Order, Bezeichnung";
			}
			else
			{
				order = "Bezeichnung";
			}
			// Printing happens inside the constructor, so creating the object already writes the
			// section.
			Print(manager.dsKosimProcess, manager.dsKosimInventory);
		}

		/// <summary>
		/// Three divider offsets in cm from the printable left edge give four columns: 0 to 4, 4 to
		/// 8.5, 8.5 to 13, and 13 to the right edge.
		/// </summary>
		private void InitCols()
		{
			colLineBld1 = dps.X + 4;
			colLine1 = dps.X + 8.5f;
			colLine2 = dps.X + 13;
		}
		
		/// <summary>
		/// Setzt die Datenzeilenmae und Positionen.
		/// </summary>
		private void InitRCs()
		{
			// Line height is one and a half times the font size; for example, an 8 pt font gives a
			// 12 pt line, converted to cm.
			heightTxt = PointToCm(fontTxt.Size + fontTxt.Size / 2f);
		
			#region Header
			rcHeader = dps;
			rcHeader.Height = PointToCm(fontTxtBold.Size + 18);
            
			// The name cell of column 0 starts 2 pt inside the header and ends 2 pt before the
			// first divider, so its width subtracts 4 pt.
			cn = rcHeader;
			cn.X += PointToCm(2);
			cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
			cn.Height = heightTxt;

			// Columns 1 to 3 each get a fixed-width label at the left, a unit box right-aligned 2
			// pt before the next divider, and a value box filling the space between.
			rcC2Txt.X = colLineBld1 + PointToCm(2);
			rcC2Txt.Height = heightTxt;
			rcC2Txt.Width = 1.5f;

			rcC2Einheit.Width = 0.5f;
			rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
			rcC2Einheit.Height = heightTxt;

			rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
			rcC2Wert.Height = heightTxt;
			// The value box starts 2 pt after the label and its width subtracts 4 pt, so it also
			// ends 2 pt before the unit box.
			rcC2Wert.Width = rcC2Einheit.Left - 2 * PointToCm(2) - rcC2Txt.Right;

			rcC3Txt.X = colLine1 + PointToCm(2);
			rcC3Txt.Height = heightTxt;
			rcC3Txt.Width = 1.6f;

			rcC3Einheit.Width = 0.7f;
			rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(2);
			rcC3Einheit.Height = heightTxt;

			rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
			rcC3Wert.Height = heightTxt;
			rcC3Wert.Width = rcC3Einheit.Left - 2 * PointToCm(2) - rcC3Txt.Right;

			rcC4Txt.X = colLine2 + PointToCm(2);
			rcC4Txt.Height = heightTxt;
			rcC4Txt.Width = 1.5f;

			rcC4Einheit.Width = 0.8f;
			// The last column has no divider to its right, so its unit box aligns to the header's
			// right edge.
			rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(2);
			rcC4Einheit.Height = heightTxt;

			rcC4Wert.X = rcC4Txt.Right + PointToCm(2);
			rcC4Wert.Height = heightTxt;
			rcC4Wert.Width = rcC4Einheit.Left - 2 * PointToCm(2) - rcC4Txt.Right;
			#endregion
		}

		/// <param name="dsKosimProcess"></param>
		/// <param name="dsKosimInventory"></param>
		private void Print(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
		{
            // berichtsname and page are static on PDFElement and shared by all report elements;
            // the new page must exist before the bookmark takes its number from doc.Pages.Count.
            PDFElement.berichtsname = ResxStrings.Regenklaerbecken;
            PDFElement.page = PDFElement.doc.AddPage();
			WriteBookmark((ResxStrings.Regenklaerbecken), doc.Pages.Count);
			WriteHeader();
			WriteTableHeader();
			WritePdf(dsKosimProcess, dsKosimInventory);
			// The position is refreshed and the border drawn only after all records are written.
			RefreshPosY(posDSy);
			DrawTableBorder();
		}

        /// <summary>
        /// Only the two basin kinds get a localized label; any other value gives the literal
        /// "Unknown".
        /// </summary>
        private string GetTypeAsString(TypUeberlaufRegenwasserbehandlungKind typ)
        {
            switch (typ)
            {
                case TypUeberlaufRegenwasserbehandlungKind.RkbMitDauerstau:
                    return PDFResxVariablen.RKBmitDauerstau;
                case TypUeberlaufRegenwasserbehandlungKind.RkbOhneDauerstau:
                    return PDFResxVariablen.RKBohneDauerstau;
            }
            return "Unknown";
        }

		/// <summary>
		/// Select with an empty filter returns every row sorted by order; type, simulation type and
		/// calculation run are then filtered in LINQ, with simtype and idRL taken from the base
		/// class.
		/// </summary>
		private void WritePdf(KosimProcess dsKosimProcess, KosimInventory dsKosimInventory)
		{
			// typ: RKB mit und ohne Dauerstau
			foreach(KosimProcess.RegenwasserbehandlungBestandRow rowRKB in dsKosimProcess.RegenwasserbehandlungBestand.Select("", order).Cast<KosimProcess.RegenwasserbehandlungBestandRow>().Where(
				fl => (fl.TypUeberlauf == 3 || fl.TypUeberlauf == 2) 
					&& fl.Simulationstyp == (Int32)simtype
					&& fl.IDRechenlauf == idRL))
			{
				// Only the first inventory row with the same Bezeichnung is used; a basin with no
				// match gets no block at all.
				KosimInventory.RegenwasserbehandlungRow rowRKBInv = dsKosimInventory.Regenwasserbehandlung.Where(
				r => r.Bezeichnung == rowRKB.Bezeichnung).FirstOrDefault();

				if (rowRKBInv != null)
				{
					// Each visual line is four WriteCell calls for columns 0 to 3, so every branch
					// below fills all four cells.
					NewDS();
					WriteCell(null, rowRKB.Bezeichnung, 0, null, 0, fontTxtBold, FCE.Bezeichnung);
					WriteCell(PDFResxVariablen.Typ, GetTypeAsString((TypUeberlaufRegenwasserbehandlungKind)rowRKB.TypUeberlauf), 0, null, 1, fontTxt);
					WriteCell(PDFResxVariablen.Schraegklaerer, rowRKB.Schraegklaerer, 0, null, 2, fontTxt);
					// Without an inclined clarifier, column 3 gets an empty placeholder so the
					// line stays complete.
					if (rowRKB.Schraegklaerer)
					{
						// wenn Schrgklrer TRUE, dann FaktorOF
						WriteCell(PDFResxVariablen.FaktorOF, rowRKB.FaktorOberflaechenErhoehung, 1, string.Empty, 3, fontTxt);
					}
					else
						WriteCell(null, null, 0, null, 3, fontTxt, FCE.Beschreibung);

					WriteCell(null, rowRKB.Beschreibung, 0, null, 0, fontTxt, FCE.Beschreibung);
					WriteCell(PDFResxVariablen.Laenge, rowRKB.Laenge, 2, PDFResxEinheiten.m, 1, fontTxt);
					WriteCell(PDFResxVariablen.Breite, rowRKB.Breite, 2, PDFResxEinheiten.m, 2, fontTxt);
					WriteCell(PDFResxVariablen.Tiefe, rowRKB.TiefeRKB, 2, PDFResxEinheiten.m, 3, fontTxt);
					WriteCell(null, null, 0, null, 0, fontTxt, FCE.Beschreibung);
					WriteCell(PDFResxVariablen.Neigung, rowRKB.Boeschungsneigung, 1, string.Empty, 1, fontTxt);
					// Volume comes from the inventory row, while length, width and depth come from
					// the process row.
					WriteCell(PDFResxVariablen.Volumen, rowRKBInv.Volumen, 2, PDFResxEinheiten.m, 2, fontTxt);
					WriteCell(PDFResxVariablen.Oberflaechenbeschickung, rowRKB.qa, 2, PDFResxEinheiten.m_h, 3, fontTxt);

					WriteSGCell(0);
					// The throttle type from the inventory decides columns 2 and 3: 1 shows the
					// controlling structure, 3 shows hours after rain end plus throttle rate, 0
					// shows only the throttle rate, and any other value leaves both blank.
					WriteCell(PDFResxVariablen.TypDrossel, Regenwasserbehandlung.GetDescription((TypAblaufleistungRegenwasserbehandlungKind) rowRKBInv.TypAblaufleistung), 0, null, 1, fontTxt);
					// if gesteurt..
					if (rowRKBInv.TypAblaufleistung == 1)
					{
						WriteCell(PDFResxVariablen.gestDurch, null,
							BauwerkSteuerung.GetNameGesteurtDurch(dsKosimInventory, rowRKBInv.id), 1, "", 2, fontTxt, fontIndicies);
						WriteCell(null, null, null, 3, "", 3, fontTxt, fontIndicies);
					}
					// typ: nach regenende
					else if (rowRKBInv.TypAblaufleistung == 3)
					{
						WriteCell(PDFResxVariablen.HnachRegenende, null, rowRKB.NachRegenende, 0, "h", 2, fontTxt, fontIndicies);
						WriteCell(PDFResxVariablen.Drosselleist, null, rowRKBInv.Ablaufleistung, 1, "l/s", 3, fontTxt, fontIndicies);
					}
					// typ: via Formel (Wasserhaushaltsmodell)
					else if (rowRKBInv.TypAblaufleistung == 0)
					{
						WriteCell(PDFResxVariablen.Drosselleist, null, rowRKBInv.Ablaufleistung, 1, "l/s", 2, fontTxt, fontIndicies);
						WriteCell(null, null, null, 3, "", 3, fontTxt, fontIndicies);
					}
					else
					{
						WriteCell(null, null, null, 2, "", 2, fontTxt, fontIndicies);
						WriteCell(null, null, null, 3, "", 3, fontTxt, fontIndicies);
					}

					// keine buelegende , stattdessen leerzeile (zahlung in der 1.row in der Mitte, leer sonst)
					WriteCell(null, null, 0, null, 0, fontTxt, FCE.Beschreibung);

					// Abef 
					WriteCell(PDFResxVariablen.A,
						PDFResxIndicies.ba, rowRKB.Abef, 2, PDFResxEinheiten.ha, 1, fontTxt, fontIndicies);
					WriteCell(PDFResxVariablen.A,
						PDFResxIndicies.bakum, rowRKB.Abefkum, 2, PDFResxEinheiten.ha, 2, fontTxt, fontIndicies);
					// The stored value is multiplied by 1000 for display in l/s; for example, 0.25
					// is shown as 250.0.
					WriteCell(PDFResxVariablen.Q, 
						PDFResxIndicies.Kuemax, rowRKB.MaxAbflussKlaerueberlauf * 1000.0, 1, "l/s", 3, fontTxt, fontIndicies);

					// foreign Table simple..
					var rowPLFZ = dsKosimProcess.RegenwasserbehandlungProzessLFZ.Where(
						rb => rb.ID == rowRKB.ID && rb.Simulationstyp == rowRKB.Simulationstyp && rb.IDRechenlauf == rowRKB.IDRechenlauf).FirstOrDefault();

					if (rowPLFZ != null)
					{
						WriteCell(null, null, 0, null, 0, fontTxt, FCE.Beschreibung);
						WriteCell(PDFResxVariablen.VQ, 
							PDFResxIndicies.Kue, rowPLFZ.VQKue, 0, "m³", 1, fontTxt, fontIndicies);
						WriteCell(PDFResxVariablen.VQ, 
							PDFResxIndicies.Bue, rowPLFZ.VQBue, 0, "m³", 2, fontTxt, fontIndicies);
						WriteCell(PDFResxVariablen.VQ, 
							PDFResxIndicies.ue, rowPLFZ.VQue, 0, "m³", 3, fontTxt, fontIndicies);
					}

					var rowPMJW = dsKosimProcess.RegenwasserbehandlungProzessMJW.Where(
						rb => rb.ID == rowRKB.ID && rb.Simulationstyp == rowRKB.Simulationstyp && rb.IDRechenlauf == rowRKB.IDRechenlauf).FirstOrDefault();

					if (rowPMJW != null)
					{
						WriteCell(null, null, 0, null, 0, fontTxt, FCE.Beschreibung);
						WriteCell(PDFResxVariablen.n, 
							PDFResxIndicies.kued, rowPMJW.NKued, 1, "d/a", 1, fontTxt, fontIndicies);
						WriteCell(PDFResxVariablen.n, 
							PDFResxIndicies.bued, rowPMJW.NBued, 1, "d/a", 2, fontTxt, fontIndicies);
						WriteCell(PDFResxVariablen.n, 
							PDFResxIndicies.ued, rowPMJW.Nued, 1, "d/a", 3, fontTxt, fontIndicies);
					}

					// The time line is written after the MJW counts, with columns 0 to 2 left
					// blank, so Tue lands in the last column.
					if (rowPLFZ != null)
					{
						WriteCell(null, null, 0, null, 0, fontTxt, FCE.Beschreibung);
						WriteCell(null, null, 0, null, 1, fontTxt, FCE.Beschreibung);
						WriteCell(null, null, 0, null, 2, fontTxt, FCE.Beschreibung);
						WriteCell(PDFResxVariablen.T, 
							PDFResxIndicies.ue, rowPLFZ.Tue, 1, "h", 3, fontTxt, fontIndicies);
					}

					// rowPMJW may be null here; WriteStoffgroessen then skips its degradation
					// lines. Abefkum serves as the area divisor.
					WriteStoffgroessen(dsKosimProcess, simtype, idRL, rowRKB.ID,
						(TypUeberlaufRegenwasserbehandlungKind) rowRKBInv.TypUeberlauf, rowPMJW, rowRKB.Abefkum);

					EndDS();
				}
			}
		}

		/// <summary>
		/// For each substance, writes a degradation line, then concentration and load lines from
		/// the MJW substance row when that row exists.
		/// </summary>
		private void WriteStoffgroessen(KosimProcess dsKosimProcess, 
			Simulationstyp simtype, int rechenlauf, int id, TypUeberlaufRegenwasserbehandlungKind typMWB,
			KosimProcess.RegenwasserbehandlungProzessMJWRow rowRkbMJW, Double dAbefkum)
		{
			var valuesSGs = ProcessDataQuery.GetStoffgroessen(dsKosimProcess.RegenwasserbehandlungBestandSG, simtype, rechenlauf, id);
			// The spacer line appears once before the first substance and not at all when there
			// are none.
			if (valuesSGs.Count() > 0)
				SpaceLine();

			foreach (KosimProcess.RegenwasserbehandlungBestandSGRow rowSG in valuesSGs)
			{
				WriteSGCell(0, rowSG.Stoffgroesse);
				// A negative degradation value is printed as 0.
				WriteCell(PDFResxVariablen.Abbauleistung, "", (rowSG.Abbauleistung < 0 ? 0 : rowSG.Abbauleistung), 0, "%", 1, fontTxt, fontIndicies);
				WriteDataCell(2, null, null, 2, "");
				// sonst leer
				WriteDataCell(3, null, null, 1, "");

				// Daten der StoffgrCe aus der Tabelle RWBProzessSGMJW holen und in die voherige Zeile ausgeben
				KosimProcess.RWBProzessSGMJWRow rowPSGMJW = (KosimProcess.RWBProzessSGMJWRow)
					ProcessDataQuery.GetStoffgroesse(dsKosimProcess.RWBProzessSGMJW, simtype, rechenlauf, id, rowSG.IDStoffgroesse);

				// Without an MJW substance row, only columns 2 and 3 are filled with empty cells.
				if (rowPSGMJW != null)
				{
					// first column: empty: 4 conc in
					WriteSGCell(0);
					WriteCell(PDFResxVariablen.C,
						PDFResxIndicies.zu, rowPSGMJW.Czu, 1, "mg/l", 1, fontTxt, fontIndicies);
					WriteCell(PDFResxVariablen.C,
						PDFResxIndicies.Dr, rowPSGMJW.Cdr, 1, "mg/l", 2, fontTxt, fontIndicies);
					WriteCell(PDFResxVariablen.C,
						PDFResxIndicies.ue, rowPSGMJW.Cue, 1, "mg/l", 3, fontTxt, fontIndicies);

					WriteSGCell(0);
					WriteCell(PDFResxVariablen.SF,
						PDFResxIndicies.zu, rowPSGMJW.SFzu, 0, "kg/a", 1, fontTxt, fontIndicies);
					WriteCell(PDFResxVariablen.SF,
						PDFResxIndicies.Dr, rowPSGMJW.SFQdr, 0, "kg/a", 2, fontTxt, fontIndicies);
					WriteSGCell(3);

					WriteSGCell(0);
					WriteCell(PDFResxVariablen.SF,
						PDFResxIndicies.Kue, rowPSGMJW.SFKue, 0, "kg/a", 1, fontTxt, fontIndicies);
					WriteCell(PDFResxVariablen.SF,
						PDFResxIndicies.Bue, rowPSGMJW.SFBue, 0, "kg/a", 2, fontTxt, fontIndicies);
					WriteCell(PDFResxVariablen.SF,
						PDFResxIndicies.ue, rowPSGMJW.SFue, 0, "kg/a", 3, fontTxt, fontIndicies);

					WriteSGCell(0);
					WriteSGCell(1);
					WriteSGCell(2);
					WriteCell(PDFResxVariablen.SF,
						PDFResxIndicies.ueskum, rowPSGMJW.SFueskum, 1, "kg/ha/a", 3, fontTxt, fontIndicies);

					// Multiplying by 15 and dividing by 1000 makes the volume difference a load:
					// with VQzu 12000 and VQue 2000 this gives 10000 * 15 / 1000 = 150. The
					// degradation rows are written only when rowRkbMJW exists.
					if (rowRkbMJW != null)
					{
						Double fDiffQzuQue = (rowRkbMJW.VQzu - rowRkbMJW.VQue) * 15 / 1000.0;
						// Abbauprozess
						WriteSGCell(0);
						// The three cells show SFue, the derived value, and their sum.
						WriteCell(PDFResxVariablen.SF,
							PDFResxIndicies.ue, rowPSGMJW.SFue, 0, "kg/a", 1, fontTxt, fontIndicies);
						WriteCell(PDFResxVariablen.SF,
							PDFResxIndicies.KA, fDiffQzuQue, 0, "kg/a", 2, fontTxt, fontIndicies);
						WriteCell(PDFResxVariablen.SF,
							PDFResxIndicies.ges, fDiffQzuQue + rowPSGMJW.SFue, 0, "kg/a", 3, fontTxt, fontIndicies);

						WriteSGCell(0);
						WriteSGCell(1);
						WriteSGCell(2);
						// Example: 150 plus SFue 50 over 4 ha gives 50.0 kg/ha/a. With dAbefkum 0
						// the double division gives infinity or NaN instead of throwing.
						WriteCell(PDFResxVariablen.SF,
							PDFResxIndicies.ges_s_kum, 
							(fDiffQzuQue + rowPSGMJW.SFue) / (dAbefkum), 1, "kg/ha/a", 3, fontTxt, fontIndicies);
					}
				}
				else
				{
					WriteEmptyCell(2);
					WriteEmptyCell(3);
				}
			}
		}
	}
}
