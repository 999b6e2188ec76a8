/*
 * Turns the entries that the base class's Read returns for a file into single-discharger rows in
 * the inventory, one per entry. Each new row gets the entry's name. It is then hooked to a
 * connection object, found by name first among Mischwasserbauwerk, then Knoten, then Schacht. The
 * new symbol is placed up and to the left of that object and linked through a new transport
 * connection. A period and the CSB and AFS 63 dry-weather concentrations are then set from the
 * entry. Problems with single entries go into Errors and the loop goes on; any exception stops the
 * run and returns false.
 */
using System;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.Data.Inventory;
using System.Collections.Generic;
using Evdania.IO;

namespace Evdania.Kosim.View.DDHelper
{
    class EelStrukturGen:StrukturGenBase
    {
        /// <summary>
        /// defKonzCSB is the inherited default CSB concentration, which this generator sets to 600.
        /// </summary>
        public EelStrukturGen(InventoryManager manager)
            : base(manager)
        {
            defKonzCSB = 600;
        }

        public override bool Run(string datei)
        {
            try
            {
                using (new WaitCursorHelper())
                {
                    // The project is flagged as modified before anything is created, so a run that
                    // fails halfway still leaves the project marked as changed.
                    MainForm.App.GetCurrentKosimProject().IsModified = true;
                    List<GebietEntry> lsEntries = Read(datei);

                    foreach (GebietEntry entry in lsEntries)
                    {
                        // Create returns the new id; zero or less means creation failed, and the
                        // entry is then skipped with an error.
                        int idEEL = Einzeleinleiter.Create(ref _im, DatenKind.Kosimdaten);
                        if (idEEL <= 0)
                        {
                            Errors.Add("Fehler bei der Erstellung des Einzeleinleiters "+entry.Name);
                            continue;
                        }

                        KosimInventory.EinzeleinleiterRow rowEEL = Einzeleinleiter.Get(ref _im, idEEL);
                        rowEEL.Bezeichnung = entry.Name;
                        // The screen row may be missing, so the label type is set only when one
                        // exists.
                        KosimInventory.KosimSystemScreenRow rowEELSys = KosimSystemScreen.Get(ref _im, idEEL);
                        if (rowEELSys != null)
                        {
                            rowEELSys.LabelType = (int)LabelKind.MinLabel;
                        }

                        // The first kind that knows the name wins: if the name exists both as a
                        // Knoten and as a Schacht, the Knoten id is used.
                        int idAO = Mischwasserbauwerk.GetID(ref _im, entry.AnschlussObj);
                        if (idAO <= 0)
                        {
                            idAO = Knoten.GetID(ref _im, entry.AnschlussObj);
                            if (idAO <= 0)
                            {
                                idAO = Schacht.GetID(ref _im, entry.AnschlussObj);
                            }
                            // A missing connection object only adds an error; the discharger row
                            // stays created but gets no screen position and no IDZiel.
                            if (idAO <= 0)
                            {
                                Errors.Add("Anschlussobjekt " + entry.AnschlussObj + " existiert nicht.");
                            }
                        }
                        if (idAO > 0)
                        {
                            KosimInventory.KosimSystemScreenRow rowAOSys = KosimSystemScreen.Get(ref _im, idAO);
                            KosimInventory.KosimSystemScreenRow rowEELSystemScreenRow = KosimSystemScreen.Get(ref _im, idEEL);
                            // The discharger is drawn 50 units left of and above its connection
                            // object: an object at (300, 200) puts it at (250, 150).
                            rowEELSystemScreenRow.NodeX = rowAOSys.NodeX-50;
                            rowEELSystemScreenRow.NodeY = rowAOSys.NodeY-50;

                            // IDZiel receives the id of the new transport connection, not the id
                            // of the connection object itself.
                            int idTrans = Transport.CreateConnection(ref _im, idAO);
                            rowEEL.IDZiel = idTrans;
                        }
                        // The same period id serves for water use and for infiltration water, and
                        // each pollutant element set below copies it as well.
                        int idP = GetIDPeriode(ref _im, "Gewerbe 6-18 Uhr"); //Die Periode ist hier natürlich unsinnig - Konstante ist aber korrekt!!!
                        rowEEL.IDPeriodeWasserverbrauch = idP;
                        rowEEL.IDPeriodeFremdwasseranfall = idP;

                        // The dry-weather pollutant row is looked up by the discharger's own id
                        // and is needed for the element lookups in the loop.
                        KosimInventory.StoffTWRow rowTW = StoffTW.GetByTWID(ref _im, rowEEL.id);

                         // Pollutant quantities are addressed by position 1 to Count and turned
                         // into ids with GetID. Only the rows named exactly "CSB" or "AFS 63" are
                         // changed; all others keep their values.
                         for (int i = 0; i < Stoffgroessen.Count(ref _im); i++)	// Stoffgrößen festlegen
                        {
                            int intID = Stoffgroessen.GetID(ref _im, i + 1);
                            
                            KosimInventory.StoffgroessenRow rowSto = Stoffgroessen.Get(ref _im, intID);

                            if (null != rowSto)
                            {
                                if (rowSto.Bezeichnung == "CSB")
                                {
                                    KosimInventory.StoffTWElementRow rowStoTwElement = StoffTWElement.Get(ref _im, rowTW.id, intID);
                                    rowStoTwElement.TypVerschmutzung = (int)TypVerschmutzungTrockenwetterKind.MilligrammProLiter;
                                    rowStoTwElement.Verschmutzung = entry.KonzCSB;
                                    rowStoTwElement.IDPeriode = rowEEL.IDPeriodeWasserverbrauch;
                                    
                                }
                                else if (rowSto.Bezeichnung == "AFS 63")
                                {
                                    KosimInventory.StoffTWElementRow rowStoTwElement = StoffTWElement.Get(ref _im, rowTW.id, intID);
                                    rowStoTwElement.TypVerschmutzung = (int)TypVerschmutzungTrockenwetterKind.MilligrammProLiter;
                                    rowStoTwElement.Verschmutzung = entry.KonzAFS;
                                    rowStoTwElement.IDPeriode = rowEEL.IDPeriodeWasserverbrauch;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Errors.Add(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the id of the first period whose Bezeichnung equals suchkey exactly. If none
        /// matches, it falls back to the constant period and creates one when GetIDKonstant returns
        /// 0, so the result is a created or found period.
        /// </summary>
        private static int GetIDPeriode(ref InventoryManager manager, string suchkey)
        {
            int ret = 0;
            foreach (KosimInventory.PeriodeRow periodeRow in manager.dsKosimInventory.Periode.Rows)
            {
                if (suchkey == periodeRow.Bezeichnung)
                {
                    return periodeRow.id;
                }
            }
            ret = Periode.GetIDKonstant(ref manager);
            if (ret == 0)
            {
                ret = Periode.CreateKonstant(ref manager);
            }
            return ret;
        }
    }
}
