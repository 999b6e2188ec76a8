using Evdania.Gui.Controls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core
{
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Einstellungen
    {
        private static string _saveDirectoryOld;
        private static string _saveDirectory;

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private EinstellungenFirmendaten firmendatenField;

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<EinstellungenTabellenfenster> tabellenfensterField;

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<EinstellungenFenster> fensterField;

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private EinstellungenFrmViewerMain frmViewerMainField;

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private EinstellungenProjektverzeichnis projektverzeichnisField;

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<EinstellungenAbschaltbarerDialog> abschaltbarerDialogField;

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private EinstellungenDiagramme diagrammeField;
        private static System.Xml.Serialization.XmlSerializer _serializer;

        /// <summary>
        /// geändert 05.09.2017
        /// anstatt ProgramData "Anwendungsdaten"
        /// </summary>
        public static string SaveDirectoryOld
        {
            get
            {
                if (string.IsNullOrEmpty(_saveDirectoryOld))
                {
                    _saveDirectoryOld = Application.CommonAppDataPath;
                }
                return Einstellungen._saveDirectoryOld;
            }
            set
            {
                _saveDirectoryOld = value;
            }
        }

        public static string SaveDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(_saveDirectory))
                {
                    _saveDirectory = Evdania.Gui.Controls.HelperClassGeneral.GetLocalApplicationPath();
                }
                return Einstellungen._saveDirectory;
            }
            set
            {
                _saveDirectory = value;
            }
        }

        public void Save()
        {
            System.Exception exception = null;
            SaveToFile(Einstellungen.SaveDirectory + "\\" + "Einstellungen.config.xml", out exception);
        }

        public Einstellungen()
        {
            this.diagrammeField = new EinstellungenDiagramme();
            this.abschaltbarerDialogField = new System.Collections.Generic.List<EinstellungenAbschaltbarerDialog>();
            this.projektverzeichnisField = new EinstellungenProjektverzeichnis();
            this.frmViewerMainField = new EinstellungenFrmViewerMain();
            this.fensterField = new System.Collections.Generic.List<EinstellungenFenster>();
            this.tabellenfensterField = new System.Collections.Generic.List<EinstellungenTabellenfenster>();
            this.firmendatenField = new EinstellungenFirmendaten();
        }

        public EinstellungenFirmendaten Firmendaten
        {
            get
            {
                return this.firmendatenField;
            }
            set
            {
                this.firmendatenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Tabellenfenster")]
        public System.Collections.Generic.List<EinstellungenTabellenfenster> Tabellenfenster
        {
            get
            {
                return this.tabellenfensterField;
            }
            set
            {
                this.tabellenfensterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Fenster")]
        public System.Collections.Generic.List<EinstellungenFenster> Fenster
        {
            get
            {
                return this.fensterField;
            }
            set
            {
                this.fensterField = value;
            }
        }

        public EinstellungenFrmViewerMain FrmViewerMain
        {
            get
            {
                return this.frmViewerMainField;
            }
            set
            {
                this.frmViewerMainField = value;
            }
        }

        public EinstellungenProjektverzeichnis Projektverzeichnis
        {
            get
            {
                return this.projektverzeichnisField;
            }
            set
            {
                this.projektverzeichnisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AbschaltbarerDialog")]
        public System.Collections.Generic.List<EinstellungenAbschaltbarerDialog> AbschaltbarerDialog
        {
            get
            {
                return this.abschaltbarerDialogField;
            }
            set
            {
                this.abschaltbarerDialogField = value;
            }
        }

        public EinstellungenDiagramme Diagramme
        {
            get
            {
                return this.diagrammeField;
            }
            set
            {
                this.diagrammeField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer SerializerXML
        {
            get
            {
                if (_serializer == null)
                {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(Einstellungen));
                }
                return _serializer;
            }
        }

        public virtual string Serialize()
        {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new XmlWriterSettings();

                System.Xml.XmlWriter xmlTextWriter = System.Xml.XmlWriter.Create(ms, settings);
                SerializerXML.Serialize(xmlTextWriter, this);
                ms.Seek(0L, SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(ms);
                return streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
                if (ms != null)
                {
                    ms.Dispose();
                }
            }
        }

        public static bool Deserialize(string input, out Einstellungen obj, out System.Exception exception)
        {
            bool erfolgreich;
            exception = null;
            obj = null;
            try
            {
                obj = Einstellungen.Deserialize(input);
                erfolgreich = true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                erfolgreich = false;
            }
            return erfolgreich;
        }

        public static bool Deserialize(string input, out Einstellungen obj)
        {
            System.Exception exception = null;
            return Einstellungen.Deserialize(input, out obj, out exception);
        }

        public static Einstellungen Deserialize(string input)
        {
            System.IO.StringReader stringReader = null;
            Einstellungen result;
            try
            {
                stringReader = new System.IO.StringReader(input);
                result = (Einstellungen)SerializerXML.Deserialize(System.Xml.XmlReader.Create(stringReader));
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                }
            }
            return result;
        }

        public static Einstellungen Deserialize(System.IO.Stream s)
        {
            return (Einstellungen)SerializerXML.Deserialize(s);
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            bool erfolgreich;
            exception = null;
            try
            {
                this.SaveToFile(fileName);
                erfolgreich = true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                erfolgreich = false;
            }
            return erfolgreich;
        }

        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                string xml = this.Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                streamWriter = fileInfo.CreateText();
                streamWriter.WriteLine(xml);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out Einstellungen obj, out System.Exception exception)
        {
            bool erfolgreich;
            exception = null;
            obj = null;
            try
            {
                obj = Einstellungen.LoadFromFile(fileName);
                erfolgreich = true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                erfolgreich = false;
            }
            return erfolgreich;
        }

        public static bool LoadFromFile(string fileName, out Einstellungen obj)
        {
            System.Exception exception = null;
            return Einstellungen.LoadFromFile(fileName, out obj, out exception);
        }

        public static Einstellungen LoadFromFile(string fileName)
        {
            System.IO.FileStream fileStream = null;
            System.IO.StreamReader streamReader = null;
            Einstellungen einstellungen;
            try
            {
                fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                streamReader = new System.IO.StreamReader(fileStream);
                string deserialize = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                einstellungen = Einstellungen.Deserialize(deserialize);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
            }
            return einstellungen;
        }
    }
}
