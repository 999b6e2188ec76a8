/*
 * Keeps the ZeitreiheElement table, whose rows belong to a Zeitreihe through IDZeitreihe, carry
 * one IDObjekt and own ZeitreiheElementStream records. The writers take a series id from Zeitreihe
 * and emit only matching rows, each followed by its streams. The readers build one row, read its
 * streams with the row's id and add the row to dsMerge or dsKosimInventory, depending on
 * manager.Merge. In XML the series id is not written but is taken from the enclosing Zeitreihe.
 * For merging, UpdateID_Merge rewrites references to a renumbered id, CheckAndSet_Merge renumbers
 * colliding element ids, and ReadMergeInInventory copies rows and their streams across.
 */
using System.Data;
using System;
using Evdania.IO;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>Klasse:   	 ZeitreiheElement</summary>		
    public class ZeitreiheElement : KosimObjekt
    {
        /// <summary>create</summary>
        /// <returns>id of the element</returns>
        public static int Create(ref InventoryManager manager, int IDZeitreihe)
        {
            int id = 0;

            // KosimSystem.Create issues the id for the ZEITREIHEELEMENT type; the parent series id
            // is stored as given, and IDObjekt keeps the 0 set by RowInit.
            KosimSystem.Create(ref manager, Objekttyp.ZEITREIHEELEMENT, out id);

            KosimInventory.ZeitreiheElementRow row = manager.dsKosimInventory.ZeitreiheElement.NewZeitreiheElementRow();

            RowInit(ref row);

            row.id = id;
            row.IDZeitreihe = IDZeitreihe;

            manager.dsKosimInventory.ZeitreiheElement.AddZeitreiheElementRow(row);

            return id;
        }

        /// <summary>Initialization of a row.
        /// Set all row attributes to default values.
        /// </summary>
        /// <param name="row">Row.</param>
        /// <returns>-</returns>
        private static void RowInit(ref KosimInventory.ZeitreiheElementRow row)
        {
            //Primaerschluessel
            row.id = 0;
            // All three key columns start at 0 so typed getters never meet DBNull; IDObjekt stays
            // 0 until a reader or caller sets it.
            row.IDZeitreihe = 0; // Typisierte Tabelle
            row.IDObjekt = 0; //Weak-Entity
        }

        /// <summary>get</summary>
        /// <returns>all attributes of a element</returns>
        public static KosimInventory.ZeitreiheElementRow Get(ref InventoryManager manager, int IDZeitreihe)
        {
            // Matches on the parent series id, not on the element id, so it returns the first
            // element of that series in table order, or null if the series has none.
            foreach (KosimInventory.ZeitreiheElementRow row in manager.dsKosimInventory.ZeitreiheElement.Rows)
            {
                if (row.IDZeitreihe == IDZeitreihe)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>Csv lesen.</summary>
        /// <returns>-</returns>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            //Neue Row erzeugen
            KosimInventory.ZeitreiheElementRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ZeitreiheElement.NewZeitreiheElementRow();
            }
            else
            {
                row = manager.dsMerge.ZeitreiheElement.NewZeitreiheElementRow();
            }

            RowInit(ref row);

            // After the record label, which the caller consumes, come id, series id and object id,
            // then a count and that many stream records; row.id is already set when the streams
            // are read with it.
            row.id = csv.ReadInt32();
            row.IDZeitreihe = csv.ReadInt32();
            row.IDObjekt = csv.ReadInt32();

            // A count of 0 or less reads no streams.
            int zi_count = csv.ReadInt32();
            for (int zi = 0; zi < zi_count; zi++)
            {
                ZeitreiheElementStream.Read(ref manager, ref csv, row.id);
            }

            // The element row is added only after its streams, so the stream rows reach their
            // table first.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.ZeitreiheElement.AddZeitreiheElementRow(row);
            }
            else
            {
                manager.dsMerge.ZeitreiheElement.AddZeitreiheElementRow(row);
            }
        }

        /// <summary>Csv schreiben.</summary>
        /// <returns>-</returns>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader, int IDZeitreihe)
        {
            //Header schreiben?
            if (withHeader)
            {
                // Both the element and the stream headers are written on every call with
                // withHeader set, which means once per series.
                WriteHeader(ref manager, ref csv);
                ZeitreiheElementStream.WriteHeader(ref manager, ref csv);
            }

            string strHeader = manager.rm.GetString("CSVKennungZeitreiheElement");

            // The whole element table is scanned for each series and rows of other series are
            // skipped; a series with no elements writes nothing.
            foreach (KosimInventory.ZeitreiheElementRow myZeitreiheElement in manager.dsKosimInventory.ZeitreiheElement)
            {
                if (IDZeitreihe != myZeitreiheElement.IDZeitreihe)
                {
                    continue;
                }

                csv.WriteString(strHeader);
                csv.WriteInt32(myZeitreiheElement.id);
                csv.WriteInt32(myZeitreiheElement.IDZeitreihe);
                csv.WriteInt32(myZeitreiheElement.IDObjekt);

                ZeitreiheElementStream.Write(ref manager, ref csv, withHeader, myZeitreiheElement.id);
            }
        }

        /// <summary>Csv Header schreiben.</summary>
        /// <returns>-</returns>
        internal static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.ZeitreiheElementRow row = manager.dsKosimInventory.ZeitreiheElement.NewZeitreiheElementRow();

            RowInit(ref row);

            csv.WriteString("HEADER_ZEITREIHEELEMENT");

            // Same pattern as the series header: localized name plus TypeCode, so each of the
            // three integer columns ends in "_Int32"; the default row exists only to supply these
            // values.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());

            csv.WriteString(manager.rm.GetString("IDZeitreihe") + "_" + row.IDZeitreihe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDObjekt") + "_" + row.IDObjekt.GetTypeCode().ToString());
        }

        /// <summary>Bin lesen.</summary>
        /// <returns>-</returns>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            //Neue Row erzeugen
            KosimInventory.ZeitreiheElementRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ZeitreiheElement.NewZeitreiheElementRow();
            }
            else
            {
                row = manager.dsMerge.ZeitreiheElement.NewZeitreiheElementRow();
            }

            RowInit(ref row);

            // Field order mirrors Write(BINWriter) after the type value it emits, which the caller
            // reads before this runs.
            row.id = bin.ReadInt32();
            row.IDZeitreihe = bin.ReadInt32();
            row.IDObjekt = bin.ReadInt32();

            int zi_count = bin.ReadInt32();
            for (int zi = 0; zi < zi_count; zi++)
            {
                ZeitreiheElementStream.Read(ref manager, ref bin, row.id);
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.ZeitreiheElement.AddZeitreiheElementRow(row);
            }
            else
            {
                manager.dsMerge.ZeitreiheElement.AddZeitreiheElementRow(row);
            }
        }

        /// <summary>Bin schreiben.</summary>
        /// <returns>-</returns>
        public static void Write(ref InventoryManager manager, ref BINWriter bin, int IDZeitreihe)
        {
            foreach (KosimInventory.ZeitreiheElementRow myZeitreiheElement in manager.dsKosimInventory.ZeitreiheElement)
            {
                if (IDZeitreihe != myZeitreiheElement.IDZeitreihe)
                {
                    continue;
                }

                // Each record starts with the ZEITREIHEELEMENT type value written as an int.
                bin.Write((int)Objekttyp.ZEITREIHEELEMENT);

                bin.Write(myZeitreiheElement.id);

                bin.Write(myZeitreiheElement.IDZeitreihe);
                bin.Write(myZeitreiheElement.IDObjekt);

                ZeitreiheElementStream.Write(ref manager, ref bin, myZeitreiheElement.id);
            }
        }

        /// <summary>Xml lesen.</summary>
        /// <returns>-</returns>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, int IDZeitreihe)
        {
            //diese Row wird noch nicht in die entsprechende TypedTable gelegt
            //sonst kann man nicht ueberpruefen ob diese Attribute schon vorher eingelesen wurden sind.
            //Variable ist somit ausserhalb des while-Blocks deklariert

            KosimInventory.ZeitreiheElementRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ZeitreiheElement.NewZeitreiheElementRow();
            }
            else
            {
                row = manager.dsMerge.ZeitreiheElement.NewZeitreiheElementRow();
            }

            RowInit(ref row);

            //zugehoerige Attribute einlesen
            //in Synch!
            row.id = XMLHelper.getAttributeInt32(tr, "id");

            // The series id comes from the caller, because Write puts no IDZeitreihe into the XML;
            // the element's own id is read from the start tag before the loop moves past it.
            row.IDZeitreihe = IDZeitreihe;

            //Elementknoten durchlaufen
            while (tr.Read())
            {
                // IDObjekt is read from a child element, ZeitreiheElementStream subtrees are read
                // with the element id, and any other element name moves on to the next node.
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        //zugehoerige Elemente einlesen
                        //in Synch!
                        if (tr.Name.CompareTo("IDObjekt") == 0) { row.IDObjekt = XMLHelper.getElementInt32(tr); }
                        else if (tr.Name.CompareTo("ZeitreiheElementStream") == 0)
                        {
                            ZeitreiheElementStream.Read(ref manager, ref tr, row.id);
                        }
                        else
                        {
                            continue;
                        }
                        break;
                    // The closing ZeitreiheElement tag adds the row and returns, leaving the
                    // reader on that end tag, so the Zeitreihe loop goes on with the next sibling.
                    case XmlNodeType.EndElement:
                        //selber Knoten?
                        if (tr.Name.CompareTo("ZeitreiheElement") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.ZeitreiheElement.AddZeitreiheElementRow(row);
                            }
                            else
                            {
                                manager.dsMerge.ZeitreiheElement.AddZeitreiheElementRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>Xml schreiben.</summary>
        /// <returns>-</returns>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw, int IDZeitreihe)
        {
            foreach (KosimInventory.ZeitreiheElementRow myZeitreiheElement in manager.dsKosimInventory.ZeitreiheElement)
            {
                // Only rows of the given series are written; IDObjekt goes out as a child element,
                // and the series id is left to the enclosing element.
                if (IDZeitreihe == myZeitreiheElement.IDZeitreihe)
                {
                    tw.WriteStartElement("ZeitreiheElement");
                    tw.WriteAttributeString("id", myZeitreiheElement.id.ToString());

                    tw.WriteElementString("IDObjekt", myZeitreiheElement.IDObjekt.ToString());

                    ZeitreiheElementStream.Write(ref manager, ref tw, myZeitreiheElement.id);

                    tw.WriteEndElement();
                }
            }
        }


        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {


            foreach (KosimInventory.ZeitreiheElementRow row in manager.dsMerge.ZeitreiheElement.Rows)
            {

                // As in Zeitreihe, a colliding id is replaced by one from GetFreeID_Merge after
                // its references are rewritten; elements have no name to adjust.
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int freeID = KosimSystem.GetFreeID_Merge(ref manager);

                    UpdateRefereces_Merge(ref manager, row.id, freeID);

                    row.id = freeID;
                }
            }
        }

        /// <param name="manager"></param>
        /// <param name="idOld"></param>
        /// <param name="idNew"></param>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Stream rows and system entries that point at the old element id are moved to the new
            // one.
            ZeitreiheElementStream.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);

        }

        /// <param name="myInventoryManager"></param>
        /// <param name="idOld"></param>
        /// <param name="idNew"></param>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Both columns are compared with idOld separately, so one call serves a renumbered
            // series as well as a renumbered object; with idOld 5 and idNew 900, a row with
            // IDZeitreihe 5 and IDObjekt 12 becomes IDZeitreihe 900 with IDObjekt 12.
            foreach (KosimInventory.ZeitreiheElementRow row in myInventoryManager.dsMerge.ZeitreiheElement.Rows)
            {
                if (row.IDObjekt == idOld)
                {
                    row.IDObjekt = idNew;
                }

                if (row.IDZeitreihe == idOld)
                {
                    row.IDZeitreihe = idNew;
                }
            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Merge aus  der Tmp-Datei (dsMerge) in die Inventory-Datei zu schreiben (dsKosimInventory)
            //Zugriff auf dsInventory
            foreach (KosimInventory.ZeitreiheElementRow row in manager.dsMerge.ZeitreiheElement.Rows)
            {

                // Each dsMerge row is copied by value into a new row of the main table, since a
                // row cannot join a second table.
                KosimInventory.ZeitreiheElementRow newRow = manager.dsKosimInventory.ZeitreiheElement.NewZeitreiheElementRow();

                newRow.ItemArray = row.ItemArray;

                manager.dsKosimInventory.ZeitreiheElement.AddZeitreiheElementRow(newRow);

                // The streams of this element are copied next, keyed by the element id, which
                // already carries any id set by CheckAndSet_Merge because the copy takes it over
                // unchanged.
                ZeitreiheElementStream.ReadMergeInInventory(ref manager, newRow.id);

                //Systemdatei nach ReadMegreInInventory aufrufen
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

    }
}
