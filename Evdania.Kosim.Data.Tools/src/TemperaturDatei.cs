using Evdania.Kosim.Data.Tools.Properties;
using System;

namespace Evdania.Kosim.Data.Tools
{
  /// <summary>
  /// Klasse zum verarbeiten von Temperaturdatein
  /// </summary>
  public class TemperaturDatei : IDisposable
  {
    /// <summary>
    /// Gelesene Datei
    /// </summary>
    private string _datei;
    /// <summary>
    /// Ort der Temperaturmessung aus dieser Datei
    /// </summary>
    private string _ort;
    /// <summary>
    /// erstes Datum in der Datei
    /// </summary>
    private DateTime _begin;
    /// <summary>
    /// letztes Datum in der Datei
    /// </summary>
    private DateTime _end;
    /// <summary>
    /// Maximum über alle Temperaturwerte
    /// </summary>
    private double _maximum = double.MinValue;
    /// <summary>
    /// Minimum über alle Temperaturwerte
    /// </summary>
    private double _minimum = double.MaxValue;

    /// <summary>
    /// Konstruktor
    /// </summary>
    public TemperaturDatei(string datei)
    {
      _datei = datei;
    }

    /// <summary>
    /// Das Maximum der in den Dateien enthaltenen Temperaturen.
    /// </summary>
    public double Maximum => _maximum;

    /// <summary>
    /// erstes Datum der in den Temperaturdateien enthaltenen Datumswerte.
    /// </summary>
    public DateTime Begin => _begin;

    /// <summary>
    /// Das Minimum der in den Dateien enthaltenen Temperaturen.
    /// </summary>
    /// <remarks>Das Minimum ist erst nach Ende des
    /// Lesens aus einer oder mehreren Dateien verfügbar.</remarks> 
    public double Minimum => _minimum;

    /// <summary>
    /// letztes Datum der in den Temperaturdateien enthaltenen Datumswerte.
    /// </summary>
    public DateTime End => _end;

    /// <summary>
    /// der ort der Temperaturmessung
    /// </summary>
    public string Ort => _ort;

    /// <summary>
    /// liest die Temperaturdaten aus der angegebenen Datei
    /// </summary>
    public bool Read()
    {
      // Format errors and read failures propagate as exceptions; the method never returns false.
      using (var cr = new Evdania.IO.CSVReaderMitException(_datei))
      {
        // Datei absegnen
        string str = cr.ReadString();
        // The header is compared trimmed and case-insensitive; the version and Ort keys are not
        // trimmed.
        if (string.Compare(
          str.Trim(),
          "EVDANIA KOSIM TEMPERATURGANGLINIE",
          true) != 0)
          throw new Exception(Resources.NoKosimTempGanglinie + Environment.NewLine +
                  string.Format(Resources.DetailDateiError, "EVDANIA KOSIM TEMPERATURGANGLINIE", str));
        cr.NextLine();
        // Version absegnen
        str = cr.ReadString();
        if (string.Compare(
          str,
          "VERSION",
          true) != 0)
          throw new Exception(Resources.NoKosimTempGanglinie + Environment.NewLine +
                  string.Format(Resources.DetailDateiError, "VERSION", str));
        // versionsstring auslesen
        str = cr.ReadString();
        // Only version 7.8.1 is accepted; Version.ToString gives "7.8.1" for the comparison.
        string vstr = new Version(7, 8, 1).ToString();
        if (string.Compare(
          str,
          vstr,
          true) != 0)
          throw new Exception(string.Format(Resources.KosimTempGanglinieFalscheVersion, vstr));
        cr.NextLine();
        str = cr.ReadString();
        if (string.Compare(
          str,
          "Ort",
          true) != 0)
          throw new Exception(Resources.NoKosimTempGanglinie + Environment.NewLine +
                  string.Format(Resources.DetailDateiError, "Ort", str));
        // string ort einlesen und in ort speichern
        _ort = cr.ReadString();
        // Skips the rest of the Ort line, then the column header line.
        cr.NextLine();
        // und 'Datum' 'Temperatur' ueberlesen
        cr.NextLine();
        // Datum<TAB>Temp einlesen und pruefen
        bool first = true;
        // With no data rows Begin and End stay default and Maximum/Minimum keep their start values
        // double.MinValue and double.MaxValue.
        while (!cr.EOF)
        {
          // Each row overwrites _end, so after the loop it holds the last date; rows are not
          // checked for order.
          _end = cr.ReadDateTime();
          if (first)
          {
            _begin = _end;
            first = false;
          }
          double temp = cr.ReadDouble();
          // Starting at MinValue/MaxValue makes the first value set both limits.
          _maximum = System.Math.Max(temp, _maximum);
          _minimum = System.Math.Min(temp, _minimum);
          cr.NextLine();
        }// Ende while not EOF
      }// Ende using
      return true;
    }
    void IDisposable.Dispose()
    {
    }

  }
}
