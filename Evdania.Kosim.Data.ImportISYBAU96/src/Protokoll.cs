/*
 * Writes the import protocol as an indented XML file named Protokoll.xml in the temp folder,
 * through one static XmlTextWriter shared by all callers. WriteStartDocumentXML must run first; it
 * opens three nested elements that WriteEndDocumentXML closes. In between, Schritt and
 * Unterschritt elements are opened and closed in pairs, with Information, Warnung and Fehler
 * entries written inside them. TransformXML turns the finished file into HTML next to the
 * Kanalstammdaten file and then deletes the XML.
 */
using System;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Xsl;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Summary description for Protokoll.
	/// </summary>
	public class Protokoll
	{
		internal static FileStream filestream;
		internal static StreamWriter sw;
		internal static XmlTextWriter tw;

		public Protokoll()
		{
		}

		public static void WriteStartDocumentXML()
		{
			
			// FileMode.Create overwrites any protocol left in the temp folder by an earlier run.
			filestream = new FileStream(Path.Combine(Path.GetTempPath(), "Protokoll.xml"), FileMode.Create, FileAccess.Write); 
			// Code page 1252 is the Windows Western European encoding; the writer names it in the
			// XML declaration.
			Encoding enc = Encoding.GetEncoding(1252);
			tw = new XmlTextWriter(filestream, enc);
			tw.Formatting = Formatting.Indented;
			tw.IndentChar = '\t';
			tw.Indentation = 1;
			tw.WriteStartDocument();
			tw.WriteStartElement("evdania"); 	
			// Written as a normal attribute, which declares the evdania prefix on the root
			// element.
			tw.WriteAttributeString("xmlns:evdania","http://www.protokoll.example");	
			tw.WriteStartElement("ImportISYBAU96"); 
			tw.WriteAttributeString("version", ImportISYBAU96Manager.VERSION_TEXT);
			tw.WriteStartElement("Protokoll"); 	
		}

		
		public static void WriteEndDocumentXML()
		{
			// Closes Protokoll, ImportISYBAU96 and evdania in that order. This holds only if every
			// Schritt and Unterschritt was closed first, because WriteEndElement always closes the
			// innermost open element.
			tw.WriteEndElement();
			tw.WriteEndElement();
			tw.WriteEndElement();
			tw.WriteEndDocument();	
			tw.Close();
			filestream.Close();
		}
		
		/// <param name="schritt"></param>
		public static void WriteStartSchrittXML(string schritt)
		{		
			tw.WriteStartElement("Schritt"); 
			tw.WriteAttributeString("name",schritt);		

		}

		public static void WriteEndSchrittXML()
		{	
			tw.WriteEndElement(); 
		}
		

		/// <param name="unterschritt"></param>
		public static void WriteStartUnterschrittXML(string unterschritt)
		{
			// Must be closed with WriteEndUnterschrittXML before the enclosing Schritt ends, since
			// both end methods close whatever element is innermost.
			tw.WriteStartElement("Unterschritt");
			tw.WriteAttributeString("name",unterschritt); 
			
		}

		public static void WriteEndUnterschrittXML()
		{
			tw.WriteEndElement(); 
		}


		/// <param name="information"></param>
		public static void WriteInformationXML(string information)
		{
			tw.WriteElementString("Information",information);
		}

		/// <param name="warnung"></param>
		public static void WriteWarnungXML(string warnung)
		{
			tw.WriteElementString("Warnung",warnung);
		}
			
		
		/// <param name="fehler"></param>
		public static void WriteFehlerXML(string fehler)
		{
			tw.WriteElementString("Fehler",fehler);
		}



		/// <summary>
		/// XML-Datei transformieren und Vorgaenge ansehen
		/// </summary>
		/// <param name="bErzeugen"></param>
		public static void TransformXML(bool bErzeugen)
		{
			
			// With bErzeugen false no HTML is produced, but the temporary XML file is still
			// deleted.
			if(bErzeugen)
			{
				string fiProto=Randbedingungen.FullFileKanalstammdaten;
				// The HTML goes beside the Kanalstammdaten file with only its extension changed;
				// for example, netz.txt gives netz.html in the same folder.
				fiProto = Path.ChangeExtension(fiProto, "html");
				XslTransform myXslTrans = new XslTransform(); 
				try
				{	
                    // The stylesheet is loaded from an embedded resource of this assembly rather
                    // than from a file on disk.
                    XmlTextReader tr = new XmlTextReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evdania.Kosim.Data.ImportISYBAU96.Protokoll.xsl"));
					myXslTrans.Load(tr,null, null);
					myXslTrans.Transform(Path.Combine(Path.GetTempPath(), "Protokoll.xml"), fiProto, null);
					tr.Close();
				}
				catch(XmlException)
				{

				}
				// Process.Start hands the HTML path to the shell, which opens it with the default
				// program for that extension.
				System.Diagnostics.Process.Start(fiProto);
			}
			File.Delete(Path.Combine(Path.GetTempPath(), "Protokoll.xml"));
		}

        /// <param name="schritt"></param>
        public static void WriteSchrittTXT(string schritt)
        {
            sw.WriteLine(schritt);
            sw.WriteLine();
        }
	}
}
