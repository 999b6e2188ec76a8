/*
 * Reads typed values from an XmlTextReader, either the text of the current element or a named
 * attribute. The public extension methods share four private converters, so blank input becomes 0,
 * 0f, false or an empty string, and non-blank numeric text is parsed with the invariant culture.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Evdania.IO
{
    /// <summary>
    /// Liest Werte aus einem <see cref="XmlTextReader"/> (auch als Erweiterungsmethoden): getElement* den Text des Elements, auf dessen
    /// Anfang der Leser steht (danach steht er auf dessen Ende), getAttribute* ein Attribut. Zahlen
    /// kulturunabhängig; ein leerer Text oder ein fehlendes Attribut ergibt den Vorgabewert.
    /// </summary>
    public static class XMLHelper
    {
        private static string ElementText(XmlTextReader tr)
        {
            // A self-closing element such as <a/> has no text content, so it yields an empty
            // string without calling ReadString.
            return tr.IsEmptyElement ? string.Empty : tr.ReadString();
        }

        private static double ToDouble(string text)
        {
            // Blank input gives 0.0, while non-blank text that is not a number throws a
            // FormatException; for example "2.5" parses as 2.5 in every locale.
            return string.IsNullOrWhiteSpace(text) ? 0.0 : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static int ToInt32(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? 0 : int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private static bool ToBoolean(string text)
        {
            // Only the text "1" is handled without bool.Parse, so " true " gives true, but "0" or
            // "yes" reach bool.Parse and throw.
            return !string.IsNullOrWhiteSpace(text) && (text.Trim() == "1" || bool.Parse(text.Trim()));
        }

        public static string getElementString(this XmlTextReader tr)
        {
            return ElementText(tr);
        }

        public static double getElementDouble(this XmlTextReader tr)
        {
            return ToDouble(ElementText(tr));
        }

        public static float getElementSingle(this XmlTextReader tr)
        {
            string text = ElementText(tr);
            return string.IsNullOrWhiteSpace(text) ? 0f : float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static int getElementInt32(this XmlTextReader tr)
        {
            return ToInt32(ElementText(tr));
        }

        public static bool getElementBoolean(this XmlTextReader tr)
        {
            return ToBoolean(ElementText(tr));
        }

        public static bool AttributeExists(this XmlTextReader tr, string name)
        {
            // This tells a missing attribute apart from an empty one, because getAttributeString
            // returns an empty string in both cases.
            return tr.GetAttribute(name) != null;
        }

        public static string getAttributeString(this XmlTextReader tr, string name)
        {
            return tr.GetAttribute(name) ?? string.Empty;
        }

        public static int getAttributeInt32(this XmlTextReader tr, string name)
        {
            return ToInt32(tr.GetAttribute(name));
        }

        public static double getAttributeDouble(this XmlTextReader tr, string name)
        {
            return ToDouble(tr.GetAttribute(name));
        }

        public static bool getAttributeBoolean(this XmlTextReader tr, string name)
        {
            return ToBoolean(tr.GetAttribute(name));
        }
    }
}
