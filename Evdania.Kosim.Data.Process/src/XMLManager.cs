/*
 * Saves the process dataset as an XML file whose root element kosim holds one element per table
 * row, and opens such a file again with an XmlTextReader. Write drives WriteTables, which calls
 * WriteRow for each row. The dataset comes from the ProcessManager given to the constructor.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
	public class XMLManager
	{
		
		ProcessManager manager;
		private FileInfo fiFile;
		private const string extension = "klsx";

		internal XMLManager(ProcessManager manager)
		{
			this.manager = manager;
		}
		internal void Read () 
		{
			XmlTextReader tr = new XmlTextReader (fiFile.FullName);
			// With no resolver, the reader fetches no external resources that the file refers to,
			// such as DTDs.
			tr.XmlResolver = null;
			while (tr.Read ()) 
			{
				//Kosim-Knoten
				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						// Only an element named exactly kosim is handled, and all other nodes are
						// skipped.
						if (tr.Name.CompareTo ("kosim") == 0)
							ReadKosim (ref tr);
						break;
					case XmlNodeType.Attribute:
						break;
					case XmlNodeType.Text:
						break;
					case XmlNodeType.CDATA:
						break;
					case XmlNodeType.EntityReference:
						break;
					case XmlNodeType.Entity:
						break;
					case XmlNodeType.ProcessingInstruction:
						break;
					case XmlNodeType.Comment:
						break;
					case XmlNodeType.Document:
						break;
					case XmlNodeType.DocumentType:
						break;
					case XmlNodeType.DocumentFragment:
						break;
					case XmlNodeType.Notation:
						break;
					case XmlNodeType.Whitespace:
						break;
					case XmlNodeType.SignificantWhitespace:
						break;
					case XmlNodeType.EndElement:
						break;
					case XmlNodeType.EndEntity:
						break;
					case XmlNodeType.XmlDeclaration:
						break;
				}
			}
			tr.Close ();

		}
		internal void ReadKosim (ref XmlTextReader tr)
		{
			// Runs until the reader reaches the end of the document, so once it returns, the outer
			// loop in Read ends as well.
			while (tr.Read ())
			{
				switch (tr.NodeType)
				{
				}
			}
		}

		internal void Write (string filename)
		{
			KosimProcess dsKosimProces = manager.dsKosimProcess;
			KosimXmlWriter xw = new KosimXmlWriter (filename, System.Text.Encoding.UTF8);
			// The output is indented with one tab per nesting level.
			xw.Formatting = System.Xml.Formatting.Indented;
			xw.IndentChar = '\t';
			xw.Indentation = 1;
			xw.WriteStartDocument ();
			xw.WriteStartElement ("kosim");
			xw.WriteAttributeString ("xmlns", "http://www.hydro-software.example");
			WriteTables (xw, dsKosimProces);
			xw.WriteEndElement ();
			xw.WriteEndDocument ();
			xw.Flush ();
			xw.Close ();
		}

		internal void WriteTables(KosimXmlWriter tw, KosimProcess dsKosimProces)
		{
			// Tables are written in the dataset's table order, and a table without rows adds
			// nothing.
			foreach (DataTable dt in dsKosimProces.Tables) 
			{
				// Tabelle nur schreiben wenn sie Zeilen hat
				if (dt.Rows.Count > 0) 
				{
					foreach (DataRow dr in dt.Rows) {
						// Each row becomes its own element named after its table, with no wrapper
						// element per table.
						tw.WriteStartElement (dt.TableName);
						WriteRow (tw, dt, dr);
						tw.WriteEndElement ();
					}
				}

			}
		}

		internal  void WriteRow(KosimXmlWriter tw, DataTable table, DataRow row)
		{
			// Writes one child element per column, named after the column and in column order,
			// passing the raw cell value to WriteValueWithTag.
			for (int i = 0; i < table.Columns.Count; i++) {
				tw.WriteValueWithTag (table.Columns [i].ColumnName, row [i]);
			}
		}
	}
}
