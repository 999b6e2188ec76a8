/*
 * Extends XmlTextWriter with WriteValueWithTag overloads, each writing one element named by the
 * tag that holds a single formatted value. Numbers use the invariant culture: plain doubles get
 * two decimals, while the digit-count overloads get a chosen number of decimals and are then cut
 * to a total width. The nullable overloads write nothing for null, and the object overload picks
 * an overload by runtime type.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Text;

namespace Evdania.Kosim.Data.Process
{
    public class KosimXmlWriter : XmlTextWriter
    {
        // ctor
        public KosimXmlWriter(String DateiName, Encoding enc)
            : base(DateiName, enc)
        {
        }
        
        #region Value
        public void WriteValueWithTag(string strTag, Object Value)
        {
            // Dispatch is on the exact runtime type: a float is widened and written with two
            // decimals, DBNull becomes an empty element, unlisted types fall back to ToString, and
            // a null Value throws at GetType.
            Type dt = Value.GetType();

            if (dt == typeof(double))
            {
                WriteValueWithTag(strTag, (double)Value);
            }
            else if (dt == typeof(float))
            {
                WriteValueWithTag(strTag, (double)(float)Value);
            }
            else if (dt == typeof(int))
            {
                WriteValueWithTag(strTag, (int)Value);
            }
            else if (dt == typeof(string))
            {
                WriteValueWithTag(strTag, (string)Value);
            }
            else if (dt == typeof(DateTime))
            {
                WriteValueWithTag(strTag, (DateTime)Value);
            }
            else if (dt == typeof(bool))
            {
                WriteValueWithTag(strTag, (bool)Value);
            }
            else if (dt == typeof(System.DBNull))
            {
                WriteValueWithTag(strTag, "");
            }
            else
            {
                WriteValueWithTag(strTag, Value.ToString());
            }
        }

        public void WriteValueWithTag(string strTag, double? dValue, int totalDig, int fracDig)
        {
            if (dValue != null)
            {
                WriteValueWithTag(strTag, dValue.Value, totalDig, fracDig, false);
            }
        }

        /// <summary>
        /// Builds a composite format with fracDig zeros after the point, e.g. 2 gives "{0:0.00}".
        /// </summary>
        private string GetFormatString(int totalDig, int fracDig)
        {
            string formatstring = "{0:0.";

            for (int i = 0; i < fracDig; i++)
            {
                formatstring += "0";
            }

            formatstring += @"}";

            return formatstring;
        }

        public void WriteValueWithTag(string strTag, double? dValue)
        {
            if (dValue != null)
            {
                WriteValueWithTag(strTag, dValue.Value);
            }
        }

        public void WriteValueWithTag(string strTag, double dValue)
        {
            WriteStartElement(strTag);
            // This uses the invariant culture, as do the digit-count
            // overloads.
            WriteValue(dValue.ToString("0.00", CultureInfo.InvariantCulture));
            WriteEndElement();
        }

        public void WriteValueWithTag(string strTag, double dValue, int totalDig, int fracDig, double maxExclusive, bool bLimitValue)
        {
            // Only non-negative values are clamped with Math.Min, e.g. 150 with maxExclusive 100
            // is formatted as 100; negatives pass through unchanged.
            if (dValue >= 0.0)
                this.WriteValueWithTag(strTag, Math.Min(dValue, maxExclusive), totalDig, fracDig, bLimitValue);
            else
                this.WriteValueWithTag(strTag, dValue, totalDig, fracDig, bLimitValue);
        }

        public void WriteValueWithTag(string strTag, double dValue, int totalDig, int fracDig, bool bLimitValue = false)
        {
            // double.MaxValue writes no element at all.
            if (dValue != double.MaxValue)
            {
                WriteStartElement(strTag);
                var value = string.Format(CultureInfo.InvariantCulture, GetFormatString(totalDig, fracDig), dValue);
                // The width allows for the decimal point, plus one more for a minus sign: totalDig
                // 5 gives a cut of 6 characters, or 7 for a negative value.
                int minusLength = dValue < 0 ? 2 : 1;
                int toCut = totalDig + minusLength;
                if (value.Length > toCut)
                {
                    // If the integer part and point fit, the decimals are cut off, e.g. 12345.678
                    // with 5 and 2 formats to "12345.68" and is cut to "12345."; -12.345 with 3
                    // and 2 goes from "-12.35" to "-12.3".
                    if (value.Contains(".") && value.Substring(0, value.IndexOf(".") + 1).Length <= toCut)
                    {
                        value = value.Substring(0, toCut);
                    }
                    else if (bLimitValue)
                    {
                        // The integer part is too wide here: with bLimitValue the largest
                        // totalDig-digit number is written with the sign, e.g. 1234567.8 with
                        // totalDig 5 becomes "99999."; without it the full text is written.
                        var sign = dValue >= 0 ? 1 : -1;
                        value = ((int)((Math.Pow(10, totalDig) - 1)) * sign).ToString(CultureInfo.InvariantCulture) + ".";
                    }
                }
                WriteValue(value);
                WriteEndElement();
            }
        }

        public void WriteValueWithTag(string strTag, int iValue, int totalDig)
        {
            WriteStartElement(strTag);
            WriteValue(iValue);
            WriteEndElement();
        }

        public void WriteValueWithTag(string strTag, int iValue)
        {
            WriteStartElement(strTag);
            WriteValue(iValue);
            WriteEndElement();
        }

        public void WriteValueWithTag(string strTag, int? iValue, int totalDig)
        {
            if (iValue != null)
            {
                WriteValueWithTag(strTag, iValue.Value);
            }
        }

        public void WriteValueWithTag(string strTag, int? iValue, int totalDig, int fracDig)
        {
            if (iValue != null)
            {
                WriteValueWithTag(strTag, iValue.Value);
            }
        }

        public void WriteValueWithTag(string strTag, string strValue)
        {
            WriteStartElement(strTag);
            WriteValue(strValue);
            WriteEndElement();
        }

        public void WriteValueWithTag(string strTag, string strValue, int length)
        {
            WriteStartElement(strTag);

            // Longer strings are cut to their first length characters.
            if (strValue.Length > length)
            {
                WriteValue(strValue.Substring(0, length));
            }
            else
            {
                WriteValue(strValue);
            }
            WriteEndElement();
        }

        public void WriteValueWithTag(string strTag, DateTime dtValue)
        {
            WriteStartElement(strTag);
            // Writes only the date part in year-month-day form, so the time of day is dropped.
            this.WriteValue(String.Format("{0:yyyy}-{0:MM}-{0:dd}", dtValue));
            WriteEndElement();
        }

        public void WriteValueWithTag(string strTag, bool bValue)
        {
            WriteStartElement(strTag);
            WriteValue(bValue);
            WriteEndElement();
        }
        #endregion
    }
}
