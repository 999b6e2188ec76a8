/*
 * Creates dry-weather parameter sets from a CSV file, one per row, each named exactly as the row's
 * name. Its own Read parses five columns into TwEntry objects. Run skips names that already exist
 * as a parameter set and logs them in Errors. CreateParameterTWAbfluss fills each new set with the
 * passed consumption values, the file's two periods and its CSB and AFS 63 values. An exception
 * ends the run with a message box and false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.IO;

namespace Evdania.Kosim.View.DDHelper
{
    /// <summary>
    /// One parsed CSV row: the set name, the CSB and AFS values, and the period labels used later
    /// for water consumption (PeriodeQs) and for the infiltration curve (PeriodeQf).
    /// </summary>
    public class TwEntry
    {
        public string Name = string.Empty;
        public int KonzCSB = 0;
        public int KonzAFS = 0;
        public string PeriodeQs = string.Empty;
        public string PeriodeQf = string.Empty;

        public TwEntry(string name, int konzCSB, int konzAFS, string periodeQs, string periodeQf)
        {
            Name = name;
            KonzCSB = konzCSB;
            KonzAFS = konzAFS;
            PeriodeQs = periodeQs;
            PeriodeQf = periodeQf;
        }
    }

    class TwAbflussGen : StrukturGenBase
    {
        public TwAbflussGen(InventoryManager manager) : base(manager)
        {

        }

        public override bool Run(string datei)
        {
            try
            {
                using (WaitCursorHelper w = new WaitCursorHelper())
                {
                    MainForm.App.GetCurrentKosimProject().IsModified = true;

                    // This call binds to TwAbflussGen.Read(string) rather than the inherited
                    // two-parameter Read, because C# prefers an applicable method declared in the
                    // more derived class; the entries are therefore TwEntry objects.
                    var liste = Read(datei);
                
                    // Names are checked against existing parameter sets, so running the same file
                    // again adds no duplicates and leaves the existing sets unchanged.
                    foreach (var gebietEntry in liste)
                    {
                        //prüfe, ob der PTW - Name schon enthalten ist:

                        if (ParametersatzTWAbflussspende.GetID(ref _im, gebietEntry.Name) > 0)
                        {
                            Errors.Add("Parameter TW Abflussspende " + gebietEntry.Name + " existiert bereits.");
                            continue;
                        }

                        CreateParameterTWAbfluss(ref _im, gebietEntry, 0.2, 0.1, 0);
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

        /// <summary>
        /// Unlike the Gebiet variant, the set keeps the row name without a suffix, and a null name
        /// becomes an empty string. Both periods come from the file, and an unknown label is logged
        /// by GetIDPeriode and replaced by 'konstant'.
        /// </summary>
        int CreateParameterTWAbfluss(ref InventoryManager manager, TwEntry gebietEntry, double wasserverbrauch, double fremdwasseranteil, double stundenmittel)
        {
            int idPtw = ParametersatzTWAbflussspende.Create(ref manager, DatenKind.Kosimdaten);

            var ptw = ParametersatzTWAbflussspende.Get(ref manager, idPtw);

            int count = manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows.Count;

            ptw.Bezeichnung = gebietEntry.Name ?? "";

            //Wasserverbrauch
            ptw.SpezifischerWasserverbrauch = wasserverbrauch;
            ptw.TypSpezifischerWasserverbrauch = (short)TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag;
            ptw.IDPeriodeWasserverbrauch = GetIDPeriode(ref manager, gebietEntry.PeriodeQs);
            ptw.SpezifischerFremdwasseranfall = fremdwasseranteil;
            ptw.TypSpezFremdwasseranfall = (short)TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;
            ptw.IDPeriodeFremdwasserganglinie = GetIDPeriode(ref manager, gebietEntry.PeriodeQf);

            // Looked up once before the loop and given to every substance other than CSB and AFS
            // 63, so those elements follow a constant period.
            int idPeriodeKonstant = GetIDPeriode(ref manager, "konstant");

            //Verschmutzung - Periode übernehmen
            var stwe = StoffTW.GetByTWID(ref manager, ptw.id);
            for (int i = 0; i < Stoffgroessen.Count(ref manager); i++)
            {
                int idSg = Stoffgroessen.GetID(ref manager, i + 1);
                var sgRow = Stoffgroessen.Get(ref manager, idSg);

                if (sgRow != null)
                {
                    // The element is fetched for every substance, since those not named in the
                    // file still receive the constant period below.
                    var twRow = StoffTWElement.Get(ref manager, stwe.id, idSg);

                    if (sgRow.Bezeichnung == "CSB")
                    {
                        // CSB is stored per inhabitant and day and AFS 63 per litre; both follow
                        // the water-consumption period read from the file.
                        twRow.TypVerschmutzung = (short)TypVerschmutzungTrockenwetterKind.GrammProEinwohnerTag;
                        twRow.Verschmutzung = gebietEntry.KonzCSB;
                        twRow.IDPeriode = ptw.IDPeriodeWasserverbrauch;
                    }
                    else
                    if (sgRow.Bezeichnung == "AFS 63")
                    {
                        twRow.TypVerschmutzung = (short)TypVerschmutzungTrockenwetterKind.MilligrammProLiter;
                        twRow.Verschmutzung = gebietEntry.KonzAFS;
                        twRow.IDPeriode = ptw.IDPeriodeWasserverbrauch;
                    }
                    else
                    {
                        twRow.IDPeriode = idPeriodeKonstant;
                    }
                }
            }

            return idPtw;
        }

        /// <summary>
        /// Reads the name, CSB, AFS, water-consumption period and infiltration period from each
        /// line until EOF. A read error shows a message box and returns the rows completed before
        /// it.
        /// </summary>
        protected virtual List<TwEntry> Read(string datei)
        {
            List<TwEntry> eintraege = new List<TwEntry>();

            CSVReader reader = new CSVReader(datei);
            try
            {
                string name = string.Empty;
                int konzCSB = this.defKonzCSB;
                int konzAFS = this.defKonzAFS;
                string periodeQs = string.Empty;
                string periodeQf = string.Empty;

                while (!reader.EOF)
                {
                    name = reader.ReadString();
                    konzCSB = reader.ReadInt32();
                    konzAFS = reader.ReadInt32();
                    periodeQs = reader.ReadString();
                    periodeQf = reader.ReadString();

                    eintraege.Add(new TwEntry(name, konzCSB, konzAFS, periodeQs, periodeQf));

                    reader.NextLine();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return eintraege;
        }

    }
}
