using System;
using System.IO;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Öffnet eine Datenbank der Massenauswertung so, wie der Viewer sie öffnet: eine Firebird-Datei (.idbf) wird
    /// zuvor auf SQLite umgestellt, wenn die Auswertung SQLite liest (die Viewdefinition des ausgewerteten Typs
    /// bestimmt das Öffnen nicht).
    /// </summary>
    public static class UpdateDatabase
    {
        public static void OpenUpdated(DirectDatabase db, string datei, Viewdefinition viewdefinition)
        {
            db.Close();
            if (db.DbManagerType == EnumDbManagerType.SQLite && string.Equals(Path.GetExtension(datei), ".idbf", StringComparison.OrdinalIgnoreCase))
            {
                new ExtranSystem().UpdateToSqliteIfFirebird(datei, false, false, true);
                datei = Path.ChangeExtension(datei, File.Exists(Path.ChangeExtension(datei, "idbm")) ? "idbm" : "idbr");
            }
            db.Open(datei);
        }
    }
}
