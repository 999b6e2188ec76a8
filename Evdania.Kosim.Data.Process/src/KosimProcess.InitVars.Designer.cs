namespace Evdania.Kosim.Data.Process {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KosimProcess : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableKosimSystem = ((KosimProcess.KosimSystemDataTable)(base.Tables["KosimSystem"]));
            if ((initTable == true)) {
                if ((this.tableKosimSystem != null)) {
                    this.tableKosimSystem.InitVars();
                }
            }
            this.tableAbkuerzung = ((KosimProcess.AbkuerzungDataTable)(base.Tables["Abkuerzung"]));
            if ((initTable == true)) {
                if ((this.tableAbkuerzung != null)) {
                    this.tableAbkuerzung.InitVars();
                }
            }
            this.tableFirmendaten = ((KosimProcess.FirmendatenDataTable)(base.Tables["Firmendaten"]));
            if ((initTable == true)) {
                if ((this.tableFirmendaten != null)) {
                    this.tableFirmendaten.InitVars();
                }
            }
            this.tableProjektdaten = ((KosimProcess.ProjektdatenDataTable)(base.Tables["Projektdaten"]));
            if ((initTable == true)) {
                if ((this.tableProjektdaten != null)) {
                    this.tableProjektdaten.InitVars();
                }
            }
            this.tableRechenlaufdaten = ((KosimProcess.RechenlaufdatenDataTable)(base.Tables["Rechenlaufdaten"]));
            if ((initTable == true)) {
                if ((this.tableRechenlaufdaten != null)) {
                    this.tableRechenlaufdaten.InitVars();
                }
            }
            this.tableSimulationsgrunddaten = ((KosimProcess.SimulationsgrunddatenDataTable)(base.Tables["Simulationsgrunddaten"]));
            if ((initTable == true)) {
                if ((this.tableSimulationsgrunddaten != null)) {
                    this.tableSimulationsgrunddaten.InitVars();
                }
            }
            this.tableStoffgroessen = ((KosimProcess.StoffgroessenDataTable)(base.Tables["Stoffgroessen"]));
            if ((initTable == true)) {
                if ((this.tableStoffgroessen != null)) {
                    this.tableStoffgroessen.InitVars();
                }
            }
            this.tableStoffRW = ((KosimProcess.StoffRWDataTable)(base.Tables["StoffRW"]));
            if ((initTable == true)) {
                if ((this.tableStoffRW != null)) {
                    this.tableStoffRW.InitVars();
                }
            }
            this.tableStoffRWElement = ((KosimProcess.StoffRWElementDataTable)(base.Tables["StoffRWElement"]));
            if ((initTable == true)) {
                if ((this.tableStoffRWElement != null)) {
                    this.tableStoffRWElement.InitVars();
                }
            }
            this.tableEinstau = ((KosimProcess.EinstauDataTable)(base.Tables["Einstau"]));
            if ((initTable == true)) {
                if ((this.tableEinstau != null)) {
                    this.tableEinstau.InitVars();
                }
            }
            this.tableNiederschlagProzessLFZ = ((KosimProcess.NiederschlagProzessLFZDataTable)(base.Tables["NiederschlagProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableNiederschlagProzessLFZ != null)) {
                    this.tableNiederschlagProzessLFZ.InitVars();
                }
            }
            this.tableNiederschlagProzessSGLFZ = ((KosimProcess.NiederschlagProzessSGLFZDataTable)(base.Tables["NiederschlagProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableNiederschlagProzessSGLFZ != null)) {
                    this.tableNiederschlagProzessSGLFZ.InitVars();
                }
            }
            this.tableNiederschlagProzessJahr = ((KosimProcess.NiederschlagProzessJahrDataTable)(base.Tables["NiederschlagProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableNiederschlagProzessJahr != null)) {
                    this.tableNiederschlagProzessJahr.InitVars();
                }
            }
            this.tableNiederschlagProzessSGJahr = ((KosimProcess.NiederschlagProzessSGJahrDataTable)(base.Tables["NiederschlagProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableNiederschlagProzessSGJahr != null)) {
                    this.tableNiederschlagProzessSGJahr.InitVars();
                }
            }
            this.tableNiederschlagProzessMJW = ((KosimProcess.NiederschlagProzessMJWDataTable)(base.Tables["NiederschlagProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableNiederschlagProzessMJW != null)) {
                    this.tableNiederschlagProzessMJW.InitVars();
                }
            }
            this.tableNiederschlagProzessSGMJW = ((KosimProcess.NiederschlagProzessSGMJWDataTable)(base.Tables["NiederschlagProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableNiederschlagProzessSGMJW != null)) {
                    this.tableNiederschlagProzessSGMJW.InitVars();
                }
            }
            this.tableFlaecheBestand = ((KosimProcess.FlaecheBestandDataTable)(base.Tables["FlaecheBestand"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheBestand != null)) {
                    this.tableFlaecheBestand.InitVars();
                }
            }
            this.tableFlaecheProzessLFZ = ((KosimProcess.FlaecheProzessLFZDataTable)(base.Tables["FlaecheProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheProzessLFZ != null)) {
                    this.tableFlaecheProzessLFZ.InitVars();
                }
            }
            this.tableFlaecheProzessSGLFZ = ((KosimProcess.FlaecheProzessSGLFZDataTable)(base.Tables["FlaecheProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheProzessSGLFZ != null)) {
                    this.tableFlaecheProzessSGLFZ.InitVars();
                }
            }
            this.tableFlaecheProzessJahr = ((KosimProcess.FlaecheProzessJahrDataTable)(base.Tables["FlaecheProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheProzessJahr != null)) {
                    this.tableFlaecheProzessJahr.InitVars();
                }
            }
            this.tableFlaecheProzessSGJahr = ((KosimProcess.FlaecheProzessSGJahrDataTable)(base.Tables["FlaecheProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheProzessSGJahr != null)) {
                    this.tableFlaecheProzessSGJahr.InitVars();
                }
            }
            this.tableFlaecheProzessMJW = ((KosimProcess.FlaecheProzessMJWDataTable)(base.Tables["FlaecheProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheProzessMJW != null)) {
                    this.tableFlaecheProzessMJW.InitVars();
                }
            }
            this.tableFlaecheProzessSGMJW = ((KosimProcess.FlaecheProzessSGMJWDataTable)(base.Tables["FlaecheProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheProzessSGMJW != null)) {
                    this.tableFlaecheProzessSGMJW.InitVars();
                }
            }
            this.tableFlaecheBilanz = ((KosimProcess.FlaecheBilanzDataTable)(base.Tables["FlaecheBilanz"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheBilanz != null)) {
                    this.tableFlaecheBilanz.InitVars();
                }
            }
            this.tableFlaecheBilanzSG = ((KosimProcess.FlaecheBilanzSGDataTable)(base.Tables["FlaecheBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableFlaecheBilanzSG != null)) {
                    this.tableFlaecheBilanzSG.InitVars();
                }
            }
            this.tableGebietBestand = ((KosimProcess.GebietBestandDataTable)(base.Tables["GebietBestand"]));
            if ((initTable == true)) {
                if ((this.tableGebietBestand != null)) {
                    this.tableGebietBestand.InitVars();
                }
            }
            this.tableGebietBestandSG = ((KosimProcess.GebietBestandSGDataTable)(base.Tables["GebietBestandSG"]));
            if ((initTable == true)) {
                if ((this.tableGebietBestandSG != null)) {
                    this.tableGebietBestandSG.InitVars();
                }
            }
            this.tableGebietProzessLFZ = ((KosimProcess.GebietProzessLFZDataTable)(base.Tables["GebietProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableGebietProzessLFZ != null)) {
                    this.tableGebietProzessLFZ.InitVars();
                }
            }
            this.tableGebietProzessSGLFZ = ((KosimProcess.GebietProzessSGLFZDataTable)(base.Tables["GebietProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableGebietProzessSGLFZ != null)) {
                    this.tableGebietProzessSGLFZ.InitVars();
                }
            }
            this.tableGebietProzessJahr = ((KosimProcess.GebietProzessJahrDataTable)(base.Tables["GebietProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableGebietProzessJahr != null)) {
                    this.tableGebietProzessJahr.InitVars();
                }
            }
            this.tableGebietProzessSGJahr = ((KosimProcess.GebietProzessSGJahrDataTable)(base.Tables["GebietProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableGebietProzessSGJahr != null)) {
                    this.tableGebietProzessSGJahr.InitVars();
                }
            }
            this.tableGebietProzessMJW = ((KosimProcess.GebietProzessMJWDataTable)(base.Tables["GebietProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableGebietProzessMJW != null)) {
                    this.tableGebietProzessMJW.InitVars();
                }
            }
            this.tableGebietProzessSGMJW = ((KosimProcess.GebietProzessSGMJWDataTable)(base.Tables["GebietProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableGebietProzessSGMJW != null)) {
                    this.tableGebietProzessSGMJW.InitVars();
                }
            }
            this.tableGebietBilanz = ((KosimProcess.GebietBilanzDataTable)(base.Tables["GebietBilanz"]));
            if ((initTable == true)) {
                if ((this.tableGebietBilanz != null)) {
                    this.tableGebietBilanz.InitVars();
                }
            }
            this.tableGebietBilanzSG = ((KosimProcess.GebietBilanzSGDataTable)(base.Tables["GebietBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableGebietBilanzSG != null)) {
                    this.tableGebietBilanzSG.InitVars();
                }
            }
            this.tableAussengebietBestand = ((KosimProcess.AussengebietBestandDataTable)(base.Tables["AussengebietBestand"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietBestand != null)) {
                    this.tableAussengebietBestand.InitVars();
                }
            }
            this.tableAussengebietBestandSG = ((KosimProcess.AussengebietBestandSGDataTable)(base.Tables["AussengebietBestandSG"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietBestandSG != null)) {
                    this.tableAussengebietBestandSG.InitVars();
                }
            }
            this.tableAussengebietProzessLFZ = ((KosimProcess.AussengebietProzessLFZDataTable)(base.Tables["AussengebietProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietProzessLFZ != null)) {
                    this.tableAussengebietProzessLFZ.InitVars();
                }
            }
            this.tableAussengebietProzessSGLFZ = ((KosimProcess.AussengebietProzessSGLFZDataTable)(base.Tables["AussengebietProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietProzessSGLFZ != null)) {
                    this.tableAussengebietProzessSGLFZ.InitVars();
                }
            }
            this.tableAussengebietProzessJahr = ((KosimProcess.AussengebietProzessJahrDataTable)(base.Tables["AussengebietProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietProzessJahr != null)) {
                    this.tableAussengebietProzessJahr.InitVars();
                }
            }
            this.tableAussengebietProzessSGJahr = ((KosimProcess.AussengebietProzessSGJahrDataTable)(base.Tables["AussengebietProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietProzessSGJahr != null)) {
                    this.tableAussengebietProzessSGJahr.InitVars();
                }
            }
            this.tableAussengebietProzessMJW = ((KosimProcess.AussengebietProzessMJWDataTable)(base.Tables["AussengebietProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietProzessMJW != null)) {
                    this.tableAussengebietProzessMJW.InitVars();
                }
            }
            this.tableAussengebietProzessSGMJW = ((KosimProcess.AussengebietProzessSGMJWDataTable)(base.Tables["AussengebietProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietProzessSGMJW != null)) {
                    this.tableAussengebietProzessSGMJW.InitVars();
                }
            }
            this.tableAussengebietBilanz = ((KosimProcess.AussengebietBilanzDataTable)(base.Tables["AussengebietBilanz"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietBilanz != null)) {
                    this.tableAussengebietBilanz.InitVars();
                }
            }
            this.tableAussengebietBilanzSG = ((KosimProcess.AussengebietBilanzSGDataTable)(base.Tables["AussengebietBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableAussengebietBilanzSG != null)) {
                    this.tableAussengebietBilanzSG.InitVars();
                }
            }
            this.tableEinzeleinleiterBestand = ((KosimProcess.EinzeleinleiterBestandDataTable)(base.Tables["EinzeleinleiterBestand"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterBestand != null)) {
                    this.tableEinzeleinleiterBestand.InitVars();
                }
            }
            this.tableEinzeleinleiterBestandSG = ((KosimProcess.EinzeleinleiterBestandSGDataTable)(base.Tables["EinzeleinleiterBestandSG"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterBestandSG != null)) {
                    this.tableEinzeleinleiterBestandSG.InitVars();
                }
            }
            this.tableEinzeleinleiterProzessLFZ = ((KosimProcess.EinzeleinleiterProzessLFZDataTable)(base.Tables["EinzeleinleiterProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterProzessLFZ != null)) {
                    this.tableEinzeleinleiterProzessLFZ.InitVars();
                }
            }
            this.tableEinzeleinleiterProzessSGLFZ = ((KosimProcess.EinzeleinleiterProzessSGLFZDataTable)(base.Tables["EinzeleinleiterProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterProzessSGLFZ != null)) {
                    this.tableEinzeleinleiterProzessSGLFZ.InitVars();
                }
            }
            this.tableEinzeleinleiterProzessJahr = ((KosimProcess.EinzeleinleiterProzessJahrDataTable)(base.Tables["EinzeleinleiterProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterProzessJahr != null)) {
                    this.tableEinzeleinleiterProzessJahr.InitVars();
                }
            }
            this.tableEinzeleinleiterProzessSGJahr = ((KosimProcess.EinzeleinleiterProzessSGJahrDataTable)(base.Tables["EinzeleinleiterProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterProzessSGJahr != null)) {
                    this.tableEinzeleinleiterProzessSGJahr.InitVars();
                }
            }
            this.tableEinzeleinleiterProzessMJW = ((KosimProcess.EinzeleinleiterProzessMJWDataTable)(base.Tables["EinzeleinleiterProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterProzessMJW != null)) {
                    this.tableEinzeleinleiterProzessMJW.InitVars();
                }
            }
            this.tableEinzeleinleiterProzessSGMJW = ((KosimProcess.EinzeleinleiterProzessSGMJWDataTable)(base.Tables["EinzeleinleiterProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterProzessSGMJW != null)) {
                    this.tableEinzeleinleiterProzessSGMJW.InitVars();
                }
            }
            this.tableEinzeleinleiterBilanz = ((KosimProcess.EinzeleinleiterBilanzDataTable)(base.Tables["EinzeleinleiterBilanz"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterBilanz != null)) {
                    this.tableEinzeleinleiterBilanz.InitVars();
                }
            }
            this.tableEinzeleinleiterBilanzSG = ((KosimProcess.EinzeleinleiterBilanzSGDataTable)(base.Tables["EinzeleinleiterBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableEinzeleinleiterBilanzSG != null)) {
                    this.tableEinzeleinleiterBilanzSG.InitVars();
                }
            }
            this.tableTransportBestand = ((KosimProcess.TransportBestandDataTable)(base.Tables["TransportBestand"]));
            if ((initTable == true)) {
                if ((this.tableTransportBestand != null)) {
                    this.tableTransportBestand.InitVars();
                }
            }
            this.tableTransportProzessLFZ = ((KosimProcess.TransportProzessLFZDataTable)(base.Tables["TransportProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableTransportProzessLFZ != null)) {
                    this.tableTransportProzessLFZ.InitVars();
                }
            }
            this.tableTransportProzessSGLFZ = ((KosimProcess.TransportProzessSGLFZDataTable)(base.Tables["TransportProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableTransportProzessSGLFZ != null)) {
                    this.tableTransportProzessSGLFZ.InitVars();
                }
            }
            this.tableTransportProzessJahr = ((KosimProcess.TransportProzessJahrDataTable)(base.Tables["TransportProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableTransportProzessJahr != null)) {
                    this.tableTransportProzessJahr.InitVars();
                }
            }
            this.tableTransportProzessSGJahr = ((KosimProcess.TransportProzessSGJahrDataTable)(base.Tables["TransportProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableTransportProzessSGJahr != null)) {
                    this.tableTransportProzessSGJahr.InitVars();
                }
            }
            this.tableTransportProzessMJW = ((KosimProcess.TransportProzessMJWDataTable)(base.Tables["TransportProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableTransportProzessMJW != null)) {
                    this.tableTransportProzessMJW.InitVars();
                }
            }
            this.tableTransportProzessSGMJW = ((KosimProcess.TransportProzessSGMJWDataTable)(base.Tables["TransportProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableTransportProzessSGMJW != null)) {
                    this.tableTransportProzessSGMJW.InitVars();
                }
            }
            this.tableTransportBilanz = ((KosimProcess.TransportBilanzDataTable)(base.Tables["TransportBilanz"]));
            if ((initTable == true)) {
                if ((this.tableTransportBilanz != null)) {
                    this.tableTransportBilanz.InitVars();
                }
            }
            this.tableTransportBilanzSG = ((KosimProcess.TransportBilanzSGDataTable)(base.Tables["TransportBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableTransportBilanzSG != null)) {
                    this.tableTransportBilanzSG.InitVars();
                }
            }
            this.tableVerzweigungBestand = ((KosimProcess.VerzweigungBestandDataTable)(base.Tables["VerzweigungBestand"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungBestand != null)) {
                    this.tableVerzweigungBestand.InitVars();
                }
            }
            this.tableVerzweigungProzessLFZ = ((KosimProcess.VerzweigungProzessLFZDataTable)(base.Tables["VerzweigungProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungProzessLFZ != null)) {
                    this.tableVerzweigungProzessLFZ.InitVars();
                }
            }
            this.tableVerzweigungProzessSGLFZ = ((KosimProcess.VerzweigungProzessSGLFZDataTable)(base.Tables["VerzweigungProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungProzessSGLFZ != null)) {
                    this.tableVerzweigungProzessSGLFZ.InitVars();
                }
            }
            this.tableVerzweigungProzessJahr = ((KosimProcess.VerzweigungProzessJahrDataTable)(base.Tables["VerzweigungProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungProzessJahr != null)) {
                    this.tableVerzweigungProzessJahr.InitVars();
                }
            }
            this.tableVerzweigungProzessSGJahr = ((KosimProcess.VerzweigungProzessSGJahrDataTable)(base.Tables["VerzweigungProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungProzessSGJahr != null)) {
                    this.tableVerzweigungProzessSGJahr.InitVars();
                }
            }
            this.tableVerzweigungProzessMJW = ((KosimProcess.VerzweigungProzessMJWDataTable)(base.Tables["VerzweigungProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungProzessMJW != null)) {
                    this.tableVerzweigungProzessMJW.InitVars();
                }
            }
            this.tableVerzweigungProzessSGMJW = ((KosimProcess.VerzweigungProzessSGMJWDataTable)(base.Tables["VerzweigungProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungProzessSGMJW != null)) {
                    this.tableVerzweigungProzessSGMJW.InitVars();
                }
            }
            this.tableVerzweigungBilanz = ((KosimProcess.VerzweigungBilanzDataTable)(base.Tables["VerzweigungBilanz"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungBilanz != null)) {
                    this.tableVerzweigungBilanz.InitVars();
                }
            }
            this.tableVerzweigungBilanzSG = ((KosimProcess.VerzweigungBilanzSGDataTable)(base.Tables["VerzweigungBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableVerzweigungBilanzSG != null)) {
                    this.tableVerzweigungBilanzSG.InitVars();
                }
            }
            this.tablePumpeBestand = ((KosimProcess.PumpeBestandDataTable)(base.Tables["PumpeBestand"]));
            if ((initTable == true)) {
                if ((this.tablePumpeBestand != null)) {
                    this.tablePumpeBestand.InitVars();
                }
            }
            this.tablePumpeProzessLFZ = ((KosimProcess.PumpeProzessLFZDataTable)(base.Tables["PumpeProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tablePumpeProzessLFZ != null)) {
                    this.tablePumpeProzessLFZ.InitVars();
                }
            }
            this.tablePumpeProzessSGLFZ = ((KosimProcess.PumpeProzessSGLFZDataTable)(base.Tables["PumpeProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tablePumpeProzessSGLFZ != null)) {
                    this.tablePumpeProzessSGLFZ.InitVars();
                }
            }
            this.tablePumpeProzessJahr = ((KosimProcess.PumpeProzessJahrDataTable)(base.Tables["PumpeProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tablePumpeProzessJahr != null)) {
                    this.tablePumpeProzessJahr.InitVars();
                }
            }
            this.tablePumpeProzessSGJahr = ((KosimProcess.PumpeProzessSGJahrDataTable)(base.Tables["PumpeProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tablePumpeProzessSGJahr != null)) {
                    this.tablePumpeProzessSGJahr.InitVars();
                }
            }
            this.tablePumpeProzessMJW = ((KosimProcess.PumpeProzessMJWDataTable)(base.Tables["PumpeProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tablePumpeProzessMJW != null)) {
                    this.tablePumpeProzessMJW.InitVars();
                }
            }
            this.tablePumpeProzessSGMJW = ((KosimProcess.PumpeProzessSGMJWDataTable)(base.Tables["PumpeProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tablePumpeProzessSGMJW != null)) {
                    this.tablePumpeProzessSGMJW.InitVars();
                }
            }
            this.tablePumpeBilanz = ((KosimProcess.PumpeBilanzDataTable)(base.Tables["PumpeBilanz"]));
            if ((initTable == true)) {
                if ((this.tablePumpeBilanz != null)) {
                    this.tablePumpeBilanz.InitVars();
                }
            }
            this.tablePumpeBilanzSG = ((KosimProcess.PumpeBilanzSGDataTable)(base.Tables["PumpeBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tablePumpeBilanzSG != null)) {
                    this.tablePumpeBilanzSG.InitVars();
                }
            }
            this.tableKlaeranlageBestand = ((KosimProcess.KlaeranlageBestandDataTable)(base.Tables["KlaeranlageBestand"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageBestand != null)) {
                    this.tableKlaeranlageBestand.InitVars();
                }
            }
            this.tableKlaeranlageBestandSG = ((KosimProcess.KlaeranlageBestandSGDataTable)(base.Tables["KlaeranlageBestandSG"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageBestandSG != null)) {
                    this.tableKlaeranlageBestandSG.InitVars();
                }
            }
            this.tableKlaeranlageProzessLFZ = ((KosimProcess.KlaeranlageProzessLFZDataTable)(base.Tables["KlaeranlageProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageProzessLFZ != null)) {
                    this.tableKlaeranlageProzessLFZ.InitVars();
                }
            }
            this.tableKlaeranlageProzessSGLFZ = ((KosimProcess.KlaeranlageProzessSGLFZDataTable)(base.Tables["KlaeranlageProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageProzessSGLFZ != null)) {
                    this.tableKlaeranlageProzessSGLFZ.InitVars();
                }
            }
            this.tableKlaeranlageProzessJahr = ((KosimProcess.KlaeranlageProzessJahrDataTable)(base.Tables["KlaeranlageProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageProzessJahr != null)) {
                    this.tableKlaeranlageProzessJahr.InitVars();
                }
            }
            this.tableKlaeranlageProzessSGJahr = ((KosimProcess.KlaeranlageProzessSGJahrDataTable)(base.Tables["KlaeranlageProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageProzessSGJahr != null)) {
                    this.tableKlaeranlageProzessSGJahr.InitVars();
                }
            }
            this.tableKlaeranlageProzessMJW = ((KosimProcess.KlaeranlageProzessMJWDataTable)(base.Tables["KlaeranlageProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageProzessMJW != null)) {
                    this.tableKlaeranlageProzessMJW.InitVars();
                }
            }
            this.tableKlaeranlageProzessSGMJW = ((KosimProcess.KlaeranlageProzessSGMJWDataTable)(base.Tables["KlaeranlageProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageProzessSGMJW != null)) {
                    this.tableKlaeranlageProzessSGMJW.InitVars();
                }
            }
            this.tableKlaeranlageBilanz = ((KosimProcess.KlaeranlageBilanzDataTable)(base.Tables["KlaeranlageBilanz"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageBilanz != null)) {
                    this.tableKlaeranlageBilanz.InitVars();
                }
            }
            this.tableKlaeranlageBilanzSG = ((KosimProcess.KlaeranlageBilanzSGDataTable)(base.Tables["KlaeranlageBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableKlaeranlageBilanzSG != null)) {
                    this.tableKlaeranlageBilanzSG.InitVars();
                }
            }
            this.tableEinleitstelleBestand = ((KosimProcess.EinleitstelleBestandDataTable)(base.Tables["EinleitstelleBestand"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleBestand != null)) {
                    this.tableEinleitstelleBestand.InitVars();
                }
            }
            this.tableEinleitstelleProzessLFZ = ((KosimProcess.EinleitstelleProzessLFZDataTable)(base.Tables["EinleitstelleProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleProzessLFZ != null)) {
                    this.tableEinleitstelleProzessLFZ.InitVars();
                }
            }
            this.tableEinleitstelleProzessSGLFZ = ((KosimProcess.EinleitstelleProzessSGLFZDataTable)(base.Tables["EinleitstelleProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleProzessSGLFZ != null)) {
                    this.tableEinleitstelleProzessSGLFZ.InitVars();
                }
            }
            this.tableEinleitstelleProzessJahr = ((KosimProcess.EinleitstelleProzessJahrDataTable)(base.Tables["EinleitstelleProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleProzessJahr != null)) {
                    this.tableEinleitstelleProzessJahr.InitVars();
                }
            }
            this.tableEinleitstelleProzessSGJahr = ((KosimProcess.EinleitstelleProzessSGJahrDataTable)(base.Tables["EinleitstelleProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleProzessSGJahr != null)) {
                    this.tableEinleitstelleProzessSGJahr.InitVars();
                }
            }
            this.tableEinleitstelleProzessMJW = ((KosimProcess.EinleitstelleProzessMJWDataTable)(base.Tables["EinleitstelleProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleProzessMJW != null)) {
                    this.tableEinleitstelleProzessMJW.InitVars();
                }
            }
            this.tableEinleitstelleProzessSGMJW = ((KosimProcess.EinleitstelleProzessSGMJWDataTable)(base.Tables["EinleitstelleProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleProzessSGMJW != null)) {
                    this.tableEinleitstelleProzessSGMJW.InitVars();
                }
            }
            this.tableEinleitstelleBilanz = ((KosimProcess.EinleitstelleBilanzDataTable)(base.Tables["EinleitstelleBilanz"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleBilanz != null)) {
                    this.tableEinleitstelleBilanz.InitVars();
                }
            }
            this.tableEinleitstelleBilanzSG = ((KosimProcess.EinleitstelleBilanzSGDataTable)(base.Tables["EinleitstelleBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableEinleitstelleBilanzSG != null)) {
                    this.tableEinleitstelleBilanzSG.InitVars();
                }
            }
            this.tableSchachtBestand = ((KosimProcess.SchachtBestandDataTable)(base.Tables["SchachtBestand"]));
            if ((initTable == true)) {
                if ((this.tableSchachtBestand != null)) {
                    this.tableSchachtBestand.InitVars();
                }
            }
            this.tableSchachtProzessLFZ = ((KosimProcess.SchachtProzessLFZDataTable)(base.Tables["SchachtProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableSchachtProzessLFZ != null)) {
                    this.tableSchachtProzessLFZ.InitVars();
                }
            }
            this.tableSchachtProzessSGLFZ = ((KosimProcess.SchachtProzessSGLFZDataTable)(base.Tables["SchachtProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableSchachtProzessSGLFZ != null)) {
                    this.tableSchachtProzessSGLFZ.InitVars();
                }
            }
            this.tableSchachtProzessJahr = ((KosimProcess.SchachtProzessJahrDataTable)(base.Tables["SchachtProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableSchachtProzessJahr != null)) {
                    this.tableSchachtProzessJahr.InitVars();
                }
            }
            this.tableSchachtProzessSGJahr = ((KosimProcess.SchachtProzessSGJahrDataTable)(base.Tables["SchachtProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableSchachtProzessSGJahr != null)) {
                    this.tableSchachtProzessSGJahr.InitVars();
                }
            }
            this.tableSchachtProzessMJW = ((KosimProcess.SchachtProzessMJWDataTable)(base.Tables["SchachtProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableSchachtProzessMJW != null)) {
                    this.tableSchachtProzessMJW.InitVars();
                }
            }
            this.tableSchachtProzessSGMJW = ((KosimProcess.SchachtProzessSGMJWDataTable)(base.Tables["SchachtProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableSchachtProzessSGMJW != null)) {
                    this.tableSchachtProzessSGMJW.InitVars();
                }
            }
            this.tableSchachtBilanz = ((KosimProcess.SchachtBilanzDataTable)(base.Tables["SchachtBilanz"]));
            if ((initTable == true)) {
                if ((this.tableSchachtBilanz != null)) {
                    this.tableSchachtBilanz.InitVars();
                }
            }
            this.tableSchachtBilanzSG = ((KosimProcess.SchachtBilanzSGDataTable)(base.Tables["SchachtBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableSchachtBilanzSG != null)) {
                    this.tableSchachtBilanzSG.InitVars();
                }
            }
            this.tableEinleitungBestand = ((KosimProcess.EinleitungBestandDataTable)(base.Tables["EinleitungBestand"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungBestand != null)) {
                    this.tableEinleitungBestand.InitVars();
                }
            }
            this.tableEinleitungProzessLFZ = ((KosimProcess.EinleitungProzessLFZDataTable)(base.Tables["EinleitungProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungProzessLFZ != null)) {
                    this.tableEinleitungProzessLFZ.InitVars();
                }
            }
            this.tableEinleitungProzessSGLFZ = ((KosimProcess.EinleitungProzessSGLFZDataTable)(base.Tables["EinleitungProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungProzessSGLFZ != null)) {
                    this.tableEinleitungProzessSGLFZ.InitVars();
                }
            }
            this.tableEinleitungProzessJahr = ((KosimProcess.EinleitungProzessJahrDataTable)(base.Tables["EinleitungProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungProzessJahr != null)) {
                    this.tableEinleitungProzessJahr.InitVars();
                }
            }
            this.tableEinleitungProzessSGJahr = ((KosimProcess.EinleitungProzessSGJahrDataTable)(base.Tables["EinleitungProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungProzessSGJahr != null)) {
                    this.tableEinleitungProzessSGJahr.InitVars();
                }
            }
            this.tableEinleitungProzessMJW = ((KosimProcess.EinleitungProzessMJWDataTable)(base.Tables["EinleitungProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungProzessMJW != null)) {
                    this.tableEinleitungProzessMJW.InitVars();
                }
            }
            this.tableEinleitungProzessSGMJW = ((KosimProcess.EinleitungProzessSGMJWDataTable)(base.Tables["EinleitungProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungProzessSGMJW != null)) {
                    this.tableEinleitungProzessSGMJW.InitVars();
                }
            }
            this.tableEinleitungBilanz = ((KosimProcess.EinleitungBilanzDataTable)(base.Tables["EinleitungBilanz"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungBilanz != null)) {
                    this.tableEinleitungBilanz.InitVars();
                }
            }
            this.tableEinleitungBilanzSG = ((KosimProcess.EinleitungBilanzSGDataTable)(base.Tables["EinleitungBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableEinleitungBilanzSG != null)) {
                    this.tableEinleitungBilanzSG.InitVars();
                }
            }
            this.tableParamAbflussBefBestand = ((KosimProcess.ParamAbflussBefBestandDataTable)(base.Tables["ParamAbflussBefBestand"]));
            if ((initTable == true)) {
                if ((this.tableParamAbflussBefBestand != null)) {
                    this.tableParamAbflussBefBestand.InitVars();
                }
            }
            this.tableParamAbflussUnbefBestand = ((KosimProcess.ParamAbflussUnbefBestandDataTable)(base.Tables["ParamAbflussUnbefBestand"]));
            if ((initTable == true)) {
                if ((this.tableParamAbflussUnbefBestand != null)) {
                    this.tableParamAbflussUnbefBestand.InitVars();
                }
            }
            this.tableParamAbflussNatBestand = ((KosimProcess.ParamAbflussNatBestandDataTable)(base.Tables["ParamAbflussNatBestand"]));
            if ((initTable == true)) {
                if ((this.tableParamAbflussNatBestand != null)) {
                    this.tableParamAbflussNatBestand.InitVars();
                }
            }
            this.tableParamTWABestand = ((KosimProcess.ParamTWABestandDataTable)(base.Tables["ParamTWABestand"]));
            if ((initTable == true)) {
                if ((this.tableParamTWABestand != null)) {
                    this.tableParamTWABestand.InitVars();
                }
            }
            this.tableParamTWAProzessLFZ = ((KosimProcess.ParamTWAProzessLFZDataTable)(base.Tables["ParamTWAProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableParamTWAProzessLFZ != null)) {
                    this.tableParamTWAProzessLFZ.InitVars();
                }
            }
            this.tableParamTWAProzessSGLFZ = ((KosimProcess.ParamTWAProzessSGLFZDataTable)(base.Tables["ParamTWAProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableParamTWAProzessSGLFZ != null)) {
                    this.tableParamTWAProzessSGLFZ.InitVars();
                }
            }
            this.tableParamTWAProzessJahr = ((KosimProcess.ParamTWAProzessJahrDataTable)(base.Tables["ParamTWAProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableParamTWAProzessJahr != null)) {
                    this.tableParamTWAProzessJahr.InitVars();
                }
            }
            this.tableParamTWAProzessSGJahr = ((KosimProcess.ParamTWAProzessSGJahrDataTable)(base.Tables["ParamTWAProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableParamTWAProzessSGJahr != null)) {
                    this.tableParamTWAProzessSGJahr.InitVars();
                }
            }
            this.tableParamTWAProzessMJW = ((KosimProcess.ParamTWAProzessMJWDataTable)(base.Tables["ParamTWAProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableParamTWAProzessMJW != null)) {
                    this.tableParamTWAProzessMJW.InitVars();
                }
            }
            this.tableParamTWAProzessSGMJW = ((KosimProcess.ParamTWAProzessSGMJWDataTable)(base.Tables["ParamTWAProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableParamTWAProzessSGMJW != null)) {
                    this.tableParamTWAProzessSGMJW.InitVars();
                }
            }
            this.tablePeriodeBestand = ((KosimProcess.PeriodeBestandDataTable)(base.Tables["PeriodeBestand"]));
            if ((initTable == true)) {
                if ((this.tablePeriodeBestand != null)) {
                    this.tablePeriodeBestand.InitVars();
                }
            }
            this.tablePGanglinie = ((KosimProcess.PGanglinieDataTable)(base.Tables["PGanglinie"]));
            if ((initTable == true)) {
                if ((this.tablePGanglinie != null)) {
                    this.tablePGanglinie.InitVars();
                }
            }
            this.tablePGanglinieElement = ((KosimProcess.PGanglinieElementDataTable)(base.Tables["PGanglinieElement"]));
            if ((initTable == true)) {
                if ((this.tablePGanglinieElement != null)) {
                    this.tablePGanglinieElement.InitVars();
                }
            }
            this.tableKennlinieBendefBestand = ((KosimProcess.KennlinieBendefBestandDataTable)(base.Tables["KennlinieBendefBestand"]));
            if ((initTable == true)) {
                if ((this.tableKennlinieBendefBestand != null)) {
                    this.tableKennlinieBendefBestand.InitVars();
                }
            }
            this.tableKennlinieElementBendefBestand = ((KosimProcess.KennlinieElementBendefBestandDataTable)(base.Tables["KennlinieElementBendefBestand"]));
            if ((initTable == true)) {
                if ((this.tableKennlinieElementBendefBestand != null)) {
                    this.tableKennlinieElementBendefBestand.InitVars();
                }
            }
            this.tableRegenschreiberBestand = ((KosimProcess.RegenschreiberBestandDataTable)(base.Tables["RegenschreiberBestand"]));
            if ((initTable == true)) {
                if ((this.tableRegenschreiberBestand != null)) {
                    this.tableRegenschreiberBestand.InitVars();
                }
            }
            this.tableVerdunstungBestand = ((KosimProcess.VerdunstungBestandDataTable)(base.Tables["VerdunstungBestand"]));
            if ((initTable == true)) {
                if ((this.tableVerdunstungBestand != null)) {
                    this.tableVerdunstungBestand.InitVars();
                }
            }
            this.tableRegenwassernutzungBestand = ((KosimProcess.RegenwassernutzungBestandDataTable)(base.Tables["RegenwassernutzungBestand"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungBestand != null)) {
                    this.tableRegenwassernutzungBestand.InitVars();
                }
            }
            this.tableRegenwassernutzungProzessLFZ = ((KosimProcess.RegenwassernutzungProzessLFZDataTable)(base.Tables["RegenwassernutzungProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungProzessLFZ != null)) {
                    this.tableRegenwassernutzungProzessLFZ.InitVars();
                }
            }
            this.tableRegenwassernutzungProzessSGLFZ = ((KosimProcess.RegenwassernutzungProzessSGLFZDataTable)(base.Tables["RegenwassernutzungProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungProzessSGLFZ != null)) {
                    this.tableRegenwassernutzungProzessSGLFZ.InitVars();
                }
            }
            this.tableRegenwassernutzungProzessJahr = ((KosimProcess.RegenwassernutzungProzessJahrDataTable)(base.Tables["RegenwassernutzungProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungProzessJahr != null)) {
                    this.tableRegenwassernutzungProzessJahr.InitVars();
                }
            }
            this.tableRegenwassernutzungProzessSGJahr = ((KosimProcess.RegenwassernutzungProzessSGJahrDataTable)(base.Tables["RegenwassernutzungProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungProzessSGJahr != null)) {
                    this.tableRegenwassernutzungProzessSGJahr.InitVars();
                }
            }
            this.tableRegenwassernutzungProzessMJW = ((KosimProcess.RegenwassernutzungProzessMJWDataTable)(base.Tables["RegenwassernutzungProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungProzessMJW != null)) {
                    this.tableRegenwassernutzungProzessMJW.InitVars();
                }
            }
            this.tableRegenwassernutzungProzessSGMJW = ((KosimProcess.RegenwassernutzungProzessSGMJWDataTable)(base.Tables["RegenwassernutzungProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungProzessSGMJW != null)) {
                    this.tableRegenwassernutzungProzessSGMJW.InitVars();
                }
            }
            this.tableRegenwassernutzungBilanz = ((KosimProcess.RegenwassernutzungBilanzDataTable)(base.Tables["RegenwassernutzungBilanz"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungBilanz != null)) {
                    this.tableRegenwassernutzungBilanz.InitVars();
                }
            }
            this.tableRegenwassernutzungBilanzSG = ((KosimProcess.RegenwassernutzungBilanzSGDataTable)(base.Tables["RegenwassernutzungBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableRegenwassernutzungBilanzSG != null)) {
                    this.tableRegenwassernutzungBilanzSG.InitVars();
                }
            }
            this.tableRegenrueckhaltebeckenBestand = ((KosimProcess.RegenrueckhaltebeckenBestandDataTable)(base.Tables["RegenrueckhaltebeckenBestand"]));
            if ((initTable == true)) {
                if ((this.tableRegenrueckhaltebeckenBestand != null)) {
                    this.tableRegenrueckhaltebeckenBestand.InitVars();
                }
            }
            this.tableRegenrueckhaltebeckenProzessLFZ = ((KosimProcess.RegenrueckhaltebeckenProzessLFZDataTable)(base.Tables["RegenrueckhaltebeckenProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRegenrueckhaltebeckenProzessLFZ != null)) {
                    this.tableRegenrueckhaltebeckenProzessLFZ.InitVars();
                }
            }
            this.tableRRBProzessSGLFZ = ((KosimProcess.RRBProzessSGLFZDataTable)(base.Tables["RRBProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRRBProzessSGLFZ != null)) {
                    this.tableRRBProzessSGLFZ.InitVars();
                }
            }
            this.tableRRBProzessJahr = ((KosimProcess.RRBProzessJahrDataTable)(base.Tables["RRBProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableRRBProzessJahr != null)) {
                    this.tableRRBProzessJahr.InitVars();
                }
            }
            this.tableRRBProzessSGJahr = ((KosimProcess.RRBProzessSGJahrDataTable)(base.Tables["RRBProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableRRBProzessSGJahr != null)) {
                    this.tableRRBProzessSGJahr.InitVars();
                }
            }
            this.tableRegenrueckhaltebeckenProzessMJW = ((KosimProcess.RegenrueckhaltebeckenProzessMJWDataTable)(base.Tables["RegenrueckhaltebeckenProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableRegenrueckhaltebeckenProzessMJW != null)) {
                    this.tableRegenrueckhaltebeckenProzessMJW.InitVars();
                }
            }
            this.tableRRBProzessSGMJW = ((KosimProcess.RRBProzessSGMJWDataTable)(base.Tables["RRBProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableRRBProzessSGMJW != null)) {
                    this.tableRRBProzessSGMJW.InitVars();
                }
            }
            this.tableRegenrueckhaltebeckenBilanz = ((KosimProcess.RegenrueckhaltebeckenBilanzDataTable)(base.Tables["RegenrueckhaltebeckenBilanz"]));
            if ((initTable == true)) {
                if ((this.tableRegenrueckhaltebeckenBilanz != null)) {
                    this.tableRegenrueckhaltebeckenBilanz.InitVars();
                }
            }
            this.tableRegenrueckhaltebeckenBilanzSG = ((KosimProcess.RegenrueckhaltebeckenBilanzSGDataTable)(base.Tables["RegenrueckhaltebeckenBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableRegenrueckhaltebeckenBilanzSG != null)) {
                    this.tableRegenrueckhaltebeckenBilanzSG.InitVars();
                }
            }
            this.tableMuldeBestand = ((KosimProcess.MuldeBestandDataTable)(base.Tables["MuldeBestand"]));
            if ((initTable == true)) {
                if ((this.tableMuldeBestand != null)) {
                    this.tableMuldeBestand.InitVars();
                }
            }
            this.tableMuldeProzessLFZ = ((KosimProcess.MuldeProzessLFZDataTable)(base.Tables["MuldeProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableMuldeProzessLFZ != null)) {
                    this.tableMuldeProzessLFZ.InitVars();
                }
            }
            this.tableMuldeProzessSGLFZ = ((KosimProcess.MuldeProzessSGLFZDataTable)(base.Tables["MuldeProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableMuldeProzessSGLFZ != null)) {
                    this.tableMuldeProzessSGLFZ.InitVars();
                }
            }
            this.tableMuldeProzessJahr = ((KosimProcess.MuldeProzessJahrDataTable)(base.Tables["MuldeProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableMuldeProzessJahr != null)) {
                    this.tableMuldeProzessJahr.InitVars();
                }
            }
            this.tableMuldeProzessSGJahr = ((KosimProcess.MuldeProzessSGJahrDataTable)(base.Tables["MuldeProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableMuldeProzessSGJahr != null)) {
                    this.tableMuldeProzessSGJahr.InitVars();
                }
            }
            this.tableMuldeProzessMJW = ((KosimProcess.MuldeProzessMJWDataTable)(base.Tables["MuldeProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableMuldeProzessMJW != null)) {
                    this.tableMuldeProzessMJW.InitVars();
                }
            }
            this.tableMuldeProzessSGMJW = ((KosimProcess.MuldeProzessSGMJWDataTable)(base.Tables["MuldeProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableMuldeProzessSGMJW != null)) {
                    this.tableMuldeProzessSGMJW.InitVars();
                }
            }
            this.tableMuldeBilanz = ((KosimProcess.MuldeBilanzDataTable)(base.Tables["MuldeBilanz"]));
            if ((initTable == true)) {
                if ((this.tableMuldeBilanz != null)) {
                    this.tableMuldeBilanz.InitVars();
                }
            }
            this.tableMuldeBilanzSG = ((KosimProcess.MuldeBilanzSGDataTable)(base.Tables["MuldeBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableMuldeBilanzSG != null)) {
                    this.tableMuldeBilanzSG.InitVars();
                }
            }
            this.tableRigoleBestand = ((KosimProcess.RigoleBestandDataTable)(base.Tables["RigoleBestand"]));
            if ((initTable == true)) {
                if ((this.tableRigoleBestand != null)) {
                    this.tableRigoleBestand.InitVars();
                }
            }
            this.tableRigoleProzessLFZ = ((KosimProcess.RigoleProzessLFZDataTable)(base.Tables["RigoleProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRigoleProzessLFZ != null)) {
                    this.tableRigoleProzessLFZ.InitVars();
                }
            }
            this.tableRigoleProzessSGLFZ = ((KosimProcess.RigoleProzessSGLFZDataTable)(base.Tables["RigoleProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRigoleProzessSGLFZ != null)) {
                    this.tableRigoleProzessSGLFZ.InitVars();
                }
            }
            this.tableRigoleProzessJahr = ((KosimProcess.RigoleProzessJahrDataTable)(base.Tables["RigoleProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableRigoleProzessJahr != null)) {
                    this.tableRigoleProzessJahr.InitVars();
                }
            }
            this.tableRigoleProzessSGJahr = ((KosimProcess.RigoleProzessSGJahrDataTable)(base.Tables["RigoleProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableRigoleProzessSGJahr != null)) {
                    this.tableRigoleProzessSGJahr.InitVars();
                }
            }
            this.tableRigoleProzessMJW = ((KosimProcess.RigoleProzessMJWDataTable)(base.Tables["RigoleProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableRigoleProzessMJW != null)) {
                    this.tableRigoleProzessMJW.InitVars();
                }
            }
            this.tableRigoleProzessSGMJW = ((KosimProcess.RigoleProzessSGMJWDataTable)(base.Tables["RigoleProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableRigoleProzessSGMJW != null)) {
                    this.tableRigoleProzessSGMJW.InitVars();
                }
            }
            this.tableRigoleBilanz = ((KosimProcess.RigoleBilanzDataTable)(base.Tables["RigoleBilanz"]));
            if ((initTable == true)) {
                if ((this.tableRigoleBilanz != null)) {
                    this.tableRigoleBilanz.InitVars();
                }
            }
            this.tableRigoleBilanzSG = ((KosimProcess.RigoleBilanzSGDataTable)(base.Tables["RigoleBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableRigoleBilanzSG != null)) {
                    this.tableRigoleBilanzSG.InitVars();
                }
            }
            this.tableBodenspeicherProzessLFZ = ((KosimProcess.BodenspeicherProzessLFZDataTable)(base.Tables["BodenspeicherProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableBodenspeicherProzessLFZ != null)) {
                    this.tableBodenspeicherProzessLFZ.InitVars();
                }
            }
            this.tableBodenspeicherProzessSGLFZ = ((KosimProcess.BodenspeicherProzessSGLFZDataTable)(base.Tables["BodenspeicherProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableBodenspeicherProzessSGLFZ != null)) {
                    this.tableBodenspeicherProzessSGLFZ.InitVars();
                }
            }
            this.tableBodenspeicherProzessJahr = ((KosimProcess.BodenspeicherProzessJahrDataTable)(base.Tables["BodenspeicherProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableBodenspeicherProzessJahr != null)) {
                    this.tableBodenspeicherProzessJahr.InitVars();
                }
            }
            this.tableBodenspeicherProzessSGJahr = ((KosimProcess.BodenspeicherProzessSGJahrDataTable)(base.Tables["BodenspeicherProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableBodenspeicherProzessSGJahr != null)) {
                    this.tableBodenspeicherProzessSGJahr.InitVars();
                }
            }
            this.tableBodenspeicherProzessMJW = ((KosimProcess.BodenspeicherProzessMJWDataTable)(base.Tables["BodenspeicherProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableBodenspeicherProzessMJW != null)) {
                    this.tableBodenspeicherProzessMJW.InitVars();
                }
            }
            this.tableBodenspeicherProzessSGMJW = ((KosimProcess.BodenspeicherProzessSGMJWDataTable)(base.Tables["BodenspeicherProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableBodenspeicherProzessSGMJW != null)) {
                    this.tableBodenspeicherProzessSGMJW.InitVars();
                }
            }
            this.tableMischwasserbauwerkBestand = ((KosimProcess.MischwasserbauwerkBestandDataTable)(base.Tables["MischwasserbauwerkBestand"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkBestand != null)) {
                    this.tableMischwasserbauwerkBestand.InitVars();
                }
            }
            this.tableMischwasserbauwerkBestandSG = ((KosimProcess.MischwasserbauwerkBestandSGDataTable)(base.Tables["MischwasserbauwerkBestandSG"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkBestandSG != null)) {
                    this.tableMischwasserbauwerkBestandSG.InitVars();
                }
            }
            this.tableMischwasserbauwerkProzessLFZ = ((KosimProcess.MischwasserbauwerkProzessLFZDataTable)(base.Tables["MischwasserbauwerkProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkProzessLFZ != null)) {
                    this.tableMischwasserbauwerkProzessLFZ.InitVars();
                }
            }
            this.tableMischwasserbauwerkProzessSGLFZ = ((KosimProcess.MischwasserbauwerkProzessSGLFZDataTable)(base.Tables["MischwasserbauwerkProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkProzessSGLFZ != null)) {
                    this.tableMischwasserbauwerkProzessSGLFZ.InitVars();
                }
            }
            this.tableMischwasserbauwerkProzessJahr = ((KosimProcess.MischwasserbauwerkProzessJahrDataTable)(base.Tables["MischwasserbauwerkProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkProzessJahr != null)) {
                    this.tableMischwasserbauwerkProzessJahr.InitVars();
                }
            }
            this.tableMischwasserbauwerkProzessSGJahr = ((KosimProcess.MischwasserbauwerkProzessSGJahrDataTable)(base.Tables["MischwasserbauwerkProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkProzessSGJahr != null)) {
                    this.tableMischwasserbauwerkProzessSGJahr.InitVars();
                }
            }
            this.tableMischwasserbauwerkProzessMJW = ((KosimProcess.MischwasserbauwerkProzessMJWDataTable)(base.Tables["MischwasserbauwerkProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkProzessMJW != null)) {
                    this.tableMischwasserbauwerkProzessMJW.InitVars();
                }
            }
            this.tableMischwasserbauwerkProzessSGMJW = ((KosimProcess.MischwasserbauwerkProzessSGMJWDataTable)(base.Tables["MischwasserbauwerkProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkProzessSGMJW != null)) {
                    this.tableMischwasserbauwerkProzessSGMJW.InitVars();
                }
            }
            this.tableMischwasserbauwerkBilanz = ((KosimProcess.MischwasserbauwerkBilanzDataTable)(base.Tables["MischwasserbauwerkBilanz"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkBilanz != null)) {
                    this.tableMischwasserbauwerkBilanz.InitVars();
                }
            }
            this.tableMischwasserbauwerkBilanzSG = ((KosimProcess.MischwasserbauwerkBilanzSGDataTable)(base.Tables["MischwasserbauwerkBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableMischwasserbauwerkBilanzSG != null)) {
                    this.tableMischwasserbauwerkBilanzSG.InitVars();
                }
            }
            this.tableRegenwasserbehandlungBestand = ((KosimProcess.RegenwasserbehandlungBestandDataTable)(base.Tables["RegenwasserbehandlungBestand"]));
            if ((initTable == true)) {
                if ((this.tableRegenwasserbehandlungBestand != null)) {
                    this.tableRegenwasserbehandlungBestand.InitVars();
                }
            }
            this.tableRegenwasserbehandlungBestandSG = ((KosimProcess.RegenwasserbehandlungBestandSGDataTable)(base.Tables["RegenwasserbehandlungBestandSG"]));
            if ((initTable == true)) {
                if ((this.tableRegenwasserbehandlungBestandSG != null)) {
                    this.tableRegenwasserbehandlungBestandSG.InitVars();
                }
            }
            this.tableRegenwasserbehandlungProzessLFZ = ((KosimProcess.RegenwasserbehandlungProzessLFZDataTable)(base.Tables["RegenwasserbehandlungProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRegenwasserbehandlungProzessLFZ != null)) {
                    this.tableRegenwasserbehandlungProzessLFZ.InitVars();
                }
            }
            this.tableRWBProzessSGLFZ = ((KosimProcess.RWBProzessSGLFZDataTable)(base.Tables["RWBProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableRWBProzessSGLFZ != null)) {
                    this.tableRWBProzessSGLFZ.InitVars();
                }
            }
            this.tableRWBProzessJahr = ((KosimProcess.RWBProzessJahrDataTable)(base.Tables["RWBProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableRWBProzessJahr != null)) {
                    this.tableRWBProzessJahr.InitVars();
                }
            }
            this.tableRWBProzessSGJahr = ((KosimProcess.RWBProzessSGJahrDataTable)(base.Tables["RWBProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableRWBProzessSGJahr != null)) {
                    this.tableRWBProzessSGJahr.InitVars();
                }
            }
            this.tableRegenwasserbehandlungProzessMJW = ((KosimProcess.RegenwasserbehandlungProzessMJWDataTable)(base.Tables["RegenwasserbehandlungProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableRegenwasserbehandlungProzessMJW != null)) {
                    this.tableRegenwasserbehandlungProzessMJW.InitVars();
                }
            }
            this.tableRWBProzessSGMJW = ((KosimProcess.RWBProzessSGMJWDataTable)(base.Tables["RWBProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableRWBProzessSGMJW != null)) {
                    this.tableRWBProzessSGMJW.InitVars();
                }
            }
            this.tableRegenwasserbehandlungBilanz = ((KosimProcess.RegenwasserbehandlungBilanzDataTable)(base.Tables["RegenwasserbehandlungBilanz"]));
            if ((initTable == true)) {
                if ((this.tableRegenwasserbehandlungBilanz != null)) {
                    this.tableRegenwasserbehandlungBilanz.InitVars();
                }
            }
            this.tableRegenwasserbehandlungBilanzSG = ((KosimProcess.RegenwasserbehandlungBilanzSGDataTable)(base.Tables["RegenwasserbehandlungBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableRegenwasserbehandlungBilanzSG != null)) {
                    this.tableRegenwasserbehandlungBilanzSG.InitVars();
                }
            }
            this.tableA128 = ((KosimProcess.A128DataTable)(base.Tables["A128"]));
            if ((initTable == true)) {
                if ((this.tableA128 != null)) {
                    this.tableA128.InitVars();
                }
            }
            this.tableA128Parameter = ((KosimProcess.A128ParameterDataTable)(base.Tables["A128Parameter"]));
            if ((initTable == true)) {
                if ((this.tableA128Parameter != null)) {
                    this.tableA128Parameter.InitVars();
                }
            }
            this.tableTrockenwetterBilanz = ((KosimProcess.TrockenwetterBilanzDataTable)(base.Tables["TrockenwetterBilanz"]));
            if ((initTable == true)) {
                if ((this.tableTrockenwetterBilanz != null)) {
                    this.tableTrockenwetterBilanz.InitVars();
                }
            }
            this.tableTrockenwetterBilanzSG = ((KosimProcess.TrockenwetterBilanzSGDataTable)(base.Tables["TrockenwetterBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableTrockenwetterBilanzSG != null)) {
                    this.tableTrockenwetterBilanzSG.InitVars();
                }
            }
            this.tableRegenwetterBilanz = ((KosimProcess.RegenwetterBilanzDataTable)(base.Tables["RegenwetterBilanz"]));
            if ((initTable == true)) {
                if ((this.tableRegenwetterBilanz != null)) {
                    this.tableRegenwetterBilanz.InitVars();
                }
            }
            this.tableRegenwetterBilanzSG = ((KosimProcess.RegenwetterBilanzSGDataTable)(base.Tables["RegenwetterBilanzSG"]));
            if ((initTable == true)) {
                if ((this.tableRegenwetterBilanzSG != null)) {
                    this.tableRegenwetterBilanzSG.InitVars();
                }
            }
            this.tableBilanzGlobalBestand = ((KosimProcess.BilanzGlobalBestandDataTable)(base.Tables["BilanzGlobalBestand"]));
            if ((initTable == true)) {
                if ((this.tableBilanzGlobalBestand != null)) {
                    this.tableBilanzGlobalBestand.InitVars();
                }
            }
            this.tableBilanzGlobalProzessLFZ = ((KosimProcess.BilanzGlobalProzessLFZDataTable)(base.Tables["BilanzGlobalProzessLFZ"]));
            if ((initTable == true)) {
                if ((this.tableBilanzGlobalProzessLFZ != null)) {
                    this.tableBilanzGlobalProzessLFZ.InitVars();
                }
            }
            this.tableBilanzGlobalProzessSGLFZ = ((KosimProcess.BilanzGlobalProzessSGLFZDataTable)(base.Tables["BilanzGlobalProzessSGLFZ"]));
            if ((initTable == true)) {
                if ((this.tableBilanzGlobalProzessSGLFZ != null)) {
                    this.tableBilanzGlobalProzessSGLFZ.InitVars();
                }
            }
            this.tableBilanzGlobalProzessJahr = ((KosimProcess.BilanzGlobalProzessJahrDataTable)(base.Tables["BilanzGlobalProzessJahr"]));
            if ((initTable == true)) {
                if ((this.tableBilanzGlobalProzessJahr != null)) {
                    this.tableBilanzGlobalProzessJahr.InitVars();
                }
            }
            this.tableBilanzGlobalProzessSGJahr = ((KosimProcess.BilanzGlobalProzessSGJahrDataTable)(base.Tables["BilanzGlobalProzessSGJahr"]));
            if ((initTable == true)) {
                if ((this.tableBilanzGlobalProzessSGJahr != null)) {
                    this.tableBilanzGlobalProzessSGJahr.InitVars();
                }
            }
            this.tableBilanzGlobalProzessMJW = ((KosimProcess.BilanzGlobalProzessMJWDataTable)(base.Tables["BilanzGlobalProzessMJW"]));
            if ((initTable == true)) {
                if ((this.tableBilanzGlobalProzessMJW != null)) {
                    this.tableBilanzGlobalProzessMJW.InitVars();
                }
            }
            this.tableBilanzGlobalProzessSGMJW = ((KosimProcess.BilanzGlobalProzessSGMJWDataTable)(base.Tables["BilanzGlobalProzessSGMJW"]));
            if ((initTable == true)) {
                if ((this.tableBilanzGlobalProzessSGMJW != null)) {
                    this.tableBilanzGlobalProzessSGMJW.InitVars();
                }
            }
            this.tableChromosomKonstant = ((KosimProcess.ChromosomKonstantDataTable)(base.Tables["ChromosomKonstant"]));
            if ((initTable == true)) {
                if ((this.tableChromosomKonstant != null)) {
                    this.tableChromosomKonstant.InitVars();
                }
            }
            this.tableChromosomBestand = ((KosimProcess.ChromosomBestandDataTable)(base.Tables["ChromosomBestand"]));
            if ((initTable == true)) {
                if ((this.tableChromosomBestand != null)) {
                    this.tableChromosomBestand.InitVars();
                }
            }
            this.tableChromosomProzess = ((KosimProcess.ChromosomProzessDataTable)(base.Tables["ChromosomProzess"]));
            if ((initTable == true)) {
                if ((this.tableChromosomProzess != null)) {
                    this.tableChromosomProzess.InitVars();
                }
            }
            this.tableRestriktionKonstant = ((KosimProcess.RestriktionKonstantDataTable)(base.Tables["RestriktionKonstant"]));
            if ((initTable == true)) {
                if ((this.tableRestriktionKonstant != null)) {
                    this.tableRestriktionKonstant.InitVars();
                }
            }
            this.tableRestriktionProzess = ((KosimProcess.RestriktionProzessDataTable)(base.Tables["RestriktionProzess"]));
            if ((initTable == true)) {
                if ((this.tableRestriktionProzess != null)) {
                    this.tableRestriktionProzess.InitVars();
                }
            }
            this.tableIndividuumProzess = ((KosimProcess.IndividuumProzessDataTable)(base.Tables["IndividuumProzess"]));
            if ((initTable == true)) {
                if ((this.tableIndividuumProzess != null)) {
                    this.tableIndividuumProzess.InitVars();
                }
            }
            this.tableOptimierungParameterKonstant = ((KosimProcess.OptimierungParameterKonstantDataTable)(base.Tables["OptimierungParameterKonstant"]));
            if ((initTable == true)) {
                if ((this.tableOptimierungParameterKonstant != null)) {
                    this.tableOptimierungParameterKonstant.InitVars();
                }
            }
            this.tableOptimierungStatus = ((KosimProcess.OptimierungStatusDataTable)(base.Tables["OptimierungStatus"]));
            if ((initTable == true)) {
                if ((this.tableOptimierungStatus != null)) {
                    this.tableOptimierungStatus.InitVars();
                }
            }
            this.tableWasserbilanzFBZ = ((KosimProcess.WasserbilanzFBZDataTable)(base.Tables["WasserbilanzFBZ"]));
            if ((initTable == true)) {
                if ((this.tableWasserbilanzFBZ != null)) {
                    this.tableWasserbilanzFBZ.InitVars();
                }
            }
            this.tableWasserbilanzABZ = ((KosimProcess.WasserbilanzABZDataTable)(base.Tables["WasserbilanzABZ"]));
            if ((initTable == true)) {
                if ((this.tableWasserbilanzABZ != null)) {
                    this.tableWasserbilanzABZ.InitVars();
                }
            }
            this.tableKAProzessTwFrachten = ((KosimProcess.KAProzessTwFrachtenDataTable)(base.Tables["KAProzessTwFrachten"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessTwFrachten != null)) {
                    this.tableKAProzessTwFrachten.InitVars();
                }
            }
            this.tableKAProzessTwKonzentrationen = ((KosimProcess.KAProzessTwKonzentrationenDataTable)(base.Tables["KAProzessTwKonzentrationen"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessTwKonzentrationen != null)) {
                    this.tableKAProzessTwKonzentrationen.InitVars();
                }
            }
            this.tableKAProzessTwTsGehalt = ((KosimProcess.KAProzessTwTsGehaltDataTable)(base.Tables["KAProzessTwTsGehalt"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessTwTsGehalt != null)) {
                    this.tableKAProzessTwTsGehalt.InitVars();
                }
            }
            this.tableKAProzessSchlammprodBB = ((KosimProcess.KAProzessSchlammprodBBDataTable)(base.Tables["KAProzessSchlammprodBB"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessSchlammprodBB != null)) {
                    this.tableKAProzessSchlammprodBB.InitVars();
                }
            }
            this.tableKAProzessSchlammalterBB = ((KosimProcess.KAProzessSchlammalterBBDataTable)(base.Tables["KAProzessSchlammalterBB"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessSchlammalterBB != null)) {
                    this.tableKAProzessSchlammalterBB.InitVars();
                }
            }
            this.tableKAProzessMitlSchlammalterBB = ((KosimProcess.KAProzessMitlSchlammalterBBDataTable)(base.Tables["KAProzessMitlSchlammalterBB"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlSchlammalterBB != null)) {
                    this.tableKAProzessMitlSchlammalterBB.InitVars();
                }
            }
            this.tableKAProzessMitlSchlammalterJahrBB = ((KosimProcess.KAProzessMitlSchlammalterJahrBBDataTable)(base.Tables["KAProzessMitlSchlammalterJahrBB"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlSchlammalterJahrBB != null)) {
                    this.tableKAProzessMitlSchlammalterJahrBB.InitVars();
                }
            }
            this.tableKAProzessMitlSchlammprodJahrBB = ((KosimProcess.KAProzessMitlSchlammprodJahrBBDataTable)(base.Tables["KAProzessMitlSchlammprodJahrBB"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlSchlammprodJahrBB != null)) {
                    this.tableKAProzessMitlSchlammprodJahrBB.InitVars();
                }
            }
            this.tableKAProzessMitlSchlammprodBB = ((KosimProcess.KAProzessMitlSchlammprodBBDataTable)(base.Tables["KAProzessMitlSchlammprodBB"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlSchlammprodBB != null)) {
                    this.tableKAProzessMitlSchlammprodBB.InitVars();
                }
            }
            this.tableKAProzessMitlMwFrachten = ((KosimProcess.KAProzessMitlMwFrachtenDataTable)(base.Tables["KAProzessMitlMwFrachten"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlMwFrachten != null)) {
                    this.tableKAProzessMitlMwFrachten.InitVars();
                }
            }
            this.tableKAProzessMitlMwFrachtenJahr = ((KosimProcess.KAProzessMitlMwFrachtenJahrDataTable)(base.Tables["KAProzessMitlMwFrachtenJahr"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlMwFrachtenJahr != null)) {
                    this.tableKAProzessMitlMwFrachtenJahr.InitVars();
                }
            }
            this.tableKAProzessMitlMwKonz = ((KosimProcess.KAProzessMitlMwKonzDataTable)(base.Tables["KAProzessMitlMwKonz"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlMwKonz != null)) {
                    this.tableKAProzessMitlMwKonz.InitVars();
                }
            }
            this.tableKAProzessMitlMwKonzJahr = ((KosimProcess.KAProzessMitlMwKonzJahrDataTable)(base.Tables["KAProzessMitlMwKonzJahr"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlMwKonzJahr != null)) {
                    this.tableKAProzessMitlMwKonzJahr.InitVars();
                }
            }
            this.tableKAProzessMitlTsGehaltBBJahr = ((KosimProcess.KAProzessMitlTsGehaltBBJahrDataTable)(base.Tables["KAProzessMitlTsGehaltBBJahr"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlTsGehaltBBJahr != null)) {
                    this.tableKAProzessMitlTsGehaltBBJahr.InitVars();
                }
            }
            this.tableKAProzessMitlTsGehaltBB = ((KosimProcess.KAProzessMitlTsGehaltBBDataTable)(base.Tables["KAProzessMitlTsGehaltBB"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessMitlTsGehaltBB != null)) {
                    this.tableKAProzessMitlTsGehaltBB.InitVars();
                }
            }
            this.tableKAProzessLFZMwFrachten = ((KosimProcess.KAProzessLFZMwFrachtenDataTable)(base.Tables["KAProzessLFZMwFrachten"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessLFZMwFrachten != null)) {
                    this.tableKAProzessLFZMwFrachten.InitVars();
                }
            }
            this.tableKAProzessAllgemein = ((KosimProcess.KAProzessAllgemeinDataTable)(base.Tables["KAProzessAllgemein"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessAllgemein != null)) {
                    this.tableKAProzessAllgemein.InitVars();
                }
            }
            this.tableKAProzessFehlerMeldungen = ((KosimProcess.KAProzessFehlerMeldungenDataTable)(base.Tables["KAProzessFehlerMeldungen"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessFehlerMeldungen != null)) {
                    this.tableKAProzessFehlerMeldungen.InitVars();
                }
            }
            this.tableKAProzessTagesablauf = ((KosimProcess.KAProzessTagesablaufDataTable)(base.Tables["KAProzessTagesablauf"]));
            if ((initTable == true)) {
                if ((this.tableKAProzessTagesablauf != null)) {
                    this.tableKAProzessTagesablauf.InitVars();
                }
            }
        }
    }
}
#pragma warning restore 1591
