/*
 * Renders the optimisation summary of a KosimProcess dataset into the PDF document: the
 * constructor lays out fixed column rectangles, then Print adds a page, writes a bookmark and
 * headers and runs the content blocks in a fixed order. An info block lists method, target
 * quantity, restriction, optimisation parameters and run status, and a C1Chart of the per-run
 * improvement is exported as a WMF image and placed below it. A results box then compares start
 * and best state. A chromosome table follows with one row per ChromosomKonstant row; it breaks
 * onto new pages that repeat the headings. The blocks share the posY cursor array and the rcInfo
 * rectangles, whose Y values each block resets and advances with NewRowInfo. WriteInfos must run
 * before WriteTable2, which prints the values WriteInfos caches in fields.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Tools;



using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;
using O2S.Components.PDF4NET.PDFFile;

using C1.Win.C1Chart;
using System.IO;

namespace Evdania.Kosim.Data.Process
{
	#region PDF-Ausgabe

	/// <summary>
	/// Ausgabe der Optimierungs-Zusammenfassung für PDF-Datei
	/// </summary>
	public class PDFOptimierung : PDFElement
	{
		/// <summary>
		/// Info-table cells: rcInfoHead spans the whole block and rcInfoC1 is the section-label
		/// column. The pairs C2/C3, C4/C5 and C6/C7 get identical X and width in InitRCs, so each
		/// pair addresses the same two value columns, and all seven cells move together through
		/// NewRowInfo.
		/// </summary>
		private RectangleF rcInfoHead,rcInfoC1,rcInfoC2,rcInfoC3,rcInfoC4,rcInfoC5,rcInfoC6,rcInfoC7;
		/// <summary>
		/// Eight columns of the chromosome table; each starts 4 pt right of the previous one and is
		/// 8 pt narrower than its nominal width, leaving a 4 pt gap between cells in which
		/// DrawTable2Border draws the separator lines.
		/// </summary>
		private RectangleF rcC1,rcC2,rcC3,rcC4,rcC5,rcC6,rcC7,rcC8;
		/// <summary>
		/// Top of the shaded column-heading band of the chromosome table, set 2 pt above the
		/// heading text in WriteColumnNamesT2 and read by DrawTable2Border as the top of the table
		/// frame and the column separators.
		/// </summary>
		private float startTableY;
		private float heightTxtBld;
		/// <summary>
		/// Start and best value of the target quantity, cached by WriteInfos and printed again by
		/// WriteTable2.
		/// </summary>
		private float sAusgangszustand, sBesterZustand;
		/// <summary>
		/// Simulations per cycle and number of calculated cycles, read in WriteInfos for the status
		/// rows.
		/// </summary>
		private int iTrend, iSimJeZyk, iAnzahlZyk;
		/// <summary>
		/// Unit and substance name of the target quantity plus the termination reason as text; an
		/// empty or null strSG suppresses the substance row in both the info block and the results
		/// box.
		/// </summary>
		private string strEinheit, strSG, strAbbruch;
		/// <summary>
		/// Percentage improvement of the best state over the start state, derived in WriteInfos.
		/// </summary>
		private float sVerbesserung;
		/// <summary>
		/// Chart control created anew by InitChart on every WriteGrafik call and used only to
		/// produce the WMF image.
		/// </summary>
		private C1Chart chart;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public PDFOptimierung(KosimProcess dsKosimProcess)
		{
			// One vertical cursor per chromosome-table column: index i holds the Y at which column
			// rcC(i+1) is drawn, while the info block, chart and results box use only index 0.
			posY=new float[8];
			// Block start and height begin at zero before any block has been measured.
			dsStartY=0f;	
			dsHeight=0f;

			// The rectangles must exist before Print, since every drawing call reads their X and
			// width; constructing the object therefore writes the whole summary into doc at once.
			InitRCs();
			Print(dsKosimProcess);
		}

		/// <summary>
		/// Initialisierung der Texbox
		/// </summary>
		private void InitRCs()
		{
			// Text height is the body font size converted from points to centimetres; bold rows
			// reuse the same height.
			heightTxt=PointToCm(fontTxt.Size);
				heightTxtBld=heightTxt;

				// rcHeader starts as the printable area dps with a height of the bold font size
				// plus 18 pt; the other rectangles copy it, so they carry its Y until the writing
				// methods set Y themselves.
				rcHeader=dps;
				rcHeader.Height=PointToCm(fontTxtBold.Size+18);

				//Tabelle zur Infoausgabe////////////////////////
				rcInfoHead=rcHeader;
					// Info block is indented 10 pt and is 16.5 cm minus 8 pt wide; its header row
					// is one text height plus 3 pt tall.
					rcInfoHead.X=rcInfoHead.X+PointToCm(10);
					rcInfoHead.Width=16.5f-PointToCm(8);
					rcInfoHead.Height=heightTxtBld+PointToCm(3);

				rcInfoC1=rcInfoHead;
					// Label column sits 4 pt inside the block with 3.5 cm nominal width minus 8
					// pt, so it ends 4 pt before the next column begins.
					rcInfoC1.X=rcInfoHead.Left+PointToCm(4);
					rcInfoC1.Width=3.5f-PointToCm(8);
					rcInfoC1.Height=heightTxt;

				// C2, C4 and C6 all start 4 pt right of C1 with 5 cm nominal width, and C3, C5 and
				// C7 follow them with 7.5 cm; the nominal widths add up to 16 cm. Example: with C1
				// at X = a, C1.Right = a + 3.5 cm − 8 pt and C2.X = a + 3.5 cm − 4 pt.
				rcInfoC2=rcInfoC1;
					rcInfoC2.X=rcInfoC1.Right+PointToCm(4);
					rcInfoC2.Width=5-PointToCm(8);

				rcInfoC3=rcInfoC2;
					rcInfoC3.X=rcInfoC2.Right+PointToCm(4);
					rcInfoC3.Width=7.5f-PointToCm(8);

				// Same geometry as C2/C3; WriteInfos uses C4/C5 for the parameter and status
				// sections and WriteTable2 uses C6/C7 for its labels and values.
				rcInfoC4=rcInfoC1;
					rcInfoC4.X=rcInfoC1.Right+PointToCm(4);
					rcInfoC4.Width=5-PointToCm(8);

				rcInfoC5=rcInfoC4;
					rcInfoC5.X=rcInfoC4.Right+PointToCm(4);
					rcInfoC5.Width=7.5f-PointToCm(8);

				rcInfoC6=rcInfoC1;
					rcInfoC6.X=rcInfoC1.Right+PointToCm(4);
					rcInfoC6.Width=5-PointToCm(8);

				rcInfoC7=rcInfoC6;
					rcInfoC7.X=rcInfoC6.Right+PointToCm(4);
					rcInfoC7.Width=7.5f-PointToCm(8);
				///////////////////////////////////////////////


				//Tabelle zur Ergebnisausgabe///////////////////////
				rcC1=rcHeader;
					// Result table starts at the same indent as the info cells; the nominal widths
					// 4, 1, 2.5, 1.2, 2.5, 2, 2 and 2 cm add up to 17.2 cm, each reduced by 8 pt
					// with 4 pt spacing.
					rcC1.X=rcInfoHead.X+PointToCm(4);
					rcC1.Width=4f-PointToCm(8);
					rcC1.Height=heightTxt;

				rcC2=rcC1;
					rcC2.X=rcC1.Right+PointToCm(4);
					rcC2.Width=1f-PointToCm(8);

				rcC3=rcC2;
					rcC3.X=rcC2.Right+PointToCm(4);
					rcC3.Width=2.5f-PointToCm(8);

				rcC4=rcC3;
					rcC4.X=rcC3.Right+PointToCm(4);
					rcC4.Width=1.2f-PointToCm(8);

				rcC5=rcC4;
					rcC5.X=rcC4.Right+PointToCm(4);
					rcC5.Width=2.5f - PointToCm(8);

				rcC6=rcC5;
					rcC6.X=rcC5.Right+PointToCm(4);
					rcC6.Width=2f-PointToCm(8);

				rcC7=rcC6;
					rcC7.X=rcC6.Right+PointToCm(4);
					rcC7.Width=2f-PointToCm(8);

				rcC8=rcC7;
					rcC8.X=rcC8.Right+PointToCm(4);
					rcC8.Width=2f-PointToCm(8);
				//////////////////////////////////////////////////
		}

		/// <summary>
		/// Ausgabe des Berichts
		/// </summary>
		private void Print(KosimProcess dsKosimProcess)
		{
      // The localized report name serves both as bookmark title and as table header on
      // continuation pages of the chromosome table.
      berichtsname = ProcessManager.rmStr.GetString("SystemoptimierungZusammenfassung");
			// WriteBookmark receives Pages.Count right after AddPage, i.e. the page count
			// including the new summary page.
			page = doc.AddPage();
			WriteBookmark(berichtsname, doc.Pages.Count);

			// Page header and table header are written first so that the block cursors start below
			// them.
			WriteHeader();
			WriteTableHeader();
			WritePdf(ref dsKosimProcess);
			RefreshPosY(posDSy);
		}

		/// <summary>
		/// Ausgabe des Kopfbereiches
		/// </summary>
		private void WritePdf(ref KosimProcess dsKosimProcess)
		{
			// Info block and chart form one block between NewDS and EndDS; posY[0] is handed from
			// the last info row to the chart so the image starts right below the frame.
			NewDS();
			WriteInfos(ref dsKosimProcess);
			posY[0]=rcInfoC1.Y;
			WriteGrafik(ref dsKosimProcess);
			EndDS();

			// dsHeight is cleared before the results box so the next block does not start with
			// whatever height was left from the info block and chart.
			dsHeight=0f;
			NewDS();
			WriteTable2(ref dsKosimProcess);

			// The chromosome table opens its own block; WriteTable3 then opens one further block
			// per row through NewDSTable2.
			NewDS();
			WriteTable3(ref dsKosimProcess);
		}

		/// <summary>
		/// Ausgabe des Infobereichs
		/// </summary>
		private void WriteInfos(ref KosimProcess dsKosimProcess)
		{
			// Block is anchored at posY[0]: the header box sits on it and every cell row starts 1
			// pt lower.
			rcInfoHead.Y=posY[0];
			rcInfoC1.Y=posY[0]+PointToCm(1);
			rcInfoC2.Y=posY[0]+PointToCm(1);
			rcInfoC3.Y=posY[0]+PointToCm(1);
			rcInfoC4.Y=posY[0]+PointToCm(1);
			rcInfoC5.Y=posY[0]+PointToCm(1);
			rcInfoC6.Y=posY[0]+PointToCm(1);
			rcInfoC7.Y=posY[0]+PointToCm(1);

			#region Preparation, Data-Selection
			// All summary values are fetched once and kept in fields, because WriteTable2 prints
			// them again later.
			sAusgangszustand=IndividuumProzess.GetAusgangszustand(ref dsKosimProcess, simtype);
			sBesterZustand=IndividuumProzess.GetBesterZustand(ref dsKosimProcess, simtype);
			iTrend=RestriktionKonstant.GetTrend(ref dsKosimProcess, simtype);
			iSimJeZyk=IndividuumProzess.GetAnzahlSimProZyklus(ref dsKosimProcess, simtype);
			iAnzahlZyk=IndividuumProzess.GetAnzahlZyklen(ref dsKosimProcess, simtype);
			strEinheit=OptimierungParameterKonstant.GetEinheitZielgroesse(ref dsKosimProcess, simtype);
			strSG=OptimierungParameterKonstant.GetZielStoffgroesse(ref dsKosimProcess, simtype);
			strAbbruch=OptimierungStatus.GetAbbruchgrund(ref dsKosimProcess, simtype);

			sVerbesserung=0f;
			// Improvement is the relative reduction from start to best state in percent and stays
			// 0 when the start value is 0, avoiding a division by zero. Example: start 200, best
			// 150 gives (1 − 0.75)·100 = 25; a best value above the start gives a negative
			// percentage.
			if (sAusgangszustand!=0)
        {
          sVerbesserung = (1-sBesterZustand/sAusgangszustand)*100;
        }
      #endregion

      #region Kopfzeile
      // Shaded header row with centred title; NewRowInfo moves only the cell rectangles, so
      // rcInfoHead.Top stays at the block top for the closing frame.
      page.Canvas.DrawRectangle(brushMark, rcInfoHead.Left, rcInfoHead.Top, rcInfoHead.Width, rcInfoHead.Height);
			page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("AllgemeineAngaben"), fontTxt, null, brushBlack, rcInfoHead.X, rcInfoHead.Y, rcInfoHead.Width, rcInfoHead.Height, 
				0f, TextAlign.MiddleCenter);
			NewRowInfo();

			// A separator takes a row of its own: the line is drawn at the top of the current row,
			// with NewRowInfo called before and after it.
			page.Canvas.DrawLine(penLine, rcInfoHead.X, rcInfoC1.Y, rcInfoHead.Right, rcInfoC1.Y);
			NewRowInfo();

      // Each section prints its title in C1 only on its first row; later rows draw an empty string
      // there and fill only the value columns.
      page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Verfahren"), fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
      page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Eingabedatei"), fontTxt, null, brushBlack, rcInfoC2.X, rcInfoC2.Y, rcInfoC2.Width, rcInfoC2.Height);
      // Only the file name part of projectFile is shown, without its directory.
      page.Canvas.DrawTextBox(Path.GetFileName(projectFile), fontTxt, null, brushBlack, rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
			NewRowInfo();

			page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Zielgroesse"), fontTxt, null, brushBlack, rcInfoC2.X, rcInfoC2.Y, rcInfoC2.Width, rcInfoC2.Height);
        page.Canvas.DrawTextBox(OptimierungParameterKonstant.GetZielgroesseAsString(ref dsKosimProcess, simtype), fontTxt, null, brushBlack, rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
			NewRowInfo();
			// The substance row appears only when a substance name is set, so the number of rows
			// varies with the target quantity.
			if (! string.IsNullOrEmpty(strSG))
			{
				page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
          page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Stoffgroesse"), fontTxt, null, brushBlack, rcInfoC2.X, rcInfoC2.Y, rcInfoC2.Width, rcInfoC2.Height);
				page.Canvas.DrawTextBox(strSG, fontTxt, null, brushBlack, rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
				NewRowInfo();
			}

			page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Restriktion"), fontTxt, null, brushBlack, rcInfoC2.X, rcInfoC2.Y, rcInfoC2.Width, rcInfoC2.Height);

			// The restriction value depends on the target: a dash for the first three targets, and
			// for Beckenvolumen the global restriction as description plus a second row with value
			// and unit. Any other target such as Entlastungsrate, a missing restriction row or an
			// unhandled restriction type leaves the value cell empty and advances no row.
			switch (OptimierungParameterKonstant.GetZielgroesse(ref dsKosimProcess, simtype))
			{
				case OptimierungParameterKonstant.Zielgroesse.nichtDefiniert:
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("strich"), fontTxt, null, brushBlack, rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
					NewRowInfo();
					break;
				case OptimierungParameterKonstant.Zielgroesse.Entlastungsmenge:
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("strich"), fontTxt, null, brushBlack, rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
					NewRowInfo();
					break;
				case OptimierungParameterKonstant.Zielgroesse.Entlastungsfracht:
            page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("strich"), fontTxt, null, brushBlack, rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
					NewRowInfo();
					break;
				case OptimierungParameterKonstant.Zielgroesse.Beckenvolumen:
					KosimProcess.RestriktionKonstantRow restriktionRow = RestriktionKonstant.GetRowGlobal(ref dsKosimProcess, simtype);
					if (restriktionRow != null)
					{
						if (restriktionRow.TypRestriktion == (int)RestriktionKonstant.TypRestriktion.Entlastungsmenge)
						{
              string restriktion_description = ProcessManager.rmStr.GetString("MaxEntlastungsmenge");
							page.Canvas.DrawTextBox(restriktion_description, fontTxt, null, brushBlack, 
								rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
							NewRowInfo();
							page.Canvas.DrawTextBox("", fontTxt, null, brushBlack,
								rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
							page.Canvas.DrawTextBox(restriktion_description, fontTxt, null, brushBlack, 
								rcInfoC2.X, rcInfoC2.Y, rcInfoC2.Width, rcInfoC2.Height);
              // No NewRowInfo follows the value row here; the NewRowInfo before the next separator
              // moves past it.
              string restriktion_value = restriktionRow.Restriktion.ToString() + " " + ProcessManager.rmStr.GetString("m3a");
							page.Canvas.DrawTextBox(restriktion_value, fontTxt, null, brushBlack, 
								rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
						}
						else if (restriktionRow.TypRestriktion == (int)RestriktionKonstant.TypRestriktion.Entlastungsfracht)
						{
              string restriktion_description = ProcessManager.rmStr.GetString("MaxEntlastungsfracht") + "(" + restriktionRow.Stoffgroesse + ")";
							page.Canvas.DrawTextBox(restriktion_description, fontTxt, null, brushBlack, 
								rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
							NewRowInfo();
							page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, 
								rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
							page.Canvas.DrawTextBox(restriktion_description, fontTxt, null, brushBlack, 
								rcInfoC2.X, rcInfoC2.Y, rcInfoC2.Width, rcInfoC2.Height);
              string restriktion_value = restriktionRow.Restriktion.ToString() + " " + ProcessManager.rmStr.GetString("kga");
							page.Canvas.DrawTextBox(restriktion_value, fontTxt, null, brushBlack, 
								rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
						}
					}
					break;
			}

			// The parameter section is printed only when an OptimierungParameterKonstant row
			// exists; otherwise the block goes straight from the restriction row to the status
			// section.
			KosimProcess.OptimierungParameterKonstantRow prow = OptimierungParameterKonstant.GetRow(ref dsKosimProcess, simtype);
			if (prow!=null)
			{
				NewRowInfo();
					page.Canvas.DrawLine(penLine, rcInfoHead.X, rcInfoC1.Y, rcInfoHead.Right, rcInfoC1.Y);
				NewRowInfo();

        // This section and the status section use C4/C5, which share the X and width of C2/C3, so
        // labels and values line up with the rows above.
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Einflussgroessen"), fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("DiskretisierungDesLoesungsraums"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
				page.Canvas.DrawTextBox(prow.DiskretisierungOptimierung.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
					NewRowInfo();
				page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("MinZyklen"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
        page.Canvas.DrawTextBox(prow.minZyk.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
					NewRowInfo();
				page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("MaxZyklen"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
				page.Canvas.DrawTextBox(prow.maxZyk.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
					NewRowInfo();
				page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("AbbruchNachZyklen"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
				page.Canvas.DrawTextBox(prow.steadyZyk.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
					NewRowInfo();
				page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("maxErfolglSim"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
				page.Canvas.DrawTextBox(prow.maxFailed.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
					NewRowInfo();
				page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Mutationsrate"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
				page.Canvas.DrawTextBox(prow.mutationRate.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
			}
			NewRowInfo();
				page.Canvas.DrawLine(penLine, rcInfoHead.X, rcInfoC1.Y, rcInfoHead.Right, rcInfoC1.Y);
			NewRowInfo();

        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Berechnungsstatus"), fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("SimulationenJeZyklen"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
			page.Canvas.DrawTextBox(iSimJeZyk.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
				NewRowInfo();
			page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("ZahlDerBerechnetenZyklen"), fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width, rcInfoC4.Height);
			page.Canvas.DrawTextBox(iAnzahlZyk.ToString(), fontTxt, null, brushBlack, rcInfoC5.X, rcInfoC5.Y, rcInfoC5.Width, rcInfoC5.Height);
				NewRowInfo();
			page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
			// Termination reason spans the widths of both value columns added together, without
			// the 4 pt gap between them.
			page.Canvas.DrawTextBox(strAbbruch, fontTxt, null, brushBlack, rcInfoC4.X, rcInfoC4.Y, rcInfoC4.Width+rcInfoC5.Width, rcInfoC4.Height);
				NewRowInfo();

			// Outer frame runs from the unmoved header top to the bottom of the last row; the
			// extra NewRowInfo afterwards leaves rcInfoC1.Y one row below the frame, which
			// WritePdf copies into posY[0].
			page.Canvas.DrawRectangle2(penLine, null, rcInfoHead.Left, rcInfoHead.Top, rcInfoHead.Width, rcInfoC1.Bottom - rcInfoHead.Top);
			NewRowInfo();
      #endregion
    }
		
		/// <summary>
		/// Moves every info cell down by its own height plus 2 pt. All seven cells share the height
		/// heightTxt, so they stay on one row; rcInfoHead is not moved.
		/// </summary>
		private void NewRowInfo()
		{			
			rcInfoC1.Y=rcInfoC1.Y+rcInfoC1.Height+PointToCm(2);
			rcInfoC2.Y=rcInfoC2.Y+rcInfoC2.Height+PointToCm(2);
			rcInfoC3.Y=rcInfoC3.Y+rcInfoC3.Height+PointToCm(2);
			rcInfoC4.Y=rcInfoC4.Y+rcInfoC4.Height+PointToCm(2);
			rcInfoC5.Y=rcInfoC5.Y+rcInfoC5.Height+PointToCm(2);
			rcInfoC6.Y=rcInfoC6.Y+rcInfoC6.Height+PointToCm(2);
			rcInfoC7.Y=rcInfoC7.Y+rcInfoC7.Height+PointToCm(2);
		}

		/// <summary>
		/// Ausgabe des Grafikbereiches
		/// </summary>
		private void WriteGrafik(ref KosimProcess dsKosimProcess)
		{
			// InitChart creates a new chart each time; ClearGrafik then removes any series,
			// functions and labels so the series added by SetSeries is the only one in group 0.
			InitChart();
			ClearGrafik();
			SetSeries(ref dsKosimProcess);

			// try to generate a .wmf-image
			try {
				chart.GetImage(ImageFormat.Wmf);
			}
			catch (Exception){
				// do nothing
			}

			Image image = GetImagefromChart();

			NewDS();
			// The image is drawn 7.5 cm tall across the full printable width of dps, keeping the
			// width, and posY[0] moves past it plus a 2 pt gap; without an image nothing is drawn
			// and posY[0] stays where the info block ended.
			if (image!=null)
			{
				page.Canvas.DrawImage(image, dps.Left, posY[0], dps.Width, 7.5f, 0, KeepAspectRatio.KeepWidth);
				posY[0]=posY[0]+7.5f+PointToCm(2);
			}
	}

		/// <summary>
		/// Initialisierung des Grafiktarbereiches
		/// </summary>
		private void InitChart()
		{
			// create chart control 
			chart=new C1Chart();
			chart.BackColor=Color.White;
				// Axis captions come from the resource manager; the Y caption carries a " [%]"
				// suffix.
				chart.ChartArea.Axes["X"].Text=ProcessManager.rmStr.GetString("Rechenlauf");
				chart.ChartArea.Axes["Y"].Text=ProcessManager.rmStr.GetString("VerbesserungZumAusgangszustand") + " [%]";

				chart.ChartArea.AxisX.AnnoFormat=FormatEnum.NumericStandard;
				chart.ChartArea.AxisY.AnnoFormat=FormatEnum.NumericGeneral;
				chart.ChartArea.AxisY.AnnoFormatString="#.00";

				// X axis is placed at the top edge (North) and the Y axis runs reversed, so values
				// increase downward from the top.
				chart.ChartArea.AxisX.Compass=CompassEnum.North;

				chart.ChartArea.AxisY.Reversed=true;

				chart.ChartArea.AxisX.GridMinor.AutoSpace=true;
				chart.ChartArea.AxisX.GridMinor.Color=Color.LightGray;
				chart.ChartArea.AxisX.GridMinor.Visible=true;

				chart.ChartArea.AxisY.GridMinor.AutoSpace=true;
				chart.ChartArea.AxisY.GridMinor.Color=Color.LightGray;
				chart.ChartArea.AxisY.GridMinor.Visible=true;

			// Pixel size of the control, which sets the proportions of the exported image before
			// it is scaled to the page width.
			chart.Width=825;
			chart.Height=350;

			chart.ChartArea.Style.Border.BorderStyle=BorderStyleEnum.Solid;
			chart.ChartArea.Style.Border.Color=Color.Black;
			chart.ChartArea.Style.Border.Thickness=2;
		}

		/// <summary>
		/// Adds one red line series with small black box symbols to the first chart group, fills it
		/// with the points returned for simtype and scales both axes from the data range; a null
		/// point array leaves the series empty.
		/// </summary>
		internal void SetSeries(ref KosimProcess dsKosimProcess)
		{
			#region SET SERIES & DATA......

			ChartData cdat = chart.ChartGroups[0].ChartData;
			ChartDataSeries er;

			//Create new series and add to series list
			er = new ChartDataSeries();
				//erfolglos series style settings
			er.LineStyle.Color=Color.Red;
				er.LineStyle.Pattern=LinePatternEnum.Solid;
				er.SymbolStyle.Color=Color.Black;
				er.SymbolStyle.Shape=SymbolShapeEnum.Box;
				er.SymbolStyle.Size=2;

				cdat.SeriesList.Add(er);
			// copy data
			PointF[] pts= IndividuumProzess.GetPointsForGrafik(ref dsKosimProcess, simtype);
			if (pts != null)
			{
				// plot data
				er.PointData.CopyDataIn(pts);
			}
			#endregion

			#region DRAW CHART....
			// finally, update the chart area based on the chart data
			double max_y = chart.ChartGroups.Group0.ChartData.MaxY;
			double min_y = chart.ChartGroups.Group0.ChartData.MinY;
			double max_x = chart.ChartGroups.Group0.ChartData.MaxX;
			double min_x = chart.ChartGroups.Group0.ChartData.MinX;
			double delta_y = max_y - 0; // minimum-value of min_y was bringing some strange results, y shouldn't be scaled like in a mathematical function
			// Y major tick is a fifth of max_y rounded to a whole number, with halves rounded to
			// even. Example: max_y 23 gives 4.6 → 5 with minor ticks of 2.5; max_y 12.5 gives 2.5
			// → 2; max_y 2 gives 0.4 → 0, so the axis falls back to automatic ticks.
			double unit_major = Math.Round(delta_y / 5, 0);
			if (unit_major > 0)
			{
				chart.ChartArea.AxisY.UnitMajor = unit_major;
				chart.ChartArea.AxisY.UnitMinor = chart.ChartArea.AxisY.UnitMajor /2;
			}
			else
			{
				chart.ChartArea.AxisY.AutoMajor = true;
				chart.ChartArea.AxisY.AutoMinor = true;
			}
			// Y axis always starts at 0 and ends 15% above the largest value, e.g. max_y 23 gives
			// an upper limit of about 26.45; the X axis spans exactly the data range.
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = max_y*1.15f;
			chart.ChartArea.AxisX.Min=min_x;
			chart.ChartArea.AxisX.Max=max_x;
			#endregion
		}

		/// <summary>
		/// Grafikbereich löschen
		/// </summary>
		private void ClearGrafik()
		{
			// Empties group 0 so that only the series added next is in the data whose range
			// SetSeries reads.
			chart.ChartGroups.Group0.ChartData.SeriesList.RemoveAll();
			chart.ChartGroups.Group0.ChartData.FunctionsList.Clear();
			chart.ChartLabels.LabelsCollection.RemoveAll();
		}

		/// <summary>
		/// Erstellung Grafik
		/// </summary>
		private Image GetImagefromChart()
		{
			// Returns null only when no chart exists; otherwise the chart is rendered as a Windows
			// metafile.
			Image image = null;

			if(chart!=null)
			{
				image = chart.GetImage(ImageFormat.Wmf);
			}

			return image;
		}
 
    /// <summary>
    /// Ausgabe der Tabelle mit den Ergebnissen
    /// </summary>
		private void WriteTable2(ref KosimProcess dsKosimProcess)
		{
			// startY keeps the top of the box for the frame, because the row rectangles move on
			// with each NewRowInfo.
			float startY = posY[0];

			// Rows are reset to posY[0] without the 1 pt offset used in WriteInfos, and the first
			// NewRowInfo leaves one empty row between the chart and the title.
			rcInfoC1.Y=posY[0];
				rcInfoC2.Y=posY[0];
				rcInfoC3.Y=posY[0];
				rcInfoC4.Y=posY[0];
				rcInfoC5.Y=posY[0];
				rcInfoC6.Y=posY[0];
				rcInfoC7.Y=posY[0];
			NewRowInfo();

      page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Ergebnisgroessen"), fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Zielgroesse"), fontTxt, null, brushBlack, rcInfoC6.X, rcInfoC6.Y, rcInfoC6.Width, rcInfoC6.Height);

			// Target label goes into C7; nichtDefiniert matches no case and leaves that cell
			// empty.
			switch (OptimierungParameterKonstant.GetZielgroesse(ref dsKosimProcess, simtype))
			{
				case OptimierungParameterKonstant.Zielgroesse.Entlastungsmenge:
          page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Entlastungsmenge"), fontTxt, null, brushBlack, rcInfoC7.X, rcInfoC7.Y, rcInfoC7.Width, rcInfoC7.Height);
					break;
				case OptimierungParameterKonstant.Zielgroesse.Entlastungsfracht:
          page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Entlastungsfracht"), fontTxt, null, brushBlack, rcInfoC7.X, rcInfoC7.Y, rcInfoC7.Width, rcInfoC7.Height);
					break;
				case OptimierungParameterKonstant.Zielgroesse.Beckenvolumen:
          page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Beckenvolumen"), fontTxt, null, brushBlack, rcInfoC7.X, rcInfoC7.Y, rcInfoC7.Width, rcInfoC7.Height);
					break;
				case OptimierungParameterKonstant.Zielgroesse.Entlastungsrate:
          page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Entlastungsrate"), fontTxt, null, brushBlack, rcInfoC7.X, rcInfoC7.Y, rcInfoC7.Width, rcInfoC7.Height);
					break;
			}
			NewRowInfo();
				
			if (! string.IsNullOrEmpty(strSG))
			{
				page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
          page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Stoffgroesse"), fontTxt, null, brushBlack, rcInfoC2.X, rcInfoC2.Y, rcInfoC2.Width, rcInfoC2.Height);
				page.Canvas.DrawTextBox(strSG, fontTxt, null, brushBlack, rcInfoC3.X, rcInfoC3.Y, rcInfoC3.Width, rcInfoC3.Height);
				NewRowInfo();
			}

			page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("ImAusgangszustand"), fontTxt, null, brushBlack, rcInfoC6.X, rcInfoC6.Y, rcInfoC6.Width, rcInfoC6.Height);
        // Values are shown with two decimals and the unit, e.g. 150 with unit m3 becomes "150.00
        // m3", with the decimal separator of the current culture.
        page.Canvas.DrawTextBox(sAusgangszustand.ToString("0.00")+" "+strEinheit, fontTxt, null, brushBlack, rcInfoC7.X, rcInfoC7.Y, rcInfoC7.Width, rcInfoC7.Height);
			NewRowInfo();

			page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("BestesErgebniss"), fontTxt, null, brushBlack, rcInfoC6.X, rcInfoC6.Y, rcInfoC6.Width, rcInfoC6.Height);
        page.Canvas.DrawTextBox(sBesterZustand.ToString("0.00") + " " + strEinheit, fontTxt, null, brushBlack, rcInfoC7.X, rcInfoC7.Y, rcInfoC7.Width, rcInfoC7.Height);
			NewRowInfo();

			page.Canvas.DrawTextBox("", fontTxt, null, brushBlack, rcInfoC1.X, rcInfoC1.Y, rcInfoC1.Width, rcInfoC1.Height);
        page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("VerbesserungZumAusgangszustand"), fontTxt, null, brushBlack, rcInfoC6.X, rcInfoC6.Y, rcInfoC6.Width, rcInfoC6.Height);
        page.Canvas.DrawTextBox(sVerbesserung.ToString("0.00") + " " + ProcessManager.rmStr.GetString("Prozent"), fontTxt, null, brushBlack, rcInfoC7.X, rcInfoC7.Y, rcInfoC7.Width, rcInfoC7.Height);
			NewRowInfo();


			// Frame from startY to the bottom of the last row; one more NewRowInfo leaves a row of
			// gap before posY[0] is advanced for the chromosome table.
			page.Canvas.DrawRectangle2(penLine, null, rcInfoHead.Left, startY, rcInfoHead.Width, rcInfoC1.Bottom - startY);
			NewRowInfo();

			posY[0]=rcInfoC1.Y;
		}

		/// <summary>
		/// Ausgabe der Chromosomendaten
		/// </summary>
		private void WriteTable3(ref KosimProcess dsKosimProcess)
		{
			// anzChrom decides whether the table is opened and closed at all, the row loop walks
			// every ChromosomKonstant row in the dataset, and idRechenlauf selects the individuals
			// of the last run.
			int anzChrom=ChromosomKonstant.GetAnzahl(ref dsKosimProcess, simtype);
			int idRechenlauf=IndividuumProzess.GetLastIDRechenlauf(ref dsKosimProcess, simtype);

			bool firstPage=false;
			string tableHeader=berichtsname;
			if (anzChrom>0)
			{
				// The first block only moves posY[0] down one row, leaving a blank line; the
				// second draws the column headings. Both go through NewDSTable2, so either can
				// trigger a page break.
				NewDSTable2(ref firstPage, tableHeader);
					posY[0]=posY[0]+rcC1.Height+PointToCm(2);							
				EndDSTable2();

				NewDSTable2(ref firstPage, tableHeader);
					WriteColumnNamesT2();
				EndDSTable2();
			}
			
			// Each chromosome row is its own block: NewDSTable2 checks whether it fits, the eight
			// cells are drawn at posY[0]..posY[7], posY[0] moves down one row, and EndDSTable2
			// measures the row for the next fit check.
			foreach(KosimProcess.ChromosomKonstantRow row in dsKosimProcess.ChromosomKonstant.Rows)
			{
				NewDSTable2(ref firstPage, tableHeader);
					page.Canvas.DrawTextBox(row.Bezeichnung, fontTxt, null, brushBlack, rcC1.Left, posY[0], rcC1.Width, rcC1.Height, 0, TextAlign.MiddleLeft);
					page.Canvas.DrawTextBox(row.TypBWAsString, fontTxt, null, brushBlack, rcC2.Left, posY[1], rcC2.Width, rcC2.Height, 0, TextAlign.MiddleLeft);
					page.Canvas.DrawTextBox(row.Attribut, fontTxt, null, brushBlack, rcC3.Left, posY[2], rcC3.Width, rcC3.Height, 0, TextAlign.MiddleLeft);
					page.Canvas.DrawTextBox(row.Einheit, fontTxt, null, brushBlack, rcC4.Left, posY[3], rcC4.Width, rcC3.Height, 0, TextAlign.MiddleLeft);
					
					// Select sorts ascending by Rang, so the first row is the individual with the
					// lowest Rang; if GetID finds no value for it, or no individual matches, the
					// best-result cell stays blank.
					foreach (KosimProcess.IndividuumProzessRow prow in dsKosimProcess.IndividuumProzess.Select("" +
							"(Simulationstyp = '" + (int) simtype + "')" +
							" AND (IDRechenlauf = '" + idRechenlauf + "')"
							,"Rang"))
					{
						float best=0f;
						if (!ChromosomProzess.GetID(ref dsKosimProcess, simtype, prow.ID, row.ID, idRechenlauf, ref best))
						{
							break;
						}
						page.Canvas.DrawTextBox(best.ToString("0.00"), fontTxt, null, brushBlack, rcC5.Left, posY[4], rcC5.Width, rcC5.Height, 0, TextAlign.BottomRight);
						break; //nur das bestplatzierte Individuum wird ausgewertet
					}
					// Start value, minimum and maximum are right-aligned with two decimals, like
					// the best-result column.
					page.Canvas.DrawTextBox(row.Wert.ToString("0.00"), fontTxt, null, brushBlack, rcC6.Left, posY[5], rcC6.Width, rcC6.Height, 0, TextAlign.BottomRight);
					page.Canvas.DrawTextBox(row.Minimum.ToString("0.00"), fontTxt, null, brushBlack, rcC7.Left, posY[6], rcC7.Width, rcC7.Height, 0, TextAlign.BottomRight);
					page.Canvas.DrawTextBox(row.Maximum.ToString("0.00"), fontTxt, null, brushBlack, rcC8.Left, posY[7], rcC8.Width, rcC8.Height, 0, TextAlign.BottomRight);
					posY[0]=posY[0]+rcC1.Height+PointToCm(2);
				EndDSTable2();
			}
			// The closing border is drawn only when the table was opened; with no chromosomes the
			// page ends after the results box.
			if (anzChrom>0)
			{
				EndPage2();
			}
		}

		/// <summary>
		/// Ausgabe des Tabellenkopfes
		/// </summary>
		private void WriteColumnNamesT2()
		{
			// The shaded heading band starts 2 pt above the text row and is one row plus 2 pt
			// tall; startTableY is stored so DrawTable2Border can close the frame from this top
			// edge. Text columns are middle-left and numeric columns bottom-centred.
			startTableY=posY[0]-PointToCm(2);
				page.Canvas.DrawRectangle2(penLine, brushMark, rcInfoHead.Left, startTableY, rcInfoHead.Width,
					rcC1.Height+PointToCm(2));

				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Bezeichnung"), fontTxtBold, null, brushBlack,
					rcC1.Left, posY[0], rcC1.Width, rcC1.Height, 0, TextAlign.MiddleLeft);
				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Typ"), fontTxtBold, null, brushBlack,
					rcC2.Left, posY[1], rcC2.Width, rcC2.Height, 0, TextAlign.MiddleLeft);
				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Attribut"), fontTxtBold, null, brushBlack,
					rcC3.Left, posY[2], rcC3.Width, rcC3.Height, 0, TextAlign.MiddleLeft);
				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Einheit"), fontTxtBold, null, brushBlack,
					rcC4.Left, posY[3], rcC4.Width, rcC4.Height, 0, TextAlign.MiddleLeft);
				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("BestesErgebnis"), fontTxtBold, null, brushBlack,
					rcC5.Left, posY[4], rcC5.Width, rcC5.Height, 0, TextAlign.BottomCenter);
				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Startwert"), fontTxtBold, null, brushBlack,
					rcC6.Left, posY[5], rcC6.Width, rcC6.Height, 0, TextAlign.BottomCenter);
				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Minimum"), fontTxtBold, null, brushBlack,
					rcC7.Left, posY[6], rcC7.Width, rcC7.Height, 0, TextAlign.BottomCenter);
				page.Canvas.DrawTextBox(ProcessManager.rmStr.GetString("Maximum"), fontTxtBold, null, brushBlack,
					rcC8.Left, posY[7], rcC8.Width, rcC8.Height, 0, TextAlign.BottomCenter);
			posY[1]=posY[1]+rcC1.Height+PointToCm(2);
	}

		private void NewDSTable2(ref bool firstPage, string tableHeader) 
		{ 
			RefreshPosDSy(posY);

			// Every column cursor moves down 11 pt before the fit check.
			for (int i=0;i<posY.Length;i++)
			{
				posY[i]=posY[i]+PointToCm(11);
			}
			
			// A page break happens when the block would end more than 9 pt below dps.Bottom, using
			// the height of the previous block (dsHeight from EndDSTable2) as the estimate for
			// this one.
			if ((posDSy+dsHeight+PointToCm(0)>dps.Bottom+PointToCm(9)))
			{
				EndPage();
				NewPage2(ref firstPage, tableHeader);
			}
			// The block start is recorded after any page break, so EndDSTable2 measures the height
			// on the page where the row is actually drawn.
			dsStartY=posDSy;
			RefreshPosY(posDSy);
		}

		private void EndDSTable2()
		{
			RefreshPosDSy(posY);
			// Height of the finished block is posDSy − dsStartY, clamped at 0 when posDSy ended
			// above the start; e.g. start 20.0 cm and end 20.6 cm give 0.6 cm, which the next
			// NewDSTable2 uses to decide on a page break.
			if (posDSy<dsStartY)
			{
				dsHeight=0f;
			}
			else
			{
				dsHeight=posDSy-dsStartY;
			}
			RefreshPosY(posDSy);
		}

		private void NewPage2(ref bool firstPage, string tableHeader)
		{
			// Create a new first page
			page = doc.AddPage();
			if (firstPage)
			{
				WriteBookmark(berichtsname, doc.Pages.Count, true);
				firstPage=false;
			}
			// Continuation pages repeat page header, table title and column headings before a new
			// block starts below them; WriteColumnNamesT2 also moves startTableY to this page.
			WriteHeader(); // Generate the header of the page
			WriteDetailsTableHeader(tableHeader);
			// 4 pt gap between the table title and the column headings.
			posDSy=posDSy+PointToCm(4);
			RefreshPosY(posDSy);
			WriteColumnNamesT2();
			NewDS(true);
		}

		protected void EndPage2() 
		{ 
			// Closes the last page of the table by drawing its frames at the final cursor
			// position.
			RefreshPosDSy(posY);
			DrawTable2Border();
		}

        /// <summary>
        /// Zeichnet den Rahmen der Seite
        /// </summary>
		private void DrawTable2Border() 
		{
			// The page frame in the bold pen reaches 4 pt below the last row, while the table
			// frame ends exactly at it.
			float y = posDSy + PointToCm(4);
			float y2 = posDSy;
			page.Canvas.DrawRectangle2(penLineBold, null, dps.Left, dps.Top, dps.Width, y - dps.Top);
			page.Canvas.DrawRectangle2(penLine, null, rcInfoHead.Left, startTableY, rcInfoHead.Width, y2 - startTableY);
			// Separators sit 2 pt right of each column's right edge, in the middle of the 4 pt gap
			// to the next column; seven lines divide the eight columns and the frame closes the
			// outer sides.
			page.Canvas.DrawLine(penLine, rcC1.Right+PointToCm(2), startTableY, rcC1.Right+PointToCm(2), y2);
			page.Canvas.DrawLine(penLine, rcC2.Right+PointToCm(2), startTableY, rcC2.Right+PointToCm(2), y2);
			page.Canvas.DrawLine(penLine, rcC3.Right+PointToCm(2), startTableY, rcC3.Right+PointToCm(2), y2);
			page.Canvas.DrawLine(penLine, rcC4.Right+PointToCm(2), startTableY, rcC4.Right+PointToCm(2), y2);
			page.Canvas.DrawLine(penLine, rcC5.Right+PointToCm(2), startTableY, rcC5.Right+PointToCm(2), y2);
			page.Canvas.DrawLine(penLine, rcC6.Right+PointToCm(2), startTableY, rcC6.Right+PointToCm(2), y2);
			page.Canvas.DrawLine(penLine, rcC7.Right+PointToCm(2), startTableY, rcC7.Right+PointToCm(2), y2);
		}

	}
	#endregion

}
