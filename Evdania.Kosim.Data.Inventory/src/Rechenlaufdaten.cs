/*
 * Keeps the run-data table Rechenlaufdaten of the inventory data set and moves its rows to and
 * from CSV, a binary stream and XML. Each Read overload makes one row, fills it with RowInit
 * defaults, then sets Bezeichnung1, Bezeichnung2, Bezeichnung3 and TypErgebnisdarstellung in that
 * order. It adds the row to the main data set, or to the merge data set when manager.Merge is set.
 * Each Write overload emits the rows of the main table only, in the same field order, so a reader
 * must take the fields in that sequence. Create adds one default row while the shared static flag
 * is false.
 */
using System;
using System.Text;
using Evdania.Kosim.Data.Tools;
using System.IO;
using Evdania.IO;
using System.Xml;
using System.Data;

namespace Evdania.Kosim.Data.Inventory
{
    public class Rechenlaufdaten: KosimObjekt
    {
        /// <summary>
        /// This is static and public, so one flag serves every manager. Once Create has run for any
        /// manager, later calls add nothing until something sets the flag back to false.
        /// </summary>
        public static bool bIsCreated = false;

        #region default constructor
        public Rechenlaufdaten()
        {
        }
        #endregion

        #region private Functions

        /// <summary>
        /// Gives every column a value before the row is added: the strings start empty, and id and
        /// TypErgebnisdarstellung start at 0. The Read overloads never set id, so rows they add
        /// keep id 0.
        /// </summary>
        private static void RowInit(ref KosimInventory.RechenlaufdatenRow row)
        {
            row.id = 0;
            row.Bezeichnung1 = "";
            row.Bezeichnung2 = "";
            row.Bezeichnung3 = "";
            row.TypErgebnisdarstellung = 0;
        }
        #endregion

        #region Exist

        internal static Boolean Exist(ref InventoryManager manager, int id)
        {

            // Returns true on the first row whose id matches, so duplicates give the same result.
            // An empty table gives false.
            foreach (KosimInventory.RechenlaufdatenRow row in manager.dsKosimInventory.Rechenlaufdaten.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region public static Methods

        /// <summary>
        /// The flag is the only guard, so a default row is added even when the table already holds
        /// rows from a Read.
        /// </summary>
        public static void Create(ref InventoryManager manager)
        {
            if (!bIsCreated)
            {
                KosimInventory.RechenlaufdatenRow row = manager.dsKosimInventory.Rechenlaufdaten.NewRechenlaufdatenRow();
                RowInit(ref row);
                manager.dsKosimInventory.Rechenlaufdaten.AddRechenlaufdatenRow(row);
                bIsCreated = true;
            }
        }

        public static KosimInventory.RechenlaufdatenRow Get(ref InventoryManager manager)
        {
            // Only the first row in table order is returned and any further rows are ignored. An
            // empty table gives null.
            foreach (KosimInventory.RechenlaufdatenRow row in manager.dsKosimInventory.Rechenlaufdaten.Rows)
            {
                return row;
            }
            return null;
        }

        public static bool IsUnique(ref InventoryManager manager, string Bezeichnung2)
        {
            // The row filter keeps rows whose Bezeichnung2 equals the text passed through
            // CorrectFindStringName. The view is sorted by Bezeichnung2 because FindRows searches
            // on the sort key.
            string sBezeich2 = "Bezeichnung2 = " + "'" + CorrectFindStringName(Bezeichnung2) + "'";
            DataView viewRld = new DataView(manager.dsKosimInventory.Rechenlaufdaten, sBezeich2, "Bezeichnung2 ASC", DataViewRowState.CurrentRows);
            // FindRows matches the raw argument against the sorted column of the filtered view. An
            // existing "Lauf A" therefore makes IsUnique(..., "Lauf A") return false.
            DataRowView[] foundBezeichnung2Rows = viewRld.FindRows(Bezeichnung2);
            if (foundBezeichnung2Rows.Length > 0)
            {
              return false;
            }
            return true;
        }

        #endregion

        #region static Read + Write members
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.RechenlaufdatenRow row;
            // The same Merge flag decides where the row is added below. The row must go into the
            // table that created it.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Rechenlaufdaten.NewRechenlaufdatenRow();
            }
            else
            {
                row = manager.dsMerge.Rechenlaufdaten.NewRechenlaufdatenRow();
            }
            RowInit(ref row);
            // The order must match the CSV Write. The leading identifier that Write puts on each
            // line is not read here.
            row.Bezeichnung1 = csv.ReadString();
            row.Bezeichnung2 = csv.ReadString();
            row.Bezeichnung3 = csv.ReadString();
            row.TypErgebnisdarstellung = csv.ReadInt32();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Rechenlaufdaten.AddRechenlaufdatenRow(row);
            }
            else
            {
                manager.dsMerge.Rechenlaufdaten.AddRechenlaufdatenRow(row);
            }
        }

