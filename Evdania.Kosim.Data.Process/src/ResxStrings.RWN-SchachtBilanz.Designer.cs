namespace Evdania.Kosim.Data.Process {
    internal partial class ResxStrings {
        
        internal static string RWN_UebKLBendef {
            get {
                return ResourceManager.GetString("RWN_UebKLBendef", resourceCulture);
            }
        }
        
        internal static string RWN_V {
            get {
                return ResourceManager.GetString("RWN_V", resourceCulture);
            }
        }
        
        internal static string RWN_VolKLBendef {
            get {
                return ResourceManager.GetString("RWN_VolKLBendef", resourceCulture);
            }
        }
        
        internal static string RWN_Ziel {
            get {
                return ResourceManager.GetString("RWN_Ziel", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Abef {
            get {
                return ResourceManager.GetString("RWNBilanz_Abef", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Abefkum {
            get {
                return ResourceManager.GetString("RWNBilanz_Abefkum", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Ages {
            get {
                return ResourceManager.GetString("RWNBilanz_Ages", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Ageskum {
            get {
                return ResourceManager.GetString("RWNBilanz_Ageskum", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Anat {
            get {
                return ResourceManager.GetString("RWNBilanz_Anat", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Anatkum {
            get {
                return ResourceManager.GetString("RWNBilanz_Anatkum", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Anfangsvolumen {
            get {
                return ResourceManager.GetString("RWNBilanz_Anfangsvolumen", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Ateilbef {
            get {
                return ResourceManager.GetString("RWNBilanz_Ateilbef", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Ateilbefkum {
            get {
                return ResourceManager.GetString("RWNBilanz_Ateilbefkum", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Aunbef {
            get {
                return ResourceManager.GetString("RWNBilanz_Aunbef", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Aunbefkum {
            get {
                return ResourceManager.GetString("RWNBilanz_Aunbefkum", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Cdirekt {
            get {
                return ResourceManager.GetString("RWNBilanz_Cdirekt", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Cdr {
            get {
                return ResourceManager.GetString("RWNBilanz_Cdr", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Cent {
            get {
                return ResourceManager.GetString("RWNBilanz_Cent", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Cue {
            get {
                return ResourceManager.GetString("RWNBilanz_Cue", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Czu {
            get {
                return ResourceManager.GetString("RWNBilanz_Czu", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_FFehler {
            get {
                return ResourceManager.GetString("RWNBilanz_FFehler", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_FFehlerProzent {
            get {
                return ResourceManager.GetString("RWNBilanz_FFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("RWNBilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RWNBilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_kf {
            get {
                return ResourceManager.GetString("RWNBilanz_kf", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Nein {
            get {
                return ResourceManager.GetString("RWNBilanz_Nein", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Neind {
            get {
                return ResourceManager.GetString("RWNBilanz_Neind", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Nue {
            get {
                return ResourceManager.GetString("RWNBilanz_Nue", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Nued {
            get {
                return ResourceManager.GetString("RWNBilanz_Nued", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Nutzungsgrad {
            get {
                return ResourceManager.GetString("RWNBilanz_Nutzungsgrad", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Nutzungsvolumen {
            get {
                return ResourceManager.GetString("RWNBilanz_Nutzungsvolumen", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("RWNBilanz_Prozesstyp", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Qdr {
            get {
                return ResourceManager.GetString("RWNBilanz_Qdr", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Qent {
            get {
                return ResourceManager.GetString("RWNBilanz_Qent", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Qrbef {
            get {
                return ResourceManager.GetString("RWNBilanz_Qrbef", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Qrges {
            get {
                return ResourceManager.GetString("RWNBilanz_Qrges", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Quemax {
            get {
                return ResourceManager.GetString("RWNBilanz_Quemax", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_QueMax_Process {
            get {
                return ResourceManager.GetString("RWNBilanz_QueMax_Process", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_QzuMax {
            get {
                return ResourceManager.GetString("RWNBilanz_QzuMax", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Retentionsvolumen {
            get {
                return ResourceManager.GetString("RWNBilanz_Retentionsvolumen", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_SFdirekt {
            get {
                return ResourceManager.GetString("RWNBilanz_SFdirekt", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_SFQdr {
            get {
                return ResourceManager.GetString("RWNBilanz_SFQdr", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_SFQent {
            get {
                return ResourceManager.GetString("RWNBilanz_SFQent", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_SFue {
            get {
                return ResourceManager.GetString("RWNBilanz_SFue", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_SFzu {
            get {
                return ResourceManager.GetString("RWNBilanz_SFzu", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("RWNBilanz_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("RWNBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Substitutionsgrad {
            get {
                return ResourceManager.GetString("RWNBilanz_Substitutionsgrad", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Tein {
            get {
                return ResourceManager.GetString("RWNBilanz_Tein", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Tue {
            get {
                return ResourceManager.GetString("RWNBilanz_Tue", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Typ {
            get {
                return ResourceManager.GetString("RWNBilanz_Typ", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_V {
            get {
                return ResourceManager.GetString("RWNBilanz_V", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Vbeginn {
            get {
                return ResourceManager.GetString("RWNBilanz_Vbeginn", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_Vende {
            get {
                return ResourceManager.GetString("RWNBilanz_Vende", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_VFehler {
            get {
                return ResourceManager.GetString("RWNBilanz_VFehler", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_VFehlerProzent {
            get {
                return ResourceManager.GetString("RWNBilanz_VFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_VQabdr {
            get {
                return ResourceManager.GetString("RWNBilanz_VQabdr", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_VQEinspeisung {
            get {
                return ResourceManager.GetString("RWNBilanz_VQEinspeisung", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_VQent {
            get {
                return ResourceManager.GetString("RWNBilanz_VQent", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_VQue {
            get {
                return ResourceManager.GetString("RWNBilanz_VQue", resourceCulture);
            }
        }
        
        internal static string RWNBilanz_VQzu {
            get {
                return ResourceManager.GetString("RWNBilanz_VQzu", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("RWNJahr_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Cdirekt {
            get {
                return ResourceManager.GetString("RWNJahr_Cdirekt", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Cdr {
            get {
                return ResourceManager.GetString("RWNJahr_Cdr", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Cent {
            get {
                return ResourceManager.GetString("RWNJahr_Cent", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Cue {
            get {
                return ResourceManager.GetString("RWNJahr_Cue", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Czu {
            get {
                return ResourceManager.GetString("RWNJahr_Czu", resourceCulture);
            }
        }
        
        internal static string RWNJahr_FFehler {
            get {
                return ResourceManager.GetString("RWNJahr_FFehler", resourceCulture);
            }
        }
        
        internal static string RWNJahr_FFehlerProzent {
            get {
                return ResourceManager.GetString("RWNJahr_FFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNJahr_ID {
            get {
                return ResourceManager.GetString("RWNJahr_ID", resourceCulture);
            }
        }
        
        internal static string RWNJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("RWNJahr_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RWNJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RWNJahr_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Jahr {
            get {
                return ResourceManager.GetString("RWNJahr_Jahr", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Nein {
            get {
                return ResourceManager.GetString("RWNJahr_Nein", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Neind {
            get {
                return ResourceManager.GetString("RWNJahr_Neind", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Nue {
            get {
                return ResourceManager.GetString("RWNJahr_Nue", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Nued {
            get {
                return ResourceManager.GetString("RWNJahr_Nued", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Nutzungsgrad {
            get {
                return ResourceManager.GetString("RWNJahr_Nutzungsgrad", resourceCulture);
            }
        }
        
        internal static string RWNJahr_QueMax {
            get {
                return ResourceManager.GetString("RWNJahr_QueMax", resourceCulture);
            }
        }
        
        internal static string RWNJahr_QzuMax {
            get {
                return ResourceManager.GetString("RWNJahr_QzuMax", resourceCulture);
            }
        }
        
        internal static string RWNJahr_SFdirekt {
            get {
                return ResourceManager.GetString("RWNJahr_SFdirekt", resourceCulture);
            }
        }
        
        internal static string RWNJahr_SFQdr {
            get {
                return ResourceManager.GetString("RWNJahr_SFQdr", resourceCulture);
            }
        }
        
        internal static string RWNJahr_SFQent {
            get {
                return ResourceManager.GetString("RWNJahr_SFQent", resourceCulture);
            }
        }
        
        internal static string RWNJahr_SFue {
            get {
                return ResourceManager.GetString("RWNJahr_SFue", resourceCulture);
            }
        }
        
        internal static string RWNJahr_SFzu {
            get {
                return ResourceManager.GetString("RWNJahr_SFzu", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("RWNJahr_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("RWNJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Substitutionsgrad {
            get {
                return ResourceManager.GetString("RWNJahr_Substitutionsgrad", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Tein {
            get {
                return ResourceManager.GetString("RWNJahr_Tein", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Tue {
            get {
                return ResourceManager.GetString("RWNJahr_Tue", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Typ {
            get {
                return ResourceManager.GetString("RWNJahr_Typ", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Vbeginn {
            get {
                return ResourceManager.GetString("RWNJahr_Vbeginn", resourceCulture);
            }
        }
        
        internal static string RWNJahr_Vende {
            get {
                return ResourceManager.GetString("RWNJahr_Vende", resourceCulture);
            }
        }
        
        internal static string RWNJahr_VFehler {
            get {
                return ResourceManager.GetString("RWNJahr_VFehler", resourceCulture);
            }
        }
        
        internal static string RWNJahr_VFehlerProzent {
            get {
                return ResourceManager.GetString("RWNJahr_VFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNJahr_VQabdr {
            get {
                return ResourceManager.GetString("RWNJahr_VQabdr", resourceCulture);
            }
        }
        
        internal static string RWNJahr_VQEinspeisung {
            get {
                return ResourceManager.GetString("RWNJahr_VQEinspeisung", resourceCulture);
            }
        }
        
        internal static string RWNJahr_VQent {
            get {
                return ResourceManager.GetString("RWNJahr_VQent", resourceCulture);
            }
        }
        
        internal static string RWNJahr_VQue {
            get {
                return ResourceManager.GetString("RWNJahr_VQue", resourceCulture);
            }
        }
        
        internal static string RWNJahr_VQzu {
            get {
                return ResourceManager.GetString("RWNJahr_VQzu", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("RWNLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Cdirekt {
            get {
                return ResourceManager.GetString("RWNLFZ_Cdirekt", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Cdr {
            get {
                return ResourceManager.GetString("RWNLFZ_Cdr", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Cent {
            get {
                return ResourceManager.GetString("RWNLFZ_Cent", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Cue {
            get {
                return ResourceManager.GetString("RWNLFZ_Cue", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Czu {
            get {
                return ResourceManager.GetString("RWNLFZ_Czu", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_FFehler {
            get {
                return ResourceManager.GetString("RWNLFZ_FFehler", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_FFehlerProzent {
            get {
                return ResourceManager.GetString("RWNLFZ_FFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_ID {
            get {
                return ResourceManager.GetString("RWNLFZ_ID", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("RWNLFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RWNLFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Nein {
            get {
                return ResourceManager.GetString("RWNLFZ_Nein", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Neind {
            get {
                return ResourceManager.GetString("RWNLFZ_Neind", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Nue {
            get {
                return ResourceManager.GetString("RWNLFZ_Nue", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Nued {
            get {
                return ResourceManager.GetString("RWNLFZ_Nued", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Nutzungsgrad {
            get {
                return ResourceManager.GetString("RWNLFZ_Nutzungsgrad", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_QueMax {
            get {
                return ResourceManager.GetString("RWNLFZ_QueMax", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_QzuMax {
            get {
                return ResourceManager.GetString("RWNLFZ_QzuMax", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_SFdirekt {
            get {
                return ResourceManager.GetString("RWNLFZ_SFdirekt", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_SFQdr {
            get {
                return ResourceManager.GetString("RWNLFZ_SFQdr", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_SFQent {
            get {
                return ResourceManager.GetString("RWNLFZ_SFQent", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_SFue {
            get {
                return ResourceManager.GetString("RWNLFZ_SFue", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_SFzu {
            get {
                return ResourceManager.GetString("RWNLFZ_SFzu", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("RWNLFZ_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("RWNLFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Substitutionsgrad {
            get {
                return ResourceManager.GetString("RWNLFZ_Substitutionsgrad", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Tein {
            get {
                return ResourceManager.GetString("RWNLFZ_Tein", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Tue {
            get {
                return ResourceManager.GetString("RWNLFZ_Tue", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Typ {
            get {
                return ResourceManager.GetString("RWNLFZ_Typ", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Vbeginn {
            get {
                return ResourceManager.GetString("RWNLFZ_Vbeginn", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_Vende {
            get {
                return ResourceManager.GetString("RWNLFZ_Vende", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_VFehler {
            get {
                return ResourceManager.GetString("RWNLFZ_VFehler", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_VFehlerProzent {
            get {
                return ResourceManager.GetString("RWNLFZ_VFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_VQabdr {
            get {
                return ResourceManager.GetString("RWNLFZ_VQabdr", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_VQEinspeisung {
            get {
                return ResourceManager.GetString("RWNLFZ_VQEinspeisung", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_VQent {
            get {
                return ResourceManager.GetString("RWNLFZ_VQent", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_VQue {
            get {
                return ResourceManager.GetString("RWNLFZ_VQue", resourceCulture);
            }
        }
        
        internal static string RWNLFZ_VQzu {
            get {
                return ResourceManager.GetString("RWNLFZ_VQzu", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("RWNMJW_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Cdirekt {
            get {
                return ResourceManager.GetString("RWNMJW_Cdirekt", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Cdr {
            get {
                return ResourceManager.GetString("RWNMJW_Cdr", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Cent {
            get {
                return ResourceManager.GetString("RWNMJW_Cent", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Cue {
            get {
                return ResourceManager.GetString("RWNMJW_Cue", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Czu {
            get {
                return ResourceManager.GetString("RWNMJW_Czu", resourceCulture);
            }
        }
        
        internal static string RWNMJW_FFehler {
            get {
                return ResourceManager.GetString("RWNMJW_FFehler", resourceCulture);
            }
        }
        
        internal static string RWNMJW_FFehlerProzent {
            get {
                return ResourceManager.GetString("RWNMJW_FFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNMJW_ID {
            get {
                return ResourceManager.GetString("RWNMJW_ID", resourceCulture);
            }
        }
        
        internal static string RWNMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("RWNMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string RWNMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RWNMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Nein {
            get {
                return ResourceManager.GetString("RWNMJW_Nein", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Neind {
            get {
                return ResourceManager.GetString("RWNMJW_Neind", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Nue {
            get {
                return ResourceManager.GetString("RWNMJW_Nue", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Nued {
            get {
                return ResourceManager.GetString("RWNMJW_Nued", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Nutzungsgrad {
            get {
                return ResourceManager.GetString("RWNMJW_Nutzungsgrad", resourceCulture);
            }
        }
        
        internal static string RWNMJW_QueMax {
            get {
                return ResourceManager.GetString("RWNMJW_QueMax", resourceCulture);
            }
        }
        
        internal static string RWNMJW_QzuMax {
            get {
                return ResourceManager.GetString("RWNMJW_QzuMax", resourceCulture);
            }
        }
        
        internal static string RWNMJW_SFdirekt {
            get {
                return ResourceManager.GetString("RWNMJW_SFdirekt", resourceCulture);
            }
        }
        
        internal static string RWNMJW_SFQdr {
            get {
                return ResourceManager.GetString("RWNMJW_SFQdr", resourceCulture);
            }
        }
        
        internal static string RWNMJW_SFQent {
            get {
                return ResourceManager.GetString("RWNMJW_SFQent", resourceCulture);
            }
        }
        
        internal static string RWNMJW_SFue {
            get {
                return ResourceManager.GetString("RWNMJW_SFue", resourceCulture);
            }
        }
        
        internal static string RWNMJW_SFzu {
            get {
                return ResourceManager.GetString("RWNMJW_SFzu", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("RWNMJW_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("RWNMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Substitutionsgrad {
            get {
                return ResourceManager.GetString("RWNMJW_Substitutionsgrad", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Tein {
            get {
                return ResourceManager.GetString("RWNMJW_Tein", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Tue {
            get {
                return ResourceManager.GetString("RWNMJW_Tue", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Typ {
            get {
                return ResourceManager.GetString("RWNMJW_Typ", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Vbeginn {
            get {
                return ResourceManager.GetString("RWNMJW_Vbeginn", resourceCulture);
            }
        }
        
        internal static string RWNMJW_Vende {
            get {
                return ResourceManager.GetString("RWNMJW_Vende", resourceCulture);
            }
        }
        
        internal static string RWNMJW_VFehler {
            get {
                return ResourceManager.GetString("RWNMJW_VFehler", resourceCulture);
            }
        }
        
        internal static string RWNMJW_VFehlerProzent {
            get {
                return ResourceManager.GetString("RWNMJW_VFehlerProzent", resourceCulture);
            }
        }
        
        internal static string RWNMJW_VQabdr {
            get {
                return ResourceManager.GetString("RWNMJW_VQabdr", resourceCulture);
            }
        }
        
        internal static string RWNMJW_VQEinspeisung {
            get {
                return ResourceManager.GetString("RWNMJW_VQEinspeisung", resourceCulture);
            }
        }
        
        internal static string RWNMJW_VQent {
            get {
                return ResourceManager.GetString("RWNMJW_VQent", resourceCulture);
            }
        }
        
        internal static string RWNMJW_VQue {
            get {
                return ResourceManager.GetString("RWNMJW_VQue", resourceCulture);
            }
        }
        
        internal static string RWNMJW_VQzu {
            get {
                return ResourceManager.GetString("RWNMJW_VQzu", resourceCulture);
            }
        }
        
        internal static string Schacht_Beschreibung {
            get {
                return ResourceManager.GetString("Schacht_Beschreibung", resourceCulture);
            }
        }
        
        internal static string Schacht_Bestand {
            get {
                return ResourceManager.GetString("Schacht_Bestand", resourceCulture);
            }
        }
        
        internal static string Schacht_Bezeichnung {
            get {
                return ResourceManager.GetString("Schacht_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string Schacht_Bilanz {
            get {
                return ResourceManager.GetString("Schacht_Bilanz", resourceCulture);
            }
        }
        
        internal static string Schacht_Gebiet {
            get {
                return ResourceManager.GetString("Schacht_Gebiet", resourceCulture);
            }
        }
        
        internal static string Schacht_GKKHoch {
            get {
                return ResourceManager.GetString("Schacht_GKKHoch", resourceCulture);
            }
        }
        
        internal static string Schacht_GKKRechts {
            get {
                return ResourceManager.GetString("Schacht_GKKRechts", resourceCulture);
            }
        }
        
        internal static string Schacht_ID {
            get {
                return ResourceManager.GetString("Schacht_ID", resourceCulture);
            }
        }
        
        internal static string Schacht_IDGebiet {
            get {
                return ResourceManager.GetString("Schacht_IDGebiet", resourceCulture);
            }
        }
        
        internal static string Schacht_IDRechenlauf {
            get {
                return ResourceManager.GetString("Schacht_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string Schacht_IDZiel {
            get {
                return ResourceManager.GetString("Schacht_IDZiel", resourceCulture);
            }
        }
        
        internal static string Schacht_Jahr {
            get {
                return ResourceManager.GetString("Schacht_Jahr", resourceCulture);
            }
        }
        
        internal static string Schacht_LFZ {
            get {
                return ResourceManager.GetString("Schacht_LFZ", resourceCulture);
            }
        }
        
        internal static string Schacht_MJW {
            get {
                return ResourceManager.GetString("Schacht_MJW", resourceCulture);
            }
        }
        
        internal static string Schacht_mNN {
            get {
                return ResourceManager.GetString("Schacht_mNN", resourceCulture);
            }
        }
        
        internal static string Schacht_Simulationstyp {
            get {
                return ResourceManager.GetString("Schacht_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string Schacht_SohlhoeheTiefpunkt {
            get {
                return ResourceManager.GetString("Schacht_SohlhoeheTiefpunkt", resourceCulture);
            }
        }
        
        internal static string Schacht_Typ {
            get {
                return ResourceManager.GetString("Schacht_Typ", resourceCulture);
            }
        }
        
        internal static string Schacht_Ziel {
            get {
                return ResourceManager.GetString("Schacht_Ziel", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_Crab {
            get {
                return ResourceManager.GetString("SchachtBilanz_Crab", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_Crzu {
            get {
                return ResourceManager.GetString("SchachtBilanz_Crzu", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("SchachtBilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("SchachtBilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("SchachtBilanz_Prozesstyp", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_SFab {
            get {
                return ResourceManager.GetString("SchachtBilanz_SFab", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_SFFehler {
            get {
                return ResourceManager.GetString("SchachtBilanz_SFFehler", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_SFzu {
            get {
                return ResourceManager.GetString("SchachtBilanz_SFzu", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("SchachtBilanz_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("SchachtBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string SchachtBilanz_Typ {
            get {
                return ResourceManager.GetString("SchachtBilanz_Typ", resourceCulture);
            }
        }
    }
}
