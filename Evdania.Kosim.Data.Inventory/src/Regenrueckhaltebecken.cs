/*
 * Keeps the retention basin rows of a KosimInventory data set: creating, finding, renaming and
 * deleting them, and reading or writing them as CSV, binary and XML records that share one fixed
 * field order. Every reader first fills a fresh row through RowInit, then adds it to either the
 * main table or the merge table, depending on manager.Merge. The merge methods renumber colliding
 * ids and then copy the merged rows over. Static check fields, filled by ReadCheck, hold the
 * limits that the Check methods, CheckAllElements and the ColumnChanging handler compare values
 * against. The remaining methods walk incoming Transport rows for catchment sums, and compute
 * coordinate extents and screen positions.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Apart from the parameterless constructor, every member is static. All data lives in the data
    /// set rows passed in or reached through InventoryManager. The exception is the check caption
    /// and check limits further down, which are static fields shared by every caller.
    /// </summary>
    public class Regenrueckhaltebecken : KosimObjekt
    {
        public Regenrueckhaltebecken() : base() {}

        #region Init

        /// <summary>
        /// Gives every column of a new row a value before it is filled or added. Readers therefore
        /// only overwrite the fields their format carries, and any field they skip keeps the value
        /// set here. Most numbers start at 0, flags at false and texts at "". The exceptions are
        /// LaengeSchwelleUe 2.0, UeberfallbeiwertUe 0.65, BemessungshaeufigkeitSoll 0.2 and
        /// BeckenOffen true. Create, all three Read overloads and WriteHeader call it.
        /// </summary>
        private static void RowInit(ref KosimInventory.RegenrueckhaltebeckenRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.IDZiel2 = 0;
            row.DrosselEntkoppeln = false;
            row.IDUeberlauf = 0;
            row.UeberlaufEntkoppeln = false;
            row.Laenge = 0.0;
            row.Breite = 0.0;
            row.Tiefe = 0.0;
            row.Boeschungsneigung = 0.0;
            row.Volumen = 0.0;
            row.Anfangswasserstand = 0.0;
            row.KfWertSohle = 0.0;
            row.KfWertBoeschung = 0.0;
            row.RohrsohleUeberBeckensohleD1 = 0.0;
            row.DrosselleistungKonstantDrossel1 = 0.0;
            row.DurchmesserDrossel1 = 0.0;
            row.BeiwertDrossel1 = 0.0;
            row.QabDrosselArt1 = 0;
            row.RohrsohleUeberBeckensohleD2 = 0.0;
            row.DrosselleistungKonstantDrossel2 = 0.0;
            row.DurchmesserDrossel2 = 0.0;
            row.BeiwertDrossel2 = 0.0;
            row.QabDrosselArt2 = 0;
            // These three nonzero defaults are what an imported row keeps when its source lacks
            // the field, for example an XML record without a LaengeSchwelleUe element.
            row.LaengeSchwelleUe = 2.0;
            row.UeberfallbeiwertUe = 0.65;
            row.BemessungshaeufigkeitSoll = 0.2;
            row.SohlhoeheTiefpunkt = 0.0;
            row.SohlhoeheSchwelle = 0.0;
            row.IDBauwerkSteuerung = 0;
            row.Rueckstaugefaehrdet = false;
            row.VolumenkennlinieBenDef = false;
            row.DrosselkennlinieBenDef1 = false;
            row.DrosselkennlinieBenDef2 = false;
            row.VersickerungskennlinieBenDef = false;
            row.UeberlaufkennlinieBenDef = false;
            row.DrosselkennlinieBenDef = false;
            row.GanglinieVersickerung = false;
            row.GanglinieUeberlauf = false;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
            row.GanglinieWasserstand = false;
            row.BeckenOffen = true;

            row.Hilf1 = 0;
            row.Hilf2 = 0;

            row.GKKRechts = 0.0;
            row.GKKHoch = 0.0;
            row.mNN = 0.0;
            row.BeckenOffen = true;
        }

        #endregion Init

        /// <summary>
        /// Reports whether any row in the main inventory table has the given id. Only the first
        /// match matters, so duplicate ids give the same answer as one.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            using (IEnumerator<KosimInventory.RegenrueckhaltebeckenRow> elemEnum = manager.dsKosimInventory.Regenrueckhaltebecken
                .Where(c => c.id == id).GetEnumerator())
            {
                // The first successful MoveNext proves that a match exists, so the loop returns at
                // once. With no match the enumerator is disposed and false follows.
                while (elemEnum.MoveNext())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds up area values over every Transport row whose IDZiel is this structure's id. The
        /// three accumulators are passed by ref and never reset here, so the caller decides the
        /// start values, normally 0. Sums from earlier calls carry over if the same variables are
        /// reused.
        /// </summary>
        public static void GetFd(KosimInventory dsKosimInventory, int idBauwerk, ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa,
                                 bool onlyfirstlevel = false)
        {
            //alle Transportstrecken, die in das Bauwerk hineinfuehren
            foreach (KosimInventory.TransportRow row in dsKosimInventory.Transport.Where(x => x.IDZiel == idBauwerk).ToList())
            {
                // Each incoming transport adds its own share into the same three accumulators.
                // With two incoming transports that contribute 1.5 and 2.0 to dAbef, a caller
                // starting at 0 ends with 3.5. onlyfirstlevel is passed through unchanged.
                Transport.GetFd(dsKosimInventory, row.id, onlyfirstlevel, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            }
        }

        /// <summary>
        /// Collects MwbWerte for the basin by delegating each incoming transport to
        /// Transport.CalcEGLVWerte. mwbWerte is shared by ref, so every transport adds into the
        /// same structure. bIsFirstMwb is handed on unchanged to every call.
        /// </summary>
        public static void CalcEGLVWerte(KosimInventory dsKosimInventory, KosimInventory.RegenrueckhaltebeckenRow row,
                                         ref Mischwasserbauwerk.MwbWerte mwbWerte, IProcessDatenUtil iProcessdatenUtil, bool bIsFirstMwb = true)
        {
            // Matches on the IDZiel column through Field<int>, which is the same filter as the
            // typed property. ToList takes a snapshot, so the loop does not depend on the
            // Transport table staying unchanged while the callees run.
            foreach (KosimInventory.TransportRow tRow in dsKosimInventory.Transport.Where(x => x.Field<int>("IDZiel") == row.id).ToList())
            {
                Transport.CalcEGLVWerte(dsKosimInventory, tRow, ref mwbWerte, iProcessdatenUtil, bIsFirstMwb);
            }
        }

        /// <summary>
        /// Recomputes the Aabgem column for every basin in the given data set. Each row's value
        /// comes only from the transports that lead directly into it.
        /// </summary>
        public static void BerechneAlleAabgem(KosimInventory dsKosimInventory)
        {
            using (IEnumerator<KosimInventory.RegenrueckhaltebeckenRow> elemEnum = dsKosimInventory.Regenrueckhaltebecken.GetEnumerator())
            {
                while (elemEnum.MoveNext())
                {
                    KosimInventory.RegenrueckhaltebeckenRow rowRRB = elemEnum.Current;
                    // The result overwrites any Aabgem value already stored. A basin without
                    // incoming transports gets 0.
                    rowRRB.Aabgem = GetAabgeminDirekt(dsKosimInventory, rowRRB.id);
                }
            }
        }

        /// <summary>
        /// Returns one of GetFd's three sums for a single structure, limited to the first level of
        /// incoming transports. The other two sums are computed but discarded.
        /// </summary>
        public static double GetAabgeminDirekt(KosimInventory dsKosimInventory, int idBauwerk)
        {
            // All three accumulators start at 0 on every call, so results never leak between
            // basins, unlike calls to GetFd with reused variables.
            double abefDummy1 = 0, aabgem = 0, befmalFaktorDummy = 0;

            //alle Transportstrecken, die in das Bauwerk hineinfuehren
            foreach (KosimInventory.TransportRow row in dsKosimInventory.Transport.Where(x => x.IDZiel == idBauwerk).ToList())
            {
                // true takes the onlyfirstlevel position. aabgem sits in the second accumulator
                // slot, the one the GetFd method above names dAbefMalFd. The first and third slots
                // are dummies whose values are dropped.
                Transport.GetFd(dsKosimInventory, row.id, true, ref abefDummy1, ref aabgem, ref befmalFaktorDummy);
            }

            // With no incoming Transport rows the loop never runs, and the result stays 0.
            return aabgem;
        }

        #region Operationen ***************************************************

#region CURD

        /// <summary>
        /// Adds a new basin and returns its id. For Kosimdaten the id comes from a new KosimSystem
        /// entry, and a screen entry is created for it. For Vorbelegung the row goes into the
        /// preset table and the method returns 0. Any other DatenKind changes nothing and also
        /// returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            // KosimSystem.Create must run first, because it assigns the id that the screen entry
            // and the new row both use.
            if (datenKind == DatenKind.Kosimdaten)
            {
                // System erzeugen
                KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN, out id);
                // SystemScreen erzeugen
                KosimSystemScreen.Create(ref manager, id);
                // The row is built from the main table, then filled from the preset or from
                // RowInit before it is added.
                KosimInventory.RegenrueckhaltebeckenRow row = manager.dsKosimInventory.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();

                //Immer Vorbelegung aus Standardwert
                if (manager.dsVorbelegung.Regenrueckhaltebecken.Rows.Count == 1)
                {
                    // A preset applies only when the preset table holds exactly one row. Zero rows
                    // or several rows both fall back to RowInit.
                    KosimInventory.RegenrueckhaltebeckenRow vblg_row = (KosimInventory.RegenrueckhaltebeckenRow)manager.dsVorbelegung.Regenrueckhaltebecken.Rows[0];
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    // No single preset row exists, so built-in defaults are used instead.
                    RowInit(ref row);
                }

                // The preset copy also carried the preset row's id and name, so both must be
                // overwritten after the copy, never before.
                row.id = id;
                // The new name is the localized "RRB" resource text, a space, and the id. For id
                // 17 it reads "<RRB text> 17". Uniqueness is not checked here.
                row.Bezeichnung = manager.rm.GetString("RRB") + " " + id;

                // Only now does the row become part of the main table, so ColumnChanging handlers
                // do not see the assignments made above.
                manager.dsKosimInventory.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // The preset table gets a plain RowInit row, and its id stays 0.
                KosimInventory.RegenrueckhaltebeckenRow row = manager.dsVorbelegung.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();
                RowInit(ref row);
                manager.dsVorbelegung.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);
            }

            // id is still 0 unless the Kosimdaten branch ran.
            return id;
        }

        /// <summary>
        /// Removes the basin row with the given id, then its two BauwerkSteuerung entries (indices
        /// 0 and 1) and all of its OptimierungSet entries. If no row has that id, nothing is
        /// removed, not even the dependents.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            // Regenrueckhaltebecken löschen
            KosimInventory.RegenrueckhaltebeckenRow row = Get(ref manager, id);
            if (!(row is null))
            {
                // The row is removed before its dependents, and the id passed on to the following
                // calls is the method parameter, not a read from the removed row.
                manager.dsKosimInventory.Regenrueckhaltebecken.RemoveRegenrueckhaltebeckenRow(row);
                // Indices 0 and 1 are the only two controls removed. They match the two throttles
                // that CheckIDGesteuertDurch addresses through its bDrossel2 flag.
                BauwerkSteuerung.Delete(ref manager, id, 0);
                BauwerkSteuerung.Delete(ref manager, id, 1);
                OptimierungSet.DeleteAll(manager, id);
            }
        }

        /// <summary>
        /// Copies all column values from the preset row into the target by assigning ItemArray.
        /// Both rows are RegenrueckhaltebeckenRow, so the columns line up one to one. The id and
        /// name are copied too, which is why Create overwrites them afterwards.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.RegenrueckhaltebeckenRow row, ref KosimInventory.RegenrueckhaltebeckenRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Linear search of the main table. It returns the first row with a matching id, or null
        /// when there is none. Callers such as Delete, TransformKoordinates, IsRueckstau and
        /// GetSohlhoehe test for null.
        /// </summary>
        public static KosimInventory.RegenrueckhaltebeckenRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up an id by exact name using string ==, which compares ordinally and is case
        /// sensitive. It returns the first match in table order, or 0 when nothing matches.
        /// </summary>
        public static int GetIDByName(InventoryManager manager, String bezeichnung)
        {
            IEnumerable<int> selectedIDs = from mwb in manager.dsKosimInventory.Regenrueckhaltebecken
                                           where mwb.Bezeichnung == bezeichnung
                                           select mwb.id;

            // LongCount walks all matches, so the query runs twice in total: once here and once in
            // First.
            if (selectedIDs.LongCount() <= 0)
            {
                return 0;
            }
            return selectedIDs.First();
        }

        /// <summary>
        /// Finds the id by name through a DataView filter, so the comparison follows the table's
        /// CaseSensitive setting rather than ordinal string equality. It returns 0 when no current
        /// row matches. With several matches, it takes the first row of the view sorted by
        /// Bezeichnung.
        /// </summary>
        public static int GetID(ref InventoryManager manager, String bezeichnung)
        {
            //DataView, um Groß- und Kleinschreibung bei Vergleich zu vermeiden!
            string rowFilter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            // Before this line, single quotes were doubled so the name stays inside the filter
            // literal. For example, Becken 'A' becomes the filter Bezeichnung = 'Becken ''A'''. A
            // null name becomes an empty literal.
            string sortOrder = "Bezeichnung";
            DataView dv = new DataView(manager.dsKosimInventory.Regenrueckhaltebecken,
                                       rowFilter,
                                       sortOrder,
                                       DataViewRowState.CurrentRows);

            // Only CurrentRows are in the view, so deleted rows are never found.
            if (dv.Count == 0)
            {
                return 0;
            }
            return (int)dv[0]["id"];
        }

        /// <summary>
        /// Returns the name for an id, or null when no current row has it. The id is an int, so it
        /// is inserted into the filter expression without quoting.
        /// </summary>
        public static String GetBezeichnung(ref InventoryManager manager, int id)
        {
            string rowFilter = "id = " + id.ToString();
            string sortOrder = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Regenrueckhaltebecken,
                                       rowFilter,
                                       sortOrder,
                                       DataViewRowState.CurrentRows);

            if (dv.Count == 0)
            {
                return null;
            }
            return (string)dv[0]["Bezeichnung"];
        }

        /// <summary>
        /// Projects every basin into a Systemelement carrying its id, name, the fixed
        /// REGENRUECKHALTEBECKEN type and IDZiel only. IDZiel2 and IDUeberlauf are not part of the
        /// result.
        /// </summary>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Regenrueckhaltebecken.Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN,
                idZiel = item.IDZiel
            }).ToList();
        }

        /// <summary>
        /// Returns true when no row's name equals the name after KosimObjekt.CorrectFindStringName,
        /// compared ordinally. Use it for a name that is not yet in the table: if any row already
        /// has the name, the result is false.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, String bezeichnung)
        {
            KosimInventory.RegenrueckhaltebeckenRow valueFirst = manager.dsKosimInventory.Regenrueckhaltebecken.FirstOrDefault(
                e => String.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal));

            if (valueFirst == null)
            {
                return true; //ist unique
            }
            return false;
        }

        /// <summary>
        /// Counts ordinal matches of the corrected name and allows up to one. This suits a name
        /// that already belongs to a row. With two rows both named "RRB 1" the count is 2 and the
        /// result is false, while a single "RRB 1" counts as unique.
        /// </summary>
        public static bool IsUnique2(ref InventoryManager manager, String bezeichnung)
        {
            int anzahl = manager.dsKosimInventory.Regenrueckhaltebecken.Where(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung),
                                                                                       StringComparison.Ordinal)).Count();
            if (anzahl < 2)
            {
                return true; //ist unique
            }
            return false;
        }
#endregion CURD
#region IO
        /// <summary>
        /// Reads one basin record from CSV. The fields come in exactly the order Write emits them.
        /// The reader must already be positioned after the record's identifier, because reading
        /// starts with the id.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv, string dateikennung)
        {
            KosimInventory.RegenrueckhaltebeckenRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();
            else
                row = manager.dsMerge.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();

            // RowInit supplies every field the CSV version does not carry, so skipped fields keep
            // defined values.
            RowInit(ref row);

            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel = csv.ReadInt32();
            // Files with the identifiers KENNUNG_CSV_71, 72 or 73 lack IDZiel2 and
            // DrosselEntkoppeln. For those the two fields keep 0 and false, and reading continues
            // with IDUeberlauf. Any other identifier expects both fields in this position.
            if (dateikennung != InventoryManager.KENNUNG_CSV_71 && dateikennung != InventoryManager.KENNUNG_CSV_72 && dateikennung != InventoryManager.KENNUNG_CSV_73)
            {
                row.IDZiel2 = csv.ReadInt32();
                row.DrosselEntkoppeln = csv.ReadBoolean();
            }
            row.IDUeberlauf = csv.ReadInt32();
            row.UeberlaufEntkoppeln = csv.ReadBoolean();
            row.Laenge = csv.ReadDouble();
            row.Breite = csv.ReadDouble();
            row.Tiefe = csv.ReadDouble();
            row.Boeschungsneigung = csv.ReadDouble();
            row.Volumen = csv.ReadDouble();
            row.Anfangswasserstand = csv.ReadDouble();
            row.KfWertSohle = csv.ReadDouble();
            row.KfWertBoeschung = csv.ReadDouble();
            row.RohrsohleUeberBeckensohleD1 = csv.ReadDouble();
            row.DrosselleistungKonstantDrossel1 = csv.ReadDouble();
            row.DurchmesserDrossel1 = csv.ReadDouble();
            row.BeiwertDrossel1 = csv.ReadDouble();
            row.QabDrosselArt1 = csv.ReadInt32();
            row.RohrsohleUeberBeckensohleD2 = csv.ReadDouble();
            row.DrosselleistungKonstantDrossel2 = csv.ReadDouble();
            row.DurchmesserDrossel2 = csv.ReadDouble();
            row.BeiwertDrossel2 = csv.ReadDouble();
            row.QabDrosselArt2 = csv.ReadInt32();
            row.LaengeSchwelleUe = csv.ReadDouble();
            row.UeberfallbeiwertUe = csv.ReadDouble();
            row.BemessungshaeufigkeitSoll = csv.ReadDouble();
            row.SohlhoeheTiefpunkt = csv.ReadDouble();
            row.SohlhoeheSchwelle = csv.ReadDouble();
            row.IDBauwerkSteuerung = csv.ReadInt32();
            row.Rueckstaugefaehrdet = csv.ReadBoolean();
            row.VolumenkennlinieBenDef = csv.ReadBoolean();
            row.DrosselkennlinieBenDef1 = csv.ReadBoolean();
            row.DrosselkennlinieBenDef2 = csv.ReadBoolean();
            row.VersickerungskennlinieBenDef = csv.ReadBoolean();
            row.UeberlaufkennlinieBenDef = csv.ReadBoolean();
            row.DrosselkennlinieBenDef = csv.ReadBoolean();
            row.GanglinieVersickerung = csv.ReadBoolean();
            row.GanglinieUeberlauf = csv.ReadBoolean();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GanglinieWasserstand = csv.ReadBoolean();
            row.BeckenOffen = csv.ReadBoolean();
            row.Hilf1 = csv.ReadDouble();
            row.Hilf2 = csv.ReadDouble();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();

            // In merge mode the row goes to dsMerge, where CheckAndSet_Merge and
            // ReadMergeInInventory later renumber and copy it. Otherwise it goes straight into the
            // main table.
            if (!manager.Merge)
                manager.dsKosimInventory.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);
            else
                manager.dsMerge.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);
        }

        /// <summary>
        /// Writes one CSV line per basin in the main table, optionally preceded by one header line.
        /// Each line starts with the localized identifier, followed by the fields in the same order
        /// that Read consumes them.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The identifier text is read from resources once and repeated at the start of every
            // record line.
            string CSVKennung = manager.rm.GetString("CSVKennungRegenrueckhaltebecken");
            foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                //Kennung
                csv.WriteString(CSVKennung);

                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDZiel);
                // IDZiel2 and DrosselEntkoppeln are always written, so a file from this method
                // matches the Read branch for any identifier other than KENNUNG_CSV_71, 72 and 73.
                csv.WriteInt32(row.IDZiel2);
                csv.WriteBoolean(row.DrosselEntkoppeln);
                csv.WriteInt32(row.IDUeberlauf);
                csv.WriteBoolean(row.UeberlaufEntkoppeln);
                csv.WriteDouble(row.Laenge);
                csv.WriteDouble(row.Breite);
                csv.WriteDouble(row.Tiefe);
                csv.WriteDouble(row.Boeschungsneigung);
                csv.WriteDouble(row.Volumen);
                csv.WriteDouble(row.Anfangswasserstand);
                csv.WriteDouble(row.KfWertSohle);
                csv.WriteDouble(row.KfWertBoeschung);
                csv.WriteDouble(row.RohrsohleUeberBeckensohleD1);
                csv.WriteDouble(row.DrosselleistungKonstantDrossel1);
                csv.WriteDouble(row.DurchmesserDrossel1);
                csv.WriteDouble(row.BeiwertDrossel1);
                csv.WriteInt32(row.QabDrosselArt1);
                csv.WriteDouble(row.RohrsohleUeberBeckensohleD2);
                csv.WriteDouble(row.DrosselleistungKonstantDrossel2);
                csv.WriteDouble(row.DurchmesserDrossel2);
                csv.WriteDouble(row.BeiwertDrossel2);
                csv.WriteInt32(row.QabDrosselArt2);
                csv.WriteDouble(row.LaengeSchwelleUe);
                csv.WriteDouble(row.UeberfallbeiwertUe);
                csv.WriteDouble(row.BemessungshaeufigkeitSoll);
                csv.WriteDouble(row.SohlhoeheTiefpunkt);
                csv.WriteDouble(row.SohlhoeheSchwelle);
                csv.WriteInt32(row.IDBauwerkSteuerung);
                csv.WriteBoolean(row.Rueckstaugefaehrdet);
                csv.WriteBoolean(row.VolumenkennlinieBenDef);
                csv.WriteBoolean(row.DrosselkennlinieBenDef1);
                csv.WriteBoolean(row.DrosselkennlinieBenDef2);
                csv.WriteBoolean(row.VersickerungskennlinieBenDef);
                csv.WriteBoolean(row.UeberlaufkennlinieBenDef);
                csv.WriteBoolean(row.DrosselkennlinieBenDef);
                csv.WriteBoolean(row.GanglinieVersickerung);
                csv.WriteBoolean(row.GanglinieUeberlauf);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieAblauf);
                csv.WriteBoolean(row.GanglinieWasserstand);
                csv.WriteBoolean(row.BeckenOffen);
                csv.WriteDouble(row.Hilf1);
                csv.WriteDouble(row.Hilf2);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);

                //Datensatz-Ende
                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes a single header line. Each column heading is a localized column name, an
        /// underscore, and the TypeCode of that column's value.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            // A throwaway row that is never added to the table. RowInit gives each property a
            // value, so GetTypeCode can report Int32, String, Boolean or Double for every column.
            KosimInventory.RegenrueckhaltebeckenRow row = manager.dsKosimInventory.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();
            RowInit(ref row);

            csv.WriteString("HEADER_Regenrueckhaltebecken");
            // For example, the id column becomes the resource text for "id" followed by "_Int32",
            // and Laenge becomes its text followed by "_Double".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel2") + "_" + row.IDZiel2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselEntkoppeln") + "_" + row.DrosselEntkoppeln.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDUeberlauf") + "_" + row.IDUeberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberlaufEntkoppeln") + "_" + row.UeberlaufEntkoppeln.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Laenge") + "_" + row.Laenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Breite") + "_" + row.Breite.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Tiefe") + "_" + row.Tiefe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Boeschungsneigung") + "_" + row.Boeschungsneigung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Volumen") + "_" + row.Volumen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Anfangswasserstand") + "_" + row.Anfangswasserstand.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KfWertSohle") + "_" + row.KfWertSohle.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KfWertBoeschung") + "_" + row.KfWertBoeschung.GetTypeCode().ToString());
            // Several resource keys, such as RohrsohleUeberBeckensohleDrossel1 and the
            // Benutzerdefiniert keys below, are the same names the XML elements use, not the
            // property names.
            csv.WriteString(manager.rm.GetString("RohrsohleUeberBeckensohleDrossel1") + "_" + row.RohrsohleUeberBeckensohleD1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselleistungKonstantDrossel1") + "_" + row.DrosselleistungKonstantDrossel1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DurchmesserDrossel1") + "_" + row.DurchmesserDrossel1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BeiwertDrossel1") + "_" + row.BeiwertDrossel1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("QabDrosselArt1") + "_" + row.QabDrosselArt1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RohrsohleUeberBeckensohleDrossel2") + "_" + row.RohrsohleUeberBeckensohleD2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselleistungKonstantDrossel2") + "_" + row.DrosselleistungKonstantDrossel2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DurchmesserDrossel2") + "_" + row.DurchmesserDrossel2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BeiwertDrossel2") + "_" + row.BeiwertDrossel2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("QabDrosselArt2") + "_" + row.QabDrosselArt2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("LaengeSchwelleUe") + "_" + row.LaengeSchwelleUe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberfallbeiwertUe") + "_" + row.UeberfallbeiwertUe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BemessungshaeufigkeitSoll") + "_" + row.BemessungshaeufigkeitSoll.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SohlhoeheTiefpunkt") + "_" + row.SohlhoeheTiefpunkt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SohlhoeheSchwelle") + "_" + row.SohlhoeheSchwelle.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDBauwerkSteuerung") + "_" + row.IDBauwerkSteuerung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Rueckstaugefaehrdet") + "_" + row.Rueckstaugefaehrdet.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VolumenkennlinieBenutzerdefiniert") + "_" + row.VolumenkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselkennlinieBenutzerdefiniert1") + "_" + row.DrosselkennlinieBenDef1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselkennlinieBenutzerdefiniert2") + "_" + row.DrosselkennlinieBenDef2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VersickerungskennlinieBenutzerdefiniert") + "_" + row.VersickerungskennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberlaufkennlinieBenutzerdefiniert") + "_" + row.UeberlaufkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselkennlinieBenutzerdefiniert") + "_" + row.DrosselkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieVersickerung") + "_" + row.GanglinieVersickerung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieUeberlauf") + "_" + row.GanglinieUeberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieWasserstand") + "_" + row.GanglinieWasserstand.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BeckenOffen") + "_" + row.BeckenOffen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf1") + "_" + row.Hilf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf2") + "_" + row.Hilf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());

            //Datensatz-Ende
            csv.NextLine();
        }
        /// <summary>
        /// Reads one basin from a binary stream, in the same field order the binary Write uses. The
        /// per-record marker that Write puts before each record is not read here, so the stream
        /// must be past it when this method is called.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, int versionMinor)
        {
            KosimInventory.RegenrueckhaltebeckenRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();
            else
                row = manager.dsMerge.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();

            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDZiel = bin.ReadInt32();
            // Only when versionMinor is 4 or more does the stream carry IDZiel2 and
            // DrosselEntkoppeln. With versionMinor 3 both keep 0 and false, and the next value
            // read is IDUeberlauf. Write always emits both fields, so its output lines up only
            // when read with versionMinor 4 or higher.
            if (versionMinor >= 4)
            {
                row.IDZiel2 = bin.ReadInt32();
                row.DrosselEntkoppeln = bin.ReadBoolean();
            }
            row.IDUeberlauf = bin.ReadInt32();
            row.UeberlaufEntkoppeln = bin.ReadBoolean();
            row.Laenge = bin.ReadDouble();
            row.Breite = bin.ReadDouble();
            row.Tiefe = bin.ReadDouble();
            row.Boeschungsneigung = bin.ReadDouble();
            row.Volumen = bin.ReadDouble();
            row.Anfangswasserstand = bin.ReadDouble();
            row.KfWertSohle = bin.ReadDouble();
            row.KfWertBoeschung = bin.ReadDouble();
            row.RohrsohleUeberBeckensohleD1 = bin.ReadDouble();
            row.DrosselleistungKonstantDrossel1 = bin.ReadDouble();
            row.DurchmesserDrossel1 = bin.ReadDouble();
            row.BeiwertDrossel1 = bin.ReadDouble();
            row.QabDrosselArt1 = bin.ReadInt32();
            row.RohrsohleUeberBeckensohleD2 = bin.ReadDouble();
            row.DrosselleistungKonstantDrossel2 = bin.ReadDouble();
            row.DurchmesserDrossel2 = bin.ReadDouble();
            row.BeiwertDrossel2 = bin.ReadDouble();
            row.QabDrosselArt2 = bin.ReadInt32();
            row.LaengeSchwelleUe = bin.ReadDouble();
            row.UeberfallbeiwertUe = bin.ReadDouble();
            row.BemessungshaeufigkeitSoll = bin.ReadDouble();
            row.SohlhoeheTiefpunkt = bin.ReadDouble();
            row.SohlhoeheSchwelle = bin.ReadDouble();
            row.IDBauwerkSteuerung = bin.ReadInt32();
            row.Rueckstaugefaehrdet = bin.ReadBoolean();
            row.VolumenkennlinieBenDef = bin.ReadBoolean();
            row.DrosselkennlinieBenDef1 = bin.ReadBoolean();
            row.DrosselkennlinieBenDef2 = bin.ReadBoolean();
            row.VersickerungskennlinieBenDef = bin.ReadBoolean();
            row.UeberlaufkennlinieBenDef = bin.ReadBoolean();
            row.DrosselkennlinieBenDef = bin.ReadBoolean();
            row.GanglinieVersickerung = bin.ReadBoolean();
            row.GanglinieUeberlauf = bin.ReadBoolean();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieAblauf = bin.ReadBoolean();
            row.GanglinieWasserstand = bin.ReadBoolean();
            row.BeckenOffen = bin.ReadBoolean();
            row.Hilf1 = bin.ReadDouble();
            row.Hilf2 = bin.ReadDouble();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();

            if (!manager.Merge)
                manager.dsKosimInventory.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);
            else
                manager.dsMerge.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);
        }
        /// <summary>
        /// Writes every basin in the main table as a binary record: the record marker 160, then all
        /// fields in the order Read expects. No separator or length is written, so the reader
        /// depends entirely on this order.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                //Kennung
                bin.Write(160);

                // From here on, each field's type must match the Read call in the same position:
                // Int32, String, Boolean or Double. Changing a type on only one side shifts every
                // later field.
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
                bin.Write(row.IDZiel2);
                bin.Write(row.DrosselEntkoppeln);
                bin.Write(row.IDUeberlauf);
                bin.Write(row.UeberlaufEntkoppeln);
                bin.Write(row.Laenge);
                bin.Write(row.Breite);
                bin.Write(row.Tiefe);
                bin.Write(row.Boeschungsneigung);
                bin.Write(row.Volumen);
                bin.Write(row.Anfangswasserstand);
                bin.Write(row.KfWertSohle);
                bin.Write(row.KfWertBoeschung);
                bin.Write(row.RohrsohleUeberBeckensohleD1);
                bin.Write(row.DrosselleistungKonstantDrossel1);
                bin.Write(row.DurchmesserDrossel1);
                bin.Write(row.BeiwertDrossel1);
                bin.Write(row.QabDrosselArt1);
                bin.Write(row.RohrsohleUeberBeckensohleD2);
                bin.Write(row.DrosselleistungKonstantDrossel2);
                bin.Write(row.DurchmesserDrossel2);
                bin.Write(row.BeiwertDrossel2);
                bin.Write(row.QabDrosselArt2);
                bin.Write(row.LaengeSchwelleUe);
                bin.Write(row.UeberfallbeiwertUe);
                bin.Write(row.BemessungshaeufigkeitSoll);
                bin.Write(row.SohlhoeheTiefpunkt);
                bin.Write(row.SohlhoeheSchwelle);
                bin.Write(row.IDBauwerkSteuerung);
                bin.Write(row.Rueckstaugefaehrdet);
                bin.Write(row.VolumenkennlinieBenDef);
                bin.Write(row.DrosselkennlinieBenDef1);
                bin.Write(row.DrosselkennlinieBenDef2);
                bin.Write(row.VersickerungskennlinieBenDef);
                bin.Write(row.UeberlaufkennlinieBenDef);
                bin.Write(row.DrosselkennlinieBenDef);
                bin.Write(row.GanglinieVersickerung);
                bin.Write(row.GanglinieUeberlauf);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GanglinieWasserstand);
                bin.Write(row.BeckenOffen);
                bin.Write(row.Hilf1);
                bin.Write(row.Hilf2);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
            }
        }
        /// <summary>
        /// Reads one basin from XML. The reader must be on the Regenrueckhaltebecken start element,
        /// because the id comes from its attribute. Child elements are then matched by name until
        /// the closing Regenrueckhaltebecken tag. Element order does not matter, and any field
        /// without an element keeps its RowInit default.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.RegenrueckhaltebeckenRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();
            else
                row = manager.dsMerge.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();

            RowInit(ref row);

            //Attribute lesen
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");

            // Each iteration handles one node. Only start elements and end elements are acted on;
            // text, whitespace and other nodes pass through.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element: // The node is an element.
                        // Unknown element names match no case and are skipped. This lets files
                        // with extra elements load.
                        switch (tr.Name)
                        {
                            case "Bezeichnung": row.Bezeichnung = Evdania.IO.XMLHelper.getElementString(tr); break;
                            case "Beschreibung": row.Beschreibung = Evdania.IO.XMLHelper.getElementString(tr); break;
                            case "IDZiel": row.IDZiel = Evdania.IO.XMLHelper.getElementInt32(tr); break;
                            case "IDZiel2": row.IDZiel2 = Evdania.IO.XMLHelper.getElementInt32(tr); break;
                            case "DrosselEntkoppeln": row.DrosselEntkoppeln = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "IDUeberlauf": row.IDUeberlauf = Evdania.IO.XMLHelper.getElementInt32(tr); break;
                            case "UeberlaufEntkoppeln": row.UeberlaufEntkoppeln = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "Laenge": row.Laenge = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "Breite": row.Breite = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "Tiefe": row.Tiefe = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "Boeschungsneigung": row.Boeschungsneigung = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "Volumen": row.Volumen = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "Anfangswasserstand": row.Anfangswasserstand = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "KfWertSohle": row.KfWertSohle = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "KfWertBoeschung": row.KfWertBoeschung = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "RohrsohleUeberBeckensohleDrossel1": row.RohrsohleUeberBeckensohleD1 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "DrosselleistungKonstantDrossel1": row.DrosselleistungKonstantDrossel1 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "DurchmesserDrossel1": row.DurchmesserDrossel1 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "BeiwertDrossel1": row.BeiwertDrossel1 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "QabDrosselArt1": row.QabDrosselArt1 = Evdania.IO.XMLHelper.getElementInt32(tr); break;
                            case "RohrsohleUeberBeckensohleDrossel2": row.RohrsohleUeberBeckensohleD2 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "DrosselleistungKonstantDrossel2": row.DrosselleistungKonstantDrossel2 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "DurchmesserDrossel2": row.DurchmesserDrossel2 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "BeiwertDrossel2": row.BeiwertDrossel2 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "QabDrosselArt2": row.QabDrosselArt2 = Evdania.IO.XMLHelper.getElementInt32(tr); break;
                            case "LaengeSchwelleUe": row.LaengeSchwelleUe = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "UeberfallbeiwertUe": row.UeberfallbeiwertUe = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "BemessungshaeufigkeitSoll": row.BemessungshaeufigkeitSoll = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "SohlhoeheTiefpunkt": row.SohlhoeheTiefpunkt = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "SohlhoeheSchwelle": row.SohlhoeheSchwelle = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "IDBauwerkSteuerung": row.IDBauwerkSteuerung = Evdania.IO.XMLHelper.getElementInt32(tr); break;
                            case "Rueckstaugefaehrdet": row.Rueckstaugefaehrdet = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "VolumenkennlinieBenutzerdefiniert": row.VolumenkennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "DrosselkennlinieBenutzerdefiniert1": row.DrosselkennlinieBenDef1 = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "DrosselkennlinieBenutzerdefiniert2": row.DrosselkennlinieBenDef2 = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "VersickerungskennlinieBenutzerdefiniert": row.VersickerungskennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "UeberlaufkennlinieBenutzerdefiniert": row.UeberlaufkennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "DrosselkennlinieBenutzerdefiniert": row.DrosselkennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "GanglinieVersickerung": row.GanglinieVersickerung = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "GanglinieUeberlauf": row.GanglinieUeberlauf = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "GanglinieZulauf": row.GanglinieZulauf = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "GanglinieAblauf": row.GanglinieAblauf = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "GanglinieWasserstand": row.GanglinieWasserstand = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "BeckenOffen": row.BeckenOffen = Evdania.IO.XMLHelper.getElementBoolean(tr); break;
                            case "Hilf1": row.Hilf1 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "Hilf2": row.Hilf2 = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "GKKRechts": row.GKKRechts = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "GKKHoch": row.GKKHoch = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                            case "mNN": row.mNN = Evdania.IO.XMLHelper.getElementDouble(tr); break;
                        }
                        break;

                    case XmlNodeType.EndElement: //Display the end of the element.
                        switch (tr.Name)
                        {
                            // The row is added only when the closing tag of the record is reached.
                            // If the stream ends first, the loop runs out and the partly read row
                            // is discarded.
                            case "Regenrueckhaltebecken":
                                if (!manager.Merge)
                                    manager.dsKosimInventory.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);
                                else
                                    manager.dsMerge.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(row);

                                // Returning here leaves the reader on the record's end tag, so the
                                // caller can continue with the next sibling record.
                                return;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Writes one Regenrueckhaltebecken element per basin in the main table, with the id as an
        /// attribute and every other field as a child element. The element names are the ones the
        /// XML Read switch matches.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                tw.WriteStartElement("Regenrueckhaltebecken");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("IDZiel2", row.IDZiel2.ToString());
                tw.WriteElementString("DrosselEntkoppeln", row.DrosselEntkoppeln.ToString());
                tw.WriteElementString("IDUeberlauf", row.IDUeberlauf.ToString());
                tw.WriteElementString("UeberlaufEntkoppeln", row.UeberlaufEntkoppeln.ToString());
                // Doubles are formatted with manager.nf, which fixes their number format
                // independently of the current culture. Ints and bools use plain ToString, so
                // flags appear as True or False.
                tw.WriteElementString("Laenge", row.Laenge.ToString(manager.nf));
                tw.WriteElementString("Breite", row.Breite.ToString(manager.nf));
                tw.WriteElementString("Tiefe", row.Tiefe.ToString(manager.nf));
                tw.WriteElementString("Boeschungsneigung", row.Boeschungsneigung.ToString(manager.nf));
                tw.WriteElementString("Volumen", row.Volumen.ToString(manager.nf));
                tw.WriteElementString("Anfangswasserstand", row.Anfangswasserstand.ToString(manager.nf));
                tw.WriteElementString("KfWertSohle", row.KfWertSohle.ToString(manager.nf));
                tw.WriteElementString("KfWertBoeschung", row.KfWertBoeschung.ToString(manager.nf));
                tw.WriteElementString("RohrsohleUeberBeckensohleDrossel1", row.RohrsohleUeberBeckensohleD1.ToString(manager.nf));
                tw.WriteElementString("DrosselleistungKonstantDrossel1", row.DrosselleistungKonstantDrossel1.ToString(manager.nf));
                tw.WriteElementString("DurchmesserDrossel1", row.DurchmesserDrossel1.ToString(manager.nf));
                tw.WriteElementString("BeiwertDrossel1", row.BeiwertDrossel1.ToString(manager.nf));
                tw.WriteElementString("QabDrosselArt1", row.QabDrosselArt1.ToString());
                tw.WriteElementString("RohrsohleUeberBeckensohleDrossel2", row.RohrsohleUeberBeckensohleD2.ToString(manager.nf));
                tw.WriteElementString("DrosselleistungKonstantDrossel2", row.DrosselleistungKonstantDrossel2.ToString(manager.nf));
                tw.WriteElementString("DurchmesserDrossel2", row.DurchmesserDrossel2.ToString(manager.nf));
                tw.WriteElementString("BeiwertDrossel2", row.BeiwertDrossel2.ToString(manager.nf));
                tw.WriteElementString("QabDrosselArt2", row.QabDrosselArt2.ToString());
                tw.WriteElementString("LaengeSchwelleUe", row.LaengeSchwelleUe.ToString(manager.nf));
                tw.WriteElementString("UeberfallbeiwertUe", row.UeberfallbeiwertUe.ToString(manager.nf));
                tw.WriteElementString("BemessungshaeufigkeitSoll", row.BemessungshaeufigkeitSoll.ToString(manager.nf));
                tw.WriteElementString("SohlhoeheTiefpunkt", row.SohlhoeheTiefpunkt.ToString(manager.nf));
                tw.WriteElementString("SohlhoeheSchwelle", row.SohlhoeheSchwelle.ToString(manager.nf));
                tw.WriteElementString("IDBauwerkSteuerung", row.IDBauwerkSteuerung.ToString());
                tw.WriteElementString("Rueckstaugefaehrdet", row.Rueckstaugefaehrdet.ToString());
                tw.WriteElementString("VolumenkennlinieBenutzerdefiniert", row.VolumenkennlinieBenDef.ToString());
                tw.WriteElementString("DrosselkennlinieBenutzerdefiniert1", row.DrosselkennlinieBenDef1.ToString());
                tw.WriteElementString("DrosselkennlinieBenutzerdefiniert2", row.DrosselkennlinieBenDef2.ToString());
                tw.WriteElementString("VersickerungskennlinieBenutzerdefiniert", row.VersickerungskennlinieBenDef.ToString());
                tw.WriteElementString("UeberlaufkennlinieBenutzerdefiniert", row.UeberlaufkennlinieBenDef.ToString());
                tw.WriteElementString("DrosselkennlinieBenutzerdefiniert", row.DrosselkennlinieBenDef.ToString());
                tw.WriteElementString("GanglinieVersickerung", row.GanglinieVersickerung.ToString());
                tw.WriteElementString("GanglinieUeberlauf", row.GanglinieUeberlauf.ToString());
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
                tw.WriteElementString("GanglinieWasserstand", row.GanglinieWasserstand.ToString());
                tw.WriteElementString("BeckenOffen", row.BeckenOffen.ToString());
                tw.WriteElementString("Hilf1", row.Hilf1.ToString(manager.nf));
                tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
                // Closes the record element, which gives XML Read the end tag it waits for before
                // it adds the row.
                tw.WriteEndElement();
            }
        }
#endregion IO

        //Besonderheit: Da die Ziele ueber Positionierung in verschiedenen Ebenen gefunden wird, muessen die Ziele fuer "Entfernen"
        //              geaendert werden, z.B. zu -1, da sonst Transport-Strecke nicht gefunden wird bei einer grafischen Konvertierung.
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            // Goes through every basin and rewrites its outflow target and overflow target with
            // the value returned by SetZielConvertDateaForGraphic.
            foreach (KosimInventory.RegenrueckhaltebeckenRow rowRRB in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                // A target of 0 means none is set. It is left as it is rather than passed to the
                // conversion.
                if (rowRRB.IDZiel != 0)
                {
                    rowRRB.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, rowRRB.id, rowRRB.IDZiel);
                }
                if (rowRRB.IDUeberlauf != 0)
                {
                    rowRRB.IDUeberlauf = manager.SetZielConvertDateaForGraphic(ref manager, rowRRB.id, rowRRB.IDUeberlauf);
                }
            }
        }

        //Anzahl Regenrueckhaltebecken ohne GKKKoordinaten (GKKHoch=0, GKKRechts=0)
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            // Counts basins whose two coordinates are both exactly 0.
            int anzahl = 0;

            foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                // A basin with only one coordinate at 0, such as GKKHoch 0 and GKKRechts 3500000,
                // is not counted.
                if (row.GKKHoch == 0 && row.GKKRechts == 0) //RRB ohne GKK?
                {
                    anzahl++;
                }
            }

            return anzahl;
        }

        /// <summary>
        /// Collects the ids of basins for which Transport.GetLinkedObjects returns an empty array.
        /// The coordinates are not consulted. The ids are stored as boxed ints in the ArrayList, in
        /// table order.
        /// </summary>
        public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            ArrayList setOhneGKK = new ArrayList();

            foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                if (Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
                {
                    setOhneGKK.Add(row.id);
                }
            }
            return setOhneGKK;
        }

        /// <summary>
        /// Fills the NameZiel column of each basin with the name of the system element that its
        /// outflow transport leads to.
        /// </summary>
        public static void SetZielDorrinex(InventoryManager manager)
        {
            using (IEnumerator<KosimInventory.RegenrueckhaltebeckenRow> elemEnum = manager.dsKosimInventory.Regenrueckhaltebecken.AsEnumerable().GetEnumerator())
            {
                while (elemEnum.MoveNext())
                {
                    KosimInventory.RegenrueckhaltebeckenRow rowRRB = elemEnum.Current;

                    // Only positive IDZiel values are resolved. Rows with 0 or a negative target
                    // keep their previous NameZiel.
                    if (rowRRB.IDZiel > 0)
                    {
                        // IDZiel is a transport id, so it is resolved one step further to that
                        // transport's target before the name is looked up in KosimSystem.
                        int idBauwerk = Transport.GetIDZiel(ref manager, rowRRB.IDZiel);
                        rowRRB.NameZiel = KosimSystem.GetBezeichnung(ref manager, idBauwerk);
                    }
                }
            }
        }

        /// <summary>
        /// Uebergibt die Ziel-ID.
        /// Transformiert Abarbeitungsziel von Bilddarstellung und gibt Abarbeitungsziel (Transportstrecke o.ae.)
        /// in der Strukur "loc" zurueck.
        /// Besonderheit: Achtung: ebeneY, ebeneX und objectsize zwingend mitgeben und uebergeben
        ///               Achtung: RRB besitzt nur einen Abfluss ("IDZiel")
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="id"></param>
        /// <param name="loc"></param>
        /// <param name="ebeneY"></param>
        /// <param name="ebeneX"></param>
        /// <param name="objectsize"></param>
        /// <param name="richtung"></param>
        /// <returns>"IDZiel" (ID des </returns>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc,
                                               int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            // Elevation data is stored for the id before the row is looked up, so this happens
            // even when no basin with that id exists.
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
            KosimInventory.RegenrueckhaltebeckenRow rowRRB = Get(ref manager, id);

            // The screen position is set, and a target is returned, only for an existing basin
            // that has an outflow.
            if (rowRRB != null && rowRRB.IDZiel != 0)
            {   //null: Element existiert nicht!
                // The position is the grid cell times objectsize. For example, ebeneX 2, ebeneY 3
                // and objectsize 50 give loc X 100 and Y 150. loc is changed even if the transport
                // lookup below fails.
                loc.Y = ebeneY * objectsize;
                loc.X = ebeneX * objectsize;

                // IDZiel names a transport, so the returned value is that transport's own target:
                // the next element to process after the basin.
                KosimInventory.TransportRow transportRow = Transport.Get(ref manager, rowRRB.IDZiel);
                if (transportRow != null)
                {
                    return transportRow.IDZiel;
                }
            }
            return 0;
        }

        //Das ist die minimale rechtswert Koordinate aller Systemelemente
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            // Finds the smallest GKKRechts over all basins by starting from the first row and
            // scanning the rest. An empty table returns -1.
            if (manager.dsKosimInventory.Regenrueckhaltebecken.Rows.Count > 0)
            {
                // Starting from row 0 instead of a sentinel means the result is always an existing
                // value. With rows of 3500100 and 3500050 the result is 3500050.
                double minGKKRechtsWert = ((KosimInventory.RegenrueckhaltebeckenRow)manager.dsKosimInventory.Regenrueckhaltebecken.Rows[0]).GKKRechts;

                foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
                {
                    if (row.GKKRechts < minGKKRechtsWert)   //tiefer?
                    {
                        minGKKRechtsWert = row.GKKRechts;
                    }
                }
                return minGKKRechtsWert;
            }
            return -1;   //Standardwert, falls es nicht existiert. (ist nicht moeglich)
        }

        //Das ist die minimale Hochwert Koordinate aller Systemelemente
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            // Same scan as GetMinGKKRechts, but over GKKHoch. An empty table gives -1.
            if (manager.dsKosimInventory.Regenrueckhaltebecken.Rows.Count > 0)
            {
                double minGKKHochWert = ((KosimInventory.RegenrueckhaltebeckenRow)manager.dsKosimInventory.Regenrueckhaltebecken.Rows[0]).GKKHoch;

                foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
                {
                    if (row.GKKHoch < minGKKHochWert)   //hoeher?
                    {
                        minGKKHochWert = row.GKKHoch;
                    }
                }
                return minGKKHochWert;
            }
            return -1;   //Standardwert, falls es nicht existiert. (ist nicht moeglich)
        }

        //Das ist die maximale rechtswert Koordinate aller Systemelemente
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            // Largest GKKRechts over all basins, starting from the first row. An empty table gives
            // -1.
            if (manager.dsKosimInventory.Regenrueckhaltebecken.Rows.Count > 0)
            {
                double maxGKKRechtsWert = ((KosimInventory.RegenrueckhaltebeckenRow)manager.dsKosimInventory.Regenrueckhaltebecken.Rows[0]).GKKRechts;

                foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
                {
                    if (row.GKKRechts > maxGKKRechtsWert)   //tiefer?
                    {
                        maxGKKRechtsWert = row.GKKRechts;
                    }
                }
                return maxGKKRechtsWert;
            }
            return -1;   //Standardwert, falls es nicht existiert. (ist nicht moeglich)
        }

        //Das ist die maximale Hochwert Koordinate aller Systemelemente
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            // Largest GKKHoch over all basins, starting from the first row. An empty table gives
            // -1.
            if (manager.dsKosimInventory.Regenrueckhaltebecken.Rows.Count > 0)
            {
                double maxGKKRechtsWert = ((KosimInventory.RegenrueckhaltebeckenRow)manager.dsKosimInventory.Regenrueckhaltebecken.Rows[0]).GKKHoch;

                foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
                {
                    if (row.GKKHoch > maxGKKRechtsWert)   //tiefer?
                    {
                        maxGKKRechtsWert = row.GKKHoch;
                    }
                }
                return maxGKKRechtsWert;
            }
            return -1;   //Standardwert, falls es nicht existiert. (ist nicht moeglich)
        }

        /// <summary>
        /// Hands each basin's GKK coordinates, together with the scale factor and the given minimum
        /// values, to KosimSystemScreen.SetScreenKoordinates, which stores the screen position per
        /// id.
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            foreach (KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }

        #region Check *********************************************************
        //Struktur-Strings, die die Werte halten
        public static string chObjectCaption = "";
        //Struktur-Strings, die die Werte halten

        //Strukturen zum Pruefen, haben einen Min- und einen Max-Wert
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        /// <summary>
        /// Each CheckDouble holds the limits that one Check method below passes to Check.Compare.
        /// They start empty and are filled only by ReadCheck, through the typ attribute that names
        /// them. Because they are static, one loaded set of limits applies to every data set
        /// checked.
        /// </summary>
        public static CheckDouble chLaenge = new CheckDouble();
        public static CheckDouble chBreite = new CheckDouble();
        public static CheckDouble chTiefe = new CheckDouble();
        public static CheckDouble chVolumen = new CheckDouble();
        public static CheckDouble chBoeschungsneigung = new CheckDouble();
        public static CheckDouble chAnfangswasserstand = new CheckDouble();
        public static CheckDouble chKfWertSohle = new CheckDouble();
        public static CheckDouble chKfWertBoeschung = new CheckDouble();
        public static CheckDouble chRohrsohleUeberBeckensohleDrossel1 = new CheckDouble();
        public static CheckDouble chDrosselleistungKonstantDrossel1 = new CheckDouble();
        public static CheckDouble chDurchmesserDrossel1 = new CheckDouble();
        public static CheckDouble chBeiwertDrossel1 = new CheckDouble();
        public static CheckDouble chRohrsohleUeberBeckensohleDrossel2 = new CheckDouble();
        public static CheckDouble chDrosselleistungKonstantDrossel2 = new CheckDouble();
        public static CheckDouble chDurchmesserDrossel2 = new CheckDouble();
        public static CheckDouble chBeiwertDrossel2 = new CheckDouble();
        public static CheckDouble chLaengeSchwelleUe = new CheckDouble();
        public static CheckDouble chUeberfallbeiwertUe = new CheckDouble();
        public static CheckDouble chBemessungshaeufigkeitSoll = new CheckDouble();
        public static CheckDouble chSohlhoeheTiefpunkt = new CheckDouble();
        public static CheckDouble chSohlhoeheSchwelle = new CheckDouble();
        //Strukturen zum Pruefen, haben einen Min- und einen Max-Wert
        //Besonderheit: Komplex gepruefter Checkinhalt: er hat noch eine zweite Bedingung, dadurch wird der Inhalt anders gepruef

        public static CheckConditionDouble chTiefeStauziel = new CheckConditionDouble();
        //Besonderheit: Komplex gepruefter Checkinhalt: er hat noch eine zweite Bedingung, dadurch wird der Inhalt anders gepruef

        public static void ReadCheck(ref XmlTextReader tr)
        {
            // The object caption is read first and stored statically. Every message created by the
            // Check methods of this class uses it.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            // The loop ends at the first end tag of any name. An Element entry written with a
            // separate end tag would therefore stop the reading at that tag.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Only nodes named Element are considered. Other start elements pass by
                        // without effect.
                        if (tr.Name == "Element")
                        {
                            // The typ attribute selects which static limit object reads the
                            // remaining attributes. A typ with no matching case leaves all limits
                            // unchanged.
                            switch (tr.GetAttribute("typ"))
                            {
                                case "Laenge": chLaenge.GetAttribute(ref tr); break;
                                case "Breite": chBreite.GetAttribute(ref tr); break;
                                case "Tiefe": chTiefe.GetAttribute(ref tr); break;
                                case "Volumen": chVolumen.GetAttribute(ref tr); break;
                                case "Boeschungsneigung": chBoeschungsneigung.GetAttribute(ref tr); break;
                                case "Anfangswasserstand": chAnfangswasserstand.GetAttribute(ref tr); break;
                                case "KfWertSohle": chKfWertSohle.GetAttribute(ref tr); break;
                                case "KfWertBoeschung": chKfWertBoeschung.GetAttribute(ref tr); break;
                                case "RohrsohleUeberBeckensohleDrossel1": chRohrsohleUeberBeckensohleDrossel1.GetAttribute(ref tr); break;
                                case "DrosselleistungKonstantDrossel1": chDrosselleistungKonstantDrossel1.GetAttribute(ref tr); break;
                                case "DurchmesserDrossel1": chDurchmesserDrossel1.GetAttribute(ref tr); break;
                                case "BeiwertDrossel1": chBeiwertDrossel1.GetAttribute(ref tr); break;
                                case "RohrsohleUeberBeckensohleDrossel2": chRohrsohleUeberBeckensohleDrossel2.GetAttribute(ref tr); break;
                                case "DrosselleistungKonstantDrossel2": chDrosselleistungKonstantDrossel2.GetAttribute(ref tr); break;
                                case "DurchmesserDrossel2": chDurchmesserDrossel2.GetAttribute(ref tr); break;
                                case "BeiwertDrossel2": chBeiwertDrossel2.GetAttribute(ref tr); break;
                                case "LaengeSchwelleUe": chLaengeSchwelleUe.GetAttribute(ref tr); break;
                                case "UeberfallbeiwertUe": chUeberfallbeiwertUe.GetAttribute(ref tr); break;
                                case "BemessungshaeufigkeitSoll": chBemessungshaeufigkeitSoll.GetAttribute(ref tr); break;
                                case "SohlhoeheTiefpunkt": chSohlhoeheTiefpunkt.GetAttribute(ref tr); break;
                                case "SohlhoeheSchwelle": chSohlhoeheSchwelle.GetAttribute(ref tr); break;
                                case "TiefeStauziel": chTiefeStauziel.GetAttribute(ref tr); break;
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Runs every field check over all basins of the given inventory and returns the sum of the
        /// counts the checks return. Each message is tagged with ProtokollKind.DataSet and the
        /// basin's name. Which throttle checks run depends on QabDrosselArt1 and QabDrosselArt2.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int anzahlMeldungen = 0;

            foreach (KosimInventory.RegenrueckhaltebeckenRow bauwerkRow in invent.Regenrueckhaltebecken.Rows)
            {
                // The name is passed both as the label and as the value under test. An empty or
                // blank name gives an error, and the message is labelled with that same blank
                // text.
                anzahlMeldungen += CheckNameVorhanden(bauwerkRow.Bezeichnung, bauwerkRow.Bezeichnung, ProtokollKind.DataSet);
                // IsUnique2 is used through CheckBezeichnung2 because the row's own name is in the
                // table. One match is the row itself, and only a second row with the same name
                // counts as a duplicate.
                anzahlMeldungen += CheckBezeichnung2(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Bezeichnung, ProtokollKind.DataSet);
                anzahlMeldungen += CheckBeschreibung(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Beschreibung, ProtokollKind.DataSet);
                anzahlMeldungen += CheckLaenge(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Laenge, ProtokollKind.DataSet);
                anzahlMeldungen += CheckBreite(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Breite, ProtokollKind.DataSet);
                anzahlMeldungen += CheckTiefe(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Tiefe, ProtokollKind.DataSet);
                anzahlMeldungen += CheckVolumen(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Volumen, ProtokollKind.DataSet);
                anzahlMeldungen += CheckBoeschungsneigung(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Boeschungsneigung, ProtokollKind.DataSet);
                anzahlMeldungen += CheckAnfangswasserstand(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Anfangswasserstand, ProtokollKind.DataSet);
                anzahlMeldungen += CheckKfWertSohle(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.KfWertSohle, ProtokollKind.DataSet);
                anzahlMeldungen += CheckKfWertBoeschung(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.KfWertBoeschung, ProtokollKind.DataSet);
                anzahlMeldungen += CheckRohrsohleUeberBeckensohleDrossel1(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.RohrsohleUeberBeckensohleD1, ProtokollKind.DataSet);
                // With QabDrosselArt1 equal to 0 only the constant throttle output is checked.
                // With 1 only diameter and coefficient are checked. Any other value runs neither
                // group.
                if (bauwerkRow.QabDrosselArt1 == 0)
                {
                    anzahlMeldungen += CheckDrosselleistungKonstantDrossel1(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.DrosselleistungKonstantDrossel1, ProtokollKind.DataSet);
                }
                // The same split applies to the second throttle below, keyed on QabDrosselArt2.
                if (1 == bauwerkRow.QabDrosselArt1)
                {
                    anzahlMeldungen += CheckDurchmesserDrossel1(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.DurchmesserDrossel1, ProtokollKind.DataSet);
                    anzahlMeldungen += CheckBeiwertDrossel1(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.BeiwertDrossel1, ProtokollKind.DataSet);
                }
                anzahlMeldungen += CheckRohrsohleUeberBeckensohleDrossel2(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.RohrsohleUeberBeckensohleD2, ProtokollKind.DataSet);
                if (bauwerkRow.QabDrosselArt2 == 0)
                {
                    anzahlMeldungen += CheckDrosselleistungKonstantDrossel2(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.DrosselleistungKonstantDrossel2, ProtokollKind.DataSet);
                }
                if (1 == bauwerkRow.QabDrosselArt2)
                {
                    anzahlMeldungen += CheckDurchmesserDrossel2(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.DurchmesserDrossel2, ProtokollKind.DataSet);
                    anzahlMeldungen += CheckBeiwertDrossel2(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.BeiwertDrossel2, ProtokollKind.DataSet);
                }
                anzahlMeldungen += CheckLaengeSchwelleUe(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.LaengeSchwelleUe, ProtokollKind.DataSet);
                anzahlMeldungen += CheckUeberfallbeiwertUe(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.UeberfallbeiwertUe, ProtokollKind.DataSet);
                anzahlMeldungen += CheckBemessungshaeufigkeitSoll(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.BemessungshaeufigkeitSoll, ProtokollKind.DataSet);
                anzahlMeldungen += CheckSohlhoeheTiefpunkt(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.SohlhoeheTiefpunkt, ProtokollKind.DataSet);
                anzahlMeldungen += CheckSohlhoeheSchwelle(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.SohlhoeheSchwelle, ProtokollKind.DataSet);

                // For a controlled first throttle, the control link and the control curve are
                // checked. Otherwise the ordinary throttle curve is checked, with
                // DrosselkennlinieBenDef1 passed as the user-defined flag.
                if (bauwerkRow.QabDrosselArt1 == (int)TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch)
                {
                    anzahlMeldungen += CheckIDGesteuertDurch(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet, false);
                    anzahlMeldungen += CheckKennlinieGesteuertdurch(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet);
                }
                else
                {
                    anzahlMeldungen += CheckKennlinieDrossel(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet, bauwerkRow.DrosselkennlinieBenDef1);
                }

                // The same choice for the second throttle. bDrossel2 true sends the control link
                // check to the second throttle, and DrosselkennlinieBenDef2 supplies the flag.
                if (bauwerkRow.QabDrosselArt2 == (int)TypDrosselabflussRegenrueckhaltebeckenKind.gesteuertDurch)
                {
                    anzahlMeldungen += CheckIDGesteuertDurch(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet, true);
                    anzahlMeldungen += CheckKennlinieGesteuertdurch2(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet);
                }
                else
                {
                    anzahlMeldungen += CheckKennlinieDrossel2(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet, bauwerkRow.DrosselkennlinieBenDef2);
                }

                // The volume, overflow and infiltration curves are checked for every basin
                // regardless of throttle type, each with its own user-defined flag.
                anzahlMeldungen += CheckKennlinieVolumen(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet, bauwerkRow.VolumenkennlinieBenDef);
                anzahlMeldungen += CheckKennlinieUeberlauf(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet, bauwerkRow.UeberlaufkennlinieBenDef);
                anzahlMeldungen += CheckKennlinieVersickerung(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.id, ProtokollKind.DataSet, bauwerkRow.VersickerungskennlinieBenDef);
                // Anfangswasserstand is passed as the stage value that CheckTiefeStauziel compares
                // against Tiefe.
                anzahlMeldungen += CheckTiefeStauziel(bauwerkRow.Bezeichnung.ToString(), bauwerkRow.Tiefe, bauwerkRow.Anfangswasserstand, ProtokollKind.DataSet);

                // These lookups go through the global InventoryManager.Manager, not through the
                // invent parameter. They therefore see that manager's OptimierungSet data,
                // whichever inventory is being checked.
                InventoryManager invMan = InventoryManager.Manager;
                if (invMan.checkTypAktuell == CheckTypKind.Standardcheck)
                {
                    bool found = false;
                    // In the first group, the found flag stops the later tests once one has
                    // matched, so at most one of these three warnings is created for the first
                    // throttle per basin.
                    if (OptimierungSet.Exists(ref invMan, 160, bauwerkRow.id, 1110))
                    {
                        Check.CreateMeldung(chObjectCaption, bauwerkRow.Bezeichnung.ToString(),
                                            InventoryManager.chrm.GetString("TypDrosselabfluss1_1"),
                                            invMan.rm.GetString("TypDrosselabflussDrosselleistung1RRB"),
                                            Meldungstyp.Warnung, ProtokollKind.DataSet);
                        found = true;
                    }
                    if (!found && OptimierungSet.Exists(ref invMan, 160, bauwerkRow.id, 1111))
                    {
                        Check.CreateMeldung(chObjectCaption, bauwerkRow.Bezeichnung.ToString(),
                                            InventoryManager.chrm.GetString("TypDrosselabfluss1_1"),
                                            invMan.rm.GetString("TypDrosselabflussDrosseldurchmesser1RRB"),
                                            Meldungstyp.Warnung, ProtokollKind.DataSet);
                        found = true;
                    }
                    if (!found && OptimierungSet.Exists(ref invMan, 160, bauwerkRow.id, 1112))
                    {
                        Check.CreateMeldung(chObjectCaption, bauwerkRow.Bezeichnung.ToString(),
                                            InventoryManager.chrm.GetString("TypDrosselabfluss1_1"),
                                            invMan.rm.GetString("TypDrosselabflussDrosselbeiwert1RRB"),
                                            Meldungstyp.Warnung, ProtokollKind.DataSet);
                    }

                    found = false;
                    // found is reset here so the first group's result does not affect the warnings
                    // created for the second throttle.
                    if (OptimierungSet.Exists(ref invMan, 160, bauwerkRow.id, 1120))
                    {
                        Check.CreateMeldung(chObjectCaption, bauwerkRow.Bezeichnung.ToString(),
                                            InventoryManager.chrm.GetString("TypDrosselabfluss2_1"),
                                            invMan.rm.GetString("TypDrosselabflussDrosselleistung2RRB"),
                                            Meldungstyp.Warnung, ProtokollKind.DataSet);
                        found = true;
                    }
                    if (OptimierungSet.Exists(ref invMan, 160, bauwerkRow.id, 1121))
                    {
                        Check.CreateMeldung(chObjectCaption, bauwerkRow.Bezeichnung.ToString(),
                                            InventoryManager.chrm.GetString("TypDrosselabfluss2_1"),
                                            invMan.rm.GetString("TypDrosselabflussDrosseldurchmesser2RRB"),
                                            Meldungstyp.Warnung, ProtokollKind.DataSet);
                        found = true;
                    }
                    if (OptimierungSet.Exists(ref invMan, 160, bauwerkRow.id, 1122))
                    {
                        Check.CreateMeldung(chObjectCaption, bauwerkRow.Bezeichnung.ToString(),
                                            InventoryManager.chrm.GetString("TypDrosselabfluss2_1"),
                                            invMan.rm.GetString("TypDrosselabflussDrosselbeiwert2RRB"),
                                            Meldungstyp.Warnung, ProtokollKind.DataSet);
                    }
                }
            }

            return anzahlMeldungen;
        }

        /// <summary>
        /// Returns the count from Check.CreateMeldung as an error when the name is empty or only
        /// whitespace after Trim. Otherwise it returns 0.
        /// </summary>
        public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            if (elementbezeichnung.Trim() == String.Empty)
            {
                return Check.CreateMeldung(KosimObjektX.Regenrueckhaltebecken, bezeichnung,
                                           KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt,
                                           Meldungstyp.Fehler, pK);
            }
            return 0;
        }
        /// <summary>
        /// Checks the description text through Check.CheckBeschreibung, using a CheckBeschreibung
        /// limit object built with 127 and the static caption.
        /// </summary>
        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            CheckBeschreibung checkContent = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(Regenrueckhaltebecken.chObjectCaption, bezeichnung, KosimObjektX.Beschreibung,
                                           elementbezeichnung, checkContent, pK);
        }
        /// <summary>
        /// Delegates the control link check to BauwerkSteuerung. bDrossel2 chooses between the
        /// first and the second throttle.
        /// </summary>
        private static int CheckIDGesteuertDurch(string bezeichnung, int id, ProtokollKind protokollKind, bool bDrossel2)
        {
            return BauwerkSteuerung.CheckIDGesteuertDurch(Regenrueckhaltebecken.chObjectCaption, bezeichnung, id,
                                                          Objekttyp.REGENRUECKHALTEBECKEN, protokollKind, bDrossel2);
        }
        /// <summary>
        /// Checks the element count of the control curve for the first throttle
        /// (KennlinienartKind.SteuerungDrossel). The next method does the same for the second
        /// throttle with SteuerungDrossel2.
        /// </summary>
        private static int CheckKennlinieGesteuertdurch(string bezeichnung, int id, ProtokollKind protokollKind)
        {
            return Kennlinie.CheckElementAnzahl(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                                InventoryManager.chrm.GetString("SteuerkennlinieDrossel1"), id,
                                                Objekttyp.REGENRUECKHALTEBECKEN,
                                                KennlinienartKind.SteuerungDrossel, protokollKind);
        }
        private static int CheckKennlinieGesteuertdurch2(string bezeichnung, int id, ProtokollKind protokollKind)
        {
            return Kennlinie.CheckElementAnzahl(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                                InventoryManager.chrm.GetString("SteuerkennlinieDrossel2"), id,
                                                Objekttyp.REGENRUECKHALTEBECKEN,
                                                KennlinienartKind.SteuerungDrossel2, protokollKind);
        }
        /// <summary>
        /// Checks the throttle curve through Kennlinie.CheckElementAnzahl. The bendef flag tells
        /// the callee whether the curve is user defined. The following curve checks differ only in
        /// caption and curve kind.
        /// </summary>
        private static int CheckKennlinieDrossel(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                                InventoryManager.chrm.GetString("Drosselkennlinie"), id,
                                                Objekttyp.REGENRUECKHALTEBECKEN,
                                                KennlinienartKind.Drossel, protokollKind, bendef);
        }
        private static int CheckKennlinieDrossel2(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                                InventoryManager.chrm.GetString("Drosselkennlinie2"), id,
                                                Objekttyp.REGENRUECKHALTEBECKEN,
                                                KennlinienartKind.Drossel, protokollKind, bendef);
        }
        private static int CheckKennlinieVolumen(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                                InventoryManager.chrm.GetString("Volumenkennlinie"), id,
                                                Objekttyp.REGENRUECKHALTEBECKEN,
                                                KennlinienartKind.Volumen, protokollKind, bendef);
        }
        private static int CheckKennlinieUeberlauf(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                                InventoryManager.chrm.GetString("Ueberlaufkennlinie"), id,
                                                Objekttyp.REGENRUECKHALTEBECKEN,
                                                KennlinienartKind.Ueberlauf, protokollKind, bendef);
        }
        private static int CheckKennlinieVersickerung(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                                InventoryManager.chrm.GetString("Versickerungskennlinie"), id,
                                                Objekttyp.REGENRUECKHALTEBECKEN,
                                                KennlinienartKind.Versickerung, protokollKind, bendef);
        }
        //Pruefung aller Felder, die geprueft werden muessen
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // Uses the global manager, because the check is made against the main inventory table,
            // not a table passed in.
            InventoryManager manager = InventoryManager.Manager;
            // IsUnique is right only for a name not yet stored. For a row's own existing name it
            // already reports a duplicate, which is why CheckAllElements uses CheckBezeichnung2
            // instead.
            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung),
                                       manager.dsKosimInventory.Regenrueckhaltebecken, elementbezeichnung);
            return Check.CompareBezeichnung(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                            InventoryManager.chrm.GetString("Bezeichnung"),
                                            elementbezeichnung, IsUnique(ref manager, elementbezeichnung),
                                            Regenrueckhaltebecken.chBezeichnung, pK);
        }
        /// <summary>
        /// Like CheckBezeichnung, but it accepts one occurrence of the name, which suits names of
        /// rows already in the table. It does not call CheckEindeutigkeit.
        /// </summary>
        public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            return Check.CompareBezeichnung(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                            InventoryManager.chrm.GetString("Bezeichnung"),
                                            elementbezeichnung, IsUnique2(ref manager, elementbezeichnung),
                                            Regenrueckhaltebecken.chBezeichnung, pK);
        }
        /// <summary>
        /// All the following single-value checks pass the static caption, the basin name, a
        /// localized field title, the value and the matching static limit object to Check.Compare,
        /// and return its message count. The limits must have been loaded by ReadCheck for the
        /// check to have any bounds.
        /// </summary>
        public static int CheckLaenge(string bezeichnung, double laenge, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("Laenge"), laenge,
                                 Regenrueckhaltebecken.chLaenge, pK);
        }
        public static int CheckBreite(string bezeichnung, double breite, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("Breite"), breite,
                                 Regenrueckhaltebecken.chBreite, pK);
        }
        public static int CheckTiefe(string bezeichnung, double tiefe, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("Tiefe"), tiefe,
                                 Regenrueckhaltebecken.chTiefe, pK);
        }
        public static int CheckVolumen(string bezeichnung, double volumen, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("Volumen"), volumen,
                                 Regenrueckhaltebecken.chVolumen, pK);
        }
        public static int CheckBoeschungsneigung(string bezeichnung, double boeschungsneigung, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("Boeschungsneigung"), boeschungsneigung,
                                 Regenrueckhaltebecken.chBoeschungsneigung, pK);
        }
        public static int CheckAnfangswasserstand(string bezeichnung, double anfangswasserstand, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("Anfangswasserstand"), anfangswasserstand,
                                 Regenrueckhaltebecken.chAnfangswasserstand, pK);
        }
        public static int CheckKfWertSohle(string bezeichnung, double kfWertSohle, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("KfWertSohle"), kfWertSohle,
                                 Regenrueckhaltebecken.chKfWertSohle, pK);
        }
        public static int CheckKfWertBoeschung(string bezeichnung, double kfWertBoeschung, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("KfWertBoeschung"), kfWertBoeschung,
                                 Regenrueckhaltebecken.chKfWertBoeschung, pK);
        }
        public static int CheckRohrsohleUeberBeckensohleDrossel1(string bezeichnung, double rohrsohleUeberBeckensohleDrossel1, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("RohrsohleUeberBeckensohleDrossel1"),
                                 rohrsohleUeberBeckensohleDrossel1,
                                 Regenrueckhaltebecken.chRohrsohleUeberBeckensohleDrossel1, pK);
        }
        public static int CheckDrosselleistungKonstantDrossel1(string bezeichnung, double drosselleistungKonstantDrossel1, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("DrosselleistungKonstantDrossel1"),
                                 drosselleistungKonstantDrossel1,
                                 Regenrueckhaltebecken.chDrosselleistungKonstantDrossel1, pK);
        }
        public static int CheckDurchmesserDrossel1(string bezeichnung, double durchmesserDrossel1, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("DurchmesserDrossel1"), durchmesserDrossel1,
                                 Regenrueckhaltebecken.chDurchmesserDrossel1, pK);
        }
        public static int CheckBeiwertDrossel1(string bezeichnung, double beiwertDrossel1, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("BeiwertDrossel1"), beiwertDrossel1,
                                 Regenrueckhaltebecken.chBeiwertDrossel1, pK);
        }
        public static int CheckRohrsohleUeberBeckensohleDrossel2(string bezeichnung, double rohrsohleUeberBeckensohleDrossel2, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("RohrsohleUeberBeckensohleDrossel2"),
                                 rohrsohleUeberBeckensohleDrossel2,
                                 Regenrueckhaltebecken.chRohrsohleUeberBeckensohleDrossel2, pK);
        }
        public static int CheckDrosselleistungKonstantDrossel2(string bezeichnung, double drosselleistungKonstantDrossel2, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("DrosselleistungKonstantDrossel2"),
                                 drosselleistungKonstantDrossel2,
                                 Regenrueckhaltebecken.chDrosselleistungKonstantDrossel2, pK);
        }
        public static int CheckDurchmesserDrossel2(string bezeichnung, double durchmesserDrossel2, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("DurchmesserDrossel2"), durchmesserDrossel2,
                                 Regenrueckhaltebecken.chDurchmesserDrossel2, pK);
        }
        public static int CheckBeiwertDrossel2(string bezeichnung, double beiwertDrossel2, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("BeiwertDrossel2"), beiwertDrossel2,
                                 Regenrueckhaltebecken.chBeiwertDrossel2, pK);
        }
        public static int CheckLaengeSchwelleUe(string bezeichnung, double laengeSchwelleUe, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("LaengeSchwelleUe"), laengeSchwelleUe,
                                 Regenrueckhaltebecken.chLaengeSchwelleUe, pK);
        }
        public static int CheckUeberfallbeiwertUe(string bezeichnung, double ueberfallbeiwertUe, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("UeberfallbeiwertUe"), ueberfallbeiwertUe,
                                 Regenrueckhaltebecken.chUeberfallbeiwertUe, pK);
        }
        public static int CheckBemessungshaeufigkeitSoll(string bezeichnung, double bemessungshaeufigkeitSoll, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("BemessungshaeufigkeitSoll"), bemessungshaeufigkeitSoll,
                                 Regenrueckhaltebecken.chBemessungshaeufigkeitSoll, pK);
        }
        public static int CheckSohlhoeheTiefpunkt(string bezeichnung, double sohlhoeheTiefpunkt, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("SohlhoeheTiefpunkt"), sohlhoeheTiefpunkt,
                                 Regenrueckhaltebecken.chSohlhoeheTiefpunkt, pK);
        }
        public static int CheckSohlhoeheSchwelle(string bezeichnung, double sohlhoeheSchwelle, ProtokollKind pK)
        {
            return Check.Compare(Regenrueckhaltebecken.chObjectCaption, bezeichnung,
                                 InventoryManager.chrm.GetString("SohlhoeheSchwelle"), sohlhoeheSchwelle,
                                 Regenrueckhaltebecken.chSohlhoeheSchwelle, pK);
        }

        /// <summary>
        /// Reports a problem only when stauziel exceeds tiefe. For example, Tiefe 2.5 with a stage
        /// of 3.0 calls Check.Compare with true and chTiefeStauziel. Equal values, or a stage at or
        /// below the depth, return 0 without creating a message.
        /// </summary>
        public static int CheckTiefeStauziel(string attribut, double tiefe, double stauziel, ProtokollKind pK)
        {
            int anzahlMeldungen = 0;
            if (stauziel > tiefe)
            {
                anzahlMeldungen = Check.Compare(Regenrueckhaltebecken.chObjectCaption, attribut,
                                                InventoryManager.chrm.GetString("TiefeStauziel"), true,
                                                Regenrueckhaltebecken.chTiefeStauziel, pK);
            }
            return anzahlMeldungen;
        }
        #endregion Check

        #region Diverse Operationen/Funktionen ********************************

#region ColumnChange

        /// <summary>
        /// Subscribes Column_Changing to the main table. Each call adds one more subscription, so
        /// calling it twice runs every check twice per change.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Regenrueckhaltebecken.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Checks a proposed value before the DataTable stores it, writing results to CheckInfo
        /// instead of the data set protocol. The switch keys on DataColumn.ColumnName, so each case
        /// must equal a real column name of the table.
        /// </summary>
        private static void Column_Changing(Object sender, DataColumnChangeEventArgs e)
        {
            // The shared check info is cleared first, so after a change it holds only the findings
            // for that one column.
            Check.checkInfo.Init();

            // Bezeichnung and every column without a case fall through without checks. Only the
            // listed numeric columns are tested.
            switch (e.Column.ColumnName)
            {
                case "Bezeichnung":
                    break;

                case "Laenge":

                    // ProposedValue is the new value, while e.Row still shows the old state. The
                    // basin name for the message is therefore read from the row.
                    CheckLaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "Breite":

                    CheckBreite(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "Tiefe":

                    CheckTiefe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "Volumen":

                    CheckVolumen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "Boeschungsneigung":

                    CheckBoeschungsneigung(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "Anfangswasserstand":

                    CheckAnfangswasserstand(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "KfWertSohle":

                    CheckKfWertSohle(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "KfWertBoeschung":

                    CheckKfWertBoeschung(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "RohrsohleUeberBeckensohleDrossel1":

                    CheckRohrsohleUeberBeckensohleDrossel1(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "DrosselleistungKonstantDrossel1":

                    CheckDrosselleistungKonstantDrossel1(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "DurchmesserDrossel1":

                    CheckDurchmesserDrossel1(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "BeiwertDrossel1":

                    CheckBeiwertDrossel1(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "RohrsohleUeberBeckensohleDrossel2":

                    CheckRohrsohleUeberBeckensohleDrossel2(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "DrosselleistungKonstantDrossel2":

                    CheckDrosselleistungKonstantDrossel2(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "DurchmesserDrossel2":

                    CheckDurchmesserDrossel2(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "BeiwertDrossel2":

                    CheckBeiwertDrossel2(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "LaengeSchwelleUe":

                    CheckLaengeSchwelleUe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "UeberfallbeiwertUe":

                    CheckUeberfallbeiwertUe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "BemessungshaeufigkeitSoll":

                    CheckBemessungshaeufigkeitSoll(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "SohlhoeheTiefpunkt":

                    CheckSohlhoeheTiefpunkt(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);

                    break;

                case "SohlhoeheSchwelle":

                    CheckSohlhoeheSchwelle(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                default:
                    break;
            }
        }
#endregion ColumnChange
#region Binding
        /// <summary>
        /// After a merge, rewrites the control, overflow and outflow references of the basin with
        /// the given id through CheckAndSetBinding, which returns the id each reference should now
        /// hold.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            DataRow[] relationRow;

            // Select uses a filter expression with the id quoted as text, and returns every main
            // table row with that id.
            relationRow = myInventoryManager.dsKosimInventory.Regenrueckhaltebecken.Select("id = '" + idObject.ToString() + "'");

            foreach (KosimInventory.RegenrueckhaltebeckenRow row in relationRow)
            {
                // IDZiel2 is not among the references rewritten here.
                row.IDBauwerkSteuerung = myInventoryManager.CheckAndSetBinding(row.IDBauwerkSteuerung);
                row.IDUeberlauf = myInventoryManager.CheckAndSetBinding(row.IDUeberlauf);
                row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
            }
        }

        /// <summary>
        /// Looks the basin up in the global manager's main table. It returns false when the id is
        /// unknown, and otherwise the Rueckstaugefaehrdet flag.
        /// </summary>
        internal static bool IsRueckstau(int id)
        {
            InventoryManager aktIM = InventoryManager.Manager;
            KosimInventory.RegenrueckhaltebeckenRow aktRowRRB = Regenrueckhaltebecken.Get(ref aktIM, id);

            if (aktRowRRB != null && aktRowRRB.Rueckstaugefaehrdet == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the SohlhoeheTiefpunkt of the basin in the global manager's main table, or 0
        /// when no basin has that id. A caller cannot tell a missing basin from a level of 0.
        /// </summary>
        internal static double GetSohlhoehe(int id)
        {
            InventoryManager aktIM = InventoryManager.Manager;
            KosimInventory.RegenrueckhaltebeckenRow aktRowRRB = Regenrueckhaltebecken.Get(ref aktIM, id);

            if (aktRowRRB != null)
            {
                return aktRowRRB.SohlhoeheTiefpunkt;
            }
            return 0;
        }
#endregion Binding
#region Merge

        /// <summary>
        /// Prepares the merge table before copying. Each merge row whose id is already used in
        /// KosimSystem gets a free id, and its references and name are adjusted. Rows whose ids do
        /// not collide stay as they are.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.RegenrueckhaltebeckenRow mergeRow in manager.dsMerge.Regenrueckhaltebecken.Rows)
            {
                int newID = Regenrueckhaltebecken.GetID(ref manager, mergeRow.Bezeichnung);
                // The collision test is against KosimSystem, which holds ids of every element
                // type, not only basins.
                if (KosimSystem.Exists(ref manager, mergeRow.id))
                {
                    newID = KosimSystem.GetFreeID_Merge(ref manager);
                    // References are updated before mergeRow.id changes, while idOld still
                    // identifies them. Reversing these two steps would leave links pointing at the
                    // old id.
                    UpdateRefereces_Merge(ref manager, mergeRow.id, newID);
                    mergeRow.id = newID;
                    // The renamed Bezeichnung comes from CheckAndSetBezeichnung_Merge, which is
                    // called with the basin object type.
                    mergeRow.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(mergeRow.Bezeichnung, Objekttyp.REGENRUECKHALTEBECKEN, true);
                }
            }
        }

        /// <summary>
        /// Changes the id inside the merge data of transports, curves, pumps, controls, system
        /// entries and screen entries, so that all of them follow a renumbered basin.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            Kennlinie.UpdateID_Merge(ref manager, idOld, idNew);
            Pumpe.UpdateID_Merge(ref manager, idOld, idNew);
            BauwerkSteuerung.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Rewrites every merge basin's control, overflow and outflow reference from idOld to
        /// idNew. Rows that point elsewhere are untouched.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.RegenrueckhaltebeckenRow mergeRow in myInventoryManager.dsMerge.Regenrueckhaltebecken.Rows)
            {
                if (mergeRow.IDBauwerkSteuerung == idOld) mergeRow.IDBauwerkSteuerung = idNew;
                if (mergeRow.IDUeberlauf == idOld) mergeRow.IDUeberlauf = idNew;
                if (mergeRow.IDZiel == idOld) mergeRow.IDZiel = idNew;
            }
        }
        /// <summary>
        /// Copies each merge row into the main table, then merges the KosimSystem and
        /// KosimSystemScreen entries with the same id. CheckAndSet_Merge is the method in this
        /// class that renumbers ids that collide with KosimSystem, so running it first keeps the
        /// copied ids distinct from existing ones.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.RegenrueckhaltebeckenRow mergeRow in manager.dsMerge.Regenrueckhaltebecken.Rows)
            {
                KosimInventory.RegenrueckhaltebeckenRow newrow = manager.dsKosimInventory.Regenrueckhaltebecken.NewRegenrueckhaltebeckenRow();
                // A new row from the main table receives the values through ItemArray. A DataRow
                // cannot be added to a second table directly, so the values are copied instead of
                // moving the row.
                newrow.ItemArray = mergeRow.ItemArray;
                manager.dsKosimInventory.Regenrueckhaltebecken.AddRegenrueckhaltebeckenRow(newrow);

                // The newly added row's id is used, which after CheckAndSet_Merge is the
                // renumbered one.
                KosimSystem.ReadMergeInInventory(ref manager, newrow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, newrow.id);
            }
        }

#endregion Merge
#region Sonstiges

        /// <summary>
        /// Prueft, ob Regenrueckhalbecken Kennlinien benutzerdefniert hat.
        /// </summary>
        /// <param name="Manager">Inustanz des Inventory Manager</param>
        /// <returns>true
        /// - Mindestens ein Regenrueckhalbecken hat eine benutzerdefinierter Kennlinie.
        /// 
        /// false
        /// - Es wurde kein benutzerdefiniertes Regenrueckhalbecken gefunden.</returns>
        internal static bool ExistBendefKL(ref InventoryManager Manager)
        {
            // Returns at the first basin that has any of the six user-defined curve flags set,
            // checked in the order shown. An empty table, or a table where every flag is false,
            // gives false.
            foreach (KosimInventory.RegenrueckhaltebeckenRow rowRRB in Manager.dsKosimInventory.Regenrueckhaltebecken)
            {
                if (rowRRB.DrosselkennlinieBenDef)
                {
                    return true;
                }
                if (rowRRB.DrosselkennlinieBenDef1)
                {
                    return true;
                }
                if (rowRRB.DrosselkennlinieBenDef2)
                {
                    return true;
                }
                if (rowRRB.UeberlaufkennlinieBenDef)
                {
                    return true;
                }
                if (rowRRB.VersickerungskennlinieBenDef)
                {
                    return true;
                }
                if (rowRRB.VolumenkennlinieBenDef)
                {
                    return true;
                }

            }
            return false;
        }
#endregion Sonstiges
        #endregion

        #endregion
    }
}
