/*
 * Keeps the list of integer Stream values that belong to one time-series element, as rows of the
 * ZeitreiheElementStream table. RowInit sets up each new row, which is then filled from a CSV,
 * binary or XML reader. When manager.Merge is set, the row goes to the separate merge data set
 * instead of the main one. The CSV and binary writers put out a count followed by the element's
 * values sorted by Stream. Read takes one value per call and never reads that count, so the caller
 * must read it first. UpdateID_Merge renumbers merge rows, and ReadMergeInInventory then copies
 * them into the main set.
 */
using System;
using System.Text;
using System.Data;
using System.Resources;
using System.IO;
using System.Xml;

using System.Windows.Forms;
using Evdania.IO;
namespace Evdania.Kosim.Data.Inventory
{
    public class ZeitreiheElementStream : KosimObjekt
    {
        #region contructors
        public ZeitreiheElementStream()
        {

        }
        #endregion

        #region static methods
        /// <summary>
        /// Adds one row for the given element to the main data set, even in merge mode; Stream
        /// stays 0 and the result is always 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, int IDZeitreiheElement)
        {
            KosimInventory.ZeitreiheElementStreamRow row = manager.dsKosimInventory.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            RowInit(ref row);
            row.IDZeitreiheElement = IDZeitreiheElement;
       
            manager.dsKosimInventory.ZeitreiheElementStream.AddZeitreiheElementStreamRow(row);
            return 0;
        }

        /// <summary>
        /// Sets id, IDZeitreiheElement and Stream to 0. Every reader calls this first, so any field
        /// the input does not supply keeps the value 0.
        /// </summary>
        private static void RowInit(ref KosimInventory.ZeitreiheElementStreamRow row)
        {
            row.id = 0;
            row.IDZeitreiheElement = 0;
            row.Stream = 0;
        }
        /// <summary>
        /// Makes one row per call, and the same Merge flag picks both the table that creates the
        /// row and the table that receives it.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv, int IDZeitreiheElement)
        {
            KosimInventory.ZeitreiheElementStreamRow row;
            if (manager.Merge)
                row = manager.dsMerge.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            else
                row = manager.dsKosimInventory.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            RowInit(ref row);

            row.IDZeitreiheElement = IDZeitreiheElement;
            // Only this single value is taken from the CSV. The count that Write puts first must
            // already have been read by the caller.
            row.Stream = csv.ReadInt32();
           
            if (!manager.Merge)
                manager.dsKosimInventory.ZeitreiheElementStream.AddZeitreiheElementStreamRow(row);
            else
                manager.dsMerge.ZeitreiheElementStream.AddZeitreiheElementStreamRow(row);
        }

        /// <summary>
        /// csv-Format: cnt,Stream...[\n]
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv"></param>
        /// <param name="withHeader"></param>
        /// <param name="IDZeitreiheElement"></param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader, int IDZeitreiheElement)
        {
            string Filter = "IDZeitreiheElement = " + IDZeitreiheElement.ToString();
            string Sort = "IDZeitreiheElement, Stream";
            DataView dv = new DataView(manager.dsKosimInventory.ZeitreiheElementStream, Filter, Sort, DataViewRowState.CurrentRows);
            
            //Anzahl im Header
            csv.WriteInt32(dv.Count);
            foreach (DataRowView drv in dv)
            {
                csv.WriteInt32((int)drv["Stream"]);
            }
            csv.NextLine();
        }

