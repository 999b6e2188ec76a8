/*
 * Reads and writes the CSV variant of the ISYBAU96 import format in iso-8859-1 (Latin-1) encoding,
 * working on the file held in fiFile. The constructor sets the extension to kdtc before calling
 * Extension(), so that call already sees the CSV extension. Read checks the leading identifier
 * string and returns early if it differs, then reopens the file and walks its lines. Write emits
 * the identifier line followed by a VERSION line carrying the version text and the major, minor
 * and build numbers.
 */
using System;
using System.Text;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
    /// <summary>
    /// Klasse zum Handling von CSV
    /// formatierten ISYBAU96 Dateien
    /// </summary>
    class CSVManager :FormatManager
    {
        /// <summary>
        /// Konstruktor CSVManager
        /// </summary>
        /// <param name="manager">der Manager</param>
        internal CSVManager(ref ImportISYBAU96Manager manager)
        {
            extension = "kdtc";
            this.manager = manager;
            Extension();
        }

        private bool withHeader = true;

        /// <summary>
        /// hat header setzen / abfragen
        /// </summary>
        public bool WithHeader
        {
            get
            {
                return withHeader;
            }
            set
            {
                withHeader = value;
            }
        }

        /// <summary>
        /// analysieren der Dateiinhalte
        /// </summary>
        internal void Read()
        {
            Encoding e1 = Encoding.GetEncoding("iso-8859-1");

            CSVReader reader = new CSVReader(fiFile.FullName, e1);

            // The first field must compare equal to KENNUNG_CSV (CompareTo returning 0); otherwise
            // the reader is closed and nothing further is read.
            if (reader.ReadString().CompareTo( ImportISYBAU96Manager.KENNUNG_CSV ) != 0) { reader.Close(); return; }

            e1 = Encoding.GetEncoding("iso-8859-1");

            reader.Close();
            // The file is opened afresh so that the line loop below starts again from the first
            // line.
            reader = new CSVReader(fiFile.FullName, e1);
            
            if (reader.ReadString().CompareTo( ImportISYBAU96Manager.KENNUNG_CSV) == 0)
                    while (reader.NextLine())
                    {
                        string s = reader.ReadString();
                       
                    };

            reader.Close();
            reader = null;
        }

        /// <summary>
        /// schreiben der Dateiinhalte
        /// </summary>
        internal void Write()
        {
            Encoding e1 = Encoding.GetEncoding("iso-8859-1");

            CSVWriter writer = new CSVWriter(fiFile.FullName, e1);

            // The identifier written here comes from InventoryManager, while Read compares against
            // ImportISYBAU96Manager.KENNUNG_CSV.
            writer.Write(InventoryManager.KENNUNG_CSV);
            writer.NextLine();
            writer.WriteString("VERSION");
            writer.WriteString(ImportISYBAU96Manager.VERSION_TEXT);
            writer.WriteInt16(ImportISYBAU96Manager.VERSION_MAJOR);
            writer.WriteInt16(ImportISYBAU96Manager.VERSION_MINOR);
            writer.WriteInt16(ImportISYBAU96Manager.VERSION_BUILD);
            // Each NextLine ends a record, so the file holds two lines: the identifier, then the
            // version.
            writer.NextLine();
            
            writer.Close();
        }
    }
}
