/*
 * Maps the layer table of the inventory dataset to and from three formats: CSV lines, binary
 * records and XML elements. Each Read builds one row, fills it with RowInit defaults and reads the
 * fields in the order the matching Write emits them. When manager.Merge is set, Read adds the row
 * to the merge dataset instead of the project dataset. Each Write reads the project dataset and
 * emits one record per row, and Exist looks up an id in that dataset only.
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
    /// Ebenen der grafischen Darstellung (sichtbar, eingefroren, gesperrt). Die Daten werden mit dem Projekt gelesen und geschrieben.
    /// </summary>
    public class Layer : KosimObjekt
    {
        public Layer() { }

        /// <summary>
        /// Gives every column a value before the row is used, so fields a reader does not set keep
        /// defined values and WriteHeader has values whose types it can report.
        /// </summary>
        private static void RowInit(ref KosimInventory.LayerRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Visible = 0;
            row.Frieren = 0;
            row.Sperren = 0;
        }

        /// <summary>
        /// Liest einen CSV-Datensatz (nach der Kennung); die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The Merge flag picks the target dataset, and the same flag is checked again when the
            // row is added, so creation and insertion use the same table.
            KosimInventory.LayerRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Layer.NewLayerRow();
            else
                row = manager.dsMerge.Layer.NewLayerRow();
            RowInit(ref row);
            // Fields follow the identifier, which the caller has already consumed; the order id,
            // Bezeichnung, Visible, Frieren, Sperren must match Write(CSVWriter), or values land
            // in the wrong columns.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Visible = csv.ReadInt32();
            row.Frieren = csv.ReadInt32();
            row.Sperren = csv.ReadInt32();
            if (!manager.Merge)
                manager.dsKosimInventory.Layer.AddLayerRow(row);
            else
                manager.dsMerge.Layer.AddLayerRow(row);
        }

        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The CSV identifier is a resource text, so it depends on the resources; each line
            // holds it as its first field, then the five columns, then the line end.
            string kennung = manager.rm.GetString("CSVKennungLayer");
            foreach (KosimInventory.LayerRow row in manager.dsKosimInventory.Layer.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteInt32(row.Visible);
                csv.WriteInt32(row.Frieren);
                csv.WriteInt32(row.Sperren);
                csv.NextLine();
            }
        }

        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A fresh row is created only to read its typed default values; it is never added to
            // the table.
            KosimInventory.LayerRow row = manager.dsKosimInventory.Layer.NewLayerRow();
            RowInit(ref row);
            csv.WriteString("HEADER_Layer");
            // Each header cell joins the resource text for the column with the .NET type code of
            // its value, e.g. the id column gives that text plus "_Int32" and Bezeichnung gives
            // its text plus "_String".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Visible") + "_" + row.Visible.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Frieren") + "_" + row.Frieren.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Sperren") + "_" + row.Sperren.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Liest einen Datensatz der Binärdatei (nach der Kennung); die Reihenfolge entspricht Write(BINWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.LayerRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Layer.NewLayerRow();
            else
                row = manager.dsMerge.Layer.NewLayerRow();
            RowInit(ref row);
            // The binary order mirrors Write(BINWriter); the leading type code has already been
            // read before this method is called.
            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Visible = bin.ReadInt32();
            row.Frieren = bin.ReadInt32();
            row.Sperren = bin.ReadInt32();
            if (!manager.Merge)
                manager.dsKosimInventory.Layer.AddLayerRow(row);
            else
                manager.dsMerge.Layer.AddLayerRow(row);
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.LayerRow row in manager.dsKosimInventory.Layer.Rows)
            {
                // Each record is prefixed with the LAYER type code as an int, and
                // Read(BinaryReader) starts after that code.
                bin.Write((int)Objekttyp.LAYER);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Visible);
                bin.Write(row.Frieren);
                bin.Write(row.Sperren);
            }
        }

        /// <summary>
        /// Liest ein Element Layer; der Reader steht auf dessen Anfang. Fehlende Unterelemente behalten die Werte von RowInit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.LayerRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Layer.NewLayerRow();
            else
                row = manager.dsMerge.Layer.NewLayerRow();
            RowInit(ref row);
            // The id is an attribute, so it must be read while the reader still stands on the
            // start tag; the first tr.Read() moves past it.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Child elements with other names are ignored.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Visible") == 0)
                            row.Visible = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Frieren") == 0)
                            row.Frieren = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Sperren") == 0)
                            row.Sperren = XMLHelper.getElementInt32(tr);
                        break;
                    case XmlNodeType.EndElement:
                        // The row is added only on the closing Layer tag; if the input ends first,
                        // the loop exits and nothing is added.
                        if (tr.Name.CompareTo("Layer") == 0)
                        {
                            if (!manager.Merge)
                                manager.dsKosimInventory.Layer.AddLayerRow(row);
                            else
                                manager.dsMerge.Layer.AddLayerRow(row);
                            return;
                        }
                        break;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.LayerRow row in manager.dsKosimInventory.Layer.Rows)
            {
                // Produces a Layer element with the id as an attribute and Bezeichnung, Visible,
                // Frieren and Sperren as child elements; Read(XmlTextReader) parses this layout
                // back.
                tw.WriteStartElement("Layer");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Visible", row.Visible.ToString());
                tw.WriteElementString("Frieren", row.Frieren.ToString());
                tw.WriteElementString("Sperren", row.Sperren.ToString());
                tw.WriteEndElement();
            }
        }


        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Searches the project dataset only, not the merge dataset.
            return manager.dsKosimInventory.Layer.Any(r => r.id == id);
        }
    }
}
