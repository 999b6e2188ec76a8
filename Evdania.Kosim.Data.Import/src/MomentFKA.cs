/*
 * Turns each row of the tbl_fka table into a Gebiet in the Kosim inventory, together with its
 * paved Flaeche records, dry-weather parameter sets and, where commercial water use exists, an
 * Einzeleinleiter. Defaults and warnings are written to momentManager.sw. FKA drives the work and
 * first calls PAB. PAB fills the static dictPab with runoff parameter sets keyed by slope group
 * and load class, and CreateFlaeche later reads that cache, so PAB must have run for the same
 * momentManager before any area is created. FlaechenAnlegen splits the paved area into up to three
 * load classes from tbl_stoffpotentiale. VerschmutzungTrockenwetter supplies the dry-weather flows
 * that decide which parameter sets are built, and VUE maps up to three measure codes of an area to
 * handler methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
    /// <summary>
    /// Holds only static members, so the parameter-set cache in the fields below is shared by every
    /// caller in the process and is tied to one momentManager at a time.
    /// </summary>
    internal class MomentFKA
    {
        #region static Fields

        /// <summary>
        /// Guards the one-time creation of the runoff parameter sets. Once it is true, later calls
        /// to PAB within the same import reuse dictPab and IdPAB.
        /// </summary>
        private static bool PABCreated = false;
        /// <summary>
        /// The import manager for which dictPab and IdPAB were last built; PAB compares it by
        /// reference and rebuilds the cache when a different instance arrives.
        /// </summary>
        private static ImportMoment8Manager pabManager;
        /// <summary>
        /// Parameter-set ID per slope group, indexed by group minus one (group 1 at index 0);
        /// CreatePab overwrites the slot on every call for that group, so after PAB the slots hold
        /// the IDs of the class III sets.
        /// </summary>
        private static int[] IdPAB = new int[4];
        /// <summary>
        /// Runoff parameter sets keyed "{slope group}_{load class}", e.g. "2_-1" for the unsplit
        /// set of group 2 or "3_2" for group 3, class II; CreatePab fills it and CreateFlaeche
        /// reads it.
        /// </summary>
        private static Dictionary<string, KosimInventory.ParametersatzAbflussBefestigtRow> dictPab = new Dictionary<string, KosimInventory.ParametersatzAbflussBefestigtRow>();
        private static double frachtfaktor = 0.0864d;

        /// <summary>
        /// Kind of drainage area as FKA derives it: an ng value gives Mischwasser, a vg_fka value
        /// of practically zero gives Trennsystem, and anything else gives
        /// TrennsystemMitFremdanschschluessen; within this class NichtDefiniert is only the initial
        /// value.
        /// </summary>
        internal enum Gebiettyp
        {
            NichtDefiniert,
            Trennsystem,
            TrennsystemMitFremdanschschluessen,
            Mischwasser
        }

        #endregion

        #region static functions

        /// <summary>
        /// Entry point for the tbl_fka table. Rows are processed in table order, and each row
        /// creates its own Gebiet and dependent records in manager. Rows share only the rain series
        /// ID and the PAB cache.
        /// </summary>
        public static void FKA(ImportMoment8Manager momentManager, InventoryManager manager)
        {
            // Must run before the loop, because CreateFlaeche looks up dictPab; without this call
            // the new areas would get no runoff parameter set.
            MomentFKA.PAB(momentManager, manager);

            momentManager.sw.WriteLine();
            momentManager.sw.WriteLine("Gebiete");
            momentManager.sw.WriteLine("-------");

            // With uniform rainfall one series ID is fetched once here and used for every Gebiet.
            // With non-uniform rainfall it is replaced per row below; otherwise it stays 0.
            int zeitreihenIDRegen = 0;
            UeberregnungKind ueberregnungskind = Simulationsgrunddaten.Ueberregnung(ref manager);
            if (ueberregnungskind == UeberregnungKind.gleichmaessig)
                zeitreihenIDRegen = Simulationsgrunddaten.GetIDRegen(ref manager);

            foreach (Moment80DataSet.tbl_fkaRow item in momentManager.dsMoment8.tbl_fka.Select(element => element))
            {
                // A missing name falls back to the "***" value passed to momentManager.SetTo, and
                // that fallback name is then used for the haltungslogik check and all later
                // lookups.
                string bezeichnung = !item.IsbezNull() ? item.bez : momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.GEBIET, "***", "Bezeichnung", "***", ProtoWert.gesetzt_auf);
                // When only areas listed in the haltungslogik mapping may be created, an unmatched
                // row is skipped with a warning before anything is written to the inventory.
                if (momentManager.bNurErzeugenWennInHaltungslogik && !momentManager.NameTeilsystemHaltungslogik.ContainsKey(bezeichnung))
                {
                    momentManager.sw.WriteLine("Warnung: Fläche " + bezeichnung + " hat keinen Eintrag in Tabelle 'haltungslogik'" +
                        "und wird daher nicht impiortiert.");
                    continue;
                }
                MomentFKA.Gebiettyp gebietstyp = MomentFKA.Gebiettyp.NichtDefiniert;
                double aek = 0d;
                // Null columns become 0. vg_fka is the paved area in hectares, and qts also feeds
                // the rainfall-driven foreign-water cap at the end of the loop.
                double flaecheBefestigtInHa = !item.Isvg_fkaNull() ? item.vg_fka : 0d;
                double flaeche = !item.IsqtsNull() ? item.qts : 0d;
                // tf goes by reference to FlaechenAnlegen, where CreateFlaeche may replace it with
                // a value computed from aek.
                double tf = !item.Istf_fkaNull() ? item.tf_fka : 0d;
                double tf2 = 0d;
                // Order matters, because an ng value wins even when vg_fka is zero. Example: with
                // ng null and vg_fka 0 the type is Trennsystem; with ng null and vg_fka null it is
                // TrennsystemMitFremdanschschluessen, because the null check fails.
                if (!item.IsngNull())
                {
                    gebietstyp = MomentFKA.Gebiettyp.Mischwasser;
                }
                else if (flaecheBefestigtInHa < 0.00000001 && !item.Isvg_fkaNull())
                {
                    gebietstyp = MomentFKA.Gebiettyp.Trennsystem;
                }
                else
                {
                    gebietstyp = MomentFKA.Gebiettyp.TrennsystemMitFremdanschschluessen;
                }
                // The Gebiet is created first, so its ID can be registered in Moment8Logik under
                // its name and handed to every Flaeche created for it.
                int idGebiet = Gebiet.CreateOverImport(ref manager, DatenKind.Kosimdaten);
                KosimInventory.GebietRow row = Gebiet.Get(ref manager, idGebiet);
                row.Bezeichnung = bezeichnung;
                row.Beschreibung = momentManager.GetElementBeschreibung(row.Bezeichnung);
                momentManager.Moment8Logik.SetIdUndTyp(row.Bezeichnung, idGebiet, KosimObjekt.Objekttyp.GEBIET);
                // A missing ed_abs becomes 0; the same value is later handed to
                // VerschmutzungTrockenwetter.
                row.Einwohnerwerte = !item.Ised_absNull() ? item.ed_abs : momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.FLAECHE, row.Bezeichnung, "Einwohnerwerte", 0d, ProtoWert.gesetzt_auf);

                if (ueberregnungskind == UeberregnungKind.ungleichmaessig)
                {
                    // With non-uniform rainfall each row names its own rain gauge through
                    // nr_reg_fka, and "9999" is the fallback label, which is looked up like any
                    // other.
                    string nr_regSchreiberFKA = !item.Isnr_reg_fkaNull() ? item.nr_reg_fka.ToString() : momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.GEBIET, row.Bezeichnung, "Regenschreiber", "9999", ProtoWert.gesetzt_auf);
                    zeitreihenIDRegen = Regenschreiber.GetIDByBezeichnung(ref manager, nr_regSchreiberFKA);
                }

                row.IDRegen = zeitreihenIDRegen;

                // frachtAFS stays 0 when aek_fka is null; that 0 then becomes the paved area of
                // every Flaeche created below, tf2 stays 0 and Neigungsgruppe is not assigned
                // here.
                double frachtAFS = 0d;

                if (!item.Isaek_fkaNull())
                {
                    aek = item.aek_fka;

                    // Only Mischwasser rows use their own ng, which is always present there
                    // because ng decided the type; all other types get slope group 2.
                    if (gebietstyp == Gebiettyp.Mischwasser)
                    {
                        row.Neigungsgruppe = !item.IsngNull() ? item.ng : momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.GEBIET, row.Bezeichnung, "Neigungsgruppe", 2d, ProtoWert.gesetzt_auf);
                    }
                    else
                    {
                        row.Neigungsgruppe = momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.GEBIET, row.Bezeichnung, "Neigungsgruppe", 2d, ProtoWert.gesetzt_auf);
                        if (!item.Isvg_fkaNull())
                            flaecheBefestigtInHa = item.vg_fka;
                    }

                    // Surface flow time from the slope group: group 1 gives 2.0, group 2 gives
                    // 1.5, group 3 gives 1.0 and group 4 gives 0.5. CreateFlaeche receives it as
                    // ta.
                    tf2 = 2.5 - 0.5 * row.Neigungsgruppe;

                    // The value handed on as the paved area is aek times vg_fka, rounded to five
                    // decimals; e.g. aek 3 and vg_fka 0.25 give 0.75.
                    frachtAFS = Math.Round(aek * flaecheBefestigtInHa, 5);

                }

                // Creates the paved areas, split by load class where substance potentials exist;
                // tf may come back changed.
                FlaechenAnlegen(bezeichnung, momentManager, ref manager, zeitreihenIDRegen, item, gebietstyp, aek, ref tf, tf2, idGebiet, row, frachtAFS);

                // The weighting factors start at 1, so a row without household or foreign water
                // keeps neutral factors.
                double haeuslicheWasserverbrauch = 0;
                double fremdwasser = 0;
                double gewerblicherWasserverbrauch = 0;
                double hauslicherWasserverbrauchGewichtsfaktor = 1;
                double gewerblicherWasserverbrauchGewichtsfaktor = 1;

                // Fills the three flows and the two factors by reference from the current row.
                VerschmutzungTrockenwetter(momentManager, manager, item, ref haeuslicheWasserverbrauch, ref fremdwasser, ref gewerblicherWasserverbrauch,
                    ref hauslicherWasserverbrauchGewichtsfaktor, ref gewerblicherWasserverbrauchGewichtsfaktor, row.Einwohnerwerte, aek);

                // With household water use, a dry-weather parameter set named "<Gebiet>_PAB" is
                // built that carries household use and foreign water, and it is given substance
                // concentrations.
                if (haeuslicheWasserverbrauch > 0)
                {
                    int idTWA = ParametersatzTWAbflussspende.Create(ref manager, row.Bezeichnung + "_PAB");
                    KosimInventory.ParametersatzTWAbflussspendeRow rowTWA = ParametersatzTWAbflussspende.Get(ref manager, idTWA);
                    row.IDParametersatzTWAbflussspende = idTWA;
                    rowTWA.SpezifischerWasserverbrauch = haeuslicheWasserverbrauch;
                    rowTWA.TypSpezifischerWasserverbrauch = (int)momentManager.einheit_qh;
                    rowTWA.SpezifischerFremdwasseranfall = fremdwasser;
                    rowTWA.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHa;
                    // Period names are built from kt_qh with suffix "_T" and from kj_qf_fka with
                    // suffix "_J". An empty name, or any lookup returning 0, falls back to the
                    // constant period.
                    rowTWA.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, !item.Iskt_qhNull() ? item.kt_qh.ToString() + "_T" : "");
                    rowTWA.IDPeriodeFremdwasserganglinie = Periode.GetID(ref manager, !item.Iskj_qf_fkaNull() ? item.kj_qf_fka.ToString() + "_J" : "");
                    if (rowTWA.IDPeriodeWasserverbrauch == 0)
                        rowTWA.IDPeriodeWasserverbrauch = Periode.GetIDKonstant(ref manager);
                    if (rowTWA.IDPeriodeFremdwasserganglinie == 0)
                        rowTWA.IDPeriodeFremdwasserganglinie = Periode.GetIDKonstant(ref manager);

                    // The StoffTW row belongs to the new parameter set. Each inventory substance,
                    // fetched by position starting at 1, gets its concentration from
                    // momentManager.getSMZ for this row's name and is tied to the water-use
                    // period.
                    KosimInventory.StoffTWRow row_Stoff_TWA = StoffTW.GetByTWID(ref manager, rowTWA.id);
                    for (int stoff = 0; stoff < Stoffgroessen.Count(ref manager); stoff++)
                    {
                        int id_stoff = Stoffgroessen.GetID(ref manager, stoff + 1);
                        KosimInventory.StoffTWElementRow rowStoffTWElement = StoffTWElement.Get(ref manager, row_Stoff_TWA.id, id_stoff);
                        ImportMoment8Manager.MomentStoff momentStoffbyKosimId = momentManager.MomentStoffe.MomentStoffByKosimId(id_stoff);
                        ImportMoment8Manager.MomentStoff stoff_MomentSMZ = momentManager.getSMZ(item.bez, stoff, momentStoffbyKosimId);

                        rowStoffTWElement.Verschmutzung = stoff_MomentSMZ.defaultVerschmutzung;
                        rowStoffTWElement.TypVerschmutzung = 0;
                        rowStoffTWElement.IDPeriode = rowTWA.IDPeriodeWasserverbrauch;
                    }
                }
                // Holds the period that the substance entries of the commercial or foreign-water
                // branch are tied to.
                int periodeId = 0;

                // With household use also present, the Gebiet already has a parameter set, so
                // commercial use becomes a separate Einzeleinleiter. Otherwise a parameter set
                // with zero specific use is created, and CreateEEL makes the discharger for the
                // commercial use.
                if (gewerblicherWasserverbrauch > 0)
                {
                    int id = 0;
                    KosimInventory.StoffTWRow row_Stoff_TWA = null;
                    if (haeuslicheWasserverbrauch > 0)
                    {
                        // Follows the first part of CreateEEL but with zero foreign water. If the
                        // Gebiet is found in Moment8Logik, the discharger is registered there with
                        // the same outlets, subsystem and route index.
                        id = Einzeleinleiter.Create(ref manager, DatenKind.Kosimdaten);
                        KosimInventory.EinzeleinleiterRow rowEEL = Einzeleinleiter.Get(ref manager, id);
                        rowEEL.Einwohnerwerte = 0;
                        rowEEL.Bezeichnung = row.Bezeichnung + "_EEL";
                        var element = momentManager.Moment8Logik.Systemelemente.FirstOrDefault(e => e.bezeichnung == row.Bezeichnung);
                        if (element != null)
                        {
                            momentManager.Moment8Logik.Add(rowEEL.Bezeichnung, element.ablauf1, element.ablauf2, element.teilsystem, element.indexweg);
                            momentManager.Moment8Logik.SetIdUndTypUndAddIndexweg(rowEEL.Bezeichnung, id, Kosim.Data.Inventory.KosimObjekt.Objekttyp.EINZELEINLEITER, 1);
                        }
                        rowEEL.Beschreibung = momentManager.GetElementBeschreibung(row.Bezeichnung);
                        rowEEL.Wasserverbrauch = gewerblicherWasserverbrauch;
                        rowEEL.Fremdwasseranfall = 0;
                        rowEEL.TypFremdwasseranfall = (int)TypFremdwasseranfallEinzeleinleiterKind.LiterProSekundeHa;
                        rowEEL.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, !item.Iskt_qgNull() ? item.kt_qg.ToString() + "_T" : "");
                        rowEEL.IDPeriodeFremdwasseranfall = Periode.GetIDKonstant(ref manager);
                        // Without a period for kt_qg, the constant period already fetched for
                        // foreign water is reused.
                        if (rowEEL.IDPeriodeWasserverbrauch == 0)
                        {
                            rowEEL.IDPeriodeWasserverbrauch = rowEEL.IDPeriodeFremdwasseranfall;
                        }
                        periodeId = rowEEL.IDPeriodeWasserverbrauch;
                    }
                    else // Ansonst Abflussspende
                    {
                        // Household use is 0 here, so the Gebiet's parameter set carries only
                        // foreign water, while CreateEEL creates the discharger, registers it and
                        // writes its own substance entries.
                        id = ParametersatzTWAbflussspende.Create(ref manager, row.Bezeichnung + "_PAB");
                        KosimInventory.ParametersatzTWAbflussspendeRow rowTWA = ParametersatzTWAbflussspende.Get(ref manager, id);
                        row.IDParametersatzTWAbflussspende = id;
                        rowTWA.SpezifischerWasserverbrauch = 0;
                        CreateEEL(momentManager, manager, item, row, gewerblicherWasserverbrauch, 0);
                        rowTWA.TypSpezifischerWasserverbrauch = (int)momentManager.einheit_qg;
                        rowTWA.SpezifischerFremdwasseranfall = fremdwasser;
                        rowTWA.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHa;
                        rowTWA.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, !item.Iskt_qgNull() ? item.kt_qg.ToString() + "_T" : "");
                        rowTWA.IDPeriodeFremdwasserganglinie = Periode.GetID(ref manager, !item.Iskj_qf_fkaNull() ? item.kj_qf_fka.ToString() + "_J" : "");
                        if (rowTWA.IDPeriodeWasserverbrauch == 0)
                            rowTWA.IDPeriodeWasserverbrauch = Periode.GetIDKonstant(ref manager);
                        if (rowTWA.IDPeriodeFremdwasserganglinie == 0)
                            rowTWA.IDPeriodeFremdwasserganglinie = Periode.GetIDKonstant(ref manager);
                        periodeId = rowTWA.IDPeriodeWasserverbrauch;
                        hauslicherWasserverbrauchGewichtsfaktor = gewerblicherWasserverbrauchGewichtsfaktor;
                    }
                    // id is the Einzeleinleiter in the first branch and the parameter set in the
                    // second, so the StoffTW row found here belongs to whichever was just created.
                    // This loop counts the import's substance list rather than the inventory's.
                    row_Stoff_TWA = StoffTW.GetByTWID(ref manager, id);
                    for (int stoff = 0; stoff < momentManager.MomentStoffe.GetCount(); stoff++)
                    {
                        int id_stoff = Stoffgroessen.GetID(ref manager, stoff + 1);
                        KosimInventory.StoffTWElementRow rowStoffTWElement = StoffTWElement.Get(ref manager, row_Stoff_TWA.id, id_stoff);
                        ImportMoment8Manager.MomentStoff momentStoffbyKosimId = momentManager.MomentStoffe.MomentStoffByKosimId(id_stoff);
                        ImportMoment8Manager.MomentStoff stoff_MomentSMZ = momentManager.getSMZ(item.bez, stoff, momentStoffbyKosimId);

                        rowStoffTWElement.Verschmutzung = stoff_MomentSMZ.defaultVerschmutzung;
                        rowStoffTWElement.TypVerschmutzung = 0;
                        rowStoffTWElement.IDPeriode = periodeId;
                    }
                } // Industriewasser aus qg

                // With foreign water only, CreatTWAbflSpende builds the parameter set with zero
                // water use, and the substance entries follow the foreign-water curve period
                // instead of the water-use period.
                if (haeuslicheWasserverbrauch <= 0 && gewerblicherWasserverbrauch <= 0 && fremdwasser > 0)
                {
                    KosimInventory.ParametersatzTWAbflussspendeRow rowTWA = CreatTWAbflSpende(momentManager, manager, item, row, fremdwasser, 0);
                    periodeId = rowTWA.IDPeriodeFremdwasserganglinie;
                    KosimInventory.StoffTWRow row_Stoff_TWA = StoffTW.GetByTWID(ref manager, rowTWA.id);
                    for (int stoff = 0; stoff < Stoffgroessen.Count(ref manager); stoff++)
                    {
                        int id_stoff = Stoffgroessen.GetID(ref manager, stoff + 1);
                        KosimInventory.StoffTWElementRow rowStoffTWElement = StoffTWElement.Get(ref manager, row_Stoff_TWA.id, id_stoff);
                        ImportMoment8Manager.MomentStoff momentStoffbyKosimId = momentManager.MomentStoffe.MomentStoffByKosimId(id_stoff);
                        ImportMoment8Manager.MomentStoff stoff_MomentSMZ = momentManager.getSMZ(item.bez, stoff, momentStoffbyKosimId);

                        rowStoffTWElement.Verschmutzung = stoff_MomentSMZ.defaultVerschmutzung;
                        rowStoffTWElement.TypVerschmutzung = 0;
                        rowStoffTWElement.IDPeriode = periodeId;
                    }
                }

                // Separate systems with foreign connections receive rainfall-driven foreign water,
                // capped by what remains of qts after the dry-weather flows.
                if (gebietstyp == Gebiettyp.TrennsystemMitFremdanschschluessen)
                {
                    row.NiederschlagsbedingtesFW = true;
                    // Example: qts 10, qf 2, qh 3 and qg 1 give a cap of 4 l/(s·ha); a negative
                    // result is replaced by 0 through SetTo.
                    double maxNiederschlagsbedingtesFW = flaeche - fremdwasser - haeuslicheWasserverbrauch - gewerblicherWasserverbrauch;
                    if (maxNiederschlagsbedingtesFW < 0)
                        maxNiederschlagsbedingtesFW = momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.GEBIET, row.Bezeichnung, "MaxNiederschlagsbedingtesFW berechnet als kleiner 0", 0d, ProtoWert.gesetzt_auf);
                    // A missing qts overrides the cap with 999999.9 after the negative check, so
                    // in that case the 0 fallback never holds.
                    if (item.IsqtsNull())
                        maxNiederschlagsbedingtesFW = 999999.9;
                    row.MaxNiederschlagsbedingtesFW = maxNiederschlagsbedingtesFW;
                    row.TypMaxNiederschlagsbedingtesFW = (int)TypMaxNiederschlagsbedingterFremdwasserabflussKind.LiterProSekundeHa;
                }
            }
        } // FKA



        /// <summary>
        /// Finds the AFS column index for the area's subsystem and creates the paved Flaeche
        /// records, either split into three load classes or as one area. flacheInHaBefestigt is the
        /// aek-weighted area from FKA.
        /// </summary>
        private static void FlaechenAnlegen(string bezeichnung, ImportMoment8Manager momentManager, ref InventoryManager manager, int idRegen, Moment80DataSet.tbl_fkaRow item, Gebiettyp gebietstyp, double aek,
            ref double tf, double ta, int idGebiet, KosimInventory.GebietRow row, double flacheInHaBefestigt)
        {
            // -1 means no index. It stays -1 when no subsystem can be found, and then a single
            // unsplit area is created.
            int indexAFS = -1;
            if (momentManager.NameTeilsystemHaltungslogik.ContainsKey(bezeichnung))
            {
                indexAFS = momentManager.reihenfolgeSG[momentManager.NameTeilsystemHaltungslogik[bezeichnung]].GetIndexAFS();
            }
            else
            {
                // Falls back to the first subsystem in reihenfolgeSG. If that collection is empty,
                // ElementAt throws, the exception is discarded and indexAFS stays -1.
                try
                {
                    momentManager.sw.WriteLine("Warnung: Fläche " + bezeichnung + " hat keinen Eintrag in Tabelle 'haltungslogig'. Ermittle IndexAFS aus erstem Teilsystem.");
                    indexAFS = momentManager.reihenfolgeSG[momentManager.reihenfolgeSG.Keys.ElementAt(0)].GetIndexAFS();
                }
                catch { }
            }

            int[] BLK = new int[3];
            // The split needs both potential data and a positive index, so index 0 is treated like
            // no index.
            if (momentManager.dsMoment8.tbl_stoffpotentiale.Count > 0 && indexAFS > 0)
            {
                try
                {
                    // SingleOrDefault throws if two rows share the name; the catch below then logs
                    // the message, and no Flaeche is created for this Gebiet.
                    Moment80DataSet.tbl_stoffpotentialeRow SPRow = momentManager.dsMoment8.tbl_stoffpotentiale.Where(
                    (spRow) => { return spRow.bez == bezeichnung; }
                    ).SingleOrDefault();
                    if (SPRow != null)
                    {
                        // Columns are named "s<index>_<class>", so index 2 reads s2_1, s2_2 and
                        // s2_3. Each holds a percentage stored as a short, and a DBNull column
                        // leaves that class at 0 percent.
                        if (SPRow[string.Format("s{0}_1", indexAFS)] != DBNull.Value)
                            BLK[0] = (short)SPRow[string.Format("s{0}_1", indexAFS)];
                        if (SPRow[string.Format("s{0}_2", indexAFS)] != DBNull.Value)
                            BLK[1] = (short)SPRow[string.Format("s{0}_2", indexAFS)];
                        if (SPRow[string.Format("s{0}_3", indexAFS)] != DBNull.Value)
                            BLK[2] = (short)SPRow[string.Format("s{0}_3", indexAFS)];

                        // Creates one Flaeche per class, suffixed _bef_I to _bef_III with class 1
                        // to 3 as key part. Example: 0.75 ha with 20, 30 and 50 percent gives
                        // 0.15, 0.225 and 0.375 ha. A class at 0 percent still produces an area of
                        // 0.
                        for (int i = 0; i < BLK.Length; i++)
                        {
                            int j = i + 1;

                            CreateFlaeche(momentManager, ref manager, idRegen, item, gebietstyp, aek, ref tf, ta, idGebiet, row, 
                                flacheInHaBefestigt * (BLK[i] / 100d), "_bef_" + GetRomeNumber(j), j);
                        }
                    }
                    else
                    {
                        // Without a potential row, one unsplit area with class -1 is created,
                        // which maps to the base parameter set of the slope group.
                        momentManager.sw.WriteLine("Warnung: Fläche " + bezeichnung + " hat keinen Eintrag in Tabelle 'tbl_stoffpotentiale'. Es wird nur eine Fläche erzeugt.");
                        CreateFlaeche(momentManager, ref manager, idRegen, item, gebietstyp, aek, ref tf, ta, idGebiet, row, flacheInHaBefestigt, "_bef", -1);
                    }
                }
                catch (Exception e)
                {
                    // An error stops the split midway, and areas created before the failure stay
                    // in the inventory.
                    momentManager.sw.WriteLine("Achtung: Beim Aufteilen der Flächen nach Stoffpotentialen AFS ist folgender Fehler aufgetreten:");
                    momentManager.sw.WriteLine(e.Message);
                }
            }
            else
            {
                CreateFlaeche(momentManager, ref manager, idRegen, item, gebietstyp, aek, ref tf, ta, idGebiet, row, flacheInHaBefestigt, "_bef", -1);
            }

        } // Flächen anlegen

        /// <summary>
        /// Creates one paved Flaeche of the Gebiet and links it to the runoff parameter set for the
        /// Gebiet's slope group and the given load class BK.
        /// </summary>
        private static void CreateFlaeche(ImportMoment8Manager momentManager, ref InventoryManager manager, int idRegen, Moment80DataSet.tbl_fkaRow fkaRow, Gebiettyp gebietstyp, double aek,
            ref double tf, double ta, int idGebiet, KosimInventory.GebietRow row, double flacheInHaBefestigt, string postfix, int BK = -1)
        {
            int id = Flaeche.Create(ref manager, DatenKind.Kosimdaten, idGebiet);
            KosimInventory.FlaecheRow rowFlaeche = Flaeche.Get(ref manager, id);
            rowFlaeche.Bezeichnung = row.Bezeichnung + postfix;
            rowFlaeche.flaechentyp = (int)FlaecheKind.befestigt;
            rowFlaeche.TypFlaeche = 1;
            rowFlaeche.IDRegen = idRegen;
            rowFlaeche.Flaeche = flacheInHaBefestigt;
            // The flow time is always 5/3·√aek for TrennsystemMitFremdanschschluessen, and for
            // other types only when tf_fka is null; e.g. aek 9 gives 5.0. Because tf is by
            // reference, the value also flows back to FlaechenAnlegen and FKA.
            if (gebietstyp == Gebiettyp.TrennsystemMitFremdanschschluessen)
            {
                tf = momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.FLAECHE, rowFlaeche.Bezeichnung, "FließzeitKanal", Math.Round(5d / 3d * Math.Sqrt(aek), 3), ProtoWert.gesetzt_auf);
            }
            else
            {
                if (fkaRow.Istf_fkaNull())
                {
                    tf = momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.FLAECHE,
                        rowFlaeche.Bezeichnung, "FließzeitKanal", Math.Round(5d / 3d * Math.Sqrt(aek), 3), ProtoWert.gesetzt_auf);
                }
            }
            rowFlaeche.LaengsteFliesszeitKanal = Math.Round(tf, 3);
            // ta is the slope-based surface time from FKA, rounded to three decimals.
            rowFlaeche.FliesszeitOberflaeche = Math.Round(ta, 3);
            rowFlaeche.AnzahlSpeicherN = 3; // N=3

            // The key matches the format CreatePab uses for dictPab, with the slope group
            // truncated to int; e.g. 2.0 with BK 3 gives "2_3".
            string key = string.Format("{0}_{1}", (int)row.Neigungsgruppe, BK);

            KosimInventory.ParametersatzAbflussBefestigtRow rowPab;
            // If no set matches, for instance for a slope group outside 1 to 4, the area keeps no
            // runoff parameter set.
            if (dictPab.TryGetValue(key, out rowPab))
            {
                rowFlaeche.IDParametersatzAbfluss = rowPab.id;
            }

        }

        /// <summary>
        /// Builds a dry-weather parameter set "&lt;Gebiet&gt;_PAB", attaches it to the Gebiet and
        /// returns it without substance entries, which the caller then fills. Units follow
        /// einheit_qg, the water-use period comes from kt_qg, and either period falls back to the
        /// constant period.
        /// </summary>
        private static KosimInventory.ParametersatzTWAbflussspendeRow CreatTWAbflSpende(ImportMoment8Manager momentManager, InventoryManager manager, Moment80DataSet.tbl_fkaRow item, KosimInventory.GebietRow row, double fremdwasser, double wasserverbrauch)
        {
            int id = ParametersatzTWAbflussspende.Create(ref manager, row.Bezeichnung + "_PAB");
            KosimInventory.ParametersatzTWAbflussspendeRow rowTWAbfl = ParametersatzTWAbflussspende.Get(ref manager, id);
            row.IDParametersatzTWAbflussspende = id;
            rowTWAbfl.SpezifischerWasserverbrauch = wasserverbrauch;
            rowTWAbfl.TypSpezifischerWasserverbrauch = (int)momentManager.einheit_qg;
            rowTWAbfl.SpezifischerFremdwasseranfall = fremdwasser;
            rowTWAbfl.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.LiterProSekundeHa;
            rowTWAbfl.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, !item.Iskt_qgNull() ? item.kt_qg.ToString() + "_T" : "");
            rowTWAbfl.IDPeriodeFremdwasserganglinie = Periode.GetID(ref manager, !item.Iskj_qf_fkaNull() ? item.kj_qf_fka.ToString() + "_J" : "");
            if (rowTWAbfl.IDPeriodeWasserverbrauch == 0)
                rowTWAbfl.IDPeriodeWasserverbrauch = Periode.GetIDKonstant(ref manager);
            if (rowTWAbfl.IDPeriodeFremdwasserganglinie == 0)
                rowTWAbfl.IDPeriodeFremdwasserganglinie = Periode.GetIDKonstant(ref manager);
            return rowTWAbfl;
        }

        /// <summary>
        /// Creates an Einzeleinleiter "&lt;Gebiet&gt;_EEL" for commercial water use and registers
        /// it in Moment8Logik beside its Gebiet when that Gebiet is listed there. It then gives the
        /// discharger substance concentrations tied to its water-use period.
        /// </summary>
        private static KosimInventory.EinzeleinleiterRow CreateEEL(ImportMoment8Manager momentManager, InventoryManager manager, Moment80DataSet.tbl_fkaRow item, KosimInventory.GebietRow row,
            double gewerblicherWasserverbrauch, double hauslicherWasserverbrauch)
        {
            int id = Einzeleinleiter.Create(ref manager, DatenKind.Kosimdaten);
            KosimInventory.EinzeleinleiterRow rowEEL = Einzeleinleiter.Get(ref manager, id);
            rowEEL.Einwohnerwerte = 0;
            rowEEL.Bezeichnung = row.Bezeichnung + "_EEL";
            var element = momentManager.Moment8Logik.Systemelemente.FirstOrDefault(e => e.bezeichnung == row.Bezeichnung);
            if (element != null)
            {
                momentManager.Moment8Logik.Add(rowEEL.Bezeichnung, element.ablauf1, element.ablauf2, element.teilsystem, element.indexweg);
                momentManager.Moment8Logik.SetIdUndTypUndAddIndexweg(rowEEL.Bezeichnung, id, Kosim.Data.Inventory.KosimObjekt.Objekttyp.EINZELEINLEITER, 1);
            }
            rowEEL.Beschreibung = momentManager.GetElementBeschreibung(row.Bezeichnung);
            rowEEL.Wasserverbrauch = gewerblicherWasserverbrauch;
            // The household argument is stored as foreign-water inflow; FKA passes 0 here.
            rowEEL.Fremdwasseranfall = hauslicherWasserverbrauch;
            rowEEL.TypFremdwasseranfall = (int)TypFremdwasseranfallEinzeleinleiterKind.LiterProSekundeHa;
            rowEEL.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, !item.Iskt_qgNull() ? item.kt_qg.ToString() + "_T" : "");
            rowEEL.IDPeriodeFremdwasseranfall = Periode.GetIDKonstant(ref manager);
            if (rowEEL.IDPeriodeWasserverbrauch == 0)
            {
                rowEEL.IDPeriodeWasserverbrauch = rowEEL.IDPeriodeFremdwasseranfall;
            }
            // Substance entries are looked up by the discharger ID, as in FKA's commercial branch.
            KosimInventory.StoffTWRow row_Stoff_TWAEL = StoffTW.GetByTWID(ref manager, id);
            for (int stoff = 0; stoff < momentManager.MomentStoffe.GetCount(); stoff++)
            {
                int id_stoff = Stoffgroessen.GetID(ref manager, stoff + 1);
                KosimInventory.StoffTWElementRow rowStoffTWElementEEL = StoffTWElement.Get(ref manager, row_Stoff_TWAEL.id, id_stoff);
                ImportMoment8Manager.MomentStoff momentStoffbyKosimId = momentManager.MomentStoffe.MomentStoffByKosimId(id_stoff);
                ImportMoment8Manager.MomentStoff stoff_MomentSMZ = momentManager.getSMZ(item.bez, stoff, momentStoffbyKosimId);

                rowStoffTWElementEEL.Verschmutzung = stoff_MomentSMZ.defaultVerschmutzung;
                rowStoffTWElementEEL.TypVerschmutzung = 0;
                rowStoffTWElementEEL.IDPeriode = rowEEL.IDPeriodeWasserverbrauch;
            }
            return rowEEL;
        }

        /// <summary>
        /// Reads one row's dry-weather flows, each rounded to three decimals; null gives 0, and for
        /// foreign water the 0 comes through SetTo. The factors are household and commercial use as
        /// shares of household plus foreign water; e.g. qh 2, qf 2, qg 1 give 0.5 and 0.25. When
        /// that sum is 0, the factors keep the caller's values.
        /// </summary>
        private static double VerschmutzungTrockenwetter(ImportMoment8Manager momentManager, InventoryManager manager, Moment80DataSet.tbl_fkaRow item,
            ref double haeuslicherWasserverbrauch, ref double fremdwasser, ref double gewerblicherWasserverbrauch, ref double verminderungsfaktorKonzentration,
            ref double verminderungsfaktorKonzentrationGewerblich, double einwohner, double faecheInHa)
        {
            double wasserverbrauchTrocken = 0;
            double wasserverbrauchTrockenGewerblich = 0;
            haeuslicherWasserverbrauch = !item.Isqh_absNull() ? Math.Round(item.qh_abs, 3) : 0;
            wasserverbrauchTrocken = haeuslicherWasserverbrauch;
            double wasserverbrauchTrockenTemp = wasserverbrauchTrocken;
            fremdwasser = !item.Isqf_absNull() ? Math.Round(item.qf_abs, 3) : momentManager.SetTo(Kosim.Data.Inventory.KosimObjekt.Objekttyp.FLAECHE, item.bez, "fremdwasser", 0d, ProtoWert.gesetzt_auf);
            wasserverbrauchTrocken = wasserverbrauchTrocken + fremdwasser;
            double wasserverbrauchTrockenFremd = wasserverbrauchTrockenTemp + wasserverbrauchTrocken;
            gewerblicherWasserverbrauch = !item.Isqg_absNull() ? Math.Round(item.qg_abs, 3) : 0;
            wasserverbrauchTrockenGewerblich = gewerblicherWasserverbrauch;
            double wasserverbrauchTrockenAlles = wasserverbrauchTrockenFremd +
                                           gewerblicherWasserverbrauch;

            if (wasserverbrauchTrocken > 0)
            {
                verminderungsfaktorKonzentration = wasserverbrauchTrockenTemp /
                wasserverbrauchTrocken;
                verminderungsfaktorKonzentrationGewerblich = wasserverbrauchTrockenGewerblich /
                wasserverbrauchTrocken;
            }
            return wasserverbrauchTrockenAlles;
        }

        /// <summary>
        /// Finds the tbl_vue row named like the given paved area and handles its measures slot by
        /// slot, in order 1, 2, 3. Codes are compared upper-cased, so "mv" and "MV" match, and
        /// empty or unknown codes do nothing. No row means no action, while two rows with the same
        /// name make SingleOrDefault throw.
        /// </summary>
        public static void VUE(ImportMoment8Manager momentManager, InventoryManager manager, KosimInventory.FlaecheRow rowBefestigt)
        {
            Moment80DataSet.tbl_vueRow rowVUE = momentManager.dsMoment8.tbl_vue.Where(element => element.bez == rowBefestigt.Bezeichnung).SingleOrDefault();
            if (rowVUE != null)
            {
                // Null type columns become empty strings, so that slot is skipped.
                string vueTyp1 = !rowVUE.Istyp_1Null() ? rowVUE.typ_1 : "";
                string vueTyp2 = !rowVUE.Istyp_2Null() ? rowVUE.typ_2 : "";
                string vueTyp3 = !rowVUE.Istyp_3Null() ? rowVUE.typ_3 : "";

                if (!string.IsNullOrEmpty(vueTyp1))
                {
                    switch (vueTyp1.ToUpper())
                    {
                        case "FV":
                            Flaechenversickerung(momentManager, manager, rowVUE.prz_1, rowVUE.m_1, rowVUE.kfu_1, rowVUE.ag_1);
                            break;
                        case "MV":
                            Muldenversickerung(momentManager, manager, rowVUE.prz_1, rowVUE.m_1, rowVUE.kfu_1, rowVUE.ag_1, rowVUE.vg_1);
                            break;
                        case "MR":
                            // qd_mr and eta are single columns shared by all three slots; the
                            // other values come from the slot's own numbered columns.
                            MuldenRigolenversickerung(momentManager, manager, rowVUE.prz_1, rowVUE.m_1, rowVUE.kfu_1, rowVUE.ag_1, rowVUE.vg_1, rowVUE.qd_mr, rowVUE.eta);
                            break;
                        case "RV":
                            Rigolenversickerung(momentManager, manager, rowVUE.prz_1, rowVUE.m_1, rowVUE.kfu_1, rowVUE.ag_1, rowVUE.vg_1);
                            break;
                        case "SV":
                            Schachtversickerung(momentManager, manager, rowVUE.prz_1, rowVUE.m_1, rowVUE.kfu_1, rowVUE.ag_1, rowVUE.vg_1);
                            break;
                        case "ZI":
                            // Cisterns take the paved area row itself and the slot's qzi value in
                            // place of kf and infiltration area.
                            Zisterne(momentManager, manager, rowBefestigt, rowVUE.prz_1, rowVUE.m_1, rowVUE.vg_1, rowVUE.qzi_1);
                            break;
                        default:
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(vueTyp2))
                {
                    switch (vueTyp2.ToUpper())
                    {
                        case "FV":
                            Flaechenversickerung(momentManager, manager, rowVUE.prz_2, rowVUE.m_2, rowVUE.kfu_2, rowVUE.ag_2);
                            break;
                        case "MV":
                            Muldenversickerung(momentManager, manager, rowVUE.prz_2, rowVUE.m_2, rowVUE.kfu_2, rowVUE.ag_2, rowVUE.vg_2);
                            break;
                        case "MR":
                            MuldenRigolenversickerung(momentManager, manager, rowVUE.prz_2, rowVUE.m_2, rowVUE.kfu_2, rowVUE.ag_2, rowVUE.vg_2, rowVUE.qd_mr, rowVUE.eta);
                            break;
                        case "RV":
                            Rigolenversickerung(momentManager, manager, rowVUE.prz_2, rowVUE.m_2, rowVUE.kfu_2, rowVUE.ag_2, rowVUE.vg_2);
                            break;
                        case "SV":
                            Schachtversickerung(momentManager, manager, rowVUE.prz_2, rowVUE.m_2, rowVUE.kfu_2, rowVUE.ag_2, rowVUE.vg_2);
                            break;
                        case "ZI":
                            Zisterne(momentManager, manager, rowBefestigt, rowVUE.prz_2, rowVUE.m_2, rowVUE.vg_2, rowVUE.qzi_2);
                            break;
                        default:
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(vueTyp3))
                {
                    switch (vueTyp3.ToUpper())
                    {
                        case "FV":
                            Flaechenversickerung(momentManager, manager, rowVUE.prz_3, rowVUE.m_3, rowVUE.kfu_3, rowVUE.ag_3);
                            break;
                        case "MV":
                            Muldenversickerung(momentManager, manager, rowVUE.prz_3, rowVUE.m_3, rowVUE.kfu_3, rowVUE.ag_3, rowVUE.vg_3);
                            break;
                        case "MR":
                            MuldenRigolenversickerung(momentManager, manager, rowVUE.prz_3, rowVUE.m_3, rowVUE.kfu_3, rowVUE.ag_3, rowVUE.vg_3, rowVUE.qd_mr, rowVUE.eta);
                            break;
                        case "RV":
                            Rigolenversickerung(momentManager, manager, rowVUE.prz_3, rowVUE.m_3, rowVUE.kfu_3, rowVUE.ag_3, rowVUE.vg_3);
                            break;
                        case "SV":
                            Schachtversickerung(momentManager, manager, rowVUE.prz_3, rowVUE.m_3, rowVUE.kfu_3, rowVUE.ag_3, rowVUE.vg_3);
                            break;
                        case "ZI":
                            Zisterne(momentManager, manager, rowBefestigt, rowVUE.prz_3, rowVUE.m_3, rowVUE.vg_3, rowVUE.qzi_3);
                            break;
                        default:
                            break;
                    }
                }
            }
        } // VUE

        public static void Flaechenversickerung(ImportMoment8Manager momentManager, InventoryManager manager, double przFlaechenanteil, int anhahl, double kf, double AVers)
        {
        }

        public static void Muldenversickerung(ImportMoment8Manager momentManager, InventoryManager manager, double przFlaechenanteil, int anhahl, double kf, double AVers, double VVers)
        {
        }

        public static void MuldenRigolenversickerung(ImportMoment8Manager momentManager, InventoryManager manager, double przFlaechenanteil, int anhahl, double kf, double AVers, double VVers, double Qdr, double eta)
        {
        }

        public static void Rigolenversickerung(ImportMoment8Manager momentManager, InventoryManager manager, double przFlaechenanteil, int anhahl, double kf, double AVers, double VVers)
        {
        }

        public static void Schachtversickerung(ImportMoment8Manager momentManager, InventoryManager manager, double przFlaechenanteil, int anhahl, double kf, double AVers, double VVers)
        {
        }

        public static void Zisterne(ImportMoment8Manager momentManager, InventoryManager manager, KosimInventory.FlaecheRow rowBefestigt, double przFlaechenanteil, int anhahl,
            double VVers, double Qzi)
        {
        }

        #region PAB

        /// <summary>
        /// Replaces the trough storage of a runoff parameter set with vmuld_m from the first
        /// tbl_all_mulde row of slope group ng, rounded to three decimals. No match keeps the value
        /// from CreatePab, and any exception, such as from a non-Int16 or null ng column, is
        /// discarded.
        /// </summary>
        private static void SetMuldenVerlust(ImportMoment8Manager ImportMan, KosimInventory.ParametersatzAbflussBefestigtRow row, int ng)
        {
            try
            {
                IEnumerable<Moment80DataSet.tbl_all_muldeRow> query = ImportMan.dsMoment8.tbl_all_mulde.Where(y => y.Field<Int16>("ng") == ng);

                if (query.Count() > 0)
                    row.VMuld = Math.Round(query.FirstOrDefault().vmuld_m, 3);
            }
            catch { }
        }

        /// <summary>
        /// Creates one runoff parameter set for slope group ng and load class BLK, registers it in
        /// IdPAB and dictPab, then fills its rain-weather substance values. ng must be 1 to 4 or
        /// the IdPAB index fails. Each (ng, BLK) pair may exist only once per cache, since
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        private static void CreatePab(ImportMoment8Manager momentManager, InventoryManager manager, string bezeichnung, double vmuld, double vben, double psia, double psie, int ng, int BLK = -1)
        {
            int id = ParametersatzAbflussBefestigt.Create(ref manager, DatenKind.Kosimdaten);
            KosimInventory.ParametersatzAbflussBefestigtRow row = ParametersatzAbflussBefestigt.Get(ref manager, id);
            row.Bezeichnung = bezeichnung;
            row.VMuld = vmuld;
            row.VBen = vben;
            row.PsiA = psia;
            row.PsiE = psie;

            IdPAB[ng - 1] = id;
            dictPab.Add(string.Format("{0}_{1}", ng, BLK), row);
            // Runs after the fields are set, so a tbl_all_mulde value replaces vmuld.
            SetMuldenVerlust(momentManager, row, ng);
            KosimInventory.StoffRWRow row_Stoff_RW = StoffRW.GetByRWID(ref manager, row.id);
            for (int stoff = 0; stoff < Stoffgroessen.Count(ref manager); stoff++)
            {
                int id_stoff = Stoffgroessen.GetID(ref manager, stoff + 1);
                KosimInventory.StoffRWElementRow rowStoffRW = StoffRWElement.Get(ref manager, row_Stoff_RW.id, id_stoff);
                ImportMoment8Manager.MomentStoff momentStoffbyKosimId = momentManager.MomentStoffe.MomentStoffByKosimId(id_stoff);
                // For load-class sets, substances whose name contains "AFS" get a fixed constant
                // per class. Every other substance, and all substances of unsplit sets, take the
                // import's default rain concentration. A class outside 1 to 3 would leave the AFS
                // entry unset.
                if (BLK > 0 && momentStoffbyKosimId.Name.Contains("AFS"))
                {
                    switch (BLK)
                    {
                        case 1:
                            rowStoffRW.CrConst = rowStoffRW.Pab = 280;
                            break;
                        case 2:
                            rowStoffRW.CrConst = rowStoffRW.Pab = 530;
                            break;
                        case 3:
                            rowStoffRW.CrConst = rowStoffRW.Pab = 760;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    rowStoffRW.CrConst = momentStoffbyKosimId.defaultVerschmutzungRegen;
                    rowStoffRW.Pab = momentStoffbyKosimId.defaultVerschmutzungRegen;
                }
                // Every entry is set to constant mode, whichever branch set its values.
                rowStoffRW.modus = (int)TypModusStoffRWElementKind.konstant;
            }
        }
        /// <summary>
        /// Gives the suffix for load classes 1 to 3 and throws for any other value, which limits
        /// the split in FlaechenAnlegen and the sets in PAB to three classes.
        /// </summary>
        private static string GetRomeNumber(int i)
        {
            switch (i)
            {
                case 1:
                    return "I";
                case 2:
                    return "II";
                case 3:
                    return "III";
                default:
                    throw new Exception("Nur römische Zahlen von 1 bis 3 implementiert");
            }
        }

        /// <summary>
        /// Builds the runoff parameter sets once per import manager: four unsplit sets (class -1)
        /// and twelve class sets, sixteen in all. Reuse depends only on momentManager identity, so
        /// a repeat call with the same momentManager returns without touching manager.
        /// </summary>
        public static void PAB(ImportMoment8Manager momentManager, InventoryManager manager)
        {
            if (!PABCreated || !object.ReferenceEquals(pabManager, momentManager))
            {
                // Clearing first lets CreatePab use Dictionary.Add without duplicate-key errors
                // when a new import manager replaces the cached one.
                dictPab.Clear();
                // The arguments are vmuld, vben, psia, psie, slope group and class;
                // SetMuldenVerlust may later replace vmuld.
                CreatePab(momentManager, manager, "PAB NG 1", 1.5, 0.5, 0, 1, 1, -1); // neigungsgruppen
                CreatePab(momentManager, manager, "PAB NG 2", 1, 0.5, 0, 1, 2, -1);
                CreatePab(momentManager, manager, "PAB NG 3", 0.5, 0.5, 0, 1, 3, -1);
                CreatePab(momentManager, manager, "PAB NG 4", 0.5, 0.5, 0, 1, 4, -1);

                // The class sets repeat the values per slope group and differ only in their name
                // suffix and their AFS constants.
                for (int i = 1; i < 4; i++)
                {
                    string romn = GetRomeNumber(i);
                    CreatePab(momentManager, manager, "NG_1_" + romn, 1.5, 0.5, 0, 1, 1, i);
                    CreatePab(momentManager, manager, "NG_2_" + romn, 1, 0.5, 0, 1, 2, i);
                    CreatePab(momentManager, manager, "NG_3_" + romn, 0.5, 0.5, 0, 1, 3, i);
                    CreatePab(momentManager, manager, "NG_4_" + romn, 0.5, 0.5, 0, 1, 4, i);
                }
                // Set only after all sixteen sets exist, so an exception during creation leaves
                // the cache marked as not built and the next call starts over.
                PABCreated = true;
                pabManager = momentManager;
            }
        }
        #endregion

        #endregion
    }
}
