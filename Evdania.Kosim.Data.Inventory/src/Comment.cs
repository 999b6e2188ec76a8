/*
 * Manages the Comment table of the inventory dataset: it creates, deletes, counts and clears rows,
 * and moves them to and from CSV, binary and XML streams. Each Read method builds one row,
 * prepares it with RowInit and adds it to the main dataset, or to the separate merge dataset when
 * manager.Merge is set. ReadMergeInInventory later copies those merge rows into the main table.
 * Each Write method emits every row of the main table, and the reads take the fields in the same
 * order: comment text, then X, then Y.
 */
using System;
using System.Text;
using System.Drawing;

namespace Evdania.Kosim.Data.Inventory
{
    public class Comment : KosimObjekt
    {
        public Comment()
        {
        }

        /// <summary>
        /// Gives every column a defined value before the row is filled or added, so a row from
        /// Create has empty text at location (0,0), and WriteHeader can read column types from a
        /// fresh row.
        /// </summary>
        private static void RowInit(ref KosimInventory.CommentRow row)
        {
            row.id = 0;
            row.Comment = "";
            row.LocX = 0;
            row.LocY = 0;
        }

        /// <summary>
        /// Legt eine Leerzeile am Ende der Comment-Tabelle des Inventory an.
        /// </summary>
        /// <remarks></remarks>
        public static void Create(ref InventoryManager manager)
        {
            KosimInventory.CommentRow newRow;
            // NewCommentRow only makes a row with the table's schema; it shows up in Rows only
            // after AddCommentRow.
            newRow = manager.dsKosimInventory.Comment.NewCommentRow();
            RowInit(ref newRow);
            manager.dsKosimInventory.Comment.AddCommentRow(newRow);
        }

        public static void Delete(ref InventoryManager manager, KosimInventory.CommentRow row)
        {
            manager.dsKosimInventory.Comment.RemoveCommentRow(row);
        }

        /// <summary>
        /// OK
        /// </summary>
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
        {
            KosimInventory.CommentRow newRow;
            // The same Merge test is repeated before adding, so each row is created and added in
            // the same dataset.
            if (!manager.Merge)
            {
                newRow = (KosimInventory.CommentRow)manager.dsKosimInventory.Comment.NewRow();
            }
            else
            {
                newRow = (KosimInventory.CommentRow)manager.dsMerge.Comment.NewRow();
            }

            RowInit(ref newRow);

            // Fields are taken in the order Write emits them after the table identifier: text,
            // LocX, LocY.
            newRow.Comment = csv.ReadString();
            newRow.LocX = csv.ReadDouble();
            newRow.LocY = csv.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Comment.AddCommentRow(newRow);
            }
            else
            {
                manager.dsMerge.Comment.AddCommentRow(newRow);
            }
        }

        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            KosimInventory.CommentRow tableRow;

