/*
 * Copies the optimisation criteria of the Kosim inventory into the Mofa inventory of the same
 * SimulationManager and splits them by the Zielgroesse flag. Each source row becomes at most one
 * new row, in either OptimierungZielgroesse or OptimierungRestriktion. A row is dropped when it is
 * not a target and the Stoffgroessen table is empty. Both target tables receive the same eleven
 * columns, and Init runs on each fresh row before the copy.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class OptimierungKriterium : KosimObjekt
    {
        public OptimierungKriterium() { }

        /// <summary>
        /// Reads only dsKosimInventory and only appends to dsMofaInventory. A second call adds
        /// every criterion again rather than replacing the rows added earlier.
        /// </summary>
        public static void Write(ref SimulationManager manager)
        {

            foreach (Kosim.Data.Inventory.KosimInventory.OptimierungKriteriumRow optKriteriumRow in manager.dsKosimInventory.OptimierungKriterium)
            {
                // Rows flagged as a target go to OptimierungZielgroesse; every other row is
                // treated as a restriction.
                if (optKriteriumRow.Zielgroesse == true)
                {
                    //in Zielgröße speichern
                    MofaInventory.OptimierungZielgroesseRow optZielgroesseRow = manager.dsMofaInventory.OptimierungZielgroesse.NewOptimierungZielgroesseRow();
                    OptimierungZielgroesse.Init(ref optZielgroesseRow);

                    // The copied values are set after Init, so they take precedence over anything
                    // Init put into these columns. Both typk and Typ are carried over, into the
                    // differently cased columns typ and Typ.
                    optZielgroesseRow.ID = optKriteriumRow.id;
                    optZielgroesseRow.typ = optKriteriumRow.typk;
                    optZielgroesseRow.Typ = optKriteriumRow.Typ;
                    optZielgroesseRow.IDObjekt = optKriteriumRow.IDObjekt;
                    optZielgroesseRow.Attribut = optKriteriumRow.Attribut;
                    optZielgroesseRow.AttributAsInt = optKriteriumRow.AttributAsInt;
                    optZielgroesseRow.Restriktion = optKriteriumRow.Restriktion;
                    optZielgroesseRow.Trend = optKriteriumRow.Trend;
                    optZielgroesseRow.IndexStoffgroesse = optKriteriumRow.IndexStoffgroesse;
                    optZielgroesseRow.Zielgroesse = optKriteriumRow.Zielgroesse;
                    optZielgroesseRow.Einheit = optKriteriumRow.Einheit;

                    manager.dsMofaInventory.OptimierungZielgroesse.AddOptimierungZielgroesseRow(optZielgroesseRow);
                }
                else
                {
                    //nur dann schreiben, wenn Schadstoffe vorhanden sind
                    //ansonsten werden Stoffgößen fehlerhaft angezeigt
                    if (manager.dsKosimInventory.Stoffgroessen.Count > 0)
                    {
                        //in Restriktion speichern
                        MofaInventory.OptimierungRestriktionRow optRestriktionRow = manager.dsMofaInventory.OptimierungRestriktion.NewOptimierungRestriktionRow();
                        OptimierungRestriktion.Init(ref optRestriktionRow);

                        optRestriktionRow.ID = optKriteriumRow.id;
                        optRestriktionRow.typ = optKriteriumRow.typk;
                        optRestriktionRow.Typ = optKriteriumRow.Typ;
                        optRestriktionRow.IDObjekt = optKriteriumRow.IDObjekt;
                        optRestriktionRow.Attribut = optKriteriumRow.Attribut;
                        optRestriktionRow.AttributAsInt = optKriteriumRow.AttributAsInt;
                        optRestriktionRow.Restriktion = optKriteriumRow.Restriktion;
                        optRestriktionRow.Trend = optKriteriumRow.Trend;
                        optRestriktionRow.IndexStoffgroesse = optKriteriumRow.IndexStoffgroesse;
                        // This is always false here, since only rows whose Zielgroesse is not true
                        // reach this branch.
                        optRestriktionRow.Zielgroesse = optKriteriumRow.Zielgroesse;
                        optRestriktionRow.Einheit = optKriteriumRow.Einheit;

                        manager.dsMofaInventory.OptimierungRestriktion.AddOptimierungRestriktionRow(optRestriktionRow);
                    }
                }
            }
        }
    }
}
