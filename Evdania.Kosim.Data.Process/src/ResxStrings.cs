namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    internal partial class ResxStrings
    {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geschw. ähnelt.
        /// </summary>
        internal static string RigoleLFZ_VVerd
        {
            // The key string must match the entry name in the .resx file exactly, including case.
            // Renaming the property does not rename the key, so the two can drift apart without a
            // compiler error.
            get { return ResourceManager.GetString("RigoleLFZ_VVerd", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string RigoleMJW_Bezeichnung
        {
            get { return ResourceManager.GetString("RigoleMJW_Bezeichnung", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cd ähnelt.
        /// </summary>
        internal static string RigoleMJW_Cdirekt
        {
            get { return ResourceManager.GetString("RigoleMJW_Cdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cdr ähnelt.
        /// </summary>
        internal static string RigoleMJW_Cdr
        {
            get { return ResourceManager.GetString("RigoleMJW_Cdr", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Csicker ähnelt.
        /// </summary>
        internal static string RigoleMJW_Csicker
        {
            get { return ResourceManager.GetString("RigoleMJW_Csicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cue ähnelt.
        /// </summary>
        internal static string RigoleMJW_Cue
        {
            get { return ResourceManager.GetString("RigoleMJW_Cue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Czu ähnelt.
        /// </summary>
        internal static string RigoleMJW_Czu
        {
            get { return ResourceManager.GetString("RigoleMJW_Czu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die F.-Fehler ähnelt.
        /// </summary>
        internal static string RigoleMJW_FFehler
        {
            get { return ResourceManager.GetString("RigoleMJW_FFehler", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [%] ähnelt.
        /// </summary>
        internal static string RigoleMJW_FFehlerProzent
        {
            // This key and RigoleMJW_VFehlerProzent share the same displayed text but use separate
            // keys. Each can be translated or changed independently, so they must not be merged
            // into one.
            get { return ResourceManager.GetString("RigoleMJW_FFehlerProzent", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID ähnelt.
        /// </summary>
        internal static string RigoleMJW_ID
        {
            get { return ResourceManager.GetString("RigoleMJW_ID", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID_Rechenlauf ähnelt.
        /// </summary>
        internal static string RigoleMJW_IDRechenlauf
        {
            // The displayed text uses an underscore form, while the RRB_IDRechenlauf key does not.
            // Table headings taken from different sets can therefore differ, even for the same
            // column.
            get { return ResourceManager.GetString("RigoleMJW_IDRechenlauf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string RigoleMJW_IDStoffgroesse
        {
            // Despite the IDStoffgroesse key, the displayed text is the plain word, the same as
            // RigoleMJW_Stoffgroesse. Changing one does not change the other.
            get { return ResourceManager.GetString("RigoleMJW_IDStoffgroesse", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        internal static string RigoleMJW_Nein
        {
            get { return ResourceManager.GetString("RigoleMJW_Nein", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein-d ähnelt.
        /// </summary>
        internal static string RigoleMJW_Neind
        {
            get { return ResourceManager.GetString("RigoleMJW_Neind", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nue ähnelt.
        /// </summary>
        internal static string RigoleMJW_Nue
        {
            get { return ResourceManager.GetString("RigoleMJW_Nue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nued ähnelt.
        /// </summary>
        internal static string RigoleMJW_Nued
        {
            get { return ResourceManager.GetString("RigoleMJW_Nued", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nvorh ähnelt.
        /// </summary>
        internal static string RigoleMJW_Nvorh
        {
            get { return ResourceManager.GetString("RigoleMJW_Nvorh", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Que.max ähnelt.
        /// </summary>
        internal static string RigoleMJW_QueMax
        {
            get { return ResourceManager.GetString("RigoleMJW_QueMax", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qzu.max ähnelt.
        /// </summary>
        internal static string RigoleMJW_QzuMax
        {
            get { return ResourceManager.GetString("RigoleMJW_QzuMax", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf.direkt ähnelt.
        /// </summary>
        internal static string RigoleMJW_SFdirekt
        {
            get { return ResourceManager.GetString("RigoleMJW_SFdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf.Qdr ähnelt.
        /// </summary>
        internal static string RigoleMJW_SFQdr
        {
            get { return ResourceManager.GetString("RigoleMJW_SFQdr", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf.sicker ähnelt.
        /// </summary>
        internal static string RigoleMJW_SFsicker
        {
            get { return ResourceManager.GetString("RigoleMJW_SFsicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf.ue ähnelt.
        /// </summary>
        internal static string RigoleMJW_SFue
        {
            get { return ResourceManager.GetString("RigoleMJW_SFue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SF.zu ähnelt.
        /// </summary>
        internal static string RigoleMJW_SFzu
        {
            get { return ResourceManager.GetString("RigoleMJW_SFzu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sim.Typ ähnelt.
        /// </summary>
        internal static string RigoleMJW_Simulationstyp
        {
            get { return ResourceManager.GetString("RigoleMJW_Simulationstyp", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Korngröße ähnelt.
        /// </summary>
        internal static string RigoleMJW_Stoffgroesse
        {
            // The displayed text differs from the key name. Go by the resource value, not the key,
            // when matching a column heading.
            get { return ResourceManager.GetString("RigoleMJW_Stoffgroesse", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die tein ähnelt.
        /// </summary>
        internal static string RigoleMJW_Tein
        {
            get { return ResourceManager.GetString("RigoleMJW_Tein", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die tue ähnelt.
        /// </summary>
        internal static string RigoleMJW_Tue
        {
            get { return ResourceManager.GetString("RigoleMJW_Tue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string RigoleMJW_Typ
        {
            get { return ResourceManager.GetString("RigoleMJW_Typ", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V-Beginn ähnelt.
        /// </summary>
        internal static string RigoleMJW_Vbeginn
        {
            get { return ResourceManager.GetString("RigoleMJW_Vbeginn", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V-Ende ähnelt.
        /// </summary>
        internal static string RigoleMJW_Vende
        {
            get { return ResourceManager.GetString("RigoleMJW_Vende", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verf ähnelt.
        /// </summary>
        internal static string RigoleMJW_Verf
        {
            get { return ResourceManager.GetString("RigoleMJW_Verf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V.-Fehler ähnelt.
        /// </summary>
        internal static string RigoleMJW_VFehler
        {
            get { return ResourceManager.GetString("RigoleMJW_VFehler", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [%] ähnelt.
        /// </summary>
        internal static string RigoleMJW_VFehlerProzent
        {
            // This key is separate from RigoleMJW_FFehlerProzent even though the text is
            // identical.
            get { return ResourceManager.GetString("RigoleMJW_VFehlerProzent", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQdr ähnelt.
        /// </summary>
        internal static string RigoleMJW_VQdr
        {
            get { return ResourceManager.GetString("RigoleMJW_VQdr", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQrdirekt ähnelt.
        /// </summary>
        internal static string RigoleMJW_VQrdirekt
        {
            get { return ResourceManager.GetString("RigoleMJW_VQrdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQsicker ähnelt.
        /// </summary>
        internal static string RigoleMJW_VQsicker
        {
            get { return ResourceManager.GetString("RigoleMJW_VQsicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQue ähnelt.
        /// </summary>
        internal static string RigoleMJW_VQue
        {
            get { return ResourceManager.GetString("RigoleMJW_VQue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQzu ähnelt.
        /// </summary>
        internal static string RigoleMJW_VQzu
        {
            get { return ResourceManager.GetString("RigoleMJW_VQzu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VerdVol.L ähnelt.
        /// </summary>
        internal static string RigoleMJW_VVerd
        {
            get { return ResourceManager.GetString("RigoleMJW_VVerd", resourceCulture); }
        }

        /// <summary>
        /// This is the only getter here without a summary. Its key has no prefix, so it sits
        /// outside the RigoleMJW, RRB, RRBBilanz and RRBJahr groups.
        /// </summary>
        internal static string Rigolen
        {
            // If the key is absent from the .resx file, this returns null like the other getters.
            get { return ResourceManager.GetString("Rigolen", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigolensimulation ähnelt.
        /// </summary>
        internal static string Rigolen_PDF
        {
            // This is a separate key from Rigolen. The heading text may differ from the plain
            // Rigolen label.
            get { return ResourceManager.GetString("Rigolen_PDF", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abef ähnelt.
        /// </summary>
        internal static string RRB_Abef
        {
            get { return ResourceManager.GetString("RRB_Abef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abefkum ähnelt.
        /// </summary>
        internal static string RRB_Abefkum
        {
            get { return ResourceManager.GetString("RRB_Abefkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ages ähnelt.
        /// </summary>
        internal static string RRB_Ages
        {
            get { return ResourceManager.GetString("RRB_Ages", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ageskum ähnelt.
        /// </summary>
        internal static string RRB_Ageskum
        {
            get { return ResourceManager.GetString("RRB_Ageskum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anat ähnelt.
        /// </summary>
        internal static string RRB_Anat
        {
            get { return ResourceManager.GetString("RRB_Anat", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anatkum ähnelt.
        /// </summary>
        internal static string RRB_Anatkum
        {
            get { return ResourceManager.GetString("RRB_Anatkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ateilbef ähnelt.
        /// </summary>
        internal static string RRB_Ateilbef
        {
            get { return ResourceManager.GetString("RRB_Ateilbef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ateilbefkum ähnelt.
        /// </summary>
        internal static string RRB_Ateilbefkum
        {
            get { return ResourceManager.GetString("RRB_Ateilbefkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aunbef ähnelt.
        /// </summary>
        internal static string RRB_Aunbef
        {
            get { return ResourceManager.GetString("RRB_Aunbef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aunbefkum ähnelt.
        /// </summary>
        internal static string RRB_Aunbefkum
        {
            get { return ResourceManager.GetString("RRB_Aunbefkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslaufbauwerk ähnelt.
        /// </summary>
        internal static string RRB_BeckenOffen
        {
            // The key name and the displayed text do not correspond. Any code choosing a label by
            // key must use this exact key.
            get { return ResourceManager.GetString("RRB_BeckenOffen", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        internal static string RRB_Beschreibung
        {
            get { return ResourceManager.GetString("RRB_Beschreibung", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestand-Vkum ähnelt.
        /// </summary>
        internal static string RRB_Bestand
        {
            // The displayed text differs from the key name.
            get { return ResourceManager.GetString("RRB_Bestand", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string RRB_Bezeichnung
        {
            get { return ResourceManager.GetString("RRB_Bezeichnung", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bilanz ähnelt.
        /// </summary>
        internal static string RRB_Bilanz
        {
            get { return ResourceManager.GetString("RRB_Bilanz", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breite ähnelt.
        /// </summary>
        internal static string RRB_Breite
        {
            get { return ResourceManager.GetString("RRB_Breite", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dro1KLBendef ähnelt.
        /// </summary>
        internal static string RRB_Dro1KLBendef
        {
            get { return ResourceManager.GetString("RRB_Dro1KLBendef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dro2KLBendef ähnelt.
        /// </summary>
        internal static string RRB_Dro2KLBendef
        {
            get { return ResourceManager.GetString("RRB_Dro2KLBendef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GKKHoch ähnelt.
        /// </summary>
        internal static string RRB_GKKHoch
        {
            get { return ResourceManager.GetString("RRB_GKKHoch", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GKKRechts ähnelt.
        /// </summary>
        internal static string RRB_GKKRechts
        {
            get { return ResourceManager.GetString("RRB_GKKRechts", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID ähnelt.
        /// </summary>
        internal static string RRB_ID
        {
            get { return ResourceManager.GetString("RRB_ID", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDRechenlauf ähnelt.
        /// </summary>
        internal static string RRB_IDRechenlauf
        {
            get { return ResourceManager.GetString("RRB_IDRechenlauf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDUeberlauf ähnelt.
        /// </summary>
        internal static string RRB_IDUeberlauf
        {
            get { return ResourceManager.GetString("RRB_IDUeberlauf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDZiel ähnelt.
        /// </summary>
        internal static string RRB_IDZiel
        {
            get { return ResourceManager.GetString("RRB_IDZiel", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDZiel2 ähnelt.
        /// </summary>
        internal static string RRB_IDZiel2
        {
            get { return ResourceManager.GetString("RRB_IDZiel2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        internal static string RRB_Jahr
        {
            get { return ResourceManager.GetString("RRB_Jahr", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kfb ähnelt.
        /// </summary>
        internal static string RRB_Kfb
        {
            get { return ResourceManager.GetString("RRB_Kfb", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kfs ähnelt.
        /// </summary>
        internal static string RRB_Kfs
        {
            get { return ResourceManager.GetString("RRB_Kfs", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge ähnelt.
        /// </summary>
        internal static string RRB_Laenge
        {
            get { return ResourceManager.GetString("RRB_Laenge", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LFZ ähnelt.
        /// </summary>
        internal static string RRB_LFZ
        {
            get { return ResourceManager.GetString("RRB_LFZ", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MJW ähnelt.
        /// </summary>
        internal static string RRB_MJW
        {
            get { return ResourceManager.GetString("RRB_MJW", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mNN ähnelt.
        /// </summary>
        internal static string RRB_mNN
        {
            get { return ResourceManager.GetString("RRB_mNN", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung ähnelt.
        /// </summary>
        internal static string RRB_Neigung
        {
            get { return ResourceManager.GetString("RRB_Neigung", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nerf ähnelt.
        /// </summary>
        internal static string RRB_Nerf
        {
            get { return ResourceManager.GetString("RRB_Nerf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberfläche ähnelt.
        /// </summary>
        internal static string RRB_Oberflaeche
        {
            get { return ResourceManager.GetString("RRB_Oberflaeche", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qdr1 ähnelt.
        /// </summary>
        internal static string RRB_Qdr1
        {
            get { return ResourceManager.GetString("RRB_Qdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qdr2 ähnelt.
        /// </summary>
        internal static string RRB_Qdr2
        {
            get { return ResourceManager.GetString("RRB_Qdr2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qrbef ähnelt.
        /// </summary>
        internal static string RRB_Qrbef
        {
            get { return ResourceManager.GetString("RRB_Qrbef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qrges ähnelt.
        /// </summary>
        internal static string RRB_Qrges
        {
            get { return ResourceManager.GetString("RRB_Qrges", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qs ähnelt.
        /// </summary>
        internal static string RRB_Qs
        {
            get { return ResourceManager.GetString("RRB_Qs", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qüberlauf ähnelt.
        /// </summary>
        internal static string RRB_Quemax
        {
            // The displayed text is not a plain copy of the key. Compare with RRBBilanz_Quemax,
            // which uses a comma form.
            get { return ResourceManager.GetString("RRB_Quemax", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sim. ähnelt.
        /// </summary>
        internal static string RRB_Simulationstyp
        {
            // The displayed text is abbreviated, while RRBBilanz_Simulationstyp shows the full
            // word. Each table set has its own key for this heading.
            get { return ResourceManager.GetString("RRB_Simulationstyp", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlbreite ähnelt.
        /// </summary>
        internal static string RRB_Sohlbreite
        {
            get { return ResourceManager.GetString("RRB_Sohlbreite", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SohlFlaeche ähnelt.
        /// </summary>
        internal static string RRB_Sohlflaeche
        {
            get { return ResourceManager.GetString("RRB_Sohlflaeche", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohllänge ähnelt.
        /// </summary>
        internal static string RRB_Sohllaenge
        {
            get { return ResourceManager.GetString("RRB_Sohllaenge", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tiefe ähnelt.
        /// </summary>
        internal static string RRB_Tiefe
        {
            get { return ResourceManager.GetString("RRB_Tiefe", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string RRB_Typ
        {
            get { return ResourceManager.GetString("RRB_Typ", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ueberlauf ähnelt.
        /// </summary>
        internal static string RRB_Ueberlauf
        {
            get { return ResourceManager.GetString("RRB_Ueberlauf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UebKLBendef ähnelt.
        /// </summary>
        internal static string RRB_UebKLBendef
        {
            get { return ResourceManager.GetString("RRB_UebKLBendef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VBecken ähnelt.
        /// </summary>
        internal static string RRB_VBecken
        {
            get { return ResourceManager.GetString("RRB_VBecken", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vdauer ähnelt.
        /// </summary>
        internal static string RRB_Vdauer
        {
            get { return ResourceManager.GetString("RRB_Vdauer", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VerKLBendef ähnelt.
        /// </summary>
        internal static string RRB_VerKLBendef
        {
            get { return ResourceManager.GetString("RRB_VerKLBendef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vnutz ähnelt.
        /// </summary>
        internal static string RRB_Vnutz
        {
            get { return ResourceManager.GetString("RRB_Vnutz", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VolKLBendef ähnelt.
        /// </summary>
        internal static string RRB_VolKLBendef
        {
            get { return ResourceManager.GetString("RRB_VolKLBendef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vstat ähnelt.
        /// </summary>
        internal static string RRB_Vstat
        {
            get { return ResourceManager.GetString("RRB_Vstat", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vvorh ähnelt.
        /// </summary>
        internal static string RRB_Vvorh
        {
            get { return ResourceManager.GetString("RRB_Vvorh", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziel ähnelt.
        /// </summary>
        internal static string RRB_Ziel
        {
            get { return ResourceManager.GetString("RRB_Ziel", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziel2 ähnelt.
        /// </summary>
        internal static string RRB_Ziel2
        {
            get { return ResourceManager.GetString("RRB_Ziel2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abef [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Abef
        {
            // The RRBBilanz keys mirror several RRB keys but add units in square brackets. Editing
            // the unit belongs here, not in the RRB entry.
            get { return ResourceManager.GetString("RRBBilanz_Abef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abefkum [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Abefkum
        {
            get { return ResourceManager.GetString("RRBBilanz_Abefkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ages [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Ages
        {
            get { return ResourceManager.GetString("RRBBilanz_Ages", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ageskum [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Ageskum
        {
            get { return ResourceManager.GetString("RRBBilanz_Ageskum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anat [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Anat
        {
            get { return ResourceManager.GetString("RRBBilanz_Anat", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anatkum [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Anatkum
        {
            get { return ResourceManager.GetString("RRBBilanz_Anatkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ateilbef [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Ateilbef
        {
            get { return ResourceManager.GetString("RRBBilanz_Ateilbef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ateilbefkum [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Ateilbefkum
        {
            get { return ResourceManager.GetString("RRBBilanz_Ateilbefkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aunbef [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Aunbef
        {
            get { return ResourceManager.GetString("RRBBilanz_Aunbef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aunbefkum [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Aunbefkum
        {
            get { return ResourceManager.GetString("RRBBilanz_Aunbefkum", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breite [m] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Breite
        {
            get { return ResourceManager.GetString("RRBBilanz_Breite", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cd ähnelt.
        /// </summary>
        internal static string RRBBilanz_Cdirekt
        {
            get { return ResourceManager.GetString("RRBBilanz_Cdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cdr1 ähnelt.
        /// </summary>
        internal static string RRBBilanz_Cdr1
        {
            get { return ResourceManager.GetString("RRBBilanz_Cdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cdr2 ähnelt.
        /// </summary>
        internal static string RRBBilanz_Cdr2
        {
            get { return ResourceManager.GetString("RRBBilanz_Cdr2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Csicker ähnelt.
        /// </summary>
        internal static string RRBBilanz_Csicker
        {
            get { return ResourceManager.GetString("RRBBilanz_Csicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cue ähnelt.
        /// </summary>
        internal static string RRBBilanz_Cue
        {
            get { return ResourceManager.GetString("RRBBilanz_Cue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Czu ähnelt.
        /// </summary>
        internal static string RRBBilanz_Czu
        {
            get { return ResourceManager.GetString("RRBBilanz_Czu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die F.-Fehler ähnelt.
        /// </summary>
        internal static string RRBBilanz_FFehler
        {
            get { return ResourceManager.GetString("RRBBilanz_FFehler", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [%] ähnelt.
        /// </summary>
        internal static string RRBBilanz_FFehlerProzent
        {
            // RRBBilanz_FFehlerProzent, RRBBilanz_VFehlerProzent, RRBJahr_FFehlerProzent and
            // RRBJahr_VFehlerProzent all carry the same text under distinct keys.
            get { return ResourceManager.GetString("RRBBilanz_FFehlerProzent", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID_Rechenlauf ähnelt.
        /// </summary>
        internal static string RRBBilanz_IDRechenlauf
        {
            // The displayed text keeps an underscore form, unlike RRB_IDRechenlauf.
            get { return ResourceManager.GetString("RRBBilanz_IDRechenlauf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID_Stoffgroesse ähnelt.
        /// </summary>
        internal static string RRBBilanz_IDStoffgroesse
        {
            // The displayed text is the raw identifier form here, while the RRBJahr_IDStoffgroesse
            // entry shows the readable word.
            get { return ResourceManager.GetString("RRBBilanz_IDStoffgroesse", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kfb ähnelt.
        /// </summary>
        internal static string RRBBilanz_Kfb
        {
            get { return ResourceManager.GetString("RRBBilanz_Kfb", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kfs ähnelt.
        /// </summary>
        internal static string RRBBilanz_Kfs
        {
            get { return ResourceManager.GetString("RRBBilanz_Kfs", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laenge [m] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Laenge
        {
            get { return ResourceManager.GetString("RRBBilanz_Laenge", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung ähnelt.
        /// </summary>
        internal static string RRBBilanz_Neigung
        {
            get { return ResourceManager.GetString("RRBBilanz_Neigung", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        internal static string RRBBilanz_Nein
        {
            get { return ResourceManager.GetString("RRBBilanz_Nein", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neind ähnelt.
        /// </summary>
        internal static string RRBBilanz_Neind
        {
            get { return ResourceManager.GetString("RRBBilanz_Neind", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nerf [-] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Nerf
        {
            get { return ResourceManager.GetString("RRBBilanz_Nerf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nue ähnelt.
        /// </summary>
        internal static string RRBBilanz_Nue
        {
            get { return ResourceManager.GetString("RRBBilanz_Nue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nued ähnelt.
        /// </summary>
        internal static string RRBBilanz_Nued
        {
            get { return ResourceManager.GetString("RRBBilanz_Nued", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nvorh ähnelt.
        /// </summary>
        internal static string RRBBilanz_Nvorh
        {
            get { return ResourceManager.GetString("RRBBilanz_Nvorh", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberfläche ähnelt.
        /// </summary>
        internal static string RRBBilanz_Oberflaeche
        {
            get { return ResourceManager.GetString("RRBBilanz_Oberflaeche", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozesstyp ähnelt.
        /// </summary>
        internal static string RRBBilanz_Prozesstyp
        {
            get { return ResourceManager.GetString("RRBBilanz_Prozesstyp", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qdr1 ähnelt.
        /// </summary>
        internal static string RRBBilanz_Qdr1
        {
            get { return ResourceManager.GetString("RRBBilanz_Qdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qdr2 ähnelt.
        /// </summary>
        internal static string RRBBilanz_Qdr2
        {
            get { return ResourceManager.GetString("RRBBilanz_Qdr2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qrbef ähnelt.
        /// </summary>
        internal static string RRBBilanz_Qrbef
        {
            get { return ResourceManager.GetString("RRBBilanz_Qrbef", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qrges ähnelt.
        /// </summary>
        internal static string RRBBilanz_Qrges
        {
            get { return ResourceManager.GetString("RRBBilanz_Qrges", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qs ähnelt.
        /// </summary>
        internal static string RRBBilanz_Qs
        {
            get { return ResourceManager.GetString("RRBBilanz_Qs", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Que,max ähnelt.
        /// </summary>
        internal static string RRBBilanz_Quemax
        {
            // Two keys exist for this quantity. This one uses a comma form;
            // RRBBilanz_QueMax_Process uses a dot form. Pick the key that matches the table being
            // built.
            get { return ResourceManager.GetString("RRBBilanz_Quemax", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Que.max ähnelt.
        /// </summary>
        internal static string RRBBilanz_QueMax_Process
        {
            // The key name has a suffix, and the casing differs from RRBBilanz_Quemax. Both keys
            // must stay spelled exactly as written.
            get { return ResourceManager.GetString("RRBBilanz_QueMax_Process", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qzu,max ähnelt.
        /// </summary>
        internal static string RRBBilanz_QzuMax
        {
            get { return ResourceManager.GetString("RRBBilanz_QzuMax", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,direkt ähnelt.
        /// </summary>
        internal static string RRBBilanz_SFdirekt
        {
            get { return ResourceManager.GetString("RRBBilanz_SFdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,Qdr1 ähnelt.
        /// </summary>
        internal static string RRBBilanz_SFQdr1
        {
            get { return ResourceManager.GetString("RRBBilanz_SFQdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,Qdr2 ähnelt.
        /// </summary>
        internal static string RRBBilanz_SFQdr2
        {
            get { return ResourceManager.GetString("RRBBilanz_SFQdr2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,sicker ähnelt.
        /// </summary>
        internal static string RRBBilanz_SFsicker
        {
            get { return ResourceManager.GetString("RRBBilanz_SFsicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,ue ähnelt.
        /// </summary>
        internal static string RRBBilanz_SFue
        {
            get { return ResourceManager.GetString("RRBBilanz_SFue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,zu ähnelt.
        /// </summary>
        internal static string RRBBilanz_SFzu
        {
            get { return ResourceManager.GetString("RRBBilanz_SFzu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string RRBBilanz_Simulationstyp
        {
            get { return ResourceManager.GetString("RRBBilanz_Simulationstyp", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlbreite [m] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Sohlbreite
        {
            get { return ResourceManager.GetString("RRBBilanz_Sohlbreite", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlflaeche [m²] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Sohlflaeche
        {
            get { return ResourceManager.GetString("RRBBilanz_Sohlflaeche", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohllaenge [m] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Sohllaenge
        {
            get { return ResourceManager.GetString("RRBBilanz_Sohllaenge", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string RRBBilanz_Stoffgroesse
        {
            get { return ResourceManager.GetString("RRBBilanz_Stoffgroesse", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tein ähnelt.
        /// </summary>
        internal static string RRBBilanz_Tein
        {
            get { return ResourceManager.GetString("RRBBilanz_Tein", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tiefe [m] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Tiefe
        {
            get { return ResourceManager.GetString("RRBBilanz_Tiefe", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tue ähnelt.
        /// </summary>
        internal static string RRBBilanz_Tue
        {
            get { return ResourceManager.GetString("RRBBilanz_Tue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string RRBBilanz_Typ
        {
            get { return ResourceManager.GetString("RRBBilanz_Typ", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VBecken [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_VBecken
        {
            get { return ResourceManager.GetString("RRBBilanz_VBecken", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VBeginn ähnelt.
        /// </summary>
        internal static string RRBBilanz_Vbeginn
        {
            get { return ResourceManager.GetString("RRBBilanz_Vbeginn", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VDauer ähnelt.
        /// </summary>
        internal static string RRBBilanz_Vdauer
        {
            get { return ResourceManager.GetString("RRBBilanz_Vdauer", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vende ähnelt.
        /// </summary>
        internal static string RRBBilanz_Vende
        {
            get { return ResourceManager.GetString("RRBBilanz_Vende", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verf ähnelt.
        /// </summary>
        internal static string RRBBilanz_Verf
        {
            get { return ResourceManager.GetString("RRBBilanz_Verf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V.-Fehler ähnelt.
        /// </summary>
        internal static string RRBBilanz_VFehler
        {
            get { return ResourceManager.GetString("RRBBilanz_VFehler", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [%] ähnelt.
        /// </summary>
        internal static string RRBBilanz_VFehlerProzent
        {
            get { return ResourceManager.GetString("RRBBilanz_VFehlerProzent", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vnutz ähnelt.
        /// </summary>
        internal static string RRBBilanz_Vnutz
        {
            get { return ResourceManager.GetString("RRBBilanz_Vnutz", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQdr1 ähnelt.
        /// </summary>
        internal static string RRBBilanz_VQdr1
        {
            get { return ResourceManager.GetString("RRBBilanz_VQdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQdr2 ähnelt.
        /// </summary>
        internal static string RRBBilanz_VQdr2
        {
            get { return ResourceManager.GetString("RRBBilanz_VQdr2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQrdirekt ähnelt.
        /// </summary>
        internal static string RRBBilanz_VQRdirekt
        {
            // The key casing differs from RigoleMJW_VQrdirekt. Resource lookups by exact name
            // would miss if the casing were changed in only one place.
            get { return ResourceManager.GetString("RRBBilanz_VQRdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQsicker ähnelt.
        /// </summary>
        internal static string RRBBilanz_VQsicker
        {
            get { return ResourceManager.GetString("RRBBilanz_VQsicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQue ähnelt.
        /// </summary>
        internal static string RRBBilanz_VQue
        {
            get { return ResourceManager.GetString("RRBBilanz_VQue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQzu ähnelt.
        /// </summary>
        internal static string RRBBilanz_VQzu
        {
            get { return ResourceManager.GetString("RRBBilanz_VQzu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vstat [m³] ähnelt.
        /// </summary>
        internal static string RRBBilanz_Vstat
        {
            get { return ResourceManager.GetString("RRBBilanz_Vstat", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VVerd ähnelt.
        /// </summary>
        internal static string RRBBilanz_VVerd
        {
            get { return ResourceManager.GetString("RRBBilanz_VVerd", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vvorh ähnelt.
        /// </summary>
        internal static string RRBBilanz_Vvorh
        {
            get { return ResourceManager.GetString("RRBBilanz_Vvorh", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        internal static string RRBJahr_Bezeichnung
        {
            get { return ResourceManager.GetString("RRBJahr_Bezeichnung", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cd ähnelt.
        /// </summary>
        internal static string RRBJahr_Cdirekt
        {
            get { return ResourceManager.GetString("RRBJahr_Cdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cdr1 ähnelt.
        /// </summary>
        internal static string RRBJahr_Cdr1
        {
            get { return ResourceManager.GetString("RRBJahr_Cdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cdr2 ähnelt.
        /// </summary>
        internal static string RRBJahr_Cdr2
        {
            get { return ResourceManager.GetString("RRBJahr_Cdr2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Csicker ähnelt.
        /// </summary>
        internal static string RRBJahr_Csicker
        {
            get { return ResourceManager.GetString("RRBJahr_Csicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cue ähnelt.
        /// </summary>
        internal static string RRBJahr_Cue
        {
            get { return ResourceManager.GetString("RRBJahr_Cue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Czu ähnelt.
        /// </summary>
        internal static string RRBJahr_Czu
        {
            get { return ResourceManager.GetString("RRBJahr_Czu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die F.-Fehler ähnelt.
        /// </summary>
        internal static string RRBJahr_FFehler
        {
            get { return ResourceManager.GetString("RRBJahr_FFehler", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [%] ähnelt.
        /// </summary>
        internal static string RRBJahr_FFehlerProzent
        {
            get { return ResourceManager.GetString("RRBJahr_FFehlerProzent", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID ähnelt.
        /// </summary>
        internal static string RRBJahr_ID
        {
            get { return ResourceManager.GetString("RRBJahr_ID", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID_Rechenlauf ähnelt.
        /// </summary>
        internal static string RRBJahr_IDRechenlauf
        {
            get { return ResourceManager.GetString("RRBJahr_IDRechenlauf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string RRBJahr_IDStoffgroesse
        {
            // This key and RRBJahr_Stoffgroesse show the same text but are separate entries.
            get { return ResourceManager.GetString("RRBJahr_IDStoffgroesse", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        internal static string RRBJahr_Jahr
        {
            get { return ResourceManager.GetString("RRBJahr_Jahr", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        internal static string RRBJahr_Nein
        {
            get { return ResourceManager.GetString("RRBJahr_Nein", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein-d ähnelt.
        /// </summary>
        internal static string RRBJahr_Neind
        {
            get { return ResourceManager.GetString("RRBJahr_Neind", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nue ähnelt.
        /// </summary>
        internal static string RRBJahr_Nue
        {
            get { return ResourceManager.GetString("RRBJahr_Nue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nued ähnelt.
        /// </summary>
        internal static string RRBJahr_Nued
        {
            get { return ResourceManager.GetString("RRBJahr_Nued", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nvorh ähnelt.
        /// </summary>
        internal static string RRBJahr_Nvorh
        {
            get { return ResourceManager.GetString("RRBJahr_Nvorh", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Que,max ähnelt.
        /// </summary>
        internal static string RRBJahr_QueMax
        {
            // The displayed text uses a comma, while RigoleMJW_QueMax uses a dot. The per-year
            // tables of the two sets therefore do not share a heading string.
            get { return ResourceManager.GetString("RRBJahr_QueMax", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Qzu,max ähnelt.
        /// </summary>
        internal static string RRBJahr_QzuMax
        {
            get { return ResourceManager.GetString("RRBJahr_QzuMax", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,direkt ähnelt.
        /// </summary>
        internal static string RRBJahr_SFdirekt
        {
            get { return ResourceManager.GetString("RRBJahr_SFdirekt", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,Qdr1 ähnelt.
        /// </summary>
        internal static string RRBJahr_SFQdr1
        {
            get { return ResourceManager.GetString("RRBJahr_SFQdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,Qdr2 ähnelt.
        /// </summary>
        internal static string RRBJahr_SFQdr2
        {
            get { return ResourceManager.GetString("RRBJahr_SFQdr2", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,sicker ähnelt.
        /// </summary>
        internal static string RRBJahr_SFsicker
        {
            get { return ResourceManager.GetString("RRBJahr_SFsicker", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,ue ähnelt.
        /// </summary>
        internal static string RRBJahr_SFue
        {
            get { return ResourceManager.GetString("RRBJahr_SFue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sf,zu ähnelt.
        /// </summary>
        internal static string RRBJahr_SFzu
        {
            get { return ResourceManager.GetString("RRBJahr_SFzu", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sim. ähnelt.
        /// </summary>
        internal static string RRBJahr_Simulationstyp
        {
            // The displayed text is abbreviated, as in RRB_Simulationstyp.
            get { return ResourceManager.GetString("RRBJahr_Simulationstyp", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string RRBJahr_Stoffgroesse
        {
            get { return ResourceManager.GetString("RRBJahr_Stoffgroesse", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die tein ähnelt.
        /// </summary>
        internal static string RRBJahr_Tein
        {
            get { return ResourceManager.GetString("RRBJahr_Tein", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die tue ähnelt.
        /// </summary>
        internal static string RRBJahr_Tue
        {
            get { return ResourceManager.GetString("RRBJahr_Tue", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string RRBJahr_Typ
        {
            get { return ResourceManager.GetString("RRBJahr_Typ", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V-Beginn ähnelt.
        /// </summary>
        internal static string RRBJahr_Vbeginn
        {
            get { return ResourceManager.GetString("RRBJahr_Vbeginn", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V-Ende ähnelt.
        /// </summary>
        internal static string RRBJahr_Vende
        {
            get { return ResourceManager.GetString("RRBJahr_Vende", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verf ähnelt.
        /// </summary>
        internal static string RRBJahr_Verf
        {
            get { return ResourceManager.GetString("RRBJahr_Verf", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V.-Fehler ähnelt.
        /// </summary>
        internal static string RRBJahr_VFehler
        {
            get { return ResourceManager.GetString("RRBJahr_VFehler", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [%] ähnelt.
        /// </summary>
        internal static string RRBJahr_VFehlerProzent
        {
            get { return ResourceManager.GetString("RRBJahr_VFehlerProzent", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQdr1 ähnelt.
        /// </summary>
        internal static string RRBJahr_VQdr1
        {
            get { return ResourceManager.GetString("RRBJahr_VQdr1", resourceCulture); }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VQdr2 ähnelt.
        /// </summary>
        internal static string RRBJahr_VQdr2
        {
            // The RRBJahr set has two VQdr keys, while the RigoleMJW set has one VQdr key. The
            // column layouts of the two tables differ accordingly.
            get { return ResourceManager.GetString("RRBJahr_VQdr2", resourceCulture); }
        }
    }
}
