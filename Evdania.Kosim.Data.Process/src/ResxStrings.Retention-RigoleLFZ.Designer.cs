namespace Evdania.Kosim.Data.Process
{
    internal partial class ResxStrings {

        internal static string Retention {
            get {
                return ResourceManager.GetString("Retention", resourceCulture);
            }
        }

        internal static string RetentionMitRueckstau {
            get {
                return ResourceManager.GetString("RetentionMitRueckstau", resourceCulture);
            }
        }

        internal static string RIGOLE {
            get {
                return ResourceManager.GetString("RIGOLE", resourceCulture);
            }
        }

        internal static string Rigole_Abef {
            get {
                return ResourceManager.GetString("Rigole_Abef", resourceCulture);
            }
        }

        internal static string Rigole_Abefkum {
            get {
                return ResourceManager.GetString("Rigole_Abefkum", resourceCulture);
            }
        }

        internal static string Rigole_Ages {
            get {
                return ResourceManager.GetString("Rigole_Ages", resourceCulture);
            }
        }

        internal static string Rigole_Ageskum {
            get {
                return ResourceManager.GetString("Rigole_Ageskum", resourceCulture);
            }
        }

        internal static string Rigole_Anat {
            get {
                return ResourceManager.GetString("Rigole_Anat", resourceCulture);
            }
        }

        internal static string Rigole_Anatkum {
            get {
                return ResourceManager.GetString("Rigole_Anatkum", resourceCulture);
            }
        }

        internal static string Rigole_Ateilbef {
            get {
                return ResourceManager.GetString("Rigole_Ateilbef", resourceCulture);
            }
        }

        internal static string Rigole_Ateilbefkum {
            get {
                return ResourceManager.GetString("Rigole_Ateilbefkum", resourceCulture);
            }
        }

        internal static string Rigole_Aunbef {
            get {
                return ResourceManager.GetString("Rigole_Aunbef", resourceCulture);
            }
        }

        internal static string Rigole_Aunbefkum {
            get {
                return ResourceManager.GetString("Rigole_Aunbefkum", resourceCulture);
            }
        }

        internal static string Rigole_Beschreibung {
            get {
                return ResourceManager.GetString("Rigole_Beschreibung", resourceCulture);
            }
        }

        internal static string Rigole_Bestand {
            get {
                return ResourceManager.GetString("Rigole_Bestand", resourceCulture);
            }
        }

        internal static string Rigole_Bezeichnung {
            get {
                return ResourceManager.GetString("Rigole_Bezeichnung", resourceCulture);
            }
        }

        internal static string Rigole_Bilanz {
            get {
                return ResourceManager.GetString("Rigole_Bilanz", resourceCulture);
            }
        }

        internal static string Rigole_Breite {
            get {
                return ResourceManager.GetString("Rigole_Breite", resourceCulture);
            }
        }

        internal static string Rigole_DraenrohrsohleUeberRigolensohle {
            get {
                return ResourceManager.GetString("Rigole_DraenrohrsohleUeberRigolensohle", resourceCulture);
            }
        }

        internal static string Rigole_DroKLBendef {
            get {
                return ResourceManager.GetString("Rigole_DroKLBendef", resourceCulture);
            }
        }

        internal static string Rigole_Drosselleistung {
            get {
                return ResourceManager.GetString("Rigole_Drosselleistung", resourceCulture);
            }
        }

        internal static string Rigole_DurchmesserDraenrohr {
            get {
                return ResourceManager.GetString("Rigole_DurchmesserDraenrohr", resourceCulture);
            }
        }

        internal static string Rigole_GKKHoch {
            get {
                return ResourceManager.GetString("Rigole_GKKHoch", resourceCulture);
            }
        }

        internal static string Rigole_GKKRechts {
            get {
                return ResourceManager.GetString("Rigole_GKKRechts", resourceCulture);
            }
        }

        internal static string Rigole_Hoehe {
            get {
                return ResourceManager.GetString("Rigole_Hoehe", resourceCulture);
            }
        }

        internal static string Rigole_ID {
            get {
                return ResourceManager.GetString("Rigole_ID", resourceCulture);
            }
        }

        internal static string Rigole_IDRechenlauf {
            get {
                return ResourceManager.GetString("Rigole_IDRechenlauf", resourceCulture);
            }
        }

        internal static string Rigole_IDUeberlauf {
            get {
                return ResourceManager.GetString("Rigole_IDUeberlauf", resourceCulture);
            }
        }

        internal static string Rigole_IDZiel {
            get {
                return ResourceManager.GetString("Rigole_IDZiel", resourceCulture);
            }
        }

        internal static string Rigole_Jahr {
            get {
                return ResourceManager.GetString("Rigole_Jahr", resourceCulture);
            }
        }

        internal static string Rigole_Kf {
            get {
                return ResourceManager.GetString("Rigole_Kf", resourceCulture);
            }
        }

        internal static string Rigole_Laenge {
            get {
                return ResourceManager.GetString("Rigole_Laenge", resourceCulture);
            }
        }

        internal static string Rigole_LFZ {
            get {
                return ResourceManager.GetString("Rigole_LFZ", resourceCulture);
            }
        }

        internal static string Rigole_MJW {
            get {
                return ResourceManager.GetString("Rigole_MJW", resourceCulture);
            }
        }

        internal static string Rigole_mNN {
            get {
                return ResourceManager.GetString("Rigole_mNN", resourceCulture);
            }
        }

        internal static string Rigole_Nerf {
            get {
                return ResourceManager.GetString("Rigole_Nerf", resourceCulture);
            }
        }

        internal static string Rigole_Porenanteil {
            get {
                return ResourceManager.GetString("Rigole_Porenanteil", resourceCulture);
            }
        }

        internal static string Rigole_Qdr {
            get {
                return ResourceManager.GetString("Rigole_Qdr", resourceCulture);
            }
        }

        internal static string Rigole_Qrbef {
            get {
                return ResourceManager.GetString("Rigole_Qrbef", resourceCulture);
            }
        }

        internal static string Rigole_Qrges {
            get {
                return ResourceManager.GetString("Rigole_Qrges", resourceCulture);
            }
        }

        internal static string Rigole_Qs {
            get {
                return ResourceManager.GetString("Rigole_Qs", resourceCulture);
            }
        }

        internal static string Rigole_Quemax {
            get {
                return ResourceManager.GetString("Rigole_Quemax", resourceCulture);
            }
        }

        internal static string Rigole_Simulationstyp {
            get {
                return ResourceManager.GetString("Rigole_Simulationstyp", resourceCulture);
            }
        }

        internal static string Rigole_Sohlbreite {
            get {
                return ResourceManager.GetString("Rigole_Sohlbreite", resourceCulture);
            }
        }

        internal static string Rigole_Sohllaenge {
            get {
                return ResourceManager.GetString("Rigole_Sohllaenge", resourceCulture);
            }
        }

        internal static string Rigole_Typ {
            get {
                return ResourceManager.GetString("Rigole_Typ", resourceCulture);
            }
        }

        internal static string Rigole_TypDrosselabfluss {
            get {
                return ResourceManager.GetString("Rigole_TypDrosselabfluss", resourceCulture);
            }
        }

        internal static string Rigole_TypMaxUeberlauf {
            get {
                return ResourceManager.GetString("Rigole_TypMaxUeberlauf", resourceCulture);
            }
        }

        internal static string Rigole_Ueberlauf {
            get {
                return ResourceManager.GetString("Rigole_Ueberlauf", resourceCulture);
            }
        }

        internal static string Rigole_UebKLBendef {
            get {
                return ResourceManager.GetString("Rigole_UebKLBendef", resourceCulture);
            }
        }

        internal static string Rigole_V {
            get {
                return ResourceManager.GetString("Rigole_V", resourceCulture);
            }
        }

        internal static string Rigole_VerKLBendef {
            get {
                return ResourceManager.GetString("Rigole_VerKLBendef", resourceCulture);
            }
        }

        internal static string Rigole_VolKLBendef {
            get {
                return ResourceManager.GetString("Rigole_VolKLBendef", resourceCulture);
            }
        }

        internal static string Rigole_WandstaerkeDraenrohr {
            get {
                return ResourceManager.GetString("Rigole_WandstaerkeDraenrohr", resourceCulture);
            }
        }

        internal static string Rigole_Ziel {
            get {
                return ResourceManager.GetString("Rigole_Ziel", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Abef {
            get {
                return ResourceManager.GetString("RigoleBilanz_Abef", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Abefkum {
            get {
                return ResourceManager.GetString("RigoleBilanz_Abefkum", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Ages {
            get {
                return ResourceManager.GetString("RigoleBilanz_Ages", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Ageskum {
            get {
                return ResourceManager.GetString("RigoleBilanz_Ageskum", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Anat {
            get {
                return ResourceManager.GetString("RigoleBilanz_Anat", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Anatkum {
            get {
                return ResourceManager.GetString("RigoleBilanz_Anatkum", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Ateilbef {
            get {
                return ResourceManager.GetString("RigoleBilanz_Ateilbef", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Ateilbefkum {
            get {
                return ResourceManager.GetString("RigoleBilanz_Ateilbefkum", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Aunbef {
            get {
                return ResourceManager.GetString("RigoleBilanz_Aunbef", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Aunbefkum {
            get {
                return ResourceManager.GetString("RigoleBilanz_Aunbefkum", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Breite {
            get {
                return ResourceManager.GetString("RigoleBilanz_Breite", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Cdirekt {
            get {
                return ResourceManager.GetString("RigoleBilanz_Cdirekt", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Cdr {
            get {
                return ResourceManager.GetString("RigoleBilanz_Cdr", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Csicker {
            get {
                return ResourceManager.GetString("RigoleBilanz_Csicker", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Cue {
            get {
                return ResourceManager.GetString("RigoleBilanz_Cue", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Czu {
            get {
                return ResourceManager.GetString("RigoleBilanz_Czu", resourceCulture);
            }
        }

        internal static string RigoleBilanz_DraenrohrsohleUeberRigolensohle {
            get {
                return ResourceManager.GetString("RigoleBilanz_DraenrohrsohleUeberRigolensohle", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Drosselleistung {
            get {
                return ResourceManager.GetString("RigoleBilanz_Drosselleistung", resourceCulture);
            }
        }

        internal static string RigoleBilanz_DurchmesserDraenrohr {
            get {
                return ResourceManager.GetString("RigoleBilanz_DurchmesserDraenrohr", resourceCulture);
            }
        }

        internal static string RigoleBilanz_FFehler {
            get {
                return ResourceManager.GetString("RigoleBilanz_FFehler", resourceCulture);
            }
        }

        internal static string RigoleBilanz_FFehlerProzent {
            get {
                return ResourceManager.GetString("RigoleBilanz_FFehlerProzent", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Hoehe {
            get {
                return ResourceManager.GetString("RigoleBilanz_Hoehe", resourceCulture);
            }
        }

        internal static string RigoleBilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("RigoleBilanz_IDRechenlauf", resourceCulture);
            }
        }

        internal static string RigoleBilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RigoleBilanz_IDStoffgroesse", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Kf {
            get {
                return ResourceManager.GetString("RigoleBilanz_Kf", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Laenge {
            get {
                return ResourceManager.GetString("RigoleBilanz_Laenge", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Nein {
            get {
                return ResourceManager.GetString("RigoleBilanz_Nein", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Neind {
            get {
                return ResourceManager.GetString("RigoleBilanz_Neind", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Nerf {
            get {
                return ResourceManager.GetString("RigoleBilanz_Nerf", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Nue {
            get {
                return ResourceManager.GetString("RigoleBilanz_Nue", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Nued {
            get {
                return ResourceManager.GetString("RigoleBilanz_Nued", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Nvorh {
            get {
                return ResourceManager.GetString("RigoleBilanz_Nvorh", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Porenanteil {
            get {
                return ResourceManager.GetString("RigoleBilanz_Porenanteil", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("RigoleBilanz_Prozesstyp", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Qdr {
            get {
                return ResourceManager.GetString("RigoleBilanz_Qdr", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Qrbef {
            get {
                return ResourceManager.GetString("RigoleBilanz_Qrbef", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Qrges {
            get {
                return ResourceManager.GetString("RigoleBilanz_Qrges", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Qs {
            get {
                return ResourceManager.GetString("RigoleBilanz_Qs", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Quemax {
            get {
                return ResourceManager.GetString("RigoleBilanz_Quemax", resourceCulture);
            }
        }

        internal static string RigoleBilanz_QueMax_Process {
            get {
                return ResourceManager.GetString("RigoleBilanz_QueMax_Process", resourceCulture);
            }
        }

        internal static string RigoleBilanz_QzuMax {
            get {
                return ResourceManager.GetString("RigoleBilanz_QzuMax", resourceCulture);
            }
        }

        internal static string RigoleBilanz_SFdirekt {
            get {
                return ResourceManager.GetString("RigoleBilanz_SFdirekt", resourceCulture);
            }
        }

        internal static string RigoleBilanz_SFQdr {
            get {
                return ResourceManager.GetString("RigoleBilanz_SFQdr", resourceCulture);
            }
        }

        internal static string RigoleBilanz_SFsicker {
            get {
                return ResourceManager.GetString("RigoleBilanz_SFsicker", resourceCulture);
            }
        }

        internal static string RigoleBilanz_SFue {
            get {
                return ResourceManager.GetString("RigoleBilanz_SFue", resourceCulture);
            }
        }

        internal static string RigoleBilanz_SFzu {
            get {
                return ResourceManager.GetString("RigoleBilanz_SFzu", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("RigoleBilanz_Simulationstyp", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Sohlbreite {
            get {
                return ResourceManager.GetString("RigoleBilanz_Sohlbreite", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Sohllaenge {
            get {
                return ResourceManager.GetString("RigoleBilanz_Sohllaenge", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("RigoleBilanz_Stoffgroesse", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Tein {
            get {
                return ResourceManager.GetString("RigoleBilanz_Tein", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Tue {
            get {
                return ResourceManager.GetString("RigoleBilanz_Tue", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Typ {
            get {
                return ResourceManager.GetString("RigoleBilanz_Typ", resourceCulture);
            }
        }

        internal static string RigoleBilanz_TypDrosselabfluss {
            get {
                return ResourceManager.GetString("RigoleBilanz_TypDrosselabfluss", resourceCulture);
            }
        }

        internal static string RigoleBilanz_V {
            get {
                return ResourceManager.GetString("RigoleBilanz_V", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Vbeginn {
            get {
                return ResourceManager.GetString("RigoleBilanz_Vbeginn", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Vende {
            get {
                return ResourceManager.GetString("RigoleBilanz_Vende", resourceCulture);
            }
        }

        internal static string RigoleBilanz_Verf {
            get {
                return ResourceManager.GetString("RigoleBilanz_Verf", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VFehler {
            get {
                return ResourceManager.GetString("RigoleBilanz_VFehler", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VFehlerProzent {
            get {
                return ResourceManager.GetString("RigoleBilanz_VFehlerProzent", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VQdr {
            get {
                return ResourceManager.GetString("RigoleBilanz_VQdr", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VQrdirekt {
            get {
                return ResourceManager.GetString("RigoleBilanz_VQrdirekt", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VQsicker {
            get {
                return ResourceManager.GetString("RigoleBilanz_VQsicker", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VQue {
            get {
                return ResourceManager.GetString("RigoleBilanz_VQue", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VQzu {
            get {
                return ResourceManager.GetString("RigoleBilanz_VQzu", resourceCulture);
            }
        }

        internal static string RigoleBilanz_VVerd {
            get {
                return ResourceManager.GetString("RigoleBilanz_VVerd", resourceCulture);
            }
        }

        internal static string RigoleBilanz_WandstaerkeDraenrohr {
            get {
                return ResourceManager.GetString("RigoleBilanz_WandstaerkeDraenrohr", resourceCulture);
            }
        }

        internal static string RigoleJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("RigoleJahr_Bezeichnung", resourceCulture);
            }
        }

        internal static string RigoleJahr_Cdirekt {
            get {
                return ResourceManager.GetString("RigoleJahr_Cdirekt", resourceCulture);
            }
        }

        internal static string RigoleJahr_Cdr {
            get {
                return ResourceManager.GetString("RigoleJahr_Cdr", resourceCulture);
            }
        }

        internal static string RigoleJahr_Csicker {
            get {
                return ResourceManager.GetString("RigoleJahr_Csicker", resourceCulture);
            }
        }

        internal static string RigoleJahr_Cue {
            get {
                return ResourceManager.GetString("RigoleJahr_Cue", resourceCulture);
            }
        }

        internal static string RigoleJahr_Czu {
            get {
                return ResourceManager.GetString("RigoleJahr_Czu", resourceCulture);
            }
        }

        internal static string RigoleJahr_FFehler {
            get {
                return ResourceManager.GetString("RigoleJahr_FFehler", resourceCulture);
            }
        }

        internal static string RigoleJahr_FFehlerProzent {
            get {
                return ResourceManager.GetString("RigoleJahr_FFehlerProzent", resourceCulture);
            }
        }

        internal static string RigoleJahr_ID {
            get {
                return ResourceManager.GetString("RigoleJahr_ID", resourceCulture);
            }
        }

        internal static string RigoleJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("RigoleJahr_IDRechenlauf", resourceCulture);
            }
        }

        internal static string RigoleJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RigoleJahr_IDStoffgroesse", resourceCulture);
            }
        }

        internal static string RigoleJahr_Jahr {
            get {
                return ResourceManager.GetString("RigoleJahr_Jahr", resourceCulture);
            }
        }

        internal static string RigoleJahr_Nein {
            get {
                return ResourceManager.GetString("RigoleJahr_Nein", resourceCulture);
            }
        }

        internal static string RigoleJahr_Neind {
            get {
                return ResourceManager.GetString("RigoleJahr_Neind", resourceCulture);
            }
        }

        internal static string RigoleJahr_Nue {
            get {
                return ResourceManager.GetString("RigoleJahr_Nue", resourceCulture);
            }
        }

        internal static string RigoleJahr_Nued {
            get {
                return ResourceManager.GetString("RigoleJahr_Nued", resourceCulture);
            }
        }

        internal static string RigoleJahr_Nvorh {
            get {
                return ResourceManager.GetString("RigoleJahr_Nvorh", resourceCulture);
            }
        }

        internal static string RigoleJahr_QueMax {
            get {
                return ResourceManager.GetString("RigoleJahr_QueMax", resourceCulture);
            }
        }

        internal static string RigoleJahr_QzuMax {
            get {
                return ResourceManager.GetString("RigoleJahr_QzuMax", resourceCulture);
            }
        }

        internal static string RigoleJahr_SFdirekt {
            get {
                return ResourceManager.GetString("RigoleJahr_SFdirekt", resourceCulture);
            }
        }

        internal static string RigoleJahr_SFQdr {
            get {
                return ResourceManager.GetString("RigoleJahr_SFQdr", resourceCulture);
            }
        }

        internal static string RigoleJahr_SFsicker {
            get {
                return ResourceManager.GetString("RigoleJahr_SFsicker", resourceCulture);
            }
        }

        internal static string RigoleJahr_SFue {
            get {
                return ResourceManager.GetString("RigoleJahr_SFue", resourceCulture);
            }
        }

        internal static string RigoleJahr_SFzu {
            get {
                return ResourceManager.GetString("RigoleJahr_SFzu", resourceCulture);
            }
        }

        internal static string RigoleJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("RigoleJahr_Simulationstyp", resourceCulture);
            }
        }

        internal static string RigoleJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("RigoleJahr_Stoffgroesse", resourceCulture);
            }
        }

        internal static string RigoleJahr_Tein {
            get {
                return ResourceManager.GetString("RigoleJahr_Tein", resourceCulture);
            }
        }

        internal static string RigoleJahr_Tue {
            get {
                return ResourceManager.GetString("RigoleJahr_Tue", resourceCulture);
            }
        }

        internal static string RigoleJahr_Typ {
            get {
                return ResourceManager.GetString("RigoleJahr_Typ", resourceCulture);
            }
        }

        internal static string RigoleJahr_Vbeginn {
            get {
                return ResourceManager.GetString("RigoleJahr_Vbeginn", resourceCulture);
            }
        }

        internal static string RigoleJahr_Vende {
            get {
                return ResourceManager.GetString("RigoleJahr_Vende", resourceCulture);
            }
        }

        internal static string RigoleJahr_Verf {
            get {
                return ResourceManager.GetString("RigoleJahr_Verf", resourceCulture);
            }
        }

        internal static string RigoleJahr_VFehler {
            get {
                return ResourceManager.GetString("RigoleJahr_VFehler", resourceCulture);
            }
        }

        internal static string RigoleJahr_VFehlerProzent {
            get {
                return ResourceManager.GetString("RigoleJahr_VFehlerProzent", resourceCulture);
            }
        }

        internal static string RigoleJahr_VQdr {
            get {
                return ResourceManager.GetString("RigoleJahr_VQdr", resourceCulture);
            }
        }

        internal static string RigoleJahr_VQrdirekt {
            get {
                return ResourceManager.GetString("RigoleJahr_VQrdirekt", resourceCulture);
            }
        }

        internal static string RigoleJahr_VQsicker {
            get {
                return ResourceManager.GetString("RigoleJahr_VQsicker", resourceCulture);
            }
        }

        internal static string RigoleJahr_VQue {
            get {
                return ResourceManager.GetString("RigoleJahr_VQue", resourceCulture);
            }
        }

        internal static string RigoleJahr_VQzu {
            get {
                return ResourceManager.GetString("RigoleJahr_VQzu", resourceCulture);
            }
        }

        internal static string RigoleJahr_VVerd {
            get {
                return ResourceManager.GetString("RigoleJahr_VVerd", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("RigoleLFZ_Bezeichnung", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Cdirekt {
            get {
                return ResourceManager.GetString("RigoleLFZ_Cdirekt", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Cdr {
            get {
                return ResourceManager.GetString("RigoleLFZ_Cdr", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Csicker {
            get {
                return ResourceManager.GetString("RigoleLFZ_Csicker", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Cue {
            get {
                return ResourceManager.GetString("RigoleLFZ_Cue", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Czu {
            get {
                return ResourceManager.GetString("RigoleLFZ_Czu", resourceCulture);
            }
        }

        internal static string RigoleLFZ_FFehler {
            get {
                return ResourceManager.GetString("RigoleLFZ_FFehler", resourceCulture);
            }
        }

        internal static string RigoleLFZ_FFehlerProzent {
            get {
                return ResourceManager.GetString("RigoleLFZ_FFehlerProzent", resourceCulture);
            }
        }

        internal static string RigoleLFZ_ID {
            get {
                return ResourceManager.GetString("RigoleLFZ_ID", resourceCulture);
            }
        }

        internal static string RigoleLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("RigoleLFZ_IDRechenlauf", resourceCulture);
            }
        }

        internal static string RigoleLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("RigoleLFZ_IDStoffgroesse", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Nein {
            get {
                return ResourceManager.GetString("RigoleLFZ_Nein", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Neind {
            get {
                return ResourceManager.GetString("RigoleLFZ_Neind", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Nue {
            get {
                return ResourceManager.GetString("RigoleLFZ_Nue", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Nued {
            get {
                return ResourceManager.GetString("RigoleLFZ_Nued", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Nvorh {
            get {
                return ResourceManager.GetString("RigoleLFZ_Nvorh", resourceCulture);
            }
        }

        internal static string RigoleLFZ_QueMax {
            get {
                return ResourceManager.GetString("RigoleLFZ_QueMax", resourceCulture);
            }
        }

        internal static string RigoleLFZ_QzuMax {
            get {
                return ResourceManager.GetString("RigoleLFZ_QzuMax", resourceCulture);
            }
        }

        internal static string RigoleLFZ_r2 {
            get {
                return ResourceManager.GetString("RigoleLFZ_r2", resourceCulture);
            }
        }

        internal static string RigoleLFZ_RegressionA {
            get {
                return ResourceManager.GetString("RigoleLFZ_RegressionA", resourceCulture);
            }
        }

        internal static string RigoleLFZ_RegressionB {
            get {
                return ResourceManager.GetString("RigoleLFZ_RegressionB", resourceCulture);
            }
        }

        internal static string RigoleLFZ_SFdirekt {
            get {
                return ResourceManager.GetString("RigoleLFZ_SFdirekt", resourceCulture);
            }
        }

        internal static string RigoleLFZ_SFQdr {
            get {
                return ResourceManager.GetString("RigoleLFZ_SFQdr", resourceCulture);
            }
        }

        internal static string RigoleLFZ_SFsicker {
            get {
                return ResourceManager.GetString("RigoleLFZ_SFsicker", resourceCulture);
            }
        }

        internal static string RigoleLFZ_SFue {
            get {
                return ResourceManager.GetString("RigoleLFZ_SFue", resourceCulture);
            }
        }

        internal static string RigoleLFZ_SFzu {
            get {
                return ResourceManager.GetString("RigoleLFZ_SFzu", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("RigoleLFZ_Simulationstyp", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("RigoleLFZ_Stoffgroesse", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Tein {
            get {
                return ResourceManager.GetString("RigoleLFZ_Tein", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Tue {
            get {
                return ResourceManager.GetString("RigoleLFZ_Tue", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Typ {
            get {
                return ResourceManager.GetString("RigoleLFZ_Typ", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Vbeginn {
            get {
                return ResourceManager.GetString("RigoleLFZ_Vbeginn", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Vende {
            get {
                return ResourceManager.GetString("RigoleLFZ_Vende", resourceCulture);
            }
        }

        internal static string RigoleLFZ_Verf {
            get {
                return ResourceManager.GetString("RigoleLFZ_Verf", resourceCulture);
            }
        }

        internal static string RigoleLFZ_VFehler {
            get {
                return ResourceManager.GetString("RigoleLFZ_VFehler", resourceCulture);
            }
        }

        internal static string RigoleLFZ_VFehlerProzent {
            get {
                return ResourceManager.GetString("RigoleLFZ_VFehlerProzent", resourceCulture);
            }
        }

        internal static string RigoleLFZ_VQdr {
            get {
                return ResourceManager.GetString("RigoleLFZ_VQdr", resourceCulture);
            }
        }

        internal static string RigoleLFZ_VQrdirekt {
            get {
                return ResourceManager.GetString("RigoleLFZ_VQrdirekt", resourceCulture);
            }
        }

        internal static string RigoleLFZ_VQsicker {
            get {
                return ResourceManager.GetString("RigoleLFZ_VQsicker", resourceCulture);
            }
        }

        internal static string RigoleLFZ_VQue {
            get {
                return ResourceManager.GetString("RigoleLFZ_VQue", resourceCulture);
            }
        }

        internal static string RigoleLFZ_VQzu {
            get {
                return ResourceManager.GetString("RigoleLFZ_VQzu", resourceCulture);
            }
        }
    }
}
