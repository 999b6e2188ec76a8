/*
 * Copies every row of the Kosim StoffRWElement table into the Mofa table column by column, keeping
 * the link to its StoffRW parent and its Stoffgroesse.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class StoffRWElement : Inventory.KosimObjekt
    {
        public StoffRWElement()
        { 
        }
        /// <summary>
        /// Writes content of dsKosim to dsMofa (FinaleDaten)
        /// </summary>
        /// <param name="manager">Managerklasse</param>
        public static void Write(ref SimulationManager manager)
        {
            
            // Every row is appended with no duplicate check. The parent id IDStoffRW is copied
            // unchanged, so it must match an id that StoffRW.Write copies.
            foreach (Inventory.KosimInventory.StoffRWElementRow rowNow in manager.dsKosimInventory.StoffRWElement.Rows)
            {
                MofaInventory.StoffRWElementRow newRow = manager.dsMofaInventory.StoffRWElement.NewStoffRWElementRow();
                // Init fills the defaults first, and the assignments below overwrite the copied
                // columns.
                Evdania.Mofa.Data.Simulation.StoffRWElement.Init(ref newRow);

                newRow.IDStoffRW = rowNow.IDStoffRW;
                newRow.IDStoffgroesse = rowNow.idStoffgroesse;
                newRow.Schmutzabtrag = rowNow.Schmutzabtrag;
                newRow.Pab = rowNow.Pab;
                newRow.CrConst = rowNow.CrConst;
                newRow.AkkuK1 = rowNow.AkkuK1;
                newRow.AbtragK2 = rowNow.AbtragK2;
                newRow.PvtNull = rowNow.PvtNull;
                newRow.modus = rowNow.modus;
                newRow.Pmax = rowNow.Pmax;
                manager.dsMofaInventory.StoffRWElement.AddStoffRWElementRow(newRow);
            }
        }
    }

}
