/*
 * Keeps the Zeitreihe table of the inventory dataset: it creates rows with an id issued by
 * KosimSystem, looks rows up by id or name, and moves them through CSV, binary and XML in matching
 * field orders. Each writer walks every Zeitreihe row and, right after it, passes the row's id to
 * ZeitreiheElement, so element records follow their parent. The XML reader likewise hands its
 * parent id down to ZeitreiheElement. All readers fill dsMerge instead of dsKosimInventory while
 * manager.Merge is set. CheckAndSet_Merge renumbers dsMerge rows whose ids are taken and
 * ReadMergeInInventory copies dsMerge rows into dsKosimInventory, so the renumbering has to run
 * before the copy for the new ids to arrive.
 */
using System.Data;
using System;
using Evdania.IO;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>Klasse:   	 Zeitreihe</summary>
    public class Zeitreihe : KosimObjekt
    {
        /// <summary>create</summary>
        /// <returns>id of the element</returns>
        public static int Create(ref InventoryManager manager)
        {
            int id = 0;

            // KosimSystem.Create issues the id for the ZEITREIHE type through its out parameter;
            // the row is then initialized, given that id and added to the main dataset only, never
            // to dsMerge.
            KosimSystem.Create(ref manager, Objekttyp.ZEITREIHE, out id);

            KosimInventory.ZeitreiheRow row = manager.dsKosimInventory.Zeitreihe.NewZeitreiheRow();

            RowInit(ref row);

            row.id = id;

            // The default name is the resource text, a space and the id, so with a resource text
            // of "Zeitreihe" and id 17 the name reads "Zeitreihe 17".
            row.Bezeichnung = manager.rm.GetString("Zeitreihe") + " " + id.ToString();


            manager.dsKosimInventory.Zeitreihe.AddZeitreiheRow(row);

            return id;
        }

        /// <summary>Initialization of a row.
        /// Set all row attributes to default values.
        /// </summary>
        /// <param name="row">Row.</param>
        /// <returns>-</returns>
        private static void RowInit(ref KosimInventory.ZeitreiheRow row)
        {
            //Primaerschluessel
            row.id = 0;
            // Every column gets a value so that typed getters, which throw on DBNull, can be read
            // later, as WriteHeader does with GetTypeCode; the XML reader only overwrites fields
            // whose elements are present, so missing ones keep these defaults.
            row.zeitreihenformat = 0;
            row.zeitreihenrichtung = 0;
            row.zeitreihenverarbeitung = 0;
            row.zeitreihenumfang = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Datei = "";

        }





        /// <summary>existiert</summary>
        /// <returns>exist</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true on the first row carrying the id; the loop body never runs a second
            // time.
            foreach (KosimInventory.ZeitreiheRow row in manager.dsKosimInventory.Zeitreihe.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }

        /// <summary>get</summary>
        /// <returns>all attributes of a element</returns>
        public static KosimInventory.ZeitreiheRow Get(ref InventoryManager manager, int id)
        {
            // Linear scan that returns the first row with the id, or null when no row matches.
            foreach (KosimInventory.ZeitreiheRow row in manager.dsKosimInventory.Zeitreihe.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary> GetBezeichnung</summary>
        /// <returns>Bezeichnung of a element</returns>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The view keeps only current rows with this id; an unknown id yields null, not an
            // empty string.
            string strFilter = "id = " + id.ToString();
            string strSort = "id";

            DataView dv = new DataView(manager.dsKosimInventory.Zeitreihe, strFilter, strSort, DataViewRowState.CurrentRows);

            if (dv.Count == 0)
            {
                return null;
            }
            else
            {
                return (string)dv[0]["Bezeichnung"];
            }
        }

        /// <summary> GetID</summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // The name is corrected before it is put into the filter expression, as in IsUnique.
            string strFilter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            string strSort = "Bezeichnung";

            // Select filters and sorts by name; the loop returns the id of the first hit, so with
            // duplicate names it returns one of them, and 0 means no match.
            DataRow[] daRowSort = manager.dsKosimInventory.Zeitreihe.Select(strFilter, strSort);

            for (int lz = 0; lz < daRowSort.Length; lz++)
            {
                return ((KosimInventory.ZeitreiheRow)daRowSort[lz]).id;
            }

            return 0;
        }

        /// <summary> IsUnique</summary>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The filter already keeps only rows with the corrected name; FindRows then looks up
            // the uncorrected name against the view's sort key Bezeichnung, and any hit means the
            // name is taken.
            string strFilter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";

            DataView dv = new DataView(manager.dsKosimInventory.Zeitreihe, strFilter, "Bezeichnung ASC", DataViewRowState.CurrentRows);

            //Wenn Bezeichnung gefunden wird, dann ist sie nicht Unique
            if (dv.FindRows(bezeichnung).Length > 0)
            {
                return false;
            }

            return true;
        }




        /// <summary>Csv lesen.</summary>
        /// <returns>-</returns>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.ZeitreiheRow row;

            // While manager.Merge is set, the row is created from dsMerge and later added to it; a
            // typed row has to be added to the same table it was created from.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Zeitreihe.NewZeitreiheRow();
            }
            else
            {
                row = manager.dsMerge.Zeitreihe.NewZeitreiheRow();
            }

            RowInit(ref row);

            // Fields come in the order Write emits them after the leading record label, which this
            // method does not read: id, four integers, then three strings.
            row.id = csv.ReadInt32();

            row.zeitreihenformat = csv.ReadInt32();
            row.zeitreihenrichtung = csv.ReadInt32();
            row.zeitreihenverarbeitung = csv.ReadInt32();
            row.zeitreihenumfang = csv.ReadInt32();

            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.Datei = csv.ReadString();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Zeitreihe.AddZeitreiheRow(row);
            }
            else
            {
                manager.dsMerge.Zeitreihe.AddZeitreiheRow(row);
            }
        }

        /// <summary>Csv schreiben.</summary>
        /// <returns>-</returns>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // With withHeader set, the header line goes out once before the Zeitreihe rows, and
            // the same flag goes to ZeitreiheElement.Write for each series.
            if (withHeader)
            {
                //Header schreiben
                WriteHeader(ref manager, ref csv);
            }

            // Each record line starts with this resource text as its label, followed by the
            // fields.
            string strHeader = manager.rm.GetString("CSVKennungZeitreihe");
            // Zeitreihe unten einfuegen
            foreach (KosimInventory.ZeitreiheRow myZeitreihe in manager.dsKosimInventory.Zeitreihe)
            {
                csv.WriteString(strHeader);
                csv.WriteInt32(myZeitreihe.id);

                csv.WriteInt32(myZeitreihe.zeitreihenformat);
                csv.WriteInt32(myZeitreihe.zeitreihenrichtung);
                csv.WriteInt32(myZeitreihe.zeitreihenverarbeitung);
                csv.WriteInt32(myZeitreihe.zeitreihenumfang);

                csv.WriteString(myZeitreihe.Bezeichnung);
                csv.WriteString(myZeitreihe.Beschreibung);
                csv.WriteString(myZeitreihe.Datei);

                csv.NextLine();
                // The element records of this series follow right after its own line, so a reader
                // meets the children directly behind their parent.
                ZeitreiheElement.Write(ref manager, ref csv, withHeader, myZeitreihe.id);
            }
        }

        /// <summary>Csv Header schreiben.</summary>
        /// <returns>-</returns>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A detached default row serves only to derive each column's type name; it is never
            // added to the table.
            KosimInventory.ZeitreiheRow row = manager.dsKosimInventory.Zeitreihe.NewZeitreiheRow();

            RowInit(ref row);

            csv.WriteString("HEADER_ZEITREIHE");

            // Each entry joins the localized column name to the value's TypeCode; with a resource
            // text "Id" the id column gives "Id_Int32", and each string column ends in "_String".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());

            csv.WriteString(manager.rm.GetString("zeitreihenformat") + "_" + row.zeitreihenformat.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("zeitreihenrichtung") + "_" + row.zeitreihenrichtung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("zeitreihenverarbeitung") + "_" + row.zeitreihenverarbeitung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("zeitreihenumfang") + "_" + row.zeitreihenumfang.GetTypeCode().ToString());

            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Datei") + "_" + row.Datei.GetTypeCode().ToString());
            csv.NextLine();

        }

        /// <summary>Bin lesen.</summary>
        /// <returns>-</returns>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.ZeitreiheRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Zeitreihe.NewZeitreiheRow();
            }
            else
            {
                row = manager.dsMerge.Zeitreihe.NewZeitreiheRow();
            }

            RowInit(ref row);

            // Field order must mirror Write(BINWriter) after its leading 140; reading starts at
            // the id, so the caller has to consume that value before this runs.
            row.id = bin.ReadInt32();

            row.zeitreihenformat = bin.ReadInt32();
            row.zeitreihenrichtung = bin.ReadInt32();
            row.zeitreihenverarbeitung = bin.ReadInt32();
            row.zeitreihenumfang = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.Datei = bin.ReadString();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Zeitreihe.AddZeitreiheRow(row);
            }
            else
            {
                manager.dsMerge.Zeitreihe.AddZeitreiheRow(row);
            }
        }

        /// <summary>Bin schreiben.</summary>
        /// <returns>-</returns>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.ZeitreiheRow myZeitreihe in manager.dsKosimInventory.Zeitreihe)
            {
                // The constant 140 precedes each record; the binary Read starts at the id, so
                // reading this value lies with the caller.
                bin.Write(140);
                bin.Write(myZeitreihe.id);
                bin.Write(myZeitreihe.zeitreihenformat);
                bin.Write(myZeitreihe.zeitreihenrichtung);
                bin.Write(myZeitreihe.zeitreihenverarbeitung);
                bin.Write(myZeitreihe.zeitreihenumfang);
                bin.Write(myZeitreihe.Bezeichnung);
                bin.Write(myZeitreihe.Beschreibung);
                bin.Write(myZeitreihe.Datei);
                // Element records follow their parent series record directly.
                ZeitreiheElement.Write(ref manager, ref bin, myZeitreihe.id);
            }
        }

        /// <summary>Xml lesen.</summary>
        /// <returns>-</returns>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.ZeitreiheRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Zeitreihe.NewZeitreiheRow();
            }
            else
            {
                row = manager.dsMerge.Zeitreihe.NewZeitreiheRow();
            }

            RowInit(ref row);

            //zugehoerige Attribute einlesen
            //in Synch!
            row.id = XMLHelper.getAttributeInt32(tr, "id");

            // Attributes are taken while the reader still sits on the Zeitreihe start tag, before
            // the loop moves past it; row.id must be set before the children are read because it
            // is handed to ZeitreiheElement.Read.
            row.zeitreihenformat = XMLHelper.getAttributeInt32(tr, "zeitreihenformat");
            row.zeitreihenrichtung = XMLHelper.getAttributeInt32(tr, "zeitreihenrichtung");
            row.zeitreihenverarbeitung = XMLHelper.getAttributeInt32(tr, "zeitreihenverarbeitung");
            row.zeitreihenumfang = XMLHelper.getAttributeInt32(tr, "zeitreihenumfang");


            //Elementknoten durchlaufen
            while (tr.Read())
            {
                // Each known child fills one column or goes to ZeitreiheElement.Read, which
                // consumes its own subtree; any other element name continues the while loop with
                // the next node.
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        //zugehoerige Elemente einlesen
                        //in Synch!
                        if (tr.Name.CompareTo("Bezeichnung") == 0) { row.Bezeichnung = XMLHelper.getElementString(tr); }
                        else if (tr.Name.CompareTo("Beschreibung") == 0) { row.Beschreibung = XMLHelper.getElementString(tr); }
                        else if (tr.Name.CompareTo("Datei") == 0) { row.Datei = XMLHelper.getElementString(tr); }
                        else if (tr.Name.CompareTo("ZeitreiheElement") == 0)
                        {
                            ZeitreiheElement.Read(ref manager, ref tr, row.id);
                        }
                        else
                        {
                            continue;
                        }
                        break;
                    // Only the closing Zeitreihe tag adds the row and returns, so element rows
                    // read above are already in their table by then; if the input ends first, the
                    // loop exits without adding the row.
                    case XmlNodeType.EndElement:
                        //selber Knoten?
                        if (tr.Name.CompareTo("Zeitreihe") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Zeitreihe.AddZeitreiheRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Zeitreihe.AddZeitreiheRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>Xml schreiben.</summary>
        /// <returns>-</returns>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            //in Synch!
            foreach (KosimInventory.ZeitreiheRow myZeitreihe in manager.dsKosimInventory.Zeitreihe)
            {
                // Attributes are written before any child element, which is where the reader
                // expects them, on the start tag.
                tw.WriteStartElement("Zeitreihe");
                tw.WriteAttributeString("id", myZeitreihe.id.ToString());

                tw.WriteAttributeString("zeitreihenformat", myZeitreihe.zeitreihenformat.ToString());
                tw.WriteAttributeString("zeitreihenrichtung", myZeitreihe.zeitreihenrichtung.ToString());
                tw.WriteAttributeString("zeitreihenverarbeitung", myZeitreihe.zeitreihenverarbeitung.ToString());
                tw.WriteAttributeString("zeitreihenumfang", myZeitreihe.zeitreihenumfang.ToString());
                tw.WriteElementString("Bezeichnung", myZeitreihe.Bezeichnung);
                tw.WriteElementString("Beschreibung", myZeitreihe.Beschreibung);
                tw.WriteElementString("Datei", myZeitreihe.Datei);

                // Element subtrees go inside this Zeitreihe element before it is closed, which is
                // where Read looks for them.
                ZeitreiheElement.Write(ref manager, ref tw, myZeitreihe.id);

                tw.WriteEndElement();
            }
        }

        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            //Testet Zeitreihe in dsMerge
            //und sucht nach freier ID und Bezeichnung
            foreach (KosimInventory.ZeitreiheRow row in manager.dsMerge.Zeitreihe.Rows)
            {
                int freeID = GetID(ref manager, row.Bezeichnung);

                // Only a merged row whose id is already in use is renumbered; rows that keep their
                // id also keep their name.
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    freeID = KosimSystem.GetFreeID_Merge(ref manager);

                    // References in dsMerge are rewritten while the row still carries the old id,
                    // because they are matched against idOld; after that the row takes the new id
                    // and its name is passed through CheckAndSetBezeichnung_Merge.
                    UpdateRefereces_Merge(ref manager, row.id, freeID);

                    row.id = freeID;

                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.ZEITREIHE, true);
                }
            }
        }

        /// <param name="manager"></param>
        /// <param name="idOld"></param>
        /// <param name="idNew"></param>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // One renumbered id touches element rows (both IDZeitreihe and IDObjekt),
            // Einzeleinleiter rows and the system entries, all through UpdateID_Merge with the
            // same old and new id.
            ZeitreiheElement.UpdateID_Merge(ref manager, idOld, idNew);
            Einzeleinleiter.UpdateID_Merge(ref manager, idOld, idNew);

            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Merge aus  der Tmp-Datei (dsMerge) in die Inventory-Datei zu schreiben (dsKosimInventory)
            //Zugriff auf dsInventory
            foreach (KosimInventory.ZeitreiheRow row in manager.dsMerge.Zeitreihe.Rows)
            {

                // A fresh row of the target table takes a copy of all column values, since the
                // dsMerge row already belongs to its own table; ItemArray maps by position, so
                // both tables need the same column layout.
                KosimInventory.ZeitreiheRow newRow = manager.dsKosimInventory.Zeitreihe.NewZeitreiheRow();

                newRow.ItemArray = row.ItemArray;

                manager.dsKosimInventory.Zeitreihe.AddZeitreiheRow(newRow);

                //Systemdatei nach ReadMegreInInventory aufrufen
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }
    }
}
