namespace Evdania.Kosim.View.Properties {
    // Strongly typed access to the resource Evdania.Kosim.View.Properties.Resources (keys as the code asks for them).
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() { }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) resourceMan = new global::System.Resources.ResourceManager("Evdania.Kosim.View.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture { get { return resourceCulture; } set { resourceCulture = value; } }
        internal static string AenderungenSpeichern { get { return ResourceManager.GetString("AenderungenSpeichern", resourceCulture); } }
        internal static string AssignmentDone { get { return ResourceManager.GetString("AssignmentDone", resourceCulture); } }
        internal static string BackupLizenzNichtGefunden { get { return ResourceManager.GetString("BackupLizenzNichtGefunden", resourceCulture); } }
        internal static string BackupLizenzNichtMoeglich { get { return ResourceManager.GetString("BackupLizenzNichtMoeglich", resourceCulture); } }
        internal static string BezeichnungSpalteNichtInTabelle { get { return ResourceManager.GetString("BezeichnungSpalteNichtInTabelle", resourceCulture); } }
        internal static string ButtonTextCopyPathClipboard { get { return ResourceManager.GetString("ButtonTextCopyPathClipboard", resourceCulture); } }
        internal static string ButtonTextCopyPathClipboardLang { get { return ResourceManager.GetString("ButtonTextCopyPathClipboardLang", resourceCulture); } }
        internal static string ButtonTextFAQ { get { return ResourceManager.GetString("ButtonTextFAQ", resourceCulture); } }
        internal static string CopyToClipboard { get { return ResourceManager.GetString("CopyToClipboard", resourceCulture); } }
        internal static string CopyToClipboardLang { get { return ResourceManager.GetString("CopyToClipboardLang", resourceCulture); } }
        internal static string DateienKopiert { get { return ResourceManager.GetString("DateienKopiert", resourceCulture); } }
        internal static string DateienUberschreiben { get { return ResourceManager.GetString("DateienUberschreiben", resourceCulture); } }
        internal static string Datenpruefung { get { return ResourceManager.GetString("Datenpruefung", resourceCulture); } }
        internal static string DemoFrageStartenLizenzassistent { get { return ResourceManager.GetString("DemoFrageStartenLizenzassistent", resourceCulture); } }
        internal static string DirGebNaAlreadyExists { get { return ResourceManager.GetString("DirGebNaAlreadyExists", resourceCulture); } }
        internal static string FehlendeDateiBerechtigungen { get { return ResourceManager.GetString("FehlendeDateiBerechtigungen", resourceCulture); } }
        internal static string FehlendeDateiBerechtigungenLang { get { return ResourceManager.GetString("FehlendeDateiBerechtigungenLang", resourceCulture); } }
        internal static string Fehler { get { return ResourceManager.GetString("Fehler", resourceCulture); } }
        internal static string FehlerKonvertierung { get { return ResourceManager.GetString("FehlerKonvertierung", resourceCulture); } }
        internal static string FehlerKonvertierungEnum { get { return ResourceManager.GetString("FehlerKonvertierungEnum", resourceCulture); } }
        internal static string FileNotObjekposition { get { return ResourceManager.GetString("FileNotObjekposition", resourceCulture); } }
        internal static string FilterKosimDateien { get { return ResourceManager.GetString("FilterKosimDateien", resourceCulture); } }
        internal static string FilterKosimDateienAlleDat { get { return ResourceManager.GetString("FilterKosimDateienAlleDat", resourceCulture); } }
        internal static string FilterKosimDateienImport { get { return ResourceManager.GetString("FilterKosimDateienImport", resourceCulture); } }
        internal static string FilterKosimDateienMitMoment { get { return ResourceManager.GetString("FilterKosimDateienMitMoment", resourceCulture); } }
        internal static string FolgendeeAnwenderVerwenden { get { return ResourceManager.GetString("FolgendeeAnwenderVerwenden", resourceCulture); } }
        internal static string Frage { get { return ResourceManager.GetString("Frage", resourceCulture); } }
        internal static string FrageWirklichUmbennen { get { return ResourceManager.GetString("FrageWirklichUmbennen", resourceCulture); } }
        internal static string GebietsregenDatei { get { return ResourceManager.GetString("GebietsregenDatei", resourceCulture); } }
        internal static string GivenFileExistsNot { get { return ResourceManager.GetString("GivenFileExistsNot", resourceCulture); } }
        internal static string HelpTypeOffline { get { return ResourceManager.GetString("HelpTypeOffline", resourceCulture); } }
        internal static string HelpTypeOnline { get { return ResourceManager.GetString("HelpTypeOnline", resourceCulture); } }
        internal static string Hintergrundeigenschaften { get { return ResourceManager.GetString("Hintergrundeigenschaften", resourceCulture); } }
        internal static string Hinweis { get { return ResourceManager.GetString("Hinweis", resourceCulture); } }
        internal static string HwCodeUngueltig { get { return ResourceManager.GetString("HwCodeUngueltig", resourceCulture); } }
        internal static string HwCodeUngueltigLang { get { return ResourceManager.GetString("HwCodeUngueltigLang", resourceCulture); } }
        internal static string Information { get { return ResourceManager.GetString("Information", resourceCulture); } }
        internal static string InverseSelektionAufwaerts { get { return ResourceManager.GetString("InverseSelektionAufwaerts", resourceCulture); } }
        internal static string KannVersuchenWiederherstBackup { get { return ResourceManager.GetString("KannVersuchenWiederherstBackup", resourceCulture); } }
        internal static string KeinAccessTreiberInstalliert { get { return ResourceManager.GetString("KeinAccessTreiberInstalliert", resourceCulture); } }
        internal static string KeinFreienLizenzen { get { return ResourceManager.GetString("KeinFreienLizenzen", resourceCulture); } }
        internal static string KeinImport { get { return ResourceManager.GetString("KeinImport", resourceCulture); } }
        internal static string KeineBerAbsetztwirkungOhneAngeschlFlaeche { get { return ResourceManager.GetString("KeineBerAbsetztwirkungOhneAngeschlFlaeche", resourceCulture); } }
        internal static string KeineBerAbsetztwirkungOhneLaengeBreite { get { return ResourceManager.GetString("KeineBerAbsetztwirkungOhneLaengeBreite", resourceCulture); } }
        internal static string KeineFehler { get { return ResourceManager.GetString("KeineFehler", resourceCulture); } }
        internal static string KeineLizenzFrei { get { return ResourceManager.GetString("KeineLizenzFrei", resourceCulture); } }
        internal static string LeitetDurchAnforderLizenzNeu { get { return ResourceManager.GetString("LeitetDurchAnforderLizenzNeu", resourceCulture); } }
        internal static string LizenzAbgelaufen { get { return ResourceManager.GetString("LizenzAbgelaufen", resourceCulture); } }
        internal static string LizenzBlockiert { get { return ResourceManager.GetString("LizenzBlockiert", resourceCulture); } }
        internal static string LizenzBlockiertLang { get { return ResourceManager.GetString("LizenzBlockiertLang", resourceCulture); } }
        internal static string LizenzDefektOderNichtVorhanden { get { return ResourceManager.GetString("LizenzDefektOderNichtVorhanden", resourceCulture); } }
        internal static string LizenzManager { get { return ResourceManager.GetString("LizenzManager", resourceCulture); } }
        internal static string LizenzManipuliert { get { return ResourceManager.GetString("LizenzManipuliert", resourceCulture); } }
        internal static string LizenzNeuanfordern { get { return ResourceManager.GetString("LizenzNeuanfordern", resourceCulture); } }
        internal static string LizenzProbleme { get { return ResourceManager.GetString("LizenzProbleme", resourceCulture); } }
        internal static string LizenzUngueltig { get { return ResourceManager.GetString("LizenzUngueltig", resourceCulture); } }
        internal static string LizenzWiederhergestellt { get { return ResourceManager.GetString("LizenzWiederhergestellt", resourceCulture); } }
        internal static string LizenzZurueckgesetztNeuStarten { get { return ResourceManager.GetString("LizenzZurueckgesetztNeuStarten", resourceCulture); } }
        internal static string LizenzierungProgName { get { return ResourceManager.GetString("LizenzierungProgName", resourceCulture); } }
        internal static string Lizenzstatus { get { return ResourceManager.GetString("Lizenzstatus", resourceCulture); } }
        internal static string MnuContextEinfuegen { get { return ResourceManager.GetString("MnuContextEinfuegen", resourceCulture); } }
        internal static string MnuHaltung { get { return ResourceManager.GetString("MnuHaltung", resourceCulture); } }
        internal static string MnuLoeschen { get { return ResourceManager.GetString("MnuLoeschen", resourceCulture); } }
        internal static string MnuTransportstrecke { get { return ResourceManager.GetString("MnuTransportstrecke", resourceCulture); } }
        internal static string MnuVernuepfung { get { return ResourceManager.GetString("MnuVernuepfung", resourceCulture); } }
        internal static string NameLizenzdateiUngueltig { get { return ResourceManager.GetString("NameLizenzdateiUngueltig", resourceCulture); } }
        internal static string NameLizenzdateiUngueltigLang { get { return ResourceManager.GetString("NameLizenzdateiUngueltigLang", resourceCulture); } }
        internal static string NetzwerkPfadKopieren { get { return ResourceManager.GetString("NetzwerkPfadKopieren", resourceCulture); } }
        internal static string NetzwerkPfadKopierenLang { get { return ResourceManager.GetString("NetzwerkPfadKopierenLang", resourceCulture); } }
        internal static string NeuInstallationErforderlich { get { return ResourceManager.GetString("NeuInstallationErforderlich", resourceCulture); } }
        internal static string NeueLizenzAnfordern { get { return ResourceManager.GetString("NeueLizenzAnfordern", resourceCulture); } }
        internal static string NeueLizenzAnfordern0ByteLang { get { return ResourceManager.GetString("NeueLizenzAnfordern0ByteLang", resourceCulture); } }
        internal static string NeueLizenzAnfordernNachHwWechsel { get { return ResourceManager.GetString("NeueLizenzAnfordernNachHwWechsel", resourceCulture); } }
        internal static string NeueLizenzanfordernAnweisung { get { return ResourceManager.GetString("NeueLizenzanfordernAnweisung", resourceCulture); } }
        internal static string OberflaechenbeschickungGroesser10 { get { return ResourceManager.GetString("OberflaechenbeschickungGroesser10", resourceCulture); } }
        internal static string ObjektNichGefunden { get { return ResourceManager.GetString("ObjektNichGefunden", resourceCulture); } }
        internal static string ObjektpositionenLesen { get { return ResourceManager.GetString("ObjektpositionenLesen", resourceCulture); } }
        internal static string ObjektpositionenSpeichern { get { return ResourceManager.GetString("ObjektpositionenSpeichern", resourceCulture); } }
        internal static string OpenDownloadSeite { get { return ResourceManager.GetString("OpenDownloadSeite", resourceCulture); } }
        internal static string OpenFAQLizenz { get { return ResourceManager.GetString("OpenFAQLizenz", resourceCulture); } }
        internal static string PfadInClipboard { get { return ResourceManager.GetString("PfadInClipboard", resourceCulture); } }
        internal static string ProgKosim { get { return ResourceManager.GetString("ProgKosim", resourceCulture); } }
        internal static string PropertyAuflistung { get { return ResourceManager.GetString("PropertyAuflistung", resourceCulture); } }
        internal static string PruefenZugriffsrechteLizenz { get { return ResourceManager.GetString("PruefenZugriffsrechteLizenz", resourceCulture); } }
        internal static string ResetLizenzdatei { get { return ResourceManager.GetString("ResetLizenzdatei", resourceCulture); } }
        internal static string ResetLizenzdateiLang { get { return ResourceManager.GetString("ResetLizenzdateiLang", resourceCulture); } }
        internal static string RestoreBackupLizenzdatei { get { return ResourceManager.GetString("RestoreBackupLizenzdatei", resourceCulture); } }
        internal static string RsAndersLwRelativerPfadNichtMoegl { get { return ResourceManager.GetString("RsAndersLwRelativerPfadNichtMoegl", resourceCulture); } }
        internal static string SgAFS63 { get { return ResourceManager.GetString("SgAFS63", resourceCulture); } }
        internal static string SgBSB { get { return ResourceManager.GetString("SgBSB", resourceCulture); } }
        internal static string SgCSB { get { return ResourceManager.GetString("SgCSB", resourceCulture); } }
        internal static string SgKN { get { return ResourceManager.GetString("SgKN", resourceCulture); } }
        internal static string SgP { get { return ResourceManager.GetString("SgP", resourceCulture); } }
        internal static string SpalteMehrfachVorhanden { get { return ResourceManager.GetString("SpalteMehrfachVorhanden", resourceCulture); } }
        internal static string StrukturUeberCSVaendernHilfe { get { return ResourceManager.GetString("StrukturUeberCSVaendernHilfe", resourceCulture); } }
        internal static string Tabelle { get { return ResourceManager.GetString("Tabelle", resourceCulture); } }
        internal static string TableNotFound { get { return ResourceManager.GetString("TableNotFound", resourceCulture); } }
        internal static string TextErfolgreichInClipboardKopiert { get { return ResourceManager.GetString("TextErfolgreichInClipboardKopiert", resourceCulture); } }
        internal static string Tools { get { return ResourceManager.GetString("Tools", resourceCulture); } }
        internal static string WarnungAendernStdNameSG { get { return ResourceManager.GetString("WarnungAendernStdNameSG", resourceCulture); } }
        internal static string WertNichtMoeglichGeometrie { get { return ResourceManager.GetString("WertNichtMoeglichGeometrie", resourceCulture); } }
        internal static string WerteUebernommen { get { return ResourceManager.GetString("WerteUebernommen", resourceCulture); } }
        internal static string ZeigeBenutzteLizenz { get { return ResourceManager.GetString("ZeigeBenutzteLizenz", resourceCulture); } }
        internal static string ZeigeBenutzteLizenzNetzLang { get { return ResourceManager.GetString("ZeigeBenutzteLizenzNetzLang", resourceCulture); } }
        internal static string ZeitlLimitLizenz { get { return ResourceManager.GetString("ZeitlLimitLizenz", resourceCulture); } }
        internal static string ZeitlLimitLizenzEndetTage { get { return ResourceManager.GetString("ZeitlLimitLizenzEndetTage", resourceCulture); } }
    }
}
