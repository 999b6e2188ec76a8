namespace Evdania.HE_Viewer.Controls
{
    //Klasse hält die Informationen, welche für die jeweilige Sicht erforderlich sind
    public class TableInfo
    {
        /// <summary>
        /// Key in the overview dictionary; for master/detail entries it is the InternerName, for
        /// add-ons the Klasse value.
        /// </summary>
        public string Name;
        public IUcShowTable Dialog;
        //Anzahl gibt an, wie viele Datensätze in der Datenbanktabelle enthalten sind.
        public int Anzahl;

        public TableInfo(string tabellenName, IUcShowTable dialog, int anzahlRows)
        {
            Name = tabellenName;
            Dialog = dialog;
            Anzahl = anzahlRows;
        }

        public TableInfo()
        {
            Name = null;
            Dialog = null;
            Anzahl = 0;
        }
    }
}
