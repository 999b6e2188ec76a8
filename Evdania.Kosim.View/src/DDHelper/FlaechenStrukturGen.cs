/*
 * Creates areas (Flaeche) under existing catchments (Gebiet) from a CSV list, one area per line.
 * The first column names the catchment and the second names the new area, which also gets the
 * runoff parameter set called "Standard". A line whose catchment does not exist adds an error and
 * creates nothing. Any exception shows a message box and makes Run return false.
 */
using System;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Data.Inventory;
using System.Collections.Generic;
using Evdania.IO;

namespace Evdania.Kosim.View.DDHelper
{
    class FlaechenStrukturGen : StrukturGenBase
    {
        public FlaechenStrukturGen(InventoryManager manager)
            : base(manager)
        {
        }

        public override bool Run(string datei)
        {
            try
            {
                using (new WaitCursorHelper())
                {
                    MainForm.App.GetCurrentKosimProject().IsModified = true;
                    List<GebietEntry> lsEntries = Read(datei);

                    // The parameter set id is looked up once before the loop, and every area
                    // created in this run shares it.
                    int id = ParametersatzAbflussBefestigt.GetID(ref _im, "Standard");

                    foreach (GebietEntry entry in lsEntries)
                    {
                        // An id greater than zero means the catchment exists; the new area is
                        // created inside it.
                        int idGeb = Gebiet.GetID(ref _im, entry.Name);
                        if (idGeb > 0)
                        {
                            int idFl = Flaeche.Create(ref _im, DatenKind.Kosimdaten, idGeb);
                            KosimInventory.FlaecheRow flrow = Flaeche.Get(ref _im, idFl);
                            // Here the entry's AnschlussObj field carries the name of the new
                            // area, not a connection object.
                            flrow.Bezeichnung = entry.AnschlussObj;
                            flrow.IDParametersatzAbfluss = id;
                        }
                        else
                        {
                            Errors.Add("Gebiet " + entry.Name + " existiert nicht Fläche " + entry.AnschlussObj + " nicht erstellt.");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads one entry per CSV line, with the first column as name and, when secondEntry is
        /// set, the second as AnschlussObj. The concentrations always stay at the generator
        /// defaults. If reading fails, the error is shown and the entries read up to that point are
        /// returned.
        /// </summary>
        protected override List<GebietEntry> Read(string datei, bool secondEntry = true)
        {
            List<GebietEntry> ls = new List<GebietEntry>();
            CSVReader csv = new CSVReader(datei);
            try
            {
                string name = String.Empty;
                string anschlussObj = String.Empty;
                int konzCSB = defKonzCSB;
                int konzAFS = defKonzAFS;
                while (!csv.EOF)
                {
                    name = csv.ReadString();
                    if (secondEntry)
                    {
                        anschlussObj = csv.ReadString();
                        konzCSB = defKonzCSB;
                        konzAFS = defKonzAFS;
                    }

                    ls.Add(new GebietEntry(name, anschlussObj, konzCSB, konzAFS));
                    // Columns after the second are never read; NextLine moves straight on to the
                    // next line.
                    csv.NextLine();

                }

            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            return ls;
        }
    }
}
