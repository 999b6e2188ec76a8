using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania;
using Evdania.Kosim.Data.Tools.Properties;

namespace Evdania.Kosim.Data.Tools
{
  /// <summary>
  /// Static helpers only; every public method reports failure through its bool or null result and
  /// writes details to the optional DumpOutput, so callers never see the exceptions caught here.
  /// </summary>
  public class FileTools
  {
    #region oeffentliche methoden
    /// <summary>
    /// loescht die Datei an dem angegebenen Pfad
    /// ist eine Extension angegeben, wird die Datei vorher mit angehängter Extension gesichert
    /// z.B.: Eine Datei "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG" soll mit der Extension
    /// "BAK" gesichert werden so würde diese zunächst in eine Datei "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG.BAK"
    /// kopiert und anschließend die Datei "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG" gelöscht.
    /// gibt es in diesem Verzeichnis schon eine Datei mit dem genannte Namen wird jeweils eine Versionsnummer
    /// vor die angehängte Extension gesetzt z.B. .ERG1.BAK bzw .ERG2.BAK bis ein dateiname gefunden ist wo es noch keine Datei gibt
    /// Ist die Datei nicht vorhanden, gilt das als Erfolg.
    /// </summary>
    /// <param name="path">Datei und Verzeichnis an welchem sich die Datei befindet</param>
    /// <param name="extension">Dateiextension als String normalerweise ohne "."</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool ClearFile(string path, string extension,
      DumpOutput output)
    {
      // Stays false when the path cannot be turned into a FileInfo, so an invalid path fails even
      // though a missing file counts as success.
      bool bRes = false;
      FileInfo fileInfo = CreateFileInfo(path, output);
      if (fileInfo != null)
      {
        // Datei vorhanden ?
        if (fileInfo.Exists)
        {
          // An empty or null extension means delete without backup; the file is then removed with
          // no copy kept.
          if (!string.IsNullOrEmpty(extension))
            // Datei sichern mit angehaengter Extension
            bRes = BackupFile(fileInfo, extension, output);
          else
            bRes = true;
          // Datei loeschen
          if (bRes)
          {
            // Deletion only runs after a successful backup, so a failed copy never loses the
            // original.
            try
            {
              fileInfo.Delete();
            }
            catch (Exception exc)
            {
              TraceError(output, "ClearFile", exc.Message);
              bRes = false;
            }
          }
        }
        else
          bRes = true;// Datei nicht vorhanden gilt als erfolg
      }
      return bRes;
    }