        /// <summary>
        /// With withHeader set, one header line comes before the data lines.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, Boolean withHeader)
        {
            if (withHeader) WriteHeader(ref manager, ref csv);
            // The localized identifier is looked up once and starts every data line, so a reader
            // can tell which kind of record the line holds.
            String out_string = manager.rm.GetString("CSVKennungRechenlaufdaten");
            foreach (KosimInventory.RechenlaufdatenRow row in manager.dsKosimInventory.Rechenlaufdaten.Rows)
            {
                csv.WriteString(out_string);
                csv.WriteString(row.Bezeichnung1);
                csv.WriteString(row.Bezeichnung2);
                csv.WriteString(row.Bezeichnung3);
                csv.WriteInt32(row.TypErgebnisdarstellung);
                csv.NextLine();
            }
        }

        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // This row is never added to the table. It only supplies the type of each column after
            // RowInit, so the string columns yield "String" and TypErgebnisdarstellung yields
            // "Int32", each appended to the localized column name.
            KosimInventory.RechenlaufdatenRow row = manager.dsKosimInventory.Rechenlaufdaten.NewRechenlaufdatenRow();
            RowInit(ref row);
            csv.WriteString("HEADER_Rechenlaufdaten");
            csv.WriteString(manager.rm.GetString("Bezeichnung1") + "_" + row.Bezeichnung1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung2") + "_" + row.Bezeichnung2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung3") + "_" + row.Bezeichnung3.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypErgebnisdarstellung") + "_" + row.TypErgebnisdarstellung.GetTypeCode().ToString());
            csv.NextLine();
        }

        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.RechenlaufdatenRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Rechenlaufdaten.NewRechenlaufdatenRow();
            }
            else
            {
                row = manager.dsMerge.Rechenlaufdaten.NewRechenlaufdatenRow();
            }
            RowInit(ref row);
            // The order must match the binary Write. The integer tag written before each record is
            // not read here.
            row.Bezeichnung1 = bin.ReadString();
            row.Bezeichnung2 = bin.ReadString();
            row.Bezeichnung3 = bin.ReadString();
            row.TypErgebnisdarstellung = bin.ReadInt32();
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Rechenlaufdaten.AddRechenlaufdatenRow(row);
            }
            else
            {
                manager.dsMerge.Rechenlaufdaten.AddRechenlaufdatenRow(row);
            }
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.RechenlaufdatenRow row in  manager.dsKosimInventory.Rechenlaufdaten.Rows)
            {
                // Every record is prefixed with the integer 169, followed by the three strings and
                // the Int32.
                bin.Write(169);
                bin.Write(row.Bezeichnung1);
                bin.Write(row.Bezeichnung2);
                bin.Write(row.Bezeichnung3);
                bin.Write(row.TypErgebnisdarstellung);
            }
        }
        #endregion

        #region static XML Read + Write

        /// <summary>
        /// Reads one "Rechenlaufdaten"-XMLNode and adds it as a row.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.RechenlaufdatenRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Rechenlaufdaten.NewRechenlaufdatenRow();
            }
            else
            {
                row = manager.dsMerge.Rechenlaufdaten.NewRechenlaufdatenRow();
            }
            RowInit(ref row);
            // Reads until the closing Rechenlaufdaten element, and elements with other names are
            // passed over. If the stream ends before that tag, the row is never added.
            while (tr.Read())
            {
                string _myTagName = String.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Bezeichnung1") == 0)
                        {
                            row.Bezeichnung1 = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Bezeichnung2") == 0)
                        {
                            row.Bezeichnung2 = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Bezeichnung3") == 0)
                        {
                            row.Bezeichnung3 = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("TypErgebnisdarstellung") == 0)
                        {
                            // An element missing from the input keeps its RowInit default of an
                            // empty string or 0.
                            row.TypErgebnisdarstellung = XMLHelper.getElementInt32(tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Only the record's own end tag adds the row and returns. The reader is
                        // left just after it, so the caller can go on to the next record.
                        if (tr.Name.CompareTo("Rechenlaufdaten") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Rechenlaufdaten.AddRechenlaufdatenRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Rechenlaufdaten.AddRechenlaufdatenRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes all Rechenlaufdaten to a xml-file.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            // Each row becomes one Rechenlaufdaten element with four children, the order the XML
            // Read expects. TypErgebnisdarstellung is written as text through ToString and turned
            // back into a number by getElementInt32. Rows in the merge data set are never written.
            foreach (KosimInventory.RechenlaufdatenRow row in manager.dsKosimInventory.Rechenlaufdaten.Rows)
            {
                tw.WriteStartElement("Rechenlaufdaten");

                tw.WriteElementString("Bezeichnung1", row.Bezeichnung1);
                tw.WriteElementString("Bezeichnung2", row.Bezeichnung2);
                tw.WriteElementString("Bezeichnung3", row.Bezeichnung3);
                tw.WriteElementString("TypErgebnisdarstellung", row.TypErgebnisdarstellung.ToString());

                tw.WriteEndElement();
            }
        }
        #endregion
    }
}
