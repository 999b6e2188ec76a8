namespace Evdania.Kosim.Data.Process {


    internal partial class ResxStrings {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CGesamt ähnelt.
        /// </summary>
        internal static string AussengebietMJW_CGesamt {
            get {
                return ResourceManager.GetString("AussengebietMJW_CGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CInterflow ähnelt.
        /// </summary>
        internal static string AussengebietMJW_CInterflow {
            get {
                return ResourceManager.GetString("AussengebietMJW_CInterflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CMW ähnelt.
        /// </summary>
        internal static string AussengebietMJW_CMW {
            get {
                return ResourceManager.GetString("AussengebietMJW_CMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CNFW ähnelt.
        /// </summary>
        internal static string AussengebietMJW_CNFW {
            get {
                return ResourceManager.GetString("AussengebietMJW_CNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CT ähnelt.
        /// </summary>
        internal static string AussengebietMJW_CT {
            get {
                return ResourceManager.GetString("AussengebietMJW_CT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CUrban ähnelt.
        /// </summary>
        internal static string AussengebietMJW_CUrban {
            get {
                return ResourceManager.GetString("AussengebietMJW_CUrban", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID ähnelt.
        /// </summary>
        internal static string AussengebietMJW_ID {
            get {
                return ResourceManager.GetString("AussengebietMJW_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDRechenlauf ähnelt.
        /// </summary>
        internal static string AussengebietMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("AussengebietMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDStoffgroesse ähnelt.
        /// </summary>
        internal static string AussengebietMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("AussengebietMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NFW ähnelt.
        /// </summary>
        internal static string AussengebietMJW_NFW {
            get {
                return ResourceManager.GetString("AussengebietMJW_NFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFBasis ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFBasis {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFBasis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFDirekt ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFDirekt {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFDirekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFGesamt ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFGesamt {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFInterflow ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFInterflow {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFInterflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFMW ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFMW {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFNFW ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFNFW {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFT ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFT {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFUrban ähnelt.
        /// </summary>
        internal static string AussengebietMJW_SFUrban {
            get {
                return ResourceManager.GetString("AussengebietMJW_SFUrban", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string AussengebietMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("AussengebietMJW_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgroesse ähnelt.
        /// </summary>
        internal static string AussengebietMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("AussengebietMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string AussengebietMJW_Typ {
            get {
                return ResourceManager.GetString("AussengebietMJW_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQBasis ähnelt.
        /// </summary>
        internal static string AussengebietMJW_VQBasis {
            get {
                return ResourceManager.GetString("AussengebietMJW_VQBasis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQDirekt ähnelt.
        /// </summary>
        internal static string AussengebietMJW_VQDirekt {
            get {
                return ResourceManager.GetString("AussengebietMJW_VQDirekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQGesamt ähnelt.
        /// </summary>
        internal static string AussengebietMJW_VQGesamt {
            get {
                return ResourceManager.GetString("AussengebietMJW_VQGesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQInterflow ähnelt.
        /// </summary>
        internal static string AussengebietMJW_VQInterflow {
            get {
                return ResourceManager.GetString("AussengebietMJW_VQInterflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQMW ähnelt.
        /// </summary>
        internal static string AussengebietMJW_VQMW {
            get {
                return ResourceManager.GetString("AussengebietMJW_VQMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQT ähnelt.
        /// </summary>
        internal static string AussengebietMJW_VQT {
            get {
                return ResourceManager.GetString("AussengebietMJW_VQT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQUrban ähnelt.
        /// </summary>
        internal static string AussengebietMJW_VQUrban {
            get {
                return ResourceManager.GetString("AussengebietMJW_VQUrban", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BAUWERK ähnelt.
        /// </summary>
        internal static string BAUWERK {
            get {
                return ResourceManager.GetString("BAUWERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerkstyp ähnelt.
        /// </summary>
        internal static string Bauwerkstyp {
            get {
                return ResourceManager.GetString("Bauwerkstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiter ähnelt.
        /// </summary>
        internal static string Bearbeiter {
            get {
                return ResourceManager.GetString("Bearbeiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beckenueberlauf ähnelt.
        /// </summary>
        internal static string Beckenueberlauf {
            get {
                return ResourceManager.GetString("Beckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beckenueberlauf_Kuerzel ähnelt.
        /// </summary>
        internal static string Beckenueberlauf_Kuerzel {
            get {
                return ResourceManager.GetString("Beckenueberlauf_Kuerzel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beckenvolumen ähnelt.
        /// </summary>
        internal static string Beckenvolumen {
            get {
                return ResourceManager.GetString("Beckenvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beckenvolumen_ZG ähnelt.
        /// </summary>
        internal static string Beckenvolumen_ZG {
            get {
                return ResourceManager.GetString("Beckenvolumen_ZG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Optimierung beendet nach Berechnung der maximalen Zyklen-Versuche ähnelt.
        /// </summary>
        internal static string BeendetNachBerechnungDerMaxZyklen {
            get {
                return ResourceManager.GetString("BeendetNachBerechnungDerMaxZyklen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigte_Flaechen ähnelt.
        /// </summary>
        internal static string BefestigteFlaechen {
            get {
                return ResourceManager.GetString("BefestigteFlaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigte Flächen ähnelt.
        /// </summary>
        internal static string BefestigteFlaechen_PDF {
            get {
                return ResourceManager.GetString("BefestigteFlaechen_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beginn ähnelt.
        /// </summary>
        internal static string Beginn {
            get {
                return ResourceManager.GetString("Beginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string Benutzerdefiniert {
            get {
                return ResourceManager.GetString("Benutzerdefiniert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechnungsstatus ähnelt.
        /// </summary>
        internal static string Berechnungsstatus {
            get {
                return ResourceManager.GetString("Berechnungsstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BesterZustand ähnelt.
        /// </summary>
        internal static string BesterZustand {
            get {
                return ResourceManager.GetString("BesterZustand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestes Ergebnis ähnelt.
        /// </summary>
        internal static string BestesErgebnis {
            get {
                return ResourceManager.GetString("BestesErgebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BestesErgebniss ähnelt.
        /// </summary>
        internal static string BestesErgebniss {
            get {
                return ResourceManager.GetString("BestesErgebniss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string Bezeichnung {
            get {
                return ResourceManager.GetString("Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diskretisierung des Lösungsraums ähnelt.
        /// </summary>
        internal static string DiskretisierungDesLoesungsraums {
            get {
                return ResourceManager.GetString("DiskretisierungDesLoesungsraums", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchlaufbecken im Hauptschluss ähnelt.
        /// </summary>
        internal static string DURCHLAUFBECKEN_IM_HAUPTSCHLUSS {
            get {
                return ResourceManager.GetString("DURCHLAUFBECKEN_IM_HAUPTSCHLUSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchlaufbecken im Nebenschluss ähnelt.
        /// </summary>
        internal static string DURCHLAUFBECKEN_IM_NEBENSCHLUSS {
            get {
                return ResourceManager.GetString("DURCHLAUFBECKEN_IM_NEBENSCHLUSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Beschreibung ähnelt.
        /// </summary>
        internal static string EEL_Beschreibung {
            get {
                return ResourceManager.GetString("EEL_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Bestand ähnelt.
        /// </summary>
        internal static string EEL_Bestand {
            get {
                return ResourceManager.GetString("EEL_Bestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Bezeichnung ähnelt.
        /// </summary>
        internal static string EEL_Bezeichnung {
            get {
                return ResourceManager.GetString("EEL_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Bilanz ähnelt.
        /// </summary>
        internal static string EEL_Bilanz {
            get {
                return ResourceManager.GetString("EEL_Bilanz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Ct ähnelt.
        /// </summary>
        internal static string EEL_Ct {
            get {
                return ResourceManager.GetString("EEL_Ct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Einwohnerwerte ähnelt.
        /// </summary>
        internal static string EEL_Einwohnerwerte {
            get {
                return ResourceManager.GetString("EEL_Einwohnerwerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_FiktiveFlaeche ähnelt.
        /// </summary>
        internal static string EEL_FiktiveFlaeche {
            get {
                return ResourceManager.GetString("EEL_FiktiveFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Fs24 ähnelt.
        /// </summary>
        internal static string EEL_Fs24 {
            get {
                return ResourceManager.GetString("EEL_Fs24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Fs24spezifisch ähnelt.
        /// </summary>
        internal static string EEL_Fs24spezifisch {
            get {
                return ResourceManager.GetString("EEL_Fs24spezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Fsx ähnelt.
        /// </summary>
        internal static string EEL_Fsx {
            get {
                return ResourceManager.GetString("EEL_Fsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Fsxspezifisch ähnelt.
        /// </summary>
        internal static string EEL_Fsxspezifisch {
            get {
                return ResourceManager.GetString("EEL_Fsxspezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Ft24 ähnelt.
        /// </summary>
        internal static string EEL_Ft24 {
            get {
                return ResourceManager.GetString("EEL_Ft24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Ft24spezifisch ähnelt.
        /// </summary>
        internal static string EEL_Ft24spezifisch {
            get {
                return ResourceManager.GetString("EEL_Ft24spezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_ID ähnelt.
        /// </summary>
        internal static string EEL_ID {
            get {
                return ResourceManager.GetString("EEL_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_IDParametersatzAbfluss ähnelt.
        /// </summary>
        internal static string EEL_IDParametersatzAbfluss {
            get {
                return ResourceManager.GetString("EEL_IDParametersatzAbfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_IDPeriodeFremdwasseranfall ähnelt.
        /// </summary>
        internal static string EEL_IDPeriodeFremdwasseranfall {
            get {
                return ResourceManager.GetString("EEL_IDPeriodeFremdwasseranfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_IDPeriodeWasserverbrauch ähnelt.
        /// </summary>
        internal static string EEL_IDPeriodeWasserverbrauch {
            get {
                return ResourceManager.GetString("EEL_IDPeriodeWasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_IDRechenlauf ähnelt.
        /// </summary>
        internal static string EEL_IDRechenlauf {
            get {
                return ResourceManager.GetString("EEL_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_IDRegenschreiber ähnelt.
        /// </summary>
        internal static string EEL_IDRegenschreiber {
            get {
                return ResourceManager.GetString("EEL_IDRegenschreiber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_IDStoffgroesse ähnelt.
        /// </summary>
        internal static string EEL_IDStoffgroesse {
            get {
                return ResourceManager.GetString("EEL_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Jahr ähnelt.
        /// </summary>
        internal static string EEL_Jahr {
            get {
                return ResourceManager.GetString("EEL_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_LFZ ähnelt.
        /// </summary>
        internal static string EEL_LFZ {
            get {
                return ResourceManager.GetString("EEL_LFZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_MaxNiederschlagsbedingtesFremdwasser ähnelt.
        /// </summary>
        internal static string EEL_MaxNiederschlagsbedingtesFremdwasser {
            get {
                return ResourceManager.GetString("EEL_MaxNiederschlagsbedingtesFremdwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_MJW ähnelt.
        /// </summary>
        internal static string EEL_MJW {
            get {
                return ResourceManager.GetString("EEL_MJW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_ParametersatzAbfluss ähnelt.
        /// </summary>
        internal static string EEL_ParametersatzAbfluss {
            get {
                return ResourceManager.GetString("EEL_ParametersatzAbfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_PeriodeFremdwasseranfall ähnelt.
        /// </summary>
        internal static string EEL_PeriodeFremdwasseranfall {
            get {
                return ResourceManager.GetString("EEL_PeriodeFremdwasseranfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_PeriodeWasserverbrauch ähnelt.
        /// </summary>
        internal static string EEL_PeriodeWasserverbrauch {
            get {
                return ResourceManager.GetString("EEL_PeriodeWasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Qf24 ähnelt.
        /// </summary>
        internal static string EEL_Qf24 {
            get {
                return ResourceManager.GetString("EEL_Qf24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Qf24spezifisch ähnelt.
        /// </summary>
        internal static string EEL_Qf24spezifisch {
            get {
                return ResourceManager.GetString("EEL_Qf24spezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Qs24 ähnelt.
        /// </summary>
        internal static string EEL_Qs24 {
            get {
                return ResourceManager.GetString("EEL_Qs24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Qsx ähnelt.
        /// </summary>
        internal static string EEL_Qsx {
            get {
                return ResourceManager.GetString("EEL_Qsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Qt24 ähnelt.
        /// </summary>
        internal static string EEL_Qt24 {
            get {
                return ResourceManager.GetString("EEL_Qt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Qtx ähnelt.
        /// </summary>
        internal static string EEL_Qtx {
            get {
                return ResourceManager.GetString("EEL_Qtx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Regenschreiber ähnelt.
        /// </summary>
        internal static string EEL_Regenschreiber {
            get {
                return ResourceManager.GetString("EEL_Regenschreiber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Simulationstyp ähnelt.
        /// </summary>
        internal static string EEL_Simulationstyp {
            get {
                return ResourceManager.GetString("EEL_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Stoffgroesse ähnelt.
        /// </summary>
        internal static string EEL_Stoffgroesse {
            get {
                return ResourceManager.GetString("EEL_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Typ ähnelt.
        /// </summary>
        internal static string EEL_Typ {
            get {
                return ResourceManager.GetString("EEL_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_Wasserverbrauch ähnelt.
        /// </summary>
        internal static string EEL_Wasserverbrauch {
            get {
                return ResourceManager.GetString("EEL_Wasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EEL_X ähnelt.
        /// </summary>
        internal static string EEL_X {
            get {
                return ResourceManager.GetString("EEL_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_CMW ähnelt.
        /// </summary>
        internal static string EELBilanz_CMW {
            get {
                return ResourceManager.GetString("EELBilanz_CMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_CNFW ähnelt.
        /// </summary>
        internal static string EELBilanz_CNFW {
            get {
                return ResourceManager.GetString("EELBilanz_CNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_CT ähnelt.
        /// </summary>
        internal static string EELBilanz_CT {
            get {
                return ResourceManager.GetString("EELBilanz_CT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_CtBestand ähnelt.
        /// </summary>
        internal static string EELBilanz_CtBestand {
            get {
                return ResourceManager.GetString("EELBilanz_CtBestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_CZeitreihe ähnelt.
        /// </summary>
        internal static string EELBilanz_CZeitreihe {
            get {
                return ResourceManager.GetString("EELBilanz_CZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Einwohnerwerte ähnelt.
        /// </summary>
        internal static string EELBilanz_Einwohnerwerte {
            get {
                return ResourceManager.GetString("EELBilanz_Einwohnerwerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_FiktiveFlaeche ähnelt.
        /// </summary>
        internal static string EELBilanz_FiktiveFlaeche {
            get {
                return ResourceManager.GetString("EELBilanz_FiktiveFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Fs24 ähnelt.
        /// </summary>
        internal static string EELBilanz_Fs24 {
            get {
                return ResourceManager.GetString("EELBilanz_Fs24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Fs24spezifisch ähnelt.
        /// </summary>
        internal static string EELBilanz_Fs24spezifisch {
            get {
                return ResourceManager.GetString("EELBilanz_Fs24spezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Fsx ähnelt.
        /// </summary>
        internal static string EELBilanz_Fsx {
            get {
                return ResourceManager.GetString("EELBilanz_Fsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Fsxspezifisch ähnelt.
        /// </summary>
        internal static string EELBilanz_Fsxspezifisch {
            get {
                return ResourceManager.GetString("EELBilanz_Fsxspezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Ft24 ähnelt.
        /// </summary>
        internal static string EELBilanz_Ft24 {
            get {
                return ResourceManager.GetString("EELBilanz_Ft24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Ft24spezifisch ähnelt.
        /// </summary>
        internal static string EELBilanz_Ft24spezifisch {
            get {
                return ResourceManager.GetString("EELBilanz_Ft24spezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_IDRechenlauf ähnelt.
        /// </summary>
        internal static string EELBilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("EELBilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_IDStoffgroesse ähnelt.
        /// </summary>
        internal static string EELBilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("EELBilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_MaxNiederschlagsbedingtesFremdwasser ähnelt.
        /// </summary>
        internal static string EELBilanz_MaxNiederschlagsbedingtesFremdwasser {
            get {
                return ResourceManager.GetString("EELBilanz_MaxNiederschlagsbedingtesFremdwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Prozesstyp ähnelt.
        /// </summary>
        internal static string EELBilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("EELBilanz_Prozesstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Qf24 ähnelt.
        /// </summary>
        internal static string EELBilanz_Qf24 {
            get {
                return ResourceManager.GetString("EELBilanz_Qf24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Qf24spezifisch ähnelt.
        /// </summary>
        internal static string EELBilanz_Qf24spezifisch {
            get {
                return ResourceManager.GetString("EELBilanz_Qf24spezifisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Qs24 ähnelt.
        /// </summary>
        internal static string EELBilanz_Qs24 {
            get {
                return ResourceManager.GetString("EELBilanz_Qs24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Qsx ähnelt.
        /// </summary>
        internal static string EELBilanz_Qsx {
            get {
                return ResourceManager.GetString("EELBilanz_Qsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Qt24 ähnelt.
        /// </summary>
        internal static string EELBilanz_Qt24 {
            get {
                return ResourceManager.GetString("EELBilanz_Qt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Qtx ähnelt.
        /// </summary>
        internal static string EELBilanz_Qtx {
            get {
                return ResourceManager.GetString("EELBilanz_Qtx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_SFMW ähnelt.
        /// </summary>
        internal static string EELBilanz_SFMW {
            get {
                return ResourceManager.GetString("EELBilanz_SFMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_SFNFW ähnelt.
        /// </summary>
        internal static string EELBilanz_SFNFW {
            get {
                return ResourceManager.GetString("EELBilanz_SFNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_SFT ähnelt.
        /// </summary>
        internal static string EELBilanz_SFT {
            get {
                return ResourceManager.GetString("EELBilanz_SFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_SFTZeitreihe ähnelt.
        /// </summary>
        internal static string EELBilanz_SFTZeitreihe {
            get {
                return ResourceManager.GetString("EELBilanz_SFTZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Simulationstyp ähnelt.
        /// </summary>
        internal static string EELBilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("EELBilanz_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Stoffgroesse ähnelt.
        /// </summary>
        internal static string EELBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("EELBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Typ ähnelt.
        /// </summary>
        internal static string EELBilanz_Typ {
            get {
                return ResourceManager.GetString("EELBilanz_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_VQMW ähnelt.
        /// </summary>
        internal static string EELBilanz_VQMW {
            get {
                return ResourceManager.GetString("EELBilanz_VQMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_VQNFW ähnelt.
        /// </summary>
        internal static string EELBilanz_VQNFW {
            get {
                return ResourceManager.GetString("EELBilanz_VQNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_VQT ähnelt.
        /// </summary>
        internal static string EELBilanz_VQT {
            get {
                return ResourceManager.GetString("EELBilanz_VQT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_VQZeitreihe ähnelt.
        /// </summary>
        internal static string EELBilanz_VQZeitreihe {
            get {
                return ResourceManager.GetString("EELBilanz_VQZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_Wasserverbrauch ähnelt.
        /// </summary>
        internal static string EELBilanz_Wasserverbrauch {
            get {
                return ResourceManager.GetString("EELBilanz_Wasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELBilanz_X ähnelt.
        /// </summary>
        internal static string EELBilanz_X {
            get {
                return ResourceManager.GetString("EELBilanz_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_Bezeichnung ähnelt.
        /// </summary>
        internal static string EELJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("EELJahr_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_CMW ähnelt.
        /// </summary>
        internal static string EELJahr_CMW {
            get {
                return ResourceManager.GetString("EELJahr_CMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_CNFW ähnelt.
        /// </summary>
        internal static string EELJahr_CNFW {
            get {
                return ResourceManager.GetString("EELJahr_CNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_CT ähnelt.
        /// </summary>
        internal static string EELJahr_CT {
            get {
                return ResourceManager.GetString("EELJahr_CT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_CZeitreihe ähnelt.
        /// </summary>
        internal static string EELJahr_CZeitreihe {
            get {
                return ResourceManager.GetString("EELJahr_CZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_ID ähnelt.
        /// </summary>
        internal static string EELJahr_ID {
            get {
                return ResourceManager.GetString("EELJahr_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_IDRechenlauf ähnelt.
        /// </summary>
        internal static string EELJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("EELJahr_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_IDStoffgroesse ähnelt.
        /// </summary>
        internal static string EELJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("EELJahr_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_Jahr ähnelt.
        /// </summary>
        internal static string EELJahr_Jahr {
            get {
                return ResourceManager.GetString("EELJahr_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_SFMW ähnelt.
        /// </summary>
        internal static string EELJahr_SFMW {
            get {
                return ResourceManager.GetString("EELJahr_SFMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_SFNFW ähnelt.
        /// </summary>
        internal static string EELJahr_SFNFW {
            get {
                return ResourceManager.GetString("EELJahr_SFNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_SFT ähnelt.
        /// </summary>
        internal static string EELJahr_SFT {
            get {
                return ResourceManager.GetString("EELJahr_SFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_SFTZeitreihe ähnelt.
        /// </summary>
        internal static string EELJahr_SFTZeitreihe {
            get {
                return ResourceManager.GetString("EELJahr_SFTZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_Simulationstyp ähnelt.
        /// </summary>
        internal static string EELJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("EELJahr_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_Stoffgroesse ähnelt.
        /// </summary>
        internal static string EELJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("EELJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_Typ ähnelt.
        /// </summary>
        internal static string EELJahr_Typ {
            get {
                return ResourceManager.GetString("EELJahr_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_VQMW ähnelt.
        /// </summary>
        internal static string EELJahr_VQMW {
            get {
                return ResourceManager.GetString("EELJahr_VQMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_VQNFW ähnelt.
        /// </summary>
        internal static string EELJahr_VQNFW {
            get {
                return ResourceManager.GetString("EELJahr_VQNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_VQT ähnelt.
        /// </summary>
        internal static string EELJahr_VQT {
            get {
                return ResourceManager.GetString("EELJahr_VQT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELJahr_VQZeitreihe ähnelt.
        /// </summary>
        internal static string EELJahr_VQZeitreihe {
            get {
                return ResourceManager.GetString("EELJahr_VQZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_Bezeichnung ähnelt.
        /// </summary>
        internal static string EELLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("EELLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_CMW ähnelt.
        /// </summary>
        internal static string EELLFZ_CMW {
            get {
                return ResourceManager.GetString("EELLFZ_CMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_CNFW ähnelt.
        /// </summary>
        internal static string EELLFZ_CNFW {
            get {
                return ResourceManager.GetString("EELLFZ_CNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_CT ähnelt.
        /// </summary>
        internal static string EELLFZ_CT {
            get {
                return ResourceManager.GetString("EELLFZ_CT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_CZeitreihe ähnelt.
        /// </summary>
        internal static string EELLFZ_CZeitreihe {
            get {
                return ResourceManager.GetString("EELLFZ_CZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_ID ähnelt.
        /// </summary>
        internal static string EELLFZ_ID {
            get {
                return ResourceManager.GetString("EELLFZ_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_IDRechenlauf ähnelt.
        /// </summary>
        internal static string EELLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("EELLFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_IDStoffgroesse ähnelt.
        /// </summary>
        internal static string EELLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("EELLFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_SFMW ähnelt.
        /// </summary>
        internal static string EELLFZ_SFMW {
            get {
                return ResourceManager.GetString("EELLFZ_SFMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_SFNFW ähnelt.
        /// </summary>
        internal static string EELLFZ_SFNFW {
            get {
                return ResourceManager.GetString("EELLFZ_SFNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_SFT ähnelt.
        /// </summary>
        internal static string EELLFZ_SFT {
            get {
                return ResourceManager.GetString("EELLFZ_SFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_SFTZeitreihe ähnelt.
        /// </summary>
        internal static string EELLFZ_SFTZeitreihe {
            get {
                return ResourceManager.GetString("EELLFZ_SFTZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_Simulationstyp ähnelt.
        /// </summary>
        internal static string EELLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("EELLFZ_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_Stoffgroesse ähnelt.
        /// </summary>
        internal static string EELLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("EELLFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_Typ ähnelt.
        /// </summary>
        internal static string EELLFZ_Typ {
            get {
                return ResourceManager.GetString("EELLFZ_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_VQMW ähnelt.
        /// </summary>
        internal static string EELLFZ_VQMW {
            get {
                return ResourceManager.GetString("EELLFZ_VQMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_VQNFW ähnelt.
        /// </summary>
        internal static string EELLFZ_VQNFW {
            get {
                return ResourceManager.GetString("EELLFZ_VQNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_VQT ähnelt.
        /// </summary>
        internal static string EELLFZ_VQT {
            get {
                return ResourceManager.GetString("EELLFZ_VQT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELLFZ_VQZeitreihe ähnelt.
        /// </summary>
        internal static string EELLFZ_VQZeitreihe {
            get {
                return ResourceManager.GetString("EELLFZ_VQZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_Bezeichnung ähnelt.
        /// </summary>
        internal static string EELMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("EELMJW_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_CMW ähnelt.
        /// </summary>
        internal static string EELMJW_CMW {
            get {
                return ResourceManager.GetString("EELMJW_CMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_CNFW ähnelt.
        /// </summary>
        internal static string EELMJW_CNFW {
            get {
                return ResourceManager.GetString("EELMJW_CNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_CT ähnelt.
        /// </summary>
        internal static string EELMJW_CT {
            get {
                return ResourceManager.GetString("EELMJW_CT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_CZeitreihe ähnelt.
        /// </summary>
        internal static string EELMJW_CZeitreihe {
            get {
                return ResourceManager.GetString("EELMJW_CZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_ID ähnelt.
        /// </summary>
        internal static string EELMJW_ID {
            get {
                return ResourceManager.GetString("EELMJW_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_IDRechenlauf ähnelt.
        /// </summary>
        internal static string EELMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("EELMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_IDStoffgroesse ähnelt.
        /// </summary>
        internal static string EELMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("EELMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_SFMW ähnelt.
        /// </summary>
        internal static string EELMJW_SFMW {
            get {
                return ResourceManager.GetString("EELMJW_SFMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_SFNFW ähnelt.
        /// </summary>
        internal static string EELMJW_SFNFW {
            get {
                return ResourceManager.GetString("EELMJW_SFNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_SFT ähnelt.
        /// </summary>
        internal static string EELMJW_SFT {
            get {
                return ResourceManager.GetString("EELMJW_SFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_SFTZeitreihe ähnelt.
        /// </summary>
        internal static string EELMJW_SFTZeitreihe {
            get {
                return ResourceManager.GetString("EELMJW_SFTZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_Simulationstyp ähnelt.
        /// </summary>
        internal static string EELMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("EELMJW_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_Stoffgroesse ähnelt.
        /// </summary>
        internal static string EELMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("EELMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_Typ ähnelt.
        /// </summary>
        internal static string EELMJW_Typ {
            get {
                return ResourceManager.GetString("EELMJW_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_VQMW ähnelt.
        /// </summary>
        internal static string EELMJW_VQMW {
            get {
                return ResourceManager.GetString("EELMJW_VQMW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_VQNFW ähnelt.
        /// </summary>
        internal static string EELMJW_VQNFW {
            get {
                return ResourceManager.GetString("EELMJW_VQNFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_VQT ähnelt.
        /// </summary>
        internal static string EELMJW_VQT {
            get {
                return ResourceManager.GetString("EELMJW_VQT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EELMJW_VQZeitreihe ähnelt.
        /// </summary>
        internal static string EELMJW_VQZeitreihe {
            get {
                return ResourceManager.GetString("EELMJW_VQZeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei ähnelt.
        /// </summary>
        internal static string Ei {
            get {
                return ResourceManager.GetString("Ei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einflussgrößen ähnelt.
        /// </summary>
        internal static string Einflussgroessen {
            get {
                return ResourceManager.GetString("Einflussgroessen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiname Eingabedatei ähnelt.
        /// </summary>
        internal static string Eingabedatei {
            get {
                return ResourceManager.GetString("Eingabedatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingabewerte ähnelt.
        /// </summary>
        internal static string Eingabewerte {
            get {
                return ResourceManager.GetString("Eingabewerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        internal static string Einheit {
            get {
                return ResourceManager.GetString("Einheit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_Beschreibung ähnelt.
        /// </summary>
        internal static string Einleitstelle_Beschreibung {
            get {
                return ResourceManager.GetString("Einleitstelle_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_Bestand ähnelt.
        /// </summary>
        internal static string Einleitstelle_Bestand {
            get {
                return ResourceManager.GetString("Einleitstelle_Bestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_Bezeichnung ähnelt.
        /// </summary>
        internal static string Einleitstelle_Bezeichnung {
            get {
                return ResourceManager.GetString("Einleitstelle_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_Gebiet ähnelt.
        /// </summary>
        internal static string Einleitstelle_Gebiet {
            get {
                return ResourceManager.GetString("Einleitstelle_Gebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_GKKHoch ähnelt.
        /// </summary>
        internal static string Einleitstelle_GKKHoch {
            get {
                return ResourceManager.GetString("Einleitstelle_GKKHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_GKKRechts ähnelt.
        /// </summary>
        internal static string Einleitstelle_GKKRechts {
            get {
                return ResourceManager.GetString("Einleitstelle_GKKRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_ID ähnelt.
        /// </summary>
        internal static string Einleitstelle_ID {
            get {
                return ResourceManager.GetString("Einleitstelle_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_IDGebiet ähnelt.
        /// </summary>
        internal static string Einleitstelle_IDGebiet {
            get {
                return ResourceManager.GetString("Einleitstelle_IDGebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_IDRechenlauf ähnelt.
        /// </summary>
        internal static string Einleitstelle_IDRechenlauf {
            get {
                return ResourceManager.GetString("Einleitstelle_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_IDZiel ähnelt.
        /// </summary>
        internal static string Einleitstelle_IDZiel {
            get {
                return ResourceManager.GetString("Einleitstelle_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_mNN ähnelt.
        /// </summary>
        internal static string Einleitstelle_mNN {
            get {
                return ResourceManager.GetString("Einleitstelle_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_Simulationstyp ähnelt.
        /// </summary>
        internal static string Einleitstelle_Simulationstyp {
            get {
                return ResourceManager.GetString("Einleitstelle_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_SohlhoeheTiefpunkt ähnelt.
        /// </summary>
        internal static string Einleitstelle_SohlhoeheTiefpunkt {
            get {
                return ResourceManager.GetString("Einleitstelle_SohlhoeheTiefpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_Typ ähnelt.
        /// </summary>
        internal static string Einleitstelle_Typ {
            get {
                return ResourceManager.GetString("Einleitstelle_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitstelle_Ziel ähnelt.
        /// </summary>
        internal static string Einleitstelle_Ziel {
            get {
                return ResourceManager.GetString("Einleitstelle_Ziel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau ähnelt.
        /// </summary>
        internal static string Einstau {
            get {
                return ResourceManager.GetString("Einstau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau_Bauwerk ähnelt.
        /// </summary>
        internal static string Einstau_Bauwerk {
            get {
                return ResourceManager.GetString("Einstau_Bauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau_Beginn ähnelt.
        /// </summary>
        internal static string Einstau_Beginn {
            get {
                return ResourceManager.GetString("Einstau_Beginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau_Haeufigkeit ähnelt.
        /// </summary>
        internal static string Einstau_Haeufigkeit {
            get {
                return ResourceManager.GetString("Einstau_Haeufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau_IDBauwerk ähnelt.
        /// </summary>
        internal static string Einstau_IDBauwerk {
            get {
                return ResourceManager.GetString("Einstau_IDBauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstau_IDRechenlauf ähnelt.
        /// </summary>
        internal static string Einstau_IDRechenlauf {
            get {
                return ResourceManager.GetString("Einstau_IDRechenlauf", resourceCulture);
            }
        }
    }
}
