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
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected KosimProcess(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)) { DtdProcessing = global::System.Xml.DtdProcessing.Prohibit, XmlResolver = null });
                if ((ds.Tables["KosimSystem"] != null)) {
                    base.Tables.Add(new KosimSystemDataTable(ds.Tables["KosimSystem"]));
                }
                if ((ds.Tables["Abkuerzung"] != null)) {
                    base.Tables.Add(new AbkuerzungDataTable(ds.Tables["Abkuerzung"]));
                }
                if ((ds.Tables["Firmendaten"] != null)) {
                    base.Tables.Add(new FirmendatenDataTable(ds.Tables["Firmendaten"]));
                }
                if ((ds.Tables["Projektdaten"] != null)) {
                    base.Tables.Add(new ProjektdatenDataTable(ds.Tables["Projektdaten"]));
                }
                if ((ds.Tables["Rechenlaufdaten"] != null)) {
                    base.Tables.Add(new RechenlaufdatenDataTable(ds.Tables["Rechenlaufdaten"]));
                }
                if ((ds.Tables["Simulationsgrunddaten"] != null)) {
                    base.Tables.Add(new SimulationsgrunddatenDataTable(ds.Tables["Simulationsgrunddaten"]));
                }
                if ((ds.Tables["Stoffgroessen"] != null)) {
                    base.Tables.Add(new StoffgroessenDataTable(ds.Tables["Stoffgroessen"]));
                }
                if ((ds.Tables["StoffRW"] != null)) {
                    base.Tables.Add(new StoffRWDataTable(ds.Tables["StoffRW"]));
                }
                if ((ds.Tables["StoffRWElement"] != null)) {
                    base.Tables.Add(new StoffRWElementDataTable(ds.Tables["StoffRWElement"]));
                }
                if ((ds.Tables["Einstau"] != null)) {
                    base.Tables.Add(new EinstauDataTable(ds.Tables["Einstau"]));
                }
                if ((ds.Tables["NiederschlagProzessLFZ"] != null)) {
                    base.Tables.Add(new NiederschlagProzessLFZDataTable(ds.Tables["NiederschlagProzessLFZ"]));
                }
                if ((ds.Tables["NiederschlagProzessSGLFZ"] != null)) {
                    base.Tables.Add(new NiederschlagProzessSGLFZDataTable(ds.Tables["NiederschlagProzessSGLFZ"]));
                }
                if ((ds.Tables["NiederschlagProzessJahr"] != null)) {
                    base.Tables.Add(new NiederschlagProzessJahrDataTable(ds.Tables["NiederschlagProzessJahr"]));
                }
                if ((ds.Tables["NiederschlagProzessSGJahr"] != null)) {
                    base.Tables.Add(new NiederschlagProzessSGJahrDataTable(ds.Tables["NiederschlagProzessSGJahr"]));
                }
                if ((ds.Tables["NiederschlagProzessMJW"] != null)) {
                    base.Tables.Add(new NiederschlagProzessMJWDataTable(ds.Tables["NiederschlagProzessMJW"]));
                }
                if ((ds.Tables["NiederschlagProzessSGMJW"] != null)) {
                    base.Tables.Add(new NiederschlagProzessSGMJWDataTable(ds.Tables["NiederschlagProzessSGMJW"]));
                }
                if ((ds.Tables["FlaecheBestand"] != null)) {
                    base.Tables.Add(new FlaecheBestandDataTable(ds.Tables["FlaecheBestand"]));
                }
                if ((ds.Tables["FlaecheProzessLFZ"] != null)) {
                    base.Tables.Add(new FlaecheProzessLFZDataTable(ds.Tables["FlaecheProzessLFZ"]));
                }
                if ((ds.Tables["FlaecheProzessSGLFZ"] != null)) {
                    base.Tables.Add(new FlaecheProzessSGLFZDataTable(ds.Tables["FlaecheProzessSGLFZ"]));
                }
                if ((ds.Tables["FlaecheProzessJahr"] != null)) {
                    base.Tables.Add(new FlaecheProzessJahrDataTable(ds.Tables["FlaecheProzessJahr"]));
                }
                if ((ds.Tables["FlaecheProzessSGJahr"] != null)) {
                    base.Tables.Add(new FlaecheProzessSGJahrDataTable(ds.Tables["FlaecheProzessSGJahr"]));
                }
                if ((ds.Tables["FlaecheProzessMJW"] != null)) {
                    base.Tables.Add(new FlaecheProzessMJWDataTable(ds.Tables["FlaecheProzessMJW"]));
                }
                if ((ds.Tables["FlaecheProzessSGMJW"] != null)) {
                    base.Tables.Add(new FlaecheProzessSGMJWDataTable(ds.Tables["FlaecheProzessSGMJW"]));
                }
                if ((ds.Tables["FlaecheBilanz"] != null)) {
                    base.Tables.Add(new FlaecheBilanzDataTable(ds.Tables["FlaecheBilanz"]));
                }
                if ((ds.Tables["FlaecheBilanzSG"] != null)) {
                    base.Tables.Add(new FlaecheBilanzSGDataTable(ds.Tables["FlaecheBilanzSG"]));
                }
                if ((ds.Tables["GebietBestand"] != null)) {
                    base.Tables.Add(new GebietBestandDataTable(ds.Tables["GebietBestand"]));
                }
                if ((ds.Tables["GebietBestandSG"] != null)) {
                    base.Tables.Add(new GebietBestandSGDataTable(ds.Tables["GebietBestandSG"]));
                }
                if ((ds.Tables["GebietProzessLFZ"] != null)) {
                    base.Tables.Add(new GebietProzessLFZDataTable(ds.Tables["GebietProzessLFZ"]));
                }
                if ((ds.Tables["GebietProzessSGLFZ"] != null)) {
                    base.Tables.Add(new GebietProzessSGLFZDataTable(ds.Tables["GebietProzessSGLFZ"]));
                }
                if ((ds.Tables["GebietProzessJahr"] != null)) {
                    base.Tables.Add(new GebietProzessJahrDataTable(ds.Tables["GebietProzessJahr"]));
                }
                if ((ds.Tables["GebietProzessSGJahr"] != null)) {
                    base.Tables.Add(new GebietProzessSGJahrDataTable(ds.Tables["GebietProzessSGJahr"]));
                }
                if ((ds.Tables["GebietProzessMJW"] != null)) {
                    base.Tables.Add(new GebietProzessMJWDataTable(ds.Tables["GebietProzessMJW"]));
                }
                if ((ds.Tables["GebietProzessSGMJW"] != null)) {
                    base.Tables.Add(new GebietProzessSGMJWDataTable(ds.Tables["GebietProzessSGMJW"]));
                }
                if ((ds.Tables["GebietBilanz"] != null)) {
                    base.Tables.Add(new GebietBilanzDataTable(ds.Tables["GebietBilanz"]));
                }
                if ((ds.Tables["GebietBilanzSG"] != null)) {
                    base.Tables.Add(new GebietBilanzSGDataTable(ds.Tables["GebietBilanzSG"]));
                }
                if ((ds.Tables["AussengebietBestand"] != null)) {
                    base.Tables.Add(new AussengebietBestandDataTable(ds.Tables["AussengebietBestand"]));
                }
                if ((ds.Tables["AussengebietBestandSG"] != null)) {
                    base.Tables.Add(new AussengebietBestandSGDataTable(ds.Tables["AussengebietBestandSG"]));
                }
                if ((ds.Tables["AussengebietProzessLFZ"] != null)) {
                    base.Tables.Add(new AussengebietProzessLFZDataTable(ds.Tables["AussengebietProzessLFZ"]));
                }
                if ((ds.Tables["AussengebietProzessSGLFZ"] != null)) {
                    base.Tables.Add(new AussengebietProzessSGLFZDataTable(ds.Tables["AussengebietProzessSGLFZ"]));
                }
                if ((ds.Tables["AussengebietProzessJahr"] != null)) {
                    base.Tables.Add(new AussengebietProzessJahrDataTable(ds.Tables["AussengebietProzessJahr"]));
                }
                if ((ds.Tables["AussengebietProzessSGJahr"] != null)) {
                    base.Tables.Add(new AussengebietProzessSGJahrDataTable(ds.Tables["AussengebietProzessSGJahr"]));
                }
                if ((ds.Tables["AussengebietProzessMJW"] != null)) {
                    base.Tables.Add(new AussengebietProzessMJWDataTable(ds.Tables["AussengebietProzessMJW"]));
                }
                if ((ds.Tables["AussengebietProzessSGMJW"] != null)) {
                    base.Tables.Add(new AussengebietProzessSGMJWDataTable(ds.Tables["AussengebietProzessSGMJW"]));
                }
                if ((ds.Tables["AussengebietBilanz"] != null)) {
                    base.Tables.Add(new AussengebietBilanzDataTable(ds.Tables["AussengebietBilanz"]));
                }
                if ((ds.Tables["AussengebietBilanzSG"] != null)) {
                    base.Tables.Add(new AussengebietBilanzSGDataTable(ds.Tables["AussengebietBilanzSG"]));
                }
                if ((ds.Tables["EinzeleinleiterBestand"] != null)) {
                    base.Tables.Add(new EinzeleinleiterBestandDataTable(ds.Tables["EinzeleinleiterBestand"]));
                }
                if ((ds.Tables["EinzeleinleiterBestandSG"] != null)) {
                    base.Tables.Add(new EinzeleinleiterBestandSGDataTable(ds.Tables["EinzeleinleiterBestandSG"]));
                }
                if ((ds.Tables["EinzeleinleiterProzessLFZ"] != null)) {
                    base.Tables.Add(new EinzeleinleiterProzessLFZDataTable(ds.Tables["EinzeleinleiterProzessLFZ"]));
                }
                if ((ds.Tables["EinzeleinleiterProzessSGLFZ"] != null)) {
                    base.Tables.Add(new EinzeleinleiterProzessSGLFZDataTable(ds.Tables["EinzeleinleiterProzessSGLFZ"]));
                }
                if ((ds.Tables["EinzeleinleiterProzessJahr"] != null)) {
                    base.Tables.Add(new EinzeleinleiterProzessJahrDataTable(ds.Tables["EinzeleinleiterProzessJahr"]));
                }
                if ((ds.Tables["EinzeleinleiterProzessSGJahr"] != null)) {
                    base.Tables.Add(new EinzeleinleiterProzessSGJahrDataTable(ds.Tables["EinzeleinleiterProzessSGJahr"]));
                }
                if ((ds.Tables["EinzeleinleiterProzessMJW"] != null)) {
                    base.Tables.Add(new EinzeleinleiterProzessMJWDataTable(ds.Tables["EinzeleinleiterProzessMJW"]));
                }
                if ((ds.Tables["EinzeleinleiterProzessSGMJW"] != null)) {
                    base.Tables.Add(new EinzeleinleiterProzessSGMJWDataTable(ds.Tables["EinzeleinleiterProzessSGMJW"]));
                }
                if ((ds.Tables["EinzeleinleiterBilanz"] != null)) {
                    base.Tables.Add(new EinzeleinleiterBilanzDataTable(ds.Tables["EinzeleinleiterBilanz"]));
                }
                if ((ds.Tables["EinzeleinleiterBilanzSG"] != null)) {
                    base.Tables.Add(new EinzeleinleiterBilanzSGDataTable(ds.Tables["EinzeleinleiterBilanzSG"]));
                }
                if ((ds.Tables["TransportBestand"] != null)) {
                    base.Tables.Add(new TransportBestandDataTable(ds.Tables["TransportBestand"]));
                }
                if ((ds.Tables["TransportProzessLFZ"] != null)) {
                    base.Tables.Add(new TransportProzessLFZDataTable(ds.Tables["TransportProzessLFZ"]));
                }
                if ((ds.Tables["TransportProzessSGLFZ"] != null)) {
                    base.Tables.Add(new TransportProzessSGLFZDataTable(ds.Tables["TransportProzessSGLFZ"]));
                }
                if ((ds.Tables["TransportProzessJahr"] != null)) {
                    base.Tables.Add(new TransportProzessJahrDataTable(ds.Tables["TransportProzessJahr"]));
                }
                if ((ds.Tables["TransportProzessSGJahr"] != null)) {
                    base.Tables.Add(new TransportProzessSGJahrDataTable(ds.Tables["TransportProzessSGJahr"]));
                }
                if ((ds.Tables["TransportProzessMJW"] != null)) {
                    base.Tables.Add(new TransportProzessMJWDataTable(ds.Tables["TransportProzessMJW"]));
                }
                if ((ds.Tables["TransportProzessSGMJW"] != null)) {
                    base.Tables.Add(new TransportProzessSGMJWDataTable(ds.Tables["TransportProzessSGMJW"]));
                }
                if ((ds.Tables["TransportBilanz"] != null)) {
                    base.Tables.Add(new TransportBilanzDataTable(ds.Tables["TransportBilanz"]));
                }
                if ((ds.Tables["TransportBilanzSG"] != null)) {
                    base.Tables.Add(new TransportBilanzSGDataTable(ds.Tables["TransportBilanzSG"]));
                }
                if ((ds.Tables["VerzweigungBestand"] != null)) {
                    base.Tables.Add(new VerzweigungBestandDataTable(ds.Tables["VerzweigungBestand"]));
                }
                if ((ds.Tables["VerzweigungProzessLFZ"] != null)) {
                    base.Tables.Add(new VerzweigungProzessLFZDataTable(ds.Tables["VerzweigungProzessLFZ"]));
                }
                if ((ds.Tables["VerzweigungProzessSGLFZ"] != null)) {
                    base.Tables.Add(new VerzweigungProzessSGLFZDataTable(ds.Tables["VerzweigungProzessSGLFZ"]));
                }
                if ((ds.Tables["VerzweigungProzessJahr"] != null)) {
                    base.Tables.Add(new VerzweigungProzessJahrDataTable(ds.Tables["VerzweigungProzessJahr"]));
                }
                if ((ds.Tables["VerzweigungProzessSGJahr"] != null)) {
                    base.Tables.Add(new VerzweigungProzessSGJahrDataTable(ds.Tables["VerzweigungProzessSGJahr"]));
                }
                if ((ds.Tables["VerzweigungProzessMJW"] != null)) {
                    base.Tables.Add(new VerzweigungProzessMJWDataTable(ds.Tables["VerzweigungProzessMJW"]));
                }
                if ((ds.Tables["VerzweigungProzessSGMJW"] != null)) {
                    base.Tables.Add(new VerzweigungProzessSGMJWDataTable(ds.Tables["VerzweigungProzessSGMJW"]));
                }
                if ((ds.Tables["VerzweigungBilanz"] != null)) {
                    base.Tables.Add(new VerzweigungBilanzDataTable(ds.Tables["VerzweigungBilanz"]));
                }
                if ((ds.Tables["VerzweigungBilanzSG"] != null)) {
                    base.Tables.Add(new VerzweigungBilanzSGDataTable(ds.Tables["VerzweigungBilanzSG"]));
                }
                if ((ds.Tables["PumpeBestand"] != null)) {
                    base.Tables.Add(new PumpeBestandDataTable(ds.Tables["PumpeBestand"]));
                }
                if ((ds.Tables["PumpeProzessLFZ"] != null)) {
                    base.Tables.Add(new PumpeProzessLFZDataTable(ds.Tables["PumpeProzessLFZ"]));
                }
                if ((ds.Tables["PumpeProzessSGLFZ"] != null)) {
                    base.Tables.Add(new PumpeProzessSGLFZDataTable(ds.Tables["PumpeProzessSGLFZ"]));
                }
                if ((ds.Tables["PumpeProzessJahr"] != null)) {
                    base.Tables.Add(new PumpeProzessJahrDataTable(ds.Tables["PumpeProzessJahr"]));
                }
                if ((ds.Tables["PumpeProzessSGJahr"] != null)) {
                    base.Tables.Add(new PumpeProzessSGJahrDataTable(ds.Tables["PumpeProzessSGJahr"]));
                }
                if ((ds.Tables["PumpeProzessMJW"] != null)) {
                    base.Tables.Add(new PumpeProzessMJWDataTable(ds.Tables["PumpeProzessMJW"]));
                }
                if ((ds.Tables["PumpeProzessSGMJW"] != null)) {
                    base.Tables.Add(new PumpeProzessSGMJWDataTable(ds.Tables["PumpeProzessSGMJW"]));
                }
                if ((ds.Tables["PumpeBilanz"] != null)) {
                    base.Tables.Add(new PumpeBilanzDataTable(ds.Tables["PumpeBilanz"]));
                }
                if ((ds.Tables["PumpeBilanzSG"] != null)) {
                    base.Tables.Add(new PumpeBilanzSGDataTable(ds.Tables["PumpeBilanzSG"]));
                }
                if ((ds.Tables["KlaeranlageBestand"] != null)) {
                    base.Tables.Add(new KlaeranlageBestandDataTable(ds.Tables["KlaeranlageBestand"]));
                }
                if ((ds.Tables["KlaeranlageBestandSG"] != null)) {
                    base.Tables.Add(new KlaeranlageBestandSGDataTable(ds.Tables["KlaeranlageBestandSG"]));
                }
                if ((ds.Tables["KlaeranlageProzessLFZ"] != null)) {
                    base.Tables.Add(new KlaeranlageProzessLFZDataTable(ds.Tables["KlaeranlageProzessLFZ"]));
                }
                if ((ds.Tables["KlaeranlageProzessSGLFZ"] != null)) {
                    base.Tables.Add(new KlaeranlageProzessSGLFZDataTable(ds.Tables["KlaeranlageProzessSGLFZ"]));
                }
                if ((ds.Tables["KlaeranlageProzessJahr"] != null)) {
                    base.Tables.Add(new KlaeranlageProzessJahrDataTable(ds.Tables["KlaeranlageProzessJahr"]));
                }
                if ((ds.Tables["KlaeranlageProzessSGJahr"] != null)) {
                    base.Tables.Add(new KlaeranlageProzessSGJahrDataTable(ds.Tables["KlaeranlageProzessSGJahr"]));
                }
                if ((ds.Tables["KlaeranlageProzessMJW"] != null)) {
                    base.Tables.Add(new KlaeranlageProzessMJWDataTable(ds.Tables["KlaeranlageProzessMJW"]));
                }
                if ((ds.Tables["KlaeranlageProzessSGMJW"] != null)) {
                    base.Tables.Add(new KlaeranlageProzessSGMJWDataTable(ds.Tables["KlaeranlageProzessSGMJW"]));
                }
                if ((ds.Tables["KlaeranlageBilanz"] != null)) {
                    base.Tables.Add(new KlaeranlageBilanzDataTable(ds.Tables["KlaeranlageBilanz"]));
                }
                if ((ds.Tables["KlaeranlageBilanzSG"] != null)) {
                    base.Tables.Add(new KlaeranlageBilanzSGDataTable(ds.Tables["KlaeranlageBilanzSG"]));
                }
                if ((ds.Tables["EinleitstelleBestand"] != null)) {
                    base.Tables.Add(new EinleitstelleBestandDataTable(ds.Tables["EinleitstelleBestand"]));
                }
                if ((ds.Tables["EinleitstelleProzessLFZ"] != null)) {
                    base.Tables.Add(new EinleitstelleProzessLFZDataTable(ds.Tables["EinleitstelleProzessLFZ"]));
                }
                if ((ds.Tables["EinleitstelleProzessSGLFZ"] != null)) {
                    base.Tables.Add(new EinleitstelleProzessSGLFZDataTable(ds.Tables["EinleitstelleProzessSGLFZ"]));
                }
                if ((ds.Tables["EinleitstelleProzessJahr"] != null)) {
                    base.Tables.Add(new EinleitstelleProzessJahrDataTable(ds.Tables["EinleitstelleProzessJahr"]));
                }
                if ((ds.Tables["EinleitstelleProzessSGJahr"] != null)) {
                    base.Tables.Add(new EinleitstelleProzessSGJahrDataTable(ds.Tables["EinleitstelleProzessSGJahr"]));
                }
                if ((ds.Tables["EinleitstelleProzessMJW"] != null)) {
                    base.Tables.Add(new EinleitstelleProzessMJWDataTable(ds.Tables["EinleitstelleProzessMJW"]));
                }
                if ((ds.Tables["EinleitstelleProzessSGMJW"] != null)) {
                    base.Tables.Add(new EinleitstelleProzessSGMJWDataTable(ds.Tables["EinleitstelleProzessSGMJW"]));
                }
                if ((ds.Tables["EinleitstelleBilanz"] != null)) {
                    base.Tables.Add(new EinleitstelleBilanzDataTable(ds.Tables["EinleitstelleBilanz"]));
                }
                if ((ds.Tables["EinleitstelleBilanzSG"] != null)) {
                    base.Tables.Add(new EinleitstelleBilanzSGDataTable(ds.Tables["EinleitstelleBilanzSG"]));
                }
                if ((ds.Tables["SchachtBestand"] != null)) {
                    base.Tables.Add(new SchachtBestandDataTable(ds.Tables["SchachtBestand"]));
                }
                if ((ds.Tables["SchachtProzessLFZ"] != null)) {
                    base.Tables.Add(new SchachtProzessLFZDataTable(ds.Tables["SchachtProzessLFZ"]));
                }
                if ((ds.Tables["SchachtProzessSGLFZ"] != null)) {
                    base.Tables.Add(new SchachtProzessSGLFZDataTable(ds.Tables["SchachtProzessSGLFZ"]));
                }
                if ((ds.Tables["SchachtProzessJahr"] != null)) {
                    base.Tables.Add(new SchachtProzessJahrDataTable(ds.Tables["SchachtProzessJahr"]));
                }
                if ((ds.Tables["SchachtProzessSGJahr"] != null)) {
                    base.Tables.Add(new SchachtProzessSGJahrDataTable(ds.Tables["SchachtProzessSGJahr"]));
                }
                if ((ds.Tables["SchachtProzessMJW"] != null)) {
                    base.Tables.Add(new SchachtProzessMJWDataTable(ds.Tables["SchachtProzessMJW"]));
                }
                if ((ds.Tables["SchachtProzessSGMJW"] != null)) {
                    base.Tables.Add(new SchachtProzessSGMJWDataTable(ds.Tables["SchachtProzessSGMJW"]));
                }
                if ((ds.Tables["SchachtBilanz"] != null)) {
                    base.Tables.Add(new SchachtBilanzDataTable(ds.Tables["SchachtBilanz"]));
                }
                if ((ds.Tables["SchachtBilanzSG"] != null)) {
                    base.Tables.Add(new SchachtBilanzSGDataTable(ds.Tables["SchachtBilanzSG"]));
                }
                if ((ds.Tables["EinleitungBestand"] != null)) {
                    base.Tables.Add(new EinleitungBestandDataTable(ds.Tables["EinleitungBestand"]));
                }
                if ((ds.Tables["EinleitungProzessLFZ"] != null)) {
                    base.Tables.Add(new EinleitungProzessLFZDataTable(ds.Tables["EinleitungProzessLFZ"]));
                }
                if ((ds.Tables["EinleitungProzessSGLFZ"] != null)) {
                    base.Tables.Add(new EinleitungProzessSGLFZDataTable(ds.Tables["EinleitungProzessSGLFZ"]));
                }
                if ((ds.Tables["EinleitungProzessJahr"] != null)) {
                    base.Tables.Add(new EinleitungProzessJahrDataTable(ds.Tables["EinleitungProzessJahr"]));
                }
                if ((ds.Tables["EinleitungProzessSGJahr"] != null)) {
                    base.Tables.Add(new EinleitungProzessSGJahrDataTable(ds.Tables["EinleitungProzessSGJahr"]));
                }
                if ((ds.Tables["EinleitungProzessMJW"] != null)) {
                    base.Tables.Add(new EinleitungProzessMJWDataTable(ds.Tables["EinleitungProzessMJW"]));
                }
                if ((ds.Tables["EinleitungProzessSGMJW"] != null)) {
                    base.Tables.Add(new EinleitungProzessSGMJWDataTable(ds.Tables["EinleitungProzessSGMJW"]));
                }
                if ((ds.Tables["EinleitungBilanz"] != null)) {
                    base.Tables.Add(new EinleitungBilanzDataTable(ds.Tables["EinleitungBilanz"]));
                }
                if ((ds.Tables["EinleitungBilanzSG"] != null)) {
                    base.Tables.Add(new EinleitungBilanzSGDataTable(ds.Tables["EinleitungBilanzSG"]));
                }
                if ((ds.Tables["ParamAbflussBefBestand"] != null)) {
                    base.Tables.Add(new ParamAbflussBefBestandDataTable(ds.Tables["ParamAbflussBefBestand"]));
                }
                if ((ds.Tables["ParamAbflussUnbefBestand"] != null)) {
                    base.Tables.Add(new ParamAbflussUnbefBestandDataTable(ds.Tables["ParamAbflussUnbefBestand"]));
                }
                if ((ds.Tables["ParamAbflussNatBestand"] != null)) {
                    base.Tables.Add(new ParamAbflussNatBestandDataTable(ds.Tables["ParamAbflussNatBestand"]));
                }
                if ((ds.Tables["ParamTWABestand"] != null)) {
                    base.Tables.Add(new ParamTWABestandDataTable(ds.Tables["ParamTWABestand"]));
                }
                if ((ds.Tables["ParamTWAProzessLFZ"] != null)) {
                    base.Tables.Add(new ParamTWAProzessLFZDataTable(ds.Tables["ParamTWAProzessLFZ"]));
                }
                if ((ds.Tables["ParamTWAProzessSGLFZ"] != null)) {
                    base.Tables.Add(new ParamTWAProzessSGLFZDataTable(ds.Tables["ParamTWAProzessSGLFZ"]));
                }
                if ((ds.Tables["ParamTWAProzessJahr"] != null)) {
                    base.Tables.Add(new ParamTWAProzessJahrDataTable(ds.Tables["ParamTWAProzessJahr"]));
                }
                if ((ds.Tables["ParamTWAProzessSGJahr"] != null)) {
                    base.Tables.Add(new ParamTWAProzessSGJahrDataTable(ds.Tables["ParamTWAProzessSGJahr"]));
                }
                if ((ds.Tables["ParamTWAProzessMJW"] != null)) {
                    base.Tables.Add(new ParamTWAProzessMJWDataTable(ds.Tables["ParamTWAProzessMJW"]));
                }
                if ((ds.Tables["ParamTWAProzessSGMJW"] != null)) {
                    base.Tables.Add(new ParamTWAProzessSGMJWDataTable(ds.Tables["ParamTWAProzessSGMJW"]));
                }
                if ((ds.Tables["PeriodeBestand"] != null)) {
                    base.Tables.Add(new PeriodeBestandDataTable(ds.Tables["PeriodeBestand"]));
                }
                if ((ds.Tables["PGanglinie"] != null)) {
                    base.Tables.Add(new PGanglinieDataTable(ds.Tables["PGanglinie"]));
                }
                if ((ds.Tables["PGanglinieElement"] != null)) {
                    base.Tables.Add(new PGanglinieElementDataTable(ds.Tables["PGanglinieElement"]));
                }
                if ((ds.Tables["KennlinieBendefBestand"] != null)) {
                    base.Tables.Add(new KennlinieBendefBestandDataTable(ds.Tables["KennlinieBendefBestand"]));
                }
                if ((ds.Tables["KennlinieElementBendefBestand"] != null)) {
                    base.Tables.Add(new KennlinieElementBendefBestandDataTable(ds.Tables["KennlinieElementBendefBestand"]));
                }
                if ((ds.Tables["RegenschreiberBestand"] != null)) {
                    base.Tables.Add(new RegenschreiberBestandDataTable(ds.Tables["RegenschreiberBestand"]));
                }
                if ((ds.Tables["VerdunstungBestand"] != null)) {
                    base.Tables.Add(new VerdunstungBestandDataTable(ds.Tables["VerdunstungBestand"]));
                }
                if ((ds.Tables["RegenwassernutzungBestand"] != null)) {
                    base.Tables.Add(new RegenwassernutzungBestandDataTable(ds.Tables["RegenwassernutzungBestand"]));
                }
                if ((ds.Tables["RegenwassernutzungProzessLFZ"] != null)) {
                    base.Tables.Add(new RegenwassernutzungProzessLFZDataTable(ds.Tables["RegenwassernutzungProzessLFZ"]));
                }
                if ((ds.Tables["RegenwassernutzungProzessSGLFZ"] != null)) {
                    base.Tables.Add(new RegenwassernutzungProzessSGLFZDataTable(ds.Tables["RegenwassernutzungProzessSGLFZ"]));
                }
                if ((ds.Tables["RegenwassernutzungProzessJahr"] != null)) {
                    base.Tables.Add(new RegenwassernutzungProzessJahrDataTable(ds.Tables["RegenwassernutzungProzessJahr"]));
                }
                if ((ds.Tables["RegenwassernutzungProzessSGJahr"] != null)) {
                    base.Tables.Add(new RegenwassernutzungProzessSGJahrDataTable(ds.Tables["RegenwassernutzungProzessSGJahr"]));
                }
                if ((ds.Tables["RegenwassernutzungProzessMJW"] != null)) {
                    base.Tables.Add(new RegenwassernutzungProzessMJWDataTable(ds.Tables["RegenwassernutzungProzessMJW"]));
                }
                if ((ds.Tables["RegenwassernutzungProzessSGMJW"] != null)) {
                    base.Tables.Add(new RegenwassernutzungProzessSGMJWDataTable(ds.Tables["RegenwassernutzungProzessSGMJW"]));
                }
                if ((ds.Tables["RegenwassernutzungBilanz"] != null)) {
                    base.Tables.Add(new RegenwassernutzungBilanzDataTable(ds.Tables["RegenwassernutzungBilanz"]));
                }
                if ((ds.Tables["RegenwassernutzungBilanzSG"] != null)) {
                    base.Tables.Add(new RegenwassernutzungBilanzSGDataTable(ds.Tables["RegenwassernutzungBilanzSG"]));
                }
                if ((ds.Tables["RegenrueckhaltebeckenBestand"] != null)) {
                    base.Tables.Add(new RegenrueckhaltebeckenBestandDataTable(ds.Tables["RegenrueckhaltebeckenBestand"]));
                }
                if ((ds.Tables["RegenrueckhaltebeckenProzessLFZ"] != null)) {
                    base.Tables.Add(new RegenrueckhaltebeckenProzessLFZDataTable(ds.Tables["RegenrueckhaltebeckenProzessLFZ"]));
                }
                if ((ds.Tables["RRBProzessSGLFZ"] != null)) {
                    base.Tables.Add(new RRBProzessSGLFZDataTable(ds.Tables["RRBProzessSGLFZ"]));
                }
                if ((ds.Tables["RRBProzessJahr"] != null)) {
                    base.Tables.Add(new RRBProzessJahrDataTable(ds.Tables["RRBProzessJahr"]));
                }
                if ((ds.Tables["RRBProzessSGJahr"] != null)) {
                    base.Tables.Add(new RRBProzessSGJahrDataTable(ds.Tables["RRBProzessSGJahr"]));
                }
                if ((ds.Tables["RegenrueckhaltebeckenProzessMJW"] != null)) {
                    base.Tables.Add(new RegenrueckhaltebeckenProzessMJWDataTable(ds.Tables["RegenrueckhaltebeckenProzessMJW"]));
                }
                if ((ds.Tables["RRBProzessSGMJW"] != null)) {
                    base.Tables.Add(new RRBProzessSGMJWDataTable(ds.Tables["RRBProzessSGMJW"]));
                }
                if ((ds.Tables["RegenrueckhaltebeckenBilanz"] != null)) {
                    base.Tables.Add(new RegenrueckhaltebeckenBilanzDataTable(ds.Tables["RegenrueckhaltebeckenBilanz"]));
                }
                if ((ds.Tables["RegenrueckhaltebeckenBilanzSG"] != null)) {
                    base.Tables.Add(new RegenrueckhaltebeckenBilanzSGDataTable(ds.Tables["RegenrueckhaltebeckenBilanzSG"]));
                }
                if ((ds.Tables["MuldeBestand"] != null)) {
                    base.Tables.Add(new MuldeBestandDataTable(ds.Tables["MuldeBestand"]));
                }
                if ((ds.Tables["MuldeProzessLFZ"] != null)) {
                    base.Tables.Add(new MuldeProzessLFZDataTable(ds.Tables["MuldeProzessLFZ"]));
                }
                if ((ds.Tables["MuldeProzessSGLFZ"] != null)) {
                    base.Tables.Add(new MuldeProzessSGLFZDataTable(ds.Tables["MuldeProzessSGLFZ"]));
                }
                if ((ds.Tables["MuldeProzessJahr"] != null)) {
                    base.Tables.Add(new MuldeProzessJahrDataTable(ds.Tables["MuldeProzessJahr"]));
                }
                if ((ds.Tables["MuldeProzessSGJahr"] != null)) {
                    base.Tables.Add(new MuldeProzessSGJahrDataTable(ds.Tables["MuldeProzessSGJahr"]));
                }
                if ((ds.Tables["MuldeProzessMJW"] != null)) {
                    base.Tables.Add(new MuldeProzessMJWDataTable(ds.Tables["MuldeProzessMJW"]));
                }
                if ((ds.Tables["MuldeProzessSGMJW"] != null)) {
                    base.Tables.Add(new MuldeProzessSGMJWDataTable(ds.Tables["MuldeProzessSGMJW"]));
                }
                if ((ds.Tables["MuldeBilanz"] != null)) {
                    base.Tables.Add(new MuldeBilanzDataTable(ds.Tables["MuldeBilanz"]));
                }
                if ((ds.Tables["MuldeBilanzSG"] != null)) {
                    base.Tables.Add(new MuldeBilanzSGDataTable(ds.Tables["MuldeBilanzSG"]));
                }
                if ((ds.Tables["RigoleBestand"] != null)) {
                    base.Tables.Add(new RigoleBestandDataTable(ds.Tables["RigoleBestand"]));
                }
                if ((ds.Tables["RigoleProzessLFZ"] != null)) {
                    base.Tables.Add(new RigoleProzessLFZDataTable(ds.Tables["RigoleProzessLFZ"]));
                }
                if ((ds.Tables["RigoleProzessSGLFZ"] != null)) {
                    base.Tables.Add(new RigoleProzessSGLFZDataTable(ds.Tables["RigoleProzessSGLFZ"]));
                }
                if ((ds.Tables["RigoleProzessJahr"] != null)) {
                    base.Tables.Add(new RigoleProzessJahrDataTable(ds.Tables["RigoleProzessJahr"]));
                }
                if ((ds.Tables["RigoleProzessSGJahr"] != null)) {
                    base.Tables.Add(new RigoleProzessSGJahrDataTable(ds.Tables["RigoleProzessSGJahr"]));
                }
                if ((ds.Tables["RigoleProzessMJW"] != null)) {
                    base.Tables.Add(new RigoleProzessMJWDataTable(ds.Tables["RigoleProzessMJW"]));
                }
                if ((ds.Tables["RigoleProzessSGMJW"] != null)) {
                    base.Tables.Add(new RigoleProzessSGMJWDataTable(ds.Tables["RigoleProzessSGMJW"]));
                }
                if ((ds.Tables["RigoleBilanz"] != null)) {
                    base.Tables.Add(new RigoleBilanzDataTable(ds.Tables["RigoleBilanz"]));
                }
                if ((ds.Tables["RigoleBilanzSG"] != null)) {
                    base.Tables.Add(new RigoleBilanzSGDataTable(ds.Tables["RigoleBilanzSG"]));
                }
                if ((ds.Tables["BodenspeicherProzessLFZ"] != null)) {
                    base.Tables.Add(new BodenspeicherProzessLFZDataTable(ds.Tables["BodenspeicherProzessLFZ"]));
                }
                if ((ds.Tables["BodenspeicherProzessSGLFZ"] != null)) {
                    base.Tables.Add(new BodenspeicherProzessSGLFZDataTable(ds.Tables["BodenspeicherProzessSGLFZ"]));
                }
                if ((ds.Tables["BodenspeicherProzessJahr"] != null)) {
                    base.Tables.Add(new BodenspeicherProzessJahrDataTable(ds.Tables["BodenspeicherProzessJahr"]));
                }
                if ((ds.Tables["BodenspeicherProzessSGJahr"] != null)) {
                    base.Tables.Add(new BodenspeicherProzessSGJahrDataTable(ds.Tables["BodenspeicherProzessSGJahr"]));
                }
                if ((ds.Tables["BodenspeicherProzessMJW"] != null)) {
                    base.Tables.Add(new BodenspeicherProzessMJWDataTable(ds.Tables["BodenspeicherProzessMJW"]));
                }
                if ((ds.Tables["BodenspeicherProzessSGMJW"] != null)) {
                    base.Tables.Add(new BodenspeicherProzessSGMJWDataTable(ds.Tables["BodenspeicherProzessSGMJW"]));
                }
                if ((ds.Tables["MischwasserbauwerkBestand"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkBestandDataTable(ds.Tables["MischwasserbauwerkBestand"]));
                }
                if ((ds.Tables["MischwasserbauwerkBestandSG"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkBestandSGDataTable(ds.Tables["MischwasserbauwerkBestandSG"]));
                }
                if ((ds.Tables["MischwasserbauwerkProzessLFZ"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkProzessLFZDataTable(ds.Tables["MischwasserbauwerkProzessLFZ"]));
                }
                if ((ds.Tables["MischwasserbauwerkProzessSGLFZ"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkProzessSGLFZDataTable(ds.Tables["MischwasserbauwerkProzessSGLFZ"]));
                }
                if ((ds.Tables["MischwasserbauwerkProzessJahr"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkProzessJahrDataTable(ds.Tables["MischwasserbauwerkProzessJahr"]));
                }
                if ((ds.Tables["MischwasserbauwerkProzessSGJahr"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkProzessSGJahrDataTable(ds.Tables["MischwasserbauwerkProzessSGJahr"]));
                }
                if ((ds.Tables["MischwasserbauwerkProzessMJW"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkProzessMJWDataTable(ds.Tables["MischwasserbauwerkProzessMJW"]));
                }
                if ((ds.Tables["MischwasserbauwerkProzessSGMJW"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkProzessSGMJWDataTable(ds.Tables["MischwasserbauwerkProzessSGMJW"]));
                }
                if ((ds.Tables["MischwasserbauwerkBilanz"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkBilanzDataTable(ds.Tables["MischwasserbauwerkBilanz"]));
                }
                if ((ds.Tables["MischwasserbauwerkBilanzSG"] != null)) {
                    base.Tables.Add(new MischwasserbauwerkBilanzSGDataTable(ds.Tables["MischwasserbauwerkBilanzSG"]));
                }
                if ((ds.Tables["RegenwasserbehandlungBestand"] != null)) {
                    base.Tables.Add(new RegenwasserbehandlungBestandDataTable(ds.Tables["RegenwasserbehandlungBestand"]));
                }
                if ((ds.Tables["RegenwasserbehandlungBestandSG"] != null)) {
                    base.Tables.Add(new RegenwasserbehandlungBestandSGDataTable(ds.Tables["RegenwasserbehandlungBestandSG"]));
                }
                if ((ds.Tables["RegenwasserbehandlungProzessLFZ"] != null)) {
                    base.Tables.Add(new RegenwasserbehandlungProzessLFZDataTable(ds.Tables["RegenwasserbehandlungProzessLFZ"]));
                }
                if ((ds.Tables["RWBProzessSGLFZ"] != null)) {
                    base.Tables.Add(new RWBProzessSGLFZDataTable(ds.Tables["RWBProzessSGLFZ"]));
                }
                if ((ds.Tables["RWBProzessJahr"] != null)) {
                    base.Tables.Add(new RWBProzessJahrDataTable(ds.Tables["RWBProzessJahr"]));
                }
                if ((ds.Tables["RWBProzessSGJahr"] != null)) {
                    base.Tables.Add(new RWBProzessSGJahrDataTable(ds.Tables["RWBProzessSGJahr"]));
                }
                if ((ds.Tables["RegenwasserbehandlungProzessMJW"] != null)) {
                    base.Tables.Add(new RegenwasserbehandlungProzessMJWDataTable(ds.Tables["RegenwasserbehandlungProzessMJW"]));
                }
                if ((ds.Tables["RWBProzessSGMJW"] != null)) {
                    base.Tables.Add(new RWBProzessSGMJWDataTable(ds.Tables["RWBProzessSGMJW"]));
                }
                if ((ds.Tables["RegenwasserbehandlungBilanz"] != null)) {
                    base.Tables.Add(new RegenwasserbehandlungBilanzDataTable(ds.Tables["RegenwasserbehandlungBilanz"]));
                }
                if ((ds.Tables["RegenwasserbehandlungBilanzSG"] != null)) {
                    base.Tables.Add(new RegenwasserbehandlungBilanzSGDataTable(ds.Tables["RegenwasserbehandlungBilanzSG"]));
                }
                if ((ds.Tables["A128"] != null)) {
                    base.Tables.Add(new A128DataTable(ds.Tables["A128"]));
                }
                if ((ds.Tables["A128Parameter"] != null)) {
                    base.Tables.Add(new A128ParameterDataTable(ds.Tables["A128Parameter"]));
                }
                if ((ds.Tables["TrockenwetterBilanz"] != null)) {
                    base.Tables.Add(new TrockenwetterBilanzDataTable(ds.Tables["TrockenwetterBilanz"]));
                }
                if ((ds.Tables["TrockenwetterBilanzSG"] != null)) {
                    base.Tables.Add(new TrockenwetterBilanzSGDataTable(ds.Tables["TrockenwetterBilanzSG"]));
                }
                if ((ds.Tables["RegenwetterBilanz"] != null)) {
                    base.Tables.Add(new RegenwetterBilanzDataTable(ds.Tables["RegenwetterBilanz"]));
                }
                if ((ds.Tables["RegenwetterBilanzSG"] != null)) {
                    base.Tables.Add(new RegenwetterBilanzSGDataTable(ds.Tables["RegenwetterBilanzSG"]));
                }
                if ((ds.Tables["BilanzGlobalBestand"] != null)) {
                    base.Tables.Add(new BilanzGlobalBestandDataTable(ds.Tables["BilanzGlobalBestand"]));
                }
                if ((ds.Tables["BilanzGlobalProzessLFZ"] != null)) {
                    base.Tables.Add(new BilanzGlobalProzessLFZDataTable(ds.Tables["BilanzGlobalProzessLFZ"]));
                }
                if ((ds.Tables["BilanzGlobalProzessSGLFZ"] != null)) {
                    base.Tables.Add(new BilanzGlobalProzessSGLFZDataTable(ds.Tables["BilanzGlobalProzessSGLFZ"]));
                }
                if ((ds.Tables["BilanzGlobalProzessJahr"] != null)) {
                    base.Tables.Add(new BilanzGlobalProzessJahrDataTable(ds.Tables["BilanzGlobalProzessJahr"]));
                }
                if ((ds.Tables["BilanzGlobalProzessSGJahr"] != null)) {
                    base.Tables.Add(new BilanzGlobalProzessSGJahrDataTable(ds.Tables["BilanzGlobalProzessSGJahr"]));
                }
                if ((ds.Tables["BilanzGlobalProzessMJW"] != null)) {
                    base.Tables.Add(new BilanzGlobalProzessMJWDataTable(ds.Tables["BilanzGlobalProzessMJW"]));
                }
                if ((ds.Tables["BilanzGlobalProzessSGMJW"] != null)) {
                    base.Tables.Add(new BilanzGlobalProzessSGMJWDataTable(ds.Tables["BilanzGlobalProzessSGMJW"]));
                }
                if ((ds.Tables["ChromosomKonstant"] != null)) {
                    base.Tables.Add(new ChromosomKonstantDataTable(ds.Tables["ChromosomKonstant"]));
                }
                if ((ds.Tables["ChromosomBestand"] != null)) {
                    base.Tables.Add(new ChromosomBestandDataTable(ds.Tables["ChromosomBestand"]));
                }
                if ((ds.Tables["ChromosomProzess"] != null)) {
                    base.Tables.Add(new ChromosomProzessDataTable(ds.Tables["ChromosomProzess"]));
                }
                if ((ds.Tables["RestriktionKonstant"] != null)) {
                    base.Tables.Add(new RestriktionKonstantDataTable(ds.Tables["RestriktionKonstant"]));
                }
                if ((ds.Tables["RestriktionProzess"] != null)) {
                    base.Tables.Add(new RestriktionProzessDataTable(ds.Tables["RestriktionProzess"]));
                }
                if ((ds.Tables["IndividuumProzess"] != null)) {
                    base.Tables.Add(new IndividuumProzessDataTable(ds.Tables["IndividuumProzess"]));
                }
                if ((ds.Tables["OptimierungParameterKonstant"] != null)) {
                    base.Tables.Add(new OptimierungParameterKonstantDataTable(ds.Tables["OptimierungParameterKonstant"]));
                }
                if ((ds.Tables["OptimierungStatus"] != null)) {
                    base.Tables.Add(new OptimierungStatusDataTable(ds.Tables["OptimierungStatus"]));
                }
                if ((ds.Tables["WasserbilanzFBZ"] != null)) {
                    base.Tables.Add(new WasserbilanzFBZDataTable(ds.Tables["WasserbilanzFBZ"]));
                }
                if ((ds.Tables["WasserbilanzABZ"] != null)) {
                    base.Tables.Add(new WasserbilanzABZDataTable(ds.Tables["WasserbilanzABZ"]));
                }
                if ((ds.Tables["KAProzessTwFrachten"] != null)) {
                    base.Tables.Add(new KAProzessTwFrachtenDataTable(ds.Tables["KAProzessTwFrachten"]));
                }
                if ((ds.Tables["KAProzessTwKonzentrationen"] != null)) {
                    base.Tables.Add(new KAProzessTwKonzentrationenDataTable(ds.Tables["KAProzessTwKonzentrationen"]));
                }
                if ((ds.Tables["KAProzessTwTsGehalt"] != null)) {
                    base.Tables.Add(new KAProzessTwTsGehaltDataTable(ds.Tables["KAProzessTwTsGehalt"]));
                }
                if ((ds.Tables["KAProzessSchlammprodBB"] != null)) {
                    base.Tables.Add(new KAProzessSchlammprodBBDataTable(ds.Tables["KAProzessSchlammprodBB"]));
                }
                if ((ds.Tables["KAProzessSchlammalterBB"] != null)) {
                    base.Tables.Add(new KAProzessSchlammalterBBDataTable(ds.Tables["KAProzessSchlammalterBB"]));
                }
                if ((ds.Tables["KAProzessMitlSchlammalterBB"] != null)) {
                    base.Tables.Add(new KAProzessMitlSchlammalterBBDataTable(ds.Tables["KAProzessMitlSchlammalterBB"]));
                }
                if ((ds.Tables["KAProzessMitlSchlammalterJahrBB"] != null)) {
                    base.Tables.Add(new KAProzessMitlSchlammalterJahrBBDataTable(ds.Tables["KAProzessMitlSchlammalterJahrBB"]));
                }
                if ((ds.Tables["KAProzessMitlSchlammprodJahrBB"] != null)) {
                    base.Tables.Add(new KAProzessMitlSchlammprodJahrBBDataTable(ds.Tables["KAProzessMitlSchlammprodJahrBB"]));
                }
                if ((ds.Tables["KAProzessMitlSchlammprodBB"] != null)) {
                    base.Tables.Add(new KAProzessMitlSchlammprodBBDataTable(ds.Tables["KAProzessMitlSchlammprodBB"]));
                }
                if ((ds.Tables["KAProzessMitlMwFrachten"] != null)) {
                    base.Tables.Add(new KAProzessMitlMwFrachtenDataTable(ds.Tables["KAProzessMitlMwFrachten"]));
                }
                if ((ds.Tables["KAProzessMitlMwFrachtenJahr"] != null)) {
                    base.Tables.Add(new KAProzessMitlMwFrachtenJahrDataTable(ds.Tables["KAProzessMitlMwFrachtenJahr"]));
                }
                if ((ds.Tables["KAProzessMitlMwKonz"] != null)) {
                    base.Tables.Add(new KAProzessMitlMwKonzDataTable(ds.Tables["KAProzessMitlMwKonz"]));
                }
                if ((ds.Tables["KAProzessMitlMwKonzJahr"] != null)) {
                    base.Tables.Add(new KAProzessMitlMwKonzJahrDataTable(ds.Tables["KAProzessMitlMwKonzJahr"]));
                }
                if ((ds.Tables["KAProzessMitlTsGehaltBBJahr"] != null)) {
                    base.Tables.Add(new KAProzessMitlTsGehaltBBJahrDataTable(ds.Tables["KAProzessMitlTsGehaltBBJahr"]));
                }
                if ((ds.Tables["KAProzessMitlTsGehaltBB"] != null)) {
                    base.Tables.Add(new KAProzessMitlTsGehaltBBDataTable(ds.Tables["KAProzessMitlTsGehaltBB"]));
                }
                if ((ds.Tables["KAProzessLFZMwFrachten"] != null)) {
                    base.Tables.Add(new KAProzessLFZMwFrachtenDataTable(ds.Tables["KAProzessLFZMwFrachten"]));
                }
                if ((ds.Tables["KAProzessAllgemein"] != null)) {
                    base.Tables.Add(new KAProzessAllgemeinDataTable(ds.Tables["KAProzessAllgemein"]));
                }
                if ((ds.Tables["KAProzessFehlerMeldungen"] != null)) {
                    base.Tables.Add(new KAProzessFehlerMeldungenDataTable(ds.Tables["KAProzessFehlerMeldungen"]));
                }
                if ((ds.Tables["KAProzessTagesablauf"] != null)) {
                    base.Tables.Add(new KAProzessTagesablaufDataTable(ds.Tables["KAProzessTagesablauf"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)) { DtdProcessing = global::System.Xml.DtdProcessing.Prohibit, XmlResolver = null });
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
    }
}

#pragma warning restore 1591
