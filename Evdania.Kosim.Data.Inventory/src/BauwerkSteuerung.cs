/*
 * Keeps the BauwerkSteuerung rows of the inventory dataset, each linking an IDBauwerk to an
 * IDGesteuertDurch for one steuerungsziel, and for the first Create overload and for Delete also
 * the matching Kennlinie of that Bauwerk. Rows get their ID from KosimSystem and are found by the
 * pair IDBauwerk and steuerungsziel through DataView filters. They are read and written as CSV,
 * binary or XML in one fixed field order. When manager.Merge is set, the readers fill dsMerge
 * instead; CheckAndSet_Merge then renumbers clashing IDs and ReadMergeInInventory copies the rows
 * into the main inventory.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Linq;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /******************************************************************************/
    public class BauwerkSteuerung : KosimObjekt
    {
        public const String CSBZulaufkonzentration = "[CSB-Zulaufkonzentration]";
        public const Int32 IDCSBZulaufkonzentration = 999999;

        /// <summary>
        /// Relation code passed as ziel to GetIDGesteuertDurch/SetIDGesteuertDurch; Keine is the
        /// plain control with no particular target (ziel 0).
        /// </summary>
        public enum HilfsrelationCode
        {
            Keine = 0
        }

        #region BauwerkSteuerung Create, RowInit, Exist, Delete, Get, IsCreated

        /// <summary>
        /// Registers a new system object to get its id, adds a row for the given Bauwerk, type and
        /// target, and then creates the characteristic curve for that target. Calling it twice for
        /// the same Bauwerk and ziel adds a second row; IsCreated can be used to test for an
        /// existing row first.
        /// </summary>
        public static Int32 Create(ref InventoryManager manager, Int32 IDBauwerk, BauwerkSteuerungKind typ, Int32 ziel)
        {
            Int32 id;
            KosimSystem.Create(ref manager, Objekttyp.BAUWERKSTEUERUNG, out id);

            KosimInventory.BauwerkSteuerungRow row = manager.dsKosimInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
            // RowInit fills every column before the real values are set, so no column stays
            // DBNull; reading a DBNull column through a typed row property would throw.
            RowInit(ref row);

            row.id = id;
            row.IDBauwerk = IDBauwerk;
            row.steuerungsziel = ziel;
            row.steuerungstyp = (Int32)typ;
            manager.dsKosimInventory.BauwerkSteuerung.AddBauwerkSteuerungRow(row);

            KennlinienartKind kennlinienart = KennlinienartKind.SteuerungDrossel;

            // Only ziel 1 selects the Drossel2 curve; ziel 0, 2 or any other value falls to the
            // plain Drossel curve. Delete uses the same rule, so it removes the curve this
            // created.
            if (ziel == 1)
            {
                kennlinienart = KennlinienartKind.SteuerungDrossel2;
            }
            else
            {
                kennlinienart = KennlinienartKind.SteuerungDrossel;
            }

            Kennlinie.Create(ref manager, IDBauwerk, kennlinienart);
            return (id);
        }

        /// <summary>
        /// Unlike the other overload, this one stores the controlling object directly, always with
        /// type and target 0, and creates no Kennlinie.
        /// </summary>
        public static Int32 Create(ref InventoryManager manager, Int32 idBauwerk, Int32 idGesteuertDurch)
        {
            Int32 id;
            KosimSystem.Create(ref manager, Objekttyp.BAUWERKSTEUERUNG, out id);

            KosimInventory.BauwerkSteuerungRow row = manager.dsKosimInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
            RowInit(ref row);

            row.id = id;
            row.IDBauwerk = idBauwerk;
            row.IDGesteuertDurch = idGesteuertDurch;
            row.steuerungsziel = 0;
            row.steuerungstyp = 0;

            manager.dsKosimInventory.BauwerkSteuerung.AddBauwerkSteuerungRow(row);

            return (id);
        }
        
        
        /// <summary>
        /// Zeroes all five columns; used by every creation and read path so a field missing from
        /// the input stays 0 rather than DBNull.
        /// </summary>
        private static void RowInit(ref KosimInventory.BauwerkSteuerungRow row)
        {
            row.id = 0;
            row.steuerungstyp = 0;
            row.steuerungsziel = 0;
            row.IDBauwerk = 0;
            row.IDGesteuertDurch = 0;
        }

        /// <summary>
        /// Returns true as soon as the first row with this id is found, false for an empty table or
        /// no match.
        /// </summary>
        internal static Boolean Exist(ref InventoryManager manager, Int32 id)
        {
            foreach (KosimInventory.BauwerkSteuerungRow row in manager.dsKosimInventory.BauwerkSteuerung.Where(c => c.id == id))
            {
                return (true);
            }
            return (false);
        }
        
        /// <summary>
        /// Removes every row for this Bauwerk and target, not just the first; for each one it
        /// deletes the target's curve, the system entry and then the row itself.
        /// </summary>
        public static void Delete(ref InventoryManager manager, Int32 IDBauwerk, Int32 ziel)
        {
            String filter = "IDBauwerk = " + IDBauwerk.ToString() + " AND steuerungsziel = " + ziel.ToString();
            String sort = "";
            DataView dataView = new DataView(manager.dsKosimInventory.BauwerkSteuerung, filter, sort, DataViewRowState.CurrentRows);
            // The view only shows CurrentRows, so each dataView.Delete(0) takes the row out of the
            // view and the next one moves to index 0; the loop ends when none are left.
            while (dataView.Count > 0)
            {
                Int32 elementID = (Int32)dataView[0]["id"];
                
                KennlinienartKind kennlinienart = KennlinienartKind.SteuerungDrossel;
                if (ziel == 1)
                {
                    kennlinienart = KennlinienartKind.SteuerungDrossel2;
                }
                else
                {
                    kennlinienart = KennlinienartKind.SteuerungDrossel;
                }

                // The curve is looked up by Bauwerk and kind, not by the row, so with several
                // matching rows the same delete is issued once per row.
                Kennlinie.Delete(ref manager, IDBauwerk, kennlinienart);

                KosimSystem.Delete(ref manager, elementID);
                dataView.Delete(0);
            }
        }


        /// <summary>
        /// Returns the IDGesteuertDurch of the first row matching Bauwerk and target, or 0 if there
        /// is none; e.g. no row for ziel 1 gives 0 even if a row for ziel 0 exists.
        /// </summary>
        public static Int32 GetIDGesteuertDurch(ref InventoryManager manager, Int32 IDBauwerk, Int32 ziel)
        {
            String filter = "IDBauwerk = " + IDBauwerk.ToString() + " AND steuerungsziel = " + ziel.ToString();
            String sort = "";
            DataView dataView = new DataView(manager.dsKosimInventory.BauwerkSteuerung, filter, sort, DataViewRowState.CurrentRows);
            Int32 value = 0;
            if (dataView.Count > 0)
            {
                value = (Int32)dataView[0]["IDGesteuertDurch"];
            }

            return (value);
        }


        /// <summary>
        /// Writes the new controlling ID into the first row matching Bauwerk and target only; if no
        /// row matches, nothing is changed and no row is created.
        /// </summary>
        public static Int32 SetIDGesteuertDurch(ref InventoryManager manager, Int32 IDBauwerk, Int32 ziel, Int32 IDGesteuertDurch)
        {
            String filter = "IDBauwerk = " + IDBauwerk.ToString() + " AND steuerungsziel = " + ziel.ToString();
            String sort = "";
            DataView dataView = new DataView(manager.dsKosimInventory.BauwerkSteuerung, filter, sort, DataViewRowState.CurrentRows);
            Int32 value = 0;
            if (dataView.Count > 0)
            {
                dataView[0]["IDGesteuertDurch"] = IDGesteuertDurch;
            }

            return (value);
        }


        /// <summary>
        /// Looks at the first row for the Bauwerk whatever its target, and returns an empty string
        /// when there is no row or its IDGesteuertDurch is 0 or negative.
        /// </summary>
        public static String GetNameGesteurtDurch(KosimInventory dsKosimInventory, Int32 IDBauwerk)
        {
            var dataRowReference = dsKosimInventory.BauwerkSteuerung.Where(bws => (bws.IDBauwerk == IDBauwerk)).FirstOrDefault();

            if (dataRowReference == null)
            {
                return string.Empty;
            }
            else
            {
                if (dataRowReference.IDGesteuertDurch <= 0)
                    return string.Empty;

                // A temporary manager wraps the given dataset only because
                // KosimSystem.GetBezeichnung takes its data through a manager reference.
                InventoryManager manager = new InventoryManager();
                manager.dsKosimInventory = dsKosimInventory;
                return KosimSystem.GetBezeichnung(ref manager, dataRowReference.IDGesteuertDurch);
            }
        }


        /// <summary>
        /// Scans all rows linearly and is true if any row has this Bauwerk and target pair; rows in
        /// the Deleted state are not skipped here.
        /// </summary>
        public static Boolean IsCreated(ref InventoryManager manager, Int32 idBauwerk, Int32 ziel)
        {
            // Ist das Element bereits angelegt?
            foreach (KosimInventory.BauwerkSteuerungRow rowBauwerkSteuerung in manager.dsKosimInventory.BauwerkSteuerung.Rows)
            {
                if ((rowBauwerkSteuerung.IDBauwerk == idBauwerk) && (rowBauwerkSteuerung.steuerungsziel == ziel))
                {
                    return (true);
                }
            }
            return (false);
        }


        /// <summary>
        /// Linear search by id; returns null when no row has it, so callers must test the result.
        /// </summary>
        public static KosimInventory.BauwerkSteuerungRow Get(ref InventoryManager manager, Int32 id)
        {
            foreach (KosimInventory.BauwerkSteuerungRow row in manager.dsKosimInventory.BauwerkSteuerung.Rows)
            {
                if (row.id == id)
                {
                    return (row);
                }
            }
            return (null);
        }

        #endregion BauwerkSteuerung Create, RowInit, Exist, Delete, Get, IsCreated

        #region BauwerkSteuerung Read, Write

        /// <summary>
        /// CSV
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv"></param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // In merge mode the row is built from and added to dsMerge, so merged data stays apart
            // from the inventory until CheckAndSet_Merge and ReadMergeInInventory run.
            KosimInventory.BauwerkSteuerungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
            }
            else
            {
                row = manager.dsMerge.BauwerkSteuerung.NewBauwerkSteuerungRow();
            }
            RowInit(ref row);

            // Fields are read in the order the CSV Write emits them after its identifier column:
            // id, type, target, Bauwerk, controlling ID. Changing one side's order breaks files
            // written by the other.
            row.id = csv.ReadInt32();
            row.steuerungstyp = csv.ReadInt32();
            row.steuerungsziel = csv.ReadInt32();

            row.IDBauwerk = csv.ReadInt32();
            row.IDGesteuertDurch = csv.ReadInt32();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.BauwerkSteuerung.AddBauwerkSteuerungRow(row);
            }
            else
            {
                manager.dsMerge.BauwerkSteuerung.AddBauwerkSteuerungRow(row);
            }
        }

        /// <summary>
        /// CSV
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv"></param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, Boolean withHeader)
        {
            // The header line is optional; rows follow with the localized identifier from the
            // resource "CSVKennungBauwerkSteuerung" as their first column.
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }
            String kennung = manager.rm.GetString("CSVKennungBauwerkSteuerung");
            foreach (KosimInventory.BauwerkSteuerungRow row in manager.dsKosimInventory.BauwerkSteuerung.Rows)
            {
                csv.WriteString(kennung);

                csv.WriteInt32(row.id);
                csv.WriteInt32(row.steuerungstyp);
                csv.WriteInt32(row.steuerungsziel);

                csv.WriteInt32(row.IDBauwerk);
                csv.WriteInt32(row.IDGesteuertDurch);
                
                csv.NextLine();
            }
        }

        /// <summary>
        /// CSV
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv"></param>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // This row is never added to the table; it exists only so each column's type can be
            // named. After RowInit every value is an Int32, giving names such as the localized
            // "id" plus "_Int32".
            KosimInventory.BauwerkSteuerungRow row = manager.dsKosimInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
            RowInit(ref row);

            csv.WriteString("HEADER_BAUWERKSTEUERUNG");

            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("steuerungstyp") + "_" + row.steuerungstyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("steuerungsziel") + "_" + row.steuerungsziel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDBauwerk") + "_" + row.IDBauwerk.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDGesteuertDurch") + "_" + row.IDGesteuertDurch.GetTypeCode().ToString());

            csv.NextLine();
        }

        /// <summary>
        /// BIN
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="bin"></param>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.BauwerkSteuerungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
            }
            else
            {
                row = manager.dsMerge.BauwerkSteuerung.NewBauwerkSteuerungRow();
            }
            RowInit(ref row);

            // Same five Int32 fields in the same order as the binary Write, which puts one fixed
            // Int32 before each row's fields.
            row.id = bin.ReadInt32();
            row.steuerungstyp = bin.ReadInt32();
            row.steuerungsziel = bin.ReadInt32();

            row.IDBauwerk = bin.ReadInt32();
            row.IDGesteuertDurch = bin.ReadInt32();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.BauwerkSteuerung.AddBauwerkSteuerungRow(row);
            }
            else
            {
                manager.dsMerge.BauwerkSteuerung.AddBauwerkSteuerungRow(row);
            }
        }

        /// <summary>
        /// BIN
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="bin"></param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            // Each row is written as six Int32 values: a constant first value, then the five
            // columns in read order.
            foreach (KosimInventory.BauwerkSteuerungRow row in manager.dsKosimInventory.BauwerkSteuerung.Rows)
            {
                // Bauwerksteuerungsdaten
                bin.Write(142);
                bin.Write(row.id);
                bin.Write(row.steuerungstyp);
                bin.Write(row.steuerungsziel);
                bin.Write(row.IDBauwerk);
                bin.Write(row.IDGesteuertDurch);
            }
        }

        /// <summary>
        /// XML
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="tr"></param>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.BauwerkSteuerungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
            }
            else
            {
                row = manager.dsMerge.BauwerkSteuerung.NewBauwerkSteuerungRow();
            }
            RowInit(ref row);

            // The id, type and target come from attributes of the current start element, so the
            // reader must still be on that element when this is called.
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));
            row.steuerungstyp = Evdania.IO.XMLHelper.getAttributeInt32(tr, manager.rm.GetString("steuerungstyp"));
            row.steuerungsziel = Evdania.IO.XMLHelper.getAttributeInt32(tr, manager.rm.GetString("steuerungsziel"));

            // Child elements named IDBauwerk or IDGesteuertDurch fill those columns; any other
            // element is skipped, and a missing one leaves its column at 0.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (tr.Name.CompareTo(manager.rm.GetString("IDBauwerk")) == 0)
                            {
                                row.IDBauwerk = XMLHelper.getElementInt32(tr);
                            }
                            else if (tr.Name.CompareTo(manager.rm.GetString("IDGesteuertDurch")) == 0)
                            {
                                row.IDGesteuertDurch = XMLHelper.getElementInt32(tr);
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                            // The row is only added when the closing BauwerkSteuerung tag is
                            // reached; if the stream ends first, the row is dropped. Other end
                            // tags, such as those of the child elements, are passed over.
                            if (tr.Name.CompareTo(manager.rm.GetString("BauwerkSteuerung")) == 0)
                            {
                                if (!manager.Merge)
                                {
                                    manager.dsKosimInventory.BauwerkSteuerung.AddBauwerkSteuerungRow(row);
                                }
                                else
                                {
                                    manager.dsMerge.BauwerkSteuerung.AddBauwerkSteuerungRow(row);
                                }
                                return;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// XML
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="tw"></param>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            // Writes one element per row, with id, type and target as attributes and the two
            // references as child elements, the layout the XML Read expects.
            foreach (KosimInventory.BauwerkSteuerungRow row in manager.dsKosimInventory.BauwerkSteuerung.Rows)
            {
                tw.WriteStartElement(manager.rm.GetString("BauwerkSteuerung"));
                tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
                tw.WriteAttributeString(manager.rm.GetString("steuerungstyp"), row.steuerungstyp.ToString());
                tw.WriteAttributeString(manager.rm.GetString("steuerungsziel"), row.steuerungsziel.ToString());

                tw.WriteElementString(manager.rm.GetString("IDBauwerk"), row.IDBauwerk.ToString());
                tw.WriteElementString(manager.rm.GetString("IDGesteuertDurch"), row.IDGesteuertDurch.ToString());
                tw.WriteEndElement();
            }
        }
        #endregion BauwerkSteuerung Read, Write

        #region BauwerkSteuerung Check 
        // ch - Check (Prüfung auf Verwendung des Inventars)

        public static String chObjectCaption = "";

        /// <summary>
        /// Shared static state: ReadCheck fills this reference and CheckIDGesteuertDurch compares
        /// against it, so ReadCheck has to run first.
        /// </summary>
        public static CheckReferenz chIDGesteuertDurch = new CheckReferenz();

        /// <summary>
        /// Reads the caption, then takes the IDGesteuertDurch reference from an Element whose typ
        /// attribute matches. It returns at the first end tag of any name, so only elements before
        /// that tag are seen.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                String localName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if ((tr.Name.CompareTo("Element") == 0) && (tr.GetAttribute("typ") == "IDGesteuertDurch"))
                                chIDGesteuertDurch.GetAttribute(ref tr);

                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                           return;
                        }
                }
            }
        }

        /// <summary>
        /// Looks up the current controlling ID in the global manager and lets
        /// Check.CompareSteuerung compare it with the reference loaded by ReadCheck, returning that
        /// method's result.
        /// </summary>
        public static Int32 CheckIDGesteuertDurch(String chTmpObjectCaption, String bezeichnung, Int32 idBauwerk,
            KosimObjekt.Objekttyp oTyp, ProtokollKind pK, Boolean bDrossel2)
        {
            InventoryManager source = InventoryManager.Manager;
            // bDrossel2 true means target 1, false means target 0, the same values the curve
            // selection in Create and Delete uses.
            var steuerung = (bDrossel2) ? 1 : 0;

            String filter = "IDBauwerk = " + idBauwerk.ToString() + " AND steuerungsziel = " + steuerung.ToString();
            String sort = "";
            DataView dataView = new DataView(source.dsKosimInventory.BauwerkSteuerung, filter, sort, DataViewRowState.CurrentRows);
            Int32 value = 0;
            if (dataView.Count > 0)
            {
                value = (Int32)dataView[0]["IDGesteuertDurch"];
            }

            return Check.CompareSteuerung(chTmpObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("GesteuertDurch2"), value, oTyp, chIDGesteuertDurch, pK);
        }
        #endregion BauwerkSteuerung Check 


        #region BauwerkSteuerung einlesen von BauwerkSteuerungMatrix (kompatibel zu Altvorgang) ???


        /// <summary>
        /// Re-maps both references of the row with this id through the manager's binding table; the
        /// row's own id is not touched.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, Int32 idObject)
        {
            foreach (KosimInventory.BauwerkSteuerungRow row in myInventoryManager.dsKosimInventory.BauwerkSteuerung.Select("id = '" + idObject.ToString() + "'"))
            {
                row.IDBauwerk = myInventoryManager.CheckAndSetBinding(row.IDBauwerk);
                row.IDGesteuertDurch = myInventoryManager.CheckAndSetBinding(row.IDGesteuertDurch);
            }
        }

        /// <summary>
        /// For each merged row whose id is already used in the system, a free id is taken. All
        /// references to the old id are rewritten first, and the row's own id is changed last,
        /// because UpdateID_Merge here only touches the reference columns.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.BauwerkSteuerungRow row in manager.dsMerge.BauwerkSteuerung.Rows)
            {
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    Int32 idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                }
            }
        }

        /// <summary>
        /// Rewrites the old id in the merged tables of every type that can point at a
        /// BauwerkSteuerung, and in the system table, so no reference is left on the old id.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, Int32 idOld, Int32 idNew)
        {
            BauwerkSteuerungMatrix.UpdateID_Merge(ref manager, idOld, idNew);
            Mulde.UpdateID_Merge(ref manager, idOld, idNew);
            Rigole.UpdateID_Merge(ref manager, idOld, idNew);
            Mischwasserbauwerk.UpdateID_Merge(ref manager, idOld, idNew);
            Regenrueckhaltebecken.UpdateID_Merge(ref manager, idOld, idNew);
            Regenwassernutzung.UpdateID_Merge(ref manager, idOld, idNew);
            Regenwasserbehandlung.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// A row pointing at idOld as its Bauwerk or as its controller gets idNew; both columns are
        /// checked on their own, so a row can change both.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, Int32 idOld, Int32 idNew)
        {
            foreach (KosimInventory.BauwerkSteuerungRow rowToUpdate in myInventoryManager.dsMerge.BauwerkSteuerung.Rows)
            {
                if (rowToUpdate.IDBauwerk == idOld)
                {
                    rowToUpdate.IDBauwerk = idNew;
                }
                if (rowToUpdate.IDGesteuertDurch == idOld)
                {
                    rowToUpdate.IDGesteuertDurch = idNew;
                }
            }
        }

        /// <summary>
        /// Copies each merged row by value into the main table and registers its id with the
        /// system. Ids are taken as they stand, so this relies on CheckAndSet_Merge having already
        /// removed clashes.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.BauwerkSteuerungRow rowFromMerge in manager.dsMerge.BauwerkSteuerung.Rows)
            {
                // Daten aus Merge in den Inventory übernehmen
                KosimInventory.BauwerkSteuerungRow row = manager.dsKosimInventory.BauwerkSteuerung.NewBauwerkSteuerungRow();
                row.ItemArray = rowFromMerge.ItemArray;
                manager.dsKosimInventory.BauwerkSteuerung.AddBauwerkSteuerungRow(row);
                KosimSystem.ReadMergeInInventory(ref manager, row.id);
            }
        }
        #endregion BauwerkSteuerung einlesen von BauwerkSteuerungMatrix (kompatibel zu Altvorgang) ???
    }
    /******************************************************************************/
}
