/*
 * Copies each Regenschreiber of the Kosim inventory into a new Mofa Regenschreiber row after Init.
 * format is taken from the source column regenformat; ID, Stationsname, Pfad, Bezeichnung and
 * VorregenAnfang are carried over unchanged.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class Regenschreiber : KosimObjekt
    {
        public Regenschreiber() { }

        public static void Write(ref SimulationManager manager)
        {
            //Regenschreiber
            foreach (Kosim.Data.Inventory.KosimInventory.RegenschreiberRow rSRow in manager.dsKosimInventory.Regenschreiber)
            {
                MofaInventory.RegenschreiberRow regenschreiberRow = manager.dsMofaInventory.Regenschreiber.NewRegenschreiberRow();
                Evdania.Mofa.Data.Simulation.Regenschreiber.Init(ref regenschreiberRow);

                regenschreiberRow.format = rSRow.regenformat;
                regenschreiberRow.ID = rSRow.id;
                regenschreiberRow.Stationsname = rSRow.Stationsname;
                // The path is passed on as stored; it is neither checked nor read here.
                regenschreiberRow.Pfad = rSRow.Pfad;
                regenschreiberRow.Bezeichnung = rSRow.Bezeichnung;
                regenschreiberRow.VorregenAnfang = rSRow.VorregenAnfang;

                manager.dsMofaInventory.Regenschreiber.AddRegenschreiberRow(regenschreiberRow);
            }
        }
    }
}
