/*
 * Runs a bulk evaluation over many database files and writes one CSV row per file. The constructor
 * loads the options file and creates the single DirectDatabase that every later open reuses.
 * SetVerzeichnis must run before Auswerten: it fills listDBFiles by opening each candidate file
 * and keeping those whose program info matches the configured database type. Auswerten reads the
 * view config for that type, builds the column list, queries each listed file, and writes the
 * results. Failures are reported through ErrorMessage rather than thrown, and FortschrittEvent
 * announces each file before its row is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Evdania.Extran.Database;
using Evdania.HE_Viewer.Controls;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
     public class MassenauswertungHelper
     {
          #region constants

          /// <summary>
          /// Names of the four built-in columns that ReadConfigFile always puts first. Auswerten
          /// fills Dateiname, RelDateipfad and Erstelldatum itself from the FileInfo. Information
          /// only receives exception text.
          /// </summary>
          internal const string StrDateiname = "Dateiname";
          internal const string StrRelDateipfad = "RelDateipfad";
          private const string StrErstelldatum = "Erstelldatum";
          private const string StrInformation = "Information";

          #endregion constants

          #region Delegate
          /// <summary>
          /// idbf receives the short file name (FileInfo.Name), not the full path.
          /// </summary>
          public delegate void FortschrittEventHandler(object sender, string idbf);

          /// <summary>
          /// Raised once for each listed file that still exists, just before that file's row is
          /// read.
          /// </summary>
          public event FortschrittEventHandler FortschrittEvent;
          #endregion Delegate

          #region member variables

          /// <summary>
          /// Die Auswertungsoptionen.
          /// </summary>
          private Massenauswertung optionen;

          /// <summary>
          /// Die Direktdatenbankverbindung.
          /// </summary>
          private DirectDatabase directDB = null;

          /// <summary>
          /// Die einzulesenden Dateien.
          /// </summary>
          private List<FileInfo> listDBFiles = null;

          /// <summary>
          /// Falls ein Fehler auftritt, wird dieser hier eingebettet.
          /// </summary>
          private string errorMessage = null;

          /// <summary>
          /// Das Verzeichnis
          /// </summary>
          private string verzeichnis;

          /// <summary>
          /// Deserialized from the view config by ReadConfigFile and passed to
          /// UpdateDatabase.OpenUpdated on every open of a database file.
          /// </summary>
          private Viewdefinition viewDef = null;

          /// <summary>
          /// Full path of "&lt;Datenbanktyp&gt;.view.config.xml" in the config subfolder next to
          /// the executing assembly. ReadConfigFile sets it and Auswerten tests it for existence.
          /// </summary>
          private string configFileName = null;

          /// <summary>
          /// Only its Massenauswertung list is used: the four built-in columns, followed by the
          /// columns read from the config file.
          /// </summary>
          private Viewdefinition currentViewDef = null;

          #endregion member variables

          #region properties
          /// <summary>
          /// Gibt eine aufgetretene Fehlermeldung zurück, oder null falls kein Fehler aufgetreten ist.
          /// </summary>
          public string ErrorMessage
          {
               // Null until the first SetVerzeichnis call, which resets it to an empty string.
               // Callers must therefore treat both null and empty as "no error".
               get { return errorMessage; }
          }
          #endregion properties

          #region private methods

          /// <summary>
          /// The null check means that raising the event with no subscriber does nothing.
          /// </summary>
          private void FireFortschrittEvent(string idbf)
          {
               if (FortschrittEvent != null)
               {
                    FortschrittEvent(this, idbf);
               }
          }

          #endregion private methods

          #region Public Methods

          /// <summary>
          /// Initialisiert die Instanz der Massenauswertung mit den Auswertungsoptionen.
          /// </summary>
          /// <param name="optionenDateiname">Die Optionsdatei</param>
          public MassenauswertungHelper(string optionenDateiname)
          {
               // The loaded options supply Datenbanktyp, Extension, MitUnterverzeichnissen and the
               // Erweitert columns that the other methods use.
               optionen = Massenauswertung.LoadFromFile(optionenDateiname);
               // One connection object is shared by scanning and evaluation. Each Open is paired
               // with a Close in a finally block, so every file starts from a closed connection.
               directDB = new DirectDatabase();
          }

          /// <summary>
          /// Setzt das Verzeichnis nach .idbf-Dateien.
          /// </summary>
          /// <param name="verzeichnis">Das Verzeichnis.</param>
          /// <returns>Anzahl gefundener Dateien, die dem Datenbanktyp aus der Optionsdatei entsprechen.-1 bei Fehler.</returns>
          public int SetVerzeichnis(string verzeichnis)
          {
               // Uses the database type, extension and recursion flag from the options file.
               return this.SetVerzeichnis(verzeichnis, this.optionen.Datenbanktyp, this.optionen.Extension, this.optionen.MitUnterverzeichnissen);
          }

          /// <summary>
          /// Setzt das Verzeichnis nach .idbf-Dateien.
          /// </summary>
          /// <param name="verzeichnis">Das Verzeichnis.</param>
          /// <returns>Anzahl gefundener Dateien, die dem Datenbanktyp aus der Optionsdatei entsprechen. -1 bei Fehler.</returns>
          public int SetVerzeichnis(string verzeichnis, string datenbanktyp, string dateiExtension, bool mitUnterverzeichnissen)
          {
               // Each call replaces the list and clears the error text, so results from an earlier
               // directory are discarded. The untrimmed argument is stored; Auswerten later uses
               // its length to cut relative paths.
               listDBFiles = new List<FileInfo>();
               errorMessage = string.Empty;
               this.verzeichnis = verzeichnis;
               // A null or blank directory returns 0 without an error message, whereas a missing
               // directory returns -1 and sets one.
               if (verzeichnis == null)
               {
                    return 0;
               }
               verzeichnis = verzeichnis.Trim();
               if (string.IsNullOrEmpty(verzeichnis))
               {
                    return 0;
               }

               // Verzeichnis.
               if (!Directory.Exists(verzeichnis))
               {
                    errorMessage = string.Format(Resources.VerzeichnisNichtGefunden, verzeichnis);
                    return -1;
               }
               DirectoryInfo directory = new DirectoryInfo(verzeichnis);

               // Dateiendung
               if (Enumerable.Contains(dateiExtension, '.'))
               {
                    // Keeps only the text after the last dot. For example, ".idbf" splits into ""
                    // and "idbf", leaving "idbf". This is why the search pattern is built without
                    // a dot.
                    string[] extensions = dateiExtension.Split('.');
                    if (extensions != null && extensions.Length > 0)
                    {
                         dateiExtension = extensions[extensions.Length - 1];
                    }
               }

               // Alle gefundenen Datenbanken des gewünschten Typen.
               FillListDBFilesFromFolder(directory, datenbanktyp, dateiExtension, mitUnterverzeichnissen);

               // No matching file sets an error message but still returns 0, not -1.
               if (listDBFiles.Count == 0)
               {
                    errorMessage = string.Format(Resources.MassenauswertungKeineDateien, datenbanktyp);
               }
               return listDBFiles.Count;
          }

          /// <summary>
          /// Liest alle Dateien aus einem Verzeichnis aus und schreibt sie in die Liste <see cref="listDBFiles"/>.
          /// </summary>
          /// <param name="directory">Das Verzeichnis.</param>
          /// <param name="datenbanktyp">Der Programmname der Datenbank.</param>
          /// <param name="dateiExtension">Die Dateiendung der einzulesenden Dateien ohne Punkt (idbf, i2d ...)</param>
          /// <param name="mitUnterverzeichnissen">Gibt an, ob auch die Unterverzeichnisse durchsucht werden sollen.</param>
          private void FillListDBFilesFromFolder(DirectoryInfo directory, string datenbanktyp, string dateiExtension, bool mitUnterverzeichnissen)
          {
               // The search pattern is "*" followed by the dot-less extension, for example
               // "*idbf".
               FileInfo[] files = directory.GetFiles("*" + dateiExtension);
               for (int iFile = 0; iFile < files.Length; iFile++)
               {
                    try
                    {
                         // A file qualifies only if it opens as a database and one of its program
                         // infos has Programm equal to datenbanktyp. The comparison is
                         // case-sensitive.
                         directDB.Open(files[iFile].FullName);
                         foreach (EvdaniaProgInfo progInfo in directDB.GetProgInfos())
                         {
                              if (progInfo.Programm.Equals(datenbanktyp))
                              {
                                   // richtige Datenbank gefunden
                                   listDBFiles.Add(files[iFile]);
                                   // Stops at the first matching program info, so each file is
                                   // added at most once.
                                   break;
                              }
                         }
                    }
                    catch (Exception)
                    {
                         // ungültiges Format
                         continue;
                    }
                    finally
                    {
                         directDB.Close();
                    }
               }

               // The scan is depth-first: a folder's own files are listed before those of its
               // subfolders.
               if (mitUnterverzeichnissen)
               {
                    // Unterverzeichnisse
                    try
                    {
                         // The try block covers the whole subfolder loop. An exception that
                         // escapes a subfolder's scan (for example from GetFiles, which is outside
                         // the per-file try) ends this loop, so later sibling folders are not
                         // scanned. Files already added stay in the list.
                         DirectoryInfo[] directories = directory.GetDirectories();
                         if (directories.Length > 0)
                         {
                              for (int iDirs = 0; iDirs < directories.Length; iDirs++)
                              {
                                   FillListDBFilesFromFolder(directories[iDirs], datenbanktyp, dateiExtension, mitUnterverzeichnissen);
                              }
                         }
                    }
                    catch (Exception)
                    {
                         // Verzeichnis zu tief
                    }
               }
          }

          /// <summary>
          /// Loads viewDef and rebuilds currentViewDef from the view config file for the configured
          /// database type. Only the main file's Massenauswertung columns are read here; Include
          /// nodes are resolved later in Auswerten.
          /// </summary>
          private void ReadConfigFile()
          {
               var assemblyDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
               string saveConfigFolder = Path.Combine(assemblyDirectory, "config");

               // Config für Viewer
               configFileName = Path.Combine(saveConfigFolder, this.optionen.Datenbanktyp + ".view.config.xml");

               Exception resultException = null;
               // When no config file exists for this database type, viewDef and currentViewDef
               // keep their previous values. Auswerten then stops without writing a CSV file.
               if (!File.Exists(configFileName))
               {
                    return;
               }
               string xmlString;
               System.Xml.XmlReader xmlReader = null;
               System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
               using (StreamReader reader = new StreamReader(configFileName))
               {
                    var configRessourceManager = Evdania.Viewer.Core.Properties.ConfigRessources.ResourceManager;

                    // Display texts are replaced in the raw text before any parsing, so both
                    // Deserialize and the XmlReader see the replaced version.
                    xmlString = Evdania.Gui.Controls.HelperClassGeneral.ReplaceDisplayTexts(reader.ReadToEnd(), configRessourceManager); // gesamte config-datei inkl. der Verzeichniskonfiguration
                    System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings() { ConformanceLevel = System.Xml.ConformanceLevel.Auto, IgnoreWhitespace = true, IgnoreComments = true };
                    // The reader is built over the in-memory string, so it stays usable after the
                    // using block closes the file.
                    xmlReader = System.Xml.XmlReader.Create(new StringReader(xmlString), xmlReaderSettings); // xml-reader anhand des inhalts der config
               }

               // erstellt die ViewDefinition-Instanz
               Viewdefinition.Deserialize(xmlString, out viewDef, out resultException);
               // lese Parameter für die Massenauswertung

               currentViewDef = new Viewdefinition();
               // A fresh list is built on every call. Because the built-ins are added first, the
               // CSV always starts with Dateiname, RelDateipfad, Erstelldatum and Information, in
               // that order.
               currentViewDef.Massenauswertung = new List<ViewdefinitionSpalte>();

               {
                    ViewdefinitionSpalte spalte = new ViewdefinitionSpalte();
                    spalte.Name = StrDateiname;
                    spalte.DisplayName = Resources.Dateiname;
                    // A single empty SQL expression marks the column as not SQL-backed. Auswerten
                    // fills such columns by name whenever the selected statement comes back empty.
                    spalte.Abfrage = new List<SingleSqlExpression> {new SingleSqlExpression() {Value = string.Empty}};
                    spalte.Visible = true;
                    currentViewDef.Massenauswertung.Add(spalte);
               }
               {
                    ViewdefinitionSpalte spalte = new ViewdefinitionSpalte();
                    spalte.Name = StrRelDateipfad;
                    spalte.DisplayName = Resources.RelativerDateipfad;
                    spalte.Abfrage = new List<SingleSqlExpression> {new SingleSqlExpression() {Value = string.Empty}};
                    spalte.Visible = true;
                    currentViewDef.Massenauswertung.Add(spalte);
               }
               {
                    ViewdefinitionSpalte spalte = new ViewdefinitionSpalte();
                    spalte.Name = StrErstelldatum;
                    spalte.DisplayName = Resources.Erstelldatum;
                    spalte.Abfrage = new List<SingleSqlExpression> { new SingleSqlExpression() { Value = string.Empty } };
                    spalte.Visible = true;
                    currentViewDef.Massenauswertung.Add(spalte);
               }
               {
                    ViewdefinitionSpalte spalte = new ViewdefinitionSpalte();
                    spalte.Name = StrInformation;
                    spalte.DisplayName = Resources.Information;
                    spalte.Abfrage = new List<SingleSqlExpression> { new SingleSqlExpression() { Value = string.Empty } };
                    // Information is hidden, so it is neither queried nor filled from the file. It
                    // still becomes a DataTable column and a CSV column, because those are built
                    // from all columns regardless of Visible.
                    spalte.Visible = false;
                    currentViewDef.Massenauswertung.Add(spalte);
               }

               try
               {
                    if (xmlReader != null)
                    {
                         // Dokument laden.
                         doc.Load(xmlReader);
                         // Für eine Massenauswertung benötigt man eigentlich nur eine Variable, für die MessageBox in der GUI
                         // alle Überschriften für die Dateiliste hinterlegen
                         System.Xml.XmlNodeList list = doc.SelectNodes("/Viewdefinition/Massenauswertung/Spalte");
                         if (list != null)
                         {
                              if (list.Count > 0)
                              {
                                   foreach (System.Xml.XmlNode xmlEntry in list)
                                   {
                                        ViewdefinitionSpalte spalte = new ViewdefinitionSpalte();
                                        // Name and DisplayName are required. If either is missing,
                                        // the resulting exception is swallowed by the catch below,
                                        // which stops loading at that entry; columns added before
                                        // it remain.
                                        spalte.Name = xmlEntry.Attributes["Name"].Value;
                                        spalte.DisplayName = xmlEntry.Attributes["DisplayName"].Value;
                                        spalte.Abfrage = SqlHelper.GetSqlStatements(xmlEntry.ChildNodes);

                                        // Visible is optional. bool.TryParse accepts "true" or
                                        // "false" in any letter case; a missing or unparseable
                                        // value leaves the default of a new ViewdefinitionSpalte.
                                        if (xmlEntry.Attributes["Visible"] != null)
                                        {
                                             bool visible = true;
                                             if (bool.TryParse(xmlEntry.Attributes["Visible"].Value, out visible))
                                             {
                                                  spalte.Visible = visible;
                                             }
                                        }
                                        currentViewDef.Massenauswertung.Add(spalte);
                                   }
                              }
                         }
                    }
               }
               catch (Exception)
               {
               }
               finally
               {
                    // Closed in finally, so the reader is released even when loading or parsing
                    // fails.
                    if (xmlReader != null)
                    {
                         xmlReader.Close();
                    }
               }
          }
          /// <summary>
          /// Requires a prior SetVerzeichnis call, since listDBFiles is null until then. It reads
          /// the config, types the columns from the first file, fills one row per existing file,
          /// updates an in-memory copy of the config's Massenauswertung node, and writes the CSV to
          /// csvDateiname.
          /// </summary>
          public void Auswerten(string csvDateiname)
          {
               ReadConfigFile();
               if (!File.Exists(configFileName))
               {
                    errorMessage = "Konfigurationsdatei nicht gefunden: " + configFileName;
                    return;
               }
               // Column order: the config columns (built-ins first), then one column for each
               // Erweitert entry from the options file.
               List<ViewdefinitionSpalte> spalten = new List<ViewdefinitionSpalte>();
               spalten.AddRange(currentViewDef.Massenauswertung);
               foreach (MassenauswertungErweitert erweitert in this.optionen.Erweitert)
               {
                    ViewdefinitionSpalte spalte = new ViewdefinitionSpalte();
                    spalte.TabellenDisplayName = erweitert.Tabelle;
                    spalte.Variablenname = erweitert.Element;
                    spalte.DisplayName = erweitert.Spalte;
                    spalte.Visible = true;
                    spalte.Name = erweitert.Name;
                    // Erweitert columns get an empty query. Unless their Name matches one of the
                    // built-in names, their cells therefore stay DBNull in the rows built below.
                    spalte.Abfrage = new List<SingleSqlExpression> { new SingleSqlExpression() { Value = string.Empty } };
                    spalte.IsViewSpalte = erweitert.IsViewSpalte;
                    spalte.UnitReference = erweitert.UnitReference;
                    spalte.Unit = erweitert.Unit;
                    
                    spalten.Add(spalte);
               }

               // Columns are keyed by spalte.Name. Two columns with the same Name make Columns.Add
               // throw DuplicateNameException.
               DataTable excelTable = new DataTable();
               excelTable.TableName = Resources.Massenauswertung;
               foreach (var spalte in spalten)
               {
                    DataColumn dc = new DataColumn();
                    // New DataColumns default to string. Only columns typed by the first-file pass
                    // below get another type.
                    dc.AllowDBNull = true;
                    dc.ColumnName = spalte.Name;
                    excelTable.Columns.Add(dc);
               }

               // The type pass runs only for the first existing file. Trace: on the first file,
               // anzFile 1 < 2 and the table has no rows, so the pass runs and anzFile becomes 2.
               // If that pass throws, anzFile goes back to 1, but the file's row is still added
               // afterwards, so Rows.Count is 1 and later files skip the pass.
               int anzFile = 1;
               foreach (var file in listDBFiles)
               {
                    if (file.Exists)
                    {
                         if ((anzFile++) < 2 && excelTable.Rows.Count == 0)
                         {
                              // den erste Wert nimmt den Typ für die Spalte
                              try
                              {
                                   UpdateDatabase.OpenUpdated(directDB, file.FullName, viewDef);
                                   foreach (var spalte in spalten)
                                   {
                                        if (spalte.Visible)
                                        {
                                             string abfrage = SqlHelper.GetSuitableSqlStatement(spalte.Abfrage, this.directDB.DbManagerType);
                                             if (!string.IsNullOrEmpty(abfrage))
                                             {
                                                  DbDataReader reader = directDB.ReadSelect(abfrage);
                                                  while (reader.Read())
                                                  {
                                                       // DataType can only be changed while the column
                                                       // holds no data, which is why this happens before
                                                       // the first row is added. If a query returns several
                                                       // rows, the last row's first field decides the type.
                                                       excelTable.Columns[spalte.Name].DataType = reader.GetFieldType(0);
                                                  }
                                             }
                                        }
                                   }
                              }
                              catch (Exception exp)
                              {
                                   Evdania.IO.Logger.Log.Message(exp);
                                   anzFile--;
                              }
                              finally
                              {
                                   directDB.Close();
                              }
                         }
                         // The progress event fires even if the type pass above failed for this
                         // file.
                         this.FireFortschrittEvent(file.Name);
                         {
                              DataRow newRow = excelTable.NewRow();
                              foreach (var spalte in spalten)
                              {
                                   if (spalte.Visible)
                                   {
                                        // Visible columns without a usable SQL statement are
                                        // filled by name from the FileInfo. Names other than the
                                        // three handled here are left DBNull.
                                        if (string.IsNullOrEmpty(SqlHelper.GetSuitableSqlStatement(spalte.Abfrage, this.directDB.DbManagerType)))
                                        {
                                             // eigenes auslesen
                                             switch (spalte.Name)
                                             {
                                                  case StrDateiname:
                                                       newRow[spalte.Name] = file.Name;
                                                       break;
                                                  case StrRelDateipfad:
                                                       // Cuts the scanned directory prefix off the file's
                                                       // folder. For example, with verzeichnis "C:\Daten"
                                                       // and folder "C:\Daten\A\B", the result is "\A\B". A
                                                       // file directly in the scanned folder gets an empty
                                                       // string.
                                                       string relPath = string.Empty;
                                                       if (file.DirectoryName.Length > this.verzeichnis.Length)
                                                       {
                                                            relPath = file.DirectoryName.Substring(this.verzeichnis.Length, file.DirectoryName.Length - this.verzeichnis.Length);
                                                       }
                                                       
                                                       newRow[spalte.Name] = relPath;
                                                       break;
                                                  case StrErstelldatum:
                                                       newRow[spalte.Name] = file.CreationTime;
                                                       break;
                                             }
                                        }
                                   }
                              }

                              try
                              {
                                   // Each file is reopened for its own row; for the first file
                                   // this is a second open after the type pass.
                                   UpdateDatabase.OpenUpdated(directDB, file.FullName, viewDef);
                                   foreach (var spalte in spalten)
                                   {
                                        if (spalte.Visible)
                                        {
                                             string abfrage = SqlHelper.GetSuitableSqlStatement(spalte.Abfrage, this.directDB.DbManagerType);
                                             if (!string.IsNullOrEmpty(abfrage))
                                             {
                                                  DbDataReader reader = directDB.ReadSelect(abfrage);
                                                  if (reader != null)
                                                  {
                                                       object resultValue = null;
                                                       while (reader.Read())
                                                       {
                                                            // Only the last row's first field is kept. An empty
                                                            // result leaves the cell DBNull, as does an empty
                                                            // string.
                                                            resultValue = reader.GetValue(0);
                                                       }
                                                       // A DBNull result also gives an empty ToString(), so
                                                       // it leaves the cell DBNull as well.
                                                       if (resultValue != null && resultValue.ToString().Length > 0)
                                                       {
                                                            newRow[spalte.Name] = resultValue;
                                                       }
                                                  }
                                             }
                                        }
                                   }
                              }
                              catch (Exception exp)
                              {
                                   // A failure while querying one file does not drop the file: its
                                   // row is still added with the cells filled so far, and the
                                   // exception message goes into the hidden Information column.
                                   Evdania.IO.Logger.Log.Message(exp);
                                   string excMessage = exp.Message;
                                   // Replacing CRLF with a space keeps the stored message free of
                                   // line breaks.
                                   if (excMessage.Contains("\r\n"))
                                   {
                                        excMessage = excMessage.Replace("\r\n", " ");
                                   }
                                   newRow[StrInformation] = excMessage;
                              }
                              finally
                              {
                                   directDB.Close();
                              }

                              excelTable.Rows.Add(newRow);
                         }
                    }
               }

               // Config für Viewer
               var xmlDoc = new System.Xml.XmlDocument();
               // The config is read and parsed again as a full XmlDocument, so its Include nodes
               // can be merged into it.
               System.Xml.XmlReader xmlReader = null;

               using (StreamReader reader = new StreamReader(configFileName))
               {
                    var configRessourceManager = Evdania.Viewer.Core.Properties.ConfigRessources.ResourceManager;
                    string xmlString = Evdania.Gui.Controls.HelperClassGeneral.ReplaceDisplayTexts(reader.ReadToEnd(), configRessourceManager); // gesamte config-datei inkl. der Verzeichniskonfiguration
                    System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings() { ConformanceLevel = System.Xml.ConformanceLevel.Auto, IgnoreWhitespace = true, IgnoreComments = true };
                    xmlReader = System.Xml.XmlReader.Create(new StringReader(xmlString), xmlReaderSettings); // xml-reader anhand des inhalts der config
               }

               System.Xml.XmlNode massenAuswert = null;
               if (xmlReader != null)
               {
                    // Dokument laden.
                    xmlDoc.Load(xmlReader);
                    System.Xml.XmlNode docVD = xmlDoc.SelectSingleNode("/Viewdefinition");
                    // include-knoten auflösen
                    System.Xml.XmlNodeList includeNodes = xmlDoc.SelectNodes("/Viewdefinition/Include");
                    // Embedded is true when the attribute is absent or exactly "true"; any other
                    // value turns it off. Every child of the included document's root element is
                    // appended under /Viewdefinition.
                    foreach (System.Xml.XmlNode node in includeNodes)
                    {
                         bool embedded = true;
                         if (node.Attributes["Embedded"] != null && node.Attributes["Embedded"].Value != "true")
                         {
                              embedded = false;
                         }

                         System.Xml.XmlDocument doc2 = ConfigFile.OpenXML(node.InnerText, embedded, false);
                         foreach (System.Xml.XmlNode nodeChild in doc2.DocumentElement.ChildNodes)
                         {
                              // Anhängen der Viewdefinitions-Knoten aus der eingebundenen Datei
                              System.Xml.XmlNode importNode = xmlDoc.ImportNode(nodeChild, true);
                              docVD.AppendChild(importNode);
                         }
                    }

                    // Looked up after the includes are merged. SelectSingleNode returns the first
                    // match, so a Massenauswertung node in the main file takes precedence over
                    // appended ones.
                    massenAuswert = xmlDoc.SelectSingleNode("/Viewdefinition/Massenauswertung");
               }

               // Without a Massenauswertung node that has at least one child, the node update
               // below is skipped. firstChild stays the fixed insertion point for new nodes.
               var firstChild = massenAuswert != null ? massenAuswert.FirstChild : null;

               // schaut ob für jedes Element ein XMLKnoten in der Config-Datei vorhanden ist
               if (firstChild != null)
               foreach (ViewdefinitionSpalte spalte in spalten)
               {
                    bool nodeAccess = false;
                    // Every child node must carry a Name attribute. The match is case-sensitive.
                    foreach (System.Xml.XmlNode node in massenAuswert.ChildNodes)
                    {
                         // Wenn die Spalte vorkommt, wird nur noch Visible überschrieben
                         if (node.Attributes["Name"].Value.Equals(spalte.Name))
                         {
                              if (node.Attributes["Visible"] == null)
                              {
                                   // Attribut noch anlegen
                                   System.Xml.XmlAttribute visAttribute = xmlDoc.CreateAttribute("Visible");
                                   node.Attributes.Append(visAttribute);
                              }
                              // bool.ToString() writes "True" or "False".
                              node.Attributes["Visible"].Value = spalte.Visible.ToString();
                              nodeAccess = true;
                              break;
                         }
                    }
                    if (!nodeAccess)
                    {
                         // keine Spalte in der Config gefunden, kopiert eine
                         string xml = spalte.Serialize();
                         System.Xml.XmlDocument docSpalte = new System.Xml.XmlDocument();
                         docSpalte.LoadXml(xml);
                         System.Xml.XmlNode spalteNode = docSpalte.SelectSingleNode("ViewdefinitionSpalte");
                         if (spalteNode != null)
                         {
                              // The config's first column node is cloned as a template, so the new
                              // node gets the element name used in the config. Attribute values
                              // are taken from the serialized column, and namespace declarations
                              // ("xmlns:" attributes) are not copied.
                              System.Xml.XmlNode newNode = massenAuswert.FirstChild.Clone();
                              List<string> attList = new List<string>();
                              foreach (System.Xml.XmlAttribute att in spalteNode.Attributes)
                              {
                                   attList.Add(att.Name);
                                   if (newNode.Attributes[att.Name] != null)
                                   {
                                        newNode.Attributes[att.Name].Value = att.Value;
                                   }
                                   else
                                   {
                                        if (!att.Name.StartsWith("xmlns:"))
                                        {
                                             System.Xml.XmlAttribute newAtt = xmlDoc.CreateAttribute(att.Name);
                                             newAtt.Value = att.Value;
                                             newNode.Attributes.Append(newAtt);
                                        }
                                   }
                              }

                              // Walks the clone's attributes by index and removes those whose
                              // names are not in attList.
                              int iAtts = 0;
                              do
                              {
                                   System.Xml.XmlAttribute att = newNode.Attributes[iAtts++];
                                   if (!attList.Contains(att.Name))
                                   {
                                        newNode.Attributes.Remove(att);
                                   }
                              }
                              while (iAtts < newNode.Attributes.Count);

                              // Each new node goes before the original first child, so new columns
                              // keep their spalten order ahead of the old ones. For example,
                              // inserting A and then B before F gives A, B, F.
                              massenAuswert.InsertBefore(newNode, firstChild);
                         }
                    }
               }

               // CSV-Datei schreiben
               CSVWriter writer = new CSVWriter(csvDateiname);
               foreach (var spalte in spalten)
               {
                    writer.Write(spalte.DisplayName);
               }
               writer.NextLine();
               foreach (DataRow row in excelTable.Rows)
               {
                    foreach (var spalte in spalten)
                    {
                         writer.Write(row[spalte.Name]);
                    }
                    writer.NextLine();
               }
               // Flush before Close so all buffered lines reach the file.
               writer.Flush();
               writer.Close();
          }

          #endregion

     }
}
