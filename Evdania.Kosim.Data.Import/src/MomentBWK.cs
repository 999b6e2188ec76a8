/*
 * Builds Kosim inventory objects from the special-structure rows of a Moment8 data set. BWK walks
 * every tbl_bwk row, filters and de-duplicates the rows by name, and parses each row's
 * characteristic curves into a MomentKennlinie. It then picks a Kosim object kind from the first
 * letter of the name and the type code, and hands the row to a builder chosen by that kind; MWB in
 * turn dispatches on the combined-sewer kind to a tank, channel or overflow builder. Each builder
 * creates a row through the inventory manager, registers the row's name and id with the Moment8
 * logic, and fills fields and curves, logging assumed defaults through SetTo and curve adjustments
 * through Meldung. After every row is built, BWK joins each queued branch to its side-connected
 * partner through a controlled throttle curve, so that pass needs both rows to exist already. The
 * shared step monotonieDiff keeps curve x-values strictly rising.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Kosim.Data.Inventory;
using System.IO;
using Evdania.IO;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Import
{
    /// <summary>
    /// Klasse für BWK-Import Moment8 -> Kosim
    /// </summary>
    class MomentBWK
    {
        /// <summary>
        /// Sonderbauwerke erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        public static void BWK(ImportMoment8Manager momentManager, InventoryManager manager)
        {
            // The section header goes to sw, while the duplicate and failure notes further down go
            // to the separate stream writer; both writers belong to momentManager.
            momentManager.sw.WriteLine("");
            momentManager.sw.WriteLine("Bauwerke");
            momentManager.sw.WriteLine("--------");

            // Trennbauwerke: Name des Nachfolgers in Strangliste (BV oder RUE)
            List<string> nachfolger = new List<string>();


            //Einlesen
            var sqlBWK =
              from element in momentManager.dsMoment8.tbl_bwk
              select element;

            // Holds the names already handled in this run. Contains scans the stack linearly. A
            // missing name is stored as an empty string, so only the first nameless row is built
            // and every later nameless row is reported as a duplicate.
            Stack<string> BauwerkeErzeugt = new Stack<string>();

            // Rows are handled in table order, and that order decides which of two same-named rows
            // wins.
            foreach (Moment80DataSet.tbl_bwkRow elementBWK in sqlBWK)
            {
                // A null name becomes an empty string, so the dictionary lookup and the duplicate
                // check below always get a non-null key.
                string bezeichnung = !elementBWK.IsbezNull() ? elementBWK.bez : "";
                // With the filter flag off, every row is built. With it on, only rows whose name
                // is a key in NameTeilsystemHaltungslogik are built; for example, a row named B12
                // is skipped when the dictionary has no key "B12".
                if ((momentManager.bNurErzeugenWennInHaltungslogik == false) ||
                  (momentManager.NameTeilsystemHaltungslogik.ContainsKey(bezeichnung) == true))
                {
                    // A second row with a name already seen is logged and skipped, so only the
                    // first row in table order is built.
                    if (BauwerkeErzeugt.Contains(bezeichnung) == true)
                    {
                        momentManager.stream.WriteLine(" ** Bauwerk {0} bereits erzeugt ", bezeichnung);
                        continue;
                    }
                    else
                    {
                        // The name is recorded before the kind is chosen, so a later row with the
                        // same name is skipped even if it would become a different kind.
                        BauwerkeErzeugt.Push(bezeichnung);
                    }

                    // Annahme: Typ des Bauwerks in Kosim
                    bool nachfTrennbauwerk = false; // BFB fiktives FANGBECKEN im Hauptschluss von Trennbauwerk...
                    // These defaults hold until classification. A name that starts with B but
                    // carries an unlisted type code therefore stays a combined-sewer structure of
                    // kind DBH.
                    KosimObjekt.Objekttyp typ = KosimObjekt.Objekttyp.MISCHWASSERBAUWERK;
                    MischwasserbauwerktypKind mischtyp = MischwasserbauwerktypKind.DBH;
                    // Arrangement and type code are upper-cased once, so the comparison with "N"
                    // and the case labels below do not depend on input case. Null fields become
                    // empty strings, which match no label.
                    string anordnung = !elementBWK.IsanordNull() ? elementBWK.anord.ToUpper() : "";
                    string typBek = !elementBWK.IstypbekNull() ? elementBWK.typbek.ToUpper() : "";

                    // Variable zum Übergeben der Kennlinien
                    MomentKennlinie momKL = new MomentKennlinie();
                    // Curves are parsed before the kind is known, so every builder receives the
                    // same parsed MomentKennlinie. Each row gets a fresh instance, so in-place
                    // edits made by RUE or VER stay within that row.
                    momKL.Parse(momentManager, manager, elementBWK);

                    // Stays null for names that do not start with V, and also when a branch has no
                    // partner row.
                    Moment80DataSet.tbl_bwkRow nachfTrennelement = null;
                    // The first letter of the name, compared case-insensitively, selects the kind:
                    // V means branch, B means basin, and anything else means overflow.
                    if (bezeichnung.ToUpper().StartsWith("V") == true)
                    {
                        typ = KosimObjekt.Objekttyp.VERZWEIGUNG;
                        // The partner of a branch is the first table row whose name has the same
                        // text after the first character but does not begin with 'V'; for example,
                        // V123 pairs with B123 or R123. Rows with null or empty names are
                        // excluded, and table order decides when several rows match.
                        if (typ == KosimObjekt.Objekttyp.VERZWEIGUNG)
                        {
                            // Find successor
                            nachfTrennelement = (from element in momentManager.dsMoment8.tbl_bwk
                                                 where !element.IsbezNull() && element.bez != "" && element.bez[0] != 'V' &&
                                                 element.bez.Substring(1) == bezeichnung.Substring(1)
                                                 select element).FirstOrDefault();

                            // Only a partner arranged side-by-side (anord "N") makes the branch a
                            // separation point. In that case the branch name is queued for the
                            // join pass and a fictitious catch tank is built instead of a branch.
                            // Without a partner, or with any other arrangement, VER builds an
                            // ordinary branch.
                            if ((nachfTrennelement != null) && (nachfTrennelement.IsanordNull() == false) && (nachfTrennelement.anord.ToUpper() == "N"))
                            {
                                nachfolger.Add(elementBWK.bez);
                                nachfTrennbauwerk = true;
                            }
                        }
                    }
                    else if (bezeichnung.ToUpper().StartsWith("B") == true)
                    {
                        // typBek is already upper-case. RRB and FGB both yield a catch tank (FBH)
                        // that still goes through MWB. BFB alone switches the object kind, so that
                        // RWB builds it. SKU and SKO pick the two storage-channel kinds, and any
                        // other code keeps DBH.
                        switch (typBek.ToUpper())
                        {
                            case "RRB":
                                mischtyp = MischwasserbauwerktypKind.FBH;
                                break;
                            case "BFB":
                                typ = KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG;
                                break;
                            case "FGB":
                                mischtyp = MischwasserbauwerktypKind.FBH;
                                break;
                            case "SKU":
                                mischtyp = MischwasserbauwerktypKind.SKUE;
                                break;
                            case "SKO":
                                mischtyp = MischwasserbauwerktypKind.SKOE;
                                break;
                        }
                    }
                    else
                    {
                        // Any name not starting with V or B becomes an overflow (RUE), whatever
                        // its type code says.
                        typ = KosimObjekt.Objekttyp.MISCHWASSERBAUWERK;
                        mischtyp = MischwasserbauwerktypKind.RUE;
                    }
                    // Ordinary structures dispatch on the object kind. For MISCHWASSERBAUWERK, MWB
                    // dispatches again on mischtyp and converts basin kinds to their
                    // side-connected variants when anordnung is "N".
                    if (nachfTrennbauwerk == false)
                    {
                        switch (typ)
                        {
                            case KosimObjekt.Objekttyp.MISCHWASSERBAUWERK:
                                // anordnung is passed on only here; MWB uses it to switch basin
                                // kinds to their side-connected variants.
                                MWB(momentManager, manager, elementBWK, mischtyp, anordnung, momKL);
                                break;
                            case KosimObjekt.Objekttyp.VERZWEIGUNG:
                                VER(momentManager, manager, elementBWK, momKL);
                                break;
                            case KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN:
                                RRB(momentManager, manager, elementBWK, momKL);
                                break;
                            case KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG:
                                RWB(momentManager, manager, elementBWK, momKL);
                                break;
                        }
                    }
                    else
                    {
                        // Durch Trennbauwerk getrennt: Fiktives Fangbecken für den Hauptstrang
                        FiktivesFangbecken(momentManager, manager, elementBWK, momKL);
                    }
                }
            }

            // Bauwerke, die für Trennbauwerk im Hauptstrang gejoint werden müssen
            foreach (string Trennbauwerk in nachfolger)
            {
                // The join pass needs the rows created above, so it runs after the loop. For each
                // queued branch name it looks up the B-named and the V-named Mischwasserbauwerk
                // rows with the same suffix, comparing the first letter case-sensitively.
                // SingleOrDefault throws if either name occurs twice in that table. The V-named
                // row is the fictitious catch tank built for the branch, not a Verzweigung row.
                var sqlBecken = (from becken in manager.dsKosimInventory.Mischwasserbauwerk
                                 where becken.Bezeichnung != "" && becken.Bezeichnung[0] == 'B' &&
                                 becken.Bezeichnung.Substring(1) == Trennbauwerk.Substring(1)
                                 select becken).SingleOrDefault();

                var sqlVerzweigung = (from becken in manager.dsKosimInventory.Mischwasserbauwerk
                                      where becken.Bezeichnung != "" && becken.Bezeichnung[0] == 'V' &&
                                      becken.Bezeichnung.Substring(1) == Trennbauwerk.Substring(1)
                                      select becken).SingleOrDefault();

                // If either row is missing, the name is skipped without a message. This happens,
                // for example, when the partner was filtered out, or when it is a BFB and was
                // therefore built as a Regenwasserbehandlung row.
                if ((sqlBecken != null) && (sqlVerzweigung != null))
                {
                    // A characteristic-curve control is created for the B tank and marked as
                    // driven by the fictitious tank's id. The B row then points to that control.
                    int idBWS = BauwerkSteuerung.Create(ref manager, sqlBecken.id, BauwerkSteuerungKind.Kennlinie, 0);
                    BauwerkSteuerung.Get(ref manager, idBWS).IDGesteuertDurch = sqlVerzweigung.id;
                    sqlBecken.IDBauwerkSteuerung = idBWS;

                    sqlBecken.TypDrosselabfluss = 2; // 0 = Drossel auf definiert, 1 = Heberablauf, 2 = Krümmerablauf

                    // Drosselschieber auf
                    double MaxQbuVRUE = Math.Max(Kennlinie.GetYMax(ref manager, sqlVerzweigung.id, KennlinienartKind.Drossel), sqlVerzweigung.DrosselleistungKonstant);

                    // The reference flow MaxQbuVRUE is the larger of the fictitious tank's
                    // throttle-curve maximum and its constant throttle output, so a tank given
                    // only a constant output still yields a usable scale. The points go onto the
                    // curve that GetID returns for the B tank's throttle.
                    int idKennlinieBecken = Kennlinie.GetID(ref manager, sqlBecken.id, KennlinienartKind.Drossel);
                    // The points fall from the full reference flow to zero as x rises. Each x is
                    // 4·(1 − (1 − k)²), with k stepping by 0.1: k = 0.1 gives 0.76 and k = 0.2
                    // gives 1.44. With a reference of 200, the curve runs (0, 200), (0.76, 180),
                    // (1.44, 160) and so on down to (4.0, 0).
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 0, 1 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 0.76, 0.90 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 1.44, 0.80 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 2.04, 0.70 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 2.56, 0.60 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 3.00, 0.50 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 3.36, 0.40 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 3.64, 0.30 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 3.84, 0.20 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 3.96, 0.10 * MaxQbuVRUE);
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 4.00, 0 * MaxQbuVRUE);
                    // The closing point one step beyond 4.0 keeps the final x strictly larger than
                    // the one before and holds the flow at 0.
                    KennlinieElement.Create(ref manager, idKennlinieBecken, 4.001, 0 * MaxQbuVRUE);
                    // Max = Drosselschieber ganz zu

                }
            }
        }


        /// <summary>
        /// Mischwasserbauwerk erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="mtyp">MischwasserbauwerkKind</param>
        /// <param name="anordnung">Anordnung im Hauptschluss</param>
        /// <param name="mkl">Kennlinien</param>
        public static void MWB(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item,
            MischwasserbauwerktypKind mtyp, string anordnung, MomentKennlinie mkl)
        {
            if (anordnung == "N") // nebengeschlossen wird in Kosim nicht unterstützt (langsamer Stauraumkanal mit Grenzdrossel)
            {
                // Only the two basin kinds have side-connected variants: DBH becomes DBN and FBH
                // becomes FBN. Overflow and storage-channel kinds keep their kind whatever the
                // arrangement.
                if (mtyp == MischwasserbauwerktypKind.DBH)
                {
                    mtyp = MischwasserbauwerktypKind.DBN;
                }
                else if (mtyp == MischwasserbauwerktypKind.FBH)
                {
                    mtyp = MischwasserbauwerktypKind.FBN;
                }
            }

            // The row is created before its name is known. If the source name is null, SetTo
            // supplies "***" and records it as an assumed value, and that placeholder then serves
            // as the key for the description and the id registration.
            int idMWB = Mischwasserbauwerk.Create(ref manager, DatenKind.Kosimdaten);
            KosimInventory.MischwasserbauwerkRow rowMWB = Mischwasserbauwerk.Get(ref manager, idMWB);

            rowMWB.Bezeichnung = !item.IsbezNull() ? item.bez : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "Bezeichnung", "***", ProtoWert.gesetzt_auf);
            rowMWB.Beschreibung = momentManager.GetElementBeschreibung(rowMWB.Bezeichnung);

            // Registering the name with its new id and kind lets the network logic find this
            // structure later. This call must follow the name assignment, because the name is the
            // key.
            momentManager.Moment8Logik.SetIdUndTyp(rowMWB.Bezeichnung, idMWB, KosimObjekt.Objekttyp.MISCHWASSERBAUWERK);
            rowMWB.mischwasserbauwerktyp = (int)mtyp;
            rowMWB.BeckenOffen = false;

            // Absetzwirkung ist optional voreingestellt
            string asklChar = item.IsasklNull() ? "" : item.askl;
            // Settling applies only for the four lower-case codes s, m, g and h. An upper-case
            // letter or any other code leaves absetzwirkung false, and the row then gets no
            // settling coefficients.
            bool absetzwirkung = false;
            // s -> SCHLECHT, m -> MITTEL, g -> GUT, h -> HOCH
            if ((asklChar == "s") || (asklChar == "m") || (asklChar == "g") || (asklChar == "h"))
            {
                absetzwirkung = true;
            }

            if (absetzwirkung == true)
            {
                // set Absetzwirkungskoeffizienten
                int idSBW = StoffparameterSBW.GetIDByIDObjekt(ref manager, idMWB, TypStoffparameterSonderbauwerkKind.Absetzwirkung);
                // For each pollutant, the Kosim id is mapped to its Moment pollutant. That
                // pollutant's coefficient for the chosen class is converted to int and written
                // into the structure's settling parameter set, which GetIDByIDObjekt looks up.
                for (int idx = 0; idx < Stoffgroessen.Count(ref manager); idx++)
                {
                    // GetID counts pollutant positions from 1, hence idx + 1.
                    int id = Stoffgroessen.GetID(ref manager, idx + 1);
                    ImportMoment8Manager.MomentStoff momentStoff = momentManager.MomentStoffe.MomentStoffByKosimId(id);
                    int wert = 0;
                    switch (asklChar)
                    {
                        // Kategorien, die vom DataSet vorgegeben werden
                        case "s":
                            wert = (int)momentStoff.absetzwirkungSchlecht;
                            break;
                        case "m":
                            wert = (int)momentStoff.absetzwirkungMittel;
                            break;
                        case "g":
                            wert = (int)momentStoff.absetzwirkungGut;
                            break;
                        case "h":
                            wert = (int)momentStoff.absetzwirkungHoch;
                            break;
                    }
                    // Each pollutant gets exactly one Update. wert would stay 0 only if no case
                    // matched, and the outer test rules that out.
                    StoffparameterSBWElement.Update(ref manager, idSBW, id, wert);
                }

                // The flag is set only after all coefficients are written, so an exception thrown
                // in the loop leaves it unset.
                rowMWB.AbsetzwirkungBeruecksichtigen = true;
            }

            // Both variants of each kind share a builder; only the storage-channel builder reads
            // the kind back from the row. Kinds not listed here get no further setup.
            switch (mtyp)
            {
                default:
                    break;
                case MischwasserbauwerktypKind.DBH:
                    Durchlaufbecken(momentManager, manager, item, rowMWB, mkl);
                    break;
                case MischwasserbauwerktypKind.DBN:
                    Durchlaufbecken(momentManager, manager, item, rowMWB, mkl);
                    break;
                case MischwasserbauwerktypKind.SKUE:
                    Stauraumkanaele(momentManager, manager, item, rowMWB, mkl);
                    break;
                case MischwasserbauwerktypKind.SKOE:
                    Stauraumkanaele(momentManager, manager, item, rowMWB, mkl);
                    break;
                case MischwasserbauwerktypKind.FBH:
                    Fangbecken(momentManager, manager, item, rowMWB, mkl);
                    break;
                case MischwasserbauwerktypKind.FBN:
                    Fangbecken(momentManager, manager, item, rowMWB, mkl);
                    break;
                case MischwasserbauwerktypKind.RUE:
                    RUE(momentManager, manager, item, rowMWB, mkl);
                    break;
            }
        }



        /// <summary>
        /// Fiktives Fangbecken erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        private static void FiktivesFangbecken(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, MomentKennlinie mkl)
        {
            // Builds the catch tank that stands in for a branch whose partner is side-connected.
            // The tank is always a closed FBH with a fixed description, and the join pass in BWK
            // later finds it by the branch's V name.
            int idMWB = Mischwasserbauwerk.Create(ref manager, DatenKind.Kosimdaten);
            KosimInventory.MischwasserbauwerkRow rowMWB = Mischwasserbauwerk.Get(ref manager, idMWB);

            // Naming and registration follow MWB, so the join pass can find this row by the branch
            // name in the Mischwasserbauwerk table.
            rowMWB.Bezeichnung = !item.IsbezNull() ? item.bez : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "Bezeichnung", "***", ProtoWert.gesetzt_auf);
            rowMWB.Beschreibung = string.Format("Fiktives Fangbecken");

            momentManager.Moment8Logik.SetIdUndTyp(rowMWB.Bezeichnung, idMWB, KosimObjekt.Objekttyp.MISCHWASSERBAUWERK);
            rowMWB.mischwasserbauwerktyp = (int)MischwasserbauwerktypKind.FBH;
            rowMWB.BeckenOffen = false;
            // Overflow sill length and weir coefficient come from the row's first weir fields when
            // present, otherwise from the logged defaults 40.0 and 0.8. A missing sill height
            // becomes 0.
            rowMWB.LaengeSchwelleBeckenueberlauf = !item.Isluebwk_1Null() ? item.luebwk_1 : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "LaengeSchwelleBÜ", 40.0, ProtoWert.gesetzt_auf);
            rowMWB.SchwelleBeckenueberlauf = !item.Issuebwk_1Null() ? item.suebwk_1 : 0.0F;
            rowMWB.UeberfallbeiwertBeckenueberlauf = !item.Ismuebwk_1Null() ? item.muebwk_1 : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "UeberfallbeiwertBÜ", 0.8, ProtoWert.gesetzt_auf);


            int idKennlinieDrosselAB = 0, idKennlinieVolumen = 0, idKennlinieBue = 0;

            // Kennlinien erzeugen
            double h0 = mkl.berKL.Length > 0 ? mkl.berKL[0].h : 0.0; // Minimalwasserstand (für offsets in x0), erst ab RÜ ist h0 > 0 ungleich 0
            // h0 is the first curve height, and each x-value is written relative to it: a table
            // running from 102.3 to 104.3 becomes x from 0 to 2.0. hDiff starts at 0 and
            // afterwards holds the last written x for the monotonic check.
            double h_prev = h0;
            double hDiff = mkl.berKL.Length > 0 ? mkl.berKL[0].h - h0 : 0.0;
            // When KueAlsBue is set, the clear-overflow column feeds the basin-overflow curve
            // instead of the basin-overflow column. With an empty table the flag is forced to
            // false.
            bool isKUebAlsBU = mkl.berKL.Length > 0 && mkl.KueAlsBue;   // Klarüberlauf als Beckenüberlauf ?  

            if (mkl.berKL.Length > 0)
            {
                if (mkl.berKL.Length == 1)
                {
                    // Mindestens ein Punkt auf der Volumenkennlinie, um als Bauwerk erkannt zu werden ??
                    rowMWB.TypDrosselabfluss = 0;        // Drossel auf definiert
                    rowMWB.Drosselbeiwert = 0.7;       // Kfactor could alternatively beachted
                    // A single point gives a defined throttle with diameter
                    // sqrt(Qd/1000)/2.2069·1000, rounded to 3 places. For example, Qd = 100 gives
                    // sqrt(0.1) = 0.31623, divided by 2.2069 is 0.14329, and times 1000 is
                    // 143.291. The coefficient 0.7 set above is overwritten later by the logged
                    // default.
                    var drosselDiam = Math.Sqrt(mkl.Qd / 1000.0) / 2.2069 * 1000.0;
                    rowMWB.DurchmesserDrossel = Math.Round(drosselDiam, 3);
                    rowMWB.DrosselleistungKonstant = mkl.Qd;
                    // The flag marks the curve created next as user-defined, alongside the
                    // constant output and the diameter.
                    rowMWB.DrosselkennlinieBenDef = true;

                    idKennlinieDrosselAB = Kennlinie.Create(ref manager, rowMWB.id, KennlinienartKind.Drossel);

                    // This curve rises, unlike the join curve in BWK. It uses the same x-values
                    // from 0.76 to 4.0, carrying 10 % to 100 % of Qd, and the extra point at 4.001
                    // keeps x strictly rising.
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 0.0, 0 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 0.76, 0.10 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 1.44, 0.20 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 2.04, 0.30 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 2.56, 0.40 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 3.00, 0.50 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 3.36, 0.60 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 3.64, 0.70 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 3.84, 0.80 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 3.96, 0.90 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 4.00, 1 * mkl.Qd);
                    KennlinieElement.Create(ref manager, idKennlinieDrosselAB, 4.001, 1 * mkl.Qd);

                }
                else
                {
                    // With several points, the throttle and basin-overflow curves are filled from
                    // the table. No volume curve is built here, except for the single named
                    // structure further down.
                    rowMWB.DrosselkennlinieBenDef = true;
                    rowMWB.BeckenueberlaufkennlinieBenDef = true;

                    idKennlinieDrosselAB = Kennlinie.Create(ref manager, rowMWB.id, KennlinienartKind.Drossel);
                    idKennlinieBue = Kennlinie.Create(ref manager, rowMWB.id, KennlinienartKind.Beckenueberlauf);
                    for (int ii = 0; ii < mkl.berKL.Length; ii++)
                    {
                        h_prev = mkl.berKL[ii].h - h0;
                        // A height not above the previous x is raised to its own offset height
                        // plus monotonieDiff, and a message is logged. For example, heights 1.0,
                        // 1.5, 1.5 with h0 = 1.0 give x = 0, 0.5, 0.501. The raised value is based
                        // on the point's own height, not on the previous x as in the other
                        // builders.
                        if ((ii > 0) && (hDiff >= h_prev))
                        {   // Monotonieprüfung
                            h_prev = mkl.berKL[ii].h + monotonieDiff - h0;
                            momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "Kennlinien / Wasserstand", "Wert 1 leicht erhöht (Monotonie, streng)");
                        }
                        KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev, mkl.berKL[ii].Qd); // Drossel                        
                        // Q_d is the basin-overflow value, taken from the clear or the basin
                        // column according to isKUebAlsBU. Both curves use the same x for each
                        // point.
                        double Q_d = isKUebAlsBU ? mkl.berKL[ii].Qku : mkl.berKL[ii].Qbu;
                        KennlinieElement.Create(ref manager, idKennlinieBue, h_prev, Q_d); // Beckenüberlauf = 0
                        hDiff = h_prev;
                    }
                }
            }

            // Sonderregeln fuer Donnerschweer Straße -> Im Plan wurde das Volumen auf 250 gesetzt, in der Moment-Basis steht viel weniger
            if (rowMWB.Bezeichnung == "V10532e00")
            {
                // VolumenKennlinie, so dass FBS ermittelt werden kann
                rowMWB.VolumenkennlinieBenDef = true;
                // For this one name only, a volume curve is built. It stays at zero up to 3.98 and
                // reaches the parsed basin-plus-channel volume at 4.0, which is the depth set
                // below.
                idKennlinieVolumen = Kennlinie.Create(ref manager, rowMWB.id, KennlinienartKind.Volumen);
                KennlinieElement.Create(ref manager, idKennlinieVolumen, 0.0, 0.0);
                KennlinieElement.Create(ref manager, idKennlinieVolumen, 3.98, 0.0);
                KennlinieElement.Create(ref manager, idKennlinieVolumen, 4.0, mkl.Vbek + mkl.VKan);
            }

            // Depth, length, breadth and throttle coefficient are always set from logged defaults;
            // the coefficient overwrites the 0.7 set on the single-point path.
            rowMWB.Tiefe = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "Tiefe", 4.0, ProtoWert.gesetzt_auf);

            rowMWB.Laenge = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "Länge", 0.5, ProtoWert.gesetzt_auf);
            rowMWB.Breite = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "Breite", 0.5, ProtoWert.gesetzt_auf);
            rowMWB.Drosselbeiwert = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, rowMWB.Bezeichnung, "Drosselbeiwert", 0.7, ProtoWert.gesetzt_auf);

            // The box volume is built from those defaults, for example 0.5 × 0.5 × 4.0 = 1.0.
            rowMWB.Volumen = rowMWB.Laenge * rowMWB.Breite * rowMWB.Tiefe;
            // With a multi-point curve the throttle output, and the volume where a volume curve
            // was built above, are taken from the curve maxima; otherwise the box volume stays.
            if (mkl.berKL.Length > 1)
            {
                if (idKennlinieVolumen > 0)
                    rowMWB.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);    // Suche maximalen y-Wert der Volumenkennlinie
                // The join pass in BWK scales the partner's controlled throttle by the larger of
                // this constant and the throttle-curve maximum, so both values matter.
                rowMWB.DrosselleistungKonstant = Kennlinie.GetYMax(ref manager, idKennlinieDrosselAB, KennlinienartKind.Drossel);
            }
        }


        /// <summary>
        /// Fangbecken erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="row">Objekt MischwasserbauwerkRow</param>
        /// <param name="mkl">Kennlinien</param>
        private static void Fangbecken(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, KosimInventory.MischwasserbauwerkRow row, MomentKennlinie mkl)
        {
            // Any exception ends this tank's setup and is written to the import log. The row keeps
            // whatever was set before the failure.
            try
            {
                // Sill length and weir coefficient take the row's first weir fields, or the logged
                // defaults 40.0 and 0.8. A missing sill height becomes 0.
                row.LaengeSchwelleBeckenueberlauf = !item.Isluebwk_1Null() ? item.luebwk_1 : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "LaengeSchwelleBÜ", 40.0, ProtoWert.gesetzt_auf);
                row.SchwelleBeckenueberlauf = !item.Issuebwk_1Null() ? item.suebwk_1 : 0.0f;
                row.UeberfallbeiwertBeckenueberlauf = !item.Ismuebwk_1Null() ? item.muebwk_1 : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "UeberfallbeiwertBÜ", 0.8, ProtoWert.gesetzt_auf);

                // Each curve id stays 0 until its curve is created. The multi-point path creates
                // all three curves; the single-point path creates only the overflow curve.
                int idKennlinieDrosselAB = 0, idKennlinieVolumen = 0, idKennlinieBue = 0;

                // Kennlinien erzeugen
                double h0 = mkl.berKL.Length > 0 ? mkl.berKL[0].h : 0.0; // Minimalwasserstand (für offsets in x0), erst ab RÜ ist h0 > 0 ungleich 0
                double h_prev = h0;
                double hDiff = mkl.berKL.Length > 0 ? mkl.berKL[0].h - h0 : 0.0;
                bool isKUebAlsBU = mkl.berKL.Length > 0 && mkl.KueAlsBue;   // Klarüberlauf als Beckenüberlauf ?  

                if (mkl.berKL.Length > 1)
                {
                    // With several points, the depth is the span of the table heights; for
                    // example, 101.0 to 104.5 gives 3.5. Otherwise the logged default 2.0 is used.
                    // Depth is set before the curves because the single-point overflow curve is
                    // placed at it.
                    row.Tiefe = mkl.berKL[mkl.berKL.Length - 1].h - mkl.berKL[0].h;
                }
                else
                {
                    row.Tiefe = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Tiefe", 2.0, ProtoWert.gesetzt_auf);
                }

                if (mkl.berKL.Length > 0)
                {
                    // This only warns when the basin overflow already has flow at the lowest
                    // height; the curves are still built unchanged.
                    if (mkl.berKL[0].Qbu > 0)
                    {
                        momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Kennlinien / Klärüberlauf", "Überlauf springt schon bei Wasserstand 0 an");
                    }

                    if (mkl.berKL.Length == 1)
                    {
                        // Abfluss in Beckenüberlaufkennlinie abhängig von KUebAlsBU
                        var q_bu = isKUebAlsBU ? mkl.berKL[0].Qku : mkl.berKL[0].Qbu;
                        if (q_bu < 1e-05) q_bu = 99999;      // Ues wird nicht gemeldet -> Q=0.0 in Kosim als unlimitiert behandelt

                        // Mindestens ein Punkt auf der Volumenkennlinie, um als Bauwerk erkannt zu werden ??
                        row.DrosselleistungKonstant = mkl.Qd;
                        row.Volumen = mkl.Vbek + mkl.VKan;

                        row.BeckenueberlaufkennlinieBenDef = true;

                        idKennlinieBue = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Beckenueberlauf);
                        // The single-point overflow curve is zero up to the depth and jumps to
                        // q_bu just above it. Depth 2.0 with q_bu 0 gives (0, 0), (2.0, 0),
                        // (2.001, 99999). Throttle and volume stay constants taken from the parsed
                        // totals.
                        KennlinieElement.Create(ref manager, idKennlinieBue, 0.0, 0.0);
                        KennlinieElement.Create(ref manager, idKennlinieBue, row.Tiefe, 0);
                        KennlinieElement.Create(ref manager, idKennlinieBue, row.Tiefe + monotonieDiff, q_bu);
                    }
                    else
                    {
                        double ab = 0, vol = 0, Q_bu = 0;

                        row.DrosselkennlinieBenDef = true;
                        row.VolumenkennlinieBenDef = true;
                        row.BeckenueberlaufkennlinieBenDef = true;

                        idKennlinieDrosselAB = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Drossel);
                        idKennlinieVolumen = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Volumen);
                        idKennlinieBue = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Beckenueberlauf);  // qAddPCSWMM, Q_u

                        for (int ii = 0; ii < mkl.berKL.Length; ii++)
                        {
                            h_prev = mkl.berKL[ii].h - h0;
                            // A repeated height is lifted to the previous x plus monotonieDiff, so
                            // heights 1.0, 1.5, 1.5, 1.5 with h0 = 1.0 give x = 0, 0.5, 0.501,
                            // 0.502. All three curves share the same x for each point.
                            if ((ii > 0) && (hDiff >= h_prev))
                            {   // Monotonieprüfung
                                h_prev = hDiff + monotonieDiff;
                                momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Kennlinien / Wasserstand", "Wert 1 leicht erhöht (Monotonie, streng)");
                            }

                            // ab, vol and Q_bu keep the last row's values after the loop, and
                            // those values feed the closing points.
                            ab = mkl.berKL[ii].Qd;
                            vol = mkl.berKL[ii].Vbek + mkl.berKL[ii].VKan;
                            Q_bu = isKUebAlsBU ? mkl.berKL[ii].Qku : mkl.berKL[ii].Qbu;

                            KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev, ab);    // Drossel, Gesamtabfluss
                            KennlinieElement.Create(ref manager, idKennlinieVolumen, h_prev, vol);      // Volumen
                            KennlinieElement.Create(ref manager, idKennlinieBue, h_prev, Q_bu);         // Beckenüberlauf
                            hDiff = h_prev;
                        }

                        // Letzter Punkt jeder Kennlinie (DarfFehlen mit relevant ?)
                        KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev + monotonieDiff, ab);
                        // Each curve gets a closing point one step beyond the last x that repeats
                        // the last y. A last x of 3.5, for example, adds 3.501 with the same
                        // throttle, volume and overflow values.
                        KennlinieElement.Create(ref manager, idKennlinieVolumen, h_prev + monotonieDiff, vol);
                        KennlinieElement.Create(ref manager, idKennlinieBue, h_prev + monotonieDiff, Q_bu);

                        // Volume must be set before the footprint below, because the footprint
                        // divides it by depth.
                        row.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);    // Suche maximalen y-Wert der Volumenkennlinie
                    }
                }

                double laenge_breite = 0.0;
                if (row.Tiefe > 0.0) // Muss 0 werden, falls es noch mehr Fangbecken mit Tiefe == 0.0 gibt!
                {
                    // The footprint is a square matching volume and depth, with side
                    // sqrt(Volumen/Tiefe); for example, 200 / 2.0 gives a side of 10.0. A depth of
                    // 0 skips the division and leaves the side at 0.
                    laenge_breite = Math.Sqrt(row.Volumen / row.Tiefe);
                    laenge_breite = Math.Round(laenge_breite, 3);  // 3 Nachkommastellen
                }
                // Length and breadth are equal and are recorded as computed values.
                row.Laenge = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Länge", Math.Round(laenge_breite, 3), ProtoWert.berechnet);
                row.Breite = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Breite", row.Laenge, ProtoWert.berechnet);

                // Suche maximalen y-Wert aller definierten Kennlinien
                if (mkl.berKL.Length > 1)
                {
                    // These maxima are read again after the footprint is set. Both curve ids are
                    // valid here, because the multi-point path created both curves.
                    row.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);
                    row.DrosselleistungKonstant = Kennlinie.GetYMax(ref manager, idKennlinieDrosselAB, KennlinienartKind.Drossel);
                }

                if (row.Bezeichnung == "B11402RRB")
                {
                    // BO-RRB/MWB soll auf Drossel 7.3m³/s eingestellt bleiben, wie im Plan, jetzt in Kosim durch StPEP wieder angesteuert
                    row.DrosselkennlinieBenDef = false;
                    // For this one name the throttle curve is switched off, and the constant
                    // output and throttle type are set to 0. This runs after everything above, so
                    // these values win; the curve points created earlier remain.
                    row.DrosselleistungKonstant = 0;
                    row.TypDrosselabfluss = 0;
                }
            }
            catch (Exception ex)
            { momentManager.stream.WriteLine(" ** Bauwerk {0} -> {1}", row.Bezeichnung, ex.Message); }
        }


        /// <summary>
        /// Durchlaufbecken / Zulaufpumpwerk
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="row">Objekt MischwasserbauwerkRow</param>
        /// <param name="mkl">Kennlinien</param>
        private static void Durchlaufbecken(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, KosimInventory.MischwasserbauwerkRow row, MomentKennlinie mkl)
        {
            try
            {
                // The basin overflow always gets the logged defaults 40.0 and 0.8, regardless of
                // the row. Only the clear overflow reads the second weir fields, with defaults
                // 40.0 and 0.5. A missing sill height becomes 0.
                row.LaengeSchwelleBeckenueberlauf = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "LaengeSchwelleBÜ", 40.0, ProtoWert.gesetzt_auf);
                row.LaengeSchwelleKlaerueberlauf = !item.Isluebwk_2Null() ? item.luebwk_2 : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "LaengeSchwelleKÜ", 40.0, ProtoWert.gesetzt_auf);
                row.SchwelleBeckenueberlauf = !item.Issuebwk_1Null() ? item.suebwk_1 : 0.0f;
                row.SchwelleKlaerueberlauf = !item.Issuebwk_2Null() ? item.suebwk_2 : 0.0f;
                row.UeberfallbeiwertBeckenueberlauf = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "UeberfallbeiwertBÜ", 0.8, ProtoWert.gesetzt_auf);
                row.UeberfallbeiwertKlaerueberlauf = !item.Ismuebwk_2Null() ? item.muebwk_2 : momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "UeberfallbeiwertKÜ", 0.5, ProtoWert.gesetzt_auf);

                int idKennlinieDrosselAB = 0, idKennlinieVolumen = 0, idKennlinieKue = 0;

                // Kennlinien erzeugen
                double h0 = mkl.berKL.Length > 0 ? mkl.berKL[0].h : 0.0; // Minimalwasserstand (für offsets in x0), erst ab RÜ ist h0 > 0 ungleich 0
                double h_prev = h0;
                double hDiff = mkl.berKL.Length > 0 ? mkl.berKL[0].h - h0 : 0.0;

                if (mkl.berKL.Length > 0)
                {
                    // This warning checks the clear-overflow column, whereas Fangbecken checks the
                    // basin-overflow column.
                    if (mkl.berKL[0].Qku > 0)
                    {
                        momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Kennlinien / Klärüberlauf", "Überlauf springt schon bei Wasserstand 0 an");
                    }

                    if (mkl.berKL.Length == 1)
                    {
                        // Mindestens ein Punkt auf der Volumenkennlinie, um als Bauwerk erkannt zu werden ??
                        row.DrosselleistungKonstant = mkl.Qd;
                        // With one point everything is constant: the throttle output, the volume
                        // as basin plus channel volume, and the maximum clear overflow with type
                        // 0.
                        row.Volumen = mkl.Vbek + mkl.VKan;
                        row.MaxAbflussKlaerueberlauf = mkl.Qku;
                        row.TypMaxAbflussKlaerueberlauf = 0;
                    }
                    else
                    {
                        double ab = 0, vol = 0, kue = 0;

                        // With several points, three curves share one x per point: throttle,
                        // volume and clear-overflow maximum. The loop and the closing points
                        // follow the same monotonic rule as in Fangbecken.
                        row.DrosselkennlinieBenDef = true;
                        row.VolumenkennlinieBenDef = true;
                        row.KlaerueberlaufkennlinieBenDef = true;

                        idKennlinieDrosselAB = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Drossel);
                        idKennlinieVolumen = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Volumen);
                        idKennlinieKue = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Klaerueberlauf);

                        for (int ii = 0; ii < mkl.berKL.Length; ii++)
                        {
                            h_prev = mkl.berKL[ii].h - h0;
                            if ((ii > 0) && (hDiff >= h_prev))
                            {   // Monotonieprüfung
                                h_prev = hDiff + monotonieDiff;
                                momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Kennlinien / Wasserstand", "Wert 1 leicht erhöht (Monotonie, streng)");
                            }

                            ab = mkl.berKL[ii].Qd;
                            vol = mkl.berKL[ii].Vbek + mkl.berKL[ii].VKan;
                            kue = mkl.berKL[ii].Qku;

                            KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev, ab);    // Drossel, Gesamtabfluss
                            KennlinieElement.Create(ref manager, idKennlinieVolumen, h_prev, vol);      // Volumen, erm. BÜ
                            KennlinieElement.Create(ref manager, idKennlinieKue, h_prev, kue);          // Maximalabfluss KÜ
                            hDiff = h_prev;
                        }

                        // Letzter Punkt jeder Kennlinie (DarfFehlen mit relevant ?)
                        KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev + monotonieDiff, ab);
                        KennlinieElement.Create(ref manager, idKennlinieVolumen, h_prev + monotonieDiff, vol);
                        KennlinieElement.Create(ref manager, idKennlinieKue, h_prev + monotonieDiff, kue);

                        // Volume must be set before the footprint, because the footprint divides
                        // it by depth.
                        row.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);    // Suche maximalen y-Wert der Volumenkennlinie
                    }
                }

                // Aus zu bewältigender Abflussleistung des Raumes muss Tiefe + Beckenvolumen ermittelt werden. Hier nehme ich volle Tiefe mit Restabfluss 0.2 an.
                double laenge_breite = 0;

                // Depth is the height span for multi-point tables and the default 2.0 otherwise.
                // It must be set before the division on the next steps.
                if (mkl.berKL.Length > 1)
                {
                    row.Tiefe = mkl.berKL[mkl.berKL.Length - 1].h - mkl.berKL[0].h;
                }
                else
                {
                    row.Tiefe = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Tiefe", 2.0, ProtoWert.gesetzt_auf);
                }

                // The side of the square footprint is sqrt(Volumen/Tiefe); for example, 50 / 2.0
                // gives 5.0. With an empty curve table, this method leaves Volumen as the new row
                // held it.
                laenge_breite = Math.Sqrt(row.Volumen / row.Tiefe);
                laenge_breite = Math.Round(laenge_breite, 3);  // 3 Nachkommastellen
                row.Laenge = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Länge", Math.Round(laenge_breite, 3), ProtoWert.berechnet);
                row.Breite = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Breite", row.Laenge, ProtoWert.berechnet);

                // Suche maximalen y-Wert aller definierten Kennlinien
                if (mkl.berKL.Length > 1)
                {
                    row.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);
                    row.DrosselleistungKonstant = Kennlinie.GetYMax(ref manager, idKennlinieDrosselAB, KennlinienartKind.Drossel);
                    // The clear-overflow maximum is taken from its curve and given type 0, the
                    // same as on the single-point path.
                    row.MaxAbflussKlaerueberlauf = Kennlinie.GetYMax(ref manager, idKennlinieKue, KennlinienartKind.Klaerueberlauf);
                    row.TypMaxAbflussKlaerueberlauf = 0;
                }
            }
            catch (Exception ex)
            { momentManager.stream.WriteLine(" ** Bauwerk {0} -> {1}", row.Bezeichnung, ex.Message); }
        }

        /// <summary>
        /// Rückhalteelement erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="row">Objekt MischwasserbauwerkRow</param>
        /// <param name="mkl">Kennlinien</param>
        private static void RUE(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, KosimInventory.MischwasserbauwerkRow row, MomentKennlinie mkl)
        {
            try
            {
                // An overflow gets only a separation-sharpness default and a throttle. No volume,
                // depth or overflow curves are set here.
                row.Trennschaerfe = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Trennschärfe", 1.0, ProtoWert.gesetzt_auf);

                // Kennlinien erzeugen
                double h0 = mkl.berKL.Length > 0 ? mkl.berKL[0].h : 0.0; // Minimalwasserstand (für offsets in x0), erst ab RÜ ist h0 > 0 ungleich 0
                // hDiff starts at 0 and, after the first point, holds the raw height of the
                // previous point.
                double hDiff = mkl.berKL.Length > 0 ? mkl.berKL[0].h - h0 : 0.0;

                if (mkl.berKL.Length > 0)
                {
                    if (mkl.berKL.Length == 1)
                    {
                        row.DrosselleistungKonstant = mkl.Qd;
                    }
                    else
                    {
                        row.DrosselkennlinieBenDef = true;
                        int idKennlinieDrosselAB = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Drossel);

                        for (int ii = 0; ii < mkl.berKL.Length; ii++)
                        {
                            // Here the raise writes into the parsed table itself, and hDiff keeps
                            // raw heights, so the test compares raw values. For example, raw
                            // heights 2.0, 2.5, 2.5 with h0 = 2.0 write x = 0, 0.5, 0.501. BWK
                            // builds a fresh MomentKennlinie for each row, so the change stays
                            // within this structure.
                            if ((ii > 0) && (hDiff >= mkl.berKL[ii].h))
                            {   // Monotonieprüfung
                                mkl.berKL[ii].h += monotonieDiff;   // h(index) muss gesetzt werden, nicht eine Kopie
                                momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Kennlinien / Wasserstand", "Wert 1 leicht erhöht (Monotonie, streng)");
                            }
                            // x is the raw height minus h0, read after any raise.
                            KennlinieElement.Create(ref manager, idKennlinieDrosselAB, mkl.berKL[ii].h - h0, mkl.berKL[ii].Qd); // Drossel                        
                            hDiff = mkl.berKL[ii].h;
                        }
                    }
                }
            }
            catch (Exception ex)
            { momentManager.stream.WriteLine(" ** Bauwerk {0} -> {1}", row.Bezeichnung, ex.Message); }
        }


        /// <summary>
        /// Stauraumkanal ohne Sonderregeln
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="row">Objekt MischwasserbauwerkRow</param>
        /// <param name="mkl">Kennlinien</param>
        private static void Stauraumkanaele(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, KosimInventory.MischwasserbauwerkRow row, MomentKennlinie mkl)
        {
            try
            {
                // Gefälle bestimmen, und Rechenstab in Modell
                if (item.Isl_rueNull() != true)
                {
                    // The slope is the difference of the two bottom heights over l_rue, times 10;
                    // for example, 10.5 and 10.3 over 50 give 0.2 / 50 × 10 = 0.04. A missing
                    // height counts as 0, and a length of 0 or less leaves Gefaelle unchanged.
                    double zb1 = !item.Iszbwk_1Null() ? item.zbwk_1 : 0.0f;
                    double zb2 = !item.Iszbwk_2Null() ? item.zbwk_2 : 0.0f;
                    double LRue = item.l_rue;                                           // Länge = l_rue

                    if (LRue > 0.0) row.Gefaelle = (zb1 - zb2) / LRue * 10.0;           // 10 ist Multiplikator Gefaelle in Slope in Swmm
                }

                // Kennlinien erzeugen
                int idKennlinieDrosselAB = 0, idKennlinieVolumen = 0, idKennlinieBue = 0, idKennlinieKue = 0;

                // Each curve id stays 0 until its curve is created. The single-point and
                // multi-point branches below create different sets of curves.
                double h0 = mkl.berKL.Length > 0 ? mkl.berKL[0].h : 0.0; // Minimalwasserstand (für offsets in x0), erst ab RÜ ist h0 > 0 ungleich 0
                double h_prev = h0;
                double hDiff = mkl.berKL.Length > 0 ? mkl.berKL[0].h - h0 : 0.0;
                // The swap flags apply per kind. An SKUE channel may fill its clear-overflow curve
                // from basin-overflow values, and an SKOE channel may fill its basin-overflow
                // curve from clear-overflow values. An empty table turns both flags off.
                bool isBUebAlsKU = (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE && mkl.berKL.Length > 0) ? mkl.BueAlsKue : false; // Beckenüberlauf als Klarüberlauf ?
                bool isKUebAlsBU = (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKOE && mkl.berKL.Length > 0) ? mkl.KueAlsBue : false;   // Klarüberlauf als Beckenüberlauf ?

                if (mkl.berKL.Length > 0)
                {
                    if (mkl.berKL.Length == 1)
                    {
                        // With one point, throttle and volume are constants. The overflow curve is
                        // built further down, once the profile height is known.
                        row.DrosselleistungKonstant = mkl.Qd;
                        row.Volumen = mkl.Vbek + mkl.VKan;
                    }
                    else
                    {
                        double ab = 0, vol = 0;

                        // With several points, the throttle and volume curves are built here. The
                        // overflow curve needs the profile size, so it follows later.
                        row.DrosselkennlinieBenDef = true;
                        row.VolumenkennlinieBenDef = true;

                        idKennlinieDrosselAB = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Drossel);
                        idKennlinieVolumen = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Volumen);

                        for (int ii = 0; ii < mkl.berKL.Length; ii++)
                        {
                            h_prev = mkl.berKL[ii].h - h0;
                            if ((ii > 0) && (hDiff >= h_prev))
                            {   // Monotonieprüfung
                                h_prev = hDiff + monotonieDiff;
                                momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Kennlinien / Wasserstand", "Wert 1 leicht erhöht (Monotonie, streng)");
                            }

                            ab = mkl.berKL[ii].Qd;
                            vol = mkl.berKL[ii].Vbek + mkl.berKL[ii].VKan;

                            KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev, ab);    // Drossel, Gesamtabfluss
                            KennlinieElement.Create(ref manager, idKennlinieVolumen, h_prev, vol);      // Volumen
                            hDiff = h_prev;
                        }

                        // Letzter Punkt jeder Kennlinie (DarfFehlen mit relevant ?)
                        KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev + monotonieDiff, ab);
                        KennlinieElement.Create(ref manager, idKennlinieVolumen, h_prev + monotonieDiff, vol);

                        row.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);    // Suche maximalen y-Wert der Volumenkennlinie
                    }
                }

                // Suche maximalen y-Wert aller definierten Kennlinien
                if (mkl.berKL.Length > 1)
                {
                    row.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);
                    row.DrosselleistungKonstant = Kennlinie.GetYMax(ref manager, idKennlinieDrosselAB, KennlinienartKind.Drossel);
                    row.MaxAbflussKlaerueberlauf = Kennlinie.GetYMax(ref manager, idKennlinieKue, KennlinienartKind.Klaerueberlauf);
                }

                // Rechteckkanal
                double laenge_breite = 0;

                // The channel is a square profile along the logged default length of 100. Its side
                // is sqrt(Volumen/length), rounded to 3 places and scaled by 1000: a volume of 50
                // gives sqrt(0.5) = 0.707, which becomes 707. That scaled value becomes both
                // profile height and width.
                row.Stauraumlaenge = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Stauraumlaenge", 100, ProtoWert.gesetzt_auf);   // ist normal 100
                laenge_breite = Math.Sqrt(row.Volumen / row.Stauraumlaenge); // Skript
                laenge_breite = Math.Round(laenge_breite, 3) * 1000.0;

                // The profile value is an int, so the scaled side is passed as a whole number.
                row.Profilhoehe = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Profilhoehe", (int)Math.Round(laenge_breite, 3), ProtoWert.berechnet);

                row.Profilbreite = momentManager.SetTo(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Profilbreite", row.Profilhoehe, ProtoWert.berechnet);

                // Suche maximalen y-Wert des Beckenüberlaufs
                if (mkl.berKL.Length > 0)
                {
                    if (mkl.berKL.Length == 1)
                    {
                        // With one point, the maximum clear overflow is a constant, and a
                        // three-point overflow curve is laid along the profile. The curve is zero
                        // up to 36 below the scaled height and reaches q_bu at the full height,
                        // both divided by 1000. A height of 707 gives (0, 0), (0.671, 0), (0.707,
                        // q_bu).
                        row.MaxAbflussKlaerueberlauf = mkl.Qku;

                        // Beckenüberlauf ist mindestens ein Punkt der BK gegeben (Wir setzen dann die Kennlinie auf Einstauhoehe Profilhoehe*1000, falls der Rand erst im Volllaufbereich angegeben wird.))
                        if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
                        {
                            // SKUE gets a clear-overflow curve; SKOE, and any other kind that
                            // reaches this point, gets a basin-overflow curve.
                            var q_bu = isBUebAlsKU ? mkl.berKL[0].Qbu : mkl.berKL[0].Qku;
                            if (q_bu < 1e-05) q_bu = 99999; // Ues wird nicht gemeldet -> Q=0.0 in Kosim als unlimitiert behandelt.

                            row.KlaerueberlaufkennlinieBenDef = true;
                            idKennlinieKue = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Klaerueberlauf);

                            KennlinieElement.Create(ref manager, idKennlinieKue, 0.0, 0.0);
                            KennlinieElement.Create(ref manager, idKennlinieKue, (laenge_breite - 36.0) / 1000, 0.0);
                            KennlinieElement.Create(ref manager, idKennlinieKue, laenge_breite / 1000, q_bu);
                        }
                        else
                        {
                            var q_bu = isKUebAlsBU ? mkl.berKL[0].Qku : mkl.berKL[0].Qbu;
                            if (q_bu < 1e-05) q_bu = 99999; // Ues wird nicht gemeldet -> Q=0.0 in Kosim als unlimitiert behandelt.

                            row.BeckenueberlaufkennlinieBenDef = true;
                            idKennlinieBue = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Beckenueberlauf);

                            KennlinieElement.Create(ref manager, idKennlinieBue, 0.0, 0.0);
                            KennlinieElement.Create(ref manager, idKennlinieBue, (laenge_breite - 36.0) / 1000, 0.0);
                            KennlinieElement.Create(ref manager, idKennlinieBue, laenge_breite / 1000, q_bu);
                        }
                    }
                    else
                    {
                        // Kennlinien erzeugen
                        if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
                        {
                            // With several points, only one overflow curve is built, chosen by
                            // kind as in the single-point case. It is filled from the table using
                            // the shared monotonic rule.
                            row.KlaerueberlaufkennlinieBenDef = true;
                            idKennlinieKue = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Klaerueberlauf);
                        }
                        else
                        {
                            row.BeckenueberlaufkennlinieBenDef = true;
                            idKennlinieBue = Kennlinie.Create(ref manager, row.id, KennlinienartKind.Beckenueberlauf);
                        }

                        // uw carries the last written overflow value out of the loop for the
                        // closing point.
                        double uw = 0;
                        for (int ii = 0; ii < mkl.berKL.Length; ii++)
                        {
                            h_prev = mkl.berKL[ii].h - h0;
                            if ((ii > 0) && (hDiff >= h_prev))
                            {   // Monotonieprüfung
                                h_prev = hDiff + monotonieDiff;
                                momentManager.Meldung(KosimObjekt.Objekttyp.MISCHWASSERBAUWERK, row.Bezeichnung, "Kennlinien / Wasserstand", "Wert 1 leicht erhöht (Monotonie, streng)");
                            }

                            if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
                            {   // UeberAlsBU
                                uw = isBUebAlsKU ? mkl.berKL[ii].Qbu : mkl.berKL[ii].Qku;
                                KennlinieElement.Create(ref manager, idKennlinieKue, h_prev, uw);      // Kennlinie Beckenüberlauf (als zweite Ausgangskennlinie)
                            }
                            else
                            {   // KueberAlsBU
                                uw = isKUebAlsBU ? mkl.berKL[ii].Qku : mkl.berKL[ii].Qbu;
                                KennlinieElement.Create(ref manager, idKennlinieBue, h_prev, uw);  // Kennlinie Beckenüberlauf (als zweite Ausgangskennlinie)
                            }
                            hDiff = h_prev;
                        }
                        // The closing point, one step beyond the last x, goes onto whichever curve
                        // the kind selected.
                        if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
                        {
                            KennlinieElement.Create(ref manager, idKennlinieKue, h_prev + monotonieDiff, uw);
                        }
                        else
                        {
                            KennlinieElement.Create(ref manager, idKennlinieBue, h_prev + monotonieDiff, uw);
                        }
                        // Letzter Punkt jeder Kennlinie (DarfFehlen mit relevant ?)
                    }
                }

                if (mkl.berKL.Length > 1)
                {
                    // This runs after the overflow curve above is built, so for SKUE the maximum
                    // comes from that curve.
                    row.MaxAbflussKlaerueberlauf = Kennlinie.GetYMax(ref manager, idKennlinieKue, KennlinienartKind.Klaerueberlauf);   // Suche maximalen y-Wert des Beckenüberlaufs
                }
            }
            catch (Exception ex)
            { momentManager.stream.WriteLine(" ** Bauwerk {0} -> {1}", row.Bezeichnung, ex.Message); }
        }

        /// <summary>
        /// Verzweigung erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="mkl">Kennlinien</param>
        public static void VER(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, MomentKennlinie mkl)
        {
            // A branch has only an outflow curve, whose x is the sum Qd + Qku and whose y is the
            // Qku share of that sum.
            int idVer = Verzweigung.Create(ref manager, DatenKind.Kosimdaten);
            KosimInventory.VerzweigungRow rowVer = Verzweigung.Get(ref manager, idVer);

            rowVer.Bezeichnung = !item.IsbezNull() ? item.bez : momentManager.SetTo(KosimObjekt.Objekttyp.VERZWEIGUNG, rowVer.Bezeichnung, "Bezeichnung", "***", ProtoWert.gesetzt_auf);
            rowVer.Beschreibung = momentManager.GetElementBeschreibung(rowVer.Bezeichnung);

            momentManager.Moment8Logik.SetIdUndTyp(rowVer.Bezeichnung, idVer, KosimObjekt.Objekttyp.VERZWEIGUNG);

            // Kennlinie erzeugen
            double ab = mkl.Qd + mkl.Qku;

            // ab starts from the parsed totals Qd + Qku, not from the first table point, and
            // serves as the reference for the first check.
            if (mkl.berKL.Length > 0)
            {
                if (mkl.berKL.Length == 1)
                {
                    rowVer.AblaufkennlinieBenDef = true;

                    int idKennlinieAb = Kennlinie.Create(ref manager, rowVer.id, KennlinienartKind.Ablauf);
                    // One point gives a four-point curve: y is 0 up to the point's total, 10 more
                    // at x gives y = 10, and a far point sits at x = 99999. For example, Qd 50 and
                    // Qku 0 give (0, 0), (50, 0), (60, 10), (99999, 99949). The method returns
                    // early, so the multi-point branch does not run.
                    KennlinieElement.Create(ref manager, idKennlinieAb, 0.0, 0.0);
                    KennlinieElement.Create(ref manager, idKennlinieAb, mkl.berKL[0].Qd + mkl.berKL[0].Qku, 0.00);
                    KennlinieElement.Create(ref manager, idKennlinieAb, mkl.berKL[0].Qd + mkl.berKL[0].Qku + 10.00, 10.00);
                    KennlinieElement.Create(ref manager, idKennlinieAb, 99999, 99999 - mkl.berKL[0].Qd + mkl.berKL[0].Qku);
                    return;
                }

                rowVer.AblaufkennlinieBenDef = true;

                int idKennlinieAB = Kennlinie.Create(ref manager, rowVer.id, KennlinienartKind.Ablauf);
                // A multi-point curve starts at (0, 0) and then adds one point per table row, with
                // x = Qd + Qku and y = Qku.
                KennlinieElement.Create(ref manager, idKennlinieAB, 0, 0);

                for (int ii = 0; ii < mkl.berKL.Length; ii++)
                {   // ii==0 erhaelt den Index des zweiten Bauwerks
                    // When a row's total is not below the previous total, its Qd is raised in the
                    // parsed table by monotonieDiff before the point is written, and a message is
                    // logged. ab then takes the total as written.
                    if ((ii > 0) && (ab <= mkl.berKL[ii].Qd + mkl.berKL[ii].Qku))
                    {   // begrenze max. Abfluss aus Verzweigung (sowohl Drossel als auch Qbu_max), muss monoton fallen (x = max Abfluss links)
                        mkl.berKL[ii].Qd += monotonieDiff;
                        momentManager.Meldung(KosimObjekt.Objekttyp.VERZWEIGUNG, rowVer.Bezeichnung, "Abflusskennlinie", "Wert 1 leicht erhöht (Monotonie, streng)");
                    }

                    KennlinieElement.Create(ref manager, idKennlinieAB, mkl.berKL[ii].Qd + mkl.berKL[ii].Qku, mkl.berKL[ii].Qku);
                    ab = mkl.berKL[ii].Qd + mkl.berKL[ii].Qku;
                }


            }
        }

        /// <summary>
        /// Regenrückhaltebecken erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="mkl">Kennlinien</param>
        public static void RRB(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, MomentKennlinie mkl)
        {
            // Creates the row, names it ("***" if the name is missing), describes it, then
            // registers its id and kind under that name, in the same order as the other builders.
            int idRRB = Regenrueckhaltebecken.Create(ref manager, DatenKind.Kosimdaten);
            KosimInventory.RegenrueckhaltebeckenRow rowRRB = Regenrueckhaltebecken.Get(ref manager, idRRB);

            rowRRB.Bezeichnung = !item.IsbezNull() ? item.bez : momentManager.SetTo(KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, rowRRB.Bezeichnung, "Bezeichnung", "***", ProtoWert.gesetzt_auf);
            rowRRB.Beschreibung = momentManager.GetElementBeschreibung(rowRRB.Bezeichnung);

            momentManager.Moment8Logik.SetIdUndTyp(rowRRB.Bezeichnung, idRRB, KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN);

            // Overflow length and weir coefficient are always the logged defaults 20.0 and 0.8;
            // the row's weir fields are not read.
            rowRRB.LaengeSchwelleUe = momentManager.SetTo(KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, rowRRB.Bezeichnung, "LaengeSchwelleUe", 20.0, ProtoWert.gesetzt_auf);
            rowRRB.UeberfallbeiwertUe = momentManager.SetTo(KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, rowRRB.Bezeichnung, "UeberfallbeiwertUe", 0.8, ProtoWert.gesetzt_auf);

            int idKennlinieDrosselAB = 0, idKennlinieVolumen = 0;

            // Kennlinien erzeugen
            double h0 = mkl.berKL.Length > 0 ? mkl.berKL[0].h : 0.0; // Minimalwasserstand (für offsets in x0), erst ab RÜ ist h0 > 0 ungleich 0
            // h_prev and hDiff start at the first point, so the first row is written at x = 0
            // without a check.
            double h_prev = h0;
            double hDiff = mkl.berKL.Length > 0 ? mkl.berKL[0].h - h0 : 0.0;

            if (mkl.berKL.Length > 0)
            {
                if (mkl.berKL.Length == 1)
                {
                    // Mindestens ein Punkt auf der Volumenkennlinie, um als Bauwerk erkannt zu werden ??
                    rowRRB.DrosselleistungKonstantDrossel1 = mkl.Qd;
                    // With one point, only the first throttle's constant output and the volume
                    // (basin plus channel volume) are set.
                    rowRRB.Volumen = mkl.Vbek + mkl.VKan;
                }
                else
                {
                    // With several points, both throttle flags are set, and the throttle and
                    // volume curves are filled using the monotonic rule. Unlike the tank builders,
                    // no closing point is added.
                    rowRRB.DrosselkennlinieBenDef = true;
                    rowRRB.DrosselkennlinieBenDef1 = true;
                    rowRRB.VolumenkennlinieBenDef = true;

                    idKennlinieDrosselAB = Kennlinie.Create(ref manager, rowRRB.id, KennlinienartKind.Drossel);
                    idKennlinieVolumen = Kennlinie.Create(ref manager, rowRRB.id, KennlinienartKind.Volumen);

                    for (int ii = 0; ii < mkl.berKL.Length; ii++)
                    {
                        h_prev = mkl.berKL[ii].h - h0;
                        if ((ii > 0) && (hDiff >= h_prev))
                        {   // Monotonieprüfung
                            h_prev = hDiff + monotonieDiff;
                            momentManager.Meldung(KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, rowRRB.Bezeichnung, "Kennlinien / Wasserstand", "Wert 1 leicht erhöht (Monotonie, streng)");
                        }
                        KennlinieElement.Create(ref manager, idKennlinieDrosselAB, h_prev, mkl.berKL[ii].Qd);    // Drossel, Gesamtabfluss
                        KennlinieElement.Create(ref manager, idKennlinieVolumen, h_prev, mkl.berKL[ii].Vbek + mkl.berKL[ii].VKan);      // Volumen
                        hDiff = h_prev;
                    }
                    rowRRB.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);    // Suche maximalen y-Wert der Volumenkennlinie
                }
            }

            // Aus zu bewältigender Abflussleistung des Raumes muss Tiefe + Beckenvolumen ermittelt werden. Hier nehme ich volle Tiefe mit Restabfluss 0.2 an.
            double laenge_breite = 0;

            // Depth is always the logged default 2.0 here, even when a height table exists. The
            // square side is then sqrt(Volumen/2.0); for example, 72 gives 6.0.
            rowRRB.Tiefe = momentManager.SetTo(KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, rowRRB.Bezeichnung, "Tiefe", 2.0, ProtoWert.gesetzt_auf);

            laenge_breite = Math.Sqrt(rowRRB.Volumen / rowRRB.Tiefe);
            laenge_breite = Math.Round(laenge_breite, 3);  // 3 Nachkommastellen
            rowRRB.Laenge = momentManager.SetTo(KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, rowRRB.Bezeichnung, "Länge", Math.Round(laenge_breite, 3), ProtoWert.berechnet);
            rowRRB.Breite = momentManager.SetTo(KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, rowRRB.Bezeichnung, "Breite", rowRRB.Laenge, ProtoWert.berechnet);

            // Suche maximalen y-Wert aller definierten Kennlinien
            if (mkl.berKL.Length > 1)
            {
                // The maxima are read again after the footprint, and the throttle maximum goes to
                // the first throttle's constant output.
                rowRRB.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);
                rowRRB.DrosselleistungKonstantDrossel1 = Kennlinie.GetYMax(ref manager, idKennlinieDrosselAB, KennlinienartKind.Drossel);
            }

            // Initial water level and both permeability values are set to zero last, regardless of
            // the input.
            rowRRB.Anfangswasserstand = 0;
            rowRRB.KfWertBoeschung = 0;
            rowRRB.KfWertSohle = 0;
        }


        /// <summary>
        /// Regenwasserbehandlung erzeugen
        /// </summary>
        /// <param name="momentManager">Manager Importvorgang Moment -> Kosim</param>
        /// <param name="manager">Kosim Inventory Manager</param>
        /// <param name="item">Objekt aus DataSet Moment IMMI</param>
        /// <param name="mkl">Kennlinien</param>
        public static void RWB(ImportMoment8Manager momentManager, InventoryManager manager,
            Moment80DataSet.tbl_bwkRow item, MomentKennlinie mkl)
        {
            // Builds the treatment object used for BFB basins, with the same create, name,
            // describe and register order.
            int idRWB = Regenwasserbehandlung.Create(ref manager, DatenKind.Kosimdaten);
            KosimInventory.RegenwasserbehandlungRow rowRWB = Regenwasserbehandlung.Get(ref manager, idRWB);

            rowRWB.Bezeichnung = !item.IsbezNull() ? item.bez : momentManager.SetTo(KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG, rowRWB.Bezeichnung, "Bezeichnung", "***", ProtoWert.gesetzt_auf);
            rowRWB.Beschreibung = momentManager.GetElementBeschreibung(rowRWB.Bezeichnung);

            momentManager.Moment8Logik.SetIdUndTyp(rowRWB.Bezeichnung, idRWB, KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG);

            if (mkl.berKL.Length > 0)
            {   // nur Drossel auf für das BFB, ist default () in Entwurf->Uebergabe.cs

                if (mkl.berKL.Length == 1)
                {   // keine Volumenkennlinie, keine Drosselkennlinie
                    // One point yields no curves, only the logged defaults of 0.1 for volume and
                    // 1.0 for outflow.
                    rowRWB.Volumen = momentManager.SetTo(KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG, rowRWB.Bezeichnung, "Volumen", 0.1, ProtoWert.gesetzt_auf);
                    rowRWB.Ablaufleistung = momentManager.SetTo(KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG, rowRWB.Bezeichnung, "Ablaufleistung", 1.0, ProtoWert.gesetzt_auf);
                }
                else
                {
                    rowRWB.DrosselkennlinieBenDef = true;
                    rowRWB.VolumenkennlinieBenDef = true;
                    // Kennlinien erzeugen
                    int idKennlinieDrosselAB = Kennlinie.Create(ref manager, rowRWB.id, KennlinienartKind.Drossel);
                    int idKennlinieVolumen = Kennlinie.Create(ref manager, rowRWB.id, KennlinienartKind.Volumen);
                    // Heights are offset by the first point but not checked for a strict rise
                    // here, so repeated heights are written as given.
                    double h0 = mkl.berKL[0].h; // Minimalwasserstand (für offsets in x0), erst ab RÜ ist h0 > 0 ungleich 0

                    for (int ii = 0; ii < mkl.berKL.Length; ii++)
                    {
                        KennlinieElement.Create(ref manager, idKennlinieDrosselAB, mkl.berKL[ii].h - h0, mkl.berKL[ii].Qd);     // Drossel, Gesamtabfluss
                        KennlinieElement.Create(ref manager, idKennlinieVolumen, mkl.berKL[ii].h - h0, mkl.berKL[ii].Vbek + mkl.berKL[ii].VKan);      // Volumen
                    }
                    // Volume is the maximum of the volume curve; Ablaufleistung is not set on this
                    // path.
                    rowRWB.Volumen = Kennlinie.GetYMax(ref manager, idKennlinieVolumen, KennlinienartKind.Volumen);    // Suche maximalen y-Wert der Volumenkennlinie
                }
            }

            // ausnehmen der Erzeugung einer Drosselkennlinie (für BFB) -> siehe default in Entwurf->Uebergabe.cs
            if (rowRWB.Bezeichnung == "B11402RBF")
            {
                // For this one name, the throttle curve is switched off and the outflow set to 0
                // after all other steps, whichever path ran before.
                rowRWB.DrosselkennlinieBenDef = false;
                rowRWB.Ablaufleistung = 0.0; // BFB ist einstaubegrenzt, kein Abfluss. 
            }
        }


        /// <summary>
        /// Monotonie-Unterstützung
        /// </summary>
        static double monotonieDiff = 0.001;
    }
}
