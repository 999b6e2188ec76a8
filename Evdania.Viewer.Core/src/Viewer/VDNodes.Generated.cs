namespace Evdania.Viewer.Core.Viewer {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Viewdefinition {
        
        private System.Collections.Generic.List<ViewdefinitionInclude> includeField;
        
        private System.Collections.Generic.List<object> invisibleKlasseField;
        
        private TypDBKurzinfo dBKurzinfoField;
        
        private TypUnitReferenz unitReferenceField;
        
        private System.Collections.Generic.List<object> itemsField;
        
        private System.Collections.Generic.List<TypEnum> enumField;
        
        private System.Collections.Generic.List<TypGanglinie> ganglinieField;
        
        private System.Collections.Generic.List<TypBalken> balkenField;
        
        private System.Collections.Generic.List<ViewdefinitionAddOn> addOnField;
        
        private System.Collections.Generic.List<ViewdefinitionDiagramm> diagrammField;
        
        private ViewdefinitionNetzansicht netzansichtField;
        
        private ViewdefinitionDreiFarben dreiFarbenField;
        
        private System.Collections.Generic.List<ViewdefinitionBericht> berichtField;
        
        private ViewdefinitionArchiv archivField;
        
        private System.Collections.Generic.List<ViewdefinitionIndex> indexField;
        
        private ViewdefinitionSimulationsbeginn simulationsbeginnField;
        
        private ViewdefinitionSimulationsende simulationsendeField;
        
        private ViewdefinitionBerichtszeitschritt berichtszeitschrittField;
        
        private System.Collections.Generic.List<TypParametergruppeToleranzWertepaar> parametergruppenToleranzField;
        
        private System.Collections.Generic.List<ViewdefinitionSpalte> massenauswertungField;
        
        private System.Collections.Generic.List<ViewdefinitionEinfaerbung> einfaerbungField;
        
        private TypProdukt produktField;
        
        private string versionField;
        
        private bool baumansichtSortiertField;
        
        private bool baumansichtSortiertFieldSpecified;
        
        private bool observeRankField;
        
        private bool usePriorityField;
        
        private string resourceNameField;
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        public Viewdefinition() {
            this.einfaerbungField = new System.Collections.Generic.List<ViewdefinitionEinfaerbung>();
            this.massenauswertungField = new System.Collections.Generic.List<ViewdefinitionSpalte>();
            this.parametergruppenToleranzField = new System.Collections.Generic.List<TypParametergruppeToleranzWertepaar>();
            this.indexField = new System.Collections.Generic.List<ViewdefinitionIndex>();
            this.berichtField = new System.Collections.Generic.List<ViewdefinitionBericht>();
            this.diagrammField = new System.Collections.Generic.List<ViewdefinitionDiagramm>();
            this.addOnField = new System.Collections.Generic.List<ViewdefinitionAddOn>();
            this.balkenField = new System.Collections.Generic.List<TypBalken>();
            this.ganglinieField = new System.Collections.Generic.List<TypGanglinie>();
            this.enumField = new System.Collections.Generic.List<TypEnum>();
            this.itemsField = new System.Collections.Generic.List<object>();
            this.invisibleKlasseField = new System.Collections.Generic.List<object>();
            this.includeField = new System.Collections.Generic.List<ViewdefinitionInclude>();
            this.observeRankField = false;
            this.usePriorityField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Include")]
        public System.Collections.Generic.List<ViewdefinitionInclude> Include {
            get {
                return this.includeField;
            }
            set {
                this.includeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InvisibleKlasse")]
        public System.Collections.Generic.List<object> InvisibleKlasse {
            get {
                return this.invisibleKlasseField;
            }
            set {
                this.invisibleKlasseField = value;
            }
        }
        
        /// <remarks/>
        public TypDBKurzinfo DBKurzinfo {
            get {
                return this.dBKurzinfoField;
            }
            set {
                this.dBKurzinfoField = value;
            }
        }
        
        /// <remarks/>
        public TypUnitReferenz UnitReference {
            get {
                return this.unitReferenceField;
            }
            set {
                this.unitReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Ansicht", typeof(TypAnsicht))]
        [System.Xml.Serialization.XmlElementAttribute("IncludeTabelleAnsicht", typeof(ViewdefinitionIncludeTabelleAnsicht))]
        [System.Xml.Serialization.XmlElementAttribute("MasterDetail", typeof(TypMasterDetail))]
        [System.Xml.Serialization.XmlElementAttribute("Tabelle", typeof(ViewdefinitionTabelle))]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Enum")]
        public System.Collections.Generic.List<TypEnum> Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Ganglinie")]
        public System.Collections.Generic.List<TypGanglinie> Ganglinie {
            get {
                return this.ganglinieField;
            }
            set {
                this.ganglinieField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Balken")]
        public System.Collections.Generic.List<TypBalken> Balken {
            get {
                return this.balkenField;
            }
            set {
                this.balkenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AddOn")]
        public System.Collections.Generic.List<ViewdefinitionAddOn> AddOn {
            get {
                return this.addOnField;
            }
            set {
                this.addOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Diagramm")]
        public System.Collections.Generic.List<ViewdefinitionDiagramm> Diagramm {
            get {
                return this.diagrammField;
            }
            set {
                this.diagrammField = value;
            }
        }
        
        /// <remarks/>
        public ViewdefinitionNetzansicht Netzansicht {
            get {
                return this.netzansichtField;
            }
            set {
                this.netzansichtField = value;
            }
        }
        
        /// <remarks/>
        public ViewdefinitionDreiFarben DreiFarben {
            get {
                return this.dreiFarbenField;
            }
            set {
                this.dreiFarbenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Bericht")]
        public System.Collections.Generic.List<ViewdefinitionBericht> Bericht {
            get {
                return this.berichtField;
            }
            set {
                this.berichtField = value;
            }
        }
        
        /// <remarks/>
        public ViewdefinitionArchiv Archiv {
            get {
                return this.archivField;
            }
            set {
                this.archivField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Index")]
        public System.Collections.Generic.List<ViewdefinitionIndex> Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        /// <remarks/>
        public ViewdefinitionSimulationsbeginn Simulationsbeginn {
            get {
                return this.simulationsbeginnField;
            }
            set {
                this.simulationsbeginnField = value;
            }
        }
        
        /// <remarks/>
        public ViewdefinitionSimulationsende Simulationsende {
            get {
                return this.simulationsendeField;
            }
            set {
                this.simulationsendeField = value;
            }
        }
        
        /// <remarks/>
        public ViewdefinitionBerichtszeitschritt Berichtszeitschritt {
            get {
                return this.berichtszeitschrittField;
            }
            set {
                this.berichtszeitschrittField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Wertepaar", IsNullable=false)]
        public System.Collections.Generic.List<TypParametergruppeToleranzWertepaar> ParametergruppenToleranz {
            get {
                return this.parametergruppenToleranzField;
            }
            set {
                this.parametergruppenToleranzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Spalte", IsNullable=false)]
        public System.Collections.Generic.List<ViewdefinitionSpalte> Massenauswertung {
            get {
                return this.massenauswertungField;
            }
            set {
                this.massenauswertungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Einfaerbung")]
        public System.Collections.Generic.List<ViewdefinitionEinfaerbung> Einfaerbung {
            get {
                return this.einfaerbungField;
            }
            set {
                this.einfaerbungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TypProdukt Produkt {
            get {
                return this.produktField;
            }
            set {
                this.produktField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool BaumansichtSortiert {
            get {
                return this.baumansichtSortiertField;
            }
            set {
                this.baumansichtSortiertField = value;
                this._shouldSerializeBaumansichtSortiert = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaumansichtSortiertSpecified {
            get {
                return this.baumansichtSortiertFieldSpecified;
            }
            set {
                this.baumansichtSortiertFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ObserveRank {
            get {
                return this.observeRankField;
            }
            set {
                this.observeRankField = value;
                this._shouldSerializeObserveRank = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UsePriority {
            get {
                return this.usePriorityField;
            }
            set {
                this.usePriorityField = value;
                this._shouldSerializeUsePriority = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ResourceName {
            get {
                return this.resourceNameField;
            }
            set {
                this.resourceNameField = value;
            }
        }
        private static System.Xml.Serialization.XmlSerializer SerializerXml {
            get {
                if ((_serializerXml==null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(Viewdefinition));
                }
                return _serializerXml;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeSpecified {
            get {
                return !object.Equals(this.includeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvisibleKlasseSpecified {
            get {
                return !object.Equals(this.invisibleKlasseField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DBKurzinfoSpecified {
            get {
                return !object.Equals(this.dBKurzinfoField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitReferenceSpecified {
            get {
                return !object.Equals(this.unitReferenceField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnumSpecified {
            get {
                return !object.Equals(this.enumField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GanglinieSpecified {
            get {
                return !object.Equals(this.ganglinieField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BalkenSpecified {
            get {
                return !object.Equals(this.balkenField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AddOnSpecified {
            get {
                return !object.Equals(this.addOnField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiagrammSpecified {
            get {
                return !object.Equals(this.diagrammField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetzansichtSpecified {
            get {
                return !object.Equals(this.netzansichtField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DreiFarbenSpecified {
            get {
                return !object.Equals(this.dreiFarbenField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BerichtSpecified {
            get {
                return !object.Equals(this.berichtField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArchivSpecified {
            get {
                return !object.Equals(this.archivField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndexSpecified {
            get {
                return !object.Equals(this.indexField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SimulationsbeginnSpecified {
            get {
                return !object.Equals(this.simulationsbeginnField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SimulationsendeSpecified {
            get {
                return !object.Equals(this.simulationsendeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BerichtszeitschrittSpecified {
            get {
                return !object.Equals(this.berichtszeitschrittField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ParametergruppenToleranzSpecified {
            get {
                return !object.Equals(this.parametergruppenToleranzField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MassenauswertungSpecified {
            get {
                return !object.Equals(this.massenauswertungField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EinfaerbungSpecified {
            get {
                return !object.Equals(this.einfaerbungField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProduktSpecified {
            get {
                return !object.Equals(this.produktField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VersionSpecified {
            get {
                return !object.Equals(this.versionField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ObserveRankSpecified {
            get {
                return !object.Equals(this.observeRankField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsePrioritySpecified {
            get {
                return !object.Equals(this.usePriorityField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceNameSpecified {
            get {
                return !object.Equals(this.resourceNameField, null);
            }
        }
        
        private bool _shouldSerializeUsePriority;
        
        private bool _shouldSerializeObserveRank;
        
        private bool _shouldSerializeBaumansichtSortiert;
        
        public virtual bool ShouldSerializeBaumansichtSortiert() {
            if ((this._shouldSerializeBaumansichtSortiert == true)) {
                return true;
            }
            return this.baumansichtSortiertField;
        }
        
        public virtual bool ShouldSerializeObserveRank() {
            if ((this._shouldSerializeObserveRank == true)) {
                return true;
            }
            return this.observeRankField;
        }
        
        public virtual bool ShouldSerializeUsePriority() {
            if ((this._shouldSerializeUsePriority == true)) {
                return true;
            }
            return this.usePriorityField;
        }
        
        public virtual bool ShouldSerializeDBKurzinfo() {
            return dBKurzinfoField != null;
        }
        
        public virtual bool ShouldSerializeUnitReference() {
            return unitReferenceField != null;
        }
        
        public virtual bool ShouldSerializeNetzansicht() {
            return netzansichtField != null;
        }
        
        public virtual bool ShouldSerializeDreiFarben() {
            return dreiFarbenField != null;
        }
        
        public virtual bool ShouldSerializeArchiv() {
            return archivField != null;
        }
        
        public virtual bool ShouldSerializeSimulationsbeginn() {
            return simulationsbeginnField != null;
        }
        
        public virtual bool ShouldSerializeSimulationsende() {
            return simulationsendeField != null;
        }
        
        public virtual bool ShouldSerializeBerichtszeitschritt() {
            return berichtszeitschrittField != null;
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                SerializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out Viewdefinition obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out Viewdefinition obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static Viewdefinition Deserialize(string input) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(input);
                return ((Viewdefinition)(SerializerXml.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static Viewdefinition Deserialize(System.IO.Stream s) {
            return ((Viewdefinition)(SerializerXml.Deserialize(s)));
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
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out Viewdefinition obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out Viewdefinition obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static Viewdefinition LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Viewdefinition.Deserialize(xmlString);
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

        public System.Collections.Generic.IEnumerable<TypAnsicht> Ansicht {
            get {
                foreach (var item in Items) {
                    if (item is TypAnsicht) {
                        yield return item as TypAnsicht;
                    }
                }
            }
        }

        public System.Collections.Generic.IEnumerable<ViewdefinitionTabelle> Tabelle {
            get {
                foreach (var item in Items) {
                    if (item is ViewdefinitionTabelle) {
                        yield return item as ViewdefinitionTabelle;
                    }
                }
            }
        }

        public System.Collections.Generic.IEnumerable<TypMasterDetail> MasterDetail {
            get {
                foreach (var item in Items) {
                    if (item is TypMasterDetail) {
                        yield return item as TypMasterDetail;
                    }
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ViewdefinitionInclude {
        
        private bool embeddedField;
        
        private bool embeddedFieldSpecified;
        
        private string valueField;
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Embedded {
            get {
                return this.embeddedField;
            }
            set {
                this.embeddedField = value;
                this._shouldSerializeEmbedded = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmbeddedSpecified {
            get {
                return this.embeddedFieldSpecified;
            }
            set {
                this.embeddedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        private static System.Xml.Serialization.XmlSerializer SerializerXml {
            get {
                if ((_serializerXml==null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(ViewdefinitionInclude));
                }
                return _serializerXml;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
        
        private bool _shouldSerializeEmbedded;

            public virtual bool ShouldSerializeEmbedded() {
            if ((this._shouldSerializeEmbedded == true)) {
                return true;
            }
            return this.embeddedField;
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                SerializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out ViewdefinitionInclude obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out ViewdefinitionInclude obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static ViewdefinitionInclude Deserialize(string input) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(input);
                return ((ViewdefinitionInclude)(SerializerXml.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static ViewdefinitionInclude Deserialize(System.IO.Stream s) {
            return ((ViewdefinitionInclude)(SerializerXml.Deserialize(s)));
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
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out ViewdefinitionInclude obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out ViewdefinitionInclude obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static ViewdefinitionInclude LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return ViewdefinitionInclude.Deserialize(xmlString);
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TypUnitReferenz {
        
        private string nameField;
        
        private string displayTextField;
        
        private string nachkommastellenField;
        
        private double faktorField;
        
        private string sQLField;
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        public TypUnitReferenz() {
            this.faktorField = 1D;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayText {
            get {
                return this.displayTextField;
            }
            set {
                this.displayTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string Nachkommastellen {
            get {
                return this.nachkommastellenField;
            }
            set {
                this.nachkommastellenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double Faktor {
            get {
                return this.faktorField;
            }
            set {
                this.faktorField = value;
                this._shouldSerializeFaktor = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        private static System.Xml.Serialization.XmlSerializer SerializerXml {
            get {
                if ((_serializerXml==null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(TypUnitReferenz));
                }
                return _serializerXml;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayTextSpecified {
            get {
                return !object.Equals(this.displayTextField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NachkommastellenSpecified {
            get {
                return !object.Equals(this.nachkommastellenField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FaktorSpecified {
            get {
                return !object.Equals(this.faktorField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SQLSpecified {
            get {
                return !object.Equals(this.sQLField, null);
            }
        }
        
        private bool _shouldSerializeFaktor;

            public virtual bool ShouldSerializeFaktor() {
            if ((this._shouldSerializeFaktor == true)) {
                return true;
            }
            return !(this.faktorField == 0);
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream, xmlWriterSettings);
                SerializerXml.Serialize(xmlWriter, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out TypUnitReferenz obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out TypUnitReferenz obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static TypUnitReferenz Deserialize(string input) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(input);
                return ((TypUnitReferenz)(SerializerXml.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static TypUnitReferenz Deserialize(System.IO.Stream s) {
            return ((TypUnitReferenz)(SerializerXml.Deserialize(s)));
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
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypUnitReferenz obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypUnitReferenz obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static TypUnitReferenz LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return TypUnitReferenz.Deserialize(xmlString);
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
