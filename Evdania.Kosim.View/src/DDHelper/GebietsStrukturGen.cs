/*
 * Builds catchment areas (Gebiet rows) in the inventory from a CSV file, one per row returned by
 * the inherited Read. Run creates each Gebiet and links it by a new Transport line to the first
 * matching connection object. It then attaches a newly created dry-weather parameter set and adds
 * three areas. Problems with single rows go into the inherited Errors list and the loop moves on.
 * Any exception ends the run with a message box and false, and nothing here undoes the rows
 * already created.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;

namespace Evdania.Kosim.View.DDHelper
{
    class GebietsStrukturGen : StrukturGenBase
    {
        public GebietsStrukturGen(InventoryManager manager) : base(manager)
        {

        }

        //Erzeigt die Struktur ausgehend von der Datei

        public override bool Run(string datei)
        {
            try
            {
                using (WaitCursorHelper w = new WaitCursorHelper())
                {
                    // The project is flagged as modified before the file is read, so even an empty
                    // or unreadable file leaves it marked.
                    MainForm.App.GetCurrentKosimProject().IsModified = true;

                    var liste = Read(datei);
                
                    foreach (var gebietEntry in liste)
                    {
                        //das Gebiet
                        int idG = Gebiet.CreateOverImport(ref _im, DatenKind.Kosimdaten);

                        // A non-positive id means creation failed; the row is logged and skipped,
                        // and no other objects are created for it.
                        if (idG <= 0)
                        {
                            Errors.Add("Fehler bei der Erstellung des Gebietes " + gebietEntry.Name);
                            continue;
                        }

                        var gebiet = Gebiet.Get(ref _im, idG);

                        gebiet.Bezeichnung = gebietEntry.Name;

                        //suche anschlusspunkt
                        int idAB = Mischwasserbauwerk.GetID(ref _im, gebietEntry.AnschlussObj);

                        // The connection name is tried first as a Mischwasserbauwerk, then as a
                        // Knoten, then as a Schacht, and the first positive id wins. If none
                        // matches, the Gebiet is kept but gets neither a position nor an IDZiel.
                        if (idAB <= 0)
                        {
                            idAB = Knoten.GetID(ref _im, gebietEntry.AnschlussObj);
                            
                            if (idAB <= 0)
                            {
                                idAB = Schacht.GetID(ref _im, gebietEntry.AnschlussObj);
                            }

                            if (idAB <= 0)
                            {
                                Errors.Add("Anschlussobjekt " + gebietEntry.AnschlussObj + " existiert nicht.");
                            }
                        }

                        if (idAB > 0)
                        {
                            // The new Gebiet is drawn 50 units left of and above its connection
                            // object; a connection at (300, 200) puts it at (250, 150).
                            var rowAB = KosimSystemScreen.Get(ref _im, idAB);
                            var rowG = KosimSystemScreen.Get(ref _im, idG);

                            //die Position etwas davon weglegen
                            rowG.NodeX = rowAB.NodeX - 50;
                            rowG.NodeY = rowAB.NodeY - 50;

                            //Leitung erstellen
                            int leitung = Transport.CreateConnection(ref _im, idAB);

                            // The id returned for the new line becomes the Gebiet's target, so the
                            // Gebiet drains into the connection object through that line.
                            gebiet.IDZiel = leitung;
                        }

                        // The parameter set is named after the Gebiet and looks up the period
                        // labelled "ATV 50-250 TsdE"; if that label is missing, GetIDPeriode logs
                        // it and uses 'konstant' instead.
                        int idPtw = CreateParameterTWAbfluss(ref _im, gebietEntry.Name, 0.2, 0.1, 0, "ATV 50-250 TsdE", gebietEntry);

                        gebiet.IDParametersatzTWAbflussspende = idPtw;

                        //3 Flächen erzeugen
                        for (int i = 1; i <= 3; i++)
                        {
                            // The loop runs for i = 1 to 3, giving areas named <Gebiet>_bef_1 to
                            // <Gebiet>_bef_3, each pointing to the runoff parameter set found
                            // under the name "Standard".
                            int idF = Flaeche.Create(ref _im, DatenKind.Kosimdaten, idG);
                            var flaeche = Flaeche.Get(ref _im, idF);

                            flaeche.Bezeichnung = String.Format("{0}_bef_{1}", gebiet.Bezeichnung, i);
                            flaeche.IDParametersatzAbfluss = ParametersatzAbflussBefestigt.GetID(ref _im, "Standard");
                        }

                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                // The caller only sees false here; problems with individual rows are reported
                // through Errors instead.
                MessageBox.Show(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Creates and fills a dry-weather parameter set and returns its id. Water consumption is
        /// written in litres per inhabitant-day and the infiltration share in percent, and the
        /// infiltration curve always uses the 'konstant' period.
        /// </summary>
        int CreateParameterTWAbfluss(ref InventoryManager manager, string gebietsname, double wasserverbrauch, double fremdwasseranteil, double stundenmittel, string periode, GebietEntry gebietEntry)
        {
            int idPtw = ParametersatzTWAbflussspende.Create(ref manager, DatenKind.Kosimdaten);

            var ptw = ParametersatzTWAbflussspende.Get(ref manager, idPtw);

            int count = manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows.Count;

            ptw.Bezeichnung = gebietsname + "_PAB";

            //Wasserverbrauch
            ptw.SpezifischerWasserverbrauch = wasserverbrauch;
            ptw.TypSpezifischerWasserverbrauch = (short)TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag;
            ptw.IDPeriodeWasserverbrauch = GetIDPeriode(ref manager, periode);
            ptw.SpezifischerFremdwasseranfall = fremdwasseranteil;
            ptw.TypSpezFremdwasseranfall = (short)TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;
            ptw.IDPeriodeFremdwasserganglinie = GetIDPeriode(ref manager, "konstant");

            //Verschmutzung
            var stwe = StoffTW.GetByTWID(ref manager, ptw.id);
            // Substance rows are fetched by running number 1 to Count. Only the rows named exactly
            // "CSB" and "AFS 63" receive the row's values, both tied to the water-consumption
            // period; other substances are not touched here.
            for (int i = 0; i < Stoffgroessen.Count(ref manager); i++)
            {
                int idSg = Stoffgroessen.GetID(ref manager, i + 1);
                var sgRow = Stoffgroessen.Get(ref manager, idSg);

                if (sgRow != null)
                {
                    // CSB is stored in grams per inhabitant-day, whereas AFS 63 below is stored in
                    // milligrams per litre.
                    if (sgRow.Bezeichnung == "CSB")
                    {
                        var twRow = StoffTWElement.Get(ref manager, stwe.id, idSg);
                        twRow.TypVerschmutzung = (short)TypVerschmutzungTrockenwetterKind.GrammProEinwohnerTag;
                        twRow.Verschmutzung = gebietEntry.KonzCSB;
                        twRow.IDPeriode = ptw.IDPeriodeWasserverbrauch;
                    }
                    else
                    if (sgRow.Bezeichnung == "AFS 63")
                    {
                        var twRow = StoffTWElement.Get(ref manager, stwe.id, idSg);
                        twRow.TypVerschmutzung = (short)TypVerschmutzungTrockenwetterKind.MilligrammProLiter;
                        twRow.Verschmutzung = gebietEntry.KonzAFS;
                        twRow.IDPeriode = ptw.IDPeriodeWasserverbrauch;
                    }
                }
            }

            return idPtw;
        }

    }
}
