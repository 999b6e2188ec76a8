/*
 * Copies every row of the Kosim StoffRW table into the Mofa StoffRW table, keeping IDRWObjekt and
 * the id.
 */
using Evdania.Mofa.Data.Simulation;



namespace Evdania.Kosim.Data.Simulation
{
    public class StoffRW:Inventory.KosimObjekt
    {
        public StoffRW()
        { 
        }
        /// <summary>
        /// Writes content of dsKosim to dsMofa (FinaleDaten)
        /// </summary>
        /// <param name="manager">Managerklasse</param>
        public static void Write(ref SimulationManager manager)
        {
            // Rows are appended in table order with no check for duplicates, so repeated ids are
            // copied as they are.
            foreach (Inventory.KosimInventory.StoffRWRow rowNow in manager.dsKosimInventory.StoffRW.Rows)
            {
                MofaInventory.StoffRWRow newRow = manager.dsMofaInventory.StoffRW.NewStoffRWRow();
                // Init runs before the copy, so columns not set below keep the values Init gives
                // them.
                Evdania.Mofa.Data.Simulation.StoffRW.Init(ref newRow);

                newRow.IDRWObjekt = rowNow.IDRWObjekt;
                newRow.ID = rowNow.id;
                manager.dsMofaInventory.StoffRW.AddStoffRWRow(newRow);
            }
        }
    }
}
