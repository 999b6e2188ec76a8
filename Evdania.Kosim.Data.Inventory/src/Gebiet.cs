/*
 * Manages the area rows of the KosimInventory data set through static methods. It creates and
 * deletes areas together with their surfaces, classifies each area by the kinds of surfaces
 * attached to it, and aggregates surface values into area-weighted factors and the totals kept in
 * Mischwasserbauwerk.MwbWerte. Rows are written to and read from CSV, binary and XML in one fixed
 * field order, and each reader starts from RowInit defaults. When manager.Merge is set, readers
 * fill dsMerge, then CheckAndSet_Merge moves colliding ids before ReadMergeInInventory copies the
 * rows across. ReadCheck fills the static check objects that the Check methods and the
 * column-change handler use.
 */
using Evdania.Kosim.Data.Inventory.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Every member is static, so all areas share one set of check settings, and callers always
    /// pass the manager or data set explicitly.
    /// </summary>
    public class Gebiet : KosimObjekt
    {
        #region fields
        /// <summary>
        /// Caption for every validation message this class creates. ReadCheck sets it, so messages
        /// raised before ReadCheck has run carry the empty initial caption.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// The check objects are shared by every call. ReadCheck overwrites their settings from a
        /// check definition, and the Check methods pass them on to Check.Compare or
        /// Check.CompareBezeichnung.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckDouble chDurchmesserGefaelle = new CheckDouble();
        public static CheckDouble chGesamtlaenge = new CheckDouble();
        public static CheckDouble chGebietsgefaelle = new CheckDouble();
        public static CheckDouble chNeigungsgruppe = new CheckDouble();
        public static CheckDouble chEinwohnerwerte = new CheckDouble();
        /// <summary>
        /// Settings for the maximum rain-induced infiltration value, filled from the check element
        /// whose typ attribute is MaxNiederschlagsbedingterFremdwasserabfluss.
        /// </summary>
        public static CheckDouble chMaxNFW = new CheckDouble();
        /// <summary>
        /// The two reference checks are applied to ids that point to other objects. CheckIDRegen
        /// passes chIDRegen together with Objekttyp.REGENSCHREIBER.
        /// </summary>
        public static CheckReferenz chIDParametersatzTWAbflussspende = new CheckReferenz();
        public static CheckReferenz chIDRegen = new CheckReferenz();

        /// <summary>
        /// The values are distinct powers of two, so Art can OR them into one mask. For example, a
        /// sealed surface plus a matching dry-weather parameter set gives 1 | 8 = 9.
        /// </summary>
        private enum ChildType
        {
            NICHT_DEFINIERT = 0,
            BEFESTIGT = 1,
            UNBEFESTIGT = 2,
            NATUERLICH = 4,
            EINZELEINLEITER = 8
        }
        #endregion

        #region constructor
        /// <summary>
        /// The constructor adds nothing to the base constructor, because all of the class's work
        /// happens in static methods on data rows.
        /// </summary>
        public Gebiet()
            : base() { }
        #endregion

        #region methods
        /// <summary>
        /// Fills every column with a default value so that a new row is complete before any field
        /// is read or written. The Read methods call this first, so fields a file lacks keep these
        /// values. Neigungsgruppe starts at 1 and MaxNiederschlagsbedingtesFW at 100; the other
        /// numbers start at 0, text at empty and flags at false.
        /// </summary>
        private static void RowInit(ref KosimInventory.GebietRow row)
        {
            row.id = 0;
            row.gebietstyp = 0;
            row.Bezeichnung = string.Empty;
            row.Beschreibung = string.Empty;
            row.IDZiel = 0;
            row.DurchmesserGefaelle = 0;
            row.Gesamtlaenge = 0;
            row.Neigungsgruppe = 1;
            row.TypNeigungsberechnung = 0;
            row.IDParametersatzTWAbflussspende = 0;
            row.IDRegen = 0;
            row.Einwohnerwerte = 0;
            row.TypEinwohnerwerte = 0;
            row.NiederschlagsbedingtesFW = false;
            row.MaxNiederschlagsbedingtesFW = 100;
            row.TypMaxNiederschlagsbedingtesFW = 0;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
            row.GanglinieAblaufUrban = false;
            row.GanglinieAblaufNatuerlich = false;
            row.GanglinieAblaufTrockenwetter = false;
            row.GKKRechts = 0;
            row.GKKHoch = 0;
            row.mNN = 0;
        }

        /// <summary>
        /// Prüfung, ob ein Gebiet mit der Nummer id in Manager vorhanden ist.
        /// </summary>
        /// <param name="manager">Derzeitiger Manager, der für die Simulation in Kosim verwendet wird.</param>
        /// <param name="id">Die mit der online-ID zugewiesen ID des geprüften Gebiets in Manager.</param>
        /// <returns>Rückgabe ist true, wenn ein Gebiet mit der angegebenen Nummer vorhanden ist.</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Enumerates the rows whose id matches and returns on the first one, so the method
            // stops at the first hit, however many duplicates exist. It returns false when no row
            // matches.
            foreach (KosimInventory.GebietRow gebRow in manager.dsKosimInventory.Gebiet.Where(c => c.id == id))
                return true;
            return false;
        }

        /// <summary>
        /// Looks the area up by exact Bezeichnung, taking the first match. If no row matches, it
        /// returns 0 and leaves dAba untouched. Otherwise it delegates to the id overload.
        /// </summary>
        public static double GetFdByName(KosimInventory dsKosimInventory, string name, ref double dAba)
        {
            KosimInventory.GebietRow gRow = dsKosimInventory.Gebiet.Where(geb => geb.Bezeichnung == name).FirstOrDefault();
            if (gRow == null) return 0;
            return GetAbminderungsfaktorFd(dsKosimInventory, gRow.id, ref dAba);
        }

        /// <summary>
        /// The caller's dAba is passed in as the first accumulator of the five-argument overload,
        /// so it receives the area sum that GetFd builds. The two local products are only needed to
        /// compute the quotient.
        /// </summary>
        public static double GetAbminderungsfaktorFd(KosimInventory dsKosimInventory, int id, ref double dAba)
        {
            double dAbefGes = 0, dAbefMalFd = 0;
            return Gebiet.GetAbminderungsfaktorFd(dsKosimInventory, id, ref dAba, ref dAbefGes, ref dAbefMalFd);
        }

        /// <summary>
        /// Returns the ratio of the second accumulator to the first after GetFd has added to both.
        /// For example, sums of 5 and 3.4 give 0.68. The ref values are not reset here, so any
        /// value the caller passes in is included in the sums. When the first sum stays at 0 the
        /// result is 0, which avoids a division by zero.
        /// </summary>
        public static double GetAbminderungsfaktorFd(KosimInventory dsKosimInventory, int id, ref double dAbefGes, ref double dProdAbefFd, ref double dAbefMalBa)
        {
            double dFd = 0;
            Gebiet.GetFd(dsKosimInventory, id, ref dAbefGes, ref dProdAbefFd, ref dAbefMalBa);
            if (dAbefGes > 0)
            {
                dFd = dProdAbefFd / dAbefGes;
            }
            return dFd;
        }

        /// <summary>
        /// Only sealed surfaces (FlaecheKind.befestigt) of this area that have an
        /// IDParametersatzAbfluss above 0 contribute. Partly sealed and natural surfaces are
        /// skipped, and so are sealed surfaces without a parameter set.
        /// </summary>
        public static void GetFd(KosimInventory dsKosimInventory, int id, ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa)
        {

            // ToList takes a snapshot of the matching rows first, so the loop does not enumerate
            // the live table while Flaeche.GetFd runs.
            foreach (KosimInventory.FlaecheRow flRow in dsKosimInventory.Flaeche.Where(fl => fl.flaechentyp == (int)FlaecheKind.befestigt && fl.IDGebiet == id).ToList())
            {
                if (flRow.IDParametersatzAbfluss > 0)
                {
                    // The accumulators go in by ref and this method never resets them, so all
                    // qualifying surfaces build up into the same three values.
                    Flaeche.GetFd(dsKosimInventory, ref dAbef, ref dAbefMalFd, ref dAbefMalBa, flRow);
                }
            }
        }

        /// <summary>
        /// Berechnung der EGLV-Werte für Flächen und Niederschlagsbedingtes Fremdwasser in den Gebieten.
        /// </summary>
        /// <param name="dsKosimInventory">Inventardaten von Kosim.</param>
        /// <param name="rowG">Datenzeile des Gebietes, bei dem Berechnung durchgeführt werden soll.</param>
        /// <param name="mwbWerte">EGLV-Werte, die für das Mischwasserbauwerk berechnet werden.</param>
        /// <param name="iProcessdatenUtil">Entsprechende Schnittstelle zugehöriger Prozessdaten.</param>
        /// <param name="bIsFirstMwb">Flag, ob das Mischwasserbauwerkt das erste des Gebietes ist.</param>
        public static void CalcEGLVWerte(KosimInventory dsKosimInventory, KosimInventory.GebietRow rowG,
            Mischwasserbauwerk.MwbWerte mwbWerte, IProcessDatenUtil iProcessdatenUtil, bool bIsFirstMwb)
        {
            // dFlaecheSum collects the hectares of all surfaces of the area. dFlaecheSumTs
            // collects only when the area has rain-induced infiltration, and in that case it ends
            // equal to dFlaecheSum.
            double dFlaeche = 0, dFlaecheSum = 0, dFlaecheSumTs = 0;
            foreach (KosimInventory.FlaecheRow flRow in dsKosimInventory.Flaeche.Where(fl => fl.IDGebiet == rowG.id))
            {
                // Every surface kind counts towards the total and direct areas. Only sealed
                // surfaces also count towards the AuGesamtTS and AuDirektTS totals.
                dFlaeche = Flaeche.GetFlaeche(flRow, TypEinheitFlaecheKind.ha);
                dFlaecheSum += dFlaeche;
                mwbWerte.Agesamt += dFlaeche;
                // The Direkt totals are added only for the first structure of the area, so a
                // caller passing bIsFirstMwb = true once per area adds each area to a Direkt total
                // once. The Gesamt totals are added on every call.
                if (bIsFirstMwb)
                    mwbWerte.Adirekt += dFlaeche;
                if (rowG.NiederschlagsbedingtesFW)
                {
                    dFlaecheSumTs += dFlaeche;
                    mwbWerte.AgesTS += dFlaeche;
                    if (bIsFirstMwb)
                        mwbWerte.AdirektTS += dFlaeche;
                    if (flRow.flaechentyp == (int)FlaecheKind.befestigt)
                    {
                        mwbWerte.AuGesamtTS += dFlaeche;
                        if (bIsFirstMwb)
                            mwbWerte.AuDirektTS += dFlaeche;
                    }
                }
            }
            // Inhabitant values are either an absolute count or a density. Example for
            // EinwohnerProHa: 40 per ha on 2.5 ha of surfaces adds 40 * 2.5 = 100 to EwGesamt. Any
            // other TypEinwohnerwerte value adds nothing.
            switch ((TypEinwohnerwerteKind)rowG.TypEinwohnerwerte)
            {
                case TypEinwohnerwerteKind.Einwohner:
                    mwbWerte.EwGesamt += rowG.Einwohnerwerte;
                    if (bIsFirstMwb)
                        mwbWerte.EwDirekt += rowG.Einwohnerwerte;
                    if (rowG.NiederschlagsbedingtesFW)
                    {
                        mwbWerte.EwGesamtTS += rowG.Einwohnerwerte;
                        if (bIsFirstMwb)
                            mwbWerte.EwDirektTS += rowG.Einwohnerwerte;
                    }
                    break;
                case TypEinwohnerwerteKind.EinwohnerProHa:
                    // dFlaecheSum is final here because the surface loop has already finished.
                    // Moving this switch above the loop would multiply by 0.
                    mwbWerte.EwGesamt += rowG.Einwohnerwerte * dFlaecheSum;
                    if (bIsFirstMwb)
                        mwbWerte.EwDirekt += rowG.Einwohnerwerte * dFlaecheSum;
                    if (rowG.NiederschlagsbedingtesFW)
                    {
                        mwbWerte.EwGesamtTS += rowG.Einwohnerwerte * dFlaecheSumTs;
                        if (bIsFirstMwb)
                            mwbWerte.EwDirektTS += rowG.Einwohnerwerte * dFlaecheSumTs;
                    }
                    break;
            }
            // Für das niederschlagsbedingte Fremdwasser aus der WeTh, falls vorhanden, kann es hier von der Kanalisation verändert werden !!!
            if (rowG.NiederschlagsbedingtesFW)
            {
                double dQfTG = 0, dQtwTG = 0;
                // The dry-weather and infiltration discharges come from the process data under the
                // area's Bezeichnung. They are added only when that lookup reports success, so an
                // area missing from the process data contributes nothing here.
                if (iProcessdatenUtil.GetTwWerteGebietBestand(rowG.Bezeichnung, ref dQfTG, ref dQtwTG))
                {
                    mwbWerte.QfTG += dQfTG;
                    mwbWerte.QtwTG += dQtwTG;
                }
            }
        }

        /// <summary>
        /// Returns the largest direct value that Flaeche.GetTfDirekt gives over the sealed surfaces
        /// of the area. An area without sealed surfaces returns 0, and since the maximum starts at
        /// 0, negative values never win.
        /// </summary>
        public static double GetTfDirekt(KosimInventory dsKosimInventory, int id)
        {
            double nTF = 0;
            foreach (KosimInventory.FlaecheRow flRow in dsKosimInventory.Flaeche.Where(fl => fl.flaechentyp == (int)FlaecheKind.befestigt && fl.IDGebiet == id).ToList())
            {
                nTF = Math.Max(nTF, Flaeche.GetTfDirekt(flRow));
            }
            return nTF;
        }


        /// <summary>
        /// Stores the area-weighted factors on every area row. Example: accumulated sums of 5 and
        /// 3.4 give AbmindFaktorFD = 0.68, and a third sum of 4 gives BrAFS = 0.8. Areas without a
        /// qualifying sealed surface get 0 for both values.
        /// </summary>
        public static void BerechneFd(KosimInventory dsKosimInventory)
        {
            foreach (KosimInventory.GebietRow geb in dsKosimInventory.Gebiet)
            {
                // The accumulators are declared inside the loop, so each area starts from zero and
                // the sums never carry over from one area to the next.
                double dAbef = 0, dAbefMalFd = 0, dAbefMalBA = 0;
                GetFd(dsKosimInventory, geb.id, ref dAbef, ref dAbefMalFd, ref dAbefMalBA);
                geb.AbmindFaktorFD = dAbef > 0 ? dAbefMalFd / dAbef : 0;
                geb.BrAFS = dAbef > 0 ? dAbefMalBA / dAbef : 0;
            }
        }


        /// <summary>
        /// Acts only when the area has exactly two surfaces of any kind. With zero, one or three or
        /// more surfaces it returns without changing anything.
        /// </summary>
        public static void MergeFlaechen(InventoryManager inventoryManager, int idGebiet)
        {
            List<KosimInventory.FlaecheRow> lFlaechen = new List<KosimInventory.FlaecheRow>();
            lFlaechen.AddRange(inventoryManager.dsKosimInventory.Flaeche.Where(y => y.IDGebiet == idGebiet).ToList());

            if (lFlaechen.Count != 2) return;

            // The larger surface is kept and the smaller one is folded into it. With equal sizes
            // the second row is kept and the first one is deleted.
            KosimInventory.FlaecheRow baseFlaeche = lFlaechen[0].Flaeche > lFlaechen[1].Flaeche ? lFlaechen[0] : lFlaechen[1];
            KosimInventory.FlaecheRow deleteFlaeche = baseFlaeche == lFlaechen[0] ? lFlaechen[1] : lFlaechen[0];
            // Sizes add in whatever unit the rows store. For example, 1.2 and 0.8 become 2.0 on
            // the kept row.
            baseFlaeche.Flaeche = baseFlaeche.Flaeche + deleteFlaeche.Flaeche;

            // Both suffixes are removed so the kept surface no longer carries its numbered name,
            // e.g. "A_1_bef" becomes "A". A name with neither suffix is left unchanged.
            baseFlaeche.Bezeichnung = baseFlaeche.Bezeichnung.Replace("_1_bef", "");
            baseFlaeche.Bezeichnung = baseFlaeche.Bezeichnung.Replace("_2_bef", "");

            // The smaller row is deleted through Flaeche.Delete only after its size has been
            // added, so the area total is kept.
            Flaeche.Delete(ref inventoryManager, deleteFlaeche.id);
        }


        /// <summary>
        /// Creates a new area and returns its id. For DatenKind.Vorbelegung it adds one template
        /// row to dsVorbelegung instead, and because no id is assigned in that branch it returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                // KosimSystem.Create hands out the id, and the screen entry is created under the
                // same id before the inventory row exists.
                KosimSystem.Create(ref manager, Objekttyp.GEBIET, out id);
                KosimSystemScreen.Create(ref manager, id);
                KosimInventory.GebietRow row = manager.dsKosimInventory.Gebiet.NewGebietRow();
                // The template row is used only when dsVorbelegung holds exactly one area row.
                // With no template or with several, the row falls back to the RowInit defaults.
                if (manager.dsVorbelegung.Gebiet.Rows.Count == 1)
                {
                    KosimInventory.GebietRow vblg_row = (KosimInventory.GebietRow)manager.dsVorbelegung.Gebiet.Rows[0];
                    Gebiet.RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    Gebiet.RowInit(ref row);
                }
                // id and Bezeichnung must be set after the template copy, because RowVorbelegung
                // copies the whole ItemArray, including the template's id and name. For id 17 the
                // name is the localized "Gebiet" text followed by " 17".
                row.id = id;
                row.Bezeichnung = manager.rm.GetString("Gebiet") + " " + id.ToString();
                manager.dsKosimInventory.Gebiet.AddGebietRow(row);
                // The row must already be in the table before surfaces are generated for it. false
                // selects the full generation settings rather than the editor case.
                Gebiet.GeneriereGebietsdaten(ref manager, id, false);
            }
            else
            {
                if (datenKind == DatenKind.Vorbelegung)
                {
                    KosimInventory.GebietRow row = manager.dsVorbelegung.Gebiet.NewGebietRow();
                    Gebiet.RowInit(ref row);
                    manager.dsVorbelegung.Gebiet.AddGebietRow(row);
                }
            }
            return id;
        }

        /// <summary>
        /// Does the same as Create but generates no surfaces, so imported areas get their surfaces
        /// from the import data instead of from the generation settings.
        /// </summary>
        public static int CreateOverImport(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.GEBIET, out id);
                KosimSystemScreen.Create(ref manager, id);
                KosimInventory.GebietRow row = manager.dsKosimInventory.Gebiet.NewGebietRow();
                if (manager.dsVorbelegung.Gebiet.Rows.Count == 1)
                {
                    KosimInventory.GebietRow vblg_row = (KosimInventory.GebietRow)manager.dsVorbelegung.Gebiet.Rows[0];
                    Gebiet.RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    Gebiet.RowInit(ref row);
                }
                row.id = id;
                row.Bezeichnung = manager.rm.GetString("Gebiet") + " " + id.ToString();
                manager.dsKosimInventory.Gebiet.AddGebietRow(row);
            }
            else
                if (datenKind == DatenKind.Vorbelegung)
                {
                    KosimInventory.GebietRow row = manager.dsVorbelegung.Gebiet.NewGebietRow();
                    Gebiet.RowInit(ref row);
                    manager.dsVorbelegung.Gebiet.AddGebietRow(row);
                }
            return id;
        }

        /// <summary>
        /// Creates default surfaces for an area according to the single GenerierungGebietsdaten row
        /// and returns the id of the last surface created. It returns 0 when no settings row exists
        /// or when no surface is created.
        /// </summary>
        public static int GeneriereGebietsdaten(ref InventoryManager manager, int idGebiet, bool bAusEditor)
        {
            KosimInventory.GenerierungGebietsdatenRow row_regen = GenerierungGebietsdaten.Get(ref manager);
            int idFlaeche = 0;
            if (row_regen != null)
            {
                // Called from the editor, only one sealed surface is created and every other
                // setting is ignored.
                if (bAusEditor)
                {
                    idFlaeche = Flaeche.Create(ref manager, idGebiet, FlaecheKind.befestigt, (TypEinheitFlaecheKind)row_regen.TypFlaecheBefestigt);
                    return idFlaeche;
                }
                // FlaecheBefestigtAnlegen selects one sealed surface (1) or three (2, through
                // Create3Flaechen). Any other value creates no sealed surface. Each later surface
                // kind overwrites idFlaeche, so the natural surface's id wins when all are
                // created.
                if (row_regen.FlaecheBefestigtAnlegen == 1)
                {
                    idFlaeche = Flaeche.Create(ref manager, idGebiet, FlaecheKind.befestigt, (TypEinheitFlaecheKind)row_regen.TypFlaecheBefestigt);
                }
                if (row_regen.FlaecheBefestigtAnlegen == 2)
                {
                    idFlaeche = Flaeche.Create3Flaechen(ref manager, idGebiet, FlaecheKind.befestigt, (TypEinheitFlaecheKind)row_regen.TypFlaecheBefestigt);
                }
                if (row_regen.FlaecheTeilbefestigtAnlegen)
                {
                    idFlaeche = Flaeche.Create(ref manager, idGebiet, FlaecheKind.teilbefestigt, (TypEinheitFlaecheKind)row_regen.TypFlaecheTeilbefestigt);
                }
                if (row_regen.FlaecheUnbefestigtAnlegen)
                {
                    idFlaeche = Flaeche.Create(ref manager, idGebiet, FlaecheKind.unbefestigt, (TypEinheitFlaecheKind)row_regen.TypFlaecheUnbefestigt);
                }
                if (row_regen.FlaecheNatuerlichAnlegen)
                {
                    idFlaeche = Flaeche.Create(ref manager, idGebiet, FlaecheKind.natuerlich, (TypEinheitFlaecheKind)row_regen.TypFlaecheNatuerlich);
                }
            }
            return idFlaeche;
        }

        /// <summary>
        /// Deleting an id that does not exist does nothing. Otherwise all surfaces of the area are
        /// removed before the area row itself.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.GebietRow row_G = Gebiet.Get(ref manager, id);
            if (row_G != null)
            {
                string sel = "IDGebiet= '" + id.ToString() + "'";
                string sort = "Bezeichnung";
                // The view shows only current rows, so a row disappears from it as soon as Delete
                // is called on it. That is why the loop always deletes view[0] and re-reads the
                // count until it reaches 0.
                DataView view = new DataView(manager.dsKosimInventory.Flaeche, sel, sort, DataViewRowState.CurrentRows);
                int iCnt = view.Count;
                if (view.Count > 0)
                {
                    while (iCnt > 0)
                    {
                        view[0].Delete();
                        iCnt = view.Count;
                    }
                }
                manager.dsKosimInventory.Gebiet.RemoveGebietRow(row_G);
            }
        }

        /// <summary>
        /// Recomputes gebietstyp for every area. Because each call scans all surfaces and all
        /// parameter sets, the cost grows with areas times surfaces.
        /// </summary>
        public static void Art(ref InventoryManager manager)
        {
            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow row_G = (KosimInventory.GebietRow)dr;
                Art(ref manager, ref row_G);
            }
        }
        /// <summary>
        /// Die Art für das Gebiet wird bestimmt.
        /// </summary>
        /// <param name="manager">der Manager für die Verwaltung der Inventardaten</param>
        /// <param name="row_G">row für das Gebiet</param>
        public static void Art(ref InventoryManager manager, ref KosimInventory.GebietRow row_G)
        {
            // Builds a bitmask of the surface kinds found plus the single-discharger flag, then
            // maps only certain exact masks to a type. Partly sealed surfaces set the same bit as
            // sealed ones.
            int check = (int)ChildType.NICHT_DEFINIERT;
            foreach (DataRow dr in manager.dsKosimInventory.Flaeche.Rows)
            {
                KosimInventory.FlaecheRow row_F = (KosimInventory.FlaecheRow)dr;
                if (row_F.IDGebiet == row_G.id)
                {
                    switch (row_F.flaechentyp)
                    {
                        case (int)FlaecheKind.befestigt:
                            {
                                check |= (int)ChildType.BEFESTIGT;
                            }
                            break;
                        case (int)FlaecheKind.unbefestigt:
                            {
                                check |= (int)ChildType.UNBEFESTIGT;
                            }
                            break;
                        case (int)FlaecheKind.teilbefestigt:
                            {
                                check |= (int)ChildType.BEFESTIGT;
                            }
                            break;
                        case (int)FlaecheKind.natuerlich:
                            {
                                check |= (int)ChildType.NATUERLICH;
                            }
                            break;
                    }
                }
            }
            foreach (DataRow dr in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
            {
                KosimInventory.ParametersatzTWAbflussspendeRow row_P = (KosimInventory.ParametersatzTWAbflussspendeRow)dr;
                // The dry-weather parameter set the area refers to counts as a single discharger.
                if (row_P.id == row_G.IDParametersatzTWAbflussspende)
                {
                    check |= (int)ChildType.EINZELEINLEITER;
                }
            }
            // Mapping: sealed or unsealed surfaces only (mask 1, 2 or 3) give type 3; natural
            // surfaces alone or with the flag (4 or 12) give type 4; the flag alone (8) gives type
            // 1. Every other mask, for example sealed plus natural (5) or sealed plus flag (9),
            // leaves type 0.
            row_G.gebietstyp = 0; // Standard, wenn noch keine Fläche existiert!
            if ((check == ((int)ChildType.BEFESTIGT | (int)ChildType.UNBEFESTIGT)) || ((check == (int)ChildType.BEFESTIGT)) ||
                ((check == (int)ChildType.UNBEFESTIGT)))
            {
                row_G.gebietstyp = 3;
            }
            else
            {
                if ((check == ((int)ChildType.NATUERLICH | (int)ChildType.EINZELEINLEITER)) ||
                    ((check == (int)ChildType.NATUERLICH)))
                {
                    row_G.gebietstyp = 4;
                }
                else
                {
                    if ((check == (int)ChildType.EINZELEINLEITER))
                    {
                        row_G.gebietstyp = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Copies every column, including id and Bezeichnung, from the template row. Callers must
        /// overwrite those two fields afterwards.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.GebietRow row, ref KosimInventory.GebietRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// SingleOrDefault returns null when nothing matches and throws InvalidOperationException
        /// if two rows share the id. The data-set overload below takes the first match instead and
        /// does not throw.
        /// </summary>
        public static KosimInventory.GebietRow Get(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.Gebiet.Where(element => element.id == id).SingleOrDefault<KosimInventory.GebietRow>();
        }

        public static KosimInventory.GebietRow Get(KosimInventory dsKosimInventory, int id)
        {
            return dsKosimInventory.Gebiet.Where(element => element.id == id).FirstOrDefault<KosimInventory.GebietRow>();
        }

        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Single quotes in the name are doubled as the DataView filter syntax requires, and
            // null is treated as an empty name. The comparison follows the table's
            // case-sensitivity setting.
            string sel = "Bezeichnung = '" + (bezeichnung ?? string.Empty).Replace("'", "''") + "'";
            string sort = "Bezeichnung";
            DataView view = new DataView(manager.dsKosimInventory.Gebiet, sel, sort, DataViewRowState.CurrentRows);
            if (view.Count == 0) return 0;
            // Returns 0 when no area has the name. With duplicate names, the first row in
            // Bezeichnung sort order wins.
            return (int)view[0]["id"];
        }

        /// <summary>
        /// Returns null rather than an empty string when the id is not found, so callers must check
        /// for null.
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            string sel = "id = " + id.ToString();
            string sort = "id";
            DataView view = new DataView(manager.dsKosimInventory.Gebiet, sel, sort, DataViewRowState.CurrentRows);
            if (view.Count == 0)
                return null;
            return (string)view[0]["Bezeichnung"];
        }

        /// <summary>
        /// Projects every area to a Systemelement that carries its id, name, type GEBIET and the id
        /// of the object it drains to (IDZiel).
        /// </summary>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Gebiet.Select(item => new Systemelement { id = item.id, bez = item.Bezeichnung, typ = Objekttyp.GEBIET, idZiel = item.IDZiel }).ToList();
        }

        /// <summary>
        /// The comparison is ordinal, so it is case-sensitive and culture-independent. The
        /// candidate name is first normalized by CorrectFindStringName, the stored names are not.
        /// It returns true only when no row has the name.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string Bezeichnung)
        {
            if (manager.dsKosimInventory.Gebiet.FirstOrDefault(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(Bezeichnung), StringComparison.Ordinal)) == null) return true;
            else return false;
        }

        /// <summary>
        /// Allows one match, so it can check a name that already belongs to a stored row: the row
        /// itself is tolerated and only a second row with the same name makes it false.
        /// CheckAllElements uses this version.
        /// </summary>
        public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
        {
            if (manager.dsKosimInventory.Gebiet.Where(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal)).Count() < 2) return true;
            else return false;
        }

        public static void SetIDRegenUeberregnungGleichmaessig(ref InventoryManager manager)
        {
            // A return value of 0 from Ueberregnung is the uniform-rainfall case described below.
            // For any other value the rain references are left unchanged, and CheckIDRegen
            // validates them instead.
            if (Simulationsgrunddaten.Ueberregnung(ref manager) == 0)
            {

                // bei Gleichmäßige Ueberregnung: Wenn es für ein EZG keinen Regenschreiber gibt, dann
                // wird er auf den Modellregenanteil gesetzt.
                int iIDModellregenanteil = Simulationsgrunddaten.GetIDRegen(ref manager);
                // Only areas with IDRegen 0 are changed. Areas that already point to a gauge keep
                // their reference.
                foreach (DataRow rowOne in manager.dsKosimInventory.Gebiet.Rows)
                {
                    KosimInventory.GebietRow row = (KosimInventory.GebietRow)rowOne;
                    if (row.IDRegen == 0)
                    {
                        row.IDRegen = iIDModellregenanteil;
                    }
                }
            }
        }

        /// <summary>
        /// Resets every area that points to idRegen back to 0. Calling it with 0 changes nothing,
        /// because only areas already at 0 match.
        /// </summary>
        public static void SetIDRegenNull(ref InventoryManager manager, int idRegen)
        {
            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                if (idRegen == row.IDRegen)
                {
                    row.IDRegen = 0;
                }
            }
        }

        /// <summary>
        /// For each area it scans all Regenschreiber rows, so the cost is areas times gauges. An
        /// area whose IDRegen matches no gauge id is reset to 0, and an area already at 0 stays at
        /// 0 unless a gauge has id 0.
        /// </summary>
        public static void SetIDRegenNullIfNotPlausibel(InventoryManager manager)
        {
            bool bFound = false;
            foreach (DataRow rowOne in manager.dsKosimInventory.Gebiet.Rows)
            {
                bFound = false;
                KosimInventory.GebietRow gebietRow = (KosimInventory.GebietRow)rowOne;
                foreach (DataRow rowTwo in manager.dsKosimInventory.Regenschreiber.Rows)
                {
                    KosimInventory.RegenschreiberRow regenRow = (KosimInventory.RegenschreiberRow)rowTwo;
                    if (regenRow.id == gebietRow.IDRegen)
                    {
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    gebietRow.IDRegen = 0;
                }
            }
        }

        /// <summary>
        /// Reads one area record. The field order must match the CSV Write below, apart from its
        /// leading record identifier, which this reader does not consume because it starts at id.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
        {
            KosimInventory.GebietRow row;
            // Merge reads go into dsMerge, so the loaded rows can have their ids checked and
            // remapped before they reach the live inventory.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Gebiet.NewGebietRow();
            }
            else
            {
                row = manager.dsMerge.Gebiet.NewGebietRow();
            }
            // RowInit runs before the fields are read, so every column has a value even if a read
            // is added or removed later.
            RowInit(ref row);
            row.id = csv.ReadInt32();
            row.gebietstyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel = csv.ReadInt32();
            row.DurchmesserGefaelle = csv.ReadDouble();
            row.Gesamtlaenge = csv.ReadDouble();
            row.Neigungsgruppe = csv.ReadDouble();
            row.TypNeigungsberechnung = csv.ReadInt32();
            row.IDParametersatzTWAbflussspende = csv.ReadInt32();
            row.IDRegen = csv.ReadInt32();
            row.Einwohnerwerte = csv.ReadDouble();
            row.TypEinwohnerwerte = csv.ReadInt32();
            row.NiederschlagsbedingtesFW = csv.ReadBoolean();
            row.MaxNiederschlagsbedingtesFW = csv.ReadDouble();
            row.TypMaxNiederschlagsbedingtesFW = csv.ReadInt32();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GanglinieAblaufUrban = csv.ReadBoolean();
            row.GanglinieAblaufNatuerlich = csv.ReadBoolean();
            row.GanglinieAblaufTrockenwetter = csv.ReadBoolean();
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Gebiet.AddGebietRow(row);
            }
            else
            {
                manager.dsMerge.Gebiet.AddGebietRow(row);
            }
        }

        /// <summary>
        /// Writes one CSV line per area, optionally preceded by the header line. The first column
        /// of each line is the localized CSVKennungGebiet identifier, followed by the fields in the
        /// order Read expects.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }
            string kennung = manager.rm.GetString("CSVKennungGebiet");
            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.gebietstyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDZiel);
                csv.WriteDouble(row.DurchmesserGefaelle);
                csv.WriteDouble(row.Gesamtlaenge);
                csv.WriteDouble(row.Neigungsgruppe);
                csv.WriteInt32(row.TypNeigungsberechnung);
                csv.WriteInt32(row.IDParametersatzTWAbflussspende);
                csv.WriteInt32(row.IDRegen);
                csv.WriteDouble(row.Einwohnerwerte);
                csv.WriteInt32(row.TypEinwohnerwerte);
                csv.WriteBoolean(row.NiederschlagsbedingtesFW);
                csv.WriteDouble(row.MaxNiederschlagsbedingtesFW);
                csv.WriteInt32(row.TypMaxNiederschlagsbedingtesFW);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieAblauf);
                csv.WriteBoolean(row.GanglinieAblaufUrban);
                csv.WriteBoolean(row.GanglinieAblaufNatuerlich);
                csv.WriteBoolean(row.GanglinieAblaufTrockenwetter);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes the header line: each column name is the localized field name plus an underscore
        /// and the .NET type code of that field. For example, id gives the localized "id" followed
        /// by "_Int32". The row exists only to supply these type codes and is never added to the
        /// table.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            KosimInventory.GebietRow rowDt = manager.dsKosimInventory.Gebiet.NewGebietRow();
            RowInit(ref rowDt);

            csv.WriteString("HEADER_Gebiet");
            csv.WriteString(manager.rm.GetString("id") + "_" + rowDt.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("gebietstyp") + "_" + rowDt.gebietstyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + rowDt.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + rowDt.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + rowDt.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DurchmesserGefaelle") + "_" + rowDt.DurchmesserGefaelle.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Gesamtlaenge") + "_" + rowDt.Gesamtlaenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Neigungsgruppe") + "_" + rowDt.Neigungsgruppe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypNeigungsberechnung") + "_" + rowDt.TypNeigungsberechnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDParametersatzTWAbflussspende") + "_" + rowDt.IDParametersatzTWAbflussspende.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDRegen") + "_" + rowDt.IDRegen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Einwohnerwerte") + "_" + rowDt.Einwohnerwerte.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypEinwohnerwerte") + "_" + rowDt.TypEinwohnerwerte.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("NiederschlagsbedingtesFremdwasser") + "_" + rowDt.NiederschlagsbedingtesFW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaxNiederschlagsbedingterFremdwasserabfluss") + "_" + rowDt.MaxNiederschlagsbedingtesFW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypMaxNiederschlagsbedingterFremdwasserabfluss") + "_" + rowDt.TypMaxNiederschlagsbedingtesFW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + rowDt.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + rowDt.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + rowDt.mNN.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + rowDt.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + rowDt.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblaufUrban") + "_" + rowDt.GanglinieAblaufUrban.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblaufNatuerlich") + "_" + rowDt.GanglinieAblaufNatuerlich.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblaufTrockenwetter") + "_" + rowDt.GanglinieAblaufTrockenwetter.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Reads one binary area record. The caller must have consumed the Objekttyp tag that Write
        /// puts before each record.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin, int versionMinor)
        {
            KosimInventory.GebietRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Gebiet.NewGebietRow();
            }
            else
            {
                row = manager.dsMerge.Gebiet.NewGebietRow();
            }
            RowInit(ref row);
            row.id = bin.ReadInt32();
            row.gebietstyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDZiel = bin.ReadInt32();
            row.DurchmesserGefaelle = bin.ReadDouble();
            row.Gesamtlaenge = bin.ReadDouble();
            row.Neigungsgruppe = bin.ReadDouble();
            row.TypNeigungsberechnung = bin.ReadInt32();
            row.IDParametersatzTWAbflussspende = bin.ReadInt32();
            row.IDRegen = bin.ReadInt32();
            row.Einwohnerwerte = bin.ReadDouble();
            row.TypEinwohnerwerte = bin.ReadInt32();
            row.NiederschlagsbedingtesFW = bin.ReadBoolean();
            row.MaxNiederschlagsbedingtesFW = bin.ReadDouble();
            row.TypMaxNiederschlagsbedingtesFW = bin.ReadInt32();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();
            // The five hydrograph flags exist only in files whose minor version is 4 or higher.
            // For older files they keep their RowInit default of false, so the reading order of
            // the earlier fields must not change.
            if (versionMinor >= 4)
            {
                row.GanglinieZulauf = bin.ReadBoolean();
                row.GanglinieAblauf = bin.ReadBoolean();
                row.GanglinieAblaufUrban = bin.ReadBoolean();
                row.GanglinieAblaufNatuerlich = bin.ReadBoolean();
                row.GanglinieAblaufTrockenwetter = bin.ReadBoolean();
            }
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Gebiet.AddGebietRow(row);
            }
            else
            {
                manager.dsMerge.Gebiet.AddGebietRow(row);
            }
        }

        /// <summary>
        /// Writes each record as the Objekttyp.GEBIET tag followed by the fields. The five
        /// hydrograph flags are always written, so newly written files must carry a minor version
        /// of at least 4 for Read to pick them up.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                bin.Write((int)Objekttyp.GEBIET);
                bin.Write(row.id);
                bin.Write(row.gebietstyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
                bin.Write(row.DurchmesserGefaelle);
                bin.Write(row.Gesamtlaenge);
                bin.Write(row.Neigungsgruppe);
                bin.Write(row.TypNeigungsberechnung);
                bin.Write(row.IDParametersatzTWAbflussspende);
                bin.Write(row.IDRegen);
                bin.Write(row.Einwohnerwerte);
                bin.Write(row.TypEinwohnerwerte);
                bin.Write(row.NiederschlagsbedingtesFW);
                bin.Write(row.MaxNiederschlagsbedingtesFW);
                bin.Write(row.TypMaxNiederschlagsbedingtesFW);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GanglinieAblaufUrban);
                bin.Write(row.GanglinieAblaufNatuerlich);
                bin.Write(row.GanglinieAblaufTrockenwetter);
            }
        }

        /// <summary>
        /// Expects the reader to be positioned on the opening Gebiet element when called. It
        /// returns after the matching closing element, having added the row to the inventory or the
        /// merge set.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.GebietRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Gebiet.NewGebietRow();
            }
            else
            {
                row = manager.dsMerge.Gebiet.NewGebietRow();
            }
            RowInit(ref row);

            // The id and the area type come from attributes, all other fields from child elements;
            // the loop ends at the closing Gebiet element.
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");
            // gebietstyp may come either as an attribute or as a child element. The element is
            // read later, so it overrides the attribute when both are present.
            if (tr.GetAttribute("gebietstyp") != null) row.gebietstyp = Evdania.IO.XMLHelper.getAttributeInt32(tr, "gebietstyp");
            // Unknown child elements are skipped. A missing element keeps its RowInit default. If
            // the stream ends before the closing Gebiet tag, the loop ends and the row is never
            // added.
            while (tr.Read())
            {
                string sName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:


                        if (tr.Name.CompareTo("gebietstyp") == 0) row.gebietstyp = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Bezeichnung") == 0) row.Bezeichnung = Evdania.IO.XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0) row.Beschreibung = Evdania.IO.XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("IDZiel") == 0) row.IDZiel = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("DurchmesserGefaelle") == 0) row.DurchmesserGefaelle = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Gesamtlaenge") == 0) row.Gesamtlaenge = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Neigungsgruppe") == 0) row.Neigungsgruppe = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("TypNeigungsberechnung") == 0) row.TypNeigungsberechnung = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("IDParametersatzTWAbflussspende") == 0) row.IDParametersatzTWAbflussspende = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("IDRegen") == 0) row.IDRegen = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Einwohnerwerte") == 0) row.Einwohnerwerte = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("TypEinwohnerwerte") == 0) row.TypEinwohnerwerte = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("NiederschlagsbedingtesFremdwasser") == 0) row.NiederschlagsbedingtesFW = Evdania.IO.XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("MaxNiederschlagsbedingterFremdwasserabfluss") == 0) row.MaxNiederschlagsbedingtesFW = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("TypMaxNiederschlagsbedingterFremdwasserabfluss") == 0) row.TypMaxNiederschlagsbedingtesFW = Evdania.IO.XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("GKKRechts") == 0) row.GKKRechts = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GKKHoch") == 0) row.GKKHoch = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("mNN") == 0) row.mNN = Evdania.IO.XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GanglinieZulauf") == 0) row.GanglinieZulauf = Evdania.IO.XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieAblauf") == 0) row.GanglinieAblauf = Evdania.IO.XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieAblaufUrban") == 0) row.GanglinieAblaufUrban = Evdania.IO.XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieAblaufNatuerlich") == 0) row.GanglinieAblaufNatuerlich = Evdania.IO.XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieAblaufTrockenwetter") == 0) row.GanglinieAblaufTrockenwetter = Evdania.IO.XMLHelper.getElementBoolean(tr);
                        break;

                    case XmlNodeType.EndElement:

                        // Only the closing Gebiet tag ends the record, because each field is a
                        // leaf element with its own end tag. The row is added here, once all
                        // fields are set.
                        if (tr.Name.CompareTo("Gebiet") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Gebiet.AddGebietRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Gebiet.AddGebietRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Numbers are formatted with manager.nf so they read back the same way regardless of the
        /// machine's culture. Booleans are written with bool.ToString, and id and gebietstyp go out
        /// as attributes, matching Read.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                tw.WriteStartElement("Gebiet");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("gebietstyp", row.gebietstyp.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung.ToString());
                tw.WriteElementString("Beschreibung", row.Beschreibung.ToString());
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("DurchmesserGefaelle", row.DurchmesserGefaelle.ToString(manager.nf));
                tw.WriteElementString("Gesamtlaenge", row.Gesamtlaenge.ToString(manager.nf));
                tw.WriteElementString("Neigungsgruppe", row.Neigungsgruppe.ToString(manager.nf));
                tw.WriteElementString("TypNeigungsberechnung", row.TypNeigungsberechnung.ToString());
                tw.WriteElementString("IDParametersatzTWAbflussspende", row.IDParametersatzTWAbflussspende.ToString());
                tw.WriteElementString("IDRegen", row.IDRegen.ToString());
                tw.WriteElementString("Einwohnerwerte", row.Einwohnerwerte.ToString(manager.nf));
                tw.WriteElementString("TypEinwohnerwerte", row.TypEinwohnerwerte.ToString());
                tw.WriteElementString("NiederschlagsbedingtesFremdwasser", row.NiederschlagsbedingtesFW.ToString());
                tw.WriteElementString("MaxNiederschlagsbedingterFremdwasserabfluss", row.MaxNiederschlagsbedingtesFW.ToString(manager.nf));
                tw.WriteElementString("TypMaxNiederschlagsbedingterFremdwasserabfluss", row.TypMaxNiederschlagsbedingtesFW.ToString());
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
                tw.WriteElementString("GanglinieAblaufUrban", row.GanglinieAblaufUrban.ToString());
                tw.WriteElementString("GanglinieAblaufNatuerlich", row.GanglinieAblaufNatuerlich.ToString());
                tw.WriteElementString("GanglinieAblaufTrockenwetter", row.GanglinieAblaufTrockenwetter.ToString());
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Collects the ids of all areas for which Transport.GetLinkedObjects returns an empty
        /// array. The list holds boxed int values.
        /// </summary>
        public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            ArrayList al = new ArrayList();

            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow rowG = (KosimInventory.GebietRow)dr;
                if (Transport.GetLinkedObjects(ref manager, rowG.id).Length == 0)
                {
                    al.Add(rowG.id);
                }
            }
            return al;
        }

        /// <summary>
        /// Records the elevation data for the passed location first, before loc is changed. Only an
        /// area with a nonzero IDZiel is then placed on the grid, e.g. ebeneX 3 and objectsize 40
        /// give X = 120.
        /// </summary>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);

            KosimInventory.GebietRow row = Gebiet.Get(ref manager, id);
            if (row != null)
            {
                // loc is passed by ref, so the caller sees the grid position. The return value is
                // the IDZiel of the transport the area drains into, so a layout can follow the
                // chain one object at a time.
                if (row.IDZiel != 0)
                {
                    loc.Y = ebeneY * objectsize;
                    loc.X = ebeneX * objectsize;

                    KosimInventory.TransportRow transport = Transport.Get(ref manager, row.IDZiel);
                    if (transport != null)
                    {
                        // It returns 0 when the area is missing, has no target, or when the target
                        // is not a transport row.
                        return transport.IDZiel;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Each GKK extreme starts from the first row and compares against every row, including the
        /// first. All four methods return -1 for an empty table, which callers cannot tell apart
        /// from a real coordinate of -1.
        /// </summary>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Gebiet.Rows.Count > 0)
            {
                double dRightMost = ((KosimInventory.GebietRow)manager.dsKosimInventory.Gebiet.Rows[0]).GKKRechts;
                foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
                {
                    KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                    if (row.GKKRechts < dRightMost)
                    {
                        dRightMost = row.GKKRechts;
                    }
                }
                return dRightMost;
            }
            return -1;
        }

        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Gebiet.Rows.Count > 0)
            {
                double dMostBottom = ((KosimInventory.GebietRow)manager.dsKosimInventory.Gebiet.Rows[0]).GKKHoch;
                foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
                {
                    KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                    if (row.GKKHoch < dMostBottom)
                    {
                        dMostBottom = row.GKKHoch;
                    }
                }
                return dMostBottom;
            }
            return -1;
        }

        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Gebiet.Rows.Count > 0)
            {
                double dRightMost = ((KosimInventory.GebietRow)manager.dsKosimInventory.Gebiet.Rows[0]).GKKRechts;
                foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
                {
                    KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                    if (row.GKKRechts > dRightMost)
                    {
                        dRightMost = row.GKKRechts;
                    }
                }
                return dRightMost;
            }
            return -1;
        }

        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Gebiet.Rows.Count > 0)
            {
                double getMostTop = ((KosimInventory.GebietRow)manager.dsKosimInventory.Gebiet.Rows[0]).GKKHoch;
                foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
                {
                    KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                    if (row.GKKHoch > getMostTop)
                    {
                        getMostTop = row.GKKHoch;
                    }
                }
                return getMostTop;
            }
            return -1;
        }

        /// <summary>
        /// Hands each area's GKK coordinates to KosimSystemScreen together with the scaling factor
        /// and the minima. The minima are expected to come from GetMinGKKRechts and GetMinGKKHoch
        /// over the same rows.
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }

        /// <summary>
        /// Rewrites every nonzero target reference through the manager's conversion. Areas without
        /// a target (IDZiel 0) keep 0.
        /// </summary>
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            foreach (DataRow dr in manager.dsKosimInventory.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                if (row.IDZiel != 0)
                {
                    row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
                }
            }
        }

        /// <summary>
        /// Reads the caption first, then one Element node per checked field, matched by its typ
        /// attribute. Unrecognized typ values are ignored. The method returns at the first end tag
        /// it meets, so the check block must contain only empty Element nodes.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                string sName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string sTyp = tr.GetAttribute("typ");
                            if (sTyp == "DurchmesserGefaelle") chDurchmesserGefaelle.GetAttribute(ref tr);
                            else if (sTyp == "Gesamtlaenge") chGesamtlaenge.GetAttribute(ref tr);
                            else if (sTyp == "Gebietsgefaelle") chGebietsgefaelle.GetAttribute(ref tr);
                            else if (sTyp == "Neigungsgruppe") chNeigungsgruppe.GetAttribute(ref tr);
                            else if (sTyp == "Einwohnerwerte") chEinwohnerwerte.GetAttribute(ref tr);
                            else if (sTyp == "MaxNiederschlagsbedingterFremdwasserabfluss") chMaxNFW.GetAttribute(ref tr);
                            else if (sTyp == "IDParametersatzTWAbflussspende") chIDParametersatzTWAbflussspende.GetAttribute(ref tr);
                            else if (sTyp == "IDRegen") chIDRegen.GetAttribute(ref tr);
                        }
                        break;

                    case XmlNodeType.EndElement:

                        return;
                }
            }
        }

        /// <summary>
        /// Returns the total of the message counts from all checks over all areas. The name check
        /// and the description check run for every row, whatever the earlier results.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int iReturn = 0;
            foreach (KosimInventory.GebietRow gebRow in invent.Gebiet.Rows)
            {
                // ==================================================================================
                // Prüfung, NAme vorhanden
                // Prüfen, ob ein Namen für das Gebiet vergeben ist
                iReturn += CheckNameVorhanden(gebRow.Bezeichnung, gebRow.Bezeichnung, ProtokollKind.DataSet);
                // ==================================================================================
                // Prüfung, Bezeichnung
                iReturn += CheckBezeichnung2(gebRow.Bezeichnung.ToString(), gebRow.Bezeichnung, ProtokollKind.DataSet);
                // ==================================================================================
                // Prüfung, Gesamtlänge
                iReturn += CheckGesamtlaenge(gebRow.Bezeichnung.ToString(), gebRow.Gesamtlaenge, ProtokollKind.DataSet);
                // ==================================================================================
                // Prüfung, Beschreibung
                iReturn += CheckBeschreibung(gebRow.Bezeichnung.ToString(), gebRow.Beschreibung, ProtokollKind.DataSet);
                // ==================================================================================
                // Prüfung, NeigungsgruppeDurchmesserGefaelle
                if (gebRow.TypNeigungsberechnung == 0)
                {
                    iReturn += CheckNeigungsgruppe(gebRow.Bezeichnung.ToString(), gebRow.Neigungsgruppe, ProtokollKind.DataSet);
                }
                else
                {
                    iReturn += CheckDurchmesserGefaelle(gebRow.Bezeichnung.ToString(), gebRow.DurchmesserGefaelle, ProtokollKind.DataSet);
                }
                // ==================================================================================
                // Prüfung, Einwohnerwerte
                iReturn += CheckEinwohnerwerte(gebRow.Bezeichnung.ToString(), gebRow.Einwohnerwerte, ProtokollKind.DataSet);
                // ==================================================================================
                // Prüfung, IDRegen
                iReturn += CheckIDRegen(gebRow.Bezeichnung.ToString(), gebRow.IDRegen, ProtokollKind.DataSet);
                // ==================================================================================
                // Prüfung, MaxQrTr
                iReturn += CheckMaxQrTr(gebRow.Bezeichnung, gebRow, ProtokollKind.DataSet);
            }
            return iReturn;
        }

        /// <summary>
        /// Reports a missing name when the name is empty or consists only of whitespace. It returns
        /// the count from Check.CreateMeldung, or 0 when a name is present.
        /// </summary>
        public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            int nchecks = 0;
            if (elementbezeichnung.Trim() == string.Empty)
            {
                nchecks += Check.CreateMeldung(KosimObjektX.Gebiet, bezeichnung, KosimObjektX.Bezeichnung,
                    KosimCheck.ObjektNameFehlt,
                    Meldungstyp.Fehler, pK);
            }

            return nchecks;
        }

        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // Builds a fresh CheckBeschreibung with 127 on every call, so this check does not
            // depend on ReadCheck.
            CheckBeschreibung chBeschreibung = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, chBeschreibung, pK);
        }

        /// <summary>
        /// Registers the uniqueness result with the manager first and then returns the message
        /// count from the comparison. Unlike CheckBezeichnung2, it treats any existing row with the
        /// name as a conflict.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            manager.CheckEindeutigkeit(Gebiet.IsUnique(ref manager, elementbezeichnung),
                manager.dsKosimInventory.Gebiet, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung,
                Gebiet.IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        /// <summary>
        /// Uses IsUnique2, so a stored area is not flagged against its own name. Only a second area
        /// with the same name produces a uniqueness message.
        /// </summary>
        public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung,
                Gebiet.IsUnique2(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        /// <summary>
        /// Like the other numeric checks, it passes the localized field caption and the shared
        /// settings from ReadCheck to Check.Compare and returns its message count.
        /// </summary>
        public static int CheckDurchmesserGefaelle(string bezeichnung, double durchmesserGefaelle, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("DurchmesserGefaelle"),
                durchmesserGefaelle, chDurchmesserGefaelle, pK);
        }

        public static int CheckGesamtlaenge(string bezeichnung, double gesamtlaenge, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Gesamtlaenge"),
                gesamtlaenge, chGesamtlaenge, pK);
        }

        public static int CheckNeigungsgruppe(string bezeichnung, double neigungsgruppe, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Neigungsgruppe"),
                neigungsgruppe, chNeigungsgruppe, pK);
        }

        public static int CheckEinwohnerwerte(string bezeichnung, double einwohnerwerte, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Einwohnerwerte"),
                einwohnerwerte, chEinwohnerwerte, pK);
        }

        /// <summary>
        /// Only areas with rain-induced infiltration are checked. An area without it returns 0,
        /// whatever its MaxNiederschlagsbedingtesFW value.
        /// </summary>
        public static int CheckMaxQrTr(string bezeichnung, KosimInventory.GebietRow row, ProtokollKind pK)
        {
            int nchecks = 0;
            if (row.NiederschlagsbedingtesFW)
            {
                string sbez = KosimObjektX.MaxQrTr;
                // For type 1 the value is compared with a CheckDouble in which only bru is
                // enabled, with ru = 0.001. For every other type only bgu is enabled, with gu =
                // 0.001. Both pass an empty field name and use MaxQrTr as their caption.
                if (row.TypMaxNiederschlagsbedingtesFW == 1)
                {
                    CheckDouble cDouble = new CheckDouble() { ru = 0.001, ro = 0, gu = 0, go = 0, bro = false, bru = true, bgo = false, bgu = false, caption = sbez };
                    nchecks = Check.Compare(chObjectCaption, bezeichnung, "", row.MaxNiederschlagsbedingtesFW, cDouble, pK);
                }
                else
                {
                    CheckDouble cDouble = new CheckDouble() { ru = 0, ro = 0, gu = 0.001, go = 0, bro = false, bru = false, bgo = false, bgu = true, caption = sbez };
                    nchecks = Check.Compare(chObjectCaption, bezeichnung, "", row.MaxNiederschlagsbedingtesFW, cDouble, pK);
                }
            }
            return nchecks;
        }

        /// <summary>
        /// The rain reference is validated only when Ueberregnung is not 0. In the uniform case the
        /// reference may stay 0, because SetIDRegenUeberregnungGleichmaessig fills it in later.
        /// </summary>
        public static int CheckIDRegen(string bezeichnung, int idRegen, ProtokollKind pK)
        {
            int nchecks = 0;
            InventoryManager manager = InventoryManager.Manager;
            if (Simulationsgrunddaten.Ueberregnung(ref manager) != 0)
            {
                nchecks = Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDRegen"),
                    idRegen, Objekttyp.REGENSCHREIBER, chIDRegen, pK);
            }
            return nchecks;
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice would run every column check
        /// twice per change.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Gebiet.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before a new value is stored. It clears the shared check information, then
        /// validates the proposed value with ProtokollKind.CheckInfo, so the result ends up in the
        /// check information rather than in the data-set protocol.
        /// </summary>
        private static void Column_Changing(Object sender, DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();
            switch (e.Column.ColumnName)
            {
                // Name changes trigger no check here, and columns not listed are not validated on
                // change either.
                case "Bezeichnung":
                    {
                    }
                    break;
                case "DurchmesserGefaelle":
                    {
                        // ProposedValue is cast directly to double, so these columns are expected
                        // to receive a double value.
                        Gebiet.CheckDurchmesserGefaelle(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Gesamtlaenge":
                    {
                        Gebiet.CheckGesamtlaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Gebietsgefaelle":
                    {
                        Gebiet.CheckGesamtlaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Neigungsgruppe":
                    {
                        Gebiet.CheckNeigungsgruppe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Einwohnerwerte":
                    {
                        Gebiet.CheckEinwohnerwerte(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
            }
        }

        /// <summary>
        /// For the area with the given id it passes its three references (parameter set, rain
        /// gauge, target) through CheckAndSetBinding, which returns the id each one should point to
        /// now.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            foreach (KosimInventory.GebietRow selRow in myInventoryManager.dsKosimInventory.Gebiet.Select("id = '" + idObject.ToString() + "'"))
            {
                selRow.IDParametersatzTWAbflussspende = myInventoryManager.CheckAndSetBinding(selRow.IDParametersatzTWAbflussspende);
                selRow.IDRegen = myInventoryManager.CheckAndSetBinding(selRow.IDRegen);
                selRow.IDZiel = myInventoryManager.CheckAndSetBinding(selRow.IDZiel);
            }
        }

        /// <summary>
        /// Only an incoming area whose id is already in use receives a new free id and a corrected
        /// name. Incoming areas with unused ids keep both unchanged.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (DataRow drOne in manager.dsMerge.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)drOne;
                int id = Gebiet.GetID(ref manager, row.Bezeichnung);
                // Algorithmus ist: Liegt auf der Datei die vorhandenen id im Bereich der vorhandenen Objekte, dann wird sie geändert.
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    id = KosimSystem.GetFreeID_Merge(ref manager);
                    // References are updated while the old id is still known. The row's own id is
                    // replaced only afterwards, so every referencing table is rewritten from idOld
                    // to idNew.
                    UpdateRefereces_Merge(ref manager, row.id, id);

                    row.id = id;
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.GEBIET, true);
                }
            }
        }

        /// <summary>
        /// Passes the id change to transports, manholes, surfaces, discharge points and the system
        /// and screen tables, so objects that refer to the renumbered area follow it.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            Schacht.UpdateID_Merge(ref manager, idOld, idNew);
            Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
            Einleitstelle.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Renumbers only the reference columns of the merge rows. The area's own id is changed by
        /// CheckAndSet_Merge.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (DataRow dr in myInventoryManager.dsMerge.Gebiet.Rows)
            {
                KosimInventory.GebietRow row = (KosimInventory.GebietRow)dr;
                if (row.IDParametersatzTWAbflussspende == idOld) row.IDParametersatzTWAbflussspende = idNew;
                if (row.IDRegen == idOld) row.IDRegen = idNew;
                if (row.IDZiel == idOld) row.IDZiel = idNew;
            }
        }

        /// <summary>
        /// Copies every merge row into the inventory with all of its columns, then brings over the
        /// matching system and screen entries under the same id. Ids must already have been
        /// remapped by CheckAndSet_Merge, because the copy keeps the id as it is.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (DataRow dr in manager.dsMerge.Gebiet.Rows)
            {
                KosimInventory.GebietRow merge_row = (KosimInventory.GebietRow)dr;
                {
                    KosimInventory.GebietRow row = manager.dsKosimInventory.Gebiet.NewGebietRow();
                    row.ItemArray = merge_row.ItemArray;
                    manager.dsKosimInventory.Gebiet.AddGebietRow(row);
                    KosimSystem.ReadMergeInInventory(ref manager, row.id);
                    KosimSystemScreen.ReadMergeInInventory(ref manager, row.id);
                }
            }
        }
        #endregion
    }
}
