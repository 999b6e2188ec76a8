/*
 * Declares static entry points into the native library named by the dll constant, so managed code
 * can request characteristic tables for several structure types. Every table function hands its
 * result back through two out parameters: a raw address in outArray and an Int32 count in size.
 * The caller must read the data itself, for example with Marshal.Copy, because the marshaler
 * builds no managed array from an IntPtr. Profil is the one function that also returns scalar
 * values. The class holds no fields or state, and no call order is imposed on the managed side.
 */
using System;
using System.Runtime.InteropServices;

namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Klasse mit dem Wrapper auf die Mofa-Funktionen der kosimptc.dll nach erfolgter Umstellung auf Double
    /// Stand: 18.01.2013
    /// </summary>
    public class Mofa
    {
        #region Konstanten und Enums
        /// <summary>
        /// Enumeration für den Datentyp
        /// </summary>
        public enum DataType
        {
            /// <summary>Integer 2 bytes</summary>
            DT_I2 = 1,
            /// <summary>Integer 4 bytes</summary>
            DT_I4,
            /// <summary>Float 4 bytes</summary>
            DT_R4,
            /// <summary>Float 8 bytes</summary>
            DT_R8,
            /// <summary>Zeichenkette</summary>
            DT_STR
        };

        #endregion Konstanten und Enums

        #region DLL-Funktionen
        /// <summary>
        /// Name der nativen Bibliothek
        /// </summary>
        public const String dll = "kosimptc.dll";

        /// <summary>
        /// Abflusskennlinie Einstaukennlinie Abflusstransport
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void EinstaukennlinieAbflusstransport(out IntPtr outArray, out Int32 size, double laenge,
            Int32 profilhoehe, Int32 profilbreite, double gefaelle, Int32 profiltyp);

        /// <summary>
        /// Returns four values in out doubles plus a separate address in ai, instead of the
        /// pointer-and-count pair used elsewhere. Like the two profile-based curve functions, it
        /// takes profile height, width and type as Int32, so callers holding doubles must convert
        /// them before the call. Arguments are bound by position, so the native parameter order
        /// must be kept exactly.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Profil(
            Int32 profilhoehe,
            Int32 profilbreite,
            Int32 profiltyp,
            out double faktorRadius,
            out double radius,
            out double radius2,
            out double a,
            out IntPtr ai);
        /// <summary>
        /// Abflusskennlinie Beckenueberlaufkennlinie
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BeckenueberlaufkennlinieFangDurchlaufbecken(out IntPtr outArray, out Int32 size,
            double ueberfallbeiwertBeckenueberlauf, double laengeSchwelleBeckenueberlauf, double tiefe, double DiffKueBue);

        /// <summary>
        /// Takes the same leading arguments as the function above but without DiffKueBue. Both
        /// entry points stay callable independently. None of these signatures pass strings or
        /// chars, so CharSet.Auto has no effect on how their arguments are marshaled.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BeckenueberlaufkennlinieFangDurchlaufbecken2(out IntPtr outArray, out Int32 size,
            double ueberfallbeiwertBeckenueberlauf, double laengeSchwelleBeckenueberlauf, double tiefe);

        /// <summary>
        /// Abfluss- und Volumenkennlinien des Mofa-Objekts Fang- und Durchlaufbecken
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrosselkennlinieFangDurchlaufbecken(out IntPtr outArray, out Int32 size,
            Int32 typDrosselabfluss, double drosselleistungKonstant, double durchmesserDrossel, double drosselbeiwert, double tiefe);

        /// <summary>
        /// The Int32 typMaxAbflussKlaerueberlauf comes before the doubles, and the parameter tiefe
        /// sits in second position rather than last, unlike the other overflow and throttle
        /// declarations. Swapping two doubles compiles silently, so check the order against the
        /// native side.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void KlaerueberlaufkennlinieDurchlaufbecken(out IntPtr outArray, out Int32 size,
            Int32 typMaxAbflussKlaerueberlauf, double tiefe, double maxAbflusKlaerueberlauf,
            double ueberfallbeiwertKlaerueberlauf, double laengeSchwelleKlaerueberlauf);

        /// <summary>
        /// Three doubles (laenge, breite, tiefe) are passed by value, and the result comes back
        /// only as address plus count.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VolumenkennlinieFangDurchlaufbecken(out IntPtr outArray, out Int32 size,
            double laenge, double breite, double tiefe);

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Stauraumkanal
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UeberlaufkennlinieStauraumkanal(out IntPtr outArray, out Int32 size,
            double ueberfallbeiwertUeberlauf, double laengeSchwelleUeberlauf,
            double schwelleUeberTiefpunkt);

        /// <summary>
        /// Mirrors DrosselkennlinieFangDurchlaufbecken argument for argument. The only difference
        /// is that the final double is schwelleUeberTiefpunkt where that one has tiefe.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrosselkennlinieStauraumkanal(out IntPtr outArray, out Int32 size,
            Int32 typDrosselabfluss,
            double DrosselleistungKonstant, double durchmesserDrossel, double drosselbeiwert,
            double schwelleUeberTiefpunkt);

        /// <summary>
        /// Has exactly the same parameter list as EinstaukennlinieAbflusstransport: double, Int32,
        /// Int32, double, Int32. The two are distinguished only by the entry point name.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VolumenkennlinieStauraumkanal(out IntPtr outArray, out Int32 size,
            double laenge, Int32 profilhoehe, Int32 profilbreite, double gefaelle,
            Int32 profiltyp);

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Regenueberlauf
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AbflusskennlinieRegenueberlauf(out IntPtr outArray, out Int32 size,
            double drosselleistungKonstant, double trennschaerfe);

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Mulde
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UeberlaufkennlinieMulde(out IntPtr outArray, out Int32 size,
            double maxEinstautiefe, double nutzbaresMuldenvolumen);

        /// <summary>
        /// Shares its exact parameter list with VolumenkennlinieMulde below. Calling the wrong one
        /// of the two would compile and run without error.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VersickerungskennlinieMulde(out IntPtr outArray, out Int32 size,
            double maxEinstautiefe, double boeschungsneigung,
            double laenge, double breite);
        /// <summary>
        /// Same four doubles, in the same order, as VersickerungskennlinieMulde. It returns a
        /// separate table through its own outArray and size.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VolumenkennlinieMulde(out IntPtr outArray, out Int32 size,
            double maxEinstautiefe, double boeschungsneigung,
            double laenge, double breite);

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Rigole
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrosselkennlinieRigole(out IntPtr outArray,
            out Int32 size,
        double Drosselleistung,
            double hoehe,
            double draenrohrsohleUberRigolensohle);

        /// <summary>
        /// The last argument is DeltaT_sek. It is passed positionally like the rest, so its
        /// position after hoehe must match the native declaration.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UeberlaufkennlinieRigole(out IntPtr outArray,
            out Int32 size,
            double xMaxVolKl,
            double hoehe,
            double DeltaT_sek);

        /// <summary>
        /// Takes three doubles in the order laenge, breite, hoehe. This differs from
        /// VersickerungskennlinieMulde, which puts maxEinstautiefe and boeschungsneigung first.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VersickerungskennlinieRigole(out IntPtr outArray,
            out Int32 size,
            double laenge,
            double breite,
            double hoehe);

        /// <summary>
        /// The longest declaration, with two out parameters followed by seven doubles. Because all
        /// seven inputs share one type, a misordered call cannot be caught by the compiler.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VolumenkennlinieRigole(
            out IntPtr outArray,
            out Int32 size,
            double wandstaerkeDraenrohr,
            double durchmesserDraenrohr,
            double laenge,
            double breite,
            double hoehe,
            double porenanteil,
            double draenrohrsohleUeberRigolensohle);

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Regenrueckhaltebecken
        /// </summary>   
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrosselkennlinieRegenrueckhaltebecken(out IntPtr outArray,
            out Int32 size,
            Int32 QabDrosselArt,
            double DrosselleistungKonstant,
            double durchmesserDrossel,
            double drosselbeiwert,
            double tiefe,
            double rohrsohleUeberBeckensohle);

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Regenwasserbehandlung
        /// </summary>   
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrosselkennlinieRegenwasserbehandlung(out IntPtr outArray,
            out Int32 size,
            double dGesHoehe,
            double ablaufleistung
            );

        /// <summary>
        /// Extends UeberlaufkennlinieRegenwasserbehandlung with a leading Int32 iTyp and a trailing
        /// dMaxKUE around the shared dGesHoehe.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UeberlaufkennlinieRegenwasserbehandlung2(out IntPtr outArray,
            out Int32 size,
            Int32 iTyp,
            double dGesHoehe,
            double dMaxKUE
            );

        /// <summary>
        /// Takes only dGesHoehe after the two out parameters. It is the shorter counterpart of the
        /// declaration above.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UeberlaufkennlinieRegenwasserbehandlung(out IntPtr outArray,
            out Int32 size,
            double dGesHoehe
            );

        /// <summary>
        /// Six doubles follow the out parameters, and the result is reported only through outArray
        /// and size.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VolumenkennlinieRegenwasserbehandlung2(out IntPtr outArray,
            out Int32 size,
            double dHoeheRetRaum,
            double dHoeheFilter,
            double dBoeschungsneigung,
            double dLaenge,
            double dBreite,
            double dPorenVolumen
            );

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Regenwassernutzung
        /// </summary>   
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrosselkennlinieRegenwassernutzung(out IntPtr outArray,
            out Int32 size,
            double Drosselleistung
            );

        /// <summary>
        /// Has no input parameters, so the returned table is determined entirely on the native
        /// side. Each call still yields a fresh address and count.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UeberlaufkennlinieRegenwassernutzung(out IntPtr outArray,
            out Int32 size
            );

        /// <summary>
        /// Takes two doubles, nutzungsvolumen then retentionsvolumen. Swapping them compiles
        /// silently.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VolumenkennlinieRegenwassernutzung(out IntPtr outArray,
            out Int32 size,
            double nutzungsvolumen,
            double retentionsvolumen
            );

        /// <summary>
        /// Abflusskennlinien des Mofa-Objekts Verzweigung
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AbflusskennlinieVerzweigung(out IntPtr outArray,
            out Int32 size,
        double Ablauf2
            );

        #endregion DLL-Funktionen

    }

}
