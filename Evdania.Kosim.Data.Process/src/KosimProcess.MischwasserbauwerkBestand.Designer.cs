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

        public partial class MischwasserbauwerkBestandDataTable : global::System.Data.TypedTableBase<MischwasserbauwerkBestandRow> {
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        	private void InitClass() {
        		this.columnSimulationstyp = new global::System.Data.DataColumn("Simulationstyp", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnSimulationstyp);
        		this.columnIDRechenlauf = new global::System.Data.DataColumn("IDRechenlauf", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnIDRechenlauf);
        		this.columnOrder = new global::System.Data.DataColumn("Order", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnOrder);
        		this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnID);
        		this.columnIDZiel = new global::System.Data.DataColumn("IDZiel", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnIDZiel);
        		this.columnZiel = new global::System.Data.DataColumn("Ziel", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnZiel);
        		this.columnIDBeckenueberlauf = new global::System.Data.DataColumn("IDBeckenueberlauf", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnIDBeckenueberlauf);
        		this.columnBeckenueberlauf = new global::System.Data.DataColumn("Beckenueberlauf", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnBeckenueberlauf);
        		this.columnIDKlaerueberlauf = new global::System.Data.DataColumn("IDKlaerueberlauf", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnIDKlaerueberlauf);
        		this.columnKlaerueberlauf = new global::System.Data.DataColumn("Klaerueberlauf", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnKlaerueberlauf);
        		this.columnTypMischwasserbauwerk = new global::System.Data.DataColumn("TypMischwasserbauwerk", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTypMischwasserbauwerk);
        		this.columnTypMischwasserbauwerkAsString = new global::System.Data.DataColumn("TypMischwasserbauwerkAsString", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTypMischwasserbauwerkAsString);
        		this.columnBezeichnung = new global::System.Data.DataColumn("Bezeichnung", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnBezeichnung);
        		this.columnBeschreibung = new global::System.Data.DataColumn("Beschreibung", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnBeschreibung);
        		this.columnLaenge = new global::System.Data.DataColumn("Laenge", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnLaenge);
        		this.columnBreite = new global::System.Data.DataColumn("Breite", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnBreite);
        		this.columnTiefe = new global::System.Data.DataColumn("Tiefe", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTiefe);
        		this.columnProfiltyp = new global::System.Data.DataColumn("Profiltyp", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnProfiltyp);
        		this.columnProfiltypAsString = new global::System.Data.DataColumn("ProfiltypAsString", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnProfiltypAsString);
        		this.columnStauraumlaenge = new global::System.Data.DataColumn("Stauraumlaenge", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnStauraumlaenge);
        		this.columnGefaelle = new global::System.Data.DataColumn("Gefaelle", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnGefaelle);
        		this.columnProfilhoehe = new global::System.Data.DataColumn("Profilhoehe", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnProfilhoehe);
        		this.columnProfilbreite = new global::System.Data.DataColumn("Profilbreite", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnProfilbreite);
        		this.columnTrennschaerfe = new global::System.Data.DataColumn("Trennschaerfe", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTrennschaerfe);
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
        		this.columnBauwerkVorentlastet = new global::System.Data.DataColumn("BauwerkVorentlastet", typeof(bool), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnBauwerkVorentlastet);
        		this.columnQkrit = new global::System.Data.DataColumn("Qkrit", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnQkrit);
        		this.columnQKritA102 = new global::System.Data.DataColumn("QKritA102", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnQKritA102);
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
        		this.columnSedimentationswirkungsgrad = new global::System.Data.DataColumn("Sedimentationswirkungsgrad", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnSedimentationswirkungsgrad);
        		this.columnVolKlBenDef = new global::System.Data.DataColumn("VolKlBenDef", typeof(bool), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnVolKlBenDef);
        		this.columnDroKlBenDef = new global::System.Data.DataColumn("DroKlBenDef", typeof(bool), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnDroKlBenDef);
        		this.columnBUebKlBenDef = new global::System.Data.DataColumn("BUebKlBenDef", typeof(bool), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnBUebKlBenDef);
        		this.columnKUebKlBenDef = new global::System.Data.DataColumn("KUebKlBenDef", typeof(bool), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnKUebKlBenDef);
        		this.columnGKKRechts = new global::System.Data.DataColumn("GKKRechts", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnGKKRechts);
        		this.columnGKKHoch = new global::System.Data.DataColumn("GKKHoch", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnGKKHoch);
        		this.columnmNN = new global::System.Data.DataColumn("mNN", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnmNN);
        		this.columnVolumen = new global::System.Data.DataColumn("Volumen", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnVolumen);
        		this.columnTypZusatzanforderungen = new global::System.Data.DataColumn("TypZusatzanforderungen", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTypZusatzanforderungen);
        		this.columnQdrmin = new global::System.Data.DataColumn("Qdrmin", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnQdrmin);
        		this.columnTypZusatzanforderungenAsString = new global::System.Data.DataColumn("TypZusatzanforderungenAsString", typeof(string), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTypZusatzanforderungenAsString);
        		this.columnLaengeSchwelleBeckenueberlauf = new global::System.Data.DataColumn("LaengeSchwelleBeckenueberlauf", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnLaengeSchwelleBeckenueberlauf);
        		this.columnUeberfallbeiwertBeckenueberlauf = new global::System.Data.DataColumn("UeberfallbeiwertBeckenueberlauf", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnUeberfallbeiwertBeckenueberlauf);
        		this.columnLaengeSchwelleKlaerueberlauf = new global::System.Data.DataColumn("LaengeSchwelleKlaerueberlauf", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnLaengeSchwelleKlaerueberlauf);
        		this.columnUeberfallbeiwertKlaerueberlauf = new global::System.Data.DataColumn("UeberfallbeiwertKlaerueberlauf", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnUeberfallbeiwertKlaerueberlauf);
        		this.columnTypMaxAbflussKlaerueberlauf = new global::System.Data.DataColumn("TypMaxAbflussKlaerueberlauf", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTypMaxAbflussKlaerueberlauf);
        		this.columnMaxAbflussKlaerueberlauf = new global::System.Data.DataColumn("MaxAbflussKlaerueberlauf", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnMaxAbflussKlaerueberlauf);
        		this.columnvminA102 = new global::System.Data.DataColumn("vminA102", typeof(double), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnvminA102);
        		this.columnqaA102 = new global::System.Data.DataColumn("qaA102", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnqaA102);
        		this.columnVskumA102 = new global::System.Data.DataColumn("VskumA102", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnVskumA102);
        		this.columnAba = new global::System.Data.DataColumn("Aba", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnAba);
        		this.columnAbakum = new global::System.Data.DataColumn("Abakum", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnAbakum);
        		this.columnVsA102 = new global::System.Data.DataColumn("VsA102", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnVsA102);
        		this.columnAbna = new global::System.Data.DataColumn("Abna", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnAbna);
        		this.columnQrA102 = new global::System.Data.DataColumn("QrA102", typeof(float), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnQrA102);
        		this.columnAbmindFaktorFD = new global::System.Data.DataColumn("AbmindFaktorFD", typeof(double), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnAbmindFaktorFD);
        		this.columnBrAfs = new global::System.Data.DataColumn("BrAfs", typeof(double), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnBrAfs);
        		this.columnTypDrosselAbfluss = new global::System.Data.DataColumn("TypDrosselAbfluss", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnTypDrosselAbfluss);
        		this.columnDrosselleistungKonstant = new global::System.Data.DataColumn("DrosselleistungKonstant", typeof(double), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnDrosselleistungKonstant);
        		this.columnDurchmesserDrossel = new global::System.Data.DataColumn("DurchmesserDrossel", typeof(double), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnDurchmesserDrossel);
        		this.columnDrosselbeiwert = new global::System.Data.DataColumn("Drosselbeiwert", typeof(double), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnDrosselbeiwert);
        		this.columnIdGesteuertDurch = new global::System.Data.DataColumn("IdGesteuertDurch", typeof(int), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnIdGesteuertDurch);
        		this.columnControlledByCtl = new global::System.Data.DataColumn("ControlledByCtl", typeof(bool), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnControlledByCtl);
        		this.columnAbmindFaktorFdDirekt = new global::System.Data.DataColumn("AbmindFaktorFdDirekt", typeof(double), null, global::System.Data.MappingType.Element);
        		base.Columns.Add(this.columnAbmindFaktorFdDirekt);
        		this.columnSimulationstyp.AllowDBNull = false;
        		this.columnIDRechenlauf.AllowDBNull = false;
        		this.columnOrder.AllowDBNull = false;
        		this.columnID.AllowDBNull = false;
        		this.columnIDZiel.AllowDBNull = false;
        		this.columnZiel.AllowDBNull = false;
        		this.columnIDBeckenueberlauf.AllowDBNull = false;
        		this.columnBeckenueberlauf.AllowDBNull = false;
        		this.columnIDKlaerueberlauf.AllowDBNull = false;
        		this.columnKlaerueberlauf.AllowDBNull = false;
        		this.columnTypMischwasserbauwerk.AllowDBNull = false;
        		this.columnTypMischwasserbauwerkAsString.AllowDBNull = false;
        		this.columnBezeichnung.AllowDBNull = false;
        		this.columnBeschreibung.AllowDBNull = false;
        		this.columnLaenge.AllowDBNull = false;
        		this.columnBreite.AllowDBNull = false;
        		this.columnTiefe.AllowDBNull = false;
        		this.columnProfiltyp.AllowDBNull = false;
        		this.columnProfiltypAsString.AllowDBNull = false;
        		this.columnStauraumlaenge.AllowDBNull = false;
        		this.columnGefaelle.AllowDBNull = false;
        		this.columnProfilhoehe.AllowDBNull = false;
        		this.columnProfilbreite.AllowDBNull = false;
        		this.columnTrennschaerfe.AllowDBNull = false;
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
        		this.columnBauwerkVorentlastet.AllowDBNull = false;
        		this.columnQkrit.AllowDBNull = false;
        		this.columnQKritA102.AllowDBNull = false;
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
        		this.columnSedimentationswirkungsgrad.AllowDBNull = false;
        		this.columnVolKlBenDef.AllowDBNull = false;
        		this.columnDroKlBenDef.AllowDBNull = false;
        		this.columnBUebKlBenDef.AllowDBNull = false;
        		this.columnKUebKlBenDef.AllowDBNull = false;
        		this.columnGKKRechts.AllowDBNull = false;
        		this.columnGKKHoch.AllowDBNull = false;
        		this.columnmNN.AllowDBNull = false;
        		this.columnTypZusatzanforderungen.AllowDBNull = false;
        		this.columnQdrmin.AllowDBNull = false;
        		this.columnTypZusatzanforderungenAsString.AllowDBNull = false;
        		this.columnLaengeSchwelleBeckenueberlauf.AllowDBNull = false;
        		this.columnUeberfallbeiwertBeckenueberlauf.AllowDBNull = false;
        		this.columnLaengeSchwelleKlaerueberlauf.AllowDBNull = false;
        		this.columnUeberfallbeiwertKlaerueberlauf.AllowDBNull = false;
        		this.columnTypMaxAbflussKlaerueberlauf.AllowDBNull = false;
        		this.columnMaxAbflussKlaerueberlauf.AllowDBNull = false;
        		this.columnqaA102.AllowDBNull = false;
        		this.columnVskumA102.AllowDBNull = false;
        		this.columnAba.AllowDBNull = false;
        		this.columnAbakum.AllowDBNull = false;
        		this.columnVsA102.AllowDBNull = false;
        		this.columnAbna.AllowDBNull = false;
        		this.columnQrA102.AllowDBNull = false;
        		this.columnAbmindFaktorFD.DefaultValue = ((double)(0));
        		this.columnBrAfs.DefaultValue = ((double)(0));
        		this.columnTypDrosselAbfluss.AllowDBNull = false;
        		this.columnTypDrosselAbfluss.DefaultValue = ((int)(0));
        		this.columnDrosselleistungKonstant.AllowDBNull = false;
        		this.columnDrosselleistungKonstant.DefaultValue = ((double)(0));
        		this.columnDurchmesserDrossel.AllowDBNull = false;
        		this.columnDurchmesserDrossel.DefaultValue = ((double)(0));
        		this.columnDrosselbeiwert.AllowDBNull = false;
        		this.columnDrosselbeiwert.DefaultValue = ((double)(0));
        		this.columnIdGesteuertDurch.AllowDBNull = false;
        		this.columnIdGesteuertDurch.DefaultValue = ((int)(0));
        		this.columnControlledByCtl.AllowDBNull = false;
        		this.columnControlledByCtl.DefaultValue = false;
        		this.columnAbmindFaktorFdDirekt.AllowDBNull = false;
        		this.columnAbmindFaktorFdDirekt.DefaultValue = ((double)(0));
        	}

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public MischwasserbauwerkBestandRow NewMischwasserbauwerkBestandRow() {
                return ((MischwasserbauwerkBestandRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MischwasserbauwerkBestandRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(MischwasserbauwerkBestandRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.MischwasserbauwerkBestandRowChanged != null)) {
                    this.MischwasserbauwerkBestandRowChanged(this, new MischwasserbauwerkBestandRowChangeEvent(((MischwasserbauwerkBestandRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.MischwasserbauwerkBestandRowChanging != null)) {
                    this.MischwasserbauwerkBestandRowChanging(this, new MischwasserbauwerkBestandRowChangeEvent(((MischwasserbauwerkBestandRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.MischwasserbauwerkBestandRowDeleted != null)) {
                    this.MischwasserbauwerkBestandRowDeleted(this, new MischwasserbauwerkBestandRowChangeEvent(((MischwasserbauwerkBestandRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.MischwasserbauwerkBestandRowDeleting != null)) {
                    this.MischwasserbauwerkBestandRowDeleting(this, new MischwasserbauwerkBestandRowChangeEvent(((MischwasserbauwerkBestandRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveMischwasserbauwerkBestandRow(MischwasserbauwerkBestandRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
