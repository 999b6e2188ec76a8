using System.Collections.Generic;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Was ein Vergleichstabellenfenster über den Vergleich wissen muss: die Vergleichsdatenbank, die Anzeige der
    /// Abweichungen, Filter und Gruppe, Sichtbarkeit und Reihenfolge der Spalten.
    /// </summary>
    public class TableVergleichWrapper
    {
        public DatenbankManager dbVergleich;
        public EReportDiffAnzeigeModus eDiffAnzeigeModus;
        public string anzeigeModus;
        public string gridFilter;
        public bool doFilter;
        public Dictionary<string, bool> colsVisibility;
        public Dictionary<string, int> colsIndex;
        public string gruppenFilter;
        public bool ignoreGruppe;
        public bool ignoreNull;

        // onlyHashValue and withMandatorFields are handed in by the table selection; nothing reads them
        public TableVergleichWrapper(DatenbankManager dbVergleich, ReportDiffAnzeigeModus modus, string gridFilter, bool doFilter,
            Dictionary<string, bool> colsVisibility, Dictionary<string, int> colsIndex, string anzeigeModus, string gruppenFilter,
            bool ignoreGruppe = false, bool ignoreNull = false, bool onlyHashValue = false, bool withMandatorFields = false)
        {
            this.dbVergleich = dbVergleich;
            this.eDiffAnzeigeModus = modus.EnumReportDiffAnzeigeModus;
            this.gridFilter = gridFilter;
            this.doFilter = doFilter;
            this.colsVisibility = colsVisibility;
            this.colsIndex = colsIndex;
            this.anzeigeModus = anzeigeModus;
            this.gruppenFilter = gruppenFilter;
            this.ignoreGruppe = ignoreGruppe;
            this.ignoreNull = ignoreNull;
        }
    }
}
