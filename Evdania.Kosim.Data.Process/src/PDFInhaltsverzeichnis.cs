using System;
using System.Drawing;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Graphics.Shapes;



namespace Evdania.Kosim.Data.Process
{
  public class PDFInhaltsverzeichnis : PDFElement
  {
    RectangleF rcC1;
    RectangleF rcC2;

    String tableHeader;

    int iPage;
    protected int m_siteoffset;

    public PDFInhaltsverzeichnis (KosimProcess dsKosimProcess, int siteoffset)
    {
      posY = new float[11];
      dsStartY = 0;
      dsHeight = 0;
      InitRCs ();

      m_siteoffset = siteoffset;

      Print (dsKosimProcess);
    }

    #region InitRects
    void InitCols ()
    {
    }

    void InitRCs ()
    {
      heightTxt = PointToCm (fontTxt.Size + fontTxt.Size / 2f);

      rcHeader = dps;
      rcHeader.Height = PointToCm (fontTxtBold.Size + 18f);

      rcC1 = rcHeader;
      rcC1.X += PointToCm (4f);
      rcC1.Width = 12f;
      rcC1.Height = heightTxt;

      rcC2 = rcHeader;
      // The page-number column is two units wide and sits flush against the right edge of the
      // header, inset by four points.
      rcC2.X = rcHeader.Right - 2f - PointToCm(4f);
      rcC2.Width = 2f;
      rcC2.Height = heightTxt;
    }
    #endregion

    #region Print
    void Print (KosimProcess dsKosimProcess)
    {
      berichtsname = ProcessManager.rmStr.GetString("Inhaltsverzeichnis");
      tableHeader = berichtsname;

      iPage = 0;

      // With no entries no page is started, so no empty contents page is produced.
      if ((int)IVInfo.alIVInfo.Count > 0)
      {
        WritePdf (dsKosimProcess);
      } 
    }
    #endregion

    #region WritePdf
    void WritePdf (KosimProcess dsKosimProcess)
    {
      //  leitet neue Seite ein und Zeichnet Tabellenkopf, wenn eine neue Seite begonnen wird

      NewPageIV (ref iPage, tableHeader);

      //die ersten Eintraege sind schon generiert

      IVInfo.ReOrganisation (true);

      foreach (IVInfo ivInfo in IVInfo.alIVInfo)
      {
        // alten Beginn neuen Zeilen speichern
        NewDS ();

        WriteCell (ivInfo.berichtsname, 0, fontTxt);
        // Printed page number is the stored section page shifted by the offset minus one, e.g.
        // seitenzahl 3 with offset 5 prints 7.
        WriteCell ((ivInfo.seitenzahl + m_siteoffset - 1).ToString(), 1, fontTxt);

        //posi-Werte auf Zeilenende setzen, Beginn fuer alle Spalten auf eine Linie
        EndDS ();				// alte Zeile begrenzen
      }


      // Closes the last page, since EndPageIV otherwise runs only on a page break.
      EndPageIV ();
    }
    #endregion


    #region WriteCell
    ///<summary>
    ///Einzelnen Wert in Tabelle KM-Daten schreiben
    ///</summary>
    ///<param name="wert">Wert</param>
    ///<param name="colnr">Nummer der Spalte</param>
    ///<param name="font">Schrift zum Schreiben des Wertes</param>
    protected virtual void WriteCell (Object wert, int colnr, TrueTypeFont font)
    {
      switch (colnr)
      {
        case 0:
          page.Canvas.DrawTextBox (wert.ToString (), font, null, brushBlack,
                                   rcC1.Left, posY[colnr], rcC1.Width, rcC1.Height, 0, TextAlign.MiddleLeft);
          posY[colnr] += (rcC1.Height + PointToCm (2f));
          break;
        case 1:
          page.Canvas.DrawTextBox (wert.ToString (), font, null, brushBlack,
                                   rcC2.Left, posY[colnr], rcC2.Width, rcC2.Height, 0, TextAlign.MiddleRight);
          posY[colnr] += (rcC2.Height + PointToCm (2f));
          break;
      }
    }
    #endregion

    #region DrawTableBorder

    protected override void DrawTableBorder ()
    {
      // The border ends two points above the next row start, matching the gap WriteCell adds after
      // each cell.
      float posY1 = posDSy - PointToCm(2f);

      page.Canvas.DrawRectangle2 (penLineBold, null,
                                  dps.Left, dps.Top,
                                  dps.Width, posY1 - dps.Top);
    }
    #endregion

    #region NewDS
    // Ueberschriftenzeilenertsllung, pruefen ob der Platz ausreicht oder sprung auf neue Seite
    protected override void NewDS ()
    {
      // Uses the height of the previous row as the estimate for the next one, so a row taller than
      // its predecessor can run past the bottom before a page break is triggered.
      if ((posDSy + dsHeight + PointToCm (0f)) > (dps.Bottom))
      {
        //neue Seite einleiten, wenn in der alten Seite kein Platz mehr ist
        EndPageIV ();
        NewPageIV (ref iPage, tableHeader);
      }

      // Remembers where this row starts so EndDS can measure its height.
      dsStartY = posDSy;
    }
    #endregion

    #region EndDS
    //Aktuelle Zeile beenden
    protected override void EndDS ()
    {
      // Takes the end of the row from the column positions advanced by WriteCell.
      RefreshPosDSy (posY);

      // If the row start is below the new end position, the height is clamped to zero instead of
      // going negative.
      if (posDSy < dsStartY)
        dsHeight = 0;
      else
        dsHeight = posDSy - dsStartY;

      // Aligns every column to the lowest column end so the next row starts on one line.
      RefreshPosY (posDSy);
    }
    #endregion
  }
}
