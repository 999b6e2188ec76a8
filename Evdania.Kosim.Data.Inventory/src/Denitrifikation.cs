/*
 * Keeps the Denitrifikation table of the KosimInventory DataSet held by an InventoryManager. It
 * creates rows with defaults and system-assigned ids, looks rows up by plant, name or id, and
 * deletes them per plant. It also moves rows to and from CSV, binary and XML, always writing
 * fields in the order the matching reader consumes them. Readers fill either the main DataSet or
 * the merge DataSet, chosen by manager.Merge. The merge methods then renumber clashing ids and
 * copy the merged rows over. Name edits are validated through a ColumnChanging handler that uses
 * the static check fields, and ReadCheck fills chObjectCaption among them.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Linq;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Every member is static, so all state lives in the manager's DataSets and in the static check
    /// fields at the end of the class.
    /// </summary>
    public class Denitrifikation : KosimObjekt
    {
        #region Constructor

        /// <summary>
        /// Instances carry no state of their own, because all members are static.
        /// </summary>
        public Denitrifikation()
        {
        }

        #endregion

        #region Prüfung

        /// <summary>
        /// Gives every column a value so that no typed property is left as DBNull. Create, the
        /// three Read overloads and WriteHeader all call it before filling in real values. The id
        /// of 0 is a placeholder that callers overwrite.
        /// </summary>
        private static void RowInit(ref KosimInventory.DenitrifikationRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDKlaeranlage = 0;
            row.KAOrder = 0;
            row.TypDenitrifikation = 1;
            row.AnteilDenitriVolGesamtVol = 0.3;
        }

        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // The Where query is deferred and only runs when the loop starts, and the loop returns
            // on the first match. Any number of matches therefore gives true, and none gives
            // false.
            var listDenitrifikation = manager.dsKosimInventory.Denitrifikation.Where(c => c.id == id);

            foreach (KosimInventory.DenitrifikationRow row in listDenitrifikation)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Erzeuge einen neuen Satz in der Tabelle Denitrifikation, wenn es sich um das Basissystem handelt
        /// </summary>
        /// <param name="manager">Indatenmanager</param>
        /// <param name="datenKind">Datenart</param>
        /// <returns>ID des neuen Satzes</returns>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // For any DatenKind other than Kosimdaten, no row is created and 0 is returned.
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // KosimSystem.Create supplies the new id through the out parameter, and the row id
                // is then set to that same value.
                KosimSystem.Create(ref manager, Objekttyp.DENITRIFIKATION, out id);
                KosimInventory.DenitrifikationRow newRow = manager.dsKosimInventory.Denitrifikation.NewDenitrifikationRow();
                RowInit(ref newRow);
                newRow.id = id;
                // The default name is the resource text plus the id, so id 17 gives "<text> 17".
                newRow.Bezeichnung = manager.rm.GetString("Denitrifikation_Str") + " " + id.ToString();
                manager.dsKosimInventory.Denitrifikation.AddDenitrifikationRow(newRow);
            }
            return id;
        }

        /// <summary>
        /// Füge eine neue Denitrifikation in den Inventory Manager ein
        /// </summary>
        /// <param name="manager">Inventory Manager</param>
        /// <param name="idKA">ID Klaeranlage</param>
        /// <returns>ID des neuen Satzes</returns>
        public static int Create(ref InventoryManager manager, int idKA)
        {
            int id = 0;
            // Unlike the other overload, this one passes TypVorschlagId.Regulaer and always
            // creates a row tied to plant idKA.
            KosimSystem.Create(ref manager, Objekttyp.DENITRIFIKATION, out id, TypVorschlagId.Regulaer);
            KosimInventory.DenitrifikationRow newRow = manager.dsKosimInventory.Denitrifikation.NewDenitrifikationRow();
            RowInit(ref newRow);
            newRow.id = id;
            newRow.IDKlaeranlage = idKA;
            // The name is the plant's name followed by the resource text, so several plants can
            // each have a row without their default names colliding.
            newRow.Bezeichnung = Klaeranlage.GetBezeichnung(ref manager, idKA) + " " + manager.rm.GetString("Denitrifikation_Str");
            manager.dsKosimInventory.Denitrifikation.AddDenitrifikationRow(newRow);
            return id;
        }

        /// <summary>
        /// Lösche alle Denitrifikation die zur Klaeranlage idKA gehören
        /// </summary>
        /// <param name="manager">Inventory Manager</param>
        /// <param name="idKA">ID Klaeranlage</param>
        public static void Delete(ref InventoryManager manager, int idKA)
        {
            // ToList materializes the matches before any row is deleted. Deleting a row in the
            // Added state removes it from the table outright, which would otherwise change the
            // collection while it is being enumerated.
            var listDenitrifikation = (from c in manager.dsKosimInventory.Denitrifikation
                              where c.IDKlaeranlage == idKA
                              select c).ToList();

            foreach (KosimInventory.DenitrifikationRow row in listDenitrifikation)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Copies every column value, the id included, from vblg_row into row.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.DenitrifikationRow row, ref KosimInventory.DenitrifikationRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Ermittelt die Denitrifikation der Klaeranlage idKA
        /// </summary>
        /// <param name="manager">Indatenmananger</param>
        /// <param name="idKA">ID Klaeranlage</param>
        /// <returns>Zeile der Denitrifikation oder null</returns>
        public static KosimInventory.DenitrifikationRow Get(ref InventoryManager manager, int idKA)
        {
            // Forwards to the DataSet overload, so both overloads return the same row.
            return Get(ref manager.dsKosimInventory, idKA);
        }

        public static KosimInventory.DenitrifikationRow Get(ref KosimInventory dsKosimInventory, int idKA)
        {
            // If several rows reference the same plant, the first one in table order is returned.
            // If none does, the result is null.
            return (from r in dsKosimInventory.Denitrifikation
                    where r.IDKlaeranlage == idKA
                    select r).FirstOrDefault();
        }

        public static KosimInventory.DenitrifikationRow GetFirst(ref InventoryManager manager)
        {
            // Returns the first row in Rows order, or null when the table has no rows.
            foreach (KosimInventory.DenitrifikationRow row in manager.dsKosimInventory.Denitrifikation.Rows)
            {
                return row;
            }
            return null;

        }


        /// <summary>
        /// Ermittle die ID für ein Denitrifikations-Bauwerk mit der Bezeichnung bezeichnung
        /// </summary>
        /// <param name="manager">Inventory Manager</param>
        /// <param name="bezeichnung">Bezeichnung</param>
        /// <returns>ID oder 0</returns>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // A null name is treated as empty. Single quotes are doubled so the name stays a valid
            // DataView filter literal, so a'b becomes 'a''b'.
            string filtertext = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string sortOptions = "Bezeichnung";
            // CurrentRows excludes rows marked as deleted, so a deleted row's name is not found.
            DataView dv = new DataView(manager.dsKosimInventory.Denitrifikation, filtertext, sortOptions, DataViewRowState.CurrentRows);

            if (dv.Count == 0)
                return 0;

            // All rows in the view share the same name, so sorting does not change which name
            // matched, and the first row's id is returned.
            return (int)dv[0]["id"];

        }

        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The id is an integer, so it goes into the filter without quoting.
            string filtertext = "id = " + id.ToString();
            string sortOptions = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Denitrifikation, filtertext, sortOptions, DataViewRowState.CurrentRows);

            // Returns null rather than an empty string when no current row has this id.
            if (dv.Count == 0)
                return null;

            return (string)dv[0]["Bezeichnung"];

        }

        /// <summary>
        /// Frage die Eindeutigkeit der Bezeichnung ab
        /// </summary>
        /// <param name="manager">Inventory Manager</param>
        /// <param name="bezeichnung">Bezeichnung</param>
        /// <returns>true = ist eindeutig, false = nicht eindeutig</returns>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            string filterExpression = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            DataView foundRows = new DataView(manager.dsKosimInventory.Denitrifikation, filterExpression,
                "Bezeichnung ASC", DataViewRowState.CurrentRows);
            // FindRows searches on the view's sort key, Bezeichnung. Any current row already
            // holding this name makes the result false.
            if (foundRows.FindRows(bezeichnung).Length > 0) return false;
            return true;
        }

        /// <summary>
        /// Ermittle die Anzahl aller Denitrifikations-Bauwerke
        /// </summary>
        /// <param name="manager">Inventory Manager</param>
        /// <returns>Anzahl</returns>
        public static int Count(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Denitrifikation.Count;
        }

        #endregion

        #region CSV
        /// <summary>
        /// Lese Denitrifikations-Daten in einen Indatenmanager
        /// </summary>
        /// <param name="manager">Indatenmanager</param>
        /// <param name="csv">CSVReader</param>
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
        {

            KosimInventory.DenitrifikationRow row;
            // The Merge flag decides the target table. The row must be created by the same table
            // that later adds it, because a DataRow can only be added to the table that created
            // it.
            if (manager.Merge == false)
                row = manager.dsKosimInventory.Denitrifikation.NewDenitrifikationRow();
            else
                row = manager.dsMerge.Denitrifikation.NewDenitrifikationRow();

            RowInit(ref row);

            // The fields are read in the same order that the CSV Write emits them after its
            // leading identifier. Reading begins at the id, so that identifier column must already
            // have been consumed before this call.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDKlaeranlage = csv.ReadInt32();
            row.KAOrder = csv.ReadInt32();
            row.TypDenitrifikation = csv.ReadInt32();
            row.AnteilDenitriVolGesamtVol = csv.ReadDouble();

            if (manager.Merge == false)
                manager.dsKosimInventory.Denitrifikation.AddDenitrifikationRow(row);
            else
                manager.dsMerge.Denitrifikation.AddDenitrifikationRow(row);
        }

        /// <summary>
        /// Schreibe Denitrifikations-Daten in den CSV
        /// </summary>
        /// <param name="manager">Indatenmananger</param>
        /// <param name="csv">CSVWriter</param>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {

            // The header line is optional and is written once, before all data lines.
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // Every data line starts with this resource string, which marks the line as a
            // Denitrifikation record.
            string kennung = manager.rm.GetString("CSVKennungDenitrifikation");
            foreach (KosimInventory.DenitrifikationRow row in manager.dsKosimInventory.Denitrifikation.Rows)
            {
                // These seven fields after the identifier must stay in the order the CSV Read
                // expects.
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDKlaeranlage);
                csv.WriteInt32(row.KAOrder);
                csv.WriteInt32(row.TypDenitrifikation);
                csv.WriteDouble(row.AnteilDenitriVolGesamtVol);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Schreibe die CSV Denitrifikations-Daten Köpfe
        /// </summary>
        /// <param name="manager">Indatenmanager</param>
        /// <param name="csv">CSVWriter</param>
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            // This row only supplies type information and is never added to the table. RowInit
            // gives each column a value, so each typed property can be read.
            KosimInventory.DenitrifikationRow row = manager.dsKosimInventory.Denitrifikation.NewDenitrifikationRow();
            RowInit(ref row);

            csv.WriteString("HEADER_Denitrifikation");
            // Each header cell joins the localized column name and the .NET type code, for example
            // "<id text>_Int32", "<name text>_String" or "<share text>_Double".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDKlaeranlage") + "_" + row.IDKlaeranlage.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KAOrder") + "_" + row.KAOrder.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypDenitrifikation") + "_" + row.TypDenitrifikation.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AnteilDenitriVolGesamtVol") + "_" + row.AnteilDenitriVolGesamtVol.GetTypeCode().ToString());
            csv.NextLine();
        }


        #endregion

        #region Bin
        /// <summary>
        /// Lese Denitrifikations-Daten in einen Indatenmanager
        /// </summary>
        /// <param name="manager">Indatenmanager</param>
        /// <param name="bin">BinaryReader</param>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {

            KosimInventory.DenitrifikationRow row;
            // The target table is chosen by manager.Merge, in the same way as in the CSV reader.
            if (manager.Merge == false)
                row = manager.dsKosimInventory.Denitrifikation.NewDenitrifikationRow();
            else
                row = manager.dsMerge.Denitrifikation.NewDenitrifikationRow();

            RowInit(ref row);

            // Reading begins directly with the id. The fields follow the order of the binary
            // Write, without the leading 187 that Write puts ahead of each record.
            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDKlaeranlage = bin.ReadInt32();
            row.KAOrder = bin.ReadInt32();
            row.TypDenitrifikation = bin.ReadInt32();
            row.AnteilDenitriVolGesamtVol = bin.ReadDouble();

            if (manager.Merge == false)
                manager.dsKosimInventory.Denitrifikation.AddDenitrifikationRow(row);
            else
                manager.dsMerge.Denitrifikation.AddDenitrifikationRow(row);
        }

        /// <summary>
        /// Schreibe Denitrifikations-Daten in den Bin Writer
        /// </summary>
        /// <param name="manager">Indatenmananger</param>
        /// <param name="bin">BINWriter</param>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {

            foreach (KosimInventory.DenitrifikationRow row in manager.dsKosimInventory.Denitrifikation.Rows)
            {
                // The value 187 is written ahead of each record's fields.
                bin.Write(187);
                // The remaining fields must stay in the order the binary Read consumes them.
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDKlaeranlage);
                bin.Write(row.KAOrder);
                bin.Write(row.TypDenitrifikation);
                bin.Write(row.AnteilDenitriVolGesamtVol);
            }
        }
        #endregion

        #region XML

        /// <summary>
        /// Einlesen Denitrifikation
        /// </summary>
        /// <param name="manager">Indatenmanager</param>
        /// <param name="tr"> XmlTextReader</param>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {

            KosimInventory.DenitrifikationRow row;
            if (manager.Merge == false)
                row = manager.dsKosimInventory.Denitrifikation.NewDenitrifikationRow();
            else
                row = manager.dsMerge.Denitrifikation.NewDenitrifikationRow();

            RowInit(ref row);

            // The id comes from an attribute of the element the reader is currently on. The reader
            // must therefore be positioned on the Denitrifikation start element, and the attribute
            // name is the same resource string that the XML Write uses.
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));
            string tmp;

            // Child elements are read until the closing Denitrifikation tag. Unknown elements are
            // skipped, and fields missing from the input keep their RowInit defaults.
            while (tr.Read())
            {
                tmp = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = Evdania.IO.XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                            row.Beschreibung = Evdania.IO.XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("IDKlaeranlage") == 0)
                            row.IDKlaeranlage = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("KAOrder") == 0)
                            row.KAOrder = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("TypDenitrifikation") == 0)
                            row.TypDenitrifikation = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("AnteilDenitriVolGesamtVol") == 0)
                            row.AnteilDenitriVolGesamtVol = Evdania.IO.XMLHelper.getElementDouble(tr);


                        break;
                    case XmlNodeType.EndElement:
                        {
                            // The row is added only when its own end tag is reached. If the input
                            // ends before that tag, no row is added.
                            if (tr.Name.CompareTo("Denitrifikation") == 0)
                            {
                                if (manager.Merge == false)
                                    manager.dsKosimInventory.Denitrifikation.AddDenitrifikationRow(row);
                                else
                                    manager.dsMerge.Denitrifikation.AddDenitrifikationRow(row);

                                return;
                            }
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Schreiben der Denitrifikation
        /// </summary>
        /// <param name="manager">Indatenmanager</param>
        /// <param name="tw"> XmlTextWriter</param>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            // Each row becomes one Denitrifikation element with the id as an attribute. The
            // element names here match the literal names that the XML Read compares against.
            foreach (KosimInventory.DenitrifikationRow row in manager.dsKosimInventory.Denitrifikation.Rows)
            {
                tw.WriteStartElement("Denitrifikation");
                tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDKlaeranlage", row.IDKlaeranlage.ToString());
                tw.WriteElementString("KAOrder", row.KAOrder.ToString());
                tw.WriteElementString("TypDenitrifikation", row.TypDenitrifikation.ToString());
                // The double is formatted with manager.nf rather than the current culture, so the
                // written number does not depend on the machine's regional settings.
                tw.WriteElementString("AnteilDenitriVolGesamtVol", row.AnteilDenitriVolGesamtVol.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }

        #endregion

        #region Check

        /// <summary>
        /// Denitrifikation-Überprüfung: Liest die Prüfangaben aus der XML-Datei
        /// </summary>
        /// <param name="tr">XmlTextReader</param>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // The caption is stored in the static chObjectCaption field, which CheckBezeichnung
            // later passes to Check.CompareBezeichnung.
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
                    // Reading stops at the first end tag of any name.
                    case XmlNodeType.EndElement:
                        return;

                }
            }
        }

        /// <summary>
        /// Prüfe die Werte in allen Elementen
        /// </summary>
        /// <param name="invent">Inventory</param>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int check_message_counter = 0;


            foreach (KosimInventory.DenitrifikationRow row in invent.Denitrifikation.Rows)
            {
            }

            return check_message_counter;
        }

        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // This method takes no manager parameter, so it works on the static
            // InventoryManager.Manager instance.
            InventoryManager manager = InventoryManager.Manager;
            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Denitrifikation, elementbezeichnung);

            // Returns the result of Check.CompareBezeichnung, which is given the current name, the
            // proposed name, their uniqueness, the chBezeichnung rule and the protocol kind.
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung")
                , elementbezeichnung, IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        #endregion

        #region DataTableEvent

        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds another subscription, so calling it twice makes every column change
            // run the check twice.
            manager.dsKosimInventory.Denitrifikation.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        private static void Column_Changing(System.Object sender, DataColumnChangeEventArgs e)
        {
            // Check.checkInfo is reset before every column change, so it only reflects the latest
            // edit.
            Check.checkInfo.Init();

            if (e.Column.ColumnName == "Bezeichnung")
            {
                // ColumnChanging fires before the new value is stored. e.Row therefore still holds
                // the old name, and the new one is in ProposedValue.
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue,ProtokollKind.CheckInfo);
            }
        }

        #endregion

        #region MergeManager
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {

            // Only merge rows whose id is already used in the system are renumbered and renamed.
            // Rows with a free id keep both their id and their name.
            foreach (KosimInventory.DenitrifikationRow row in manager.dsMerge.Denitrifikation.Rows)
            {
               int newid = Denitrifikation.GetID(ref manager, row.Bezeichnung);

                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int old_id = row.id;
                    // A free id is taken and assigned before references are updated, and the old
                    // id is kept so that references can be moved from old to new.
                    newid = KosimSystem.GetFreeID_Merge(ref manager);
                    row.id = newid;
                    UpdateRefereces_Merge(ref manager, old_id, newid);
                    // The name is adjusted through the manager after renumbering, so the incoming
                    // row does not keep a name that may already exist.
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung,Objekttyp.DENITRIFIKATION, true);
                }
            }
        }

        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {

        }

        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Rewrites the plant reference of the merge rows when a plant gets a new id. For
            // example, if plant 5 becomes 42, rows with IDKlaeranlage 5 now hold 42. This has to
            // run before ReadMergeInInventory, because that method copies the values as they are.
            foreach (KosimInventory.DenitrifikationRow row in myInventoryManager.dsMerge.Denitrifikation.Rows)
            {
                if (row.IDKlaeranlage == idOld)
                    row.IDKlaeranlage = idNew;
            }
        }

        /// <summary>
        /// Übernimm die Denitrifikations-Daten aus dem Merge-DataSet in das Inventory
        /// </summary>
        /// <param name="manager">Inventory Manager</param>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.DenitrifikationRow row in manager.dsMerge.Denitrifikation.Rows)
            {
                KosimInventory.DenitrifikationRow newRow;
                newRow = manager.dsKosimInventory.Denitrifikation.NewDenitrifikationRow();
                // The values are copied into a row created by the target table, because a row from
                // dsMerge cannot be added to another table. The ids were already made free by
                // CheckAndSet_Merge.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Denitrifikation.AddDenitrifikationRow(newRow);

                // System
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);

                // System-Bilder
                KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion

        #region Data

        // Check
        public static string chObjectCaption = "";
        /// <summary>
        /// These static check rules are shared by every caller. chBezeichnung is the rule passed to
        /// Check.CompareBezeichnung for name checks.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckInt32 chIDKlaeranlage = new CheckInt32();
        public static CheckInt32 chKAOrder = new CheckInt32();
        public static CheckInt32 chTypDenitrifikation = new CheckInt32();
        public static CheckDouble chAnteilDenitriVolGesamtVol = new CheckDouble();

        #endregion
    }

}
