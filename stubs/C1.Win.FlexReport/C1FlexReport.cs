// Stand-in for ComponentOne FlexReport (C1.Win.FlexReport): a report definition loaded from a .flxr file with its data source and fields; the report engine is not rebuilt, so no fields are read from the definition and nothing is rendered.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using C1.Win.C1Document;

namespace C1.Win.FlexReport
{
    public class C1FlexReport : C1DocumentSource
    {
        public C1FlexReport()
        {
            DataSource = new DataSource();
            Fields = new FieldCollection();
        }

        public DataSource DataSource { get; private set; }
        public FieldCollection Fields { get; private set; }

        /// <summary>Loads the report of that name from a report definition file (an XML document).</summary>
        public void Load(string fileName, string reportName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Report definition not found.", fileName);
            new XmlDocument().Load(fileName);
            DocumentName = reportName;
            DataSource = new DataSource();
            Fields = new FieldCollection();
        }
    }

    public class DataSource
    {
        /// <summary>Name of the table or query the report reads.</summary>
        public string RecordSource { get; set; }

        /// <summary>The data the report reads instead of its RecordSource.</summary>
        public object Recordset { get; set; }
    }

    public class FieldCollection : IEnumerable
    {
        private readonly List<FieldBase> fields = new List<FieldBase>();

        public IEnumerator GetEnumerator()
        {
            return fields.GetEnumerator();
        }
    }

    public class FieldBase
    {
        public string Name { get; set; }
    }

    public class TextField : FieldBase
    {
        public string Text { get; set; }
    }

    public class RtfField : FieldBase
    {
        public string Text { get; set; }
    }

    public class ParagraphField : FieldBase
    {
    }

    public class ImageField : FieldBase
    {
        /// <summary>The image or the name of its file.</summary>
        public object Picture { get; set; }
    }

    public class SubreportField : FieldBase
    {
        public C1FlexReport Subreport { get; set; }
        public bool Visible { get; set; }
    }
}
