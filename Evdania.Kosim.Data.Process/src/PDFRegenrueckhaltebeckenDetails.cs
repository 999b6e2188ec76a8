/*
 * Writes a detail report for retention basins. For each basin row of the current simulation type
 * and run, it emits a block of catchment areas and design data. It then emits a block of per-run
 * process volumes with impoundment and overflow statistics, and a load block when CSB or AFS63
 * pollutant rows exist. The constructor does all the work: it sets column lines and cell
 * rectangles in inherited layout fields, picks the sort order from the manager, and calls Print,
 * which passes both datasets to WritePdf. InitCols must run before InitRCs, because the rectangles
 * are placed relative to the column lines.
 */
using System.Data;
using System.Linq;
using System.Text;

namespace Evdania.Kosim.Data.Process
{
  /// <summary>
  /// Klasse erzeugt eine PDF-Datei der Regenrückhaltebecken-Details
  /// </summary>
  public class PDFRegenrueckhaltebeckenDetails : PDFElement
  {
    #region member vars
    /// <summary>
    /// Sort expression handed to DataTable.Select in WritePdf; it is set in the constructor before
    /// Print runs, since the report is written there.
    /// </summary>
    private string order = "";
    #endregion

    #region ctor
    /// <summary>
    /// Erstelle ein neues Objekt vom Typ PDFRegenrueckhaltebeckenDetails
    /// </summary>
    /// <param name="manager">Manager-Objekt</param>
    public PDFRegenrueckhaltebeckenDetails(ref ProcessManager manager)
    {
      // Inherited layout state is reset before any rectangle is computed; the array holds four
      // vertical positions.
      posY = new float[4];
      dsStartY = 0;
      dsHeight = 0;

      // Order matters: InitRCs reads colLineBld1 and colLine1, which InitCols sets.
      InitCols();
      InitRCs();

      // With calculation-order sorting, basins are sorted by the Order column and ties by
      // Bezeichnung; otherwise by Bezeichnung alone.
      if (manager.Sortierung == SortierungKind.Berechnungsreihenfolge)
        order = "Order, Bezeichnung";
      else
        order = "Bezeichnung";

      // The report is produced during construction, so every layout field and the sort order must
      // be set above this call.
      Print(manager.dsKosimProcess, manager.dsKosimInventory);
    }

    /// <summary>
    /// Places the two vertical column lines at fixed offsets from the left edge of dps, 5 and 10
    /// units in, in the same units as the rectangles built from PointToCm below.
    /// </summary>
    private void InitCols()
    {
      colLineBld1 = dps.X + 5;
      colLine1 = dps.X + 10;
    }
    /// <summary>
    /// Derives every cell rectangle from rcHeader and the column lines; within each column the
    /// label cell is placed first, because the value cell's X and width are computed from its Right
    /// edge.
    /// </summary>
    private void InitRCs()
    {
      // Text row height is one and a half times the text font size converted from points, e.g. a
      // 10 pt font gives PointToCm(15).
      heightTxt = PointToCm(fontTxt.Size + (fontTxt.Size / 2));
      rcHeader = dps;
      // Header row takes its position and width from dps, but its height is the bold font size
      // plus 18 points, e.g. 12 pt bold gives PointToCm(30).
      rcHeader.Height = PointToCm(fontTxtBold.Size + (2 * 9));
      // Spaltenüberschriften
      cn = rcHeader;
      cn.X += PointToCm(2);
      // With the 2-point inset above, the heading cell ends at colLineBld1 minus 2 points, leaving
      // the same 2-point gap on both sides.
      cn.Width = colLineBld1 - rcHeader.X - PointToCm(4);
      cn.Height = heightTxt;

      // Spalte 1
      rcC2Txt.X = colLineBld1 + PointToCm(2);
      rcC2Txt.Height = heightTxt;
      rcC2Txt.Width = 6;

      rcC2Einheit.Width = 0;
      // The unit cell has zero width, so its X lands exactly 2 points left of colLine1.
      rcC2Einheit.X = colLine1 - rcC2Einheit.Width - PointToCm(2);
      rcC2Einheit.Height = heightTxt;

      // The value cell starts 2 points after the label cell; Right is only valid because the
      // label's X and Width were set above.
      rcC2Wert.X = rcC2Txt.Right + PointToCm(2);
      rcC2Wert.Height = heightTxt;
      rcC2Wert.Width = 0;

      // Spalte 2
      rcC3Txt.X = colLine1 + PointToCm(2);
      rcC3Txt.Height = heightTxt;
      rcC3Txt.Width = 2.50f;

      rcC3Einheit.Width = 0.6f;
      // The unit cell of the second column is 0.6 wide and ends 2 points before the header's right
      // edge; rcHeader.Right = 20 gives X = 19.4 - PointToCm(2).
      rcC3Einheit.X = rcHeader.Right - rcC3Einheit.Width - PointToCm(2);
      rcC3Einheit.Height = heightTxt;

      rcC3Wert.X = rcC3Txt.Right + PointToCm(2);
      rcC3Wert.Height = heightTxt;
      // The value cell fills the space between label and unit with a 2-point gap on each side: it
      // starts at rcC3Txt.Right + 2 pt and ends at rcC3Einheit.Left - 2 pt, so the unit cell must
      // be computed first.
      rcC3Wert.Width = rcC3Einheit.Left - (2 * PointToCm(2)) - rcC3Txt.Right;
    }
    #endregion

