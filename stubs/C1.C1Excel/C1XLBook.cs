// Stand-in for ComponentOne C1Excel (C1.C1Excel): reading the cells of an Excel workbook (.xls, .xlsx), over ExcelDataReader.
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace C1.C1Excel
{
    public class C1XLBook
    {
        public C1XLBook()
        {
            Sheets = new XLSheetCollection();
        }

        public XLSheetCollection Sheets { get; private set; }

        /// <summary>Reads every sheet of the workbook; the type (.xls or .xlsx) is taken from the file's content.</summary>
        public void Load(string fileName)
        {
            var sheets = new List<XLSheet>();
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                            values[i] = reader.GetValue(i);
                        rows.Add(values);
                    }
                    sheets.Add(new XLSheet(reader.Name, rows));
                }
                while (reader.NextResult());
            }
            // Only the cell values are kept here. The styles, formats and formulas that C1Excel
            // loads with a workbook are not read.
            Sheets = new XLSheetCollection(sheets);
        }
    }

    public class XLSheetCollection
    {
        private readonly List<XLSheet> sheets;

        internal XLSheetCollection(List<XLSheet> sheets = null)
        {
            this.sheets = sheets ?? new List<XLSheet>();
        }

        public XLSheet this[int index]
        {
            get { return sheets[index]; }
        }
    }

    public class XLSheet
    {
        private readonly List<object[]> rows;

        internal XLSheet(string name, List<object[]> rows)
        {
            Name = name;
            this.rows = rows;
            int cols = 0;
            foreach (object[] r in rows)
                cols = System.Math.Max(cols, r.Length);
            Columns = new XLColumnCollection(cols);
            Rows = new XLRowCollection(rows.Count);
        }

        /// <summary>
        /// Name is internal in this stub, whereas C1Excel's XLSheet exposes it as a public,
        /// settable property.
        /// </summary>
        internal string Name { get; private set; }
        public XLColumnCollection Columns { get; private set; }
        public XLRowCollection Rows { get; private set; }

        /// <summary>The cell, or null where the sheet has none.</summary>
        public XLCell GetCell(int row, int col)
        {
            if (row < 0 || col < 0 || row >= rows.Count || col >= rows[row].Length)
                return null;
            return new XLCell(rows[row][col]);
        }
    }

    public class XLCell
    {
        internal XLCell(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    /// <summary>
    /// XLColumn carries no settings in this stub, while C1Excel's column has properties such as
    /// Width.
    /// </summary>
    public class XLColumn
    {
    }

    public class XLColumnCollection
    {
        private readonly List<XLColumn> columns = new List<XLColumn>();

        internal XLColumnCollection(int count)
        {
            for (int i = 0; i < count; i++)
                columns.Add(new XLColumn());
        }

        public int Count
        {
            get { return columns.Count; }
        }

        public XLColumn this[int index]
        {
            get { return columns[index]; }
        }
    }

    public class XLRowCollection
    {
        internal XLRowCollection(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }
}
