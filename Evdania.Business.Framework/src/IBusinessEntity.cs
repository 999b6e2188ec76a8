using System;
using Evdania.Extran.Database;
using Evdania.Business.Framework.Properties;
using System.Collections.Generic;
using System.Data;

namespace Evdania.Business.Framework
{
    
    /// <summary>
    /// Merge mode. The numeric values are explicit, so keep them as they are.
    /// </summary>
    public enum EMergeOption
    {
        UpdateAppend = 0,
        AppendOnly = 1,
        UpdateOnly = 2
    }

    /// <summary>
    /// Basisinterface eines Element der Datenhaltung
    /// </summary>
    public interface IBusinessEntity
    {
        /// <summary>
        /// Der eindeutige Datenbankschlüssel des Objektes
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Name des Objektes
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// Name des Objektes merged mit Id
        /// </summary>
        string MergeName
        {
            get;
        }

        /// <summary>
        /// Exportiert Objekt vom dem Typ der Ergebnisse
        /// </summary>
        void ExportToResultDB(DirectDatabase db);
        void ExportToModelDB(DirectDatabase db);

        /// <summary>
        /// Setzt einen manuellen Änderungsstatus für das gesamte Objekt
        /// </summary>
        void SetModified();
        /// <summary>
        /// Setzt einen manuellen Löschstatus für das gesamte Objekt
        /// </summary>
        void SetDeleted();
        /// <summary>
        /// Setzt einen manuellen Erstellt Status für das gesamte Objekt
        /// </summary>
        void SetCreated();
        /// <summary>
        /// Gibt an, ob das Objekt neu ist und daher noch nicht in der Datenbank gespeichert wurde
        /// </summary>
        /// <returns>true wenn das Objekt neu ist</returns>
        bool IsNew();
        /// <summary>
        /// Prüft ob auf das Objekt verwiesen wird und gibt eine Excepton, wenn noch Verweise vorhanden sind
        /// </summary>
        void CheckReferences();
        /// <summary>
        /// Löscht das Objekt und alle weiteren die vom Objekt abhängig sind
        /// </summary>
        void Delete();
        /// <summary>
        /// The objects this entity refers to.
        /// </summary>
        IEntityList<IBusinessEntity> ListRefs
        {
            get;
        }
        EvdaniaSystem EvdaniaSystem
        {
            get;
            set;
        }
    }

    /// <summary>
    /// An entity collection with predicate helpers. FindAllOfType returns only the elements of type
    /// U that match.
    /// </summary>
    public interface IEntityList<T> : ICollection<T>
    {
        void ForEach(Action<T> action);
        List<T> FindAll(Predicate<T> match);
        List<U> FindAllOfType<U>(Predicate<U> match) where U : T;
        List<U> FindAllOfType<U>() where U : T;
        T Find(Predicate<T> match);
        bool Any(Predicate<T> match);

        int GetCount(Predicate<T> match);
    }

    public interface IExtendedObject
    {

        void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables);

        /// <summary>
        /// Maps extension fields, with a separate set for Gips mode.
        /// </summary>
        Dictionary<string, string> GetExtensionMap(bool IsGips);
    }
    
}
