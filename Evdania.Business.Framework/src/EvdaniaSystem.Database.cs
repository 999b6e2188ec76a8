using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Lesen der Entitäten aus einer Datenbank und Anpassen ihres Schemas
    /// </summary>
    public abstract partial class EvdaniaSystem
    {
        /// <summary>
        /// Ergänzt die fehlenden Tabellen und Spalten der Klassen und setzt die Version der Datenbank.
        /// </summary>
        /// <param name="protokollieren">die Anpassung wird im Protokoll vermerkt</param>
        private void CheckDatabaseSchema<DBAttributeTyp>(DirectDatabase db, bool protokollieren, int version)
            where DBAttributeTyp : DBAttribute
        {
            if (protokollieren)
                Logger.Log.Message(string.Format("Datenbank {0}: Schema von Version {1} auf {2}", db.DatabaseName, db.DBVersion, version));
            BaseEntity.UpdateSchema<DBAttributeTyp>(db);
            UpdateDBVersion<DBAttributeTyp>(db, version);
        }

        /// <summary>
        /// Liest alle Entitäten einer Klasse aus der Datenbank.
        /// </summary>
        private void FillFromDatabase<DBAttributeTyp, T>(DirectDatabase db)
            where DBAttributeTyp : DBAttribute
            where T : BusinessEntity
        {
            FillFromDatabaseInner<DBAttributeTyp>(db, new List<string> { typeof(T).Name }, null, null);
        }

        /// <summary>
        /// Liest die Entitäten der Klassen (alle oder die der Liste, ohne die ausgeschlossenen; mit nurGips nur die des
        /// GIPS-Datenmodells) aus ihren Tabellen ins System und füllt danach ihre Erweiterungen. Tabellen, die es in der
        /// Datenbank nicht gibt, und interne Tabellen ($) werden übergangen.
        /// </summary>
        private void FillFromDatabaseInner<DBAttributeTyp>(DirectDatabase db, List<string> klassenliste, List<string> klassenExclude, bool? nurGips)
            where DBAttributeTyp : DBAttribute
        {
            HashSet<string> tabellen = new HashSet<string>(db.GetTablesAndViews().Rows.Cast<DataRow>()
                .Select(r => ((string)r["TABLE_NAME"]).ToUpperInvariant()));
            List<IExtendedObject> erweiterte = new List<IExtendedObject>();
            foreach (Type type in BaseEntity.EntityTypes<DBAttributeTyp>())
            {
                string table = BaseEntity.TableName<DBAttributeTyp>(type);
                if (table.Contains("$") || type.BaseType == typeof(ExtensionObject) || !tabellen.Contains(table.ToUpperInvariant()))
                    continue;
                if (klassenliste != null && !klassenliste.Contains(type.Name))
                    continue;
                if (klassenExclude != null && klassenExclude.Contains(type.Name))
                    continue;
                if (nurGips == true && !typeof(IGipsDataModelObject).IsAssignableFrom(type))
                    continue;
                foreach (DataRow row in db.GetTable(table).Rows)
                {
                    BaseEntity entity = (BaseEntity)Activator.CreateInstance(type, true);
                    entity.FillFromRow<DBAttributeTyp>(row);
                    entity.EvdaniaSystem = this;
                    Add(entity, this);
                    AddEntityName(entity);
                    entity.Accept();
                    if (entity is IExtendedObject erweitert)
                        erweiterte.Add(erweitert);
                }
            }
            if (erweiterte.Count == 0)
                return;
            Dictionary<string, Dictionary<int, DataRow>> erweiterungen = GetExtensionTables<DBAttributeTyp>(db, klassenliste)
                .ToDictionary(t => t.Key, t => GetRowsById(t.Value));
            foreach (IExtendedObject erweitert in erweiterte)
                erweitert.FillExtensionsFromDB(erweiterungen);
        }
    }
}
