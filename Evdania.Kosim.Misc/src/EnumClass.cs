/*
 * Pairs a display text with an integer value for one enumeration entry, both readable and writable
 * through Text and Value. A numeric string can be passed instead of the integer.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Klasse für Aufzählungswerte eines Enums
    /// </summary>
    public class EnumClass
    {
        #region Felder

        private string text;
        private int iValue;

        #endregion

        #region Methoden

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public int Value
        {
            get { return iValue; }
            set { iValue = value; }
        }

        public EnumClass(string text, int iValue)
        {
            this.text   = text;
            this.iValue = iValue;
        }

        public EnumClass(string text, string strValue)
        {
            this.text = text;
            try
            {
                // Values like "12" parse to 12, while "abc" or out-of-range input throws and lands
                // on -1; a null string yields 0 instead.
                this.iValue = System.Convert.ToInt32(strValue);
            }
            catch
            {
                this.iValue = -1;
            }

        }

        #endregion

    }
}
