/*
 * Keeps every business entity of one loaded model in memory and moves the entities between memory
 * and two DirectDatabase connections, a model database and a report database. Entities are indexed
 * by Id, by name and by registered property value, and they are counted per runtime type. The Add
 * variants and Delete keep these indexes in step and raise the change events. A deleted entity
 * that is not new is kept, so the next export still writes it. Opening a model database checks its
 * schema version, may ask the user and back up files, and then loads, validates and converts.
 * Closing writes row counts, the next id and the project name, then commits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Data;
using Evdania;
using Evdania.Extran.Database;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.IO;
using System.Resources;
using System.Threading;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Alle für die HE geladenen Objekte
    /// </summary>
    public abstract partial class EvdaniaSystem : IDisposable, IEvdaniaSystemBase
    {

        /// <summary>
        /// Program information row, stored under the table name given in both attributes. The same
        /// class therefore serves the model database, which is read and written through
        /// DBModelAttribute, and the report database, which uses ResultOutputAttribute.
        /// </summary>
        [ResultOutputAttribute("Evdania$ProgInfo")]
        [DBModelAttribute("Evdania$ProgInfo")]
        class ProgrammInfo : DatabaseEntity
        {
            public ProgrammInfo()
            {
                // Every new instance starts with the model schema version. WriteProgrammInfo
                // overwrites it with DBVersionReport before writing a report row.
                DBVersion = EvdaniaSystem.DBVersion;
            }

            [ResultOutputAttribute(30)]
            [DBModelAttribute(30)]
            public string Programm { get; set; }
            [ResultOutputAttribute(20)]
            [DBModelAttribute(20)]
            public string Version { get; set; }

            /// <summary>
            /// WriteProgrammInfo fills this from TimeSpan.TotalSeconds, so a run of one minute and
            /// thirty seconds is stored as 90.0. WriteProgrammInfoModelDB always writes 0.0.
            /// </summary>
            [ResultOutputAttribute("double")]
            [DBModelAttribute("double")]
            public double Rechenzeit { get; set; }

            [ResultOutputAttribute("int")]
            [DBModelAttribute("int")]
            public int DBVersion { get; set; }

            [ResultOutputAttribute(80)]
            [DBModelAttribute(80)]
            public string Projekt { get; set; }

            /// <summary>
            /// Persisted copy of nextId, so that id assignment continues where it stopped once the
            /// model is loaded again.
            /// </summary>
            [ResultOutputAttribute("int")]
            [DBModelAttribute("int")]
            public int NextId { get; set; }

            [ResultOutputAttribute("DateTime")]
            [DBModelAttribute("DateTime")]
            public DateTime LastModified { get; set; }

            /// <summary>
            /// Carries DatabaseEntity.NextDBId into the report database. AttachReportDatabase reads
            /// it back into that static counter.
            /// </summary>
            [ResultOutputAttribute("int")]
            [DBModelAttribute("int")]
            public int NextRunningId { get; set; }
        }

        /// <summary>
        /// Single-column table. CreateModelDatabase and CreateReportDatabase each write exactly one
        /// row with X = 1 right after the schema is created.
        /// </summary>
        [ResultOutputAttribute("Evdania$Dual")]
        [DBModelAttribute("Evdania$Dual")]
        class Dual : DatabaseEntity
        {
            [ResultOutputAttribute("int")]
            [DBModelAttribute("int")]
            public int X { get; set; }
        }



        /// <summary>
        /// Backing field for IsGips. The constructor hands its initial value, false, to the
        /// Validator, so later changes must go through the IsGips setter to reach the Validator.
        /// </summary>
        private bool m_bIsGips = false;
        /// <summary>
        /// Gibt an, ob es sich um ein GIPS handelt.
        /// </summary>
        public bool IsGips
        {
            get
            {
                return m_bIsGips;
            }
            set
            {
                m_bIsGips = value;
                // Keeps the Validator's flag equal to the system's flag. Writing m_bIsGips
                // directly would let the two diverge.
                Validator.IsGips = value;
            }
        }

        /// <summary>
        /// Gibt an, ob mehr als ein Gips geladen ist
        /// </summary>
        /// <returns></returns>
        public bool GipsKlassenGeladen()
        {
            // Scans all entities on every call and counts those that implement
            // IGipsDataModelObject. The result is true only from two such entities upward; exactly
            // one gives false.
            return EntityList.Select(ent => ent.Value)
                .Where(ent => ent is IGipsDataModelObject)
                .Count() > 1;
        }

        /// <summary>
        /// Incremented by InternalAddEntity each time an id collision forces a fresh id.
        /// OpenModelDatabase resets it to 0 through AnzahlDoppelteId, so after a load it tells how
        /// many entities were renumbered.
        /// </summary>
        private int anzahlDoppelteId = 0;
        public bool IgnoreDBError
        {
            get
            {
                // The environment variable is read on every access. Any non-empty value switches
                // the mode on, and GetExtensionTables then records a failing table read in the
                // Validator instead of rethrowing it.
                return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("IgnoreDBError"));
            }
        }
        /// <summary>
        /// Set to true by GetExtensionTables when a database error is recorded instead of thrown.
        /// </summary>
        public bool HasDbError { get; private set; }

        /// <summary>
        /// Program version string of the opened database. OpenModelDatabase sets it, and
        /// FillFromDatabase fills it only while it is still empty.
        /// </summary>
        private string m_strOldProgramVersion = string.Empty;

        public Version OldProgramVersion
        {
            get
            {
                // Only the first two dot-separated fields are used: "8.3.12" yields 8.3.
                string[] versions = m_strOldProgramVersion.Split('.');
                Version myVersion = new Version(7, 1);
                try
                {
                    // With fewer than two fields, for example an empty string that splits into one
                    // element, the fallback 7.1 is returned. A non-numeric or negative field
                    // throws inside the try and also ends at 7.1.
                    if (versions.Length > 1)
                    {
                        int major = int.Parse(versions[0]);
                        int minor = int.Parse(versions[1]);
                        myVersion = new Version(major, minor);
                    }
                }
                catch
                {
                }
                return myVersion;
            }
        }

        /// <summary>
        /// Chosen once in the constructor. The parameterless ChangeModelDatabase uses it to build a
        /// replacement connection of the same kind.
        /// </summary>
        protected readonly Evdania.Extran.Database.EnumDbManagerType m_dbManagerType;

        public Evdania.Extran.Database.EnumDbManagerType DbManagerType
        {
            get { return m_dbManagerType; }
        }

        /// <summary>
        /// Both connection objects are created in the constructor with the same manager type.
        /// Attach, Fill, Change and Disconnect members can later replace them or set them to null,
        /// which is why several members check for null before use.
        /// </summary>
        private DirectDatabase reportdatenbank;
        private DirectDatabase modelldatenbank;

        /// <summary>
        /// Primary store, keyed by entity Id. Queries, exports and validation passes all read it.
        /// Delete removes the entity here, while deletedEntities keeps the object for export.
        /// </summary>
        protected Dictionary<int, IBusinessEntity> idEntity = new Dictionary<int, IBusinessEntity>();
        /// <summary>
        /// Entities that were not new when deleted with removeReferences set to true.
        /// DoModelDatabase exports them after the live entities and then clears the list. UnDelete
        /// takes an entity back out.
        /// </summary>
        private List<IBusinessEntity> deletedEntities = new List<IBusinessEntity>();
        /// <summary>
        /// Same as deletedEntities, but for deletions made with removeReferences set to false. The
        /// export writes these before the live entities.
        /// </summary>
        private List<IBusinessEntity> convertedDeletedEntities = new List<IBusinessEntity>();
        /// <summary>
        /// Filled by UnDelete, cleared by PrepareUndelete and revisited by
        /// ProcessUndeletedEntities.
        /// </summary>
        protected List<IBusinessEntity> unDeletedEntities = new List<IBusinessEntity>();

        /// <summary>
        /// Name to entity list, because several entities, also of different types, may share a
        /// name. A list is dropped as soon as it becomes empty, so GetByName never sees an empty
        /// entry created by removal.
        /// </summary>
        protected Dictionary<string, List<IBusinessEntity>> idEntityName = new Dictionary<string, List<IBusinessEntity>>();
        /// <summary>
        /// Value to entities, filled through AddUniquePropperty. Null or empty values are never
        /// stored.
        /// </summary>
        protected Dictionary<string, List<IBusinessEntity>> uniqueProperty = new Dictionary<string, List<IBusinessEntity>>();
        /// <summary>
        /// Counts per exact runtime type, keyed by full type name. A subclass instance does not
        /// count for its base type, unlike GetCount&lt;T&gt;.
        /// </summary>
        protected Dictionary<string, int> countByType = new Dictionary<string, int>();

        /// <summary>
        /// Schema version this program expects from a model database. OpenModelDatabase,
        /// FillFromModelDatabase and UpdateModelDatabase compare against it, and the model ProgInfo
        /// row stores it.
        /// </summary>
        static readonly int DBVersion = 8515;
        /// <summary>
        /// Schema version used for report databases in CheckReportDatabaseSchema,
        /// FillFromReportDatabase, CreateResultDatabaseSchema and the report ProgInfo rows.
        /// </summary>
        static readonly int DBVersionReport = 8518;

        public static int InfoDBVersion
        {
            get { return DBVersion; }
        }

        private Validator m_Validator;

        /// <summary>
        /// Shared program information. WriteProgrammInfoModelDB writes it into the model database,
        /// and AttachReportDatabase copies the report's program name and id counters into it for
        /// FinalReportDatabase.
        /// </summary>
        private ProgrammInfo programInfo = new ProgrammInfo();

        public List<IBusinessEntity> DeletedEntites
        {
            get { return deletedEntities; }
        }

        public IEnumerable<KeyValuePair<int, IBusinessEntity>> EntityList
        {
            // Live view over the dictionary, not a snapshot. Adding or deleting entities while
            // enumerating it makes Dictionary throw InvalidOperationException, which is why
            // ValidateAll and the DeleteAll methods copy the entities first.
            get { return idEntity.AsEnumerable(); }
        }

        /// <summary>
        /// Key under which this system is registered in EvdaniaSystemStore. Close uses it to
        /// unregister.
        /// </summary>
        public int KeySystem { get; set; }

        public Validator Validator
        {
            get
            {
                return m_Validator;
            }
        }

        protected EvdaniaSystem()
            : this(Extran.Database.DirectDatabase.DefaultDbManagerType)
        {
        }

        protected EvdaniaSystem(Evdania.Extran.Database.EnumDbManagerType dbManagerType)
        {
            // The Validator is created first and receives the IsGips value from this moment, which
            // is false.
            m_Validator = new Validator(m_bIsGips);
            m_dbManagerType = dbManagerType;
            // Report and model connections start as separate, unopened objects of the same manager
            // type.
            reportdatenbank = new DirectDatabase(dbManagerType);
            modelldatenbank = new DirectDatabase(dbManagerType);
        }

        ~EvdaniaSystem()
        {
            // Dispose runs Close and logs instead of throwing, so the finalizer does not raise
            // exceptions from database work.
            Dispose();
        }

        private string projektbezeichnung = string.Empty;
        private string programmVersion;
        private string hoehenbezugssystem;
        /// <summary>
        /// Static, so it is shared by all systems in the process. The Hoehenbezugssystem setter
        /// writes both fields, and the last assignment made through any instance wins.
        /// </summary>
        public static string HoehenbezugssystemGlobal;

        public string ProgrammVersion
        {
            get { return programmVersion; }
            set { programmVersion = value; }
        }

        /// <summary>
        /// Bezeichnung des Projektes
        /// </summary>
        public string Projektbezeichnung
        {
            get { return projektbezeichnung; }
            set { projektbezeichnung = value; }
        }

        /// <summary>
        /// Zuordnung der Anzeige zum Bezugsniveau im Datensatz
        /// </summary>
        public string Hoehenbezugssystem
        {
            get { return hoehenbezugssystem; }
            // Chained assignment: the instance field and the static global always receive the same
            // value.
            set { HoehenbezugssystemGlobal = hoehenbezugssystem = value; }
        }

        /// <summary>
        /// Starts at 1. GetNextId increments before returning, so the first id handed out is 2. Add
        /// raises this value to any larger loaded id, FillFromModelDatabase replaces it with the
        /// stored NextId, and FinalModelDatabase persists it.
        /// </summary>
        private int nextId = 1;

        /// <summary>
        /// Holt die nächstfreie Ids
        /// </summary>
        /// <returns></returns>
        public int GetNextId()
        {
            // Increments the counter and then returns the field: with nextId at 1 the call returns
            // 2 and leaves 2 stored.
            Interlocked.Increment(ref nextId);
            return nextId;
        }

        private bool m_FromModelDatabase = false;

        /// <summary>
        /// Set to true by FillFromModelDatabase after a successful load.
        /// </summary>
        public bool FromModelDatabase
        {
            get { return m_FromModelDatabase; }
            set { m_FromModelDatabase = value; }
        }

        /// <summary>
        /// When true, every name lookup strips trailing whitespace from the query. Stored keys are
        /// taken from entity.Name as given, so a match needs the stored name itself to have no
        /// trailing whitespace.
        /// </summary>
        private bool m_TrimEnd = true;

        /// <summary>
        /// Gibt an, ob Namen bei der Suche rechts abgeschnitten werden
        /// </summary>
        public bool TrimEnd
        {
            get { return m_TrimEnd; }
            set { m_TrimEnd = value; }
        }

        #region change events
        public delegate void EntityListChangedEventHandler(object sender, int id);

        public delegate void DeleteEventHandler(List<IBusinessEntity> list);

        public delegate void ImportStartetEventHandler(object sender);

        public delegate void ImportBeendetEventHandler(object sender, bool keepview = false);

        public delegate void PasteStartetEventHandler(object sender);

        public delegate void PasteBeendetEventHandler(object sender, bool keepview = false);

        /// <summary>
        /// Notify about new Entities
        /// Benachrichtigung neuer Objekte im System
        /// </summary>
        public event EntityListChangedEventHandler AddingEntity;

        /// <summary>
        /// Notify about deleting Entities
        /// Benachrichtigung geloeschter Objekte im System
        /// </summary>
        public event EntityListChangedEventHandler DeletingEntity;

        /// <summary>
        /// Notify about deleting Entities
        /// Benachrichtigung geloeschter Objekte im System
        /// </summary>
        public event EntityListChangedEventHandler DeletedEntity;

        public event ImportStartetEventHandler ImportStartet;

        public event ImportBeendetEventHandler ImportBeendet;

        public event PasteStartetEventHandler PasteStarted;

        public event PasteBeendetEventHandler PasteBeendet;

        public event DeleteEventHandler EntitiesDeleted;

        public event EventHandler AnzeigeAktualisieren;

        /// <summary>
        /// The Notify raisers below check for subscribers first; with none attached they do
        /// nothing.
        /// </summary>
        public void NotifyImportStartet()
        {
            if (ImportStartet != null)
                ImportStartet(this);
        }

        public void NotifyImportBeendet(bool keepview = false)
        {
            if (ImportBeendet != null)
                ImportBeendet(this, keepview);
        }

        public void NotifyPasteStartet()
        {
            if (PasteStarted != null)
                PasteStarted(this);
        }

        public void NotifyPasteBeendet(bool keepview = false)
        {
            if (PasteBeendet != null)
                PasteBeendet(this, keepview);
        }

        public void NotifyAnzeigeAktualisieren()
        {
            if (AnzeigeAktualisieren != null)
                AnzeigeAktualisieren(this, null);
        }

        public void NotifyEntitiesDeleted(List<IBusinessEntity> liste)
        {
            // A null list is ignored, so handlers never receive null.
            if (liste != null)
            {
                if (EntitiesDeleted != null)
                     EntitiesDeleted(liste);
            }
        }
        public void NotifyAddingEntity(int entityId, object sender)
        {
            // Marks the model database as changed before raising the event, even when nobody
            // listens. FinalModelDatabase reads this flag to decide whether to write LastModified.
            // The call needs a model connection object to exist.
            modelldatenbank.HasChanged = true;
            if (AddingEntity != null)
                AddingEntity(sender, entityId);
        }

        public void NotifyAddingEntity(int entityId)
        {
            NotifyAddingEntity(entityId, this);
        }

        protected void NotifyDeletingEntity(IBusinessEntity entity)
        {
            NotifyDeletingEntity(entity, this);
        }

        protected void NotifyDeletingEntity(IBusinessEntity entity, object sender)
        {
            // Marks the entity as modified, then raises DeletingEntity with its Id. Delete calls
            // this before removing the entity from idEntity, so handlers can still find it through
            // GetById.
            if (entity != null)
            {
                entity.SetModified();
            }
            if (DeletingEntity != null)
                DeletingEntity(sender, entity.Id);
        }

        protected void NotifyDeletedEntity(IBusinessEntity entity, object sender)
        {
            // Delete raises this last, after the entity has left the indexes and been marked
            // deleted, so GetById for this Id returns null inside the handlers.
            if (DeletedEntity != null)
                DeletedEntity(sender, entity.Id);
        }

        protected void NotifyDeletedEntity(IBusinessEntity entity)
        {
            NotifyDeletedEntity(entity, this);
        }

        #endregion change events

        #region Hinzufuegen und aktualisieren

        /// <summary>
        /// Uebertragt eine aus der Datenbank geladene Entity in die Liste
        /// </summary>
        /// <param name="entity"></param>
        public void Add(IBusinessEntity entity, object sender)
        {
            // Entities loaded from a database keep a non-negative Id, and only a negative Id is
            // replaced. The name index is not updated here, unlike in AddCopy and AddNew.
            if (entity.Id < 0)
            {
                entity.Id = GetNextId();
            }
            // Keeps future ids above every loaded one: loading Id 57 while nextId is 10 sets
            // nextId to 57, so the next GetNextId returns 58.
            if (entity.Id > nextId)
            {
                nextId = entity.Id;
            }
            InternalAddEntity(entity);
            AddCount(entity);
            NotifyAddingEntity(entity.Id, sender);

        }

        /// <summary>
        /// Warum ID-Vergabe geändert wurde?
        /// 
        /// AddCopy wird beim Clonen verwendet, könnte aber zur doppelten Vergabe von ID3 führen.
        /// Erst eine ID vergeben und danach prüfen, ob diese schon in idEntity enthalten ist, wirkt zuverlässiger.
        /// Die vorherige Implementierung war vermutlich nicht so dramatisch, da vorwiegend neue Entitäten von den
        /// FactoryKlassen erzeugt werden.
        /// Der Unterschied zu AddByMerge: Es wird kein Aufruf des Validators durchgeführt.
        /// </summary>
        private void InternalAddEntity(IBusinessEntity entity)
        {
            try
            {
                // Dictionary.Add throws ArgumentException on a duplicate key; the catch turns that
                // into a renumbering of the incoming entity.
                idEntity.Add(entity.Id, entity);
            }
            catch (ArgumentException)
            {
                // The entity already stored keeps its Id, and only the newcomer is renumbered.
                // With two loaded entities both using Id 12 and nextId at 40, the second becomes
                // 41 and AnzahlDoppelteId becomes 1.
                IBusinessEntity bEntity = idEntity[entity.Id];
                Logger.Log.Message(string.Format("Duplicate ID {0} Class {1} ({2}) and {3} ({4})", entity.Id, entity.GetType().Name, entity.Name, bEntity.GetType().Name, bEntity.Name));
                entity.Id = GetNextId();
                idEntity.Add(entity.Id, entity);
                anzahlDoppelteId++;
            }
        }

        /// <summary>
        /// Uebertragt eine aus der Datenbank geladene Entity in die Liste
        /// </summary>
        /// <param name="entity"></param>
        public void Add(IBusinessEntity entity)
        {
            Add(entity, this);
        }

        /// <summary>
        /// Hinzufuegen ohne Merge
        /// </summary>
        /// <param name="entity"></param>
        public void AddCopy(IBusinessEntity entity)
        {
            // Unlike Add, an Id larger than nextId is kept without raising nextId. If a later
            // GetNextId produces the same value, InternalAddEntity renumbers the newer entity.
            if (entity.Id < 0)
            {
                entity.Id = GetNextId();
            }
            InternalAddEntity(entity);
            AddEntityName(entity);
            AddCount(entity);
            NotifyAddingEntity(entity.Id);
        }

        /// <summary>
        /// Hinzufuegen eines neuen Objektes
        /// </summary>
        /// <param name="entity"></param>
        public void AddNew(IBusinessEntity entity)
        {
            // The incoming Id is always replaced, so a cloned entity never keeps its source's Id.
            // The entity is then registered by name, marked created and counted before
            // AddingEntity is raised.
            entity.EvdaniaSystem = this;
            entity.Id = GetNextId();
            InternalAddEntity(entity);
            AddEntityName(entity);
            entity.SetCreated();
            AddCount(entity);
            NotifyAddingEntity(entity.Id);
        }


        public void TryAddNew(object entity)
        {
            // Anything that is not an IBusinessEntity, including null, is ignored without error.
            IBusinessEntity ent = entity as IBusinessEntity;
            if (ent != null)
            {
                AddNew(ent);
            }
        }

        private void AddCount(IBusinessEntity entity)
        {
            // Counts by the exact runtime type name. For example, the second entity of a type
            // raises its count from 1 to 2.
            string strName = entity.GetType().FullName;
            int count = 0;
            if (countByType.TryGetValue(strName, out count))
            {
                count++;
            }
            else
            {
                count = 1;
            }
            countByType[strName] = count;
        }
        private void MinusCount(IBusinessEntity entity)
        {
            string strName = entity.GetType().FullName;
            // A type without an entry is stored with count 0. An existing count never drops below
            // 0, so deleting more entities than were counted leaves 0.
            int count = 0;
            if (countByType.TryGetValue(strName, out count))
            {
                count--;
            }
            if (count < 0)
            {
                count = 0;
            }
            countByType[strName] = count;
        }

        public void CopySystem(EvdaniaSystem ziel)
        {
            // Validation and rename checks are switched off on both systems while the clones are
            // created, and switched on again after the loop.
            ziel.doValidation = false;
            doValidation = false;
            doRenameCheck = false;
            ziel.doRenameCheck = false;

            foreach (var ent in idEntity)
            {
                BusinessEntity entity = ent.Value as BusinessEntity;
                // Entities of these five exact class names are not copied. Every other entity is
                // cloned into the target and added through AddNew, so it receives a new Id there.
                if (entity.GetType().Name != "MetagruppenzuordnungDO"
                    && entity.GetType().Name != "GruppenzuordnungDO"
                    && entity.GetType().Name != "BauwerkKanteDO"
                    && entity.GetType().Name != "BauwerkKnotenDO"
                    && entity.GetType().Name != "BauwerkVorgaengerNachfolgerDO"
                    )
                {
                    BusinessEntity clone = entity.Clone(ziel);
                    ziel.AddNew(clone);
                }
            }
            doValidation = true;
            doRenameCheck = true;
            ziel.doRenameCheck = true;
            try
            {
                // Any exception while reading or setting the target's database name is swallowed,
                // for example when its ModelDatabase is null, and copying continues.
                if (String.IsNullOrEmpty(ziel.ModelDatabase.DatabaseName))
                {
                    ziel.ModelDatabase.DatabaseName = ModelDatabase.DatabaseName;
                }
            }
            catch (Exception)
            {
            }

            // ValidateAll also turns the target's doValidation back on, which the loop above had
            // switched off.
            ziel.ValidateAll();
            ziel.ModelDatabaseName = ModelDatabaseName;
            ziel.Projektbezeichnung = Projektbezeichnung;
        }

        public void AddByMerge(IBusinessEntity entity)
        {
            // The source system and old Id are saved first, because both are overwritten below and
            // Validator.Merge needs them to relate the source validator's data to the entity. The
            // entity must currently belong to a system.
            EvdaniaSystem szQuell = entity.EvdaniaSystem;
            int idQuell = entity.Id;
            entity.EvdaniaSystem = this;
            entity.Id = GetNextId();
            // Adds directly to the dictionary, without the duplicate handling of
            // InternalAddEntity, so an Id that is already taken raises ArgumentException here.
            idEntity.Add(entity.Id, entity);
            AddEntityName(entity);
            entity.SetCreated();
            AddCount(entity);
            NotifyAddingEntity(entity.Id);
            Validator.Merge(szQuell.Validator, idQuell, entity);
        }

        /// <summary>
        /// Hinzufuegen und anlegen eines neuen Objektes
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T CreateEntity<T>()
            where T : BusinessEntity
        {
            // Add keeps a factory-assigned Id when it is not negative. The owner is set after Add,
            // so AddingEntity handlers run before EvdaniaSystem points here. The name is not
            // registered by this method.
            T entity = EvdaniaEntityFactory.Create<T>();
            Add(entity);
            entity.EvdaniaSystem = this;
            return entity;
        }

        /// <summary>
        /// Ändert den Namen eines Elements
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="nameNeu"></param>
        public void ChangeName(IBusinessEntity entity, string nameNeu)
        {
            // Returns early when the name is unchanged. The old list is looked up through
            // entity.Name, so this must run while entity.Name still holds the old name.
            if (nameNeu != null && nameNeu.Equals(entity.Name))
                return;
            List<IBusinessEntity> listEntity;
            if (idEntityName.TryGetValue(entity.Name, out listEntity))
            {
                listEntity.Remove(entity);
                // Empty lists are removed so that GetByName and the name index do not keep dead
                // entries.
                if (listEntity.Count == 0)
                {
                    idEntityName.Remove(entity.Name);
                }
            }
            if (idEntityName.TryGetValue(nameNeu, out listEntity))
            {
                listEntity.Add(entity);
                idEntityName[nameNeu] = listEntity;
            }
            else
            {
                // After a failed TryGetValue the out variable is null, so a fresh list is created
                // for the new name.
                if (listEntity == null)
                    listEntity = new List<IBusinessEntity>();
                listEntity.Add(entity);
                idEntityName.Add(nameNeu, listEntity);
            }

        }

        private void AddEntityName(IBusinessEntity entity)
        {
            List<IBusinessEntity> listEntity;
            // A second registration of the same entity under the same name is skipped, so each
            // entity appears at most once per list.
            if (idEntityName.TryGetValue(entity.Name, out listEntity))
            {
                if (!listEntity.Contains(entity))
                    listEntity.Add(entity);
                idEntityName[entity.Name] = listEntity;
            }
            else
            {
                if (listEntity == null)
                    listEntity = new List<IBusinessEntity>();
                listEntity.Add(entity);
                idEntityName.Add(entity.Name, listEntity);

            }

        }

        /// <summary>
        /// Aktualisiert alle Referenzierenden Entities.
        /// </summary>
        /// <param name="entity">Entität deren Name zuvor beim Umbennen geändert wurde</param>
        /// <param name="nameNeu">Der neue Name der Entität</param>
        public void ChangeNameReferences(IBusinessEntity entity, string nameNeu)
        {
            Type thisType = entity.GetType();
            // Iterates over a copy of ListRefs, so changes caused by the property setters cannot
            // disturb the loop.
            foreach (IBusinessEntity refEntity in entity.ListRefs.ToList<IBusinessEntity>())
            {
                Type thatType = refEntity.GetType();
                foreach (PropertyInfo pRef in thatType.GetProperties())
                {
                    // Looks for properties of the referencing entity whose type is the renamed
                    // entity's type or one of its base types.
                    if (pRef.PropertyType == thisType || thisType.IsSubclassOf(pRef.PropertyType))
                    {
                        // Only a property ending in "Ref" that currently holds this very entity
                        // counts. Its sibling without the suffix receives the new name, for
                        // example KnotenRef leads to Knoten being set to nameNeu.
                        if (pRef.Name.EndsWith("Ref") && entity == pRef.GetValue(refEntity, null))
                        {
                            thatType.GetProperty(pRef.Name.Substring(0, pRef.Name.Length - 3)).SetValue(refEntity, nameNeu, null);
                        }
                    }
                }
            }
        }

        #endregion hinzufuegen und aktualisieren
        #region Loeschen
        /// <summary>
        /// Loescht eine Entity
        /// </summary>
        /// <param name="entity"></param>
        public void Delete(IBusinessEntity entity)
        {
            // The short overloads pass removeReferences as true and the system itself as sender
            // unless given otherwise.
            Delete(entity, true, this);
        }

        /// <summary>
        /// Löscht eine Entity
        /// </summary>
        public void Delete(IBusinessEntity entity, object sender)
        {
            Delete(entity, true, sender);
        }

        /// <summary>
        /// Loescht eine Entity
        /// </summary>
        /// <param name="entity">zu löschende Entity</param>
        /// <param name="removeReferences">Entfernt die Referenzierten Objekte</param>
        public void Delete(IBusinessEntity entity, bool removeReferences)
        {
            Delete(entity, removeReferences, this);
        }

        /// <summary>
        /// Loescht eine Entity
        /// </summary>
        /// <param name="entity">zu löschende Entity</param>
        /// <param name="removeReferences">Entfernt die Referenzierten Objekte</param>
        public void Delete(IBusinessEntity entity, bool removeReferences, object sender)
        {
            // Order matters: DeletingEntity is raised while the entity is still indexed, then it
            // leaves idEntity, the entity's own Delete runs and the type count drops.
            NotifyDeletingEntity(entity, sender);
            idEntity.Remove(entity.Id);
            entity.Delete();
            MinusCount(entity);
            List<IBusinessEntity> listEntity;
            // References are cleared only inside this branch, that is only for entities with a
            // non-empty name that is registered in the name index.
            if (!string.IsNullOrEmpty(entity.Name) && idEntityName.TryGetValue(entity.Name, out listEntity))
            {
                listEntity.Remove(entity);
                if (listEntity.Count == 0)
                {
                    idEntityName.Remove(entity.Name);
                }
                if (removeReferences)
                {
                    // ListRefs kann im bzw. durch ClearReference verändert werden. Daher ToList!
                    foreach(BusinessEntity refEntity in entity.ListRefs.ToList<IBusinessEntity>())
                    {
                        // Referencing entities that are already deleted are skipped.
                        if (!refEntity.IsDeleted())
                        {
                            refEntity.ClearReference(entity);
                        }
                    }
                }
            }
            // An entity still marked new is dropped entirely. Otherwise it is kept for export in
            // one of two lists, depending on removeReferences, and DoModelDatabase writes it
            // later.
            if (!entity.IsNew())
            {
                if (removeReferences)
                {
                    deletedEntities.Add(entity);
                }
                else
                {
                    convertedDeletedEntities.Add(entity);
                }
            }
            // The deleted state and cleared errors are set before DeletedEntity is raised, so
            // handlers see the final state.
            entity.SetDeleted();
            (entity as BusinessEntity).ClearErrors();
            NotifyDeletedEntity(entity, sender);
        }

        /// <summary>
        /// Undelete Entity
        /// </summary>
        /// <param name="entity"></param>
        public void UnDelete(IBusinessEntity entity)
        {
            // Adds the entity back under its old Id directly. If that Id has been handed out again
            // in the meantime, Dictionary.Add throws ArgumentException.
            idEntity.Add(entity.Id, entity);
            // Only deletedEntities is updated here; an entity deleted with removeReferences set to
            // false stays in convertedDeletedEntities. No AddingEntity event is raised.
            deletedEntities.Remove(entity);
            unDeletedEntities.Add(entity);
            ((BusinessEntity)entity).UnDelete();
            AddCount(entity);
            AddEntityName(entity);
        }

        /// <summary>
        /// Prueft und korrigiert "wiederhergestellte" Entitäten
        /// </summary>
        public virtual void ProcessUndeletedEntities()
        {
            // Expected order is PrepareUndelete, then UnDelete for each entity, then this method,
            // which checks references, validates and marks each restored entity modified. The list
            // is not cleared here.
            foreach (IBusinessEntity ent in unDeletedEntities)
            {
                (ent as BusinessEntity).CheckReferences();
                (ent as BusinessEntity).Validate();
                (ent as BusinessEntity).SetModified();
            }
        }

        public void PrepareUndelete()
        {
            unDeletedEntities.Clear();
        }

        /// <summary>
        /// Loescht alle Entities der Liste
        /// </summary>
        /// <param name="list"></param>
        public void DeleteRange(List<IBusinessEntity> list)
        {
            // Consumes the caller's list: each entity is deleted first and then removed from the
            // list, so the list is empty afterwards. If Delete throws, the failing entity stays at
            // index 0.
            while (list.Count > 0)
            {
                Delete(list[0]);
                list.RemoveAt(0);
            }
        }

        /// <summary>
        /// Loescht alle Entities der Liste
        /// </summary>
        /// <param name="list"></param>
        public void DeleteRange(List<BusinessEntity> list)
        {
            while (list.Count > 0)
            {
                Delete(list[0]);
                list.RemoveAt(0);
            }
        }

        /// <summary>
        /// Löscht alle Entitäten einer Klasse
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void DeleteAll<T>()
            where T : IBusinessEntity
        {
            // GetList builds a snapshot first, so deleting inside the loop does not change the
            // collection being enumerated.
            foreach (T entity in GetList<T>())
            {
                Delete(entity);
            }
        }

        /// <summary>
        /// Löscht alle Entitäten einer Klasse die eine Bedinung erfüllen
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void DeleteAll<T>(Func<T, bool> bedingung)
            where T : IBusinessEntity
        {
            foreach (T entity in GetList<T>(bedingung))
            {
                Delete(entity);
            }
        }

        /// <summary>
        /// Löscht alle Entitäten einer Klasse außer der angegebenen Ausnahme
        /// </summary>
        public void DeleteAllBut<T>(T ausnahme)
            where T : IBusinessEntity
        {
            foreach (T entity in GetList<T>())
            {
                // Uses Equals on the entity type, so the exception is kept by whatever equality
                // that type defines.
                if (!entity.Equals(ausnahme))
                {
                    Delete(entity);
                }
            }
        }

        #endregion Loeschen
        #region Holen von Entitäten

        /// <summary>
        /// Holt die Entity zur Id
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        public T GetById<T>(int id)
        {
            T entity;
            try
            {
                // The indexer throws KeyNotFoundException for an unknown Id, which the catch below
                // turns into default(T).
                KeyValuePair<int, IBusinessEntity> ibEntity = new KeyValuePair<int, IBusinessEntity>(id, idEntity[id]);
                // An entity of another type gives default(T) as well. For example, asking a node
                // type for an Id that holds a pipe returns null.
                if (ibEntity.Value is T)
                {
                    entity = (T)ibEntity.Value;
                }
                else
                {
                    entity = default(T);
                }
            }
            catch (System.InvalidOperationException)
            {
                entity = default(T);
            }
            catch (InvalidCastException)
            {
                entity = default(T);
            }
            catch (KeyNotFoundException)
            {
                entity = default(T);
            }
            return entity;
        }

        /// <summary>
        /// Holt die Entity zur Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IBusinessEntity GetById(int id)
        {
            IBusinessEntity entity = null;
            try
            {
                // TryGetValue leaves entity null for an unknown Id.
                idEntity.TryGetValue(id, out entity);
            }
            catch
            {
                entity = null;
            }
            return entity;
        }

        public List<IBusinessEntity> GetByName(string name)
        {
            // Returns null for a null name, for an unknown name and for an empty list; otherwise
            // it returns the internal list itself, not a copy, holding entities of any type.
            if (name == null)
            {
                return null;
            }
            if (m_TrimEnd)
            {
                name = name.TrimEnd(null);
            }
            List<IBusinessEntity> listEntity;
            if (idEntityName.TryGetValue(name, out listEntity) && listEntity.Count > 0)
            {
                return listEntity;
            }
            return null;
        }

        public IBusinessEntity GetByName(string name, Type type)
        {
            List<IBusinessEntity> l = GetByName(name);
            if (l == null)
                return null;
            // Compares exact runtime types, so subclasses of the given type are not returned.
            return l.Where(c => c.GetType() == type).FirstOrDefault();
        }

        /// <summary>
        /// Holt die Enity zum Namen
        /// 
        /// Es wird auch gepsrüft ob mehrere Objekte den gleichen Namen tragen, sollte dieser Fall eintretren
        /// wird ein default-Objekt zurückgegeben.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public T GetByName<T>(String name)
            where T : BusinessEntity
        {
            if (name == null)
            {
                return default(T);
            }
            if (m_TrimEnd)
            {
                name = name.TrimEnd(null);
            }
            List<IBusinessEntity> listEntity;
            if (idEntityName.TryGetValue(name, out listEntity) && listEntity.Count > 0)
            {
                // OfType<T> includes subclasses of T, and the name is compared again in full.
                var enumerable = listEntity.Where((IBusinessEntity ent) => name == ent.Name).OfType<T>();

                // Two or more matches count as ambiguous and give default(T). A null result
                // therefore means either missing or ambiguous.
                if (enumerable.Count() > 1)
                    return default(T);

                return enumerable.FirstOrDefault();
            }

            return default(T);
        }


        /// <summary>
        /// Es wird geprüft ob eine Enity zum Namen existiert
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ExistsByName<T>(String name)
                where T : BusinessEntity
        {
            // Goes through GetByName<T>, so an ambiguous name, held by two entities of type T, is
            // reported as not existing.
            return GetByName<T>(name, false) != null;
        }


        /// <summary>
        /// Holt die Enity zum Namen und falls gewünscht wird eine neue Entity angelegt
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <param name="createIfNotExists">falls true wird eine neue Entity angelegt</param>
        /// <returns></returns>
        public T GetByName<T>(String name, bool createIfNotExists)
                    where T : BusinessEntity
        {
            if (m_TrimEnd)
            {
                // The null-conditional operator lets a null name pass through; GetByName<T> then
                // returns default.
                name = name?.TrimEnd(null);
            }
            T result = GetByName<T>(name);
            // A new entity is created whenever the lookup gives null, which includes the ambiguous
            // case. The name is assigned after CreateEntity has added the entity.
            if (createIfNotExists && result == null)
            {
                result = CreateEntity<T>();
                result.Name = name;
            }
            return result;
        }


        /// <summary>
        /// Holt die Enity einer bestimmten Klasse zum Namen, falls diese noch nicht existiert, wird solange ein neuer Name generiert bis kein Eintrag dieses Namens in der Datenbank existiert.
        ///  und falls gewünscht wird eine neue Entity angelegt
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="nametemplate"></param>
        /// <returns></returns>
        public T GetByUniqueName<T>(String nametemplate)
                    where T : BusinessEntity
        {
            string name = nametemplate;
            int i = 0;
            // Appends a counter to the template until the name is free for type T: the template
            // "Abc" gives "Abc", then "Abc1", "Abc2" and so on. Entities of other types may still
            // carry the chosen name.
            while (GetByName<T>(name, false) != null)
            {
                name = string.Format("{0}{1}", nametemplate, ++i);
            }
            return GetByName<T>(name, true);
        }

        /// <summary>
        /// Holt einen eindeutigen Namen einer bestimmten Klasse. Zum Namen, falls diese noch nicht existiert, wird solange ein neuer Name generiert 
        /// bis kein Eintrag dieses Namens in der Datenbank existiert.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="nametemplate"></param>
        /// <returns>ein neuer Name</returns>
        public string GetUniqueName<T>(String nametemplate)
                    where T : BusinessEntity
        {
            string name = nametemplate;
            int i = 0;
            // Same search as GetByUniqueName, but without creating anything; only the free name is
            // returned.
            while (ExistsByName<T>(name))
            {
                name = string.Format("{0}{1}", nametemplate, ++i);
            }
            return name;
        }

        /// <summary>
        /// Holt die Entity zum Namen
        ///  und falls gewünscht wird eine neue Entity angelegt
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public T GetByNameCondition<T>(String name, Func<T, bool> bedingung, bool createIfNotExists)
            where T : BusinessEntity
        {
            if (name == null)
            {
                return default(T);
            }
            if (m_TrimEnd)
            {
                name = name.TrimEnd(null);
            }
            List<IBusinessEntity> listEntity;
            if (idEntityName.TryGetValue(name, out listEntity))
            {
                // Unlike GetByName<T>, several matches are not treated as ambiguous: the first one
                // that satisfies the condition in list order is returned.
                IEnumerable<T> temp = listEntity.Where(ent => name == ent.Name).OfType<T>();
                temp = temp.Where(bedingung);
                var result = temp.FirstOrDefault();
                // A new entity is created when the name exists but no entity satisfies the
                // condition, as well as when the name is unknown.
                if (createIfNotExists && result == null)
                {
                    result = CreateEntity<T>();
                    result.Name = name;
                }
                return result;
            }
            if (createIfNotExists)
            {
                T entity = CreateEntity<T>();
                entity.Name = name;
                return entity;
            }
            return default(T);
        }


        /// <summary>
        /// Holt die Enity zum Namen
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public IEnumerable<T> GetEnumByName<T>(String name)
        {
            if (m_TrimEnd && name != null)
            {
                name = name.TrimEnd(null);
            }
            List<IBusinessEntity> listEntity;
            if (idEntityName.TryGetValue(name, out listEntity))
            {
                // Returns a lazy OfType view over the live list, or null when the name has no
                // entry.
                return listEntity.Select(ent => ent).OfType<T>();
            }
            return null;
        }

        #region UniqueProperties

        public void AddUniquePropperty(IBusinessEntity entity, string wert)
        {
            // Null or empty values are not registered, matching the check in DeleteUniqueProperty.
            if (string.IsNullOrEmpty(wert))
                return;
            List<IBusinessEntity> listEntity;
            if (uniqueProperty.TryGetValue(wert, out listEntity))
            {
                // An entity appears at most once per value.
                if (!listEntity.Contains(entity))
                {
                    listEntity.Add(entity);
                    uniqueProperty[wert] = listEntity;
                }
            }
            else
            {
                listEntity = new List<IBusinessEntity>();
                listEntity.Add(entity);
                uniqueProperty.Add(wert, listEntity);

            }
        }

        /// <summary>
        /// Löscht den UpQuerschnitts-Hash-Eintrag, z.B. beim Löschen eines Profiles
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="wert"></param>
        public void DeleteUniqueProperty(IBusinessEntity entity, string wert)
        {
            if (string.IsNullOrEmpty(wert))
                return;
            List<IBusinessEntity> listEntity;
            // The value must be the same one used when the entity was registered. The list is
            // dropped once it becomes empty.
            if (uniqueProperty.TryGetValue(wert, out listEntity))
            {
                listEntity.Remove(entity);
                if (listEntity.Count == 0)
                {
                    uniqueProperty.Remove(wert);
                }
            }
        }


        /// <summary>
        /// Löscht Doppelte (nach Comparer)
        /// </summary>
        /// <param name="comparer"></param>
        public void DeleteDuplicates<T>(IEqualityComparer<T> comparer)
            where T : BusinessEntity
        {
            // Works on a snapshot of all entities of type T, taken before any deletion.
            List<T> l = GetList<T>();
            l.ForEach(lauf =>
                {
                    // Entities deleted earlier in the loop are skipped, so the first entity in
                    // list order survives. With A, B and C all equal, handling A deletes B and C,
                    // and B and C are then skipped.
                    if (!lauf.IsDeleted())
                    {
                        List<T> findAll = l.FindAll(ent => ent != lauf && comparer.Equals(lauf, ent));
                        if (findAll != null && findAll.Count > 0)
                            findAll.ForEach(ent => Delete(ent));
                    }
                }
            );
        }

        /// <summary>
        /// Gibt eine Enumeration von Entity-Objekten eines bestimmten Typs zurück, die unter propertyNamen registriert sind
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public IEnumerable<T> GetEnumByUniqueProperty<T>(String name)
        {
            if (name == null)
            {
                return null;
            }
            // Queries are trimmed when TrimEnd is set, but stored values are used as registered.
            if (m_TrimEnd)
            {
                name = name.TrimEnd(null);
            }
            List<IBusinessEntity> listEntity;
            if (uniqueProperty.TryGetValue(name, out listEntity))
            {
                return listEntity.Select(ent => ent).OfType<T>();
            }
            return null;
        }

        #endregion UniqueProperties

        public T GetFirst<T>()
        {
            IEnumerable<T> enumerator = GetEnum<T>();
            // Count() enumerates the whole sequence and First() enumerates again. The result is
            // the first entity of type T in the dictionary's enumeration order.
            if (enumerator != null && enumerator.Count() > 0)
            {
                return enumerator.First();
            }
            return default(T);
        }

        public List<T> GetList<T>()
        {
            // Snapshot list. Later additions or deletions in the system do not change it.
            return GetEnum<T>().ToList();
        }

        public List<IBusinessEntity> GetList(string className)
        {
            // Compares the short type name, not the full name, and exact runtime types only.
            return GetEnum(className).ToList();
        }

        public List<IBusinessEntity> GetList(string className, bool fillWithChild)
        {
            return GetEnum(className, fillWithChild).ToList();
        }

        public EvdaniaBindingList<T> GetBindingList<T>()
            where T : BusinessEntity
        {
            // The binding list wraps a snapshot of the current entities together with this system.
            return new EvdaniaBindingList<T>(GetEnum<T>().ToList(), this);
        }

        public EvdaniaBindingList<T> GetBindingList<T>(Func<T, bool> bedingung, Func<T, bool> initFunc)
            where T : BusinessEntity
        {
            return new EvdaniaBindingList<T>(GetEnum<T>(bedingung).ToList(), initFunc, this);
        }

        public EvdaniaBindingList<T> GetBindingList<T>(Func<T, bool> bedingung)
            where T : BusinessEntity
        {
            return new EvdaniaBindingList<T>(GetEnum<T>(bedingung).ToList(), this);
        }

        public EvdaniaBindingList<IBusinessEntity> GetBindingList(string className, bool fillWithChild)
        {
            return new EvdaniaBindingList<IBusinessEntity>(GetEnum(className, fillWithChild).ToList(), this);
        }

        public EvdaniaBindingList<T> GetBindingById<T>(int id)
            where T : BusinessEntity
        {

            // An unknown Id or a wrong type leaves a single null element in the list. Adding and
            // removing are switched off on the binding list.
            T entity = GetById<T>(id);
            List<T> temp = new List<T>();
            temp.Add(entity);
            return new EvdaniaBindingList<T>(temp, this) { AllowNew = false, AllowRemove = false };
        }

        public EvdaniaBindingList<T> GetBindingByName<T>(String name)
            where T : BusinessEntity
        {
            T entity = GetByName<T>(name);
            return GetBindingFromEntity<T>(entity);
        }

        public EvdaniaBindingList<T> GetBindingFromEntity<T>(BusinessEntity entity)
            where T : BusinessEntity
        {
            List<T> temp = new List<T>();
            // The cast with as puts null into the list when the entity is not a T.
            temp.Add(entity as T);
            return new EvdaniaBindingList<T>(temp, this) { AllowNew = false, AllowRemove = false };

        }

        public LinkedList<T> GetLinkedList<T>()
        {
            return new LinkedList<T>(GetEnum<T>());
        }

        public List<T> GetList<T>(Func<T, bool> bedingung)
        {
            return GetEnum<T>(bedingung).ToList();
        }

        public IEnumerable<T> GetEnum<T>()
        {
            // Lazy query over idEntity that is evaluated on each enumeration against the current
            // contents. OfType<T> includes subclasses and interface implementations.
            return idEntity.Select(ent => ent.Value).OfType<T>();
        }

        /// <summary>
        /// Gibt die Instanzenanzahl von Typ T (oder Subklassen von T) im EvdaniaSystem zurück
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns>Instanzenanzahl</returns>
        public int GetCount<T>()
        {
            // Walks all entities; subclasses of T are counted.
            return this.GetEnum<T>().Count();
        }

        public int GetCountFast<T>()
        {
            string strName = typeof(T).FullName;
            int count = 0;
            // Reads only the exact-type count. With three Derived entities and no Base entities,
            // GetCount<Base> gives 3 but GetCountFast<Base> gives 0.
            if (countByType.TryGetValue(strName, out count))
            {
                return count;
            }
            return 0;
        }

        public IEnumerable<IBusinessEntity> GetEnum(string className)
        {
            return EntityList.Select(ent => ent.Value).Where(ent => ent.GetType().Name == className);
        }

        public IEnumerable<IBusinessEntity> GetEnum(string className, bool fillWithChild)
        {
            if (fillWithChild)
            {
                // With fillWithChild the class name is resolved to a Type and IsInstanceOfType
                // also accepts subclasses. Without it, only the exact short type name matches.
                Type myType = BaseEntity.GetType(className);
                return EntityList.Select(ent => ent.Value).Where(ent => myType.IsInstanceOfType(ent));
            }
            else
                return EntityList.Select(ent => ent.Value).Where(ent => ent.GetType().Name == className);
        }

        /// <summary>
        /// Holt die, die zur Bedingung passen.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="bedingung"></param>
        /// <returns></returns>
        public IEnumerable<T> GetEnum<T>(Func<T, bool> bedingung)
        {
            return GetEnum<T>().Where(bedingung);
        }
        #endregion Holen von Entitäten

        SystemBoundaries grenzen = new SystemBoundaries();

        public SystemBoundaries SystemBoundaries
        {
            get
            {
                return grenzen;
            }
        }

        /// <summary>
        /// Switched off during FillFromDatabase and CopySystem and switched on again by ValidateAll
        /// and ValidateClassAll. Other code reads it through DoValidation.
        /// </summary>
        private bool doValidation = true;

        /// <summary>
        /// Bestimmt ob alle neu hinzugefügten Entities auf Konsistenz geprüft werden
        /// </summary>
        public bool DoValidation
        {
            get
            {
                return doValidation;
            }
            set
            {
                doValidation = value;
            }
        }

        private bool activeGrobnetztool = false;
        public bool ActiveGrobnetztool
        {
            get
            {
                return activeGrobnetztool;
            }
            set
            {
                activeGrobnetztool = value;
            }
        }

        /// <summary>
        /// Switched off on both systems while CopySystem clones and on again afterwards.
        /// </summary>
        private bool doRenameCheck = true;

        /// <summary>
        /// Bestimmt ob RenameReferenzen aktiv so
        /// </summary>
        public bool DoRenameCheck
        {
            get
            {
                return doRenameCheck;
            }
            set
            {
                doRenameCheck = value;
            }
        }

        /// <summary>
        /// True from the start of FillFromDatabase until after ConvertPreValidate, just before
        /// ValidateAll runs.
        /// </summary>
        public bool FillingFromDatabase { get; private set; }

        public void ValidateClassAll()
        {
            doValidation = true;
            // Iterates the live dictionary, unlike ValidateAll, so ValidateClass must not add or
            // delete entities.
            foreach (IBusinessEntity entity in EntityList.Select(ent => ent.Value))
            {
                (entity as BusinessEntity).ValidateClass();
            }
        }

        public virtual void ValidateAll()
        {
            doValidation = true;
            // ToArray takes a snapshot, so Validate may add or delete entities without breaking
            // the loop.
            foreach (IBusinessEntity entity in EntityList.Select(ent => ent.Value).ToArray<IBusinessEntity>())
            {
                (entity as BusinessEntity).Validate();
            }
        }

        public string ModelDatabaseName
        {
            get;
            set;
        }

        public string RelativePathToModelDB(string orgPath)
        {
            // Only a missing connection object returns the path unchanged. orgPath must be
            // absolute, because the Uri constructor rejects relative paths.
            if (modelldatenbank == null)
            {
                return orgPath;
            }
            Uri filePath = new Uri(orgPath);
            // The trailing backslash makes Uri treat the database directory as a folder. With
            // directory C:\p and file C:\p\sub\a.dat the result is sub\a.dat, after unescaping and
            // turning slashes into backslashes.
            Uri folder = new Uri(modelldatenbank.DatabaseDirectory + "\\");
            return Uri.UnescapeDataString(folder.MakeRelativeUri(filePath).ToString()).Replace("/", "\\");
        }

        /// <summary>
        /// Set by LoadModelDatabase and NewModelDatabase and cleared by Close. While true,
        /// LoadModelDatabase does nothing.
        /// </summary>
        private bool modelDatabaseLoaded = false;
        public bool ModelDatabaseLoaded
        {
            get
            {
                return modelDatabaseLoaded;
            }
            set
            {
                this.modelDatabaseLoaded = value;
            }
        }

        /// <summary>
        /// Copied into HasChanged after loading, so a load only counts as a change when this flag
        /// was set. FillFromDatabase clears it after saving an upgraded database.
        /// </summary>
        bool m_ChangedWhileOpening;

        public bool ChangedWhileOpening
        {
            set
            {
                m_ChangedWhileOpening = value;
            }
        }

        /// <summary>
        /// Sets the Databasename if a ModelDatabase open
        /// </summary>
        /// <param name="dateiname"></param>
        public void LoadModelDatabase(string dateiname, bool frageDBaktualisieren = true, bool createDbBackup = true)
        {
            if (ModelDatabaseLoaded)
                return;
            // Order is open, fill, then close, which writes row counts, next id and project and
            // commits. If opening or filling throws, the database is not closed here and
            // ModelDatabaseLoaded stays false.
            OpenModelDatabase(dateiname, frageDBaktualisieren, createDbBackup);
            FillFromModelDatabase();
            CloseModelDatabase();
            // Set after closing so that the flag no longer reflects the additions made while
            // loading, but only m_ChangedWhileOpening.
            modelldatenbank.HasChanged = m_ChangedWhileOpening;
            ModelDatabaseLoaded = true;
        }

        /// <summary>
        /// Hook called after the inner fill and before ValidateAll.
        /// </summary>
        protected virtual void ConvertPreValidate()
        {
        }

        /// <summary>
        /// Hook called after ValidateAll with the schema version the database had before any
        /// upgrade.
        /// </summary>
        protected virtual void Convert(int dbVersion)
        {
        }

        public Int32? dbVersionOld = null;


        #region ShowForm
        /// <summary>
        /// UI callbacks supplied from outside so that this layer can ask the views to show entities
        /// or tables. They stay null until assigned.
        /// </summary>
        public delegate object ShowFunction(BusinessEntity obj);

        public ShowFunction ShowObjectDialogFunction;

        public delegate DialogResult ShowModalFunction(BusinessEntity obj);

        public ShowModalFunction ShowObjectModalDialogFunction;

        public delegate void ShowTableFunction(Type type);

        public ShowTableFunction ShowObjectTableFunction;

        public delegate void ShowTableSelectFunction(Type type, string name);

        public ShowTableSelectFunction ShowObjectTableSelectFunction;

        public ShowFunction ShowObjectTableHelpFunction;

        public delegate object GetViewFunction();

        public GetViewFunction GetView;


        /// <summary>
        /// Opens a Database containing HE object model
        /// </summary>
        /// <param name="databasename"></param>
        public void OpenModelDatabase(String databasename, bool frageDBAktualisieren = true, bool createDbBackup = true)
        {
            ModelDatabaseName = databasename;
            // Passing false means a newer database with a newer second version field is refused
            // after an error message.
            this.OpenModelDatabase(false, frageDBAktualisieren, createDbBackup);
        }

        /// <summary>
        /// Opens a Database containing HE object model
        /// Importdatenbank darf im Gegensatz zur Arbeitsdatenbank auch neuer als das Programm sein. 
        /// Das muendet in Fehler. 
        /// </summary>
        /// <param name="databasename"></param>
        public void OpenModelDatabaseForImport(string databasename, bool frageDBAktualisieren = true)
        {
            ModelDatabaseName = databasename;
            // With true, a database whose second version field is newer is opened without the
            // error message.
            this.OpenModelDatabase(true, frageDBAktualisieren, true); //IGNORE TRUE
        }

        /// <summary>
        /// Opens a Database containing HE object model
        /// </summary>
        public void OpenModelDatabase()
        {
            this.OpenModelDatabase(false, true, true);
        }

        private void TryOpenModelldatenbank()
        {
            // Up to seven attempts. For the error number marked in the inline comment, attempts
            // one to six wait five seconds and retry, which is at most 30 seconds of waiting; the
            // seventh failure and any other error are rethrown. Success sets i past the limit to
            // leave the loop.
            for (int i = 0; i < 7; i++)
            {
                try
                {
                    modelldatenbank.Open(ModelDatabaseName);
                    i = 999999;
                }
                catch (EvdaniaDatabaseException ex)
                {
                    if (ex.ErrorNumber == 3 && i < 6)  // database is locked
                    {
                        System.Threading.Thread.Sleep(new System.TimeSpan(0, 0, 5));
                    }
                    else
                    {
                        //in allen anderen Fällen Exception im Log-File abspeichern und beenden.
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a Database containing HE object model
        /// </summary>
        /// <param name="ignoreIfDBNewerVersion"></param>
        public void OpenModelDatabase(bool ignoreIfDBNewerVersion, bool frageDBAktualisieren = true, bool createDbBackup = true)
        {
            // The duplicate-id counter restarts for each opened database.
            AnzahlDoppelteId = 0;
            modelldatenbank.AllowNew = false;
            TryOpenModelldatenbank();
            EvdaniaProgInfo progInfo = modelldatenbank.GetProgInfo("HE-Modell");
            // A database without the "HE-Modell" ProgInfo entry is closed again and rejected with
            // error number 4.
            if (progInfo == null)
            {
                modelldatenbank.Close();
                throw new EvdaniaDatabaseException(String.Format(Properties.Resources.KeineModelldatenbank, ModelDatabaseName), 4);
            }
            m_strOldProgramVersion = modelldatenbank.ProgrammVersion;
            // Only the question and the backups happen here; the actual schema upgrade is done
            // later by FillFromDatabase when it sees the lower version.
            if (modelldatenbank.DBVersion < DBVersion) // update der DB ist notwendig
            {
                // A database that lies directly in the temp directory is neither asked about nor
                // backed up.
                if (!Path.GetTempPath().Equals(modelldatenbank.DatabaseDirectory + "\\"))
                {
                    DialogResult dr = DialogResult.Yes;
                    // Without asking, the answer counts as Yes.
                    if (frageDBAktualisieren)
                    {
                        dr = MessageBox.Show(string.Format(Properties.Resources.FrageDbAktualisieren1, modelldatenbank.Basename) 
                                                                    + "\n\n"
                                                                    + Properties.Resources.FrageDbAktualisieren2  
                                                                    + "\n\n"
                                                                    + Properties.Resources.FrageDbAktualisieren3, 
                            Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    if (dr == DialogResult.Yes)
                    {
                        if (createDbBackup)
                        {
                            string backupFileAdd = "";
                            if (!string.IsNullOrEmpty(progInfo.Version))
                            {
                                backupFileAdd = "_" + progInfo.Version;
                            }
                            backupFileAdd = backupFileAdd + ".bak";
                            // The backup sits next to the database with the stored version and
                            // .bak appended: Modell.idbm with version 8.4.1 gives
                            // Modell_8.4.1.bak. An existing backup is overwritten.
                            string backupDatei = Path.Combine(Path.GetDirectoryName(ModelDatabaseName), Path.GetFileNameWithoutExtension(ModelDatabaseName) + backupFileAdd);
                            try
                            {
                                File.Copy(ModelDatabaseName, backupDatei, true);
                            }
                            catch (Exception e)
                            {
                                throw new EvdaniaDatabaseException(String.Format(Properties.Resources.FehlerBeimKopieren, e.Message));
                            }
                        }
                        //tag create dwg backup
                        string dwgFile = System.IO.Path.ChangeExtension(ModelDatabaseName, ".dwg");
                        // A drawing file with the same base name is backed up as
                        // name_version_dwg.bak even when createDbBackup is false.
                        if (System.IO.File.Exists(dwgFile))
                        {
                            string backupFileAdd = "";
                            if (!string.IsNullOrEmpty(progInfo.Version))
                            {
                                backupFileAdd = "_" + progInfo.Version;
                            }
                            backupFileAdd = backupFileAdd + "_dwg.bak";

                            string backupDwgFile = dwgFile.Replace(".dwg", backupFileAdd);
                            try
                            {
                                File.Copy(dwgFile, backupDwgFile, true);
                            }
                            catch (Exception e)
                            {
                                throw new EvdaniaDatabaseException(String.Format(Properties.Resources.FehlerBeimKopieren, e.Message));
                            }
                        }
                    }
                    else
                    {
                        // Declining the upgrade aborts the opening with an exception without a
                        // message text.
                        throw new EvdaniaDatabaseException("");
                    }
                }
            }
            else if (modelldatenbank.DBVersion > DBVersion) // modelldatenbank ist neuer als die Version
            {
                string assVersionString = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string[] assVersionArr = assVersionString.Split('.');
                Int16 assPatchNr = 0;
                string assMajorMinor = assVersionString;
                if (assVersionArr.Length >= 2)
                {
                    Int16.TryParse(assVersionArr[1], out assPatchNr);
                    assMajorMinor = assVersionArr[0] + "." + assVersionArr[1];
                }
                Int16 minorVersion;
                Int16 majorVersion;
                // The database version is turned into a display version: below 200 it is 7.1;
                // below 1000 the first digit becomes the minor and the major is 7, so 512 gives
                // 7.5; otherwise the first two digits are used, so 9123 gives 9.1.
                if (modelldatenbank.DBVersion < 200)
                {
                    minorVersion = 1;
                    majorVersion = 7;
                }
                else if (modelldatenbank.DBVersion < 1000)
                {
                    Int16.TryParse(modelldatenbank.DBVersion.ToString().Substring(0, 1), out minorVersion);
                    majorVersion = 7;
                }
                else
                {
                    Int16.TryParse(modelldatenbank.DBVersion.ToString().Substring(0, 1), out majorVersion);
                    Int16.TryParse(modelldatenbank.DBVersion.ToString().Substring(1, 1), out minorVersion);
                }
                string strDbVersion = String.Format("{0}.{1}", majorVersion, minorVersion);
                bool patchLevelNeuer = false;
                // Only the second fields are compared, and only when both are above zero. With
                // assembly field 5, a database minor of 6 counts as newer, while a database minor
                // of 1 does not.
                if (assPatchNr > 0 && minorVersion > 0)
                {
                    if (assPatchNr < minorVersion)
                    {
                        patchLevelNeuer = true;
                    }
                    else
                    {
                        patchLevelNeuer = false;
                    }
                }
                // A newer second field stops the opening unless ignoreIfDBNewerVersion is set, in
                // which case it goes on silently. Any other newer database only gets an OK/Cancel
                // warning, and Cancel aborts.
                if (patchLevelNeuer)
                {
                    if (!ignoreIfDBNewerVersion)
                    {
                        MessageBox.Show(String.Format(IsGips ? Properties.Resources.Fehler_DBhatNeuereVersionUpdateGIPS : Properties.Resources.Fehler_DBhatNeuereVersionUpdate + Environment.NewLine + Properties.Resources.Fehler_DBhatNeuereVersionUpdate_Hinweis,
                                modelldatenbank.Basename, strDbVersion, assMajorMinor),
                                Properties.Resources.ValidationType_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new EvdaniaDatabaseException("");
                    }
                }
                else
                {
                    if (MessageBox.Show(string.Format(Properties.Resources.Warnung_DBhatNeuereVersionPatch, modelldatenbank.Basename, assMajorMinor),
                            Properties.Resources.ValidationType_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        throw new EvdaniaDatabaseException("");
                    }
                }
            }
        }

        public void NewModelDatabase(string databasename, string guid)
        {
            NewModelDatabase(databasename, guid, false);
        }

        public void NewModelDatabase(string databasename, string guid, bool withLock)
        {
            // Creates and immediately closes, which writes row counts, next id and project and
            // commits. The system counts as loaded, so a following LoadModelDatabase does nothing.
            CreateModelDatabase(databasename, guid, withLock);
            CloseModelDatabase();
            modelldatenbank.HasChanged = false;
            ModelDatabaseLoaded = true;
        }

        public void CreateModelDatabase(string databasename, string guid)
        {
            CreateModelDatabase(databasename, guid, false);
        }

        public void CreateModelDatabase(string databasename, string guid, bool withLock)
        {
            ModelDatabaseName = databasename;
            // Allows the connection to create the file before Create is called. WithLock is passed
            // through unchanged.
            modelldatenbank.AllowNew = true;
            modelldatenbank.WithLock = withLock;
            modelldatenbank.Create(ModelDatabaseName);
            BaseEntity.CreateModelDatabase(modelldatenbank);
            Dual dualItem = new Dual() { X = 1 };
            // Writes the single Dual row, then the "HE-Modell" ProgInfo entry with the current
            // next id and project name. The database stays open.
            dualItem.ExportToModelDB(modelldatenbank);

            WriteProgrammInfoModelDB("HE-Modell");
            modelldatenbank.CreateRowCountTable();
        }

        public void CloseModelDatabase()
        {
            if (modelldatenbank != null)
            {
                // The finally block closes the connection even when the final writes fail; the
                // exception still reaches the caller.
                try
                {
                    FinalModelDatabase();
                }
                finally
                {
                    modelldatenbank.Close();
                }
            }
        }

        public void CloseSimpleModelDatabase()
        {
            if (modelldatenbank != null)
            {
                // Closes without the final writes and drops the connection object.
                // ChangeModelDatabase creates a fresh one afterwards.
                modelldatenbank.Close();
                modelldatenbank = null;
            }
        }

        public void ChangeModelDatabase()
        {
            ChangeModelDatabase(m_dbManagerType);
        }

        public void ChangeModelDatabase(Evdania.Extran.Database.EnumDbManagerType dbManagerType)
        {
            if (modelldatenbank != null)
            {
                // Releases the lock and closes the old connection before replacing it. The new
                // object has no database name, while ModelDatabaseName stays as it was.
                modelldatenbank.ReleaseLock();
                if (modelldatenbank.IsOpen)
                {
                    modelldatenbank.Close();
                }
            }
            modelldatenbank = new DirectDatabase(dbManagerType);
        }

        public void ReleaseDatabaseLock()
        {
            if (modelldatenbank != null)
            {
                modelldatenbank.ReleaseLock();
            }
        }

        public void SetDatabaseLock()
        {
            if (modelldatenbank != null)
            {
                modelldatenbank.SetLock();
            }
        }

        public void FinalModelDatabase()
        {
            // Nothing is written when the connection is missing or closed.
            if (modelldatenbank != null && modelldatenbank.IsOpen)
            {
                modelldatenbank.CreateRowCountTable();
                BaseEntity.SaveRowCounts(modelldatenbank);
                modelldatenbank.UpdateNextId(this.nextId, "HE-Modell");
                modelldatenbank.UpdateProjekt(this.projektbezeichnung, "HE-Modell");
                // LastModified is updated only when something marked the database as changed, for
                // example NotifyAddingEntity.
                if (modelldatenbank.HasChanged)
                {
                    modelldatenbank.UpdateLastModified(DateTime.Now, "HE-Modell");
                }
                modelldatenbank.Commit();
            }
        }

        public void FinalReportDatabase()
        {
            if (reportdatenbank != null && reportdatenbank.IsOpen)
            {
                reportdatenbank.CreateRowCountTable();
                BaseEntity.SaveRowCounts(reportdatenbank);
                // Stores the static DatabaseEntity.NextDBId under the program name held in
                // programInfo.
                reportdatenbank.UpdateNextRunningId(DatabaseEntity.NextDBId, this.programInfo.Programm);
                reportdatenbank.Commit();
            }
        }

        public void AttachReportDatabase(DirectDatabase datenbank)
        {
            // Takes over the caller's connection. Its first ProgInfo row restores the static
            // DatabaseEntity.NextDBId, which is shared by all systems, together with the program
            // name and id counters.
            this.reportdatenbank = datenbank;
            // Datenbank muss jetzt auch wieder zurück gesetzt werden
            if (reportdatenbank != null && reportdatenbank.IsOpen)
            {
                var infoEtries = datenbank.GetProgInfos();
                if (infoEtries != null && infoEtries.Count > 0)
                {
                    DatabaseEntity.NextDBId = infoEtries[0].NextRunningId;
                    programInfo.Programm = infoEtries[0].Programm;
                    programInfo.NextId = infoEtries[0].NextId;
                    programInfo.NextRunningId = infoEtries[0].NextRunningId;
                }
            }
        }

        public void DetachReportDatabase()
        {
            if (reportdatenbank != null)
            {
                // Writes the final report data if the connection is open, then drops the reference
                // without closing it, so closing stays with the caller.
                FinalReportDatabase();
            }
            reportdatenbank = null;
        }

        public bool SaveModelDatabase()
        {
            // Without a database name nothing is written, and the call reports success.
            if (String.IsNullOrEmpty(modelldatenbank.DatabaseName))
            {
                return true;
            }
            if (!modelldatenbank.IsOpen)
            {
                // Reopens by ModelDatabaseName, including the version checks and possible
                // questions of OpenModelDatabase.
                OpenModelDatabase();
            }
            // result holds the error flag, which is the negation of DoModelDatabase's success
            // value. The method returns success.
            bool result = !DoModelDatabase();
            CloseModelDatabase();
            if (!result)
            {
                // Cleared only after CloseModelDatabase, so FinalModelDatabase still sees the
                // change and writes LastModified.
                ModelDatabase.HasChanged = false;
            }
            return !result;
        }

        public virtual bool DoModelDatabase()
        {
            // Exports in a fixed order: deletions made without removing references, then live
            // entities, then normal deletions. Each failure is logged, reported to the Validator
            // and the loop continues.
            bool error = false;
            foreach (IBusinessEntity entity in convertedDeletedEntities)
            {
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception exc)
                {
                    Logger.Log.Message(exc);
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (IBusinessEntity entity in EntityList.Select(ent => ent.Value))
            {
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception exc)
                {
                    Logger.Log.Message(exc);
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (IBusinessEntity entity in deletedEntities)
            {
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception exc)
                {
                    Logger.Log.Message(exc);
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            // Both deleted lists are cleared even when some exports failed.
            deletedEntities.Clear();
            convertedDeletedEntities.Clear();
            return !error;
        }

        public bool DoModelDatabase<T>()
        {
            // Same order as DoModelDatabase, restricted to entities of type T, without logging and
            // without clearing the deleted lists.
            bool error = false;
            foreach (T e in convertedDeletedEntities.OfType<T>().Select(ent => ent))
            {
                IBusinessEntity entity = e as IBusinessEntity;
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (T e in EntityList.Select(ent => ent.Value).OfType<T>())
            {
                IBusinessEntity entity = e as IBusinessEntity;
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (T e in deletedEntities.OfType<T>().Select(ent => ent))
            {
                IBusinessEntity entity = e as IBusinessEntity;
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            return !error;
        }

        public void FillFromModelDatabase()
        {
            FillFromModelDatabase(null);
        }

        public void FillFromModelDatabase(List<string> klassenliste)
        {
            EvdaniaProgInfo progInfo = modelldatenbank.GetProgInfo("HE-Modell");
            if (progInfo == null)
            {
                throw new EvdaniaDatabaseException(String.Format(Properties.Resources.KeineModelldatenbank, modelldatenbank.DatabaseName));
            }
            // nextId and the project come from the stored ProgInfo before loading. Add raises
            // nextId further if a loaded Id is larger.
            nextId = progInfo.NextId;
            projektbezeichnung = progInfo.Projekt;
            // A given class list is extended in place with the names derived from extension
            // interfaces, so the caller's list changes.
            if (klassenliste != null)
                AddExtensionClasses(klassenliste);
            FillFromDatabase<DBModelAttribute>(modelldatenbank, klassenliste, null, DBVersion);
            m_FromModelDatabase = true;
            // Any HasChanged set while filling, for example by NotifyAddingEntity, is replaced by
            // m_ChangedWhileOpening.
            modelldatenbank.HasChanged = m_ChangedWhileOpening;
        }

        /// <summary>
        /// Ruft FillFromDatabase auf, um alle Entitäten des System aus einer Datenbank zu füllen
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void FillFromModelDatabase<T>() 
                where T : BusinessEntity
        {
            this.FillFromDatabase<DBModelAttribute,T>(modelldatenbank);
        }

        /// <summary>
        /// Ruft FillFromDatabase auf, um alle Entitäten einer Klasse aus einer Datenbank zu füllen
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void FillFromModelDatabase<T>(DirectDatabase datenbank) 
                where T : BusinessEntity
        {
            // The passed connection replaces the model connection for good, not only for this
            // call.
            modelldatenbank = datenbank;
            FillFromModelDatabase<T>();
        }

        public void FillFromReportDatabase<T>()
                where T : DatabaseEntity
        {
            this.FillFromDatabase<ResultOutputAttribute, T>(reportdatenbank);
        }

        /// <summary>
        /// Ruft FillFromReportDatabase expliziet auf, um alle Entitäten einer Klasse aus einer Datenbank zu füllen
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void FillFromReportDatabase<T>(DirectDatabase datenbank) 
                where T : DatabaseEntity
        {
            // The passed connection replaces the report connection for good.
            this.reportdatenbank = datenbank;
            FillFromReportDatabase<T>();
        }

        /// <summary>
        /// Setzt die Referenzdatenbank auf null.
        /// </summary>
        public void DisconnectReportDatabase()
        {
            // Drops the reference without final writes or closing.
            this.reportdatenbank = null;
        }

        /// <summary>
        /// Setzt die Referenzdatenbank auf null.
        /// </summary>
        public void DisconnectModelDatabase()
        {
            this.modelldatenbank = null;
        }

        public void SetAllCreated()
        {
            // Marks every entity and the program information as created and the model database as
            // changed. Only deletedEntities is cleared; convertedDeletedEntities stays.
            foreach (var ent in this.idEntity)
            {
                ent.Value.SetCreated();
            }
            programInfo.SetCreated();
            this.ModelDatabase.HasChanged = true;
            this.deletedEntities.Clear();
        }

        public void SetAllAccepted()
        {
            // In simulation mode nothing is accepted. Otherwise only entities deriving from
            // BaseEntity are.
            if (Simulation)
                return;

            foreach (var ent in this.idEntity)
            {
                if (ent.Value is BaseEntity)
                {
                    (ent.Value as BaseEntity).Accept();
                }
            }
        }

        public DirectDatabase ModelDatabase
        {
            get
            {
                return this.modelldatenbank;
            }
        }

        public void WriteProgrammInfoModelDB(string program)
        {
            programInfo.Programm = program;
            // Version from the assembly, three fields; calculation time 0; the current time; and
            // the model schema version. The shared programInfo instance is written.
            programInfo.Version = GetProgramVersion();
            programInfo.Rechenzeit = 0.0;
            programInfo.Projekt = this.projektbezeichnung;
            programInfo.NextId = this.nextId;
            programInfo.LastModified = DateTime.Now;
            programInfo.DBVersion = DBVersion;
            programInfo.ExportToModelDB(this.modelldatenbank);
        }

        public void WriteProgrammInfo(string program, TimeSpan dauer)
        {
            // A separate instance is used, carrying the ProgrammVersion property rather than the
            // assembly version and the report schema version.
            ProgrammInfo progInfo = new ProgrammInfo();
            progInfo.Programm = program;
            progInfo.Version = this.programmVersion;
            progInfo.Rechenzeit = dauer.TotalSeconds;
            progInfo.Projekt = this.projektbezeichnung;
            progInfo.NextId = this.nextId;
            progInfo.NextRunningId = DatabaseEntity.NextDBId;
            progInfo.LastModified = DateTime.Now;
            progInfo.DBVersion = DBVersionReport;
            progInfo.ExportToResultDB(reportdatenbank);
        }

        /// <summary>
        /// Ermittelt die Programmversion, die ersten drei Felder.
        /// </summary>
        /// <returns></returns>
        public string GetProgramVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        public bool UpdateModelDatabase(DirectDatabase db, bool allowMessageBox = true)
        {
            // For an older database the caller's connection is closed, this system opens the same
            // file without asking but with backup, fills itself, which upgrades and saves, closes,
            // and then reopens the caller's connection. Entities are loaded into this system as a
            // side effect.
            if (db.DBVersion < EvdaniaSystem.DBVersion)
            {
                if (allowMessageBox && MessageBox.Show(string.Format(Properties.Resources.FrageResultDbAktualisieren, db.Basename),
                                    Properties.Resources.ValidationType_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    // Refusing the update aborts with an exception instead of returning false.
                    throw new EvdaniaDatabaseException(Properties.Resources.DatenbankNichtAktualisiert);
                }
                this.ModelDatabaseName = db.DatabaseName;
                db.Close();
                this.OpenModelDatabase(false, false, true);
                FillFromModelDatabase();
                CloseModelDatabase();
                db.Open(db.DatabaseName);
                return true;
            }
            else if (db.DBVersion > DBVersion)
            {
                if (allowMessageBox)
                {
                    MessageBox.Show(string.Format(Properties.Resources.WarnungViewer_DbNeuereVersion, db.Basename),
                                        Properties.Resources.ValidationType_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }   
            }
            return false;
        }

        public bool CheckReportDatabaseSchema(DirectDatabase db, bool zeigeWarnung = true)
        {
            // An older report database is brought to DBVersionReport by CheckDatabaseSchema with
            // false as its second argument, and the method returns true. A refused question
            // throws.
            if (db.DBVersion < EvdaniaSystem.DBVersionReport)
            {
                if (zeigeWarnung && MessageBox.Show(string.Format(Properties.Resources.FrageResultDbAktualisieren, db.Basename),
                            Properties.Resources.ValidationType_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    throw new EvdaniaDatabaseException(Properties.Resources.DatenbankNichtAktualisiert);
                }
                CheckDatabaseSchema<ResultOutputAttribute>(db,false,EvdaniaSystem.DBVersionReport);
                return true;
            }
            else if (db.DBVersion > EvdaniaSystem.DBVersionReport)
            {
                if (zeigeWarnung)
                {
                    MessageBox.Show(string.Format(Properties.Resources.WarnungViewer_DbNeuereVersion, db.Basename),
                                        Properties.Resources.ValidationType_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } 
            }
            return false;
        }

        private void SetNullColumn(DirectDatabase db, string table, string column)
        {
            // Table and column names are passed upper-case.
            db.SetColumnNull(table.ToUpper(), column.ToUpper());
        }

        private void RepairOldColumns(DirectDatabase db)
        {
            // Runs only when FillFromDatabase upgrades a model database. Each listed table and
            // column pair is handed to SetColumnNull, and everything is committed at the end.
            SetNullColumn(db, "ROHR", "HATFLAECHE");
            SetNullColumn(db, "ROHR", "GESCHWINDIGKEITTROCKEN");
            SetNullColumn(db, "ROHR", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "QREGLER", "HATFLAECHE");
            SetNullColumn(db, "QREGLER", "GESCHWINDIGKEITTROCKEN");
            SetNullColumn(db, "QREGLER", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "HREGLER", "HATFLAECHE");
            SetNullColumn(db, "HREGLER", "GESCHWINDIGKEITTROCKEN");
            SetNullColumn(db, "HREGLER", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "WEHR", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "DROSSEL", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "SCHIEBER", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "GRUNDSEITENAUSLASS", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "PUMPE", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "SCHACHT", "OBEREHOEHE");
            SetNullColumn(db, "AUSLASS", "OBEREHOEHE");
            SetNullColumn(db, "SPEICHERSCHACHT", "OBEREHOEHE");
            SetNullColumn(db, "SPEICHERSCHACHT", "VOLUMENTROCKEN");
            SetNullColumn(db, "REGENSCHREIBER", "ABFLUSSGESAMT");
            SetNullColumn(db, "REGENSCHREIBER", "ABFLUSSDURCHLAESSIG");
            SetNullColumn(db, "REGENSCHREIBER", "ABFLUSSUNDURCHLAESSIG");
            SetNullColumn(db, "REGENSCHREIBER", "REGENSUMME");
            SetNullColumn(db, "REGENSCHREIBER", "INTERVALLBREITE");
            SetNullColumn(db, "STOFFGROESSE", "GESAMTABFLUSSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "OBERFLAECHENABFLUSSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "ANFANGSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "TROCKENWETTERZUFLUSSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "MASSENFEHLER");
            SetNullColumn(db, "STOFFGROESSE", "RESTMASSE");
            SetNullColumn(db, "STOFFGROESSE", "UEBERSTAUMASSE");
            SetNullColumn(db, "LANGZEITPARAMETERSATZ", "AKTUELLESEREIGNIS");
            SetNullColumn(db, "FLAECHE", "ABFLUSS");
            db.Commit();
        }

        private void UpdateDBVersion<DBAttributeTyp>(DirectDatabase db, int version)
            where DBAttributeTyp : DBAttribute
        {
            // The attribute type picks the last flag, false for model and true for report; any
            // other attribute type changes nothing.
            if (typeof(DBAttributeTyp) == typeof(DBModelAttribute))
            {
                db.UpdateDBVersion(version, "HE-Modell", false);
            }
            else if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                db.UpdateDBVersion(version, "HE-Modell", true);
            }
        }

        /// <summary>
        /// Liefert die zusätzliche Tabellen
        /// </summary>
        /// <typeparam name="DBAttributeTyp"></typeparam>
        /// <returns></returns>
        private Dictionary<string,System.Data.DataTable> GetExtensionTables<DBAttributeTyp>(DirectDatabase db, List<string> klassenliste)
            where DBAttributeTyp : DBAttribute
        {
            Dictionary<string, System.Data.DataTable> additionalTabels = new Dictionary<string, System.Data.DataTable>();
            foreach (Assembly ass in AssembliesWithDatabaseAttributes())
            {
                foreach (Type type in ass.GetTypes())
                {
                    // Only classes inside the optional class list whose direct base class is
                    // ExtensionObject and that carry the requested attribute type are read.
                    if (type.IsClass)
                    {
                        if (klassenliste == null || klassenliste.Contains(type.Name))
                        {
                            if (type.BaseType == typeof(ExtensionObject))
                            {
                                object[] attributes = type.GetCustomAttributes(typeof(DBAttributeTyp), false);
                                if (attributes.Count() > 0)
                                {
                                    try
                                    {
                                        // Reads the table named by the attribute's Hinweis and
                                        // stores it under the class name.
                                        additionalTabels.Add(type.Name, db.GetTable((attributes[0] as DBAttribute).Hinweis));
                                    }
                                    catch (System.Data.Common.DbException ex)
                                    {
                                        // Without IgnoreDBError the database error is rethrown;
                                        // with it, the error goes into the Validator and
                                        // HasDbError is set.
                                        if (!IgnoreDBError)
                                        {
                                            throw;
                                        }
                                        HasDbError = true;
                                        this.Validator.AddErrorMessage(ValidationType.Error, (attributes[0] as DBAttribute).Hinweis, "Table", ex.Message, "Database");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return additionalTabels;
        }

        private void AddExtensionClasses(List<string> klassenliste)
        {
            foreach (Assembly ass in AssembliesWithDatabaseAttributes())
            {
                foreach (Type type in ass.GetTypes())
                {
                    if (type.IsClass)
                    {
                        // klassenliste must not be null here, because new names are added to it
                        // below.
                        if (klassenliste == null || klassenliste.Contains(type.Name))
                        {
                            foreach (object attribute in type.GetCustomAttributes(typeof(DBModelAttribute), false))
                            {
                                if (attribute is DBModelAttribute)
                                {
                                    // Creates an instance of each class that carries a
                                    // DBModelAttribute, so these classes need a public
                                    // parameterless constructor.
                                    if (Activator.CreateInstance(type) is IExtendedObject)
                                    {
                                        foreach (Type inter in type.GetInterfaces())
                                        {
                                            if (inter.GetInterface("IExtendedObject") != null)
                                            {
                                                // Interfaces that themselves extend IExtendedObject
                                                // contribute their name without the first character:
                                                // IFoo adds Foo, once.
                                                string className = inter.Name.Substring(1);
                                                if (!klassenliste.Contains(className))
                                                {
                                                    klassenliste.Add(className);
                                                }
                                            }
                                        }

                                    }                                     
                                }
                            }
                        }
                    }
                }
            }  
        }

        /// <summary>
        /// Set back to true after every inner fill.
        /// </summary>
        bool setReferences = true;
        public bool SetReferences
        {
            get
            {
                return setReferences;
            }
            set
            {
                setReferences = value;
            }
        }

        protected virtual List<Type> Typenliste()
        {
            // Collects all types of the assemblies returned by AssembliesWithDatabaseAttributes.
            List<Type> typenListe = new List<Type>();
            foreach (Assembly ass in AssembliesWithDatabaseAttributes())
            {
                foreach (Type type in ass.GetTypes())
                {
                    typenListe.Add(type);
                }
            }
            return typenListe;
        }

        /// <summary>
        /// True when the last FillFromDatabase upgraded the schema.
        /// </summary>
        public bool DbHasBeenConverted { get; private set; }

        private void FillFromDatabase<DBAttributeTyp>(DirectDatabase db, List<string> klassenliste, List<string> klassenExclude, int dbVersion)
            where DBAttributeTyp : DBAttribute
        {
            // Validation is off during the raw fill and switched on again before the conversion
            // hooks and ValidateAll run.
            doValidation = false;
            FillingFromDatabase = true;
            //Update DB
            bool updatedDb = false;
            DbHasBeenConverted = false;
            // The version is captured before the schema check, because Convert must receive the
            // version the database had before upgrading.
            int oldDbVersion = db.DBVersion;
            if (db.DBVersion < dbVersion)
            {
                CheckDatabaseSchema<DBAttributeTyp>(db, true,dbVersion);
                if (typeof(DBAttributeTyp) == typeof(DBModelAttribute))
                {
                    // Old columns are repaired only for model databases.
                    RepairOldColumns(db);
                }
                DbHasBeenConverted = true;
                updatedDb = true;
            }
            FillFromDatabaseInner<DBAttributeTyp>(db, klassenliste, klassenExclude, null);
            this.doValidation = true;
            this.setReferences = true;

            ConvertPreValidate();
            FillingFromDatabase = false;
            ValidateAll();
            if(string.IsNullOrEmpty(m_strOldProgramVersion))
            {
                m_strOldProgramVersion = db.ProgrammVersion;
            }
            // Runs after ValidateAll, so conversions see validated entities.
            Convert(oldDbVersion);
            if(updatedDb)
            {
                // An upgraded database is written back at once through SaveModelDatabase, and the
                // change-while-opening flag is cleared.
                SaveModelDatabase();
                m_ChangedWhileOpening = false;
            }
        }

        private Dictionary<int, DataRow> GetRowsById(DataTable table)
        {
            Dictionary<int, DataRow> rows = new Dictionary<int, DataRow>();
            foreach (DataRow row in table.Rows)
            {
                try
                {
                    // Rows whose Id cannot be converted, or whose Id repeats, are skipped
                    // silently; the first row with a given Id wins.
                    int id = System.Convert.ToInt32(row["Id"]);
                    rows.Add(id, row);
                }
                catch
                {
                }
            }
            return rows;
        }

        public void GipsKlassenNachladen(DirectDatabase db)
        {
            // Does nothing for a Gips system. Otherwise it runs the inner fill with the model
            // attribute on the given database, without validation.
            if (IsGips)
                return;
            FillFromDatabaseInner<DBModelAttribute>(db, null, null, true);
        }

        public void CheckAllReferences()
        {
            // Iterates the live dictionary, so CheckReferences must not add or delete entities.
            foreach (var ent in this.idEntity)
            {
                ent.Value.CheckReferences();
            }
        }
        #endregion show form
      
        /// <summary>
        /// Naeme der Report-Datenbank
        /// </summary>
        public string ReportDatabaseName
        {
            get;
            set;
        }

        /// <summary>
        /// Oeffnet eine Result-Datenbank zum Schreiben
        /// </summary>
        /// <param name="databasename">Zu öffnende Datenbank</param>
        public void OpenReportDatabase(String databasename)
        {
            ReportDatabaseName = databasename;
            // The report connection object is opened in place; no version check happens here.
            reportdatenbank.Open(databasename);
        }

        public string CreateReportDatabaseName(string databasename, string parDatei)
        {
            string strReportdatabaseName = databasename;
            try
            {
                FileInfo reportDBInfo = new FileInfo(strReportdatabaseName);
                // The name is kept as given when its directory exists and it is more than a bare
                // file name. Otherwise it is placed next to the parameter file or, failing that,
                // next to the model database.
                if (!reportDBInfo.Directory.Exists || strReportdatabaseName == reportDBInfo.Name)
                {
                    string strPath;
                    // A relative name is appended whole, while a rooted name is reduced to its
                    // file name.
                    if (!Path.IsPathRooted(databasename))
                    {
                        strPath = databasename;
                    }
                    else
                    {
                        strPath = reportDBInfo.Name;
                    }

                    if (!string.IsNullOrEmpty(parDatei))
                    {
                        FileInfo fileInfo = new FileInfo(parDatei);                       
                        strReportdatabaseName = fileInfo.DirectoryName + "\\" + strPath;
                        FileInfo fileInfo2 = new FileInfo(strReportdatabaseName);
                        // If the subdirectory is missing, only the file name is kept: "sub\r.idbr"
                        // with a parameter file in C:\a and no C:\a\sub gives C:\a\r.idbr.
                        if (!fileInfo2.Directory.Exists)
                        {
                            strReportdatabaseName = fileInfo.DirectoryName + "\\" + reportDBInfo.Name;
                        }
                    }
                    else if (!string.IsNullOrEmpty(ModelDatabaseName))
                    {
                        FileInfo modelDBInfo = new FileInfo(ModelDatabaseName);
                        strReportdatabaseName = modelDBInfo.DirectoryName + "\\" + strPath;
                        FileInfo fileInfo = new FileInfo(strReportdatabaseName);
                        if (!fileInfo.Directory.Exists)
                        {
                            strReportdatabaseName = modelDBInfo.DirectoryName + "\\" + reportDBInfo.Name;
                        }
                    }

                }
            }
            catch
            {
                // On any exception the value computed so far is returned; a null input yields an
                // empty string.
                if (databasename == null)
                    strReportdatabaseName = "";
            }
            return strReportdatabaseName;
        }


        public void CreateReportDatabase(String databasename, string parDatei)
        {
            // The resolved name is stored, the file is created with the report schema and one Dual
            // row, and it stays open.
            ReportDatabaseName = CreateReportDatabaseName(databasename, parDatei);
            reportdatenbank.Create(ReportDatabaseName);
            BaseEntity.CreateReportDatabase(reportdatenbank);
            Dual dualItem = new Dual() { X = 1 };
            dualItem.ExportToResultDB(reportdatenbank);
        }

        public void CloseReportDatabase()
        {
            if (reportdatenbank != null)
            {
                // Final report data is written before closing.
                FinalReportDatabase();
                reportdatenbank.Close();
            }
        }

        public virtual bool DoReportDatabase()
        {
            // Same export order as DoModelDatabase, but the deleted lists are not cleared and
            // nothing is logged. The Validator's messages are exported at the end.
            bool error = false;
            foreach (IBusinessEntity entity in convertedDeletedEntities)
            {
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (IBusinessEntity entity in EntityList.Select(ent => ent.Value))
            {
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (IBusinessEntity entity in deletedEntities)
            {
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            Validator.ExportToResultDB(reportdatenbank);
            return !error;
        }

        public bool DoReportDatabase<T>()
        {
            bool error = false;
            // Restricted to entities of type T, without exporting Validator messages.
            foreach (T e in convertedDeletedEntities.OfType<T>().Select(ent => ent))
            {
                IBusinessEntity entity = e as IBusinessEntity;
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (T e in EntityList.Select(ent => ent.Value).OfType<T>())
            {
                IBusinessEntity entity = e as IBusinessEntity;
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            foreach (T e in deletedEntities.OfType<T>().Select(ent => ent))
            {
                IBusinessEntity entity = e as IBusinessEntity;
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception exc)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity as BusinessEntity, "", exc.Message, "");
                    error = true;
                }
            }
            return !error;
        }

        public void FillFromReportDatabase()
        {
            // The report fill uses ResultOutputAttribute and DBVersionReport.
            FillFromDatabase<ResultOutputAttribute>(reportdatenbank, null, null, DBVersionReport);
        }

        private void FillFromReportDatabase(List<string> excludeClasses)
        {
            FillFromDatabase<ResultOutputAttribute>(reportdatenbank, null, excludeClasses, DBVersionReport);
        }

        private void FillFromReportDatabase(List<string> klassenliste, List<string> excludeClasses)
        {
            FillFromDatabase<ResultOutputAttribute>(reportdatenbank, klassenliste, excludeClasses, DBVersionReport);
        }

        public void FillFromReportDatabase(DirectDatabase datenbank)
        {
            this.reportdatenbank = datenbank;
            FillFromReportDatabase();
        }

        public void FillFromReportDatabase(DirectDatabase datenbank, List<string> excludeClasses)
        {
            this.reportdatenbank = datenbank;
            FillFromReportDatabase(excludeClasses);
        }

        public void FillFromReportDatabase(DirectDatabase datenbank, List<string> klassenliste, List<string> excludeClasses)
        {
            this.reportdatenbank = datenbank;
            FillFromReportDatabase(klassenliste, excludeClasses);
        }

        public static void CreateModelDatabaseSchema(String path)
        {
            // Creates a schema file for the given path with the current model schema version.
            BaseEntity.CreateDatabaseSchema<DBModelAttribute>(path, DBVersion);
        }

        public static void CreateResultDatabaseSchema(string path)
        {
            BaseEntity.CreateDatabaseSchema<ResultOutputAttribute>(path, DBVersionReport);
        }

        public DirectDatabase ReportDatabase
        {
            get
            {
                return reportdatenbank;
            }
        }


        public void RunTest(String testdatenbank)
        {
            // Runs against the current report connection and closes the test database afterwards.
            Testdatenbank result = new Testdatenbank(testdatenbank, ReportDatabase);
            result.RunTest();
            result.Close();
        }

        public void CreateTest(String testdatenbank)
        {
            Testdatenbank result = new Testdatenbank(testdatenbank, ReportDatabase);
            result.CreateTest();
            result.Close();
        }

        public virtual void Close()
        {
            // Both databases are closed with their final writes before the system is unregistered
            // and every index, list and validator message is cleared.
            CloseReportDatabase();
            CloseModelDatabase();
            EvdaniaSystemStore<EvdaniaSystem>.Instance.UnRegisterEvdaniaSystem(KeySystem);
            idEntity.Clear();
            idEntityName.Clear();
            uniqueProperty.Clear();
            deletedEntities.Clear();
            countByType.Clear();
            convertedDeletedEntities.Clear();
            unDeletedEntities.Clear();
            m_Validator.Clear();
            // Lets a later LoadModelDatabase load again. ModelDatabaseName keeps its value.
            ModelDatabaseLoaded = false;
        }

        /// <summary>
        /// Fuegt zwei Verzeichnisse zusammen
        /// </summary>
        /// <param name="systemSrc">Quellsystem</param>        
        public void Merge(EvdaniaSystem systemSrc)
        {
            // The default merge updates and appends, without deleting and without the only-newer
            // restriction.
            Merge(systemSrc, EMergeOption.UpdateAppend, false);
        }

        public void Merge(EvdaniaSystem systemSrc, EMergeOption mergeoption)
        {
            Merge(systemSrc, mergeoption, false);
        }

        // Merge-Schnittstelle wie zuvor im Grundsystem
        public void Merge(EvdaniaSystem systemSrc, EMergeOption mergeoption, bool deleteX, bool bUpdateOnlyNewer)
        {
            MergeExtranSystems merger = new MergeExtranSystems(systemSrc, this);
            // deleteX is passed to the merger's Delete flag, which the other overloads leave
            // untouched.
            merger.Delete = deleteX;
            merger.OnlyNewer = bUpdateOnlyNewer;
            merger.Start(mergeoption, false);  
        }

        public void Merge(EvdaniaSystem systemSrc, EMergeOption mergeoption, bool bUpdateOnlyNewer)
        {
            MergeExtranSystems merger = new MergeExtranSystems(systemSrc, this);           
            merger.OnlyNewer = bUpdateOnlyNewer;
            merger.Start(mergeoption, false);
        }

        public void MergeGips5(EvdaniaSystem systemSrc)
        {
            // Deletion and only-newer are switched on, and the class names listed below are added
            // to the merger's NoDelete list.
            MergeExtranSystems merger = new MergeExtranSystems(systemSrc, this);

            merger.Delete = true;
            merger.OnlyNewer = true;
            // Merge-Ausnahmen
            merger.NoDelete.AddRange(new string[]
            {
                "ExtranParametersatzDO", 
                "HystemParametersatzDO",
                "ZebevParametersatzDO",
                "HysParParametersatzDO",
                "VariablenDO",
                "RegenschreiberZuordnungDO",
                "ProfilListeDO",
                "ControlExtranParametersatzDO",
                "ControlSteuerelementDO",
                "RechenlaufParametersatzDO",
                "HReglerDO",
                "QReglerDO",
                "DrosselDO",
                "ZeitmusterDO",
                "StoffgroesseDO",
                "StoffgroesseParameterDO",
                "AbwasserbehandlungDO",
                "RegelDO",
                "SchachtStoffkonzentrationDO",
                "Diagrammausgabe",
                "Wellendatei",
                "LaufendeAusgabe",
                "StoffSiedlungstypDO",
                "RegenreiheDO",
                "RegenschreiberDO",
                "AbflussParameterDO",
                "BodenklasseDO",
                "VerdunstungDO"
            });

            merger.Start(EMergeOption.UpdateAppend, false);
        }

        bool m_Simulation = false;

        public bool Simulation
        {
            // While true, SetAllAccepted does nothing.
            get { return m_Simulation; }
            set { this.m_Simulation = value; }
        }

        public int AnzahlDoppelteId
        {
            get { return anzahlDoppelteId; }
            set { anzahlDoppelteId = value; }
        }

        public void Dispose()
        {
            try
            {
                // Exceptions from Close are logged rather than thrown, so Dispose and the
                // finalizer do not raise them.
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex.ToString());
            }
        }

        /// <summary>
        /// Gibt alle Assemblies zurück, die Atribute der Klasse DBAttribute enthalten.
        /// </summary>
        /// <returns></returns>
        public static List<Assembly> AssembliesWithDatabaseAttributes()
        {
            // Only assemblies already loaded into the AppDomain with exactly these two names are
            // scanned; one that has not been loaded yet is not found.
            return AppDomain.CurrentDomain.GetAssemblies().ToList().FindAll(ass => ass.GetName().Name == "Extran.Data.DataObjects" || ass.GetName().Name == "Business.Framework");
        }

        /// <summary>
        /// Gibt die Entitäten des ersten Systems zurück, welche NICHT im zweiten EvdaniaSystem enthalten sind
        /// </summary>
        /// <param name="system">EvdaniaSystem gegen welches der Vergleich gefahren wird</param>
        /// <returns>IEnumerable mit der Differenz der Entitäten</returns>
        [Obsolete("Der Vergleich zwischen den Objekten der beiden EvdaniaSysteme funktioniert nicht, Methode liefert daher falsche Ergebnisse")]
        public IEnumerable<IBusinessEntity> GetEntityDiffForType(EvdaniaSystem system, Type t)
        {
            // Bereitstellung aller Entitäten für Typ T des Systems larger und kleiner im Hashset:
            HashSet<IBusinessEntity> larger = new HashSet<IBusinessEntity>(EntityList.Where(ent => t.IsInstanceOfType(ent.Value)).Select(kvp => kvp.Value));
            HashSet<IBusinessEntity> smaller = new HashSet<IBusinessEntity>(system.EntityList.Where(ent => t.IsInstanceOfType(ent.Value)).Select(kvp => kvp.Value));
            larger.ExceptWith(smaller);       
            return larger;
        }


        /// <summary>
        /// Konvertiert eine Datenbank von Firebird in Sqlite. Bereits vorhandene Datenbanken werden nicht überschrieben.
        /// Der Benutzer von zuvor bestätigen lassen.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="frageKonvertieren">gibt an, ob der Benutzer vor der Konvertierung gefragt werden soll. <c>false</c> unterdrückt die Meldung.</param>
        /// <param name="onlyModelDb">gibt an, ob nur eine Modelldatenbank akzeptiert wird. Wenn dies der Fall ist und es sich um eine FirebirdDatenbank handelt wird eine Exception geworfen.</param>
        /// <exception cref="Evdania.Extran.Database.EvdaniaDatabaseException">Falls die FirebirdDatenbank keine Modelldatenbank ist und onlyModelDb true ist.</exception>
        /// <exception cref="Evdania.Extran.Database.EvdaniaDatabaseException">Falls die Datei eine nicht näher spezifizierte Extension besitzt (kann von der Übergabe von .idbr oder .idbm herrühren.</exception>
        /// <returns>true wenn die Konvertierung erfolgreich war oder keine notwendig. false wenn ein Benutzer die Nachfrage für die Konvertierung abgelehnt hat.</returns>
        public bool UpdateToSqliteIfFirebird(string filePath, bool frageKonvertieren, bool onlyModelDb, bool createBackup = true)
        {
            // Empty paths and the .idbm and .idbr extensions, in any case, need no conversion. Any
            // extension other than .idbf throws. Declining the question returns false.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return true;
            }
            var ext = Path.GetExtension(filePath).ToLower();
            if (ext == ".idbm" || ext == ".idbr")
            {
                return true;
            }
            if (ext != ".idbf")
            {
                throw new EvdaniaDatabaseException(string.Format(Properties.Resources.NichtBekannteExtension, ext));
            }
            bool isModelDb = IsModelDatabase(filePath, EnumDbManagerType.Firebird);
            if (onlyModelDb && !isModelDb)
            {
                throw new EvdaniaDatabaseException(string.Format(Properties.Resources.KeineModelldatenbank, filePath), 4);
            }
            if (frageKonvertieren)
            {
                // For Gips the file name is shown as the message box caption, otherwise the
                // caption is empty.
                var prompt = IsGips ? Path.GetFileName(filePath) : string.Empty;
                var result = MessageBox.Show(IsGips ? Properties.Resources.FrageDatenbankKonvertierenGips : Properties.Resources.FrageDatenbankKonvertieren, prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    return false;
                }
            }
            ConvertDatabase(filePath, EnumDbManagerType.Firebird, EnumDbManagerType.SQLite, isModelDb, createBackup);
            return true;
        }

        protected abstract void ConvertDatabase(string databasePath, EnumDbManagerType sourceType, EnumDbManagerType targetType, bool isModelDatabase, bool createBackup = true);

        public void ConvertDatabase(string database, EnumDbManagerType quelle, EnumDbManagerType ziel, out bool isModelDatabase)
        {
            // Works out the database kind first and returns it through the out parameter; the
            // conversion then makes a backup by default.
            isModelDatabase = IsModelDatabase(database, quelle);
            ConvertDatabase(database, quelle, ziel, isModelDatabase);
        }

        /// <summary>
        /// Determines whether the database contains a database model.
        /// (EntitiesTable with attribute "Evdania$ProgInfo")
        /// </summary>
        /// <param name="databasePath">Pfad zur Datenbank</param>
        /// <param name="databaseType">Datenbankmanager Typ (Firebird/ Sqlite etc.)</param>
        /// <returns><c>true</c> falls die Datenbank ein Modell enthält, ansonsten <c>false</c>.</returns>
        public abstract bool IsModelDatabase(string databasePath, EnumDbManagerType databaseType);

        /// <summary>
        /// Gibt an, ob mindestens eine Instanz vom Typ <c>T</c> in diesem Systems vorhanden ist.
        /// </summary>
        /// <typeparam name="T">Der abzufragende Typ.</typeparam>
        /// <returns><c>true</c> falls mindestens ein Element vom Typ <c>T</c>Systems vorhanden ist, ansonsten <c>false</c>.</returns>
        public bool ContainsAny<T>()
        {
            // Any stops at the first entity of type T, including subclasses.
            return idEntity.Any(kvp => kvp.Value is T);
        }

        /// <summary>
        /// Wird augerufen, wenn Datenbanken zusammengeführt werden. Überschreibbare Methode.
        /// </summary>
        public abstract void OnHavingMerged(EvdaniaSystem other, bool update);

    }
}
