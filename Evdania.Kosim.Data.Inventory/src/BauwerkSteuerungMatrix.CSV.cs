/*
 * Reads and writes matrix rows as CSV, in the same layout as the binary form but with a localized
 * text tag instead of a numeric type in front of each record. Write can first emit header records
 * for the matrix and its elements, then writes each row of the main inventory followed by its
 * elements. Read takes one record after its tag and puts the row in the main inventory or the
 * merge set, depending on manager.Merge.
 */
using Evdania.IO;
using System.Windows.Forms;

//-----------------------------------------------------------------------------
// <Inhalt>
// Mit den statischen Methoden der Klasse BauwerkSteuerungMatrix
// lassen sich Bauwerk-Steuerung-Matrix-s schreiben und lesen und 
// Relation ueberpruefen und herstellen.
//
//                von und nach CSV
// </Inhalt>
//-----------------------------------------------------------------------------
namespace Evdania.Kosim.Data.Inventory
{
    //-------------------------------------------------------------------------
    //
    //  Vereinbarung rund um BauwerkSteuerungMatrix
    //
    public partial class BauwerkSteuerungMatrix : KosimObjekt
    {
        // Read
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
        {
            KosimInventory.BauwerkSteuerungMatrixRow row;

            if (!manager.Merge)
                row = manager.dsKosimInventory.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();
            else
                row = manager.dsMerge.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();

            RowInit(ref row);

            // Same field order as Write: id, zeilenanzahl, spaltenanzahl, IDBauwerkSteuerung, then
            // the element count.
            row.id = csv.ReadInt32();
            row.zeilenanzahl = csv.ReadInt32();
            row.spaltenanzahl = csv.ReadInt32();
            row.IDBauwerkSteuerung = csv.ReadInt32();

            // Lesen der BauwerkSteuerungMatrix.
            int iCount = csv.ReadInt32();
            // Each element is linked to this matrix through row.id. The row itself is added only
            // after all its elements are read.
            for (int i = 0; i < iCount; i++)
                BauwerkSteuerungMatrixElement.Read(ref manager, ref csv, row.id);

            if (!manager.Merge)
                manager.dsKosimInventory.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(row);
            else
                manager.dsMerge.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(row);
        }

        // Write with Header
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            // Both headers come before any data: the matrix header first, then the element header.
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
                BauwerkSteuerungMatrixElement.WriteHeader(ref manager, ref csv);
            }

            // The tag is looked up once and reused for every row.
            string kennung = manager.rm.GetString("CSVKennungBauwerkSteuerungMatrix");

            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in manager.dsKosimInventory.BauwerkSteuerungMatrix.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.zeilenanzahl);
                csv.WriteInt32(row.spaltenanzahl);
                csv.WriteInt32(row.IDBauwerkSteuerung);

                // withHeader is passed on to the element writer as well.
                BauwerkSteuerungMatrixElement.Write(ref manager, ref csv, withHeader, row.id);
            }
        }

        // WriteHeader
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            // This row is never added to a table. It only supplies the column types for the header
            // once RowInit has filled them.
            KosimInventory.BauwerkSteuerungMatrixRow row = manager.dsKosimInventory.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();

            RowInit(ref row);

            csv.WriteString("HEADER_" + "BauwerkSteuerungMatrix");
            // Each header cell joins the localized column name and the type code, so if the
            // resource returns "id" the cell reads "id_Int32".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode());
            csv.WriteString(manager.rm.GetString("zeilenanzahl") + "_" + row.zeilenanzahl.GetTypeCode());
            csv.WriteString(manager.rm.GetString("spaltenanzahl") + "_" + row.spaltenanzahl.GetTypeCode());
            csv.WriteString(manager.rm.GetString("IDBauwerkSteuerung") + "_" + row.IDBauwerkSteuerung.GetTypeCode());

        }
    }
}
