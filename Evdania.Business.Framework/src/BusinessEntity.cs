using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Bearbeitungszustand einer Entität gegenüber der Datenbank
    /// </summary>
    public enum EntityState
    {
        Created,
        Unchanged,
        Modified,
        Deleted,
    }

    /// <summary>
    /// Liste von Entitäten mit den Suchhilfen von IEntityList
    /// </summary>
    public class EntityList<T> : List<T>, IEntityList<T>
    {
        public List<U> FindAllOfType<U>(Predicate<U> match) where U : T
        {
            return this.OfType<U>().Where(u => match(u)).ToList();
        }

        public List<U> FindAllOfType<U>() where U : T
        {
            return this.OfType<U>().ToList();
        }

        public bool Any(Predicate<T> match)
        {
            return Exists(match);
        }

        public int GetCount(Predicate<T> match)
        {
            return FindAll(match).Count;
        }
    }

    /// <summary>
    /// Grundlage jeder Entität: Schlüssel, Name, System, Bearbeitungszustand, Verweise, Prüfung (die statischen
    /// CheckElement-Felder der Klasse, je eines für die Eigenschaft PropertyName) und ihre Fehler.
    /// </summary>
    public abstract class BusinessEntity : IBusinessEntity, IValidateObject
    {
        private EntityState state = EntityState.Created;

        public virtual int Id { get; set; } = -1;

        public virtual string Name { get; set; }

        /// <summary>
        /// Schlüssel beim Zusammenführen: Klasse und Name
        /// </summary>
        public virtual string MergeName
        {
            get { return GetType().Name + ":" + Name; }
        }

        public EvdaniaSystem EvdaniaSystem { get; set; }

        /// <summary>
        /// Art des Objekts (Klassenname)
        /// </summary>
        public virtual string Objektart
        {
            get { return GetType().Name; }
        }

        public IEntityList<IBusinessEntity> ListRefs { get; } = new EntityList<IBusinessEntity>();

        /// <summary>
        /// Die Fehler der Entität nach dem Teil ihres Hashcodes (der Regel)
        /// </summary>
        public Dictionary<int, ValidateResult> ErrorList { get; } = new Dictionary<int, ValidateResult>();

        public bool HasErrors
        {
            get { return ErrorList.Count > 0; }
        }

        public BusinessEntity ValidationEntity
        {
            get { return this; }
        }

        #region Zustand

        public void SetModified()
        {
            if (state == EntityState.Unchanged)
                state = EntityState.Modified;
            if (EvdaniaSystem?.ModelDatabase != null)
                EvdaniaSystem.ModelDatabase.HasChanged = true;
        }

        public void SetDeleted()
        {
            state = EntityState.Deleted;
        }

        public void SetCreated()
        {
            state = EntityState.Created;
        }

        /// <summary>
        /// Nach dem Wiederherstellen gilt die Entität als geändert.
        /// </summary>
        public void UnDelete()
        {
            state = EntityState.Modified;
        }

        public bool IsNew()
        {
            return state == EntityState.Created;
        }

        public bool IsDeleted()
        {
            return state == EntityState.Deleted;
        }

        public EntityState State
        {
            get { return state; }
        }

        /// <summary>
        /// Der Stand ist in der Datenbank: unverändert.
        /// </summary>
        public void Accept()
        {
            if (state != EntityState.Deleted)
                state = EntityState.Unchanged;
        }

        protected virtual void CheckId()
        {
        }

        internal void EnsureId()
        {
            CheckId();
        }

        #endregion

        #region Verweise

        /// <summary>
        /// Eine Entität, auf die noch eine nicht gelöschte verweist, darf nicht gelöscht werden.
        /// </summary>
        public virtual void CheckReferences()
        {
            IBusinessEntity verweis = ListRefs.Find(e => !(e is BusinessEntity b && b.IsDeleted()));
            if (verweis != null)
                throw new InvalidOperationException(string.Format("{0} wird noch von {1} verwendet.", Name, verweis.Name));
        }

        /// <summary>
        /// Löscht die Entität aus ihrem System (mit den Verweisen auf sie).
        /// </summary>
        public virtual void Delete()
        {
            if (EvdaniaSystem != null)
                EvdaniaSystem.Delete(this, true);
            else
                SetDeleted();
        }

        /// <summary>
        /// Entfernt alle Verweise dieser Entität auf die andere.
        /// </summary>
        public virtual void ClearReference(IBusinessEntity other)
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite && property.GetIndexParameters().Length == 0 && !property.PropertyType.IsValueType
                    && ReferenceEquals(property.GetValue(this, null), other))
                {
                    property.SetValue(this, null, null);
                    SetModified();
                }
            }
            other.ListRefs.Remove(this);
        }

        #endregion

        #region Prüfung

        public object GetPropertyValue(string property)
        {
            PropertyInfo info = GetType().GetProperty(property);
            return info?.GetValue(this, null);
        }

        public virtual bool IgnoresValidationOfProperty(string property)
        {
            return false;
        }

        public virtual void ValidationFailed(ValidateResult result)
        {
        }

        /// <summary>
        /// Anzeigename einer Eigenschaft (ohne Übersetzung ihr Name)
        /// </summary>
        public virtual string GetDisplayName(string property)
        {
            return property;
        }

        private IEnumerable<CheckElement> Checks()
        {
            return GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => typeof(CheckElement).IsAssignableFrom(f.FieldType))
                .Select(f => f.GetValue(null) as CheckElement)
                .Where(c => c != null && !string.IsNullOrEmpty(c.PropertyName));
        }

        private static int RegelHash(CheckElement check)
        {
            return check.HashCodePart != 0 ? check.HashCodePart : (check.GetType().FullName + check.PropertyName).GetHashCode();
        }

        /// <summary>
        /// Prüft jede Eigenschaft mit ihren Regeln: ein Verstoß wird im Validator des Systems gemeldet, eine wieder
        /// erfüllte Regel dort gelöscht.
        /// </summary>
        public virtual void Validate()
        {
            if (EvdaniaSystem == null || IsDeleted())
                return;
            foreach (CheckElement check in Checks())
            {
                if (IgnoresValidationOfProperty(check.PropertyName))
                    continue;
                int hash = RegelHash(check);
                ValidateResult result = check.Validate(this, GetPropertyValue(check.PropertyName));
                if (result != null)
                    EvdaniaSystem.Validator.RaiseValidationFailed(result, this, hash, check.PropertyName);
                else if (ErrorList.ContainsKey(hash))
                    EvdaniaSystem.Validator.Clear(this, hash);
            }
        }

        /// <summary>
        /// Prüfungen über die Klasse hinweg (von abgeleiteten Klassen)
        /// </summary>
        public virtual void ValidateClass()
        {
        }

        public void ClearErrors()
        {
            if (EvdaniaSystem != null)
                EvdaniaSystem.Validator.Clear(this);
            else
                ErrorList.Clear();
        }

        internal void InternalAddError(ValidateResult result)
        {
            ErrorList[result.HashCodePart] = result;
        }

        internal ValidateResult InternalFindError(int hashCodePart)
        {
            ErrorList.TryGetValue(hashCodePart, out ValidateResult result);
            return result;
        }

        internal void InternalRemoveError(int hashCodePart)
        {
            ErrorList.Remove(hashCodePart);
        }

        internal void InternalClearErrors()
        {
            ErrorList.Clear();
        }

        #endregion

        #region Kopieren und Zusammenführen

        private IEnumerable<PropertyInfo> Werteigenschaften()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name != "Id" && p.Name != "EvdaniaSystem"
                    && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)));
        }

        /// <summary>
        /// Eine neue Entität derselben Klasse mit denselben Werten (ohne Id) für das Zielsystem
        /// </summary>
        public virtual BusinessEntity Clone(EvdaniaSystem ziel)
        {
            BusinessEntity clone = (BusinessEntity)Activator.CreateInstance(GetType());
            foreach (PropertyInfo property in Werteigenschaften())
                property.SetValue(clone, property.GetValue(this, null), null);
            clone.EvdaniaSystem = ziel;
            return clone;
        }

        /// <summary>
        /// Übernimmt die Werte der Quelle: nur in leere Felder (nurLeere), nie einen leeren Wert (außer mit
        /// nullErlaubt); nurNeuere ist Sache abgeleiteter Klassen mit Zeitstempel. Mit pruefen wird danach geprüft.
        /// </summary>
        public virtual void Merge(IBusinessEntity quelle, bool nurLeere, bool nurNeuere, bool nullErlaubt, bool pruefen)
        {
            if (quelle == null || quelle.GetType() != GetType())
                return;
            foreach (PropertyInfo property in Werteigenschaften())
            {
                if (property.Name == "Name")
                    continue;
                object neu = property.GetValue(quelle, null);
                object alt = property.GetValue(this, null);
                bool leerNeu = neu == null || (neu is string s && s.Length == 0);
                bool leerAlt = alt == null || (alt is string t && t.Length == 0);
                if (leerNeu && !nullErlaubt)
                    continue;
                if (nurLeere && !leerAlt)
                    continue;
                if (!Equals(alt, neu))
                {
                    property.SetValue(this, neu, null);
                    SetModified();
                }
            }
            if (pruefen)
                Validate();
        }

        #endregion

        #region Datenbank

        public virtual void ExportToResultDB(DirectDatabase db)
        {
            BaseEntity.Export<ResultOutputAttribute>(this, db, true);
        }

        public virtual void ExportToModelDB(DirectDatabase db)
        {
            BaseEntity.Export<DBModelAttribute>(this, db, false);
        }

        #endregion

        public override string ToString()
        {
            return Name ?? GetType().Name;
        }
    }
}
