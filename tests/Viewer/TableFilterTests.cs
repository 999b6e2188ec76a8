/*
 * Turns filter-bar texts into DataView row filters and counts the matching rows of a three-row
 * table. It runs under German culture, so decimal commas such as 7,25 are read as numbers.
 * Malformed or blank texts give an empty filter string.
 */
using System.Data;
using System.Globalization;
using System.Threading;
using Evdania.Gui.Controls;
using Xunit;

namespace Evdania.Tests.Viewer
{
    /// <summary>
    /// The filter texts typed into a table's filter bar become row filters.
    /// </summary>
    public class TableFilterTests
    {
        /// <summary>
        /// Rows S1 (0.5), S12 (2.0) and R1 (7.25); the result is how many of them pass the filter.
        /// </summary>
        private static int Count(string filter)
        {
            var table = new DataTable();
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("WERT", typeof(double));
            table.Rows.Add("S1", 0.5);
            table.Rows.Add("S12", 2.0);
            table.Rows.Add("R1", 7.25);
            return new DataView(table, filter, null, DataViewRowState.CurrentRows).Count;
        }

        [Fact]
        public void FilterTextsBecomeRowFilters()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var parser = new DataTableWhereClauseParser();
                // Plain text S1 matches both S1 and S12, but not R1.
                Assert.Equal(2, Count(parser.Parse(0, typeof(string), "NAME", "S1", ';')));
                Assert.Equal(2, Count(parser.Parse(0, typeof(string), "NAME", "=liste(S1;R1)", ';')));
                Assert.Equal(1, Count(parser.Parse(1, typeof(double), "WERT", ">=7,25", ';')));
                // The plain number 2 matches only one row, the one with 2.0.
                Assert.Equal(1, Count(parser.Parse(1, typeof(double), "WERT", "2", ';')));
                // The range 0,5 to 2 includes both bounds, so 0.5 and 2.0 match.
                Assert.Equal(2, Count(parser.Parse(1, typeof(double), "WERT", "=BEREICH(0,5;2)", ';')));
                // A range with no closing parenthesis gives an empty string.
                Assert.Equal(string.Empty, parser.Parse(1, typeof(double), "WERT", "=BEREICH(1;2", ';'));
                Assert.Equal(string.Empty, parser.Parse(0, typeof(string), "NAME", "  ", ';'));
            }
            finally
            {
                // Restored so later tests on this thread keep their culture.
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
    }
}
