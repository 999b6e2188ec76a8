/*
 * Keeps the Mischwasserbauwerk table of the KosimInventory dataset in step with the rest of the
 * inventory. Its static methods create rows from built-in defaults or a single preset row, look
 * rows up by id or name, delete them together with their A128, control, substance-parameter and
 * system entries, and renumber and copy rows during a merge. Each of the CSV, binary and XML
 * readers starts from a defaulted row from CreateNewRow and hands it to AddRow, and the
 * manager.Merge flag decides whether both use the main or the merge dataset. Validation goes
 * through shared static check objects: ReadCheck configures them from XML, and CheckAllElements
 * and the ColumnChanging handler use them. Further methods follow the Transport rows whose IDZiel
 * points at a structure to derive Fd, tf and EGLV values and store them back on the structure's
 * row.
 */
namespace Evdania.Kosim.Data.Inventory
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using Evdania.IO;
    using Evdania.Kosim.Data.Database;
    using Evdania.Kosim.Data.Inventory.Properties;
    using Evdania.Kosim.Data.Tools;

    /// <summary>
    /// Stellt die Elemtentmethode für das Objekt Mischwasserbauwerk bereit.
    /// </summary>
    public class Mischwasserbauwerk : KosimObjekt
    {
        /// <summary>
        /// Die Chek-Bezeichnung.
        /// </summary>
        public static string chObjectCaption = String.Empty;

        /// <summary>
        /// Der Check für die Bezeichnung.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        /// <summary>
        /// Each check object holds the limits for one column. They are static, so every
        /// Mischwasserbauwerk row shares them. ReadCheck overwrites their settings from XML, and
        /// the matching Check* method passes them to Check.Compare. The two LaengeSchwelle checks
        /// use the two-argument constructor with (false, false); all the others use the default
        /// constructor.
        /// </summary>
        public static CheckDouble chLaenge = new CheckDouble();
        public static CheckDouble chBreite = new CheckDouble();
        public static CheckDouble chTiefe = new CheckDouble();
        public static CheckDouble chVolumen = new CheckDouble();
        public static CheckDouble chStauraumlaenge = new CheckDouble();
        public static CheckDouble chGefaelle = new CheckDouble();
        /// <summary>
        /// Profilhoehe and Profilbreite are integer columns, so their checks are CheckInt32
        /// objects, and CheckProfilhoehe and CheckProfilbreite take int values rather than doubles.
        /// </summary>
        public static CheckInt32 chProfilhoehe = new CheckInt32();
        public static CheckInt32 chProfilbreite = new CheckInt32();
        public static CheckDouble chSchwelleUeberTiefpunkt = new CheckDouble();
        public static CheckDouble chSohlhoeheTiefpunkt = new CheckDouble();
        public static CheckDouble chTrennschaerfe = new CheckDouble();
        public static CheckDouble chMaechtigkeit = new CheckDouble();
        public static CheckDouble chDrosselleistungKonstant = new CheckDouble();
        public static CheckDouble chDurchmesserDrossel = new CheckDouble();
        public static CheckDouble chDrosselbeiwert = new CheckDouble();
        public static CheckDouble chLaengeSchwelleBeckenueberlauf = new CheckDouble(false, false);
        public static CheckDouble chUeberfallbeiwertBeckenueberlauf = new CheckDouble();
        public static CheckDouble chLaengeSchwelleKlaerueberlauf = new CheckDouble(false, false);
        public static CheckDouble chUeberfallbeiwertKlaerueberlauf = new CheckDouble();
        public static CheckDouble chMaxAbflussKlaerueberlauf = new CheckDouble();
        public static CheckDouble chAbsetzwirkung = new CheckDouble();
        public static CheckDouble chSchwelleBeckenueberlauf = new CheckDouble();
        public static CheckDouble chSchwelleKlaerueberlauf = new CheckDouble();

        /// <summary>
        /// Ausgangswerten werden Mischwasserbauwerken zugewiesen.
        /// </summary>
        /// <param name="row">Das Mischwasserbauwerk.</param>
        private static void RowInit(KosimInventory.MischwasserbauwerkRow row)
        {
            // This id is only a placeholder. Create overwrites it with the id from KosimSystem,
            // and the file readers overwrite it with the id stored in the file.
            row.id = 0;
            row.mischwasserbauwerktyp = 0; // DBH
            // Starts as an empty string rather than null, so WriteHeader can call GetTypeCode on
            // the default row and CheckNameVorhanden can call Trim on a fresh name.
            row.Bezeichnung = String.Empty;
            row.Beschreibung = String.Empty;
            // Zero in IDZiel, IDBeckenueberlauf and IDKlaerueberlauf stands for no link.
            // ConvertDataForGraphic leaves zero links untouched, and TransformKoordinates only
            // places a structure on the grid when its IDZiel is non-zero.
            row.IDZiel = 0;
            row.IDBeckenueberlauf = 0;
            row.IDKlaerueberlauf = 0;
            row.UeberlaufEntkoppeln = false;
            row.Laenge = 0.0;
            row.Breite = 0.0;
            row.Tiefe = 0.0;
            row.Volumen = 0.0;
            row.Profiltyp = 0;
            row.Stauraumlaenge = 0.0;
            row.Gefaelle = 0.0;
            row.Profilhoehe = 0;
            row.Profilbreite = 0;
            row.SchwelleUeberTiefpunkt = 0.0;
            row.SohlhoeheTiefpunkt = 0.0;
            // From here on several columns get non-zero defaults. These are the values a row keeps
            // when a reader finds no entry for the column; for example, an XML record without a
            // Trennschaerfe element loads with 1.05 and one without Drosselbeiwert loads with
            // 0.65.
            row.Trennschaerfe = 1.05;
            row.Maechtigkeit = 0.0;
            // A fresh row therefore starts with TypDrosselabfluss at 0 and a constant rate of 1.0,
            // so CheckAllElements checks DrosselleistungKonstant for it until the throttle type is
            // changed.
            row.DrosselleistungKonstant = 1.0;
            row.DurchmesserDrossel = 0.0;
            row.Drosselbeiwert = 0.65;
            row.TypDrosselabfluss = 0; // Drosselleistung konstant
            row.LaengeSchwelleBeckenueberlauf = 5.0;
            row.UeberfallbeiwertBeckenueberlauf = 0.65;
            row.LaengeSchwelleKlaerueberlauf = 10.0;
            row.UeberfallbeiwertKlaerueberlauf = 0.65;
            row.MaxAbflussKlaerueberlauf = 0.0;
            row.TypMaxAbflussKlaerueberlauf = 1; // Betracht Ableitung 
            row.Absetzwirkung = 0;
            row.AbsetzwirkungBeruecksichtigen = true;
            // All four user-defined curve flags start false, so a defaulted row does not make
            // ExistBendefKL return true.
            row.VolumenkennlinieBenDef = false;
            row.DrosselkennlinieBenDef = false;
            row.BeckenueberlaufkennlinieBenDef = false;
            row.KlaerueberlaufkennlinieBenDef = false;
            row.GanglinieAblauf = false;
            row.GanglinieBeckenueberlauf = false;
            row.GanglinieKlaerueberlauf = false;
            row.GanglinieZulauf = false;
            row.GanglinieWasserstand = false;
            row.IDBauwerkSteuerung = 0;
            row.RueckstauBerechnen = false;
            row.RueckstauInRueckstauBW = false;
            row.SchwelleBeckenueberlauf = 0.0;
            row.SchwelleKlaerueberlauf = 0.0;
            row.BeckenOffen = false;
            row.Hilf1 = 0.0;
            row.Hilf2 = 0.0;
            // Both coordinates at exactly 0.0 is the state that GetElementCountWithoutGKK counts
            // as a structure without coordinates.
            row.GKKRechts = 0.0;
            row.GKKHoch = 0.0;
            row.mNN = 0.0;
            // TypZusatzanforderungen keeps this 0 when reading it from a CSV line throws, or when
            // a binary stream's version is below 7.5.1.
            row.TypZusatzanforderungen = 0;
            // Aba and Abakum start at 0. BerechneFd later overwrites them, and
            // Write(XmlTextWriter) writes them out.
            row.Aba = 0.0;
            row.Abakum = 0.0;
            row.DiffKueBue = 0.01;
        }

        /// <summary>
        /// Prüft ob ein Mischwasserbauwerk anhand der ID existiert.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="id">Die ID des Mischwasserbauwerk.</param>
        /// <returns>true when ein Mischwasserbauwerk anhand der ID exestiert, <br/>
        /// false sonst.</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // The whole table is first copied into a list and then filtered on id. The flag is set
            // for every matching row without breaking out of the loop, so the result is true when
            // at least one row has the id, and duplicates do not change it.
            bool bExist = false;
            var dtMischwasserbauwerk = manager.dsKosimInventory.Mischwasserbauwerk.ToList<KosimInventory.MischwasserbauwerkRow>();
       
            foreach (KosimInventory.MischwasserbauwerkRow row in (dtMischwasserbauwerk.Where(c => c.id == id)))
            {
               bExist = true;
            }

            return bExist;
        }


        /// <summary>
        /// Erzeugt ein neue Mischwasserbauwerk.
        /// </summary>
        /// <param name="manager">Inventory-Manager.</param>
        /// <param name="datenKind">Die Zieldatenbank.</param>
        /// <returns>Die ID des neu angelegten Mischwasserbauwerk.</returns>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // id stays 0 unless the Kosimdaten branch runs. The Vorbelegung branch and any other
            // DatenKind value return 0 to the caller.
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // KosimSystem.Create hands out the new id through its out parameter. It has to run
                // first, because the screen entry, the row, the A128 entry and the substance
                // parameters created below are all keyed by that id.
                KosimSystem.Create(ref manager, Objekttyp.MISCHWASSERBAUWERK, out id);
                
                // The screen entry is created right after the system entry, using the same id.
                KosimSystemScreen.Create(ref manager, id);

                // Mischwasserbauwerk row
                KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRowNew = manager.dsKosimInventory.Mischwasserbauwerk.NewMischwasserbauwerkRow();

                // Vorbelegung
                if (manager.dsVorbelegung.Mischwasserbauwerk.Rows.Count == 1)
                {
                    // Preset values are used only when the preset table holds exactly one row.
                    // With no preset row, or with several, the built-in defaults from RowInit
                    // apply instead.
                    KosimInventory.MischwasserbauwerkRow VorbelegungRow = (KosimInventory.MischwasserbauwerkRow)manager.dsVorbelegung.Mischwasserbauwerk.Rows[0];
                    // RowVorbelegung copies every column of the preset row, including the preset's
                    // own id and Bezeichnung. That is why both are overwritten right after this
                    // block.
                    RowVorbelegung(ref MischwasserbauwerkRowNew, ref VorbelegungRow);
                }
                else
                {
                    RowInit(MischwasserbauwerkRowNew);
                }

                // The id from KosimSystem replaces whatever id RowInit or the preset row supplied.
                MischwasserbauwerkRowNew.id = id;
                // The default name is the resource text for "MWB", a space and the id; for id 12
                // it is that text followed by " 12". Whether the name is unique is not checked
                // here.
                MischwasserbauwerkRowNew.Bezeichnung = manager.rm.GetString("MWB") + " " + id.ToString();

                // The row joins the main table before the A128 entry is created. A128.Create
                // receives the same Bezeichnung, and SyncMitA128Tabelle later pairs the two tables
                // by this name, so the names have to stay equal.
                manager.dsKosimInventory.Mischwasserbauwerk.AddMischwasserbauwerkRow(MischwasserbauwerkRowNew);

                // A128
                A128.Create(ref manager, MischwasserbauwerkRowNew.Bezeichnung, MischwasserbauwerkRowNew.id, TypA128Kind.Bemessung);

                // Stoffparameter
                if (manager.dsKosimInventory.Stoffgroessen.Count > 0)
                {
                    // Absetzwirkung substance parameters are created only when the inventory
                    // already defines at least one Stoffgroesse; otherwise the structure starts
                    // without them.
                    StoffparameterSBW.Create(ref manager, id, TypStoffparameterSonderbauwerkKind.Absetzwirkung, Objekttyp.MISCHWASSERBAUWERK);
                }
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // The preset row gets only the RowInit defaults and keeps id 0. No system, screen
                // or A128 entries are created for it.
                KosimInventory.MischwasserbauwerkRow MischwasserbauwerkRowVorbelegung = manager.dsVorbelegung.Mischwasserbauwerk.NewMischwasserbauwerkRow();

                RowInit(MischwasserbauwerkRowVorbelegung);

                // Once added, this row becomes the preset that later Create calls copy, provided
                // it is then the only row in the preset table.
                manager.dsVorbelegung.Mischwasserbauwerk.AddMischwasserbauwerkRow(MischwasserbauwerkRowVorbelegung);
            }
            return id;
        }

        /// <summary>
        /// Löscht ein Mischwasserbauwerk anhand seiner ID.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="id">Die ID des zu löschenden Mischwasserbauwerk.</param>
        public static void Delete(ref InventoryManager manager, int id)
        {
            // Get uses SingleOrDefault, so an unknown id yields null and nothing is removed. Two
            // rows with the same id would make Get throw before anything is deleted.
            KosimInventory.MischwasserbauwerkRow mischwasserbauwerkRow = Get(ref manager, id);

            if (mischwasserbauwerkRow != null)
            {
                // The structure row is removed first. Then the records keyed by the same id are
                // removed: the Absetzwirkung substance parameters, the structure control (called
                // with 0 as its second argument), the A128 entry and all optimisation sets.
                manager.dsKosimInventory.Mischwasserbauwerk.RemoveMischwasserbauwerkRow(mischwasserbauwerkRow);

                StoffparameterSBW.Delete(ref manager, id, TypStoffparameterSonderbauwerkKind.Absetzwirkung);

                BauwerkSteuerung.Delete(ref manager, id, 0);
                
                A128.Delete(ref manager, id);
                // Unlike the overload that deletes by name, this one leaves the KosimSystem and
                // KosimSystemScreen entries in place and clears the optimisation sets instead.
                OptimierungSet.DeleteAll(manager, id);
            }
        }

        /// <summary>
        /// Löscht ein Mischwasserbauwerk anhand seines Namens.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="bezeichnung">Der Name des zu löschenden Mischwasserbauwerk.</param>
        public static void Delete(ref InventoryManager manager, string bezeichnung)
        {
            // Single quotes are doubled so the name forms a valid string literal in the DataView
            // filter; Becken 'A' becomes 'Becken ''A'''. A null name filters for the empty string.
            string SelectFilter = "Bezeichnung = " + "'" + (bezeichnung ?? String.Empty).Replace("'", "''") + "'";
            DataView dataView = new DataView(manager.dsKosimInventory.Mischwasserbauwerk, SelectFilter, "Bezeichnung ASC", DataViewRowState.CurrentRows);
            // FindRows searches the view's sort key, Bezeichnung. With duplicate names the first
            // row in ascending order supplies the id; with no match the id stays 0 and is passed
            // to Get as it is.
            DataRowView[] rowView = dataView.FindRows(bezeichnung);
            int id = rowView.Length != 0 ? (int)rowView[0]["id"] : 0;

            KosimInventory.MischwasserbauwerkRow mischwasserbauwerkRow = Get(ref manager, id);

            if (mischwasserbauwerkRow != null)
            {
                manager.dsKosimInventory.Mischwasserbauwerk.RemoveMischwasserbauwerkRow(mischwasserbauwerkRow);

                StoffparameterSBW.Delete(ref manager, id, TypStoffparameterSonderbauwerkKind.Absetzwirkung);

                BauwerkSteuerung.Delete(ref manager, id, 0);

                A128.Delete(ref manager, id);

                // This overload also removes the KosimSystem row and the screen entry for the id,
                // but unlike the id overload it does not call OptimierungSet.DeleteAll.
                KosimInventory.KosimSystemRow rowKosimSystem = KosimSystem.Get(ref manager, id);
                manager.dsKosimInventory.KosimSystem.RemoveKosimSystemRow(rowKosimSystem);


                KosimSystemScreen.Delete(ref manager, id);
                
            }
        }
        
        /// <summary>
        /// Setzt die A128 des angegebenen Mischwasserbauwerk.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        public static void CompleteA128(ref InventoryManager manager)
        {
            // Fills in missing A128 entries. For each structure with no Bemessung entry in A128,
            // one is created under the structure's current name; structures that already have one
            // are left as they are.
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                if (A128.Get(ref manager, row.id, TypA128Kind.Bemessung) == null)
                {
                    A128.Create(ref manager, row.Bezeichnung, row.id, TypA128Kind.Bemessung);
                }
            }
        }

        /// <summary>
        /// Setzt den aktuellen Datensatz auf die Vorbelegung.
        /// </summary>
        /// <param name="row">Das Mischwasserbauwerk.</param>
        /// <param name="vblg_row">Die Vorbelegung.</param>
        private static void RowVorbelegung(ref KosimInventory.MischwasserbauwerkRow row, ref KosimInventory.MischwasserbauwerkRow vblg_row)
        {
            // Assigning ItemArray copies every column value by position, so both rows must come
            // from tables with the same schema. The preset's id and Bezeichnung come along too,
            // and Create overwrites both afterwards.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Liefert das Mischwasserbauwerk anhand seiner ID.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="id">Die ID des Mischwasserbauwerks.</param>
        /// <returns>Das Mischwasserbauwerk.</returns>
        public static KosimInventory.MischwasserbauwerkRow Get(ref InventoryManager manager, int id)
        {
            // A linear scan of the table. SingleOrDefault returns null when no row has the id and
            // throws InvalidOperationException when more than one does, so ids have to be unique
            // within the table.
            return ((IEnumerable<KosimInventory.MischwasserbauwerkRow>)
                (from element in manager.dsKosimInventory.Mischwasserbauwerk
                 where element.id == id
                 select element)).SingleOrDefault<KosimInventory.MischwasserbauwerkRow>();
        }

        /// <summary>
        /// Gibt den Typ des Drosselabflusses als Bezeichnung zurück.
        /// </summary>
        /// <param name="typ">Der Typ des Drosselabflusses.</param>
        /// <returns>Die Bezeichnung des Drosselabflusstyps.</returns>
        public static string GetDescription(TypDrosselabflussMischwasserbauwerkKind typ)
        {
            // Maps the three known throttle-flow kinds to localized resource texts. Any other
            // value, including an int cast to the enum that lies outside its members, yields an
            // empty string.
            if (typ == TypDrosselabflussMischwasserbauwerkKind.konstant)
                return (Evdania.Kosim.Data.Inventory.Properties.Resources.Konstant);
            else if (typ == TypDrosselabflussMischwasserbauwerkKind.gesteuertDurch)
                return (Evdania.Kosim.Data.Inventory.Properties.Resources.gesteuertDurch);
            else if (typ == TypDrosselabflussMischwasserbauwerkKind.druckabhaengig)
                return (Evdania.Kosim.Data.Inventory.Properties.Resources.Druckabhaengig);
            else
                return String.Empty;
        }

        
        /// <summary>
        /// Gibt die Row anhand des Namens des angegebenen Mischwasserbauwerk zurück.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        /// <param name="name">Der Name des Mischwasserbauwerk.</param>
        /// <returns>Die Row anhand des Namens .</returns>
        public static KosimInventory.MischwasserbauwerkRow GetByName(KosimInventory dsKosimInventory, string name)
        {
            // Compares names exactly and case-sensitively. With duplicate names the first row in
            // table order is returned, and null is returned when none matches.
            return (dsKosimInventory.Mischwasserbauwerk.Where(geb => geb.Bezeichnung == name)).FirstOrDefault();
        }

        /// <summary>
        /// Gibt die ID anhand des Namens des angegebenen Mischwasserbauwerk.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="bezeichnung">Der Name.</param>
        /// <returns>ID des Mischwasserbauwerk.</returns>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Runs the same lookup as the dataset overload on the manager's main inventory, not on
            // the merge dataset; CheckAndSet_Merge relies on that when it looks up merged names.
            return GetID(manager.dsKosimInventory, bezeichnung);
        }

        /// <summary>
        /// Gibt die ID anhand des Namens des angegebenen Mischwasserbauwerk.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        /// <param name="bezeichnung">Der Name.</param>
        /// <returns>ID des Mischwasserbauwerk.</returns>
        public static int GetID(KosimInventory dsKosimInventory, string bezeichnung)
        {
            // The query is deferred, so LongCount and First each enumerate the table. When no row
            // has the name, 0 is returned.
            var selectedID = from element in dsKosimInventory.Mischwasserbauwerk
                             where element.Bezeichnung == bezeichnung
                             select new
                             {
                                 element.id
                             };

            if (selectedID.LongCount() > 0)
            {
                // With duplicate names the first row in table order wins.
                return selectedID.First().id;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gibt die ID anhand des Namens des angegebenen Mischwasserbauwerk.
        /// Dieser muss vom korrektn typ sein
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="bezeichnung">Der Name.</param>
        /// <returns>ID des Mischwasserbauwerk.</returns>
        public static int GetIDForBauwerk(InventoryManager manager, string bezeichnung)
        {
            // Rows of type RUE are left out, so a RUE structure with this name gives 0 here even
            // though GetID would return its id.
            var selectedID = from mwb in manager.dsKosimInventory.Mischwasserbauwerk
                             where mwb.Bezeichnung == bezeichnung && mwb.mischwasserbauwerktyp!=(int)MischwasserbauwerktypKind.RUE
                             select new
                             {
                                 mwb.id
                             };

            if (selectedID.LongCount() > 0)
            {
                return selectedID.First().id;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gibt die ID anhand des Namens des angegebenen Mischwasserbauwerk.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        /// <param name="bezeichnung">Der Name.</param>
        /// <returns>ID des Mischwasserbauwerk.</returns>
        public static int GetIDByName(KosimInventory dsKosimInventory, string bezeichnung)
        {
            // Gives the same result as GetID but projects the id directly. GetFdDirekt uses it to
            // turn a structure name back into an id.
            var selectedID = from mwb in dsKosimInventory.Mischwasserbauwerk
                             where mwb.Bezeichnung == bezeichnung
                             select mwb.id;                        

            if (selectedID.LongCount() > 0)
            {
                return selectedID.First();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Prüft, ob das Mischwasserbauwerk vom angegebenen Bauwerkstyp ist.
        /// </summary>
        /// <param name="manager">Der Inventory Manager</param>
        /// <param name="id">Die ID des Mischwasserbauwerks.</param>
        /// <param name="bauwerksTyp">Der Bauwerkstyp.</param>
        /// <returns>true wenn das Mischwasserbauwerk vom angegebenen Typ ist, false sonst.</returns>
        public static bool IsBauwerkFromTyp(InventoryManager manager, int id, MischwasserbauwerktypKind bauwerksTyp)
        {
            // Returns false both when the id is unknown and when the stored type differs. The type
            // column holds the enum's int value, so the comparison casts the requested kind to
            // int.
            var selectedID = (from mwb in manager.dsKosimInventory.Mischwasserbauwerk
                              where mwb.id == id
                              select new
                              {
                                  mwb.mischwasserbauwerktyp
                              });

            if (selectedID.LongCount() > 0)
            {
                if (selectedID.First().mischwasserbauwerktyp == (int)bauwerksTyp)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gibt die Bezeichnung anhand der ID des angegebenen Mischwasserbauwerk zurück.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        /// <param name="id">Die ID.</param>
        /// <returns>Die Bezeichnung des Mischwasserbauwerk.</returns>
        public static string GetBezeichnung(ref KosimInventory dsKosimInventory, int id)
        {
            // Returns null rather than an empty string when the id is unknown, so callers must
            // check the result before using it as text.
            var selectedBezeichnung = from mwb in dsKosimInventory.Mischwasserbauwerk
                                      where mwb.id == id
                                      select new
                                     {
                                         mwb.Bezeichnung
                                     };

            if (selectedBezeichnung.LongCount() > 0)
            {
                return selectedBezeichnung.First().Bezeichnung;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Systemelemente die als Ziel verwendet werden können.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <returns>Liste der Systemelemente die als Ziel verwendet werden können.</returns>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            // Builds a new list of all structures, each with its id, name and IDZiel as they are
            // at call time. Later changes to the table do not show up in the returned list.
            return ((from item in manager.dsKosimInventory.Mischwasserbauwerk
                     select new Systemelement { id = item.id, bez = item.Bezeichnung, typ = Objekttyp.MISCHWASSERBAUWERK, idZiel = item.IDZiel })).ToList();
        }

        /// <summary>
        /// Gibt ob die Bezeichnung noch nicht vorhanden ist.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="bezeichnung">Die Bezeichnung.</param>
        /// <returns>true when Bezeichnung ist noch nicht vorhanden, false sonst.</returns>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // CorrectFindStringName is applied to the searched name before an ordinal,
            // case-sensitive comparison. The method returns false as soon as any row has that
            // name, including the row that is being edited.
            var findRow = manager.dsKosimInventory.Mischwasserbauwerk.FirstOrDefault
                (e => String.Equals(e.Bezeichnung, Mischwasserbauwerk.CorrectFindStringName(bezeichnung),
                     StringComparison.Ordinal)
                );

            if (findRow != null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt ob die Bezeichnung noch nicht vorhanden ist.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="bezeichnung">Die Bezeichnung.</param>
        /// <returns>true when Bezeichnung ist noch nicht vorhanden, false sonst.</returns>
        public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
        {
            // Counts all matches instead of stopping at the first, so one row may already hold the
            // name. With one row named A the result is true and with two it is false, whereas
            // IsUnique returns false in both cases.
            var count = manager.dsKosimInventory.Mischwasserbauwerk.Where(e => String.Equals(e.Bezeichnung,
                    Mischwasserbauwerk.CorrectFindStringName(bezeichnung),
                    StringComparison.Ordinal)
                ).Count();

            if (count < 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gibt den korrekten Typ des angegebenen Mischwasserbauwerks zurück.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        /// <param name="id">Die ID des Mischwasserbauwerks.</param>
        /// <returns>Der Typ.</returns>
        public static MischwasserbauwerktypKind GetMischwasserbauwerktyp(ref KosimInventory dsKosimInventory, int id)
        {
            // Builds a DataView filtered on the id; for id 17 the filter is "id = 17". The stored
            // type of the first match is unboxed into the enum, and an unknown id falls back to
            // DBH.
            string SelectFilter = "id = " + id.ToString();
            string SortField = "id";
            DataView dataView = new DataView(dsKosimInventory.Mischwasserbauwerk, SelectFilter, SortField, DataViewRowState.CurrentRows);


            if (dataView.Count > 0)
            {
                return (MischwasserbauwerktypKind)dataView[0]["mischwasserbauwerktyp"];
            }
            else
            {
                return MischwasserbauwerktypKind.DBH;
            }
        }

        /// <summary>
        /// Gibt die Anzahl der Mischwasserbauwerk zurück.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <returns>Die Anzahl der Mischwasserbauwerk</returns>
        public static int Count(ref InventoryManager manager)
        {
            // Row count of the main inventory's table only; rows in the merge dataset are not
            // counted.
            return manager.dsKosimInventory.Mischwasserbauwerk.Count;
        }

        /// <summary>
        /// Ist der Überlauf zu entkoppeln.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="id">ID des Mischwasserbauwerk.</param>
        /// <returns>true when überlauf zu entkoppeln, false sonst.</returns>
        public static bool UeberlaufEntkoppeln(ref InventoryManager manager, int id)
        {
            // Uses the same DataView lookup as GetMischwasserbauwerktyp. An unknown id reports
            // false.
            string SelectFilter = "id = " + id.ToString();
            string SortField = "id";
            DataView dataView = new DataView(manager.dsKosimInventory.Mischwasserbauwerk, SelectFilter, SortField, DataViewRowState.CurrentRows);


            if (dataView.Count > 0)
            {
                return (bool)dataView[0]["UeberlaufEntkoppeln"];
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Passt das Volumen aus der Verfügungsraumliste an.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        public static void SetVolumenAusVerf(ref InventoryManager manager)
        {
            // Only structures for which A128 says the chosen volume is to be entered are changed;
            // all others keep their geometry as it is.
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                if (A128.GewaehltesVolumenEintragen(ref manager, row.id))
                {
                    // A negative volume from A128 is clamped to 0, which then gives a length and
                    // width of 0.
                    row.Volumen = A128.GetVerf(ref manager, row.id);
                    if (row.Volumen < 0)
                    {
                        row.Volumen = 0;
                    }
                    row.Tiefe = 2; // Tiefe wird auf 2 festgelegt.

                    // The geometry is rebuilt as a square basin of depth 2 that holds the volume:
                    // L = B = sqrt(V / 2), rounded to three decimals. V = 200 gives 10, and V =
                    // 150 gives sqrt(75) = 8.660. These assignments raise ColumnChanging, so the
                    // value checks run when that handler is registered.
                    row.Laenge = Math.Round(Math.Sqrt(row.Volumen / row.Tiefe), 3);
                    // Width is set equal to length, so L × B × T gives back the volume, apart from
                    // rounding.
                    row.Breite = row.Laenge;
                }
            }
        }

        /// <summary>
        /// Einlesen einer Zeile in die CSV-Datei.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="csv">CSV-Datei aus der eingelesen werden soll.</param>
        public static void Read(InventoryManager manager, CSVReader csv)
        {
            // The row starts from the RowInit defaults in the main or the merge table, depending
            // on manager.Merge. Fields are then read in exactly the order Write(CSVWriter) emits
            // them, so the two lists must be changed together.
            KosimInventory.MischwasserbauwerkRow row = CreateNewRow(manager);

            // Reading starts at the id. The record marker that Write places first on each line is
            // not read here.
            row.id = csv.ReadInt32();
            row.mischwasserbauwerktyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel = csv.ReadInt32();
            row.IDBeckenueberlauf = csv.ReadInt32();
            row.IDKlaerueberlauf = csv.ReadInt32();
            row.UeberlaufEntkoppeln = csv.ReadBoolean();
            row.Laenge = csv.ReadDouble();
            row.Breite = csv.ReadDouble();
            row.Tiefe = csv.ReadDouble();
            row.Volumen = csv.ReadDouble();
            row.Profiltyp = csv.ReadInt32();
            row.Stauraumlaenge = csv.ReadDouble();
            row.Gefaelle = csv.ReadDouble();
            row.Profilhoehe = csv.ReadInt32();
            row.Profilbreite = csv.ReadInt32();
            row.SchwelleUeberTiefpunkt = csv.ReadDouble();
            row.SohlhoeheTiefpunkt = csv.ReadDouble();
            row.Trennschaerfe = csv.ReadDouble();
            row.Maechtigkeit = csv.ReadDouble();
            row.DrosselleistungKonstant = csv.ReadDouble();
            row.DurchmesserDrossel = csv.ReadDouble();
            row.Drosselbeiwert = csv.ReadDouble();
            row.TypDrosselabfluss = csv.ReadInt32();
            row.LaengeSchwelleBeckenueberlauf = csv.ReadDouble();
            row.UeberfallbeiwertBeckenueberlauf = csv.ReadDouble();
            row.LaengeSchwelleKlaerueberlauf = csv.ReadDouble();
            row.UeberfallbeiwertKlaerueberlauf = csv.ReadDouble();
            row.MaxAbflussKlaerueberlauf = csv.ReadDouble();
            row.TypMaxAbflussKlaerueberlauf = csv.ReadInt32();
            row.Absetzwirkung = csv.ReadDouble();
            row.AbsetzwirkungBeruecksichtigen = csv.ReadBoolean();
            row.VolumenkennlinieBenDef = csv.ReadBoolean();
            row.DrosselkennlinieBenDef = csv.ReadBoolean();
            row.BeckenueberlaufkennlinieBenDef = csv.ReadBoolean();
            row.KlaerueberlaufkennlinieBenDef = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GanglinieBeckenueberlauf = csv.ReadBoolean();
            row.GanglinieKlaerueberlauf = csv.ReadBoolean();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieWasserstand = csv.ReadBoolean();
            row.IDBauwerkSteuerung = csv.ReadInt32();
            row.RueckstauBerechnen = csv.ReadBoolean();
            row.RueckstauInRueckstauBW = csv.ReadBoolean();
            row.SchwelleBeckenueberlauf = csv.ReadDouble();
            row.SchwelleKlaerueberlauf = csv.ReadDouble();
            row.BeckenOffen = csv.ReadBoolean();
            row.Hilf1 = csv.ReadDouble();
            row.Hilf2 = csv.ReadDouble();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();

            // If ReadInt32 throws here, the exception is swallowed and TypZusatzanforderungen
            // keeps its default of 0. The rest of the row has already been read and is still
            // added.
            try
            {
                row.TypZusatzanforderungen = csv.ReadInt32();
            }
            catch (Exception)
            {
            }

            // AddRow reads the same Merge flag as CreateNewRow, so the flag must not change while
            // a record is being read.
            AddRow(manager, row);
        }

        /// <summary>
        /// Schreiben einer Zeile in die CSV-Datei.
        /// </summary>
        /// <param name="csv">CSV-Datei in die geschrieben werden soll.</param>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="withHeader">Mit oder ohne Datensatzkennung schreiben.</param>
        public static void Write(InventoryManager manager, CSVWriter csv, bool withHeader)
        {
            // When requested, the header line is written before all data lines.
            if (withHeader)
            {
                WriteHeader(manager, csv);
            }

            // Each data line starts with the localized record marker from the resources, followed
            // by the columns.
            String strCsvKennung = manager.rm.GetString("CSVKennungMischwasserbauwerk");

            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                csv.WriteString(strCsvKennung);
                // The field order must match Read(CSVReader). TypZusatzanforderungen is the last
                // field, and DiffKueBue is not written to CSV.
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.mischwasserbauwerktyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDZiel);
                csv.WriteInt32(row.IDBeckenueberlauf);
                csv.WriteInt32(row.IDKlaerueberlauf);
                csv.WriteBoolean(row.UeberlaufEntkoppeln);
                csv.WriteDouble(row.Laenge);
                csv.WriteDouble(row.Breite);
                csv.WriteDouble(row.Tiefe);
                csv.WriteDouble(row.Volumen);
                csv.WriteInt32(row.Profiltyp);
                csv.WriteDouble(row.Stauraumlaenge);
                csv.WriteDouble(row.Gefaelle);
                csv.WriteInt32(row.Profilhoehe);
                csv.WriteInt32(row.Profilbreite);
                csv.WriteDouble(row.SchwelleUeberTiefpunkt);
                csv.WriteDouble(row.SohlhoeheTiefpunkt);
                csv.WriteDouble(row.Trennschaerfe);
                csv.WriteDouble(row.Maechtigkeit);
                csv.WriteDouble(row.DrosselleistungKonstant);
                csv.WriteDouble(row.DurchmesserDrossel);
                csv.WriteDouble(row.Drosselbeiwert);
                csv.WriteInt32(row.TypDrosselabfluss);
                csv.WriteDouble(row.LaengeSchwelleBeckenueberlauf);
                csv.WriteDouble(row.UeberfallbeiwertBeckenueberlauf);
                csv.WriteDouble(row.LaengeSchwelleKlaerueberlauf);
                csv.WriteDouble(row.UeberfallbeiwertKlaerueberlauf);
                csv.WriteDouble(row.MaxAbflussKlaerueberlauf);
                csv.WriteInt32(row.TypMaxAbflussKlaerueberlauf);
                csv.WriteDouble(row.Absetzwirkung);
                csv.WriteBoolean(row.AbsetzwirkungBeruecksichtigen);
                csv.WriteBoolean(row.VolumenkennlinieBenDef);
                csv.WriteBoolean(row.DrosselkennlinieBenDef);
                csv.WriteBoolean(row.BeckenueberlaufkennlinieBenDef);
                csv.WriteBoolean(row.KlaerueberlaufkennlinieBenDef);
                csv.WriteBoolean(row.GanglinieAblauf);
                csv.WriteBoolean(row.GanglinieBeckenueberlauf);
                csv.WriteBoolean(row.GanglinieKlaerueberlauf);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieWasserstand);
                csv.WriteInt32(row.IDBauwerkSteuerung);
                csv.WriteBoolean(row.RueckstauBerechnen);
                csv.WriteBoolean(row.RueckstauInRueckstauBW);
                csv.WriteDouble(row.SchwelleBeckenueberlauf);
                csv.WriteDouble(row.SchwelleKlaerueberlauf);
                csv.WriteBoolean(row.BeckenOffen);
                csv.WriteDouble(row.Hilf1);
                csv.WriteDouble(row.Hilf2);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);
                csv.WriteInt32(row.TypZusatzanforderungen);

                // NextLine ends the record, so each structure takes exactly one line.
                csv.NextLine();
            }
        }

        /// <summary>
        /// Schreiben des Headers in die CSV-Datei.
        /// </summary>
        /// <param name="csv">CSV-Datei in die geschrieben werden soll.</param>
        /// <param name="manager">Der Inventory Manager.</param>
        private static void WriteHeader(InventoryManager manager, CSVWriter csv)
        {
            // A temporary row with the RowInit defaults supplies the runtime type of each column.
            // It is not added to any table.
            KosimInventory.MischwasserbauwerkRow row = manager.dsKosimInventory.Mischwasserbauwerk.NewMischwasserbauwerkRow();
            RowInit(row);

            // Each header cell is a resource name, an underscore and the TypeCode name. For
            // example, the text for key "id" is followed by "_Int32", Laenge by "_Double" and
            // UeberlaufEntkoppeln by "_Boolean". Bezeichnung works only because RowInit sets it to
            // an empty string rather than null.
            csv.WriteString("HEADER_Mischwasserbauwerk");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mischwasserbauwerktyp") + "_" + row.mischwasserbauwerktyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDBeckenueberlauf") + "_" + row.IDBeckenueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDKlaerueberlauf") + "_" + row.IDKlaerueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberlaufEntkoppeln") + "_" + row.UeberlaufEntkoppeln.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Laenge") + "_" + row.Laenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Breite") + "_" + row.Breite.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Tiefe") + "_" + row.Tiefe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Volumen") + "_" + row.Volumen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Profiltyp") + "_" + row.Profiltyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Stauraumlaenge") + "_" + row.Stauraumlaenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Gefaelle") + "_" + row.Gefaelle.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Profilhoehe") + "_" + row.Profilhoehe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Profilbreite") + "_" + row.Profilbreite.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SchwelleUeberTiefpunkt") + "_" + row.SchwelleUeberTiefpunkt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SohlhoeheTiefpunkt") + "_" + row.SohlhoeheTiefpunkt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Trennschaerfe") + "_" + row.Trennschaerfe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Maechtigkeit") + "_" + row.Maechtigkeit.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselleistungKonstant") + "_" + row.DrosselleistungKonstant.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DurchmesserDrossel") + "_" + row.DurchmesserDrossel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Drosselbeiwert") + "_" + row.Drosselbeiwert.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypDrosselabfluss") + "_" + row.TypDrosselabfluss.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("LaengeSchwelleBeckenueberlauf") + "_" + row.LaengeSchwelleBeckenueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberfallbeiwertBeckenueberlauf") + "_" + row.UeberfallbeiwertBeckenueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("LaengeSchwelleKlaerueberlauf") + "_" + row.LaengeSchwelleKlaerueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberfallbeiwertKlaerueberlauf") + "_" + row.UeberfallbeiwertKlaerueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaxAbflussKlaerueberlauf") + "_" + row.MaxAbflussKlaerueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypMaxAbflussKlaerueberlauf") + "_" + row.TypMaxAbflussKlaerueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Absetzwirkung") + "_" + row.Absetzwirkung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AbsetzwirkungBeruecksichtigen") + "_" + row.AbsetzwirkungBeruecksichtigen.GetTypeCode().ToString());
            // Some resource keys differ from the column names: …Benutzerdefiniert for the …BenDef
            // columns and RueckstauInRueckstaugefaehrdetesBauwerk for RueckstauInRueckstauBW.
            // These are the same names the XML format uses for its elements.
            csv.WriteString(manager.rm.GetString("VolumenkennlinieBenutzerdefiniert") + "_" + row.VolumenkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselkennlinieBenutzerdefiniert") + "_" + row.DrosselkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BeckenueberlaufkennlinieBenutzerdefiniert") + "_" + row.BeckenueberlaufkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KlaerueberlaufkennlinieBenutzerdefiniert") + "_" + row.KlaerueberlaufkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieBeckenueberlauf") + "_" + row.GanglinieBeckenueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieKlaerueberlauf") + "_" + row.GanglinieKlaerueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieWasserstand") + "_" + row.GanglinieWasserstand.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDBauwerkSteuerung") + "_" + row.IDBauwerkSteuerung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RueckstauBerechnen") + "_" + row.RueckstauBerechnen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RueckstauInRueckstaugefaehrdetesBauwerk") + "_" + row.RueckstauInRueckstauBW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SchwelleBeckenueberlauf") + "_" + row.SchwelleBeckenueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SchwelleKlaerueberlauf") + "_" + row.SchwelleKlaerueberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BeckenOffen") + "_" + row.BeckenOffen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf1") + "_" + row.Hilf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf2") + "_" + row.Hilf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());
            // The header ends with TypZusatzanforderungen, as the data lines do; there is no
            // DiffKueBue column.
            csv.WriteString(manager.rm.GetString("TypZusatzanforderungen") + "_" + row.TypZusatzanforderungen.GetTypeCode().ToString());
            
            csv.NextLine();
        }

        /// <summary>
        /// Einlesen einer Zeile in die Binär-Datei.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="bin">Die Binär-Datei aus der eingelesen werden soll.</param>
        /// <param name="version">Die Version des Datenformats.</param>
        public static void Read(InventoryManager manager, BinaryReader bin, Version version)
        {
            // Unlike the CSV reader, no field here has its own fallback. Any read error
            // propagates, and the row is not added.
            KosimInventory.MischwasserbauwerkRow row = CreateNewRow(manager);

            try
            {
                // Reading starts at the id. The Objekttyp tag that Write(BINWriter) puts before
                // each record is not read here.
                row.id = bin.ReadInt32();
                row.mischwasserbauwerktyp = bin.ReadInt32();
                // BinaryReader.ReadString expects a length-prefixed string, so the two string
                // fields must have been written in that form.
                row.Bezeichnung = bin.ReadString();
                row.Beschreibung = bin.ReadString();
                row.IDZiel = bin.ReadInt32();
                row.IDBeckenueberlauf = bin.ReadInt32();
                row.IDKlaerueberlauf = bin.ReadInt32();
                // BinaryReader reads a boolean as one byte, an Int32 as four bytes and a double as
                // eight. Any mismatch in type or order with Write(BINWriter) shifts every field
                // that follows.
                row.UeberlaufEntkoppeln = bin.ReadBoolean();
                row.Laenge = bin.ReadDouble();
                row.Breite = bin.ReadDouble();
                row.Tiefe = bin.ReadDouble();
                row.Volumen = bin.ReadDouble();
                row.Profiltyp = bin.ReadInt32();
                row.Stauraumlaenge = bin.ReadDouble();
                row.Gefaelle = bin.ReadDouble();
                row.Profilhoehe = bin.ReadInt32();
                row.Profilbreite = bin.ReadInt32();
                row.SchwelleUeberTiefpunkt = bin.ReadDouble();
                row.SohlhoeheTiefpunkt = bin.ReadDouble();
                row.Trennschaerfe = bin.ReadDouble();
                row.Maechtigkeit = bin.ReadDouble();
                row.DrosselleistungKonstant = bin.ReadDouble();
                row.DurchmesserDrossel = bin.ReadDouble();
                row.Drosselbeiwert = bin.ReadDouble();
                row.TypDrosselabfluss = bin.ReadInt32();
                row.LaengeSchwelleBeckenueberlauf = bin.ReadDouble();
                row.UeberfallbeiwertBeckenueberlauf = bin.ReadDouble();
                row.LaengeSchwelleKlaerueberlauf = bin.ReadDouble();
                row.UeberfallbeiwertKlaerueberlauf = bin.ReadDouble();
                row.MaxAbflussKlaerueberlauf = bin.ReadDouble();
                row.TypMaxAbflussKlaerueberlauf = bin.ReadInt32();
                row.Absetzwirkung = bin.ReadDouble();
                row.AbsetzwirkungBeruecksichtigen = bin.ReadBoolean();
                row.VolumenkennlinieBenDef = bin.ReadBoolean();
                row.DrosselkennlinieBenDef = bin.ReadBoolean();
                row.BeckenueberlaufkennlinieBenDef = bin.ReadBoolean();
                row.KlaerueberlaufkennlinieBenDef = bin.ReadBoolean();
                row.GanglinieAblauf = bin.ReadBoolean();
                row.GanglinieBeckenueberlauf = bin.ReadBoolean();
                row.GanglinieKlaerueberlauf = bin.ReadBoolean();
                row.GanglinieZulauf = bin.ReadBoolean();
                row.GanglinieWasserstand = bin.ReadBoolean();
                row.IDBauwerkSteuerung = bin.ReadInt32();
                row.RueckstauBerechnen = bin.ReadBoolean();
                row.RueckstauInRueckstauBW = bin.ReadBoolean();
                row.SchwelleBeckenueberlauf = bin.ReadDouble();
                row.SchwelleKlaerueberlauf = bin.ReadDouble();
                row.BeckenOffen = bin.ReadBoolean();
                row.Hilf1 = bin.ReadDouble();
                row.Hilf2 = bin.ReadDouble();
                row.GKKRechts = bin.ReadDouble();
                row.GKKHoch = bin.ReadDouble();
                row.mNN = bin.ReadDouble();

                // TypZusatzanforderungen is in the stream only from format 7.5.1 on; for older
                // streams the row keeps its default of 0.
                if (version.IsGreaterOrEqual(7, 5, 1))
                {
                    row.TypZusatzanforderungen = bin.ReadInt32();
                }

                if (version>=new Version(7,8,1,3))
                {
                    row.DiffKueBue = bin.ReadDouble();
                }
            }
            catch (Exception ex)
            {
                // Rethrowing passes the failure on to the caller and skips AddRow, so a partly
                // read row is not added to any table.
                throw (ex);
            }

            AddRow(manager, row);
        }

        /// <summary>
        /// Schreiben einer Zeile in die Binär-Datei.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="bin">Die Binär-Datei in die geschrieben werden soll.</param>
        public static void Write(InventoryManager manager, BINWriter bin)
        {
            // Writes every structure in the newest layout, including TypZusatzanforderungen and
            // DiffKueBue. A stream written here therefore has to be read back with a version value
            // that enables both of those reads.
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                // Each record is prefixed with the Objekttyp as an int. Read(BinaryReader) starts
                // after this tag, at the id.
                bin.Write((int)Objekttyp.MISCHWASSERBAUWERK);
                bin.Write(row.id);
                bin.Write(row.mischwasserbauwerktyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
                bin.Write(row.IDBeckenueberlauf);
                bin.Write(row.IDKlaerueberlauf);
                bin.Write(row.UeberlaufEntkoppeln);
                bin.Write(row.Laenge);
                bin.Write(row.Breite);
                bin.Write(row.Tiefe);
                bin.Write(row.Volumen);
                bin.Write(row.Profiltyp);
                bin.Write(row.Stauraumlaenge);
                bin.Write(row.Gefaelle);
                bin.Write(row.Profilhoehe);
                bin.Write(row.Profilbreite);
                bin.Write(row.SchwelleUeberTiefpunkt);
                bin.Write(row.SohlhoeheTiefpunkt);
                bin.Write(row.Trennschaerfe);
                bin.Write(row.Maechtigkeit);
                bin.Write(row.DrosselleistungKonstant);
                bin.Write(row.DurchmesserDrossel);
                bin.Write(row.Drosselbeiwert);
                bin.Write(row.TypDrosselabfluss);
                bin.Write(row.LaengeSchwelleBeckenueberlauf);
                bin.Write(row.UeberfallbeiwertBeckenueberlauf);
                bin.Write(row.LaengeSchwelleKlaerueberlauf);
                bin.Write(row.UeberfallbeiwertKlaerueberlauf);
                bin.Write(row.MaxAbflussKlaerueberlauf);
                bin.Write(row.TypMaxAbflussKlaerueberlauf);
                bin.Write(row.Absetzwirkung);
                bin.Write(row.AbsetzwirkungBeruecksichtigen);
                bin.Write(row.VolumenkennlinieBenDef);
                bin.Write(row.DrosselkennlinieBenDef);
                bin.Write(row.BeckenueberlaufkennlinieBenDef);
                bin.Write(row.KlaerueberlaufkennlinieBenDef);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GanglinieBeckenueberlauf);
                bin.Write(row.GanglinieKlaerueberlauf);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieWasserstand);
                bin.Write(row.IDBauwerkSteuerung);
                bin.Write(row.RueckstauBerechnen);
                bin.Write(row.RueckstauInRueckstauBW);
                bin.Write(row.SchwelleBeckenueberlauf);
                bin.Write(row.SchwelleKlaerueberlauf);
                bin.Write(row.BeckenOffen);
                bin.Write(row.Hilf1);
                bin.Write(row.Hilf2);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
                // The two version-gated fields come last, in the same order Read checks them:
                // TypZusatzanforderungen first, then DiffKueBue.
                bin.Write(row.TypZusatzanforderungen);
                bin.Write(row.DiffKueBue);
            }
        }

        /// <summary>
        /// Einlesen einer Zeile in die Gesim-Datei.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="tr">Die Gesim-Datei aus der eingelesen werden soll.</param>
        public static void Read(InventoryManager manager, XmlTextReader tr)
        {
            // The reader has to be positioned on the Mischwasserbauwerk start element, because id
            // and type are taken from that element's attributes before the loop moves on.
            KosimInventory.MischwasserbauwerkRow row = CreateNewRow(manager);

            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");
            row.mischwasserbauwerktyp = Evdania.IO.XMLHelper.getAttributeInt32(tr, "mischwasserbauwerktyp");

            // Child elements are matched by exact, case-sensitive name. Unknown elements are
            // ignored, and missing ones keep the RowInit defaults, so the order of elements in the
            // file does not matter.
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (0 == String.Compare(tr.Name, "Bezeichnung"))
                            {
                                row.Bezeichnung = Evdania.IO.XMLHelper.getElementString(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Beschreibung"))
                            {
                                row.Beschreibung = Evdania.IO.XMLHelper.getElementString(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "IDZiel"))
                            {
                                row.IDZiel = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "IDBeckenueberlauf"))
                            {
                                row.IDBeckenueberlauf = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "IDKlaerueberlauf"))
                            {
                                row.IDKlaerueberlauf = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "UeberlaufEntkoppeln"))
                            {
                                row.UeberlaufEntkoppeln = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "DiffKueBue"))
                            {
                                // DiffKueBue is matched by name like every other child, so a file
                                // without it loads with the default of 0.01.
                                row.DiffKueBue = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Laenge"))
                            {
                                row.Laenge = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Breite"))
                            {
                                row.Breite = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Tiefe"))
                            {
                                row.Tiefe = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Volumen"))
                            {
                                row.Volumen = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Profiltyp"))
                            {
                                row.Profiltyp = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Stauraumlaenge"))
                            {
                                row.Stauraumlaenge = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Gefaelle"))
                            {
                                row.Gefaelle = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Profilhoehe"))
                            {
                                row.Profilhoehe = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Profilbreite"))
                            {
                                row.Profilbreite = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "SchwelleUeberTiefpunkt"))
                            {
                                row.SchwelleUeberTiefpunkt = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "SohlhoeheTiefpunkt"))
                            {
                                row.SohlhoeheTiefpunkt = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Trennschaerfe"))
                            {
                                row.Trennschaerfe = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Maechtigkeit"))
                            {
                                row.Maechtigkeit = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "DrosselleistungKonstant"))
                            {
                                row.DrosselleistungKonstant = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "DurchmesserDrossel"))
                            {
                                row.DurchmesserDrossel = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Drosselbeiwert"))
                            {
                                row.Drosselbeiwert = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Typdrosselabfluss"))
                            {
                                // The element is spelled Typdrosselabfluss with a lower-case d,
                                // the same spelling Write(XmlTextWriter) uses; a capitalised name
                                // would not match this branch.
                                row.TypDrosselabfluss = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "LaengeSchwelleBeckenueberlauf"))
                            {
                                row.LaengeSchwelleBeckenueberlauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "UeberfallbeiwertBeckenueberlauf"))
                            {
                                row.UeberfallbeiwertBeckenueberlauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "LaengeSchwelleKlaerueberlauf"))
                            {
                                row.LaengeSchwelleKlaerueberlauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "UeberfallbeiwertKlaerueberlauf"))
                            {
                                row.UeberfallbeiwertKlaerueberlauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "MaxAbflussKlaerueberlauf"))
                            {
                                row.MaxAbflussKlaerueberlauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "TypMaxAbflussKlaerueberlauf"))
                            {
                                row.TypMaxAbflussKlaerueberlauf = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Absetzwirkung"))
                            {
                                row.Absetzwirkung = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "AbsetzwirkungBeruecksichtigen"))
                            {
                                row.AbsetzwirkungBeruecksichtigen = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "VolumenkennlinieBenutzerdefiniert"))
                            {
                                // XML uses the long …Benutzerdefiniert names for the four BenDef
                                // columns, matching the CSV header keys.
                                row.VolumenkennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "DrosselkennlinieBenutzerdefiniert"))
                            {
                                row.DrosselkennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "BeckenueberlaufkennlinieBenutzerdefiniert"))
                            {
                                row.BeckenueberlaufkennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "KlaerueberlaufkennlinieBenutzerdefiniert"))
                            {
                                row.KlaerueberlaufkennlinieBenDef = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "GanglinieAblauf"))
                            {
                                row.GanglinieAblauf = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "GanglinieBeckenueberlauf"))
                            {
                                row.GanglinieBeckenueberlauf = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "GanglinieKlaerueberlauf"))
                            {
                                row.GanglinieKlaerueberlauf = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "GanglinieZulauf"))
                            {
                                row.GanglinieZulauf = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "GanglinieWasserstand"))
                            {
                                row.GanglinieWasserstand = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "IDBauwerkSteuerung"))
                            {
                                row.IDBauwerkSteuerung = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "RueckstauBerechnen"))
                            {
                                row.RueckstauBerechnen = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "RueckstauInRueckstaugefaehrdetesBauwerk"))
                            {
                                // The element name RueckstauInRueckstaugefaehrdetesBauwerk maps to
                                // the shorter column RueckstauInRueckstauBW.
                                row.RueckstauInRueckstauBW = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "SchwelleBeckenueberlauf"))
                            {
                                row.SchwelleBeckenueberlauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "SchwelleKlaerueberlauf"))
                            {
                                row.SchwelleKlaerueberlauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "BeckenOffen"))
                            {
                                row.BeckenOffen = Evdania.IO.XMLHelper.getElementBoolean(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Hilf1"))
                            {
                                row.Hilf1 = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "Hilf2"))
                            {
                                row.Hilf2 = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "GKKRechts"))
                            {
                                row.GKKRechts = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "GKKHoch"))
                            {
                                row.GKKHoch = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "mNN"))
                            {
                                row.mNN = Evdania.IO.XMLHelper.getElementDouble(tr);
                            }
                            else if (0 == String.Compare(tr.Name, "TypZusatzanforderungen"))
                            {
                                // TypZusatzanforderungen is read whenever the element is present;
                                // unlike in the binary format, there is no version check.
                                row.TypZusatzanforderungen = Evdania.IO.XMLHelper.getElementInt32(tr);
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                            // Only the closing Mischwasserbauwerk tag completes the record; the
                            // end tags of child elements are passed over. If the stream ends
                            // before that tag, the loop exits and the row is not added.
                            if (0 == String.Compare(tr.Name, "Mischwasserbauwerk"))
                            {
                                // Einlesen des Datensatzes 
                                AddRow(manager, row);
                                // Returning here leaves the reader on the structure's end element,
                                // so the caller continues with whatever follows it.
                                return;
                            }
                        }
                        break;
                }//switch
            }//while

        }

        /// <summary>
        /// Synchronisiert die ALA128 mit der A128 des Mischwasserbauwerk.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        public static void SyncMitA128Tabelle(KosimInventory dsKosimInventory)
        {
            // Pairs A128 entries with structures by Bezeichnung, not by id, so renaming only one
            // side breaks the pairing. A128 rows with no matching structure are skipped.
            foreach (KosimInventory.A128Row rowA128 in dsKosimInventory.A128)
            {
                // The query runs once for every A128 row and scans all structures each time.
                var selMWB = from mwb in dsKosimInventory.Mischwasserbauwerk
                             where mwb.Bezeichnung == rowA128.Bezeichnung
                             select mwb;

                // SingleOrDefault throws if two structures share the name of the A128 entry.
                KosimInventory.MischwasserbauwerkRow rowMWB = selMWB.SingleOrDefault();
                if (rowMWB != null)
                {
                    // Copies the A128 Qt24 value into the structure's Qtd column.
                    rowMWB.Qtd = rowA128.Qt24;
                }
            }
        }

        /// <summary>
        /// For every structure, derives the Fd-related columns from the transports that flow into
        /// it. The locals are reset for each row, so values do not carry over from one structure to
        /// the next.
        /// </summary>
        public static void BerechneFd(KosimInventory dsKosimInventory)
        {
            foreach (KosimInventory.MischwasserbauwerkRow row in dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                double dAabem = 0, dBrafs = 0, dAba=0, Abakum=0;
                // CalcA102Parameter returns the factor and fills three outputs. dBrafs is the
                // ratio, dAabem receives the sum that CalcA102Parameter calls dAbef, and Abakum
                // receives the sum it calls dAabem.
                row.AbminderungsFaktorFd = CalcA102Parameter(dsKosimInventory, row.id, ref dBrafs, ref dAabem, ref Abakum);
                row.Abakum = Abakum;
                row.Aagbemges = dAabem;
                row.bRafs = dBrafs;
                // GetAabgemdirekt works only on the direct transports (flag true). It returns its
                // second accumulator, and dAba receives the first, which is stored in Aba below.
                row.Aabgem = GetAabgemdirekt(dsKosimInventory, row.id, ref dAba);
                // GetFdDirekt finds the structure by name through GetIDByName, so with duplicate
                // names it uses the transports of the first structure with that name.
                row.AbminderFaktorFdDirekt = Mischwasserbauwerk.GetFdDirekt(dsKosimInventory, row.Bezeichnung);
                row.Aba = dAba;
            }
        }

        /// <summary>
        /// Schreiben einer Zeile in die Gesim-Datei.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="tw">Die Gesim-Datei in die geschrieben werden soll.</param>
        public static void Write(InventoryManager manager, XmlTextWriter tw)
        {
            // Writes one Mischwasserbauwerk element per row, with id and type as attributes and
            // the other columns as child elements whose names Read(XmlTextReader) matches. Doubles
            // are formatted with manager.nf, and booleans come out as True or False.
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                tw.WriteStartElement("Mischwasserbauwerk");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("mischwasserbauwerktyp", row.mischwasserbauwerktyp.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("IDBeckenueberlauf", row.IDBeckenueberlauf.ToString());
                tw.WriteElementString("IDKlaerueberlauf", row.IDKlaerueberlauf.ToString());
                tw.WriteElementString("UeberlaufEntkoppeln", row.UeberlaufEntkoppeln.ToString());
                // DiffKueBue is written early in the element, but the reader matches children by
                // name, so the order of the child elements is free.
                tw.WriteElementString("DiffKueBue", row.DiffKueBue.ToString(manager.nf));
                tw.WriteElementString("Laenge", row.Laenge.ToString(manager.nf));
                tw.WriteElementString("Breite", row.Breite .ToString(manager.nf));
                tw.WriteElementString("Tiefe", row.Tiefe .ToString(manager.nf));
                tw.WriteElementString("Volumen", row.Volumen.ToString(manager.nf));
                tw.WriteElementString("Profiltyp", row.Profiltyp.ToString());
                tw.WriteElementString("Stauraumlaenge", row.Stauraumlaenge .ToString(manager.nf));
                tw.WriteElementString("Gefaelle", row.Gefaelle .ToString(manager.nf));
                tw.WriteElementString("Profilhoehe", row.Profilhoehe.ToString());
                tw.WriteElementString("Profilbreite", row.Profilbreite.ToString());
                tw.WriteElementString("SchwelleUeberTiefpunkt", row.SchwelleUeberTiefpunkt .ToString(manager.nf));
                tw.WriteElementString("SohlhoeheTiefpunkt", row.SohlhoeheTiefpunkt .ToString(manager.nf));
                tw.WriteElementString("Trennschaerfe", row.Trennschaerfe.ToString(manager.nf));
                tw.WriteElementString("Maechtigkeit", row.Maechtigkeit .ToString(manager.nf));
                tw.WriteElementString("DrosselleistungKonstant", row.DrosselleistungKonstant.ToString(manager.nf));
                tw.WriteElementString("DurchmesserDrossel", row.DurchmesserDrossel .ToString(manager.nf));
                tw.WriteElementString("Drosselbeiwert", row.Drosselbeiwert .ToString(manager.nf));
                tw.WriteElementString("Typdrosselabfluss", row.TypDrosselabfluss.ToString());
                tw.WriteElementString("LaengeSchwelleBeckenueberlauf", row.LaengeSchwelleBeckenueberlauf .ToString(manager.nf));
                tw.WriteElementString("UeberfallbeiwertBeckenueberlauf", row.UeberfallbeiwertBeckenueberlauf .ToString(manager.nf));
                tw.WriteElementString("LaengeSchwelleKlaerueberlauf", row.LaengeSchwelleKlaerueberlauf .ToString(manager.nf));
                tw.WriteElementString("UeberfallbeiwertKlaerueberlauf", row.UeberfallbeiwertKlaerueberlauf .ToString(manager.nf));
                tw.WriteElementString("MaxAbflussKlaerueberlauf", row.MaxAbflussKlaerueberlauf .ToString(manager.nf));
                tw.WriteElementString("TypMaxAbflussKlaerueberlauf", row.TypMaxAbflussKlaerueberlauf.ToString());
                tw.WriteElementString("Absetzwirkung", row.Absetzwirkung .ToString(manager.nf));
                tw.WriteElementString("AbsetzwirkungBeruecksichtigen", row.AbsetzwirkungBeruecksichtigen.ToString());
                tw.WriteElementString("VolumenkennlinieBenutzerdefiniert", row.VolumenkennlinieBenDef.ToString());
                tw.WriteElementString("DrosselkennlinieBenutzerdefiniert", row.DrosselkennlinieBenDef.ToString());
                tw.WriteElementString("BeckenueberlaufkennlinieBenutzerdefiniert", row.BeckenueberlaufkennlinieBenDef.ToString());
                tw.WriteElementString("KlaerueberlaufkennlinieBenutzerdefiniert", row.KlaerueberlaufkennlinieBenDef.ToString());
                tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
                tw.WriteElementString("GanglinieBeckenueberlauf", row.GanglinieBeckenueberlauf.ToString());
                tw.WriteElementString("GanglinieKlaerueberlauf", row.GanglinieKlaerueberlauf.ToString());
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieWasserstand", row.GanglinieWasserstand.ToString());
                tw.WriteElementString("RueckstauBerechnen", row.RueckstauBerechnen.ToString());
                tw.WriteElementString("RueckstauInRueckstaugefaehrdetesBauwerk", row.RueckstauInRueckstauBW.ToString());
                tw.WriteElementString("IDBauwerkSteuerung", row.IDBauwerkSteuerung.ToString());
                tw.WriteElementString("SchwelleBeckenueberlauf", row.SchwelleBeckenueberlauf .ToString(manager.nf));
                tw.WriteElementString("SchwelleKlaerueberlauf", row.SchwelleKlaerueberlauf .ToString(manager.nf));
                tw.WriteElementString("BeckenOffen", row.BeckenOffen.ToString());
                tw.WriteElementString("Hilf1", row.Hilf1.ToString(manager.nf));
                tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));             
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
                tw.WriteElementString("TypZusatzanforderungen", row.TypZusatzanforderungen.ToString(manager.nf));
                // Aba and Abakum, which BerechneFd fills in, are written after
                // TypZusatzanforderungen.
                tw.WriteElementString("Aba", row.Aba.ToString(manager.nf));
                tw.WriteElementString("Abakum", row.Abakum.ToString(manager.nf));

                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Wandelt die x-, y-Koordinaten in eine Form, die von den Graphikkomponenten verwendet werden kann.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            // Rewrites the three outgoing link ids through the manager's conversion, which also
            // receives the structure's own id. A value of 0 means no link and is kept as it is.
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk)
            {
                // Ziel
                if (row.IDZiel != 0)
                {
                    row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
                }

                // Beckenueberlauf
                if (row.IDBeckenueberlauf != 0)
                {
                    row.IDBeckenueberlauf = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDBeckenueberlauf);
                }

                // KlaerueberlaufZiel
                if (row.IDKlaerueberlauf != 0)
                {
                    row.IDKlaerueberlauf = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDKlaerueberlauf);
                }
            }
        }

        /// <summary>
        /// Gibt die Anzahl der Mischwasserbauwerk welche noch keine GKK-Koordinaten besitzen zurück.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <returns>Die Anzahl der Mischwasserbauwerk welche noch keine GKK-Koordinaten besitzen.</returns>
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            int count = 0;
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                // A row is counted only when both coordinates are exactly 0.0; a row with one
                // non-zero coordinate counts as located.
                if (row.GKKHoch == 0.0 && row.GKKRechts == 0.0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Gibt die IDs der Mischwasserbauwerke zurück, die keine verbundenen Objekte besitzen.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <returns>Liste der IDs der Mischwasserbauwerke ohne verbundene Objekte.</returns>
        public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            ArrayList list = new ArrayList();

            // Systemwurzeln auswählen
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                // Collects the ids of structures for which Transport reports no linked objects,
                // regardless of their coordinates. The ArrayList holds the ids as boxed ints.
                if (Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
                {
                    list.Add(row.id);
                }
            }
            return list;
        }

        /// <summary>
        /// Transformiert die Koordinaten auf die Monitorauflösung.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <param name="id">Die ID die transformiert werden soll.</param>
        /// <param name="loc">Koordinaten die umgerechnet werden sollen.</param>
        /// <param name="ebeneY">ebene y-Koordinate in eine x-Koordinate.</param>
        /// <param name="ebeneX">ebene x-Koordinate in eine x-Koordinate.</param>
        /// <param name="objectsize">Die Objektgröße.</param>
        /// <param name="richtung">Die Richtung.</param>
        /// <returns>die Bildschirmkoordinaten für die id.</returns>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref System.Drawing.PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            // The incoming location is stored as elevation data before loc is changed below, so
            // the screen entry gets the position the caller passed in.
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);

            KosimInventory.MischwasserbauwerkRow mixrow = Get(ref manager, id);

            if (mixrow != null)
            {
                // Only a structure with a target is placed on the grid; without one, loc stays as
                // it was and 0 is returned.
                if (mixrow.IDZiel != 0)
                {
                    // The grid position is the level times the object size: ebeneY 2, ebeneX 3 and
                    // objectsize 50 give Y = 100 and X = 150. loc is a struct passed by ref, so
                    // the caller sees the new values.
                    loc.Y = (float)(ebeneY * objectsize);
                    loc.X = (float)(ebeneX * objectsize);

                    // IDZiel is looked up as a Transport row, and that transport's own IDZiel is
                    // returned as the next element to place. The result is 0 when no transport
                    // with that id exists.
                    KosimInventory.TransportRow transportRow = Transport.Get(ref manager, mixrow.IDZiel);
                    if (transportRow != null)
                    {
                        return transportRow.IDZiel;
                    }

                }
            }

            return 0;
        }

        /// <summary>
        /// Gibt den kleinsten GKK-Rechtswert der Mischwasserbauwerke zurück.
        /// </summary>
        /// <param name="manager">Der Inventory Manger.</param>
        /// <returns>Der kleinste GKK-Rechtswert, -1 wenn keine Mischwasserbauwerke vorhanden sind.</returns>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {

            if (manager.dsKosimInventory.Mischwasserbauwerk.Rows.Count > 0)
            {
                // The minimum is seeded from the first row, and then all rows are scanned. Rows
                // still at 0.0 take part in the comparison, and an empty table returns -1.0.
                double minGKKRechts = ((KosimInventory.MischwasserbauwerkRow)(manager.dsKosimInventory.Mischwasserbauwerk.Rows[0])).GKKRechts;

                foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
                {
                    if (row.GKKRechts < minGKKRechts)
                        minGKKRechts = row.GKKRechts;
                }
                return minGKKRechts;
            }
            return -1.0;
        }

        /// <summary>
        /// Same scan as GetMinGKKRechts, for the Hochwert; returns -1.0 for an empty table.
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Mischwasserbauwerk.Rows.Count > 0)
            {
                double minGKKHoch = ((KosimInventory.MischwasserbauwerkRow)(manager.dsKosimInventory.Mischwasserbauwerk.Rows[0])).GKKHoch;

                foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
                {
                    if (row.GKKHoch < minGKKHoch)
                        minGKKHoch = row.GKKHoch;
                }
                return minGKKHoch;
            }
            return -1.0;
        }

        /// <summary>
        /// Largest GKKRechts over all rows, seeded from the first row; returns -1.0 for an empty
        /// table.
        /// </summary>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Mischwasserbauwerk.Rows.Count > 0)
            {
                double maxGKKRechts = ((KosimInventory.MischwasserbauwerkRow)(manager.dsKosimInventory.Mischwasserbauwerk.Rows[0])).GKKRechts;

                foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
                {
                    if (row.GKKRechts > maxGKKRechts)
                        maxGKKRechts = row.GKKRechts;
                }
                return maxGKKRechts;
            }
            return -1.0;
        }

        /// <summary>
        /// Largest GKKHoch over all rows, seeded from the first row; returns -1.0 for an empty
        /// table.
        /// </summary>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Mischwasserbauwerk.Rows.Count > 0)
            {
                double maxGKKHoch = ((KosimInventory.MischwasserbauwerkRow)(manager.dsKosimInventory.Mischwasserbauwerk.Rows[0])).GKKHoch;

                foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
                {
                    if (row.GKKHoch > maxGKKHoch)
                        maxGKKHoch = row.GKKHoch;
                }
                return maxGKKHoch;
            }
            return -1.0;
        }

        /// <summary>
        /// For each structure, passes its coordinates together with the shared factor and minimums
        /// to KosimSystemScreen.SetScreenKoordinates, keyed by the structure id.
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }
        
        /// <summary>
        /// Den CheckWert einlesen.
        /// </summary>
        /// <param name="tr">XMLTextReader in denen sich das zu überprüfende Objekt befindet.</param>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            // Reads the caption first and stores it in the shared chObjectCaption, which every
            // check message in this class uses.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            // Routes each Element by its typ attribute to the matching static check object. A typ
            // with no branch is ignored, and check objects that no Element names keep their
            // previous settings.
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (0 == String.Compare(tr.Name, "Element"))
                            {
                                // GetAttribute returns null when typ is missing, and null matches
                                // none of the branches.
                                string strElementType = tr.GetAttribute("typ");
                                if (strElementType == ("Laenge"))
                                {
                                    // Each check object reads its own limits from the attributes
                                    // of the current Element node.
                                    chLaenge.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Breite"))
                                {
                                    chBreite.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Tiefe"))
                                {
                                    chTiefe.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Volumen"))
                                {
                                    chVolumen.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Stauraumlaenge"))
                                {
                                    chStauraumlaenge.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Gefaelle"))
                                {
                                    chGefaelle.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Profilhoehe"))
                                {
                                    chProfilhoehe.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("SchwelleUeberTiefpunkt"))
                                {
                                    chSchwelleUeberTiefpunkt.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("SohlhoeheTiefpunkt"))
                                {
                                    chSohlhoeheTiefpunkt.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Trennschaerfe"))
                                {
                                    chTrennschaerfe.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Maechtigkeit"))
                                {
                                    chMaechtigkeit.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("DrosselleistungKonstant"))
                                {
                                    chDrosselleistungKonstant.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("DurchmesserDrossel"))
                                {
                                    chDurchmesserDrossel.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Drosselbeiwert"))
                                {
                                    chDrosselbeiwert.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("LaengeSchwelleBeckenueberlauf"))
                                {
                                    chLaengeSchwelleBeckenueberlauf.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("UeberfallbeiwertBeckenueberlauf"))
                                {
                                    chUeberfallbeiwertBeckenueberlauf.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("LaengeSchwelleKlaerueberlauf"))
                                {
                                    chLaengeSchwelleKlaerueberlauf.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("UeberfallbeiwertKlaerueberlauf"))
                                {
                                    chUeberfallbeiwertKlaerueberlauf.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("MaxAbflussKlaerueberlauf"))
                                {
                                    chMaxAbflussKlaerueberlauf.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("Absetzwirkung"))
                                {
                                    chAbsetzwirkung.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("SchwelleBeckenueberlauf"))
                                {
                                    chSchwelleBeckenueberlauf.GetAttribute(ref tr);
                                }
                                else if (strElementType == ("SchwelleKlaerueberlauf"))
                                {
                                    chSchwelleKlaerueberlauf.GetAttribute(ref tr);
                                }
                            }//if
                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                            // Returns at the first end tag of any name. The Element entries
                            // therefore have to be empty elements, because a written-out closing
                            // Element tag would end the read early.
                            return;
                        }
                }//switch
            }//while
        }

        /// <summary>
        /// Überprüft den Check-Wert.
        /// </summary>
        /// <param name="invent">KosimInventory in der zu überprüfende Elemente liegen.</param>
        /// <returns>Anzahl der fehlgeschlagenen Checks.</returns>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // Sum of the failed checks over all rows. The optimisation warnings further down are
            // only recorded as messages and are not added to this count.
            int iCheckResult = 0;

            foreach (KosimInventory.MischwasserbauwerkRow row in invent.Mischwasserbauwerk.Rows)
            {
                // CheckBezeichnung2 is used here because each row's own name is already in the
                // table, and IsUnique2 accepts that one occurrence.
                iCheckResult += Mischwasserbauwerk.CheckNameVorhanden(row.Bezeichnung.ToString(), row.Bezeichnung, ProtokollKind.DataSet);
                iCheckResult += Mischwasserbauwerk.CheckBezeichnung2(row.Bezeichnung.ToString(), row.Bezeichnung, ProtokollKind.DataSet);
                iCheckResult += Mischwasserbauwerk.CheckLaenge(row.Bezeichnung.ToString(), row.Laenge, ProtokollKind.DataSet);
                iCheckResult += Mischwasserbauwerk.CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
                iCheckResult += Mischwasserbauwerk.CheckBeschreibung2(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
                iCheckResult += Mischwasserbauwerk.CheckBreite(row.Bezeichnung.ToString(), row.Breite, ProtokollKind.DataSet);
                iCheckResult += Mischwasserbauwerk.CheckTiefe(row.Bezeichnung.ToString(), row.Tiefe, ProtokollKind.DataSet);
                iCheckResult += Mischwasserbauwerk.CheckVolumen(row.Bezeichnung.ToString(), row.Volumen, ProtokollKind.DataSet);
                // The storage-geometry checks apply only to the SKUE and SKOE types.
                if ((row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE) | (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKOE))
                {
                    iCheckResult += Mischwasserbauwerk.CheckSchwelleUeberTiefpunkt(row.Bezeichnung.ToString(), row.SchwelleUeberTiefpunkt, ProtokollKind.DataSet);
                    iCheckResult += Mischwasserbauwerk.CheckStauraumlaenge(row.Bezeichnung.ToString(), row.Stauraumlaenge, ProtokollKind.DataSet);
                    iCheckResult += Mischwasserbauwerk.CheckGefaelle(row.Bezeichnung.ToString(), row.Gefaelle, ProtokollKind.DataSet);
                    iCheckResult += Mischwasserbauwerk.CheckProfilhoehe(row.Bezeichnung.ToString(), row.Profilhoehe, ProtokollKind.DataSet);
                    iCheckResult += Mischwasserbauwerk.CheckProfilbreite(row.Bezeichnung.ToString(), row.Profilbreite, ProtokollKind.DataSet);
                }

                // Maechtigkeit is checked for every type.
                iCheckResult += Mischwasserbauwerk.CheckMaechtigkeit(row.Bezeichnung.ToString(), row.Maechtigkeit, ProtokollKind.DataSet);


                // The throttle checks follow TypDrosselabfluss: konstant checks
                // DrosselleistungKonstant, and druckabhaengig checks DurchmesserDrossel and
                // Drosselbeiwert. gesteuertDurch is handled further down.
                if (row.TypDrosselabfluss == (int)TypDrosselabflussMischwasserbauwerkKind.konstant)
                {
                    iCheckResult += Mischwasserbauwerk.CheckDrosselleistungKonstant(row.Bezeichnung.ToString(), row.DrosselleistungKonstant, ProtokollKind.DataSet);
                }
                if ((int)TypDrosselabflussMischwasserbauwerkKind.druckabhaengig == (row.TypDrosselabfluss))
                {
                    iCheckResult += Mischwasserbauwerk.CheckDurchmesserDrossel(row.Bezeichnung.ToString(), row.DurchmesserDrossel, ProtokollKind.DataSet);
                    iCheckResult += Mischwasserbauwerk.CheckDrosselbeiwert(row.Bezeichnung.ToString(), row.Drosselbeiwert, ProtokollKind.DataSet);
                }

                // RUE structures check Trennschaerfe; all other types check the length and
                // coefficient of the Beckenueberlauf crest instead.
                if ((int)MischwasserbauwerktypKind.RUE == (row.mischwasserbauwerktyp))
                {
                    iCheckResult += Mischwasserbauwerk.CheckTrennschaerfe(row.Bezeichnung.ToString(), row.Trennschaerfe, ProtokollKind.DataSet);
                }
                else
                {
                    iCheckResult += Mischwasserbauwerk.CheckLaengeSchwelleBeckenueberlauf(row.Bezeichnung.ToString(), row.LaengeSchwelleBeckenueberlauf, ProtokollKind.DataSet);
                    iCheckResult += Mischwasserbauwerk.CheckUeberfallbeiwertBeckenueberlauf(row.Bezeichnung.ToString(), row.UeberfallbeiwertBeckenueberlauf, ProtokollKind.DataSet);
                }

                // Only DBH and DBN have Klaerueberlauf checks. When TypMaxAbflussKlaerueberlauf is
                // Bauwerksdaten, the crest length and coefficient are checked; any other setting
                // checks MaxAbflussKlaerueberlauf.
                if ((int)MischwasserbauwerktypKind.DBH == (row.mischwasserbauwerktyp) || (int)MischwasserbauwerktypKind.DBN == (row.mischwasserbauwerktyp))
                {
                    if (row.TypMaxAbflussKlaerueberlauf == (int)TypMaxAbflussKlaerueberlaufMischwasserbauwerkKind.Bauwerksdaten)
                    {
                        iCheckResult += Mischwasserbauwerk.CheckLaengeSchwelleKlaerueberlauf(row.Bezeichnung.ToString(), row.LaengeSchwelleKlaerueberlauf, ProtokollKind.DataSet);
                        iCheckResult += Mischwasserbauwerk.CheckUeberfallbeiwertKlaerueberlauf(row.Bezeichnung.ToString(), row.UeberfallbeiwertKlaerueberlauf, ProtokollKind.DataSet);
                    }
                    else
                    {
                        iCheckResult += Mischwasserbauwerk.CheckMaxAbflussKlaerueberlauf(row.Bezeichnung.ToString(), row.MaxAbflussKlaerueberlauf, ProtokollKind.DataSet);
                    }
                }

                iCheckResult += Mischwasserbauwerk.CheckAbsetzwirkung(row.Bezeichnung.ToString(), row.Absetzwirkung, ProtokollKind.DataSet);

                // gesteuertDurch needs a controlling structure and a control curve. Every other
                // throttle type checks the throttle curve instead, passing along whether that
                // curve is user-defined.
                if (row.TypDrosselabfluss == (int)TypDrosselabflussMischwasserbauwerkKind.gesteuertDurch)
                {
                    iCheckResult += Mischwasserbauwerk.CheckIDGesteuertDurch(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet);
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieGesteuertdurch(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet);
                }
                else
                {
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieDrossel(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.DrosselkennlinieBenDef);
                }

                // The curves checked depend on the type: FBH, FBN and SKOE need the volume and
                // Beckenueberlauf curves, DBH and DBN also the Klaerueberlauf curve, and SKUE the
                // volume and Klaerueberlauf curves. RUE and any other type get no curve check
                // here.
                if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.FBH |
                    row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.FBN |
                    row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKOE)
                {
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieVolumen(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.VolumenkennlinieBenDef);
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieBUE(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.BeckenueberlaufkennlinieBenDef);
                }
                else if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.DBH ||
                         row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.DBN)
                {
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieVolumen(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.VolumenkennlinieBenDef);
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieBUE(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.BeckenueberlaufkennlinieBenDef);
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieKUE(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.KlaerueberlaufkennlinieBenDef);
                }
                else if (row.mischwasserbauwerktyp == (int)MischwasserbauwerktypKind.SKUE)
                {
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieVolumen(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.VolumenkennlinieBenDef);
                    iCheckResult += Mischwasserbauwerk.CheckKennlinieKUE(row.Bezeichnung.ToString(), row.id, ProtokollKind.DataSet, row.KlaerueberlaufkennlinieBenDef);
                }


                // Warnungen aus der Optimierung 
                InventoryManager manager = InventoryManager.Manager;

                // Optimisation warnings are issued only during a standard check, and at most one
                // per structure. An optimised throttle rate suppresses the diameter and
                // coefficient warnings, and an optimised diameter suppresses the coefficient
                // warning.
                if (manager.checkTypAktuell == CheckTypKind.Standardcheck)
                {
                    
                    bool bKeinWarnungAnzeigen = false;
                    if (OptimierungSet.Exists(ref manager, (int)Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DROSSELLEISTUNG))
                    {
                        Check.CreateMeldung(chObjectCaption, row.Bezeichnung.ToString(), manager.rm.GetString("TypDrosselabfluss1"),
                            manager.rm.GetString("TypDrosselabflussDrosselleistungMWB"), Meldungstyp.Warnung, ProtokollKind.DataSet);
                        bKeinWarnungAnzeigen = true;
                    }

                    if (!bKeinWarnungAnzeigen && OptimierungSet.Exists(ref manager, (int)Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DURCHMESSERDROSSEL))
                    {
                        Check.CreateMeldung(chObjectCaption, row.Bezeichnung.ToString(), manager.rm.GetString("TypDrosselabfluss1"),
                            manager.rm.GetString("TypDrosselabflussDrosseldurchmesserMWB"), Meldungstyp.Warnung, ProtokollKind.DataSet);
                        bKeinWarnungAnzeigen = true;
                    }

                    if (!bKeinWarnungAnzeigen && OptimierungSet.Exists(ref manager, (int)Objekttyp.MISCHWASSERBAUWERK, row.id, (int)FeldKind.MWB_DROSSELBEIWERT))
                    {
                        Check.CreateMeldung(chObjectCaption, row.Bezeichnung.ToString(), manager.rm.GetString("TypDrosselabfluss1"),
                            manager.rm.GetString("TypDrosselabflussDrosselbeiwertMWB"), Meldungstyp.Warnung, ProtokollKind.DataSet);
                    }
                }
            }
            return iCheckResult;
        }

        /// <summary>
        /// Delegates to Kennlinie.CheckElementAnzahl for this structure's SteuerungDrossel curve,
        /// labelled with the resource text. The other curve helpers below differ only in the curve
        /// kind and the label, and they also pass the BenDef flag on.
        /// </summary>
        private static int CheckKennlinieGesteuertdurch(string bezeichnung, int id, ProtokollKind protokollKind)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SteuerkennlinieDrossel1"),
                id, Objekttyp.MISCHWASSERBAUWERK, KennlinienartKind.SteuerungDrossel, protokollKind);
        }

        /// <summary>
        /// Throttle curve check; bendef carries the row's DrosselkennlinieBenDef flag to
        /// CheckElementAnzahl.
        /// </summary>
        private static int CheckKennlinieDrossel(string bezeichnung, int id, ProtokollKind protokollKind,bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Drosselkennlinie"),
                id, Objekttyp.MISCHWASSERBAUWERK, KennlinienartKind.Drossel, protokollKind,bendef);
        }

        private static int CheckKennlinieVolumen(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Volumenkennlinie"),
                id, Objekttyp.MISCHWASSERBAUWERK, KennlinienartKind.Volumen, protokollKind,bendef);
        }

        private static int CheckKennlinieKUE(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Klaerueberlaufkennlinie"),
                id, Objekttyp.MISCHWASSERBAUWERK, KennlinienartKind.Klaerueberlauf, protokollKind,bendef);
        }

        private static int CheckKennlinieBUE(string bezeichnung, int id, ProtokollKind protokollKind, bool bendef)
        {
            return Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Beckenueberlaufkennlinie"),
                id, Objekttyp.MISCHWASSERBAUWERK, KennlinienartKind.Beckenueberlauf, protokollKind,bendef);
        }

        /// <summary>
        /// Delegates the gesteuertDurch reference check to BauwerkSteuerung.CheckIDGesteuertDurch
        /// with this structure's id and object type, passing false as the last argument.
        /// </summary>
        private static int CheckIDGesteuertDurch(string bezeichnung, int id, ProtokollKind protokollKind)
        {
            return BauwerkSteuerung.CheckIDGesteuertDurch(chObjectCaption, bezeichnung, id,
                Objekttyp.MISCHWASSERBAUWERK, protokollKind, false);
        }

        /// <summary>
        /// Check ob überhaupt ein Name angegeben wurde!
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="elementbezeichnung">Der Name.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            int checkResult = 0;

            // A name made only of spaces counts as missing. The result of creating the message
            // becomes the return value, and it is 0 when a name is present.
            if (elementbezeichnung.Trim() == String.Empty)
            {
                // This message uses the KosimObjektX captions instead of chObjectCaption.
                checkResult = Check.CreateMeldung(KosimObjektX.Mischwasserbauwerk, bezeichnung, KosimObjektX.Bezeichnung,
                Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
            }
            return checkResult;
        }

        /// <summary>
        /// Überprüft die Bezeichnung.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="elementbezeichnung">Die Bezeichnung.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // Reports uniqueness both to the manager and to Check.CompareBezeichnung. IsUnique is
            // false whenever any row has the name, so a name already stored on the checked row
            // fails here, unlike in CheckBezeichnung2.
            InventoryManager manager = InventoryManager.Manager;
            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Mischwasserbauwerk, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique(ref manager, elementbezeichnung),
                chBezeichnung, pK);
        }

        public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // Variant that tolerates one stored copy of the name: one row with the name passes,
            // and a second row with the same name fails.
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique2(ref manager, elementbezeichnung),
                chBezeichnung, pK);
        }

        /// <summary>
        /// Überprüft die Länge.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="laenge">Die Länge.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckLaenge(string bezeichnung, double laenge, ProtokollKind pK)
        {
            // Compares the value with the limits in chLaenge. The field checks below follow the
            // same pattern, each with its own check object and resource label.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Laenge"), laenge, chLaenge, pK);
        }

        /// <summary>
        /// Überprüft die Beschreibung.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="elementbezeichnung">Die Beschreibung.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // A new CheckBeschreibung is built on every call instead of using a static one, so
            // ReadCheck has no effect on the description check.
            CheckBeschreibung chBeschreibung = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung,
                chBeschreibung, pK);
        }

        public static int CheckBeschreibung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
           
            int checkResult = 0;

            // Compares the structure name (the first argument, not the description) with the
            // reserved text Fiktives Zentralbecken, ignoring case; "fiktives ZENTRALBECKEN" is
            // therefore also reported as an error.
            if (String.Compare(bezeichnung, "Fiktives Zentralbecken", true) == 0)
            {
                // The message is issued under the Regenwasserbehandlung caption with the Breite
                // label.
                checkResult = Check.CreateMeldung(KosimObjektX.Regenwasserbehandlung, bezeichnung, KosimObjektX.Breite,
                    Properties.KosimCheck.NameFiktivesZentralbeckenRerviert, Meldungstyp.Fehler, pK);
            }
            return checkResult;
        }

         /// <summary>
        /// Überprüft die Breite.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="breite">Die Breite.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckBreite(string bezeichnung, double breite, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Breite"), breite, chBreite, pK);
        }

        /// <summary>
        /// Überprüft die Tiefe.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="tiefe">Die Tiefe.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckTiefe(string bezeichnung, double tiefe, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Tiefe"), tiefe, chTiefe, pK);
        }

         /// <summary>
         /// Überprüft das Volumen.
         /// </summary>
         /// <param name="bezeichnung">Sendende KOSIM-Element</param>
         /// <param name="volumen">Das Volumen.</param>
         /// <param name="pK">Checkname</param>
         /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckVolumen(string bezeichnung, double volumen, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Volumen"), volumen, chVolumen, pK);
        }

        /// <summary>
        /// Überprüft die Stauraumlänge.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="stauraumlaenge">Die Stauraumlaenge.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckStauraumlaenge(string bezeichnung, double stauraumlaenge, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Stauraumlaenge"), stauraumlaenge, chStauraumlaenge, pK);
        }

        /// <summary>
        /// Überprüft das Gefälle.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="gefaelle">Das Gefälle.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckGefaelle(string bezeichnung, double gefaelle, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Gefaelle"), gefaelle, chGefaelle, pK);
        }

        /// <summary>
        /// Überprüft die Profilhöhe.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="profilhoehe">Die Profilhöhe.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckProfilhoehe(string bezeichnung, int profilhoehe, ProtokollKind pK)
        {
            // The profile sizes are integers and are checked against the CheckInt32 objects.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Profilhoehe"), profilhoehe, chProfilhoehe, pK);
        }

        /// <summary>
        /// Überprüft die Profilbreite.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="profilbreite">Die Profilbreite.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckProfilbreite(string bezeichnung, int profilbreite, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Profilbreite"), profilbreite, chProfilbreite, pK);
        }

        /// <summary>
        /// Überprüft die Schwelle über Tiefpunkt.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="schwelleUeberTiefpunkt">Die Schwelle über Tiefpunkt.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckSchwelleUeberTiefpunkt(string bezeichnung, double schwelleUeberTiefpunkt, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SchwelleUeberTiefpunkt"), schwelleUeberTiefpunkt, chSchwelleUeberTiefpunkt, pK);
        }

        /// <summary>
        /// Überprüft die Sohlhöhe des Tiefpunkts.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="sohlhoeheTiefpunkt">Die Sohlhöhe des Tiefpunkts.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckSohlhoeheTiefpunkt(string bezeichnung, double sohlhoeheTiefpunkt, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SohlhoeheTiefpunkt"), sohlhoeheTiefpunkt, chSohlhoeheTiefpunkt, pK);
        }

        /// <summary>
        /// Überprüft die Trennschärfe.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="trennschaerfe">Die Trennschärfe.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckTrennschaerfe(string bezeichnung, double trennschaerfe, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Trennschaerfe"), trennschaerfe, chTrennschaerfe, pK);
        }

        /// <summary>
        /// Überprüft die Machtigkeit.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="maechtigkeit">Die Machtigkeit.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckMaechtigkeit(string bezeichnung, double maechtigkeit, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Maechtigkeit"), maechtigkeit, chMaechtigkeit, pK);
        }

        /// <summary>
        /// Überprüft die Drosselleistung konstant.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="drosselleistungKonstant">Die Drosselleistung konstant.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckDrosselleistungKonstant(string bezeichnung, double drosselleistungKonstant, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("DrosselleistungKonstant"), drosselleistungKonstant, chDrosselleistungKonstant, pK);
        }

        /// <summary>
        /// Überprüft den Durchmesser der Drossel.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="durchmesserDrossel">Der Durchmesser der Drossel.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckDurchmesserDrossel(string bezeichnung, double durchmesserDrossel, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("DurchmesserDrossel"), durchmesserDrossel, chDurchmesserDrossel, pK);
        }

        /// <summary>
        /// Überprüft den Drosselbeiwert.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="drosselbeiwert">Der Drosselbeiwert.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckDrosselbeiwert(string bezeichnung, double drosselbeiwert, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Drosselbeiwert"), drosselbeiwert, chDrosselbeiwert, pK);
        }

        /// <summary>
        /// Überprüft die Länge Schwelle Beckenüberlauf.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="laengeSchwelleBeckenueberlauf">Die Länge Schwelle Beckenüberlauf.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckLaengeSchwelleBeckenueberlauf(string bezeichnung, double laengeSchwelleBeckenueberlauf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("LaengeSchwelleBeckenueberlauf"), laengeSchwelleBeckenueberlauf, chLaengeSchwelleBeckenueberlauf, pK);
        }

        /// <summary>
        /// Überprüft den Überfallbeiwert des Beckenüberlaufs.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="ueberfallbeiwertBeckenueberlauf">Der Überfallbeiwert des Beckenüberlaufs.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckUeberfallbeiwertBeckenueberlauf(string bezeichnung, double ueberfallbeiwertBeckenueberlauf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("UeberfallbeiwertBeckenueberlauf"), ueberfallbeiwertBeckenueberlauf, chUeberfallbeiwertBeckenueberlauf, pK);
        }

        /// <summary>
        /// Überprüft die Länge Schwelle Klärüberlauf.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="laengeSchwelleKlaerueberlauf">Die Länge Schwelle Klärüberlauf.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckLaengeSchwelleKlaerueberlauf(string bezeichnung, double laengeSchwelleKlaerueberlauf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("LaengeSchwelleKlaerueberlauf"), laengeSchwelleKlaerueberlauf, chLaengeSchwelleKlaerueberlauf, pK);
        }

        /// <summary>
        /// Überprüft den Überfallbeiwert des Klärüberlaufs.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="ueberfallbeiwertKlaerueberlauf">Der Überfallbeiwert des Klärüberlaufs.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckUeberfallbeiwertKlaerueberlauf(string bezeichnung, double ueberfallbeiwertKlaerueberlauf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("UeberfallbeiwertKlaerueberlauf"), ueberfallbeiwertKlaerueberlauf, chUeberfallbeiwertKlaerueberlauf, pK);
        }

        /// <summary>
        /// Überprüft den max. Abfluss Klärüberlauf.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="maxAbflussKlaerueberlauf">Der max. Abfluss des Klärüberlaufs.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckMaxAbflussKlaerueberlauf(string bezeichnung, double maxAbflussKlaerueberlauf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("MaxAbflussKlaerueberlauf"), maxAbflussKlaerueberlauf, chMaxAbflussKlaerueberlauf, pK);
        }

        /// <summary>
        /// Überprüft die Absetzwirkung.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="absetzwirkung">Die Absetzwirkung.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckAbsetzwirkung(string bezeichnung, double absetzwirkung, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Absetzwirkung"), absetzwirkung, chAbsetzwirkung, pK);
        }

        /// <summary>
        /// Überprüft die Schwelle Beckenüberlauf.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="schwelleBeckenueberlauf">Die Schwelle Beckenüberlauf.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckSchwelleBeckenueberlauf(string bezeichnung, double schwelleBeckenueberlauf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SchwelleBeckenueberlauf"), schwelleBeckenueberlauf, chSchwelleBeckenueberlauf, pK);
        }

        /// <summary>
        /// Überprüft die Schwelle Klärüberlauf.
        /// </summary>
        /// <param name="bezeichnung">Sendende KOSIM-Element</param>
        /// <param name="schwelleKlaerueberlauf">Die Schwelle Klärüberlauf.</param>
        /// <param name="pK">Checkname</param>
        /// <returns>Ob der Wert nicht fehlschlägt. 1 = fehlgeschlagen.</returns>
        public static int CheckSchwelleKlaerueberlauf(string bezeichnung, double schwelleKlaerueberlauf, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SchwelleKlaerueberlauf"), schwelleKlaerueberlauf, chSchwelleKlaerueberlauf, pK);
        }

        /// <summary>
        /// Aufbereitung von Spaltenwert in KASIM.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds another subscription, so calling this twice runs every field check
            // twice per change.
            manager.dsKosimInventory.Mischwasserbauwerk.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);

        }

        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // Clears the previous check info so that only messages for the column now being
            // changed remain.
            Check.checkInfo.Init();
            // Runs the field check on the proposed value before it is stored. The returned count
            // is discarded, and the change is not cancelled when a check fails.
            switch (e.Column.ColumnName)
            {
                // There is no live check for the name or for SohlhoeheTiefpunkt.
                case "Bezeichnung":
                    {
                    }
                    break;
                case "Laenge":
                    {
                        // The casts unbox ProposedValue, so it must be a boxed double here, and a
                        // boxed int for the two profile columns.
                        CheckLaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Breite":
                    {
                        CheckBreite(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Tiefe":
                    {
                        CheckTiefe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Volumen":
                    {
                        CheckVolumen(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Stauraumlaenge":
                    {
                        CheckStauraumlaenge(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Gefaelle":
                    {
                        CheckGefaelle(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Profilhoehe":
                    {
                        CheckProfilhoehe(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Profilbreite":
                    {
                        CheckProfilbreite(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "SchwelleUeberTiefpunkt":
                    {
                        CheckSchwelleUeberTiefpunkt(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "SohlhoeheTiefpunkt":
                    {
                    }
                    break;
                case "Trennschaerfe":
                    {
                        CheckTrennschaerfe(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Maechtigkeit":
                    {
                        CheckMaechtigkeit(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "DrosselleistungKonstant":
                    {
                        CheckDrosselleistungKonstant(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "DurchmesserDrossel":
                    {
                        CheckDurchmesserDrossel(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Drosselbeiwert":
                    {
                        CheckDrosselbeiwert(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "LaengeSchwelleBeckenueberlauf":
                    {
                        CheckLaengeSchwelleBeckenueberlauf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "UeberfallbeiwertBeckenueberlauf":
                    {
                        CheckUeberfallbeiwertBeckenueberlauf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "LaengeSchwelleKlaerueberlauf":
                    {
                        CheckLaengeSchwelleKlaerueberlauf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "UeberfallbeiwertKlaerueberlauf":
                    {
                        CheckUeberfallbeiwertKlaerueberlauf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "MaxAbflussKlaerueberlauf":
                    {
                        CheckMaxAbflussKlaerueberlauf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "Absetzwirkung":
                    {
                        CheckAbsetzwirkung(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "SchwelleBeckenueberlauf":
                    {
                        CheckSchwelleBeckenueberlauf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                case "SchwelleKlaerueberlauf":
                    {
                        CheckSchwelleKlaerueberlauf(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    }
                    break;
                // Other columns, including the link ids and the flags, are not checked when they
                // change.
                default:
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Refresh.
        /// </summary>
        /// <param name="myInventoryManager">Der Inventory Manager.</param>
        /// <param name="idObject">ID des Objektes</param>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // Selects the rows with this id and passes each of the four link ids through
            // CheckAndSetBinding. The value that call returns is stored back.
            DataRow[] rows = myInventoryManager.dsKosimInventory.Mischwasserbauwerk.Select("id = '" + idObject.ToString() + "'");

            foreach (KosimInventory.MischwasserbauwerkRow row in rows)
            {
                row.IDBauwerkSteuerung = myInventoryManager.CheckAndSetBinding(row.IDBauwerkSteuerung);
                row.IDBeckenueberlauf = myInventoryManager.CheckAndSetBinding(row.IDBeckenueberlauf);
                row.IDKlaerueberlauf = myInventoryManager.CheckAndSetBinding(row.IDKlaerueberlauf);
                row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
            }
        }

        /// <summary>
        /// Handelt es sich bei dem Mischwasserbauwerk um ein rückstaugefährdetes Mischwasserbauwerk.
        /// </summary>
        /// <param name="id">Die ID des Mischwasserbauwerk.</param>
        /// <returns>true wenn Rückstau berechnet werden soll, false sonst.</returns>
        internal static bool IsRueckstau(int id)
        {
            // Uses the global InventoryManager.Manager rather than a manager passed in. An unknown
            // id reports false.
            InventoryManager manager = InventoryManager.Manager;
            KosimInventory.MischwasserbauwerkRow mischwasserbauwerkRow = Get(ref manager, id );
            if (mischwasserbauwerkRow != null)
            {
                return mischwasserbauwerkRow.RueckstauBerechnen;
            }
           
            return false;
        }

        /// <summary>
        /// Gibt die Sohlhöhe des Mischwasserbauwerks zurück.
        /// </summary>
        /// <param name="id">Die ID des Mischwasserbauwerks.</param>
        /// <returns>Die Sohlhöhe des Mischwasserbauwerks.</returns>
        internal static double GetSohlhoehe(int id)
        {
            InventoryManager manager = InventoryManager.Manager;
            // Reads SohlhoeheTiefpunkt through the global manager; an unknown id gives 0.0.
            KosimInventory.MischwasserbauwerkRow mischwasserbauwerkRow = Get(ref manager, id);
            
            if (mischwasserbauwerkRow != null)
            {
                return mischwasserbauwerkRow.SohlhoeheTiefpunkt;
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Prüft und machen änderungen an der Tabelle Mischwasserbauwerk.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Resolves id clashes in the merge dataset. ReadMergeInInventory copies ids unchanged,
            // so a merged structure whose id already exists in KosimSystem has to be renumbered
            // here first.
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsMerge.Mischwasserbauwerk)
            {
                // Looks the merged name up in the main inventory. When the branch below runs, the
                // result is replaced by the free id.
                int id = GetID(ref manager, row.Bezeichnung);

                if (KosimSystem.Exists(ref manager, row.id))
                {
                    id = KosimSystem.GetFreeID_Merge(ref manager);
                    // References are rewritten while row.id still holds the old id, and only then
                    // is the row itself renumbered, so every table is matched on the old value.
                    UpdateRefereces_Merge(ref manager, row.id, id);
                    row.id = id;
                    // The name is passed through CheckAndSetBezeichnung_Merge for this object
                    // type, and the returned text is both stored and given to A128.
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.MISCHWASSERBAUWERK, true);
                    // A128 gets the same new name because SyncMitA128Tabelle pairs the two tables
                    // by name.
                    A128.UpdateBez_Merge(ref manager, id, row.Bezeichnung);
                }
            }
        }

        /// <summary>
        /// Updated die Referenzen durch Merge Vorgang.
        /// </summary>
        /// <param name="manager">der Inventory Manager.</param>
        /// <param name="idOld">die ID vor dem Update.</param>
        /// <param name="idNew">die ID nach dem Update.</param>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // zugehoerige Transporte
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            // After the transports, every table keyed by the structure id is updated: A128,
            // curves, pumps, control and substance parameters, then the system and screen tables.
            A128.UpdateID_Merge(ref manager, idOld, idNew);
            Kennlinie.UpdateID_Merge(ref manager, idOld, idNew);
            Pumpe.UpdateID_Merge(ref manager, idOld, idNew);
            BauwerkSteuerung.UpdateID_Merge(ref manager, idOld, idNew);
            StoffparameterSBW.UpdateID_Merge(ref manager, idOld, idNew);
            // Update der Systemtabelle
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Updatet die IDs.
        /// </summary>
        /// <param name="myInventoryManager">Der Inventory Manger.</param>
        /// <param name="idOld">Die alte ID.</param>
        /// <param name="idNew">Die neue ID.</param>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.MischwasserbauwerkRow row in myInventoryManager.dsMerge.Mischwasserbauwerk)
            {
                // Rewrites any of the four link columns that points at idOld. With idOld 5 and
                // idNew 40, an IDZiel of 5 becomes 40 and all other values stay as they are.
                if (row.IDBauwerkSteuerung == idOld)
                {
                    row.IDBauwerkSteuerung = idNew;
                }

                if (row.IDBeckenueberlauf == idOld)
                {
                    row.IDBeckenueberlauf = idNew;
                }

                if (row.IDKlaerueberlauf == idOld)
                {
                    row.IDKlaerueberlauf = idNew;
                }

                if (row.IDZiel == idOld)
                {
                    row.IDZiel = idNew;
                }
            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Import ...
            foreach (KosimInventory.MischwasserbauwerkRow row in manager.dsMerge.Mischwasserbauwerk)
            {
                // Each merge row is copied column by column into a new main-table row, with its id
                // unchanged.
                KosimInventory.MischwasserbauwerkRow convertRow = manager.dsKosimInventory.Mischwasserbauwerk.NewMischwasserbauwerkRow();
                convertRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Mischwasserbauwerk.AddMischwasserbauwerkRow(convertRow);

                // The system and screen entries are then taken over under the same id as the
                // copied row.
                KosimSystem.ReadMergeInInventory(ref manager, convertRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, convertRow.id);
            }
        }

        /// <summary>
        /// Überprüft ob benutzerdefinierte Kennlinie vorhanden ist.
        /// </summary>
        /// <param name="Manager">Der Inventory Manager.</param>
        /// <returns>true wenn vorhanden, false sonst.</returns>
        internal static bool ExistBendefKL(ref InventoryManager Manager)
        {

            foreach (KosimInventory.MischwasserbauwerkRow rowmwb in Manager.dsKosimInventory.Mischwasserbauwerk)
            {
                // Returns true as soon as any structure has one of the four user-defined curve
                // flags set, and false for an empty table.
                if (rowmwb.BeckenueberlaufkennlinieBenDef)
                {
                    return true;
                }
                if (rowmwb.DrosselkennlinieBenDef)
                {
                    return true;
                }
                if (rowmwb.KlaerueberlaufkennlinieBenDef)
                {
                    return true;
                }
                if (rowmwb.VolumenkennlinieBenDef)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Neue Zeile erstellen.
        /// </summary>
        /// <param name="manager">Der Inventory Manager.</param>
        /// <returns>Die neu erstellt Zeile.</returns>
        private static KosimInventory.MischwasserbauwerkRow CreateNewRow(InventoryManager manager)
        {
            KosimInventory.MischwasserbauwerkRow row;

            // The Merge flag decides which dataset's table creates the row. AddRow must add it to
            // that same table, because ADO.NET only accepts a DataRow in the table that created
            // it.
            if (manager.Merge == false)
            {
                row = manager.dsKosimInventory.Mischwasserbauwerk.NewMischwasserbauwerkRow();
            }
            else
            {
                row = manager.dsMerge.Mischwasserbauwerk.NewMischwasserbauwerkRow();
            }

            // RowInit gives the file columns their defaults before a reader overwrites the ones it
            // finds.
            RowInit(row);

            return row;
        }

        /// <summary>
        /// Fügt eine neue Zeile hinzu.
        /// </summary>
        /// <param name="manager">Der InventoryManager.</param>
        /// <param name="row">Die hinzuzufügende Zeile.</param>
        /// <returns>false im Fehlerfall.</returns>
        private static bool AddRow(InventoryManager manager, KosimInventory.MischwasserbauwerkRow row)
        {
            // Returns true on success. On failure the exception is rethrown, so the method does
            // not return false.
            bool bAdd = false;
            try
            {
                if (manager.Merge == false)
                {
                    manager.dsKosimInventory.Mischwasserbauwerk.AddMischwasserbauwerkRow(row);
                }
                else
                {
                    manager.dsMerge.Mischwasserbauwerk.AddMischwasserbauwerkRow(row);
                }
                bAdd = true;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return bAdd;
        }

        /// <summary>
        /// ermittelt dem zu einem Bauwerk zugehörigen Fd.
        /// </summary>
        /// <param name="dsKosimInventory">der Datensatz.</param>
        /// <param name="idBauwerk">Die ID des aktuellen Bauwerks.</param>
        /// <param name="dAbef">Übergabeparameter an den Eigentlichen Berechnungsaufruf.</param>
        /// <param name="dAbefMalFd">Übergabeparameter an den Eigentlichen Berechnungsaufruf.</param>
        /// <param name="dAbefMalBa">Übergabeparameter an den Eigentlichen Berechnungsaufruf.</param>
        public static void GetFd(KosimInventory dsKosimInventory, int idBauwerk, ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa)
        {
            // Collects the transports whose IDZiel is this structure. Field<int> throws if a
            // transport's IDZiel is DBNull.
            var transportRows = (from x in dsKosimInventory.Transport where x.Field<int>("IDZiel") == idBauwerk select x).ToList<KosimInventory.TransportRow>();
            foreach (KosimInventory.TransportRow row in transportRows)
            {
                // Each transport is passed to Transport.GetFd with flag false and the same three
                // ref values, which carry the results back to the caller.
                Transport.GetFd(dsKosimInventory, row.id, false, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            }
        }

        /// <summary>
        /// Setzt für jedes Mischwasserbauwerk den größten direkten tf-Wert der zufließenden Transporte.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        public static void BerechneTfDirekt(KosimInventory dsKosimInventory)
        {
            foreach (KosimInventory.MischwasserbauwerkRow rowMwb in dsKosimInventory.Mischwasserbauwerk)
            {
                // Takes the maximum of the row's current tfDirekt and each inflowing transport's
                // direct tf; a stored 0 with transports giving 3 and 5 ends at 5. The stored value
                // is not reset first, so a later call cannot lower it.
                var transportRows = (from x in dsKosimInventory.Transport where x.Field<int>("IDZiel") == rowMwb.id select x).ToList<KosimInventory.TransportRow>();
                foreach (KosimInventory.TransportRow rowTransport in transportRows)
                {
                    double tfDirekt = Transport.GetTfDirekt(dsKosimInventory, rowTransport);
                    rowMwb.tfDirekt = Math.Max(rowMwb.tfDirekt, tfDirekt);
                }
            }
        }

        /// <summary>
        /// Berechnung von TS-Werten zu ventrahierende Wassermengen und die kumulierten Werte.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        /// <param name="iProcessdatenUtil">Der Zugriff auf die Prozessdaten.</param>
        public static void CalcEGLVWerte(KosimInventory dsKosimInventory, IProcessDatenUtil iProcessdatenUtil)
        {
            foreach (KosimInventory.MischwasserbauwerkRow rowMwb in dsKosimInventory.Mischwasserbauwerk.Rows)
            {
                // A new MwbWerte for each structure keeps the sums of one structure from flowing
                // into the next.
                MwbWerte mwbWerte = new MwbWerte();
                CalcEGLVWerte(dsKosimInventory, rowMwb, ref mwbWerte, iProcessdatenUtil);

                rowMwb.AekMsTsDirekt = mwbWerte.Adirekt;     // Ges.Gesamtabfluss direkt
                rowMwb.AekMsTs = mwbWerte.Agesamt;           // Ges.Gesamtabfluss gesamt
                rowMwb.EwDirekt = mwbWerte.EwDirekt;         // Ges.Entlastungswas.direkt
                rowMwb.EwGesamt = mwbWerte.EwGesamt;         // Ges.Entlastungswas.gesamt

                rowMwb.AuDirektTS = mwbWerte.AuDirektTS;
                rowMwb.AuGesamtTS = mwbWerte.AuGesamtTS;
                rowMwb.EwDirektTS = mwbWerte.EwDirektTS;     // Ges.Entlastungswas.direkt
                rowMwb.EwGesamtTS = mwbWerte.EwGesamtTS;     // Ges.Entlastungswas.gesamt

                rowMwb.AgesTS = mwbWerte.AgesTS;     // Ges.Abfluss/Fl. gesamt
                rowMwb.AdirektTS = mwbWerte.AdirektTS;     // Ges.Abfluss/Fl. direkt

                // Wert zurückstellen für spätere Tabellen aufbereitung.
                rowMwb.QfTG = mwbWerte.QfTG;
                // QsTG is filled from MwbWerte.QtwTG.
                rowMwb.QsTG = mwbWerte.QtwTG;
            }
        }

        /// <summary>
        /// Summiert die Werte aller Transporte, die in das Mischwasserbauwerk münden.
        /// </summary>
        /// <param name="dsKosimInventory">Die KosimInventory.</param>
        /// <param name="row">Das Mischwasserbauwerk.</param>
        /// <param name="mwbWerte">Die aufsummierten Werte.</param>
        /// <param name="iProcessdatenUtil">Der Zugriff auf die Prozessdaten.</param>
        /// <param name="bIsFirstMwb">Ob es sich um das erste Mischwasserbauwerk handelt.</param>
        public static void CalcEGLVWerte(KosimInventory dsKosimInventory, KosimInventory.MischwasserbauwerkRow row, ref MwbWerte mwbWerte, IProcessDatenUtil iProcessdatenUtil, bool bIsFirstMwb = true)
        {
            // A deferred query over the transports that end in this structure. Each call shares
            // the caller's MwbWerte by ref, and bIsFirstMwb is passed through unchanged.
            IEnumerable<KosimInventory.TransportRow> enuTransport = from x in dsKosimInventory.Transport where x.Field<int>("IDZiel") == row.id select x;

            foreach (KosimInventory.TransportRow rowTransport in enuTransport)
            {
                Transport.CalcEGLVWerte(dsKosimInventory, rowTransport, ref mwbWerte, iProcessdatenUtil, bIsFirstMwb);
            }
        }

        /// <summary>
        /// Erzeugung des Parameters A/F *p
        /// </summary>
        /// <param name="dsKosimInventory">der geöffnete Datensatz.</param>
        /// <param name="idBauwerk">die interne Nummer des Bemessungsbauwerks.</param>
        /// <param name="dBrafs">der Mittelwert zu A/(f*s) für alle Bauwerke im sebsamtsystem.</param>
        /// <param name="dAba_abgem">die maximale Beckengröße nach Au.</param>
        /// <param name="Abakum">die Summiertegleichzeitigkeit.</param>
        /// <returns>Der Parameter, 0 wenn keine Fläche vorhanden ist.</returns>
        public static double CalcA102Parameter(KosimInventory dsKosimInventory, int idBauwerk, ref double dBrafs, ref double dAba_abgem, ref double Abakum)
        {
            // These three accumulators are shared by every Transport.GetFd call for the inflowing
            // transports, all made with flag false.
            double dAabem = 0, dAbef = 0, dSumS = 0;

            var transportRow = (from x in dsKosimInventory.Transport where x.Field<int>("IDZiel") == idBauwerk select x);
            foreach (KosimInventory.TransportRow row in transportRow)
            {
                Transport.GetFd(dsKosimInventory, row.id, false, ref dAabem, ref dAbef, ref dSumS);
            }

            // Abakum receives the first accumulator through a float cast, so it keeps only single
            // precision.
            Abakum = (float) dAabem;

            // Worked case: if the loop leaves dAabem at 40, dAbef at 10 and dSumS at 20, then
            // dBrafs = 20 / 40 = 0.5, the returned parameter is 10 / 40 = 0.25 and dAba_abgem =
            // 10. With dAabem at 0 or below, both ratios are 0.
            if (dAabem > 0)
            {
                dBrafs = dSumS / dAabem;
            }
            else
            {
                dBrafs = 0;
            }

            double dParameter;
            if (dAabem > 0)
            {
                dParameter = dAbef / dAabem;
            }
            else
            {
                dParameter = 0;
            }

            // dAba_abgem receives dAbef, the numerator of the returned ratio.
            dAba_abgem = dAbef;
            return dParameter;
        }

        /// <summary>
        /// Direct variant of the Fd ratio. It finds the id by name, runs Transport.GetFd with flag
        /// true for each inflowing transport, and returns dAbef / dAabem, or 0 when dAabem is not
        /// positive.
        /// </summary>
        public static double GetFdDirekt(KosimInventory dsKosimInventory, string name)
        {
            double dAabem = 0, dAbef = 0, dSumS = 0;

            int idBauwerk = GetIDByName(dsKosimInventory, name);
            var transportRow = (from x in dsKosimInventory.Transport where x.Field<int>("IDZiel") == idBauwerk select x);
            foreach (KosimInventory.TransportRow row in transportRow)
            {
                Transport.GetFd(dsKosimInventory, row.id, true, ref dAabem, ref dAbef, ref dSumS);
            }

            if (dAabem > 0)
            {
                return dAbef / dAabem;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Convenience overload that starts the first accumulator at 0 and discards it.
        /// </summary>
        public static double GetAabgemdirekt(KosimInventory dsKosimInventory, int idBauwerk)
        {
            double Abadirekt = 0;
            return GetAabgemdirekt(dsKosimInventory, idBauwerk, ref Abadirekt);
            
        }

        public static double GetAabgemdirekt(KosimInventory dsKosimInventory, int idBauwerk, ref double Abadirekt)
        {
            // Returns the second accumulator once all direct transports (flag true) are processed.
            // Abadirekt is passed on as the first accumulator, so its starting value goes into
            // Transport.GetFd.
            double dAbef = 0, dSumS = 0;

            var transportRow = (from x in dsKosimInventory.Transport where x.Field<int>("IDZiel") == idBauwerk select x);
            foreach (KosimInventory.TransportRow row in transportRow)
            {
                Transport.GetFd(dsKosimInventory, row.id, true, ref Abadirekt, ref dAbef, ref dSumS);
            }

            return dAbef;
        }

        /// <summary>
        /// Accumulator passed by ref through Transport.CalcEGLVWerte. All fields start at 0, and
        /// CalcEGLVWerte copies them onto the structure row, with QtwTG going to QsTG.
        /// </summary>
        public class MwbWerte
        {
            public double EwDirekt;
            public double EwGesamt;
            public double Agesamt;
            public double Adirekt;
            public double AgesTS;//Teilsystem           
            public double AdirektTS;
            public double AuDirektTS;
            public double AuGesamtTS;
            public double EwDirektTS;
            public double EwGesamtTS;
            public double QfTG;
            public double QtwTG;

            /// <summary>
            /// Parameterless constructor; every field keeps the default value 0.
            /// </summary>
            public MwbWerte()
            {
            }
        }
    }
}
