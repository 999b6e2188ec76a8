namespace Evdania.Kosim.Data.Process {
    
    
    public partial class KosimProcess : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class A128DataTable : global::System.Data.TypedTableBase<A128Row> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnSimulationstyp = base.Columns["Simulationstyp"];
                this.columnBezeichnung = base.Columns["Bezeichnung"];
                this.columnBeschreibung = base.Columns["Beschreibung"];
                this.columnIDBauwerk = base.Columns["IDBauwerk"];
                this.columnOrder = base.Columns["Order"];
                this.columnBauwerkstyp = base.Columns["Bauwerkstyp"];
                this.columnBauwerkstypAsString = base.Columns["BauwerkstypAsString"];
                this.columnIDRegenschreiber = base.Columns["IDRegenschreiber"];
                this.columnAuGG = base.Columns["AuGG"];
                this.columnAuTG = base.Columns["AuTG"];
                this.columnFliesszeitMax = base.Columns["FliesszeitMax"];
                this.columnNeigungMitt = base.Columns["NeigungMitt"];
                this.columnDmalI = base.Columns["DmalI"];
                this.columnQm = base.Columns["Qm"];
                this.columnQt24 = base.Columns["Qt24"];
                this.columnQtx = base.Columns["Qtx"];
                this.columnQf24 = base.Columns["Qf24"];
                this.columnQrT24 = base.Columns["QrT24"];
                this.columnCSB = base.Columns["CSB"];
                this.columnHNA = base.Columns["HNA"];
                this.columnMNQ = base.Columns["MNQ"];
                this.columnEntlastungsrate = base.Columns["Entlastungsrate"];
                this.columnSpeichervolumenSpezifisch = base.Columns["SpeichervolumenSpezifisch"];
                this.columnGesamtvolumenErforderlich = base.Columns["GesamtvolumenErforderlich"];
                this.columnVolumenAnrechenbar = base.Columns["VolumenAnrechenbar"];
                this.columnVolumenErforderlich = base.Columns["VolumenErforderlich"];
                this.columnGewaehltesVolumen = base.Columns["GewaehltesVolumen"];
                this.columnGewaehltesVolAlsVorhandenes = base.Columns["GewaehltesVolAlsVorhandenes"];
                this.columnn = base.Columns["n"];
                this.columnQr24 = base.Columns["Qr24"];
                this.columnqr = base.Columns["qr"];
                this.columnqt = base.Columns["qt"];
                this.columnaf = base.Columns["af"];
                this.columnQre = base.Columns["Qre"];
                this.columnm = base.Columns["m"];
                this.columnxa = base.Columns["xa"];
                this.columnac = base.Columns["ac"];
                this.columnah = base.Columns["ah"];
                this.columnaa = base.Columns["aa"];
                this.columncb = base.Columns["cb"];
                this.columnce = base.Columns["ce"];
                this.columnEntlastungsfracht = base.Columns["Entlastungsfracht"];
                this.columnZuschlagSKUE = base.Columns["ZuschlagSKUE"];
                this.columneNull = base.Columns["eNull"];
                this.columnvs = base.Columns["vs"];
                this.columnvsmin = base.Columns["vsmin"];
                this.columnv = base.Columns["v"];
                this.columndI = base.Columns["dI"];
                this.columnt = base.Columns["t"];
                this.columne1 = base.Columns["e1"];
                this.columnh1 = base.Columns["h1"];
                this.columnh2 = base.Columns["h2"];
                this.columnvs1 = base.Columns["vs1"];
                this.columnAFSTW = base.Columns["AFSTW"];
                this.columnAFSRW = base.Columns["AFSRW"];
                this.columnMittlAbflussbeiwert = base.Columns["MittlAbflussbeiwert"];
                this.columnLangGewichtProduktDI = base.Columns["LangGewichtProduktDI"];
                this.columnNormRwKonzentr = base.Columns["NormRwKonzentr"];
                this.columnqrA102 = base.Columns["qrA102"];
                this.columnqtA102 = base.Columns["qtA102"];
                this.columnqreA102 = base.Columns["qreA102"];
                this.columnceA102 = base.Columns["ceA102"];
                this.columngesamtvolumenErforderlichA102 = base.Columns["gesamtvolumenErforderlichA102"];
                this.columnmA102 = base.Columns["mA102"];
                this.columnEntlastungsfrachtAFS = base.Columns["EntlastungsfrachtAFS"];
                this.columnvsminBemesssung = base.Columns["vsminBemesssung"];
                this.columnAbmindFaktorFD = base.Columns["AbmindFaktorFD"];
                this.columnCsbEntlKonzentration = base.Columns["CsbEntlKonzentration"];
                this.columnStoffaustragKaAblaufAFS = base.Columns["StoffaustragKaAblaufAFS"];
                this.columnStoffaustragGesamtAFS = base.Columns["StoffaustragGesamtAFS"];
                this.columnAb_a_Kat1 = base.Columns["Ab_a_Kat1"];
                this.columnAb_a_Kat2 = base.Columns["Ab_a_Kat2"];
                this.columnAb_a_Kat3 = base.Columns["Ab_a_Kat3"];
                this.columnTau = base.Columns["Tau"];
                this.columnbrafs = base.Columns["brafs"];
                this.columnarafs = base.Columns["arafs"];
                this.columnvmin = base.Columns["vmin"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnSimulationstyp = new global::System.Data.DataColumn("Simulationstyp", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSimulationstyp);
                this.columnBezeichnung = new global::System.Data.DataColumn("Bezeichnung", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBezeichnung);
                this.columnBeschreibung = new global::System.Data.DataColumn("Beschreibung", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBeschreibung);
                this.columnIDBauwerk = new global::System.Data.DataColumn("IDBauwerk", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDBauwerk);
                this.columnOrder = new global::System.Data.DataColumn("Order", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrder);
                this.columnBauwerkstyp = new global::System.Data.DataColumn("Bauwerkstyp", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBauwerkstyp);
                this.columnBauwerkstypAsString = new global::System.Data.DataColumn("BauwerkstypAsString", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBauwerkstypAsString);
                this.columnIDRegenschreiber = new global::System.Data.DataColumn("IDRegenschreiber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDRegenschreiber);
                this.columnAuGG = new global::System.Data.DataColumn("AuGG", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuGG);
                this.columnAuTG = new global::System.Data.DataColumn("AuTG", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuTG);
                this.columnFliesszeitMax = new global::System.Data.DataColumn("FliesszeitMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFliesszeitMax);
                this.columnNeigungMitt = new global::System.Data.DataColumn("NeigungMitt", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNeigungMitt);
                this.columnDmalI = new global::System.Data.DataColumn("DmalI", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDmalI);
                this.columnQm = new global::System.Data.DataColumn("Qm", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQm);
                this.columnQt24 = new global::System.Data.DataColumn("Qt24", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQt24);
                this.columnQtx = new global::System.Data.DataColumn("Qtx", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQtx);
                this.columnQf24 = new global::System.Data.DataColumn("Qf24", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQf24);
                this.columnQrT24 = new global::System.Data.DataColumn("QrT24", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQrT24);
                this.columnCSB = new global::System.Data.DataColumn("CSB", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSB);
                this.columnHNA = new global::System.Data.DataColumn("HNA", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHNA);
                this.columnMNQ = new global::System.Data.DataColumn("MNQ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMNQ);
                this.columnEntlastungsrate = new global::System.Data.DataColumn("Entlastungsrate", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntlastungsrate);
                this.columnSpeichervolumenSpezifisch = new global::System.Data.DataColumn("SpeichervolumenSpezifisch", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpeichervolumenSpezifisch);
                this.columnGesamtvolumenErforderlich = new global::System.Data.DataColumn("GesamtvolumenErforderlich", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGesamtvolumenErforderlich);
                this.columnVolumenAnrechenbar = new global::System.Data.DataColumn("VolumenAnrechenbar", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVolumenAnrechenbar);
                this.columnVolumenErforderlich = new global::System.Data.DataColumn("VolumenErforderlich", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVolumenErforderlich);
                this.columnGewaehltesVolumen = new global::System.Data.DataColumn("GewaehltesVolumen", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGewaehltesVolumen);
                this.columnGewaehltesVolAlsVorhandenes = new global::System.Data.DataColumn("GewaehltesVolAlsVorhandenes", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGewaehltesVolAlsVorhandenes);
                this.columnn = new global::System.Data.DataColumn("n", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnn);
                this.columnQr24 = new global::System.Data.DataColumn("Qr24", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQr24);
                this.columnqr = new global::System.Data.DataColumn("qr", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqr);
                this.columnqt = new global::System.Data.DataColumn("qt", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqt);
                this.columnaf = new global::System.Data.DataColumn("af", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnaf);
                this.columnQre = new global::System.Data.DataColumn("Qre", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQre);
                this.columnm = new global::System.Data.DataColumn("m", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnm);
                this.columnxa = new global::System.Data.DataColumn("xa", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnxa);
                this.columnac = new global::System.Data.DataColumn("ac", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnac);
                this.columnah = new global::System.Data.DataColumn("ah", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnah);
                this.columnaa = new global::System.Data.DataColumn("aa", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnaa);
                this.columncb = new global::System.Data.DataColumn("cb", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncb);
                this.columnce = new global::System.Data.DataColumn("ce", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnce);
                this.columnEntlastungsfracht = new global::System.Data.DataColumn("Entlastungsfracht", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntlastungsfracht);
                this.columnZuschlagSKUE = new global::System.Data.DataColumn("ZuschlagSKUE", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuschlagSKUE);
                this.columneNull = new global::System.Data.DataColumn("eNull", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columneNull);
                this.columnvs = new global::System.Data.DataColumn("vs", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnvs);
                this.columnvsmin = new global::System.Data.DataColumn("vsmin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnvsmin);
                this.columnv = new global::System.Data.DataColumn("v", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnv);
                this.columndI = new global::System.Data.DataColumn("dI", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndI);
                this.columnt = new global::System.Data.DataColumn("t", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnt);
                this.columne1 = new global::System.Data.DataColumn("e1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columne1);
                this.columnh1 = new global::System.Data.DataColumn("h1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnh1);
                this.columnh2 = new global::System.Data.DataColumn("h2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnh2);
                this.columnvs1 = new global::System.Data.DataColumn("vs1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnvs1);
                this.columnAFSTW = new global::System.Data.DataColumn("AFSTW", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAFSTW);
                this.columnAFSRW = new global::System.Data.DataColumn("AFSRW", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAFSRW);
                this.columnMittlAbflussbeiwert = new global::System.Data.DataColumn("MittlAbflussbeiwert", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMittlAbflussbeiwert);
                this.columnLangGewichtProduktDI = new global::System.Data.DataColumn("LangGewichtProduktDI", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLangGewichtProduktDI);
                this.columnNormRwKonzentr = new global::System.Data.DataColumn("NormRwKonzentr", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormRwKonzentr);
                this.columnqrA102 = new global::System.Data.DataColumn("qrA102", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqrA102);
                this.columnqtA102 = new global::System.Data.DataColumn("qtA102", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqtA102);
                this.columnqreA102 = new global::System.Data.DataColumn("qreA102", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnqreA102);
                this.columnceA102 = new global::System.Data.DataColumn("ceA102", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnceA102);
                this.columngesamtvolumenErforderlichA102 = new global::System.Data.DataColumn("gesamtvolumenErforderlichA102", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngesamtvolumenErforderlichA102);
                this.columnmA102 = new global::System.Data.DataColumn("mA102", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmA102);
                this.columnEntlastungsfrachtAFS = new global::System.Data.DataColumn("EntlastungsfrachtAFS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntlastungsfrachtAFS);
                this.columnvsminBemesssung = new global::System.Data.DataColumn("vsminBemesssung", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnvsminBemesssung);
                this.columnAbmindFaktorFD = new global::System.Data.DataColumn("AbmindFaktorFD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbmindFaktorFD);
                this.columnCsbEntlKonzentration = new global::System.Data.DataColumn("CsbEntlKonzentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCsbEntlKonzentration);
                this.columnStoffaustragKaAblaufAFS = new global::System.Data.DataColumn("StoffaustragKaAblaufAFS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoffaustragKaAblaufAFS);
                this.columnStoffaustragGesamtAFS = new global::System.Data.DataColumn("StoffaustragGesamtAFS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoffaustragGesamtAFS);
                this.columnAb_a_Kat1 = new global::System.Data.DataColumn("Ab_a_Kat1", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAb_a_Kat1);
                this.columnAb_a_Kat2 = new global::System.Data.DataColumn("Ab_a_Kat2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAb_a_Kat2);
                this.columnAb_a_Kat3 = new global::System.Data.DataColumn("Ab_a_Kat3", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAb_a_Kat3);
                this.columnTau = new global::System.Data.DataColumn("Tau", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTau);
                this.columnbrafs = new global::System.Data.DataColumn("brafs", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrafs);
                this.columnarafs = new global::System.Data.DataColumn("arafs", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnarafs);
                this.columnvmin = new global::System.Data.DataColumn("vmin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnvmin);
                this.columnID.AllowDBNull = false;
                this.columnSimulationstyp.AllowDBNull = false;
                this.columnBezeichnung.AllowDBNull = false;
                this.columnBeschreibung.AllowDBNull = false;
                this.columnIDBauwerk.AllowDBNull = false;
                this.columnOrder.AllowDBNull = false;
                this.columnBauwerkstyp.AllowDBNull = false;
                this.columnBauwerkstypAsString.AllowDBNull = false;
                this.columnIDRegenschreiber.AllowDBNull = false;
                this.columnAuGG.AllowDBNull = false;
                this.columnAuTG.AllowDBNull = false;
                this.columnFliesszeitMax.AllowDBNull = false;
                this.columnNeigungMitt.AllowDBNull = false;
                this.columnDmalI.AllowDBNull = false;
                this.columnQm.AllowDBNull = false;
                this.columnQt24.AllowDBNull = false;
                this.columnQtx.AllowDBNull = false;
                this.columnQf24.AllowDBNull = false;
                this.columnQrT24.AllowDBNull = false;
                this.columnCSB.AllowDBNull = false;
                this.columnHNA.AllowDBNull = false;
                this.columnMNQ.AllowDBNull = false;
                this.columnEntlastungsrate.AllowDBNull = false;
                this.columnSpeichervolumenSpezifisch.AllowDBNull = false;
                this.columnGesamtvolumenErforderlich.AllowDBNull = false;
                this.columnVolumenAnrechenbar.AllowDBNull = false;
                this.columnVolumenErforderlich.AllowDBNull = false;
                this.columnGewaehltesVolumen.AllowDBNull = false;
                this.columnGewaehltesVolAlsVorhandenes.AllowDBNull = false;
                this.columnn.AllowDBNull = false;
                this.columnQr24.AllowDBNull = false;
                this.columnqr.AllowDBNull = false;
                this.columnqt.AllowDBNull = false;
                this.columnaf.AllowDBNull = false;
                this.columnQre.AllowDBNull = false;
                this.columnm.AllowDBNull = false;
                this.columnxa.AllowDBNull = false;
                this.columnac.AllowDBNull = false;
                this.columnah.AllowDBNull = false;
                this.columnaa.AllowDBNull = false;
                this.columncb.AllowDBNull = false;
                this.columnce.AllowDBNull = false;
                this.columnEntlastungsfracht.AllowDBNull = false;
                this.columnZuschlagSKUE.AllowDBNull = false;
                this.columneNull.AllowDBNull = false;
                this.columnvs.AllowDBNull = false;
                this.columnvsmin.AllowDBNull = false;
                this.columnv.AllowDBNull = false;
                this.columndI.AllowDBNull = false;
                this.columnt.AllowDBNull = false;
                this.columne1.AllowDBNull = false;
                this.columnh1.AllowDBNull = false;
                this.columnh2.AllowDBNull = false;
                this.columnvs1.AllowDBNull = false;
                this.columnAFSTW.DefaultValue = ((object)(0D));
                this.columnAFSRW.DefaultValue = ((object)(0D));
                this.columnMittlAbflussbeiwert.DefaultValue = ((object)(0D));
                this.columnLangGewichtProduktDI.DefaultValue = ((object)(0D));
                this.columnNormRwKonzentr.DefaultValue = ((object)(0D));
                this.columnqrA102.DefaultValue = ((object)(0D));
                this.columnqtA102.DefaultValue = ((object)(0D));
                this.columnqreA102.DefaultValue = ((object)(0D));
                this.columnceA102.DefaultValue = ((object)(0D));
                this.columngesamtvolumenErforderlichA102.DefaultValue = ((object)(0D));
                this.columnmA102.DefaultValue = ((object)(0D));
                this.columnEntlastungsfrachtAFS.DefaultValue = ((object)(0D));
                this.columnvsminBemesssung.DefaultValue = ((object)(0D));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public A128Row NewA128Row() {
                return ((A128Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new A128Row(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(A128Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.A128RowChanged != null)) {
                    this.A128RowChanged(this, new A128RowChangeEvent(((A128Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.A128RowChanging != null)) {
                    this.A128RowChanging(this, new A128RowChangeEvent(((A128Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.A128RowDeleted != null)) {
                    this.A128RowDeleted(this, new A128RowChangeEvent(((A128Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.A128RowDeleting != null)) {
                    this.A128RowDeleting(this, new A128RowChangeEvent(((A128Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveA128Row(A128Row row) {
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
                attribute2.FixedValue = "A128DataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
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
        
        private class TestXDataTable {
            
            public TestXDataTable() {
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class WasserbilanzFBZDataTable : global::System.Data.TypedTableBase<WasserbilanzFBZRow> {
            
            private global::System.Data.DataColumn columnID;
            
            private global::System.Data.DataColumn columnNBRUTTOLFZ;
            
            private global::System.Data.DataColumn columnNBRUTTOMJW;
            
            private global::System.Data.DataColumn columnRDBEF_LFZ;
            
            private global::System.Data.DataColumn columnRDBEF_MJW;
            
            private global::System.Data.DataColumn columnRDUNBEF_LFZ;
            
            private global::System.Data.DataColumn columnRDUNBEF_MJW;
            
            private global::System.Data.DataColumn columnRDNAT_LFZ;
            
            private global::System.Data.DataColumn columnRDNAT_MJW;
            
            private global::System.Data.DataColumn columnRD_F_LFZ;
            
            private global::System.Data.DataColumn columnRD_F_MJW;
            
            private global::System.Data.DataColumn columnRD_F_PRZ;
            
            private global::System.Data.DataColumn columnGWNUNBEF_LFZ;
            
            private global::System.Data.DataColumn columnGWNNAT_LFZ;
            
            private global::System.Data.DataColumn columnGWN_F_PRZ;
            
            private global::System.Data.DataColumn columnGWN_F_LFZ;
            
            private global::System.Data.DataColumn columnGWNUNBEF_MJW;
            
            private global::System.Data.DataColumn columnGWNNAT_MJW;
            
            private global::System.Data.DataColumn columnGWN_F_MJW;
            
            private global::System.Data.DataColumn columnETABEF_LFZ;
            
            private global::System.Data.DataColumn columnETABEF_MJW;
            
            private global::System.Data.DataColumn columnETAUNBEF_LFZ;
            
            private global::System.Data.DataColumn columnETAUNBEF_MJW;
            
            private global::System.Data.DataColumn columnETANAT_LFZ;
            
            private global::System.Data.DataColumn columnETANAT_MJW;
            
            private global::System.Data.DataColumn columnETA_F_LFZ;
            
            private global::System.Data.DataColumn columnETA_F_MJW;
            
            private global::System.Data.DataColumn columnETA_F_PRZ;
            
            private global::System.Data.DataColumn columnA_BEF;
            
            private global::System.Data.DataColumn columnA_UNBEF;
            
            private global::System.Data.DataColumn columnA_NAT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public WasserbilanzFBZDataTable() {
                this.TableName = "WasserbilanzFBZ";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }
    }
}
