namespace Evdania.Kosim.Data.Process {
    using System.Diagnostics;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Xml.Serialization;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [Serializable()]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [XmlRootAttribute("KosimProcess")]
    [HelpKeywordAttribute("vs.data.DataSet")]
    public partial class KosimProcess : DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PeriodeBestandRow : DataRow {

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float RelativfaktorSamstag {
                get {
                    return ((float)(this[this.tablePeriodeBestand.RelativfaktorSamstagColumn]));
                }
                set {
                    this[this.tablePeriodeBestand.RelativfaktorSamstagColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDTagesgangSonntag {
                get {
                    return ((int)(this[this.tablePeriodeBestand.IDTagesgangSonntagColumn]));
                }
                set {
                    this[this.tablePeriodeBestand.IDTagesgangSonntagColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TagesgangSonntag {
                get {
                    return ((string)(this[this.tablePeriodeBestand.TagesgangSonntagColumn]));
                }
                set {
                    this[this.tablePeriodeBestand.TagesgangSonntagColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float RelativfaktorSonntag {
                get {
                    return ((float)(this[this.tablePeriodeBestand.RelativfaktorSonntagColumn]));
                }
                set {
                    this[this.tablePeriodeBestand.RelativfaktorSonntagColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDJahresgang {
                get {
                    return ((int)(this[this.tablePeriodeBestand.IDJahresgangColumn]));
                }
                set {
                    this[this.tablePeriodeBestand.IDJahresgangColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Jahresgang {
                get {
                    return ((string)(this[this.tablePeriodeBestand.JahresgangColumn]));
                }
                set {
                    this[this.tablePeriodeBestand.JahresgangColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class PGanglinieRow : DataRow {
            
            private PGanglinieDataTable tablePGanglinie;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PGanglinieRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tablePGanglinie = ((PGanglinieDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Simulationstyp {
                get {
                    return ((int)(this[this.tablePGanglinie.SimulationstypColumn]));
                }
                set {
                    this[this.tablePGanglinie.SimulationstypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ID {
                get {
                    return ((int)(this[this.tablePGanglinie.IDColumn]));
                }
                set {
                    this[this.tablePGanglinie.IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pganglinietyp {
                get {
                    return ((int)(this[this.tablePGanglinie.PganglinietypColumn]));
                }
                set {
                    this[this.tablePGanglinie.PganglinietypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Zeitschritt {
                get {
                    return ((int)(this[this.tablePGanglinie.ZeitschrittColumn]));
                }
                set {
                    this[this.tablePGanglinie.ZeitschrittColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Bezeichnung {
                get {
                    return ((string)(this[this.tablePGanglinie.BezeichnungColumn]));
                }
                set {
                    this[this.tablePGanglinie.BezeichnungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Beschreibung {
                get {
                    return ((string)(this[this.tablePGanglinie.BeschreibungColumn]));
                }
                set {
                    this[this.tablePGanglinie.BeschreibungColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class PGanglinieElementRow : DataRow {
            
            private PGanglinieElementDataTable tablePGanglinieElement;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PGanglinieElementRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tablePGanglinieElement = ((PGanglinieElementDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Simulationstyp {
                get {
                    return ((int)(this[this.tablePGanglinieElement.SimulationstypColumn]));
                }
                set {
                    this[this.tablePGanglinieElement.SimulationstypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDPGanglinie {
                get {
                    return ((int)(this[this.tablePGanglinieElement.IDPGanglinieColumn]));
                }
                set {
                    this[this.tablePGanglinieElement.IDPGanglinieColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int KIndex {
                get {
                    return ((int)(this[this.tablePGanglinieElement.KIndexColumn]));
                }
                set {
                    this[this.tablePGanglinieElement.KIndexColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float Wert {
                get {
                    return ((float)(this[this.tablePGanglinieElement.WertColumn]));
                }
                set {
                    this[this.tablePGanglinieElement.WertColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class KennlinieBendefBestandRow : DataRow {
            
            private KennlinieBendefBestandDataTable tableKennlinieBendefBestand;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal KennlinieBendefBestandRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableKennlinieBendefBestand = ((KennlinieBendefBestandDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Simulationstyp {
                get {
                    return ((int)(this[this.tableKennlinieBendefBestand.SimulationstypColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.SimulationstypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDRechenlauf {
                get {
                    return ((int)(this[this.tableKennlinieBendefBestand.IDRechenlaufColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.IDRechenlaufColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ID {
                get {
                    return ((int)(this[this.tableKennlinieBendefBestand.IDColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDAbfluss {
                get {
                    return ((int)(this[this.tableKennlinieBendefBestand.IDAbflussColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.IDAbflussColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Abfluss {
                get {
                    return ((string)(this[this.tableKennlinieBendefBestand.AbflussColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.AbflussColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool Benutzerdefiniert {
                get {
                    return ((bool)(this[this.tableKennlinieBendefBestand.BenutzerdefiniertColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.BenutzerdefiniertColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int TypKennlinie {
                get {
                    return ((int)(this[this.tableKennlinieBendefBestand.TypKennlinieColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.TypKennlinieColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TypKennlinieAsString {
                get {
                    return ((string)(this[this.tableKennlinieBendefBestand.TypKennlinieAsStringColumn]));
                }
                set {
                    this[this.tableKennlinieBendefBestand.TypKennlinieAsStringColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class KennlinieElementBendefBestandRow : DataRow {
            
            private KennlinieElementBendefBestandDataTable tableKennlinieElementBendefBestand;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal KennlinieElementBendefBestandRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableKennlinieElementBendefBestand = ((KennlinieElementBendefBestandDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ID {
                get {
                    return ((int)(this[this.tableKennlinieElementBendefBestand.IDColumn]));
                }
                set {
                    this[this.tableKennlinieElementBendefBestand.IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Simulationstyp {
                get {
                    return ((int)(this[this.tableKennlinieElementBendefBestand.SimulationstypColumn]));
                }
                set {
                    this[this.tableKennlinieElementBendefBestand.SimulationstypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDRechenlauf {
                get {
                    return ((int)(this[this.tableKennlinieElementBendefBestand.IDRechenlaufColumn]));
                }
                set {
                    this[this.tableKennlinieElementBendefBestand.IDRechenlaufColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDKennlinie {
                get {
                    return ((int)(this[this.tableKennlinieElementBendefBestand.IDKennlinieColumn]));
                }
                set {
                    this[this.tableKennlinieElementBendefBestand.IDKennlinieColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float X {
                get {
                    return ((float)(this[this.tableKennlinieElementBendefBestand.XColumn]));
                }
                set {
                    this[this.tableKennlinieElementBendefBestand.XColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float Y {
                get {
                    return ((float)(this[this.tableKennlinieElementBendefBestand.YColumn]));
                }
                set {
                    this[this.tableKennlinieElementBendefBestand.YColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class RegenschreiberBestandRow : DataRow {
            
            private RegenschreiberBestandDataTable tableRegenschreiberBestand;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal RegenschreiberBestandRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableRegenschreiberBestand = ((RegenschreiberBestandDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Simulationstyp {
                get {
                    return ((int)(this[this.tableRegenschreiberBestand.SimulationstypColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.SimulationstypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDRechenlauf {
                get {
                    return ((int)(this[this.tableRegenschreiberBestand.IDRechenlaufColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.IDRechenlaufColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ID {
                get {
                    return ((int)(this[this.tableRegenschreiberBestand.IDColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Regenformat {
                get {
                    return ((int)(this[this.tableRegenschreiberBestand.RegenformatColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.RegenformatColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Bezeichnung {
                get {
                    return ((string)(this[this.tableRegenschreiberBestand.BezeichnungColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.BezeichnungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Beschreibung {
                get {
                    return ((string)(this[this.tableRegenschreiberBestand.BeschreibungColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.BeschreibungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Stationsname {
                get {
                    return ((string)(this[this.tableRegenschreiberBestand.StationsnameColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.StationsnameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Dateiname {
                get {
                    return ((string)(this[this.tableRegenschreiberBestand.DateinameColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.DateinameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Pfad {
                get {
                    return ((string)(this[this.tableRegenschreiberBestand.PfadColumn]));
                }
                set {
                    this[this.tableRegenschreiberBestand.PfadColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class VerdunstungBestandRow : DataRow {
            
            private VerdunstungBestandDataTable tableVerdunstungBestand;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal VerdunstungBestandRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableVerdunstungBestand = ((VerdunstungBestandDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Simulationstyp {
                get {
                    return ((int)(this[this.tableVerdunstungBestand.SimulationstypColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.SimulationstypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDRechenlauf {
                get {
                    return ((int)(this[this.tableVerdunstungBestand.IDRechenlaufColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.IDRechenlaufColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ID {
                get {
                    return ((int)(this[this.tableVerdunstungBestand.IDColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Bezeichnung {
                get {
                    return ((string)(this[this.tableVerdunstungBestand.BezeichnungColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.BezeichnungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Beschreibung {
                get {
                    return ((string)(this[this.tableVerdunstungBestand.BeschreibungColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.BeschreibungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float Verdunstung {
                get {
                    return ((float)(this[this.tableVerdunstungBestand.VerdunstungColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.VerdunstungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool Jahresgang {
                get {
                    return ((bool)(this[this.tableVerdunstungBestand.JahresgangColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.JahresgangColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool Tagesgang {
                get {
                    return ((bool)(this[this.tableVerdunstungBestand.TagesgangColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.TagesgangColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool VerdunstungBeiRegen {
                get {
                    return ((bool)(this[this.tableVerdunstungBestand.VerdunstungBeiRegenColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.VerdunstungBeiRegenColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int TypVerdunstungKind {
                get {
                    return ((int)(this[this.tableVerdunstungBestand.TypVerdunstungKindColumn]));
                }
                set {
                    this[this.tableVerdunstungBestand.TypVerdunstungKindColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RegenwassernutzungBestandRow : DataRow {
            
            private RegenwassernutzungBestandDataTable tableRegenwassernutzungBestand;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal RegenwassernutzungBestandRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableRegenwassernutzungBestand = ((RegenwassernutzungBestandDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Simulationstyp {
                get {
                    return ((int)(this[this.tableRegenwassernutzungBestand.SimulationstypColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.SimulationstypColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDRechenlauf {
                get {
                    return ((int)(this[this.tableRegenwassernutzungBestand.IDRechenlaufColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.IDRechenlaufColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Order {
                get {
                    return ((int)(this[this.tableRegenwassernutzungBestand.OrderColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.OrderColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ID {
                get {
                    return ((int)(this[this.tableRegenwassernutzungBestand.IDColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.IDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Bezeichnung {
                get {
                    return ((string)(this[this.tableRegenwassernutzungBestand.BezeichnungColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.BezeichnungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Beschreibung {
                get {
                    return ((string)(this[this.tableRegenwassernutzungBestand.BeschreibungColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.BeschreibungColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDZiel {
                get {
                    return ((int)(this[this.tableRegenwassernutzungBestand.IDZielColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.IDZielColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Ziel {
                get {
                    return ((string)(this[this.tableRegenwassernutzungBestand.ZielColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.ZielColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int IDUeberlauf {
                get {
                    return ((int)(this[this.tableRegenwassernutzungBestand.IDUeberlaufColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.IDUeberlaufColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Ueberlauf {
                get {
                    return ((string)(this[this.tableRegenwassernutzungBestand.UeberlaufColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.UeberlaufColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool VolKLBendef {
                get {
                    return ((bool)(this[this.tableRegenwassernutzungBestand.VolKLBendefColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.VolKLBendefColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool DroKLBendef {
                get {
                    return ((bool)(this[this.tableRegenwassernutzungBestand.DroKLBendefColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.DroKLBendefColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool UebKLBendef {
                get {
                    return ((bool)(this[this.tableRegenwassernutzungBestand.UebKLBendefColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.UebKLBendefColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float Abefkum {
                get {
                    return ((float)(this[this.tableRegenwassernutzungBestand.AbefkumColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.AbefkumColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float Abef {
                get {
                    return ((float)(this[this.tableRegenwassernutzungBestand.AbefColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.AbefColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float Ateilbefkum {
                get {
                    return ((float)(this[this.tableRegenwassernutzungBestand.AteilbefkumColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.AteilbefkumColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public float Ateilbef {
                get {
                    return ((float)(this[this.tableRegenwassernutzungBestand.AteilbefColumn]));
                }
                set {
                    this[this.tableRegenwassernutzungBestand.AteilbefColumn] = value;
                }
            }
        }
    }
}
