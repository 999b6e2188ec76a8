namespace Evdania.Kosim.Data.GaitSeries
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Erweiterung Framework-Klasse <see cref="string"/>
    /// </summary>
    static internal class StringExtension
    {
        /// <summary>
        /// Collects the provided parts to one single string by copulate with <paramref name="seperator"/>
        /// </summary>
        /// <typeparam name="T">Type of the parts</typeparam>
        /// <param name="parts">parts</param>
        /// <param name="seperator">seperator </param>
        /// <returns>One single string</returns>
        public static string FromParts<T>(IEnumerable<T> parts, char seperator)
        {
            // The inclose flag is false, so the ' ' passed as inclosing is never used.
            return StringExtension.FromParts(parts, seperator, false, ' ');
        }

        /// <summary>
        /// Splits the specified content at the first occurrence of <paramref name="delimiter"/>.
        /// Is the case, that the delimiter does not exist within <paramref name="content"/> or that <paramref name="delimiter" />
        /// is the first or last character within <paramref name="content"/>, than nothing will happen.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="delimiter">The delimiter.</param>
        /// <param name="rightpart">The part of the <paramref name="content"/> left by <paramref name="delimiter"/>.</param>
        /// <param name="leftpart">The part of the <paramref name="content"/> right by <paramref name="delimiter"/>.</param>
        /// <returns>
        ///   <c>true</c> if splitting was succsessful; otherwise returns <c>false</c>.
        /// </returns>
        public static bool Split(this string content, char delimiter, ref string rightpart, ref string leftpart)
        {
            var retval = false;
            var ix = content.IndexOf(delimiter);
            // Both bounds make every split leave two non-empty parts. An index of 0 (delimiter
            // first) and -1 (absent) fail the first test, and a delimiter as the last character
            // fails the second. For "a=b=c" with '=', the parts are "a" and "b=c".
            if (ix > 0 && ix+1 < content.Length)
            {
                retval = true;
                // The text before the delimiter goes into rightpart and the text after it goes
                // into leftpart. On a false result neither ref argument is assigned, so callers
                // keep their previous values.
                rightpart = content.Substring(0, ix);
                leftpart = content.Substring(ix + 1);
            }
            return retval;
        }

        /// <summary>
        /// Collects the provided strings to one single string by copulate with <paramref name="copula"/>
        /// </summary>
        /// <param name="parts">parts</param>
        /// <param name="copula">copula (as string)</param>
        /// <returns>One single string</returns>
        public static string FromStrings(IEnumerable<string> parts, string copula)
        {
            // Unlike the char overload, this accepts a copula of any length, such as ", ".
            return StringExtension.FromParts<string>(parts, copula, false, ' ');
        }


        /// <summary>
        /// Collects the provided parts to one single string by copulate with <paramref name="seperator"/>
        /// </summary>
        /// <typeparam name="T">Type of the parts</typeparam>
        /// <param name="parts">parts</param>
        /// <param name="seperator">seperator </param>
        /// <param name="inclose">if set to <c>true</c> then inclosing each part by <paramref name="inclosing"/>.</param>
        /// <param name="inclosing">The inclosing.</param>
        /// <returns>One single string</returns>
        private static string FromParts<T>(IEnumerable<T> parts, char seperator, bool inclose, char inclosing)
        {
            // The char is turned into a one-character string so that both overloads share a single
            // joining loop.
            return FromParts(parts, seperator.ToString(), inclose, inclosing);
        }

        /// <summary>
        /// Collects the provided parts to one single string by copulate with <paramref name="copula"/>
        /// </summary>
        /// <typeparam name="T">Type of the parts</typeparam>
        /// <param name="parts">parts</param>
        /// <param name="copula">copula</param>
        /// <param name="inclose">if set to <c>true</c> then inclosing each part by <paramref name="inclosing"/>.</param>
        /// <param name="inclosing">The inclosing.</param>
        /// <returns>One single string</returns>
        private static string FromParts<T>(IEnumerable<T> parts, string copula, bool inclose, char inclosing)
        {
            var buffer = new StringBuilder();

            var first = true;
            string ts;

            foreach (var raw in parts)
            {
                // String parts are used directly, and any other type is converted with its own
                // ToString().
                if (raw is string)
                    ts = raw as string;
                else
                    ts = raw.ToString();

                // The copula goes only between parts, so three parts give two copulas. An empty
                // sequence yields an empty string.
                if (first)
                    first = false;
                else
                    buffer.Append(copula);

                if (inclose)
                {
                    // Each part is wrapped as is, so 7 with '"' becomes "\"7\"". Occurrences of
                    // the inclosing character inside the part are not escaped.
                    buffer.Append(ts.Quoted(inclosing));
                }
                else
                {
                    buffer.Append(raw);
                }
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Returns the <paramref name="content"/> inclosed by <paramref name="inclosing"/>.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="inclosing">The inclosing.</param>
        /// <returns>Inclosed <paramref name="content"/></returns>
        private static string Quoted(this string content, char inclosing)
        {
            // The same character is placed on both sides, so opening and closing marks cannot
            // differ.
            return string.Format("{0}{1}{2}", inclosing, content, inclosing);
        }
    }
}
