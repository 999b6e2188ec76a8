/*
 * Copies every row of the Kosim StoffTWElement table into the Mofa table, keeping its parent
 * StoffTW, its Stoffgroesse and its period.
 */
using Evdania.Mofa.Data.Simulation;


namespace Evdania.Kosim.Data.Simulation
{
    public class StoffTWElement:Inventory.KosimObjekt
    {
        public StoffTWElement()
            : base()
        { 
        }
        public static void Write(ref SimulationManager manager)
        {
            // Each row is appended once in table order. The IDStoffTW and IDPeriode references are
            // copied unchanged, not remapped.
            foreach (Inventory.KosimInventory.StoffTWElementRow rowNow in manager.dsKosimInventory.StoffTWElement.Rows)
            {
                MofaInventory.StoffTWElementRow newRow = manager.dsMofaInventory.StoffTWElement.NewStoffTWElementRow();
                // Init sets the defaults before the copied columns overwrite them.
                Evdania.Mofa.Data.Simulation.StoffTWElement.Init(ref newRow);

                newRow.IDStoffTW = rowNow.IDStoffTW;
                newRow.TypVerschmutzung = rowNow.TypVerschmutzung;
                newRow.IDStoffgroesse = rowNow.idStoffgroesse;
                newRow.Verschmutzung = rowNow.Verschmutzung;
                newRow.IDPeriode = rowNow.IDPeriode;
                
                manager.dsMofaInventory.StoffTWElement.AddStoffTWElementRow(newRow);
            }
        }
    }
}
