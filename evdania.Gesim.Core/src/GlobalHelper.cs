using System;
using System.IO;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Class for Functions using in Windows (.cs) Application and Windows (.dll) in the same time
    /// </summary>
    public class GlobalHelper
    {
        /// <summary>
        /// Identifier written into the CSV and text output.
        /// </summary>
        public const string KENNUNG_CSV = "EVDANIA GESIM 7.6";
        public const string KENNUNG_TXT = "EVDANIA GESIM 7.6";

        /// <summary>
        /// Returns gls-Output-File for Gesim
        /// </summary>
        /// <param name="strName">Name for Result</param>
        /// <param name="file">Input-File</param>
        /// <returns>Path+Name of gls file</returns>
        public static string GetGesimGlsOutputFile(string strName, string file)
        {
            // The result file goes next to the input file. A file without a directory part throws
            // in Path.Combine because GetDirectoryName returns null.
            return Path.Combine(Path.GetDirectoryName(file), strName + ".gls");
        }

        /// <summary>
        /// Returns csv-Output-File for Gesim
        /// </summary>
        /// <param name="strName">Name for Result</param>
        /// <param name="file">Input-File from CSVView</param>
        /// <returns>Path+Filename of csv-File</returns>
        public static string GetGesimCsvOutputFile(string strName, string file)
        {
            return Path.Combine(Path.GetDirectoryName(file), strName + ".csv");
        }


        /// <summary>
        /// Returns lfd-Input File for Gesim
        /// </summary>
        /// <param name="strName">Additional Term to use lfd-File from csv-File</param>
        /// <param name="file">csv-File from csv-Viewer</param>
        /// <returns></returns>
        public static string GetGesimLfdInputFile(string strName, string file)
        {
            string strBaseName = System.IO.Path.GetFileNameWithoutExtension(file);
            // Example: the file "a/run.csv" with strName "_x" gives "a/run_x.lfd".
            return Path.Combine(Path.GetDirectoryName(file), strBaseName + strName + ".lfd");
        }


        /// <summary>
        /// Gibt den Pfad + Namen für eine Datei zurück, die von GeSim als LGL-Statistikfile ausgegeben wird.
        /// </summary>
        /// <param name="strName">Zusatz für .lgl-Filename</param>
        /// <param name="file">Path für .lgl-File</param>
        /// <returns>Filename für LGL-Statistiken als String</returns>
        public static string GetGesimLGlOutputFile(string strName, string file)
        {
            string strBaseName = System.IO.Path.GetFileNameWithoutExtension(file);
            // The extension is ".klzc", not ".lgl".
            return Path.Combine(Path.GetDirectoryName(file), strBaseName + strName + ".klzc");

        }


    }
}
