/*
 * Copies each ParametersatzTWAbflussspende row of the Kosim inventory into the Mofa table of the
 * same name. Each source row becomes one new row after Init.
 */
using Evdania.Mofa.Data.Simulation;
namespace Evdania.Kosim.Data.Simulation
{
    public class ParametersatzTWAbflussspende : KosimObjekt
    {

        public ParametersatzTWAbflussspende() { }

        public static void Write(ref SimulationManager manager)
        {
            //Parametersatz TW-Abflussspende
            foreach (Inventory.KosimInventory.ParametersatzTWAbflussspendeRow paraRow in manager.dsKosimInventory.ParametersatzTWAbflussspende)
            {
                MofaInventory.ParametersatzTWAbflussspendeRow mofaRow = manager.dsMofaInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
                Evdania.Mofa.Data.Simulation.ParametersatzTWAbflussspende.Init(ref mofaRow);

                mofaRow.ID = paraRow.id;
                mofaRow.Bezeichnung = paraRow.Bezeichnung;
                mofaRow.Beschreibung = paraRow.Beschreibung;
                mofaRow.SpezifischerWasserverbrauch = paraRow.SpezifischerWasserverbrauch;
                mofaRow.TypSpezifischerWasserverbrauch = paraRow.TypSpezifischerWasserverbrauch;
                // Two columns are renamed on the way: IDPeriodeWasserverbrauch becomes
                // IDPeriodeWasserverbrauchsganglinie, and TypSpezFremdwasseranfall becomes
                // TypSpezifischerFremdwasseranfall. Each value is copied together with its type
                // column.
                mofaRow.IDPeriodeWasserverbrauchsganglinie = paraRow.IDPeriodeWasserverbrauch;
                mofaRow.SpezifischerFremdwasseranfall = paraRow.SpezifischerFremdwasseranfall;
                mofaRow.TypSpezifischerFremdwasseranfall = paraRow.TypSpezFremdwasseranfall;
                mofaRow.IDPeriodeFremdwasserganglinie = paraRow.IDPeriodeFremdwasserganglinie;

                manager.dsMofaInventory.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(mofaRow);

            }
        }
    }
}
