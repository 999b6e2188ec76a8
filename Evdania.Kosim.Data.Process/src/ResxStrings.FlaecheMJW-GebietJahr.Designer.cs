namespace Evdania.Kosim.Data.Process {
    internal partial class ResxStrings {
        
        internal static string FlaecheMJW_CrzuFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Flaechentyp {
            get {
                return ResourceManager.GetString("FlaecheMJW_Flaechentyp", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_FlaechentypAsString {
            get {
                return ResourceManager.GetString("FlaecheMJW_FlaechentypAsString", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ID {
            get {
                return ResourceManager.GetString("FlaecheMJW_ID", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_IDNiederschlagProzessMJW {
            get {
                return ResourceManager.GetString("FlaecheMJW_IDNiederschlagProzessMJW", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("FlaecheMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("FlaecheMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_NBrutto {
            get {
                return ResourceManager.GetString("FlaecheMJW_NBrutto", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_NiederschlagProzessMJW {
            get {
                return ResourceManager.GetString("FlaecheMJW_NiederschlagProzessMJW", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_NNetto {
            get {
                return ResourceManager.GetString("FlaecheMJW_NNetto", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFFehlerBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFFehlerBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFFehlerDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFFehlerDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFFehlerInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFFehlerInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrab {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrab", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrabBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrabBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrabDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrabDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrabInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrabInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrs {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrs", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzu {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzu", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_SFrzuOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_SFrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("FlaecheMJW_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("FlaecheMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Typ {
            get {
                return ResourceManager.GetString("FlaecheMJW_Typ", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_TypZuflussOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_TypZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_VOLFehlerBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_VOLFehlerBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_VOLFehlerDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_VOLFehlerDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_VOLFehlerInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_VOLFehlerInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_VQR {
            get {
                return ResourceManager.GetString("FlaecheMJW_VQR", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_VQRBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_VQRBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_VQRDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_VQRDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_VQRInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_VQRInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Zufluss {
            get {
                return ResourceManager.GetString("FlaecheMJW_Zufluss", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_ZuflussOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_ZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string Fliesszeiten {
            get {
                return ResourceManager.GetString("Fliesszeiten", resourceCulture);
            }
        }
        
        internal static string Gebiet_Beschreibung {
            get {
                return ResourceManager.GetString("Gebiet_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Gebiet_Bestand {
            get {
                return ResourceManager.GetString("Gebiet_Bestand", resourceCulture);
            }
        }
        
        internal static string Gebiet_Bezeichnung {
            get {
                return ResourceManager.GetString("Gebiet_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Gebiet_Bilanz {
            get {
                return ResourceManager.GetString("Gebiet_Bilanz", resourceCulture);
            }
        }
        
        internal static string Gebiet_Ct {
            get {
                return ResourceManager.GetString("Gebiet_Ct", resourceCulture);
            }
        }
        
        internal static string Gebiet_EinwohnerJeHektar {
            get {
                return ResourceManager.GetString("Gebiet_EinwohnerJeHektar", resourceCulture);
            }
        }
        
        internal static string Gebiet_Einwohnerwerte {
            get {
                return ResourceManager.GetString("Gebiet_Einwohnerwerte", resourceCulture);
            }
        }
        
        internal static string Gebiet_FlaecheBef {
            get {
                return ResourceManager.GetString("Gebiet_FlaecheBef", resourceCulture);
            }
        }
        
        internal static string Gebiet_FlaecheGes {
            get {
                return ResourceManager.GetString("Gebiet_FlaecheGes", resourceCulture);
            }
        }
        
        internal static string Gebiet_FlaecheNat {
            get {
                return ResourceManager.GetString("Gebiet_FlaecheNat", resourceCulture);
            }
        }
        
        internal static string Gebiet_FlaecheTeilbef {
            get {
                return ResourceManager.GetString("Gebiet_FlaecheTeilbef", resourceCulture);
            }
        }
        
        internal static string Gebiet_FlaecheUnbef {
            get {
                return ResourceManager.GetString("Gebiet_FlaecheUnbef", resourceCulture);
            }
        }
        
        internal static string Gebiet_Fs24 {
            get {
                return ResourceManager.GetString("Gebiet_Fs24", resourceCulture);
            }
        }
        
        internal static string Gebiet_Fs24spezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Fs24spezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Fsx {
            get {
                return ResourceManager.GetString("Gebiet_Fsx", resourceCulture);
            }
        }
        
        internal static string Gebiet_Fsxspezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Fsxspezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Ft24 {
            get {
                return ResourceManager.GetString("Gebiet_Ft24", resourceCulture);
            }
        }
        
        internal static string Gebiet_Ft24spezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Ft24spezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Gebietstyp {
            get {
                return ResourceManager.GetString("Gebiet_Gebietstyp", resourceCulture);
            }
        }
        
        internal static string Gebiet_GebietstypAsString {
            get {
                return ResourceManager.GetString("Gebiet_GebietstypAsString", resourceCulture);
            }
        }
        
        internal static string Gebiet_ID {
            get {
                return ResourceManager.GetString("Gebiet_ID", resourceCulture);
            }
        }
        
        internal static string Gebiet_IDRechenlauf {
            get {
                return ResourceManager.GetString("Gebiet_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string Gebiet_IDStoffgroesse {
            get {
                return ResourceManager.GetString("Gebiet_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string Gebiet_IDTWAbflussspende {
            get {
                return ResourceManager.GetString("Gebiet_IDTWAbflussspende", resourceCulture);
            }
        }
        
        internal static string Gebiet_Jahr {
            get {
                return ResourceManager.GetString("Gebiet_Jahr", resourceCulture);
            }
        }
        
        internal static string Gebiet_LFZ {
            get {
                return ResourceManager.GetString("Gebiet_LFZ", resourceCulture);
            }
        }
        
        internal static string Gebiet_MaxNiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("Gebiet_MaxNiederschlagsbedingtesFW", resourceCulture);
            }
        }
        
        internal static string Gebiet_MaxNiederschlagsbedingtesFWspezifisch {
            get {
                return ResourceManager.GetString("Gebiet_MaxNiederschlagsbedingtesFWspezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_MJW {
            get {
                return ResourceManager.GetString("Gebiet_MJW", resourceCulture);
            }
        }
        
        internal static string Gebiet_Neigungsgruppe {
            get {
                return ResourceManager.GetString("Gebiet_Neigungsgruppe", resourceCulture);
            }
        }
        
        internal static string Gebiet_NiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("Gebiet_NiederschlagsbedingtesFW", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qf24 {
            get {
                return ResourceManager.GetString("Gebiet_Qf24", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qf24spezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Qf24spezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qs24 {
            get {
                return ResourceManager.GetString("Gebiet_Qs24", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qs24spezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Qs24spezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qsx {
            get {
                return ResourceManager.GetString("Gebiet_Qsx", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qsxspezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Qsxspezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qt24 {
            get {
                return ResourceManager.GetString("Gebiet_Qt24", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qt24spezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Qt24spezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qtx {
            get {
                return ResourceManager.GetString("Gebiet_Qtx", resourceCulture);
            }
        }
        
        internal static string Gebiet_Qtxspezifisch {
            get {
                return ResourceManager.GetString("Gebiet_Qtxspezifisch", resourceCulture);
            }
        }
        
        internal static string Gebiet_Simulationstyp {
            get {
                return ResourceManager.GetString("Gebiet_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string Gebiet_Stoffgroesse {
            get {
                return ResourceManager.GetString("Gebiet_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string Gebiet_TWAbflussspende {
            get {
                return ResourceManager.GetString("Gebiet_TWAbflussspende", resourceCulture);
            }
        }
        
        internal static string Gebiet_Typ {
            get {
                return ResourceManager.GetString("Gebiet_Typ", resourceCulture);
            }
        }
        
        internal static string Gebiet_X {
            get {
                return ResourceManager.GetString("Gebiet_X", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CMW {
            get {
                return ResourceManager.GetString("GebietBilanz_CMW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CNFW {
            get {
                return ResourceManager.GetString("GebietBilanz_CNFW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CRbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_CRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CRgesamt {
            get {
                return ResourceManager.GetString("GebietBilanz_CRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CRnatuerlich {
            get {
                return ResourceManager.GetString("GebietBilanz_CRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_CRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CRunbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_CRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CT {
            get {
                return ResourceManager.GetString("GebietBilanz_CT", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_CtBestand {
            get {
                return ResourceManager.GetString("GebietBilanz_CtBestand", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_EinwohnerJeHektar {
            get {
                return ResourceManager.GetString("GebietBilanz_EinwohnerJeHektar", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Einwohnerwerte {
            get {
                return ResourceManager.GetString("GebietBilanz_Einwohnerwerte", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_FlaecheBef {
            get {
                return ResourceManager.GetString("GebietBilanz_FlaecheBef", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_FlaecheGes {
            get {
                return ResourceManager.GetString("GebietBilanz_FlaecheGes", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_FlaecheNat {
            get {
                return ResourceManager.GetString("GebietBilanz_FlaecheNat", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_FlaecheTeilbef {
            get {
                return ResourceManager.GetString("GebietBilanz_FlaecheTeilbef", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_FlaecheUnbef {
            get {
                return ResourceManager.GetString("GebietBilanz_FlaecheUnbef", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Fs24 {
            get {
                return ResourceManager.GetString("GebietBilanz_Fs24", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Fs24spezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Fs24spezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Fsx {
            get {
                return ResourceManager.GetString("GebietBilanz_Fsx", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Fsxspezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Fsxspezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Ft24 {
            get {
                return ResourceManager.GetString("GebietBilanz_Ft24", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Ft24spezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Ft24spezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Gebietstyp {
            get {
                return ResourceManager.GetString("GebietBilanz_Gebietstyp", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("GebietBilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("GebietBilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_MaxNiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("GebietBilanz_MaxNiederschlagsbedingtesFW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_MaxNiederschlagsbedingtesFWspezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_MaxNiederschlagsbedingtesFWspezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Neigungsgruppe {
            get {
                return ResourceManager.GetString("GebietBilanz_Neigungsgruppe", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_NFW {
            get {
                return ResourceManager.GetString("GebietBilanz_NFW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_NiederschlagsbedingtesFW {
            get {
                return ResourceManager.GetString("GebietBilanz_NiederschlagsbedingtesFW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("GebietBilanz_Prozesstyp", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qf24 {
            get {
                return ResourceManager.GetString("GebietBilanz_Qf24", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qf24spezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Qf24spezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qs24 {
            get {
                return ResourceManager.GetString("GebietBilanz_Qs24", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qs24spezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Qs24spezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qsx {
            get {
                return ResourceManager.GetString("GebietBilanz_Qsx", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qsxspezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Qsxspezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qt24 {
            get {
                return ResourceManager.GetString("GebietBilanz_Qt24", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qt24spezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Qt24spezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qtx {
            get {
                return ResourceManager.GetString("GebietBilanz_Qtx", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Qtxspezifisch {
            get {
                return ResourceManager.GetString("GebietBilanz_Qtxspezifisch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFMW {
            get {
                return ResourceManager.GetString("GebietBilanz_SFMW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFNFW {
            get {
                return ResourceManager.GetString("GebietBilanz_SFNFW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFRbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_SFRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFRgesamt {
            get {
                return ResourceManager.GetString("GebietBilanz_SFRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFRnatuerlich {
            get {
                return ResourceManager.GetString("GebietBilanz_SFRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_SFRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFRunbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_SFRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_SFT {
            get {
                return ResourceManager.GetString("GebietBilanz_SFT", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("GebietBilanz_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("GebietBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Typ {
            get {
                return ResourceManager.GetString("GebietBilanz_Typ", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_VQMW {
            get {
                return ResourceManager.GetString("GebietBilanz_VQMW", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_VQRbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_VQRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_VQRgesamt {
            get {
                return ResourceManager.GetString("GebietBilanz_VQRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_VQRnatuerlich {
            get {
                return ResourceManager.GetString("GebietBilanz_VQRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_VQRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_VQRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_VQRunbefestigt {
            get {
                return ResourceManager.GetString("GebietBilanz_VQRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_VQT {
            get {
                return ResourceManager.GetString("GebietBilanz_VQT", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_Wasserverbrauch {
            get {
                return ResourceManager.GetString("GebietBilanz_Wasserverbrauch", resourceCulture);
            }
        }
        
        internal static string GebietBilanz_X {
            get {
                return ResourceManager.GetString("GebietBilanz_X", resourceCulture);
            }
        }
        
        internal static string Gebiete {
            get {
                return ResourceManager.GetString("Gebiete", resourceCulture);
            }
        }
        
        internal static string Gebiete_PDF {
            get {
                return ResourceManager.GetString("Gebiete_PDF", resourceCulture);
            }
        }
        
        internal static string GebietJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("GebietJahr_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CMW {
            get {
                return ResourceManager.GetString("GebietJahr_CMW", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CNFW {
            get {
                return ResourceManager.GetString("GebietJahr_CNFW", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CRbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_CRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CRgesamt {
            get {
                return ResourceManager.GetString("GebietJahr_CRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CRnatuerlich {
            get {
                return ResourceManager.GetString("GebietJahr_CRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_CRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CRunbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_CRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_CT {
            get {
                return ResourceManager.GetString("GebietJahr_CT", resourceCulture);
            }
        }
        
        internal static string GebietJahr_Gebietstyp {
            get {
                return ResourceManager.GetString("GebietJahr_Gebietstyp", resourceCulture);
            }
        }
        
        internal static string GebietJahr_GebietstypAsString {
            get {
                return ResourceManager.GetString("GebietJahr_GebietstypAsString", resourceCulture);
            }
        }
        
        internal static string GebietJahr_ID {
            get {
                return ResourceManager.GetString("GebietJahr_ID", resourceCulture);
            }
        }
        
        internal static string GebietJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("GebietJahr_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string GebietJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("GebietJahr_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietJahr_Jahr {
            get {
                return ResourceManager.GetString("GebietJahr_Jahr", resourceCulture);
            }
        }
        
        internal static string GebietJahr_NFW {
            get {
                return ResourceManager.GetString("GebietJahr_NFW", resourceCulture);
            }
        }
        
        internal static string GebietJahr_SFMW {
            get {
                return ResourceManager.GetString("GebietJahr_SFMW", resourceCulture);
            }
        }
        
        internal static string GebietJahr_SFNFW {
            get {
                return ResourceManager.GetString("GebietJahr_SFNFW", resourceCulture);
            }
        }
        
        internal static string GebietJahr_SFRbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_SFRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_SFRgesamt {
            get {
                return ResourceManager.GetString("GebietJahr_SFRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_SFRnatuerlich {
            get {
                return ResourceManager.GetString("GebietJahr_SFRnatuerlich", resourceCulture);
            }
        }
    }
}
