/*
 * Turns a report section's curve definition into one chart image per variable value and adds each
 * image to the report and its outline. CreateDiagramm gets the variable values from the report's
 * own list or from an SQL query. For each value it reads the constants, and HoleDatenGanglinien
 * adds the series for the first and optional second query, plus a series from the comparison
 * database when one is set. Series data comes from HoleDatenEinerGanglinie, which uses SQL or a
 * plugin. Each chart then gets its chart type, axis ranges, cumulation, rain styling and constant
 * lines. The widest Y and X spans over all charts are kept, and a second pass uses them for common
 * scaling and renders the images.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Report;
using C1.C1Preview;
using C1.Win.C1Chart;
using System.Xml;
using System.Data;

namespace Evdania.Viewer.Core
{
	/// <summary>
	/// Stellt das Diagramm in einem Bericht dar.
	/// </summary>
	public class ReportDiagram
	{

		/// <summary>
		/// Report settings read by CreateDiagramm: own curve list, common scaling.
		/// </summary>
		private Bericht bericht;
		/// <summary>
		/// Resolves unit references for axis labels and constant texts.
		/// </summary>
		private ViewModus viewModus;
		/// <summary>
		/// Main database used for variables, constants, chart type and curve data.
		/// </summary>
		private DirectDatabase db;
		/// <summary>
		/// Comparison database. When it is null, no comparison series are added.
		/// </summary>
		private DirectDatabase dbVergleich;
		/// <summary>
		/// One font shared by every chart and by the render areas around the charts.
		/// </summary>
		private static Font FontStandard = new Font("Arial", 7);
		private bool isVergleichsbericht { get { return (dbVergleich != null); } }
        /// <summary>
        /// Palette of distinguishable colors, filled once in the constructor.
        /// </summary>
        private EvdaniaColor[] unterscheidbareFarben;
        /// <summary>
        /// Next free palette entry. CreateDiagramm resets it to 0 for each variable row, so every
        /// chart uses the same color order.
        /// </summary>
        private int indexNaechsteNutzbareFarbe;

        /// <summary>
        /// A constant read by SQL for one variable row. wert is its numeric value, ausgabe is the
        /// text printed above the chart, and linieZeichnen asks for a horizontal line at wert.
        /// </summary>
        private class Konstante
		{
			public string Bezeichnung;
			public double wert;
			public string ausgabe;
			public bool linieZeichnen;
		}

		/// <summary>
		/// One chart per variable row, kept until all rows are processed so common scaling can be
		/// applied. chart is null when the row had too little data, and the rendering loop skips
		/// such entries.
		/// </summary>
		private class Diagramm
		{
			/// <summary>
			/// Null for rows that HoleDatenGanglinien found without enough data.
			/// </summary>
			public C1Chart chart;
			public List<Konstante> listeKonstanten;
			public string title;
			/// <summary>
			/// minY and maxY are the Y range of this chart, including constant lines.
			/// </summary>
			public double minY;
			public double maxY;
			/// <summary>
			/// minX and maxX are set only by the profile constructor. For time charts they stay 0.
			/// </summary>
			public double minX;
			public double maxX;
			/// <summary>
			/// Set only for the Profilbreite X-axis type, and selects a square image size.
			/// </summary>
			public bool istProfil;

			/// <summary>
			/// Used for time-axis charts and placeholders, so minX and maxX stay 0.
			/// </summary>
			public Diagramm(string title, C1Chart c, List<Konstante> l, double w1, double w2)
			{
				this.chart = c;
				this.listeKonstanten = l;
				this.title = title;
				this.minY = w1;
				this.maxY = w2;
			}

			/// <summary>
			/// Used for profile charts, which also record the numeric X range.
			/// </summary>
			public Diagramm(string title, C1Chart c, List<Konstante> l, double w1, double w2, double minx, double maxx)
			{
				this.chart = c;
				this.listeKonstanten = l;
				this.title = title;
				this.minY = w1;
				this.maxY = w2;
				this.minX = minx;
				this.maxX = maxx;
			}
		}

        /// <summary>
        /// Hands out palette colors in order and advances the index. Once the palette is used up it
        /// returns null.
        /// </summary>
        private Color? GetGanglinieFarbe()
        {
            if (indexNaechsteNutzbareFarbe < unterscheidbareFarben.Length)
            {
                return unterscheidbareFarben[indexNaechsteNutzbareFarbe++].GetColor();
            }
            else
            {
                return null;
            };
        }

        /// <summary>
        /// When the palette is used up, the series keeps the chart's default line color.
        /// </summary>
        private void SetDataSeriesUnterscheidbareFarbe(ChartDataSeries ds)
        {
            var newColor = GetGanglinieFarbe();
            if (newColor.HasValue)
            {
                ds.LineStyle.Color = newColor.Value;
            }
        }

        /// <summary>
        /// Passing null for dbVergleich produces a plain report without comparison series.
        /// </summary>
        public ReportDiagram(Evdania.Viewer.Core.Report.Bericht bericht, ViewModus viewModus, DirectDatabase db, DirectDatabase dbVergleich)
		{
			this.bericht = bericht;
			this.viewModus = viewModus;
			this.db = db;
			this.dbVergleich = dbVergleich;
            this.unterscheidbareFarben = EvdaniaColor.GetDistinguishableColors().ToArray();
        }

		/// <summary>
		/// Builds an axis label as DisplayName plus a unit in brackets, with UnitReference taking
		/// precedence over Unit. For example, DisplayName "Wasserstand" with Unit "m" gives
		/// "Wasserstand [m]". A null axis gives an empty label.
		/// </summary>
		private string Achsenbeschriftung(TypDiagrammAchse achse)
		{
			// Standarddefinition für Achse
			string achsenbeschriftung = "";

			// Zugriff auf die externen Achsendefinitionen
			if (achse != null)
			{
				achsenbeschriftung = achse.DisplayName;

				if (achse.UnitReference != null)
				{
                    // Ersetze Beschriftung UnitReference
                    var unitReference = viewModus.GetUnitReference(achse.UnitReference);
					// Uses the Text of the resolved unit reference, not the reference key itself.
					achsenbeschriftung += string.Format(" [{0}]", unitReference.Text);
				}
				else if (achse.Unit != null)
				{
					// Ersetze Beschriftung Unit
					achsenbeschriftung += string.Format(" [{0}]", achse.Unit);
				}
			}

			return achsenbeschriftung;
		}

		// liefert, ob der Abschnitt mit Erfolg erzeugt wurde
		public bool CreateDiagramm(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, OutlineNode outline)
		{
			// CreateDiagramm gets the variable values, builds one chart per value, then renders
			// all of them. It returns false when no variable table exists or it has no rows.
			TypGanglinie ganglinie = aktuellerAbschnitt.Item as TypGanglinie;

			// Every chart of this section uses these axes. The X-axis type decides between the
			// profile and time branches.
			TypDiagrammAchse achseX = ganglinie.XAchse;
			TypDiagrammAchse achseY = ganglinie.YAchse;

			// One row per variable value. Column 0 is the value substituted for @1 in every query.
			DataTable varTable = new DataTable();
			string header = ganglinie.DisplayName;

			List<Diagramm> listeDiagramme;
			double gmaxy;
			double gmaxx;

			// für ListOutput prüfen, ob eigenen Ganglinien vorliegen
			if (bericht.MitEigenerGanglinienliste == true)
			{
				// Varriablen aus eigener Ganglinienliste holen
				if (bericht.ListeEigeneGanglinien != null)
				{
					// Own-list mode: a single "Name" column filled with the entries whose
					// Abschnittsname equals this section's Name. If the list is null, the table
					// stays empty and the "no charts" text is shown.
					DataColumn varColumn = new DataColumn();
					varColumn.DataType = System.Type.GetType("System.String");
					varColumn.ColumnName = "Name";
					varTable.Columns.Add(varColumn);

					// Durchsuchen der Liste mit den eigenen Ganglinien
					foreach (TypDiagrammausgabe elem in bericht.ListeEigeneGanglinien)
					{
						if (elem.Abschnittsname.Equals(aktuellerAbschnitt.Name))
						{
							DataRow varRow = varTable.NewRow();
							varRow["Name"] = elem.Name;
							varTable.Rows.Add(varRow);
						}
					}
				}
			}
			else
			{
				// Variablenliste holen
				string varSql = String.Empty;

				// benötigte Variable 1 ist die Ganglinien
				foreach (TypGanglinieVariable variable in ganglinie.Variable)
				{
					// Only the variable numbered "1" supplies the SQL, taken from the inner text
					// of its first XML node. If none matches, varSql stays empty.
					if (variable.Nummer.Equals("1"))
					{
						// diese Variable verwenden
						varSql = (variable.Item as System.Xml.XmlNode[])[0].InnerText;
						break;
					}
				}

				// bei Unterabschnitten ist der SQL ggf. vom UnterabschnittVariable-Atttribut abhängig
				if (aktuellerAbschnitt.Unterabschnitt && !string.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
				{
					// Sub-sections substitute their own variable for @1 before the variable query
					// runs.
					varSql = varSql.Replace("@1", aktuellerAbschnitt.UnterabschnittVariable);
				}

				varTable = Bericht.GetVordefinierteVariablen(varSql, db);
			}

            // A null table ends the section without output.
            if( varTable == null )
				return false;

			// Konstanten in die Ganglinien einzeichnen
			listeDiagramme = new List<Diagramm>();
			// Both maxima start at MinValue. gmaxx stays there for time charts, which later
			// switches off X scaling.
			gmaxy = double.MinValue;
			gmaxx = double.MinValue;


			// No variable values: a bold text is written into the section instead of charts.
			if (varTable.Rows.Count < 1)
			{
				RenderText rt = new RenderText();
				rt.Text = string.Format(Resources.KeineDiagramme, aktuellerAbschnitt.Bezeichnung);
				rt.Style.FontBold = true;
				abschnitt.Children.Add(rt);
				return false;
			}

			foreach (DataRow varRow in varTable.Rows)
			{
                // Restarting the palette gives every chart the same color sequence for its series.
                indexNaechsteNutzbareFarbe = 0;
				List<Konstante> listeKonstanten = new List<Konstante>();
				// jetzt alle Konstanten holen
				if (ganglinie.Konstante.Count > 0)
				{
					foreach (TypGanglinieKonstante konst in ganglinie.Konstante)
					{
						// Single quotes in the variable value are doubled before it replaces @1,
						// so O'Brien becomes O''Brien in the SQL literal.
						string k = varRow[0].ToString();
						k = k.Replace("'", "''");
						var sql = konst.Abfrage.Replace("@1", k);
						var sqlResult = db.ReadSingleValue(sql);
						// A null result skips that constant, so it gets no text and no line.
						if (sqlResult != null)
						{
							
							Konstante neuKonst = new Konstante();
							neuKonst.Bezeichnung = konst.Bezeichnung;
							// The result is converted to a double; non-numeric results throw
							// here before the ausgabe text is built.
							neuKonst.wert = Convert.ToDouble(sqlResult);
							neuKonst.linieZeichnen = konst.LinieZeichnen;
							listeKonstanten.Add(neuKonst);

							string ausg = "";

							UnitReference aUnitReference = null;
							if ((konst.UnitReference != null))
							{
                                // Ersetze unitreference
                                aUnitReference = viewModus.GetUnitReference(konst.UnitReference);
							}

							// Only double results are formatted by decimal places, and the unit
							// reference's Nachkommastellen take precedence over the constant's
							// own. For example, 2 places gives the format "#,0.00", and 1234.5
							// prints as 1,234.50 (separators depend on the culture).
							if (sqlResult is double)
							{
								string formatierung;
								int anzNS = 0;
								if (aUnitReference != null)
								{
									anzNS = aUnitReference.Nachkommastellen;
								}
								else
								{
									anzNS = konst.Nachkommastellen;
								}

								if (anzNS > 0)
								{
									formatierung = "#,0." + "".PadRight(anzNS, '0');
								}
								else
								{
									formatierung = "#,0";
								}

								double zw = (double)sqlResult;
								ausg = zw.ToString(formatierung);
							}
							else
							{
								ausg = sqlResult.ToString();
							}

							// The final text looks like "Max: 1,234.50 m". The unit reference's
							// Text is preferred, and the plain Unit is used only when it is
							// non-empty.
							ausg = konst.Bezeichnung + ": " + ausg;

							//	now we treat the Unit
							if (aUnitReference != null)
							{
								ausg = ausg + " " + aUnitReference.Text;
							}
							else if ((konst.Unit != null) && (konst.Unit.Length > 0))
							{
								ausg = ausg + " " + konst.Unit;
							}

							neuKonst.ausgabe = ausg;
						}
					}
				}

				C1Chart chart;
				ChartDataSeriesCollection dsc;
				DataSet dataset;
				string dsql;
				object minwx, maxwx;
				bool kannDiagramm = true;

				// hier holen wir uns die Daten direkt aus der Datenquelle
				chart = new C1Chart();
				chart.Header.Visible = false;
				chart.Footer.Visible = false;
				chart.BackColor = Color.White;
				chart.Legend.Visible = true;
				chart.Legend.Compass = CompassEnum.North;
				chart.ChartArea.AxisX.Text = Achsenbeschriftung(achseX);
				// The series list is cleared so the chart holds only the series added below.
				dsc = chart.ChartGroups[0].ChartData.SeriesList;
				dsc.Clear();
				chart.Font = FontStandard;
				dataset = new DataSet();
				// The dataset is the chart's data source. Series reference its tables through
				// DataField names such as "T1.column".
				chart.DataSource = dataset;
				dsql = aktuellerAbschnitt.Abfrage;
				// The first query is added as table T1. A false result means fewer than two rows,
				// and then only a placeholder Diagramm without a chart is stored for this row.
				kannDiagramm = HoleDatenGanglinien(
					ganglinie,
					header,
					listeDiagramme,
					varRow, listeKonstanten,
					ref chart,
					dsc,
					dsql,
					dataset,
					1);

				// jetzt ist Ganglinie 1 in dataset
				chart.ChartArea.AxisY.Text = Achsenbeschriftung(achseY);

				// ok, jetzt bin ich bereit für zweite ganglinien

				if (kannDiagramm)
				{
					try
					{
						// The optional second query becomes table T2. With its own DisplayName the
						// label uses that name and drops the "(2)" suffix. Failures are logged and
						// the chart keeps its first series.
						if ((aktuellerAbschnitt.Abfrage2 != null) && (aktuellerAbschnitt.Abfrage2.Value != null))
						{
							dsql = aktuellerAbschnitt.Abfrage2.Value;
							string displayname = header;
							bool showCount = true;
							if (!string.IsNullOrEmpty(aktuellerAbschnitt.Abfrage2.DisplayName))
							{
								displayname = aktuellerAbschnitt.Abfrage2.DisplayName;
								showCount = false;
							}

							// hier wird die zweite Ganglinie ergänzt
							HoleDatenGanglinien(
								ganglinie,
								displayname,
								listeDiagramme,
								varRow, listeKonstanten,
								ref chart,
								dsc,
								dsql,
								dataset,
								2,
								showCount);
						}
					}
					catch (Exception fehler)
					{
						Log.Message(fehler);
					}
					// Diagrammtyp bestimmen

					chart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
					if ((ganglinie.SqlChartType != null) && (ganglinie.SqlChartType.SQL != null))
					{
						try
						{
							string sql = ganglinie.SqlChartType.SQL;

							sql = sql.Replace("@1", varRow[0].ToString().Replace("'", "''"));

							object resultCT = db.ReadSingleValue(sql);
							int resultCTtyp = -1;

							// A null or non-integer result, or a number with no mapping, leaves
							// the chart as XYPlot.
							if ((resultCT != null) && int.TryParse(resultCT.ToString(), out resultCTtyp))
							{
								// was ist die Benennung zu dieser Nummer?
								string ctName = "";

								foreach (TypDictionaryValueChartTypeWertezuordnung wzo in ganglinie.SqlChartType.DictionaryValueChartType)
								{
									if (resultCTtyp.Equals(wzo.Value))
									{
										TypEnumChartType t1 = wzo.ChartType;
										ctName = t1.ToString();
										break;
									}
								}

								// welcher Diagrammtyp ist das?
								switch (ctName)
								{
									case "Step":
										chart.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
										break;
									// StepSymbol marks the first series with dots and, if present,
									// the second series (the comparison or second query) with
									// boxes.
									case "StepSymbol":
										chart.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
										dsc[0].SymbolStyle.Size = 5;
										dsc[0].SymbolStyle.Shape = SymbolShapeEnum.Dot;
										if (dsc.Count > 1)
										{
											dsc[1].SymbolStyle.Size = 5;
											dsc[1].SymbolStyle.Shape = SymbolShapeEnum.Box;
										}
										break;
									case "Double":
										chart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
										break;
									default:
										chart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
										break;
								}
							}
						}
						catch (Exception fehler)
						{
							Log.Message(fehler);
						}
					}

					// Ende Diagrammtyp-Bestimmung

					// wird an AchseX ausgegrichtet
					if (dataset.Tables.Count >= 1)
					{
						// Prüfe, ob es Profildiagramm ist: Double=Profil	Zeit=Zeit
						bool istProfil = false;
						bool istProfilBreite = false;
						// "Double" and "Profilbreite" X axes hold numbers in column 1. Any other
						// type is read as DateTime.
						if (achseX.Typ.ToString().Equals("Double"))
						{
							istProfil = true;
						}
						if (achseX.Typ.ToString().Equals("Profilbreite"))
						{

							istProfil = true;
							istProfilBreite = true;
						}


						if (istProfil)
						{
							// The X range is the minimum and maximum of column 1 over every table
							// in the dataset, starting from the first row of the first table.
							double minwx2 = (double)dataset.Tables[0].Rows[0][1];
							double maxwx2 = minwx2;
							foreach (DataTable dt in dataset.Tables)
							{
								foreach (DataRow row in dt.Rows)
								{
									double aktuell = (double)row[1];
									if (aktuell > maxwx2)
									{
										maxwx2 = aktuell;
									}
									if (aktuell < minwx2)
									{
										minwx2 = aktuell;
									}
								}
							}
							// gmaxx keeps the widest profile X span over all rows. For example, X
							// values from 2 to 10 give a span of 8.
							gmaxx = Math.Max(gmaxx, maxwx2 - minwx2);
							minwx = minwx2;
							maxwx = maxwx2;
						}
						else
						{
							DateTime minwx2 = (DateTime)dataset.Tables[0].Rows[0][1];
							DateTime maxwx2 = minwx2;
							foreach (DataTable dt in dataset.Tables)
							{
								foreach( DataRow row in dt.Rows)
								{
									DateTime aktuell = (DateTime)row[1];
									if (aktuell > maxwx2)
									{
										maxwx2 = aktuell;
									}
									if (aktuell < minwx2)
									{
										minwx2 = aktuell;
									}
								}
							}

								minwx = minwx2;
								maxwx = maxwx2;
                            TimeSpan span = maxwx2 - minwx2;
							// TimeSpan.Days counts whole days, so a span of 1 day 23 hours still
							// gets the medium date-time format, and only 2 days or more switch to
							// the short one.
							if (span.Days > 1)
							{
								chart.ChartArea.AxisX.AnnoFormat = FormatEnum.NumericDateTime;
							}
							else
							{
								chart.ChartArea.AxisX.AnnoFormat = FormatEnum.NumericDateTimeMedium;
							}
						}

						// Zeitschrittwerte kumulieren??
						bool kumulieren = false;
						bool essekunden = false;
						// Y-axis types starting with "Volumen" are cumulated. Types that also end
						// with "Sekunde" pass that flag to the helper.
						if (achseY.Typ.ToString().StartsWith("Volumen"))
						{
							kumulieren = true;
							if (achseY.Typ.ToString().EndsWith("Sekunde"))
							{
								essekunden = true;
							}
						}

						double zwMaxY = double.MinValue;
                        double zwMinY = double.MaxValue;

						foreach (DataTable dst in dataset.Tables)
						{
							// Each table is cumulated on its own. Its first row becomes 0, and
							// each later row gets the helper's result from the running total, the
							// previous row and that row's raw value. The raw value is saved in
							// firstRowValue before it is overwritten.
							DataRow lastRow = null;
							double firstRowValue = 0;
							double newValue = 0;
                            // Find min:max Y
							foreach (DataRow drow in dst.Rows)
							{
								if (kumulieren)
								{
									if (lastRow != null)
									{
										newValue = HelperClass.KumuliereZeitschrittwerte(essekunden, newValue, lastRow, firstRowValue, drow, true);
									}
									firstRowValue = (double)drow[0];
									// The cumulated value replaces the cell, so the chart plots
									// totals rather than step values.
									drow[0] = newValue;
									lastRow = drow;
								}
								// DBNull cells are left out of the Y range.
								if (drow[0] != DBNull.Value)
								{
									if (zwMaxY < (double)drow[0])
									{
										zwMaxY = ((double)drow[0]);
									}
									if (zwMinY > (double)drow[0])
									{
                                        zwMinY = ((double)drow[0]);
                                    }
						        }
                            }
						}

						// wenn eine Regenganglinie markiert ist, dann zugehörige Y-Achse '1.1*maxY'

						if (achseY != null)
						{
							// Rain axes get a row with value 0 at the largest X in each table, a
							// step chart, a reversed Y axis and a black zero line. The axis
							// maximum becomes 1.1 times the data maximum, so 20 gives 22.
							if (achseY.Typ.ToString() == "Rain")
							{
								foreach (DataTable dst in dataset.Tables)
								{
									DataRow aktuRow = dst.NewRow();
									aktuRow[0] = 0d;
									aktuRow[1] = maxwx;
									dst.Rows.Add(aktuRow);
								}

                                chart.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
								chart.ChartArea.AxisY.Reversed = true;

                                // Ergänze Ganglinie auf y=0
								ChartDataSeries y0_Ganglinie = dsc.AddNewSeries();
								y0_Ganglinie.SymbolStyle.Shape = SymbolShapeEnum.None;
								y0_Ganglinie.LineStyle.Pattern = LinePatternEnum.Solid;
								y0_Ganglinie.LineStyle.Color = Color.Black;
								y0_Ganglinie.LineStyle.Thickness = 1;

                                y0_Ganglinie.X.Add(minwx);
		                        y0_Ganglinie.X.Add(maxwx);
		                        y0_Ganglinie.Y.Add(0);
		                        y0_Ganglinie.Y.Add(0);
		                        // The zero line stays out of the legend.
		                        y0_Ganglinie.LegendEntry = false;

								chart.ChartArea.AxisY.Max = zwMaxY * 1.1;
                            }
						}

						//  hier ergänze ich das mit der gewünschten Linie
						foreach (Konstante linie in listeKonstanten)
						{
							// Each constant that asks for a line becomes a horizontal series
							// across the X range, and the Y range is widened to include it. A
							// constant of 5 over data from 0 to 3 raises zwMaxY to 5.
							if (linie.linieZeichnen)
							{
								ChartDataSeries hpoint2 = dsc.AddNewSeries();
								hpoint2.SymbolStyle.Shape = SymbolShapeEnum.None;
								hpoint2.X.Add(minwx);
								hpoint2.X.Add(maxwx);
								hpoint2.Y.Add(linie.wert);
								hpoint2.Y.Add(linie.wert);
								hpoint2.Label = linie.Bezeichnung;
								zwMaxY = Math.Max(zwMaxY, linie.wert);
								zwMinY = Math.Min(zwMinY, linie.wert);
							}
						}

						if (achseY != null)
						{
							// A positive MaxOffset sets the axis maximum to zwMaxY plus the
							// offset, replacing the rain setting.
							if (achseY.MaxOffset > 0)
							{
								chart.ChartArea.AxisY.Max = zwMaxY + achseY.MaxOffset;
							}
						}
						// gmaxy keeps the widest Y span over all charts, for common scaling.
						gmaxy = Math.Max(gmaxy, zwMaxY - zwMinY);

						// erstelle neues Diagramm aus dem chart für dieses Objekt
						Diagramm d;
						if (istProfil)
						{
							// The chart title and outline entry are the variable value. Profile
							// charts also store their X range.
							d = new Diagramm(varRow[0].ToString(), chart, listeKonstanten, zwMinY, zwMaxY, (double)minwx, (double)maxwx);
						}
						else
						{
							d = new Diagramm(varRow[0].ToString(), chart, listeKonstanten, zwMinY, zwMaxY);
						}
						// Only Profilbreite sets istProfil, so "Double" profiles keep the
						// landscape image size.
						if (istProfilBreite)
						{
							d.istProfil = true;
						}
						listeDiagramme.Add(d);
					}
				}
			}

			// AKTUALISIERUNG DER Y-ACHSE ERST HIER! GROßE Schleife vorher
			// die Y-Achse wird an Größe angepasst! damit alles synchron zur selben Ausgabeseite ist,
			// normal setzt er das auf eine Seite, dann ist es mangelhaft.
			foreach (Diagramm d in listeDiagramme)
			{
				// Rendering starts only after every row is processed, so gmaxy and gmaxx cover all
				// charts. Placeholders without a chart are skipped.
				if (d.chart != null)
				{
					RenderArea zwischenAbschnitt = new RenderArea();
					// The area is never split vertically, so the constant texts and the chart stay
					// on the same page.
					zwischenAbschnitt.SplitVertBehavior = SplitBehaviorEnum.Never;
					zwischenAbschnitt.Style.Font = FontStandard;
					if (ganglinie.Konstante.Count > 0)
					{
						foreach (Konstante konstante in d.listeKonstanten)
						{
							RenderText bt = new RenderText();
							bt.Style.TextAlignHorz = AlignHorzEnum.Right;
							bt.Text = konstante.ausgabe;
							zwischenAbschnitt.Children.Add(bt);
						}
					}
					// Common scaling gives every chart the same Y span, from its own minimum to
					// minimum plus gmaxy plus 0.5. For example, minY 2 with gmaxy 10 gives 2 to
					// 12.5.
					if (bericht.GemeinsameSkalierung)
					{
						d.chart.ChartArea.AxisY.Min = d.minY;
						d.chart.ChartArea.AxisY.Max = d.minY + gmaxy + 0.5;

						// X scaling applies only to profile charts. All rows share one X axis, so
						// for time charts gmaxx is still MinValue. Each range gets 0.2 of padding
						// on both sides.
						if (gmaxx != double.MinValue)
						{
							d.chart.ChartArea.AxisX.Min = d.minX - 0.2;
							d.chart.ChartArea.AxisX.Max = d.minX + gmaxx + 0.2;
						}
					}

					Size size;
					// Size in pixels passed to GetImage: square for profile-width charts,
					// otherwise 640 by 350.
					if (d.istProfil)
					{
						size = new Size(640, 640);
					}
					else
					{
						size = new Size(640, 350);
					}

					RenderImage bd = new RenderImage(d.chart.GetImage(System.Drawing.Imaging.ImageFormat.Emf, size));

					bd.Style.Spacing.Bottom = "10mm"; // chart mehr Platz nach Unten lassen, ansonsten rutscht die nächste Überschrift in die AchseX
					// inhalt ist mit der Überschrift verknüpft. in der Gliederung wird die mit der
					// Überschrift angezeigt.
					outline.Children.Add(d.title, bd);
					zwischenAbschnitt.Children.Add(bd);
					abschnitt.Children.Add(zwischenAbschnitt);
				}
			}
			// Returns true even when every row lacked data and no chart was rendered.
			if (varTable.Rows.Count <= 0)
				return false;
			return true;
		}

		/// <summary>
		/// HoleDatenGanglinien adds the series for one query, plus a comparison series when the
		/// comparison database returns rows. It returns false and stores a placeholder Diagramm
		/// when the main table has one row or none.
		/// </summary>
		private bool HoleDatenGanglinien(TypGanglinie ganglinie,
			string header,
			List<Diagramm> listeDiagramme,
			DataRow varRow,
			List<Konstante> listeKonstanten,
			ref C1Chart chart,
			ChartDataSeriesCollection dsc,
			string abfrage,
			DataSet dataset,
			int counterAbfrage,
			bool showCount = true)
		{
			bool kannDiagramm = false;
			// Table names depend on the query counter, for example "T2" and "TVgl2", because all
			// tables share one DataSet.
			string tabellenname = "T" + counterAbfrage.ToString();
			string tabellennameVergleich = "TVgl" + counterAbfrage.ToString();

			// holen
			DataTable t = HoleDatenEinerGanglinie(
				ganglinie,
				varRow,
				abfrage,
				db,
				tabellenname);

			DataTable tVergleich = null;
			bool kannVergleich = false;

			// The comparison series is used only in comparison mode and when its table has rows.
			if (isVergleichsbericht)
			{
				tVergleich = HoleDatenEinerGanglinie(
					ganglinie,
					varRow,
					abfrage,
					dbVergleich,
					tabellennameVergleich);

				if ((tVergleich != null) && (tVergleich.Rows.Count > 0))
				{
					kannVergleich = true;
				}
			}

			// A single row is treated like no data, and in that case the comparison table is not
			// added either.
			if (t.Rows.Count <= 1) // dann zeichnet er kein Diagramm, weil keine Daten vorliegen
			{
				// hier ist was schief gelaufen!
				listeDiagramme.Add(new Diagramm(varRow[0].ToString(), null, listeKonstanten, 0, 0));
				kannDiagramm = false;
			}
			else
			{
				kannDiagramm = true;
			}

			if (kannDiagramm)
			{
				ChartDataSeries ds = dsc.AddNewSeries();
				// The table must be in the dataset for the DataField names below to resolve.
				dataset.Tables.Add(t);

				// The label is the header alone for an empty variable, otherwise "header - value".
				// Later queries add a counter, as in "Pegel - A1 (2)", unless showCount is false.
				if (string.IsNullOrWhiteSpace(varRow[0].ToString()))
				{
					ds.Label = header;
				}
				else
				{
					ds.Label = header + " - " + varRow[0].ToString();
				}
				if (counterAbfrage > 1 & showCount == true)
				{
					ds.Label = ds.Label + " (" + counterAbfrage.ToString() + ")";
				}
				ds.LegendEntry = true;
				ds.DataLabel.Visible = false;
				ds.SymbolStyle.Size = 0;
				ds.SymbolStyle.Shape = SymbolShapeEnum.None;
                    SetDataSeriesUnterscheidbareFarbe(ds);
                    // X comes from column 1 and Y from column 0, matching the column layout
                    // HoleDatenEinerGanglinie returns.
                    ds.X.DataField = tabellenname + "." + t.Columns[1].ColumnName;
				ds.Y.DataField = tabellenname + "." + t.Columns[0].ColumnName;

                if (kannVergleich)
				{
					ChartDataSeries dsvgl = dsc.AddNewSeries();
					dataset.Tables.Add(tVergleich);

					// The comparison series is named after the comparison database. It gets the
					// counter suffix whenever counterAbfrage exceeds 1, whatever showCount says.
					dsvgl.Label = dbVergleich.Basename;
					if (counterAbfrage > 1)
					{
						dsvgl.Label = dsvgl.Label + " (" + counterAbfrage.ToString() + ")";
					}
					dsvgl.LegendEntry = true;
					dsvgl.DataLabel.Visible = false;
					dsvgl.SymbolStyle.Size = 0;
					dsvgl.SymbolStyle.Shape = SymbolShapeEnum.None;
					SetDataSeriesUnterscheidbareFarbe(dsvgl);
					// Column names are taken from the main table, so the comparison table must use
					// the same names.
					dsvgl.X.DataField = tabellennameVergleich + "." + t.Columns[1].ColumnName;
					dsvgl.Y.DataField = tabellennameVergleich + "." + t.Columns[0].ColumnName;
				}
			}
			return kannDiagramm;
		}

		/// <summary>
		/// Liest die Daten von einer Datenbank ein und gibt die Daten
		/// in einer Tabelle zurück. Die erste Spalte ist für die Y-Achse
		/// reserviert, die zweite für die X-Achse.
		/// </summary>
		/// <param name="ganglinie">Die Ganglinie-Definition aus der Berichtbeschreibung</param>
		/// <param name="varRow">Zeile aus dem Variablenwerte-Resultset</param>
		/// <param name="abfrage">SQL Abfrage - wenn ungleich Null</param>
		/// <param name="database">Datenbank aus der die Daten stammen</param>
		/// <param name="tabellenname">Tabellenname der Resultdatentabelle</param>
		/// <returns>Tablelle mit Tabellenspalten ColumnName, DataType</returns>
		private DataTable HoleDatenEinerGanglinie(
			TypGanglinie ganglinie,
			DataRow varRow,
			string abfrage,
			DirectDatabase database,
			string tabellenname)
		{
			// This empty table is returned unchanged when the plugin call fails, so the caller
			// treats that case as no data.
			DataTable t = new DataTable();

			// abhängig davon ob die Assembly angeben wurde, oder nicht
			// es kann sein, dass nur ein dynamischer SQL anzugeben ist.
			if ((ganglinie.Assembly != null) && String.IsNullOrEmpty(abfrage))
			{
				// The plugin path is used only when an assembly is configured and no query text is
				// given.
				IExtras extras = ExtraFabrik.GetInterface<IExtras>(ganglinie.Assembly, ganglinie.Klasse);
				DateTime? minTime = null;
				DateTime? maxTime = null;

				// The optional period query returns (start, end) rows. The earliest start and
				// latest end become the time window, otherwise both bounds stay null.
				if (ganglinie.NurSimulationszeitraum != null)
				{
					using (DbDataReader tReader = database.ReadSelect(ganglinie.NurSimulationszeitraum))
					{
						while (tReader.Read())
						{
							DateTime t1 = (DateTime)tReader[0];
							if (minTime.HasValue == false || t1 < minTime)
							{
								minTime = t1;
							}

							DateTime t2 = (DateTime)tReader[1];
							if (maxTime.HasValue == false || t2 > maxTime)
							{
								maxTime = t2;
							}
						}
					}
				}

				try
				{
					// The plugin's table gets the name the caller expects in its DataField
					// references.
					t = extras.GetTable(database, varRow[0].ToString(), minTime, maxTime);
					//	assembly liefert tabelle, keine Zuweisung von TableName
					t.TableName = tabellenname;

					// Prüfung, ob die YAchse definiert wurde und falls ja übernehmen, da Assembly auch Daten dazu liefert
					XmlNode yAchse = extras.GetYAchse(null);
					if (yAchse != null)
					{
						XmlNode att = yAchse.SelectSingleNode("@DisplayName");
						if (!string.IsNullOrEmpty(att.Value))
						{
							ganglinie.YAchse.DisplayName = att.Value;
						}
						att = yAchse.SelectSingleNode("@Unit");
						if (!string.IsNullOrEmpty(att.Value))
						{
							ganglinie.YAchse.Unit = att.Value;
						}
						att = yAchse.SelectSingleNode("@UnitReference");
						if (!string.IsNullOrEmpty(att != null ? att.Value : null))
						{
							ganglinie.YAchse.UnitReference = att != null ? att.Value : null;
						}
					}
				}
				catch (Exception fehler)
				{
					Log.Message(fehler);
					// Besides logging, a message box naming the database is shown, which blocks
					// until the user confirms.
					MessageBox.Show(string.Format(Resources.KeineOberflaechenwelle + "\n\n", database.Basename) + fehler.Message, Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			} else 
			{
				// Ersetzung der Ganglinien-Variable im SQL @1
				abfrage = abfrage.Replace("@1", varRow[0].ToString().Replace("'", "''"));
				DbDataReader t_Reader = database.ReadSelect(abfrage);
				t = new DataTable();
				t.TableName = tabellenname;
				t.Load(t_Reader);
				t_Reader.Close();

                // Profile-width data holds a height in column 0 and a width in column 1. Each row
                // is turned into two points, left edge and right edge, on either side of a centre
                // line.
                if (ganglinie.XAchse.Typ.ToString().Equals("Profilbreite"))
				{
                    DataTable displayGanglinie = new DataTable();
					displayGanglinie.Columns.Add(new DataColumn(t.Columns[0].ColumnName, t.Columns[0].DataType));
					displayGanglinie.Columns.Add(new DataColumn(t.Columns[1].ColumnName, t.Columns[1].DataType));
					displayGanglinie.TableName = t.TableName;

					// es muss die Profildiagrammansicht sein

					double minY = double.MinValue;
					double minwY = double.MaxValue;
					double minX = double.MinValue;
					double minwX = double.MaxValue;
					double zwMax;

					// 1. wir behandeln die Werte nochmal bzgl. der richtigen ANORDNUNG
					foreach (DataRow y in t.Rows)
					{
						if( y[1] != DBNull.Value )
						{ 
							double o = (double)y[1];
							if (o > minY)
							{
								minY = o;
							}
							if (o < minwY)
							{
								minwY = o;
							}
						}

						if (y[0] != DBNull.Value)
						{ 
							double o = (double)y[0];
							if (o > minX)
							{
								minX = o;
							}
							if (o < minwX)
							{
								minwX = o;
							}
						}
					}

					// The centre line is half the width range. Widths from 2 to 10 give 4, and a
					// width of 4 then maps to 2 and 6.
					zwMax = (minY - minwY) / 2;

					int count = t.Rows.Count;

					// With more than two rows, widths at the ends are swapped in two cases. One is
					// when the last two rows are height 0 with width 0, then height 0 with the
					// largest width. The other is when the first two rows share a height and the
					// second width is 0.
					if (count > 2)
					{
						double qWert1 = (double)t.Rows[count - 2][1];
						double qWert2 = (double)t.Rows[count - 1][1];

						double h1 = (double)t.Rows[count - 2][0];
						double h2 = (double)t.Rows[count - 1][0];

						// Abgleich, ob z.B. die letzten Werte 0 und YMax sind

						if ((qWert1 == 0) && (h1 == 0) && (qWert2 == minY) && (h2 == 0))
						{
							t.Rows[count - 2][1] = qWert2;
							t.Rows[count - 1][1] = qWert1;
						}

						qWert1 = (double)t.Rows[0][1];
						qWert2 = (double)t.Rows[1][1];

						h1 = (double)t.Rows[0][0];
						h2 = (double)t.Rows[1][0];

						if ((h1 == h2) && (qWert2 == 0))
						{
							t.Rows[0][1] = qWert2;
							t.Rows[1][1] = qWert1;
						}
					}



					// 2. wenn NewRow, muss die Tabelle Columns angegeben sein, sonst "this row doesn't belong to the table"
					foreach (DataRow aktu in t.Rows)
					{
						DataRow neu = displayGanglinie.NewRow();
						neu[0] = aktu[0];
						double breite = (double)aktu[1];
						neu[1] = zwMax - breite / 2;
						displayGanglinie.Rows.Add(neu);
					}

					// The second pass walks the rows backwards and writes the right edge, so the
					// line returns along the other side. The result has twice as many rows.
					for (int i = count - 1; i >= 0; i--)
					{
						DataRow aktuRow = t.Rows[i]; // in der unteren Hälfte dreht sich über die Spiegelung das Gewünschte
						DataRow neu = displayGanglinie.NewRow();
						neu[0] = aktuRow[0];
						double breite = (double)aktuRow[1];
						neu[1] = zwMax + breite / 2;
						displayGanglinie.Rows.Add(neu);
					}

					// The outline table keeps the original column names and TableName, so the
					// caller's DataField references still resolve.
					t = displayGanglinie;
				}
			}

			return t;
		}
	}
}
