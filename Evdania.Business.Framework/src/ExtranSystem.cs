using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Das System der Datenobjekte von Modell- und Ergebnisdatenbanken. Es wandelt eine Firebird-Datei (.idbf) in eine
    /// SQLite-Datei um: eine Modelldatenbank (mit Programminfo "HE-Modell") wird .idbm, sonst .idbr.
    /// </summary>
    public class ExtranSystem : EvdaniaSystem
    {
        private const string ModellProgramm = "HE-Modell";

        public ExtranSystem()
        {
        }

        public ExtranSystem(EnumDbManagerType dbManagerType)
            : base(dbManagerType)
        {
        }

        /// <summary>
        /// Enthält die Datenbank eine Programminfo "HE-Modell"? Eine Datei, die sich nicht öffnen lässt, ist keine.
        /// </summary>
        public override bool IsModelDatabase(string databasePath, EnumDbManagerType databaseType)
        {
            DirectDatabase db = new DirectDatabase(databaseType);
            try
            {
                db.Open(databasePath);
                return db.GetProgInfo(ModellProgramm) != null;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Kopiert alle Tabellen und Ansichten in eine neue Datei des Zielsystems neben der Quelle (.idbm für ein
        /// Modell, .idbr für Ergebnisse; eine vorhandene wird nicht überschrieben). Danach wird die Quelle mit
        /// createBackup zu "&lt;Datei&gt;.bak" umbenannt, sonst gelöscht.
        /// </summary>
        protected override void ConvertDatabase(string databasePath, EnumDbManagerType sourceType, EnumDbManagerType targetType,
            bool isModelDatabase, bool createBackup = true)
        {
            string ziel = Path.ChangeExtension(databasePath, isModelDatabase ? ".idbm" : ".idbr");
            if (File.Exists(ziel))
                throw new EvdaniaDatabaseException(string.Format("Die Datenbank {0} gibt es schon.", ziel));

            DirectDatabase quelle = new DirectDatabase(sourceType);
            DirectDatabase neu = new DirectDatabase(targetType);
            try
            {
                quelle.Open(databasePath);
                neu.Create(ziel);
                DatabaseTools.CopyDatabase(quelle, neu);
                neu.Commit();
            }
            catch
            {
                neu.Close();
                quelle.Close();
                if (File.Exists(ziel))
                    File.Delete(ziel);
                throw;
            }
            neu.Close();
            quelle.Close();

            if (createBackup)
                File.Move(databasePath, databasePath + ".bak");
            else
                File.Delete(databasePath);
        }

        /// <summary>
        /// Nach dem Zusammenführen ist nichts nachzuarbeiten.
        /// </summary>
        public override void OnHavingMerged(EvdaniaSystem other, bool update)
        {
        }
    }
}
