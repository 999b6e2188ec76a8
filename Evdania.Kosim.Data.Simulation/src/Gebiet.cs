/*
 * Copies each Gebiet row of the Kosim inventory into a new row of the Mofa simulation inventory
 * and redirects the IDZiel of Kosim Gebiet rows. Write takes values at call time, so any SetIDZiel
 * redirect must run before Write to reach the Mofa rows. Both SetIDZiel overloads search the Kosim
 * table in row order for rows whose IDZiel equals ID.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class Gebiet
    {
        public Gebiet() { }


        
        /// <summary>
        /// Erstellt neue Gebiet-Zeilen im Simulation-Inventory
        /// und kopiert Katalogdaten
        /// </summary>    
  
        public static void Write(ref SimulationManager manager)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.GebietRow row in manager.dsKosimInventory.Gebiet)
            {
                Evdania.Mofa.Data.Simulation.MofaInventory.GebietRow newrow;

                // Init prepares the new row first; the assignments after it override its defaults,
                // and the row is added only when complete.
                newrow = manager.dsMofaInventory.Gebiet.NewGebietRow();
                Evdania.Mofa.Data.Simulation.Gebiet.Init(ref newrow);

                newrow.gebietstyp = row.gebietstyp;
                newrow.ID = row.id;
                newrow.IDZiel = row.IDZiel;
                newrow.Bezeichnung = row.Bezeichnung;
                newrow.Beschreibung = row.Beschreibung;
                newrow.Neigungsgruppe = row.Neigungsgruppe;
                newrow.DurchmesserGefaelle = row.DurchmesserGefaelle;
                newrow.Gesamtlaenge = row.Gesamtlaenge;
                newrow.GanglinieZulauf = row.GanglinieZulauf;
                newrow.GanglinieAblauf = row.GanglinieAblauf;

                // Kanalabg. + nat. Abfluss
                newrow.GanglinieAblaufUrban = row.GanglinieAblaufUrban; 
                newrow.GanglinieAblaufNatuerlich = row.GanglinieAblaufNatuerlich;
                newrow.GanglinieAblaufTrockenwetter = row.GanglinieAblaufTrockenwetter;
                
                newrow.TypNeigungsberechnung = row.TypNeigungsberechnung;
                newrow.IDParametersatzTWAbflussspende = row.IDParametersatzTWAbflussspende;
                newrow.IDRegen = row.IDRegen;
                
                // Gebiet-Belastung:
                newrow.Einwohnerwerte = row.Einwohnerwerte;
                newrow.TypEinwohnerwerte = row.TypEinwohnerwerte;
                // The three precipitation-related Fremdwasser columns are read under their shorter
                // FW source names.
                newrow.NiederschlagsbedingtesFremdwasser = row.NiederschlagsbedingtesFW;
                newrow.MaxNiederschlagsbedingterFremdwasserabfluss = row.MaxNiederschlagsbedingtesFW;
                newrow.TypMaxNiederschlagsbedingterFremdwasserabfluss = row.TypMaxNiederschlagsbedingtesFW;

                manager.dsMofaInventory.Gebiet.AddGebietRow(newrow);
            }
        }

        /// <summary>
        /// setzt die ZielID im Kosim-Inventory
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.GebietRow row in manager.dsKosimInventory.Gebiet)
            {
                // The first match is redirected and the method returns true at once; later rows
                // with the same target keep it.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// With calledFromKnoten true every matching row is redirected and the result tells whether
        /// any matched; with false it returns after the first match. Example: two Gebiet rows
        /// targeting 4, call (4, 8, true): both end at 8 and true comes back.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool retVal = false;
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.GebietRow row in manager.dsKosimInventory.Gebiet)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;

                    if (calledFromKnoten)
                    {
                        retVal = true;    //SetIDZiel has to be called for every predecessor
                    }
                    else
                    { return true; }
                }
            }

            return retVal;
        }
    }
}
