/*
 * Copies every Kosim Verdunstung row into the Mofa Verdunstung table, keeping its type, texts,
 * unit, annual and daily cycle settings and their ids.
 */
using Evdania.Mofa.Data.Simulation;

namespace Evdania.Kosim.Data.Simulation
{
    public class Verdunstung:KosimObjekt
    {
        public Verdunstung()
            : base()
        { 
        }
        public static void Write(ref SimulationManager manager)
        {

            // Rows are appended in table order with no duplicate check. The IDJahresgang and
            // IDTagesgang references are copied unchanged.
            foreach (Inventory.KosimInventory.VerdunstungRow rowNow in manager.dsKosimInventory.Verdunstung.Rows)
            {
                MofaInventory.VerdunstungRow newRow=manager.dsMofaInventory.Verdunstung.NewVerdunstungRow();
                // Init runs first, so columns not assigned below keep its values.
                Evdania.Mofa.Data.Simulation.Verdunstung.Init(ref newRow);

                newRow.verdunstungstyp = rowNow.verdunstungstyp;
                newRow.ID = rowNow.id;
                newRow.Bezeichnung = rowNow.Bezeichnung;
                newRow.Beschreibung = rowNow.Beschreibung;
                newRow.Einheit = rowNow.Einheit;
                newRow.Jahresgang = rowNow.Jahresgang;
                newRow.Tagesgang = rowNow.Tagesgang;
                newRow.VerdunstungBeiRegen = rowNow.VerdunstungBeiRegen;
                newRow.Verdunstung = rowNow.Verdunstung;
                newRow.IDJahresgang = rowNow.IDJahresgang;
                newRow.IDTagesgang = rowNow.IDTagesgang;

                manager.dsMofaInventory.Verdunstung.AddVerdunstungRow(newRow);
            }
        }
    }
}
