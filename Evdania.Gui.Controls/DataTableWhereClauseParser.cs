using System;
using System.Globalization;
using System.Linq;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Macht aus dem Filtertext einer Gitterspalte einen Ausdruck für DataView.RowFilter, mit den Regeln des Filters der
    /// Kosim-Oberfläche (Kosim.Misc.DataTableWhereClauseParser): Zahlen mit Vergleichsoperator (ohne: "="),
    /// "=LISTE(a,b)", "=BEREICH(a,b)"; Texte beginnen mit der Eingabe (LIKE 'x*'), "=LISTE(…)" wird IN (…), "=WIE x" LIKE
    /// 'x'. Hier trennt das übergebene Zeichen die Einträge von LISTE und BEREICH.
    /// </summary>
    public class DataTableWhereClauseParser
    {
        private const string Liste = "=LISTE(";
        private const string Bereich = "=BEREICH(";
        private const string Wie = "=WIE ";

        /// <summary>
        /// Der Ausdruck für die Spalte feld; leer, wenn der Filtertext leer ist oder nicht zu verstehen.
        /// </summary>
        public string Parse(int index, Type type, string feld, string bedingung, char trenner)
        {
            string condition = (bedingung ?? string.Empty).Trim();
            if (condition.Length == 0)
                return string.Empty;
            string upper = condition.ToUpperInvariant();

            if (IsNumeric(type))
            {
                if (upper.StartsWith(Liste))
                {
                    string[] werte = Inner(condition, Liste.Length, trenner);
                    return werte == null ? string.Empty : "(" + string.Join(" OR ", werte.Select(w => feld + " = " + Zahl(w))) + ")";
                }
                if (upper.StartsWith(Bereich))
                {
                    string[] werte = Inner(condition, Bereich.Length, trenner);
                    return werte == null || werte.Length != 2 ? string.Empty
                        : string.Format("{0} >= {1} AND {0} <= {2}", feld, Zahl(werte[0]), Zahl(werte[1]));
                }
                string op = Operator(condition);
                return string.Format("{0} {1} {2}", feld, op.Length == 0 ? "=" : op, Zahl(condition.Substring(op.Length)));
            }
            if (type == typeof(bool))
                return feld + " = " + condition;
            if (type == typeof(DateTime))
            {
                string op = Operator(condition);
                if (!DateTime.TryParse(condition.Substring(op.Length).Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime datum))
                    return string.Empty;
                return string.Format("{0} {1} #{2}#", feld, op.Length == 0 ? "=" : op, datum.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
            }
            if (upper.StartsWith(Liste))
            {
                string[] werte = Inner(condition, Liste.Length, trenner);
                return werte == null ? string.Empty : feld + " IN (" + string.Join(",", werte.Select(w => "'" + w.Replace("'", "''") + "'")) + ")";
            }
            if (upper.StartsWith(Wie))
                return feld + " LIKE '" + condition.Substring(Wie.Length).Replace("'", "''") + "'";
            return feld + " LIKE '" + condition.Replace("'", "''") + "*'";
        }

        private static bool IsNumeric(Type type)
        {
            return type == typeof(double) || type == typeof(float) || type == typeof(decimal)
                || type == typeof(int) || type == typeof(long) || type == typeof(short);
        }

        /// <summary>
        /// Die Einträge zwischen der Klammer nach dem Schlüsselwort und der letzten Klammer, null ohne schließende
        /// </summary>
        private static string[] Inner(string condition, int start, char trenner)
        {
            if (!condition.EndsWith(")"))
                return null;
            return condition.Substring(start, condition.Length - start - 1).Split(trenner).Select(w => w.Trim()).ToArray();
        }

        private static string Operator(string condition)
        {
            foreach (string op in new[] { "<=", ">=", "<>", "<", ">", "=" })
            {
                if (condition.StartsWith(op))
                    return op;
            }
            return string.Empty;
        }

        /// <summary>
        /// Zahl in der Schreibweise des Ausdrucks: ohne Tausendertrennzeichen, mit Punkt
        /// </summary>
        private static string Zahl(string text)
        {
            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            return text.Trim().Replace(format.NumberGroupSeparator, string.Empty).Replace(format.NumberDecimalSeparator, ".");
        }
    }
}
