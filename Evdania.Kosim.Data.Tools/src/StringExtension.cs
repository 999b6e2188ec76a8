using System.Collections.Generic;

namespace Evdania
{
    /// <summary>
    /// Erweiterung Framework-Klasse <see cref="string"/>
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Teilt <paramref name="content"/> am ersten (<paramref name="first"/> true) oder letzten Vorkommen von
        /// <paramref name="delimiter"/>. Fehlt das Trennzeichen oder steht es am Anfang oder Ende, bleiben
        /// <paramref name="leftpart"/> und <paramref name="rightpart"/> unverändert.
        /// </summary>
        /// <param name="content">zu teilende Zeichenkette</param>
        /// <param name="delimiter">Trennzeichen</param>
        /// <param name="first">true: am ersten, false: am letzten Trennzeichen teilen</param>
        /// <param name="leftpart">Teil vor dem Trennzeichen</param>
        /// <param name="rightpart">Teil nach dem Trennzeichen</param>
        /// <returns>true, wenn geteilt wurde</returns>
        public static bool Split(this string content, char delimiter, bool first, ref string leftpart, ref string rightpart)
        {
            int ix = first ? content.IndexOf(delimiter) : content.LastIndexOf(delimiter);
            if (ix > 0 && ix + 1 < content.Length)
            {
                leftpart = content.Substring(0, ix);
                rightpart = content.Substring(ix + 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fügt die Zeichenketten mit <paramref name="seperator"/> zu einer zusammen.
        /// </summary>
        public static string FromStrings(this IEnumerable<string> parts, char seperator)
        {
            return string.Join(seperator.ToString(), parts);
        }
    }
}
