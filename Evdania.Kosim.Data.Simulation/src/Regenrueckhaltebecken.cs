/*
 * Copies each Regenrueckhaltebecken of the Kosim inventory into the Mofa table of the same name
 * and lets callers redirect every basin link that points at a given object. A basin has three
 * outgoing links: IDZiel, IDZiel2 and IDUeberlauf. Both SetIDZiel overloads check them in that
 * order on the Kosim source rows. A redirect must therefore happen before Write for it to appear
 * in the Mofa rows.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class Regenrueckhaltebecken : KosimObjekt
    {
        public Regenrueckhaltebecken() { }

        /// <summary>
        /// Most columns keep their names. The D1/D2 and QabDrosselArt source columns feed the
        /// longer Drossel1/Drossel2 and TypDrosselabfluss columns, and the BenDef columns feed
        /// those ending in Benutzerdefiniert.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {
            foreach (Kosim.Data.Inventory.KosimInventory.RegenrueckhaltebeckenRow regenrueckhaltebeckenRow in manager.dsKosimInventory.Regenrueckhaltebecken)
            {
                MofaInventory.RegenrueckhaltebeckenRow mofaRow = manager.dsMofaInventory.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();
                Evdania.Mofa.Data.Simulation.Regenrueckhaltebecken.Init(ref mofaRow);

                mofaRow.ID = regenrueckhaltebeckenRow.id;
                mofaRow.Bezeichnung = regenrueckhaltebeckenRow.Bezeichnung;
                mofaRow.Beschreibung = regenrueckhaltebeckenRow.Beschreibung;
                mofaRow.IDZiel = regenrueckhaltebeckenRow.IDZiel;
                mofaRow.IDZiel2 = regenrueckhaltebeckenRow.IDZiel2;
                mofaRow.DrosselEntkoppeln = regenrueckhaltebeckenRow.DrosselEntkoppeln;
                mofaRow.IDUeberlauf = regenrueckhaltebeckenRow.IDUeberlauf;
                mofaRow.IDBauwerkSteuerung = regenrueckhaltebeckenRow.IDBauwerkSteuerung;
                mofaRow.Laenge = regenrueckhaltebeckenRow.Laenge;
                mofaRow.Breite = regenrueckhaltebeckenRow.Breite;
                mofaRow.Tiefe = regenrueckhaltebeckenRow.Tiefe;
                mofaRow.Boeschungsneigung = regenrueckhaltebeckenRow.Boeschungsneigung;
                mofaRow.Volumen = regenrueckhaltebeckenRow.Volumen;
                mofaRow.Anfangswasserstand = regenrueckhaltebeckenRow.Anfangswasserstand;
                mofaRow.KfWertSohle = regenrueckhaltebeckenRow.KfWertSohle;
                mofaRow.KfWertBoeschung = regenrueckhaltebeckenRow.KfWertBoeschung;
                // Each of the two throttles gets five values: pipe invert height above the basin
                // floor, constant output, diameter, coefficient and outflow type. Both sets are
                // copied unconditionally, whether or not the second throttle is in use.
                mofaRow.RohrsohleUeberBeckensohleDrossel1 = regenrueckhaltebeckenRow.RohrsohleUeberBeckensohleD1;
                mofaRow.DrosselleistungKonstantDrossel1 = regenrueckhaltebeckenRow.DrosselleistungKonstantDrossel1;
                mofaRow.DurchmesserDrossel1 = regenrueckhaltebeckenRow.DurchmesserDrossel1;
                mofaRow.BeiwertDrossel1 = regenrueckhaltebeckenRow.BeiwertDrossel1;
                mofaRow.TypDrosselabfluss1 = regenrueckhaltebeckenRow.QabDrosselArt1;
                mofaRow.RohrsohleUeberBeckensohleDrossel2 = regenrueckhaltebeckenRow.RohrsohleUeberBeckensohleD2;
                mofaRow.DrosselleistungKonstantDrossel2 = regenrueckhaltebeckenRow.DrosselleistungKonstantDrossel2;
                mofaRow.DurchmesserDrossel2 = regenrueckhaltebeckenRow.DurchmesserDrossel2;
                mofaRow.BeiwertDrossel2 = regenrueckhaltebeckenRow.BeiwertDrossel2;
                mofaRow.TypDrosselabfluss2 = regenrueckhaltebeckenRow.QabDrosselArt2;
                mofaRow.LaengeSchwelleUe = regenrueckhaltebeckenRow.LaengeSchwelleUe;
                mofaRow.UeberfallbeiwertUe = regenrueckhaltebeckenRow.UeberfallbeiwertUe;
                mofaRow.BemessungshaeufigkeitSoll = regenrueckhaltebeckenRow.BemessungshaeufigkeitSoll;
                mofaRow.SohlhoeheTiefpunkt = regenrueckhaltebeckenRow.SohlhoeheTiefpunkt;
                mofaRow.SohlhoeheSchwelle = regenrueckhaltebeckenRow.SohlhoeheSchwelle;
                mofaRow.Aabgem = regenrueckhaltebeckenRow.Aabgem;
                mofaRow.BeckenOffen = regenrueckhaltebeckenRow.BeckenOffen;
                mofaRow.Rueckstaugefaehrdet = regenrueckhaltebeckenRow.Rueckstaugefaehrdet;
                mofaRow.VolumenkennlinieBenutzerdefiniert = regenrueckhaltebeckenRow.VolumenkennlinieBenDef;
                mofaRow.DrosselkennlinieBenutzerdefiniert1 = regenrueckhaltebeckenRow.DrosselkennlinieBenDef1;
                mofaRow.DrosselkennlinieBenutzerdefiniert2 = regenrueckhaltebeckenRow.DrosselkennlinieBenDef2;
                mofaRow.VersickerungskennlinieBenutzerdefiniert = regenrueckhaltebeckenRow.VersickerungskennlinieBenDef;
                mofaRow.UeberlaufkennlinieBenutzerdefiniert = regenrueckhaltebeckenRow.UeberlaufkennlinieBenDef;
                mofaRow.DrosselkennlinieBenutzerdefiniert = regenrueckhaltebeckenRow.DrosselkennlinieBenDef;
                mofaRow.GanglinieVersickerung = regenrueckhaltebeckenRow.GanglinieVersickerung;
                mofaRow.GanglinieUeberlauf = regenrueckhaltebeckenRow.GanglinieUeberlauf;
                mofaRow.GanglinieAblauf = regenrueckhaltebeckenRow.GanglinieAblauf;
                mofaRow.GanglinieZulauf = regenrueckhaltebeckenRow.GanglinieZulauf;
                mofaRow.GanglinieWasserstand = regenrueckhaltebeckenRow.GanglinieWasserstand;
                mofaRow.GKKRechts = regenrueckhaltebeckenRow.GKKRechts;
                mofaRow.GKKHoch = regenrueckhaltebeckenRow.GKKHoch;
                mofaRow.mNN = regenrueckhaltebeckenRow.mNN;
                mofaRow.IDBauwerkSteuerung = regenrueckhaltebeckenRow.IDBauwerkSteuerung;

                manager.dsMofaInventory.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(mofaRow);
            }
        }

        /// <summary>
        /// For each basin the columns are tested in the order IDZiel, IDZiel2, IDUeberlauf, and the
        /// method returns after the first hit, so at most one column of one basin changes. Example:
        /// R1 has IDZiel 5 and IDUeberlauf 5, and R2 has IDZiel2 5. SetIDZiel(ref m, 5, 9) sets
        /// only R1.IDZiel to 9 and leaves R1.IDUeberlauf and R2 at 5.
        /// </summary>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            foreach (Kosim.Data.Inventory.KosimInventory.RegenrueckhaltebeckenRow rueb in manager.dsKosimInventory.Regenrueckhaltebecken)
            {
                if (rueb.IDZiel == ID)
                {
                    rueb.IDZiel = IDZiel;
                    return true;
                }
                    
                if (rueb.IDZiel2 == ID)
                {
                    rueb.IDZiel2 = IDZiel;
                    return true;
                }
                    
                if (rueb.IDUeberlauf == ID)
                {
                    rueb.IDUeberlauf = IDZiel;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// All three columns of a basin are checked before the early return. So even with
        /// calledFromKnoten false, R1 from the example gets both IDZiel and IDUeberlauf set to 9
        /// while R2 stays at 5. With calledFromKnoten true, R2.IDZiel2 becomes 9 as well.
        /// </summary>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            bool found = false;
            foreach (Kosim.Data.Inventory.KosimInventory.RegenrueckhaltebeckenRow rueb in manager.dsKosimInventory.Regenrueckhaltebecken)
            {
                if (rueb.IDZiel == ID)
                {
                    rueb.IDZiel = IDZiel;
                    found = true;
                }

                if (rueb.IDZiel2 == ID)
                {
                    rueb.IDZiel2 = IDZiel;
                    found = true;
                }

                if (rueb.IDUeberlauf == ID)
                {
                    rueb.IDUeberlauf = IDZiel;
                    found = true;
                }

                // found never resets. Without calledFromKnoten, however, the loop ends in the same
                // iteration in which found first becomes true, so at that point it only marks a
                // match in the current basin.
                if (!calledFromKnoten && found)
                {
                    return found;
                }
            }
            // Reached after a full pass, either when calledFromKnoten is true or when no basin
            // matched. found then says whether any link was changed.
            return found;
        }
    }
}
