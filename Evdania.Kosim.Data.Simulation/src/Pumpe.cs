/*
 * Copies each pump of the Kosim inventory into the Mofa Pumpe table and offers two ways to
 * redirect pumps that discharge into a given object. The redirect methods change the Kosim source
 * rows, so they only affect the Mofa output when they run before Write.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class Pumpe : KosimObjekt
    {
        public Pumpe() { }

        public static void Write(ref SimulationManager manager)
        {
            //Pumpe
            foreach (Kosim.Data.Inventory.KosimInventory.PumpeRow pumpenRow in manager.dsKosimInventory.Pumpe)
            {
                // Creates one Mofa row per source pump. All columns are copied unchanged except
                // id, which becomes ID.
                MofaInventory.PumpeRow pumpenAnzRow = manager.dsMofaInventory.Pumpe.NewPumpeRow();
                Evdania.Mofa.Data.Simulation.Pumpe.Init(ref pumpenAnzRow);

                pumpenAnzRow.pumpentyp = pumpenRow.pumpentyp;
                pumpenAnzRow.ID = pumpenRow.id;
                pumpenAnzRow.Bezeichnung = pumpenRow.Bezeichnung;
                pumpenAnzRow.Beschreibung = pumpenRow.Beschreibung;
                pumpenAnzRow.IDZiel = pumpenRow.IDZiel;
                pumpenAnzRow.VolumenPumpensumpf = pumpenRow.VolumenPumpensumpf;
                pumpenAnzRow.AnfangsvolumenPumpensumpf = pumpenRow.AnfangsvolumenPumpensumpf;
                pumpenAnzRow.SohlhoehePumpensumpf = pumpenRow.SohlhoehePumpensumpf;
                pumpenAnzRow.AnzahlSchaltstufen = pumpenRow.AnzahlSchaltstufen;

                // The control link is copied as it is; neither SetIDZiel overload touches it.
                pumpenAnzRow.IDGesteuertDurch = pumpenRow.IDGesteuertDurch;
                pumpenAnzRow.GesteuertDurch = pumpenRow.GesteuertDurch;

                pumpenAnzRow.GanglinieZulauf = pumpenRow.GanglinieZulauf;
                pumpenAnzRow.GanglinieAblauf = pumpenRow.GanglinieAblauf;

                pumpenAnzRow.GKKRechts = pumpenRow.GKKRechts;
                pumpenAnzRow.GKKHoch = pumpenRow.GKKHoch;
                pumpenAnzRow.mNN = pumpenRow.mNN;

                manager.dsMofaInventory.Pumpe.AddPumpeRow(pumpenAnzRow);


            }
        }

        /// <summary>
        /// Redirects only the first pump whose IDZiel equals ID and returns true. A result of false
        /// means no pump pointed there and nothing changed. Example: pumps A and B both have IDZiel
        /// 5; SetIDZiel(ref m, 5, 9) sets A to 9 and leaves B at 5.
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (Kosim.Data.Inventory.KosimInventory.PumpeRow pum in manager.dsKosimInventory.Pumpe)
            {
                if (pum.IDZiel == ID)
                {
                    pum.IDZiel = IDZiel;
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// With calledFromKnoten false this overload behaves like the public one and stops at the
        /// first match. With true it redirects every matching pump and reports whether any matched,
        /// so in the example above both A and B end at 9.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool found = false;
            foreach (Kosim.Data.Inventory.KosimInventory.PumpeRow pum in manager.dsKosimInventory.Pumpe)
            {
                if (pum.IDZiel == ID)
                {
                    pum.IDZiel = IDZiel;
                    if (!calledFromKnoten)
                    {
                        return true;
                    }
                    else
                    {
                        found = true;
                    }
                }
            }
            return found;
        }

    }
}
