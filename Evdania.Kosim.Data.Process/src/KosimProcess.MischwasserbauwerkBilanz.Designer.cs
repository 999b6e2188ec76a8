namespace Evdania.Kosim.Data.Process {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("KosimProcess")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class KosimProcess : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class MischwasserbauwerkBilanzDataTable : global::System.Data.TypedTableBase<MischwasserbauwerkBilanzRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnStoffaustragKaAblaufAFS = new global::System.Data.DataColumn("StoffaustragKaAblaufAFS", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoffaustragKaAblaufAFS);
                this.columnSimulationstyp = new global::System.Data.DataColumn("Simulationstyp", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSimulationstyp);
                this.columnIDRechenlauf = new global::System.Data.DataColumn("IDRechenlauf", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDRechenlauf);
                this.columnProzesstyp = new global::System.Data.DataColumn("Prozesstyp", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProzesstyp);
                this.columnTypMischwasserbauwerk = new global::System.Data.DataColumn("TypMischwasserbauwerk", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypMischwasserbauwerk);
                this.columnLaenge = new global::System.Data.DataColumn("Laenge", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaenge);
                this.columnBreite = new global::System.Data.DataColumn("Breite", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBreite);
                this.columnTiefe = new global::System.Data.DataColumn("Tiefe", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTiefe);
                this.columnAbefkum = new global::System.Data.DataColumn("Abefkum", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbefkum);
                this.columnAbef = new global::System.Data.DataColumn("Abef", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbef);
                this.columnAteilbefkum = new global::System.Data.DataColumn("Ateilbefkum", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAteilbefkum);
                this.columnAteilbef = new global::System.Data.DataColumn("Ateilbef", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAteilbef);
                this.columnAunbefkum = new global::System.Data.DataColumn("Aunbefkum", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAunbefkum);
                this.columnAunbef = new global::System.Data.DataColumn("Aunbef", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAunbef);
                this.columnAnatkum = new global::System.Data.DataColumn("Anatkum", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnatkum);
                this.columnAnat = new global::System.Data.DataColumn("Anat", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnat);
                this.columnAgeskum = new global::System.Data.DataColumn("Ageskum", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgeskum);
                this.columnAges = new global::System.Data.DataColumn("Ages", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAges);
                this.columnNGm = new global::System.Data.DataColumn("NGm", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNGm);
                this.columnTf = new global::System.Data.DataColumn("Tf", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTf);
                this.columnEinstauhoehe = new global::System.Data.DataColumn("Einstauhoehe", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEinstauhoehe);
                this.columnVstat = new global::System.Data.DataColumn("Vstat", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVstat);
                this.columnVstatProHektar = new global::System.Data.DataColumn("VstatProHektar", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVstatProHektar);
                this.columnVbecken = new global::System.Data.DataColumn("Vbecken", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVbecken);
                this.columnVbeckenProHektar = new global::System.Data.DataColumn("VbeckenProHektar", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVbeckenProHektar);
                this.columnVvorh = new global::System.Data.DataColumn("Vvorh", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVvorh);
                this.columnVmin = new global::System.Data.DataColumn("Vmin", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVmin);
                this.columnmmin = new global::System.Data.DataColumn("mmin", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmmin);
                this.columnQkrit = new global::System.Data.DataColumn("Qkrit", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQkrit);
                this.columnQkritA102 = new global::System.Data.DataColumn("QkritA102", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQkritA102);
                this.columnqa = new global::System.Data.DataColumn("qa", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqa);
                this.columnZuschlag = new global::System.Data.DataColumn("Zuschlag", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuschlag);
                this.columnQdrmax = new global::System.Data.DataColumn("Qdrmax", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQdrmax);
                this.columnTe = new global::System.Data.DataColumn("Te", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTe);
                this.columnQr = new global::System.Data.DataColumn("Qr", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQr);
                this.columnQKuemax = new global::System.Data.DataColumn("QKuemax", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQKuemax);
                this.columnQBuemax = new global::System.Data.DataColumn("QBuemax", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQBuemax);
                this.columnVs = new global::System.Data.DataColumn("Vs", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVs);
                this.columnVskum = new global::System.Data.DataColumn("Vskum", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVskum);
                this.columnQs24 = new global::System.Data.DataColumn("Qs24", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQs24);
                this.columnQf24 = new global::System.Data.DataColumn("Qf24", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQf24);
                this.columnQf24prz = new global::System.Data.DataColumn("Qf24prz", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQf24prz);
                this.columnQt24 = new global::System.Data.DataColumn("Qt24", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQt24);
                this.columnQsx = new global::System.Data.DataColumn("Qsx", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQsx);
                this.columnQtx = new global::System.Data.DataColumn("Qtx", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQtx);
                this.columnX = new global::System.Data.DataColumn("X", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnX);
                this.columnnM177 = new global::System.Data.DataColumn("nM177", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnM177);
                this.columnnA198 = new global::System.Data.DataColumn("nA198", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnA198);
                this.columnQrT24 = new global::System.Data.DataColumn("QrT24", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQrT24);
                this.columnAuA128 = new global::System.Data.DataColumn("AuA128", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuA128);
                this.columnNein = new global::System.Data.DataColumn("Nein", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNein);
                this.columnNeind = new global::System.Data.DataColumn("Neind", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNeind);
                this.columnTein = new global::System.Data.DataColumn("Tein", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTein);
                this.columnNBue = new global::System.Data.DataColumn("NBue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNBue);
                this.columnNBued = new global::System.Data.DataColumn("NBued", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNBued);
                this.columnTBue = new global::System.Data.DataColumn("TBue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTBue);
                this.columnNKue = new global::System.Data.DataColumn("NKue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNKue);
                this.columnNKued = new global::System.Data.DataColumn("NKued", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNKued);
                this.columnTKue = new global::System.Data.DataColumn("TKue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTKue);
                this.columnNue = new global::System.Data.DataColumn("Nue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNue);
                this.columnNued = new global::System.Data.DataColumn("Nued", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNued);
                this.columnTue = new global::System.Data.DataColumn("Tue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTue);
                this.columnVQzu = new global::System.Data.DataColumn("VQzu", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVQzu);
                this.columnQzuMax = new global::System.Data.DataColumn("QzuMax", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQzuMax);
                this.columnVQBue = new global::System.Data.DataColumn("VQBue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVQBue);
                this.columnQBueMaxProzess = new global::System.Data.DataColumn("QBueMaxProzess", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQBueMaxProzess);
                this.columnVQKue = new global::System.Data.DataColumn("VQKue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVQKue);
                this.columnQKueMaxProzess = new global::System.Data.DataColumn("QKueMaxProzess", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQKueMaxProzess);
                this.columnVQue = new global::System.Data.DataColumn("VQue", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVQue);
                this.columnQueMax = new global::System.Data.DataColumn("QueMax", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueMax);
                this.columnVQabdr = new global::System.Data.DataColumn("VQabdr", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVQabdr);
                this.columnVolFehler = new global::System.Data.DataColumn("VolFehler", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVolFehler);
                this.columnVolFehlerProzent = new global::System.Data.DataColumn("VolFehlerProzent", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVolFehlerProzent);
                this.columnVQR = new global::System.Data.DataColumn("VQR", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVQR);
                this.columnE0 = new global::System.Data.DataColumn("E0", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnE0);
                this.columnMvorh = new global::System.Data.DataColumn("Mvorh", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMvorh);
                this.columnAbakum = new global::System.Data.DataColumn("Abakum", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbakum);
                this.columnID.AllowDBNull = false;
                this.columnStoffaustragKaAblaufAFS.AllowDBNull = false;
                this.columnSimulationstyp.AllowDBNull = false;
                this.columnIDRechenlauf.AllowDBNull = false;
                this.columnProzesstyp.AllowDBNull = false;
                this.columnTypMischwasserbauwerk.AllowDBNull = false;
                this.columnLaenge.AllowDBNull = false;
                this.columnBreite.AllowDBNull = false;
                this.columnTiefe.AllowDBNull = false;
                this.columnAbefkum.AllowDBNull = false;
                this.columnAbef.AllowDBNull = false;
                this.columnAteilbefkum.AllowDBNull = false;
                this.columnAteilbef.AllowDBNull = false;
                this.columnAunbefkum.AllowDBNull = false;
                this.columnAunbef.AllowDBNull = false;
                this.columnAnatkum.AllowDBNull = false;
                this.columnAnat.AllowDBNull = false;
                this.columnAgeskum.AllowDBNull = false;
                this.columnAges.AllowDBNull = false;
                this.columnNGm.AllowDBNull = false;
                this.columnTf.AllowDBNull = false;
                this.columnEinstauhoehe.AllowDBNull = false;
                this.columnVstat.AllowDBNull = false;
                this.columnVstatProHektar.AllowDBNull = false;
                this.columnVbecken.AllowDBNull = false;
                this.columnVbeckenProHektar.AllowDBNull = false;
                this.columnVvorh.AllowDBNull = false;
                this.columnVmin.AllowDBNull = false;
                this.columnmmin.AllowDBNull = false;
                this.columnQkrit.AllowDBNull = false;
                this.columnQkritA102.AllowDBNull = false;
                this.columnqa.AllowDBNull = false;
                this.columnZuschlag.AllowDBNull = false;
                this.columnQdrmax.AllowDBNull = false;
                this.columnTe.AllowDBNull = false;
                this.columnQr.AllowDBNull = false;
                this.columnQKuemax.AllowDBNull = false;
                this.columnQBuemax.AllowDBNull = false;
                this.columnVs.AllowDBNull = false;
                this.columnVskum.AllowDBNull = false;
                this.columnQs24.AllowDBNull = false;
                this.columnQf24.AllowDBNull = false;
                this.columnQf24prz.AllowDBNull = false;
                this.columnQt24.AllowDBNull = false;
                this.columnQsx.AllowDBNull = false;
                this.columnQtx.AllowDBNull = false;
                this.columnX.AllowDBNull = false;
                this.columnnM177.AllowDBNull = false;
                this.columnnA198.AllowDBNull = false;
                this.columnQrT24.AllowDBNull = false;
                this.columnAuA128.AllowDBNull = false;
                this.columnNein.AllowDBNull = false;
                this.columnNeind.AllowDBNull = false;
                this.columnTein.AllowDBNull = false;
                this.columnNBue.AllowDBNull = false;
                this.columnNBued.AllowDBNull = false;
                this.columnTBue.AllowDBNull = false;
                this.columnNKue.AllowDBNull = false;
                this.columnNKued.AllowDBNull = false;
                this.columnTKue.AllowDBNull = false;
                this.columnNue.AllowDBNull = false;
                this.columnNued.AllowDBNull = false;
                this.columnTue.AllowDBNull = false;
                this.columnVQzu.AllowDBNull = false;
                this.columnQzuMax.AllowDBNull = false;
                this.columnVQBue.AllowDBNull = false;
                this.columnQBueMaxProzess.AllowDBNull = false;
                this.columnVQKue.AllowDBNull = false;
                this.columnQKueMaxProzess.AllowDBNull = false;
                this.columnVQue.AllowDBNull = false;
                this.columnQueMax.AllowDBNull = false;
                this.columnVQabdr.AllowDBNull = false;
                this.columnVolFehler.AllowDBNull = false;
                this.columnVolFehlerProzent.AllowDBNull = false;
                this.columnVQR.AllowDBNull = false;
                this.columnE0.AllowDBNull = false;
                this.columnMvorh.AllowDBNull = false;
                this.columnAbakum.AllowDBNull = false;
                this.columnAbakum.DefaultValue = ((float)(0));
            }
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public MischwasserbauwerkBilanzRow NewMischwasserbauwerkBilanzRow() {
                return ((MischwasserbauwerkBilanzRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MischwasserbauwerkBilanzRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(MischwasserbauwerkBilanzRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.MischwasserbauwerkBilanzRowChanged != null)) {
                    this.MischwasserbauwerkBilanzRowChanged(this, new MischwasserbauwerkBilanzRowChangeEvent(((MischwasserbauwerkBilanzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.MischwasserbauwerkBilanzRowChanging != null)) {
                    this.MischwasserbauwerkBilanzRowChanging(this, new MischwasserbauwerkBilanzRowChangeEvent(((MischwasserbauwerkBilanzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.MischwasserbauwerkBilanzRowDeleted != null)) {
                    this.MischwasserbauwerkBilanzRowDeleted(this, new MischwasserbauwerkBilanzRowChangeEvent(((MischwasserbauwerkBilanzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.MischwasserbauwerkBilanzRowDeleting != null)) {
                    this.MischwasserbauwerkBilanzRowDeleting(this, new MischwasserbauwerkBilanzRowChangeEvent(((MischwasserbauwerkBilanzRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveMischwasserbauwerkBilanzRow(MischwasserbauwerkBilanzRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                KosimProcess ds = new KosimProcess();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "MischwasserbauwerkBilanzDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class MischwasserbauwerkBilanzSGDataTable : global::System.Data.TypedTableBase<MischwasserbauwerkBilanzSGRow> {
            
            private global::System.Data.DataColumn columnID;
            
            private global::System.Data.DataColumn columnSimulationstyp;
            
            private global::System.Data.DataColumn columnIDRechenlauf;
            
            private global::System.Data.DataColumn columnProzesstyp;
            
            private global::System.Data.DataColumn columnIDStoffgroesse;
            
            private global::System.Data.DataColumn columnStoffgroesse;
            
            private global::System.Data.DataColumn columnCt;
            
            private global::System.Data.DataColumn columnCr;
            
            private global::System.Data.DataColumn columnAbsetzwirkung;
            
            private global::System.Data.DataColumn columnSFzu;
            
            private global::System.Data.DataColumn columnCzu;
            
            private global::System.Data.DataColumn columnSFBue;
            
            private global::System.Data.DataColumn columnCBue;
            
            private global::System.Data.DataColumn columnSFKue;
            
            private global::System.Data.DataColumn columnCKue;
            
            private global::System.Data.DataColumn columnSFQdr;
            
            private global::System.Data.DataColumn columnCdr;
            
            private global::System.Data.DataColumn columnFFehler;
            
            private global::System.Data.DataColumn columnFFehlerProzent;
            
            private global::System.Data.DataColumn columnSFue;
            
            private global::System.Data.DataColumn columnCue;
            
            private global::System.Data.DataColumn columnSFues;
            
            private global::System.Data.DataColumn columnSFueskum;
            
            private global::System.Data.DataColumn columnZuschlag;
            
            private global::System.Data.DataColumn columnZuschlagKg;
            
            private global::System.Data.DataColumn columnSFuein128;
            
            private global::System.Data.DataColumn columnSFueskumA102;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public MischwasserbauwerkBilanzSGDataTable() {
                this.TableName = "MischwasserbauwerkBilanzSG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal MischwasserbauwerkBilanzSGDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected MischwasserbauwerkBilanzSGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SimulationstypColumn {
                get {
                    return this.columnSimulationstyp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IDRechenlaufColumn {
                get {
                    return this.columnIDRechenlauf;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ProzesstypColumn {
                get {
                    return this.columnProzesstyp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IDStoffgroesseColumn {
                get {
                    return this.columnIDStoffgroesse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn StoffgroesseColumn {
                get {
                    return this.columnStoffgroesse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CtColumn {
                get {
                    return this.columnCt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CrColumn {
                get {
                    return this.columnCr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AbsetzwirkungColumn {
                get {
                    return this.columnAbsetzwirkung;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SFzuColumn {
                get {
                    return this.columnSFzu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CzuColumn {
                get {
                    return this.columnCzu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SFBueColumn {
                get {
                    return this.columnSFBue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CBueColumn {
                get {
                    return this.columnCBue;
                }
            }
        }
    }
}
#pragma warning restore 1591
