/*
 * Keeps the rule rows of the inventory's Regel table: creating and deleting them, finding them by
 * id or by Bezeichnung, and reading and writing them as CSV, binary or XML. Each reader fills a
 * row with defaults and then adds it to the main dataset or, while manager.Merge is set, to
 * dsMerge. During a merge, CheckAndSet_Merge gives new ids to merge rows that clash with existing
 * ones. ReadMergeInInventory then copies the merge rows into the main table. Name checks rely on
 * static state: ReadCheck sets chObjectCaption, and CheckBezeichnung uses it together with
 * chBezeichnung, also when the ColumnChanging handler fires.
 */
namespace Evdania.Kosim.Data.Inventory
{
    using Evdania.IO;
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Xml;

    public class Regel : KosimObjekt
    {
        public Regel()
        {

        }

        /// <summary>
        /// Gives every column a non-null default, so the typed row properties can be read, and
        /// GetTypeCode in WriteHeader has a value, before callers overwrite the fields.
        /// </summary>
        private static void RowInit(ref KosimInventory.RegelRow row)
        {

            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Prioritaet = 0;
            row.Regeltext = "";

        }

        /// <summary>
        /// Returns true as soon as the query yields a first match; an id with no row, or an empty
        /// table, gives false.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.RegelRow dsRow in (from c in manager.dsKosimInventory.Regel where c.id == id select c))
                return true;
            return false;
        }

