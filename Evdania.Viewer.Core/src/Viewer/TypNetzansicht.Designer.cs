namespace Evdania.Viewer.Core.Viewer {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TypNetzansicht {
        
        private TypNetzansichtKoordinatenbezugssystem koordinatenbezugssystemField;
        
        private TypNetzansichtKnoten knotenField;
        
        private TypNetzansichtKanten kantenField;
        
        private TypNetzansichtEinzeleinleiter einzeleinleiterField;
        
        private TypNetzansichtAussengebiet aussengebietField;
        
        private TypNetzansichtStrassenablauf strassenablaufField;
        
        private TypNetzansichtBauwerk bauwerkField;
        
        private TypNetzansichtBauwerkKante bauwerkKanteField;
        
        private TypNetzansichtBauwerkKnoten bauwerkKnotenField;
        
        private TypNetzansichtRegenschreiber regenschreiberField;
        
        private TypNetzansichtEinzelflaeche einzelflaecheField;
        
        private TypNetzansichtEinzugsflaeche einzugsflaecheField;
        
        private TypNetzansichtFlurstueck flurstueckField;
        
        private TypNetzansichtRegenwasserbehandlung regenwasserbehandlungField;
        
        private TypNetzansichtNotiz notizField;
        
        private TypNetzansichtSonderprofil sonderprofilField;
        
        private TypNetzansichtHintergrundbild hintergrundbildField;
        
        private TypNetzansichtRegenraster regenrasterField;
        
        private TypNetzansichtRegenrastersumme regenrastersummeField;
        
        private TypNetzansichtBasemap basemapField;
        
        private TypNetzansichtGeoImage geoImageField;
        
        private TypNetzansichtShapefile shapefileField;
        
        private TypNetzansichtProjektEinstellungsDatei projektEinstellungsDateiField;
        
        private TypNetzansichtLaengsschnitt laengsschnittField;

        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        public TypNetzansichtKoordinatenbezugssystem Koordinatenbezugssystem {
            get {
                return this.koordinatenbezugssystemField;
            }
            set {
                this.koordinatenbezugssystemField = value;
            }
        }
        
        public TypNetzansichtKnoten Knoten {
            get {
                return this.knotenField;
            }
            set {
                this.knotenField = value;
            }
        }
        
        public TypNetzansichtKanten Kanten {
            get {
                return this.kantenField;
            }
            set {
                this.kantenField = value;
            }
        }
        
        public TypNetzansichtEinzeleinleiter Einzeleinleiter {
            get {
                return this.einzeleinleiterField;
            }
            set {
                this.einzeleinleiterField = value;
            }
        }
        
        public TypNetzansichtAussengebiet Aussengebiet {
            get {
                return this.aussengebietField;
            }
            set {
                this.aussengebietField = value;
            }
        }
        
        public TypNetzansichtStrassenablauf Strassenablauf {
            get {
                return this.strassenablaufField;
            }
            set {
                this.strassenablaufField = value;
            }
        }
        
        public TypNetzansichtBauwerk Bauwerk {
            get {
                return this.bauwerkField;
            }
            set {
                this.bauwerkField = value;
            }
        }
        
        public TypNetzansichtBauwerkKante BauwerkKante {
            get {
                return this.bauwerkKanteField;
            }
            set {
                this.bauwerkKanteField = value;
            }
        }
        
        public TypNetzansichtBauwerkKnoten BauwerkKnoten {
            get {
                return this.bauwerkKnotenField;
            }
            set {
                this.bauwerkKnotenField = value;
            }
        }
        
        public TypNetzansichtRegenschreiber Regenschreiber {
            get {
                return this.regenschreiberField;
            }
            set {
                this.regenschreiberField = value;
            }
        }
        
        public TypNetzansichtEinzelflaeche Einzelflaeche {
            get {
                return this.einzelflaecheField;
            }
            set {
                this.einzelflaecheField = value;
            }
        }
        
        public TypNetzansichtEinzugsflaeche Einzugsflaeche {
            get {
                return this.einzugsflaecheField;
            }
            set {
                this.einzugsflaecheField = value;
            }
        }
        
        public TypNetzansichtFlurstueck Flurstueck {
            get {
                return this.flurstueckField;
            }
            set {
                this.flurstueckField = value;
            }
        }
        
        public TypNetzansichtRegenwasserbehandlung Regenwasserbehandlung {
            get {
                return this.regenwasserbehandlungField;
            }
            set {
                this.regenwasserbehandlungField = value;
            }
        }
        
        public TypNetzansichtNotiz Notiz {
            get {
                return this.notizField;
            }
            set {
                this.notizField = value;
            }
        }
        
        public TypNetzansichtSonderprofil Sonderprofil {
            get {
                return this.sonderprofilField;
            }
            set {
                this.sonderprofilField = value;
            }
        }
        
        public TypNetzansichtHintergrundbild Hintergrundbild {
            get {
                return this.hintergrundbildField;
            }
            set {
                this.hintergrundbildField = value;
            }
        }
        
        public TypNetzansichtRegenraster Regenraster {
            get {
                return this.regenrasterField;
            }
            set {
                this.regenrasterField = value;
            }
        }
        
        public TypNetzansichtRegenrastersumme Regenrastersumme {
            get {
                return this.regenrastersummeField;
            }
            set {
                this.regenrastersummeField = value;
            }
        }
        
        public TypNetzansichtBasemap Basemap {
            get {
                return this.basemapField;
            }
            set {
                this.basemapField = value;
            }
        }
        
        public TypNetzansichtGeoImage GeoImage {
            get {
                return this.geoImageField;
            }
            set {
                this.geoImageField = value;
            }
        }
        
        public TypNetzansichtShapefile Shapefile {
            get {
                return this.shapefileField;
            }
            set {
                this.shapefileField = value;
            }
        }
        
        public TypNetzansichtProjektEinstellungsDatei ProjektEinstellungsDatei {
            get {
                return this.projektEinstellungsDateiField;
            }
            set {
                this.projektEinstellungsDateiField = value;
            }
        }
        
        public TypNetzansichtLaengsschnitt Laengsschnitt {
            get {
                return this.laengsschnittField;
            }
            set {
                this.laengsschnittField = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer SerializerXml => _serializerXml ?? (_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(TypNetzansicht)));

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KoordinatenbezugssystemSpecified {
            get {
                return !object.Equals(this.koordinatenbezugssystemField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KnotenSpecified {
            get {
                return !object.Equals(this.knotenField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KantenSpecified {
            get {
                return !object.Equals(this.kantenField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EinzeleinleiterSpecified {
            get {
                return !object.Equals(this.einzeleinleiterField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AussengebietSpecified {
            get {
                return !object.Equals(this.aussengebietField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StrassenablaufSpecified {
            get {
                return !object.Equals(this.strassenablaufField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BauwerkSpecified {
            get {
                return !object.Equals(this.bauwerkField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BauwerkKanteSpecified {
            get {
                return !object.Equals(this.bauwerkKanteField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BauwerkKnotenSpecified {
            get {
                return !object.Equals(this.bauwerkKnotenField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegenschreiberSpecified {
            get {
                return !object.Equals(this.regenschreiberField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EinzelflaecheSpecified {
            get {
                return !object.Equals(this.einzelflaecheField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EinzugsflaecheSpecified {
            get {
                return !object.Equals(this.einzugsflaecheField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlurstueckSpecified {
            get {
                return !object.Equals(this.flurstueckField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegenwasserbehandlungSpecified {
            get {
                return !object.Equals(this.regenwasserbehandlungField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NotizSpecified {
            get {
                return !object.Equals(this.notizField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SonderprofilSpecified {
            get {
                return !object.Equals(this.sonderprofilField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HintergrundbildSpecified {
            get {
                return !object.Equals(this.hintergrundbildField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegenrasterSpecified {
            get {
                return !object.Equals(this.regenrasterField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegenrastersummeSpecified {
            get {
                return !object.Equals(this.regenrastersummeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BasemapSpecified {
            get {
                return !object.Equals(this.basemapField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeoImageSpecified {
            get {
                return !object.Equals(this.geoImageField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShapefileSpecified {
            get {
                return !object.Equals(this.shapefileField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProjektEinstellungsDateiSpecified {
            get {
                return !object.Equals(this.projektEinstellungsDateiField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaengsschnittSpecified {
            get {
                return !object.Equals(this.laengsschnittField, null);
            }
        }
        
        public virtual bool ShouldSerializeKoordinatenbezugssystem() {
            return (this.koordinatenbezugssystemField != null);
        }
        
        public virtual bool ShouldSerializeKnoten() {
            return (this.knotenField != null);
        }
        
        public virtual bool ShouldSerializeKanten() {
            return (this.kantenField != null);
        }
        
        public virtual bool ShouldSerializeEinzeleinleiter() {
            return (this.einzeleinleiterField != null);
        }
        
        public virtual bool ShouldSerializeAussengebiet() {
            return (this.aussengebietField != null);
        }
        
        public virtual bool ShouldSerializeStrassenablauf() {
            return (this.strassenablaufField != null);
        }
        
        public virtual bool ShouldSerializeBauwerk() {
            return (this.bauwerkField != null);
        }
        
        public virtual bool ShouldSerializeBauwerkKante() {
            return (this.bauwerkKanteField != null);
        }
        
        public virtual bool ShouldSerializeBauwerkKnoten() {
            return (this.bauwerkKnotenField != null);
        }
        
        public virtual bool ShouldSerializeRegenschreiber() {
            return (this.regenschreiberField != null);
        }
        
        public virtual bool ShouldSerializeEinzelflaeche() {
            return (this.einzelflaecheField != null);
        }
        
        public virtual bool ShouldSerializeEinzugsflaeche() {
            return (this.einzugsflaecheField != null);
        }
        
        public virtual bool ShouldSerializeFlurstueck() {
            return (this.flurstueckField != null);
        }
        
        public virtual bool ShouldSerializeRegenwasserbehandlung() {
            return (this.regenwasserbehandlungField != null);
        }
        
        public virtual bool ShouldSerializeNotiz() {
            return (this.notizField != null);
        }
        
        public virtual bool ShouldSerializeSonderprofil() {
            return (this.sonderprofilField != null);
        }
        
        public virtual bool ShouldSerializeHintergrundbild() {
            return (this.hintergrundbildField != null);
        }
        
        public virtual bool ShouldSerializeRegenraster() {
            return (this.regenrasterField != null);
        }
        
        public virtual bool ShouldSerializeRegenrastersumme() {
            return (this.regenrastersummeField != null);
        }
        
        public virtual bool ShouldSerializeBasemap() {
            return (this.basemapField != null);
        }
        
        public virtual bool ShouldSerializeGeoImage() {
            return (this.geoImageField != null);
        }
        
        public virtual bool ShouldSerializeShapefile() {
            return (this.shapefileField != null);
        }
        
        public virtual bool ShouldSerializeProjektEinstellungsDatei() {
            return (this.projektEinstellungsDateiField != null);
        }
        
        public virtual bool ShouldSerializeLaengsschnitt() {
            return (this.laengsschnittField != null);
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

        public static bool Deserialize(string input, out TypNetzansicht obj, out System.Exception exception) {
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

        public static bool Deserialize(string input, out TypNetzansicht obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static TypNetzansicht Deserialize(string input) {
            System.IO.StringReader xmlReader = null;
            try
            {
                xmlReader = new System.IO.StringReader(input);
                return ((TypNetzansicht)(SerializerXml.Deserialize(System.Xml.XmlReader.Create(xmlReader))));
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Dispose();
            }
        }
        
        public static TypNetzansicht Deserialize(System.IO.Stream s) {
            return ((TypNetzansicht)(SerializerXml.Deserialize(s)));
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
        
        public static bool LoadFromFile(string fileName, out TypNetzansicht obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out TypNetzansicht obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static TypNetzansicht LoadFromFile(string fileName) {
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
