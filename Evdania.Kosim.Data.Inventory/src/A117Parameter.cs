/*
 * Reads and writes the rows of the A117Parameter table in three file formats (CSV, binary and
 * XML), and answers whether an id is already in the project. Each Read creates a new row and sets
 * it to zero through RowInit. It then reads the fields in the order the matching Write emits them.
 * It adds the row to dsMerge when manager.Merge is set, otherwise to dsKosimInventory. Every Write
 * walks only the project dataset. The CSV and binary readers expect the caller to have consumed
 * the record marker already. The CSV writer can put a header line before the records.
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
    /// Parameter der Bemessung nach Arbeitsblatt A117. Die Daten werden mit dem Projekt gelesen und geschrieben.
    /// </summary>
    public class A117Parameter : KosimObjekt
    {
        public A117Parameter() { }

        /// <summary>
        /// Sets id and both values to zero. Each Read calls it right after NewA117ParameterRow, so
        /// the row has defined values before any field is read. WriteHeader calls it to get typed
        /// values whose type codes name the columns.
        /// </summary>
        private static void RowInit(ref KosimInventory.A117ParameterRow row)
        {
            row.id = 0;
            row.KostraRegenhoehenlinie = 0.0;
            row.FaktorHuhn = 0.0;
        }

        /// <summary>
        /// Liest einen CSV-Datensatz (nach der Kennung); die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.A117ParameterRow row;
            // Decides where the new row will live. The row is created from the same table it is
            // later added to, because a typed row can only be added to the table that created it.
            if (!manager.Merge)
                row = manager.dsKosimInventory.A117Parameter.NewA117ParameterRow();
            else
                row = manager.dsMerge.A117Parameter.NewA117ParameterRow();
            RowInit(ref row);
            // The order id, KostraRegenhoehenlinie, FaktorHuhn must match the columns that
            // Write(CSVWriter) emits after the marker. A reordered column would be read into the
            // wrong field without any error.
            row.id = csv.ReadInt32();
            row.KostraRegenhoehenlinie = csv.ReadDouble();
            row.FaktorHuhn = csv.ReadDouble();
            if (!manager.Merge)
                manager.dsKosimInventory.A117Parameter.AddA117ParameterRow(row);
            else
                manager.dsMerge.A117Parameter.AddA117ParameterRow(row);
        }

        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The record marker is taken from the resources and is written once per row. A reader
            // must find the same text under the key "CSVKennungA117Parameter" to recognise these
            // lines.
            string kennung = manager.rm.GetString("CSVKennungA117Parameter");
            foreach (KosimInventory.A117ParameterRow row in manager.dsKosimInventory.A117Parameter.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteDouble(row.KostraRegenhoehenlinie);
                csv.WriteDouble(row.FaktorHuhn);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes one line of column names. It holds "HEADER_A117Parameter", then each column's
        /// resource text joined to its type code. For example, the id column ends in "_Int32" and
        /// both value columns end in "_Double".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.A117ParameterRow row = manager.dsKosimInventory.A117Parameter.NewA117ParameterRow();
            RowInit(ref row);
            csv.WriteString("HEADER_A117Parameter");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KostraRegenhoehenlinie") + "_" + row.KostraRegenhoehenlinie.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FaktorHuhn") + "_" + row.FaktorHuhn.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Liest einen Datensatz der Binärdatei (nach der Kennung); die Reihenfolge entspricht Write(BINWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.A117ParameterRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.A117Parameter.NewA117ParameterRow();
            else
                row = manager.dsMerge.A117Parameter.NewA117ParameterRow();
            RowInit(ref row);
            // The record is read as an Int32 and two doubles from the BinaryReader. That is 4 + 8
            // + 8 bytes after the marker, in the order Write(BINWriter) puts them.
            row.id = bin.ReadInt32();
            row.KostraRegenhoehenlinie = bin.ReadDouble();
            row.FaktorHuhn = bin.ReadDouble();
            if (!manager.Merge)
                manager.dsKosimInventory.A117Parameter.AddA117ParameterRow(row);
            else
                manager.dsMerge.A117Parameter.AddA117ParameterRow(row);
        }

        /// <summary>
        /// Each row is preceded by the integer value of Objekttyp.A117_PARAMETER, and no header is
        /// written. The binary reader dispatches on that value before it calls Read(BinaryReader).
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.A117ParameterRow row in manager.dsKosimInventory.A117Parameter.Rows)
            {
                bin.Write((int)Objekttyp.A117_PARAMETER);
                bin.Write(row.id);
                bin.Write(row.KostraRegenhoehenlinie);
                bin.Write(row.FaktorHuhn);
            }
        }

        /// <summary>
        /// Liest ein Element A117Parameter; der Reader steht auf dessen Anfang. Fehlende Unterelemente behalten die Werte von RowInit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.A117ParameterRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.A117Parameter.NewA117ParameterRow();
            else
                row = manager.dsMerge.A117Parameter.NewA117ParameterRow();
            RowInit(ref row);
            // The id attribute must be taken before tr.Read() is called, because the first Read
            // moves the reader off the start element and its attributes.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            // Element names other than the two value names are skipped. The row is added only when
            // the reader reaches the A117Parameter end tag. If the stream ends first, the loop
            // finishes and nothing is added.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("KostraRegenhoehenlinie") == 0)
                            row.KostraRegenhoehenlinie = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("FaktorHuhn") == 0)
                            row.FaktorHuhn = XMLHelper.getElementDouble(tr);
                        break;
                    case XmlNodeType.EndElement:
                        // The end tags of the inner value elements also arrive here, and they fall
                        // through to break. Only the closing A117Parameter tag ends the record.
                        if (tr.Name.CompareTo("A117Parameter") == 0)
                        {
                            if (!manager.Merge)
                                manager.dsKosimInventory.A117Parameter.AddA117ParameterRow(row);
                            else
                                manager.dsMerge.A117Parameter.AddA117ParameterRow(row);
                            return;
                        }
                        break;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.A117ParameterRow row in manager.dsKosimInventory.A117Parameter.Rows)
            {
                tw.WriteStartElement("A117Parameter");
                tw.WriteAttributeString("id", row.id.ToString());
                // manager.nf is the invariant number format, so a value such as 12.5 is written as
                // "12.5" whatever the user's culture is.
                tw.WriteElementString("KostraRegenhoehenlinie", row.KostraRegenhoehenlinie.ToString(manager.nf));
                tw.WriteElementString("FaktorHuhn", row.FaktorHuhn.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }


        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Looks only at the project dataset, so rows that are still waiting in dsMerge are not
            // found.
            return manager.dsKosimInventory.A117Parameter.Any(r => r.id == id);
        }
    }
}
