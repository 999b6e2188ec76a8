/*
 * Builds grid filter expressions from element names and splits clipboard text into rows, rejoining
 * lines that belong to one quoted cell spanning line breaks. PrepareClipboardText decides whether
 * a row continues by two quote tests: one on the last tab-separated column of the current row and
 * one on the first column of the next line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
	public class HelperClassClipboard
	{
        /// <summary>
        /// Culture built from the current thread's culture identifier when the class is first used.
        /// </summary>
        public static System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);

        /// <summary>
        /// Example: ["A", "B"] gives " Name in ('A';'B')", and an empty list gives an empty string.
        /// Names are placed between single quotes as they are.
        /// </summary>
        public static string GetGridFilterAusdruck(List<string> listeElementName, string filterProp = "Name")
        {
            StringBuilder sbFilterAusdruck = new StringBuilder();
            foreach (string strElementName in listeElementName)
            {
                if (sbFilterAusdruck.Length == 0)
                {
                    sbFilterAusdruck.Append(" " + filterProp + " in (");
                }
                else
                {
                    sbFilterAusdruck.Append(";");
                }
                sbFilterAusdruck.Append("'");
                sbFilterAusdruck.Append(strElementName);
                sbFilterAusdruck.Append("'");
            }
            if (listeElementName.Count > 0)
            {
                sbFilterAusdruck.Append(")");
            }
            return sbFilterAusdruck.ToString();
        }

        public static string[] PrepareClipboardText()
        {
            // Clipboard-Text aufteilen am Ende der zweiten Spalte
            string[] strText = Clipboard.GetText(TextDataFormat.Text).Split(new string[] { Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries);

            List<String> zeilenSplit = new List<string>();

            // No lines gives an empty array, and a single line is returned unchanged without any
            // quote check.
            if (strText.Length == 0)
            {
            }
            else if (strText.Length == 1)
            {
                zeilenSplit.Add(strText[0]);
            }
            else
            {
                for (int i = 0; i < strText.Length; i++)
                {
                    string[] colData = strText[i].Split(new string[] { "\t" }, StringSplitOptions.None);

                    bool LastColValid = ValidateAnfuehrungzeichenLetzterSpaltenwert(colData[colData.Length - 1]);

                    int j = 1;

                    // A row whose last cell opens a quote without closing it takes in the
                    // following lines, joined with "\n", until that cell closes or a following
                    // line starts with a quote. Example: a\t"x then y"\tb gives a\t"x\ny"\tb.
                    if (!LastColValid && (i + j) < strText.Length)
                    {
                        bool FirstColValid;

                        string zeilenzusammenfassung = strText[i];
                        do
                        {
                            FirstColValid = ValidateAnfuehrungzeichenErsterSpaltenwert(strText[i + j].Split(new string[] { "\t" }, StringSplitOptions.None)[0]);

                            if (!LastColValid && !FirstColValid)
                            {
                                zeilenzusammenfassung += "\n" + strText[i + j];

                                string[] colData2 = zeilenzusammenfassung.Split(new string[] { "\t" }, StringSplitOptions.None);

                                LastColValid = ValidateAnfuehrungzeichenLetzterSpaltenwert(colData2[colData2.Length - 1]);
                                j++;
                            }
                        } while ((i + j) < strText.Length && (!LastColValid && !FirstColValid));

                        // Skips the lines taken in by the join; j stays 1 when nothing was joined.
                        i += j - 1;
                        zeilenSplit.Add(zeilenzusammenfassung);
                    }
                    else
                    {
                        zeilenSplit.Add(strText[i]);
                    }
                }
            }

            return zeilenSplit.ToArray();
        }

        private static bool ValidateAnfuehrungzeichenLetzterSpaltenwert(string valueLastCol)
        {
            // False only when the value starts with a double quote and does not end with one; a
            // lone quote counts as closed.
            valueLastCol = valueLastCol.Replace("\r", "");
            return !(valueLastCol.StartsWith("\"") && !valueLastCol.EndsWith("\""));
        }

        private static bool ValidateAnfuehrungzeichenErsterSpaltenwert(string valueFirstCol)
        {
            // Evaluates to true exactly when the value starts with a double quote, so a next line
            // that does not start with a quote is treated as a continuation.
            return !((valueFirstCol.StartsWith("\"") || !valueFirstCol.EndsWith("\"")) ? (!valueFirstCol.StartsWith("\"") && !valueFirstCol.EndsWith("\"")) : true);
        }
    }
}
