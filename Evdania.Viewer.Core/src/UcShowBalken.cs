/*
 * Shows a stacked bar chart with one bar per node or edge: the "Value" series holds the current
 * value and the grey "Max" series holds the remaining distance to that element's maximum. The
 * constructor picks the database, reads the per-element maxima through the SQL in the XML node
 * (CreateList), then builds the series (DisplayBalken). Animation reruns the time-window command
 * and writes the new values into existing chart points by the Index that DisplayBalken assigned.
 * Because of that, DisplayBalken must run again whenever the Anzeigen flags change, which the
 * group combo box and the selection dialog both do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Chart;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer.Controls;

namespace Evdania.Viewer.Core {
  public partial class UcShowBalken : UcBasis {

    #region Membervariable fr die Komponenten im Fenster

    string dbPfadDateiname;
    DatenbankManager datenbank;
    string headerText;
    XmlNode xmlBalken;
    ChartDataSeries dscMax;
    ChartDataSeries dscValue;
    /// <summary>
    /// These start at opposite extremes so the first comparison replaces them, but CreateList sets
    /// minimum to 0 and neither is reset between DisplayBalken calls. The Y axis range can
    /// therefore only widen over the window's lifetime.
    /// </summary>
    double minimum = double.MaxValue;
    double maximum = double.MinValue;
    /// <summary>
    /// Keyed by element name from the first result column. Dictionary order decides bar order, and
    /// Add throws on a duplicate name.
    /// </summary>
    Dictionary<string, BalkenElement> werteListe = new Dictionary<string, BalkenElement>();
    /// <summary>
    /// Read from the XML attribute IstKnoten. It decides whether group members are filtered by
    /// IsKnoten or by IsKante.
    /// </summary>
    bool istKnoten;

    /// <summary>
    /// Flag zur Kennzeichnung, ob das Objekt in der Liste und damit im Chart vorhanden ist
    /// </summary>
    public bool HasElems;

    #endregion Membervariable fr die Komponenten im Fenster

    /// <summary>
    /// Command zur Ermittlung der Daten fr die Animation
    /// </summary>
    DbCommand commandStep;

    IEvdaniaSucheInNetzansicht netzansichtOwner;

    List<string> gruppen;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="header">Fenster-Titel</param>
    /// <param name="xmlBalken">XMLNode mit den Balkeninformationen</param>
    /// <param name="animationCommand">Animationskommand</param>
    public UcShowBalken( string header, XmlNode xmlBalken, DbCommand animationCommand, DatenbankManager dbManager=null 
      ) : base(ViewerManager.Manager.MainForm){
      // Initialisierung aller Komponenten im Fenster
      InitializeComponent();

      // Without an explicit manager, the viewer's current database is used.
      if (dbManager == null) {
        datenbank = ViewerManager.Manager.AktuelleDatenbank;
      } else {
        datenbank = dbManager;
      }
      // Registers this window in the database's window list.
      datenbank.fensterListe.Add(this);

      lblDateiname.Text = datenbank.Basename;
      dbPfadDateiname = datenbank.Dateiname;

      this.headerText = header;
      this.Text = this.headerText;
      this.xmlBalken = xmlBalken;

      this.commandStep = animationCommand;

      // Parameter auslesen
      istKnoten = bool.Parse(xmlBalken.Attributes["IstKnoten"].Value);

      #region Chartbereich
      // CreateList must run before DisplayBalken, because the chart is built only from werteListe.
      CreateList();
      // Erzeugung eines Balkens
      DisplayBalken();
      #endregion Chartbereich

      // A delegate-based manager is set only if the base class did not already provide one.
      if (UcManager == null) {
        SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
      }

    }

    /// <summary>
    /// Erzeugung der Werteliste 
    /// (Kontrolle, ob angezeigte Grenzen innerhalb der maximalen Grenzen liegen)
    /// </summary>
    private void CreateList() {
      // The query must return the element name in column 0 and a numeric maximum in column 1.
      string sql = xmlBalken.SelectSingleNode("SQLListe").InnerText;

      DbDataReader dr = datenbank.DB.ReadSelect(sql);
      // If no reader comes back, the list stays empty and HasElems stays false.
      if (dr != null) {
        while (dr.Read()) {
          string key = dr.GetString(0); // Knotenname/Kantenname

          // Rows with a null maximum are skipped entirely, so those elements get no bar and
          // Animation ignores their names.
          if (!dr.IsDBNull(1)) {
            double value = dr.GetDouble(1); // Wert

            BalkenElement element = new BalkenElement();

            element.MaxWert = value;
            if (value > maximum) {
              maximum = value;
            }

            // Wert starts at 0, so YMax equals MaxWert at first: a maximum of 80 shows as Value 0
            // plus Max 80.
            element.Wert = 0;
            element.Anzeigen = true;

            werteListe.Add(key, element);
            HasElems = true;
          }
        }
        dr.Close();
      }

      // Forces the axis to start at zero, whatever the smallest maximum was.
      minimum = 0;
    }

    /// <summary>
    /// Erstellt das Balkendiagramm anhand der gesammelten Daten
    /// </summary>
    private void DisplayBalken() {
      c1Chart1.ChartArea.Inverted = true;

      c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.Bar;
      // Stacking Value on top of YMax makes each bar's total length equal to MaxWert.
      c1Chart1.ChartGroups[0].Stacked = true;

      #region HE Classic 5 Datenbankmodell
      // Clearing the series first lets this method be called repeatedly to rebuild the chart.
      c1Chart1.ChartGroups[0].ChartData.SeriesList.Clear();
      c1Chart1.ChartArea.AxisX.Text = headerText;

      var achseHe = xmlBalken.SelectSingleNode("YAchse");

      if (achseHe != null) {
        c1Chart1.ChartArea.AxisY.Text = Achsenbeschriftung(achseHe);
      } else {
        c1Chart1.ChartArea.AxisY.Text = "Werte";
      }

      dscValue = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
      dscValue.Label = "Value";
      dscValue.LineStyle.Color = Color.Aqua;
      // Value carries the name labels as X; Max enumerates its X automatically. The two series
      // pair up only by position.
      dscValue.AutoEnumerate = false;

      dscMax = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
      dscMax.Label = "Max";
      dscMax.AutoEnumerate = true;
      dscMax.LineStyle.Color = Color.LightGray;

      List<string> labels = new List<string>();
      List<double> listMax = new List<double>();
      List<double> listWert = new List<double>();
      int pos = 0;
      // Only shown elements get consecutive indices 0, 1, 2…; hidden ones keep a stale Index,
      // which Animation skips via Anzeigen.
      foreach (KeyValuePair<string, BalkenElement> pair in werteListe) {
        BalkenElement element = pair.Value;

        if (element.Anzeigen) {
          labels.Add(pair.Key);
          listMax.Add(element.YMax);
          listWert.Add(element.Wert);

          // Example: Wert 30 and MaxWert 80 give YMax 50, so the bars are 30 and 50. If Wert
          // exceeds MaxWert, YMax turns negative and pulls minimum below zero.
          if (element.YMax > maximum) {
            maximum = element.YMax;
          }

          if (element.Wert > maximum) {
            maximum = element.Wert;
          }

          if (element.YMax < minimum) {
            minimum = element.YMax;
          }

          if (element.Wert < minimum) {
            minimum = element.Wert;
          }

          element.Index = pos;
          pos++;
        }
      }
      // When nothing is shown, both series stay empty, but the axis limits are still applied.
      if (labels.Count > 0) {
        dscValue.X.CopyDataIn(labels.ToArray());
        dscValue.Y.CopyDataIn(listWert.ToArray());
        dscMax.Y.CopyDataIn(listMax.ToArray());
      }

      c1Chart1.ChartArea.AxisY.Min = minimum;
      c1Chart1.ChartArea.AxisY.Max = maximum;

      #endregion HE Classic (5n und 6.0) Datenbankmodell
    }

    /// <summary>
    /// Gibt den 3Achsenbeschriftungs-String in der Form 'Anzeigestring [Einheit]' zurck
    /// Falls 'UnitReference' und 'Unit' angegeben sind, gewinnt 'UnitReference'
    /// </summary>
    /// <param name="achseXml"></param>
    /// <returns></returns>
    string Achsenbeschriftung(XmlNode achseXml) {
      // A null node yields an empty caption.
      string beschriftung = "";
      if (achseXml != null) {
        // UnitReference oder Unit:
        beschriftung = achseXml.SelectSingleNode("@DisplayName").Value;
        var unitRef = achseXml.SelectSingleNode("@UnitReference");
        // UnitReference takes priority. If its lookup finds nothing, no unit is appended, even
        // when Unit is also present. Example: DisplayName "Durchfluss" with Unit "l/s" gives
        // "Durchfluss [l/s]".
        if (unitRef != null) {
          UnitReference unit = datenbank.CurrentMode.GetUnitReference(unitRef.Value);
          if (unit != null) {
            beschriftung += string.Format(" [{0}]", unit.Text);
          }
        } else {
          unitRef = achseXml.SelectSingleNode("@Unit");
          if (unitRef != null) {
            beschriftung += string.Format(" [{0}]", unitRef.Value);
          }
        }
      }

      return beschriftung;
    }

    /// <summary>
    /// Speichert den Inhalt des Charts als Bild in einer Datei
    /// </summary>
    private void mnuSave_Click(object sender, EventArgs e) {
      if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
        // The extension check is case-sensitive; any name not ending in ".jpg" is saved as WMF.
        if (saveFileDialog1.FileName.EndsWith(".jpg")) {
          c1Chart1.SaveImage(saveFileDialog1.FileName, ImageFormat.Jpeg);
        } else {
          c1Chart1.SaveImage(saveFileDialog1.FileName, ImageFormat.Wmf);
        }
      }
    }

    /// <summary>
    /// Kopiert den Inhalt des Charts und speichert in der Zwischenablage
    /// </summary>
    private void mnuCopy_Click(object sender, EventArgs e) {
      // The second argument keeps the bitmap on the clipboard after the application exits.
      Clipboard.SetDataObject(c1Chart1.GetImage(ImageFormat.Bmp), true);
    }

    private string GetUnit(string text) {
      // The greedy group spans from the first "[" to the last "]": "a [m] b [s]" yields "m] b [s".
      // Text without brackets gives an empty string.
      Match m = Regex.Match(text, @"\[(.*)\]");
      if (m.Success) {
        return m.Groups[1].Value;
      }
      return string.Empty;
    }

    /// <summary>
    /// ffnet das Hilfefenster
    /// </summary>
    private void mnuHelp_Click(object sender, EventArgs e) {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.GanglinienWeiterverwenden);
    }

    private void mnuDelete_Click(object sender, EventArgs e) {
      executeDelete();
    }

    /// <summary>
    /// Lscht den aktuell markierten Balken
    /// </summary>
    private void executeDelete() {
      // Removes the highlighted series of the first group that has one, then stops. An
      // out-of-range index removes nothing.
      foreach (ChartGroup group in c1Chart1.ChartGroups.ChartGroupsCollection) {
        ChartData data = group.ChartData;
        if (data.HighLight.SeriesIndex >= 0) {
          if (data.SeriesList.Count <= data.HighLight.SeriesIndex) {
            break;
          }
          data.SeriesList.Remove(data.SeriesList[data.HighLight.SeriesIndex]);
          break;
        }
      }
    }

    private void c1Chart1_KeyUp(object sender, KeyEventArgs e) {
      // The Delete key does the same as the menu entry.
      if (e.KeyData == Keys.Delete) {
        executeDelete();
      }
    }

    /// <summary>
    /// Zentrierung des Scrollbars
    /// </summary>
    void SetScrollbar(AxisScrollBar bar) {
      bar.Appearance = ScrollBarAppearanceEnum.Dark;
      bar.Alignment = System.Drawing.StringAlignment.Center;

      // Offers fixed zoom ratios; scale 1 shows the full axis range.
      bar.ScaleMenuItems.Clear();
      bar.ScaleMenuItems.Add(1.0, "1:1");
      bar.ScaleMenuItems.Add(0.5, "1:2");
      bar.ScaleMenuItems.Add(0.2, "1:5");
      bar.ScaleMenuItems.Add(0.1, "1:10");
      bar.Scale = 1;
    }

    /// <summary>
    /// Fenster wurde geladen
    /// </summary>
    private void UcShowGraph_Load(object sender, EventArgs e) {
      menuStrip1.Visible = true;

      netzansichtOwner = ViewerManager.Manager.GetSucheInNetzansicht();

      SetCaption();
    }

    public void Animation(DateTime aktuellerZeitpunkt, TimeSpan delta) {
      // Diagramm infolge Zeitanimation aktualisieren
      commandStep.Parameters[0].Value = aktuellerZeitpunkt - delta;
      commandStep.Parameters[1].Value = aktuellerZeitpunkt + delta;

      DbDataReader dr = datenbank.DB.ReadSelect(commandStep);
      while (dr.Read()) {
        string name = dr.GetString(0);
        double wert;
        // A null value is shown as an empty bar.
        if (dr.IsDBNull(1)) {
          wert = 0;
        } else {
          wert = dr.GetDouble(1);
        }

        BalkenElement element;
        // Names not in the list are ignored. Elements missing from the result keep their previous
        // Wert.
        if (werteListe.TryGetValue(name, out element)) {
          element.Wert = wert;
        }
      }
      dr.Close();

      // Writes into existing points by Index without rebuilding, so the indices from the last
      // DisplayBalken must match the current Anzeigen flags. The axis limits are not adjusted
      // here.
      foreach (KeyValuePair<string, BalkenElement> pair in werteListe) {
        if (pair.Value.Anzeigen) {
          dscValue.Y[pair.Value.Index] = pair.Value.Wert;
          dscMax.Y[pair.Value.Index] = pair.Value.YMax;
        }
      }
    }

    private void mnuBalkenauswahl_Click(object sender, EventArgs e) {
      FrmBalkenauswahl dlg = new FrmBalkenauswahl(werteListe);
      // On OK the chart is rebuilt from werteListe, so any shown flags the dialog changed take
      // effect.
      if (dlg.ShowDialog() == DialogResult.OK) {
        this.DisplayBalken();
      }
    }

    #region Gruppen

    private void cbGruppen_EnabledChanged(object sender, EventArgs e) {
      // Keeps the label's enabled state in step with the combo box.
      lblGruppen.Enabled = cbGruppen.Enabled;
    }

    private void cbGruppen_DropDown(object sender, EventArgs e) {
      // The group list is reloaded on every drop-down, so newly added groups appear.
      this.RefreshGruppen();
    }

    private void cbGruppen_SelectedIndexChanged(object sender, EventArgs e) {
      // Alle auswhlen
      if (cbGruppen.SelectedIndex == 0) {
        foreach (KeyValuePair<string, BalkenElement> pair in werteListe) {
          pair.Value.Anzeigen = true;
        }
        this.DisplayBalken();
        return;
      }

      // Eintrge markieren
      string gruppenName = string.Empty;
      // With no selection (-1), an empty group name is looked up.
      if (cbGruppen.SelectedIndex != -1) {
        gruppenName = cbGruppen.SelectedItem.ToString();
      }

      this.Cursor = Cursors.WaitCursor;

      // Markierung entfernen
      foreach (KeyValuePair<string, BalkenElement> pair in werteListe) {
        pair.Value.Anzeigen = false;
      }

      GruppenzuordnungsListe items = datenbank.DB.Gruppen.GetGruppe(gruppenName);
      foreach (Gruppenzuordnung element in items) {
        // Node charts accept only node members, and edge charts only edge members.
        if (istKnoten && (!element.IsKnoten)) {
          continue;
        }
        if ((!istKnoten) && (!element.IsKante)) {
          continue;
        }
        BalkenElement chartElement;
        if (werteListe.TryGetValue(element.ElementName, out chartElement)) {
          chartElement.Anzeigen = true;
        }
      }

      this.DisplayBalken();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Gruppen aus der bereits geffneten Datenbank lesen und anzeigen.
    /// </summary>
    private void RefreshGruppen() {
      gruppen = new List<string>();

      if (datenbank != null) {
        // The "all" entry must stay first, because the selection handler treats index 0 as "show
        // everything".
        gruppen.Add("(" + Properties.Resources.Alle + ")");
        gruppen.AddRange(datenbank.DB.Gruppen.GetList());

        cbGruppen.Items.Clear();
        cbGruppen.Items.AddRange(gruppen.ToArray());
      }
    }
    #endregion Gruppen

    /// <summary>
    /// Per-bar state: the maximum from CreateList, the current value from Animation, the shown flag
    /// and the chart position.
    /// </summary>
    public class BalkenElement {
      public int Index { get; set; }

      public double MaxWert { get; set; }
      public double Wert { get; set; }

      /// <summary>
      /// This is the remaining headroom, not the maximum; stacked on Wert, it adds up to MaxWert.
      /// </summary>
      public double YMax {
        get {
          return MaxWert - Wert;
        }
      }

      public bool Anzeigen { get; set; }
    }
  }
}
