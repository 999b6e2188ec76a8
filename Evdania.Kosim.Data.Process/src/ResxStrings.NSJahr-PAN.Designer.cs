namespace Evdania.Kosim.Data.Process {
    internal partial class ResxStrings {
        
        internal static string NSJahr_PsiBasisOberhalb {
            get {
                return ResourceManager.GetString("NSJahr_PsiBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiDirekt {
            get {
                return ResourceManager.GetString("NSJahr_PsiDirekt", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiDirektFlaeche {
            get {
                return ResourceManager.GetString("NSJahr_PsiDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiDirektOberhalb {
            get {
                return ResourceManager.GetString("NSJahr_PsiDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiInfiltration {
            get {
                return ResourceManager.GetString("NSJahr_PsiInfiltration", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiInfiltrationFlaeche {
            get {
                return ResourceManager.GetString("NSJahr_PsiInfiltrationFlaeche", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiInfiltrationOberhalb {
            get {
                return ResourceManager.GetString("NSJahr_PsiInfiltrationOberhalb", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiInterflow {
            get {
                return ResourceManager.GetString("NSJahr_PsiInterflow", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiInterflowFlaeche {
            get {
                return ResourceManager.GetString("NSJahr_PsiInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiInterflowOberhalb {
            get {
                return ResourceManager.GetString("NSJahr_PsiInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string NSJahr_PsiVerdunstung {
            get {
                return ResourceManager.GetString("NSJahr_PsiVerdunstung", resourceCulture);
            }
        }
        
        internal static string NSJahr_Regenschreiber {
            get {
                return ResourceManager.GetString("NSJahr_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string NSJahr_SFrabBasis {
            get {
                return ResourceManager.GetString("NSJahr_SFrabBasis", resourceCulture);
            }
        }
        
        internal static string NSJahr_SFrabDirekt {
            get {
                return ResourceManager.GetString("NSJahr_SFrabDirekt", resourceCulture);
            }
        }
        
        internal static string NSJahr_SFrabFlaeche {
            get {
                return ResourceManager.GetString("NSJahr_SFrabFlaeche", resourceCulture);
            }
        }
        
        internal static string NSJahr_SFrabInterflow {
            get {
                return ResourceManager.GetString("NSJahr_SFrabInterflow", resourceCulture);
            }
        }
        
        internal static string NSJahr_SFrzuOberhalb {
            get {
                return ResourceManager.GetString("NSJahr_SFrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string NSJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("NSJahr_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string NSJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("NSJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string NSJahr_Typ {
            get {
                return ResourceManager.GetString("NSJahr_Typ", resourceCulture);
            }
        }
        
        internal static string NSJahr_TypAsString {
            get {
                return ResourceManager.GetString("NSJahr_TypAsString", resourceCulture);
            }
        }
        
        internal static string NSJahr_TypBelegung {
            get {
                return ResourceManager.GetString("NSJahr_TypBelegung", resourceCulture);
            }
        }
        
        internal static string NSJahr_TypBelegungAsString {
            get {
                return ResourceManager.GetString("NSJahr_TypBelegungAsString", resourceCulture);
            }
        }
        
        internal static string NSJahr_TypZuflussOberhalb {
            get {
                return ResourceManager.GetString("NSJahr_TypZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string NSJahr_Verdunstung {
            get {
                return ResourceManager.GetString("NSJahr_Verdunstung", resourceCulture);
            }
        }
        
        internal static string NSLFZ_Abflussbildung {
            get {
                return ResourceManager.GetString("NSLFZ_Abflussbildung", resourceCulture);
            }
        }
        
        internal static string NSLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("NSLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string NSLFZ_BilanzAbflussbildung {
            get {
                return ResourceManager.GetString("NSLFZ_BilanzAbflussbildung", resourceCulture);
            }
        }
        
        internal static string NSLFZ_CrBasis {
            get {
                return ResourceManager.GetString("NSLFZ_CrBasis", resourceCulture);
            }
        }
        
        internal static string NSLFZ_CrDirekt {
            get {
                return ResourceManager.GetString("NSLFZ_CrDirekt", resourceCulture);
            }
        }
        
        internal static string NSLFZ_CrFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_CrFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_CrInterflow {
            get {
                return ResourceManager.GetString("NSLFZ_CrInterflow", resourceCulture);
            }
        }
        
        internal static string NSLFZ_CrOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_CrOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_ID {
            get {
                return ResourceManager.GetString("NSLFZ_ID", resourceCulture);
            }
        }
        
        internal static string NSLFZ_IDAbflussbildung {
            get {
                return ResourceManager.GetString("NSLFZ_IDAbflussbildung", resourceCulture);
            }
        }
        
        internal static string NSLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("NSLFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string NSLFZ_IDRegenschreiber {
            get {
                return ResourceManager.GetString("NSLFZ_IDRegenschreiber", resourceCulture);
            }
        }
        
        internal static string NSLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("NSLFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NBrutto {
            get {
                return ResourceManager.GetString("NSLFZ_NBrutto", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NBruttoFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_NBruttoFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NBruttoOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_NBruttoOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoBasis {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoBasis", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoBasisFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoBasisOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoDirekt {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoDirekt", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoDirektFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoDirektOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoInfiltration {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoInfiltration", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoInfiltrationFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoInfiltrationFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoInfiltrationOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoInfiltrationOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoInterflow {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoInterflow", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoInterflowFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_NNettoInterflowOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_NNettoInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiBasis {
            get {
                return ResourceManager.GetString("NSLFZ_PsiBasis", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiBasisFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_PsiBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiBasisOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_PsiBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiDirekt {
            get {
                return ResourceManager.GetString("NSLFZ_PsiDirekt", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiDirektFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_PsiDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiDirektOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_PsiDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiInfiltration {
            get {
                return ResourceManager.GetString("NSLFZ_PsiInfiltration", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiInfiltrationFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_PsiInfiltrationFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiInfiltrationOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_PsiInfiltrationOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiInterflow {
            get {
                return ResourceManager.GetString("NSLFZ_PsiInterflow", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiInterflowFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_PsiInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiInterflowOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_PsiInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_PsiVerdunstung {
            get {
                return ResourceManager.GetString("NSLFZ_PsiVerdunstung", resourceCulture);
            }
        }
        
        internal static string NSLFZ_Regenschreiber {
            get {
                return ResourceManager.GetString("NSLFZ_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string NSLFZ_SFrabBasis {
            get {
                return ResourceManager.GetString("NSLFZ_SFrabBasis", resourceCulture);
            }
        }
        
        internal static string NSLFZ_SFrabDirekt {
            get {
                return ResourceManager.GetString("NSLFZ_SFrabDirekt", resourceCulture);
            }
        }
        
        internal static string NSLFZ_SFrabFlaeche {
            get {
                return ResourceManager.GetString("NSLFZ_SFrabFlaeche", resourceCulture);
            }
        }
        
        internal static string NSLFZ_SFrabInterflow {
            get {
                return ResourceManager.GetString("NSLFZ_SFrabInterflow", resourceCulture);
            }
        }
        
        internal static string NSLFZ_SFrzuOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_SFrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("NSLFZ_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string NSLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("NSLFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string NSLFZ_Typ {
            get {
                return ResourceManager.GetString("NSLFZ_Typ", resourceCulture);
            }
        }
        
        internal static string NSLFZ_TypAsString {
            get {
                return ResourceManager.GetString("NSLFZ_TypAsString", resourceCulture);
            }
        }
        
        internal static string NSLFZ_TypBelegung {
            get {
                return ResourceManager.GetString("NSLFZ_TypBelegung", resourceCulture);
            }
        }
        
        internal static string NSLFZ_TypBelegungAsString {
            get {
                return ResourceManager.GetString("NSLFZ_TypBelegungAsString", resourceCulture);
            }
        }
        
        internal static string NSLFZ_TypZuflussOberhalb {
            get {
                return ResourceManager.GetString("NSLFZ_TypZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string NSLFZ_Verdunstung {
            get {
                return ResourceManager.GetString("NSLFZ_Verdunstung", resourceCulture);
            }
        }
        
        internal static string NSMJW_Abflussbildung {
            get {
                return ResourceManager.GetString("NSMJW_Abflussbildung", resourceCulture);
            }
        }
        
        internal static string NSMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("NSMJW_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string NSMJW_BilanzAbflussbildung {
            get {
                return ResourceManager.GetString("NSMJW_BilanzAbflussbildung", resourceCulture);
            }
        }
        
        internal static string NSMJW_CrBasis {
            get {
                return ResourceManager.GetString("NSMJW_CrBasis", resourceCulture);
            }
        }
        
        internal static string NSMJW_CrDirekt {
            get {
                return ResourceManager.GetString("NSMJW_CrDirekt", resourceCulture);
            }
        }
        
        internal static string NSMJW_CrFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_CrFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_CrInterflow {
            get {
                return ResourceManager.GetString("NSMJW_CrInterflow", resourceCulture);
            }
        }
        
        internal static string NSMJW_CrOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_CrOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_ID {
            get {
                return ResourceManager.GetString("NSMJW_ID", resourceCulture);
            }
        }
        
        internal static string NSMJW_IDAbflussbildung {
            get {
                return ResourceManager.GetString("NSMJW_IDAbflussbildung", resourceCulture);
            }
        }
        
        internal static string NSMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("NSMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string NSMJW_IDRegenschreiber {
            get {
                return ResourceManager.GetString("NSMJW_IDRegenschreiber", resourceCulture);
            }
        }
        
        internal static string NSMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("NSMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string NSMJW_NBrutto {
            get {
                return ResourceManager.GetString("NSMJW_NBrutto", resourceCulture);
            }
        }
        
        internal static string NSMJW_NBruttoFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_NBruttoFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_NBruttoOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_NBruttoOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoBasis {
            get {
                return ResourceManager.GetString("NSMJW_NNettoBasis", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoBasisFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_NNettoBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoBasisOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_NNettoBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoDirekt {
            get {
                return ResourceManager.GetString("NSMJW_NNettoDirekt", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoDirektFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_NNettoDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoDirektOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_NNettoDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoInfiltration {
            get {
                return ResourceManager.GetString("NSMJW_NNettoInfiltration", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoInfiltrationFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_NNettoInfiltrationFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoInfiltrationOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_NNettoInfiltrationOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoInterflow {
            get {
                return ResourceManager.GetString("NSMJW_NNettoInterflow", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoInterflowFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_NNettoInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_NNettoInterflowOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_NNettoInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiBasis {
            get {
                return ResourceManager.GetString("NSMJW_PsiBasis", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiBasisFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_PsiBasisFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiBasisOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_PsiBasisOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiDirekt {
            get {
                return ResourceManager.GetString("NSMJW_PsiDirekt", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiDirektFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_PsiDirektFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiDirektOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_PsiDirektOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiInfiltration {
            get {
                return ResourceManager.GetString("NSMJW_PsiInfiltration", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiInfiltrationFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_PsiInfiltrationFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiInfiltrationOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_PsiInfiltrationOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiInterflow {
            get {
                return ResourceManager.GetString("NSMJW_PsiInterflow", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiInterflowFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_PsiInterflowFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiInterflowOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_PsiInterflowOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_PsiVerdunstung {
            get {
                return ResourceManager.GetString("NSMJW_PsiVerdunstung", resourceCulture);
            }
        }
        
        internal static string NSMJW_Regenschreiber {
            get {
                return ResourceManager.GetString("NSMJW_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string NSMJW_SFrabBasis {
            get {
                return ResourceManager.GetString("NSMJW_SFrabBasis", resourceCulture);
            }
        }
        
        internal static string NSMJW_SFrabDirekt {
            get {
                return ResourceManager.GetString("NSMJW_SFrabDirekt", resourceCulture);
            }
        }
        
        internal static string NSMJW_SFrabFlaeche {
            get {
                return ResourceManager.GetString("NSMJW_SFrabFlaeche", resourceCulture);
            }
        }
        
        internal static string NSMJW_SFrabInterflow {
            get {
                return ResourceManager.GetString("NSMJW_SFrabInterflow", resourceCulture);
            }
        }
        
        internal static string NSMJW_SFrzuOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_SFrzuOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("NSMJW_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string NSMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("NSMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string NSMJW_Typ {
            get {
                return ResourceManager.GetString("NSMJW_Typ", resourceCulture);
            }
        }
        
        internal static string NSMJW_TypAsString {
            get {
                return ResourceManager.GetString("NSMJW_TypAsString", resourceCulture);
            }
        }
        
        internal static string NSMJW_TypBelegung {
            get {
                return ResourceManager.GetString("NSMJW_TypBelegung", resourceCulture);
            }
        }
        
        internal static string NSMJW_TypBelegungAsString {
            get {
                return ResourceManager.GetString("NSMJW_TypBelegungAsString", resourceCulture);
            }
        }
        
        internal static string NSMJW_TypZuflussOberhalb {
            get {
                return ResourceManager.GetString("NSMJW_TypZuflussOberhalb", resourceCulture);
            }
        }
        
        internal static string NSMJW_Verdunstung {
            get {
                return ResourceManager.GetString("NSMJW_Verdunstung", resourceCulture);
            }
        }
        
        internal static string Oeffnenfehler {
            get {
                return ResourceManager.GetString("Oeffnenfehler", resourceCulture);
            }
        }
        
        internal static string PAB_Beschreibung {
            get {
                return ResourceManager.GetString("PAB_Beschreibung", resourceCulture);
            }
        }
        
        internal static string PAB_Bestand {
            get {
                return ResourceManager.GetString("PAB_Bestand", resourceCulture);
            }
        }
        
        internal static string PAB_Bezeichnung {
            get {
                return ResourceManager.GetString("PAB_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string PAB_CharakteristischeRegenspende {
            get {
                return ResourceManager.GetString("PAB_CharakteristischeRegenspende", resourceCulture);
            }
        }
        
        internal static string PAB_FaktorSpeicherkonstante {
            get {
                return ResourceManager.GetString("PAB_FaktorSpeicherkonstante", resourceCulture);
            }
        }
        
        internal static string PAB_Flaechentyp {
            get {
                return ResourceManager.GetString("PAB_Flaechentyp", resourceCulture);
            }
        }
        
        internal static string PAB_FlaechentypAsString {
            get {
                return ResourceManager.GetString("PAB_FlaechentypAsString", resourceCulture);
            }
        }
        
        internal static string PAB_ID {
            get {
                return ResourceManager.GetString("PAB_ID", resourceCulture);
            }
        }
        
        internal static string PAB_IDRechenlauf {
            get {
                return ResourceManager.GetString("PAB_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string PAB_IDVerdunstung {
            get {
                return ResourceManager.GetString("PAB_IDVerdunstung", resourceCulture);
            }
        }
        
        internal static string PAB_Parametersatztyp {
            get {
                return ResourceManager.GetString("PAB_Parametersatztyp", resourceCulture);
            }
        }
        
        internal static string PAB_ParametersatztypAsString {
            get {
                return ResourceManager.GetString("PAB_ParametersatztypAsString", resourceCulture);
            }
        }
        
        internal static string PAB_PsiA {
            get {
                return ResourceManager.GetString("PAB_PsiA", resourceCulture);
            }
        }
        
        internal static string PAB_PsiE {
            get {
                return ResourceManager.GetString("PAB_PsiE", resourceCulture);
            }
        }
        
        internal static string PAB_Simulationstyp {
            get {
                return ResourceManager.GetString("PAB_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string PAB_SpeicherkonstanteKonstant {
            get {
                return ResourceManager.GetString("PAB_SpeicherkonstanteKonstant", resourceCulture);
            }
        }
        
        internal static string PAB_SpeicherkonstanteMax {
            get {
                return ResourceManager.GetString("PAB_SpeicherkonstanteMax", resourceCulture);
            }
        }
        
        internal static string PAB_SpeicherkonstanteMin {
            get {
                return ResourceManager.GetString("PAB_SpeicherkonstanteMin", resourceCulture);
            }
        }
        
        internal static string PAB_StartwertBenetzungspeicher {
            get {
                return ResourceManager.GetString("PAB_StartwertBenetzungspeicher", resourceCulture);
            }
        }
        
        internal static string PAB_StartwertInfiltrationsrate {
            get {
                return ResourceManager.GetString("PAB_StartwertInfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string PAB_StartwertMuldenauffuellgrad {
            get {
                return ResourceManager.GetString("PAB_StartwertMuldenauffuellgrad", resourceCulture);
            }
        }
        
        internal static string PAB_Typ {
            get {
                return ResourceManager.GetString("PAB_Typ", resourceCulture);
            }
        }
        
        internal static string PAB_VBen {
            get {
                return ResourceManager.GetString("PAB_VBen", resourceCulture);
            }
        }
        
        internal static string PAB_Verdunstung {
            get {
                return ResourceManager.GetString("PAB_Verdunstung", resourceCulture);
            }
        }
        
        internal static string PAB_VMuld {
            get {
                return ResourceManager.GetString("PAB_VMuld", resourceCulture);
            }
        }
        
        internal static string PAN_Basisabflussspende {
            get {
                return ResourceManager.GetString("PAN_Basisabflussspende", resourceCulture);
            }
        }
        
        internal static string PAN_Beschreibung {
            get {
                return ResourceManager.GetString("PAN_Beschreibung", resourceCulture);
            }
        }
        
        internal static string PAN_Bestand {
            get {
                return ResourceManager.GetString("PAN_Bestand", resourceCulture);
            }
        }
        
        internal static string PAN_Bezeichnung {
            get {
                return ResourceManager.GetString("PAN_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string PAN_CharakteristischeRegenspende1 {
            get {
                return ResourceManager.GetString("PAN_CharakteristischeRegenspende1", resourceCulture);
            }
        }
        
        internal static string PAN_CharakteristischeRegenspende2 {
            get {
                return ResourceManager.GetString("PAN_CharakteristischeRegenspende2", resourceCulture);
            }
        }
        
        internal static string PAN_CurveNumber {
            get {
                return ResourceManager.GetString("PAN_CurveNumber", resourceCulture);
            }
        }
        
        internal static string PAN_FaktorSpeicherkonstante1 {
            get {
                return ResourceManager.GetString("PAN_FaktorSpeicherkonstante1", resourceCulture);
            }
        }
        
        internal static string PAN_FaktorSpeicherkonstante2 {
            get {
                return ResourceManager.GetString("PAN_FaktorSpeicherkonstante2", resourceCulture);
            }
        }
        
        internal static string PAN_ID {
            get {
                return ResourceManager.GetString("PAN_ID", resourceCulture);
            }
        }
        
        internal static string PAN_IDPeriodeBasisabfluss {
            get {
                return ResourceManager.GetString("PAN_IDPeriodeBasisabfluss", resourceCulture);
            }
        }
        
        internal static string PAN_IDRechenlauf {
            get {
                return ResourceManager.GetString("PAN_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string PAN_IDVerdunstung {
            get {
                return ResourceManager.GetString("PAN_IDVerdunstung", resourceCulture);
            }
        }
        
        internal static string PAN_Parametersatztyp {
            get {
                return ResourceManager.GetString("PAN_Parametersatztyp", resourceCulture);
            }
        }
        
        internal static string PAN_ParametersatztypAsString {
            get {
                return ResourceManager.GetString("PAN_ParametersatztypAsString", resourceCulture);
            }
        }
        
        internal static string PAN_PeriodeBasisabfluss {
            get {
                return ResourceManager.GetString("PAN_PeriodeBasisabfluss", resourceCulture);
            }
        }
        
        internal static string PAN_PsiA {
            get {
                return ResourceManager.GetString("PAN_PsiA", resourceCulture);
            }
        }
        
        internal static string PAN_PsiE {
            get {
                return ResourceManager.GetString("PAN_PsiE", resourceCulture);
            }
        }
        
        internal static string PAN_Simulationstyp {
            get {
                return ResourceManager.GetString("PAN_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string PAN_SpeicherkonstanteKonstant1 {
            get {
                return ResourceManager.GetString("PAN_SpeicherkonstanteKonstant1", resourceCulture);
            }
        }
        
        internal static string PAN_SpeicherkonstanteKonstant2 {
            get {
                return ResourceManager.GetString("PAN_SpeicherkonstanteKonstant2", resourceCulture);
            }
        }
        
        internal static string PAN_SpeicherkonstanteMax1 {
            get {
                return ResourceManager.GetString("PAN_SpeicherkonstanteMax1", resourceCulture);
            }
        }
        
        internal static string PAN_SpeicherkonstanteMax2 {
            get {
                return ResourceManager.GetString("PAN_SpeicherkonstanteMax2", resourceCulture);
            }
        }
        
        internal static string PAN_SpeicherkonstanteMin1 {
            get {
                return ResourceManager.GetString("PAN_SpeicherkonstanteMin1", resourceCulture);
            }
        }
        
        internal static string PAN_SpeicherkonstanteMin2 {
            get {
                return ResourceManager.GetString("PAN_SpeicherkonstanteMin2", resourceCulture);
            }
        }
        
        internal static string PAN_StartwertBenetzungspeicher {
            get {
                return ResourceManager.GetString("PAN_StartwertBenetzungspeicher", resourceCulture);
            }
        }
        
        internal static string PAN_StartwertInfiltrationsrate {
            get {
                return ResourceManager.GetString("PAN_StartwertInfiltrationsrate", resourceCulture);
            }
        }
        
        internal static string PAN_StartwertMuldenauffuellgrad {
            get {
                return ResourceManager.GetString("PAN_StartwertMuldenauffuellgrad", resourceCulture);
            }
        }
        
        internal static string PAN_Typ {
            get {
                return ResourceManager.GetString("PAN_Typ", resourceCulture);
            }
        }
        
        internal static string PAN_TypBerechnungsverfahren {
            get {
                return ResourceManager.GetString("PAN_TypBerechnungsverfahren", resourceCulture);
            }
        }
        
        internal static string PAN_TypBodenfeuchteklasse {
            get {
                return ResourceManager.GetString("PAN_TypBodenfeuchteklasse", resourceCulture);
            }
        }
    }
}
