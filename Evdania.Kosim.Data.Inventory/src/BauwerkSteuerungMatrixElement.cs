/*
 * Stores the value entries of one control matrix as rows of a typed DataSet table, each tied to
 * its parent matrix by IDBauwerkSteuerungMatrix, and moves them to and from CSV, binary and XML.
 * Each Read call builds exactly one row and files it in the main set or, when manager.Merge is
 * set, in the merge set, so callers loop over the entries themselves. The writers select the
 * parent's current rows sorted by Position. Merging runs in two steps: UpdateID_Merge renumbers
 * parent ids inside the merge set, then ReadMergeInInventory copies the rows for one parent id
 * into the main set.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Evdania.IO;
using System.Resources;

namespace Evdania.Kosim.Data.Inventory
{
    public class BauwerkSteuerungMatrixElement : KosimObjekt
    {
        public BauwerkSteuerungMatrixElement() { }
        /// <summary>
        /// Always adds the new, zeroed row to the main set, whatever manager.Merge says, and
        /// returns 0 regardless.
        /// </summary>
        public static int Create(ref InventoryManager manager, int IDBauwerkSteuerungMatrix)
        {
            //1. new empty Row
            KosimInventory.BauwerkSteuerungMatrixElementRow row = manager.dsKosimInventory.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            RowInit(ref row);
            row.IDBauwerkSteuerungMatrix = IDBauwerkSteuerungMatrix;
            manager.dsKosimInventory.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(row);
            return 0;
        }
        /// <summary>
        /// Gives every typed column a value before any reader fills it, so fields that the reader
        /// does not touch hold zero instead of DBNull, which the typed getters would reject.
        /// </summary>
        private static void RowInit(ref KosimInventory.BauwerkSteuerungMatrixElementRow row)
        {
            row.id = 0;
            row.IDBauwerkSteuerungMatrix = 0;
            row.KPosition = 0;
            row.BW1 = 0.0;
            row.BW2 = 0.0;
            row.Wert = 0.0;
        }
        /// <summary>
        /// Takes four values in the order that the CSV Write emits them after its count: position,
        /// BW1, BW2, Wert.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv, int IDBauwerkSteuerungMatrix)
        {
            KosimInventory.BauwerkSteuerungMatrixElementRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            else
                row = manager.dsMerge.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            RowInit(ref row);
            row.IDBauwerkSteuerungMatrix = IDBauwerkSteuerungMatrix;
            row.KPosition = csv.ReadInt32();
            row.BW1 = csv.ReadDouble();
            row.BW2 = csv.ReadDouble();
            row.Wert = csv.ReadDouble();
            if (!manager.Merge)
                manager.dsKosimInventory.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(row);
            else
                manager.dsMerge.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(row);
        }
        /// <summary>
        /// Puts the count first and then four values per element on a single line, ending it with
        /// NextLine; for two elements the line holds nine values. withHeader is not read here,
        /// because the column titles come from WriteHeader.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader, int IDBauwerkSteuerungMatrix)
        {
            // For matrix 5 this gives the filter "IDBauwerkSteuerungMatrix = 5"; CurrentRows below
            // leaves deleted rows out of both the count and the loop.
            string filter = "IDBauwerkSteuerungMatrix = " + IDBauwerkSteuerungMatrix.ToString();
            string sort = "Position";
            DataView dv = new DataView(manager.dsKosimInventory.BauwerkSteuerungMatrixElement, filter, sort, DataViewRowState.CurrentRows);
            csv.WriteInt32(dv.Count);
            foreach (DataRowView drv in dv)
            {
                csv.WriteDouble((int)drv["Position"]);
                csv.WriteDouble((double)drv["BW1"]);
                csv.WriteDouble((double)drv["BW2"]);
                csv.WriteDouble((double)drv["Wert"]);
            }
            csv.NextLine();
        }
        internal static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The scratch row is not added to any table and serves only to supply each column's
            // type name.
            KosimInventory.BauwerkSteuerungMatrixElementRow row = manager.dsKosimInventory.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            RowInit(ref row);
            // Each title joins a localized name to a type tag, for example the Position resource
            // text followed by "_Int32" and the BW1 text followed by "_Double"; the closing "..."
            // marks the group of four columns as repeating.
            csv.WriteString(manager.rm.GetString("AnzahlWertepaare") + "_Int");
            csv.WriteString(manager.rm.GetString("Position") + "_" + row.KPosition.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BW1") + "_" + row.BW1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BW2") + "_" + row.BW2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Wert") + "_" + row.Wert.GetTypeCode().ToString());
            csv.WriteString("...");
            csv.NextLine();
        }
        /// <summary>
        /// Reads one row from binary data.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin, int IDBauwerkSteuerungMatrix)
        {
            KosimInventory.BauwerkSteuerungMatrixElementRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            else
                row = manager.dsMerge.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            RowInit(ref row);
            row.IDBauwerkSteuerungMatrix = IDBauwerkSteuerungMatrix;
            row.KPosition = bin.ReadInt32();
            row.BW1 = bin.ReadDouble();
            row.BW2 = bin.ReadDouble();
            row.Wert = bin.ReadDouble();
            if (!manager.Merge)
                manager.dsKosimInventory.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(row);
            else
                manager.dsMerge.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(row);
        }
        /// <summary>
        /// Writes the elements of one matrix to binary file.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin, int IDBauwerkSteuerungMatrix)
        {
            string filter = "IDBauwerkSteuerungMatrix = " + IDBauwerkSteuerungMatrix.ToString();
            string sort = "Position";
            DataView dv = new DataView(manager.dsKosimInventory.BauwerkSteuerungMatrixElement, filter, sort, DataViewRowState.CurrentRows);
            bin.Write(dv.Count);
            foreach (DataRowView drv in dv)
            {
                bin.Write((int)drv["Position"]);
                bin.Write((double)drv["BW1"]);
                bin.Write((double)drv["BW2"]);
                bin.Write((double)drv["Wert"]);
            }
        }
        /// <summary>
        /// Reads one row from an xml source.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr, int IDBauwerkSteuerungMatrix)
        {
            KosimInventory.BauwerkSteuerungMatrixElementRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            else
                row = manager.dsMerge.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
            RowInit(ref row);
            row.IDBauwerkSteuerungMatrix = IDBauwerkSteuerungMatrix;
            row.KPosition = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("Position"));
            row.BW1 = XMLHelper.getAttributeDouble(tr, manager.rm.GetString("BW1"));
            row.BW2 = XMLHelper.getAttributeDouble(tr, manager.rm.GetString("BW2"));
            row.Wert = XMLHelper.getElementDouble(tr);
            if (!manager.Merge)
                manager.dsKosimInventory.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(row);
            else
                manager.dsMerge.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(row);
        }
        /// <summary>
        /// Writes the elements of one matrix to xml
        /// </summary>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw, int IDBauwerkSteuerungMatrix)
        {
            string filter = "IDBauwerkSteuerungMatrix = " + IDBauwerkSteuerungMatrix.ToString();
            string sort = "Position";
            DataView dv = new DataView(manager.dsKosimInventory.BauwerkSteuerungMatrixElement, filter, sort, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                tw.WriteStartElement(manager.rm.GetString("Wert"));
                tw.WriteAttributeString(manager.rm.GetString("Position"), ((int)drv["Position"]).ToString(manager.nf));
                tw.WriteAttributeString(manager.rm.GetString("BW1"), ((double)drv["BW1"]).ToString(manager.nf));
                tw.WriteAttributeString(manager.rm.GetString("BW2"), ((double)drv["BW2"]).ToString(manager.nf));
                tw.WriteString(((double)drv["Wert"]).ToString(manager.nf));
                tw.WriteEndElement();
            }
        }
        /// <summary>
        /// Scans every row of the merge set rather than filtering, and rewrites the parent id in
        /// place; with idOld 3 and idNew 7, all rows under matrix 3 move to matrix 7 and join any
        /// rows already under 7.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.BauwerkSteuerungMatrixElementRow row in myInventoryManager.dsMerge.BauwerkSteuerungMatrixElement.Rows)
            {
                if (row.IDBauwerkSteuerungMatrix == idOld)
                    row.IDBauwerkSteuerungMatrix = idNew;
            }
        }
        /// <summary>
        /// Looks up rows in the merge set by the id it is given, so after UpdateID_Merge the caller
        /// must pass the new id or no rows match.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager, int id)
        {
            string filter = "IDBauwerkSteuerungMatrix = " + id.ToString();
            foreach (KosimInventory.BauwerkSteuerungMatrixElementRow row in manager.dsMerge.BauwerkSteuerungMatrixElement.Select(filter))
            {
                KosimInventory.BauwerkSteuerungMatrixElementRow rowNew = manager.dsKosimInventory.BauwerkSteuerungMatrixElement.NewBauwerkSteuerungMatrixElementRow();
                // Copying ItemArray carries every column across, including id, instead of starting
                // from RowInit's defaults.
                rowNew.ItemArray = row.ItemArray;
                manager.dsKosimInventory.BauwerkSteuerungMatrixElement.AddBauwerkSteuerungMatrixElementRow(rowNew);
            }
        }
    }
}
