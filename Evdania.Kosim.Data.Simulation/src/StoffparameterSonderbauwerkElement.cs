/*
 * Copies every Kosim StoffparameterSBWElement row into the Mofa table, keeping the parent
 * parameter set, the Stoffgroesse and the value.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class StoffparameterSonderbauwerkElement : Inventory.KosimObjekt
    {
        public StoffparameterSonderbauwerkElement()
            : base()
        { 
        }
        public static void Write(ref SimulationManager manager)
        {
            // Each row is appended once with no duplicate check. Its parent id is copied
            // unchanged, so it must match an id written by StoffparameterSonderbauwerk.Write.
            foreach (Inventory.KosimInventory.StoffparameterSBWElementRow rowNow in manager.dsKosimInventory.StoffparameterSBWElement.Rows)
            {
                MofaInventory.StoffparameterSonderbauwerkElementRow newRow = manager.dsMofaInventory.StoffparameterSonderbauwerkElement.NewStoffparameterSonderbauwerkElementRow();
                // Init runs first, so only the three assigned columns differ from its values.
                Evdania.Mofa.Data.Simulation.StoffparameterSonderbauwerkElement.Init(ref newRow);

                newRow.IDStoffparameterSonderbauwerk = rowNow.IDStoffparameterSonderbauwerk;
                newRow.IDStoffgroesse = rowNow.idStoffgroesse;
                newRow.Wert = rowNow.Wert;
                
                manager.dsMofaInventory.StoffparameterSonderbauwerkElement.AddStoffparameterSonderbauwerkElementRow(newRow);
            }
        }
    }
}