            // The header line, if wanted, comes once before all data rows.
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }

            // Tabellenkennname im CSV schreiben
            string kennung = manager.rm.GetString("CSVKennungComment");

            // Each row becomes one CSV line that starts with the identifier and is followed by
            // text, X and Y.
            foreach (KosimInventory.CommentRow row in manager.dsKosimInventory.Comment.Rows)
            {
                tableRow = row;

                csv.WriteString(kennung);
                csv.WriteString(tableRow.Comment);
                csv.WriteDouble(tableRow.LocX);
                csv.WriteDouble(tableRow.LocY);

                csv.NextLine();
            }
        }

        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            // This row is never added, so the table is unchanged; it only supplies default values
            // whose types name the columns.
            KosimInventory.CommentRow row = manager.dsKosimInventory.Comment.NewCommentRow();

            RowInit(ref row);

            csv.WriteString("HEADER_COMMENT");

            // Each header cell joins the localised column name with the type code of the default
            // value, e.g. an empty string gives the suffix "_String" and a LocX of 0 as a double
            // gives "_Double".
            csv.WriteString(manager.rm.GetString("Comment") + "_" + row.Comment.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("LocX") + "_" + row.LocX.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("LocY") + "_" + row.LocY.GetTypeCode().ToString());

            csv.NextLine();
        }

        /// <summary>
        /// das ist die binäre Komponente zur Ambindung der DB-Commentlist
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.CommentRow newRow;
            if (!manager.Merge)
            {
                newRow = (KosimInventory.CommentRow)manager.dsKosimInventory.Comment.NewRow();
            }
            else
            {
                newRow = (KosimInventory.CommentRow)manager.dsMerge.Comment.NewRow();
            }

            RowInit(ref newRow);

            newRow.Comment = bin.ReadString();  // Kommentar an die zugehörige Stelle schreiben
            newRow.LocX = bin.ReadDouble();
            newRow.LocY = bin.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Comment.AddCommentRow(newRow);
            }
            else
            {
                manager.dsMerge.Comment.AddCommentRow(newRow);
            }
        }

        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            foreach (KosimInventory.CommentRow row in manager.dsKosimInventory.Comment.Rows)
            {
                // A fixed value precedes each row's fields; the binary Read begins directly with
                // the text, so that value lies outside what it reads.
                bin.Write(171);
                bin.Write(row.Comment);
                bin.Write(row.LocX);
                bin.Write(row.LocY);
            }
        }

        /// <summary>
        /// das ist die xml-Komponente zur Ankopplung der Comment DB-Liste
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {
            KosimInventory.CommentRow newRow;
            if (!manager.Merge)
            {
                newRow = (KosimInventory.CommentRow)manager.dsKosimInventory.Comment.NewRow();
            }
            else
            {
                newRow = (KosimInventory.CommentRow)manager.dsMerge.Comment.NewRow();
            }

            RowInit(ref newRow);

            // Reads forward from the current position; Text1, LocX and LocY fill the row in any
            // order, and other elements are skipped.
            while (tr.Read())
            {
                string stemp = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:    // Startelement
                        if (tr.Name.CompareTo("Text1") == 0)
                        {
                            newRow.Comment = Evdania.IO.XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("LocX") == 0)
                        {
                            newRow.LocX = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("LocY") == 0)
                        {
                            newRow.LocY = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:     // Endelement  
                        // The row is added only on reaching the closing Comment element; if the
                        // stream ends first, nothing is added.
                        if (tr.Name.CompareTo("Comment") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Comment.AddCommentRow(newRow);
                            }
                            else
                            {
                                manager.dsMerge.Comment.AddCommentRow(newRow);
                            }
                            return;
                        }
                        break;
                }   // switch
            }   // while durch die Elemente
        }

        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            foreach (KosimInventory.CommentRow row in manager.dsKosimInventory.Comment.Rows)
            {
                tw.WriteStartElement("Comment");
                tw.WriteElementString("Text1", row.Comment);
                tw.WriteElementString("LocX", row.LocX.ToString(manager.nf));
                tw.WriteElementString("LocY", row.LocY.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// A row's text and location are copied into the ref arguments, with the doubles narrowed
        /// to float; a null row yields empty text and (0,0).
        /// </summary>
        public static void GetElevationData(ref InventoryManager manager, KosimInventory.CommentRow row, ref string comment, ref PointF loc)
        {
            if (row != null)
            {
                comment = row.Comment;
                loc.X = (float)row.LocX;
                loc.Y = (float)row.LocY;
            }
            else
            {
                comment = "";
                loc = new System.Drawing.PointF(0, 0);
            }
        }

        /// <summary>
        /// Always appends a new row rather than changing an existing one; the float coordinates are
        /// widened to double.
        /// </summary>
        public static void SetElevationData(ref InventoryManager manager, string text, PointF loc)
        {
            KosimInventory.CommentRow newRow;
            newRow = manager.dsKosimInventory.Comment.NewCommentRow();
            RowInit(ref newRow);

            newRow.Comment = text;
            newRow.LocX = loc.X;
            newRow.LocY = loc.Y;

            manager.dsKosimInventory.Comment.AddCommentRow(newRow);
        }

        public static int GetElementCount(ref InventoryManager manager)
        {
            // Counts only the main table; rows still in the merge dataset are not included.
            return manager.dsKosimInventory.Comment.Rows.Count;
        }

        public static void Clear(ref InventoryManager manager)
        {
            // Empties only the main table; the merge dataset keeps its rows.
            manager.dsKosimInventory.Comment.Clear();
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.CommentRow row in manager.dsMerge.Comment.Rows)
            {
                KosimInventory.CommentRow newRow = manager.dsKosimInventory.Comment.NewCommentRow();
                // Values are copied column by column into a new row, because a DataRow that
                // belongs to the merge table cannot be added to another table.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Comment.AddCommentRow(newRow);
            }
        }

        /// <summary>
        /// Shifts every comment horizontally in the given dataset, e.g. LocX 10 with dist -2.5
        /// becomes 7.5; LocY is left unchanged.
        /// </summary>
        internal static void EditXCoordinates(ref KosimInventory dsInvent, double dist)
        {
            foreach (KosimInventory.CommentRow comment in dsInvent.Comment.Rows)
            {
                comment.LocX += dist;
            }
        }
    }
}
