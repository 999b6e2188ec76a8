namespace Evdania.Kosim.Data.Process {
    internal partial class ResxStrings {
        
        internal static string GebietJahr_SFRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_SFRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_SFRunbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_SFRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_SFT {
            get {
                return ResourceManager.GetString("GebietJahr_SFT", resourceCulture);
            }
        }
        
        internal static string GebietJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("GebietJahr_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string GebietJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("GebietJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietJahr_Typ {
            get {
                return ResourceManager.GetString("GebietJahr_Typ", resourceCulture);
            }
        }
        
        internal static string GebietJahr_VQMW {
            get {
                return ResourceManager.GetString("GebietJahr_VQMW", resourceCulture);
            }
        }
        
        internal static string GebietJahr_VQRbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_VQRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_VQRgesamt {
            get {
                return ResourceManager.GetString("GebietJahr_VQRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_VQRnatuerlich {
            get {
                return ResourceManager.GetString("GebietJahr_VQRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietJahr_VQRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_VQRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_VQRunbefestigt {
            get {
                return ResourceManager.GetString("GebietJahr_VQRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietJahr_VQT {
            get {
                return ResourceManager.GetString("GebietJahr_VQT", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("GebietLFZ_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CMW {
            get {
                return ResourceManager.GetString("GebietLFZ_CMW", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CNFW {
            get {
                return ResourceManager.GetString("GebietLFZ_CNFW", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CRbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_CRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CRgesamt {
            get {
                return ResourceManager.GetString("GebietLFZ_CRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CRnatuerlich {
            get {
                return ResourceManager.GetString("GebietLFZ_CRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_CRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CRunbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_CRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_CT {
            get {
                return ResourceManager.GetString("GebietLFZ_CT", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_Gebietstyp {
            get {
                return ResourceManager.GetString("GebietLFZ_Gebietstyp", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_GebietstypAsString {
            get {
                return ResourceManager.GetString("GebietLFZ_GebietstypAsString", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_ID {
            get {
                return ResourceManager.GetString("GebietLFZ_ID", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("GebietLFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("GebietLFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_NFW {
            get {
                return ResourceManager.GetString("GebietLFZ_NFW", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFMW {
            get {
                return ResourceManager.GetString("GebietLFZ_SFMW", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFNFW {
            get {
                return ResourceManager.GetString("GebietLFZ_SFNFW", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFRbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_SFRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFRgesamt {
            get {
                return ResourceManager.GetString("GebietLFZ_SFRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFRnatuerlich {
            get {
                return ResourceManager.GetString("GebietLFZ_SFRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_SFRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFRunbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_SFRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_SFT {
            get {
                return ResourceManager.GetString("GebietLFZ_SFT", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("GebietLFZ_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("GebietLFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_Typ {
            get {
                return ResourceManager.GetString("GebietLFZ_Typ", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_VQMW {
            get {
                return ResourceManager.GetString("GebietLFZ_VQMW", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_VQRbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_VQRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_VQRgesamt {
            get {
                return ResourceManager.GetString("GebietLFZ_VQRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_VQRnatuerlich {
            get {
                return ResourceManager.GetString("GebietLFZ_VQRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_VQRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_VQRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_VQRunbefestigt {
            get {
                return ResourceManager.GetString("GebietLFZ_VQRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietLFZ_VQT {
            get {
                return ResourceManager.GetString("GebietLFZ_VQT", resourceCulture);
            }
        }
        
        internal static string GebietMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("GebietMJW_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CMW {
            get {
                return ResourceManager.GetString("GebietMJW_CMW", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CNFW {
            get {
                return ResourceManager.GetString("GebietMJW_CNFW", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CRbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_CRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CRgesamt {
            get {
                return ResourceManager.GetString("GebietMJW_CRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CRnatuerlich {
            get {
                return ResourceManager.GetString("GebietMJW_CRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_CRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CRunbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_CRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_CT {
            get {
                return ResourceManager.GetString("GebietMJW_CT", resourceCulture);
            }
        }
        
        internal static string GebietMJW_Gebietstyp {
            get {
                return ResourceManager.GetString("GebietMJW_Gebietstyp", resourceCulture);
            }
        }
        
        internal static string GebietMJW_GebietstypAsString {
            get {
                return ResourceManager.GetString("GebietMJW_GebietstypAsString", resourceCulture);
            }
        }
        
        internal static string GebietMJW_ID {
            get {
                return ResourceManager.GetString("GebietMJW_ID", resourceCulture);
            }
        }
        
        internal static string GebietMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("GebietMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string GebietMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("GebietMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietMJW_NFW {
            get {
                return ResourceManager.GetString("GebietMJW_NFW", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFMW {
            get {
                return ResourceManager.GetString("GebietMJW_SFMW", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFNFW {
            get {
                return ResourceManager.GetString("GebietMJW_SFNFW", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFRbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_SFRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFRgesamt {
            get {
                return ResourceManager.GetString("GebietMJW_SFRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFRnatuerlich {
            get {
                return ResourceManager.GetString("GebietMJW_SFRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_SFRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFRunbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_SFRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_SFT {
            get {
                return ResourceManager.GetString("GebietMJW_SFT", resourceCulture);
            }
        }
        
        internal static string GebietMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("GebietMJW_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string GebietMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("GebietMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string GebietMJW_Typ {
            get {
                return ResourceManager.GetString("GebietMJW_Typ", resourceCulture);
            }
        }
        
        internal static string GebietMJW_VQMW {
            get {
                return ResourceManager.GetString("GebietMJW_VQMW", resourceCulture);
            }
        }
        
        internal static string GebietMJW_VQRbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_VQRbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_VQRgesamt {
            get {
                return ResourceManager.GetString("GebietMJW_VQRgesamt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_VQRnatuerlich {
            get {
                return ResourceManager.GetString("GebietMJW_VQRnatuerlich", resourceCulture);
            }
        }
        
        internal static string GebietMJW_VQRteilbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_VQRteilbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_VQRunbefestigt {
            get {
                return ResourceManager.GetString("GebietMJW_VQRunbefestigt", resourceCulture);
            }
        }
        
        internal static string GebietMJW_VQT {
            get {
                return ResourceManager.GetString("GebietMJW_VQT", resourceCulture);
            }
        }
        
        internal static string Gebietsflaechen_PDF {
            get {
                return ResourceManager.GetString("Gebietsflaechen_PDF", resourceCulture);
            }
        }
        
        internal static string Gesamtemission {
            get {
                return ResourceManager.GetString("Gesamtemission", resourceCulture);
            }
        }
        
        internal static string GrundDesAbbruchs {
            get {
                return ResourceManager.GetString("GrundDesAbbruchs", resourceCulture);
            }
        }
        
        internal static string Haltung {
            get {
                return ResourceManager.GetString("Haltung", resourceCulture);
            }
        }
        
        internal static string ImAusgangszustand {
            get {
                return ResourceManager.GetString("ImAusgangszustand", resourceCulture);
            }
        }
        
        internal static string Inhaltsverzeichnis {
            get {
                return ResourceManager.GetString("Inhaltsverzeichnis", resourceCulture);
            }
        }
        
        internal static string Inhaltsverzeichnis_PDF {
            get {
                return ResourceManager.GetString("Inhaltsverzeichnis_PDF", resourceCulture);
            }
        }
        
        internal static string KfWert {
            get {
                return ResourceManager.GetString("KfWert", resourceCulture);
            }
        }
        
        internal static string kg {
            get {
                return ResourceManager.GetString("kg", resourceCulture);
            }
        }
        
        internal static string kga {
            get {
                return ResourceManager.GetString("kga", resourceCulture);
            }
        }
        
        internal static string Kies {
            get {
                return ResourceManager.GetString("Kies", resourceCulture);
            }
        }
        
        internal static string KLA_Abbauleistung {
            get {
                return ResourceManager.GetString("KLA_Abbauleistung", resourceCulture);
            }
        }
        
        internal static string KLA_Beschreibung {
            get {
                return ResourceManager.GetString("KLA_Beschreibung", resourceCulture);
            }
        }
        
        internal static string KLA_Bestand {
            get {
                return ResourceManager.GetString("KLA_Bestand", resourceCulture);
            }
        }
        
        internal static string KLA_Bezeichnung {
            get {
                return ResourceManager.GetString("KLA_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string KLA_Bilanz {
            get {
                return ResourceManager.GetString("KLA_Bilanz", resourceCulture);
            }
        }
        
        internal static string KLA_GKKHoch {
            get {
                return ResourceManager.GetString("KLA_GKKHoch", resourceCulture);
            }
        }
        
        internal static string KLA_GKKRechts {
            get {
                return ResourceManager.GetString("KLA_GKKRechts", resourceCulture);
            }
        }
        
        internal static string KLA_ID {
            get {
                return ResourceManager.GetString("KLA_ID", resourceCulture);
            }
        }
        
        internal static string KLA_IDRechenlauf {
            get {
                return ResourceManager.GetString("KLA_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string KLA_IDStoffgroesse {
            get {
                return ResourceManager.GetString("KLA_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLA_IDZiel {
            get {
                return ResourceManager.GetString("KLA_IDZiel", resourceCulture);
            }
        }
        
        internal static string KLA_Jahr {
            get {
                return ResourceManager.GetString("KLA_Jahr", resourceCulture);
            }
        }
        
        internal static string KLA_LFZ {
            get {
                return ResourceManager.GetString("KLA_LFZ", resourceCulture);
            }
        }
        
        internal static string KLA_Mindestkonzentration {
            get {
                return ResourceManager.GetString("KLA_Mindestkonzentration", resourceCulture);
            }
        }
        
        internal static string KLA_MJW {
            get {
                return ResourceManager.GetString("KLA_MJW", resourceCulture);
            }
        }
        
        internal static string KLA_mNN {
            get {
                return ResourceManager.GetString("KLA_mNN", resourceCulture);
            }
        }
        
        internal static string KLA_Modus {
            get {
                return ResourceManager.GetString("KLA_Modus", resourceCulture);
            }
        }
        
        internal static string KLA_Qmax {
            get {
                return ResourceManager.GetString("KLA_Qmax", resourceCulture);
            }
        }
        
        internal static string KLA_Simulationstyp {
            get {
                return ResourceManager.GetString("KLA_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string KLA_Stoffgroesse {
            get {
                return ResourceManager.GetString("KLA_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLA_Typ {
            get {
                return ResourceManager.GetString("KLA_Typ", resourceCulture);
            }
        }
        
        internal static string KLA_Ziel {
            get {
                return ResourceManager.GetString("KLA_Ziel", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Abbauleistung {
            get {
                return ResourceManager.GetString("KLABilanz_Abbauleistung", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Cab {
            get {
                return ResourceManager.GetString("KLABilanz_Cab", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Czu {
            get {
                return ResourceManager.GetString("KLABilanz_Czu", resourceCulture);
            }
        }
        
        internal static string KLABilanz_IDRechenlauf {
            get {
                return ResourceManager.GetString("KLABilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string KLABilanz_IDStoffgroesse {
            get {
                return ResourceManager.GetString("KLABilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Mindestkonzentration {
            get {
                return ResourceManager.GetString("KLABilanz_Mindestkonzentration", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Modus {
            get {
                return ResourceManager.GetString("KLABilanz_Modus", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Prozesstyp {
            get {
                return ResourceManager.GetString("KLABilanz_Prozesstyp", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Qmax {
            get {
                return ResourceManager.GetString("KLABilanz_Qmax", resourceCulture);
            }
        }
        
        internal static string KLABilanz_SFab {
            get {
                return ResourceManager.GetString("KLABilanz_SFab", resourceCulture);
            }
        }
        
        internal static string KLABilanz_SFFehler {
            get {
                return ResourceManager.GetString("KLABilanz_SFFehler", resourceCulture);
            }
        }
        
        internal static string KLABilanz_SFzu {
            get {
                return ResourceManager.GetString("KLABilanz_SFzu", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Simulationstyp {
            get {
                return ResourceManager.GetString("KLABilanz_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Stoffgroesse {
            get {
                return ResourceManager.GetString("KLABilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLABilanz_Typ {
            get {
                return ResourceManager.GetString("KLABilanz_Typ", resourceCulture);
            }
        }
        
        internal static string KLABilanz_VolFehler {
            get {
                return ResourceManager.GetString("KLABilanz_VolFehler", resourceCulture);
            }
        }
        
        internal static string KLABilanz_VQab {
            get {
                return ResourceManager.GetString("KLABilanz_VQab", resourceCulture);
            }
        }
        
        internal static string KLABilanz_VQzu {
            get {
                return ResourceManager.GetString("KLABilanz_VQzu", resourceCulture);
            }
        }
        
        internal static string Klaeranlagen {
            get {
                return ResourceManager.GetString("Klaeranlagen", resourceCulture);
            }
        }
        
        internal static string Klaeranlagen_PDF {
            get {
                return ResourceManager.GetString("Klaeranlagen_PDF", resourceCulture);
            }
        }
        
        internal static string KlaeranlagenBestand_PDF {
            get {
                return ResourceManager.GetString("KlaeranlagenBestand_PDF", resourceCulture);
            }
        }
        
        internal static string Klaerueberlauf {
            get {
                return ResourceManager.GetString("Klaerueberlauf", resourceCulture);
            }
        }
        
        internal static string Klaerueberlauf_Kuerzel {
            get {
                return ResourceManager.GetString("Klaerueberlauf_Kuerzel", resourceCulture);
            }
        }
        
        internal static string KLAJahr_Bezeichnung {
            get {
                return ResourceManager.GetString("KLAJahr_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string KLAJahr_Cab {
            get {
                return ResourceManager.GetString("KLAJahr_Cab", resourceCulture);
            }
        }
        
        internal static string KLAJahr_Czu {
            get {
                return ResourceManager.GetString("KLAJahr_Czu", resourceCulture);
            }
        }
        
        internal static string KLAJahr_ID {
            get {
                return ResourceManager.GetString("KLAJahr_ID", resourceCulture);
            }
        }
        
        internal static string KLAJahr_IDRechenlauf {
            get {
                return ResourceManager.GetString("KLAJahr_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string KLAJahr_IDStoffgroesse {
            get {
                return ResourceManager.GetString("KLAJahr_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLAJahr_Jahr {
            get {
                return ResourceManager.GetString("KLAJahr_Jahr", resourceCulture);
            }
        }
        
        internal static string KLAJahr_SFab {
            get {
                return ResourceManager.GetString("KLAJahr_SFab", resourceCulture);
            }
        }
        
        internal static string KLAJahr_SFFehler {
            get {
                return ResourceManager.GetString("KLAJahr_SFFehler", resourceCulture);
            }
        }
        
        internal static string KLAJahr_SFzu {
            get {
                return ResourceManager.GetString("KLAJahr_SFzu", resourceCulture);
            }
        }
        
        internal static string KLAJahr_Simulationstyp {
            get {
                return ResourceManager.GetString("KLAJahr_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string KLAJahr_Stoffgroesse {
            get {
                return ResourceManager.GetString("KLAJahr_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLAJahr_Typ {
            get {
                return ResourceManager.GetString("KLAJahr_Typ", resourceCulture);
            }
        }
        
        internal static string KLAJahr_VolFehler {
            get {
                return ResourceManager.GetString("KLAJahr_VolFehler", resourceCulture);
            }
        }
        
        internal static string KLAJahr_VQab {
            get {
                return ResourceManager.GetString("KLAJahr_VQab", resourceCulture);
            }
        }
        
        internal static string KLAJahr_VQzu {
            get {
                return ResourceManager.GetString("KLAJahr_VQzu", resourceCulture);
            }
        }
        
        internal static string KLALFZ_Bezeichnung {
            get {
                return ResourceManager.GetString("KLALFZ_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string KLALFZ_Cab {
            get {
                return ResourceManager.GetString("KLALFZ_Cab", resourceCulture);
            }
        }
        
        internal static string KLALFZ_Czu {
            get {
                return ResourceManager.GetString("KLALFZ_Czu", resourceCulture);
            }
        }
        
        internal static string KLALFZ_ID {
            get {
                return ResourceManager.GetString("KLALFZ_ID", resourceCulture);
            }
        }
        
        internal static string KLALFZ_IDRechenlauf {
            get {
                return ResourceManager.GetString("KLALFZ_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string KLALFZ_IDStoffgroesse {
            get {
                return ResourceManager.GetString("KLALFZ_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLALFZ_SFab {
            get {
                return ResourceManager.GetString("KLALFZ_SFab", resourceCulture);
            }
        }
        
        internal static string KLALFZ_SFFehler {
            get {
                return ResourceManager.GetString("KLALFZ_SFFehler", resourceCulture);
            }
        }
        
        internal static string KLALFZ_SFzu {
            get {
                return ResourceManager.GetString("KLALFZ_SFzu", resourceCulture);
            }
        }
        
        internal static string KLALFZ_Simulationstyp {
            get {
                return ResourceManager.GetString("KLALFZ_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string KLALFZ_Stoffgroesse {
            get {
                return ResourceManager.GetString("KLALFZ_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLALFZ_Typ {
            get {
                return ResourceManager.GetString("KLALFZ_Typ", resourceCulture);
            }
        }
        
        internal static string KLALFZ_VolFehler {
            get {
                return ResourceManager.GetString("KLALFZ_VolFehler", resourceCulture);
            }
        }
        
        internal static string KLALFZ_VQab {
            get {
                return ResourceManager.GetString("KLALFZ_VQab", resourceCulture);
            }
        }
        
        internal static string KLALFZ_VQzu {
            get {
                return ResourceManager.GetString("KLALFZ_VQzu", resourceCulture);
            }
        }
        
        internal static string KLAMJW_Bezeichnung {
            get {
                return ResourceManager.GetString("KLAMJW_Bezeichnung", resourceCulture);
            }
        }
        
        internal static string KLAMJW_Cab {
            get {
                return ResourceManager.GetString("KLAMJW_Cab", resourceCulture);
            }
        }
        
        internal static string KLAMJW_Czu {
            get {
                return ResourceManager.GetString("KLAMJW_Czu", resourceCulture);
            }
        }
        
        internal static string KLAMJW_ID {
            get {
                return ResourceManager.GetString("KLAMJW_ID", resourceCulture);
            }
        }
        
        internal static string KLAMJW_IDRechenlauf {
            get {
                return ResourceManager.GetString("KLAMJW_IDRechenlauf", resourceCulture);
            }
        }
        
        internal static string KLAMJW_IDStoffgroesse {
            get {
                return ResourceManager.GetString("KLAMJW_IDStoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLAMJW_SFab {
            get {
                return ResourceManager.GetString("KLAMJW_SFab", resourceCulture);
            }
        }
        
        internal static string KLAMJW_SFFehler {
            get {
                return ResourceManager.GetString("KLAMJW_SFFehler", resourceCulture);
            }
        }
        
        internal static string KLAMJW_SFzu {
            get {
                return ResourceManager.GetString("KLAMJW_SFzu", resourceCulture);
            }
        }
        
        internal static string KLAMJW_Simulationstyp {
            get {
                return ResourceManager.GetString("KLAMJW_Simulationstyp", resourceCulture);
            }
        }
        
        internal static string KLAMJW_Stoffgroesse {
            get {
                return ResourceManager.GetString("KLAMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        internal static string KLAMJW_Typ {
            get {
                return ResourceManager.GetString("KLAMJW_Typ", resourceCulture);
            }
        }
        
        internal static string KLAMJW_VolFehler {
            get {
                return ResourceManager.GetString("KLAMJW_VolFehler", resourceCulture);
            }
        }
        
        internal static string KLAMJW_VQab {
            get {
                return ResourceManager.GetString("KLAMJW_VQab", resourceCulture);
            }
        }
        
        internal static string KLAMJW_VQzu {
            get {
                return ResourceManager.GetString("KLAMJW_VQzu", resourceCulture);
            }
        }
        
        internal static string konstant {
            get {
                return ResourceManager.GetString("konstant", resourceCulture);
            }
        }
        
        internal static string KOSIM_Bericht {
            get {
                return ResourceManager.GetString("KOSIM_Bericht", resourceCulture);
            }
        }
        
        internal static string Kreis {
            get {
                return ResourceManager.GetString("Kreis", resourceCulture);
            }
        }
        
        internal static string Kuerzel {
            get {
                return ResourceManager.GetString("Kuerzel", resourceCulture);
            }
        }
        
        internal static string Langtext {
            get {
                return ResourceManager.GetString("Langtext", resourceCulture);
            }
        }
        
        internal static string LehmTon {
            get {
                return ResourceManager.GetString("LehmTon", resourceCulture);
            }
        }
        
        internal static string ListeDerEinstauUeberstauereignisse {
            get {
                return ResourceManager.GetString("ListeDerEinstauUeberstauereignisse", resourceCulture);
            }
        }
        
        internal static string LiterProSekunde {
            get {
                return ResourceManager.GetString("LiterProSekunde", resourceCulture);
            }
        }
        
        internal static string Loess {
            get {
                return ResourceManager.GetString("Loess", resourceCulture);
            }
        }
        
        internal static string lokaleRestriktionen {
            get {
                return ResourceManager.GetString("lokaleRestriktionen", resourceCulture);
            }
        }
        
        internal static string m3 {
            get {
                return ResourceManager.GetString("m3", resourceCulture);
            }
        }
        
        internal static string m3a {
            get {
                return ResourceManager.GetString("m3a", resourceCulture);
            }
        }
        
        internal static string Maul {
            get {
                return ResourceManager.GetString("Maul", resourceCulture);
            }
        }
        
        internal static string MaxEntlastungsmenge {
            get {
                return ResourceManager.GetString("MaxEntlastungsmenge", resourceCulture);
            }
        }
        
        internal static string maxErfolglSim {
            get {
                return ResourceManager.GetString("maxErfolglSim", resourceCulture);
            }
        }
        
        internal static string maxh {
            get {
                return ResourceManager.GetString("maxh", resourceCulture);
            }
        }
        
        internal static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }
        
        internal static string MaxZyklen {
            get {
                return ResourceManager.GetString("MaxZyklen", resourceCulture);
            }
        }
        
        internal static string Meter {
            get {
                return ResourceManager.GetString("Meter", resourceCulture);
            }
        }
        
        internal static string MinDerEntlastungsfracht {
            get {
                return ResourceManager.GetString("MinDerEntlastungsfracht", resourceCulture);
            }
        }
        
        internal static string MinDerEntlastungsmenge {
            get {
                return ResourceManager.GetString("MinDerEntlastungsmenge", resourceCulture);
            }
        }
        
        internal static string MinDerEntlastungsrate {
            get {
                return ResourceManager.GetString("MinDerEntlastungsrate", resourceCulture);
            }
        }
        
        internal static string MinDesBeckenvolumens {
            get {
                return ResourceManager.GetString("MinDesBeckenvolumens", resourceCulture);
            }
        }
        
        internal static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        internal static string MinZyklen {
            get {
                return ResourceManager.GetString("MinZyklen", resourceCulture);
            }
        }
        
        internal static string MISCHWASSERBAUWERK {
            get {
                return ResourceManager.GetString("MISCHWASSERBAUWERK", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerke {
            get {
                return ResourceManager.GetString("Mischwasserbauwerke", resourceCulture);
            }
        }
        
        internal static string Mischwasserbauwerke_PDF {
            get {
                return ResourceManager.GetString("Mischwasserbauwerke_PDF", resourceCulture);
            }
        }
        
        internal static string MischwasserbauwerkeA102_PDF {
            get {
                return ResourceManager.GetString("MischwasserbauwerkeA102_PDF", resourceCulture);
            }
        }
    }
}