    private void Print(KosimProcess dsKosimProcess, Inventory.KosimInventory dsKosimInventory)
    {
      // The report title comes from the manager's resource strings and must be set before WritePdf
      // emits any block.
      berichtsname = ProcessManager.rmStr.GetString("RegenrueckhaltebeckenDetails");

      WritePdf(dsKosimProcess, dsKosimInventory);
    }

    /// <summary>
    /// erzeugt die PDF-Datei
    /// </summary>
    private void WritePdf(KosimProcess dsKosimProcess, Inventory.KosimInventory dsKosimInventory)
    {
      // DataTable.Select with an empty filter returns all rows sorted by the order expression;
      // Where keeps that order while keeping only rows of the current simulation type (simtype)
      // and run (idRL).
      var rrbBestand = dsKosimProcess.RegenrueckhaltebeckenBestand.Select(string.Empty, order).Cast<KosimProcess.RegenrueckhaltebeckenBestandRow>().Where(x => x.Simulationstyp == (int)simtype && x.IDRechenlauf == idRL);
      // Starts true and is passed by reference to NewDSDetails, so that method can change it and
      // later blocks in this loop see the change.
      bool firstDS = true;
      // Jede Zeile von RegenrueckhaltebeckenBestand wird in einen Datensatzblock geschrieben
      // hier Datensatzlayout
      foreach(KosimProcess.RegenrueckhaltebeckenBestandRow drvRrbB in rrbBestand)
      {
        // Objekt, um auf RRBKLWerte zuzugreifen, um RohrsohleUeberBeckenSohle anzuzeigen.
        Inventory.KosimInventory.RegenrueckhaltebeckenRow drvRrbI = dsKosimInventory.Regenrueckhaltebecken.Where(x => x.Bezeichnung == drvRrbB.Bezeichnung).FirstOrDefault();
        // The inventory row found by Bezeichnung above is null when no inventory basin has that
        // name; each use below is guarded, so such basins simply lack the inventory lines. Block 1
        // of this basin starts here.
        NewDSDetails(ref firstDS, (string)drvRrbB["Bezeichnung"], 1);
        // Rows follow a fixed pattern: a heading with FCE.Bezeichnung, then for each quantity a
        // label row, a value row and an empty (null, null) separator row; the argument after the
        // unit argument is 0 for headings and separators, 1 for labels and 2 for values.
        WriteCell(null, rmVar.GetString("Angeschlossene Flaechen"), 3, null, 0, fontTxt, FCE.Bezeichnung);
        WriteCell(rmVar.GetString("Befestigte Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        // The overload with index text takes the symbol from rmVar, the index text from rmInd
        // drawn in fontIndicies, the untyped column value, a digit count and a unit; a mistyped
        // column name throws from the DataRow indexer at run time.
        WriteCell(rmVar.GetString("Abefkum"), rmInd.GetString("Ebkum"), drvRrbB["Abefkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Unbefestigte Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Aunbefkum"), rmInd.GetString("Enbkum"), drvRrbB["Aunbefkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Teilbefestigte Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Ateilbefkum"), rmInd.GetString("Etbkum"), drvRrbB["Ateilbefkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Natuerliche Flaeche Details"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Anatkum"), rmInd.GetString("Enatkum"), drvRrbB["Anatkum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Gesamtflaeche"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Ageskum"), rmInd.GetString("Ekum"), drvRrbB["Ageskum"], 2, rmEinh.GetString("ha"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);

        WriteCell(null, rmVar.GetString("Kenndaten"), 3, null, 0, fontTxt, FCE.Bezeichnung);
        WriteCell(rmVar.GetString("Laenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        // The overload without index text takes only symbol, value, digit count and unit.
        WriteCell(rmVar.GetString("L"), drvRrbB["Laenge"], 2, rmEinh.GetString("m"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Breite"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("B"), drvRrbB["Breite"], 2, rmEinh.GetString("m"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Tiefe"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("T"), drvRrbB["Tiefe"], 2, rmEinh.GetString("m"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Boeschungsneigung"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        // The slope value follows the "1:" symbol and carries a dimensionless unit.
        WriteCell(rmVar.GetString("1:"), drvRrbB["Neigung"], 1, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Maximaler Drosselabfluss 1"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Qdr1"), rmInd.GetString("Dr1"), drvRrbB["Qdr1"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        // The pipe-invert height for throttle 1 appears only when an inventory row exists; it
        // reads a typed inventory property and uses a literal "m" unit instead of a resource
        // string.
        if (drvRrbI != null)
        {
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(PDFResxVariablen.RohrsohleUeberBeckensohleDR1, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(string.Empty, string.Empty, drvRrbI.RohrsohleUeberBeckensohleD1, 2, "m", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        }

        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Maximaler Drosselabfluss 2"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Qdr2"), rmInd.GetString("Dr2"), drvRrbB["Qdr2"], 2, rmEinh.GetString("l/s"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        if (drvRrbI != null)
        {
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(PDFResxVariablen.RohrsohleUeberBeckensohleDR2, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(string.Empty, string.Empty, drvRrbI.RohrsohleUeberBeckensohleD2, 2, "m", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        }
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Regenabflussspende"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Qrges"), drvRrbB["Qrges"], 1, rmEinh.GetString("l/s/ha"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("RRB_GeschlossenOderOffen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        // BeckenOffen is written as stored, with a literal "-" unit.
        WriteCell(rmVar.GetString("RRB_GeschlossenOderOffen_Abkuerzung"), drvRrbB["BeckenOffen"], 1, "-", 2, fontTxt, FCE.nichtdefiniert); 
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Durchlaessigkeitsbeiwert-Sohle"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        // Permeability coefficients use WriteCellExponential instead of WriteCell.
        WriteCellExponential(rmVar.GetString("Kfs"), drvRrbB["Kfs"], 1, rmEinh.GetString("m/s"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Durchlaessigkeitsbeiwert-Boeschung"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCellExponential(rmVar.GetString("Kfb"), drvRrbB["Kfb"], 1, rmEinh.GetString("m/s"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        // Only the Nerf, Vvorh, Nvorh and Verf pairs pass the trailing true argument, on both the
        // label and the value row.
        WriteCell(rmVar.GetString("Erforderliche Bemessungshaeufigkeit"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
        WriteCell(rmVar.GetString("Nerf"), drvRrbB["Nerf"], 2, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert, true);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Max. Versickerungsleistung RRB"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Qs"), drvRrbB["Qs"], 2, rmEinh.GetString("l/h"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Volumen im Dauerstau"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Vdauer"), drvRrbB["Vdauer"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Nutzbares Volumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Vnutz"), drvRrbB["Vnutz"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Rueckstauvolumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Vstat"), drvRrbB["Vstat"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
        WriteCell(rmVar.GetString("Vorhandenes Volumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
        WriteCell(rmVar.GetString("Vvorh"), drvRrbB["Vvorh"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert, true);
        if (drvRrbI != null)
        {
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(PDFResxVariablen.BenDefKlVol, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          // The five curve flags from the inventory are written with empty symbol and index text
          // and a literal "-" unit.
          WriteCell(string.Empty, string.Empty, drvRrbI.VolumenkennlinieBenDef, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(PDFResxVariablen.BenDefKlDr1, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(string.Empty, string.Empty, drvRrbI.DrosselkennlinieBenDef1, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(PDFResxVariablen.BenDefKlDr2, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(string.Empty, string.Empty, drvRrbI.DrosselkennlinieBenDef2, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(PDFResxVariablen.BenDefKlUeb, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(string.Empty, string.Empty, drvRrbI.UeberlaufkennlinieBenDef, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(PDFResxVariablen.BenDefKlVers, null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(string.Empty, string.Empty, drvRrbI.VersickerungskennlinieBenDef, 2, "-", 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
        }
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

        // Closes block 1; block 2 of the same basin is opened by NewDSDetails further down.
        EndDSDetails();

        // The filter selects process rows of the same simulation type, run and basin ID, with
        // numbers quoted inside the DataView expression, e.g. type 1, run 7, ID 42 gives
        // (Simulationstyp = '1') AND (IDRechenlauf = '7') AND (ID = '42').
        string strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
        strFilter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
        strFilter += " AND (ID = '" + drvRrbB["ID"].ToString() + "')";
        // A null sort keeps the table's own row order; only current rows are visible.
        DataView drv = new DataView(dsKosimProcess.RegenrueckhaltebeckenProzessLFZ, strFilter, null, DataViewRowState.CurrentRows);

        // Block 2 is opened even when the view is empty; it then receives only the separator row
        // written after the loop.
        NewDSDetails(ref firstDS, drvRrbB.Bezeichnung, 2);
        foreach (DataRowView drvRrbL in drv)
        {
          // Each matching process row writes the full set of volume and statistics lines, so
          // several rows follow one another in the same block.
          WriteCell(null, rmVar.GetString("Prozessdaten-Menge"), 3, null, 0, fontTxt, FCE.Bezeichnung);
          WriteCell(rmVar.GetString("Zufluss"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("VQzu"), drvRrbL["VQzu"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Drosselabflussmenge 1"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("VQdr1"), rmInd.GetString("Dr1"), drvRrbL["VQdr1"], 0, rmEinh.GetString("cbm"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Drosselabflussmenge 2"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("VQdr2"), rmInd.GetString("Dr2"), drvRrbL["VQdr2"], 0, rmEinh.GetString("cbm"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Ueberlaufmenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("VQue"), drvRrbL["VQue"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Verdunstungsmenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("VVerd"), drvRrbL["VVerd"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Versickerungsmenge"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("VQsicker"), drvRrbL["VQsicker"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Volumen zu Beginn des Zeitraumes"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Vbeginn"), drvRrbL["Vbeginn"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Volumen am Ende des Zeitraumes"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Vende"), drvRrbL["Vende"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Niederschlag auf RRB"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("VQRdirekt"), rmInd.GetString("RRB"), drvRrbL["VQRdirekt"], 0, rmEinh.GetString("cbm"), 2, fontTxt, fontIndicies, FCE.nichtdefiniert);
          // This section heading uses FCE.nichtdefiniert, unlike the other headings, and has no
          // separator row before it.
          WriteCell(null, rmVar.GetString("Einstau-/Ueberstaustatistik"), 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Anzahl Einstauereignisse"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Nein"), drvRrbL["Nein"], 1, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Kalendertage mit Einstau"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Neind"), drvRrbL["Neind"], 1, rmEinh.GetString("d"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Einstaudauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Tein"), drvRrbL["Tein"], 1, rmEinh.GetString("h"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Anzahl Ueberlaufereignisse"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Nue"), drvRrbL["Nue"], 1, rmEinh.GetString("-"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Kalendertage mit Ueberlauf"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Nued"), drvRrbL["Nued"], 1, rmEinh.GetString("d"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Ueberlaufdauer"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Tue"), drvRrbL["Tue"], 1, rmEinh.GetString("h"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Maximaler Ueberlauf"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("QueMax"), drvRrbL["QueMax"], 2, rmEinh.GetString("l/s"), 2, fontTxt, FCE.nichtdefiniert);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Vorhandene Ueberlaufhaeufigkeit"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
          WriteCell(rmVar.GetString("Nvorh"), drvRrbL["Nvorh"], 2, rmEinh.GetString("1/a"), 2, fontTxt, FCE.nichtdefiniert, true);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);
          WriteCell(rmVar.GetString("Erforderliches Volumen"), null, 3, null, 1, fontTxt, FCE.nichtdefiniert, true);
          WriteCell(rmVar.GetString("Verf"), drvRrbL["Verf"], 0, rmEinh.GetString("cbm"), 2, fontTxt, FCE.nichtdefiniert, true);
          WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

          // Checked once per process row: when any CSB or AFS63 row exists for this basin, block 2
          // is closed and the load block is written, so with several process rows the load block
          // repeats for each.
          if (SgCSBoderAFS63Vorhanden(dsKosimProcess, (string)drvRrbB["Bezeichnung"], drvRrbB["ID"].ToString()))
          {
            EndDSDetails();
            // firstDS is passed by value here, so any change NewDSDetails makes to it inside
            // WriteSchmutzfrachtenToPdf does not reach this loop's variable.
            WriteSchmutzfrachtenToPdf(firstDS, dsKosimProcess, (string)drvRrbB["Bezeichnung"], drvRrbB["ID"].ToString());
          }
        }
        // The final separator and EndDSDetails close whichever block is open last: block 2, or the
        // load block if it was written.
        WriteCell(null, null, 3, null, 0, fontTxt, FCE.nichtdefiniert);

        EndDSDetails();
      }
    }

    /// <summary>
    /// Returns true at the first row of RRBProzessSGMJW for this run and basin ID whose
    /// Stoffgroesse equals the CSB or AFS63 resource string, and false when the view is empty or no
    /// row matches; it uses the same filter as WriteSchmutzfrachtenToPdf, so both see the same
    /// rows.
    /// </summary>
    private bool SgCSBoderAFS63Vorhanden(KosimProcess dsKosimProcess, string bezeichnung, string id)
    {
      string strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      strFilter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
      strFilter += " AND (ID = '" + id + "')";
      foreach(DataRowView drv in new DataView(dsKosimProcess.RRBProzessSGMJW, strFilter, "ID", DataViewRowState.CurrentRows))
      {
        // The cast expects Stoffgroesse to hold a string; a DBNull value throws
        // InvalidCastException.
        string sg = (string)drv["Stoffgroesse"];
        if (sg == Properties.Resources.CSB || sg == Properties.Resources.AFS63)
          return true;
      }
      return false;
    }


    /// <summary>
    /// Writes the load block. For each CSB or AFS63 row of this run and basin ID, it emits load and
    /// concentration for inflow, both throttle outflows and overflow. Rows for other substances are
    /// skipped.
    /// </summary>
    private void WriteSchmutzfrachtenToPdf(bool firstDS, KosimProcess dsKosimProcess, string bezeichnung, string id)
    {
      // The load block is opened with this method's own copy of firstDS.
      NewDSDetails(ref firstDS, bezeichnung, 3);
      string strFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      strFilter += " AND (IDRechenlauf = '" + idRL.ToString() + "')";
      strFilter += " AND (ID = '" + id + "')";
      foreach (DataRowView drv in new DataView(dsKosimProcess.RRBProzessSGMJW, strFilter, "ID", DataViewRowState.CurrentRows))
      {
        string sg = (string)drv["Stoffgroesse"];
        if (sg == Properties.Resources.CSB || sg == Properties.Resources.AFS63)
        {
          // SFue is unboxed straight to float, so the column must store System.Single; any other
          // boxed numeric type throws InvalidCastException, while the other values are passed on
          // as objects.
          float f = (float)drv["SFue"];
          // Only the first line differs by substance: its heading key is the AFS63 one for AFS63
          // rows and the CSB one otherwise.
          if (sg == Properties.Resources.AFS63)
          {
            WriteDetailLine("ProzessdatenAFS63", "Zulauffracht", "SFzu", drv["SFzu"], 0, "kg/a");
          }
          else
          {
            WriteDetailLine("ProzessdatenCSB", "Zulauffracht", "SFzu", drv["SFzu"], 0, "kg/a");
          }
          WriteDetailLine(null, "Zulaufkonzentration", "Czu", drv["Czu"], 1, "mg/l");
          // The overload with extra index text ("Dr1" or "Dr2") separates the two throttle
          // outflows, which share the symbols SFQdr and Cdr.
          WriteDetailLine(null, "Ablauffracht1", "SFQdr", "Dr1", drv["SFQdr1"], 0, "kg/a");
          WriteDetailLine(null, "Ablaufkonzentration1", "Cdr", "Dr1", drv["Cdr1"], 1, "mg/l");
          WriteDetailLine(null, "Ablauffracht2", "SFQdr", "Dr2", drv["SFQdr2"], 0, "kg/a");
          WriteDetailLine(null, "Ablaufkonzentration2", "Cdr", "Dr2", drv["Cdr2"], 1, "mg/l");
          // Uses the float already read into f rather than the row value, unlike the other lines.
          WriteDetailLine(null, "Ueberlauffracht", "SFue", f, 0, "kg/a");
          WriteDetailLine(null, "Ueberlaufkonzentration", "Cue", drv["Cue"], 1, "mg/l");
        }
      }
    }
  }
}
