/*
 * Converts each Mischwasserbauwerk row of the Kosim inventory into a new row of the Mofa
 * inventory, mostly by copying columns one to one, and rewires link IDs between network elements
 * in the Kosim rows. Write reads manager.dsKosimInventory and appends to manager.dsMofaInventory,
 * while the SetIDZiel overloads change the Kosim rows in place, so any relinking meant to reach
 * the Mofa rows has to happen before Write runs. The two overloads differ in when they stop
 * scanning after a match.
 */
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Simulation
{
    /// <summary>
    /// Class bauwerk
    /// </summary>
    public class Mischwasserbauwerk : KosimObjekt
    {
        /// <summary>
        /// Constructor Mischwasserbauwerk
        /// </summary>
        public Mischwasserbauwerk()
        {
        }

        /// <summary>
        /// Write converts a Kosim datarow to a Mofa datarow
        /// überträgt Kosimdaten in Mofa-Datenstruktur
        /// </summary>
        /// <param name="manager">The simulation manager</param>
        public static void Write(ref SimulationManager manager)
        {
            // Rows are visited in table order, and each one yields exactly one destination row.
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk)
            {
                Evdania.Mofa.Data.Simulation.MofaInventory.MischwasserbauwerkRow dest = manager.dsMofaInventory.Mischwasserbauwerk.NewMischwasserbauwerkRow();

                // Init runs before any copy, so every column assigned below is overwritten;
                // columns not assigned keep whatever Init left in them.
                Evdania.Mofa.Data.Simulation.Mischwasserbauwerk.Init(ref dest);

                dest.mischwasserbauwerktyp = row.mischwasserbauwerktyp;
                dest.ID = row.id;
                dest.Bezeichnung = row.Bezeichnung;
                dest.Beschreibung = row.Beschreibung;
                dest.IDZiel = row.IDZiel;
                dest.IDBeckenueberlauf = row.IDBeckenueberlauf;
                /* Vgl. 0->erstes Element; 1->zweites Element; 2-> drittes Element */
                // Wenn ein Becken, Drossel- oder Stauraumkanal vorhanden ist
                if ((row.mischwasserbauwerktyp == 0) || (row.mischwasserbauwerktyp == 1) || (row.mischwasserbauwerktyp == 2))
                {
                    // Unterscheidung nach Überlaufvariante
                    if (!row.UeberlaufEntkoppeln)
                    {
                        // Without decoupling, the clear overflow takes the basin overflow target:
                        // with IDBeckenueberlauf = 12 and IDKlaerueberlauf = 30,
                        // dest.IDKlaerueberlauf becomes 12.
                        dest.IDKlaerueberlauf = row.IDBeckenueberlauf;
                    }
                    else
                    {
                        // With decoupling, the row's own value is kept; in the same example,
                        // dest.IDKlaerueberlauf becomes 30.
                        dest.IDKlaerueberlauf = row.IDKlaerueberlauf;
                    }
                }
                else
                {
                    // Any other mischwasserbauwerktyp value gets 0 here, whatever the source row
                    // holds.
                    dest.IDKlaerueberlauf = 0;
                }
                dest.IDBauwerkSteuerung = row.IDBauwerkSteuerung;
                dest.Laenge = row.Laenge;
                dest.Breite = row.Breite;
                dest.Tiefe = row.Tiefe;
                dest.Volumen = row.Volumen;
                dest.Profiltyp = row.Profiltyp;
                dest.Stauraumlaenge = row.Stauraumlaenge;
                dest.Gefaelle = row.Gefaelle;
                dest.Profilhoehe = row.Profilhoehe;
                dest.Profilbreite = row.Profilbreite;
                dest.SchwelleUeberTiefpunkt = row.SchwelleUeberTiefpunkt;
                dest.SohlhoeheTiefpunkt = row.SohlhoeheTiefpunkt;
                dest.Trennschaerfe = row.Trennschaerfe;
                dest.Maechtigkeit = row.Maechtigkeit;
                dest.DrosselleistungKonstant = row.DrosselleistungKonstant;
                dest.DurchmesserDrossel = row.DurchmesserDrossel;
                dest.Drosselbeiwert = row.Drosselbeiwert;
                dest.TypDrosselabfluss = row.TypDrosselabfluss;
                dest.LaengeSchwelleBeckenueberlauf = row.LaengeSchwelleBeckenueberlauf;
                dest.UeberfallbeiwertBeckenueberlauf = row.UeberfallbeiwertBeckenueberlauf;
                dest.LaengeSchwelleKlaerueberlauf = row.LaengeSchwelleKlaerueberlauf;
                dest.UeberfallbeiwertKlaerueberlauf = row.UeberfallbeiwertKlaerueberlauf;
                dest.MaxAbflussKlaerueberlauf = row.MaxAbflussKlaerueberlauf;
                dest.TypMaxAbflussKlaerueberlauf = row.TypMaxAbflussKlaerueberlauf;
                dest.Absetzwirkung = row.Absetzwirkung;
                dest.AbsetzwirkungBeruecksichtigen = row.AbsetzwirkungBeruecksichtigen;
                // Source columns ending in BenDef map to destination columns ending in
                // Benutzerdefiniert; this pairing exists only in these assignments.
                dest.VolumenkennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
                dest.DrosselkennlinieBenutzerdefiniert = row.DrosselkennlinieBenDef;
                dest.BeckenueberlaufkennlinieBenutzerdefiniert = row.BeckenueberlaufkennlinieBenDef;
                dest.KlaerueberlaufkennlinieBenutzerdefiniert = row.KlaerueberlaufkennlinieBenDef;
                dest.GanglinieBeckenueberlauf = row.GanglinieBeckenueberlauf;
                dest.GanglinieKlaerueberlauf = row.GanglinieKlaerueberlauf;
                dest.GanglinieAblauf = row.GanglinieAblauf;
                dest.GanglinieZulauf = row.GanglinieZulauf;
                dest.GanglinieWasserstand = row.GanglinieWasserstand;
                dest.RueckstauBerechnen = row.RueckstauBerechnen;
                dest.RueckstauInRueckstaugefaehrdetesBauwerk = row.RueckstauInRueckstauBW;
                dest.SchwelleBeckenueberlauf = row.SchwelleBeckenueberlauf;
                dest.SchwelleKlaerueberlauf = row.SchwelleKlaerueberlauf;
                dest.BeckenOffen = row.BeckenOffen;
                dest.GKKRechts = row.GKKRechts;
                dest.GKKHoch = row.GKKHoch;
                dest.mNN = row.mNN;
                dest.TypZusatzanforderungen = row.TypZusatzanforderungen;
                dest.IDBauwerkSteuerung = row.IDBauwerkSteuerung;
                dest.Aba = row.Aba;
                dest.Abakum = row.Abakum;
                dest.Aabgem = row.Aabgem;
                // Source and destination names differ here (Aagbemges into AbaGesAbgem); renaming
                // either column means updating this line.
                dest.AbaGesAbgem = row.Aagbemges;
                dest.Qtd = row.Qtd;
                dest.DiffKueBue = row.DiffKueBue;

                // The filled row joins the Mofa table only here, after every field has been set.
                manager.dsMofaInventory.Mischwasserbauwerk.AddMischwasserbauwerkRow(dest);
            }
        }

        /// <summary>
        /// Set connection (IDZiel) among bauwerkElements
        /// The connection is not valid until then
        /// verbindet die Netzwerkelemente durch Setzen der IDZiel
        /// </summary>
        /// <param name="manager">The simulation manager</param>
        /// <param name="ID">ID von interesse</param>
        /// <param name="IDZiel">ID des Ziels</param>
        /// <returns>Returns false, if the id was invalid</returns>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            // res records matches in the overflow columns; an IDZiel match returns at once
            // instead.
            bool res = false;
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk)
            {
                // An IDZiel match ends the whole search: that row's overflow columns are not
                // checked and later rows stay unchanged. Example with ID = 5: if row A has
                // IDKlaerueberlauf = 5 and row B has IDZiel = 5, A's overflow and B's IDZiel are
                // both set to IDZiel, and the method returns true at B.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    return true;
                }
                // Overflow matches do not stop the loop, so every row with this ID in either
                // overflow column is rewired until an IDZiel match occurs.
                if (row.IDKlaerueberlauf == ID)
                {
                    row.IDKlaerueberlauf = IDZiel;
                    res = true;
                }
                if (row.IDBeckenueberlauf == ID)
                {
                    row.IDBeckenueberlauf = IDZiel;
                    res = true;
                }
            }
            // False means no examined column held ID, and no row was changed.
            return res;
        }

        /// <summary>
        /// Set connection (IDZiel) among bauwerkElements without break
        /// The connection is not valid until then
        /// verbindet die Netzwerkelemente durch Setzen der IDZiele
        /// </summary>
        /// <param name="manager">The simulation manager</param>
        /// <param name="ID">ID von interesse</param>
        /// <param name="IDZiel">ID des Ziels</param>
        /// <param name="calledFromKnoten">Wird der Aufruf vom Knoten aus gestartet?</param>
        /// <returns>Returns false, if the id was invalid</returns>
        internal static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel, bool calledFromKnoten)
        {
            // res is never reset inside the loop, so once it is true it stays true for the rest of
            // the scan.
            bool res = false;
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk)
            {
                // All three columns of a row are checked before the stop test, so a single row can
                // have several columns rewired in one pass.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    res = true;
                }
                if (row.IDKlaerueberlauf == ID)
                {
                    row.IDKlaerueberlauf = IDZiel;
                    res = true;
                }
                if (row.IDBeckenueberlauf == ID)
                {
                    row.IDBeckenueberlauf = IDZiel;
                    res = true;
                }
                // Unless called from a node, the method stops after the first row with any match;
                // with calledFromKnoten true it scans every row. Example: rows A and B both have
                // IDZiel = 5 and ID = 5; false changes only A, true changes both.
                if (!calledFromKnoten & res == true)
                    return res;
            }
            // Reached when nothing matched, or when calledFromKnoten is true and every row has
            // been scanned.
            return res;
        }
    }
}
