/*
 * Finds, loads and merges the XML view configuration and then applies it to a view mode. A file is
 * read either from an embedded resource or from disk, where disk means a config folder beside the
 * assembly of DatenbankManager, a path that was set, or a CustomConfig folder. Each file's display
 * texts are translated through a resource manager chosen by its ResourceName attribute.
 * OpenXMLWithInclude appends the contents of Include and IncludeTabelleAnsicht files and a
 * same-named custom file to the Viewdefinition root. ReadConfig loads the main file for a program,
 * stores it in the mode and runs the SQL held in the config against the database.
 */
using System;
using System.IO;
using System.Resources;
using System.Xml;

using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;

namespace Evdania.Viewer.Core
{
	public class ConfigFile
	{
		/// <summary>
		/// A set path replaces the default; an empty or null value falls back to the config folder
		/// beside the assembly.
		/// </summary>
		static string sPathConfigfiles = string.Empty;

		/// <summary>
		/// Konfigurationsdateipfad
		/// </summary>
		public static string PathConfigfiles
		{
			get
			{
				if (!string.IsNullOrEmpty(sPathConfigfiles))
				{
					return sPathConfigfiles;
				}

				return GetLangSpecificConfigPath();
			}
			set { sPathConfigfiles = value; }
		}

		/// <summary>
		/// Pfad der angepassten Konfigurationsdateien oder <c>null</c>,
		/// wenn der Pfad nicht bestimmt werden kann.
		/// </summary>
		static string PathCustomConfigFiles
		{
			get
			{
				// Null when the common application path is empty, which makes GetCustomFilename
				// return null.
				string path = HelperClassGeneral.GetCommonApplicationPath();
				if (!string.IsNullOrEmpty(path))
				{
					return Path.Combine(path, "CustomConfig");
				}
				return null;
			}
		}

		/// <summary>
		/// Liefert den Pfad der angepassten Konfigurationsdatei.
		/// </summary>
		/// <param name="configFilename">Name der originalen Konfigurationsdatei.</param>
		/// <returns>Der Pfad der angepaßten Konfigurationsdatei oder <c>null</c>
		/// wenn nichts gefunden wird.</returns>
		static string GetCustomFilename(string configFilename)
		{
			// Only the file name is kept, so any directory part of configFilename is ignored when
			// looking in the custom folder.
			string filename = Path.GetFileName(configFilename);
			
			if (string.IsNullOrEmpty(PathCustomConfigFiles))
			{
				return null;
			}

			filename = Path.Combine(PathCustomConfigFiles, filename);
			// A path is returned only when the custom file exists; otherwise null.
			if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
			{
				return filename;
			}

			return null;
		}

