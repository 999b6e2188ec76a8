using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Simulation
{
    /// <summary>
    /// Class bauwerk
    /// </summary>
    public class Mulde : KosimObjekt
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Mulde()
        {
        }

        /// <summary>
        /// Write converts a Kosim datarow to a Mofa datarow
        /// überträgt Kosimdaten in Mofa-Datenstruktur
        /// </summary>
        /// <param name="manager">The simulation manager</param>
        public static void Write(ref SimulationManager manager)
        {
            // Copies infiltration-swale rows into the Mofa inventory, one new row per source row,
            // without clearing the target table first.
            foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde)
            {
                Evdania.Mofa.Data.Simulation.MofaInventory.MuldeRow dest = manager.dsMofaInventory.Mulde.NewMuldeRow();

                // Init sets defaults for the columns that are not copied below.
                Evdania.Mofa.Data.Simulation.Mulde.Init(ref dest);

                dest.ID = row.id;
                dest.Bezeichnung = row.Bezeichnung;
                dest.Beschreibung = row.Beschreibung;
                dest.IDZiel = row.IDZiel;
                dest.IDUeberlauf = row.IDUeberlauf;
                dest.IDBauwerkSteuerung = row.IDBauwerkSteuerung;
                dest.Laenge = row.Laenge;
                dest.Breite = row.Breite;
                dest.MaxEinstautiefe = row.MaxEinstautiefe;
                dest.Boeschungsneigung = row.Boeschungsneigung;
                dest.NutzbaresMuldenvolumen = row.NutzbaresMuldenvolumen;
                dest.KfWert = row.KfWert;
                dest.NutzbareFeldkapazitaet = row.NutzbareFeldkapazitaet;
                dest.Maechtigkeit = row.Maechtigkeit;
                dest.Ueberlaufhoehe = row.Ueberlaufhoehe;
                dest.MaxUeberlauf = row.MaxUeberlauf;
                dest.TypMaxUeberlauf = row.TypMaxUeberlauf;
                dest.Anfangsvolumen = row.Anfangsvolumen;
                dest.VolumenkennlinieBenutzerdefiniert = row.VolumenkennlinieBenDef;
                dest.VersickerungskennlinieBenutzerdefiniert = row.VersickerungskennlinieBenDef;
                dest.UeberlaufkennlinieBenutzerdefiniert = row.UeberlaufkennlinieBenDef;
                dest.GanglinieVersickerung = row.GanglinieVersickerung;
                dest.GanglinieUeberlauf = row.GanglinieUeberlauf;
                dest.GanglinieAblauf = row.GanglinieAblauf;
                dest.GanglinieZulauf = row.GanglinieZulauf;
                dest.GanglinieWasserstand = row.GanglinieWasserstand;
                dest.BemessungshaeufigkeitSoll = row.BemessungshaeufigkeitSoll;
                dest.BeckenOffen = row.BeckenOffen;
                dest.GKKRechts = row.GKKRechts;
                dest.GKKHoch = row.GKKHoch;
                dest.mNN = row.mNN;

                manager.dsMofaInventory.Mulde.AddMuldeRow(dest);
            }
        }

        /// <summary>
        /// Set connection (IDZiel) among muldeElements
        /// The connection is not valid until then
        /// verbindet die Netzwerkelemente durch Setzen der IDZiele
        /// </summary>
        /// <param name="manager">The simulation manager</param>
        /// <param name="ID">ID von interesse</param>
        /// <param name="IDZiel">ID des Ziels</param>
        /// <returns>Returns false, if the id was invalid</returns>
        public static bool SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            // Only the first match in the first matching row is rewritten; on that row IDZiel
            // takes precedence over IDUeberlauf.
            foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde)
            {
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    return true;
                }
                if (row.IDUeberlauf == ID)
                {
                    row.IDUeberlauf = IDZiel;
                    return true;
                }
            }
            // The method returns false when no swale refers to ID, which includes the case of an
            // empty table.
            return false;
        }

        /// <summary>
        /// Set connection (IDZiel) among muldeElements without break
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
            bool res = false;
            foreach (KosimInventory.MuldeRow row in manager.dsKosimInventory.Mulde)
            {
                // Both columns of a row are checked before any early exit, so one row can have
                // both IDZiel and IDUeberlauf redirected.
                if (row.IDZiel == ID)
                {
                    row.IDZiel = IDZiel;
                    res = true;
                }
                if (row.IDUeberlauf == ID)
                {
                    row.IDUeberlauf = IDZiel;
                    res = true;
                }
                // When not called from a node, the method stops after the first matching row; when
                // called from a node, every swale that refers to ID is redirected.
                if (!calledFromKnoten & res == true)
                    return res;
            }
            return res;
        }
    }
}
