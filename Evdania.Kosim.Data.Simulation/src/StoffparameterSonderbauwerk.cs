/*
 * Copies every Kosim StoffparameterSBW row into the Mofa StoffparameterSonderbauwerk table,
 * keeping the type, the id and the owning object's id.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class StoffparameterSonderbauwerk:Inventory.KosimObjekt
    {
        public StoffparameterSonderbauwerk():base()
        { 
        }
        public static void Write(ref SimulationManager manager)
        {
            // Rows are appended in table order. The Kosim column typk feeds the Mofa column typ.
            foreach (Inventory.KosimInventory.StoffparameterSBWRow rowNow in manager.dsKosimInventory.StoffparameterSBW.Rows)
            {
                MofaInventory.StoffparameterSonderbauwerkRow newRow = manager.dsMofaInventory.StoffparameterSonderbauwerk.NewStoffparameterSonderbauwerkRow();
                // Init sets the defaults before the three copied columns overwrite them.
                Evdania.Mofa.Data.Simulation.StoffparameterSonderbauwerk.Init(ref newRow);

                newRow.typ = rowNow.typk;
                newRow.ID = rowNow.id;
                newRow.IDObjekt = rowNow.IDObjekt;

                manager.dsMofaInventory.StoffparameterSonderbauwerk.AddStoffparameterSonderbauwerkRow(newRow);
            }
        }
    }

}
