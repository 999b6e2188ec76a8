using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Evdania.Business.Framework {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "8.0.29.23")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ProgramConfigExtranIO {
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool _csvIgnorePrecision;
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string _csvPrecision;
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool _readAfterLoadingCSV;
        
        /// <remarks/>
        public ProgramConfigExtranIO() {
            this._csvIgnorePrecision = true;
            this._csvPrecision = "4";
            this._readAfterLoadingCSV = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool CsvIgnorePrecision {
            get {
                return this._csvIgnorePrecision;
            }
            set {
                this._csvIgnorePrecision = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("4")]
        public string CsvPrecision {
            get {
                return this._csvPrecision;
            }
            set {
                this._csvPrecision = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ReadAfterLoadingCSV {
            get {
                return this._readAfterLoadingCSV;
            }
            set {
                this._readAfterLoadingCSV = value;
            }
        }
    }
}
