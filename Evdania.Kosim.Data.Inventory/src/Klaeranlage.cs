/*
 * Keeps the plant rows of the Klaeranlage table: it creates them from preset or default values,
 * deletes them with their dependent records, looks them up by id or name, and reads and writes
 * them as CSV, binary and XML, all in one column order. Create, Complete and Delete can also add
 * an A128 record of kind FiktivesZentralbecken for a plant. The plausibility checks share static
 * state: LoadTabels stores one plant row and its Phosphorfaellung, Nitrifikation, Denitrifikation,
 * Belebungsbecken and Vorklaerbecken rows, and the Check methods read those fields, so LoadTabels
 * must run first. The merge methods renumber rows in dsMerge, then copy them into the main
 * inventory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml;
using System.Resources;
using System.Collections;

using Evdania.IO;
using Evdania.Kosim.Data.Inventory.Properties;

namespace Evdania.Kosim.Data.Inventory
{
	/// <summary>
	/// etwas
	/// </summary>
	public class Klaeranlage : KosimObjekt
	{
		#region constants
		/// <summary>
		/// etwas
		/// </summary>
		public static string chObjectCaption = "";
		/// <summary>
		/// etwas
		/// </summary>
		public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
		/// <summary>
		/// etwas
		/// </summary>
		public static CheckDouble chArrheniuskonstanteHeterotrophe = new CheckDouble();

		/// <summary>
		/// etwas
		/// </summary>
		public static KosimInventory.KlaeranlageRow rowKA; 
		/// <summary>
		/// etwas
		/// </summary>
		public static KosimInventory.PhosphorfaellungRow rowPF = null;
		/// <summary>
		/// etwas
		/// </summary>
		public static KosimInventory.NitrifikationRow rowNitri = null;
		/// <summary>
		/// etwas
		/// </summary>
		public static KosimInventory.DenitrifikationRow rowDeni = null;
		/// <summary>
		/// etwas
		/// </summary>
		public static KosimInventory.BelebungsbeckenRow rowBB = null;
		/// <summary>
		/// etwas
		/// </summary>
		public static KosimInventory.VorklaerbeckenRow rowVKB = null;
		#endregion
		/// <summary>
		/// etwas
		/// </summary>
		public Klaeranlage()
		{
		}		
		#region general functions
		/// <summary>
		/// Sets every column of a fresh row so that no typed accessor meets an unset value. Create
		/// uses it when there is not exactly one preset row, and WriteHeader uses it only to learn
		/// the column types. Each Read overload calls it first, so any field a source leaves out
		/// keeps these defaults, as binary files below minor version 4 do.
		/// </summary>
		private static void RowInit(ref KosimInventory.KlaeranlageRow row)
		{
			row.id = 0;
			row.Bezeichnung = "";
			row.Beschreibung = ""; 
			row.IDZiel = 0; // 0: kein Binding
			row.Modus = 0;
			row.GanglinieZulauf = false;
			row.GanglinieAblauf = false;
			row.Qmax = 10000;
			row.Hilf2 = 0;
			row.GKKRechts = 0;
			row.GKKHoch = 0;
			row.mNN = 0;
			row.Ausgabegroessen = 0;
			row.TSGehaltKAZulauf = 1.1; // kg/(E.d)
			row.MittlereTemperaturBB = 15; // Grad C
			row.MitJahresgang = true;
			row.MonatsfaktorenJahresgang = "";
			row.Ruecklaufschlammverhaeltnis = 0.75;
			row.SchlammalterBelebung = 12; //Tage
			row.Schlammgehalt = 2.8; //g/l
			row.VerhaeltnisCSB_BSB = 8;
			row.GrundflaecheNachklaerbecken = 0; // m²
			row.MittlereHoeheNachklaerbecken = 0; // m
			row.MaxAbsinkgeschwindigkeit = 0.1; // m/h
			row.Schlammindex = 120; // ml/l
			row.FilterVorhanden = false;
			row.VerrFaktTSAbtriebNB = 0; // -
			row.VerrFaktPhosphorAbflauf = 0; // -
			row.VerrFaktNH4_N = 0; // -
			row.TropfkoerperVorhanden = false;
			row.GrundflaecheTropfkoerper = 0; // m²
			row.MittlereHoeheTropfkoerper = 0; // m
			row.SpezBewuchsflaeche = 0; // m²/m³
			row.FeststoffTropfkoerperAblauf = 0; // kg/m²/d
			row.FaktNO3Reduktion = 0.3; // -
			// MitJahresgang was set to true just above, so this branch always runs and replaces
			// the empty string assigned earlier. The twelve factors add up to 12.00 (0.69 + 0.62 +
			// 0.76 + 0.89 + 1.03 + 1.17 + 1.24 + 1.38 + 1.31 + 1.10 + 0.97 + 0.84).
			// CheckMonatsfaktoren sets that same number as both ru and ro for the sum, so changing
			// one factor moves the sum away from it.
			if (row.MitJahresgang == true)
            {
                row.MonatsfaktorenJahresgang = "0.69;0.62;0.76;0.89;1.03;1.17;1.24;1.38;1.31;1.10;0.97;0.84";
            }
        }
		#endregion

        /// <summary>
        /// Überprüft ob  ein KA Modus Gesimobjekt Vorhanden ist
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <returns>ob KA Modus Gesim Objekt vorhanden ist</returns>
        public static bool KAModGesimVorhanden(ref InventoryManager manager)
        {
            // Any plant row with Modus 2 makes the result true. Count() walks the whole table, and
            // an empty table gives false. Only the main inventory is searched, not rows still
            // waiting in dsMerge.
            return (manager.dsKosimInventory.Klaeranlage.Where(c => c.Modus == 2).Count() > 0);
        }

        #region Create, Delete, Check
		/// <summary>
		/// Returns true on the first row whose id matches. The loop body leaves at once, so the
		/// foreach acts only as an any-match test and never looks at a second row. Only
		/// dsKosimInventory is searched, so ids of rows still in dsMerge are not found.
		/// </summary>
		internal static bool Exist(ref InventoryManager manager, int id)
		{
            foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Where(c => c.id == id))
            {
                return true;
            }
            return false;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="datenKind">etwas</param>
		/// <returns>etwas</returns>
		public static int Create(ref InventoryManager manager, DatenKind datenKind)
		{
            // Stays 0 on the Vorbelegung path and for any other DatenKind, so callers get 0
            // whenever no system element was created.
            int id = 0;

			if (datenKind == DatenKind.Kosimdaten)
			{
                // KosimSystem.Create hands back the new id through the out parameter. That id is
                // then shared by the screen entry, the plant row, the A128 record and the
                // StoffparameterSBW records created below, so the system entry has to exist before
                // any of them.
                KosimSystem.Create(ref manager, KosimObjekt.Objekttyp.KLAERANLAGE, out id);
                KosimSystemScreen.Create(ref manager, id);
				
				KosimInventory.KlaeranlageRow row = manager.dsKosimInventory.Klaeranlage.NewKlaeranlageRow();

				// Exactly one preset row means a preset plant exists, and all its values are
				// copied. With no rows, or with two or more, the built-in defaults from RowInit
				// are used instead.
				if (manager.dsVorbelegung.Klaeranlage.Rows.Count == 1)
				{
					KosimInventory.KlaeranlageRow rowVorbelegung = (KosimInventory.KlaeranlageRow)(manager.dsVorbelegung.Klaeranlage.Rows[0]);
					RowVorbelegung(ref row, ref rowVorbelegung);
				}
				else
				{
					RowInit(ref row);
				}

				// Replaces the id and name that came from the preset or the defaults, so the new
				// plant never carries the preset's id. Example: with id 7 the name is the
				// manager.rm text for Klaeranlage_Str, followed by a space and 7.
				row.id = id;
                row.Bezeichnung = manager.rm.GetString("Klaeranlage_Str") + " " + id.ToString();
				// The row becomes part of the table only with this call. Only then do Get, Count
				// and the row count test in CheckFiktivesZentralbecken see it.
				manager.dsKosimInventory.Klaeranlage.AddKlaeranlageRow(row);

                // Has to follow AddKlaeranlageRow. CheckFiktivesZentralbecken acts only when the
                // table holds exactly one row, so it creates an A128 record only for a plant added
                // to an otherwise empty table.
                CheckFiktivesZentralbecken(ref manager, id);
                // The two StoffparameterSBW records for Abbauleistung and Mindestkonzentration are
                // made only when at least one Stoffgroessen row exists. A plant created before any
                // Stoffgroessen gets none here.
                if (manager.dsKosimInventory.Stoffgroessen.Count > 0)
                {
                    StoffparameterSBW.Create(ref manager, id, TypStoffparameterSonderbauwerkKind.Abbauleistung, KosimObjekt.Objekttyp.NICHT_DEFINIERT);
                    StoffparameterSBW.Create(ref manager, id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration, KosimObjekt.Objekttyp.NICHT_DEFINIERT);
                }
			}
			else if (datenKind == DatenKind.Vorbelegung)
			{
				// Preset rows are built from RowInit alone, with no KosimSystem entry and no name
				// from resources. Their id stays 0 and the method returns 0.
				KosimInventory.KlaeranlageRow row = manager.dsVorbelegung.Klaeranlage.NewKlaeranlageRow();
				RowInit(ref row);
				manager.dsVorbelegung.Klaeranlage.AddKlaeranlageRow(row);
			}
			return id;
		}
        /// <summary>
        /// Überpruft ob eine KA vorhanden ist,
        /// falls noch kein FZB angelegt wird, dieses amlegt.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="idKA">Id der prüfenden KA</param>
        public static void CheckFiktivesZentralbecken(ref InventoryManager manager, int idKA)
        {
            // With two or more plants in the table nothing happens. With exactly one, an A128
            // record of kind FiktivesZentralbecken is created for idKA when A128.Get finds
            // nothing; it is named by the manager.rm text for FiktivesZentralbecken. The call
            // passes only the id and no kind.
            if (manager.dsKosimInventory.Klaeranlage.Count == 1)
            {
                if (A128.Get(ref manager, idKA) == null)
                {
                    A128.Create(ref manager, manager.rm.GetString("FiktivesZentralbecken"), idKA, TypA128Kind.FiktivesZentralbecken);
                }
            }
        }
        /// <summary>
        /// Überprüft für alle KA, ob ein fiktives Zentralbecken vorhanden ist, wenn nicht, wird es angelegt
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        public static void Complete(ref InventoryManager manager)
        {
            // Unlike CheckFiktivesZentralbecken, this covers every plant, however many there are.
            // It asks A128.Get for the FiktivesZentralbecken kind explicitly, and it names a new
            // record after the plant's Bezeichnung instead of the resource text.
            foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
            {
                if (A128.Get(ref manager, row.id, TypA128Kind.FiktivesZentralbecken) == null)
                {
                    A128.Create(ref manager, row.Bezeichnung, row.id, TypA128Kind.FiktivesZentralbecken);
                }
            }
        }
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="id">etwas</param>
		public static void Delete(ref InventoryManager manager, int id)
		{
            // An unknown id makes Get return null, and the whole method then does nothing, so no
            // dependent records are touched either.
            KosimInventory.KlaeranlageRow row = Get(ref manager, id);
            if (row != null)
			{
				// The row is removed first, so the count test further down sees only the plants
				// that remain.
				manager.dsKosimInventory.Klaeranlage.RemoveKlaeranlageRow(row);	
			
                // Dependent records are removed by the plant id from the StoffparameterSBW, A128,
                // Belebungsbecken, Denitrifikation, Nitrifikation, Phosphorfaellung and
                // Vorklaerbecken tables. UpdateRefereces_Merge renumbers the same tables during a
                // merge, so a new dependent table belongs in both places.
                StoffparameterSBW.Delete(ref manager, id, TypStoffparameterSonderbauwerkKind.Abbauleistung);
                StoffparameterSBW.Delete(ref manager, id, TypStoffparameterSonderbauwerkKind.Mindestkonzentration);
				A128.Delete(ref manager, id);
				Belebungsbecken.Delete(ref manager, id);
                Denitrifikation.Delete(ref manager, id);
				Nitrifikation.Delete(ref manager, id);
				Phosphorfaellung.Delete(ref manager, id);
				Vorklaerbecken.Delete(ref manager, id);

                //prüfen ob Fiktives ZEntralbecken angelegt werden sollte, wenn noch eine KA vorhanden ist
                if (manager.dsKosimInventory.Klaeranlage.Count > 0)
                {
                    // Rows[0] is the first remaining plant in table order, not necessarily the one
                    // created earliest. It receives a FiktivesZentralbecken with the resource name
                    // when A128.Get finds none of that kind for its id. Other remaining plants are
                    // not checked here.
                    KosimInventory.KlaeranlageRow firstRow = (KosimInventory.KlaeranlageRow)manager.dsKosimInventory.Klaeranlage.Rows[0];

                    if (A128.Get(ref manager, firstRow.id, TypA128Kind.FiktivesZentralbecken) == null)
                    {
                        A128.Create(ref manager, manager.rm.GetString("FiktivesZentralbecken"), firstRow.id, TypA128Kind.FiktivesZentralbecken);
                    }
                }
			}
		}
		#endregion
		#region Vorbelegung
		private static void RowVorbelegung(ref KosimInventory.KlaeranlageRow row, ref KosimInventory.KlaeranlageRow vblg_row)
		{
			// Copies all column values by position, so both rows must come from tables with the
			// same column layout. Create overwrites the copied id and Bezeichnung straight
			// afterwards.
			row.ItemArray = vblg_row.ItemArray;
		}
		#endregion

        #region Get
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="id">etwas</param>
		/// <returns>etwas</returns>
		public static KosimInventory.KlaeranlageRow Get(ref InventoryManager manager, int id)
		{
			// Linear scan in table order. Returns the first row with the id, or null when none
			// matches; Delete and TransformKoordinates rely on that null.
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
				if (row.id == id) return row;
			}

			return null;
		}

        /// <summary>
        /// Holt das vorgängere Systemelement, in diesem Fall ein Mischwasserbauwerk 
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">Id des Systemelements</param>
        /// <returns>falls ein System elements vor dem aktuellen Systemelement eine, 
        /// gebunden wird, wird dieser ausgegeben, wenn nicht null</returns>
        public static KosimInventory.MischwasserbauwerkRow GetVorgaenger(ref InventoryManager manager, int id)
        {
            // Walks the binding chain backwards in two steps: first the Transport row whose IDZiel
            // is this plant, then the Mischwasserbauwerk whose IDZiel is that transport's id.
            // Example: plant 12, transport 30 with IDZiel 12 and a Mischwasserbauwerk with IDZiel
            // 30 return that structure. An unknown plant, a plant with no inflowing transport, or
            // a transport with no structure all give null.
            KosimInventory.KlaeranlageRow selectRow = manager.dsKosimInventory.Klaeranlage.Where(x => x.id == id).FirstOrDefault();

            if (selectRow == null)
            {
                return null;
            }

            // Only the first transport pointing at the plant is followed. Further transports with
            // the same IDZiel are not looked at.
            KosimInventory.TransportRow rowT = manager.dsKosimInventory.Transport.Where(x => x.IDZiel == id).FirstOrDefault();

            if (rowT == null)
            {
                return null;
            }

            return manager.dsKosimInventory.Mischwasserbauwerk.Where(x => x.IDZiel == rowT.id).FirstOrDefault();
        }

        /// <summary>
        /// Holt die ERste KLaeranlage aus einer DS raus.
        /// </summary>
        /// <param name="manager">etwas</param>
        /// <returns>Erste KA</returns>
        public static KosimInventory.KlaeranlageRow GetFirst(ref InventoryManager manager)
		{
			// Returns the first row in table order, or null for an empty table. The loop body
			// returns on its first pass.
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
				return row;
			}
			return null;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="bezeichnung">etwas</param>
		/// <returns>etwas</returns>
		public static int GetID(ref InventoryManager manager, string bezeichnung)
		{
			// Builds a DataView filter expression from the name. Single quotes are doubled so the
			// text stays one literal: a name A'B becomes the expression Bezeichnung = 'A''B'. A
			// null name is searched as the empty string.
			DataView dv = new DataView(manager.dsKosimInventory.Klaeranlage,
				"Bezeichnung = '" + (bezeichnung ?? string.Empty).Replace("'", "''") + "'",
				"Bezeichnung", DataViewRowState.CurrentRows);

			// 0 signals no match. With several rows of the same name, the first one in the view's
			// Bezeichnung order is used.
			if (dv.Count == 0) return 0;
			return (int)dv[0]["id"];
		}
        /// <summary>
        /// Holt die id einer Kläranlage anhand des Namens
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bezeichnung">Name der Kläranlage</param>
        /// <returns>KA id</returns>
        public static int GetIDByName(InventoryManager manager, string bezeichnung)
        {
            // Same lookup as GetID, but through LINQ string equality rather than a DataView
            // filter, and without ref on the manager.
            var ids = from mwb in manager.dsKosimInventory.Klaeranlage
                      where mwb.Bezeichnung == bezeichnung
                      select mwb.id;

            // Returns 0 when no plant has that exact name, otherwise the id of the first match in
            // table order. The query runs twice, once for LongCount and once for First.
            return ids.LongCount() <= 0 ? 0 : ids.First();
        }
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="id">etwas</param>
		/// <returns>etwas</returns>
		public static string GetBezeichnung(ref InventoryManager manager, int id)
		{
			// The id is concatenated into the filter as a plain number, for example id = 7. An
			// unknown id gives the empty string; otherwise the stored name is cast to string.
			DataView dv = new DataView(manager.dsKosimInventory.Klaeranlage,
				"id = " + id + "",
				"id", DataViewRowState.CurrentRows);

			if (dv.Count == 0) return "";
			return (string)dv[0]["Bezeichnung"];
		}
        #endregion

        // FillBinding
        /// <summary>
        /// etwas
        /// </summary>
        /// <param name="manager">etwas</param>
        /// <returns>etwas</returns>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
		{
            // Projects every plant into a new Systemelement carrying its id, name, the KLAERANLAGE
            // type and its IDZiel. ToList builds a new list, so changing the list leaves the table
            // untouched.
            return manager.dsKosimInventory.Klaeranlage.Select(item => new Systemelement {
                id = item.id,
                bez = item.Bezeichnung,
                typ = KosimObjekt.Objekttyp.KLAERANLAGE, 
                idZiel = item.IDZiel, 
            }).ToList();
		}
		#region Unique
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="bezeichnung">etwas</param>
		/// <returns>etwas</returns>
		public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
		{
			// The filter keeps only rows whose name equals the text from
			// KosimObjekt.CorrectFindStringName, and the sort makes Bezeichnung the key that
			// FindRows searches. FindRows then looks for the name exactly as passed in. Any hit
			// means the name is already used and false is returned; an empty table always gives
			// true.
			string strFilter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
			string strSort = "Bezeichnung ASC";
			DataView dv = new DataView(manager.dsKosimInventory.Klaeranlage, strFilter, strSort, DataViewRowState.CurrentRows);

			// Sort nach Bezeichnung und Suche nach Bezeichnung,
			// sobald bezeichnung vorhanden, kann ich die suche sofort beenden, wenn result > 0
			if (dv.FindRows(bezeichnung).Length > 0)
			{
				return false;
			}
			return true;
		}
		#endregion
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <returns>etwas</returns>
		public static int Count(ref InventoryManager manager)
		{
            // Counts rows of the main inventory only; rows in dsMerge are not included.
            return manager.dsKosimInventory.Klaeranlage.Count;
		}
		#region AblaufCSV
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="csv">etwas</param>
		public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
		{
			KosimInventory.KlaeranlageRow row;
			// While manager.Merge is set, the row is built and added in dsMerge, where
			// CheckAndSet_Merge and ReadMergeInInventory later renumber and copy it. Otherwise it
			// goes straight into dsKosimInventory. The same choice is made again at the end when
			// the row is added.
			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.Klaeranlage.NewKlaeranlageRow();
			}
			else
			{
				row = manager.dsMerge.Klaeranlage.NewKlaeranlageRow();
			}
			// Defaults come first, so the row is complete before the file values are read over it.
			RowInit(ref row);

			//Stammdaten der Kläranlage                        

			row.id = csv.ReadInt32();
			// Together with the id read just before, the fields come in exactly the order
			// Write(CSVWriter) puts them after its leading identifier string. That identifier is
			// not read here, because the first read is already the id, so it has to be consumed
			// before this method is called.
			row.Bezeichnung = csv.ReadString();
			row.Beschreibung = csv.ReadString();
			row.IDZiel = csv.ReadInt32();
			row.Modus = csv.ReadInt32();
			row.GanglinieZulauf = csv.ReadBoolean();
			row.GanglinieAblauf = csv.ReadBoolean();
			row.Qmax = csv.ReadDouble();
			row.Hilf2 = csv.ReadDouble();
			row.GKKRechts = csv.ReadDouble();
			row.GKKHoch = csv.ReadDouble();
			row.mNN = csv.ReadDouble();

            row.Ausgabegroessen = csv.ReadInt32();
            row.TSGehaltKAZulauf = csv.ReadDouble(); // kg/(E.d)
            row.MittlereTemperaturBB = csv.ReadDouble(); // Grad C
            row.MitJahresgang = csv.ReadBoolean();
            row.MonatsfaktorenJahresgang = csv.ReadString();
            row.Ruecklaufschlammverhaeltnis = csv.ReadDouble();
            row.SchlammalterBelebung = csv.ReadDouble(); //Tage
            row.Schlammgehalt = csv.ReadDouble(); //g/l
            row.VerhaeltnisCSB_BSB = csv.ReadDouble();
            row.GrundflaecheNachklaerbecken = csv.ReadDouble(); // m²
            row.MittlereHoeheNachklaerbecken = csv.ReadDouble(); // m
            row.MaxAbsinkgeschwindigkeit = csv.ReadDouble(); // m/h
            row.Schlammindex = csv.ReadDouble(); // ml/l
            row.FilterVorhanden = csv.ReadBoolean();
            row.VerrFaktTSAbtriebNB = csv.ReadDouble(); // -
            row.VerrFaktPhosphorAbflauf = csv.ReadDouble(); // -
            row.VerrFaktNH4_N = csv.ReadDouble(); // -
            row.TropfkoerperVorhanden = csv.ReadBoolean();
            row.GrundflaecheTropfkoerper = csv.ReadDouble(); // m²
            row.MittlereHoeheTropfkoerper = csv.ReadDouble(); // m
            row.SpezBewuchsflaeche = csv.ReadDouble(); // m²/m³
            row.FeststoffTropfkoerperAblauf = csv.ReadDouble(); // kg/m²/d
            row.FaktNO3Reduktion = csv.ReadDouble(); // -

			if (manager.Merge == false)
			{
				manager.dsKosimInventory.Klaeranlage.AddKlaeranlageRow(row);
			}
			else
			{
				manager.dsMerge.Klaeranlage.AddKlaeranlageRow(row);
			}
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="csv">etwas</param>
		/// <param name="withHeader">etwas</param>
		public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
		{
			// The header line is optional and comes before all plant lines.
			if (withHeader)
			{
				WriteHeader(ref manager, ref csv);
			}

			// Every data line begins with the manager.rm text for CSVKennungKlaeranlage, followed
			// by the fields in the order Read(CSVReader) expects.
			string strID = manager.rm.GetString("CSVKennungKlaeranlage");
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
				csv.WriteString(strID);
				csv.WriteInt32(row.id);
				csv.WriteString(row.Bezeichnung);
				csv.WriteString(row.Beschreibung);
				csv.WriteInt32(row.IDZiel);
                csv.WriteInt32(row.Modus);
				csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieAblauf);
				csv.WriteDouble(row.Qmax);
				csv.WriteDouble(row.Hilf2);
				csv.WriteDouble(row.GKKRechts);
				csv.WriteDouble(row.GKKHoch);
				csv.WriteDouble(row.mNN);
                csv.WriteInt32(row.Ausgabegroessen);
                csv.WriteDouble(row.TSGehaltKAZulauf);
                csv.WriteDouble(row.MittlereTemperaturBB);
                csv.WriteBoolean(row.MitJahresgang);
                csv.WriteString(row.MonatsfaktorenJahresgang);
                csv.WriteDouble(row.Ruecklaufschlammverhaeltnis);
                csv.WriteDouble(row.SchlammalterBelebung);
                csv.WriteDouble(row.Schlammgehalt);
                csv.WriteDouble(row.VerhaeltnisCSB_BSB);
                csv.WriteDouble(row.GrundflaecheNachklaerbecken);
                csv.WriteDouble(row.MittlereHoeheNachklaerbecken);
                csv.WriteDouble(row.MaxAbsinkgeschwindigkeit);
                csv.WriteDouble(row.Schlammindex);
                csv.WriteBoolean(row.FilterVorhanden);
                csv.WriteDouble(row.VerrFaktTSAbtriebNB);
                csv.WriteDouble(row.VerrFaktPhosphorAbflauf);
                csv.WriteDouble(row.VerrFaktNH4_N);
                csv.WriteBoolean(row.TropfkoerperVorhanden);
                csv.WriteDouble(row.GrundflaecheTropfkoerper);
                csv.WriteDouble(row.MittlereHoeheTropfkoerper);
                csv.WriteDouble(row.SpezBewuchsflaeche);
                csv.WriteDouble(row.FeststoffTropfkoerperAblauf);
                csv.WriteDouble(row.FaktNO3Reduktion);
                // One line per plant. An empty table writes no data lines, only the header if
                // requested.
                csv.NextLine();
			}
		}
		private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
		{
			// A throwaway row is created and filled by RowInit only to ask each column for its
			// runtime type. It is never added to the table.
			KosimInventory.KlaeranlageRow row = manager.dsKosimInventory.Klaeranlage.NewKlaeranlageRow();
			RowInit(ref row);

			// This literal marker starts the header line, whereas the data lines start with the
			// resource identifier instead.
			csv.WriteString("HEADER_Klaeranlage");

			// Each header cell joins the resource text for the column, an underscore and the
			// TypeCode name. For example, id gives its text plus _Int32, Bezeichnung gives
			// _String, Qmax gives _Double and GanglinieZulauf gives _Boolean. The cells follow the
			// same column order as Write and Read.
			csv.WriteString(manager.rm.GetString("id") + "_" +
				row.id.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" +
				row.Bezeichnung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Beschreibung") + "_" +
				row.Beschreibung.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("IDZiel") + "_" +
				row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Modus") + "_" +
                row.Modus.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" +
				row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" +
                row.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qmax") + "_" +
				row.Qmax.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("Hilf2") + "_" +
				row.Hilf2.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GKKRechts") + "_" +
				row.GKKRechts.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("GKKHoch") + "_" +
				row.GKKHoch.GetTypeCode().ToString());
			csv.WriteString(manager.rm.GetString("mNN") + "_" +
				row.mNN.GetTypeCode().ToString());

            csv.WriteString(manager.rm.GetString("Ausgabegroessen") + "_" +
                row.Ausgabegroessen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TSGehaltKAZulauf") + "_" +
                row.TSGehaltKAZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MittlereTemperaturBB") + "_" +
                row.MittlereTemperaturBB.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MitJahresgang") + "_" +
                row.MitJahresgang.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MonatsfaktorenJahresgang") + "_" +
                row.MonatsfaktorenJahresgang.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Ruecklaufschlammverhaeltnis") + "_" +
                row.Ruecklaufschlammverhaeltnis.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SchlammalterBelebung") + "_" +
                row.SchlammalterBelebung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Schlammgehalt") + "_" +
                row.Schlammgehalt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VerhaeltnisCSB_BSB") + "_" +
                row.VerhaeltnisCSB_BSB.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GrundflaecheNachklaerbecken") + "_" +
                row.GrundflaecheNachklaerbecken.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MittlereHoeheNachklaerbecken") + "_" +
                row.MittlereHoeheNachklaerbecken.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaxAbsinkgeschwindigkeit") + "_" +
                row.MaxAbsinkgeschwindigkeit.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Schlammindex") + "_" +
                row.Schlammindex.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FilterVorhanden") + "_" +
                row.FilterVorhanden.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VerrFaktTSAbtriebNB") + "_" +
                row.VerrFaktTSAbtriebNB.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VerrFaktPhosphorAbflauf") + "_" +
                row.VerrFaktPhosphorAbflauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VerrFaktNH4_N") + "_" +
                row.VerrFaktNH4_N.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TropfkoerperVorhanden") + "_" +
                row.TropfkoerperVorhanden.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GrundflaecheTropfkoerper") + "_" +
                row.GrundflaecheTropfkoerper.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MittlereHoeheTropfkoerper") + "_" +
                row.MittlereHoeheTropfkoerper.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpezBewuchsflaeche") + "_" +
                row.SpezBewuchsflaeche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FeststoffTropfkoerperAblauf") + "_" +
                row.FeststoffTropfkoerperAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FaktNO3Reduktion") + "_" +
                row.FaktNO3Reduktion.GetTypeCode().ToString());

            csv.NextLine();
		}
		#endregion
		#region AblaufGesimBIN
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="bin">etwas</param>
		/// <param name="versionMinor">etwas</param>
		public static void Read(ref InventoryManager manager, ref BinaryReader bin, int versionMinor)
		{
			KosimInventory.KlaeranlageRow row;
			// Rows go to dsMerge while manager.Merge is set, and to the main inventory otherwise,
			// as in the CSV Read.
			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.Klaeranlage.NewKlaeranlageRow();
			}
			else
			{
				row = manager.dsMerge.Klaeranlage.NewKlaeranlageRow();
			}
			RowInit(ref row);

			//Stammdaten der Kläranlage                        

			row.id = bin.ReadInt32();
			// Together with the id, the layout from here through mNN is the same for every minor
			// version.
			row.Bezeichnung = bin.ReadString();
			row.Beschreibung = bin.ReadString();
			row.IDZiel = bin.ReadInt32();
			row.Modus = bin.ReadInt32();
			row.GanglinieZulauf = bin.ReadBoolean();
			row.GanglinieAblauf = bin.ReadBoolean();
			row.Qmax = bin.ReadDouble();
			row.Hilf2 = bin.ReadDouble();
			row.GKKRechts = bin.ReadDouble();
			row.GKKHoch = bin.ReadDouble();
			row.mNN = bin.ReadDouble();

			// Files with versionMinor below 4 stop after mNN, so every field from Ausgabegroessen
			// on keeps its RowInit default. For example, Schlammindex stays 120, Schlammgehalt
			// stays 2.8, and MitJahresgang stays true with the twelve factors. From 4 upwards the
			// fields follow in the order Write(BINWriter) emits them.
			if (versionMinor >= 4)
			{
				row.Ausgabegroessen = bin.ReadInt32();
				row.TSGehaltKAZulauf = bin.ReadDouble(); // kg/(E.d)
				row.MittlereTemperaturBB = bin.ReadDouble(); // Grad C
                row.MitJahresgang = bin.ReadBoolean();
                row.MonatsfaktorenJahresgang = bin.ReadString();
                row.Ruecklaufschlammverhaeltnis = bin.ReadDouble();
                row.SchlammalterBelebung = bin.ReadDouble(); //Tage
                row.Schlammgehalt = bin.ReadDouble(); //g/l
                row.VerhaeltnisCSB_BSB = bin.ReadDouble();
                row.GrundflaecheNachklaerbecken = bin.ReadDouble(); // m²
                row.MittlereHoeheNachklaerbecken = bin.ReadDouble(); // m
                row.MaxAbsinkgeschwindigkeit = bin.ReadDouble(); // m/h
                row.Schlammindex = bin.ReadDouble(); // ml/l
                row.FilterVorhanden = bin.ReadBoolean();
                row.VerrFaktTSAbtriebNB = bin.ReadDouble(); // -
                row.VerrFaktPhosphorAbflauf = bin.ReadDouble(); // -
                row.VerrFaktNH4_N = bin.ReadDouble(); // -
                row.TropfkoerperVorhanden = bin.ReadBoolean();
                row.GrundflaecheTropfkoerper = bin.ReadDouble(); // m²
                row.MittlereHoeheTropfkoerper = bin.ReadDouble(); // m
                row.SpezBewuchsflaeche = bin.ReadDouble(); // m²/m³
                row.FeststoffTropfkoerperAblauf = bin.ReadDouble(); // kg/m²/d
                row.FaktNO3Reduktion = bin.ReadDouble(); // -
            }

			if (manager.Merge == false)
			{
				manager.dsKosimInventory.Klaeranlage.AddKlaeranlageRow(row);
			}
			else
			{
				manager.dsMerge.Klaeranlage.AddKlaeranlageRow(row);
			}
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="bin">etwas</param>
		public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
		{
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
				// A fixed integer is written before each plant record. Read(BinaryReader) starts
				// at the id, so this value is not read there and has to be consumed before that
				// method is called.
				bin.Write(164);

                // The full field list is always written, matching the layout Read accepts for
                // versionMinor 4 and above.
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
				bin.Write(row.Modus);
				bin.Write(row.GanglinieZulauf);
				bin.Write(row.GanglinieAblauf);
				bin.Write(row.Qmax);
				bin.Write(row.Hilf2);
				bin.Write(row.GKKRechts);
				bin.Write(row.GKKHoch);
				bin.Write(row.mNN);

				bin.Write(row.Ausgabegroessen);
				bin.Write(row.TSGehaltKAZulauf);
				bin.Write(row.MittlereTemperaturBB);
                bin.Write(row.MitJahresgang);
                bin.Write(row.MonatsfaktorenJahresgang);
                bin.Write(row.Ruecklaufschlammverhaeltnis);
                bin.Write(row.SchlammalterBelebung);
                bin.Write(row.Schlammgehalt);
                bin.Write(row.VerhaeltnisCSB_BSB);
                bin.Write(row.GrundflaecheNachklaerbecken);
                bin.Write(row.MittlereHoeheNachklaerbecken);
                bin.Write(row.MaxAbsinkgeschwindigkeit);
                bin.Write(row.Schlammindex);
                bin.Write(row.FilterVorhanden);
                bin.Write(row.VerrFaktTSAbtriebNB);
                bin.Write(row.VerrFaktPhosphorAbflauf);
                bin.Write(row.VerrFaktNH4_N);
                bin.Write(row.TropfkoerperVorhanden);
                bin.Write(row.GrundflaecheTropfkoerper);
                bin.Write(row.MittlereHoeheTropfkoerper);
                bin.Write(row.SpezBewuchsflaeche);
                bin.Write(row.FeststoffTropfkoerperAblauf);
                bin.Write(row.FaktNO3Reduktion);
            }
		}
		#endregion
		#region AblaufXML
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="tr">etwas</param>
		public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
		{
			KosimInventory.KlaeranlageRow row;
			// Same target choice as in the other Read overloads: dsMerge while manager.Merge is
			// set, otherwise the main inventory.
			if (manager.Merge == false)
			{
				row = manager.dsKosimInventory.Klaeranlage.NewKlaeranlageRow();
			}
			else
			{
				row = manager.dsMerge.Klaeranlage.NewKlaeranlageRow();
			}
			// The defaults matter most in this format: any child element missing from the XML
			// leaves its RowInit value in place.
			RowInit(ref row);

			//Stammdaten der Kläranlage                        

			//id
			row.id = XMLHelper.getAttributeInt32(tr, "id");

			// The id comes from the attribute before this loop. Each Read moves to the next node.
			// A known element sets its field and continue fetches the next node; unknown elements
			// fall through to break. If the input ends before the closing Klaeranlage tag, the
			// loop ends and the row is never added.
			while (tr.Read())
			{
				string.Intern(tr.Name);

				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						// Names are compared one after another in a fixed order, so the child
						// elements may appear in the file in any order.
						if (tr.Name.CompareTo("Bezeichnung") == 0)
						{
							row.Bezeichnung = XMLHelper.getElementString(tr);
							continue;
						}
						if (tr.Name.CompareTo("Beschreibung") == 0)
						{
							row.Beschreibung = XMLHelper.getElementString(tr);
							continue;
						}
						if (tr.Name.CompareTo("IDZiel") == 0)
						{
							row.IDZiel = XMLHelper.getElementInt32(tr);
							continue;
						}
						if (tr.Name.CompareTo("Modus") == 0)
						{
							row.Modus = XMLHelper.getElementInt32(tr);
							continue;
						}
						if (tr.Name.CompareTo("GanglinieZulauf") == 0)
						{
							row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
							continue;
						}
                            if (tr.Name.CompareTo("GanglinieAblauf") == 0)
						{
                                row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
							continue;
						}
						if (tr.Name.CompareTo("Qmax") == 0)
						{
							row.Qmax = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("Hilf2") == 0)
						{
							row.Hilf2 = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("GKKRechts") == 0)
						{
							row.GKKRechts = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("GKKHoch") == 0)
						{
							row.GKKHoch = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("mNN") == 0)
						{
							row.mNN = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("Ausgabegroessen") == 0)
						{
							row.Ausgabegroessen = XMLHelper.getElementInt32(tr);
							continue;
						}
						if (tr.Name.CompareTo("TSGehaltKAZulauf") == 0)
						{
							row.TSGehaltKAZulauf = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("MittlereTemperaturBB") == 0)
						{
							row.MittlereTemperaturBB = XMLHelper.getElementDouble(tr);
							continue;
						}
                        if (tr.Name.CompareTo("MitJahresgang") == 0)
                        {
                            row.MitJahresgang = XMLHelper.getElementBoolean(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("MonatsfaktorenJahresgang") == 0)
                        {
                            row.MonatsfaktorenJahresgang = XMLHelper.getElementString(tr);
                            continue;
                        }
						if (tr.Name.CompareTo("Ruecklaufschlammverhaeltnis") == 0)
						{
							row.Ruecklaufschlammverhaeltnis = XMLHelper.getElementDouble(tr);
							continue;
						}
                        if (tr.Name.CompareTo("SchlammalterBelebung") == 0)
                        {
                            row.SchlammalterBelebung = XMLHelper.getElementDouble(tr);
                            continue;
                        }
						if (tr.Name.CompareTo("Schlammgehalt") == 0)
						{
							row.Schlammgehalt = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("VerhaeltnisCSB_BSB") == 0)
						{
							row.VerhaeltnisCSB_BSB = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("GrundflaecheNachklaerbecken") == 0)
						{
							row.GrundflaecheNachklaerbecken = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("MittlereHoeheNachklaerbecken") == 0)
						{
							row.MittlereHoeheNachklaerbecken = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("MaxAbsinkgeschwindigkeit") == 0)
						{
							row.MaxAbsinkgeschwindigkeit = XMLHelper.getElementDouble(tr);
							continue;
						}
						if (tr.Name.CompareTo("Schlammindex") == 0)
						{
							row.Schlammindex = XMLHelper.getElementDouble(tr);
							continue;
						}
                        if (tr.Name.CompareTo("FilterVorhanden") == 0)
                        {
                            row.FilterVorhanden = XMLHelper.getElementBoolean(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("VerrFaktTSAbtriebNB") == 0)
                        {
                            row.VerrFaktTSAbtriebNB = XMLHelper.getElementDouble(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("VerrFaktPhosphorAbflauf") == 0)
                        {
                            row.VerrFaktPhosphorAbflauf = XMLHelper.getElementDouble(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("VerrFaktNH4_N") == 0)
                        {
                            row.VerrFaktNH4_N = XMLHelper.getElementDouble(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("TropfkoerperVorhanden") == 0)
                        {
                            row.TropfkoerperVorhanden = XMLHelper.getElementBoolean(tr);
                            continue;
                        }
                        if (tr.Name.CompareTo("GrundflaecheTropfkoerper") == 0)
                        {
                            row.GrundflaecheTropfkoerper =
                                XMLHelper.getElementDouble(tr); // m²
                            continue;
                        }
                        if (tr.Name.CompareTo("MittlereHoeheTropfkoerper") == 0)
                        {
                            row.MittlereHoeheTropfkoerper =
                                XMLHelper.getElementDouble(tr); // m
                            continue;
                        }
                        if (tr.Name.CompareTo("SpezBewuchsflaeche") == 0)
                        {
                            row.SpezBewuchsflaeche = XMLHelper.getElementDouble(tr); // m²/m³
                            continue;
                        }
                        if (tr.Name.CompareTo("FeststoffTropfkoerperAblauf") == 0)
                        {
                            row.FeststoffTropfkoerperAblauf =
                                XMLHelper.getElementDouble(tr); // kg/m²/d
                            continue;
                        }
                        if (tr.Name.CompareTo("FaktNO3Reduktion") == 0)
                        {
                            row.FaktNO3Reduktion =
                                XMLHelper.getElementDouble(tr); // -
                            continue;
                        }
                    	// Elements whose names are not listed above leave the row unchanged.
                    	break;

					// Only the end tag named Klaeranlage finishes the record. Other end tags that
					// reach this point leave the switch, and reading goes on.
					case XmlNodeType.EndElement:
						if (tr.Name.CompareTo("Klaeranlage") == 0)
						{
							if (manager.Merge == false)
							{
								manager.dsKosimInventory.Klaeranlage.AddKlaeranlageRow(row);
							}
							else
							{
								manager.dsMerge.Klaeranlage.AddKlaeranlageRow(row);
							}

							// Returns with the reader on the closing Klaeranlage tag, so the
							// caller continues with the node after it.
							return;
						}
						break;
				}
			}
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="tw">etwas</param>
		public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
		{
			// Each plant becomes one Klaeranlage element, with the id as an attribute and every
			// other column as a child element under the names Read(XmlTextReader) tests for.
			// Doubles are formatted with manager.nf. Integers and booleans use plain ToString, so
			// booleans appear as True or False.
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
				tw.WriteStartElement("Klaeranlage");

				// The id travels as an attribute, which Read(XmlTextReader) takes before it loops
				// over the child elements.
				tw.WriteAttributeString("id", row.id.ToString());

				tw.WriteElementString("Bezeichnung", row.Bezeichnung);
				tw.WriteElementString("Beschreibung", row.Beschreibung);
				tw.WriteElementString("IDZiel", row.IDZiel.ToString());
				tw.WriteElementString("Modus", row.Modus.ToString());
				tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
				tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
				tw.WriteElementString("Qmax", row.Qmax.ToString(manager.nf));
				tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
				tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
				tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
				tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));

				tw.WriteElementString("Ausgabegroessen", row.Ausgabegroessen.ToString());
				tw.WriteElementString("TSGehaltKAZulauf", row.TSGehaltKAZulauf.ToString(manager.nf));
				tw.WriteElementString("MittlereTemperaturBB", row.MittlereTemperaturBB.ToString(manager.nf));
                tw.WriteElementString("MitJahresgang", row.MitJahresgang.ToString());
                tw.WriteElementString("MonatsfaktorenJahresgang", row.MonatsfaktorenJahresgang);
                tw.WriteElementString("Ruecklaufschlammverhaeltnis", row.Ruecklaufschlammverhaeltnis.ToString(manager.nf));
                tw.WriteElementString("SchlammalterBelebung", row.SchlammalterBelebung.ToString(manager.nf));
                tw.WriteElementString("Schlammgehalt", row.Schlammgehalt.ToString(manager.nf));
                tw.WriteElementString("VerhaeltnisCSB_BSB", row.VerhaeltnisCSB_BSB.ToString(manager.nf));
                tw.WriteElementString("GrundflaecheNachklaerbecken", row.GrundflaecheNachklaerbecken.ToString(manager.nf));
                tw.WriteElementString("MittlereHoeheNachklaerbecken", row.MittlereHoeheNachklaerbecken.ToString(manager.nf));
                tw.WriteElementString("MaxAbsinkgeschwindigkeit", row.MaxAbsinkgeschwindigkeit.ToString(manager.nf));
                tw.WriteElementString("Schlammindex", row.Schlammindex.ToString(manager.nf));
                tw.WriteElementString("FilterVorhanden", row.FilterVorhanden.ToString());
                tw.WriteElementString("VerrFaktTSAbtriebNB", row.VerrFaktTSAbtriebNB.ToString(manager.nf));
                tw.WriteElementString("VerrFaktPhosphorAbflauf", row.VerrFaktPhosphorAbflauf.ToString(manager.nf));
                tw.WriteElementString("VerrFaktNH4_N", row.VerrFaktNH4_N.ToString(manager.nf));
                tw.WriteElementString("TropfkoerperVorhanden", row.TropfkoerperVorhanden.ToString());
                tw.WriteElementString("GrundflaecheTropfkoerper", row.GrundflaecheTropfkoerper.ToString(manager.nf));
                tw.WriteElementString("MittlereHoeheTropfkoerper", row.MittlereHoeheTropfkoerper.ToString(manager.nf));
                tw.WriteElementString("SpezBewuchsflaeche", row.SpezBewuchsflaeche.ToString(manager.nf));
                tw.WriteElementString("FeststoffTropfkoerperAblauf", row.FeststoffTropfkoerperAblauf.ToString(manager.nf));
                tw.WriteElementString("FaktNO3Reduktion", row.FaktNO3Reduktion.ToString(manager.nf));

                tw.WriteEndElement();
			}
		}
		#endregion
		#region Transformation Koordinaten
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <returns>etwas</returns>
		public static int GetElementCountWithoutGKK(ref InventoryManager manager)
		{
			// Counts plants whose GKKHoch and GKKRechts are both exactly 0. Example: rows with (0,
			// 0), (0, 5) and (3, 0) give 1. The single & evaluates both comparisons but gives the
			// same result as && for booleans.
			int count=0;
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
                if (row.GKKHoch == 0 & row.GKKRechts == 0)
				{
					count += 1;
				}
			}
			return count;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <returns>etwas</returns>
		public static ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
		{
			// Collects the ids of plants for which Transport.GetLinkedObjects returns an empty
			// array; coordinates are not looked at. The ids go into the ArrayList as boxed ints in
			// table order, and an empty table gives an empty list.
			ArrayList firstelements=new ArrayList();
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
				if (Transport.GetLinkedObjects(ref manager, row.id).Length == 0)
				{
					firstelements.Add(row.id);
				}
			}
			return firstelements;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="id">etwas</param>
		/// <param name="loc">etwas</param>
		/// <param name="ebeneY">etwas</param>
		/// <param name="ebeneX">etwas</param>
		/// <param name="objectsize">etwas</param>
		/// <param name="richtung">etwas</param>
		/// <returns>etwas</returns>
		public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
		{
			//Darstellungskoordinaten setzen
			KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);

			// Transport suchen und weitere Bindung je nach Element holen
			KosimInventory.KlaeranlageRow row = Get(ref manager, id);
			// SetElevationData has already run with the incoming loc and richtung, so the screen
			// data is stored even when the id is unknown and this lookup returns null.
			if (row != null)
			{
				// Only a bound plant, with IDZiel not 0, is moved onto the grid. Example: ebeneY
				// 3, ebeneX 2 and objectsize 40 set loc to X 80, Y 120. loc is passed by ref, so
				// the caller sees the new point. PointF is a struct, so the copy handed to
				// SetElevationData above keeps the old values.
				if (row.IDZiel != 0)
				{
					// Y:Ebene Fkt:GetYLocation, X:Ebene Fkt:GetXLocation
					loc.Y = ebeneY * objectsize;
					loc.X = ebeneX * objectsize;

					// folgendes id holen --> Mischwasserbauwerk
					KosimInventory.TransportRow rowTransp = Transport.Get(ref manager, row.IDZiel);
					// The plant's IDZiel is a transport id, and that transport's own IDZiel is
					// returned as the next element. The result is 0 for an unknown plant, an
					// unbound plant, or a transport id with no row.
					if (rowTransp != null)
					{
						return rowTransp.IDZiel;
					}
				}
			}
			return 0;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <returns>etwas</returns>
		public static double GetMinGKKRechts(ref InventoryManager manager)
		{
			// Seeds the minimum with the first row, then scans all rows. Example: GKKRechts values
			// 5, 2 and 9 give 2. An empty table gives -1.
			if (manager.dsKosimInventory.Klaeranlage.Rows.Count > 0)
			{
                double min = ((KosimInventory.KlaeranlageRow)manager.dsKosimInventory.Klaeranlage.Rows[0]).GKKRechts;

				foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
				{
                    if (row.GKKRechts < min)
					{
						min = row.GKKRechts;
					}
				}
				return min;
			}
			// The float literal -1.0f is widened to the double -1.
			return -1.0f;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <returns>etwas</returns>
		public static double GetMinGKKHoch(ref InventoryManager manager)
		{
			// Same scan over GKKHoch: values 7, 3 and 4 give 3, and an empty table gives -1.
			if (manager.dsKosimInventory.Klaeranlage.Rows.Count > 0)
			{
                double min = ((KosimInventory.KlaeranlageRow)manager.dsKosimInventory.Klaeranlage.Rows[0]).GKKHoch;

				foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
				{
                    if (row.GKKHoch < min)
					{
						min = row.GKKHoch;
					}
				}
				return min;
			}
			return -1.0f;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <returns>etwas</returns>
		public static double GetMaxGKKRechts(ref InventoryManager manager)
		{
			// Seeds the maximum with the first row. Values 5, 2 and 9 give 9, and an empty table
			// gives -1.
			if (manager.dsKosimInventory.Klaeranlage.Rows.Count > 0)
			{
                double max = ((KosimInventory.KlaeranlageRow)manager.dsKosimInventory.Klaeranlage.Rows[0]).GKKRechts;

				foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
				{
                    if (row.GKKRechts > max)
					{
						max = row.GKKRechts;
					}
				}
				return max;
			}
			return -1.0f;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <returns>etwas</returns>
		public static double GetMaxGKKHoch(ref InventoryManager manager)
		{
			// Same maximum scan over GKKHoch; an empty table again gives -1.
			if (manager.dsKosimInventory.Klaeranlage.Rows.Count > 0)
			{
                double max = ((KosimInventory.KlaeranlageRow)manager.dsKosimInventory.Klaeranlage.Rows[0]).GKKHoch;

				foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
				{
                    if (row.GKKHoch > max)
					{
						max = row.GKKHoch;
					}
				}
				return max;
			}
			return -1.0f;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		/// <param name="faktor">etwas</param>
		/// <param name="minGKKRechts">etwas</param>
		/// <param name="minGKKHoch">etwas</param>
		public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
		{
			// Hands each plant's GKKRechts and GKKHoch to KosimSystemScreen, with one shared
			// factor and the two minima. The minima are parameters, so the caller chooses the
			// reference point, for example from GetMinGKKRechts and GetMinGKKHoch.
			foreach (KosimInventory.KlaeranlageRow row in manager.dsKosimInventory.Klaeranlage.Rows)
			{
                KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
			}
		}
		#endregion
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="manager">etwas</param>
		public static void ConvertDataForGraphic(ref InventoryManager manager)
		{
			// Unbound plants, with IDZiel 0, are skipped. For the others, the value returned by
			// SetZielConvertDateaForGraphic replaces IDZiel in place.
			foreach (KosimInventory.KlaeranlageRow klaeranlagerow in manager.dsKosimInventory.Klaeranlage.Rows)
			{
				if (klaeranlagerow.IDZiel != 0)
				{
					klaeranlagerow.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, klaeranlagerow.id, klaeranlagerow.IDZiel);
				}
			}
		}
		#region Check
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="tr">etwas</param>
		public static void ReadCheck(ref XmlTextReader tr)
		{
            // The caption is stored in the static chObjectCaption, which later Check.Compare and
            // CheckBeschreibung calls pass along. This has to run before the checks if their
            // messages are to carry it.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

			while (tr.Read())
			{
				string.Intern(tr.Name);

				switch (tr.NodeType)
				{
					case XmlNodeType.Element:
						// Only an element named Element whose typ attribute is
						// ArrheniuskonstanteHeterotrophe fills the static
						// chArrheniuskonstanteHeterotrophe; other elements are passed over.
						if (tr.Name.CompareTo("Element") == 0 && tr.GetAttribute("typ") == "ArrheniuskonstanteHeterotrophe")
						{
							chArrheniuskonstanteHeterotrophe.GetAttribute(ref tr);
							continue;
						}
						break;
					case XmlNodeType.EndElement:
						// The first end tag of any name ends the method, whether or not the
						// expected element was found.
						return;
				}
			}
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="inventoryManager">etwas</param>
		/// <param name="row">etwas</param>
		public static void LoadAllTables(InventoryManager inventoryManager, KosimInventory.KlaeranlageRow row)
		{
			// Takes the manager by value and passes its own local copy of the reference by ref to
			// LoadTabels.
			LoadTabels(ref inventoryManager, row);
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="inventoryManager">etwas</param>
		/// <param name="row">etwas</param>
		public static void LoadTabels(ref InventoryManager inventoryManager, KosimInventory.KlaeranlageRow row)
		{
			// Overwrites all six static fields. A related table with no row for the plant leaves
			// its field null, and the checks test those fields for null before use. The fields are
			// shared by all callers, so the checks have to follow this call before another plant
			// is loaded.
			rowKA = row;
			rowPF = Phosphorfaellung.Get(ref inventoryManager, row.id);
			rowNitri = Nitrifikation.Get(ref inventoryManager, row.id);
			rowDeni = Denitrifikation.Get(ref inventoryManager, row.id);
			rowBB = Belebungsbecken.Get(ref inventoryManager, row.id);
			rowVKB = Vorklaerbecken.Get(ref inventoryManager, row.id);
		}
        /// <summary>
        /// Liefert den Anteil NH4-N am Gesamtzulauf der ersten KA im Modus Gesim
        /// </summary>
        /// <param name="kosimInventory">InventoryManager</param>
        /// <returns>Anteil NH4-N, 0 wenn keine KA im Modus Gesim vorhanden ist</returns>
        public static double GetAnteilNH4N(InventoryManager kosimInventory)
        {
            // LoadAllTables runs for every row visited, not only for Modus 2. Afterwards the
            // static fields hold the first Modus 2 plant when one exists, or the last plant
            // otherwise.
            foreach (KosimInventory.KlaeranlageRow row in kosimInventory.dsKosimInventory.Klaeranlage.Rows)
            {
                LoadAllTables(kosimInventory, row);
                if (row.Modus == 2)
                {
                    // Returns the share from the plant's Nitrifikation row, or 0 when that plant
                    // has none.
                    return Klaeranlage.rowNitri != null ? Klaeranlage.rowNitri.AnteilNH4_NGesamtzulauf : 0;
                }

            }
            return 0;
        }
		/// <summary>Führt für alle Bauwerke und Kanäle die Überprüfungen durch und gibt die Anzahl der aufgetretenen Fehler bzw. Meldungen an</summary>
		/// <param name="invent">Inventory Manager</param>
		/// <returns>Anzahl der aufgetretenen Fehler</returns>
		public static int CheckAllElements(ref InventoryManager invent)
		{
			// Totals the values the checks return. Only plants with Modus 2 are checked; other
			// plants add nothing.
			int fehler = 0;
            foreach (KosimInventory.KlaeranlageRow row in invent.dsKosimInventory.Klaeranlage.Rows)
            {
                if (row.Modus == 2)
                {
                    // Must come first, because every check below reads the static rows this call
                    // sets.
                    LoadTabels(ref invent, row);
                    fehler += CheckNameVorhanden(row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    // Concatenating with an empty string turns a null name into an empty one for
                    // the checks that receive it.
                    fehler += CheckBeschreibung("" + row.Bezeichnung, row.Beschreibung, ProtokollKind.DataSet);
                    // CheckSimZeitschritt and CheckStoffGroessen do not depend on the plant. With
                    // two Modus 2 plants, their messages are written and counted twice.
                    fehler += CheckSimZeitschritt(invent);
                    fehler += CheckStoffGroessen(row.Bezeichnung, invent);
                    fehler += CheckArrhKonstHetero("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckTSGehaltZulaufKA("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckMaxSinkGeschwindigkeit("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckSchlammindex("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckRuecklaufschlammVerhaeltnis("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += Checkalter("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckSchlammgehalt("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    // The three phosphorus checks run only with a loaded Phosphorfaellung row
                    // whose type is not 0, and each of them repeats this test itself.
                    if ((rowPF != null) && (rowPF.TypPhosphorfaellung != 0))
                    {
                        fehler += CheckFaktorBiolPElimination("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                        fehler += CheckMolVerhaeltnisFaellmittel("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                        fehler += ChecPAblaufkonzentration("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    }
                    // Runs for every Modus 2 plant, but CheckMonatsfaktoren compares only when
                    // MitJahresgang is set.
                    fehler += CheckMonatsfaktoren("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckMittlereTemperaturBB("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    // CheckTK and CheckVKB return 0 when their part is switched off, and CheckBB
                    // returns 0 when no Belebungsbecken row is loaded. CheckNKB compares whenever
                    // a plant row is loaded.
                    fehler += CheckTK("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckVKB("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckNKB("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckBB("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckDeniNitri("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckDeni("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckNitri("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);
                    fehler += CheckFilter("" + row.Bezeichnung, row.Bezeichnung, ProtokollKind.DataSet);                }
            }
            // Runs once, after the loop. It counts only when rowKA is set, which depends on a
            // LoadTabels call from this loop or an earlier one; when no plant was ever loaded it
            // adds 0.
            fehler += CheckCountKA(invent);
			return fehler;
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="bezeichnung">etwas</param>
		/// <param name="elementbezeichnung">etwas</param>
		/// <param name="pK">etwas</param>
		/// <returns>etwas</returns>
		public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
            // A name made only of spaces counts as missing after Trim. A null elementbezeichnung
            // would throw a NullReferenceException here.
            if (String.Compare(elementbezeichnung.Trim(), String.Empty) == 0)
            {
                // The return value of Check.CreateMeldung becomes this check's count.
                return Check.CreateMeldung(KosimObjektX.Klaeranlage, bezeichnung, KosimObjektX.Bezeichnung, KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
            }
            else
            {
                return 0;
            }
		}
		/// <summary>
		/// etwas
		/// </summary>
		/// <param name="bezeichnung">etwas</param>
		/// <param name="elementbezeichnung">etwas</param>
		/// <param name="pK">etwas</param>
		/// <returns>etwas</returns>
		public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
            InventoryManager manager = InventoryManager.Manager;
			CheckBeschreibung chBeschreibung = new CheckBeschreibung(127);

            // Passes the caption read by ReadCheck, the object name and the description text to
            // the shared description check.
            return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung,chBeschreibung, pK);
		}
        /// <summary>
        /// Überprüft die Bezeichnung Kläranlagen Modus Gesim nach der Anzahl
        /// </summary>
        /// <param name="invent">Inventory Manager</param>
        /// <returns>Fehlerausgabe</returns>
        public static int CheckCountKA(InventoryManager invent)
        {
            // Counts Modus 2 plants, but only when rowKA is set. More than one writes a single
            // protocol row and returns 1: three Modus 2 plants give fehler 3 and still return 1.
            // One or none returns 0.
            int fehler = 0;
            if (rowKA != null)
            {
                foreach (KosimInventory.KlaeranlageRow row in invent.dsKosimInventory.Klaeranlage.Rows)
                { 
                    if (row.Modus == 2)
                    {
                        fehler++;
                    }
                }
            }
            if (fehler > 1)
            {
                Protokoll.SetRow(Meldungstyp.Fehler, KosimObjektX.Klaeranlage, KosimObjektX.KosimSystem, KosimObjektX.MaxEineKA);
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Überprüft den Simulations Zeitschritt ob es Qualitativ gesim 5 Min ist
        /// </summary>
        /// <param name="invent">Inventory Manager</param>
        /// <returns>Fehlerausgabe</returns>
        public static int CheckSimZeitschritt(InventoryManager invent)
        {
            // Only the first Simulationsgrunddaten row is used, and an empty table reports
            // nothing.
            KosimInventory.SimulationsgrunddatenDataTable simgd = invent.dsKosimInventory.Simulationsgrunddaten;

            if (simgd.Rows.Count > 0)
            {
                KosimInventory.SimulationsgrunddatenRow simdaten = (KosimInventory.SimulationsgrunddatenRow)(simgd.Rows[0]);
                // Both parts must hold: DeltaT must be 5 and TypDeltaT must equal DeltaTKind.m.
                // Example: DeltaT 10 with DeltaTKind.m fails, and so does DeltaT 5 with another
                // kind.
                if ((simdaten.DeltaT != 5) || (simdaten.TypDeltaT != (int)DeltaTKind.m))
                {
                    Protokoll.SetRow(Meldungstyp.Fehler, KosimObjektX.Klaeranlage, KosimObjektX.Simulationsgrunddaten, KosimObjektX.GesimZeitschrittNur5min);
                    return 1;

                }
            }
            return 0;
        }
        /// <summary>
        /// Überprüft die 4 Stoffgrößen, die für die KA berechnung erforderlich sind 
        /// </summary>
        /// <param name="Bezeichnung">Bezeichnung der KA</param>
        /// <param name="invent">InventoryManager</param>
        /// <returns>Fehlerausgabe</returns>
        public static int CheckStoffGroessen(string Bezeichnung, InventoryManager invent)
        {
            int fehler = 0;
            // Fewer than four Stoffgroessen rows give one message and return 1 before any names
            // are looked at.
            if (invent.dsKosimInventory.Stoffgroessen.Count < 4)
            {
                Protokoll.SetRow(Meldungstyp.Fehler, KosimObjektX.Klaeranlage, Bezeichnung, KosimObjektX.Gesim4StoffgroessenErf);
                return 1;
            }
            // All four of CSB, BSB, KN and P must have a non-negative index. One message is
            // written and 1 returned however many are missing. fehler is never raised, so the
            // final return gives 0.
            if (Stoffgroessen.GetIndex(ref invent, KosimObjektX.CSB) < 0 ||
                Stoffgroessen.GetIndex(ref invent, KosimObjektX.BSB) < 0 ||
                Stoffgroessen.GetIndex(ref invent, KosimObjektX.KN) < 0 ||
                 Stoffgroessen.GetIndex(ref invent, KosimObjektX.P) < 0)
            {
                Protokoll.SetRow(Meldungstyp.Fehler, KosimObjektX.Klaeranlage, Bezeichnung, KosimObjektX.GesimStoffe);
                return 1;
            }
            return fehler;
        }
        /// <summary>
        /// Überprüft die Filter Werte von KA
        /// </summary>
        /// <param name="bezeichnung"></param>
        /// <param name="pK"></param>
        /// <returns></returns>
        public static int CheckFilter(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            int fehler = 0;
            // Runs only with a loaded plant whose FilterVorhanden is true; otherwise the result is
            // 0.
            if (rowKA != null)
            {
                if (rowKA.FilterVorhanden == true)
                {
                    string caption;
                    CheckDouble chVerrFaktNH4_N;
                    caption = KosimObjektX.VerrFaktNH4_N;
                    // One CheckDouble instance serves all three factors: VerrFaktNH4_N,
                    // VerrFaktPhosphorAbflauf and VerrFaktTSAbtriebNB. Only its caption changes
                    // between calls, so all three are compared with the same numbers.
                    chVerrFaktNH4_N = new CheckDouble
                    {
                        ru = 0,
                        ro = 1.0,
                        gu = 0,
                        go = 0,
                        bro = true,
                        bru = true,
                        bgo = false,
                        bgu = false,
                        caption = caption
                    };
                    fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.VerrFaktNH4_N, chVerrFaktNH4_N, pK);
                    caption = KosimObjektX.VerrFaktPhosphorAbflauf;
                    chVerrFaktNH4_N.caption = caption;
                    fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.VerrFaktPhosphorAbflauf, chVerrFaktNH4_N, pK);
                    caption = KosimObjektX.VerrFaktTSAbtriebNB;
                    chVerrFaktNH4_N.caption = caption;
                    fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.VerrFaktTSAbtriebNB, chVerrFaktNH4_N, pK);

                }
            }
            return fehler;
        }

        
        public static void GetFd(KosimInventory dsKosimInventory, int idBauwerk, ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa)
        {
            // Every transport whose IDZiel is the structure id is handed in turn to
            // Transport.GetFd with the same three ref variables. Whatever one call leaves in them
            // is what the next call starts from. The query becomes a list before the loop; with no
            // such transport, the values stay as passed in.
            var bindungen = dsKosimInventory.Transport.Where(x => x.IDZiel == idBauwerk);
            foreach (var item in bindungen.ToList())
            {
               Transport.GetFd(dsKosimInventory, item.id, false, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            }
        }

        /// <summary>
        /// Überprüft die Mittlere Temperatur BB
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes </param>
        /// <param name="elementbezeichnung">irgendwas von der KA****</param>
        /// <param name="pK">Protokoll art und so.</param>
        /// <returns>Fehlerausgabe</returns>
        public static int CheckMittlereTemperaturBB(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            string caption;
            CheckDouble chMittlereTemperaturBB;

            caption = KosimObjektX.MittlereTemperaturBB;
            chMittlereTemperaturBB = new CheckDouble
            {
                ru = 5.0,
                ro = 20,
                gu = 8,
                go = 15,
                bro = true,
                bru = true,
                bgo = true,
                bgu = true,
                caption = caption
            };

            // Reads rowKA without a null test, so LoadTabels must have set it. The RowInit default
            // of 15 equals the number given to go here, so an unchanged plant sits right on that
            // setting.
            return Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.MittlereTemperaturBB, chMittlereTemperaturBB, pK);
        }
        /// <summary>
        /// Überprüft die Monatsfaktoren sofern vorhanden ansonsten Einzelparameter oder default Wert
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
        /// <param name="elementbezeichnung">irgendwas von der KA </param>
        /// <param name="pK">Protokoll art und so.</param>
        /// <returns>Fehlerausgabe</returns>
        public static int CheckMonatsfaktoren(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            int fehler = 0;
            // Runs only when MitJahresgang is set, and reads rowKA without a null test.
            // MonatsfaktorenInfo parses the factor string and the values of all months are summed;
            // the RowInit string gives 12.00, the number set as both ru and ro below.
            if (Klaeranlage.rowKA.MitJahresgang)
            {
                MonatsfaktorenInfo mfInfo = new MonatsfaktorenInfo();
                mfInfo.SetFaktorenFromString(Klaeranlage.rowKA.MonatsfaktorenJahresgang);
                double maxfaktor = 0;
                // Enum.GetValues yields every member of Monate, so each month counts once in the
                // sum.
                foreach (MonatsfaktorenInfo.Monate monat in Enum.GetValues(typeof(MonatsfaktorenInfo.Monate)))
                {
                    maxfaktor += mfInfo.GetValue(monat);
                }
                string caption = KosimObjektX.SummeMonatsfaktorenJahresgang;
                CheckDouble chVerrFaktorNH4_N = new CheckDouble
                {
                    ru = 12,
                    ro = 12,
                    gu = 0,
                    go = 0,
                    bro = true,
                    bru = true,
                    bgo = false,
                    bgu = false,
                    caption = caption
                };
                // Unlike most checks here, which pass an empty string, this one passes the caption
                // as the third argument.
                fehler = Check.Compare(chObjectCaption, bezeichnung, caption, maxfaktor, chVerrFaktorNH4_N, pK);
            }
            return fehler;
        }
        /// <summary>
		/// Überprüft den BIologischen FAktor der P elimination
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckFaktorBiolPElimination(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
            // Returns 0 without a loaded Phosphorfaellung row, or when its type is 0.
            if ((rowPF != null) && (rowPF.TypPhosphorfaellung != 0))
			{
				string caption;
				CheckDouble chMaxSinkgeschwindigkeit;
				caption = KosimObjektX.FaktorBiolPhopshorElimination;
				chMaxSinkgeschwindigkeit = new CheckDouble
				{
					ru = 0.0,
					ro = 1,
					gu = 0.2,
					go = 0.7,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, caption, rowPF.FaktorBiolPhopshorElimination, chMaxSinkgeschwindigkeit, pK);
            }
			return fehler;
		}
		/// <summary>
		/// Überprüft das molare Verhältnis des Fällmittels
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckMolVerhaeltnisFaellmittel(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
            // Same guard as in CheckFaktorBiolPElimination. The value compared is
            // MolVerhaeltnisFaellmittel of the Phosphorfaellung row.
            if ((rowPF != null) && (rowPF.TypPhosphorfaellung != 0))
			{
                string caption;
                CheckDouble chMaxSinkgeschwindigkeit;
                caption = KosimObjektX.MolVerhaeltnisFaellmittel;
                chMaxSinkgeschwindigkeit = new CheckDouble
                {
                    ru = 0.001,
                    ro = 10,
                    gu = 0.5,
                    go = 3,
                    bro = true,
                    bru = true,
                    bgo = true,
                    bgu = true,
                    caption = caption
                };
                fehler = Check.Compare(chObjectCaption, bezeichnung, caption, rowPF.MolVerhaeltnisFaellmittel, chMaxSinkgeschwindigkeit, pK);
            }
			return fehler;
		}
		/// <summary>
		/// Überprüft die Ablaufkonzentration P
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int ChecPAblaufkonzentration(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
            if ((rowPF != null) && (rowPF.TypPhosphorfaellung != 0))
			{
				string caption;
				CheckDouble chMaxSinkgeschwindigkeit;
				caption = KosimObjektX.PAblaufkonzentration;
				chMaxSinkgeschwindigkeit = new CheckDouble
				{
					ru = 0.001,
					ro = 15,
					gu = 0.1,
					go = 5,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, caption, rowPF.Halbwertkonstante, chMaxSinkgeschwindigkeit, pK);
            }
			return fehler;
		}
		/// <summary>
		/// Überprüft die Daten der Nitrifikation
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA</param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckNitri(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
			// Nothing is checked without a Nitrifikation row or when NitrifikationVorhanden is
			// false. CheckDeniNitri covers the case of denitrification without it.
			if (Klaeranlage.rowNitri != null && Klaeranlage.rowNitri.NitrifikationVorhanden == true)
			{
				string caption;
				CheckDouble chAnteilNH4_NGesamtzulauf;
				caption = KosimObjektX.AnteilNH4_NGesamtzulauf;
				chAnteilNH4_NGesamtzulauf = new CheckDouble
				{
					ru = 0.001,
					ro = 1,
					gu = 0.4,
					go = 0.8,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                // Compares the NH4-N share of the Nitrifikation row, the same field GetAnteilNH4N
                // returns.
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowNitri.AnteilNH4_NGesamtzulauf, chAnteilNH4_NGesamtzulauf, pK);
				caption = KosimObjektX.AblaufkonzentrationOrg_N;
				chAnteilNH4_NGesamtzulauf = new CheckDouble
				{
                        ru = 0,
                        ro = 20,
						gu = 2,
						go = 10,
						bro = true,
						bru = true,
						bgo = true,
						bgu = true,
						caption = caption
					};
				fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowNitri.AblaufkonzentrationOrg_N, chAnteilNH4_NGesamtzulauf, pK);
				// These four calls add the autotroph and NH4-N checks. Each receives the plant's
				// Bezeichnung from rowKA for both names, rather than the bezeichnung passed to
				// CheckNitri.
				fehler += CheckArrhKonstAuto("" + Klaeranlage.rowKA.Bezeichnung, Klaeranlage.rowKA.Bezeichnung, ProtokollKind.DataSet);
				fehler += CheckSterberateAutoTrophe("" + Klaeranlage.rowKA.Bezeichnung, Klaeranlage.rowKA.Bezeichnung, ProtokollKind.DataSet);
				fehler += CheckWachstumsrateAutoTrophe("" + Klaeranlage.rowKA.Bezeichnung, Klaeranlage.rowKA.Bezeichnung, ProtokollKind.DataSet);
				fehler += CheckHalbwertsKonstNH4N("" + Klaeranlage.rowKA.Bezeichnung, Klaeranlage.rowKA.Bezeichnung, ProtokollKind.DataSet);
			}
			return fehler;
		}
		/// <summary>
		/// Überprüft die Daten der Denitrifikation
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckDeni(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
            // Checked only with a loaded Denitrifikation row whose type is not 0. The value
            // compared is AnteilDenitriVolGesamtVol.
            if ((rowDeni != null) && (rowDeni.TypDenitrifikation != 0))
			{
				string caption;
				CheckDouble chAnteilDenitriVolGesamtVol;
				caption = KosimObjektX.AnteilDenitriVolGesamtVol;
				chAnteilDenitriVolGesamtVol = new CheckDouble
				{
					ru = 0.001,
					ro = 0.999,
					gu = 0.2,
					go = 0.6,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowDeni.AnteilDenitriVolGesamtVol, chAnteilDenitriVolGesamtVol, pK);
            }
			return fehler;
		}
		/// <summary>
		/// Überprüft das Vorhandensein von Nitrifikation wenn eine Denitrifikation vorhanden ist
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckDeniNitri(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
            int fehler= 0;
            // Reports an error when a Denitrifikation row has a type other than 0 while the
            // Nitrifikation row is missing or switched off. Any other combination returns 0.
            if ((rowDeni != null) &&
                (rowDeni.TypDenitrifikation != 0) &&
                ((rowNitri == null) || (rowNitri.NitrifikationVorhanden == false)))
			{
                // The message names the activated sludge tank row, or the plant when no such row
                // is loaded.
                Protokoll.SetRow(Meldungstyp.Fehler, KosimObjektX.Klaeranlage, (Klaeranlage.rowBB != null) ? Klaeranlage.rowBB.Bezeichnung : bezeichnung,
                    KosimObjektX.DenitrifikationVorhanden, KosimObjektX.DeniNichtMoeglichOhneNitri);
                // One message, counted as 1.
                return 1;
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Daten für BB
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckBB(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
            int fehler = 0;
            // All five comparisons need a loaded Belebungsbecken row. The last one compares the
            // plant's own VerhaeltnisCSB_BSB from rowKA, so that value goes unchecked when no
            // Belebungsbecken row exists. The RowInit default of 8 lies between the 3 and 10 set
            // for it.
            if (rowBB != null)
			{
				string caption;
				CheckDouble chGrundflaecheBelebungsbecken;
				CheckDouble chErhoehungsfaktorWasser;
				CheckDouble chErhoehungsfaktorSchmutz;
				caption = KosimObjektX.GrundflaecheBelebungsbecken;
				chGrundflaecheBelebungsbecken = new CheckDouble
				{
					ru = 10,
					ro = 500000,
					gu = 50,
					go = 100000,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowBB.GrundflaecheBelebungsbecken, chGrundflaecheBelebungsbecken, pK);
				caption = KosimObjektX.ErhoehungsfaktorWasser;
				chErhoehungsfaktorWasser = new CheckDouble
				{
					ru = 0.0,
					ro = 1,
					gu = 0,
					go = 0.3,
					bro = true,
					bru = true,
					bgo = true,
					bgu = false,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowBB.ErhoehungsfaktorWasser, chErhoehungsfaktorWasser, pK);
				caption = KosimObjektX.ErhoehungsfaktorSchmutz;
				chErhoehungsfaktorSchmutz = new CheckDouble
				{
					ru = 0.0,
					ro = 1,
					gu = 0.0,
					go = 0,
					bro = true,
					bru = true,
					bgo = false,
					bgu = false,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowBB.ErhoehungsfaktorSchmutz, chErhoehungsfaktorSchmutz, pK);
				caption = KosimObjektX.MittlereHoeheBelebungsbecken;
				chErhoehungsfaktorSchmutz = new CheckDouble
				{
					ru = 0.001,
					ro = 10,
					gu = 1.5,
					go = 6,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler += Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowBB.MittlereHoeheBelebungsbecken, chErhoehungsfaktorSchmutz, pK);
				caption = KosimObjektX.VerhaeltnisCSB_BSB;
				chErhoehungsfaktorSchmutz = new CheckDouble
				{
					ru = 0.001,
					ro = 50,
					gu = 3,
					go = 10,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler += Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.VerhaeltnisCSB_BSB, chErhoehungsfaktorSchmutz, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Daten für NKB
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckNKB(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
            int fehler=0;
            // Both values come from the plant row itself. RowInit leaves
            // GrundflaecheNachklaerbecken and MittlereHoeheNachklaerbecken at 0, which is below
            // every number set in these two checks.
            if (rowKA != null)
			{
				string caption;
				CheckDouble chGrundflaecheNachklaerbecken;
				CheckDouble chMittlereHoeheNachklaerbecken;
				caption = KosimObjektX.GrundflaecheNachklaerbecken;
				chGrundflaecheNachklaerbecken = new CheckDouble
				{
					ru = 1,
					ro = 100000,
					gu = 10,
					go = 50000,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.GrundflaecheNachklaerbecken, chGrundflaecheNachklaerbecken, pK);
				caption = KosimObjektX.MittlereHoeheNachklaerbecken;
				chMittlereHoeheNachklaerbecken = new CheckDouble
				{
					ru = 1,
					ro = 10,
					gu = 2.5,
					go = 6,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler += Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.MittlereHoeheNachklaerbecken, chMittlereHoeheNachklaerbecken, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Daten für VKB
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckVKB(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
            // Returns 0 without a Vorklaerbecken row, and also, before any value is compared, when
            // the row has VorklaerBeckenVorhanden false.
            if (rowVKB != null)
			{
				if (rowVKB.VorklaerBeckenVorhanden == false)
				{
					return 0;
				}
				string caption;
				CheckDouble chGrundflaecheVorklaerbecken;
				CheckDouble chMittlereHoeheVorklaerbecken;
				caption = KosimObjektX.GrundflaecheVorklaerbecken;
				chGrundflaecheVorklaerbecken = new CheckDouble
				{
					ru = 0.001,
					ro = 50000,
					gu = 10,
					go = 10000,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowVKB.GrundflaecheVorklaerbecken, chGrundflaecheVorklaerbecken, pK);
				caption = KosimObjektX.MittlereHoeheVorklaerbecken;
				chMittlereHoeheVorklaerbecken = new CheckDouble
				{
					ru = 0.001,
					ro = 15,
					gu = 0.001,
					go = 6,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler += Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowVKB.MittlereHoeheVorklaerbecken, chMittlereHoeheVorklaerbecken, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Daten für TK
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckTK(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
            // Only plants with TropfkoerperVorhanden are checked. RowInit sets the Tropfkoerper
            // area, height, Bewuchsflaeche and Feststoff fields to 0, so a plant that switches the
            // flag on without entering values is compared with 0 in each of the first four checks.
            if ((rowKA != null) && rowKA.TropfkoerperVorhanden == true)
			{
				string caption;
				CheckDouble chGrundflaecheTropfkoerper;
				CheckDouble chMittlereHoeheTropfkoerper;
				CheckDouble chSpezBewuchsflaeche;
				CheckDouble chFeststoffTropfkoerperAblauf;

				caption = KosimObjektX.GrundflaecheTropfkoerper;
				chGrundflaecheTropfkoerper = new CheckDouble
				{
					ru = 0.001,
					ro = 0,
					gu = 0,
					go = 0,
					bro = false,
					bru = true,
					bgo = false,
					bgu = false,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.GrundflaecheTropfkoerper, chGrundflaecheTropfkoerper, pK);
				caption = KosimObjektX.MittlereHoeheTropfkoerper;
				chMittlereHoeheTropfkoerper = new CheckDouble
				{
					ru = 0.001,
					ro = 0,
					gu = 0,
					go = 0,
					bro = false,
					bru = true,
					bgo = false,
					bgu = false,
					caption = caption
				};
                fehler += Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.MittlereHoeheTropfkoerper, chMittlereHoeheTropfkoerper, pK);
				caption = KosimObjektX.SpezBewuchsflaeche;
				chSpezBewuchsflaeche = new CheckDouble
				{
					ru = 0.001,
					ro = 0,
					gu = 0,
					go = 0,
					bro = false,
					bru = true,
					bgo = false,
					bgu = false,
					caption = caption
				};
                fehler += Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.SpezBewuchsflaeche, chSpezBewuchsflaeche, pK);
				caption = KosimObjektX.FeststoffTropfkoerperAblauf;
				chFeststoffTropfkoerperAblauf = new CheckDouble
				{
					ru = 0.001,
					ro = 0,
					gu = 0,
					go = 0,
					bro = false,
					bru = true,
					bgo = false,
					bgu = false,
					caption = caption
				};
                fehler += Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.FeststoffTropfkoerperAblauf, chFeststoffTropfkoerperAblauf, pK);

                caption = KosimObjektX.FaktNO3Reduktion;
                chFeststoffTropfkoerperAblauf = new CheckDouble
                {
                    ru = 0.001,
                    ro = 1,
                    gu = 0.1,
                    go = 0.8,
                    bro = true,
                    bru = true,
                    bgo = true,
                    bgu = true,
                    caption = caption
                };
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.FaktNO3Reduktion, chFeststoffTropfkoerperAblauf, pK);
			}
			return fehler;
		}
		/// <summary>
		/// Überprüfung des Schlammgehaltes im Belebungsbecken
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckSchlammgehalt(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0; 
			// Skipped when no plant row is loaded. The RowInit default of 2.8 lies between both
			// number pairs set here.
			if (rowKA != null)
			{
				string caption;
				CheckDouble chSchlammgehalt;
				caption = KosimObjektX.Schlammgehalt;
				chSchlammgehalt = new CheckDouble
				{
					ru = 1.0,
					ro = 10,
					gu = 1.5,
					go = 5,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.Schlammgehalt, chSchlammgehalt, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung des schlammalters 
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int Checkalter(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
			// Compares SchlammalterBelebung whenever a plant row is loaded; RowInit sets it to 12.
			if (rowKA != null)
			{
				string caption;
				CheckDouble chSchlammgehalt;
				caption = KosimObjektX.SchlammalterBelebung;
				chSchlammgehalt = new CheckDouble
				{
					ru = 1.0,
					ro = 60,
					gu = 3,
					go = 30,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.SchlammalterBelebung, chSchlammgehalt, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung des Schlammindexes
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckSchlammindex(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
            // Compares Schlammindex of the loaded plant. The RowInit default of 120 is also what
            // binary files below minor version 4 end up with.
            if (rowKA != null)
			{
				string caption;
				CheckDouble chSchlammindex;
				caption = KosimObjektX.Schlammindex;
				chSchlammindex = new CheckDouble
				{
					ru = 50,
					ro = 200,
					gu = 80,
					go = 150,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.Schlammindex, chSchlammindex, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung des Rücklaufschlammverhältnisses 
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckRuecklaufschlammVerhaeltnis(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
            // Compares Ruecklaufschlammverhaeltnis of the loaded plant; the RowInit default is
            // 0.75.
            if (rowKA != null)
			{
				string caption;
				CheckDouble chRuecklaufschlammverhaeltnis;
				caption = KosimObjektX.Ruecklaufschlammverhaeltnis;
				chRuecklaufschlammverhaeltnis = new CheckDouble
				{
					ru = 0.001,
					ro = 10,
					gu = 0.5,
					go = 0.9,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.Ruecklaufschlammverhaeltnis, chRuecklaufschlammverhaeltnis, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der max. Absingeschwindigkeit
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckMaxSinkGeschwindigkeit(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler = 0;
            // Compares MaxAbsinkgeschwindigkeit of the loaded plant; the RowInit default is 0.1.
            if (rowKA != null)
			{
				string caption;
				CheckDouble chMaxSinkgeschwindigkeit;
				caption = KosimObjektX.MaxAbsinkgeschwindigkeit;
				chMaxSinkgeschwindigkeit = new CheckDouble
				{
					ru = 0.001,
					ro = 0.5,
					gu = 0.04,
					go = 0.2,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.MaxAbsinkgeschwindigkeit, chMaxSinkgeschwindigkeit, pK);
            }
			return fehler;
		}
		/// <summary>
		/// Überprüfung der Halbwertkonstante als NH4_N
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckHalbwertsKonstNH4N(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
			// Guarded only by a loaded Nitrifikation row. CheckNitri, its caller in this class,
			// already requires NitrifikationVorhanden as well.
			if (rowNitri != null)
			{
				string caption;
				CheckDouble chMaxSinkgeschwindigkeit;
				caption = KosimObjektX.HalbwertkonstanteNH4_N;
				chMaxSinkgeschwindigkeit = new CheckDouble
				{
					ru = 0.001,
					ro = 10,
					gu = 0.3,
					go = 1.5,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowNitri.HalbwertkonstanteNH4_N, chMaxSinkgeschwindigkeit, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Wachstumsrate Autotrophe
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckWachstumsrateAutoTrophe(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
            // Compares WachstumsrateAutotrophe of the Nitrifikation row whenever one is loaded.
            if (rowNitri != null)
			{
				string caption;
				CheckDouble chMaxSinkgeschwindigkeit;
				caption = KosimObjektX.WachstumsrateAutotrophe;
				chMaxSinkgeschwindigkeit = new CheckDouble
				{
					ru = 0.1,
					ro = 2,
					gu = 0.3,
					go = 0.8,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowNitri.WachstumsrateAutotrophe, chMaxSinkgeschwindigkeit, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Sterberate Autotrophe
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckSterberateAutoTrophe(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
            // Compares SterberateAutotrophe of the Nitrifikation row whenever one is loaded.
            if (rowNitri != null)
			{
				string caption;
				CheckDouble chMaxSinkgeschwindigkeit;
				caption = KosimObjektX.SterberateAutotrophe;
				chMaxSinkgeschwindigkeit = new CheckDouble
				{
					ru = 0.001,
					ro = 1,
					gu = 0.04,
					go = 0.6,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowNitri.SterberateAutotrophe, chMaxSinkgeschwindigkeit, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Arrheniuskonstante Autotraphe
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckArrhKonstAuto(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
            if (rowNitri != null)
			{
				string caption;
				CheckDouble chArrheniuskonstanteHeterotrophe;
				caption = KosimObjektX.ArrheniuskonstanteAutotrophe;
				chArrheniuskonstanteHeterotrophe = new CheckDouble
				{
					ru = 0.001,
					ro = 2,
					gu = 1.0,
					go = 1.2,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowNitri.ArrheniuskonstanteHeterotrophe, chArrheniuskonstanteHeterotrophe, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der TSGehaltkKA ZUlauf
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckTSGehaltZulaufKA(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
            // Runs only with a loaded Belebungsbecken row, although the value compared,
            // TSGehaltKAZulauf, comes from the plant row; its RowInit default is 1.1.
            if (rowBB != null)
			{
				string caption;
				CheckDouble chTSGehaltKAZulauf;
				caption = KosimObjektX.TSGehaltKAZulauf;
				chTSGehaltKAZulauf = new CheckDouble
				{
					ru = 0.1,
					ro = 1.9,
					gu = 0.7,
					go = 1.2,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowKA.TSGehaltKAZulauf, chTSGehaltKAZulauf, pK);
			}
            return fehler;
		}
		/// <summary>
		/// Überprüfung der Arrheniuskonstante Heterotrophe
		/// </summary>
		/// <param name="bezeichnung">Bezeichnung des zu prüfenden Objektes</param>
		/// <param name="elementbezeichnung">irgendwas von der KA </param>
		/// <param name="pK">Protokoll art und so.</param>
		/// <returns>Fehlerausgabe</returns>
		public static int CheckArrhKonstHetero(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			int fehler=0;
			// Compares ArrheniuskonstanteHeterotrophe of the Belebungsbecken row whenever one is
			// loaded.
			if (rowBB != null)
			{
				string caption;
				CheckDouble chArrheniuskonstanteHeterotrophe;
				caption = KosimObjektX.ArrheniuskonstanteHeterotrophe;
				chArrheniuskonstanteHeterotrophe = new CheckDouble
				{
					ru = 0.5,
					ro = 1.5,
					gu = 1.0,
					go = 1.2,
					bro = true,
					bru = true,
					bgo = true,
					bgu = true,
					caption = caption
				};
                fehler = Check.Compare(chObjectCaption, bezeichnung, "", Klaeranlage.rowBB.ArrheniuskonstanteHeterotrophe, chArrheniuskonstanteHeterotrophe, pK);
			}
            return fehler;
		}
		
		/// <summary>
		/// etwas 
		/// </summary>
		/// <param name="bezeichnung">etwas</param>
		/// <param name="elementbezeichnung">etwas</param>
		/// <param name="pK">etwas</param>
		/// <returns></returns>
		public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
		{
			// Works on the global InventoryManager.Manager rather than a passed manager. IsUnique
			// is called twice, once for CheckEindeutigkeit and once for CompareBezeichnung, and
			// both calls test elementbezeichnung. bezeichnung is only passed on for the message.
			InventoryManager manager = InventoryManager.Manager;
			manager.CheckEindeutigkeit(Klaeranlage.IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Klaeranlage, elementbezeichnung);
			return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), 
                elementbezeichnung,Klaeranlage.IsUnique(ref manager, elementbezeichnung), chBezeichnung, pK);
        }
        #endregion
        #region merge
		internal static void DataTableColumnChanging(ref InventoryManager manager)
		{
			// Adds Column_Changing to the event each time it is called. Calling it twice makes
			// every change run the handler twice.
			manager.dsKosimInventory.Klaeranlage.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
		}
		private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
		{
			// Resets Check.checkInfo on every column change. For Bezeichnung it then checks the
			// proposed value before it is stored, using the current name as the message subject
			// and ProtokollKind.CheckInfo as the output. Other columns are not checked.
			Check.checkInfo.Init();
	
			// Bezeichnung
			if (e.Column.ColumnName == "Bezeichnung")
			{
				CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
			}
		}
		internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
		{
			// ----- Klaeranlage -----            			
			DataRow[] found = myInventoryManager.dsKosimInventory.Klaeranlage.Select("id = '" + idObject + "'");
			// Select matches the id column against the quoted id. Every match has its IDZiel
			// replaced by what CheckAndSetBinding returns for the old value.
			foreach (KosimInventory.KlaeranlageRow row in found)
			{
				row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
			}
		}
		internal static void CheckAndSet_Merge(ref InventoryManager manager)
		{
			//id         
			foreach (KosimInventory.KlaeranlageRow row in manager.dsMerge.Klaeranlage.Rows)
			{
                int id = GetID(ref manager, row.Bezeichnung);

				// wenn im Inventory vorhanden
                if (KosimSystem.Exists(ref manager, row.id))
				{
					// Only a row whose id already belongs to a system element in the inventory is
					// renumbered. The merge references are rewritten before row.id changes,
					// because UpdateRefereces_Merge finds them by the old id; the name then goes
					// through CheckAndSetBezeichnung_Merge. Example: merge id 5 clashes, a free id
					// 17 is taken, and every merge reference to 5 becomes 17. Rows with a free id
					// keep both id and name.
					id = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, id);

					row.id = id;
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, KosimObjekt.Objekttyp.KLAERANLAGE, true);
				}
                
            }
		}
		/// <summary>
		/// Rewrites idOld to idNew in Transport, KosimSystem and KosimSystemScreen, and in each
		/// dependent table that Delete clears, so a renumbered plant keeps its links and
		/// sub-records.
		/// </summary>
		private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
		{
            // aktualisieren der id's in den Tabellen, welche auf die id verweisen
            // --> Transport, KosimSystem, Ausgabe, 

            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
            A128.UpdateID_Merge(ref manager, idOld, idNew);
            Vorklaerbecken.UpdateID_Merge(ref manager, idOld, idNew);
            Belebungsbecken.UpdateID_Merge(ref manager, idOld, idNew);
            Phosphorfaellung.UpdateID_Merge(ref manager, idOld, idNew);
            Nitrifikation.UpdateID_Merge(ref manager, idOld, idNew);
            Denitrifikation.UpdateID_Merge(ref manager, idOld, idNew);
            StoffparameterSBW.UpdateID_Merge(ref manager, idOld, idNew);
		}
		internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
		{
			// ----- Klaeranlage -----            			
			foreach (KosimInventory.KlaeranlageRow row in myInventoryManager.dsMerge.Klaeranlage.Rows)
			{
				// Merge plants bound to a renumbered element follow it. With idOld 40 and idNew
				// 95, IDZiel 40 becomes 95 and other IDZiel values stay.
				if (row.IDZiel == idOld) row.IDZiel = idNew;
			}
		}
		internal static void ReadMergeInInventory(ref InventoryManager manager)
		{
			// ----- Kläranlage -----            			
			foreach (KosimInventory.KlaeranlageRow row in manager.dsMerge.Klaeranlage.Rows)
			{
				// A new row in the main table receives a positional copy, because the merge row
				// belongs to dsMerge. Ids are copied unchanged, so CheckAndSet_Merge has to have
				// replaced clashing ids first.
				KosimInventory.KlaeranlageRow newRow = manager.dsKosimInventory.Klaeranlage.NewKlaeranlageRow();
				newRow.ItemArray = row.ItemArray;

				manager.dsKosimInventory.Klaeranlage.AddKlaeranlageRow(newRow);

                // The KosimSystem and KosimSystemScreen entries for the same id are brought in
                // right after the plant row.
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
            }
		}
		#endregion    
    }
}
