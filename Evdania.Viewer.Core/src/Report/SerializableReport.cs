namespace Evdania.Viewer.Core.Report {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml;
    using System.IO;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Data;
    using Evdania.Gui.Controls;
    using Evdania.Extran.Database;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Bericht {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<BerichtInclude> includeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<SingleSqlExpression> sQLDeckblattField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypEnum> enumField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypUnitReferenz> unitReferenceField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<object> itemsField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypDiagrammausgabe> listeEigeneGanglinienField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypParametergruppeToleranzWertepaar> parametergruppenToleranzField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string bezeichnungField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool inhaltsverzeichnisField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool deckblattField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private BerichtOrientierung orientierungField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool mitDatumField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool mitSeitenzahlField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool mitBerichtskopfField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private Nullable<bool> mitSeitenanzahlField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool leereAbschnitteDruckenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool gemeinsameSkalierungField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool mitEigenerGanglinienlisteField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string resourceNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string bezeichnung2Field;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool istStammdatenberichtField;
        
        /// <remarks/>
        public Bericht() {
            this.parametergruppenToleranzField = new List<TypParametergruppeToleranzWertepaar>();
            this.listeEigeneGanglinienField = new List<TypDiagrammausgabe>();
            this.itemsField = new List<object>();
            this.unitReferenceField = new List<TypUnitReferenz>();
            this.enumField = new List<TypEnum>();
            this.sQLDeckblattField = new List<SingleSqlExpression>();
            this.includeField = new List<BerichtInclude>();
            this.inhaltsverzeichnisField = false;
            this.deckblattField = false;
            this.orientierungField = BerichtOrientierung.Hochformat;
            this.mitDatumField = true;
            this.mitSeitenzahlField = true;
            this.mitBerichtskopfField = true;
            this.leereAbschnitteDruckenField = false;
            this.gemeinsameSkalierungField = false;
            this.mitEigenerGanglinienlisteField = false;
            this.istStammdatenberichtField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Include")]
        public List<BerichtInclude> Include {
            get {
                return this.includeField;
            }
            set {
                this.includeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SQLDeckblatt")]
        public List<SingleSqlExpression> SQLDeckblatt {
            get {
                return this.sQLDeckblattField;
            }
            set {
                this.sQLDeckblattField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Enum")]
        public List<TypEnum> Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UnitReference")]
        public List<TypUnitReferenz> UnitReference {
            get {
                return this.unitReferenceField;
            }
            set {
                this.unitReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Abschnitt", typeof(BerichtAbschnitt))]
        [System.Xml.Serialization.XmlElementAttribute("Sammelabschnitt", typeof(BerichtSammelabschnitt))]
        public List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ListeEigeneGanglinien")]
        public List<TypDiagrammausgabe> ListeEigeneGanglinien {
            get {
                return this.listeEigeneGanglinienField;
            }
            set {
                this.listeEigeneGanglinienField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Wertepaar", IsNullable=false)]
        public List<TypParametergruppeToleranzWertepaar> ParametergruppenToleranz {
            get {
                return this.parametergruppenToleranzField;
            }
            set {
                this.parametergruppenToleranzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="Name")]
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
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                this.bezeichnungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Inhaltsverzeichnis {
            get {
                return this.inhaltsverzeichnisField;
            }
            set {
                this.inhaltsverzeichnisField = value;
                this._shouldSerializeInhaltsverzeichnis = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Deckblatt {
            get {
                return this.deckblattField;
            }
            set {
                this.deckblattField = value;
                this._shouldSerializeDeckblatt = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(BerichtOrientierung.Hochformat)]
        public BerichtOrientierung Orientierung {
            get {
                return this.orientierungField;
            }
            set {
                this.orientierungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool MitDatum {
            get {
                return this.mitDatumField;
            }
            set {
                this.mitDatumField = value;
                this._shouldSerializeMitDatum = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool MitSeitenzahl {
            get {
                return this.mitSeitenzahlField;
            }
            set {
                this.mitSeitenzahlField = value;
                this._shouldSerializeMitSeitenzahl = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool MitBerichtskopf {
            get {
                return this.mitBerichtskopfField;
            }
            set {
                this.mitBerichtskopfField = value;
                this._shouldSerializeMitBerichtskopf = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MitSeitenanzahl {
            get {
                return ((bool)(this.mitSeitenanzahlField.GetValueOrDefault()));
            }
            set {
                this.mitSeitenanzahlField = value;
                this._shouldSerializeMitSeitenanzahl = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MitSeitenanzahlSpecified {
            get {
                return this.mitSeitenanzahlField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.mitSeitenanzahlField = new Nullable<bool>();
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool LeereAbschnitteDrucken {
            get {
                return this.leereAbschnitteDruckenField;
            }
            set {
                this.leereAbschnitteDruckenField = value;
                this._shouldSerializeLeereAbschnitteDrucken = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool GemeinsameSkalierung {
            get {
                return this.gemeinsameSkalierungField;
            }
            set {
                this.gemeinsameSkalierungField = value;
                this._shouldSerializeGemeinsameSkalierung = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool MitEigenerGanglinienliste {
            get {
                return this.mitEigenerGanglinienlisteField;
            }
            set {
                this.mitEigenerGanglinienlisteField = value;
                this._shouldSerializeMitEigenerGanglinienliste = true;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bezeichnung2 {
            get {
                return this.bezeichnung2Field;
            }
            set {
                this.bezeichnung2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IstStammdatenbericht {
            get {
                return this.istStammdatenberichtField;
            }
            set {
                this.istStammdatenberichtField = value;
                this._shouldSerializeIstStammdatenbericht = true;
            }
        }
        
        private bool _shouldSerializeIstStammdatenbericht;
        
        private bool _shouldSerializeMitEigenerGanglinienliste;
        
        private bool _shouldSerializeGemeinsameSkalierung;
        
        private bool _shouldSerializeLeereAbschnitteDrucken;
        
        private bool _shouldSerializeMitSeitenanzahl;
        
        private bool _shouldSerializeMitBerichtskopf;
        
        private bool _shouldSerializeMitSeitenzahl;
        
        private bool _shouldSerializeMitDatum;
        
        private bool _shouldSerializeDeckblatt;
        
        private bool _shouldSerializeInhaltsverzeichnis;
        
        private static System.Xml.Serialization.XmlSerializer _serializer;
        
        private static System.Xml.Serialization.XmlSerializer SerializerXML {
            get {
                if ((_serializer == null)) {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(Bericht));
                }
                return _serializer;
            }
        }

        public virtual bool ShouldSerializeInhaltsverzeichnis() {
            bool ret;
            if ((this._shouldSerializeInhaltsverzeichnis == true)) {
                ret = true;
            }
            else {
                ret = this.inhaltsverzeichnisField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeDeckblatt() {
            bool ret;
            if ((this._shouldSerializeDeckblatt == true)) {
                ret = true;
            }
            else {
                ret = this.deckblattField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeMitDatum() {
            bool ret;
            if ((this._shouldSerializeMitDatum == true)) {
                ret = true;
            }
            else {
                ret = this.mitDatumField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeMitSeitenzahl() {
            bool ret;
            if ((this._shouldSerializeMitSeitenzahl == true)) {
                ret = true;
            }
            else {
                ret = this.mitSeitenzahlField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeMitBerichtskopf() {
            bool ret;
            if ((this._shouldSerializeMitBerichtskopf == true)) {
                ret = true;
            }
            else {
                ret = this.mitBerichtskopfField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeMitSeitenanzahl() {
            bool ret;
            if ((this._shouldSerializeMitSeitenanzahl == true)) {
                ret = true;
            }
            else {
                ret = (false != this.mitSeitenanzahlField);
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeLeereAbschnitteDrucken() {
            bool ret;
            if ((this._shouldSerializeLeereAbschnitteDrucken == true)) {
                ret = true;
            }
            else {
                ret = this.leereAbschnitteDruckenField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeGemeinsameSkalierung() {
            bool ret;
            if ((this._shouldSerializeGemeinsameSkalierung == true)) {
                ret = true;
            }
            else {
                ret = this.gemeinsameSkalierungField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeMitEigenerGanglinienliste() {
            bool ret;
            if ((this._shouldSerializeMitEigenerGanglinienliste == true)) {
                ret = true;
            }
            else {
                ret = this.mitEigenerGanglinienlisteField;
            }
            return ret;
        }
        
        public virtual bool ShouldSerializeIstStammdatenbericht() {
            bool ret;
            if ((this._shouldSerializeIstStammdatenbericht == true)) {
                ret = true;
            }
            else {
                ret = this.istStammdatenberichtField;
            }
            return ret;
        }
        
        public virtual string Serialize(System.Text.Encoding encoding) {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                xmlWriterSettings.Encoding = encoding;
                System.Xml.XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings);
                SerializerXML.Serialize(xmlWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream, encoding);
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
        
        public virtual string Serialize() {
            return Serialize(System.Text.Encoding.UTF8);
        }
        
        public static bool Deserialize(string input, out Bericht obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out Bericht obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static Bericht Deserialize(string input) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(input);
                return ((Bericht)(SerializerXML.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static Bericht Deserialize(System.IO.Stream s) {
            return ((Bericht)(SerializerXML.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            return SaveToFile(fileName, System.Text.Encoding.UTF8, out exception);
        }
        
        public virtual void SaveToFile(string fileName) {
            SaveToFile(fileName, System.Text.Encoding.UTF8);
        }
        
        public virtual void SaveToFile(string fileName, System.Text.Encoding encoding) {
            StreamWriter streamWriter = null;
            try {
                string xmlString = Serialize(encoding);
                streamWriter = new StreamWriter(fileName, false, encoding);
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out Bericht obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out Bericht obj, out System.Exception exception) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }
        
        public static bool LoadFromFile(string fileName, out Bericht obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static Bericht LoadFromFile(string fileName) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }
        
        public static Bericht LoadFromFile(string fileName, System.Text.Encoding encoding) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file, encoding);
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
        
        private List<TypDiagrammausgabe> listVordefGLs;
        
        /// <summary>
        /// Liefert eine Liste von vordefinierten Ganglinien, die den Abschnitt im Klartext angibt, welchem die Ganglinie zugeordnet ist, den Ganglinientyp im Klartext und den Namen des Diagramms.
        /// </summary>
        /// <param name="db">Die DirectDatabase-Instanz, mit der eine Verbindung zur Datenbank besteht.</param>
        public List<TypDiagrammausgabe> GetListVordefinierteGanglinien(Evdania.Extran.Database.DirectDatabase db) {
            if (listVordefGLs == null) {
                List<TypDiagrammausgabe> list = new List<TypDiagrammausgabe>();
                foreach (BerichtAbschnitt abschnitt in this.AbschnittListe) {
                    if (abschnitt.Item is TypGanglinie) {
                        TypGanglinie item = abschnitt.Item as TypGanglinie;
                        System.Data.DataTable dataTable = GetVordefinierteVariablen(item, db);
                        if (((dataTable != null) && (dataTable.Rows.Count >= 1))) {
                            for (int i = 0; i < dataTable.Rows.Count; i++) {
                                TypDiagrammausgabe diagrammAusgabe = new TypDiagrammausgabe();
                                diagrammAusgabe.Abschnittsname = abschnitt.Name;
                                diagrammAusgabe.Ganglinientyp = item.DisplayName;
                                diagrammAusgabe.Name = dataTable.Rows[i].ItemArray[0].ToString();
                                list.Add(diagrammAusgabe);
                            }
                        }
                    }
                }
                listVordefGLs = list;
            }
            return listVordefGLs;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string GruppenFilter {
            get;
            set;
        }
        
        /// <summary>
        /// Liefert die Ganglinientypen, die in der Konfigurationsdatei hinterlegt sind, in einer Datentabelle.
        /// </summary>
        /// <param name="docConfigFile">Die Konfigurationsdatei des Berichts, in dem nach Ganglinien gesucht werden soll.</param>
        /// <returns>Gibt eine Datentabelle mit den Spalten Abschnittsname und Diagrammname zurück.</returns>
        /// <example>
        /// DataTable dt = HoleGanglinienTypen(docConfigFile);
        /// if (dt == null)
        /// {
        ///     MessageBox.Show("Es wurden keine Ganglinientypen in der Konfigurationsdatei des Berichts gefunden.'");
        /// }
        /// else
        /// {
        ///     MessageBox.Show(dt.Rows.Count.ToString() + " Ganglinientypen gefunden." + Environment.NewLine +
        ///                     "Im ersten Abschnitt " + dt.Rows[0].ItemArray[0].ToString() +
        ///                     " befindet sich das Diagramm " + dt.Rows[0].ItemArray[1].ToString() + ".");
        /// }
        /// </example>
        public DataTable HoleGanglinienTypen(System.Xml.XmlDocument docConfigFile) {
            if ((docConfigFile == null)) {
                return null;
            }
            // Datatable mit Ganglinien Abschnittsname und Diagramm_ID erzeugen
            DataTable dtGanglinientypen = new DataTable();
            DataColumn colAbschnittsName = new DataColumn();
            colAbschnittsName.DataType = System.Type.GetType("System.String");
            colAbschnittsName.ColumnName = "Abschnittsname";
            dtGanglinientypen.Columns.Add(colAbschnittsName);
            DataColumn colDiagrammName = new DataColumn();
            colDiagrammName.DataType = System.Type.GetType("System.String");
            colDiagrammName.ColumnName = "Diagrammname";
            dtGanglinientypen.Columns.Add(colDiagrammName);
            // Alle Ganglinien der Konfiguration einlesen
            foreach (System.Xml.XmlNode xnode in docConfigFile.SelectNodes("/Bericht/Abschnitt/Diagramm")) {
                System.Xml.XmlNode xtempnode = xnode.ParentNode.SelectSingleNode("@InternalUse");
                if ((xtempnode == null || xtempnode.Value.ToLower() != "true" || HelperClassGeneral.HE7intern())) {
                    DataRow drow = dtGanglinientypen.NewRow();
                    drow["Abschnittsname"] = xnode.ParentNode.Attributes["Name"].Value;
                    drow["Diagrammname"] = xnode.Attributes["DisplayName"].Value;
                    dtGanglinientypen.Rows.Add(drow);
                }
            }
            return dtGanglinientypen;
        }
        

        /// <summary>
        /// Prüft ob es Ganglinien gibt, die im Bericht angezeigt werden könnnen.
        /// </summary>
        /// <param name="docConfigFile">Die Konfigurationsdatei mit den aktuell geladenen Werten.</param>
        public bool HatSelektierbareGanglinien(System.Xml.XmlDocument docConfigFile) {
            DataTable dGanglinientypen;
            DataTable dRowsGLDarstellung;
            System.Xml.XmlNodeList xnodeDiagramme;
            System.Xml.XmlNode xnodeDiagramm = null;
            string prefix;
            string sql;
            bool hatGanglinien = false;
            if (!ViewerManager.Manager.AktuelleDatenbank.HatGanglinien) {
                return false;
            }
            // wenn das Docment nicht gesetzt wurde abbrechen
            if (docConfigFile == null) {
                return hatGanglinien;
            }
            // Ganglinientypen ermitteln
            dGanglinientypen = HoleGanglinienTypen(docConfigFile);
            dRowsGLDarstellung = new DataTable();
            // darstellbare Ganglinien vorhanden?
            if (dGanglinientypen != null && dGanglinientypen.Rows.Count > 0 && dGanglinientypen.Columns.Count > 1) {
                xnodeDiagramme = docConfigFile.SelectNodes("/Bericht/Abschnitt/Diagramm");
                if (xnodeDiagramme != null) {
                    // Knoten mit dem ersten Ganglinienrtyp ermitteln
                    foreach (DataRow drGanglinientypen in dGanglinientypen.Rows) {
                        prefix = drGanglinientypen[1].ToString();
                        foreach (System.Xml.XmlNode xnode in xnodeDiagramme) {
                            if (xnode.Attributes["DisplayName"].Value == prefix) {
                                xnodeDiagramm = xnode;
                                break;
                            }
                        }
                        if (xnodeDiagramm != null) {
                            // Sql-Statement der Ganglinien ermitteln
                            System.Xml.XmlNode xnodeVariable = xnodeDiagramm.SelectSingleNode("Variable[@Nummer=\"2\"]");
                            if (xnodeVariable != null) {
                                sql = xnodeVariable.SelectSingleNode("Select").InnerText;
                                try {
                                    dRowsGLDarstellung = new DataTable();
                                    dRowsGLDarstellung.Load(ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql));
                                }
                                catch {
                                }
                                if (dRowsGLDarstellung.Rows.Count > 0) {
                                    hatGanglinien = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return hatGanglinien;
        }
        
        /// <summary>
        /// Liefert alle mit NUMMER=1 gekennzeichneten Variablen des TypGanglinie-Objektes.
        /// </summary>
        /// <param name="ganglinie">Das TypGanglinie-Objekt, in dem gesucht wird.</param>
        public static System.Data.DataTable GetVordefinierteVariablen(TypGanglinie ganglinie, Evdania.Extran.Database.DirectDatabase db) {
            System.Text.StringBuilder commandText = new System.Text.StringBuilder();
            foreach (TypGanglinieVariable tgv in ganglinie.Variable) {
                if (tgv.Nummer.Equals("1")) {
                    XmlNode[] nodes = tgv.Item as XmlNode[];
                    commandText.Append(nodes[0].InnerText);
                    break;
                }
            }
            if (commandText.Length > 0) {
                return GetVordefinierteVariablen(commandText.ToString(), db);
            }
            return null;
        }
        
        /// <summary>
        /// Liefert alle mit NUMMER=1 gekennzeichneten Variablen des TypGanglinie-Objektes.
        /// </summary>
        /// <param name="sql">Das SQL-Statement mit dem die Datenbank abgefragt wird.</param>
        /// <param name="db">Die DirectDatabase-Instanz, mit der eine Verbindung zur Datenbank besteht.</param>
        public static System.Data.DataTable GetVordefinierteVariablen(string sql, Evdania.Extran.Database.DirectDatabase db) {
            System.Data.DataTable dt = new System.Data.DataTable();
            if (!string.IsNullOrEmpty(sql)) {
                System.Data.Common.DbDataReader dr = db.ReadSelect(sql);
                dt.Load(dr);
                dr.Close();
            }
            return dt;
        }
        
        /// <summary>
        /// Liefert alle Abschnitte im Bericht.
        /// </summary>
        [XmlIgnore()]
        public List<BerichtAbschnitt> AbschnittListe {
            get {
                List<BerichtAbschnitt> abschnittListe = new List<BerichtAbschnitt>();
                foreach (object o in this.Items) {
                    if (o is BerichtAbschnitt) {
                        abschnittListe.Add(o as BerichtAbschnitt);
                    }
                }
                return abschnittListe;
            }
        }
        
        /// <summary>
        /// Liefert alle Abschnitte im Bericht.
        /// </summary>
        [XmlIgnore()]
        public List<IAbschnitt> AlleAbschnitte {
            get {
                List<IAbschnitt> abschnittListe = new List<IAbschnitt>();
                foreach (object o in this.Items) {
                    if (o is IAbschnitt) {
                        abschnittListe.Add(o as IAbschnitt);
                    }
                }
                return abschnittListe;
            }
        }
        
        /// <summary>
        /// Liefert den gesuchten Abschnitt.
        /// </summary>
        /// <param name="abschnittsBezeichnung">Die Bezeichnung des Abschnittes.</param>
        public IAbschnitt GetAbschnitt(string abschnittsBezeichnung) {
            IAbschnitt iAbschnitt = null;
            foreach (IAbschnitt abschnitt in this.AlleAbschnitte) {
                if (abschnitt.Bezeichnung.Equals(abschnittsBezeichnung)) {
                    iAbschnitt = abschnitt;
                    break;
                }
            }
            return iAbschnitt;
        }
        
        /// <summary>
        /// Liefert den gesuchten Abschnitt anhand des Namens
        /// </summary>
        /// <param name="abschnittName">Der Name des Abschnitts</param>
        public IAbschnitt GetAbschnittByName(string abschnittName) {
            foreach (IAbschnitt abschnitt in this.AlleAbschnitte) {
                if (abschnitt.Name == abschnittName) {
                    return abschnitt;
                }
            }
            return null;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BerichtInclude {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private Nullable<bool> embeddedField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Embedded {
            get {
                return ((bool)(this.embeddedField.GetValueOrDefault()));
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
                return this.embeddedField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.embeddedField = new Nullable<bool>();
                }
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
        
        private bool _shouldSerializeEmbedded;
        
        private static System.Xml.Serialization.XmlSerializer _serializer;
        
        private static System.Xml.Serialization.XmlSerializer SerializerXML {
            get {
                if ((_serializer == null)) {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(BerichtInclude));
                }
                return _serializer;
            }
        }

        public virtual bool ShouldSerializeEmbedded() {
            bool ret;
            if ((this._shouldSerializeEmbedded == true)) {
                ret = true;
            }
            else {
                ret = (false != this.embeddedField);
            }
            return ret;
        }
        
        public virtual string Serialize(System.Text.Encoding encoding) {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                xmlWriterSettings.Encoding = encoding;
                System.Xml.XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings);
                SerializerXML.Serialize(xmlWriter, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream, encoding);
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
        
        public virtual string Serialize() {
            return Serialize(System.Text.Encoding.UTF8);
        }
        
        public static bool Deserialize(string input, out BerichtInclude obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out BerichtInclude obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static BerichtInclude Deserialize(string input) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(input);
                return ((BerichtInclude)(SerializerXML.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static BerichtInclude Deserialize(System.IO.Stream s) {
            return ((BerichtInclude)(SerializerXML.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            return SaveToFile(fileName, System.Text.Encoding.UTF8, out exception);
        }
        
        public virtual void SaveToFile(string fileName) {
            SaveToFile(fileName, System.Text.Encoding.UTF8);
        }
        
        public virtual void SaveToFile(string fileName, System.Text.Encoding encoding) {
            StreamWriter streamWriter = null;
            try {
                string xmlString = Serialize(encoding);
                streamWriter = new StreamWriter(fileName, false, encoding);
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out BerichtInclude obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out BerichtInclude obj, out System.Exception exception) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }
        
        public static bool LoadFromFile(string fileName, out BerichtInclude obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static BerichtInclude LoadFromFile(string fileName) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }
        
        public static BerichtInclude LoadFromFile(string fileName, System.Text.Encoding encoding) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file, encoding);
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
