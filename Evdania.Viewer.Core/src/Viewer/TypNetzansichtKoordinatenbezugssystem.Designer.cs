namespace Evdania.Viewer.Core.Viewer {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypNetzansichtKoordinatenbezugssystem {
        
        private string sQLField;

        private static System.Xml.Serialization.XmlSerializer _serializerXml;


        public string SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer SerializerXml => _serializerXml ?? (_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(TypNetzansichtKoordinatenbezugssystem)));

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SQLSpecified {
            get {
                return !object.Equals(this.sQLField, null);
            }
        }

        public virtual string Serialize() {
            System.IO.StreamReader xmlReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                 
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter writter = System.Xml.XmlWriter.Create(memoryStream, settings);

                SerializerXml.Serialize(writter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                xmlReader = new System.IO.StreamReader(memoryStream);
                return xmlReader.ReadToEnd();
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Dispose();
                if (memoryStream != null)
                    memoryStream.Dispose();
            }
        }

        public static bool Deserialize(string input, out TypNetzansichtKoordinatenbezugssystem obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out TypNetzansichtKoordinatenbezugssystem obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static TypNetzansichtKoordinatenbezugssystem Deserialize(string input) {
            System.IO.StringReader xmlReader = null;
            try
            {
                xmlReader = new System.IO.StringReader(input);
                return ((TypNetzansichtKoordinatenbezugssystem)(SerializerXml.Deserialize(System.Xml.XmlReader.Create(xmlReader))));
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Dispose();
            }
        }
        
        public static TypNetzansichtKoordinatenbezugssystem Deserialize(System.IO.Stream s) {
            return ((TypNetzansichtKoordinatenbezugssystem)(SerializerXml.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter streamWriter = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Dispose();
            }
        }

        public static bool LoadFromFile(string fileName, out TypNetzansichtKoordinatenbezugssystem obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypNetzansichtKoordinatenbezugssystem obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static TypNetzansichtKoordinatenbezugssystem LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return Deserialize(xmlString);
            }
            finally
            {
                if (file != null)
                    file.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
        }
    }
}
