using System;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Klasse zum Speichern der Tags an den einzelnen Datenreihen (insb. im Ganglinienfenster)
    /// </summary>
    class UcShowGraph_Tag
    {
        /// <summary>
        /// Zeiger auf die Datenbank, mit welcher dieser Datenreihe verbunden ist
        /// </summary>
        public DatenbankManager DatenbankManager { get; set; }
        /// <summary>
        /// Name der Tabelle, aus welcher die in diesem Reihe angezeigten Daten stammen
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// ein String-Tag zur nachträglichen Identifizierung dieser Datenreihe
        /// </summary>
        public string StringTag { get; set; }
        /// <summary>
        /// der Typ der Ganglinie
        /// </summary>
        public string GanglinienTypName { get; set; }
        /// <summary>
        /// der Name des Elements, dessen Ganglinien angezeigt werden
        /// </summary>
        public string ElementName { get; set; }
        /// <summary>
        /// dessen Typ ETYPNR
        /// </summary>
        public int? ElementTypNr { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="tableName">Name der Tabelle, aus welcher die in diesem Reihe angezeigten Daten stammen</param>
        /// <param name="datenbankManager">Zeiger auf die Datenbank, mit welcher diese Datenreihe verbunden ist</param>
        /// <param name="stringTag">Informative (dynamische) Bezeichnung für dieses Tag</param>
        public UcShowGraph_Tag(string tableName, DatenbankManager datenbankManager, string stringTag)
        {
            // The curve type, element name and ElementTypNr stay null here. Only the table,
            // database and label identify the series.
            TableName = tableName;
            DatenbankManager = datenbankManager;
            StringTag = stringTag;
        }
        /// <summary>
        /// Constructor for a curve of one element. ElementTypNr may be null when the type number is
        /// not known.
        /// </summary>
        public UcShowGraph_Tag(string tableName, string ganglinienTypName, string elementName, int? elementTypNr, DatenbankManager datenbankManager)
        {
            TableName = tableName;
            DatenbankManager = datenbankManager;
            // Series built for an element's curve carry no string tag. Callers tell them apart by
            // GanglinienTypName, ElementName and ElementTypNr instead.
            StringTag = null;
            GanglinienTypName = ganglinienTypName;
            ElementName = elementName;
            ElementTypNr = elementTypNr;
        }

        /// <summary>
        /// liefert für eine gegebene Datenreihe den Namen der Datenquelle
        /// </summary>
        /// <param name="ds">Datenreihe deren Tag den Namen der zugehörigen Datenquelle enthält</param>
        /// <returns>der Name der Datenquelle</returns>
        public static string GetTableName (C1.Win.C1Chart.ChartDataSeries ds)
        {
            // Returns null when the series has no tag or its tag is not a UcShowGraph_Tag, because
            // of the "as" cast and "?.". A null ds still throws, since only the tag is checked.
            return (ds.Tag as UcShowGraph_Tag)?.TableName;
        }

        /// <summary>
        /// liefert für eine gegebene Datenreihe den String-Tag bzw. den bei Erstellung
        /// angegebenen Namen
        /// </summary>
        public static string GetStringTag(C1.Win.C1Chart.ChartDataSeries ds)
        {
            // Same null rules as GetTableName. It also returns null for tags built with the
            // element constructor, which never sets a string tag.
            return (ds.Tag as UcShowGraph_Tag)?.StringTag;

        }
    }
}
