using System.Collections.Generic;
using System.Xml;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Eine geöffnete Ergebnisdatenbank, wie der Viewer sie anderen Programmteilen gibt: die Datenbank, ihre Produkte
    /// und je Produkt die Ansichtsdefinition.
    /// </summary>
    public class ResultDatabase
    {
        public DirectDatabase DataBase { get; set; }

        public string Dateiname { get; set; }

        /// <summary>
        /// Produkt (Ergebnistyp), dessen Ansicht gerade aktiv ist
        /// </summary>
        public string ActiveResultType { get; set; }

        public List<string> Produktnamen { get; } = new List<string>();

        public List<ResultConfig> ResultConfigs { get; } = new List<ResultConfig>();
    }

    /// <summary>
    /// Ansichtsdefinition eines Produkts mit den Klassen, die darin nicht angezeigt werden
    /// </summary>
    public class ResultConfig
    {
        public ResultConfig(XmlDocument config, string programmname, List<string> invisibleKlassen)
        {
            Config = config;
            Programmname = programmname;
            InvisibleKlassen = invisibleKlassen ?? new List<string>();
        }

        public XmlDocument Config { get; }

        public string Programmname { get; }

        public List<string> InvisibleKlassen { get; }
    }
}
