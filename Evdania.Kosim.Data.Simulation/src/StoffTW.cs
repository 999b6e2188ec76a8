/*
 * Copies every row of the Kosim StoffTW table into the Mofa StoffTW table, keeping IDTWObjekt and
 * the id.
 */
using Evdania.Mofa.Data.Simulation;


namespace Evdania.Kosim.Data.Simulation
{
    public class StoffTW : Inventory.KosimObjekt
    {
        public StoffTW()
            : base()
        { 
        }
        public static void Write(ref SimulationManager manager)
        {
            foreach (Inventory.KosimInventory.StoffTWRow rowNow in manager.dsKosimInventory.StoffTW.Rows)
            {
                MofaInventory.StoffTWRow newRow = manager.dsMofaInventory.StoffTW.NewStoffTWRow();
                // Init runs first, so columns not copied keep its values.
                Evdania.Mofa.Data.Simulation.StoffTW.Init(ref newRow);

                newRow.IDTWObjekt = rowNow.IDTWObjekt;
                newRow.ID = rowNow.id;
                manager.dsMofaInventory.StoffTW.AddStoffTWRow(newRow);
            }
        }
    }

}
