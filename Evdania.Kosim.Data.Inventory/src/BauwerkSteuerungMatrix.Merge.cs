/*
 * Folds the matrix rows of a merge set into the main inventory. CheckAndSet_Merge first gives each
 * merge row whose id already exists a free id and rewrites the references to it.
 * ReadMergeInInventory then copies each merge row, with its elements and KosimSystem entries, into
 * the main inventory. Rows are copied with their ids as they stand, so the renumbering step has to
 * run first to avoid clashing ids.
 */
using Evdania.IO;
//-----------------------------------------------------------------------------
// <Inhalt>
// Mit den statischen Methoden der Klasse BauwerkSteuerungMatrix
// lassen sich Bauwerk-Steuerung-Matrix-s schreiben und lesen und 
// Relation ueberpruefen und herstellen.
//
//                von und nach CSV, BIN, XML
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
        // CheckAndSet_Merge
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in manager.dsMerge.BauwerkSteuerungMatrix.Rows)
            {
                // Auf vorhandene ids pruefen...
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    // Example: a merge row with id 5 that already exists gets, say, id 12.
                    // Elements and KosimSystem entries that point at 5 are moved to 12 before
                    // row.id changes, because that update searches by the old id.
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                }
            }
        }

        // UpdateRefereces_Merge
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            BauwerkSteuerungMatrixElement.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        // UpdateID_Merge
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Rewrites the IDBauwerkSteuerung link of merge rows when the object it points to gets
            // a new id. Rows that point elsewhere stay untouched.
            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in myInventoryManager.dsMerge.BauwerkSteuerungMatrix.Rows)
            {
                // IDBauwerkSteuerung
                if (row.IDBauwerkSteuerung == idOld)
                    row.IDBauwerkSteuerung = idNew;
            }
        }

        // ReadMergeInInventory
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in manager.dsMerge.BauwerkSteuerungMatrix.Rows)
            {
                KosimInventory.BauwerkSteuerungMatrixRow rowInv = manager.dsKosimInventory.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();
                // ItemArray carries every column value over, including an id that may have been
                // renumbered.
                rowInv.ItemArray = row.ItemArray;
                // Once the row is added, its elements and KosimSystem entries are fetched by
                // rowInv.id, so they must already carry the same id as the row.
                manager.dsKosimInventory.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(rowInv);

                // BauwerkSteuerungMatrixElement
                BauwerkSteuerungMatrixElement.ReadMergeInInventory(ref manager, rowInv.id);

                // Klasse KosimSystem
                KosimSystem.ReadMergeInInventory(ref manager, rowInv.id);
            }
        }
    }
}
