/*
 * Reads and writes matrix rows in the binary format, together with their elements. Write emits a
 * type tag, four integers and then the row's elements for every row of the main inventory. Read
 * takes one such record, starting after the tag, and adds the row either to the main inventory or
 * to the merge set, depending on manager.Merge.
 */
using System.IO;
using System.Windows.Forms;

//-----------------------------------------------------------------------------
// <Inhalt>
// Mit den statischen Methoden der Klasse BauwerkSteuerungMatrix
// lassen sich Bauwerk-Steuerung-Matrix-s schreiben und lesen und 
// Relation ueberpruefen und herstellen.
//
//                von und nach Binary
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
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.BauwerkSteuerungMatrixRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();
            else
                row = manager.dsMerge.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();
            RowInit(ref row);

            // Field order must match Write exactly: id, zeilenanzahl, spaltenanzahl,
            // IDBauwerkSteuerung. Any shift misreads every later value.
            row.id = bin.ReadInt32();
            row.zeilenanzahl = bin.ReadInt32();
            row.spaltenanzahl = bin.ReadInt32();
            row.IDBauwerkSteuerung = bin.ReadInt32();

            // Lesen der BauwerkSteuerungMatrix.
            int iCount = bin.ReadInt32();
            // Elements are read before the row is added, and each gets row.id as its parent. A
            // count of 0 reads none. Whatever BauwerkSteuerungMatrixElement.Write emits has to
            // begin with this count for Read and Write to agree.
            for (int i = 0; i < iCount; i++)
                BauwerkSteuerungMatrixElement.Read(ref manager, ref bin, row.id);

            if (!manager.Merge)
                manager.dsKosimInventory.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(row);
            else
                manager.dsMerge.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(row);
        }

        // Write
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            // Only the main inventory is written, never the merge set.
            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in manager.dsKosimInventory.BauwerkSteuerungMatrix.Rows)
            {
                // Kennung
                bin.Write((int)Objekttyp.BAUWERKSTEUERUNGMATRIX);
                bin.Write(row.id);
                bin.Write(row.zeilenanzahl);
                bin.Write(row.spaltenanzahl);
                bin.Write(row.IDBauwerkSteuerung);
                BauwerkSteuerungMatrixElement.Write(ref manager, ref bin, row.id);
            }
        }
    }
}
