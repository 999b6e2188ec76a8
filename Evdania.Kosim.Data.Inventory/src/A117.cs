/*
 * Stores the A117 records of the inventory and moves them between the dataset and three file
 * forms: CSV, binary and XML. Each Read creates one row, gives it defaults through RowInit, reads
 * the fields in the order the matching Write emits them, and adds the row to dsKosimInventory, or
 * to dsMerge while manager.Merge is set. Every Write walks only dsKosimInventory.A117, never
 * dsMerge. The reads expect the caller to have consumed the record marker already: the CSV
 * kennung, the binary type code, or, for XML, to stand on the start element. During a merge,
 * UpdateID_Merge redirects references in the merge rows to renumbered IDs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Bemessungsdaten nach Arbeitsblatt A117 je Bauwerk (Regenrückhaltung). Die Daten werden mit dem Projekt gelesen und geschrieben.
    /// </summary>
    public class A117 : KosimObjekt
    {
        public A117() { }

        /// <summary>
        /// Gives every column a value. The XML reader depends on this for sub-elements that are
        /// absent, while the CSV and binary reads overwrite every field.
        /// </summary>
        private static void RowInit(ref KosimInventory.A117Row row)
        {
            row.id = 0;
            row.typk = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDBauwerk = 0;
            row.IDRegenschreiber = 0;
        }

        /// <summary>
        /// Liest einen CSV-Datensatz (nach der Kennung); die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.A117Row row;
            // The Merge flag decides which dataset receives the row. The same choice is repeated
            // when the row is added, so both steps must use the same dataset.
            if (!manager.Merge)
                row = manager.dsKosimInventory.A117.NewA117Row();
            else
                row = manager.dsMerge.A117.NewA117Row();
            RowInit(ref row);
            // The field order must stay identical to Write(CSVWriter). A column added on one side
            // shifts every later field on the other.
            row.id = csv.ReadInt32();
            row.typk = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDBauwerk = csv.ReadInt32();
            row.IDRegenschreiber = csv.ReadInt32();
            if (!manager.Merge)
                manager.dsKosimInventory.A117.AddA117Row(row);
            else
                manager.dsMerge.A117.AddA117Row(row);
        }

        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The marker comes from the resource file, not from a literal, and is written at the
            // start of every line so that a reader can tell the record type.
            string kennung = manager.rm.GetString("CSVKennungA117");
            foreach (KosimInventory.A117Row row in manager.dsKosimInventory.A117.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.typk);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDBauwerk);
                csv.WriteInt32(row.IDRegenschreiber);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Builds a throwaway row that is never added to the table. Its only use is to ask each
        /// column for its type code.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.A117Row row = manager.dsKosimInventory.A117.NewA117Row();
            RowInit(ref row);
            csv.WriteString("HEADER_A117");
            // Each header field is the resource text joined to the column's type code. For
            // example, if the resource "id" yields "id", the field is "id_Int32", and for
            // Bezeichnung it ends in "_String".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("typk") + "_" + row.typk.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDBauwerk") + "_" + row.IDBauwerk.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDRegenschreiber") + "_" + row.IDRegenschreiber.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Liest einen Datensatz der Binärdatei (nach der Kennung); die Reihenfolge entspricht Write(BINWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.A117Row row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.A117.NewA117Row();
            else
                row = manager.dsMerge.A117.NewA117Row();
            RowInit(ref row);
            // The field order mirrors Write(BINWriter) after the type code. The binary form has no
            // header, so a mismatch is not detected here and shifts every later field.
            row.id = bin.ReadInt32();
            row.typk = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDBauwerk = bin.ReadInt32();
            row.IDRegenschreiber = bin.ReadInt32();
            if (!manager.Merge)
                manager.dsKosimInventory.A117.AddA117Row(row);
            else
                manager.dsMerge.A117.AddA117Row(row);
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.A117Row row in manager.dsKosimInventory.A117.Rows)
            {
                // Writes the type code before each record. The binary Read expects the caller to
                // have read this code already and starts with id.
                bin.Write((int)Objekttyp.A117);
                bin.Write(row.id);
                bin.Write(row.typk);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDBauwerk);
                bin.Write(row.IDRegenschreiber);
            }
        }

        /// <summary>
        /// Liest ein Element A117; der Reader steht auf dessen Anfang. Fehlende Unterelemente behalten die Werte von RowInit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.A117Row row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.A117.NewA117Row();
            else
                row = manager.dsMerge.A117.NewA117Row();
            RowInit(ref row);
            // The id must be taken from the attribute before tr.Read() moves the reader off the
            // start element.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Elements with unknown names fall through without effect. Their text
                        // nodes are ignored because only Element and EndElement nodes are handled.
                        if (tr.Name.CompareTo("typk") == 0)
                            row.typk = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("IDBauwerk") == 0)
                            row.IDBauwerk = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("IDRegenschreiber") == 0)
                            row.IDRegenschreiber = XMLHelper.getElementInt32(tr);
                        break;
                    case XmlNodeType.EndElement:
                        // The row is added only at the closing A117 tag. If the stream ends first,
                        // the loop exits and the row is dropped.
                        if (tr.Name.CompareTo("A117") == 0)
                        {
                            if (!manager.Merge)
                                manager.dsKosimInventory.A117.AddA117Row(row);
                            else
                                manager.dsMerge.A117.AddA117Row(row);
                            return;
                        }
                        break;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            // Writes id as an attribute and the other columns as child elements, the layout that
            // Read(XmlTextReader) expects.
            foreach (KosimInventory.A117Row row in manager.dsKosimInventory.A117.Rows)
            {
                tw.WriteStartElement("A117");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("typk", row.typk.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDBauwerk", row.IDBauwerk.ToString());
                tw.WriteElementString("IDRegenschreiber", row.IDRegenschreiber.ToString());
                tw.WriteEndElement();
            }
        }


        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Looks only in dsKosimInventory, not in dsMerge.
            return manager.dsKosimInventory.A117.Any(r => r.id == id);
        }

        /// <summary>
        /// Verweise im Merge-Datensatz auf ein Bauwerk oder einen Regenschreiber mit neuer ID
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Changes only rows in dsMerge. The two columns are compared with idOld separately.
            // For example, with idOld 5 and idNew 12, a row with IDBauwerk 5 and IDRegenschreiber
            // 3 becomes 12 and 3, and a row with 5 in both columns gets 12 in both.
            foreach (KosimInventory.A117Row row in manager.dsMerge.A117.Rows)
            {
                if (row.IDBauwerk == idOld)
                    row.IDBauwerk = idNew;
                if (row.IDRegenschreiber == idOld)
                    row.IDRegenschreiber = idNew;
            }
        }
    }
}
