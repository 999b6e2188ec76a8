/*
 * Reads and writes the SB file, which holds Speichereinrichtung and Klaeranlage data. Read makes
 * one pass to size the progress bar, then a second pass that hands the ImportISYBAU96 element to
 * ReadImport. ReadImport consumes the following nodes and dispatches them to the per-type Read_SB
 * methods. Write produces the nesting evdania:evdania, import, ImportISYBAU96 with a version
 * attribute, which is what ReadImport checks.
 */
using System;
using System.Text;
using System.Xml;

using Evdania.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Summary description for XMLManager.
	/// </summary>
	internal class XMLManager : FormatManager
	{		
		#region Constructors

		/// <summary>
		/// extension and manager are set before the inherited Extension() call.
		/// </summary>
		internal XMLManager(ref ImportISYBAU96Manager manager)
		{
			extension = "SB";
			this.manager = manager;

			Extension();
		}

		#endregion Constructors

		internal bool Read()
		{
			bool ok = false;

			// count lines
			XmlTextReader xmlr = new XmlTextReader(fiFile.FullName);
			// With XmlResolver null, external resources such as DTDs are not fetched.
			xmlr.XmlResolver = null;
			int lineCounter = 0;
			while (xmlr.Read())
			{
				lineCounter++;
			}

			// init progress form
			manager.SetActionMsg(ImportISYBAU96Manager.rmStr.GetString("Schritt2von4SB"));
			// After reading to the end, LineNumber is the number of the last line, so the maximum
			// step is twice the file's line count.
			manager.SetMaxStep(xmlr.LineNumber * 2);
			xmlr.Close();

			xmlr = new XmlTextReader(fiFile.FullName);
			xmlr.XmlResolver = null;
			// Only an ImportISYBAU96 element triggers work, and every other node type is ignored;
			// without that element the result stays false.
			while (manager.NextLine(ref xmlr))
			{
				switch (xmlr.NodeType)
				{
					case XmlNodeType.Element:
					{
						if (xmlr.Name.CompareTo("ImportISYBAU96") == 0)
						{
							ok = ReadImport(ref xmlr);
						}
						break;
					}
					case XmlNodeType.Attribute:
					{
						break;
					}
					case XmlNodeType.Text:
					{
						break;
					}
					case XmlNodeType.CDATA:
					{
						break;
					}
					case XmlNodeType.EntityReference:
					{
						break;
					}
					case XmlNodeType.Entity:
					{
						break;
					}
					case XmlNodeType.ProcessingInstruction:
					{
						break;
					}
					case XmlNodeType.Comment:
					{
						break;
					}
					case XmlNodeType.Document:
					{
						break;
					}
					case XmlNodeType.DocumentType:
					{
						break;
					}
					case XmlNodeType.DocumentFragment:
					{
						break;
					}
					case XmlNodeType.Notation:
					{
						break;
					}
					case XmlNodeType.Whitespace:
					{
						break;
					}
					case XmlNodeType.SignificantWhitespace:
					{
						break;
					}
					case XmlNodeType.EndElement:
					{
						break;
					}
					case XmlNodeType.EndEntity:
					{
						break;
					}
					case XmlNodeType.XmlDeclaration:
					{
						break;
					}
				}
			}

			xmlr.Close();

			return ok;
		}

		internal bool ReadImport(ref XmlTextReader tr)
		{

			// check version
			string version = XMLHelper.getAttributeString(tr, "version");

			// A version that differs from VERSION_TEXT rejects the whole file before any object is
			// read.
			if (ImportISYBAU96Manager.VERSION_TEXT.CompareTo(version) != 0)
			{
				Protokoll.WriteFehlerXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("DieEingeleseneDateiversionStimmtNichtMitGeforderterUeberein"),
					version, ImportISYBAU96Manager.VERSION_TEXT.ToString()));
				return false;
			}

			
			// Reading continues to the end of the document. The Read_SB results do not affect the
			// return value, which is true once the version matches.
			while (manager.NextLine(ref tr))
			{
				if (tr.NodeType == XmlNodeType.Element)
				{
					// großes branching für die verschiedenen objekte
					if (tr.Name.CompareTo("Speichereinrichtung") == 0)	
					{
						Speichereinrichtung.Read_SB(ref manager, ref tr);
					}
					if (tr.Name.CompareTo("Klaeranlage") == 0)
					{
						Klaeranlage.Read_SB(ref manager, ref tr);
					}
				}
			}

			Protokoll.WriteInformationXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenSpeichereinrichtungenEingelesen"),
				manager.dsIsybau96.Speichereinrichtung.Count));

			return true;
		}

		internal void Write()
		{
			// neue Datei wird geschrieben
			Encoding enc = Encoding.GetEncoding(1252);
			// The file is written in code page 1252 (Windows-1252), indented with one tab per
			// level.
			XmlTextWriter w = new XmlTextWriter(fiFile.FullName, enc);
			w.Formatting = Formatting.Indented;
			w.IndentChar = '\t';
			w.Indentation = 1;

			w.WriteStartDocument();
			w.WriteStartElement("evdania:evdania");
			w.WriteAttributeString("xmlns:evdania", "http://www.evdania.example");
			w.WriteStartElement("import");

			w.WriteStartElement("ImportISYBAU96");
			w.WriteAttributeString("version", ImportISYBAU96Manager.VERSION_TEXT);
		
			Speichereinrichtung.Write_SB(ref manager, ref w);
			Klaeranlage.Write_SB(ref manager, ref w);

			// Three end-element calls close ImportISYBAU96, import and evdania:evdania, in that
			// order.
			w.WriteEndElement();

			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndDocument();

			w.Flush();
			w.Close();
		}
	}
}
