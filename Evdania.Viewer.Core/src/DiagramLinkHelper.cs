namespace Evdania.Viewer.Core
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Helper-Dienst für DiagramLinkHV, der die ToolTip-Informationen bereit stellt.
    /// </summary>
    class DiagramLinkHelperTooltip
    {
        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-ToolTips in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        private static Dictionary<string, System.Data.DataRow> _dictTooltipExtran;

        /// <summary>
        /// Die DatenbankVerbindung.
        /// </summary>
        private static DatenbankManager _dbManagerTooltip;

        /// <summary>
        /// Der DataTable für die ToolTip-Daten.
        /// </summary>
        private static DataTable _dtTooltipExtran;

        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-ToolTips in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        private static Dictionary<string, System.Data.DataRow> _dictTooltipElse;

        /// <summary>
        /// Die DatenbankVerbindung.
        /// </summary>
        private static DatenbankManager _dbManagerTooltipElse;

        /// <summary>
        /// Der DataTable für die ToolTip-Daten.
        /// </summary>
        private static DataTable _dtTooltipTypeElse;

        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-ToolTips in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        internal Dictionary<string, System.Data.DataRow> DictTooltipExtran
        {
            // The cache is shared by all instances and is rebuilt when the current database object
            // changes. Duplicate NAME rows make Add throw.
            get
            {
                if (_dictTooltipExtran == null
                    || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManagerTooltip))
                {
                    // neu instanzieren
                    _dictTooltipExtran = new Dictionary<string, System.Data.DataRow>();
                    foreach (DataRow row in this.TooltipTypeExtran.Rows)
                    {
                        _dictTooltipExtran.Add(row["NAME"].ToString(), row);
                    }

                    _dbManagerTooltip = ViewerManager.Manager.AktuelleDatenbank;
                }

                return _dictTooltipExtran;
            }
        }

        /// <summary>
        /// Der DataTable für die ToolTip-Daten.
        /// </summary>
        private DataTable TooltipTypeExtran
        {
            get
            {
                // The table and the dictionary share _dbManagerTooltip, so after a database switch
                // the dictionary getter loads a fresh table first and only then records the new
                // database.
                if (_dtTooltipExtran == null
                    || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManagerTooltip))
                {
                    _dtTooltipExtran =
                        ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, DURCHFLUSS FROM MAXWERTHALTUNGEN");
                }

                return _dtTooltipExtran;
            }
        }

        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-ToolTips in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        internal Dictionary<string, System.Data.DataRow> DictTooltipElse
        {
            get
            {
                if (_dictTooltipElse == null
                    || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManagerTooltipElse))
                {
                    // neu instanzieren
                    _dictTooltipElse = new Dictionary<string, System.Data.DataRow>();
                    foreach (DataRow row in this.TooltipTypeElseFilled.Rows)
                    {
                        string name = row["NAME"].ToString();
                        if (!_dictTooltipElse.ContainsKey(name))
                        {
                            _dictTooltipElse.Add(name, row);
                        }
                    }

                    _dbManagerTooltipElse = ViewerManager.Manager.AktuelleDatenbank;
                }

                return _dictTooltipElse;
            }
        }

        /// <summary>
        /// Der DataTable für die ToolTip-Daten.
        /// </summary>
        private DataTable TooltipTypeElseFilled
        {
            get
            {
                if (_dtTooltipTypeElse == null
                    || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManagerTooltipElse))
                {
                    _dtTooltipTypeElse =
                        ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, PROFILTYP, GEOMETRIE1 * 1000 AS GEOM1, GEOMETRIE2 * 1000 AS GEOM2 FROM ROHR");

                    // The database is recorded here as well as in the dictionary getter, so the
                    // table is not queried twice.
                    _dbManagerTooltipElse = ViewerManager.Manager.AktuelleDatenbank;
                }

                return _dtTooltipTypeElse;
            }
        }
    }

    /// <summary>
    /// Helper-Dienst für DiagramLinkHV, der die Kanalart-Informationen bereit stellt.
    /// </summary>
    class DiagramLinkHelperKanalart
    {
        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-Kanalarten in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        private static Dictionary<string, System.Data.DataRow> _dictKanalart;

        /// <summary>
        /// Die DatenbankVerbindung.
        /// </summary>
        private static DatenbankManager _dbManager;

        /// <summary>
        /// Der DataTable für die Kanalart-Daten.
        /// </summary>
        private static DataTable _dtKanalart;

        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-Kanalarten in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        internal Dictionary<string, System.Data.DataRow> DictKanalart
        {
            get
            {
                if (_dictKanalart == null
                    || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManager))
                {
                    // neu instanzieren
                    _dictKanalart = new Dictionary<string, System.Data.DataRow>();
                    foreach (DataRow row in this.DataTableKanalart.Rows)
                    {
                        string name = row["NAME"].ToString();
                        // Duplicate names are skipped, so the first row for a name wins.
                        if (!_dictKanalart.ContainsKey(name))
                        {
                            _dictKanalart.Add(name, row);
                        }
                    }
                    _dbManager = ViewerManager.Manager.AktuelleDatenbank;
                }

                return _dictKanalart;
            }
        }

        /// <summary>
        /// Der DataTable für die Kanalart-Daten.
        /// </summary>
        private DataTable DataTableKanalart
        {
            get
            {
                if (_dtKanalart == null
                    || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManager))
                {
                    _dtKanalart =
                        ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, KANALART FROM ROHR");
                }

                return _dtKanalart;
            }
        }
    }

    /// <summary>
    /// Helper-Dienst für DiagramLinkHV, der die Planungsstatus-Informationen bereit stellt.
    /// </summary>
    class DiagramLinkHelperPlanungsstatus
    {
        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-Planungsstatusdaten in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        private static Dictionary<string, DataRow> _dictPlanungsstatus;

        /// <summary>
        /// Die DatenbankVerbindung.
        /// </summary>
        private static DatenbankManager _dbManager;

        /// <summary>
        /// Der DataTable für die Planungsstatusdaten.
        /// </summary>
        private static DataTable _dtPlanungsstatus;

        /// <summary>
        /// Die Liste der <see cref="DiagramLink"/>-Planungsstatusdaten in Instanzen von <see cref="DataRow"/>.
        /// </summary>
        internal Dictionary<string, DataRow> DictPlanungsstatus
        {
            get
            {
                if (_dictPlanungsstatus == null || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManager))
                {
                    // neu instanzieren
                    _dictPlanungsstatus = new Dictionary<string, DataRow>();

                    foreach (DataRow row in this.DataTablePlanungsstatus.Rows)
                    {
                        string name = row["NAME"].ToString();

                        if (!_dictPlanungsstatus.ContainsKey(name))
                        {
                            _dictPlanungsstatus.Add(row["NAME"].ToString(), row);
                        }
                    }

                    _dbManager = ViewerManager.Manager.AktuelleDatenbank;
                }

                return _dictPlanungsstatus;
            }
        }

        /// <summary>
        /// Der DataTable für die Planungsstatusdaten.
        /// </summary>
        private DataTable DataTablePlanungsstatus
        {
            get
            {
                if (_dtPlanungsstatus == null || !ReferenceEquals(ViewerManager.Manager.AktuelleDatenbank, _dbManager))
                {
                    // UNION removes exact duplicates, but a name with different statuses in
                    // several tables still yields several rows; only the first is kept.
                    _dtPlanungsstatus = ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL(
                        "SELECT NAME, PLANUNGSSTATUS FROM ROHR UNION " +
                        "SELECT NAME, PLANUNGSSTATUS FROM WEHR UNION " +
                        "SELECT NAME, PLANUNGSSTATUS FROM PUMPE UNION " +
                        "SELECT NAME, PLANUNGSSTATUS FROM GRUNDSEITENAUSLASS UNION " +
                        "SELECT NAME, PLANUNGSSTATUS FROM SCHIEBER UNION " +
                        "SELECT NAME, PLANUNGSSTATUS FROM QREGLER UNION " +
                        "SELECT NAME, PLANUNGSSTATUS FROM HREGLER UNION " +
                        "SELECT NAME, PLANUNGSSTATUS FROM DROSSEL");
                }

                return _dtPlanungsstatus;
            }
        }
    }

}