        /// <summary>
        /// Only DatenKind.Kosimdaten creates anything; any other kind adds no rows and returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // The id comes from KosimSystem, so the system entry, the screen entry and the
                // Regel row all share one id.
                KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.REGEL, out id);
                KosimSystemScreen.Create(ref manager, id);
                KosimInventory.RegelRow row = manager.dsKosimInventory.Regel.NewRegelRow();
                RowInit(ref row);
                row.id = id;
                // The default name is the resource text plus the id, e.g. for id 7 the resource
                // text followed by " 7".
                row.Bezeichnung = manager.rm.GetString("Regel_Str") + " " + id.ToString();
                manager.dsKosimInventory.Regel.AddRegelRow(row);
            }
            return id;
        }


        /// <summary>
        /// An unknown id does nothing; only the Regel row is removed here, not the KosimSystem or
        /// screen entries made by Create.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.RegelRow row = Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.Regel.RemoveRegelRow(row);
            }
        }

        /// <summary>
        /// Copies all column values at once, so both rows must have the Regel schema.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.RegelRow row, ref KosimInventory.RegelRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Scans the table in row order and returns the first row with the id, or null if none has
        /// it.
        /// </summary>
        public static KosimInventory.RegelRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.RegelRow dsRow in manager.dsKosimInventory.Regel.Rows)
            {
                if (dsRow.id == id)
                {
                    return dsRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row in table order, or null when the table is empty.
        /// </summary>
        public static KosimInventory.RegelRow GetFirst(ref InventoryManager manager)
        {
            foreach (KosimInventory.RegelRow dsRow in manager.dsKosimInventory.Regel.Rows)
            {
                return dsRow;
            }
            return null;
        }

        /// <summary>
        /// Filters on the name after KosimObjekt.CorrectFindStringName has processed it; 0 signals
        /// that no row matched, otherwise the id of the first row in name order is returned.
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            string rowFilter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            string sort = "Bezeichnung";
            DataView findView = new DataView(manager.dsKosimInventory.Regel, rowFilter, sort, DataViewRowState.CurrentRows);
            if (findView.Count == 0)
            {
                return 0;
            }
            return (int)findView[0]["id"];
        }

        /// <summary>
        /// Returns null when no current row has the id.
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            string rowFilter = "id = " + id;
            string sort = "id";
            DataView findView = new DataView(manager.dsKosimInventory.Regel, rowFilter, sort, DataViewRowState.CurrentRows);
            if (findView.Count == 0)
            {
                return null;
            }
            return (string)findView[0]["Bezeichnung"];
        }

        /// <summary>
        /// The view is filtered by the processed name, and FindRows then searches its sort key with
        /// the name as given; any hit, including the row now being edited, makes the name not
        /// unique.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            string str = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            if (new DataView(manager.dsKosimInventory.Regel, str, "Bezeichnung ASC", DataViewRowState.CurrentRows).FindRows(bezeichnung).Length > 0)
            {
                return false;
            }
            return true;
        }

        public static int Count(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Regel.Count;
        }

        /// <summary>
        /// Reads fields in the order id, Bezeichnung, Beschreibung, Prioritaet, Regeltext, the same
        /// order Write puts after the line's identifier, which this method does not read.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.RegelRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Regel.NewRegelRow();
            }
            else
            {
                row = manager.dsMerge.Regel.NewRegelRow();
            }
            RowInit(ref row);

            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.Prioritaet = csv.ReadInt32();
            row.Regeltext = csv.ReadString();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Regel.AddRegelRow(row);
            }
            else
            {
                manager.dsMerge.Regel.AddRegelRow(row);
            }

        }

        /// <summary>
        /// Each row becomes one line: the resource identifier CSVKennungRegel, then the five
        /// columns in the order Read expects.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }

            string kennung = manager.rm.GetString("CSVKennungRegel");
            foreach (KosimInventory.RegelRow row in manager.dsKosimInventory.Regel.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.Prioritaet);
                csv.WriteString(row.Regeltext);
                csv.NextLine();
            }
        }

        /// <summary>
        /// The new row is never added to the table; it only supplies default values whose type
        /// codes are written, so a label L for id gives "L_Int32".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.RegelRow row = manager.dsKosimInventory.Regel.NewRegelRow();
            RowInit(ref row);

            csv.WriteString("HEADER_Regel");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Prioritaet") + "_" + row.Prioritaet.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Regeltext") + "_" + row.Regeltext.GetTypeCode().ToString());

            csv.NextLine();
        }

        /// <summary>
        /// Reads the same field order as the binary Write, but begins directly with id.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.RegelRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Regel.NewRegelRow();
            }
            else
            {
                row = manager.dsMerge.Regel.NewRegelRow();
            }
            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.Prioritaet = bin.ReadInt32();
            row.Regeltext = bin.ReadString();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Regel.AddRegelRow(row);
            }
            else
            {
                manager.dsMerge.Regel.AddRegelRow(row);
            }
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.RegelRow row in manager.dsKosimInventory.Regel.Rows)
            {
                // The value 188 is written before each row's fields; Read(BinaryReader) begins
                // with id, so this value must already have been read when Read is called.
                bin.Write(188);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.Prioritaet);
                bin.Write(row.Regeltext);
            }

        }

        /// <summary>
        /// The reader is expected to be on a Regel start element, because id is taken from its
        /// attribute; child elements are then read until the end tag of that name.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.RegelRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Regel.NewRegelRow();
            }
            else
            {
                row = manager.dsMerge.Regel.NewRegelRow();
            }
            RowInit(ref row);

            row.id = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Element names come from the resource manager, so reading and writing
                        // must use the same resources; unknown elements are skipped.
                        if (tr.Name.CompareTo(manager.rm.GetString("Bezeichnung")) == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Beschreibung")) == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Prioritaet")) == 0)
                        {
                            row.Prioritaet = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Regeltext")) == 0)
                        {
                            row.Regeltext = XMLHelper.getElementString(tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The row is added only when the closing Regel tag is reached; if the
                        // input ends first, the row is dropped.
                        if (tr.Name.CompareTo(manager.rm.GetString("Regel")) == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Regel.AddRegelRow(row);
                                return;
                            }
                            manager.dsMerge.Regel.AddRegelRow(row);
                            return;
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Writes one Regel element per row, with id as an attribute and the other columns as child
        /// elements in the order Read recognizes.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.RegelRow row in manager.dsKosimInventory.Regel.Rows)
            {
                tw.WriteStartElement(manager.rm.GetString("Regel"));
                tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
                tw.WriteElementString(manager.rm.GetString("Bezeichnung"), row.Bezeichnung);
                tw.WriteElementString(manager.rm.GetString("Beschreibung"), row.Beschreibung);
                tw.WriteElementString(manager.rm.GetString("Prioritaet"), row.Prioritaet.ToString());
                tw.WriteElementString(manager.rm.GetString("Regeltext"), row.Regeltext);
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Stores the caption in the static chObjectCaption for later CheckBezeichnung calls, then
        /// returns at the first end tag it meets.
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
                        if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                        {
                            tr.GetAttribute(InventoryManager.chrm.GetString("typ"));
                        }
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Prüft alle Elemente der Tabelle.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int countError = 0;
            foreach (KosimInventory.RegelRow regelRow in invent.Regel.Rows)
            {
            }
            return countError;
        }

        /// <summary>
        /// Works on the shared InventoryManager.Manager, not on a passed-in manager; the result
        /// comes from Check.CompareBezeichnung, which is given the old name, the proposed name and
        /// the uniqueness result.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // IsUnique is evaluated here for CheckEindeutigkeit and again for CompareBezeichnung,
            // so each check runs the lookup twice.
            manager.CheckEindeutigkeit(Evdania.Kosim.Data.Inventory.Regel.IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Regel, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, Evdania.Kosim.Data.Inventory.Regel.IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        /// <summary>
        /// Each call adds another subscription, so calling it more than once would run the check
        /// once per registration.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Regel.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // checkInfo is reset before every column change, including changes to columns other
            // than Bezeichnung.
            Check.checkInfo.Init();
            if (e.Column.ColumnName == "Bezeichnung")
            {
                // e.Row still holds the old name during ColumnChanging, while ProposedValue holds
                // the new one; both are passed to the check.
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            }
        }

        /// <summary>
        /// Must run before ReadMergeInInventory: any merge row whose id already exists in
        /// KosimSystem gets a free id and a name adjusted for the REGEL type, so the copied rows do
        /// not clash.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.RegelRow row in manager.dsMerge.Regel.Rows)
            {
                int id = GetID(ref manager, row.Bezeichnung);
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    // References are updated with the old and new id before row.id is overwritten,
                    // because the old id is needed to find them.
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, idNew);
                    row.id = idNew;

                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, KosimObjekt.Objekttyp.REGEL, true);

                }
            }
        }

        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {

        }

        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
        }

        /// <summary>
        /// Copies the values of each merge row into a new main-table row, then has KosimSystem and
        /// KosimSystemScreen carry over their entries for the same id.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.RegelRow dsRowMerge in manager.dsMerge.Regel.Rows)
            {
                KosimInventory.RegelRow dsRow = manager.dsKosimInventory.Regel.NewRegelRow();
                dsRow.ItemArray = dsRowMerge.ItemArray;
                manager.dsKosimInventory.Regel.AddRegelRow(dsRow);

                KosimSystem.ReadMergeInInventory(ref manager, dsRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, dsRow.id);
            }

        }

        /// <summary>
        /// Empty until ReadCheck sets it; it is shared by all rule checks because it is static.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// The check objects are static and shared by every CheckBezeichnung call.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckInt32 chPrioritaet = new CheckInt32();
    }
}
