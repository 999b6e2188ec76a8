namespace Evdania.Kosim.Data.Process
{
    internal partial class ResxStrings {
        
        internal static string FlaecheBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("FlaecheBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_Typ {
            get {
                return ResourceManager.GetString("FlaecheBilanz_Typ", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_VOLFehlerBasis {
            get {
                return ResourceManager.GetString("FlaecheBilanz_VOLFehlerBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_VOLFehlerDirekt {
            get {
                return ResourceManager.GetString("FlaecheBilanz_VOLFehlerDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_VOLFehlerInterflow {
            get {
                return ResourceManager.GetString("FlaecheBilanz_VOLFehlerInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_VQR {
            get {
                return ResourceManager.GetString("FlaecheBilanz_VQR", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_VQRBasis {
            get {
                return ResourceManager.GetString("FlaecheBilanz_VQRBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_VQRDirekt {
            get {
                return ResourceManager.GetString("FlaecheBilanz_VQRDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_VQRInterflow {
            get {
                return ResourceManager.GetString("FlaecheBilanz_VQRInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_Zufluss {
            get {
                return ResourceManager.GetString("FlaecheBilanz_Zufluss", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussBasis {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussDirekt {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussFlaeche {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussInterflow {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheBilanz_ZuflussOberhalb {
            get {
                return ResourceManager.GetString("FlaecheBilanz_ZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("FlaecheJahr_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Crab {
            get {
                return ResourceManager.GetString("FlaecheJahr_Crab", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrabBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrabBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrabDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrabDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrabInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrabInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Crzu {
            get {
                return ResourceManager.GetString("FlaecheJahr_Crzu", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_CrzuOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_CrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Flaechentyp {
            get {
                return ResourceManager.GetString("FlaecheJahr_Flaechentyp", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_FlaechentypAsString {
            get {
                return ResourceManager.GetString("FlaecheJahr_FlaechentypAsString", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ID {
            get {
                return ResourceManager.GetString("FlaecheJahr_ID", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_IDNiederschlagProzessJahr {
            get {
                return ResourceManager.GetString("FlaecheJahr_IDNiederschlagProzessJahr", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("FlaecheJahr_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("FlaecheJahr_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Jahr {
            get {
                return ResourceManager.GetString("FlaecheJahr_Jahr", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_NBrutto {
            get {
                return ResourceManager.GetString("FlaecheJahr_NBrutto", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_NiederschlagProzessJahr {
            get {
                return ResourceManager.GetString("FlaecheJahr_NiederschlagProzessJahr", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_NNetto {
            get {
                return ResourceManager.GetString("FlaecheJahr_NNetto", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFFehlerBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFFehlerBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFFehlerDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFFehlerDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFFehlerInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFFehlerInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrab {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrab", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrabBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrabBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrabDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrabDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrabInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrabInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrs {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrs", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzu {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzu", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_SFrzuOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_SFrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("FlaecheJahr_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("FlaecheJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Typ {
            get {
                return ResourceManager.GetString("FlaecheJahr_Typ", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_TypZuflussOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_TypZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_VOLFehlerBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_VOLFehlerBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_VOLFehlerDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_VOLFehlerDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_VOLFehlerInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_VOLFehlerInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_VQR {
            get {
                return ResourceManager.GetString("FlaecheJahr_VQR", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_VQRBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_VQRBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_VQRDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_VQRDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_VQRInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_VQRInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_Zufluss {
            get {
                return ResourceManager.GetString("FlaecheJahr_Zufluss", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussBasis {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussDirekt {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussInterflow {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheJahr_ZuflussOberhalb {
            get {
                return ResourceManager.GetString("FlaecheJahr_ZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Crab {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Crab", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrabBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrabBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrabDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrabDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrabInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrabInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Crzu {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Crzu", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_CrzuOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_CrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Flaechentyp {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Flaechentyp", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_FlaechentypAsString {
            get {
                return ResourceManager.GetString("FlaecheLFZ_FlaechentypAsString", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ID {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ID", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_IDNiederschlagProzessLFZ {
            get {
                return ResourceManager.GetString("FlaecheLFZ_IDNiederschlagProzessLFZ", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("FlaecheLFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("FlaecheLFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_NBrutto {
            get {
                return ResourceManager.GetString("FlaecheLFZ_NBrutto", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_NiederschlagProzessLFZ {
            get {
                return ResourceManager.GetString("FlaecheLFZ_NiederschlagProzessLFZ", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_NNetto {
            get {
                return ResourceManager.GetString("FlaecheLFZ_NNetto", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFFehlerBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFFehlerBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFFehlerDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFFehlerDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFFehlerInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFFehlerInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrab {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrab", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrabBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrabBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrabDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrabDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrabInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrabInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrs {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrs", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzu {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzu", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_SFrzuOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_SFrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Typ {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Typ", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_TypZuflussOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_TypZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_VOLFehlerBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_VOLFehlerBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_VOLFehlerDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_VOLFehlerDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_VOLFehlerInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_VOLFehlerInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_VQR {
            get {
                return ResourceManager.GetString("FlaecheLFZ_VQR", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_VQRBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_VQRBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_VQRDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_VQRDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_VQRInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_VQRInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_Zufluss {
            get {
                return ResourceManager.GetString("FlaecheLFZ_Zufluss", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussBasis {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussDirekt {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussInterflow {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussInterflowFlaeche {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussInterflowOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheLFZ_ZuflussOberhalb {
            get {
                return ResourceManager.GetString("FlaecheLFZ_ZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("FlaecheMJW_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Crab {
            get {
                return ResourceManager.GetString("FlaecheMJW_Crab", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrabBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrabBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrabDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrabDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrabInterflow {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrabInterflow", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_Crzu {
            get {
                return ResourceManager.GetString("FlaecheMJW_Crzu", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuBasis {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuBasis", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuBasisFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuBasisOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuDirekt {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuDirekt", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuDirektFlaeche {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string FlaecheMJW_CrzuDirektOberhalb {
            get {
                return ResourceManager.GetString("FlaecheMJW_CrzuDirektOberhalb", resourceCulture);
            }
        }
    }
}
