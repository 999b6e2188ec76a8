/*
 * Reads and writes the application's project data as indented XML files. Read opens either the
 * project file held by the base class or the shared defaults file, then hands the reader to
 * ReadKosim, which dispatches each element by name to the matching type's static Read handler.
 * Write and WriteVorbelegung build the same three-level element wrapper and call the static Write
 * handlers in a fixed order, one for the full project and one for a small subset of defaults. The
 * static default file name is shared by all instances, so WriteVorbelegung and the non-project
 * branch of Read always use the same path.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Objektklasse mit subspezifischen Methoden zum Lesen, Schreiben von KOSIM-Projektdateien
    /// im XML-Format
    /// </summary>
    internal class XMLManager : FormatManager
    {
        /// <summary>
        /// Static, so a change through Defaultfile affects every instance. A relative name resolves
        /// against the process's current working directory when the file is opened.
        /// </summary>
        private static String filenameDefault = "kosim.default";
        /// <summary>
        /// Overwritten with the Read argument at the start of each Read call and kept on the
        /// instance afterwards.
        /// </summary>
        bool m_ignoreVerssion = false;

        #region Construktoren

        #region public
        /// <summary>
        /// The extension is assigned before CreateExtension runs, so that call already sees the
        /// project-file extension.
        /// </summary>
        internal XMLManager(ref InventoryManager manager)
        {
            this.extension = "kdtx";
            this.manager = manager;
            this.CreateExtension();
        }

        /// <summary>
        /// Unlike the other constructor, this one sets no extension and does not call
        /// CreateExtension; only the manager reference is stored.
        /// </summary>
        internal XMLManager(ref InventoryManager manager, DatenKind datenKind)
        {
            this.manager = manager;
        }
        #endregion

        #endregion

        #region zugängliche Methoden

        #region getter und setter
        /// <summary>
        /// liest den Wert aus
        /// </summary>
        public static string Defaultfile
        {
            // Reads and assigns the static field directly, so the new name is used by the next
            // Read or WriteVorbelegung on any instance.
            get { return XMLManager.filenameDefault; }
            set { XMLManager.filenameDefault = value; }
        }

        #endregion

        #region sonstige Funktionen
        /// <summary>
        /// Ermöglicht das Einlesen einer KOSIM-KDTX-Datei
        /// Es handelt sich hierbei um eine XML Datei
        /// </summary>
        /// <param name="datenKind">Art der zu lesenden Daten</param>
        /// <param name="ignoreVerssion">true, falls diese in jedem Fall gelesen werden soll</param>
        /// <returns></returns>
        internal bool Read(DatenKind datenKind, bool ignoreVerssion = false)
        {
            // Stores the flag before any file access, so it is set even when the method returns
            // false because the file is missing.
            m_ignoreVerssion = ignoreVerssion;
            XmlTextReader tr;

            // Project data comes from the base class's file, and every other data kind comes from
            // the shared defaults file written by WriteVorbelegung.
            if (datenKind == DatenKind.Kosimdaten)
            {
                // A missing file is reported through InventoryManager.ReaderException and
                // signalled by returning false; no reader is opened in that case.
                if (!this.fiFile.Exists)
                {
                    InventoryManager.ReaderException(ref manager);
                    return false;
                }

                // The reader is created for the full path of the file that was just checked to
                // exist.
                tr = new XmlTextReader(this.fiFile.FullName);

            }
            else
            {
                // Existence is checked on the static name as given, so a relative name is tested
                // against the current working directory.
                if (!new FileInfo(XMLManager.filenameDefault).Exists)
                {
                    InventoryManager.ReaderException(ref manager);
                    return false;
                }

                tr = new XmlTextReader(XMLManager.filenameDefault);

            }
            // With no resolver, the reader does not fetch external resources such as DTDs or
            // external entities referenced by the file.
            tr.XmlResolver = null;

            // The outer loop only looks for the opening project element; ReadKosim then keeps
            // reading from that point, so in practice the outer loop ends right after that call
            // returns.
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element
                    && tr.Name.CompareTo("kosim") == 0)
                    this.ReadKosim(ref tr, datenKind);
            }

            // Closing here releases the file handle after both normal completion and errors that
            // ReadKosim caught itself.
            tr.Close();

            // Parse errors inside ReadKosim are caught there and reported through ReaderException,
            // so true here only means a file was found and opened.
            return true;
        }

        /// <summary>
        /// Ermöglicht das Einlesen einer KOSIM-KDTX-Datei
        /// Es handelt sich hierbei um eine XML Datei
        /// </summary>
        /// <param name="tr">aktueller Reader für die Datenanbindung</param>
        internal void ReadKosim(ref XmlTextReader tr, DatenKind datenKind)
        {
            // Every exception raised by a handler is caught below and reported, not thrown to
            // Read, so Read still closes the reader and returns true.
            try
            {
                // Reads until the end of the document, not just to the closing project element, so
                // elements after it would also be dispatched.
                while (tr.Read())
                {
                    // Only start elements are dispatched; text, end tags and whitespace are
                    // skipped here.
                    if (tr.NodeType == XmlNodeType.Element)
                    {
                        #region KOSIM

                        // Names are matched case-sensitively with CompareTo. Element names not
                        // listed here are passed over, but the loop still reads into their child
                        // nodes, so a matching name nested inside an unknown element is dispatched
                        // as well.
                        if (tr.Name.CompareTo("KosimSystem") == 0)
                        {
                            KosimSystem.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("KosimSystemScreen") == 0)
                        {
                            KosimSystemScreen.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Comment") == 0)
                        {
                            Comment.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("ParametersatzAbflussBefestigt") == 0)
                        {
                            // Handlers given datenKind can tell whether they are loading project
                            // data or defaults. The reader is passed by ref so each handler
                            // advances the same reader, and this loop continues from wherever the
                            // handler left it.
                            ParametersatzAbflussBefestigt.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("ParametersatzAbflussUnbefestigt") == 0)
                        {
                            ParametersatzAbflussUnbefestigt.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("ParametersatzAbflussNatuerlich") == 0)
                        {
                            ParametersatzAbflussNatuerlich.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Flaeche") == 0)
                        {
                            Flaeche.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Periode") == 0)
                        {
                            Periode.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("PGanglinie") == 0)
                        {
                            PGanglinie.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Kennlinie") == 0)
                        {
                            Kennlinie.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("BauwerkSteuerung") == 0)
                        {
                            BauwerkSteuerung.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("BauwerkSteuerungMatrix") == 0)
                        {
                            BauwerkSteuerungMatrix.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Zeitreihe") == 0)
                        {
                            Zeitreihe.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Schacht") == 0)
                        {
                            Schacht.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Knoten") == 0)
                        {
                            Knoten.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Einleitstelle") == 0)
                        {
                            Einleitstelle.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Einzeleinleiter") == 0)
                        {
                            Einzeleinleiter.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Mulde") == 0)
                        {
                            Mulde.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Rigole") == 0)
                        {
                            Rigole.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Mischwasserbauwerk") == 0)
                        {
                            // This handler takes the manager and reader by value, unlike the
                            // others; it still advances the same reader object.
                            Mischwasserbauwerk.Read(this.manager, tr);
                        }
                        else if (tr.Name.CompareTo("Regenrueckhaltebecken") == 0)
                        {
                            Regenrueckhaltebecken.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Regenwassernutzung") == 0)
                        {
                            Regenwassernutzung.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Regenwasserbehandlung") == 0)
                        {
                            Regenwasserbehandlung.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Transport") == 0)
                        {
                            Transport.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Transportelement") == 0)
                        {
                            Transportelement.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("TransportelementGerinne") == 0)
                        {
                            TransportelementGerinne.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("TransportelementKennlinie") == 0)
                        {
                            TransportelementKennlinie.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("ParametersatzTWAbflussspende") == 0)
                        {
                            ParametersatzTWAbflussspende.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Klaeranlage") == 0)
                        {
                            Klaeranlage.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Belebungsbecken") == 0)
                        {
                            Belebungsbecken.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Denitrifikation") == 0)
                        {
                            Denitrifikation.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Nitrifikation") == 0)
                        {
                            Nitrifikation.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Phosphorfaellung") == 0)
                        {
                            Phosphorfaellung.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Vorklaerbecken") == 0)
                        {
                            Vorklaerbecken.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Verzweigung") == 0)
                        {
                            Verzweigung.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Gebiet") == 0)
                        {
                            Gebiet.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Aussengebiet") == 0)
                        {
                            Aussengebiet.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("AussengebietBasisabfluss") == 0)
                        {
                            AussengebietBasisabfluss.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("AussengebietTeilflaeche") == 0)
                        {
                            AussengebietTeilflaeche.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Firmendaten") == 0)
                        {
                            Firmendaten.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Projektdaten") == 0)
                        {
                            Projektdaten.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Simulationsgrunddaten") == 0)
                        {
                            Simulationsgrunddaten.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Rechenlaufdaten") == 0)
                        {
                            Rechenlaufdaten.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("GenerierungGebietsdaten") == 0)
                        {
                            GenerierungGebietsdaten.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("StoffRW") == 0)
                        {
                            StoffRW.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("StoffTW") == 0)
                        {
                            StoffTW.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Stoffgroessen") == 0)
                        {
                            Stoffgroessen.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Verdunstung") == 0)
                        {
                            Verdunstung.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("Regenschreiber") == 0)
                        {
                            Regenschreiber.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Pumpe") == 0)
                        {
                            Pumpe.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Leistungsstufe") == 0)
                        {
                            Leistungsstufe.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Schaltstufe") == 0)
                        {
                            Schaltstufe.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("StoffparameterSonderbauwerk") == 0)
                        {
                            StoffparameterSBW.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("A117") == 0)
                        {
                            A117.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("A117Parameter") == 0)
                        {
                            A117Parameter.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("A128") == 0)
                        {
                            A128.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("A128Parameter") == 0)
                        {
                            A128Parameter.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("Layer") == 0)
                        {
                            Layer.Read(ref manager, ref tr);
                        }
                        else if (tr.Name.CompareTo("OptimierungSet") == 0)
                        {
                            OptimierungSet.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("OptimierungKriterium") == 0)
                        {
                            OptimierungKriterium.Read(ref manager, ref tr, datenKind);
                        }
                        else if (tr.Name.CompareTo("OptimierungParameter") == 0)
                        {
                            OptimierungParameter.Read(ref manager, ref tr);
                        } 
                        else if (tr.Name.CompareTo("Regel") == 0)
                        {
                            Regel.Read(ref manager, ref tr);
                        }
                        #endregion
                    }
                }
            }
            catch (XmlException XMLex)
            {
                // Handle the xml exception here.
                Console.WriteLine(XMLex.Message);
                // Logs the position stored in the exception and then the reader's current
                // position; the two can differ if the reader moved on after the error.
                Console.WriteLine("Exception object Line, pos: (" +
                    XMLex.LineNumber.ToString() + "," +
                    XMLex.LinePosition.ToString() + ")");
                Console.WriteLine("XmlReader Line, pos: (" +
                    tr.LineNumber.ToString() + "," +
                    tr.LinePosition.ToString() + ")");
                // The exception itself is passed on, so the manager receives the XML error
                // details.
                InventoryManager.ReaderException(ref manager, XMLex);
            }
            catch (Exception e)
            {
                // Handle all other exceptions here.
                Console.WriteLine(e.Message);
                // Unlike the XML case, only the manager is passed here, so the message of other
                // exceptions reaches just the console.
                InventoryManager.ReaderException(ref manager);
            }
        }

        /// <summary>
        /// Ermöglicht das Schreiben der KDTX-Datei
        /// </summary>
        internal void Write()
        {
            // Windows-1252 is built into the .NET Framework, so no code-page provider is needed.
            Encoding encoding = Encoding.GetEncoding("Windows-1252");

            // Creates or overwrites the project file at the base class's path. The Windows-1252
            // encoding is also named in the XML declaration written below.
            XmlTextWriter tw = new XmlTextWriter(this.fiFile.FullName, encoding);
            
            // Indented output with one tab per nesting level.
            tw.Formatting = Formatting.Indented;
            tw.IndentChar = '\t';
            tw.Indentation = 1;
            // Writes the XML declaration before the root element opens.
            tw.WriteStartDocument();

            // <evdania:evdania xmlns:evdania="http://www.evdania.de">
            tw.WriteStartElement("evdania:evdania");
            // The namespace for the prefix is declared as an ordinary attribute written right
            // after the prefixed root element opens.
            tw.WriteAttributeString("xmlns:evdania", "http://www.evdania.de");

            // <invent>
            tw.WriteStartElement("invent");

            // <kosim version="...">
            tw.WriteStartElement("kosim");
            // Tags the project element with the current application version text from
            // InventoryManager.
            tw.WriteAttributeString("version", InventoryManager.VERSION_TEXT);

            #region Hauptelemente schreiben

            // Read dispatches elements in file order, so the sequence of these calls is also the
            // sequence in which the handlers run when the file is loaded again.
            KosimSystem.Write(ref manager, ref tw);
            KosimSystemScreen.Write(ref manager, ref tw);
            Comment.Write(ref manager, ref tw);
            Layer.Write(ref manager, ref tw);
            // The parameter set writers receive Kosimdaten here and Vorbelegung in
            // WriteVorbelegung, so the same type can write either kind of file.
            ParametersatzAbflussBefestigt.Write(ref manager, ref tw, DatenKind.Kosimdaten);
            ParametersatzAbflussUnbefestigt.Write(ref manager, ref tw, DatenKind.Kosimdaten);
            ParametersatzAbflussNatuerlich.Write(ref manager, ref tw, DatenKind.Kosimdaten);
            ParametersatzTWAbflussspende.Write(ref manager, ref tw, DatenKind.Kosimdaten);
            Flaeche.Write(ref manager, ref tw);
            Periode.Write(ref manager, ref tw, DatenKind.Kosimdaten);
            PGanglinie.Write(ref manager, ref tw, DatenKind.Kosimdaten);
            Kennlinie.Write(ref manager, ref tw);
            BauwerkSteuerung.Write(ref manager, ref tw);
            BauwerkSteuerungMatrix.Write(ref manager, ref tw);
            Zeitreihe.Write(ref manager, ref tw);
            Schacht.Write(ref manager, ref tw);
            Knoten.Write(ref manager, ref tw);
            Einleitstelle.Write(ref manager, ref tw);
            Einzeleinleiter.Write(ref manager, ref tw);
            Mulde.Write(ref manager, ref tw);
            Rigole.Write(ref manager, ref tw);
            // Like its Read handler, this writer takes the manager and writer by value.
            Mischwasserbauwerk.Write(this.manager, tw);
            Regenrueckhaltebecken.Write(ref manager, ref tw);
            Regenwassernutzung.Write(ref manager, ref tw);
            Regenwasserbehandlung.Write(ref manager, ref tw);
            Transport.Write(ref manager, ref tw);
            Transportelement.Write(ref manager, ref tw);
            TransportelementGerinne.Write(ref manager, ref tw);
            TransportelementKennlinie.Write(ref manager, ref tw);
            Klaeranlage.Write(ref manager, ref tw);
            Belebungsbecken.Write(ref manager, ref tw);
            Denitrifikation.Write(ref manager, ref tw);
            Nitrifikation.Write(ref manager, ref tw);
            Phosphorfaellung.Write(ref manager, ref tw);
            Vorklaerbecken.Write(ref manager, ref tw);
            Verzweigung.Write(ref manager, ref tw);
            Gebiet.Write(ref manager, ref tw);
            Aussengebiet.Write(ref manager, ref tw);
            AussengebietBasisabfluss.Write(ref manager, ref tw);
            AussengebietTeilflaeche.Write(ref manager, ref tw);
            Stoffgroessen.Write(ref manager, ref tw);
            Pumpe.Write(ref manager, ref tw);
            Leistungsstufe.Write(ref manager, ref tw);
            Schaltstufe.Write(ref manager, ref tw);
            StoffparameterSBW.Write(ref manager, ref tw);
            Firmendaten.Write(ref manager, ref tw);
            Projektdaten.Write(ref manager, ref tw);
            Simulationsgrunddaten.Write(ref manager, ref tw);
            Rechenlaufdaten.Write(ref manager, ref tw);
            GenerierungGebietsdaten.Write(ref manager, ref tw);
            StoffRW.Write(ref manager, ref tw);
            StoffTW.Write(ref manager, ref tw);
            Verdunstung.Write(ref manager, ref tw, DatenKind.Kosimdaten);
            Regenschreiber.Write(ref manager, ref tw);
            A117.Write(ref manager, ref tw);
            A117Parameter.Write(ref manager, ref tw);
            A128.Write(ref manager, ref tw);
            A128Parameter.Write(ref manager, ref tw);
            
            // The optimisation and rule elements are written last, after all model and settings
            // elements.
            OptimierungSet.Write(ref manager, ref tw);
            OptimierungKriterium.Write(ref manager, ref tw);
            OptimierungParameter.Write(ref manager, ref tw);
            Regel.Write(ref manager, ref tw);
            #endregion

            // Schliessen der EVDANIA Datei
            tw.WriteEndElement();   // </kosim>
            // The three end calls close, in reverse order, the three elements opened above.
            tw.WriteEndElement();   // </invent>
            tw.WriteEndElement();   // </evdania:evdania>
            // Closes any elements still open and ends the document.
            tw.WriteEndDocument();

            // Flushing before Close pushes buffered output into the file before the handle is
            // released.
            tw.Flush();
            tw.Close();
        }

        /// <summary>
        /// Ermöglicht das Schreiben der KDTX-Datei
        /// </summary>
        internal void WriteVorbelegung()
        {
            // Same encoding and layout as Write, so Read handles both files alike.
            Encoding encoding = Encoding.GetEncoding("Windows-1252");

            // Writes to the shared static default name, the same path that Read opens for data
            // kinds other than Kosimdaten.
            XmlTextWriter tw = new XmlTextWriter(XMLManager.filenameDefault, encoding);
            tw.Formatting = Formatting.Indented;
            tw.IndentChar = '\t';
            tw.Indentation = 1;
            tw.WriteStartDocument();

            // <evdania:evdania xmlns:evdania="http://www.evdania.de">
            tw.WriteStartElement("evdania:evdania");
            tw.WriteAttributeString("xmlns:evdania", "http://www.evdania.de");

            // <invent>
            tw.WriteStartElement("invent");

            // <kosim version="...">
            tw.WriteStartElement("kosim");
            tw.WriteAttributeString("version", InventoryManager.VERSION_TEXT);

            #region Hauptelemente schreiben

            // Only these nine element types go into the defaults file, and Read on that file
            // dispatches only what is written here.
            ParametersatzAbflussBefestigt.Write(ref manager, ref tw, DatenKind.Vorbelegung);
            ParametersatzAbflussUnbefestigt.Write(ref manager, ref tw, DatenKind.Vorbelegung);
            ParametersatzAbflussNatuerlich.Write(ref manager, ref tw, DatenKind.Vorbelegung);
            ParametersatzTWAbflussspende.Write(ref manager, ref tw, DatenKind.Vorbelegung);
            Periode.Write(ref manager, ref tw, DatenKind.Vorbelegung);
            PGanglinie.Write(ref manager, ref tw, DatenKind.Vorbelegung);
            // Stoffgroessen and GenerierungGebietsdaten receive no data kind, so nothing here
            // tells them they are writing the defaults file rather than the project file.
            Stoffgroessen.Write(ref manager, ref tw);
            GenerierungGebietsdaten.Write(ref manager, ref tw);
            Verdunstung.Write(ref manager, ref tw, DatenKind.Vorbelegung);
            #endregion

            // Schliessen der EVDANIA Datei
            tw.WriteEndElement();   // </kosim>
            tw.WriteEndElement();   // </invent>
            tw.WriteEndElement();   // </evdania:evdania>
            tw.WriteEndDocument();

            // The writer is flushed and closed only on this path; an exception in a handler leaves
            // this method before it is reached.
            tw.Flush();
            tw.Close();
        }

        /// <summary>
        /// Hilfsfunktion zum Schreiben eines Xml Elements mit einem Attribut
        /// </summary>
        /// <param name="tw">erforderliche Objektinstanz</param>
        /// <param name="elementname">Bezeichnung des Elements</param>
        /// <param name="elementwert">Wert des Elements</param>
        /// <param name="attributname">Bezeichnung des Attributs</param>
        /// <param name="attributwert">Wert des Attributs</param>
        public static void WriteElementwithAttribute(ref XmlTextWriter tw,
                                                    string elementname,
                                                    string elementwert,
                                                    string attributname,
                                                    string attributwert)
        {
            // For example, ("Name", "abc", "id", "7") produces <Name id="7">abc</Name>.
            tw.WriteStartElement(elementname);
            // The attribute must be written before any content, since the writer accepts
            // attributes only while the start tag is still open.
            tw.WriteAttributeString(attributname, attributwert);
            // WriteString escapes characters such as < and &, so the value is stored as text and
            // not as markup.
            tw.WriteString(elementwert);
            tw.WriteEndElement();
        }
        #endregion
        #endregion

    }
}
