/*
 * Deletes the objects named in the first column of a CSV file: a Gebiet if one has that name,
 * otherwise an Einzeleinleiter. A Gebiet's dry-weather parameter set is removed with it only when
 * no other Gebiet refers to that set. Names that match nothing, and shared parameter sets, are
 * reported through Errors. An exception stops the run, shows its message and returns false.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;

namespace Evdania.Kosim.View.DDHelper
{
    class StrukturLoeschen : StrukturGenBase
    {
        public StrukturLoeschen(InventoryManager manager) : base(manager)
        {

        }

        public override bool Run(string datei)
        {
            try
            {
                using (WaitCursorHelper w = new WaitCursorHelper())
                {
                    MainForm.App.GetCurrentKosimProject().IsModified = true;

                    // With secondEntry false only the name column is parsed, and any further
                    // columns on each line are skipped.
                    var list = Read(datei, false);

                    foreach (var gebietEntry in list)
                    {
                        //das Gebiet
                        int id = Gebiet.GetID(ref _im, gebietEntry.Name);

                        if (id > 0)
                        {
                            var rowGebiet = Gebiet.Get(ref _im, id);

                            if (rowGebiet.IDParametersatzTWAbflussspende > 0)
                            {
                                // The check runs before Gebiet.Delete, so the Gebiet itself is
                                // still counted; a count of exactly 1 means it is the only user of
                                // the set.
                                var liste = _im.dsKosimInventory.Gebiet.Where(g => g.IDParametersatzTWAbflussspende == rowGebiet.IDParametersatzTWAbflussspende).ToList();

                                if (liste.Count() == 1)
                                {
                                    ParametersatzTWAbflussspende.Delete(ref _im, rowGebiet.IDParametersatzTWAbflussspende);
                                }
                                else
                                {
                                    Errors.Add(String.Format("Parameter TW Abflussspende {0} ist in mehrfacher Verwendung (nicht gelöscht).", rowGebiet.IDParametersatzTWAbflussspende));
                                }
                            }

                            Gebiet.Delete(ref _im, id);
                        }
                        else
                        {
                            // A name is tried as an Einzeleinleiter only when no Gebiet has it.
                            int idEel = Einzeleinleiter.GetID(ref _im, gebietEntry.Name);

                            if (idEel > 0)
                            {
                                Einzeleinleiter.Delete(ref _im, idEel);
                            }
                            else
                            {
                                Errors.Add("Objekt " + gebietEntry.Name + " existiert weder als Gebiet noch als EEL.");
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

    }
}
