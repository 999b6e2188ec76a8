namespace Evdania.Kosim.Data.Process
{
    internal partial class ResxStrings
    {
        internal static string MischwasserbauwerkeDetails
        {
            get
            {
                return ResourceManager.GetString("MischwasserbauwerkeDetails", resourceCulture);
            }
        }

        internal static string MischwasserbauwerkeDetails_PDF
        {
            get
            {
                return ResourceManager.GetString("MischwasserbauwerkeDetails_PDF", resourceCulture);
            }
        }

        internal static string MischwasserbauwerkeDetailsA102_PDF
        {
            get
            {
                return ResourceManager.GetString("MischwasserbauwerkeDetailsA102_PDF", resourceCulture);
            }
        }

        internal static string MULDE
        {
            get
            {
                return ResourceManager.GetString("MULDE", resourceCulture);
            }
        }

        internal static string Mulde_Abef
        {
            get
            {
                return ResourceManager.GetString("Mulde_Abef", resourceCulture);
            }
        }

        internal static string Mulde_Abefkum
        {
            get
            {
                return ResourceManager.GetString("Mulde_Abefkum", resourceCulture);
            }
        }

        internal static string Mulde_Ages
        {
            get
            {
                return ResourceManager.GetString("Mulde_Ages", resourceCulture);
            }
        }

        internal static string Mulde_Ageskum
        {
            get
            {
                return ResourceManager.GetString("Mulde_Ageskum", resourceCulture);
            }
        }

        internal static string Mulde_Anat
        {
            get
            {
                return ResourceManager.GetString("Mulde_Anat", resourceCulture);
            }
        }

        internal static string Mulde_Anatkum
        {
            get
            {
                return ResourceManager.GetString("Mulde_Anatkum", resourceCulture);
            }
        }

        internal static string Mulde_Ateilbef
        {
            get
            {
                return ResourceManager.GetString("Mulde_Ateilbef", resourceCulture);
            }
        }

        internal static string Mulde_Ateilbefkum
        {
            get
            {
                return ResourceManager.GetString("Mulde_Ateilbefkum", resourceCulture);
            }
        }

        internal static string Mulde_Aunbef
        {
            get
            {
                return ResourceManager.GetString("Mulde_Aunbef", resourceCulture);
            }
        }

        internal static string Mulde_Aunbefkum
        {
            get
            {
                return ResourceManager.GetString("Mulde_Aunbefkum", resourceCulture);
            }
        }

        internal static string Mulde_Beschreibung
        {
            get
            {
                return ResourceManager.GetString("Mulde_Beschreibung", resourceCulture);
            }
        }

        internal static string Mulde_Bestand
        {
            get
            {
                return ResourceManager.GetString("Mulde_Bestand", resourceCulture);
            }
        }

        internal static string Mulde_Bezeichnung
        {
            get
            {
                return ResourceManager.GetString("Mulde_Bezeichnung", resourceCulture);
            }
        }

        internal static string Mulde_Bilanz
        {
            get
            {
                return ResourceManager.GetString("Mulde_Bilanz", resourceCulture);
            }
        }

        internal static string Mulde_Bodenspeicher
        {
            get
            {
                return ResourceManager.GetString("Mulde_Bodenspeicher", resourceCulture);
            }
        }

        internal static string Mulde_Breite
        {
            get
            {
                return ResourceManager.GetString("Mulde_Breite", resourceCulture);
            }
        }

        internal static string Mulde_GKKHoch
        {
            get
            {
                return ResourceManager.GetString("Mulde_GKKHoch", resourceCulture);
            }
        }

        internal static string Mulde_GKKRechts
        {
            get
            {
                return ResourceManager.GetString("Mulde_GKKRechts", resourceCulture);
            }
        }

        internal static string Mulde_ID
        {
            get
            {
                return ResourceManager.GetString("Mulde_ID", resourceCulture);
            }
        }

        internal static string Mulde_IDRechenlauf
        {
            get
            {
                return ResourceManager.GetString("Mulde_IDRechenlauf", resourceCulture);
            }
        }

        internal static string Mulde_IDUeberlauf
        {
            get
            {
                return ResourceManager.GetString("Mulde_IDUeberlauf", resourceCulture);
            }
        }

        internal static string Mulde_IDVersickerung
        {
            get
            {
                return ResourceManager.GetString("Mulde_IDVersickerung", resourceCulture);
            }
        }

        internal static string Mulde_Jahr
        {
            get
            {
                return ResourceManager.GetString("Mulde_Jahr", resourceCulture);
            }
        }

        internal static string Mulde_Kf
        {
            get
            {
                return ResourceManager.GetString("Mulde_Kf", resourceCulture);
            }
        }

        internal static string Mulde_Laenge
        {
            get
            {
                return ResourceManager.GetString("Mulde_Laenge", resourceCulture);
            }
        }

        internal static string Mulde_LFZ
        {
            get
            {
                return ResourceManager.GetString("Mulde_LFZ", resourceCulture);
            }
        }

        internal static string Mulde_Maechtigkeit
        {
            get
            {
                return ResourceManager.GetString("Mulde_Maechtigkeit", resourceCulture);
            }
        }

        internal static string Mulde_MaxEinstautiefe
        {
            get
            {
                return ResourceManager.GetString("Mulde_MaxEinstautiefe", resourceCulture);
            }
        }

        internal static string Mulde_MJW
        {
            get
            {
                return ResourceManager.GetString("Mulde_MJW", resourceCulture);
            }
        }

        internal static string Mulde_mNN
        {
            get
            {
                return ResourceManager.GetString("Mulde_mNN", resourceCulture);
            }
        }

        internal static string Mulde_Neigung
        {
            get
            {
                return ResourceManager.GetString("Mulde_Neigung", resourceCulture);
            }
        }

        internal static string Mulde_Nerf
        {
            get
            {
                return ResourceManager.GetString("Mulde_Nerf", resourceCulture);
            }
        }

        internal static string Mulde_NFK
        {
            get
            {
                return ResourceManager.GetString("Mulde_NFK", resourceCulture);
            }
        }

        internal static string Mulde_Oberflaeche
        {
            get
            {
                return ResourceManager.GetString("Mulde_Oberflaeche", resourceCulture);
            }
        }

        internal static string Mulde_Qrbef
        {
            get
            {
                return ResourceManager.GetString("Mulde_Qrbef", resourceCulture);
            }
        }

        internal static string Mulde_Qrges
        {
            get
            {
                return ResourceManager.GetString("Mulde_Qrges", resourceCulture);
            }
        }

        internal static string Mulde_Qs
        {
            get
            {
                return ResourceManager.GetString("Mulde_Qs", resourceCulture);
            }
        }

        internal static string Mulde_Quemax
        {
            get
            {
                return ResourceManager.GetString("Mulde_Quemax", resourceCulture);
            }
        }

        internal static string Mulde_Simulationstyp
        {
            get
            {
                return ResourceManager.GetString("Mulde_Simulationstyp", resourceCulture);
            }
        }

        internal static string Mulde_Sohlbreite
        {
            get
            {
                return ResourceManager.GetString("Mulde_Sohlbreite", resourceCulture);
            }
        }

        internal static string Mulde_Sohlflaeche
        {
            get
            {
                return ResourceManager.GetString("Mulde_Sohlflaeche", resourceCulture);
            }
        }

        internal static string Mulde_Sohllaenge
        {
            get
            {
                return ResourceManager.GetString("Mulde_Sohllaenge", resourceCulture);
            }
        }

        internal static string Mulde_Typ
        {
            get
            {
                return ResourceManager.GetString("Mulde_Typ", resourceCulture);
            }
        }

        internal static string Mulde_TypMaxUeberlauf
        {
            get
            {
                return ResourceManager.GetString("Mulde_TypMaxUeberlauf", resourceCulture);
            }
        }

        internal static string Mulde_Ueberlauf
        {
            get
            {
                return ResourceManager.GetString("Mulde_Ueberlauf", resourceCulture);
            }
        }

        internal static string Mulde_UebKLBendef
        {
            get
            {
                return ResourceManager.GetString("Mulde_UebKLBendef", resourceCulture);
            }
        }

        internal static string Mulde_V
        {
            get
            {
                return ResourceManager.GetString("Mulde_V", resourceCulture);
            }
        }

        internal static string Mulde_VerKLBendef
        {
            get
            {
                return ResourceManager.GetString("Mulde_VerKLBendef", resourceCulture);
            }
        }

        internal static string Mulde_Versickerung
        {
            get
            {
                return ResourceManager.GetString("Mulde_Versickerung", resourceCulture);
            }
        }

        internal static string Mulde_VolKLBendef
        {
            get
            {
                return ResourceManager.GetString("Mulde_VolKLBendef", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Abef
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Abef", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Abefkum
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Abefkum", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Ages
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Ages", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Ageskum
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Ageskum", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Anat
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Anat", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Anatkum
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Anatkum", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Ateilbef
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Ateilbef", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Ateilbefkum
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Ateilbefkum", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Aunbef
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Aunbef", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Aunbefkum
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Aunbefkum", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Bodenspeicher
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Bodenspeicher", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Breite
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Breite", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Cdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Cdirekt", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Csicker
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Csicker", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Cue
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Cue", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Czu
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Czu", resourceCulture);
            }
        }

        internal static string MuldeBilanz_FFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_FFehler", resourceCulture);
            }
        }

        internal static string MuldeBilanz_FFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_FFehlerProzent", resourceCulture);
            }
        }

        internal static string MuldeBilanz_IDRechenlauf
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_IDRechenlauf", resourceCulture);
            }
        }

        internal static string MuldeBilanz_IDStoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_IDStoffgroesse", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Kf
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Kf", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Laenge
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Laenge", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Maechtigkeit
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Maechtigkeit", resourceCulture);
            }
        }

        internal static string MuldeBilanz_MaxEinstautiefe
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_MaxEinstautiefe", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Neigung
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Neigung", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Nein
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Nein", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Neind
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Neind", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Nerf
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Nerf", resourceCulture);
            }
        }

        internal static string MuldeBilanz_NFK
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_NFK", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Nue
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Nue", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Nued
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Nued", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Nvorh
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Nvorh", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Oberflaeche
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Oberflaeche", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Prozesstyp
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Prozesstyp", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Qrbef
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Qrbef", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Qrges
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Qrges", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Qs
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Qs", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Quemax
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Quemax", resourceCulture);
            }
        }

        internal static string MuldeBilanz_QueMax_Process
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_QueMax_Process", resourceCulture);
            }
        }

        internal static string MuldeBilanz_QzuMax
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_QzuMax", resourceCulture);
            }
        }

        internal static string MuldeBilanz_SFdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_SFdirekt", resourceCulture);
            }
        }

        internal static string MuldeBilanz_SFsicker
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_SFsicker", resourceCulture);
            }
        }

        internal static string MuldeBilanz_SFue
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_SFue", resourceCulture);
            }
        }

        internal static string MuldeBilanz_SFzu
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_SFzu", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Simulationstyp
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Simulationstyp", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Sohlbreite
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Sohlbreite", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Sohlflaeche
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Sohlflaeche", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Sohllaenge
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Sohllaenge", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Stoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Stoffgroesse", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Tein
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Tein", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Tue
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Tue", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Typ
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Typ", resourceCulture);
            }
        }

        internal static string MuldeBilanz_V
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_V", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Vbeginn
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Vbeginn", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Vende
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Vende", resourceCulture);
            }
        }

        internal static string MuldeBilanz_Verf
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_Verf", resourceCulture);
            }
        }

        internal static string MuldeBilanz_VFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_VFehler", resourceCulture);
            }
        }

        internal static string MuldeBilanz_VFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_VFehlerProzent", resourceCulture);
            }
        }

        internal static string MuldeBilanz_VQrdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_VQrdirekt", resourceCulture);
            }
        }

        internal static string MuldeBilanz_VQsicker
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_VQsicker", resourceCulture);
            }
        }

        internal static string MuldeBilanz_VQue
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_VQue", resourceCulture);
            }
        }

        internal static string MuldeBilanz_VQzu
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_VQzu", resourceCulture);
            }
        }

        internal static string MuldeBilanz_VVerd
        {
            get
            {
                return ResourceManager.GetString("MuldeBilanz_VVerd", resourceCulture);
            }
        }

        internal static string MuldeJahr_Bezeichnung
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Bezeichnung", resourceCulture);
            }
        }

        internal static string MuldeJahr_Cdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Cdirekt", resourceCulture);
            }
        }

        internal static string MuldeJahr_Csicker
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Csicker", resourceCulture);
            }
        }

        internal static string MuldeJahr_Cue
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Cue", resourceCulture);
            }
        }

        internal static string MuldeJahr_Czu
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Czu", resourceCulture);
            }
        }

        internal static string MuldeJahr_FFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_FFehler", resourceCulture);
            }
        }

        internal static string MuldeJahr_FFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_FFehlerProzent", resourceCulture);
            }
        }

        internal static string MuldeJahr_ID
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_ID", resourceCulture);
            }
        }

        internal static string MuldeJahr_IDRechenlauf
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_IDRechenlauf", resourceCulture);
            }
        }

        internal static string MuldeJahr_IDStoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_IDStoffgroesse", resourceCulture);
            }
        }

        internal static string MuldeJahr_Jahr
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Jahr", resourceCulture);
            }
        }

        internal static string MuldeJahr_Nein
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Nein", resourceCulture);
            }
        }

        internal static string MuldeJahr_Neind
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Neind", resourceCulture);
            }
        }

        internal static string MuldeJahr_Nue
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Nue", resourceCulture);
            }
        }

        internal static string MuldeJahr_Nued
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Nued", resourceCulture);
            }
        }

        internal static string MuldeJahr_Nvorh
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Nvorh", resourceCulture);
            }
        }

        internal static string MuldeJahr_QueMax
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_QueMax", resourceCulture);
            }
        }

        internal static string MuldeJahr_QzuMax
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_QzuMax", resourceCulture);
            }
        }

        internal static string MuldeJahr_SFdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_SFdirekt", resourceCulture);
            }
        }

        internal static string MuldeJahr_SFsicker
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_SFsicker", resourceCulture);
            }
        }

        internal static string MuldeJahr_SFue
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_SFue", resourceCulture);
            }
        }

        internal static string MuldeJahr_SFzu
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_SFzu", resourceCulture);
            }
        }

        internal static string MuldeJahr_Simulationstyp
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Simulationstyp", resourceCulture);
            }
        }

        internal static string MuldeJahr_Stoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Stoffgroesse", resourceCulture);
            }
        }

        internal static string MuldeJahr_Tein
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Tein", resourceCulture);
            }
        }

        internal static string MuldeJahr_Tue
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Tue", resourceCulture);
            }
        }

        internal static string MuldeJahr_Typ
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Typ", resourceCulture);
            }
        }

        internal static string MuldeJahr_Vbeginn
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Vbeginn", resourceCulture);
            }
        }

        internal static string MuldeJahr_Vende
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Vende", resourceCulture);
            }
        }

        internal static string MuldeJahr_Verf
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_Verf", resourceCulture);
            }
        }

        internal static string MuldeJahr_VFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_VFehler", resourceCulture);
            }
        }

        internal static string MuldeJahr_VFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_VFehlerProzent", resourceCulture);
            }
        }

        internal static string MuldeJahr_VQrdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_VQrdirekt", resourceCulture);
            }
        }

        internal static string MuldeJahr_VQsicker
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_VQsicker", resourceCulture);
            }
        }

        internal static string MuldeJahr_VQue
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_VQue", resourceCulture);
            }
        }

        internal static string MuldeJahr_VQzu
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_VQzu", resourceCulture);
            }
        }

        internal static string MuldeJahr_VVerd
        {
            get
            {
                return ResourceManager.GetString("MuldeJahr_VVerd", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Bezeichnung
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Bezeichnung", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Cdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Cdirekt", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Csicker
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Csicker", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Cue
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Cue", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Czu
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Czu", resourceCulture);
            }
        }

        internal static string MuldeLFZ_FFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_FFehler", resourceCulture);
            }
        }

        internal static string MuldeLFZ_FFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_FFehlerProzent", resourceCulture);
            }
        }

        internal static string MuldeLFZ_ID
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_ID", resourceCulture);
            }
        }

        internal static string MuldeLFZ_IDRechenlauf
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_IDRechenlauf", resourceCulture);
            }
        }

        internal static string MuldeLFZ_IDStoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_IDStoffgroesse", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Nein
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Nein", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Neind
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Neind", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Nue
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Nue", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Nued
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Nued", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Nvorh
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Nvorh", resourceCulture);
            }
        }

        internal static string MuldeLFZ_QueMax
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_QueMax", resourceCulture);
            }
        }

        internal static string MuldeLFZ_QzuMax
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_QzuMax", resourceCulture);
            }
        }

        internal static string MuldeLFZ_r2
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_r2", resourceCulture);
            }
        }

        internal static string MuldeLFZ_RegressionA
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_RegressionA", resourceCulture);
            }
        }

        internal static string MuldeLFZ_RegressionB
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_RegressionB", resourceCulture);
            }
        }

        internal static string MuldeLFZ_SFdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_SFdirekt", resourceCulture);
            }
        }

        internal static string MuldeLFZ_SFsicker
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_SFsicker", resourceCulture);
            }
        }

        internal static string MuldeLFZ_SFue
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_SFue", resourceCulture);
            }
        }

        internal static string MuldeLFZ_SFzu
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_SFzu", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Simulationstyp
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Simulationstyp", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Stoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Stoffgroesse", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Tein
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Tein", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Tue
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Tue", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Typ
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Typ", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Vbeginn
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Vbeginn", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Vende
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Vende", resourceCulture);
            }
        }

        internal static string MuldeLFZ_Verf
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_Verf", resourceCulture);
            }
        }

        internal static string MuldeLFZ_VFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_VFehler", resourceCulture);
            }
        }

        internal static string MuldeLFZ_VFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_VFehlerProzent", resourceCulture);
            }
        }

        internal static string MuldeLFZ_VQrdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_VQrdirekt", resourceCulture);
            }
        }

        internal static string MuldeLFZ_VQsicker
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_VQsicker", resourceCulture);
            }
        }

        internal static string MuldeLFZ_VQue
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_VQue", resourceCulture);
            }
        }

        internal static string MuldeLFZ_VQzu
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_VQzu", resourceCulture);
            }
        }

        internal static string MuldeLFZ_VVerd
        {
            get
            {
                return ResourceManager.GetString("MuldeLFZ_VVerd", resourceCulture);
            }
        }

        internal static string MuldeMJW_Bezeichnung
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Bezeichnung", resourceCulture);
            }
        }

        internal static string MuldeMJW_Cdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Cdirekt", resourceCulture);
            }
        }

        internal static string MuldeMJW_Csicker
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Csicker", resourceCulture);
            }
        }

        internal static string MuldeMJW_Cue
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Cue", resourceCulture);
            }
        }

        internal static string MuldeMJW_Czu
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Czu", resourceCulture);
            }
        }

        internal static string MuldeMJW_FFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_FFehler", resourceCulture);
            }
        }

        internal static string MuldeMJW_FFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_FFehlerProzent", resourceCulture);
            }
        }

        internal static string MuldeMJW_ID
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_ID", resourceCulture);
            }
        }

        internal static string MuldeMJW_IDRechenlauf
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_IDRechenlauf", resourceCulture);
            }
        }

        internal static string MuldeMJW_IDStoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_IDStoffgroesse", resourceCulture);
            }
        }
    }
}