    /// <summary>
    /// sichert die als path übergebene Datei als Kopie mit einer angehängten Extension
    /// z.B.: Eine Datei "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG" soll mit der Extension
    /// "BAK" gesichert werden so würde diese in eine Datei "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG.BAK"
    /// kopiert
    /// gibt es in diesem Verzeichnis schon eine Datei mit dem genannte Namen wird jeweils eine Versionsnummer
    /// vor die angehängte Extension gesetzt, z.B.: ERG1.BAK bzw ERG34.BAK, bis ein dateiname gefunden ist
    /// wo es noch keine Datei gibt
    /// </summary>
    /// <param name="path">Datei und Verzeichnis an welchem sich die Datei befindet</param>
    /// <param name="extension">Dateiextension als String</param>
    /// <param name="remove">true: Datei wird geloescht
    /// false: Datei bleibt vorhanden
    /// </param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool BackupFile(string path, string extension,
      bool remove, DumpOutput output)
    {
      // A missing file is reported as an error here, unlike ClearFile, which treats it as success.
      bool bRes = false;
      FileInfo fileInfo = CreateFileInfo(path, output);
      if (fileInfo != null)
      {
        // Datei vorhanden ?
        if (fileInfo.Exists)
        {
          // The backup copy is written first; with remove the original is deleted only when the
          // copy succeeded.
          bRes = BackupFile(fileInfo, extension, output);
          if (bRes && remove)
          {
            // Datei loeschen
            try
            {
              fileInfo.Delete();
              bRes = true;
            }
            catch (Exception exc)
            {
              TraceError(output, "BackupFile", exc.Message);
              bRes = false;
            }
          }
        }
        else
          TraceError(output, "BackupFile", "Datei " + path + " nicht vorhanden");
      }
      return bRes;
    }

    /// <summary>
    ///   ermittelt einen Namen für eine neue Datei für eine Sicherung
    ///   an den Dateinamen wird die Extension angehängt, z.B. wird aus
    ///   "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG" mit der Extension "BAK"
    ///   "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG.BAK"
    ///   gibt es in diesem Verzeichnis schon eine Datei mit dem genannte Namen wird jeweils eine 
    ///   Versionsnummer vor die angehängte Extension gesetzt z.B. .ERG1.BAK bzw .ERG2.BAK 
    ///   bis ein dateiname gefunden ist wo es noch keine Datei gibt
    /// </summary>
    /// <param name="path">Datei und Verzeichnis an welchem sich die Datei befindet</param>
    /// <param name="extension">Dateiextension als String normalerweise ohne "."</param>
    /// <returns>neuer Dateiname falls das nicht möglich ist null</returns>
    public static string FindNewFilename(string path,
     string extension)
    {
      // No output object is passed, so an invalid path just yields null without any error entry.
      FileInfo fileInfo = CreateFileInfo(path, null);
      if (fileInfo != null)
        return FindNewFilename(fileInfo, extension);
      return null;
    }

    /// <summary>
    /// gibt den übergebenen Dateinamen mit der neuen Dateierweiterung zurück
    /// </summary>
    /// <param name="path">aktueller Dateiname</param>
    /// <param name="extension">neue Dateierweiterung</param>
    /// <returns>Dateiname mit neuer Dateierweiterung oder null falls keine Erzeugung möglich ist</returns>
    public static string ReplaceExtension(string path, string extension)
    {
      FileInfo fileInfo = CreateFileInfo(path, null);
      if (fileInfo != null)
      {
        string pathwithoutext;
        // pathwithoutExt = Path bis einschließlich Filename
        if (!string.IsNullOrEmpty(fileInfo.Extension))
        {
          // LastIndexOf finds the last occurrence of the extension text, so an earlier match in
          // the folder path or a doubled extension stays untouched.
          int iInd = fileInfo.FullName.LastIndexOf(fileInfo.Extension);
          pathwithoutext = fileInfo.FullName.Remove(iInd);
        }
        else
          pathwithoutext = fileInfo.FullName;
        // The extension is joined with a dot, so it must be passed without a leading "."; "csv"
        // turns "C:\x\a.txt" into "C:\x\a.csv".
        return string.Format("{0}.{1}", pathwithoutext, extension);
      }
      return null;
    }

    /// <summary>
    /// Inserts "_" plus addition before the extension: "C:\x\a.txt" with "v2" gives
    /// "C:\x\a_v2.txt".
    /// </summary>
    public static string AddToFilename(string path, string addition)
    {
      FileInfo fileInfo = CreateFileInfo(path, null);
      if (fileInfo != null)
      {
        string pathwithoutext;
        if (!string.IsNullOrEmpty(fileInfo.Extension))
        {
          // Searches the original path string rather than FullName, so a relative path stays
          // relative in the result.
          int iInd = path.LastIndexOf(fileInfo.Extension);
          pathwithoutext = path.Remove(iInd);
        }
        else
          pathwithoutext = path;

        // fileInfo.Extension keeps its leading dot, so only the underscore is added by the format.
        return string.Format("{0}_{1}{2}", pathwithoutext, addition, fileInfo.Extension);
      }
      return null;
    }

    /// <summary>
    /// kopiert alle Dateien aus dem übergebenene quelldir in das zielverzeichnis 
    /// sollten die Unterverzeichnisse im zielverzeichnis noch nicht existieren werden Sie angelegt 
    /// es werden alle Dateien aus quelldir und den Unterverzeichnissen (rekursiv) im Ziel angelegt
    /// Bsp: 
    /// quellverzeichnis: C:\QuellVerzeichnis
    /// ist z.B wie folgt aufgebaut
    /// C:\QuellVerzeichnis\File1.txt
    /// C:\QuellVerzeichnis\SubDir1\File4.txt
    /// - zirlverzeichnis: C:\Zielverzeichnis Result
    /// 
    /// =>
    /// C:\Zielverzeichnis
    /// File1.txt (entspricht C:\QuellVerzeichnis\File1.txt)
    /// SubDir1\File4.txt (entspricht C:\QuellVerzeichnis\SubDir1\File4.txt)
    /// </summary>
    /// <param name="sourceDirInfo">Quellverzeichnis</param>
    /// <param name="targetDirInfo">Zielverzeichnis</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool CopyDirectory(DirectoryInfo sourceDirInfo, DirectoryInfo targetDirInfo,
      DumpOutput output)
    {
      // Both containment checks also match equal folders, so these are rejected too.
      bool bRes = false;
      // prüfen ob targetDirInfo Unterverzeichnis von sourceDirInfo ist
      if (!IsSubDir(sourceDirInfo, targetDirInfo))
      {
        // prüfen ob sourceDirInfo Unterverzeichnis von targetDirInfo ist
        if (!IsSubDir(targetDirInfo, sourceDirInfo))
        {
          try
          {
            // Dateinamen im Verzeichnis mit Pfad
            List<string> lstFiles = sourceDirInfo.GetFiles().Select(fi => fi.FullName).ToList();
            // A source folder without files of its own only gets its target folder created, so
            // its subfolders are still visited.
            bool bCreated;
            if (lstFiles.Count == 0 ? CheckAndCreateDirectory(targetDirInfo, output, out bCreated)
              : CopyFiles(true, null, lstFiles, targetDirInfo, output))
            {
              // From here a failing subfolder only clears the result; the remaining subfolders are
              // still copied.
              bRes = true;
              foreach (DirectoryInfo subDirInfo in sourceDirInfo.GetDirectories())
              {
                string subDir = string.Empty;
                // The last path segment of the source subfolder becomes the name of the target
                // subfolder.
                if (GetLastSubDir(subDirInfo, ref subDir))
                {
                  if (!CopyDirectory(subDirInfo, new DirectoryInfo(Path.Combine(targetDirInfo.FullName, subDir)),
                    output))
                    bRes = false;// einer der unterverzeichnisse ist fehl geschlagen
                }
              }
            }
            else
              TraceError(output, "CopyFiles", "Quellverzeichnis (" + sourceDirInfo.FullName +
                ") nicht vorhanden!");
          }
          catch (Exception exc)
          {
            TraceError(output, "CopyDirectory", exc.Message);
            bRes = false;
          }
        }
        else
          TraceError(output, "CopyFiles", "Quellverzeichnis (" + sourceDirInfo.FullName +
            ") darf kein Unterverzeichnis von Zielverzeichnis (" + targetDirInfo.FullName + ") sein !");
      }
      else
        TraceError(output, "CopyFiles", "Zielverzeichnis (" + targetDirInfo.FullName +
            ") darf kein Unterverzeichnis von Quellverzeichnis (" + sourceDirInfo.FullName + ") sein !");
      return bRes;
    }

    /// <summary>
    /// kopiert Dateien aus dem lstFilenames im Verzeichnis sourceDir in das Zielverzeichnis 
    /// alle Dateien müssen im Verzeichnis sourceDir vorhanden sein die Dateien im Ziel
    /// haben dieselben Namen wie im quellverzeichnis
    /// </summary>
    /// <param name="sourceDirInfo">Verzeichnis aus welchem kopiert werden soll</param>
    /// <param name="lstFileNames">Dateinamen der zu kopierenden Dateien im Quellverzeichnis</param>
    /// <param name="targetDirInfo">Verzeichnis in welches kopiert werden soll</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool CopyFiles(DirectoryInfo sourceDirInfo, List<string> lstFileNames,
      DirectoryInfo targetDirInfo, DumpOutput output)
    {
      // Paths are compared as exact strings, so different spellings of the same folder pass this
      // check.
      bool bRes = false;
      // Quell und Zielverzeichnis nicht gleich?
      if (sourceDirInfo.FullName != targetDirInfo.FullName)
      {
        // Quellverzeichnis da ?
        if (sourceDirInfo.Exists)
        {
          // pathes=false: lstFileNames holds bare names that are combined with the source folder.
          bRes = CopyFiles(false, sourceDirInfo.FullName, lstFileNames, targetDirInfo, output);
        }
        else
          TraceError(output, "CopyFiles", "Verzeichnis " + sourceDirInfo.FullName +
            " nicht gefunden!");
      }
      else
        TraceError(output, "CopyFiles", "Quell und Ziel Verzeichnis gleich (" + sourceDirInfo.FullName + ")!");
      return bRes;
    }
    /// <summary>
    /// kopiert Dateien (komplett als Pfad mit Dateinamen angegeben) in ein Zielverzeichnis 
    /// </summary>
    /// <param name="lstPathes">Dateinamen der zu kopierenden Dateien mit kompletten Pfad  im Dateinamen </param>
    /// <param name="targetDirInfo">Zielverzeichnis</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool CopyFiles(List<string> lstPathes, DirectoryInfo targetDirInfo,
      DumpOutput output)
    {
      return CopyFiles(true, null, lstPathes, targetDirInfo, output);
    }

    /// <summary>
    /// kopiert Dateien (mit bestimmten "Filter" auf Dateien welche kopiert wird) 
    /// aus einem Verzeichnis (ohne Unterverzeichnisse) in ein Zielverzeichnis 
    /// </summary>
    /// <param name="sourceDirInfo">Quellverzeichnis</param>
    /// <param name="pattern">Suchmuster (z.B. *.txt) als Filter für Dateien welche kopiert werden </param>
    /// <param name="targetDirInfo">Zielverzeichnis</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool CopyFiles(DirectoryInfo sourceDirInfo, string pattern,
      DirectoryInfo targetDirInfo, DumpOutput output)
    {
      // Only the top level of the source folder is searched; subfolders are not included.
      bool bRes = false;
      // Quell und Zielverzeichnis nicht gleich?
      if (sourceDirInfo.FullName != targetDirInfo.FullName)
      {
        // Quellverzeichnis da ?
        if (sourceDirInfo.Exists)
        {
          try
          {
            string[] files = Directory.GetFiles(sourceDirInfo.FullName, pattern);
            // No match for the pattern counts as failure, not as an empty successful copy.
            if (files.Length != 0)
              bRes = CopyFiles(true, null, files.ToList<string>(), targetDirInfo, output);
            else
              TraceError(output, "CopyFiles", "Im Verzeichnis " + sourceDirInfo.FullName +
                " keine Dateien die " + pattern + " entsprechen gefunden!");
          }
          catch (Exception exc)
          {
            TraceError(output, "CopyFiles", exc.Message);
          }
        }
        else TraceError(output, "CopyFiles", "Quellverzeichnis (" + sourceDirInfo.FullName +
          ") nicht vorhanden!");
      }
      else
        TraceError(output, "CopyFiles", "Zielverzeichnis und Quellverzeichnis gleich (" + sourceDirInfo.FullName + ")!");
      return bRes;
    }

    /// <summary>
    /// kopiert die Datei sourceFileName im Verzeichnis directoryName in die Datei targetFileName
    /// im selben Verzeichnis, eine vorhandene Zieldatei wird überschrieben
    /// </summary>
    /// <param name="directoryName">Das Verzeichnis wohin kopiert werden soll</param>
    /// <param name="sourceFileName">gibt Dateiname ohne Verzeichnisnamen </param>
    /// <param name="targetFileName">Kopierte Datei ohne Verzeichnis</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool CopyFile(string directoryName, string sourceFileName,
      string targetFileName, DumpOutput output)
    {
      // Source and target are in the same folder; the private overload rejects identical names.
      return CopyFile(directoryName, sourceFileName, directoryName, targetFileName, output);
    }

    /// <summary>
    /// extrahiert aus dem Verzeichnisnamen das Verzeichnis bis und mit subDir
    /// </summary>
    /// <param name="fullDir">Gesamtes Verzeichnis</param>
    /// <param name="subDir">Verzeichnis (nur einfacher Name ohne .Getrennt) letztes in  fullDir aus welchem das gesamte Verzeichnis extrahiert werden soll</param>
    /// <param name="resultDir">resultierendes Verzeichnis</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    public static bool GetDirectory(string fullDir, string subDir, ref string resultDir)
    {
      bool bRes = false;
      FileInfo fileInfo = CreateFileInfo(fullDir, null);
      if (fileInfo != null)
      {
        // The match is case-insensitive and takes the last occurrence; "C:\Data\Run\Out" with
        // "run" gives "C:\Data\Run".
        int iInd = fileInfo.FullName.ToUpper().LastIndexOf(subDir.ToUpper());
        if (iInd != -1)
        {
          bRes = true;
          // The cut keeps subDir itself, with its original casing from FullName.
          resultDir = fileInfo.FullName.Substring(0, iInd + subDir.Length);
        }
      }
      return bRes;
    }
    #endregion
    #region private methoden
    /// <summary>
    /// kopiert die Datei aus dem Verzeichnis "sourceDirName" Datei "sourceFileName" in das Zielverzeichnis
    /// targetDirName Datei targetFileName, eine vorhandene Zieldatei wird überschrieben
    /// Falls sourceDirName leer ist wird ausschließlich von sourceFileName ausgegangen
    /// Falls sourceFileName mit Verzeichnisnamen belegt ist wird sourceDirName ignoriert
    /// </summary>
    /// <param name="sourceDirName">Falls dieses zu verwendende Verzeichnis leer ist wird von sourceFileName 
    /// ausgegangen</param>
    /// <param name="sourceFileName">Dateiname ohne Verzeichnisnamen oder mit Verzeichnisnamen falls sourceDirName leer ist </param>
    /// <param name="targetDirName">Falls dieses zu verwendende Verzeichnis leer ist wird targetFileName 
    /// mit Verzeichnis verwendet</param>
    /// <param name="targetFileName">Kopierte Datei ohne Verzeichnis</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    private static bool CopyFile(string sourceDirName, string sourceFileName,
      string targetDirName, string targetFileName, DumpOutput output)
    {
      bool bRes = false;
      try
      {
        string strSourcePath;
        // An empty source folder means sourceFileName already carries the full path.
        if (string.IsNullOrEmpty(sourceDirName))
          // im sourceFileName steht Verzeichnis mit drin
          strSourcePath = sourceFileName;
        else
          strSourcePath = Path.Combine(sourceDirName, sourceFileName);
        string strTargetPath;
        if (string.IsNullOrEmpty(targetDirName))
          // im targetFileName steht Verzeichnis mit drin
          strTargetPath = targetFileName;
        else
          strTargetPath = Path.Combine(targetDirName, targetFileName);
        // keine Kopie auf sich selbst versuchen
        if (strSourcePath != strTargetPath)
        {
          FileInfo fileInfo = CreateFileInfo(strSourcePath, output);
          if (fileInfo != null)
          {
            // soll zu kopiernde Datei existieren
            if (fileInfo.Exists)
            {
              // Copy overwrites an existing target file.
              bRes = CopyFile(fileInfo, strTargetPath, true, output);
            }
            else
              TraceError(output, "CopyFile", "Datei " + strSourcePath + " nicht gefunden!");
          }
        }
        else
          TraceError(output, "CopyFile", "Ziel- und Quelldatei gleich (" + strSourcePath + ")!");
      }
      catch (Exception exc)
      {
        TraceError(output, "CopyFile", exc.Message);
        bRes = false;
      }
      return bRes;
    }

    /// <summary>
    /// kopiert Dateien in das Zielverzeichnis targetDirInfo
    /// Falls pathes true ist, wird das Verzeichnis
    /// in sourceDirName ingnoriert und mit den Pfaden aus 
    /// lstFiles wird von einer abweichenden quelle gearbeitet, falls
    /// pathes=false ist wird von einem Quellverzeichnis
    /// sourceDirName ausgegangen.
    /// Im Falle pathes==true wird der Pfad aufgrund von lstFiles
    /// analysiert im Falle pathes == false wird sourcDirName benützt
    /// </summary>
    /// <param name="pathes"><paramref name="lstFiles"/> enthält Dateinamen
    /// mit vollem Pfad</param>
    /// <param name="sourceDirName">Quelldirectory</param>
    /// <param name="lstFiles">Die anzulegenden Dateien mit vollständigem
    /// Dateinamen falls <paramref name="pathes"/> true ist oder 
    /// nur mit Dateinamen wenn <paramref name="pathes"/>  false ist</param>
    /// <param name="targetDirInfo">Das Verzeichnis wohin 
    /// kopiert werden soll</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt 
    /// realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns><list type="table">
    /// <listheader><term>	Wert </term>
    /// <description> 	Bedeutung</description></listheader>
    /// <item><term>true</term>
    /// <description>	Kopieren hat funktioniert</description></item>
    /// <item><term>false</term>
    /// <description>	Fehler: Details im Output</description></item>
    /// </list></returns>
    private static bool CopyFiles(bool pathes, string sourceDirName,
      List<string> lstFiles, DirectoryInfo targetDirInfo, DumpOutput output)
    {
      bool bRes = false;
      // An empty list is reported as an error and returns false.
      if (lstFiles.Count > 0)
      {
        bool bCreated = false;
        // bCreated records whether this call made the target folder, so only such a folder is
        // removed on failure.
        if (CheckAndCreateDirectory(targetDirInfo, output, out bCreated))
        {
          try
          {
            string targetDirectory = targetDirInfo.FullName;
            // Starts true and the first failing file sets it false and stops the loop; files
            // copied before that remain unless the folder is removed below.
            bRes = true; // alle Dateien müssen kopiert werden
            foreach (string strFileName in lstFiles)
            {
              string strFullFilename;
              if (pathes)
                strFullFilename = strFileName;
              else
                strFullFilename = Path.Combine(sourceDirName, strFileName);
              FileInfo fileInfo = CreateFileInfo(strFullFilename, output);
              if (fileInfo != null)
              {
                if (fileInfo.Exists)
                {
                  // kopiert auf sich selbst wird ignoriert
                  if (fileInfo.DirectoryName != targetDirectory)
                  {
                    string strTargetFilename;
                    if (pathes)
                      strTargetFilename = Path.Combine(targetDirectory, fileInfo.Name);
                    else
                      strTargetFilename = Path.Combine(targetDirectory, strFileName);
                    if (!CopyFile(fileInfo, strTargetFilename, true, output))
                    {
                      // ein Kopien fehlgeschlagen
                      bRes = false;
                      break;
                    }
                  }
                  else
                  {
                    TraceError(output, "CopyFiles", "Datei " +
                      strFullFilename +
                    " kann nicht im selben Zielverzeichnis kopiert werden!");
                    bRes = false;
                    break;
                  }
                }
                else
                {
                  TraceError(output, "CopyFiles", "Datei " +
                    strFullFilename +
                 " nicht gefunden!");
                  bRes = false;
                  break;
                }
              }
            }// ende foreach
          }
          catch (Exception exc)
          {
            TraceError(output, "CopyFiles", exc.Message);
            bRes = false;
          }
          finally
          {
            // falls es nicht klappt Zielverzeichnis wieder löschen falls wir es selber erzeugt haben
            if (bCreated && !bRes)
            {
              RemoveDirectory(targetDirInfo, output);
            }
          }
        }
      }
      else TraceError(output, "CopyFiles", "Keine Dateien zu kopieren!");
      return bRes;
    }

    /// <summary>
    /// erzeugt eine entsprechende Backup-Datei mit angehängter Extension
    /// </summary>
    /// <param name="fi">Datei</param>
    /// <param name="extension">anzuhängende Extension</param>
    /// <param name="output"> hier Fehler rein</param>
    private static bool BackupFile(FileInfo fi, string extension,
      DumpOutput output)
    {
      bool bRes = false;
      // The chosen name does not exist at the time of the check; the copy below does not
      // overwrite, so a file created in between makes it fail.
      string strNewFilename = FindNewFilename(fi, extension);
      try
      {
        // CopyTo without overwrite throws if the name is taken, which is caught and returned as
        // false.
        fi.CopyTo(strNewFilename);
        bRes = true;
      }
      catch (Exception exc)
      {
        TraceError(output, "BackupFile", exc.Message);
      }
      return bRes;
    }

    /// <summary>
    /// kopiert die Datei fi in die Datei targetPath
    /// </summary>
    /// <param name="fi">Aktuelle Datei als FileInfo</param>
    /// <param name="targetPath">Zieldateiname</param>
    /// <param name="overwrite">true bei überschreiben</param>
    /// <param name="output">hier Fehler rein</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    private static bool CopyFile(FileInfo fi, string targetPath, bool overwrite,
      DumpOutput output)
    {
      bool bRes = false;
      try
      {
        // Always overwrites; the overwrite parameter has no effect on this call.
        fi.CopyTo(targetPath, true);
        bRes = true;
      }
      catch (Exception exc)
      {
        TraceError(output, "CopyFile", exc.Message);
      }
      return bRes;
    }

    /// <summary>
    ///   ermittelt für die übergebene Datei einen Namen für eine neue Datei für eine Sicherung
    ///   an den Dateinamen wird die Extension angehängt, z.B. wird aus
    ///   "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG" mit der Extension "BAK"
    ///   "C:\ProgramData\Kosim\Data\AT_RES.ORG.ERG.BAK"
    ///   gibt es in diesem Verzeichnis schon eine Datei mit dem genannte Namen wird jeweils eine 
    ///   Versionsnummer vor die angehängte Extension gesetzt z.B. .ERG1.BAK bzw .ERG2.BAK 
    ///   bis ein dateiname gefunden ist wo es noch keine Datei gibt
    /// </summary>
    /// <param name="fi">für diese Datei wird ein Name ermittelt</param>
    /// <param name="extension">Dateiextension als String normalerweise ohne "."</param>
    /// <returns>neuer Dateiname</returns>
    private static string FindNewFilename(FileInfo fi,
        string extension)
    {
      string strNewName = null;
      // The full path of the source file; the number and extension are appended to it.
      string strFullName = fi.FullName;
      // The number starts at 1 when the file's extension equals the given one, otherwise the first
      // try is the plain appended name.
      int iExt = (fi.Extension == extension ? 1: 0);
      FileInfo fiNew = null;
      do
      {
        // Example for "a.ERG" with "BAK": a.ERG.BAK, then a.ERG1.BAK, a.ERG2.BAK until a free name
        // is found.
        if (iExt > 0)
          strNewName = string.Format("{0}{1}.{2}", strFullName, iExt, extension);
        else
          strNewName = string.Format("{0}.{1}", strFullName, extension);
        ++iExt;
        fiNew = new FileInfo(strNewName);
      } while (fiNew.Exists);
      return strNewName;
    }

    /// <summary>
    /// löscht das Verzeichnis mit allen enthaltenen Dateien und Unterverzeichnissen
    /// </summary>
    /// <param name="dirInfo">zu löschendes Verzeichnis</param>
    /// <param name="output">Ausgabe falls Sie gewünscht wird</param>
    /// <returns>true falls das Verzeichnis gelöscht werden konnte
    /// sonst false</returns>
    public static bool RemoveDirectory(DirectoryInfo dirInfo, DumpOutput output)
    {
      bool bRes = false;
      // Refresh drops cached state so Delete acts on the folder as it is now.
      dirInfo.Refresh();
      try
      {
        // Recursive delete removes all files and subfolders.
        dirInfo.Delete(true);
        bRes = true;
      }
      catch (Exception exc)
      {
        TraceError(output, "ClearDirectory", exc.Message);
      }
      return bRes;
    }

    /// <summary>
    /// es wird geprüft, ob das Verzeichnis schon vorhanden ist, falls nicht wird versucht es zu erzeugen
    /// <paramref name="bCreated"/> ist true wenn das Verzeichnis hier neu erzeugt wurde
    /// </summary>
    /// <param name="dirInfo">Verzeichnis</param>
    /// <param name="output">im Fehlerfall rein geschrieben</param>
    /// <param name="bCreated"><paramref name="bCreated"/> true ist wenn
    /// das Verzeichnis von solchen neu erzeugt wurde false wenn das
    /// Verzeichnis schon vorher vorhanden und nicht neu erzeugt wurde 
    /// Im Fehlerfall ist der Wert unerheblich</param>
    /// <returns><list type="table">
    /// <listheader><term>	Wert</term>
    /// <description> 	Bedeutung</description></listheader>
    /// <item><term>true</term>
    /// <description>	erfolgreich</description></item>
    /// <item><term>false</term>
    /// <description>	Fehler im Detail in <paramref name="output"/></description></item>
    /// </list></returns>
    private static bool CheckAndCreateDirectory(DirectoryInfo dirInfo,
      DumpOutput output, out bool bCreated)
    {
      bool bRes = false;
      // Refresh so an Exists value cached before the copy does not skip creation.
      dirInfo.Refresh();
      // existiert Verzeichnis ?
      if (dirInfo.Exists)
      {
        bRes = true;
        bCreated = false;
      }
      else
      {
        // Verzeichnis erst anlegen
        try
        {
          // Create also makes missing parent folders.
          dirInfo.Create();
          bRes = true;
          bCreated = true;
        }
        catch (Exception exc)
        {
          TraceError(output, "CheckAndCreateDirectory", exc.Message);
          bCreated = false;
        }
      }
      return bRes;
    }
    /// <summary>
    /// für den Pfad path wird ein FileInfo-Objekt zurückgegeben
    /// falls beim erstellen ein Exception auftritt wird null zurückgegeben
    /// </summary>
    /// <param name="path">für diesen Pfad mit Dateinamen wir ein FileInfo-Objekt erstellt</param>
    /// <param name="output">falls dieser Parameter mit DumpOutput-Objekt realisiert wird werden die Fehler in dieses Objekt geschrieben</param>
    /// <returns>falls die FileInfo-Objekterzeugung erfolgreich war wird diese zurückgegeben
    /// sonst null</returns>
    private static FileInfo CreateFileInfo(string path, DumpOutput output)
    {
      try
      {
        // Only constructs the object; the file need not exist. Bad path formats throw and lead to
        // null.
        return new FileInfo(path);
      }
      catch (Exception exc)
      {
        TraceError(output, "CreateFileInfo", exc.Message);
      }
      return null;
    }

    /// <summary>
    /// ermittelt aus den übergebenden dirInfo den letzten Teil des Verzeichnispfades
    /// und gibt diesen über subDir zurück
    /// </summary>
    /// <param name="dirInfo">für dieses Verzeichnis wird der Name ermittelt</param>
    /// <param name="subDir">enthält nach Aufruf den letzten untergeordneten Teil des Verzeichnispfades</param>
    /// <returns>true bei Erfolg
    /// false sonst</returns>
    private static bool GetLastSubDir(DirectoryInfo dirInfo, ref string subDir)
    {
      string left= string.Empty;
      // Splits the full path at the directory separator to get the last segment as subDir.
      return StringExtension.Split(dirInfo.FullName, Path.DirectorySeparatorChar, false, ref left, ref subDir);
    }

    /// <summary>
    /// prüft ob das 2. Verzeichniss gleich dem ersten oder ein Unterverzeichnis des ersten ist
    /// </summary>
    /// <param name="firstDirInfo">erstes Verzeichnis</param>
    /// <param name="secondDirInfo">zweites Verzeichnis</param>
    /// <returns>true wenn secondDirInfo gleich firstDirInfo oder Unterverzeichnis von firstDirInfo ist
    /// false bei allem anderen</returns>
    private static bool IsSubDir(DirectoryInfo firstDirInfo, DirectoryInfo secondDirInfo)
    {
      // prüfen ob secondDirInfo mit firstDirInfo beginnt
      string firstDir = firstDirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
      string secondDir = secondDirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
      return secondDir.StartsWith(firstDir, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// falls output nicht null ist fehler in dieses schreiben
    /// </summary>
    /// <param name="output">gibt es null setzt die Funktion nichts ab</param>
    /// <param name="method">Name der methode für den Log-Eintrag</param>
    /// <param name="message">Nachricht im Logeintrag</param>
    private static void TraceError(DumpOutput output, string method, string message)
    {
      // Without an output object errors are silently dropped.
      if (output != null)
        output.WriteError(method, message);
    }
    #endregion
  }// Ende FileTools
}
