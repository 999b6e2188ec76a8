/*
 * Keeps the StoffRW rows of an InventoryManager's dataset, each tying one runoff object
 * (IDRWObjekt) to its per-substance element rows, which StoffRWElement handles. Creating an entry
 * first gets an id through KosimSystem and then adds the row, and deleting removes the elements
 * before the row. The CSV, binary and XML readers build a row, read its elements in the same pass,
 * and add it to dsMerge when manager.Merge is set and to dsKosimInventory otherwise. The writers
 * emit each row followed by its elements. The merge helpers rewrite or drop references in dsMerge
 * and copy merge rows into the inventory, giving new ids to ids already taken.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Stoffparameter des Regenwetterabflusses eines Abflussobjekts (Parametersatz, Außengebiets-
    /// Teilfläche oder -Basisabfluss): ein Eintrag je Objekt, die Werte je Stoffgröße stehen in
    /// StoffRWElement. Gegenstück zu StoffTW.
    /// </summary>
    public class StoffRW : KosimObjekt
    {
        public StoffRW() { }

        /// <summary>
        /// Gives both columns 0 before the row is added. CreateRow and the readers then overwrite
        /// them, and WriteHeader needs set values so it can write their type codes.
        /// </summary>
        private static void RowInit(ref KosimInventory.StoffRWRow row)
        {
            row.id = 0;
            row.IDRWObjekt = 0;
        }

        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Scans every row. Matches only the entry id, not IDRWObjekt.
            return manager.dsKosimInventory.StoffRW.Any(r => r.id == id);
        }

        /// <summary>
        /// Legt einen leeren Eintrag an (ohne Abflussobjekt und Elemente; der Aufrufer ergänzt sie).
        /// </summary>
        public static int Create(ref InventoryManager manager)
        {
            // IDRWObjekt stays 0 and no elements are made, so the entry belongs to no runoff
            // object until the caller sets one.
            return CreateRow(ref manager, 0);
        }

        /// <summary>
        /// Legt den Eintrag des Abflussobjekts mit einem Element je Stoffgröße an.
        /// </summary>
        public static int Create(ref InventoryManager manager, int idRWObjekt)
        {
            int id = CreateRow(ref manager, idRWObjekt);
            // ToList takes a snapshot of the Stoffgroessen table first. With three substances this
            // makes three elements, all under the same entry id.
            foreach (KosimInventory.StoffgroessenRow stoff in manager.dsKosimInventory.Stoffgroessen.ToList())
                StoffRWElement.Create(ref manager, id, stoff.id, stoff.Bezeichnung);
            return id;
        }

        /// <summary>
        /// Legt den Eintrag des Abflussobjekts mit dem Element einer Stoffgröße an.
        /// </summary>
        public static int Create(ref InventoryManager manager, int idRWObjekt, int idStoffgroesse)
        {
            int id = CreateRow(ref manager, idRWObjekt);
            // Only one element is made, and its designation is looked up from the substance id.
            StoffRWElement.Create(ref manager, id, idStoffgroesse, Stoffgroessen.GetBezeichnung(ref manager, idStoffgroesse));
            return id;
        }

        private static int CreateRow(ref InventoryManager manager, int idRWObjekt)
        {
            int id;
            // The id comes from KosimSystem through out, so the system entry and this row share
            // one id. It must exist before the row is filled.
            KosimSystem.Create(ref manager, Objekttyp.STOFFRW, out id, TypVorschlagId.Regulaer);
            KosimInventory.StoffRWRow row = manager.dsKosimInventory.StoffRW.NewStoffRWRow();
            RowInit(ref row);
            row.id = id;
            row.IDRWObjekt = idRWObjekt;
            manager.dsKosimInventory.StoffRW.AddStoffRWRow(row);
            return id;
        }

        /// <summary>
        /// Löscht die Einträge des Abflussobjekts samt Elementen.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idRWObjekt)
        {
            // ToList copies the matches before the loop, so removing rows does not change the
            // sequence being walked. Every entry of the object is removed, and if there is none
            // nothing happens.
            foreach (KosimInventory.StoffRWRow row in manager.dsKosimInventory.StoffRW.Where(r => r.IDRWObjekt == idRWObjekt).ToList())
            {
                // The elements are deleted by entry id before the entry row itself, so no element
                // is left pointing at a removed entry.
                StoffRWElement.Delete(ref manager, row.id);
                manager.dsKosimInventory.StoffRW.RemoveStoffRWRow(row);
            }
        }

        /// <summary>
        /// Löscht das Element der Stoffgröße aus dem Eintrag des Abflussobjekts.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idRWObjekt, int idStoffgroesse)
        {
            // Only the first entry found is affected. Unlike the overload above, the entry row
            // itself is kept.
            KosimInventory.StoffRWRow row = GetByRWID(ref manager, idRWObjekt);
            if (row != null)
                StoffRWElement.Delete(ref manager, row.id, idStoffgroesse);
        }

        public static KosimInventory.StoffRWRow Get(ref InventoryManager manager, int id)
        {
            // Null when no row has this id.
            return manager.dsKosimInventory.StoffRW.FirstOrDefault(r => r.id == id);
        }

        /// <summary>
        /// Eintrag des Abflussobjekts (null, wenn es keinen gibt)
        /// </summary>
        public static KosimInventory.StoffRWRow GetByRWID(ref InventoryManager manager, int idRWObjekt)
        {
            // When several entries share a runoff object, the first one in table order is
            // returned.
            return manager.dsKosimInventory.StoffRW.FirstOrDefault(r => r.IDRWObjekt == idRWObjekt);
        }

        /// <summary>
        /// Setzt Abtrag und Konzentration der Stoffgröße (nach Bezeichnung) eines Abflussobjekts.
        /// </summary>
        public static void Modify(InventoryManager manager, int idRWObjekt, string stoffgroesse, int? iAbtrag, double? dCr = null)
        {
            KosimInventory.StoffRWRow row = GetByRWID(ref manager, idRWObjekt);
            // An id of 0 counts as an unknown designation. If either the entry or the substance is
            // missing, the call does nothing, and the nullable values pass through unchanged.
            int idStoff = Stoffgroessen.GetID(ref manager, stoffgroesse);
            if (row != null && idStoff != 0)
                StoffRWElement.Modify(manager, row.id, idStoff, iAbtrag, dCr);
        }

        /// <summary>
        /// Setzt die Konzentration der Stoffgröße (nach Bezeichnung) eines Abflussobjekts; false,
        /// wenn es kein solches Element gibt.
        /// </summary>
        public static bool ModifyConcentration(InventoryManager manager, int idRWObjekt, string stoffgroesse, double dConcentration)
        {
            KosimInventory.StoffRWRow row = GetByRWID(ref manager, idRWObjekt);
            int idStoff = Stoffgroessen.GetID(ref manager, stoffgroesse);
            // Returns false without calling StoffRWElement. Otherwise the element method's result
            // is passed on.
            if (row == null || idStoff == 0)
                return false;
            return StoffRWElement.ModifyConcentration(manager, row.id, idStoff, dConcentration);
        }

        /// <summary>
        /// Ergänzt die fehlenden Elemente des Abflussobjekts (legt den Eintrag an, wenn er fehlt).
        /// </summary>
        internal static void CheckAndSetStoffRWElements(ref InventoryManager manager, int idRWObjekt)
        {
            KosimInventory.StoffRWRow row = GetByRWID(ref manager, idRWObjekt);
            // With no entry, the all-substances Create builds it complete. With an entry, only the
            // missing elements are added.
            if (row == null)
                Create(ref manager, idRWObjekt);
            else
                StoffRWElement.CheckAndSetStoffRWElements(ref manager, row.id);
        }

        /// <summary>
        /// Für das Arbeitsblatt A102 müssen die von Flächen benutzten Parametersätze konstante
        /// Stoffparameter haben. feldname erhält die Bezeichnungen der Parametersätze mit
        /// benutzerdefinierten Stoffparametern; false, wenn es solche gibt.
        /// </summary>
        public static bool CheckVerwendeteParSaetzeKonstSF(InventoryManager manager, ref string feldname)
        {
            List<string> namen = new List<string>();
            // Holds the ids of parameter sets that any Flaeche references. The HashSet drops
            // duplicates and makes the lookup below constant time.
            HashSet<int> benutzt = new HashSet<int>(manager.dsKosimInventory.Flaeche.Select(f => f.IDParametersatzAbfluss));
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow par in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Where(p => benutzt.Contains(p.id)).ToList())
            {
                KosimInventory.StoffRWRow row = GetByRWID(ref manager, par.id);
                // Parameter sets without an entry are not reported.
                if (row == null)
                    continue;
                // Any stops at the first user-defined element, so each parameter set is named at
                // most once.
                if (manager.dsKosimInventory.StoffRWElement.Any(e => e.IDStoffRW == row.id && e.modus == (int)TypModusStoffRWElementKind.benutzerdefiniert))
                    namen.Add(par.Bezeichnung);
            }
            // feldname is always overwritten. For example, the sets "A" and "B" give "A, B" and
            // the method returns false, while no sets give an empty string and true.
            feldname = string.Join(", ", namen);
            return namen.Count == 0;
        }

        #region Dateien

        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The Merge flag picks the dataset that creates the row, and the row is added to that
            // same dataset at the end.
            KosimInventory.StoffRWRow row = manager.Merge ? manager.dsMerge.StoffRW.NewStoffRWRow() : manager.dsKosimInventory.StoffRW.NewStoffRWRow();
            RowInit(ref row);
            // Fields come in the order Write emits them: id, IDRWObjekt, then the elements, which
            // are read with row.id before the row is added.
            row.id = csv.ReadInt32();
            row.IDRWObjekt = csv.ReadInt32();
            // one element per substance follows on the same line
            for (int i = 0; i < Stoffgroessen.Count(ref manager); i++)
                StoffRWElement.Read(ref manager, ref csv, row.id);
            // The row is added only after all its elements have been read.
            if (!manager.Merge)
                manager.dsKosimInventory.StoffRW.AddStoffRWRow(row);
            else
                manager.dsMerge.StoffRW.AddStoffRWRow(row);
        }

        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                // WriteHeader ends its line, so the element header starts on a line of its own.
                WriteHeader(ref manager, ref csv);
                StoffRWElement.WriteHeader(ref manager, ref csv);
            }
            // The record marker comes from the resource manager, while the header marker is the
            // literal "HEADER_StoffRW".
            string kennung = manager.rm.GetString("CSVKennungStoffRW");
            // Called before any element is written, as in the XML writer. The binary writer does
            // not call it.
            StoffRWElement.UpdateStoffHashSet(manager);
            foreach (KosimInventory.StoffRWRow row in manager.dsKosimInventory.StoffRW.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.IDRWObjekt);
                // withHeader is passed to the element writer for each row.
                StoffRWElement.Write(ref manager, ref csv, withHeader, row.id);
            }
        }

        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.StoffRWRow row = manager.dsKosimInventory.StoffRW.NewStoffRWRow();
            RowInit(ref row);
            csv.WriteString("HEADER_StoffRW");
            // Each column caption is the resource text followed by "_" and the value's TypeCode.
            // For an int id this gives the id text plus "_Int32".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDRWObjekt") + "_" + row.IDRWObjekt.GetTypeCode().ToString());
            csv.NextLine();
        }

        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.StoffRWRow row = manager.Merge ? manager.dsMerge.StoffRW.NewStoffRWRow() : manager.dsKosimInventory.StoffRW.NewStoffRWRow();
            RowInit(ref row);
            // The type code that Write puts before each block is not read here. This reads only
            // the two ints that follow it.
            row.id = bin.ReadInt32();
            row.IDRWObjekt = bin.ReadInt32();
            // the writer pads every block to the number of substances
            for (int i = 0; i < manager.countSG; i++)
                StoffRWElement.Read(ref manager, ref bin, row.id);
            if (!manager.Merge)
                manager.dsKosimInventory.StoffRW.AddStoffRWRow(row);
            else
                manager.dsMerge.StoffRW.AddStoffRWRow(row);
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.StoffRWRow row in manager.dsKosimInventory.StoffRW.Rows)
            {
                // Each block starts with the STOFFRW type code, followed by id, IDRWObjekt and the
                // elements.
                bin.Write((int)Objekttyp.STOFFRW);
                bin.Write(row.id);
                bin.Write(row.IDRWObjekt);
                StoffRWElement.Write(ref manager, ref bin, row.id);
            }
        }

        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.StoffRWRow row = manager.Merge ? manager.dsMerge.StoffRW.NewStoffRWRow() : manager.dsKosimInventory.StoffRW.NewStoffRWRow();
            RowInit(ref row);
            // If the IDRWObjekt element is missing, the value keeps the 0 set by RowInit.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            // Reads until the closing StoffRW tag and skips elements with other names. If the
            // input ends first, the row is never added.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("IDRWObjekt") == 0)
                            row.IDRWObjekt = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("StoffRWElement") == 0)
                            StoffRWElement.Read(ref manager, ref tr, row.id);
                        break;
                    case XmlNodeType.EndElement:
                        // Only the closing StoffRW tag finishes the row. Other end tags, such as
                        // those of nested elements, are passed over.
                        if (tr.Name.CompareTo("StoffRW") == 0)
                        {
                            if (!manager.Merge)
                            {
                                // Only outside a merge does this make sure a system entry exists
                                // for the id. Merge rows get theirs in ReadMergeInInventory.
                                KosimSystem.CreateIfNotExists(ref manager, Objekttyp.STOFFRW, row.id);
                                manager.dsKosimInventory.StoffRW.AddStoffRWRow(row);
                            }
                            else
                                manager.dsMerge.StoffRW.AddStoffRWRow(row);
                            return;
                        }
                        break;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            StoffRWElement.UpdateStoffHashSet(manager);
            foreach (KosimInventory.StoffRWRow row in manager.dsKosimInventory.StoffRW.Rows)
            {
                tw.WriteStartElement("StoffRW");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("IDRWObjekt", row.IDRWObjekt.ToString());
                StoffRWElement.Write(ref manager, ref tw, row.id);
                tw.WriteEndElement();
            }
        }

        #endregion

        #region Prüfung

        /// <summary>
        /// Static state shared by every caller. Each ReadCheck call overwrites it.
        /// </summary>
        public static string chObjectCaption = "";
        public static CheckReferenz chIDRWObjekt = new CheckReferenz();

        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Only Element nodes whose typ attribute is IDRWObjekt are read, and the
                        // rest are ignored.
                        if (tr.Name.CompareTo("Element") == 0 && tr.GetAttribute("typ") == "IDRWObjekt")
                            chIDRWObjekt.GetAttribute(ref tr);
                        break;
                    case XmlNodeType.EndElement:
                        // Stops at the first end tag, whatever its name.
                        return;
                }
            }
        }

        #endregion

        #region Merge

        /// <summary>
        /// Einträge im Merge-Datensatz, deren Abflussobjekt idRWObjekt ist, werden verworfen.
        /// </summary>
        internal static void Delete_Merge(ref InventoryManager manager, int idRWObjekt)
        {
            foreach (KosimInventory.StoffRWRow row in manager.dsMerge.StoffRW.Where(r => r.IDRWObjekt == idRWObjekt).ToList())
            {
                // DataRow.Delete drops a row that is still in Added state at once and otherwise
                // marks it Deleted, unlike the Remove used in Delete. The elements go before their
                // entry.
                foreach (KosimInventory.StoffRWElementRow e in manager.dsMerge.StoffRWElement.Where(e => e.IDStoffRW == row.id).ToList())
                    e.Delete();
                row.Delete();
            }
        }

        /// <summary>
        /// Verweise auf ein Abflussobjekt mit neuer ID im Merge-Datensatz
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Changes only references in dsMerge; inventory rows keep their IDRWObjekt.
            foreach (KosimInventory.StoffRWRow row in manager.dsMerge.StoffRW.Rows)
            {
                if (row.IDRWObjekt == idOld)
                    row.IDRWObjekt = idNew;
            }
        }

        /// <summary>
        /// Übernimmt die Einträge (mit Elementen); kollidierende IDs erhalten eine neue.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.StoffRWRow row in manager.dsMerge.StoffRW.Rows)
            {
                // On a collision, the elements and the system entry are renumbered while they
                // still carry the old id, because they are found by that id, and only then is
                // row.id changed.
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    StoffRWElement.UpdateID_Merge(ref manager, row.id, idNew);
                    KosimSystem.UpdateID_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                }
                KosimInventory.StoffRWRow newRow = manager.dsKosimInventory.StoffRW.NewStoffRWRow();
                // ItemArray copies every column value, including an id that may just have been
                // renumbered.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.StoffRW.AddStoffRWRow(newRow);
                // The elements and system entry under the final id are taken over only after the
                // row is in the inventory.
                StoffRWElement.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion
    }
}
