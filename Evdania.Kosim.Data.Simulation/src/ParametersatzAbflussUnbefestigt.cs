/*
 * Writes the runoff parameter sets for unbefestigt areas into the shared Mofa ParametersatzAbfluss
 * table with Flaechentyp 1. Besides the storage and start-value columns shared with the other area
 * types, it copies the four infiltration parameters and TypBoden. Of the three writers shown, only
 * this one fills those columns.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class ParametersatzAbflussUnbefestigt : Kosim.Data.Inventory.KosimObjekt
    {
        public ParametersatzAbflussUnbefestigt() { }

        public static void Write(ref SimulationManager manager)
        {
            //Parametersatz Abfluss unbefestigt
            foreach (Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow paraRow in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt)
            {
                MofaInventory.ParametersatzAbflussRow paraARow = manager.dsMofaInventory.ParametersatzAbfluss.NewParametersatzAbflussRow();
                Evdania.Mofa.Data.Simulation.ParametersatzAbfluss.Init(ref paraARow);

                // Set to 1 regardless of the source. The befestigt writer maps its own source
                // value 1 onto 2, so a value of 1 identifies rows written by this method.
                paraARow.Flaechentyp = 1;
                paraARow.parametersatztyp = paraRow.parametersatztyp;

                paraARow.ID = paraRow.id;
                paraARow.Bezeichnung = paraRow.Bezeichnung;
                paraARow.Beschreibung = paraRow.Beschreibung;
                paraARow.IDVerdunstung = paraRow.IDVerdunstung;
                paraARow.PsiA = paraRow.PsiA;
                paraARow.PsiE = paraRow.PsiE;
                paraARow.VMuld = paraRow.VMuld;
                paraARow.VBen = paraRow.VBen;
                // The start and end infiltration rates and the decline and regeneration constants
                // are copied as given, without any range check.
                paraARow.Anfangsinfiltrationsrate = paraRow.Anfangsinfiltrationsrate;
                paraARow.Endinfiltrationsrate = paraRow.Endinfiltrationsrate;
                paraARow.Rueckgangskonstante = paraRow.Rueckgangskonstante;
                paraARow.Regenerationskonstante = paraRow.Regenerationskonstante;
                paraARow.StartwertBenetzungspeicher = paraRow.StartwertBenetzungspeicher;
                paraARow.StartwertMuldenauffuellgrad = paraRow.StartwertMuldenauffuellgrad;
                paraARow.StartwertInfiltrationsrate = paraRow.StartwertInfiltrationsrate;
                paraARow.SpeicherkonstanteKonstant = paraRow.SpeicherkonstanteKonstant;
                paraARow.CharakteristischeRegenspende = paraRow.CharakteristischeRegenspende;
                paraARow.SpeicherkonstanteMin = paraRow.SpeicherkonstanteMin;
                paraARow.SpeicherkonstanteMax = paraRow.SpeicherkonstanteMax;
                paraARow.TypBoden = paraRow.TypBoden;

                manager.dsMofaInventory.ParametersatzAbfluss.AddParametersatzAbflussRow(paraARow);
            }
        }
    }
}
