/*
 * Declares the contracts that the viewer's optional plugins implement. Most of them take the open
 * DirectDatabase as their working context. ExtraFabrik creates these plugins by name from separate
 * DLLs.
 */
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Data.OleDb;
using Evdania.Extran.Database;
using System;

namespace Evdania.Viewer
{
  public interface ISimpleExtras
  {
    void DoWork();
  }

  public interface IExtras
  {
    DataTable GetTable(DirectDatabase datenbank);
    Form GetDialog(DirectDatabase datenbank);
    /// <summary>
    /// A null von or bis leaves that end of the time range open.
    /// </summary>
    DataTable GetTable(DirectDatabase datenbank, string was, DateTime? von, DateTime? bis);
    XmlNode GetYAchse(XmlNode achse);
  }

  /// <summary>
  /// The comparison that IMaximalauswertung.Start applies across the given files.
  /// </summary>
  public enum Vergleichsfunktion {Maximum, Minimum, Differenz, Summe, OTTKOE}

  public interface IMaximalauswertung
  {
    bool Start(string newFile, string program, string kommentar, System.Collections.Generic.List<string> files, Vergleichsfunktion funktion);
    bool NextFile();
  }

  public interface IAccessorKbs
  {
    void SetKBS(int authorityCode, DirectDatabase datenbank);
    /// <summary>
    /// Returns null when no value is available, as opposed to a valid code.
    /// </summary>
    int? GetKBS(DirectDatabase datenbank);
  }

  public interface IModellvergleichPropertyCheck
  {
    bool IsDependantProperty(string tableName, string propertyName);
  }

  public interface ICloseAndWork
  {
    void Run(string databasePath);
  }
}
