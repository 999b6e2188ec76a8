/*
 * Writes the runoff parameter sets for befestigt areas into the shared Mofa ParametersatzAbfluss
 * table, which ParametersatzAbflussUnbefestigt and ParametersatzAbflussNatuerlich also fill. The
 * Flaechentyp column tells the three sources apart. This writer therefore translates the source
 * flaechentyp before it copies the common storage and start-value columns.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class ParametersatzAbflussBefestigt : Kosim.Data.Inventory.KosimObjekt
    {
        public ParametersatzAbflussBefestigt() { }

        public static void Write(ref SimulationManager manager)
        {
            //Parametersatz Abfluss befestigt
            foreach (Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow paraRow in manager.dsKosimInventory.ParametersatzAbflussBefestigt)
            {
                MofaInventory.ParametersatzAbflussRow paraARow = manager.dsMofaInventory.ParametersatzAbfluss.NewParametersatzAbflussRow();
                Evdania.Mofa.Data.Simulation.ParametersatzAbfluss.Init(ref paraARow);

                paraARow.parametersatztyp = paraRow.parametersatztyp;

                // Source value 0 stays 0 and source value 1 becomes 2, which keeps these rows
                // apart from the unbefestigt rows that get Flaechentyp 1. Any other source value
                // leaves Flaechentyp at whatever Init or the column default put there.
                if (paraRow.flaechentyp == 0) paraARow.Flaechentyp = 0;
                else if (paraRow.flaechentyp == 1) paraARow.Flaechentyp = 2;

                paraARow.ID = paraRow.id;
                paraARow.Bezeichnung = paraRow.Bezeichnung;
                paraARow.Beschreibung = paraRow.Beschreibung;
                paraARow.IDVerdunstung = paraRow.IDVerdunstung;
                // Only the single storage-constant set is copied. The infiltration, soil-type and
                // curve-number columns of the shared table are not set by this method.
                paraARow.PsiA = paraRow.PsiA;
                paraARow.PsiE = paraRow.PsiE;
                paraARow.VMuld = paraRow.VMuld;
                paraARow.VBen = paraRow.VBen;
                paraARow.StartwertBenetzungspeicher = paraRow.StartwertBenetzungspeicher;
                paraARow.StartwertMuldenauffuellgrad = paraRow.StartwertMuldenauffuellgrad;
                paraARow.StartwertInfiltrationsrate = paraRow.StartwertInfiltrationsrate;
                paraARow.SpeicherkonstanteKonstant = paraRow.SpeicherkonstanteKonstant;
                paraARow.CharakteristischeRegenspende = paraRow.CharakteristischeRegenspende;
                paraARow.SpeicherkonstanteMin = paraRow.SpeicherkonstanteMin;
                paraARow.SpeicherkonstanteMax = paraRow.SpeicherkonstanteMax;

                manager.dsMofaInventory.ParametersatzAbfluss.AddParametersatzAbflussRow(paraARow);
            }
        }
    }
}
