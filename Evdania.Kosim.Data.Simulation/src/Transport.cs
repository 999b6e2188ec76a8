/*
 * Converts Kosim transport rows into Mofa Abflusstransport rows and rewires target ids around
 * transport elements of type 2. Write copies each transport column by column and maps its target
 * through Knoten.GetIDZiel, falling back to the stored IDZiel when that lookup returns false.
 * SetIDZiel points transports that are not type 2 from one id to another.
 * SetCurrentIDZielToSucessorZiel, for each type-2 transport, asks the element classes in a fixed
 * order to replace references to that transport's id with its own target, and stops at the first
 * class that reports a change.
 */
using Evdania.Mofa.Data.Simulation;


namespace Evdania.Kosim.Data.Simulation
{
    public class Transport : KosimObjekt
    {
        public Transport()
            : base()
        {
        }

        public static void Write(ref SimulationManager manager)
        {
            int IDZiel;
            foreach (Inventory.KosimInventory.TransportRow rowNow in manager.dsKosimInventory.Transport.Rows)
            {
                // Reset for every row so that a value from an earlier row cannot carry over into
                // the ref lookup.
                IDZiel = 0;

                MofaInventory.AbflusstransportRow newRow = manager.dsMofaInventory.Abflusstransport.NewAbflusstransportRow();
                Evdania.Mofa.Data.Simulation.Abflusstransport.Init(ref newRow);

                newRow.transporttyp = rowNow.transporttyp;
                newRow.transportmodus = rowNow.transportmodus;
                newRow.ID = rowNow.id;
                newRow.Bezeichnung = rowNow.Bezeichnung;
                newRow.Beschreibung = rowNow.Beschreibung;
                // If the lookup succeeds, its result is used: a stored IDZiel of 17 that Knoten
                // maps to 42 is written as 42. If it fails, 17 is kept.
                if (Knoten.GetIDZiel(ref manager, rowNow.IDZiel, ref IDZiel))
                {
                    newRow.IDZiel = IDZiel;
                }
                else
                {
                    newRow.IDZiel = rowNow.IDZiel;
                }
                newRow.Fliesszeit = rowNow.Fliesszeit;
                newRow.FliesszeitBerechnen = rowNow.FliesszeitBerechnen;
                newRow.Profiltyp = rowNow.Profiltyp;
                newRow.Profilhoehe = rowNow.Profilhoehe;
                newRow.Profilbreite = rowNow.Profilbreite;
                newRow.Laenge = rowNow.Laenge;
                newRow.Sohlgefaelle = rowNow.Sohlgefaelle;
                newRow.SohlgefaelleBerechnen = rowNow.SohlgefaelleBerechnen;
                newRow.Betriebsrauheit = rowNow.Betriebsrauheit;
                newRow.QmaxQVoll = rowNow.QmaxQVoll; //QmaxAusQvoll
                newRow.Qmax = rowNow.Qmax;
                newRow.QVoll = rowNow.QVoll;
                newRow.TypLaenge = rowNow.TypLaenge;
                newRow.TypQmax = rowNow.TypQmax;
                newRow.AnzahlSpeicherN = rowNow.AnzahlSpeicherN;
                newRow.Speicherkonstante = rowNow.Speicherkonstante;
                newRow.Rueckstaugefaehrdet = rowNow.Rueckstaugefaehrdet;
                newRow.SohlhoeheAnfang = rowNow.SohlhoeheAnfang;
                newRow.SohlhoeheEnde = rowNow.SohlhoeheEnde;
                newRow.FliesszeitbeiVollfuellungBerechnen = rowNow.FliesszeitbeiVollfuellungBerech;
                newRow.GanglinieAblauf = rowNow.GanglinieAblauf;
                newRow.GanglinieZulauf = rowNow.GanglinieZulauf;
                newRow.GKKRechts1 = rowNow.GKKRechts1;
                newRow.GKKHoch1 = rowNow.GKKHoch1;
                newRow.mNN1 = rowNow.mNN1;
                newRow.GKKRechts2 = rowNow.GKKRechts2;
                newRow.GKKHoch2 = rowNow.GKKHoch2;
                newRow.mNN2 = rowNow.mNN2;
                      
                manager.dsMofaInventory.Abflusstransport.AddAbflusstransportRow(newRow);
            }
        }

        public static void SetIDZiel(ref SimulationManager manager, int ID, int IDZiel)
        {
            // Transports of type 2 are never redirected here. For example, with ID 5 and IDZiel 9,
            // a type-1 transport aimed at 5 now points at 9, while a type-2 transport aimed at 5
            // stays at 5.
            int konst = 2;
            // The loop does not stop at the first match, so every matching transport is
            // redirected.
            foreach (Inventory.KosimInventory.TransportRow rowNow in manager.dsKosimInventory.Transport.Rows)
            {
                if (rowNow.IDZiel == ID)
                {
                    if (rowNow.transporttyp != konst)
                    {
                        rowNow.IDZiel = IDZiel;
                    }
                }
            }
        }

        /// <summary>
        /// check for current Idziel and Successor Ziel
        /// </summary>
        /// <param name="manager"></param>
        public static void SetCurrentIDZielToSucessorZiel(ref SimulationManager manager)
        {
            // Only type-2 transports are resolved. Each one passes its own id and its target to
            // the element classes.
            int konst = 2;
            bool Set;

            foreach (Inventory.KosimInventory.TransportRow rowNow in manager.dsKosimInventory.Transport.Rows)
            {

                // Set is reset for every transport, and the first class that returns true ends the
                // chain for that transport. If both Gebiet and Flaeche refer to the id, only
                // Gebiet is updated. Verzweigung, last in the chain, changes only the first
                // matching branch row and only one of its two targets.
                Set = false;
                if (rowNow.transporttyp == konst)
                {
                    if (Set == false)
                        Set = Einzeleinleiter.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Gebiet.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Aussengebiet.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Flaeche.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Klaeranlage.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Mischwasserbauwerk.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Mulde.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Pumpe.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Regenrueckhaltebecken.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Regenwasserbehandlung.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Regenwassernutzung.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Rigole.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Schacht.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Knoten.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                    if (Set == false)
                        Set = Verzweigung.SetIDZiel(ref manager, rowNow.id, rowNow.IDZiel);
                }
            }
        }

    }
}
