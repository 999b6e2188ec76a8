using System;
using System.Globalization;
using System.Xml;

using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Eine Einheit der Viewdefinition (UnitReference): Name, Text (DisplayText, oder was die Abfrage @SQL in der
    /// Datenbank liefert), Nachkommastellen und das Zahlenformat dazu.
    /// </summary>
    public class UnitReference
    {
        public UnitReference(XmlNode node)
        {
            Name = node.SelectSingleNode("@Name")?.Value ?? string.Empty;
            Text = node.SelectSingleNode("@DisplayText")?.Value ?? string.Empty;
            Sql = node.SelectSingleNode("@SQL")?.Value;
            XmlNode stellen = node.SelectSingleNode("@Nachkommastellen");
            Nachkommastellen = stellen == null ? 0 : int.Parse(stellen.Value, CultureInfo.InvariantCulture);
        }

        public string Name { get; private set; }

        public string Text { get; private set; }

        public int Nachkommastellen { get; private set; }

        string Sql { get; set; }

        /// <summary>Zahlenformat mit den Nachkommastellen (wie die Berichte es bilden)</summary>
        public string Format
        {
            get { return Nachkommastellen > 0 ? "#,0." + string.Empty.PadRight(Nachkommastellen, '0') : "#,0"; }
        }

        /// <summary>Liest den Text der Einheit mit der Abfrage der Viewdefinition (ohne Abfrage bleibt er).</summary>
        public void GetTextFromSQL(DirectDatabase db)
        {
            if (string.IsNullOrEmpty(Sql) || db == null)
            {
                return;
            }
            object wert = db.ReadSingleValue(Sql);
            if (wert != null && wert != DBNull.Value)
            {
                Text = wert.ToString();
            }
        }
    }
}