        /// <summary>
        /// Writes one header line of column titles. Each title is the resource string plus the type
        /// code of a throw-away row's field, giving for example "&lt;title&gt;_Int32". That row is
        /// never added to the table.
        /// </summary>
        internal static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {// Spaltentitel in die erste Zeile eintragen
            KosimInventory.ZeitreiheElementStreamRow row = manager.dsKosimInventory.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            RowInit(ref row);
            
            csv.WriteString(manager.rm.GetString("IDZeitreiheElement") + "_" + row.IDZeitreiheElement.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Stream") + "_" + row.Stream.GetTypeCode().ToString());
            // Marks that further Stream values follow the first one on each data line.
            csv.WriteString("...");//Bedeutung: Weitere Kette des Stream
            csv.NextLine();
        }

        /// <summary>
        /// Lesen der Binärdatei
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="bin"></param>
        /// <param name="IDZeitreiheElement"></param>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin, int IDZeitreiheElement)
        {
            KosimInventory.ZeitreiheElementStreamRow row;
            if (manager.Merge)
                row = manager.dsMerge.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            else
                row = manager.dsKosimInventory.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            
            RowInit(ref row);

            row.IDZeitreiheElement = IDZeitreiheElement;
            // Reads exactly one Int32, one value per call, in the same way as the CSV reader.
            row.Stream = bin.ReadInt32();
           
            if (!manager.Merge)
                manager.dsKosimInventory.ZeitreiheElementStream.AddZeitreiheElementStreamRow(row);
            else
                manager.dsMerge.ZeitreiheElementStream.AddZeitreiheElementStreamRow(row);
        }

        /// <summary>
        /// Has the same layout as the CSV writer but ends no line: an Int32 count, then that many
        /// Int32 values sorted by Stream.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin, int IDZeitreiheElement)
        {
            string Filter = "IDZeitreiheElement = " + IDZeitreiheElement.ToString();
            string Sort = "IDZeitreiheElement, Stream";
            DataView dv = new DataView(manager.dsKosimInventory.ZeitreiheElementStream, Filter, Sort, DataViewRowState.CurrentRows);
            
            //Anzahl im Header
            bin.Write((int)dv.Count);
            foreach (DataRowView drv in dv)
            {
                bin.Write((int)drv["Stream"]);
            }
        }

        /// <summary>
        /// The IDZeitreiheElement parameter is not used here. The id comes from the XML child
        /// element, or stays 0 if that element is missing.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, int IDZeitreiheElement)
        {
            KosimInventory.ZeitreiheElementStreamRow row;
            if (manager.Merge)
                row = manager.dsMerge.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            else
                row = manager.dsKosimInventory.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
            RowInit(ref row);
            
            // Reads until the closing ZeitreiheElementStream tag and adds the row only there. If
            // the input ends first, no row is added.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {

                    case XmlNodeType.Element: // The node is an element.
                        // Element names are compared with the resource strings, so they must match
                        // the names the XML writer used.
                        if (tr.Name.CompareTo(manager.rm.GetString("IDZeitreiheElement")) == 0)
                            row.IDZeitreiheElement = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo(manager.rm.GetString("Stream")) == 0)
                            row.Stream = XMLHelper.getElementInt32(tr);
                        break;

                    
                    case XmlNodeType.EndElement: // The node is end element
                        if (tr.Name.CompareTo(manager.rm.GetString("ZeitreiheElementStream")) == 0)
                        {
                            if (!manager.Merge)
                                manager.dsKosimInventory.ZeitreiheElementStream.AddZeitreiheElementStreamRow(row);
                            else
                                manager.dsMerge.ZeitreiheElementStream.AddZeitreiheElementStreamRow(row);
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Walks every row in table order, with no sort and no row-state filter. It writes one
        /// element with id and Stream children for each row of the given element.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, int IDZeitreiheElement)
        {
            foreach (KosimInventory.ZeitreiheElementStreamRow row in manager.dsKosimInventory.ZeitreiheElementStream.Rows)
            {
                if (IDZeitreiheElement == row.IDZeitreiheElement)
                {
                    tw.WriteStartElement(manager.rm.GetString("ZeitreiheElementStream"));
                    tw.WriteElementString(manager.rm.GetString("IDZeitreiheElement"), row.IDZeitreiheElement.ToString());
                    tw.WriteElementString(manager.rm.GetString("Stream"), row.Stream.ToString());
                    tw.WriteEndElement();
                }
            }
        }
        #endregion

        #region Merge
        /// <summary>
        /// Moves merge rows from idOld to idNew, for example from 12 to 40, so that a later
        /// ReadMergeInInventory(40) finds them.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {

            foreach (KosimInventory.ZeitreiheElementStreamRow row in myInventoryManager.dsMerge.ZeitreiheElementStream.Rows)
            {
                if (row.IDZeitreiheElement.Equals(idOld))
                    row.IDZeitreiheElement = idNew;
            }
        }
        internal static void ReadMergeInInventory(ref InventoryManager manager, int id)
        {
            string Filter = "IDZeitreiheElement = " + id.ToString();
            DataRow[] rows = manager.dsMerge.ZeitreiheElementStream.Select(Filter);


            foreach (KosimInventory.ZeitreiheElementStreamRow row in rows)
            {
                KosimInventory.ZeitreiheElementStreamRow newRow = manager.dsKosimInventory.ZeitreiheElementStream.NewZeitreiheElementStreamRow();
                // ItemArray copies every column, including id, from the merge row into the new
                // main-table row.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.ZeitreiheElementStream.AddZeitreiheElementStreamRow(newRow);
            }

        }
        #endregion

    }
}
