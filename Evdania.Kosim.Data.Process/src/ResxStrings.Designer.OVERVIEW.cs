namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    internal partial class ResxStrings
    {
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        internal static string MuldeMJW_Nein
        {
            // The key passed to GetString must match the entry name in the .resx exactly,
            // including case. Renaming this property does not rename the key, so the two can drift
            // apart without a compile error.
            get
            {
                // Each read runs a new lookup, so a change of resourceCulture or of the thread's
                // UI culture shows on the next access. Captions already bound to a grid column
                // keep their old text until they are read again.
                return ResourceManager.GetString("MuldeMJW_Nein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nd (d) ähnelt.
        /// </summary>
        internal static string MuldeMJW_Neind
        {
            get
            {
                // GetString returns null, not an exception, when no entry with this name exists in
                // the requested culture or in any fallback culture down to the neutral resources.
                // Callers that concatenate or measure the caption should expect null.
                return ResourceManager.GetString("MuldeMJW_Neind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N ḱ (m) ähnelt.
        /// </summary>
        internal static string MuldeMJW_Nue
        {
            get
            {
                // Culture fallback goes from the specific culture to its parent and then to the
                // neutral resources. A translation added only for a specific culture therefore
                // does not reach users of a sibling culture.
                return ResourceManager.GetString("MuldeMJW_Nue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N ķ (d) ähnelt.
        /// </summary>
        internal static string MuldeMJW_Nued
        {
            // The resource text holds a special character after the N. It is returned exactly as
            // stored, with no normalization, so a comparison against a typed literal can fail on
            // visually similar characters.
            get
            {
                return ResourceManager.GetString("MuldeMJW_Nued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N-vorh ähnelt.
        /// </summary>
        internal static string MuldeMJW_Nvorh
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Nvorh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. Berechneter Abschlag ähnelt.
        /// </summary>
        internal static string MuldeMJW_QueMax
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_QueMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. Berechneter Zufluss ähnelt.
        /// </summary>
        internal static string MuldeMJW_QzuMax
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_QzuMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_F-dirkt ähnelt.
        /// </summary>
        internal static string MuldeMJW_SFdirekt
        {
            get
            {
                // The key says "direkt" while the stored caption text differs in spelling. The key
                // is what the lookup uses, so changing the displayed text leaves this code
                // untouched.
                return ResourceManager.GetString("MuldeMJW_SFdirekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_F-sicker ähnelt.
        /// </summary>
        internal static string MuldeMJW_SFsicker
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_SFsicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_F-ü ähnelt.
        /// </summary>
        internal static string MuldeMJW_SFue
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_SFue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_F-zu ähnelt.
        /// </summary>
        internal static string MuldeMJW_SFzu
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string MuldeMJW_Simulationstyp
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string MuldeMJW_Stoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_e-in ähnelt.
        /// </summary>
        internal static string MuldeMJW_Tein
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Tein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_ü ähnelt.
        /// </summary>
        internal static string MuldeMJW_Tue
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Tue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string MuldeMJW_Typ
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_beginn ähnelt.
        /// </summary>
        internal static string MuldeMJW_Vbeginn
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Vbeginn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V.Ende ähnelt.
        /// </summary>
        internal static string MuldeMJW_Vende
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Vende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verfahren ähnelt.
        /// </summary>
        internal static string MuldeMJW_Verf
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_Verf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenfehler ähnelt.
        /// </summary>
        internal static string MuldeMJW_VFehler
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_VFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenfehler % ähnelt.
        /// </summary>
        internal static string MuldeMJW_VFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_VFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qr-dirkt ähnelt.
        /// </summary>
        internal static string MuldeMJW_VQrdirekt
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_VQrdirekt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qr-sicker ähnelt.
        /// </summary>
        internal static string MuldeMJW_VQsicker
        {
            get
            {
                // The property name and the key both lack the "r" that the caption contains. The
                // lookup depends only on the key string, so the three must not be aligned by
                // editing only one of them.
                return ResourceManager.GetString("MuldeMJW_VQsicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qs-ü-teil ähnelt.
        /// </summary>
        internal static string MuldeMJW_VQue
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_VQue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qs-zu-teil ähnelt.
        /// </summary>
        internal static string MuldeMJW_VQzu
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_VQzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Verd ähnelt.
        /// </summary>
        internal static string MuldeMJW_VVerd
        {
            get
            {
                return ResourceManager.GetString("MuldeMJW_VVerd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nr, pf, eVkum in [m³], SD50(z), FA(z) max, Abflussverhalten, Ges.-Ueberlaufrate ähnelt.
        /// </summary>
        internal static string Mulden
        {
            get
            {
                // The caption is one comma-separated string for several columns. Its pieces form a
                // single resource value, so the number and order of entries change only through
                // the .resx and not through code here.
                return ResourceManager.GetString("Mulden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nr, pf, eVkum in [m³], SD50(z), FA(z) max, Abflussverhalten, Ges.-Ueberlaufrate ähnelt.
        /// </summary>
        internal static string Mulden_PDF
        {
            get
            {
                // This holds the same text as Mulden but is a separate key. The two can be
                // translated independently, and changing one does not change the other.
                return ResourceManager.GetString("Mulden_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mutationsrate ähnelt.
        /// </summary>
        internal static string Mutationsrate
        {
            get
            {
                return ResourceManager.GetString("Mutationsrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MW ähnelt.
        /// </summary>
        internal static string MW
        {
            get
            {
                // The key is only two letters. It sits in the same resource table as all other
                // keys, so a new entry added with the same name would replace this one rather than
                // add a second one.
                return ResourceManager.GetString("MW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Bef ähnelt.
        /// </summary>
        internal static string MWB_Abef
        {
            get
            {
                // The MWB_ and MWBBilanz_ groups share many caption texts but use distinct keys.
                // Each table can be relabeled without affecting the other.
                return ResourceManager.GetString("MWB_Abef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Bef,kum ähnelt.
        /// </summary>
        internal static string MWB_Abefkum
        {
            get
            {
                return ResourceManager.GetString("MWB_Abefkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AbsWirkg ähnelt.
        /// </summary>
        internal static string MWB_Absetzwirkung
        {
            get
            {
                return ResourceManager.GetString("MWB_Absetzwirkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_ges ähnelt.
        /// </summary>
        internal static string MWB_Ages
        {
            get
            {
                return ResourceManager.GetString("MWB_Ages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_ges,kum ähnelt.
        /// </summary>
        internal static string MWB_Ageskum
        {
            get
            {
                return ResourceManager.GetString("MWB_Ageskum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_nat ähnelt.
        /// </summary>
        internal static string MWB_Anat
        {
            get
            {
                return ResourceManager.GetString("MWB_Anat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_nat,kum ähnelt.
        /// </summary>
        internal static string MWB_Anatkum
        {
            get
            {
                return ResourceManager.GetString("MWB_Anatkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Teilbef ähnelt.
        /// </summary>
        internal static string MWB_Ateilbef
        {
            get
            {
                return ResourceManager.GetString("MWB_Ateilbef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Teilbef,kum ähnelt.
        /// </summary>
        internal static string MWB_Ateilbefkum
        {
            get
            {
                return ResourceManager.GetString("MWB_Ateilbefkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_u,A128 ähnelt.
        /// </summary>
        internal static string MWB_AuA128
        {
            get
            {
                return ResourceManager.GetString("MWB_AuA128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_unbef ähnelt.
        /// </summary>
        internal static string MWB_Aunbef
        {
            get
            {
                return ResourceManager.GetString("MWB_Aunbef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_unbef,kum ähnelt.
        /// </summary>
        internal static string MWB_Aunbefkum
        {
            get
            {
                return ResourceManager.GetString("MWB_Aunbefkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BauwerkVorentlastet? ähnelt.
        /// </summary>
        internal static string MWB_BauwerkVorentlastet
        {
            get
            {
                // The stored caption ends in a question mark. The text is returned verbatim, so
                // any formatting around it has to allow for that trailing character.
                return ResourceManager.GetString("MWB_BauwerkVorentlastet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beckenüberlauf ähnelt.
        /// </summary>
        internal static string MWB_Beckenueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_Beckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        internal static string MWB_Beschreibung
        {
            get
            {
                return ResourceManager.GetString("MWB_Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestand ähnelt.
        /// </summary>
        internal static string MWB_Bestand
        {
            get
            {
                return ResourceManager.GetString("MWB_Bestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichner ähnelt.
        /// </summary>
        internal static string MWB_Bezeichnung
        {
            get
            {
                return ResourceManager.GetString("MWB_Bezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bilanz ähnelt.
        /// </summary>
        internal static string MWB_Bilanz
        {
            get
            {
                return ResourceManager.GetString("MWB_Bilanz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breite ähnelt.
        /// </summary>
        internal static string MWB_Breite
        {
            get
            {
                return ResourceManager.GetString("MWB_Breite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die b_ü kl Ben-def ähnelt.
        /// </summary>
        internal static string MWB_BUebKlBenDef
        {
            get
            {
                return ResourceManager.GetString("MWB_BUebKlBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die c_r ähnelt.
        /// </summary>
        internal static string MWB_Cr
        {
            get
            {
                return ResourceManager.GetString("MWB_Cr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die c_t ähnelt.
        /// </summary>
        internal static string MWB_Ct
        {
            get
            {
                return ResourceManager.GetString("MWB_Ct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dro kl Ben-def ähnelt.
        /// </summary>
        internal static string MWB_DroKlBenDef
        {
            get
            {
                return ResourceManager.GetString("MWB_DroKlBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstauhöhe ähnelt.
        /// </summary>
        internal static string MWB_Einstauhoehe
        {
            get
            {
                return ResourceManager.GetString("MWB_Einstauhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die I ähnelt.
        /// </summary>
        internal static string MWB_Gefaelle
        {
            get
            {
                // This property's name differs from its short stored caption. The key decides the
                // lookup, and the caption can change freely in the .resx.
                return ResourceManager.GetString("MWB_Gefaelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HBerechnen ähnelt.
        /// </summary>
        internal static string MWB_GKKHoch
        {
            get
            {
                // The key name and the caption text do not correspond. The lookup uses only the
                // key string shown in this call.
                return ResourceManager.GetString("MWB_GKKHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RBerechnen ähnelt.
        /// </summary>
        internal static string MWB_GKKRechts
        {
            get
            {
                return ResourceManager.GetString("MWB_GKKRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id ähnelt.
        /// </summary>
        internal static string MWB_ID
        {
            get
            {
                return ResourceManager.GetString("MWB_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID-Beckenueberlauf ähnelt.
        /// </summary>
        internal static string MWB_IDBeckenueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_IDBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID-Klaerueberlauf ähnelt.
        /// </summary>
        internal static string MWB_IDKlaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_IDKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID-Rechenlauf ähnelt.
        /// </summary>
        internal static string MWB_IDRechenlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id der Stoffgröße ähnelt.
        /// </summary>
        internal static string MWB_IDStoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MWB_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDZiel ähnelt.
        /// </summary>
        internal static string MWB_IDZiel
        {
            get
            {
                return ResourceManager.GetString("MWB_IDZiel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die J ähnelt.
        /// </summary>
        internal static string MWB_Jahr
        {
            get
            {
                // The caption is a single letter, so column widths derived from the caption text
                // alone stay narrow.
                return ResourceManager.GetString("MWB_Jahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klaerueberlauf ähnelt.
        /// </summary>
        internal static string MWB_Klaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_Klaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die k_ü kl Ben-def ähnelt.
        /// </summary>
        internal static string MWB_KUebKlBenDef
        {
            get
            {
                return ResourceManager.GetString("MWB_KUebKlBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge ähnelt.
        /// </summary>
        internal static string MWB_Laenge
        {
            get
            {
                return ResourceManager.GetString("MWB_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LaengeSchwelle-Beckenueberlauf ähnelt.
        /// </summary>
        internal static string MWB_LaengeSchwelleBeckenueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_LaengeSchwelleBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LaengeSchwelle-Klaerueberlauf ähnelt.
        /// </summary>
        internal static string MWB_LaengeSchwelleKlaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_LaengeSchwelleKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LFZ ähnelt.
        /// </summary>
        internal static string MWB_LFZ
        {
            get
            {
                return ResourceManager.GetString("MWB_LFZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxAbflussKlaerueberlauf ähnelt.
        /// </summary>
        internal static string MWB_MaxAbflussKlaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_MaxAbflussKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MJ-W ähnelt.
        /// </summary>
        internal static string MWB_MJW
        {
            get
            {
                return ResourceManager.GetString("MWB_MJW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m_minvorh ähnelt.
        /// </summary>
        internal static string MWB_mmin
        {
            get
            {
                return ResourceManager.GetString("MWB_mmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NN ähnelt.
        /// </summary>
        internal static string MWB_mNN
        {
            get
            {
                // The key has a lowercase prefix. Resource names are matched by default with case
                // sensitivity, so "MWB_MNN" would not find this entry.
                return ResourceManager.GetString("MWB_mNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nA198 ähnelt.
        /// </summary>
        internal static string MWB_nA198
        {
            get
            {
                return ResourceManager.GetString("MWB_nA198", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NGmNM8 ähnelt.
        /// </summary>
        internal static string MWB_NGm
        {
            get
            {
                return ResourceManager.GetString("MWB_NGm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nM177 ähnelt.
        /// </summary>
        internal static string MWB_nM177
        {
            get
            {
                return ResourceManager.GetString("MWB_nM177", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite ähnelt.
        /// </summary>
        internal static string MWB_Profilbreite
        {
            get
            {
                return ResourceManager.GetString("MWB_Profilbreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhoehe ähnelt.
        /// </summary>
        internal static string MWB_Profilhoehe
        {
            get
            {
                return ResourceManager.GetString("MWB_Profilhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string MWB_Profiltyp
        {
            get
            {
                return ResourceManager.GetString("MWB_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string MWB_ProfiltypAsString
        {
            get
            {
                // This shares its caption with MWB_Profiltyp under a separate key. Both entries
                // have to be kept in step in every translated .resx if the two columns should read
                // alike.
                return ResourceManager.GetString("MWB_ProfiltypAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die qa, mittl ähnelt.
        /// </summary>
        internal static string MWB_qa
        {
            get
            {
                return ResourceManager.GetString("MWB_qa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Büemax ähnelt.
        /// </summary>
        internal static string MWB_QBuemax
        {
            get
            {
                return ResourceManager.GetString("MWB_QBuemax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_drmax ähnelt.
        /// </summary>
        internal static string MWB_Qdrmax
        {
            get
            {
                return ResourceManager.GetString("MWB_Qdrmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_dr,min ähnelt.
        /// </summary>
        internal static string MWB_QDrMin
        {
            get
            {
                return ResourceManager.GetString("MWB_QDrMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_F24 ähnelt.
        /// </summary>
        internal static string MWB_Qf24
        {
            get
            {
                return ResourceManager.GetString("MWB_Qf24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_F24prz ähnelt.
        /// </summary>
        internal static string MWB_Qf24prz
        {
            get
            {
                return ResourceManager.GetString("MWB_Qf24prz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_krit ähnelt.
        /// </summary>
        internal static string MWB_Qkrit
        {
            get
            {
                return ResourceManager.GetString("MWB_Qkrit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Kuemax ähnelt.
        /// </summary>
        internal static string MWB_QKuemax
        {
            get
            {
                return ResourceManager.GetString("MWB_QKuemax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_r ähnelt.
        /// </summary>
        internal static string MWB_Qr
        {
            get
            {
                return ResourceManager.GetString("MWB_Qr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_rT24 ähnelt.
        /// </summary>
        internal static string MWB_QrT24
        {
            get
            {
                return ResourceManager.GetString("MWB_QrT24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_S24 ähnelt.
        /// </summary>
        internal static string MWB_Qs24
        {
            get
            {
                return ResourceManager.GetString("MWB_Qs24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Sx ähnelt.
        /// </summary>
        internal static string MWB_Qsx
        {
            get
            {
                return ResourceManager.GetString("MWB_Qsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_T24 ähnelt.
        /// </summary>
        internal static string MWB_Qt24
        {
            get
            {
                return ResourceManager.GetString("MWB_Qt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Tx ähnelt.
        /// </summary>
        internal static string MWB_Qtx
        {
            get
            {
                return ResourceManager.GetString("MWB_Qtx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sedimentationswirkungsgrad ähnelt.
        /// </summary>
        internal static string MWB_Sedimentationswirkungsgrad
        {
            get
            {
                return ResourceManager.GetString("MWB_Sedimentationswirkungsgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string MWB_Simulationstyp
        {
            get
            {
                return ResourceManager.GetString("MWB_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stauraumlänge ähnelt.
        /// </summary>
        internal static string MWB_Stauraumlaenge
        {
            get
            {
                return ResourceManager.GetString("MWB_Stauraumlaenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string MWB_Stoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MWB_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_e ähnelt.
        /// </summary>
        internal static string MWB_Te
        {
            get
            {
                return ResourceManager.GetString("MWB_Te", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_f ähnelt.
        /// </summary>
        internal static string MWB_Tf
        {
            get
            {
                return ResourceManager.GetString("MWB_Tf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tiefe ähnelt.
        /// </summary>
        internal static string MWB_Tiefe
        {
            get
            {
                return ResourceManager.GetString("MWB_Tiefe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trennschärfe ähnelt.
        /// </summary>
        internal static string MWB_Trennschaerfe
        {
            get
            {
                return ResourceManager.GetString("MWB_Trennschaerfe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string MWB_Typ
        {
            get
            {
                return ResourceManager.GetString("MWB_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. Abfluss ähnelt.
        /// </summary>
        internal static string MWB_TypMaxAbflussKlaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_TypMaxAbflussKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SRÜ-Typ ähnelt.
        /// </summary>
        internal static string MWB_TypMischwasserbauwerk
        {
            get
            {
                return ResourceManager.GetString("MWB_TypMischwasserbauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SRÜ-Typ ähnelt.
        /// </summary>
        internal static string MWB_TypMischwasserbauwerkAsString
        {
            get
            {
                // This shares its caption with MWB_TypMischwasserbauwerk under its own key, so
                // both need a translation in each culture.
                return ResourceManager.GetString("MWB_TypMischwasserbauwerkAsString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ Zusatzanforderungen ähnelt.
        /// </summary>
        internal static string MWB_TypZusatzanforderungen
        {
            get
            {
                return ResourceManager.GetString("MWB_TypZusatzanforderungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überfallbeiwert Beckenüberlauf ähnelt.
        /// </summary>
        internal static string MWB_UeberfallbeiwertBeckenueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_UeberfallbeiwertBeckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überfallbeiwert Klaerueberlauf ähnelt.
        /// </summary>
        internal static string MWB_UeberfallbeiwertKlaerueberlauf
        {
            get
            {
                return ResourceManager.GetString("MWB_UeberfallbeiwertKlaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_BHB ähnelt.
        /// </summary>
        internal static string MWB_Vbecken
        {
            get
            {
                return ResourceManager.GetString("MWB_Vbecken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_BHB_pha ähnelt.
        /// </summary>
        internal static string MWB_VbeckenProHektar
        {
            get
            {
                // The caption is its own entry and is not built from MWB_Vbecken at run time.
                // Renaming the base caption leaves this one unchanged.
                return ResourceManager.GetString("MWB_VbeckenProHektar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_min ähnelt.
        /// </summary>
        internal static string MWB_Vmin
        {
            get
            {
                return ResourceManager.GetString("MWB_Vmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vol. klär Ben def ähnelt.
        /// </summary>
        internal static string MWB_VolKlBenDef
        {
            get
            {
                return ResourceManager.GetString("MWB_VolKlBenDef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        internal static string MWB_Volumen
        {
            get
            {
                return ResourceManager.GetString("MWB_Volumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_S ähnelt.
        /// </summary>
        internal static string MWB_Vs
        {
            get
            {
                return ResourceManager.GetString("MWB_Vs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_S,kum ähnelt.
        /// </summary>
        internal static string MWB_Vskum
        {
            get
            {
                return ResourceManager.GetString("MWB_Vskum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vstat ähnelt.
        /// </summary>
        internal static string MWB_Vstat
        {
            get
            {
                return ResourceManager.GetString("MWB_Vstat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vstat,pha ähnelt.
        /// </summary>
        internal static string MWB_VstatProHektar
        {
            get
            {
                return ResourceManager.GetString("MWB_VstatProHektar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vvorh ähnelt.
        /// </summary>
        internal static string MWB_Vvorh
        {
            get
            {
                return ResourceManager.GetString("MWB_Vvorh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X ähnelt.
        /// </summary>
        internal static string MWB_X
        {
            get
            {
                return ResourceManager.GetString("MWB_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziel ähnelt.
        /// </summary>
        internal static string MWB_Ziel
        {
            get
            {
                return ResourceManager.GetString("MWB_Ziel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuschlag ähnelt.
        /// </summary>
        internal static string MWB_Zuschlag
        {
            get
            {
                return ResourceManager.GetString("MWB_Zuschlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Bef ähnelt.
        /// </summary>
        internal static string MWBBilanz_Abef
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Abef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Bef,kum ähnelt.
        /// </summary>
        internal static string MWBBilanz_Abefkum
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Abefkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AbsWirkg ähnelt.
        /// </summary>
        internal static string MWBBilanz_Absetzwirkung
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Absetzwirkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_ges ähnelt.
        /// </summary>
        internal static string MWBBilanz_Ages
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Ages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_ges,kum ähnelt.
        /// </summary>
        internal static string MWBBilanz_Ageskum
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Ageskum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_nat ähnelt.
        /// </summary>
        internal static string MWBBilanz_Anat
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Anat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_nat,kum ähnelt.
        /// </summary>
        internal static string MWBBilanz_Anatkum
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Anatkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Teilbef ähnelt.
        /// </summary>
        internal static string MWBBilanz_Ateilbef
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Ateilbef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_Teilbef,kum ähnelt.
        /// </summary>
        internal static string MWBBilanz_Ateilbefkum
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Ateilbefkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_u,A128 ähnelt.
        /// </summary>
        internal static string MWBBilanz_AuA128
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_AuA128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_unbef ähnelt.
        /// </summary>
        internal static string MWBBilanz_Aunbef
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Aunbef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A_unbef,kum ähnelt.
        /// </summary>
        internal static string MWBBilanz_Aunbefkum
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Aunbefkum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breite ähnelt.
        /// </summary>
        internal static string MWBBilanz_Breite
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Breite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die C_BÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_CBue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_CBue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die C_dr ähnelt.
        /// </summary>
        internal static string MWBBilanz_Cdr
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Cdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die C_KÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_CKue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_CKue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die c_r ähnelt.
        /// </summary>
        internal static string MWBBilanz_Cr
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Cr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die c_t ähnelt.
        /// </summary>
        internal static string MWBBilanz_Ct
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Ct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die C_Ü ähnelt.
        /// </summary>
        internal static string MWBBilanz_Cue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Cue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die C_Z ähnelt.
        /// </summary>
        internal static string MWBBilanz_Czu
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Czu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E0 ähnelt.
        /// </summary>
        internal static string MWBBilanz_E0
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_E0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstauhöhe ähnelt.
        /// </summary>
        internal static string MWBBilanz_Einstauhoehe
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Einstauhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die F-Fehler ähnelt.
        /// </summary>
        internal static string MWBBilanz_FFehler
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_FFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die F-Fehler % ähnelt.
        /// </summary>
        internal static string MWBBilanz_FFehlerProzent
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_FFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID-Rechenlauf ähnelt.
        /// </summary>
        internal static string MWBBilanz_IDRechenlauf
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_IDRechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID-Rechenlauf ähnelt.
        /// </summary>
        internal static string MWBBilanz_IDStoffgroesse
        {
            get
            {
                // The stored caption matches that of MWBBilanz_IDRechenlauf, although the key
                // differs. Each key is looked up on its own, so editing one caption leaves the
                // other as it is.
                return ResourceManager.GetString("MWBBilanz_IDStoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge ähnelt.
        /// </summary>
        internal static string MWBBilanz_Laenge
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Laenge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die m_minvorh ähnelt.
        /// </summary>
        internal static string MWBBilanz_mmin
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_mmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die M_vorh ähnelt.
        /// </summary>
        internal static string MWBBilanz_Mvorh
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Mvorh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nA198 ähnelt.
        /// </summary>
        internal static string MWBBilanz_nA198
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_nA198", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N_BÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_NBue
        {
            get
            {
                // This key and MWBBilanz_NBued differ only by the trailing "d". A typing slip
                // between them still returns a valid caption, so such an error does not show up as
                // null.
                return ResourceManager.GetString("MWBBilanz_NBue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N_Bü ähnelt.
        /// </summary>
        internal static string MWBBilanz_NBued
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_NBued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        internal static string MWBBilanz_Nein
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Nein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nd (d) ähnelt.
        /// </summary>
        internal static string MWBBilanz_Neind
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Neind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NGmNM8 ähnelt.
        /// </summary>
        internal static string MWBBilanz_NGm
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_NGm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N_KÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_NKue
        {
            get
            {
                // This pairs with MWBBilanz_NKued in the same way. The keys are distinct entries
                // even where the captions differ only in letter case.
                return ResourceManager.GetString("MWBBilanz_NKue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N_Kü ähnelt.
        /// </summary>
        internal static string MWBBilanz_NKued
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_NKued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nM177 ähnelt.
        /// </summary>
        internal static string MWBBilanz_nM177
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_nM177", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N_ü ähnelt.
        /// </summary>
        internal static string MWBBilanz_Nue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Nue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N_d ähnelt.
        /// </summary>
        internal static string MWBBilanz_Nued
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Nued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozesstyp ähnelt.
        /// </summary>
        internal static string MWBBilanz_Prozesstyp
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Prozesstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die qa,mittl ähnelt.
        /// </summary>
        internal static string MWBBilanz_qa
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_qa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_BÜemax ähnelt.
        /// </summary>
        internal static string MWBBilanz_QBuemax
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_QBuemax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Bü,max,Process ähnelt.
        /// </summary>
        internal static string MWBBilanz_QBueMax_Process
        {
            get
            {
                // The stored caption contains the English word "Process". It is returned unchanged
                // in every culture that has no translated entry of its own.
                return ResourceManager.GetString("MWBBilanz_QBueMax_Process", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_drmax ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qdrmax
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qdrmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_F24 ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qf24
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qf24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_F24prz ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qf24prz
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qf24prz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_krit ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qkrit
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qkrit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Kü,max ähnelt.
        /// </summary>
        internal static string MWBBilanz_QKuemax
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_QKuemax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Kue,max,Process ähnelt.
        /// </summary>
        internal static string MWBBilanz_QKueMax_Process
        {
            get
            {
                // This is spelled differently from MWBBilanz_QBueMax_Process in its stored text.
                // The keys are independent, so each caption is kept separately.
                return ResourceManager.GetString("MWBBilanz_QKueMax_Process", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_r ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qr
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_rT24 ähnelt.
        /// </summary>
        internal static string MWBBilanz_QrT24
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_QrT24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_S24 ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qs24
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qs24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Sx ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qsx
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qsx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_T24 ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qt24
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qt24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_Tx ähnelt.
        /// </summary>
        internal static string MWBBilanz_Qtx
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Qtx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_ü ähnelt.
        /// </summary>
        internal static string MWBBilanz_QueMax
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_QueMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q_zu,max ähnelt.
        /// </summary>
        internal static string MWBBilanz_QzuMax
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_QzuMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_FBü ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFBue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_SFBue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_FKÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFKue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_SFKue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_Fdr ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFQdr
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_SFQdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_Fü ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_SFue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_Fü1..8 ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFuein128
        {
            get
            {
                // The caption contains a range written with two dots. It is plain text, and no
                // code here expands it into separate columns.
                return ResourceManager.GetString("MWBBilanz_SFuein128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_Fü,S ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFues
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_SFues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_Fü,S,kum ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFueskum
        {
            get
            {
                // The ",kum" suffix is part of the stored caption and is not appended at run time.
                // The cumulative and non-cumulative captions are two separate entries.
                return ResourceManager.GetString("MWBBilanz_SFueskum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die S_Fz ähnelt.
        /// </summary>
        internal static string MWBBilanz_SFzu
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_SFzu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationstyp ähnelt.
        /// </summary>
        internal static string MWBBilanz_Simulationstyp
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Simulationstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string MWBBilanz_Stoffgroesse
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Stoffgroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_BÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_TBue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_TBue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_e ähnelt.
        /// </summary>
        internal static string MWBBilanz_Te
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Te", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_e-in ähnelt.
        /// </summary>
        internal static string MWBBilanz_Tein
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Tein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_f ähnelt.
        /// </summary>
        internal static string MWBBilanz_Tf
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Tf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tiefe ähnelt.
        /// </summary>
        internal static string MWBBilanz_Tiefe
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Tiefe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_KÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_TKue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_TKue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_ü ähnelt.
        /// </summary>
        internal static string MWBBilanz_Tue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Tue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string MWBBilanz_Typ
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SRÜ-Typ ähnelt.
        /// </summary>
        internal static string MWBBilanz_TypMischwasserbauwerk
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_TypMischwasserbauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_BHB ähnelt.
        /// </summary>
        internal static string MWBBilanz_Vbecken
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Vbecken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_BHB_pha ähnelt.
        /// </summary>
        internal static string MWBBilanz_VbeckenProHektar
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_VbeckenProHektar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_min ähnelt.
        /// </summary>
        internal static string MWBBilanz_Vmin
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_Vmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenfehler ähnelt.
        /// </summary>
        internal static string MWBBilanz_VolFehler
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_VolFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumenfehler % ähnelt.
        /// </summary>
        internal static string MWBBilanz_VolFehlerProzent
        {
            get
            {
                // The percent sign is part of the stored caption. If this text is ever passed as a
                // format string, the sign and any braces in translations have to be escaped by the
                // caller.
                return ResourceManager.GetString("MWBBilanz_VolFehlerProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qr,abdr ähnelt.
        /// </summary>
        internal static string MWBBilanz_VQabdr
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_VQabdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_QS,Bü ähnelt.
        /// </summary>
        internal static string MWBBilanz_VQBue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_VQBue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_QS,KÜ ähnelt.
        /// </summary>
        internal static string MWBBilanz_VQKue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_VQKue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qr ähnelt.
        /// </summary>
        internal static string MWBBilanz_VQR
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_VQR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qs,ü-teil ähnelt.
        /// </summary>
        internal static string MWBBilanz_VQue
        {
            get
            {
                return ResourceManager.GetString("MWBBilanz_VQue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die V_Qs,zu-teil ähnelt.
        /// </summary>
        internal static string MWBBilanz_VQzu
        {
            get
            {
                // This is the last lookup in this part of the partial class. ResourceManager and
                // resourceCulture are members declared in another part of the same class, and
                // every getter depends on them.
                return ResourceManager.GetString("MWBBilanz_VQzu", resourceCulture);
            }
        }
    }
}
