/*
 * Mirrors every Einzeleinleiter row of the Kosim inventory into the Mofa simulation inventory and
 * lets the IDZiel of those Kosim rows be redirected. Write copies values as they are at call time,
 * so a SetIDZiel call after Write changes only the Kosim row, not its Mofa copy. Both SetIDZiel
 * overloads scan the Kosim table in row order and rewrite IDZiel where it equals the given ID.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class Einzeleinleiter:KosimObjekt
    {
        public Einzeleinleiter() { }

        /// <summary>
        /// Erstellt neue Einzeleinleiter-Zeilen im Simulation-Inventory
        /// und füllt sie mit dem Inventory-Inhalt
        /// </summary>      
        public static void Write(ref SimulationManager manager)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.EinzeleinleiterRow row in manager.dsKosimInventory.Einzeleinleiter)
            {
                MofaInventory.EinzeleinleiterRow newrow;

                // Init runs on the fresh Mofa row before any column is copied, so every assignment
                // below overrides what Init set.
                newrow = manager.dsMofaInventory.Einzeleinleiter.NewEinzeleinleiterRow();
                Evdania.Mofa.Data.Simulation.Einzeleinleiter.Init(ref newrow);


                newrow.ID = row.id;
                newrow.Bezeichnung = row.Bezeichnung;
                newrow.Beschreibung = row.Beschreibung;
                newrow.IDZiel = row.IDZiel;
                newrow.PeriodischeEinleitung = row.PeriodischeEinleitung;
                newrow.Wasserverbrauch = row.Wasserverbrauch;
                newrow.TypWasserverbrauch = row.TypWasserverbrauch;
                newrow.IDPeriodeWasserverbrauch = row.IDPeriodeWasserverbrauch;
                newrow.Einwohnerwerte = row.Einwohnerwerte;
                // Several source columns have shorter names than their targets:
                // NiederschlagsbedingtesFW, MaxNiederschlagsbedingtesFW with its type, and
                // EinleitungVerschmutzung feed the longer Mofa columns.
                newrow.NiederschlagsbedingtesFremdwasser = row.NiederschlagsbedingtesFW;
                newrow.Fremdwasseranfall = row.Fremdwasseranfall;
                newrow.TypFremdwasseranfall = row.TypFremdwasseranfall;
                newrow.IDPeriodeFremdwasseranfall = row.IDPeriodeFremdwasseranfall;
                newrow.FiktiveFlaeche = row.FiktiveFlaeche;
                newrow.IDParametersatzAbfluss = row.IDParametersatzAbfluss;
                newrow.IDRegen = row.IDRegen;
                newrow.MaxNiederschlagsbedingterFremdwasserabfluss = row.MaxNiederschlagsbedingtesFW;
                newrow.TypMaxNiederschlagsbedingterFremdwasserabfluss = row.TypMaxNiederschlagsbedingtesFW;
                newrow.EinleitungAlsZeitreiheMenge = row.EinleitungAlsZeitreiheMenge;
                newrow.IDZeitreiheMenge = row.IDZeitreiheMenge;
                newrow.EinleitungAlsZeitreiheVerschmutzung = row.EinleitungVerschmutzung;
                newrow.IDZeitreiheVerschmutzung = row.IDZeitreiheVerschmutzung;
                newrow.Schwerpunktlaufzeit = row.Schwerpunktlaufzeit;


                newrow.GanglinieAblauf = row.GanglinieAblauf;
                newrow.GanglinieZulauf = row.GanglinieZulauf;
                newrow.GKKRechts = row.GKKRechts;
                newrow.GKKHoch = row.GKKHoch;
                newrow.mNN = row.mNN;


                manager.dsMofaInventory.Einzeleinleiter.AddEinzeleinleiterRow(newrow);
            }
        }

        /// <summary>
        /// setzt die ZielID im Kosim-Inventory
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.EinzeleinleiterRow row in manager.dsKosimInventory.Einzeleinleiter)
            {
                // Stops at the first matching row, so at most one Einzeleinleiter is redirected
                // per call; false means no row pointed to ID.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                     
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The calledFromKnoten flag switches from first match to all matches: with true, three
        /// rows targeting 5 redirected to 9 all end on 9 and the result is true; with false only
        /// the first of them changes.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {

            bool retVal = false;
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.EinzeleinleiterRow row in manager.dsKosimInventory.Einzeleinleiter)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    if (calledFromKnoten)
                    {
                        retVal = true;  //SetIDZiel has to be called for every predecessor
                    }
                    else
                    { return true; }
                }
            }

            return retVal;
        }

    }
}
