/*
 * Builds an HTML table that describes fields. AddInfo stores a row of field, unit and description
 * cells under the field name. SetColumn appends the stored row for a name to the output, with
 * alternating background colours. HTML closes the table and returns the markup. AddInfo must run
 * first, because SetColumn does nothing until the buffer exists. After the table is closed, the
 * next matching SetColumn starts a fresh table with a new header and drops the earlier rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evdania.Viewer.Core
{
    internal class InfoTableBuilder
    {
        private bool closed;
        private bool colorFlag;
        private StringBuilder html;
        /// <summary>
        /// Rows are keyed by field name, so adding the same name again replaces its row. Each list
        /// holds the three cells and the closing &lt;/tr&gt;, but not the opening &lt;tr&gt;;
        /// SetColumn writes that tag with the current row colour.
        /// </summary>
        readonly Dictionary<string, List<string>> columns = new Dictionary<string, List<string>>();

        /// <summary>
        /// Creates a new buffer holding the table start and header row, and clears closed, so
        /// anything built before is discarded.
        /// </summary>
        private void Init()
        {
            closed = false;
            html = new StringBuilder();
            html.AppendLine("<table>");
            html.AppendLine("<tr style=\"padding - left: 25px; padding - right: 25px; height: 18px; color: #FFFFFF; background-color: #444444;\" >");
            html.AppendLine("<td style=\"padding - left: 3px; \">" + Properties.Resources.Feld + "</td>");
            html.AppendLine("<td style=\"padding - left: 3px; \">" + Properties.Resources.Einheit + "</td>");
            html.AppendLine("<td style=\"padding - left: 3px; \">" + Properties.Resources.Beschreibung + "</td>");
            html.AppendLine("</tr>");
        }

        public void AddInfo(string column, string unit, string beschreibung)
        {
            if (html == null)
                Init();
            columns[column] = new List<string>
            {
                "<td style = \"padding-left: 3px;\">" + column + "</td>",
                "<td style = \"padding-left: 3px;\">" + unit + "</td>",
                "<td style = \"padding-left: 3px;\">" + beschreibung + "</td>",
                "</tr>"
            };
        }

        public void SetColumn(string column)
        {
            if (html == null)
                return;
            // Only the text before the first newline is used as the key, e.g. "Tiefe\nm" looks up
            // "Tiefe".
            if (column.Contains("\n"))
                column = column.Substring(0, column.IndexOf("\n", StringComparison.Ordinal));
            if (!columns.ContainsKey(column)) return;
            // After Close has written </table>, a new table is started instead of appending rows
            // after it.
            if (closed)
                Init();
            // colorFlag is not reset by Init, so the alternation carries across restarted tables;
            // the first row ever written is white, the second #D3D3D3.
            html.AppendLine("<tr style=\"padding-left: auto;  padding-right: auto; height: auto; color: #000000; background-color: " + (colorFlag ? "#D3D3D3" : "#FFFFFF") + "; \">");
            colorFlag = !colorFlag;
            foreach (string t in columns[column])
                html.AppendLine(t);
        }

        public void Close()
        {
            if (closed)
                return;
            html.AppendLine("</table>");
            closed = true;
        }

        public bool HasInfo => columns.Count > 0;

        /// <summary>
        /// Reading HTML closes an open table, so a later SetColumn starts over; returns an empty
        /// string if AddInfo was never called.
        /// </summary>
        public string HTML
        {
            get
            {
                if (html == null)
                    return string.Empty;
                if (!closed)
                    Close();
                return html.ToString();
            }
        }
    }
}
