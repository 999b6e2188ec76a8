/*
 * Holds the basic operations on matrix rows: creating a new row registered in KosimSystem, setting
 * a row's columns to zero, and looking rows up by id in the main inventory.
 */
using Evdania.IO;
using System.IO;
using System.Data;
using System.Windows.Forms;
//-----------------------------------------------------------------------------
// <Inhalt>
// Die Klasse BauwerkSteuerungMatrix kapselt einen Satz Daten
// einer Bauwerk-Steuerung-Matrix im Zusammenhang mit Kosim.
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
        // Konstruktor
        public BauwerkSteuerungMatrix()
        {
        }

        // Create/New
        public static int Create(ref InventoryManager manager)
        {
            int idKosimObjekt = 0;
            // The id comes from KosimSystem, so the matrix row and its KosimSystem entry share one
            // id.
            KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.BAUWERKSTEUERUNGMATRIX, out idKosimObjekt);

            KosimInventory.BauwerkSteuerungMatrixRow row =
                manager.dsKosimInventory.BauwerkSteuerungMatrix.NewBauwerkSteuerungMatrixRow();

            // RowInit runs before the id is set, because it would otherwise reset the id to 0.
            RowInit(ref row);
            row.id = idKosimObjekt;
            manager.dsKosimInventory.BauwerkSteuerungMatrix.AddBauwerkSteuerungMatrixRow(row);

            return idKosimObjekt;
        }

        // RowInit
        private static void RowInit(ref KosimInventory.BauwerkSteuerungMatrixRow row)
        {
            // Every column is set to 0 so each field has a value even when a reader leaves one
            // unset, for example IDBauwerkSteuerung in XML when that child element is missing.
            row.id = 0;
            row.IDBauwerkSteuerung = 0;
            row.zeilenanzahl = 0;
            row.spaltenanzahl = 0;
        }

        // Exist
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true at the first row with the id. Only the main inventory is searched, not
            // the merge set.
            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in manager.dsKosimInventory.BauwerkSteuerungMatrix.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }

        // Get
        public static KosimInventory.BauwerkSteuerungMatrixRow Get(ref InventoryManager manager, int id)
        {
            // Scans the main inventory row by row and returns the first row with the id, or null
            // if none matches.
            foreach (KosimInventory.BauwerkSteuerungMatrixRow row in manager.dsKosimInventory.BauwerkSteuerungMatrix.Rows)
                if (row.id == id)
                    return row;
            return null;
        }
    }
}
