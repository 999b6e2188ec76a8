namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Basisklasse der Objektklassen des Prozesses; hält die Typkennungen der Objekte, wie sie in den
    /// Ergebnisdateien stehen (Satzkennungen in BINManager.ReadBestand, KosimSystem.IDTyp,
    /// MischwasserbauwerkBestand.TypMischwasserbauwerk).
    /// Die Namen sind zugleich Schlüssel der Ressourcen (KosimObjektY, ResxStrings).
    /// </summary>
    public class KosimObjekt
    {
        public KosimObjekt() { }

        /// <summary>
        /// Name des Enum-Werts, der in einer Spalte als Zahl steht; leer, wenn der Wert keiner ist.
        /// </summary>
        public static string GetNameFromEnumeration<T>(object value) where T : struct
        {
            return System.Enum.GetName(typeof(T), System.Convert.ToInt32(value)) ?? "";
        }

        public enum Objekttyp
        {
            NICHT_DEFINIERT = 0,
            PARAMETERSATZABFLUSS = 1001,
            FLAECHE = 3010,
            MISCHWASSERBAUWERK = 3046,
            // 3050 + Art des Mischwasserbauwerks im Inventory (DBH, DBN, SKUE, SKOE, FBH, FBN, RUE)
            DURCHLAUFBECKEN_IM_HAUPTSCHLUSS = 3050,
            DURCHLAUFBECKEN_IM_NEBENSCHLUSS = 3051,
            STAURAUMKANAL_UNTENLIEGENDEENTLASTUNG = 3052,
            STAURAUMKANAL_OBENLIEGENDEENTLASTUNG = 3053,
            FANGBECKEN_IM_HAUPTSCHLUSS = 3054,
            FANGBECKEN_IM_NEBENSCHLUSS = 3055,
            REGENUEBERLAUF = 3056,
            // Bauwerksarten nach A 102 ohne eigene Kennung in den Ergebnisdateien
            DURCHLAUFBECKEN = 3057,
            REGENKLAERBECKEN = 3058,
            SPEICHERKANAL = 3059,
            STAUKANAL = 3067,
            MISCHWASSERGRABEN = 3068,
            STAURAUMKANAL_OBENLIEGENDEENTLASTUNG_STARR = 3069,
            STAURAUMKANAL_OBENLIEGENDEENTLASTUNG_AUTOMATISCH = 3070,
            REGENRUECKHALTEBECKEN = 3060,
            REGENWASSERBEHANDLUNG = 3062,
            MULDE = 3065,
            RIGOLE = 3066,
            GEBIET = 3100
        }
    }
}
