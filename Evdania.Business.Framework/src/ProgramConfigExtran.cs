using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;

namespace Evdania.Business.Framework {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProgramConfigExtran {
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool _runTest;
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool _suppressCSVOutput;
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool _waitOnExit;
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool _ansatzDoppeltrapezSWMM;

        /// <remarks/>
        public ProgramConfigExtran() {
            this._runTest = true;
            this._suppressCSVOutput = false;
            this._waitOnExit = true;
            this._ansatzDoppeltrapezSWMM = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool RunTest {
            get {
                return this._runTest;
            }
            set {
                this._runTest = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool SuppressCSVOutput {
            get {
                return this._suppressCSVOutput;
            }
            set {
                this._suppressCSVOutput = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool WaitOnExit {
            get {
                return this._waitOnExit;
            }
            set {
                this._waitOnExit = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool AnsatzDoppeltrapezSWMM {
            get {
                return this._ansatzDoppeltrapezSWMM;
            }
            set {
                this._ansatzDoppeltrapezSWMM = value;
            }
        }

        // Serializer
        private static XmlSerializer _serializer;
        private static System.Xml.Serialization.XmlSerializer SerializerXML {
            get {
                if( _serializer== null)  _serializer = new XmlSerializerFactory().CreateSerializer(typeof(ProgramConfigExtran));
                return _serializer;
            }
        }

        /// <summary>
        /// Serialize object to XML string
        /// </summary>
        /// <returns>XML Representation of this object</returns>
        public virtual string Serialize() {

            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                XmlWriter xmlTextWriter = XmlWriter.Create(memoryStream, xmlWriterSettings);
                SerializerXML.Serialize(xmlTextWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if(streamReader != null) streamReader.Dispose();
                if(memoryStream != null) memoryStream.Dispose();
            }
        }

        /// <summary>
        /// Deserialize XML string to object
        /// </summary>
        /// <remarks>No exception is thrown if the XML is invalid</remarks>
        /// <param name="input">Input string of Serialized class</param>
        /// <param name="obj">Out: Object instance reference</param>
        /// <param name="exception">Out: Exception if exception occurred</param>
        /// <returns>True if succeeded</returns>
        public static bool Deserialize(string input, out ProgramConfigExtran obj, out System.Exception exception) {

            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch(Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserialize XML string to object
        /// </summary>
        /// <remarks>No exception is thrown if the XML is invalid</remarks>
        /// <param name="input">Input string of Serialized class</param>
        /// <param name="obj">Out: Object instance reference</param>
        /// <returns>True if succeeded</returns>
        public static bool Deserialize(string input, out ProgramConfigExtran obj) {
            Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// Deserialize XML string to object
        /// </summary>
        /// <param name="input">Input string of Serialized class</param>
        /// <returns>Object instance reference</returns>
        /// <exception name="System.InvalidOperationException">Input string of Serialized class</exception>
        public static ProgramConfigExtran Deserialize(string input) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(input);
                return ((ProgramConfigExtran)(SerializerXML.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if(stringReader != null) stringReader.Dispose();
            }
        }

        /// <summary>
        /// Deserializes workflow markup into an object
        /// </summary>
        /// <param name="s">Stream to deserialize</param>
        /// <returns>Output Object</returns>
        public static ProgramConfigExtran Deserialize(System.IO.Stream s) {
            return ((ProgramConfigExtran)(SerializerXML.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current Item object into a file 
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch(System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            StreamWriter sw = null;
            try {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally {
                if(sw != null) sw.Dispose();
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an object
        /// </summary>
        /// <param name="fileName">path and filename to load object from</param>
        /// <param name="obj">Output object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>True if can initialize object from file succeeded</returns>
        public static bool LoadFromFile(string fileName, out ProgramConfigExtran obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch(System.Exception e) {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an object
        /// </summary>
        /// <param name="fileName">path and filename to load object from</param>
        /// <param name="obj">Output object</param>
        /// <returns>True if can initialize object from file succeeded</returns>
        public static bool LoadFromFile(string fileName, out ProgramConfigExtran obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static ProgramConfigExtran LoadFromFile(string fileName) {
            FileStream fileStream = null;
            StreamReader sr = null;
            try {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fileStream);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                fileStream.Close();
                return Deserialize(xmlString);
            }
            finally {
                if(fileStream != null) fileStream.Dispose();
                if(sr != null) sr.Dispose();
            }
        }

    }
}
