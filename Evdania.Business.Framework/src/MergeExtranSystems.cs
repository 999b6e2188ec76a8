using System;
using System.Reflection;
using System.Collections.Generic;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Diese Klasse gleicht die Objekte eines Quellsystems mit einem Zielsystem ab.
    /// Je nach Option werden Objekte ergänzt, aktualisiert oder im Zielsystem gelöscht.
    /// </summary>
	public class MergeExtranSystems {
        private EvdaniaSystem m_sysQuelle;
        private EvdaniaSystem m_sysZiel;
        private Boolean m_bAppend;
        private Boolean m_bUpdate;
        private Boolean m_bDelete;
        private Boolean m_bOnlyNewer;
        private Boolean m_bOnlyEmptyFields;
        /// <summary>
        /// Set to true by default. The other options start as false until Start or the properties
        /// set them.
        /// </summary>
        private Boolean m_bAllowSetNull = true;
        private List<string> m_NoDelete = new List<string>();
        /// <summary>
        /// Types listed here are skipped in DoWork. Deletion is not affected by this list; it only
        /// honours m_NoDelete.
        /// </summary>
        private List<string> m_IgnoreList = new List<string>() {"RegenschreiberZuordnungDO", "GipsLineConfigurationDO", 
                                                                "GipsPointConfigurationDO", "GipsAreaConfigurationDO", 
                                                                "GipsLabelConfigurationDO","GipsLabelContentDO","GipsArrowConfigurationDO",
                                                                "GipsTextPropertiesDO","GipsFreistellungDO","GipsFreistellungsManagerDO","GipsColoringPartsDO",
                                                                "GipsLayerDO","GipsMassstabDO","GipsLaengsschnittConfigurationDO","GipsLaengsschnittDO","GipsLaengsschnittTeilDO"};

        /// <summary>
        /// Tabelle der verwendeten IDs (synchronisiert durch merge)
        /// </summary>
        public Dictionary<int, int> IdMappings;
        /// <summary>
        /// Wenn DontRecycle==true gesetzt, dann werden für jeden Eintrag einfach synthetische Einträge nachgezogen 
        /// und nicht das bestehende Objekt upgedated falls die Benennungen identisch sind. Parameterwerte des 
        /// nachzuziehenden Objektes (soweit gleichen Typs) werden mit dem erzeugten Synthetischen identisch gesetzt.
        /// </summary>
        public Boolean DontRecycle { set; get; }
        /// <summary>
        /// Das Flag MergeValidation setzt gewisse Validationen beim Mergen ab. Es soll immer
        /// gesetzt werden, wenn Systeme gemerged werden im Kontext des Gips. Der Grund dafür
        /// liegt darin, dass im Gips Validationen aktuell nicht erwünscht sind, da das Ergebnis
        /// im Gips gesehen werden soll.
        /// </summary>
        public Boolean MergeValidation { set; get; }

        /// <summary>
        /// Typnamen, deren Objekte beim Synchronisieren nicht gelöscht werden dürfen
        /// </summary>
        public List<string> NoDelete {
            get { return m_NoDelete; }
        }

        /// <summary>
        /// Richtzuordnung beim Synchroniseren der Systeme.
        /// </summary>
        /// <param name="systemQuelle">Ausgangssystem</param>
        /// <param name="systemZiel">Zielsystem</param>
        public MergeExtranSystems(EvdaniaSystem systemQuelle, EvdaniaSystem systemZiel) {
            // Defaults: matching objects are updated rather than replaced by new ones, and
            // validator merging is active.
            DontRecycle = false;
            MergeValidation = true;
            m_sysQuelle = systemQuelle;
            m_sysZiel = systemZiel;
            IdMappings = new Dictionary<int, int>();
        }

        /// <summary>
        /// Synchronisierungsstart
        /// </summary>
        /// <param name="option">Mergeoption </param>
        /// <param name="bOnlyEmptyFields">Nur leere Felder werden synchronisiert!</param>
        public void Start(EMergeOption option, Boolean bOnlyEmptyFields) {
            // Start only ever switches flags on. An Append or Update flag already set through a
            // property stays true whatever option is passed.
            if(option == EMergeOption.AppendOnly || option == EMergeOption.UpdateAppend) {
                m_bAppend = true;
            }
            if(option == EMergeOption.UpdateOnly || option == EMergeOption.UpdateAppend) {
                m_bUpdate = true;
            }
            if(bOnlyEmptyFields) {
                m_bOnlyEmptyFields = true;
            }
            // Deletion runs before DoWork, so objects appended during this merge are never removed
            // in the same run.
            if(m_bDelete) {
                DeletNotExisting();
            }

            DoWork();
        }

        private void DeletNotExisting() {
            List<BusinessEntity> zuLoeschendeEntities = new List<BusinessEntity>();
            m_sysZiel.DoValidation = false;
            foreach(Assembly assembly in EvdaniaSystem.AssembliesWithDatabaseAttributes()) {
                foreach(Type type in assembly.GetTypes()) {
                    // nur im Assembly vorhandenen DBModelle werden hier bearbeitet.
                    if(type.IsClass && !type.IsAbstract && type.GetCustomAttributes(typeof(DBModelAttribute), false).Length != 0 &&
                        !m_NoDelete.Contains(type.Name)) {
                        // The instance is only used to test whether the type derives from
                        // BusinessEntity. The type needs a public parameterless constructor,
                        // otherwise Activator throws.
                        object newEntity = Activator.CreateInstance(type);
                        if(newEntity is BusinessEntity) {
                            // Liste der zuzuordnenden Instanzen
                            List<IBusinessEntity> listVon = m_sysQuelle.GetList(type.Name);
                            // Liste der zu verarbeitenden Instanzen
                            List<IBusinessEntity> listNach = m_sysZiel.GetList(type.Name);

                            // If the source holds no object of this type, every target object of
                            // the type is deleted in one range.
                            if(listVon.Count == 0 && listNach.Count > 0) {
                                // löscht den gesamten Range aus der Datenbank
                                m_sysZiel.DeleteRange(listNach);
                            }
                            else if(listNach.Count > 0) {
                                foreach(BusinessEntity eNeu in listNach) {
                                    // Matching here uses Name, whereas DoWork matches on
                                    // MergeName.
                                    if(listVon.Find(e => e.Name == eNeu.Name) == null) {
                                        // nur die nicht mehr vorhandenen connatinen werden einzeln gelöscht.
                                        zuLoeschendeEntities.Add(eNeu);
                                    }
                                }
                                if(zuLoeschendeEntities.Count > 0) {
                                    m_sysZiel.DeleteRange(zuLoeschendeEntities);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Liefert wahr wenn der ClassName in der Ignore_List vorkommt
        /// </summary>
        /// <param name="strClassName">ClassName</param>
        /// <returns>In Ignore_List</returns>
        private bool InIgnoreList(string strClassName) {
            return m_IgnoreList.Contains(strClassName);
        }

        private void DoWork() {
            
            // in der Validation im Zielsystem werden die Referenzen mit geändert. In der Quelle
            // nicht. Also würden sich unterschiedliche Ergebnisse in den Validatoren bei Updates/
            // Ergänzen durch Updates mit unterschiedlichen IDs ergeben. Das will man aber nicht
            m_sysZiel.DoValidation = false;

            // The validators are prepared before any entity is touched. MergeRest runs afterwards
            // in every case, and EndMerge only when this flag is set.
            if(MergeValidation) {
                m_sysZiel.Validator.PrepareMerge(m_sysQuelle.Validator);
            }

            // Liste der geänderten Entities (kann ausserhalb der Schleife sein).
            List<BusinessEntity> listeGeaenderterEntities = new List<BusinessEntity>();
            // Alle Business Klassen durchgehen um dynamisch alle Werte zuzuweisen
            foreach(Assembly assembly in EvdaniaSystem.AssembliesWithDatabaseAttributes()) {
                foreach(Type type in assembly.GetTypes()) {
                    bool bAppend = m_bAppend;
                    bool bUpdate = m_bUpdate;
                    // VariablenDO is always appended and never updated through bUpdate, whatever
                    // option was chosen.
                    if(type.Name == "VariablenDO") {
                        // Variablen werden immer ergänzt
                        bAppend = true;
                        bUpdate = false;
                    }

                    // Check, ob Klassenname in IgnoreList vorkommt. Dann wird die Klasse nicht abgeglichen.
                    bool inIgnoreList = InIgnoreList(type.Name);

                    if(type.IsClass && !type.IsAbstract && !inIgnoreList) {
                        // Attribute Klasse testen nur alle Klassen mit der Attribut 'DBModel' werden bearbeitet
                        object[] attributes = type.GetCustomAttributes(typeof(DBModelAttribute), false);
                        if(attributes.Length > 0) {
                            object newEntity = Activator.CreateInstance(type);
                            if(newEntity is BusinessEntity) {
                                // Liste der zuzuordnenden Instanzen
                                List<IBusinessEntity> listVon = m_sysQuelle.GetList(type.Name);
                                if(listVon.Count > 0) {
                                    // Hier wird eine Sonderbehandlung vorgenommen um die Systeme schneller zu mergen
                                    Dictionary<String, IBusinessEntity> dictNach = new Dictionary<string, IBusinessEntity>();

                                    // Objekte im Zielsystem
                                    foreach(IBusinessEntity be in m_sysZiel.GetList(type.Name)) {
                                        // When several target objects share a MergeName, only the
                                        // first one can receive updates.
                                        if(!dictNach.ContainsKey(be.MergeName)) {
                                            dictNach.Add(be.MergeName, be);
                                        }
                                    }

                                    foreach(BusinessEntity eV in listVon) {
                                        IBusinessEntity eN = null;
                                        // ein eventuell vorhandenes gleichnamiges Objekt im Zielsystem holen
                                        dictNach.TryGetValue(eV.MergeName, out eN);
                                        if(eN != null) {
                                            // Update mit dem Zielobjekt durchführen (Update Quell in Zielobjekt) -> nur bei gleichem TYP
                                            if(eN is IVariable) {
                                                // Variablen werden immer ergänzt
                                                if(string.IsNullOrEmpty(((IVariable)eN).Inhalt)) {
                                                    (eN as BusinessEntity).Merge(eV, m_bOnlyEmptyFields, m_bOnlyNewer, m_bAllowSetNull, MergeValidation);
                                                    listeGeaenderterEntities.Add(eN as BusinessEntity);
                                                }
                                            }
                                            else if(bUpdate) {
                                                (eN as BusinessEntity).Merge(eV, m_bOnlyEmptyFields, m_bOnlyNewer, m_bAllowSetNull, MergeValidation);
                                                listeGeaenderterEntities.Add(eN as BusinessEntity);
                                            }
                                        }
                                        else if(DontRecycle && bAppend) {
                                            // prinzipiell immer ein neues anlegen 
                                            eN = Activator.CreateInstance(type) as BusinessEntity;
                                            if(eN != null) {
                                                // The entity is added to the target first, then
                                                // bound to the system and named, and only after that
                                                // merged. The Merge call receives the bound entity.
                                                m_sysZiel.Add(eN);
                                                eN.EvdaniaSystem = m_sysZiel;
                                                eN.Name = eV.Name;
                                                // Hier kommt der entscheidende Unterschied, wir wollen
                                                // die Quelldaten einfach überstimmen sofern beim Source
                                                // überhaupt Felder belegt sind
                                                (eN as BusinessEntity).Merge(eV, m_bOnlyEmptyFields, false, m_bAllowSetNull, MergeValidation);
                                            }
                                        }
                                        else if(bAppend) {
                                            // Sonderfall Hystem Parametersatz und Extran Parametersätze
                                            if(eV.GetType().Name == "HystemParametersatzDO" || eV.GetType().Name == "HysParParametersatzDO" ||
                                                eV.GetType().Name == "ExtranParametersatzDO" || eV.GetType().Name == "LangzeitParametersatzDO")
                                            {
                                                // Neue Entity erzeugen
                                                eN = Activator.CreateInstance(type) as BusinessEntity;
                                                if(eN != null) {
                                                    m_sysZiel.Add(eN);
                                                    eN.EvdaniaSystem = m_sysZiel;
                                                    eN.Name = eV.Name; // Das muss gemacht werden, ansonsten gibt 
                                                    // es bei OBKA Datenbanken Probleme mit fremden Schlüsselbeziehungen
                                                    // da die IndexNr der OBKA Parametersätze sehr hoch liegt und 
                                                    // der IndexGenertor im Zielsytem noch nicht auf identischen Wert vorgestellt ist.

                                                    // Hier kommt der entscheidende Unterschied, wir wollen
                                                    // die Quelldaten einfach überstimmen sofern beim Source
                                                    // überhaupt Felder belegt sind
                                                    (eN as BusinessEntity).Merge(eV, m_bOnlyEmptyFields, false, m_bAllowSetNull, MergeValidation);
                                                }
                                            }
                                            else {
                                                // ansonsten einfach einfügen (mit Beachtung der IDs)
                                                m_sysZiel.AddByMerge(eV);
                                                // eN stays null in this branch, so no IdMappings
                                                // entry is recorded for objects added this way.
                                                // Registering the MergeName makes a later source
                                                // object with the same name take the update path.
                                                dictNach.Add(eV.MergeName, eV);
                                            }
                                        }

                                        // The map goes from target Id to source Id. If a target Id
                                        // occurs again, the first mapping recorded is kept.
                                        if(eN != null && eV != null) {
                                            // Tabelle der durchgeführten IdMappings von Quell- und Zielsystem
                                            // notieren
                                            if(!IdMappings.ContainsKey(eN.Id)) {
                                                IdMappings.Add(eN.Id, eV.Id);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }// ende äußere foreach

            // validation
            m_sysZiel.Validator.MergeRest(m_sysQuelle.Validator);
            if(MergeValidation) {
                m_sysZiel.Validator.EndMerge();
            }

            // Update der Referenzen zwischen den Objekt-Referenzen im Zielsystem
            foreach(BusinessEntity ent in listeGeaenderterEntities) {
                // References are refreshed only for entities changed by Merge, and only after the
                // validators have finished merging.
                UpdateReferences(ent);
            }

            // Notification aller Komponenten der Systeme
            m_sysZiel.OnHavingMerged(m_sysQuelle, m_bUpdate);
            // An existing project name in the target is kept. The source name is copied only when
            // the target's name is empty.
            if(String.IsNullOrEmpty(m_sysZiel.Projektbezeichnung)) {
                m_sysZiel.Projektbezeichnung = m_sysQuelle.Projektbezeichnung;
            }
            // Validation stays off throughout the merge and is switched back on only here, just
            // before the reference check and the full validation.
            m_sysZiel.DoValidation = true;
            m_sysZiel.CheckAllReferences();
            // Objekte im System ohne Ref automatisch neu validieren
            m_sysZiel.ValidateAll();
        }


        // Referenzen auf neue IDs Mappen für alle Objekte im Zielsystem die in der
        // Liste gefunden wurden
        private void UpdateReferences(BusinessEntity ent) {
            // Objekte im Zielsystem bearbeiten
            PropertyInfo[] properties = ent.GetType().GetProperties();
            // For each readable and writable property ending in "Ref", the property without that
            // suffix is written back with its own value, so its setter runs again. For example,
            // "KnotenRef" causes "Knoten" to be reassigned.
            for(int i = 0; i < properties.Length; i++) {
                // Alle Referenzfelder bearbeiten
                if(properties[i].CanWrite && properties[i].CanRead &&
                    properties[i].Name.Length > 3 && properties[i].Name.Substring(properties[i].Name.Length - 3) == "Ref") {
                    // Neue Nummer extrahieren über Cached-Objekte
                    int nPos = GetIndexOfProperty(properties, properties[i].Name.Substring(0, properties[i].Name.Length - 3));
                    // A Ref property without a matching base property is left unchanged.
                    if(nPos >= 0) {
                        object objVal = properties[nPos].GetValue(ent, null);
                        properties[nPos].SetValue(ent, objVal, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first readable and writable property with exactly this name, or
        /// -1 if none exists.
        /// </summary>
        private int GetIndexOfProperty(PropertyInfo[] propertyInfo, String strName) {
            for(int i = 0; i < propertyInfo.Length; i++) {
                if(propertyInfo[i].CanWrite && propertyInfo[i].CanRead && propertyInfo[i].Name == strName) {
                    return i;
                }
            }
            return -1;
        }

        #region --- Properties ---

        /// <summary>
        /// Entity über gleichnamiges einfügen bzw. (Options überschreiben).
        /// </summary>
        public bool Update {
            get { return m_bUpdate; }
            set { m_bUpdate = value; }
        }

        /// <summary>
        /// Entity einfach einfügen, keine gleichen Namen führen.
        /// </summary>
        public bool Append {
            get { return m_bAppend; }
            set { m_bAppend = value; }
        }

        /// <summary>
        /// Im Zielsystem vorhandene Einträge, die im Quellsystem nicht vorkommen, werden gelöscht
        /// </summary>
        public bool Delete {
            get { return m_bDelete; }
            set { m_bDelete = value; }
        }

        /// <summary>
        /// Nur Felder mit neueren Datum werden aktualisiert.
        /// </summary>
        public bool OnlyNewer {
            get { return m_bOnlyNewer; }
            set { m_bOnlyNewer = value; }
        }

        /// <summary>
        /// Im Zielsystem Felder die leer sind einfüllen, der Rest nicht.
        /// </summary>
        public bool OnlyEmptyFields {
            get { return m_bOnlyEmptyFields; }
            set { m_bOnlyEmptyFields = value; }
        }

        /// <summary>
        /// Gibt an ob Felder im Zielsystem null werden können oder ob existierende Werte IMMER 
        /// überschrieben werden sollen.
        /// Bitte mit Vorsicht verwenden, in der Regel wird dieses Flag immer auf true stehen.
        /// </summary>
        public bool AllowSetNull {
            get { return m_bAllowSetNull; }
            set { m_bAllowSetNull = value; }
        }
        #endregion

    } // END class
}
