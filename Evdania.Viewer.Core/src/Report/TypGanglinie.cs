namespace Evdania.Viewer.Core.Report {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections.Generic;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class TypGanglinie {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypGanglinieVariable> variableField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypDiagrammAchse xAchseField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypGanglinieYAchse yAchseField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypGanglinieKonstante> konstanteField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypSqlChartType sqlChartTypeField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string assemblyField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string klasseField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nurSimulationszeitraumField;

        private static System.Xml.Serialization.XmlSerializer _serializer;

        public TypGanglinie() {
            this.sqlChartTypeField = new TypSqlChartType();
            this.konstanteField = new List<TypGanglinieKonstante>();
            this.yAchseField = new TypGanglinieYAchse();
            this.xAchseField = new TypDiagrammAchse();
            this.variableField = new List<TypGanglinieVariable>();
        }

        [System.Xml.Serialization.XmlElementAttribute("Variable")]
        public List<TypGanglinieVariable> Variable {
            get {
                return this.variableField;
            }
            set {
                this.variableField = value;
            }
        }

        public TypDiagrammAchse XAchse {
            get {
                return this.xAchseField;
            }
            set {
                this.xAchseField = value;
            }
        }

        public TypGanglinieYAchse YAchse {
            get {
                return this.yAchseField;
            }
            set {
                this.yAchseField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Konstante")]
        public List<TypGanglinieKonstante> Konstante {
            get {
                return this.konstanteField;
            }
            set {
                this.konstanteField = value;
            }
        }

        public TypSqlChartType SqlChartType {
            get {
                return this.sqlChartTypeField;
            }
            set {
                this.sqlChartTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Assembly {
            get {
                return this.assemblyField;
            }
            set {
                this.assemblyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Klasse {
            get {
                return this.klasseField;
            }
            set {
                this.klasseField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NurSimulationszeitraum {
            get {
                return this.nurSimulationszeitraumField;
            }
            set {
                this.nurSimulationszeitraumField = value;
            }
        }


        /// <summary>
        /// Returns a serializer to serialize the object into XML.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer SerializerXML {
            get {
                if ((_serializer == null)) {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(TypGanglinie));
                }
                return _serializer;
            }
        }

        public virtual bool ShouldSerializeXAchse() {
            return (this.xAchseField != null);
        }

        public virtual bool ShouldSerializeYAchse() {
            return (this.yAchseField != null);
        }

        public virtual bool ShouldSerializeSqlChartType() {
            return (this.sqlChartTypeField != null);
        }

        /// <summary>
        /// Serializes object to XML.
        /// </summary>
        public virtual string Serialize(System.Text.Encoding encoding) {
            System.IO.StreamReader stream = default(System.IO.StreamReader);
            System.IO.MemoryStream mem = default(System.IO.MemoryStream);
            try {
                mem = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = encoding;
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(mem, settings);
                SerializerXML.Serialize(writer, this);
                mem.Seek(0, System.IO.SeekOrigin.Begin);
                stream = new System.IO.StreamReader(mem, encoding);
                return stream.ReadToEnd();
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
                if ((mem != null)) {
                    mem.Dispose();
                }
            }
        }

        /// <summary>
        /// Serializes object to XML.
        /// </summary>
        public virtual string Serialize() {
            return Serialize(System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Deserializes workflow markup into an object of type TypGanglinie
        /// </summary>
        public static bool Deserialize(string input, out TypGanglinie obj, out System.Exception exception) {
            exception = null;
            obj = default(TypGanglinie);
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out TypGanglinie obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static TypGanglinie Deserialize(string input) {
            System.IO.StringReader stream = default(System.IO.StringReader);
            try {
                stream = new System.IO.StringReader(input);
                return ((TypGanglinie)(SerializerXML.Deserialize(System.Xml.XmlReader.Create(stream))));
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes xml markup from a stream into an object of type TypGanglinie
        /// </summary>
        public static TypGanglinie Deserialize(System.IO.Stream s) {
            return ((TypGanglinie)(SerializerXML.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            return SaveToFile(fileName, System.Text.Encoding.UTF8, out exception);
        }


        /// <summary>
        /// Serializes current object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName) {
            SaveToFile(fileName, System.Text.Encoding.UTF8);
        }

        public virtual void SaveToFile(string fileName, System.Text.Encoding encoding) {
            System.IO.StreamWriter sw = null;
            try {
                string xmlString = Serialize(encoding);
                sw = new System.IO.StreamWriter(fileName, false, encoding);
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an object of type TypGanglinie
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="encoding">encoding of the xml file</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can deserialize and load file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out TypGanglinie obj, out System.Exception exception) {
            exception = null;
            obj = default(TypGanglinie);
            try {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out TypGanglinie obj, out System.Exception exception) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }

        public static bool LoadFromFile(string fileName, out TypGanglinie obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static TypGanglinie LoadFromFile(string fileName) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }

        public static TypGanglinie LoadFromFile(string fileName, System.Text.Encoding encoding) {
            System.IO.FileStream file = default(System.IO.FileStream);
            System.IO.StreamReader sr = default(System.IO.StreamReader);
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file, encoding);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
}
