/*
 * Shows a list of data tables as XY curves in one chart, with column 0 as the y value and column 1
 * as the x value or time. The constructor builds every curve once: the window's own tables, then
 * any tables kept for comparison in the static list, then dashed constant lines read from the
 * database. It also registers the window with its database. While an animation runs, Animation
 * fixes the x range and draws a red vertical marker as an extra series. AnimationBeendet removes
 * that marker and restores automatic scaling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using C1.Win.C1Chart;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Ganglinienfenster: zeigt die Tabellen einer Ganglinie der Viewdefinition (je Zeile Wert, Zeitpunkt oder
    /// x-Wert) als Kurven, mit den Konstanten der Ganglinie (Konstante/Abfrage mit @1 = Element) als waagrechte
    /// Linien, und markiert während einer Animation den aktuellen Zeitpunkt.
    /// </summary>
    public class UcShowGraph : UcBasis
    {
        /// <summary>Eine zum Vergleich gemerkte Ganglinie, die neue Fenster mit zeigen (null: keine).</summary>
        static List<DataTable> gemerkteGanglinie;

        readonly C1Chart chart = new C1Chart { Dock = DockStyle.Fill };
        readonly DatenbankManager datenbank;
        readonly XmlNode ganglinie;
        readonly string element;
        readonly bool istZeitachse;
        /// <summary>
        /// The animation marker series; it is null whenever no animation marker exists, and
        /// Animation creates it on first use.
        /// </summary>
        ChartDataSeries zeitpunkt;

        /// <param name="tabellen">die Daten der Kurven (Spalte 0 Wert, Spalte 1 Zeitpunkt oder x-Wert)</param>
        /// <param name="element">das Element, dessen Ganglinien es sind (@1 der Abfragen)</param>
        /// <param name="variable2">zweite Auswahl (@2), Teil der Beschriftung</param>
        /// <param name="datenbankName">Name der Datenbank für die Beschriftung</param>
        /// <param name="mitKonstanten">auch die Konstanten der Ganglinie zeichnen</param>
        /// <param name="ganglinie">die Ganglinie der Viewdefinition</param>
        /// <param name="elementtypNummer">Elementtyp des Elements (-1 unbekannt)</param>
        public UcShowGraph(List<DataTable> tabellen, string element, string variable2, string datenbankName, bool mitKonstanten,
            XmlNode ganglinie, int elementtypNummer, DatenbankManager datenbank)
            : base(ViewerManager.Manager.MainForm)
        {
            this.datenbank = datenbank;
            this.ganglinie = ganglinie;
            this.element = element;
            Controls.Add(chart);

            // The display name of the curve type labels the window, the curves and the comparison
            // data; without a definition it is empty.
            string name = ganglinie?.SelectSingleNode("@DisplayName")?.Value ?? string.Empty;
            Diagramm = new TypDiagramm { Ganglinientyp = name, Name = element, Zusatzfeld = variable2 };
            // With name "Abfluss", element "K1" and an empty variable2 the text is "Abfluss: K1";
            // with variable2 "X" it is "Abfluss: K1, X".
            Text = string.IsNullOrEmpty(variable2) ? name + ": " + element : name + ": " + element + ", " + variable2;
            chart.Header.Text = Text + " (" + datenbankName + ")";
            chart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
            chart.ChartArea.AxisX.Text = ganglinie?.SelectSingleNode("XAchse/@DisplayName")?.Value ?? string.Empty;
            chart.ChartArea.AxisY.Text = ganglinie?.SelectSingleNode("YAchse/@DisplayName")?.Value ?? string.Empty;

            // Only the first table decides whether the x axis is a time axis, and Animation does
            // nothing unless it is one.
            istZeitachse = tabellen.Count > 0 && tabellen[0].Columns.Count > 1 && tabellen[0].Columns[1].DataType == typeof(DateTime);
            if (istZeitachse)
            {
                chart.ChartArea.AxisX.AnnoFormat = FormatEnum.NumericDateTime;
            }

            for (int i = 0; i < tabellen.Count; i++)
            {
                // Curves after the first get a running number, so three tables named "Abfluss"
                // give the labels "Abfluss", "Abfluss 2" and "Abfluss 3".
                AddKurve(tabellen[i], i == 0 ? name : name + " " + (i + 1), new UcShowGraph_Tag(tabellen[i].TableName, name, element, elementtypNummer, datenbank));
            }
            // The kept comparison list is static, so every new window draws it next to its own
            // curves until setGemerkteGanglinieNull clears it.
            if (gemerkteGanglinie != null)
            {
                // the curve kept for comparison is drawn beside the new ones
                foreach (DataTable tabelle in gemerkteGanglinie)
                {
                    AddKurve(tabelle, tabelle.TableName, new UcShowGraph_Tag(tabelle.TableName, datenbank, "gemerkt"));
                }
            }

            // Constants are drawn after the curves because their span comes from the first table's
            // rows.
            if (mitKonstanten && ganglinie != null)
            {
                AddKonstanten(tabellen);
            }

            Einstellungen einstellungen = ViewerManager.Settings;
            if (einstellungen?.Diagramme != null)
            {
                // The stored font style value is cast directly to FontStyle, and the line
                // thickness is applied to all series that exist by now.
                ChangeDiagrammSetting(new Font(einstellungen.Diagramme.FontName, einstellungen.Diagramme.FontSize, (FontStyle)einstellungen.Diagramme.FontStyle), einstellungen.Diagramme.LineThickness);
            }

            // The window is added to the database's window list here, and Close removes it again.
            datenbank?.fensterListe.Add(this);
            if (UcManager == null && ViewerManager.Manager.ucTreeView != null)
            {
                SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
            }
        }

        /// <summary>Ganglinientyp, Element und zweite Auswahl des Fensters (für die Projekteinstellung)</summary>
        public TypDiagramm Diagramm { get; }

        void AddKurve(DataTable tabelle, string beschriftung, UcShowGraph_Tag tag)
        {
            ChartDataSeries serie = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
            serie.Label = beschriftung;
            serie.Tag = tag;
            serie.SymbolStyle.Shape = SymbolShapeEnum.None;
            foreach (DataRow row in tabelle.Rows)
            {
                // A row whose value or x is empty is skipped, and a table with fewer than two
                // columns adds a series with no points.
                if (row[0] == DBNull.Value || tabelle.Columns.Count < 2 || row[1] == DBNull.Value)
                {
                    continue;
                }
                // The x value is added as read, so it is a time point on a time axis and a number
                // otherwise.
                serie.X.Add(row[1]);
                serie.Y.Add(Convert.ToDouble(row[0]));
            }
        }

        void AddKonstanten(List<DataTable> tabellen)
        {
            // a constant is one value for the element, drawn over the time span of the curves
            if (tabellen.Count == 0 || tabellen[0].Rows.Count == 0 || datenbank?.DB == null)
            {
                return;
            }
            // The constant line spans the x values of the first and last rows of the first table,
            // in the order the rows stand.
            object von = tabellen[0].Rows[0][1];
            object bis = tabellen[0].Rows[tabellen[0].Rows.Count - 1][1];
            foreach (XmlNode konstante in ganglinie.SelectNodes("Konstante"))
            {
                XmlNode abfrage = konstante.SelectSingleNode("Abfrage");
                if (abfrage == null)
                {
                    continue;
                }
                try
                {
                    // Single quotes in the element name are doubled before it replaces @1, so the
                    // name can stand inside a quoted string in the query.
                    object wert = datenbank.DB.ReadSingleValue(abfrage.InnerText.Replace("@1", element.Replace("'", "''")));
                    // An empty result draws no line for this constant.
                    if (wert == null || wert == DBNull.Value)
                    {
                        continue;
                    }
                    ChartDataSeries serie = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
                    serie.Label = konstante.SelectSingleNode("@Bezeichnung")?.Value ?? string.Empty;
                    serie.SymbolStyle.Shape = SymbolShapeEnum.None;
                    serie.LineStyle.Pattern = LinePatternEnum.Dash;
                    serie.X.Add(von);
                    serie.Y.Add(Convert.ToDouble(wert));
                    serie.X.Add(bis);
                    serie.Y.Add(Convert.ToDouble(wert));
                }
                catch (Exception ex)
                {
                    // A failing query or conversion is logged and only this constant is skipped;
                    // the loop goes on with the next one.
                    Log.Message(ex);
                }
            }
        }

        /// <summary>Vergisst die gemerkte Ganglinie (eine andere Datenbank wird aktiv).</summary>
        public static void setGemerkteGanglinieNull()
        {
            gemerkteGanglinie = null;
        }

        /// <summary>Schrift und Linienstärke der Diagramme (Einstellungen)</summary>
        public void ChangeDiagrammSetting(Font schrift, int linienstaerke)
        {
            chart.Font = schrift;
            foreach (ChartDataSeries serie in chart.ChartGroups[0].ChartData.SeriesList)
            {
                // The animation marker keeps its own default thickness.
                if (serie != zeitpunkt)
                {
                    serie.LineStyle.Thickness = linienstaerke;
                }
            }
        }

        /// <summary>Zeigt den Zeitraum von–bis und markiert den aktuellen Zeitpunkt der Animation.</summary>
        public void Animation(DateTime von, DateTime bis, DateTime aktuell)
        {
            if (!istZeitachse)
            {
                return;
            }
            chart.ChartArea.AxisX.AutoMin = false;
            chart.ChartArea.AxisX.AutoMax = false;
            // The axis limits are set as OLE Automation date numbers, and automatic scaling is
            // switched off so that the range stays fixed during the animation.
            chart.ChartArea.AxisX.Min = von.ToOADate();
            chart.ChartArea.AxisX.Max = bis.ToOADate();
            if (zeitpunkt == null)
            {
                zeitpunkt = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
                zeitpunkt.LegendEntry = false;
                zeitpunkt.SymbolStyle.Shape = SymbolShapeEnum.None;
                zeitpunkt.LineStyle.Color = Color.Red;
            }
            // The marker is emptied on each call, so it only ever shows the current time point.
            zeitpunkt.X.Length = 0;
            zeitpunkt.Y.Length = 0;
            // The marker runs from the lowest to the highest y of all other series; for example,
            // curves with y in 2..5 and 1..3 give a line from 1 to 5.
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (ChartDataSeries serie in chart.ChartGroups[0].ChartData.SeriesList)
            {
                if (serie != zeitpunkt && serie.Y.Length > 0)
                {
                    min = Math.Min(min, serie.MinY);
                    max = Math.Max(max, serie.MaxY);
                }
            }
            // If no series has data, min stays above max and no marker is drawn.
            if (min <= max)
            {
                zeitpunkt.X.Add(aktuell);
                zeitpunkt.Y.Add(min);
                zeitpunkt.X.Add(aktuell);
                zeitpunkt.Y.Add(max);
            }
        }

        /// <summary>Nach der Animation wieder die ganzen Kurven ohne Markierung</summary>
        public void AnimationBeendet()
        {
            if (zeitpunkt != null)
            {
                // The marker is removed and set to null, so the next animation builds a new
                // series.
                chart.ChartGroups[0].ChartData.SeriesList.Remove(zeitpunkt);
                zeitpunkt = null;
            }
            chart.ChartArea.AxisX.AutoMin = true;
            chart.ChartArea.AxisX.AutoMax = true;
        }

        public override void Close()
        {
            // This undoes the registration made in the constructor before the base class closes
            // the window.
            datenbank?.fensterListe.Remove(this);
            base.Close();
        }
    }
}
