/*
 * Renders a PDF report section on outer catchment areas for the current simulation type and
 * calculation run. Construction sets the column lines, then the cell rectangles derived from them,
 * and chooses a sort order from the manager's setting. It then prints at once, so creating the
 * object writes the section. Printing adds a page, a bookmark and headers. Next comes one block
 * per area, with a row per sub-area and an area-weighted summary row, then a closing balance block
 * and the table border.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;

namespace Evdania.Kosim.Data.Process
{
	public class PDFAussengebiet : PDFElement
	{
		/// <summary>
		/// Sort expression handed to DataTable.Select; it must be set before Print runs, because
		/// the constructor prints as its last step.
		/// </summary>
		private string order = "";
		public PDFAussengebiet(ref ProcessManager manager)
		{
			posY = new float[4];

			dsStartY = 0;
			dsHeight = 0;

			InitCols();
			InitRCs();

			// Sorting by calculation order puts the Order column first and uses Bezeichnung as the
			// tie-breaker; otherwise rows sort by Bezeichnung alone.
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
		/// Must run before InitRCs, which derives every cell rectangle from these three column
		/// lines.
		/// </summary>
		private void InitCols()
		{
			colLineBld1 = dps.X + 4;
			colLine1 = dps.X + 8.5F;
			colLine2 = dps.X + 13F;

		}


		private void InitRCs()
		{
			// Row height is one and a half times the text font size, e.g. an 8 pt font gives 12
			// pt, converted to cm.
			heightTxt = PointToCm(fontTxt.Size + (fontTxt.Size / 2));

			rcHeader = dps;
			// Header height is the bold font size plus two extra 9 pt lines, i.e. size + 18 pt.
			rcHeader.Height = PointToCm(fontTxtBold.Size + (((float)(3 - 1)) * 9));

			cn = rcHeader;
			cn.X += PointToCm(((float)2));
			// Inset by 2 pt on each side of the first column, which runs from the header's left
			// edge to colLineBld1.
			cn.Width = colLineBld1 - rcHeader.X - PointToCm(((float)(2 * 2)));
			cn.Height = heightTxt;

			rcC2Txt.X = colLineBld1 + PointToCm(((float)2)); ;
			rcC2Txt.Height = heightTxt;
			rcC2Txt.Width = (float)1.5;

			rcC2Einheit.Width = (float)0.9;
			rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(((float)2));
			rcC2Einheit.Height = heightTxt;

			rcC2Wert.X = rcC2Txt.Right + PointToCm(((float)2));
			rcC2Wert.Height = heightTxt;
			// The value cell fills the gap between the label cell and the unit cell, keeping a 2
			// pt margin on each side; the same rule sizes the other two value columns.
			rcC2Wert.Width = rcC2Einheit.Left - (((float)2) * PointToCm(((float)2))) - rcC2Txt.Right;

			rcC3Txt.X = colLine1 + PointToCm(((float)2));
			rcC3Txt.Height = heightTxt;
			rcC3Txt.Width = (float)1.5;

			rcC3Einheit.Width = (float)0.9;
			rcC3Einheit.X = colLine2 - rcC3Einheit.Width - PointToCm(((float)2));
			rcC3Einheit.Height = heightTxt;

			rcC3Wert.X = rcC3Txt.Right + PointToCm(((float)2));
			rcC3Wert.Height = heightTxt;
			rcC3Wert.Width = rcC3Einheit.Left - (((float)2) * PointToCm(((float)2))) - rcC3Txt.Right;


			rcC4Txt.X = colLine2 + PointToCm(((float)2));
			rcC4Txt.Height = heightTxt;
			rcC4Txt.Width = (float)1;

			rcC4Einheit.Width = (float)0.5;
			// The last unit cell is anchored to the header's right edge rather than to a column
			// line.
			rcC4Einheit.X = rcHeader.Right - rcC4Einheit.Width - PointToCm(((float)2));
			rcC4Einheit.Height = heightTxt;

			rcC4Wert.X = rcC4Txt.Right + PointToCm(((float)2));
			rcC4Wert.Height = heightTxt;
			rcC4Wert.Width = rcC4Einheit.Left - (((float)2) * PointToCm(((float)2))) - rcC4Txt.Right;

		}


		private void Print(ref KosimProcess dsKosimProcess)
		{
			PDFElement.berichtsname = ProcessManager.rmStr.GetString("Aussengebiete_PDF");
			PDFElement.page = PDFElement.doc.AddPage();

			// The page count after AddPage is the number of the page just added, so the bookmark
			// points at this section's first page.
			WriteBookmark(PDFElement.berichtsname, PDFElement.doc.Pages.Count);

			WriteHeader();
			WriteTableHeader();
			WritePdf(ref dsKosimProcess);

			// Moves the position to the end of the last written block so the border drawn next
			// encloses every row.
			RefreshPosY(posDSy);
			DrawTableBorder();
		}

		private void WritePdf(ref KosimProcess dsKosimProcess)
		{
			rowsCountBeschreibung = 2;

			float flaecheGebietAnSg = 0;
			float abflusSpendeGebietAnSg = 0;
			float flaechAbflusSpendeAnSg = 0;
			float abflusSpendeGebiet = 0;
			float flaechAbflusSpende = 0;

			// The sort is applied by Select; only then does Where keep rows of the current
			// simulation type and run.
			foreach (KosimProcess.AussengebietBestandRow rowB in dsKosimProcess.AussengebietBestand.Select("", order).Cast<KosimProcess.AussengebietBestandRow>().Where(c => c.Simulationstyp == Convert.ToInt32(simtype) && c.IDRechenlauf == idRL))
			{

				// create empty row
				NewDS();

				WriteCell(rmVar.GetString("Gebiet"), rowB.Bezeichnung, 0, null, 0, fontTxtBold, FCE.Bezeichnung);
				WriteCell(null, null, 0, null, 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, null, 0, null, 2, fontTxt, FCE.nichtdefiniert);
				WriteCell(null, null, 0, null, 3, fontTxt, FCE.nichtdefiniert);

				var flaecheBestand = dsKosimProcess.FlaecheBestand.Where(c => c.Simulationstyp == Convert.ToInt32(simtype) && c.IDRechenlauf == idRL && c.IDGebiet == rowB.ID);

				// The totals are reset for each area, so sums from one area do not spill into the
				// next area's summary row.
				flaecheGebietAnSg = 0;
				flaechAbflusSpendeAnSg = 0;
				abflusSpendeGebietAnSg = 0;
				abflusSpendeGebiet = 0;
				flaechAbflusSpende = 0;

				foreach (KosimProcess.FlaecheBestandRow rowF_B in flaecheBestand)
				{
					// The parameter set is looked up first by its ID and then, if that finds
					// nothing, by matching its name to the sub-area's parameter set name.
					KosimProcess.ParamAbflussNatBestandRow rowB_A_N =
						dsKosimProcess.ParamAbflussNatBestand.Where(c => c.Simulationstyp == Convert.ToInt32(simtype) && c.IDRechenlauf == idRL && c.ID == rowF_B.IDParametersatzAbfluss).FirstOrDefault();
					if (rowB_A_N == null)
					{
						rowB_A_N =
						dsKosimProcess.ParamAbflussNatBestand.Where(c => c.Simulationstyp == Convert.ToInt32(simtype) && c.IDRechenlauf == idRL && c.Bezeichnung == rowF_B.ParametersatzAbfluss).FirstOrDefault();
					}

					KosimProcess.NiederschlagProzessMJWRow rowNieProc = dsKosimProcess.NiederschlagProzessMJW.Where(c => c.Simulationstyp == Convert.ToInt32(simtype) && c.IDRechenlauf == idRL && c.ID == rowF_B.IDParametersatzAbfluss).FirstOrDefault();
					KosimProcess.FlaecheProzessMJWRow rowFlpr = dsKosimProcess.FlaecheProzessMJW.Where(c => c.Simulationstyp == Convert.ToInt32(simtype) && c.IDRechenlauf == idRL && c.ID == rowF_B.ID).FirstOrDefault();

					WriteCell(null, rowF_B.Bezeichnung, 0, null, 0, fontTxt, FCE.Bezeichnung);

					//1. Zeile
					WriteCell(rmVar.GetString("Flaeche"), rowF_B.Flaeche, 4, rmEinh.GetString("ha"), 1, fontTxt, FCE.nichtdefiniert);
					WriteCell(rmVar.GetString("ParametersatzAbfluss_kurz"), rowF_B.ParametersatzAbfluss, 0, null, 2, fontTxt, FCE.nichtdefiniert);
					// Without a parameter set, the curve number cell still gets its label and unit
					// but an empty value.
					if (rowB_A_N != null)
					{
						WriteCell(rmVar.GetString("CurveNumber"), rowB_A_N.CurveNumber, 0, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);
					}
					else
					{
						WriteCell(rmVar.GetString("CurveNumber"), "", 0, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);
					}


					WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);

					//2. Zeile
					WriteCell(rmVar.GetString("NBruttoLFZ"), rmInd.GetString("brutto"), rowNieProc.NBrutto, 1, rmEinh.GetString("mm/a"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
					WriteCell(rmVar.GetString("NNettoDirektLFZ"), rmInd.GetString("netto"), rowNieProc.NNettoDirekt, 1, rmEinh.GetString("mm/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
					WriteCell(rmVar.GetString("VQT"), rmInd.GetString("R"), rowFlpr.VQRDirekt, 1, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);
					WriteCell(null, null, 0, null, 0, fontTxt, FCE.nichtdefiniert);
					if (rowB_A_N != null)
					{
						WriteCell(rmVar.GetString("Basisabfluss"), null, rowB_A_N.Basisabflussspende, 1, rmEinh.GetString("l/(s*qkm)"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
						WriteCell(rmVar.GetString("PeriodeQB"), rmInd.GetString("B"), rowB_A_N.PeriodeBasisabfluss, 0, null, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
					}
					else
					{
						WriteCell(rmVar.GetString("Basisabfluss"), null, "", 1, rmEinh.GetString("l/(s*qkm)"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);
						WriteCell(rmVar.GetString("PeriodeQB"), rmInd.GetString("B"), "", 0, null, 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
					}

					WriteCell(rmVar.GetString("VQT"), rmInd.GetString("B"), rowFlpr.VQRBasis, 1, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);

					// Runoff rate and curve number are added up weighted by area, so they can be
					// turned into area-weighted means below.
					flaecheGebietAnSg += rowF_B.Flaeche;
					if (rowB_A_N != null)
					{
						abflusSpendeGebietAnSg += ((rowB_A_N.Basisabflussspende * rowF_B.Flaeche) / 100);
						flaechAbflusSpendeAnSg += (rowB_A_N.CurveNumber * rowF_B.Flaeche);
					}

				}



				// This guard avoids dividing by zero. With no sub-areas, or a total area of zero,
				// both means stay 0.
				if (flaecheGebietAnSg > 0)
				{
					// Example: 2 ha at 10 and 3 ha at 20 give 0.2 + 0.6 = 0.8, and 0.8 / (5 / 100)
					// = 16, the area-weighted mean. The /100 factors cancel.
					abflusSpendeGebiet = (abflusSpendeGebietAnSg / (flaecheGebietAnSg / 100));
					// Example: curve numbers 70 on 2 ha and 80 on 3 ha give (140 + 240) / 5 = 76.
					flaechAbflusSpende = (flaechAbflusSpendeAnSg / flaecheGebietAnSg);
				}


				System.Drawing.RectangleF rectSumSg = new RectangleF();
				rectSumSg = dps;
				rectSumSg.Height = (((float)(1)) * PointToCm(CmToPoint(heightTxt) + 2));
				// The band starts 2 pt above the current row so the summary text sits inside the
				// highlight.
				rectSumSg.Y = (this.posY[0] - PointToCm(2));

				// The band is filled first and outlined second, and both come before the summary
				// cells are written, so the text and border stay visible on top of the fill.
				PDFElement.page.Canvas.DrawRectangle(null, brushMark, rectSumSg);
				PDFElement.page.Canvas.DrawRectangle(penLine, null, rectSumSg);



				//Gesamtfläche des Einzugsgebietes

				WriteCell(null, rmVar.GetString("SummeAG"), 0, null, 0, fontTxt, FCE.Bezeichnung);
				WriteCell(rmVar.GetString("Flaeche"), flaecheGebietAnSg, 4, rmEinh.GetString("ha"), 1, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("Basisabfluss"), abflusSpendeGebiet, 1, rmEinh.GetString("l/(s*qkm)"), 2, fontTxt, FCE.nichtdefiniert);
				WriteCell(rmVar.GetString("CurveNumber"), flaechAbflusSpende, 0, rmEinh.GetString("-"), 3, fontTxt, FCE.nichtdefiniert);

				EndDS();
			}

			// The balance block follows all area blocks, after the last EndDS.
			WriteBilanz(ref dsKosimProcess);


		}

		private void WriteBilanz(ref KosimProcess dsKosimProcess)
		{
			System.Drawing.RectangleF rectSum = new RectangleF();
			rectSum = dps;
			rectSum.Height = (((float)(1)) * PointToCm(CmToPoint(heightTxt) + 2));

			bool firstBilanz = false;
			// Only the first balance row for the MJW process type, current simulation type and
			// current run is printed; if there is none, the balance block is left out.
			KosimProcess.AussengebietBilanzRow rowBilBest = dsKosimProcess.AussengebietBilanz.Where(c => c.Simulationstyp == Convert.ToInt32(simtype) && c.Prozesstyp == Convert.ToInt32(Processtyp.MJW) && c.IDRechenlauf == idRL).FirstOrDefault();

			if (rowBilBest != null)
			{
				// create empty row
				NewDS();

				if (!(firstBilanz))
				{
					// The highlight is placed relative to the block start from NewDS, 2 pt above
					// it.
					rectSum.Y = (posDSy - PointToCm(2));
					PDFElement.page.Canvas.DrawRectangle(null, brushMark, rectSum);
					PDFElement.page.Canvas.DrawRectangle(penLine, null, rectSum);
					firstBilanz = true;
				}

				WriteCell(null, rmVar.GetString("Summe"), 3, null, 0, fontTxtBold, FCE.Bezeichnung);
				//1. Zeile
				WriteCell(rmVar.GetString("FlaecheGes"), rmInd.GetString("E"), rowBilBest.FlaecheGes, 4, rmEinh.GetString("ha"), 1, fontTxt, fontIndicies, FCE.nichtdefiniert);

				WriteCell(rmVar.GetString("VQT"), rmInd.GetString("R"), rowBilBest.VQDirekt, 1, rmEinh.GetString("cbm/a"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

				WriteCell(rmVar.GetString("VQT"), rmInd.GetString("B"), rowBilBest.VQBasis, 1, rmEinh.GetString("cbm/a"), 3, fontTxt, fontIndicies, FCE.nichtdefiniert);



				EndDS();
			}
		}



	}
}
