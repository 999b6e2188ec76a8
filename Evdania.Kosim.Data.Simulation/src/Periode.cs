/*
 * Copies each period definition from the Kosim inventory into a new Mofa Periode row. Init runs
 * first, then all thirty-three listed columns are set under their own names; only id becomes ID. A
 * period carries a yearly curve reference and a daily-curve reference for each weekday plus a
 * shared one. It also carries the seven weekday factors and the numbered calculation parameters.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class Periode : Inventory.KosimObjekt
    {
        public Periode() { }

        public static void Write(ref SimulationManager manager)
        {
            //Periodenparameter
            foreach (Kosim.Data.Inventory.KosimInventory.PeriodeRow periodeKRow in manager.dsKosimInventory.Periode)
            {
                MofaInventory.PeriodeRow periodeMRow = manager.dsMofaInventory.Periode.NewPeriodeRow();
                Evdania.Mofa.Data.Simulation.Periode.Init(ref periodeMRow);

                // Both the shared IDTagesgangGleich and the seven per-weekday IDs are copied
                // whatever AlleWochentageGleich says. The choice between them is left to the code
                // that reads the Mofa row.
                periodeMRow.AlleWochentageGleich = periodeKRow.AlleWochentageGleich;
                // Only calculation parameters 3 to 9 are copied, grouped by day, week and year.
                periodeMRow.Berechnungsparameter3Tag = periodeKRow.Berechnungsparameter3Tag;
                periodeMRow.Berechnungsparameter4Woche = periodeKRow.Berechnungsparameter4Woche;
                periodeMRow.Berechnungsparameter5Woche = periodeKRow.Berechnungsparameter5Woche;
                periodeMRow.Berechnungsparameter6Woche = periodeKRow.Berechnungsparameter6Woche;
                periodeMRow.Berechnungsparameter7Jahr = periodeKRow.Berechnungsparameter7Jahr;
                periodeMRow.Berechnungsparameter8Jahr = periodeKRow.Berechnungsparameter8Jahr;
                periodeMRow.Berechnungsparameter9Jahr = periodeKRow.Berechnungsparameter9Jahr;
                periodeMRow.berechnungstyp = periodeKRow.berechnungstyp;
                periodeMRow.Berechnungsverfahren = periodeKRow.Berechnungsverfahren;
                periodeMRow.Beschreibung = periodeKRow.Beschreibung;
                periodeMRow.Bezeichnung = periodeKRow.Bezeichnung;
                periodeMRow.ID = periodeKRow.id;
                periodeMRow.IDJahresgang = periodeKRow.IDJahresgang;
                periodeMRow.IDTagesgangDienstag = periodeKRow.IDTagesgangDienstag;
                periodeMRow.IDTagesgangDonnerstag = periodeKRow.IDTagesgangDonnerstag;
                periodeMRow.IDTagesgangFreitag = periodeKRow.IDTagesgangFreitag;
                periodeMRow.IDTagesgangGleich = periodeKRow.IDTagesgangGleich;
                periodeMRow.IDTagesgangMittwoch = periodeKRow.IDTagesgangMittwoch;
                periodeMRow.IDTagesgangMontag = periodeKRow.IDTagesgangMontag;
                periodeMRow.IDTagesgangSamstag = periodeKRow.IDTagesgangSamstag;
                periodeMRow.IDTagesgangSonntag = periodeKRow.IDTagesgangSonntag;
                periodeMRow.LagTag = periodeKRow.LagTag;
                periodeMRow.periodentyp = periodeKRow.periodentyp;
                // No factor exists for the shared daily curve; only the seven weekday factors are
                // transferred.
                periodeMRow.RelativfaktorDienstag = periodeKRow.RelativfaktorDienstag;
                periodeMRow.RelativfaktorDonnerstag = periodeKRow.RelativfaktorDonnerstag;
                periodeMRow.RelativfaktorFreitag = periodeKRow.RelativfaktorFreitag;
                periodeMRow.RelativfaktorMittwoch = periodeKRow.RelativfaktorMittwoch;
                periodeMRow.RelativfaktorMontag = periodeKRow.RelativfaktorMontag;
                periodeMRow.RelativfaktorSamstag = periodeKRow.RelativfaktorSamstag;
                periodeMRow.RelativfaktorSonntag = periodeKRow.RelativfaktorSonntag;
                periodeMRow.TypPeriodeVorbelegt = periodeKRow.TypPeriodeVorbelegt;
                periodeMRow.XWertTag = periodeKRow.XWertTag;

                manager.dsMofaInventory.Periode.AddPeriodeRow(periodeMRow);
            }
        }
    }
}
