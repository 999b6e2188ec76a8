/*
 * Defines the numeric type codes of Kosim objects as the Objekttyp enum nested in KosimObjekt;
 * most members carry explicit values, grouped in the 1001–1052, 3010–3140 and 4000–4030 ranges.
 */
namespace Evdania.Kosim.Data.Simulation
{
    public class KosimObjekt
    {
        public KosimObjekt() { }
        public enum Objekttyp 
        { 
            /// <summary>
            /// Has no explicit value, so its code is 0.
            /// </summary>
            NICHT_DEFINIERT,
            PARAMETERSATZABFLUSSBEFESTIGT = 1001,
            PARAMETERSATZABFLUSSUNBEFESTIGT = 1002,
            PARAMETERSATZABFLUSSNATUERLICH = 1003,
            PARAMETERSATZTWABFLUSSSPENDE = 1004,
            STOFFGROESSEN = 1030,
            STOFFRW = 1031,
            STOFFRWELEMENT = 1032,
            STOFFTW = 1033,
            STOFFTWELEMENT = 1034,
            JAHRESGANG = 1040,
            TAGESGANG=1041,
            WOCHENGANG=1042,
            GANGLINIEBENUTZERDEFINIERT=1043,
            PERIODE=1044,
            PGANGLINIE = 1045,
            PGANGLINIEELEMENT = 1046,
            KENNLINIE = 1047,
            KENNLINIEELEMENT = 1048,
            /// <summary>
            /// Takes 1052, the next free code after VERDUNSTUNG, as 1048 and 1049 belong to
            /// KENNLINIEELEMENT and ZEITREIHEELEMENT.
            /// </summary>
            ZEITREIHE = 1052,
            /// <summary>
            /// Declaration order is not value order in this block, but every code here is explicit,
            /// so moving members does not change them.
            /// </summary>
            ZEITREIHEELEMENT = 1049,
            REGENSCHREIBER = 1050,
            VERDUNSTUNG=1051,
            FLAECHE = 3010,
            /// <summary>
            /// These three take implicit values after FLAECHE: 3011, 3012 and 3013; inserting a
            /// member between them would shift those codes.
            /// </summary>
            FLAECHE_UNDURCHLAESSIG, 
            FLAECHE_DURCHLAESSIG, 
            FLAECHE_NATUERLICH, 
            TROCKENWETTER = 3020,
            INDIREKTEINLEITER = 3021,
            GEBIET = 3030,
            SCHACHT = 3040,
            EINZELEINLEITER = 3050,
            MULDE = 3060,
            RIGOLE = 3070,
            MISCHWASSERBAUWERK = 3080,
            DBH = 3081,
            DBN = 3082,
            SKUE = 3083,
            SKOE = 3084,
            FBH = 3085,
            FBN = 3086,
            RUE = 3087,
            REGENRUECKHALTEBECKEN = 3090,
            REGENWASSERNUTZUNG = 3100,
            REGENWASSERBEHANDLUNG = 3110,
            TRANSPORT = 3120,
            KLAERANLAGE = 3130,
            VERZWEIGUNG = 3140,
            FIRMENDATEN = 4000,
            PROJEKTDATEN = 4010,
            SIMULATIONSGRUNDDATEN = 4020,
            RECHENLAUFDATEN = 4030
        }
    }
}
