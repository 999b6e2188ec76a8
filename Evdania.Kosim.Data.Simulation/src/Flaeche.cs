/*
 * Transfers each Flaeche row of the Kosim inventory into the Mofa simulation inventory and
 * redirects IDZiel targets of the Kosim rows. Write copies most columns one to one, but derives
 * AnzahlSpeicherN from the calculation type and reads several columns under shorter source names.
 * Both SetIDZiel overloads scan the Kosim table in row order and change only the Kosim side, so
 * they must run before Write for a change to reach the Mofa copy.
 */
namespace Evdania.Kosim.Data.Simulation
{
    public class Flaeche:KosimObjekt
    {
        public Flaeche() { }

        /// <summary>
        /// Erstellt neue Flaechen-Zeilen im Simulation-Inventory
        /// und fügt Katalogdaten ein
        /// </summary>      
        public static void Write(ref SimulationManager manager)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche)
            {
                Evdania.Mofa.Data.Simulation.MofaInventory.FlaecheRow newrow;
                
                // Init runs before the copy, so each assigned column overrides its default; the
                // row is added only after all columns are set.
                newrow = manager.dsMofaInventory.Flaeche.NewFlaecheRow();
                Evdania.Mofa.Data.Simulation.Flaeche.Init(ref newrow);

                newrow.flaechentyp = row.flaechentyp;
                newrow.ID = row.id;
                newrow.Bezeichnung = row.Bezeichnung;
                newrow.Beschreibung = row.Beschreibung;
                newrow.IDZiel = row.IDZiel;
                newrow.IDRegen = row.IDRegen;
                newrow.IDGebiet = row.IDGebiet;
                newrow.IDParametersatzAbfluss = row.IDParametersatzAbfluss;
                newrow.Flaeche = row.Flaeche;
                newrow.TypFlaeche = row.TypFlaeche;
                // A nonzero TypBerechnungSpeicherkonstante fixes the storage count at 3 whatever
                // the source says; only type 0 keeps the stored count. Example: type 1 with
                // AnzahlSpeicherN 5 gives 3, type 0 with 5 gives 5.
                if (row.TypBerechnungSpeicherkonstante != 0)
                    newrow.AnzahlSpeicherN = 3;
                else
                    newrow.AnzahlSpeicherN = row.AnzahlSpeicherN;


                newrow.Speicherkonstante = row.Speicherkonstante;
                newrow.TypBerechnungSpeicherkonstante = row.TypBerechnungSpeicherkonstante;
                newrow.Schwerpunktlaufzeit = row.Schwerpunktlaufzeit;
                newrow.LaengsteFliesszeitKanal = row.LaengsteFliesszeitKanal;
                newrow.TypLaengsteFliesszeitKanal = row.TypLaengsteFliesszeitKanal;
                newrow.FliesszeitOberflaeche = row.FliesszeitOberflaeche;
                newrow.TypFliesszeitOberflaeche = row.TypFliesszeitOberflaeche;
                newrow.Frei = row.Frei;
                newrow.AnzahlSpeicherN1 = row.AnzahlSpeicherN1;
                // Source names differ here: TypBerechnungKNat1 and TypBerechnungKNat2 feed the
                // Nat1 and Nat2 calculation types, and SLFZDirektabfluss and
                // SLFZVerzoegerterabfluss feed the two Schwerpunktlaufzeit columns.
                newrow.TypBerechnungSpeicherkonstanteNat1 = row.TypBerechnungKNat1;
                newrow.Speicherkonstante1 = row.Speicherkonstante1;
                newrow.AnzahlSpeicherN2 = row.AnzahlSpeicherN2;
                newrow.TypBerechnungSpeicherkonstanteNat2 = row.TypBerechnungKNat2;
                newrow.Speicherkonstante2 = row.Speicherkonstante2;
                newrow.SchwerpunktlaufzeitDirektabfluss = row.SLFZDirektabfluss;
                newrow.SchwerpunktlaufzeitVerzoegerterabfluss = row.SLFZVerzoegerterabfluss;
                newrow.Beta = row.Beta;
                newrow.Fliessgewaesserlaenge = row.Fliessgewaesserlaenge;
                newrow.GefaelleFliessgewaesserlaenge = row.GefaelleFliessgewaesserlaenge;
                newrow.GanglinieZulauf = row.GanglinieZulauf;
                newrow.GanglinieAblauf = row.GanglinieAblauf;
                newrow.HoeheOben = row.HoeheOben;
                newrow.HoeheUnten = row.HoeheUnten;

                newrow.GKKRechts = row.GKKRechts;
                newrow.GKKHoch = row.GKKHoch;
                newrow.mNN = row.mNN;
                                
                manager.dsMofaInventory.Flaeche.AddFlaecheRow(newrow);

            }
        }
        /// <summary>
        /// setzt die ZielID im Kosim-Inventory
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager,int ID, int IDZiel)
        {
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche)
            {
                // Returns on the first row pointing to ID, so further Flaechen with the same
                // target keep ID.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// With calledFromKnoten true the loop runs to the end, redirects every Flaeche that
        /// targets ID and returns whether at least one did; with false it returns after the first
        /// change like the public overload.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {

            bool retVal = false;
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    if (calledFromKnoten)
                    {
                        retVal = true;  //SetIDZiel has to be called for every predecessor
                    }
                    else
                    {return true;}
                }
            }

            return retVal;
        }
    }
}
