/*
 * Keeps the Vorklaerbecken table of the KosimInventory data set through static methods that work
 * on the tables held by an InventoryManager. New rows get defaults and an ID that is first
 * registered through KosimSystem. Rows can be looked up by id, Klaeranlage or Bezeichnung, and all
 * rows of a Klaeranlage can be deleted. The table is written to and read from CSV, a binary stream
 * and XML; readers add each record to the main data set, or to dsMerge while manager.Merge is set.
 * The merge methods then renumber clashing IDs in dsMerge and copy the rows into the main data
 * set, while a ColumnChanging handler checks new Bezeichnung values.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;

using Evdania.IO;
using System.Xml;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Holds no instance data; every member is static, and only the check fields further down keep
    /// state shared by all callers.
    /// </summary>
    public class Vorklaerbecken : KosimObjekt
    {
        #region Konstruktoren
        public Vorklaerbecken() { }
        #endregion

        #region RowInit
        /// <summary>
        /// Gives every column a defined value before the row is filled or added, so later reads
        /// through the typed properties (for example in WriteHeader) find a value instead of
        /// DBNull. VorklaerBeckenVorhanden starts as true, and the binary reader keeps that value
        /// for streams older than 7.6.1.3.
        /// </summary>
        private static void RowInit(ref KosimInventory.VorklaerbeckenRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDKlaeranlage = 0;
            row.KAOrder = 0;
            row.GrundflaecheVorklaerbecken = 0;
            row.MittlereHoeheVorklaerbecken = 0;

            row.VorklaerBeckenVorhanden = true;
        }
        #endregion

        #region public interface
        /// <summary>
        /// Scans the main table linearly and returns true at the first row whose id matches; an
        /// empty table or no match gives false.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.VorklaerbeckenRow r in manager.dsKosimInventory.Vorklaerbecken.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Create
        /// <summary>
        /// Adds a row only for DatenKind.Kosimdaten; any other kind adds nothing and returns 0. The
        /// ID comes from KosimSystem.Create first, so the new row and its system entry share it.
        /// The name is the localized resource text plus the ID, e.g. ID 42 gives "&lt;text&gt; 42".
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.VORKLAERBECKEN, out id);
                KosimInventory.VorklaerbeckenRow row = manager.dsKosimInventory.Vorklaerbecken.NewVorklaerbeckenRow();
                RowInit(ref row);
                row.id = id;
                row.Bezeichnung = manager.rm.GetString("Vorklaerbecken_Str") + " " + id.ToString();
                manager.dsKosimInventory.Vorklaerbecken.AddVorklaerbeckenRow(row);
            }
            return id;
        }
        #endregion

        #region Create by Klaeranlage
        /// <summary>
        /// Creates a vorklaerbcken row with predefined values for the specified Klaeranlage
        /// </summary>
        /// <param name="manager">The manager</param>
        /// <param name="idKA">The ID of the Klaeranalge</param>
        /// <returns></returns>
        public static int Create(ref InventoryManager manager, int idKA)
        {
            // The ID is allocated by KosimSystem.Create before the row exists, so the row's id
            // always equals the system entry's ID.
            int id = 0;

            KosimSystem.Create(ref manager, Objekttyp.VORKLAERBECKEN, out id);
            KosimInventory.VorklaerbeckenRow row = manager.dsKosimInventory.Vorklaerbecken.NewVorklaerbeckenRow();
            RowInit(ref row);

            row.id = id;
            row.IDKlaeranlage = idKA;
            // The name puts the Klaeranlage's Bezeichnung first, then the localized word, e.g.
            // "KA1" with ID-independent suffix gives "KA1 <text>".
            row.Bezeichnung = Klaeranlage.GetBezeichnung(ref manager, idKA) + " " + manager.rm.GetString("Vorklaerbecken_Str");

            manager.dsKosimInventory.Vorklaerbecken.AddVorklaerbeckenRow(row);
            return id;
        }
        #endregion

        #region Delete by Anlage
        /// <summary>
        /// ToList takes a snapshot first, so calling Delete does not change the sequence being
        /// enumerated. Delete marks rows as deleted (rows still in the Added state are removed at
        /// once), and a Klaeranlage without basins leaves the table unchanged.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idKA)
        {
            foreach (KosimInventory.VorklaerbeckenRow r in manager.dsKosimInventory.Vorklaerbecken.Where(r => r.IDKlaeranlage == idKA).ToList())
            {
                r.Delete();
            }
        }
        #endregion

        #region Vorbelegung der Datenzeile mit Werten aus dem zurückgegebenen DataRow
        /// <summary>
        /// Copies every column value, id included, by ItemArray, so both rows must share the table
        /// schema.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.VorklaerbeckenRow row, ref KosimInventory.VorklaerbeckenRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }
        #endregion

        /// <summary>
        /// Returns VorklaerbeckenRow identified by it's Klaeranlage ID
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="idKA"></param>
        /// <returns></returns>
        public static KosimInventory.VorklaerbeckenRow Get(ref InventoryManager manager, int idKA)
        {
            // Delegates to the overload that takes the data set directly.
            return Get(ref manager.dsKosimInventory, idKA);
        }
        /// <summary>
        /// Returns VorklaerbeckenRow identified by it's Klaeranlage ID
        /// </summary>
        /// <param name="idKA"></param>
        /// <returns></returns>
        public static KosimInventory.VorklaerbeckenRow Get(ref KosimInventory dsKosimInventory, int idKA)
        {
            // Returns null when no row references the Klaeranlage; when several do, the first in
            // table order wins.
            return dsKosimInventory.Vorklaerbecken.Where(r => r.IDKlaeranlage == idKA).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first Vorklaerbecken-row on database-root
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static KosimInventory.VorklaerbeckenRow GetFirst(ref InventoryManager manager)
        {
            // Returns the first row in Rows order, or null for an empty table.
            foreach (DataRow row in manager.dsKosimInventory.Vorklaerbecken.Rows)
            {
                return (KosimInventory.VorklaerbeckenRow)row;
            }

            return null;
        }

        /// <summary>
        /// returns ID of specified Vorklaerbecken
        /// </summary>
        /// <param name="manager">The manager</param>
        /// <param name="bezeichnung">Bezeichnung of the Vorklaerbecken</param>
        /// <returns></returns>
        /// <remarks>If bezeichnung already exists, the value from zeile[0] is used</remarks>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Single quotes are doubled so the name is a valid DataView filter literal, e.g.
            // O'Hara becomes 'O''Hara'; null is treated as an empty name.
            string strFind = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string sort = "Bezeichnung";
            // CurrentRows leaves out rows marked as deleted, so a deleted basin's name is not
            // found.
            DataView dv = new DataView(manager.dsKosimInventory.Vorklaerbecken, strFind, sort, DataViewRowState.CurrentRows);
            // 0 stands for "not found"; if several rows share the name, the first one in the view
            // is used.
            if (dv.Count == 0)
                return 0;
            else
                return (Int32)dv[0]["id"];
        }

        /// <summary>
        /// returns Bezeichnung of Vorklaerbecken with the specified id
        /// </summary>
        /// <param name="manager">The manager</param>
        /// <param name="id">ID of the Vorklaerbecken</param>
        /// <returns></returns>
        /// <remarks>If id does not exist, null is returned</remarks>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // Filters on the numeric id column; a missing or deleted row yields null instead of a
            // name.
            string strFind = "id = " + id.ToString();
            string sort = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Vorklaerbecken, strFind, sort, DataViewRowState.CurrentRows);
            if (dv.Count == 0)
                return null;
            else
                return (string)dv[0]["Bezeichnung"];
        }


        /// <summary>
        /// Returns true if Bezeichnung of Vorklaerbecken is unique in selected Inventory
        /// </summary>
        /// <param name="manager">Inventory Manager</param>
        /// <param name="Bezeichnung">New object name</param>
        /// <returns>true, if Bezeichnung isn't available</returns>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The filter limits the view to rows with that name, using the escaped form from
            // CorrectFindStringName.
            string strFind = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            DataView dv = new DataView(manager.dsKosimInventory.Vorklaerbecken, strFind, "Bezeichnung ASC", DataViewRowState.CurrentRows);
            // FindRows searches the view's sort key Bezeichnung with the raw name; any hit among
            // current rows means the name is taken and the method returns false.
            DataRowView[] rows = dv.FindRows(bezeichnung);
            if (rows.Length == 0)
                return true;
            else
                return false;
        }
        #region Count
        /// <summary>
        /// Returns: Number of Vorklaerbecken in Database
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static int Count(ref InventoryManager manager)
        {
            // Counts the typed table's Rows collection, which includes rows marked as deleted
            // until changes are accepted.
            return manager.dsKosimInventory.Vorklaerbecken.Count;
        }
        #endregion

        #region Read from CSV
        /// <summary>
        /// Expects the CSV reader to be positioned on a record's first data field and consumes the
        /// fields in exactly the order Write emits them. The row is created from the table it is
        /// later added to, main or dsMerge, so its schema matches.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.VorklaerbeckenRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Vorklaerbecken.NewVorklaerbeckenRow();
            }
            else
            {
                row = manager.dsMerge.Vorklaerbecken.NewVorklaerbeckenRow();
            }


            RowInit(ref row);

            // Changing this read order without changing Write in step shifts every following
            // field.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDKlaeranlage = csv.ReadInt32();
            row.KAOrder = csv.ReadInt32();
            row.GrundflaecheVorklaerbecken = csv.ReadDouble();
            row.MittlereHoeheVorklaerbecken = csv.ReadDouble();
            row.VorklaerBeckenVorhanden = csv.ReadBoolean();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Vorklaerbecken.AddVorklaerbeckenRow(row);
            }
            else
            {
                manager.dsMerge.Vorklaerbecken.AddVorklaerbeckenRow(row);
            }

        }
        #endregion

        #region write to CSV
        /// <summary>
        /// CSV-Ausgabe der Vorklaerbecken
        /// </summary>
        /// <param name="csv"></param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line is optional; each row then becomes one line that starts with the
            // localized CSV key, followed by the eight fields in a fixed order.
            if (withHeader) WriteHeader(ref manager, ref csv);

            //CSV-Kennung
            String key = manager.rm.GetString("CSVKennungVorklaerbecken");

            foreach (KosimInventory.VorklaerbeckenRow row in manager.dsKosimInventory.Vorklaerbecken.Rows)
            {
                //CSV-Kennung
                csv.WriteString(key);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDKlaeranlage);
                csv.WriteInt32(row.KAOrder);
                csv.WriteDouble(row.GrundflaecheVorklaerbecken);
                csv.WriteDouble(row.MittlereHoeheVorklaerbecken);
                csv.WriteBoolean(row.VorklaerBeckenVorhanden);
                csv.NextLine();
            }
        }
        #endregion

        #region write header to CSV
        /// <summary>
        /// CSV-HEADER der Datensätze
        /// </summary>
        /// <param name="csv"></param>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A fresh row is created and initialized only to read the CLR type of each column; it
            // is never added to the table. Each header field is "<localized name>_<TypeCode>",
            // e.g. "id_Int32" or a Double column giving "<name>_Double".
            KosimInventory.VorklaerbeckenRow row = manager.dsKosimInventory.Vorklaerbecken.NewVorklaerbeckenRow();
            RowInit(ref row);
            //Head-Kennung
            csv.WriteString("HEADER_" + "Vorklaerbecken");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDKlaeranlage") + "_" + row.IDKlaeranlage.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KAOrder") + "_" + row.KAOrder.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GrundflaecheVorklaerbecken") + "_" + row.GrundflaecheVorklaerbecken.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MittlereHoeheVorklaerbecken") + "_" + row.MittlereHoeheVorklaerbecken.GetTypeCode().ToString());
            
            csv.NextLine();

        }
        #endregion

        #region Binäre Ausgabe
        /// <summary>
        /// BINär Einlesen 
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bin">BinaryReader</param>
        /// <param name="version">Version</param>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, Version version)
        {
            // Reads the fields in the order the binary Write emits them, into the main table or
            // dsMerge depending on manager.Merge.
            KosimInventory.VorklaerbeckenRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Vorklaerbecken.NewVorklaerbeckenRow();
            }
            else
            {
                row = manager.dsMerge.Vorklaerbecken.NewVorklaerbeckenRow();
            }

            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDKlaeranlage = bin.ReadInt32();
            row.KAOrder = bin.ReadInt32();
            row.GrundflaecheVorklaerbecken = bin.ReadDouble();
            row.MittlereHoeheVorklaerbecken = bin.ReadDouble();
            
            if (version >= new Version(7, 6, 1, 3))
            {
                row.VorklaerBeckenVorhanden = bin.ReadBoolean();
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Vorklaerbecken.AddVorklaerbeckenRow(row);
            }
            else
            {
                manager.dsMerge.Vorklaerbecken.AddVorklaerbeckenRow(row);
            }
        }

        /// <summary>
        /// BINäre Ausgabe
        /// </summary>
        /// <param name="manager">Der InventoryManager</param>
        /// <param name="bin">Der BinaryWriter</param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            // Every record starts with the fixed marker 183, followed by the fields in the order
            // the binary Read consumes them, the flag last.
            foreach (KosimInventory.VorklaerbeckenRow row in manager.dsKosimInventory.Vorklaerbecken.Rows)
            {
                //BIN-Kennung
                bin.Write(183);

                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDKlaeranlage);
                bin.Write(row.KAOrder);
                bin.Write(row.GrundflaecheVorklaerbecken);
                bin.Write(row.MittlereHoeheVorklaerbecken);
                bin.Write(row.VorklaerBeckenVorhanden);
            }
        }

        #endregion
        #region XML read & write
        /// <summary>
        /// Expects the reader to be on a Vorklaerbecken start element, whose id attribute is read
        /// first. Child elements are then matched by name, and unknown ones are skipped. The row is
        /// added only when the closing Vorklaerbecken tag is reached, so a stream that ends earlier
        /// adds nothing; absent child elements keep their RowInit defaults.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.VorklaerbeckenRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Vorklaerbecken.NewVorklaerbeckenRow();
            }
            else
            {
                row = manager.dsMerge.Vorklaerbecken.NewVorklaerbeckenRow();
            }

            RowInit(ref row);

            row.id = tr.getAttributeInt32("id");

            while (tr.Read())
            {
                string strName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (tr.Name.CompareTo("Bezeichnung") == 0)
                            {
                                row.Bezeichnung = tr.getElementString();
                            }

                            else if (tr.Name.CompareTo("Beschreibung") == 0)
                            {
                                row.Beschreibung = tr.getElementString();
                            }

                            else if (tr.Name.CompareTo("IDKlaeranlage") == 0)
                            {
                                row.IDKlaeranlage = tr.getElementInt32();
                            }

                            else if (tr.Name.CompareTo("KAOrder") == 0)
                            {
                                row.KAOrder = tr.getElementInt32();
                            }

                            else if (tr.Name.CompareTo("GrundflaecheVorklaerbecken") == 0)
                            {
                                row.GrundflaecheVorklaerbecken = tr.getElementDouble();
                            }

                            else if (tr.Name.CompareTo("MittlereHoeheVorklaerbecken") == 0)
                            {
                                row.MittlereHoeheVorklaerbecken = tr.getElementDouble();
                            }

                            else if (tr.Name.CompareTo("VorklaerBeckenVorhanden") == 0)
                            {
                                row.VorklaerBeckenVorhanden = tr.getElementBoolean();
                            }
                            break;
                        }

                    case XmlNodeType.EndElement:
                        {
                            // End tags of the child elements also land here and are passed over;
                            // only the record's own closing tag completes it.
                            if (tr.Name.CompareTo("Vorklaerbecken") == 0)
                            {
                                if (!manager.Merge)
                                {
                                    manager.dsKosimInventory.Vorklaerbecken.AddVorklaerbeckenRow(row);
                                }
                                else
                                {
                                    manager.dsMerge.Vorklaerbecken.AddVorklaerbeckenRow(row);
                                }
                                return;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Writes one Vorklaerbecken element per row, with id as an attribute and the other columns
        /// as child elements. The doubles are formatted with manager.nf instead of the current
        /// thread culture, so the text does not change with the user's regional settings.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {

            foreach (KosimInventory.VorklaerbeckenRow row in manager.dsKosimInventory.Vorklaerbecken.Rows)
            {
                tw.WriteStartElement("Vorklaerbecken");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDKlaeranlage", row.IDKlaeranlage.ToString());
                tw.WriteElementString("KAOrder", row.KAOrder.ToString());
                tw.WriteElementString("GrundflaecheVorklaerbecken", row.GrundflaecheVorklaerbecken.ToString(manager.nf));
                tw.WriteElementString("MittlereHoeheVorklaerbecken", row.MittlereHoeheVorklaerbecken.ToString(manager.nf));
                tw.WriteElementString("VorklaerBeckenVorhanden", row.VorklaerBeckenVorhanden.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }
        #endregion

        #region check
        /// <summary>
        /// Caption set by ReadCheck and passed to Check.CompareBezeichnung; as a static field it is
        /// shared by every caller.
        /// </summary>
        public static string chObjectCaption = "";

        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckInt32 chIDKlaeranlage = new CheckInt32();
        public static CheckInt32 chKAOrder = new CheckInt32();
        public static CheckDouble chGrundflaecheVorklaerbecken = new CheckDouble();
        public static CheckDouble chMittlereHoeheVorklaerbecken = new CheckDouble();


        /// <summary>
        /// Reads the object caption, then consumes nodes up to the first end element, where it
        /// returns.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                string strName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                            {
                                string typ = tr.GetAttribute(InventoryManager.chrm.GetString("typ"));

                            }
                            break;
                        }

                    case XmlNodeType.EndElement:
                        {
                            return;
                        }
                }
            }

        }

        public static int CheckAllElements(ref KosimInventory invent)
        {
            int i = 0;

            foreach (DataRow row in invent.Vorklaerbecken.Rows)
            {
                KosimInventory.VorklaerbeckenRow b = (KosimInventory.VorklaerbeckenRow)row;
            }
            return i;

        }


        /// <summary>
        /// Uses the global InventoryManager.Manager, not a passed-in manager. It first reports
        /// uniqueness of the proposed name through CheckEindeutigkeit, then returns
        /// Check.CompareBezeichnung's result for the old and new names. IsUnique runs twice, each
        /// time building a new DataView over the table.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager myInventoryManager = InventoryManager.Manager;

            myInventoryManager.CheckEindeutigkeit(IsUnique(ref myInventoryManager, elementbezeichnung), (DataTable)myInventoryManager.dsKosimInventory.Vorklaerbecken, elementbezeichnung);

            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique(ref myInventoryManager, elementbezeichnung), chBezeichnung, pK);
        }
        #endregion
        #region Reaktion auf Veränderungen
        /// <summary>
        /// Each call attaches another handler to the table, so it should run once per data set;
        /// calling it again would run the check once for each attached handler.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Vorklaerbecken.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// checkInfo is reset on every column change, even for columns that are not checked. During
        /// ColumnChanging the row still holds the old Bezeichnung, while ProposedValue carries the
        /// new one.
        /// </summary>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();
            if (e.Column.ColumnName == "Bezeichnung")
            {
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            }
        }
        #endregion
        #region zusammenführen
        /// <summary>
        /// For each dsMerge row whose id already exists in the main inventory's KosimSystem, a free
        /// ID is taken and the row is renumbered and renamed to a unique Bezeichnung. Rows whose id
        /// is free keep both. UpdateRefereces_Merge runs before row.id is overwritten because it
        /// needs the old ID. This must finish before ReadMergeInInventory, so the copied rows do
        /// not collide with existing IDs.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.VorklaerbeckenRow row in manager.dsMerge.Vorklaerbecken)
            {
                int id_vob = GetID(ref manager, row.Bezeichnung);
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    //ID exists: assign a free ID and a unique Bezeichnung
                    id_vob = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, id_vob);
                    row.id = id_vob;
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.VORKLAERBECKEN, true);
                }
            }
        }
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {

        }

        /// <summary>
        /// Updates the reference objects in mergedatabase
        /// </summary>
        /// <param name="myInventoryManager"></param>
        /// <param name="idOld"></param>
        /// <param name="idNew"></param>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Rewrites IDKlaeranlage in merged rows that point to a renumbered Klaeranlage, e.g.
            // idOld 5 and idNew 17 turn every 5 into 17. Other rows are untouched.
            foreach (KosimInventory.VorklaerbeckenRow row in myInventoryManager.dsMerge.Vorklaerbecken)
            {
                //update the klaeranlage references
                if (row.IDKlaeranlage == idOld)
                {
                    row.IDKlaeranlage = idNew;
                }
            }
        }


        /// <summary>
        /// Copies each dsMerge row into a new main-table row by ItemArray, so all columns, id
        /// included, carry over unchanged. The KosimSystem and KosimSystemScreen entries for that
        /// id are then merged as well. The IDs must already have been made free by
        /// CheckAndSet_Merge.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.VorklaerbeckenRow row in manager.dsMerge.Vorklaerbecken.Rows)
            {
                KosimInventory.VorklaerbeckenRow newrow = manager.dsKosimInventory.Vorklaerbecken.NewVorklaerbeckenRow();
                newrow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Vorklaerbecken.AddVorklaerbeckenRow(newrow);

                KosimSystem.ReadMergeInInventory(ref manager, newrow.id);

                KosimSystemScreen.ReadMergeInInventory(ref manager, newrow.id);
            }
        }
        #endregion

    }
}
