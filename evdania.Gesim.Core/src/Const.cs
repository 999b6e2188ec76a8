/*
 * Holds section-title strings, a list of the titles that count as headers, and getters that return
 * labels from Properties.Resources. The static constructor fills HeaderListe once, before the
 * class is first used, with seventeen of the titles. ALLGEMEINEDATEN and TAGESABLAUF are defined
 * but are not in the list, so IsHeader does not match them.
 */
using System;
using System.Collections.Generic;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for Const.
    /// </summary>
    public class Const
    {
        public const string ALLGEMEINEDATEN = "ALLGEMEINES";
        public const string TROCKENWETTERFRACHTEN = "TROCKENWETTERFRACHTEN";
        public const string TROCKENWETTERKONZENTRATIONEN = "TROCKENWETTERKONZENTRATIONEN";
        public const string TROCKENSUBSTANZGEHALTBBNKB = "TROCKENSUBSTANZGEHALT IM BELEBUNGSBECKEN BZW. NACHKLAERBECKEN";
        public const string SCHLAMMPRODUKTIONBB = "SCHLAMMPRODUKTION IM BELEBUNGSBECKEN";
        public const string SCHLAMMALTERBB = "SCHLAMMALTER IM BELEBUNGSBECKEN";



        public const string MITTLERESCHLAMMPRODUKTIONBBJAHR = "MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN JAHR";
        public const string MITTLERESSCHLAMMALTERBBJAHR = "MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN JAHR";
        public const string MITTLEREMISCHWASSERFRACHTENJAHR = "MITTLERE MISCHWASSERFRACHTEN JAHR";
        public const string MITTLEREMISCHWASSERKONZENTRATIONENJAHR = "MITTLERE MISCHWASSERKONZENTRATIONEN JAHR";
        public const string MITTLERERTROCKENSUBSTANZGEHALTBBJAHR = "MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN JAHR";
        public const string TAGESABLAUF = "TAGESABLAUF";
        public const string MITTLEREMISCHWASSERFRACHTEN = "MITTLERE MISCHWASSERFRACHTEN";
        public const string MITTLEREMISCHWASSERKONZENTRATIONEN = "MITTLERE MISCHWASSERKONZENTRATIONEN";
        public const string MITTLERERTSGEHALTBB = "MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN";
        public const string MITTLERESCHLAMMPRODUKTIONBB = "MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN";
        public const string MITTLERESSCHLAMMALTERBB = "MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN";
        public const string LAUFZEITMISCHWASSERFRACHTEN = "LAUFZEIT MISCHWASSERFRACHTEN";
        public const string FEHLERMELDUNGEN = "FEHLERMELDUNGEN UND WARNUNGEN";

        /// <summary>
        /// Set only by the static constructor, which runs before any member access, so IsHeader
        /// always finds it filled.
        /// </summary>
        public static List<string> HeaderListe;

        static Const()
        {
            List<string> headers = new List<string>();

            // The order does not change the IsHeader result, which only asks whether any title
            // occurs in the line.
            headers.Add(TROCKENWETTERFRACHTEN);
            headers.Add(TROCKENWETTERKONZENTRATIONEN);
            headers.Add(TROCKENSUBSTANZGEHALTBBNKB);
            headers.Add(SCHLAMMPRODUKTIONBB);
            headers.Add(SCHLAMMALTERBB);
            headers.Add(MITTLERESCHLAMMPRODUKTIONBBJAHR);
            headers.Add(MITTLERESSCHLAMMALTERBBJAHR);
            headers.Add(MITTLEREMISCHWASSERFRACHTENJAHR);
            headers.Add(MITTLEREMISCHWASSERKONZENTRATIONENJAHR);
            headers.Add(MITTLERERTROCKENSUBSTANZGEHALTBBJAHR);
            headers.Add(MITTLEREMISCHWASSERFRACHTEN);
            headers.Add(MITTLEREMISCHWASSERKONZENTRATIONEN);
            headers.Add(MITTLERERTSGEHALTBB);
            headers.Add(MITTLERESCHLAMMPRODUKTIONBB);
            headers.Add(MITTLERESSCHLAMMALTERBB);
            headers.Add(LAUFZEITMISCHWASSERFRACHTEN);
            headers.Add(FEHLERMELDUNGEN);

            HeaderListe = headers;
        }

        /// <summary>
        /// Sucht die Zilte in HeaderListe
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static bool IsHeader(string line)
        {
            HeaderListe.Find(s => s.Contains(line));

            // A line counts as a header when any listed title occurs in it as a substring, so text
            // around a title is allowed; 'MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN JAHR' also
            // matches the shorter SCHLAMMALTER IM BELEBUNGSBECKEN. An empty line gives false, and
            // a null line throws.
            foreach (string l in HeaderListe)
                if (line.Contains(l))
                    return true;

            return false;
        }



        /// <summary>
        /// GetLabelAbTagMittel and GetLabelZuTagMittel return the same entries as
        /// GetLabelAblaufTagesmittel and GetLabelZulaufTagesmittel, and GetLabaleGesamtemission
        /// returns the same entry as GetLabelGesamtemission.
        /// </summary>
        public static string GetLabelZulauf()
        {
            return Properties.Resources.Zulauf;
        }

        public static string GetLabelAblauf()
        {
            return Properties.Resources.Ablauf;
        }


        public static string GetLabelGesamtemission()
        {
            return Properties.Resources.Gesamtemission;
        }

        public static string GetLabelAblaufTagesmittel()
        {
            return Properties.Resources.AblaufTagesmittel;
        }


        public static string GetLabelZulaufTagesmittel()
        {
            return Properties.Resources.ZulaufTagesmittel;
        }

        public static string GetLabelUeberlaufGebiet()
        {
            return Properties.Resources.UeberlaufGebiet;
        }

        /// <summary>
        /// ABLAUFTAGESSPITZE and ZULAUFTAGESSPITZE are resource entries separate from the
        /// daily-mean labels.
        /// </summary>
        public static string GetLabelAblTagSpitze()
        {
            return Properties.Resources.ABLAUFTAGESSPITZE;
        }

        public static string GetLabelAbTagMittel()
        {
            return Properties.Resources.AblaufTagesmittel;
        }
        public static string GetLabelZuTagMittel()
        {
            return Properties.Resources.ZulaufTagesmittel;
        }
        public static string GetLabelZuTagSpitze()
        {
            return Properties.Resources.ZULAUFTAGESSPITZE;
        }

        public static string GetLabelBB()
        {
            return Properties.Resources.Belebungsbecken;
        }

        public static string GetLabelNKB()
        {
            return Properties.Resources.Nacklaerbecken;
        }
        public static string GetLabaleGesamtemission()
        {
            return Properties.Resources.Gesamtemission;
        }
    }
}
