/*
 * Stores the value series of a PGanglinie as rows in the PGanglinieElement table, one row per
 * IDPGanglinie/KIndex pair with a float Wert. The static methods create, find and delete these
 * rows and move them to and from CSV, binary and XML streams. Each Read call consumes exactly one
 * index/value pair and adds it either to the main inventory or, when manager.Merge is set, to the
 * merge data set. Merge helpers rewrite the parent id and copy merge rows into the main table, and
 * GetCheckSumme folds a sorted series into one sum.
 */
using System;
using Evdania.IO;
using System.Data;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    public class PGanglinieElement : KosimObjekt
    { 
        public PGanglinieElement()
        {
        }
        /// <summary>
        /// Defaults are no parent, KIndex -1 and Wert 1, so a row made by the one-argument Create
        /// carries index -1 until the caller changes it.
        /// </summary>
        private static void RowInit(ref KosimInventory.PGanglinieElementRow row)
        {
            row.IDPGanglinie = 0;
            row.KIndex = -1;
            row.Wert = 1;
        }
        /// <summary>
        /// Adds one default row under the given parent and always returns 0, not a row id.
        /// </summary>
        public static int Create(ref InventoryManager manager, int IDPGanglinie)
        {
            KosimInventory.PGanglinieElementRow newRow = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
            RowInit(ref newRow);
            newRow.IDPGanglinie = IDPGanglinie;
            manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(newRow);
            return 0;
        }
        public static void Create(InventoryManager manager, int IDPGanglinie, int index, double wert)
        {
            KosimInventory.PGanglinieElementRow newRow = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
            RowInit(ref newRow);
            newRow.IDPGanglinie = IDPGanglinie;
            newRow.KIndex = index;
            // The double is narrowed to float because Wert is stored as Single, so precision
            // beyond float is lost.
            newRow.Wert = (float)wert;
            manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(newRow);
        }
        public static KosimInventory.PGanglinieElementRow Get(ref InventoryManager manager, int IDPGanglinie, int Index)
        {
            // Linear scan of every row: it returns the first match on both parent and index, or
            // null when none matches.
            foreach (KosimInventory.PGanglinieElementRow row in manager.dsKosimInventory.PGanglinieElement.Rows)
            {
                if ((row.IDPGanglinie == IDPGanglinie) && (row.KIndex == Index))
                    return row;
            }
            return null;
        }
        public static void Delete(ref InventoryManager manager, int id)
        {
            string rowFilter = "IDPGanglinie= " + id.ToString();
            string sort = "";
            // The view holds only the current rows of this parent. A deleted row drops out of such
            // a view, so removing position 0 on each pass empties it one row at a time until Count
            // reaches 0.
            DataView dvGang = new DataView(manager.dsKosimInventory.PGanglinieElement, rowFilter, sort, DataViewRowState.CurrentRows);
            while (dvGang.Count > 0)
            {
                dvGang.Delete(0);
            }
        }
        public static void Read(ref InventoryManager manager, ref CSVReader csv, int IDPGanglinie)
        {
            // Reads one pair, index then value, in the order Write emits them after the count; the
            // caller reads the count and calls this once per pair.
            KosimInventory.PGanglinieElementRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
            }
            else
            {
                newRow = manager.dsMerge.PGanglinieElement.NewPGanglinieElementRow();
            }
            RowInit(ref newRow);
            newRow.IDPGanglinie = IDPGanglinie;
            newRow.KIndex = csv.ReadInt32();
            newRow.Wert = csv.ReadSingle();
            if (!manager.Merge)
                manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(newRow);
            else
                manager.dsMerge.PGanglinieElement.AddPGanglinieElementRow(newRow);
        }
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader, int IDPGanglinie)
        {
            string rowFilter = "IDPGanglinie = " + IDPGanglinie.ToString();
            string sort = "IDPGanglinie, KIndex";

            DataView dvGang = new DataView(manager.dsKosimInventory.PGanglinieElement, rowFilter, sort, DataViewRowState.CurrentRows);
            // Record layout on one line: the pair count, then KIndex and Wert for each row sorted
            // by KIndex, ended by NextLine.
            csv.WriteInt32(dvGang.Count);
            foreach (DataRowView dr in dvGang)
            {
                csv.WriteInt32((int)dr["KIndex"]);
                csv.WriteSingle((float)dr["Wert"]);
            }
            csv.NextLine();
        }
        internal static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The row only supplies type codes and is never added to the table, so the labels come
            // out as Index_Int32 and Wert_Single.
            KosimInventory.PGanglinieElementRow row = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
            PGanglinieElement.RowInit(ref row);
            csv.WriteString("AnzahlWertepaare_Int");
            csv.WriteString("Index_" + row.KIndex.GetTypeCode().ToString());
            csv.WriteString("Wert_" + row.Wert.GetTypeCode().ToString());
            csv.WriteString("...");
            csv.NextLine();
        }

        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, int IDPGanglinie)
        {
            // Binary counterpart of the CSV Read: one Int32 index and one Single value per call.
            KosimInventory.PGanglinieElementRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
            }
            else
            {
                newRow = manager.dsMerge.PGanglinieElement.NewPGanglinieElementRow();
            }
            RowInit(ref newRow);
            newRow.IDPGanglinie = IDPGanglinie;
            newRow.KIndex = bin.ReadInt32();
            newRow.Wert = bin.ReadSingle();
            if (!manager.Merge)
                manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(newRow);
            else
                manager.dsMerge.PGanglinieElement.AddPGanglinieElementRow(newRow);
        }
        public static void Write(ref InventoryManager manager, ref BINWriter bin, int IDPGanglinie)
        {
            string rowFilter = "IDPGanglinie = " + IDPGanglinie.ToString();
            string sort = "IDPGanglinie, KIndex";

            DataView dvGang = new DataView(manager.dsKosimInventory.PGanglinieElement, rowFilter, sort, DataViewRowState.CurrentRows);

            // Same layout as the CSV Write, but with no line end: an Int32 count, then
            // Int32/Single pairs sorted by KIndex.
            bin.Write(dvGang.Count);
            foreach (DataRowView dr in dvGang)
            {
                bin.Write((int)dr["KIndex"]);
                bin.Write((float)dr["Wert"]);
            }
        }
 
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, int IDPGanglinie, bool vorbelegt)
        {
            // Expects the reader on a Wert element: the index comes from its attribute and the
            // value from its content.
            KosimInventory.PGanglinieElementRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
            }
            else
            {
                newRow = manager.dsMerge.PGanglinieElement.NewPGanglinieElementRow();
            }
            RowInit(ref newRow);
            newRow.IDPGanglinie = IDPGanglinie;
            newRow.KIndex = XMLHelper.getAttributeInt32(tr, "index");
            newRow.Wert = XMLHelper.getElementSingle(tr);
            if (!manager.Merge)
                manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(newRow);
            else
                manager.dsMerge.PGanglinieElement.AddPGanglinieElementRow(newRow);
        }
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, int IDPGanglinie)
        {
            // Writes one Wert element with an index attribute per row of this parent, in table
            // order and without a count, formatting the value with manager.nf.
            foreach (KosimInventory.PGanglinieElementRow row in manager.dsKosimInventory.PGanglinieElement.Rows)
            {
                if (IDPGanglinie == row.IDPGanglinie)
                {
                    tw.WriteStartElement("Wert");
                    tw.WriteAttributeString("index", row.KIndex.ToString());
                    tw.WriteString(row.Wert.ToString(manager.nf));
                    tw.WriteEndElement();
                }
            }
        }

        public static double GetCheckSumme(DataView dvGE, int maxCount)
        {
            // Treats the series as a step function: each value is held for every index up to the
            // next stored index, and the last value is held up to index maxCount-1. For rows (0,
            // 2) and (3, 5) with maxCount 6, the first row gives 2. Index 3 leaves a gap of 3, so
            // 2 is added twice for indexes 1 and 2, then 5, giving 11. The tail adds 5 for indexes
            // 4 and 5, giving 21. An empty view returns 0. Rows must arrive sorted by KIndex.
            int storedIndex = 0;
            int index = 0;
            double wert = 0.0;
            double storedWert = 0.0;
            double summe = 0.0;
            bool first = true;
            foreach (DataRowView dr in dvGE)
            {
                index = (int)dr["KIndex"];
                wert = (float)dr["Wert"];
                if (first)
                {
                    // The first row becomes its own predecessor, so nothing is filled in before
                    // it, whatever its index.
                    storedIndex = index;
                    storedWert = wert;
                    first = false;
                }

                if (index - storedIndex > 1)
                {
                    int number = index - storedIndex;
                    // With index 0 a gap above 1 only occurs after a negative stored index; one
                    // fewer fill value is then added.
                    if (index == 0)
                        number--;
                    for (int i = 1; i < number; i++)
                    {
                        summe += storedWert;
                    }
                    summe += wert;
                }
                else
                {
                    summe += wert;
                }
                storedIndex = index;
                storedWert = wert;
            }

            // Alles übrige zu summe dazu addieren
            if (index < maxCount - 1)
            {
                // For last index 3 and maxCount 6 this gives 2 more copies of the last value.
                int anzahlRest = maxCount - 1 - index;
                for (int i = 0; i < anzahlRest; i++)
                {
                    summe += storedWert;
                }
            }
            return summe;
        }

        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager)
        {
            // Runs over the main table, not the merge set, and replaces each parent id with the
            // value CheckAndSetBinding returns for it.
            foreach (KosimInventory.PGanglinieElementRow row in myInventoryManager.dsKosimInventory.PGanglinieElement.Rows)
            {
                row.IDPGanglinie = myInventoryManager.CheckAndSetBinding(row.IDPGanglinie);
            }

        }

        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Rewrites the parent id of merge rows when their PGanglinie receives a new id during
            // a merge.
            foreach (KosimInventory.PGanglinieElementRow row in myInventoryManager.dsMerge.PGanglinieElement.Rows)
            {
                if (row.IDPGanglinie == idOld)
                    row.IDPGanglinie = idNew;
            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager, int id)
        {
            string rowFilter = "IDPGanglinie = " + id.ToString();
            // Copies all columns of each merge row for this parent into a new main-table row; the
            // merge rows themselves stay in place.
            KosimInventory.PGanglinieElementRow[] rows = (KosimInventory.PGanglinieElementRow[])manager.dsMerge.PGanglinieElement.Select(rowFilter);
            foreach (KosimInventory.PGanglinieElementRow row in rows)
            {
                KosimInventory.PGanglinieElementRow newRow = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(newRow);

            }
        }
    }
}
