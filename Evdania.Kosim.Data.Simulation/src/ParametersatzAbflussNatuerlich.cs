/*
 * Writes the runoff parameter sets for natural catchments into the shared Mofa
 * ParametersatzAbfluss table, always with Flaechentyp 3. Besides the common columns it copies two
 * storage-constant sets, a curve number and the base-flow data.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class ParametersatzAbflussNatuerlich : Kosim.Data.Inventory.KosimObjekt
    {
        public ParametersatzAbflussNatuerlich() { }

        public static void Write(ref SimulationManager manager)
        {
            //Parametersatz Abfluss natürliche Einzugeflächen
            foreach (Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow paraRow in manager.dsKosimInventory.ParametersatzAbflussNatuerlich)
            {
                MofaInventory.ParametersatzAbflussRow paraARow = manager.dsMofaInventory.ParametersatzAbfluss.NewParametersatzAbflussRow();
                Evdania.Mofa.Data.Simulation.ParametersatzAbfluss.Init(ref paraARow);

                // Fixed at 3, unlike the befestigt writer's 0 or 2 and the unbefestigt writer's 1,
                // so rows from the three writers can be told apart in the one table.
                paraARow.Flaechentyp = 3;
                paraARow.parametersatztyp = paraRow.parametersatztyp;
                paraARow.ID = paraRow.id;
                paraARow.Bezeichnung = paraRow.Bezeichnung;
                paraARow.Beschreibung = paraRow.Beschreibung;
                paraARow.IDVerdunstung = paraRow.IDVerdunstung;
                paraARow.PsiA = paraRow.PsiA;
                paraARow.PsiE = paraRow.PsiE;
                paraARow.VMuld = paraRow.VMuld;
                paraARow.VBen = paraRow.VBen;
                paraARow.StartwertBenetzungspeicher = paraRow.StartwertBenetzungspeicher;
                paraARow.StartwertMuldenauffuellgrad = paraRow.StartwertMuldenauffuellgrad;
                paraARow.StartwertInfiltrationsrate = paraRow.StartwertInfiltrationsrate;
                // The first source set, whose columns end in 1, fills the unnumbered Mofa columns
                // that the other two writers also use. The second set goes to the columns ending
                // in 2.
                paraARow.SpeicherkonstanteKonstant = paraRow.SpeicherkonstanteKonstant1;
                paraARow.CharakteristischeRegenspende = paraRow.CharakteristischeRegenspende1;
                paraARow.SpeicherkonstanteMin = paraRow.SpeicherkonstanteMin1;
                paraARow.SpeicherkonstanteMax = paraRow.SpeicherkonstanteMax1;
                paraARow.SpeicherkonstanteKonstant2 = paraRow.SpeicherkonstanteKonstant2;
                paraARow.CharakteristischeRegenspende2 = paraRow.CharakteristischeRegenspende2;
                paraARow.SpeicherkonstanteMin2 = paraRow.SpeicherkonstanteMin2;
                paraARow.SpeicherkonstanteMax2 = paraRow.SpeicherkonstanteMax2;
                paraARow.CurveNumber = paraRow.CurveNumber;
                // Only the reference ID is copied; the row it refers to is not looked up or
                // checked here.
                paraARow.Basisabflussspende = paraRow.Basisabflussspende;
                paraARow.IDPeriodeBasisabfluss = paraRow.IDPeriodeBasisabfluss;

                manager.dsMofaInventory.ParametersatzAbfluss.AddParametersatzAbflussRow(paraARow);

            }
        }
    }
}
