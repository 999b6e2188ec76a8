/*
 * Turns the search inputs a user types per grid column into one WHERE expression. Parse keeps one
 * WhereItem per grid row index and rewrites that row's input into a fragment. How it does so
 * depends on the column's type and on the =LISTE, =BEREICH and =WIE prefixes. It then joins every
 * valid fragment with the global AND/OR operator. Items persist between calls until Clear, so each
 * result covers all rows parsed so far. EscapeLikeValue stands apart from Parse.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Klasse parst die Eingaben eines Anwenders in einem Suchen und Ersetzen Dialog
    /// und überführt Sie in ein SQL-Where-Statement ein.
    /// </summary>
    public class DataTableWhereClauseParser
    {
        /// <summary>
        /// Shared scratch buffer: Parse first builds one row's fragment in it, then clears it and
        /// builds the combined expression.
        /// </summary>
        private StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Keyed by grid row index; an entry stays until its input becomes empty or Clear is
        /// called.
        /// </summary>
        private Dictionary<int, WhereItem> whereItems = new Dictionary<int, WhereItem>();
        private WhereItemKind whereItemKind;


        /// <summary>
        /// Erlaubte Operatoren.
        /// </summary>
        public enum GlobalLogicalOperatorKind
        {
            /// <summary>
            /// The member names are written into the expression through ToString, so renaming them
            /// changes the output.
            /// </summary>
            AND,
            OR
        };

        // String-Schalter für Such-Funktionen
        private const string strStartsWithListe = "=LISTE";
        /// <summary>
        /// Compared against upper-cased input, so these prefixes must stay upper case.
        /// </summary>
        private const string strStartsWithBereich = "=BEREICH";
        private const string strStartsWithWie = "=WIE";

        /// <summary>
        /// Getter und Setter der globale logischen Operation zwischen den Spaltenbezogene Regeln.
        /// </summary>
        public GlobalLogicalOperatorKind GlobalLogicalOperator { get; set; }

        /// <summary>
        /// Leert die Liste der Where-Items die für den Parser hinterlegt wurden.
        /// </summary>
        public void Clear()
        {
            // After this, the next Parse returns only the rule of the row it is given.
            whereItems.Clear();
        }

        /// <summary>
        /// Parst die Regeln, die auf den einzelnen Spalten hinterlegt wurden und überführt
        /// Sie in ein entsprechendes SQL-Where-Statement.
        /// </summary>
        /// <param name="index">Zeilenindex im Grid.</param>
        /// <param name="type">Datentyp.</param>
        /// <param name="feld">Feldname der Spalte.</param>
        /// <param name="bedingung">Eingabe des Anwenders.</param>
        /// <param name="listKvpValItems">(optional) Liste der Items - für "=Wie" in SQL-Statements wird diese Liste benötigt um in die richtigen Indizes umzuwanden.</param>
        /// <returns>SQL-String.</returns>
        public string Parse(int index, System.Type type, string feld, string bedingung, List<KeyValuePair<string, string>> listKvpValItems)
        {
            WhereItem whereItem;
            // Type and field name are taken only when an index is first seen; later calls for the
            // same index keep the stored ones.
            if (whereItems.ContainsKey(index))
            {
                whereItem = whereItems[index];
            }
            else
            {
                whereItem = whereItems[index] =
                            new WhereItem(type, feld, bedingung);
            }

            whereItem.Condition = bedingung;
            // A row that parsed before counts as invalid until this parse succeeds again.
            whereItems[index].IsOK = false;

            // The trimmed copy drives detection; the bool and default like branches still use the
            // untrimmed input.
            string condition = whereItem.Condition.Trim();

            if (condition.Length > 0)
            {
                // Clears what the previous call left. IDStoffTW/IDStoffRW inputs starting with "="
                // skip the numeric branch below and are handled as text.
                sb.Remove(0, sb.Length);

                // Ausnahme: Substanzfelder "Wie" im FacetSearch - das ist ein String
                bool substanzIsWie = (whereItem.DataField == "IDStoffTW" || whereItem.DataField == "IDStoffRW") &&
                     bedingung.StartsWith("=");

                // Spalte enthaelt einen der Typen:
                if ((whereItem.DataType == typeof(double) ||
                    whereItem.DataType == typeof(int) ||
                    whereItem.DataType == typeof(int)) && !substanzIsWie)
                {
                    // Input is normalised to invariant numbers: under a culture with "." grouping
                    // and "," decimals, "1.000,5" becomes "1000.5".
                    condition = condition.Replace(
                                                CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator,
                                                string.Empty);

                    condition = condition.Replace(
                                                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator,
                                                ".");

                    // Sonderbedingung: =Liste braucht keinen Operator
                    if (condition.ToUpper().StartsWith(strStartsWithListe))
                    {
                        // Upper-casing comes before the field name is inserted, so the field name
                        // keeps its case.
                        condition = condition.ToUpper();
                        condition = condition.Replace("=LISTE(", "(" + whereItem.DataField + "=");
                        condition = condition.Replace("=LISTE(", "(" + whereItem.DataField + "=");
                        // Example for field Menge: "=liste(1;2)" becomes "(Menge=1;2)" and then
                        // "(Menge=1 OR Menge=2)".
                        condition = condition.Replace(
                                                      ";",
                                                      " OR " + whereItem.DataField + "=");

                        // Teste auf schließende runde Klammer
                        if (condition.EndsWith(")"))
                        {
                            // Without a closing parenthesis nothing is appended and IsOK stays
                            // false, so the row is left out.
                            sb.Append(condition);
                            whereItems[index].IsOK = true;
                        }
                    }
                    else if (condition.ToUpper().StartsWith(strStartsWithBereich))
                    {
                        condition = condition.ToUpper();
                        // Example: "=bereich(1;5)" becomes " >= 1;5)", then " >= 1 and Menge
                        // <=5)", and after dropping ")" and prefixing the field, "Menge >= 1 and
                        // Menge <=5".
                        condition = condition.Replace("=BEREICH(", " >= ");
                        condition = condition.Replace(
                                                      ";",
                                                      " and " + whereItem.DataField + " <=");

                        // Teste auf schließende runde Klammer
                        if (condition.EndsWith(")"))
                        {
                            condition = condition.Replace(")", "");
                            sb.Append(whereItem.DataField);
                            sb.Append(condition);
                            whereItems[index].IsOK = true;
                        }
                    }
                    else if (condition.Substring(0, 1).IndexOfAny(
                                                                  new[] { '<', '>', '=' }) == -1)
                    {
                        // Input without a leading operator is an equality, e.g. "5" gives "Menge =
                        // 5".
                        sb.Append(
                                  whereItem.DataField + " = " +
                                  condition);
                        whereItems[index].IsOK = true;
                    }
                    else
                    {
                        // Input with a leading operator is glued to the field, e.g. ">5" gives
                        // "Menge>5".
                        sb.Append(whereItem.DataField);
                        sb.Append(condition);
                        whereItems[index].IsOK = true;
                    }
                }
                // Spalte enthaelt den Typ bool nur "="
                else if (whereItem.DataType == typeof(bool))
                {
                    // Writes the user's input unchanged after "=", untrimmed.
                    sb.Append(whereItem.DataField + "=" + whereItem.Condition);
                    whereItems[index].IsOK = true;
                }
                else
                {
                    // SQL-Befehl geschlossene Liste "in" aufbauen.
                    if (condition.ToUpper().StartsWith(strStartsWithListe))
                    {
                        int leftBraceIndex = condition.IndexOf("(");
                        // im letzten gefundenen ")" muss das Ende des "=liste"
                        // sein muss das ")" das letzte Element des
                        // Strings sein
                        if (condition.LastIndexOf(")") == condition.Length - 1)
                        {
                            bool first = true;
                            // Takes the text between the first "(" and the final ")": for
                            // "=liste(a;b)" the "(" is at 6 and the length is 11, so Substring(7,
                            // 3) yields "a;b".
                            string[] ar = condition.Substring(
                                                              leftBraceIndex + 1, (condition.Length - leftBraceIndex) - 2).Split(
                                                                                                                                 new char[] { ';' });
                            // sb [waehle ...] in (
                            sb.Append(whereItem.DataField + " IN (");
                            foreach (string item in ar)
                            {
                                if (!first)
                                {
                                    sb.Append(',');
                                }
                                else
                                {
                                    first = false;
                                }
                                // Each item is quoted with apostrophes doubled; items are not
                                // trimmed, so "a; b" gives 'a',' b'.
                                sb.AppendFormat("'{0}'", item.Replace("'", "''"));
                            }
                            // für ein SQL-Parameter [IN (...)] noch
                            // eine schliessende Klammer benoetigt
                            sb.Append(")");

                            whereItems[index].IsOK = true;
                        }
                    }
                    else if (condition.ToUpper().StartsWith(strStartsWithWie))
                    {
                        if (whereItem.DataField == "IDStoffTW" || whereItem.DataField == "IDStoffRW")
                        {
                            condition = condition.ToUpper();
                            condition = condition.Replace("=WIE ", "");
                            condition = condition.Replace("*", "");

                            // listKvpValItems must not be null here, or the foreach throws.
                            foreach (KeyValuePair<string, string> val in listKvpValItems)
                            {
                                // Matches when the upper-cased display value contains the input;
                                // the key is inserted unquoted.
                                if (val.Value.ToUpper().Contains(condition))
                                {
                                    // The buffer is empty before the first match, so only the
                                    // first match opens the parenthesis.
                                    if (sb.Length > 1)
                                    {
                                        sb.Append(" OR " + whereItem.DataField + "=" + val.Key);
                                    }
                                    else
                                    {
                                        sb.Append("(" + whereItem.DataField + "=" + val.Key);
                                    }

                                    whereItems[index].IsOK = true;
                                }
                            }

                            // Appended even when nothing matched; IsOK then stays false, so this
                            // lone ")" is discarded.
                            sb.Append(")");
                        }
                        else
                        {
                            // Example: "=wie ab*" gives "Name like 'AB*'". Only "=WIE" followed by
                            // a space is replaced, and the value keeps the user's own wildcards.
                            condition = condition.ToUpper();
                            condition = condition.Replace("'", "''");
                            condition = condition.Replace("=WIE ", whereItem.DataField + " like '");
                            condition += "'";
                            sb.Append(condition);
                            whereItems[index].IsOK = true;
                        }
                    }
                    else
                    {
                        // SQL-Befehl "like" aufbauen
                        // z.B.: "like 'a*'" 
                        sb.Append(
                                  whereItem.DataField + " like \'" +
                                  whereItem.Condition.Replace("'", "''") + "*\'");
                        // Default is a prefix match: "ab" gives "Name like 'ab*'".
                        whereItems[index].IsOK = true;
                    }
                }

                // Ist das Where item noch gültig?
                if (whereItems[index].IsOK)
                {
                    // The stored condition becomes the fragment; the next Parse for this index
                    // resets it to the raw input first.
                    whereItems[index].Condition = sb.ToString();
                }
            }
            else
            {
                // Empty input removes the row's rule completely.
                whereItems.Remove(index);
            }

            // Gesamt Ausdruck bilden
            sb.Remove(0, sb.Length);
            Dictionary<int, WhereItem>.Enumerator whereItemEnum =
                whereItems.GetEnumerator();
            while (whereItemEnum.MoveNext())
            {
                //
                // logischer Operator (UND/ODER)
                //
                if (sb.Length > 0 && whereItemEnum.Current.Value.IsOK)
                {
                    // The operator goes only between valid items, e.g. "A=1 AND B like 'x*'";
                    // invalid items add nothing.
                    sb.AppendFormat(" {0} ", GlobalLogicalOperator.ToString());
                }

                if (whereItemEnum.Current.Value.IsOK)
                {
                    sb.Append(whereItemEnum.Current.Value.Condition);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Makes a value literal inside a like pattern: *, %, [ and ] are wrapped in brackets and
        /// apostrophes doubled, so "a*b'c" becomes "a[*]b''c".
        /// </summary>
        public string EscapeLikeValue(string valueWithoutWildcards)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < valueWithoutWildcards.Length; i++)
            {
                char c = valueWithoutWildcards[i];
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append("[").Append(c).Append("]");
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Items für die Where-Klausel.
        /// </summary>
        private enum WhereItemKind
        {
            Operator,
            Value,
            Logic
        };

        /// <summary>
        /// Aggregations-Klasse für die von der Where-Klausel benötigten Felder.
        /// </summary>
        private class WhereItem
        {
            /// <summary>
            /// A new item is invalid until Parse builds its fragment.
            /// </summary>
            public WhereItem(System.Type t, string f, string b)
            {
                DataType = t;
                DataField = f;
                Condition = b;

                IsOK = false;
            }

            /// <summary>
            /// Datenspalte des Grid.
            /// </summary>
            public string DataField { get; set; }

            /// <summary>
            /// Where-Regel.
            /// </summary>
            public string Condition { get; set; }

            public bool IsOK { get; set; }

            // Datentyp (z.B.: int; double; string)
            public System.Type DataType { get; set; }
        }
    }
}
