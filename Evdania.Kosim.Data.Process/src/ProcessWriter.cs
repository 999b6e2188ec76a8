/*
 * Writes table rows either to a semicolon-separated CSV file through CSVWriter or to a fixed-width
 * text file through StreamWriter. Both file names come from the manager's Filename with ".klsb"
 * replaced. InitWriter opens the writer and sets bCSV. Each Write overload then adds one cell to
 * whichever writer bCSV selects, NextLine ends the row, and Close releases both writers. Write and
 * NextLine use the selected writer without checking it, so they need an earlier InitWriter call
 * that opened it.
 */
using Evdania.IO;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Evdania.Kosim.Data.Process
{
    public class ProcessWriter
    {
        // Private Attributes (4) 

        private CSVWriter csv;
        /// <summary>
        /// True when the writer opened last by InitWriter is the CSV writer. Every Write and
        /// NextLine branches on it, so it must match the writer that is actually open.
        /// </summary>
        private bool bCSV;
        private StreamWriter sw;
        /// <summary>
        /// Of this format only NumberDecimalSeparator is read later, when it is copied into each
        /// CSV writer.
        /// </summary>
        private NumberFormatInfo nf;

        // Constructors (1) 
        public ProcessWriter()
        {
            // Copies the current thread culture's number format without user overrides (false). It
            // then forces a comma decimal separator, no group separator and three decimals.
            nf = new CultureInfo(Thread.CurrentThread.CurrentCulture.LCID, false).NumberFormat;
            nf.NumberDecimalSeparator = ",";
            nf.NumberGroupSeparator = "";
            nf.CurrencyDecimalDigits = 3;
            nf.NumberDecimalDigits = 3;
        }

        // Public Methods (7) 

        public void InitWriter(ref ProcessManager manager, TypAusgabeEinstauKind einstauKind, TypAusgabeProcessKind processKind)
        {
            string filename = "";
            // Both kinds of output file are written as ISO-8859-1 (Latin-1).
            Encoding enc = Encoding.GetEncoding("iso-8859-1");
            switch (einstauKind)
            {
                // Both writers are closed only when both kinds are "keine". If only the ponding
                // kind is "keine", this case does nothing and the second switch opens the process
                // file.
                case TypAusgabeEinstauKind.keine:
                    if (processKind == TypAusgabeProcessKind.keine)
                    {
                        if (csv != null)
                        {
                            csv.Close();
                            csv = null;
                        }
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                    break;
                case TypAusgabeEinstauKind.CSV:
                    // For example "Netz.klsb" becomes "Netz_Einstau.csv". Replace acts on every
                    // occurrence, and a name without ".klsb" stays unchanged.
                    filename = manager.Filename.Replace(".klsb", "_Einstau.csv");
                    csv = new CSVWriter(filename, enc);
                    csv.Separator = CSVWriter.SeparatorType.Semikolon;
                    csv.NumberGroupSeparator = "";
                    csv.NumberDecimalDigits = 3;
                    // Passes nf's comma on, so CSV numbers look like "12,345" whatever the system
                    // culture is.
                    csv.NumberDecimalSeparator = nf.NumberDecimalSeparator;
                    bCSV = true;
                    break;
                case TypAusgabeEinstauKind.Text:
                    filename = manager.Filename.Replace(".klsb", "_Einstau.txt");
                    // false means an existing file is overwritten, not appended to.
                    sw = new StreamWriter(filename, false, enc);
                    bCSV = false;
                    break;
            }

            // Runs after the ponding switch, so when both kinds request output, the process file's
            // writer replaces the ponding one and bCSV follows the process choice. The replaced
            // writer is closed first.
            switch (processKind)
            {
                case TypAusgabeProcessKind.keine:
                    // Mirrors the ponding switch, so the close happens whichever switch runs first
                    // with both kinds set to "keine".
                    if (einstauKind == TypAusgabeEinstauKind.keine)
                    {
                        if (csv != null)
                        {
                            csv.Close();
                            csv = null;
                        }
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                    break;
                case TypAusgabeProcessKind.CSV:
                    if (csv != null)
                    {
                        csv.Close();
                    }
                    // For example "Netz.klsb" becomes "Netz_Process.csv", next to the ponding
                    // file.
                    filename = manager.Filename.Replace(".klsb", "_Process.csv");
                    csv = new CSVWriter(filename, enc);
                    csv.Separator = CSVWriter.SeparatorType.Semikolon;
                    csv.NumberDecimalDigits = 3;
                    csv.NumberGroupSeparator = "";
                    csv.NumberDecimalSeparator = nf.NumberDecimalSeparator;
                    bCSV = true;
                    break;
                case TypAusgabeProcessKind.Text:
                    if (sw != null)
                    {
                        sw.Close();
                    }
                    filename = manager.Filename.Replace(".klsb", "_Process.txt");
                    sw = new StreamWriter(filename, false, enc);
                    bCSV = false;
                    break;
            }
        }

        /// <summary>
        /// Schreiben eines Int Wertes
        /// </summary>
        /// <param name="wert"></param>
        public void Write(int wert)
        {
            // The CSV path writes the raw integer. The text path turns it into a string and
            // right-aligns it in a 25-character cell.
            if (bCSV)
            {
                csv.WriteInt32(wert);
            }
            else
            {
                string val;
                val = wert.ToString();
                WriteWert(val);
            }

        }

        /// <summary>
        /// Schreiben eines Float Wertes
        /// </summary>
        /// <param name="wert"></param>
        public void Write(float wert)
        {
            if (bCSV)
            {
                // Rounds to three decimals through the double overload of Math.Round. CSVWriter
                // then formats the value with the comma separator and three digits set in
                // InitWriter.
                csv.WriteDouble(Math.Round(wert, 3));
            }
            else
            {
                string val;
                // ToString("0.000") uses the thread culture, not nf, so text cells use the system
                // decimal separator. For example 2.5 gives "2.500" under en-US and "2,500" under
                // de-DE.
                val = Math.Round(wert, 3).ToString("0.000");
                WriteWert(val);
            }
        }

        /// <summary>
        /// Schreiben eines Double Wertes
        /// </summary>
        /// <param name="wert"></param>
        public void Write(double wert)
        {
            if (bCSV)
            {
                csv.WriteDouble(Math.Round(wert, 3));
            }
            else
            {
                string val;
                // Same rounding and culture-dependent formatting as the float overload.
                val = Math.Round(wert, 3).ToString("0.000");
                WriteWert(val);
            }
        }

        /// <summary>
        /// Schreiben eines String Wertes
        /// </summary>
        /// <param name="wert"></param>
        public void Write(string wert)
        {
            if (bCSV)
            {
                csv.WriteString(wert);
            }
            else
            {
                WriteWert(wert);
            }
        }

        private void WriteWert(string wert)
        {
            // Starts as 25 asterisks. That value stays when the input is null, empty or longer
            // than 25 characters, so every text cell is exactly 25 wide.
            string val = new string('*', 25);
            if (!string.IsNullOrEmpty(wert))
            {
                if (wert.Length <= 25)
                {
                    val = wert;
                    // Right-aligns the value. For example "42" becomes 23 spaces followed by "42".
                    val = val.PadLeft(25, ' ');
                }
            }
            sw.Write(val);
        }

        /// <summary>
        /// Schreiben eines Bool Wertes
        /// </summary>
        /// <param name="wert"></param>
        public void Write(bool wert)
        {
            if (bCSV)
            {
                csv.WriteBoolean(wert);
            }
            else
            {
                // bool.ToString yields "True" or "False", padded like any other text cell.
                WriteWert(wert.ToString());
            }
        }

        /// <summary>
        /// Abschließen einer Zeile
        /// </summary>
        public void NextLine()
        {
            if (bCSV)
            {
                csv.NextLine();
            }
            else
            {
                // Text cells have no separator between them. Only their fixed width splits the
                // columns, and WriteLine ends the row.
                sw.WriteLine();
            }
        }

        public void Close()
        {
            // Setting the fields to null makes a repeated Close do nothing.
            if (csv != null)
            {
                csv.Close();
                csv = null;
            }
            if (sw != null)
            {
                sw.Close();
                sw = null;
            }
        }
    }
}