		static string GetLangSpecificConfigPath()
		{
			// The config folder lies beside the assembly that defines DatenbankManager.
			return Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof (DatenbankManager)).Location), "config");
		}

        public static XmlDocument OpenXMLWithInclude(string dateiname, bool custom = false)
		{
			// The main file always comes from disk, or from the custom folder when custom is set.
			XmlDocument docReturn = OpenXML(dateiname, false, custom);
			if (docReturn != null)
			{
				XmlNode viewdefinition = docReturn.SelectSingleNode("/Viewdefinition");
				foreach ( XmlNode include in docReturn.SelectNodes("/Viewdefinition/Include") )
				{
					var embedded = true;
					// An include is read as embedded resource when the Embedded attribute is
					// missing or exactly "true"; any other value reads it from the config folder.
					if ( include.Attributes["Embedded"] != null && include.Attributes["Embedded"].Value != "true" )
					{
						embedded = false;
					}
					XmlDocument docInclude = OpenXML(include.InnerText, embedded);
					// The children of the included root are imported and appended to the end of
					// Viewdefinition.
					foreach ( XmlNode node in docInclude.DocumentElement.ChildNodes )
					{
						XmlNode imported = docReturn.ImportNode(node, true);
						viewdefinition.AppendChild(imported);
					}
				}

				var attrObserveRank = docReturn.SelectSingleNode("/Viewdefinition/@ObserveRank");
				// ObserveRank is compared case-insensitively, so "True" also enables it.
				bool observeRank = attrObserveRank != null && attrObserveRank.Value.ToLower() == "true";
				foreach ( XmlNode include in docReturn.SelectNodes("/Viewdefinition/IncludeTabelleAnsicht") )
				{
					var embedded = true;
					if ( include.Attributes["Embedded"] != null && include.Attributes["Embedded"].Value != "true" )
					{
						embedded = false;
					}
                    XmlDocument docInclude = OpenXML(include.InnerText, embedded);
					foreach ( XmlNode node in docInclude.DocumentElement.ChildNodes )
					{
						XmlNode imported = docReturn.ImportNode(node, true);
						// With ObserveRank, Tabelle and Ansicht entries are inserted directly
						// after their include element instead of at the end; other entries are
						// still appended.
						if ( observeRank && ( imported.Name == "Tabelle" || imported.Name == "Ansicht" ) )
						{
							viewdefinition.InsertAfter(imported, include);
						}
						else
						{
							viewdefinition.AppendChild(imported);
						}
					}
				}

				// Anhängen der %custom%-Konfigurationsdatei
				if ( !string.IsNullOrEmpty(GetCustomFilename(dateiname)) )
				{
					// The custom file's entries come after all includes, so they are the last
					// children of Viewdefinition.
					foreach ( XmlNode node in OpenXML(dateiname, false, true).DocumentElement.ChildNodes )
					{
						XmlNode imported = docReturn.ImportNode(node, true);
						viewdefinition.AppendChild(imported);
					}
				}
			}
			return docReturn;
		}

		/// <summary>
		/// Reads the content of the file and evaluates the Viewdefinition.ResourceName attribute or the Insert.ResourceName
		/// attribute of the XML configuration file content as the name of the resource to use for translation
		/// (<see cref="ResourceManager.GetString"/>).
		/// </summary>
		/// <param name="strXml">XML config file content as string</param>
		/// <returns>
		/// <c>Viewdefinition.ResourceName</c> attribute value of the XML content or 
		/// <c>String.Empty</c> if the Resourcename attribute does not exist or 
		/// <c>Insert.ResourceName</c> attribute value of the XML content or 
		/// <c>String.Empty</c> if the Resourcename attribute does not exist.
		/// </returns>
		static string ReadRequiredResourceName(string strXml)
		{
			try
			{
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				readerSettings.ValidationType = ValidationType.None;

				using (XmlReader reader = XmlReader.Create(new StringReader(strXml), readerSettings))
				{
					// The attribute is taken from the first Viewdefinition or Insert element met,
					// even if it is empty; parse errors are logged and give an empty name.
					while (reader.Read())
					{
                        if (reader.Name.Equals("Viewdefinition"))
                        {
                            string resourceName = reader.GetAttribute("ResourceName");

                            return (string.IsNullOrEmpty(resourceName) ? string.Empty : resourceName);
                        }
                        else if (reader.Name.Equals("Insert"))
                        {
                            string resourceName = reader.GetAttribute("ResourceName");

                            return (string.IsNullOrEmpty(resourceName) ? string.Empty : resourceName);
                        }
                    }
				}
			}
			catch (Exception ex)
			{
				Log.Message(ex.Message);
			}

			return string.Empty;
		}

		/// <summary>
		/// Opens a config file and translates its display texts.
		/// </summary>
        /// <param name="dateiname">Name of the Config-File</param>
        /// <param name="embedded">Embedded Resource?</param>
        /// <param name="custom">Should the custom-file be used</param>
        /// <returns>Config as XmlDocument</returns>
        public static XmlDocument OpenXML(string dateiname, bool embedded, bool custom = false)
		{
			XmlReader reader = null;
			if (embedded)
			{
				// Resource names are the namespace "Evdania.Viewer.Core.config." plus the file
				// name. A missing resource returns null instead of throwing.
				Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evdania.Viewer.Core.config." + dateiname);

				if (stream != null)
				{
					// XML Inhalt als einfache Zeichenkette lesen
					using (StreamReader streamReader = new StreamReader(stream))
					{
						string strXml = streamReader.ReadToEnd();

						string resourceName = ReadRequiredResourceName(strXml);
						ResourceManager resManager;

						// Without a ResourceName the default configuration resources translate the
						// texts.
						if (string.IsNullOrEmpty(resourceName))
						{
							resManager = Properties.ConfigRessources.ResourceManager;
						}
						else
						{
							resManager = new ResourceManager(resourceName, System.Reflection.Assembly.GetExecutingAssembly());
						}
						// return with translated strings
						string strXmlTraslated = strXml.ReplaceDisplayTexts(resManager);

						XmlReaderSettings settings = new XmlReaderSettings();
						settings.ConformanceLevel = ConformanceLevel.Auto;
						settings.IgnoreWhitespace = true;
						settings.IgnoreComments = true;

						// The reader works on the translated string, not on the stream, so it
						// stays usable after the using block disposes the stream.
						reader = XmlReader.Create(new StringReader(strXmlTraslated), settings);
					}
				}
				else
				{
					return null;
				}
			}
			else
			{
                string fullDateiname;
                if (custom)
                {
                    // May be null when no custom file exists; File.Exists then returns false and
                    // the FileNotFoundException below is thrown.
                    fullDateiname = GetCustomFilename(dateiname);
                }
                else
                {
                    fullDateiname = Path.Combine(PathConfigfiles, dateiname);
                }

				if (File.Exists(fullDateiname))
				{
                    using (StreamReader sr = new StreamReader(fullDateiname, System.Text.Encoding.UTF8))
					{
						// XML Inhalt als einfache Zeichenkette lesen
						string strXml = sr.ReadToEnd();
						string resourceName = ReadRequiredResourceName(strXml);
						ResourceManager resManager;

						if (string.IsNullOrEmpty(resourceName))
						{
							resManager = Properties.ConfigRessources.ResourceManager;
						}
						else
						{
							resManager = new ResourceManager(resourceName, System.Reflection.Assembly.GetExecutingAssembly());
						}

						// return with translated strings
						string strXmlTraslated = strXml.ReplaceDisplayTexts(resManager);

						XmlReaderSettings settings = new XmlReaderSettings();
						settings.ConformanceLevel = ConformanceLevel.Auto;
						settings.IgnoreWhitespace = true;
						settings.IgnoreComments = true;
						// Whitespace and comments are dropped while loading.
						reader = XmlReader.Create(new StringReader(strXmlTraslated), settings);
					}
				}
				else
				{
					throw new FileNotFoundException(string.Format(Properties.Resources.configNotFound, fullDateiname), fullDateiname);
				}
			}

			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			return doc;
		}

		public static ViewModus ReadConfig(DirectDatabase datenbank, ViewModus modus, string progname)
		{
			try
			{
                // The main configuration file name is the program name plus ".view.config.xml".
                XmlDocument doc = OpenXMLWithInclude(progname + ".view.config.xml");
				if (doc != null)
				{
					modus.Config = doc;
					// Without a database only Config is set; archive lists, invisible classes,
					// unit references and tooltips are skipped.
					if (datenbank != null)
					{
						XmlNode archivNodeInput = doc.SelectSingleNode( "/Viewdefinition/Archiv/Input" );
						if ( archivNodeInput != null )
						{
							// The node text is run as SQL; each non-null first-column value is
							// added to the input archive list.
							var archivInput = datenbank.ReadSelect(archivNodeInput.InnerText);
							while ( archivInput.Read() )
							{
								if (!archivInput.IsDBNull(0))
									modus.ArchivInput.Add(archivInput.GetString(0));
							}
							archivInput.Close();
						}

                        XmlNode archivNodeOutput = doc.SelectSingleNode( "/Viewdefinition/Archiv/Output" );
						if ( archivNodeOutput != null )
						{
							var archivOutput = datenbank.ReadSelect(archivNodeOutput.InnerText);
							while ( archivOutput.Read() )
							{
								if (!archivOutput.IsDBNull(0))
									modus.ArchivOutput.Add(archivOutput.GetString(0));
							}
							archivOutput.Close();
						}

                        foreach (XmlNode klass in doc.SelectNodes("/Viewdefinition/InvisibleKlasse"))
                        {
                            string id = null;
                            try
                            {
                                // A failing query is ignored, and a null or empty result adds
                                // nothing.
                                var val = datenbank.ReadSingleValue( klass.InnerText );
                                id = val?.ToString();
                            }
                            catch { }

                            if ( !string.IsNullOrEmpty(id) )
                                modus.InvisibleKlassen.Add( id );
                        }

						foreach (XmlNode unitRef in doc.SelectNodes( "/Viewdefinition/UnitReference" ))
						{
							try
							{
								// Errors are logged per reference, so one bad entry does not stop
								// the remaining ones.
								modus.AddUnitReference(unitRef, datenbank);
							}
							catch (Exception ex)
							{
								Log.Message(ex );
							}
						}

						modus.AddTooltips( doc, datenbank );
					}

					return modus;
				}
            }
            catch (FileNotFoundException e)
            {
                Log.Message(e.Message);
            }
            catch (Exception e)
            {
                Log.Message(e);
            }

            // Reached after any exception, so callers get null instead of an exception when the
            // configuration cannot be read.
            return null;
		}
	}
}
