/*
 * Keeps StoffTW rows, each tying one TW object id to a set of concentration elements that
 * StoffTWElement stores under the StoffTW row id. Create registers a new STOFFTW id with
 * KosimSystem, adds the row and can seed its elements. The Read and Write overloads handle CSV,
 * binary and XML; when manager.Merge is set, the reads put rows into dsMerge instead of
 * dsKosimInventory. The check region keeps static settings that ReadCheck fills and the Check*
 * methods compare against. The merge region gives colliding merge ids new values, rewrites
 * references and then copies the merge rows into the inventory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Xml;

using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Stoffkonzentrationen für TW-Objekte eingeben
    /// </summary>
    public class StoffTW : KosimObjekt
    {
        /// <summary>
        /// Default element concentration used by both seeding Create overloads; the overload taking
        /// only a TW object id uses 150.0 for the AFS63 Stoffgroesse instead.
        /// </summary>
        internal const double STDTWCONCENTRATION = 600.0;

        public StoffTW()
            : base() { }

        /// <summary>
        /// Puts id and IDTWObjekt at 0 so each new row has defined values before the caller sets
        /// them; Create, every Read and WriteHeader call it first.
        /// </summary>
        private static void RowInit(ref KosimInventory.StoffTWRow row)
        {
            row.id = 0;
            row.IDTWObjekt = 0;
        }

        /// <summary>
        /// Returns true on the first row that the Where filter yields for the id, false if the
        /// table has no such row.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.StoffTWRow row
                 in manager.dsKosimInventory.StoffTW.Where(c => c.id == id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes a new id from KosimSystem for type STOFFTW and adds a row with IDTWObjekt left at
        /// 0 and no elements.
        /// </summary>
        public static int Create(ref InventoryManager manager)
        {
            int id = 0;
            KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.STOFFTW, out id);
            KosimInventory.StoffTWRow row = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
            StoffTW.RowInit(ref row);
            row.id = id;
            manager.dsKosimInventory.StoffTW.AddStoffTWRow(row);

            return id;
        }
        /// <summary>
        /// Uses TypVorschlagId.Regulaer and seeds one element per Stoffgroessen row. With three
        /// Stoffgroessen where one is named AFS63, the elements get 600.0, 600.0 and 150.0.
        /// </summary>
        public static int Create(ref InventoryManager manager, int idTWObjekt)
        {
            int id = 0;
            KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.STOFFTW, out id, TypVorschlagId.Regulaer);
            KosimInventory.StoffTWRow row = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
            StoffTW.RowInit(ref row);
            row.id = id;
            row.IDTWObjekt = idTWObjekt;
            manager.dsKosimInventory.StoffTW.AddStoffTWRow(row);

            foreach (KosimInventory.StoffgroessenRow srow in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                double concentration = STDTWCONCENTRATION;
                // Exact string match against the resource text, so any other name, including one
                // that differs only in case, keeps 600.0.
                if (srow.Bezeichnung.Equals(Evdania.Kosim.Data.Inventory.Properties.Resources.AFS63)) {
                    concentration = 150.0;
                }
                StoffTWElement.Create(ref manager, id, srow.id, concentration);
            }
            return id;
        }
        /// <summary>
        /// Uses TypVorschlagId.Vorbelegung and seeds a single element for the given Stoffgroesse at
        /// the default concentration.
        /// </summary>
        public static int Create(ref InventoryManager manager, int idTWObjekt, int idStoffgroesse)
        {
            int id = 0;
            KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.STOFFTW, out id, TypVorschlagId.Vorbelegung);
            KosimInventory.StoffTWRow row = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
            StoffTW.RowInit(ref row);
            row.id = id;
            row.IDTWObjekt = idTWObjekt;
            manager.dsKosimInventory.StoffTW.AddStoffTWRow(row);

            StoffTWElement.Create(ref manager, id, idStoffgroesse, STDTWCONCENTRATION);
            return id;
        }

        /// <summary>
        /// Removes every StoffTW row of the TW object, deleting each row's elements first by its
        /// id. The view shows only current rows, so after dView.Delete(0) the next match moves to
        /// index 0 and the loop ends when none remain.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idTWObjekt)
        {
            string filter = "IDTWObjekt= " + idTWObjekt.ToString();
            string sort = "";
            DataView dView;
            dView = new DataView(manager.dsKosimInventory.StoffTW, filter, sort, DataViewRowState.CurrentRows);
            while (dView.Count > 0)
            {
                int id = ((int)dView[0]["id"]);
                StoffTWElement.Delete(ref manager, id);
                dView.Delete(0);
            }
        }
        /// <summary>
        /// Looks only at the first StoffTW row of the TW object and removes its element for the
        /// given Stoffgroesse. The StoffTW row itself is kept.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idTWObjekt, int IDStoffgroesse)
        {
            string filter = "IDTWObjekt= " + idTWObjekt.ToString();
            string sort = "";
            DataView dView;
            dView = new DataView(manager.dsKosimInventory.StoffTW, filter, sort, DataViewRowState.CurrentRows);
            if (dView.Count > 0)
            {
                int id = ((int)dView[0]["id"]);
                StoffTWElement.Delete(ref manager, id, IDStoffgroesse);
            }
        }
        /// <summary>
        /// Linear scan by row id that returns null when nothing matches.
        /// </summary>
        public static KosimInventory.StoffTWRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.StoffTWRow row in manager.dsKosimInventory.StoffTW.Rows)
            {
                if (row.id == id) { return row; }
            }
            return null;
        }
        /// <summary>
        /// Returns the first row pointing at the TW object, or null; any further rows for the same
        /// object are not reached.
        /// </summary>
        public static KosimInventory.StoffTWRow GetByTWID(ref InventoryManager manager, int IDTWObjekt)
        {
            foreach (KosimInventory.StoffTWRow row in manager.dsKosimInventory.StoffTW.Rows)
            {
                if (row.IDTWObjekt == IDTWObjekt) { return row; }
            }
            return null;
        }

        /// <summary>
        /// Expects two ints (id, IDTWObjekt) followed by one element record per current
        /// Stoffgroessen row. The elements are read under row.id before the row itself is added to
        /// the table chosen by manager.Merge.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
        {
            KosimInventory.StoffTWRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
            }
            else
            {
                row = manager.dsMerge.StoffTW.NewStoffTWRow();
            }

            // Standardwerte
            StoffTW.RowInit(ref row);

            // Werte aus CSV lesen
            row.id = csv.ReadInt32();
            row.IDTWObjekt = csv.ReadInt32();

            // The element count comes from the current Stoffgroessen table, so it must match the
            // count used when the file was written, or the following records are read out of
            // place.
            for (int i = 0; i < Stoffgroessen.Count(ref manager); i++)
            {
                StoffTWElement.Read(ref manager, ref csv, row.id);
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffTW.AddStoffTWRow(row);
            }
            else
            {
                manager.dsMerge.StoffTW.AddStoffTWRow(row);
            }
        }
        /// <summary>
        /// Writes the optional headers once before any row. Each record then holds the resource
        /// identifier, id, IDTWObjekt and that row's elements. Every row is written, including rows
        /// whose TW object no longer exists.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            if (withHeader) {
                StoffTW.WriteHeader(ref manager, ref csv);
                StoffTWElement.WriteHeader(ref manager, ref csv);
            }

            string csvKennung = manager.rm.GetString("CSVKennungStoffTW");

            // Refreshes StoffTWElement's hash set before any element of this pass is written.
            StoffTWElement.UpdateStoffHashSet(manager);

            foreach (KosimInventory.StoffTWRow row in manager.dsKosimInventory.StoffTW.Rows)
            {
                csv.WriteString(csvKennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.IDTWObjekt);
                StoffTWElement.Write(ref manager, ref csv, withHeader, row.id);
            }
        }
        /// <summary>
        /// Treats the ids of ParametersatzTWAbflussspende and Einzeleinleiter rows as the valid TW
        /// objects. A StoffTW row pointing at any other id is logged and has its elements deleted.
        /// </summary>
        public static void DeleteOrphaned(InventoryManager manager) {

            HashSet<int> twIdHashSet = new HashSet<int>();
            foreach (var row in manager.dsKosimInventory.ParametersatzTWAbflussspende) {
                twIdHashSet.Add(row.id);
            }
            foreach (var row in manager.dsKosimInventory.Einzeleinleiter) {
                twIdHashSet.Add(row.id);
            }

            // Holds the ids of the rows to drop, because removing rows from the table inside the
            // foreach over that same table would break the enumeration.
            List<int> renegades = new List<int>();

            foreach (KosimInventory.StoffTWRow row in manager.dsKosimInventory.StoffTW) {
                if (!twIdHashSet.Contains(row.IDTWObjekt)) {
                    Evdania.IO.Logger.Log.Message(String.Format(Properties.Resources.LoescheStoffTWDatenDaNichtExist, row.IDTWObjekt));
                    renegades.Add(row.id);
                    // Elements are removed by the StoffTW row id; the row itself is removed
                    // after the loop.
                    StoffTWElement.Delete(ref manager, row.id);
                }
            }

            // The orphaned StoffTW rows are removed from the table once enumeration is done.
            foreach (int id in renegades) {
                // Each collected id is looked up again with Get to find its row.
                manager.dsKosimInventory.StoffTW.RemoveStoffTWRow(Get(ref manager, id));
            }
        }
        /// <summary>
        /// Builds a throwaway row only to read the type codes of its fields; the row is never
        /// added. For an int column the text becomes the localized name plus "_Int32".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            KosimInventory.StoffTWRow row = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
            StoffTW.RowInit(ref row);

            csv.WriteString("HEADER_StoffTW");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTWObjekt") + "_" + row.IDTWObjekt.GetTypeCode().ToString());
        }

        /// <summary>
        /// Same layout as the CSV read, but the element count per row is manager.countSG instead of
        /// the current Stoffgroessen count.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.StoffTWRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
            }
            else
            {
                row = manager.dsMerge.StoffTW.NewStoffTWRow();
            }

            // Standardwerte
            StoffTW.RowInit(ref row);

            // Werte aus BIN lesen
            row.id = bin.ReadInt32();
            row.IDTWObjekt = bin.ReadInt32();
            // If manager.countSG differs from the number of elements written per row, the stream
            // position drifts for every record after this one.
            for (int i = 0; i < manager.countSG; i++)
            {
                StoffTWElement.Read(ref manager, ref bin, row.id);
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffTW.AddStoffTWRow(row);
            }
            else
            {
                manager.dsMerge.StoffTW.AddStoffTWRow(row);
            }
        }
        /// <summary>
        /// Writes only rows whose IDTWObjekt is a known TW object, so orphaned rows are left out of
        /// the binary output. Each record is the int 118 followed by id, IDTWObjekt and the
        /// elements.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            Dictionary<int, string> twObjectDict = GetTwObjectDict(manager);

            foreach (KosimInventory.StoffTWRow row in manager.dsKosimInventory.StoffTW.Rows) {
                if (twObjectDict.ContainsKey(row.IDTWObjekt)) {
                    bin.Write(118);
                    bin.Write(row.id);
                    bin.Write(row.IDTWObjekt);
                    StoffTWElement.Write(ref manager, ref bin, row.id);
                }
            }
        }

        /// <summary>
        /// Maps TW object id to Bezeichnung from both tables. When an id is in both, the
        /// ParametersatzTWAbflussspende entry is kept and the Einzeleinleiter one is skipped.
        /// </summary>
        private static Dictionary<int, string> GetTwObjectDict(InventoryManager manager) {
            Dictionary<int, string> twObjectDict = new Dictionary<int, string>();
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow prow in manager.dsKosimInventory.ParametersatzTWAbflussspende) {
                if (!twObjectDict.ContainsKey(prow.id)) {
                    twObjectDict.Add(prow.id, prow.Bezeichnung);
                }
            }
            foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter) {
                if (!twObjectDict.ContainsKey(erow.id)) {
                        twObjectDict.Add(erow.id, erow.Bezeichnung);       
                }
            }
            return twObjectDict;
        }

        /// <summary>
        /// Takes id from the attribute, then reads nodes until the StoffTW end element. It handles
        /// IDTWObjekt and StoffTWElement children and skips all other elements. If the reader runs
        /// out first, the row is never added.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.StoffTWRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
            }
            else
            {
                row = manager.dsMerge.StoffTW.NewStoffTWRow();
            }

            // Standardwerte
            StoffTW.RowInit(ref row);

            // Attribute lesen
            row.id = XMLHelper.getAttributeInt32(tr, "id");

            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Names are compared ordinally with CompareTo, so the element names must
                        // match in case.
                        if (tr.Name.CompareTo("IDTWObjekt") == 0)
                        {
                            row.IDTWObjekt = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("StoffTWElement") == 0)
                        {
                            StoffTWElement.Read(ref manager, ref tr, row.id);
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("StoffTW") == 0)
                        {
                            if (!manager.Merge)
                            {
                                // Only outside merge mode is a KosimSystem entry created, and only
                                // if none exists for this id. Merge rows are added to dsMerge
                                // without registering.
                                KosimSystem.CreateIfNotExists(ref manager, Objekttyp.STOFFTW, row.id);
                                manager.dsKosimInventory.StoffTW.AddStoffTWRow(row);
                            }
                            else
                            {
                                manager.dsMerge.StoffTW.AddStoffTWRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Refreshes the element hash set, then writes one StoffTW element per row with the id
        /// attribute, an IDTWObjekt child and the nested elements. Unlike the binary write,
        /// orphaned rows are not filtered out.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            StoffTWElement.UpdateStoffHashSet(manager);
            
            foreach (KosimInventory.StoffTWRow row in
                manager.dsKosimInventory.StoffTW.Rows)
            {
                tw.WriteStartElement ("StoffTW");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("IDTWObjekt", row.IDTWObjekt.ToString());
                StoffTWElement.Write(ref manager, ref tw, row.id);
                tw.WriteEndElement();           // end StoffTW
            }
        }

        //  Prüfung
        #region Prüfung
        public static String chObjectCaption = "";
        /// <summary>
        /// Static check settings shared by all check calls; ReadCheck fills them and Check.Compare
        /// reads them.
        /// </summary>
        public static CheckReferenz chIDTWObjekt = new CheckReferenz();
        public static CheckInt32 chAnzahlElemente = new CheckInt32();

        /// <summary>
        /// Reads the object caption, then loads chIDTWObjekt from each Element node whose typ
        /// attribute equals the localized IDTWObjekt name. It returns at the first end element of
        /// any name.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            if (tr.GetAttribute("typ") ==
                                InventoryManager.chrm.GetString("IDTWObjekt"))
                            {
                                StoffTW.chIDTWObjekt.GetAttribute(ref tr);
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }
        /// <summary>
        /// Adds up the values returned by the IDTWObjekt and element-count checks for every row.
        /// The result of StoffTWElement.CheckAllElements is not included in the sum.
        /// </summary>
        public static int CheckAllElements(ref InventoryManager manager)
        {
            int result = 0;
            foreach (KosimInventory.StoffTWRow row
                in manager.dsKosimInventory.StoffTW.Rows)
            {
                // The caption used in the checks is the Bezeichnung of the referenced TW object,
                // not of the StoffTW row.
                string bez = KosimSystem.GetBezeichnung(ref manager, row.IDTWObjekt);
                result = result + StoffTW.CheckIDTWObjekt(
                    bez, row.IDTWObjekt, ProtokollKind.DataSet);
                result = result + StoffTW.CheckAnzahlTWElemente(
                    bez, row.id, ProtokollKind.DataSet, ref manager);
                StoffTWElement.CheckAllElements(
                    ref manager.dsKosimInventory, row.id, bez);
            }
            return result;
        }
        /// <summary>
        /// Compares the referenced TW object id against the chIDTWObjekt settings and returns
        /// Compare's result.
        /// </summary>
        public static int CheckIDTWObjekt(
            String bezeichnung, int idTWObjekt, ProtokollKind pK)
        {
            return Evdania.Kosim.Data.Inventory.Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTWObjekt"), idTWObjekt, chIDTWObjekt, pK);
        }
        /// <summary>
        /// Sets the expected value ro to the current Stoffgroessen count before comparing. With
        /// four Stoffgroessen and three stored elements, Compare sees 3 against an expected 4.
        /// </summary>
        public static int CheckAnzahlTWElemente(
            String bezeichnung, int id, ProtokollKind pK, ref InventoryManager manager)
        {
            StoffTW.chAnzahlElemente.ro = Stoffgroessen.Count(ref manager);
            int count = StoffTWElement.Count(ref manager, id);
            return Evdania.Kosim.Data.Inventory.Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("AnzahlElemente"), count, StoffTW.chAnzahlElemente, pK);
        }
        #endregion

        // Merge
        #region Merge
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // Selects by this row's own id, so at most the single row with that id is remapped.
            DataRow[] rows = myInventoryManager.dsKosimInventory.StoffTW.Select("id = '" + idObject.ToString() + "'");
            foreach (KosimInventory.StoffTWRow row in rows)
            {
                // Replaces the TW object reference with the binding CheckAndSetBinding returns,
                // then does the same for this row's elements.
                row.IDTWObjekt = myInventoryManager.CheckAndSetBinding(row.IDTWObjekt);
                StoffTWElement.RefreshBindingForMerge(ref myInventoryManager, row.id);
            }
        }

        /// <summary>
        /// Runs the element check-and-set for every StoffTW row that refers to the given TW object.
        /// </summary>
        internal static void CheckAndSetStoffTWElements(ref InventoryManager manager, int idObject)
        {
            DataRow[] StoffTWElementRows = manager.dsKosimInventory.StoffTW.Select("IDTWObjekt = '" + idObject.ToString() + "'");
            foreach (KosimInventory.StoffTWRow row in StoffTWElementRows)
            {
                StoffTWElement.CheckAndSetStoffTWElements(ref manager, row.id);
            }
        }

        /// <summary>
        /// For each merge row whose id already exists in KosimSystem, takes a free id and rewrites
        /// element and KosimSystem references. row.id is changed only afterwards, because the old
        /// id is needed to find those references.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // StoffTW --------------------
            foreach (KosimInventory.StoffTWRow row in manager.dsMerge.StoffTW.Rows)
            {
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    // Neue ID vergeben
                    int id = KosimSystem.GetFreeID_Merge(ref manager);
                    // ID in allen Tabellen ersetzen
                    UpdateRefereces_Merge(ref manager, row.id, id);
                    // id ebenfalls anpassen
                    row.id = id;
                }
            }
        }

        /// <summary>
        /// Marks the merge rows of the TW object as deleted; the inventory tables are not touched.
        /// </summary>
        internal static void Delete_Merge(ref InventoryManager myInventoryManager, int idTWObjekt)
        {
            string filter = "IDTWObjekt = " + idTWObjekt.ToString();
            DataRow[] rows = myInventoryManager.dsMerge.StoffTW.Select(filter);
            foreach (KosimInventory.StoffTWRow row in rows)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Passes the old and new StoffTW id to StoffTWElement and KosimSystem, so both point at
        /// the renumbered row.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            //StoffTW
            StoffTWElement.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge (ref manager, idOld, idNew);
        }

        /// <summary>
        /// Points merge rows at the new TW object id when that object was renumbered. Only rows in
        /// dsMerge are changed.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.StoffTWRow row in myInventoryManager.dsMerge.StoffTW.Rows)
            {
                if (row.IDTWObjekt == idOld)
                {
                    row.IDTWObjekt = idNew;
                }
            }

        }

        /// <summary>
        /// Copies each merge row into the inventory with its ItemArray, so the id stays as it is.
        /// The row's elements and KosimSystem entry are then carried over by that id.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.StoffTWRow row in manager.dsMerge.StoffTW.Rows)
            {
                KosimInventory.StoffTWRow row1 = manager.dsKosimInventory.StoffTW.NewStoffTWRow();
                row1.ItemArray = row.ItemArray;
                manager.dsKosimInventory.StoffTW.AddStoffTWRow(row1);
                //StoffTWElement
                StoffTWElement.ReadMergeInInventory(ref manager, row1.id);
                //Kosimsystem aktualisieren
                KosimSystem.ReadMergeInInventory(ref manager, row1.id);
            }
        }
        #endregion
    }
}
