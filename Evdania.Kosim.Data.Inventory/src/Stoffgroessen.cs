/*
 * Keeps the Stoffgroessen table of the inventory dataset held by an InventoryManager, using static
 * methods only. Create picks a name and default loads from how many rows already exist. Create and
 * Delete then add or remove a per-substance entry in every runoff set, outer-area entry,
 * dry-weather entry and special structure, so each substance stays present across those tables.
 * Lookups by position count in Rows order starting at 1, and reads go into dsMerge instead of the
 * main dataset while manager.Merge is set. ReadCheck fills the shared static fields
 * chObjectCaption and chBezeichnung, which CheckBezeichnung compares against, and
 * CheckAndSet_Merge maps merged ids onto existing ids by name.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

using Evdania.IO;
using Evdania.Kosim.Data;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Has no instance state; every member is static and works on the dataset passed in or on the
    /// manager from InventoryManager.Manager.
    /// </summary>
    public class Stoffgroessen : KosimObjekt
    {
        /// <summary>
        /// Caption of the object being compared, set by ReadCheck and passed to Check.Compare by
        /// CheckBezeichnung, so ReadCheck must run first for a meaningful comparison.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Filled by ReadCheck from an Element whose typ attribute is BezeichnungStoffgroesse, and
        /// shared by every later CheckBezeichnung call.
        /// </summary>
        public static CheckString chBezeichnung = new CheckString();

        public Stoffgroessen()
        {

        }

        #region Private interne Methoden
        /// <summary>
        /// Datenreihe (DataRow) auf Grundwerte setzen
        /// </summary>
        /// <param name="row">Datenreihe</param>
        static private void RowInit(ref KosimInventory.StoffgroessenRow row)
        {
            // Callers overwrite these values afterwards; WriteHeader relies on them being non-null
            // so that GetTypeCode can be read from each column.
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
        }
        #endregion Private interne Methoden

        #region Methoden für das DataSet "EinzugsgebietSonderbauwerk"
        /// <summary>
        /// Existenzprüfung
        /// </summary>
        /// <param name="manager">Daten</param>
        /// <param name="id">zu prüfende id</param>
        /// <returns>gibt zurück, ob Datensatz existiert</returns>
        static internal bool Exist(ref InventoryManager manager, int id)
        {
            // Only the id column is compared, so any number of matching rows gives true and none
            // gives false.
            if (manager.dsKosimInventory.Stoffgroessen.Where(c => c.id == id).Any())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Datenreihe einer Stoffgröße erzeugen
        /// </summary>
        /// <returns>gibt id der neuen Datenreihe zurück</returns>
        static public int Create(ref InventoryManager manager)
        {
            // The new id comes from KosimSystem before the row exists, so the same id is used for
            // the row and for every dependent entry made in CreateStoffRW.
            int id = 0;

            // KOSIM-Objekt erzeugen und id holen
            KosimSystem.Create(ref manager, Objekttyp.STOFFGROESSEN, out id);

            // neue Datenzeile erzeugen
            KosimInventory.StoffgroessenRow row = manager.dsKosimInventory.Stoffgroessen.NewStoffgroessenRow();

            // Defaultwerte setzen
            // für Stoffgröße 1-5 (CSB, AFS63, BSB, KN, Phosphor) Standardwerte zuweisen 
            double dStoffwirkung = 600;
            // These defaults, 600 and 0, stay in force for the first row and for every row after
            // the fifth, and both are passed on to CreateStoffRW.
            double dAbsetzwirkung = 0;
            RowInit(ref row);
            row.id = id;
            // The count is read before the new row is added, so it equals the position of the new
            // row minus one; with two rows present, for example, the new row gets Resources.BSB
            // and a load of 300.
            if (manager.dsKosimInventory.Stoffgroessen.Count == 0)
            {
                row.Bezeichnung = Evdania.Kosim.Data.Inventory.Properties.Resources.CSB;
            }
            else if (manager.dsKosimInventory.Stoffgroessen.Count == 1)
            {
                row.Bezeichnung = Evdania.Kosim.Data.Inventory.Properties.Resources.AFS63;
                dStoffwirkung = 150;
                dAbsetzwirkung = 0;
            }
            else if (manager.dsKosimInventory.Stoffgroessen.Count == 2)
            {
                row.Bezeichnung = Evdania.Kosim.Data.Inventory.Properties.Resources.BSB;
                dStoffwirkung = 300;
            }
            else if (manager.dsKosimInventory.Stoffgroessen.Count == 3)
            {
                row.Bezeichnung = Evdania.Kosim.Data.Inventory.Properties.Resources.KN;
                dStoffwirkung = 55;
            }
            else if (manager.dsKosimInventory.Stoffgroessen.Count == 4)
            {
                row.Bezeichnung = Evdania.Kosim.Data.Inventory.Properties.Resources.Phosphor;
                dStoffwirkung = 9;
            }
            else
            {
                // The name is the manager.rm text for key SG, a space and a number, starting at 3
                // and rising until IsUnique reports no row with that name; the name is assigned
                // before i is increased, so the first free number is the one kept.
                int i = 3;
                do
                {
                    row.Bezeichnung = manager.rm.GetString("SG") + " " + i.ToString();
                    i++;
                }
                while (!Evdania.Kosim.Data.Inventory.Stoffgroessen.IsUnique(ref manager, row.Bezeichnung));
            }

            // neue Datenzeile dem DataSet hinzufügen
            manager.dsKosimInventory.Stoffgroessen.AddStoffgroessenRow(row);

            // Bezeichnung ist immer neu, da id neu vergeben wird.
            // Daher muss nicht geprüft werden, ob der Datensatz bereits vorhanden ist.
            CreateStoffRW(ref manager, id, row.Bezeichnung, dStoffwirkung, dAbsetzwirkung);

            return id;
        }

        /// <summary>
        /// Indirekte Erzeugung aller Datenreihen für Tabellen, in denen Stoffe aufgeführt sind
        /// </summary>
        static public void CreateStoffRW(ref InventoryManager manager, int id, string stoffgroeszeBezeichnung,
            double dTWKonzentration = 600, double Absetzwirkung = 0)
        {
            // For each sealed-area parameter set, its StoffRW row is looked up by the set's id; if
            // there is none, StoffRW.Create makes it for the set and substance, otherwise only an
            // element for this substance is added, carrying the substance name.
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow rw in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                KosimInventory.StoffRWRow stRW = Evdania.Kosim.Data.Inventory.StoffRW.GetByRWID(ref manager, rw.id);
                if (stRW == null)
                    Evdania.Kosim.Data.Inventory.StoffRW.Create(ref manager, rw.id, id);
                else
                    Evdania.Kosim.Data.Inventory.StoffRWElement.Create(ref manager, stRW.id, id, stoffgroeszeBezeichnung);
            }
            // Same handling for the unsealed-area parameter sets, again passing the substance name
            // to the new element.
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow rw in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
            {
                KosimInventory.StoffRWRow stRW = Evdania.Kosim.Data.Inventory.StoffRW.GetByRWID(ref manager, rw.id);
                if (stRW == null)
                    Evdania.Kosim.Data.Inventory.StoffRW.Create(ref manager, rw.id, id);
                else
                    Evdania.Kosim.Data.Inventory.StoffRWElement.Create(ref manager, stRW.id, id, stoffgroeszeBezeichnung);
            }
            // Natural areas and the two outer-area tables below get elements with an empty name
            // instead of the substance name.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow rw in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                KosimInventory.StoffRWRow stRW = Evdania.Kosim.Data.Inventory.StoffRW.GetByRWID(ref manager, rw.id);
                if (stRW == null)
                    Evdania.Kosim.Data.Inventory.StoffRW.Create(ref manager, rw.id, id);
                else
                    Evdania.Kosim.Data.Inventory.StoffRWElement.Create(ref manager, stRW.id, id, "");
            }
            // Outer-area subareas: a StoffRW row is created when missing, otherwise an element for
            // the substance is added.
            foreach (KosimInventory.AussengebietTeilflaecheRow rw in manager.dsKosimInventory.AussengebietTeilflaeche.Rows)
            {
                KosimInventory.StoffRWRow stRW = Evdania.Kosim.Data.Inventory.StoffRW.GetByRWID(ref manager, rw.id);
                if (stRW == null)
                    Evdania.Kosim.Data.Inventory.StoffRW.Create(ref manager, rw.id, id);
                else
                    Evdania.Kosim.Data.Inventory.StoffRWElement.Create(ref manager, stRW.id, id, "");
            }
            // Outer-area base flows are handled like the subareas above.
            foreach (KosimInventory.AussengebietBasisabflussRow rw in manager.dsKosimInventory.AussengebietBasisabfluss.Rows)
            {
                KosimInventory.StoffRWRow stRW = Evdania.Kosim.Data.Inventory.StoffRW.GetByRWID(ref manager, rw.id);
                if (stRW == null)
                    Evdania.Kosim.Data.Inventory.StoffRW.Create(ref manager, rw.id, id);
                else
                    Evdania.Kosim.Data.Inventory.StoffRWElement.Create(ref manager, stRW.id, id, "");
            }
            // Dry-weather entries get dTWKonzentration only when a StoffTW row already exists;
            // when it is missing, StoffTW.Create receives just the two ids.
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow tw in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
            {
                KosimInventory.StoffTWRow stTW = Evdania.Kosim.Data.Inventory.StoffTW.GetByTWID(ref manager, tw.id);
                if (stTW == null)
                    Evdania.Kosim.Data.Inventory.StoffTW.Create(ref manager, tw.id, id);
                else
                    Evdania.Kosim.Data.Inventory.StoffTWElement.Create(ref manager, stTW.id, id, dTWKonzentration);
            }
            // Single dischargers use StoffTW like the dry-weather parameter sets, with the same
            // concentration rule.
            foreach (KosimInventory.EinzeleinleiterRow tw in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                KosimInventory.StoffTWRow stTW = Evdania.Kosim.Data.Inventory.StoffTW.GetByTWID(ref manager, tw.id);
                if (stTW == null)
                    Evdania.Kosim.Data.Inventory.StoffTW.Create(ref manager, tw.id, id);
                else
                    Evdania.Kosim.Data.Inventory.StoffTWElement.Create(ref manager, stTW.id, id, dTWKonzentration);
            }
            // Each stormwater treatment structure needs two parameter kinds, Abbauleistung and
            // Mindestkonzentration, and both start at 0 for the new substance, whether the parent
            // row is created or only an element is added.
            foreach (KosimInventory.RegenwasserbehandlungRow sbw in manager.dsKosimInventory.Regenwasserbehandlung.Rows)
            {
                KosimInventory.StoffparameterSBWRow stSBW = Evdania.Kosim.Data.Inventory.StoffparameterSBW.GetByIDObjekt(ref manager, sbw.id, TypStoffparameterSonderbauwerkKind.Abbauleistung);
                if (stSBW == null)
                    Evdania.Kosim.Data.Inventory.StoffparameterSBW.Create(ref manager, sbw.id, id, TypStoffparameterSonderbauwerkKind.Abbauleistung, 0.0f);
                else
                    Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Create(ref manager, stSBW.id, id, 0.0f);

                stSBW = Evdania.Kosim.Data.Inventory.StoffparameterSBW.GetByIDObjekt(ref manager, sbw.id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration);
                if (stSBW == null)
                    Evdania.Kosim.Data.Inventory.StoffparameterSBW.Create(ref manager, sbw.id, id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration, 0.0f);
                else
                    Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Create(ref manager, stSBW.id, id, 0.0f);
            }
            // Treatment plants get the same two parameter kinds, each with a start value of 0.
            foreach (KosimInventory.KlaeranlageRow sbw in manager.dsKosimInventory.Klaeranlage.Rows)
            {
                KosimInventory.StoffparameterSBWRow stSBW = Evdania.Kosim.Data.Inventory.StoffparameterSBW.GetByIDObjekt(ref manager, sbw.id, TypStoffparameterSonderbauwerkKind.Abbauleistung);
                if (stSBW == null)
                    Evdania.Kosim.Data.Inventory.StoffparameterSBW.Create(ref manager, sbw.id, id, TypStoffparameterSonderbauwerkKind.Abbauleistung, 0.0f);
                else
                    Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Create(ref manager, stSBW.id, id, 0.0f);

                stSBW = Evdania.Kosim.Data.Inventory.StoffparameterSBW.GetByIDObjekt(ref manager, sbw.id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration);
                if (stSBW == null)
                    Evdania.Kosim.Data.Inventory.StoffparameterSBW.Create(ref manager, sbw.id, id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration, 0.0f);
                else
                    Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Create(ref manager, stSBW.id, id, 0.0f);
            }
            // Combined-sewer structures carry only Absetzwirkung, and that one takes the caller's
            // value, which defaults to 0.
            foreach (KosimInventory.MischwasserbauwerkRow sbw in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                KosimInventory.StoffparameterSBWRow stSBW = Evdania.Kosim.Data.Inventory.StoffparameterSBW.GetByIDObjekt(ref manager, sbw.id, TypStoffparameterSonderbauwerkKind.Absetzwirkung);
                if (stSBW == null)
                    Evdania.Kosim.Data.Inventory.StoffparameterSBW.Create(ref manager, sbw.id, id, TypStoffparameterSonderbauwerkKind.Absetzwirkung, Absetzwirkung);
                else
                    Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Create(ref manager, stSBW.id, id, Absetzwirkung);
            }
        }

        static public void Delete(ref InventoryManager manager, int id)
        {
            // A missing id is tolerated: the table stays as it is, but the dependent entries below
            // are still removed for that id.
            KosimInventory.StoffgroessenRow row = Evdania.Kosim.Data.Inventory.Stoffgroessen.Get(ref manager, id);
            if (row != null)
                manager.dsKosimInventory.Stoffgroessen.RemoveStoffgroessenRow(row);

            // For each area and dry-weather parent row, the per-substance entry for this id is
            // removed through StoffRW.Delete or StoffTW.Delete.
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow rw in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
            {
                Evdania.Kosim.Data.Inventory.StoffRW.Delete(ref manager, rw.id, id);
            }
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow rw in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
            {
                Evdania.Kosim.Data.Inventory.StoffRW.Delete(ref manager, rw.id, id);
            }
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow rw in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                Evdania.Kosim.Data.Inventory.StoffRW.Delete(ref manager, rw.id, id);
            }
            foreach (KosimInventory.AussengebietTeilflaecheRow rw in manager.dsKosimInventory.AussengebietTeilflaeche.Rows)
            {
                Evdania.Kosim.Data.Inventory.StoffRW.Delete(ref manager, rw.id, id);
            }
            foreach (KosimInventory.AussengebietBasisabflussRow rw in manager.dsKosimInventory.AussengebietBasisabfluss.Rows)
            {
                Evdania.Kosim.Data.Inventory.StoffRW.Delete(ref manager, rw.id, id);
            }
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow tw in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
            {
                Evdania.Kosim.Data.Inventory.StoffTW.Delete(ref manager, tw.id, id);
            }
            foreach (KosimInventory.EinzeleinleiterRow tw in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                Evdania.Kosim.Data.Inventory.StoffTW.Delete(ref manager, tw.id, id);
            }
            // einzelnes Löschen des Stoffs nur, wenn auch wirklich Stoffgroessen vorhanden ist.
            // Sonst tritt ein Fehler beim Wiedereinlesen der Projektdatei auf.
            if (manager.dsKosimInventory.Stoffgroessen.Count > 0)
            {
                // Count is taken after the row was removed above, so deleting the only substance
                // leaves 0 and takes the branch that clears all structure parameters.
                Evdania.Kosim.Data.Inventory.StoffparameterSBW.Delete(ref manager, id);      
            }
            else
            {
                // wenn keine Stoffgroesse vorhanden ist, alle Stoffparameter des Sonderbauwerks löschen
                Evdania.Kosim.Data.Inventory.StoffparameterSBW.Delete(ref manager);
            }   
            // OptimierungParameters löschen, wenn Stoffgroesse gelöscht wird
            Evdania.Kosim.Data.Inventory.OptimierungParameter.StoffgroesseDeleted(ref manager);
        }

        /// <summary>
        /// Datenreihe holen
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>gibt die Datenreihe zurück</returns>
        static public KosimInventory.StoffgroessenRow Get(ref InventoryManager manager, int id)
        {
            // Linear scan returning the first row with a matching id, or null when none matches.
            foreach (KosimInventory.StoffgroessenRow p in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                if (p.id == id)
                    return p;
            }
            return null;
        }

        /// <summary>
        /// Bezeichnung holen
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>gibt Bezeichnung zurück</returns>
        static public string GetBezeichnung(ref InventoryManager manager, int id)
        {
            string filter = "id = " + id;
            string sort = "id";
            // The view shows only rows in the Added, ModifiedCurrent and Unchanged states, so a
            // row marked deleted yields null; with several matches, the first one after sorting by
            // id is returned.
            System.Data.DataView view = new DataView(manager.dsKosimInventory.Stoffgroessen, filter, sort, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);
            if (view.Count == 0)
                return null;
            else
                return (string)view[0]["Bezeichnung"];
        }

        /// <summary>
        /// Bezeichnung holen
        /// </summary>
        /// <param name="index">Index der Tabelle</param>
        /// <returns>gibt Bezeichnung zurück</returns>
        static public string GetBezeichnungByIndex(ref InventoryManager manager, int index)
        {
            // The position is 1-based: index 1 returns the first row, while 0, a negative number
            // or a number past the row count returns null.
            int i = 0;
            foreach (KosimInventory.StoffgroessenRow p in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                if (++i == index)
                    return p.Bezeichnung;
            }
            return null;
        }

        /// <summary>
        /// index-Wert zur Bezeichnung holen
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung</param>
        /// <returns>gibt Index zurück</returns>
        static public int GetIndex(ref InventoryManager manager, string bezeichnung)
        {
            // Returns the 1-based position of the first row whose name matches exactly under
            // ordinal string equality, or -1 when no row matches.
            int i = 0;
            foreach (KosimInventory.StoffgroessenRow p in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                i++;
                if (p.Bezeichnung == bezeichnung)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// id-Wert zur Bezeichnung holen
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung</param>
        /// <returns>gibt id zurück</returns>
        static public int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // die Stoffräume sind nicht sortiert, da sie durch auf- und absteigende 
            // numerierung nicht in eine Reihenfolge gebracht werden kann.
            // es folgt daher eine Sortierung
            KosimInventory.StoffgroessenRow[] pRows;
            // The filter follows the DataTable's own case rules, and the loop returns on its first
            // pass, so the result is the id of the first row after sorting by name; 0 means no
            // match, and CheckAndSet_Merge reads it that way.
            string strFilter = "Bezeichnung = '" + bezeichnung + "'";
            string strSort = "Bezeichnung";
            pRows = (KosimInventory.StoffgroessenRow[])manager.dsKosimInventory.Stoffgroessen.Select(strFilter, strSort, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);
            for (int k = 0; k < pRows.Length; k++)
            {
                return pRows[k].id;
            }
            return 0;
        }

        static public int GetIDCaseSens(ref InventoryManager manager, string bezeichnung)
        {
            // die Stoffräume sind nicht sortiert, da sie durch auf- und absteigende 
            // numerierung nicht in eine Reihenfolge gebracht werden kann.
            // es folgt daher eine Sortierung
            KosimInventory.StoffgroessenRow[] pRows;
            // Select may also return rows whose names differ only in letter case, depending on the
            // table's case setting.
            string strFilter = "Bezeichnung = '" + bezeichnung + "'";
            string strSort = "Bezeichnung";
            pRows = (KosimInventory.StoffgroessenRow[])manager.dsKosimInventory.Stoffgroessen.Select(strFilter, strSort, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);
            foreach (KosimInventory.StoffgroessenRow row in pRows)
            {
                // String.Compare with ignoreCase false keeps only an exact-case match, so with a
                // row named CSB, a search for csb returns 0.
                if (String.Compare(row.Bezeichnung, bezeichnung, false) == 0)
                {
                    return row.id;
                }
            }

            return 0;
        }

        /// <summary>
        /// id-Wert anhand der Reihenfolge holen
        /// </summary>
        /// <param name="reihenfolge">Nummer der Reihenfolge</param>
        /// <returns>gibt id zurück</returns>
        static public int GetID(ref InventoryManager manager, int reihenfolge)
        {
            // Counts rows from 1 in Rows order and returns the id at that position, or 0 when the
            // position is out of range.
            int i = 0;
            foreach (KosimInventory.StoffgroessenRow p in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                i++;
                if (i == reihenfolge)
                    return p.id;
            }
            return 0;
        }

        /// <summary>
        /// Stoffgroesse CSB vorhanden
        /// </summary>
        /// <returns>gibt TRUE / FALSE zurück</returns>
        static public bool CSBVorhanden(ref InventoryManager manager)
        {
            // Compares against the literal text CSB, case-sensitive, not against a resource
            // string.
            foreach (object row in manager.dsKosimInventory.Stoffgroessen.Rows)
                if (((KosimInventory.StoffgroessenRow)row).Bezeichnung.CompareTo("CSB") == 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Datenfeld 'Bezeichnung' eindeutig?
        /// </summary>
        /// <param name="bezeichnung">zu prüfende Bezeichnung</param>
        /// <returns>gibt zurück, ob eindeutig ist</returns>
        static public bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // True when no row in the Added, ModifiedCurrent or Unchanged state has this name,
            // after the name passes through CorrectFindStringName; the sort order has no effect on
            // the length that is tested.
            string filter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            if (manager.dsKosimInventory.Stoffgroessen.Select(filter, "Bezeichnung ASC", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged).Length == 0)
                return true;
            else
                return false;
        }

        static public bool IsUnique(ref KosimInventory dsKosimInventory, string bezeichnung)
        {
            // This overload works on a dataset directly and builds the filter from the name
            // exactly as given.
            string filter = "Bezeichnung = '" + bezeichnung + "'";
            if (dsKosimInventory.Stoffgroessen.Select(filter, "Bezeichnung ASC", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged).Length == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Anzahl der Datenreihen
        /// </summary>
        /// <returns>gibt Anzahl der Datenreihen zurück</returns>
        static public int Count(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Stoffgroessen.Rows.Count;
        }

        /// <summary>
        /// Prüfung ob CSB und AFS63 Gesetzt
        /// </summary>
        /// <returns>gibt true oder false zurück</returns>
        static public bool A102NamenGesetzt(ref InventoryManager manager)
        {
            // Both Select calls use the default row states, and the result is true only when each
            // resource name occurs at least once.
            KosimInventory.StoffgroessenRow[] CSBRows = (KosimInventory.StoffgroessenRow[])manager.dsKosimInventory.Stoffgroessen.Select(string.Format("Bezeichnung = '{0}'", Evdania.Kosim.Data.Inventory.Properties.Resources.CSB));
            KosimInventory.StoffgroessenRow[] AFS63Rows = (KosimInventory.StoffgroessenRow[])manager.dsKosimInventory.Stoffgroessen.Select(string.Format("Bezeichnung = '{0}'", Evdania.Kosim.Data.Inventory.Properties.Resources.AFS63));

            if (CSBRows.Length > 0 && AFS63Rows.Length > 0)
                return true;
            else
                return false;
        }

        static public bool GESIMAktiv(ref InventoryManager manager)
        {
            int i;
            String strtemp;

            // es muessen genau vier Stoffgroeszen vorhanden sein
            if (manager.dsKosimInventory.Stoffgroessen.Count < 4 || manager.dsKosimInventory.Stoffgroessen.Count > 4)
                return false;

            i = 0;
            foreach (KosimInventory.StoffgroessenRow row in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                // The checked column is Beschreibung, not Bezeichnung, and the four rows must
                // match the rm texts for keys CSB, BSB, KN and P in exactly that Rows order.
                strtemp = row.Beschreibung;
                switch (i++)
                {
                    default:
                        return false;

                    case 0:
                        if (strtemp != manager.rm.GetString("CSB"))
                            return false;
                        break;

                    case 1:
                        if (strtemp != manager.rm.GetString("BSB"))
                            return false;
                        break;

                    case 2:
                        if (strtemp != manager.rm.GetString("KN"))
                            return false;
                        break;

                    case 3:
                        if (strtemp != manager.rm.GetString("P"))
                            return false;
                        break;
                }
            }
            return true;
        }
        #endregion Methoden für das DataSet "EinzugsgebietSonderbauwerk"

        #region Dateien (Input- / Output-Funktionen)
        #region Text-Dateien

        #region einlesen
        /// <summary>
        /// The row is created from the same table it is later added to, the main dataset or dsMerge
        /// depending on manager.Merge.
        /// </summary>
        static public void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.StoffgroessenRow row = null;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Stoffgroessen.NewStoffgroessenRow();
            else
                row = manager.dsMerge.Stoffgroessen.NewStoffgroessenRow();
            RowInit(ref row);
            // The fields are read as id, Bezeichnung and Beschreibung; Write puts the identifier
            // before them, so the reader must already be past that identifier when Read is called.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();

            if (!manager.Merge)
                manager.dsKosimInventory.Stoffgroessen.AddStoffgroessenRow(row);
            else
                manager.dsMerge.Stoffgroessen.AddStoffgroessenRow(row);
        }
        #endregion einlesen

        #region schreiben
        static public void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header is optional, so a caller writing several blocks can emit it only once.
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // Each data line starts with the rm text for key CSVKennungStoffgroessen, followed by
            // the three columns.
            string Kennung = manager.rm.GetString("CSVKennungStoffgroessen");
            foreach (KosimInventory.StoffgroessenRow row in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                csv.WriteString(Kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.NextLine();
            }
        }

        static private void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A throwaway row that is never added to the table; it only supplies typed default
            // values for the header.
            KosimInventory.StoffgroessenRow row = manager.dsKosimInventory.Stoffgroessen.NewStoffgroessenRow();
            RowInit(ref row);

            csv.WriteString("HEADER_Stoffgroessen"); // Kennung für Stoffgroessen
            // Each header cell joins a localized column name with its type code, for example the
            // id column gives the rm text for id followed by _Int32.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.NextLine();
        }
        #endregion schreiben
        #endregion Text-Dateien

        #region BIN-Dateien

        #region einlesen
        static public void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.StoffgroessenRow row = null;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Stoffgroessen.NewStoffgroessenRow();
            else
                row = manager.dsMerge.Stoffgroessen.NewStoffgroessenRow();
            // countSG rises once for every row read, in normal and in merge mode alike.
            manager.countSG++;
            RowInit(ref row);
            // Write puts the object-type number before each record, so the reader must already be
            // past that number when Read is called.
            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            if (!manager.Merge)
                manager.dsKosimInventory.Stoffgroessen.AddStoffgroessenRow(row);
            else
                manager.dsMerge.Stoffgroessen.AddStoffgroessenRow(row);
        }
        #endregion einlesen

        #region schreiben
        static public void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            
                foreach (KosimInventory.StoffgroessenRow row in manager.dsKosimInventory.Stoffgroessen.Rows)
                {
                    // Each record is prefixed with the numeric value of Objekttyp.STOFFGROESSEN,
                    // followed by the id and both strings, the same order that Read expects.
                    bin.Write((int)Objekttyp.STOFFGROESSEN);
                    bin.Write(row.id);
                    bin.Write(row.Bezeichnung);
                    bin.Write(row.Beschreibung);
                }
            
        }
        #endregion schreiben

        #endregion BIN-Dateien

        #region XML-Dateien
        #region einlesen
        static public void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            KosimInventory.StoffgroessenRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Stoffgroessen.NewStoffgroessenRow();
            else
                row = manager.dsMerge.Stoffgroessen.NewStoffgroessenRow();

            RowInit(ref row);
            // The reader must be positioned on the Stoffgroessen start element, because the id is
            // read from its attribute before the loop moves on.
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");
            while (tr.Read())
            {
                String hs = String.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Child elements other than Bezeichnung and Beschreibung are ignored, and
                        // unchanged fields keep the RowInit values.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = Evdania.IO.XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = Evdania.IO.XMLHelper.getElementString(tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Only the closing Stoffgroessen tag finishes the record; end tags with
                        // other names are skipped, and if the input ends first, the row is never
                        // added.
                        if (tr.Name.CompareTo("Stoffgroessen") == 0)
                        {
                            if (!manager.Merge)
                            {
                                // In preset data, the stored id is replaced by a new one from
                                // KosimSystem, so a preset pollutant cannot collide with
                                // existing ids.
                                if (datenKind == DatenKind.Vorbelegung)
                                {
                                    int id = 0;
                                    KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.STOFFGROESSEN, out id);                                    
                                    row.id = id;
                                }
                                manager.dsKosimInventory.Stoffgroessen.AddStoffgroessenRow(row);
                            }
                            else if (manager.Merge)
                                manager.dsMerge.Stoffgroessen.AddStoffgroessenRow(row);
                            // Preset data also gets its dependent entries, created with an empty
                            // name and the default loads. This happens in merge mode too, using
                            // the id read from the file.
                            if (datenKind == DatenKind.Vorbelegung)
                                CreateStoffRW(ref manager, row.id, "");
                            // Returning here leaves the reader on the closing tag, so the caller
                            // continues with the next sibling.
                            return;
                        }
                        break;
                }
            }
        }
        #endregion einlesen

        #region schreiben
        static public void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            
                // Writes one Stoffgroessen element per row, with the id as an attribute and the
                // same child names that Read looks for.
                foreach (KosimInventory.StoffgroessenRow row in manager.dsKosimInventory.Stoffgroessen.Rows)
                {
                    tw.WriteStartElement("Stoffgroessen");
                    tw.WriteAttributeString("id", row.id.ToString());
                    tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                    tw.WriteElementString("Beschreibung", row.Beschreibung);
                    tw.WriteEndElement();
                }
            
        }
        #endregion schreiben
        #endregion XML-Dateien
        #endregion Dateien (Input- / Output-Funktionen)

        #region Check
        static public void ReadCheck(ref XmlTextReader tr)
        {
            // die linke Seite des Vergleichs mit den aktuellen Daten einlesen.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            // die rechte Seite des Vergleichs mit den aktuellen Daten einlesen.
            while (tr.Read())
            {
                // After the caption, Element nodes are scanned, and only one whose typ attribute
                // is BezeichnungStoffgroesse updates chBezeichnung.
                String hs = String.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            if (tr.GetAttribute("typ") == "BezeichnungStoffgroesse")
                            {
                                chBezeichnung.GetAttribute(ref tr);
                            }
                        }
                        break;

                    // The loop ends at the first end tag of any name, not only the enclosing one.
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        static public int CheckAllElements(ref KosimInventory invent)
        {
            int result = 0;

            // Each row's name is passed as both caption and value, and the returned counts are
            // added up; uniqueness is looked up in the dataset of InventoryManager.Manager, not in
            // invent.
            foreach (KosimInventory.StoffgroessenRow row in invent.Stoffgroessen)
            {
                result += CheckBezeichnung(row.Bezeichnung.ToString(), row.Bezeichnung, ProtokollKind.DataSet);
            }
            return result;
        }

        static public int CheckBezeichnung(string bezeichnung, string wert, ProtokollKind pK)
        {
            InventoryManager mgr = InventoryManager.Manager;

            // IsUnique runs once for CheckEindeutigkeit and again for Check.Compare, and both
            // calls see the table as it is now.
            mgr.CheckEindeutigkeit(Data.Inventory.Stoffgroessen.IsUnique(ref mgr, wert), mgr.dsKosimInventory.Stoffgroessen, wert);
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), wert, chBezeichnung,
                Data.Inventory.Stoffgroessen.IsUnique(ref mgr, wert), pK);
        }

        #region DataTableColumnChanging
        static internal void DataTableColumnChanging(ref InventoryManager manager)
        {   
            // Each call adds another subscription, so calling it twice would run the check twice
            // for every change.
            manager.dsKosimInventory.Stoffgroessen.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }
        static private void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // nur für die Prüfung, ob der geaenderte Wert in der Datenbank uebereinstimmt
            Check.checkInfo.Init();
            // checkInfo is reset for every column change, but only a change to Bezeichnung is
            // checked, with the old value as caption and the proposed value as the value to test.
            if (e.Column.ColumnName == "Bezeichnung")
            {
                // While ColumnChanging runs, the proposed name is not yet stored, so IsUnique
                // reports whether any row already carries that name.
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            }
        }
        #endregion DataTableColumnChanging

        #region merge
        internal static bool CheckAndSet_Merge(ref InventoryManager manager)
        {
            // The merge needs the same number of substances on both sides; otherwise Code_0001 is
            // reported and nothing is remapped.
            if (manager.dsKosimInventory.Stoffgroessen.Rows.Count != manager.dsMerge.Stoffgroessen.Rows.Count)
            {   // Anzahl stimmt nicht überein
                Exception e = new Exception("Code_0001");
                InventoryManager.MergeException(ref manager, e, "");
                return false;
            }
            foreach (KosimInventory.StoffgroessenRow row in manager.dsMerge.Stoffgroessen.Rows)
            {
                // id ermitteln, falls nicht "0" wird später Bezeichnung überprüft
                int id = Evdania.Kosim.Data.Inventory.Stoffgroessen.GetID(ref manager, row.Bezeichnung);
                // A merged name with no match in the main table, found through GetID and its table
                // case rules, stops the merge with Code_0002; rows handled earlier in the loop
                // keep their remapped ids.
                if (id == 0)
                {   //  Bezeichnung wurde nicht gefunden
                    Exception e = new Exception("Code_0002");
                    InventoryManager.MergeException(ref manager, e, row.Bezeichnung);
                    return false;
                }
                else // stimmt ID überein?
                    if (id != row.id)
                {   
                    // For example, a merged row with id 12 whose name has id 7 in the main table
                    // gets every element reference changed from 12 to 7 in the TW, RW and SBW
                    // element tables, and then takes id 7 itself.
                    Evdania.Kosim.Data.Inventory.StoffTWElement.UpdateID_Merge(ref manager, row.id, id);
                    Evdania.Kosim.Data.Inventory.StoffRWElement.UpdateID_Merge(ref manager, row.id, id);
                    Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.UpdateID_Merge(ref manager, row.id, id);
                    row.id = id;
                }
            }

            return true;
        }

        #endregion merge

        #endregion Check
    }
}
