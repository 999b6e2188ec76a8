/*
 * Keeps the Einzeleinleiter rows of the inventory dataset and everything built on them: creating
 * rows with defaults or preset values, lookups by id and by name, CSV, binary and XML reading and
 * writing, the coordinate and graphic helpers, validation and merging. All state lives in the
 * DataSets held by the InventoryManager, chiefly dsKosimInventory, dsVorbelegung and dsMerge; the
 * only state in this class is the static check parameters. Readers put new rows into dsMerge
 * instead of the main table while manager.Merge is set. The merge methods then renumber colliding
 * ids in dsMerge and rewrite references, and ReadMergeInInventory copies the rows over. Check
 * methods return the value produced by Check and CheckAllElements adds these values up over all
 * rows.
 */
using System.Data;
using System.Linq;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Kapselt die Daten für die Einzeleinleiter.
    /// </summary>
	public class Einzeleinleiter : KosimObjekt
	{
        #region Konstrukter

        /// <summary>
        /// Holds no instance state: every operation below is static and works on the DataSets
        /// passed in through the InventoryManager.
        /// </summary>
        public Einzeleinleiter() : base () { }

        #endregion Konstrukter

        /// <summary>
        /// Fills every column of a new row with a defined default so the row can be added even when
        /// a source supplies only some fields. The two period references get the id from
        /// Periode.GetIDKonstant and the runoff parameter set gets
        /// ParametersatzAbflussBefestigt.GetIDDefaultBefestigt, so both of those lookups must work
        /// on the manager before any row is created or read.
        /// </summary>
        private static void RowInit(ref InventoryManager manager, ref KosimInventory.EinzeleinleiterRow row)
        {
            // An id of 0 is not final: Create, the readers and the merge code all replace it.
            row.id = 0;
            row.Bezeichnung = "";           
            row.Beschreibung = "";           
            row.IDZiel = 0;
            row.PeriodischeEinleitung = true;
            row.Wasserverbrauch = 0.0;
            row.TypWasserverbrauch = 0;           
            row.IDPeriodeWasserverbrauch = Periode.GetIDKonstant(ref manager);
            // Einwohnerwerte is the only numeric column with a non-zero default; a new element
            // starts at 80.0 unless a preset row is copied instead.
            row.Einwohnerwerte = 80.0;            
            row.NiederschlagsbedingtesFW = false;
            row.Fremdwasseranfall = 0.0;           
            row.TypFremdwasseranfall = 0;            
            row.IDPeriodeFremdwasseranfall = Periode.GetIDKonstant(ref manager);
            row.FiktiveFlaeche = 0.0;            
            row.IDParametersatzAbfluss = ParametersatzAbflussBefestigt.GetIDDefaultBefestigt( ref manager);
            row.IDRegen = 0;           
            row.MaxNiederschlagsbedingtesFW = 0.0;
            row.TypMaxNiederschlagsbedingtesFW = 0;            
            row.EinleitungAlsZeitreiheMenge = false;           
            row.IDZeitreiheMenge = 0;            
            row.EinleitungVerschmutzung = false;            
            row.IDZeitreiheVerschmutzung = 0;            
            row.Schwerpunktlaufzeit = 0.0;            
            row.GanglinieZulauf = false;            
            row.GanglinieAblauf = false;            
            row.GKKRechts = 0.0;            
            row.GKKHoch = 0.0;
            row.mNN = 0.0;
        }

        /// <summary>
        /// Überprüft, ob das Objekt mit der ID existiert
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true on the first row whose id matches and false if no row matches, so
            // duplicates do not change the result.
            foreach (KosimInventory.EinzeleinleiterRow c in manager.dsKosimInventory.Einzeleinleiter.Where(c => c.id == id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Erzeugt ein neues Einzeleinleiterobjekt in den Objekteigenschaften.
        /// </summary>
        /// <param name="datenKind"> Ist der Wert 'KosimDaten' wird das Objekt in die Objekteigenschaften von
        /// Kosim eingefügt, ist der Wert 'Vorbelegung', dann kommt es in die Vorbelegungseigenschaften.</param>
        /// <returns>Gibt die ID des neu angelegtem Objektes zurück.</returns>
		public static int Create(ref InventoryManager manager, DatenKind datenKind)
		{
            // Stays 0 on the Vorbelegung path and for any other DatenKind, so a return value of 0
            // means no system id was assigned.
            int id = 0;
            // Es sollen die Kosimdaten angelegt werden
            if (datenKind == DatenKind.Kosimdaten)
            {
                // Für das Element in der Kosimtabelle Systemelemente werden ein neues Element angelegt.
                KosimSystem.Create(ref manager, Objekttyp.EINZELEINLEITER, out id);
                // The system entry and its screen entry are created first because their id becomes
                // the id of the new Einzeleinleiter row below.
                KosimSystemScreen.Create(ref manager, id);

                // The row is only detached here; it becomes part of the table with
                // AddEinzeleinleiterRow once id and name are set.
                KosimInventory.EinzeleinleiterRow newRow = manager.dsKosimInventory.Einzeleinleiter.NewEinzeleinleiterRow();
                // Vorbelegung?
                if (manager.dsVorbelegung.Einzeleinleiter.Rows.Count == 1)
                {                    
                    // A preset row is applied only when the preset table holds exactly one row;
                    // with none or with several the built-in defaults from RowInit are used.
                    KosimInventory.EinzeleinleiterRow vblgRow = (KosimInventory.EinzeleinleiterRow)(manager.dsVorbelegung.Einzeleinleiter.Rows[0]);
                    Einzeleinleiter.RowVorbelegung(ref newRow, ref vblgRow);
                }
                else
                {
                    // Defaults from RowInit are used when no single preset row exists.
                    Einzeleinleiter.RowInit(ref manager, ref newRow);
                }

                // Die übergebenen Daten werden gesetzt.
                newRow.id = id;
                // The name is built from the localized resource text plus the id, so it is unique
                // as long as ids are. For example, id 12 gives the resource text followed by "
                // 12".
                newRow.Bezeichnung = manager.rm.GetString("EEL") + " " + id.ToString();
                manager.dsKosimInventory.Einzeleinleiter.AddEinzeleinleiterRow(newRow);

                // Every Einzeleinleiter gets a matching StoffTW entry under the same id; Delete
                // removes it again and CompleteStoffTW adds any that are missing.
                StoffTW.Create(ref manager, id);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // In the preset case only a row with RowInit defaults is added to dsVorbelegung,
                // with no system entry, no name and no StoffTW entry.
                KosimInventory.EinzeleinleiterRow vblgRow = manager.dsVorbelegung.Einzeleinleiter.NewEinzeleinleiterRow();
                RowInit(ref manager, ref vblgRow);
                manager.dsVorbelegung.Einzeleinleiter.AddEinzeleinleiterRow(vblgRow);
            }

            // Returns the new system id in the Kosimdaten case, otherwise 0.
            return id;
		}

        /// <summary>
        /// Löscht das ausgewählte Element.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {                      
            // Get returns null for an unknown id, so deleting a non-existent element does nothing.
            KosimInventory.EinzeleinleiterRow item = Get(ref manager, id);
            if (item != null)
            {
                // The StoffTW entry is removed before the row while item.id can still be read from
                // the row.
                StoffTW.Delete(ref manager, item.id);
                manager.dsKosimInventory.Einzeleinleiter.RemoveEinzeleinleiterRow(item);
            }
        }

        /// <summary>
        /// Copies the whole ItemArray, including id and Bezeichnung, from the preset row. Create
        /// overwrites both right after this, so only the remaining columns keep the preset values.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.EinzeleinleiterRow row, ref KosimInventory.EinzeleinleiterRow vblgRow)
        {
            row.ItemArray = vblgRow.ItemArray;
        }		

        /// <summary>
		/// Liefert das Element mit der angegebenen ID, falls es nicht vorhanden ist null.
		/// </summary>
		/// <param name="id">ID des gesuchten Elements</param>
        public static KosimInventory.EinzeleinleiterRow Get(ref InventoryManager manager, int id)
        {
            // SingleOrDefault returns null when nothing matches and throws when more than one row
            // has the id, so ids must be unique in the table.
            return manager.dsKosimInventory.Einzeleinleiter.Where(element => element.id == id).SingleOrDefault();
        }

        /// <summary>
        /// Liefert die ID des Elementes mit der Bezeichnung. Ist das Element nicht vorhanden, dann wird 0 als
        /// ID zurückgegeben.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Objekts</param>
        /// <returns>ID des gesuchten Elements</returns>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // The name is put in single quotes for the DataView filter expression, with embedded
            // quotes doubled and null treated as an empty string. For example, A'1 becomes
            // Bezeichnung = 'A''1'.
            string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string sort = "Bezeichnung";
            // The row state filter covers added, modified and unchanged rows, so rows marked as
            // deleted are never found.
            DataView view = new DataView(manager.dsKosimInventory.Einzeleinleiter, filter, sort, DataViewRowState.Added| DataViewRowState.ModifiedCurrent| DataViewRowState.Unchanged);

            // Returns 0 when no row matches, the same value that Create returns when it assigns no
            // id.
            if (view.Count == 0) { return 0; }
            // With several rows of the same name only the first row of the view is returned.
            return (int)view[0]["id"];            
        }

        /// <summary>
        /// Liefert die Bezeichnung des Elementes mit der ID. Ist das Element nicht vorhanden, dann wird null
        /// zurückgegeben.
        /// </summary>
        /// <param name="id">ID des Elementes</param>
        /// <returns>Bezeichnung des gesuchten Elements</returns>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The id is an integer, so it goes into the filter without quotes; the row state
            // filter below again leaves out deleted rows.
            string filter = "id = " + id.ToString();
            string sort = "id";
            DataView view = new DataView(manager.dsKosimInventory.Einzeleinleiter, filter, sort, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged);

            // Returns null for an unknown id, which callers must test before using the name.
            if (view.Count == 0) { return null; }
            return (string)view[0]["Bezeichnung"];     
        }

        /// <summary>
        /// Maps each row to a Systemelement carrying its id, name, the EINZELEINLEITER type and its
        /// IDZiel, giving a list in table order that is empty when the table is empty.
        /// </summary>
        public static System.Collections.Generic.List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Einzeleinleiter.Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = Objekttyp.EINZELEINLEITER,
                idZiel = item.IDZiel
            }).ToList();
        }

        /// <summary>
        /// Prüft ob die Bezeichnung eindeutig ist.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The name to look for first passes through KosimObjekt.CorrectFindStringName and is
            // then compared ordinally, so case matters. The result is true only when no row has
            // that name, which suits a name that is not yet in use.
            KosimInventory.EinzeleinleiterRow rowToCheck = manager.dsKosimInventory.Einzeleinleiter.FirstOrDefault(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung),
                System.StringComparison.Ordinal));

            return rowToCheck == null;
        }

        /// <summary>
        /// Prüft, ob die Bezeichnung eindeutig ist.
        /// Gibt nur true zurück, wenn der Wert count kleiner 2 ist.
        /// </summary>
        public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
        {
            // Counts every row with the corrected name, including the row being checked if it is
            // already in the table.
            int count = manager.dsKosimInventory.Einzeleinleiter.Where(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung),
                System.StringComparison.Ordinal)).Count();

            // A name used by at most one row counts as unique. For example, two rows named "X"
            // give count 2 and the result false, while one row gives 1 and true.
            if (count < 2) { return true; }
            // Die Bezeichnung ist nach ohne das entsprechende Element nicht eindeutig
            return false;
        }

        /// <summary>
        /// Setzt bei gleichmäßiger Überregnung für alle Elemente ohne Regen den Regen der Simulationsgrunddaten.
        /// </summary>
        public static void SetIDRegenUeberregnungGleichmaessig(ref InventoryManager manager)
        {
            // Acts only when Simulationsgrunddaten.Ueberregnung returns 0; for any other value the
            // rows stay as they are.
            if (Simulationsgrunddaten.Ueberregnung(ref manager) == 0)
            {
                int idRegen = Simulationsgrunddaten.GetIDRegen(ref manager); // id des Elementes, welches den anzzusetzenden Regen enthält
                foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
                {
                    // Only rows with no rain assigned (IDRegen 0) take the common rain id; rows
                    // that already have one keep it.
                    if (erow.IDRegen == 0)
                    {
                        erow.IDRegen = idRegen;
                    }
                }
            }
        }

        /// <summary>
        /// Setzt das Element mit idRegen auf 0.
        /// </summary>
        public static void SetIDRegenNull(ref InventoryManager manager, int idRegen)
        {
            foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                // Clears every reference to the given rain id, so the rows can later be filled
                // again by SetIDRegenUeberregnungGleichmaessig.
                if (idRegen == erow.IDRegen) { erow.IDRegen = 0; }
            }
        }

        /// <summary>
        /// Ermittelt, ob für die Simulation ein Regenschreiber notwendig ist.
        /// </summary>
        public static bool RegenschreiberNotwendig(ref InventoryManager manager)
        {
            // Returns true as soon as one row has NiederschlagsbedingtesFW set and false for an
            // empty table.
            foreach (object row in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                if (((KosimInventory.EinzeleinleiterRow)row).NiederschlagsbedingtesFW)
                {
                    return true;
                }
            }
            return false;
        }

        //=====  Dateiroutinen  =====//

        #region Dateiroutinen

        /// <summary>
        /// Liest eine csv-Datei für das Element ein.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The CSV, binary and XML readers each build exactly one row per call and add it to
            // the main table or to dsMerge depending on manager.Merge.
            KosimInventory.EinzeleinleiterRow row;

            // Soll ein Merge ausgeführt werden?
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Einzeleinleiter.NewEinzeleinleiterRow();
            }
            else
            {
                row = manager.dsMerge.Einzeleinleiter.NewEinzeleinleiterRow();
            }
            // Defaults first, then every column is overwritten from the stream in the fixed order
            // below.
            RowInit(ref manager, ref row);

            // The fields are read in the same order Write(CSVWriter) writes them after the record
            // marker. The marker itself is not read here, so the caller must have consumed it
            // before this call.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel = csv.ReadInt32();
            row.PeriodischeEinleitung = csv.ReadBoolean();
            row.Wasserverbrauch = csv.ReadDouble();
            row.TypWasserverbrauch = csv.ReadInt32();
            row.IDPeriodeWasserverbrauch = csv.ReadInt32();
            row.Einwohnerwerte = csv.ReadDouble();
            row.NiederschlagsbedingtesFW = csv.ReadBoolean();
            row.Fremdwasseranfall = csv.ReadDouble();
            row.TypFremdwasseranfall = csv.ReadInt32();
            row.IDPeriodeFremdwasseranfall = csv.ReadInt32();
            row.FiktiveFlaeche = csv.ReadDouble();
            row.IDParametersatzAbfluss = csv.ReadInt32();
            row.IDRegen = csv.ReadInt32();
            row.MaxNiederschlagsbedingtesFW = csv.ReadDouble();
            row.TypMaxNiederschlagsbedingtesFW = csv.ReadInt32();
            row.EinleitungAlsZeitreiheMenge = csv.ReadBoolean();
            row.IDZeitreiheMenge = csv.ReadInt32();
            row.EinleitungVerschmutzung = csv.ReadBoolean();
            row.IDZeitreiheVerschmutzung = csv.ReadInt32();
            row.Schwerpunktlaufzeit = csv.ReadDouble();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();

            // Soll ein Merge ausgeführt werden?
            if (!manager.Merge)
            {
                // The same manager.Merge flag chooses the table for the add as for the
                // NewEinzeleinleiterRow call above, so the row always goes back to the table that
                // created it.
                manager.dsKosimInventory.Einzeleinleiter.AddEinzeleinleiterRow(row);                
            }
            else
            {                
                manager.dsMerge.Einzeleinleiter.AddEinzeleinleiterRow(row);
            }
        }       

		/// <summary>
		/// Schreibt eine csv-Datei mit allen Elementen des Typs.
		/// </summary>
		/// <param name="withHeader">Soll der Dateikopf mit der Versionsnummer geschrieben werden?</param>
		public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
		{
            // Wenn withHeader = false, dann soll eine Milieudatei geschrieben werden.
            if (withHeader)
            {
                // The header line is written only when requested, before all data lines.
                Einzeleinleiter.WriteHeader(ref manager, ref csv);
            }

            // The marker that starts each data line comes from the resource text. The CSV Read
            // begins at id, so the marker is handled before Read is reached.
            string kennung = manager.rm.GetString("CSVKennungEinzeleinleiter");
            foreach (KosimInventory.EinzeleinleiterRow row in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                // Marker first, then all columns in the exact order Read(CSVReader) expects them;
                // a change to this order must be made on both sides.
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDZiel);
                csv.WriteBoolean(row.PeriodischeEinleitung);
                csv.WriteDouble(row.Wasserverbrauch);
                csv.WriteInt32(row.TypWasserverbrauch);
                csv.WriteInt32(row.IDPeriodeWasserverbrauch);
                csv.WriteDouble(row.Einwohnerwerte);
                csv.WriteBoolean(row.NiederschlagsbedingtesFW);
                csv.WriteDouble(row.Fremdwasseranfall);
                csv.WriteInt32(row.TypFremdwasseranfall);
                csv.WriteInt32(row.IDPeriodeFremdwasseranfall);
                csv.WriteDouble(row.FiktiveFlaeche);
                csv.WriteInt32(row.IDParametersatzAbfluss);
                csv.WriteInt32(row.IDRegen);
                csv.WriteDouble(row.MaxNiederschlagsbedingtesFW);
                csv.WriteInt32(row.TypMaxNiederschlagsbedingtesFW);
                csv.WriteBoolean(row.EinleitungAlsZeitreiheMenge);
                csv.WriteInt32(row.IDZeitreiheMenge);
                csv.WriteBoolean(row.EinleitungVerschmutzung);
                csv.WriteInt32(row.IDZeitreiheVerschmutzung);
                csv.WriteDouble(row.Schwerpunktlaufzeit);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieAblauf);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);
                // Each element takes exactly one CSV line.
                csv.NextLine();
            }
		}

        /// <summary>
        /// Writes one header line naming each column as its localized resource text plus "_" plus
        /// the .NET type code of the value. For example, the id column gives the resource text for
        /// "id" followed by "_Int32", and Bezeichnung gives its text followed by "_String".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The row serves only as a source of type codes and is never added to the table.
            KosimInventory.EinzeleinleiterRow row = manager.dsKosimInventory.Einzeleinleiter.NewEinzeleinleiterRow();
            RowInit(ref manager, ref row);

            // The first cell of the header line is a fixed tag, not taken from the resources.
            csv.WriteString("HEADER_Einzeleinleiter");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("PeriodischeEinleitung") + "_" + row.PeriodischeEinleitung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Wasserverbrauch") + "_" + row.Wasserverbrauch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypWasserverbrauch") + "_" + row.TypWasserverbrauch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDPeriodeWasserverbrauch") + "_" + row.IDPeriodeWasserverbrauch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Einwohnerwerte") + "_" + row.Einwohnerwerte.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("NiederschlagsbedingtesFremdwasser") + "_" + row.NiederschlagsbedingtesFW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Fremdwasseranfall") + "_" + row.Fremdwasseranfall.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypFremdwasseranfall") + "_" + row.TypFremdwasseranfall.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDPeriodeFremdwasseranfall") + "_" + row.IDPeriodeFremdwasseranfall.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FiktiveFlaeche") + "_" + row.FiktiveFlaeche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDParametersatzAbfluss") + "_" + row.IDParametersatzAbfluss.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDRegen") + "_" + row.IDRegen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaxNiederschlagsbedingterFremdwasserabfluss") + "_" + row.MaxNiederschlagsbedingtesFW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypMaxNiederschlagsbedingterFremdwasserabfluss") + "_" + row.TypMaxNiederschlagsbedingtesFW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("EinleitungAlsZeitreiheMenge") + "_" + row.EinleitungAlsZeitreiheMenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZeitreiheMenge") + "_" + row.IDZeitreiheMenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("EinleitungAlsZeitreiheVerschmutzung") + "_" + row.EinleitungVerschmutzung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZeitreiheVerschmutzung") + "_" + row.IDZeitreiheVerschmutzung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Schwerpunktlaufzeit") + "_" + row.Schwerpunktlaufzeit.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Liest eine binär-Datei für das Element ein.
        /// </summary>
		public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
		{
            // The binary reader mirrors the CSV reader field for field and uses the same target
            // table choice by manager.Merge.
            KosimInventory.EinzeleinleiterRow row;

            // Soll ein Merge ausgeführt werden?
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Einzeleinleiter.NewEinzeleinleiterRow();
            }
            else
            {
                row = manager.dsMerge.Einzeleinleiter.NewEinzeleinleiterRow();
            }
            // Defaults are set even though every column is read below, so the row is complete
            // before any assignment.
            RowInit(ref manager, ref row);

            // The reader starts at id, while Write(BINWriter) puts the constant 156 in front of
            // each record. That value has to be read by the caller before this method is entered.
            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDZiel = bin.ReadInt32();
            row.PeriodischeEinleitung = bin.ReadBoolean();
            row.Wasserverbrauch = bin.ReadDouble();
            row.TypWasserverbrauch = bin.ReadInt32();
            row.IDPeriodeWasserverbrauch = bin.ReadInt32();
            row.Einwohnerwerte = bin.ReadDouble();
            row.NiederschlagsbedingtesFW = bin.ReadBoolean();
            row.Fremdwasseranfall = bin.ReadDouble();
            row.TypFremdwasseranfall = bin.ReadInt32();
            row.IDPeriodeFremdwasseranfall = bin.ReadInt32();
            row.FiktiveFlaeche = bin.ReadDouble();
            row.IDParametersatzAbfluss = bin.ReadInt32();
            row.IDRegen = bin.ReadInt32();
            row.MaxNiederschlagsbedingtesFW = bin.ReadDouble();
            row.TypMaxNiederschlagsbedingtesFW = bin.ReadInt32();
            row.EinleitungAlsZeitreiheMenge = bin.ReadBoolean();
            row.IDZeitreiheMenge = bin.ReadInt32();
            row.EinleitungVerschmutzung = bin.ReadBoolean();
            row.IDZeitreiheVerschmutzung = bin.ReadInt32();
            row.Schwerpunktlaufzeit = bin.ReadDouble();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieAblauf = bin.ReadBoolean();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();

            // Soll ein Merge ausgeführt werden?
            if (!manager.Merge)
            {
                // The row is added to the same table that created it, chosen by manager.Merge.
                manager.dsKosimInventory.Einzeleinleiter.AddEinzeleinleiterRow(row);
            }
            else
            {
                manager.dsMerge.Einzeleinleiter.AddEinzeleinleiterRow(row);
            }
        }

		/// <summary>
		/// Schreibt eine bin-Datei mit allen Elementen des Typs.
		/// </summary>
		public static void Write(ref InventoryManager manager, ref BINWriter bin)
		{
            // Writes the records back to back with no count or separator; the order of values must
            // match Read(BinaryReader) exactly.
            foreach (KosimInventory.EinzeleinleiterRow row in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                // This constant is written before each record and is not part of the fields that
                // Read(BinaryReader) reads.
                bin.Write(156);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
                bin.Write(row.PeriodischeEinleitung);
                bin.Write(row.Wasserverbrauch);
                bin.Write(row.TypWasserverbrauch);
                bin.Write(row.IDPeriodeWasserverbrauch);
                bin.Write(row.Einwohnerwerte);
                bin.Write(row.NiederschlagsbedingtesFW);
                bin.Write(row.Fremdwasseranfall);
                bin.Write(row.TypFremdwasseranfall);
                bin.Write(row.IDPeriodeFremdwasseranfall);
                bin.Write(row.FiktiveFlaeche);
                bin.Write(row.IDParametersatzAbfluss);
                bin.Write(row.IDRegen);
                bin.Write(row.MaxNiederschlagsbedingtesFW);
                bin.Write(row.TypMaxNiederschlagsbedingtesFW);
                bin.Write(row.EinleitungAlsZeitreiheMenge);
                bin.Write(row.IDZeitreiheMenge);
                bin.Write(row.EinleitungVerschmutzung);
                bin.Write(row.IDZeitreiheVerschmutzung);
                bin.Write(row.Schwerpunktlaufzeit);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
            }
		}

        /// <summary>
        /// Liest eine Xml-Datei für das Element ein.
        /// </summary>
		public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
		{
            KosimInventory.EinzeleinleiterRow row;

            // Soll ein Merge ausgeführt werden?
            if (!manager.Merge)
            {
                // The XML reader expects the reader to be positioned on an Einzeleinleiter start
                // element, because the id is taken from its attribute before the loop.
                row = manager.dsKosimInventory.Einzeleinleiter.NewEinzeleinleiterRow();
            }
            else
            {
                row = manager.dsMerge.Einzeleinleiter.NewEinzeleinleiterRow();
            }

			// Default-Eigenschaften setzen
			RowInit(ref manager, ref row);

            // ID auslesen
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");

			// Attribute auslesen			
			while (tr.Read())
			{
				string name = string.Intern(tr.Name);
				switch (tr.NodeType)				
				{
					case System.Xml.XmlNodeType.Element:												
						// Child elements are matched by their exact name. Unknown names are
						// skipped and elements that are absent keep the RowInit defaults, so older
						// or partial files still load.
						if (tr.Name.CompareTo("Bezeichnung") == 0)
							row.Bezeichnung = XMLHelper.getElementString(tr);
						else if (tr.Name.CompareTo("Beschreibung") == 0)
							row.Beschreibung = XMLHelper.getElementString(tr);
						else if (tr.Name.CompareTo("IDZiel") == 0)
							row.IDZiel = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("PeriodischeEinleitung") == 0)
							row.PeriodischeEinleitung = XMLHelper.getElementBoolean(tr);
						else if (tr.Name.CompareTo("Wasserverbrauch") == 0)
							row.Wasserverbrauch = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("TypWasserverbrauch") == 0)
							row.TypWasserverbrauch = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("IDPeriodeWasserverbrauch") == 0)
							row.IDPeriodeWasserverbrauch = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("Einwohnerwerte") == 0)
							row.Einwohnerwerte = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("NiederschlagsbedingtesFremdwasser") == 0)
							row.NiederschlagsbedingtesFW = XMLHelper.getElementBoolean(tr);
						else if (tr.Name.CompareTo("Fremdwasseranfall") == 0)
							row.Fremdwasseranfall = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("TypFremdwasseranfall") == 0)
							row.TypFremdwasseranfall = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("IDPeriodeFremdwasseranfall") == 0)
							row.IDPeriodeFremdwasseranfall = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("FiktiveFlaeche") == 0)
							row.FiktiveFlaeche = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("IDParametersatzAbfluss") == 0)
							row.IDParametersatzAbfluss = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("IDRegen") == 0)
							row.IDRegen = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("MaxNiederschlagsbedingterFremdwasserabfluss") == 0)
							row.MaxNiederschlagsbedingtesFW = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("TypMaxNiederschlagsbedingterFremdwasserabfluss") == 0)
							row.TypMaxNiederschlagsbedingtesFW = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("EinleitungAlsZeitreiheMenge") == 0)
							row.EinleitungAlsZeitreiheMenge = XMLHelper.getElementBoolean(tr);
						else if (tr.Name.CompareTo("IDZeitreiheMenge") == 0)
							row.IDZeitreiheMenge = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("EinleitungAlsZeitreiheVerschmutzung") == 0)
							row.EinleitungVerschmutzung = XMLHelper.getElementBoolean(tr);
						else if (tr.Name.CompareTo("IDZeitreiheVerschmutzung") == 0)
							row.IDZeitreiheVerschmutzung = XMLHelper.getElementInt32(tr);
						else if (tr.Name.CompareTo("Schwerpunktlaufzeit") == 0)
							row.Schwerpunktlaufzeit = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("GanglinieZulauf") == 0)
							row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
						else if (tr.Name.CompareTo("GanglinieAblauf") == 0)
							row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
						else if (tr.Name.CompareTo("GKKRechts") == 0)
							row.GKKRechts = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("GKKHoch") == 0)
							row.GKKHoch = XMLHelper.getElementDouble(tr);
						else if (tr.Name.CompareTo("mNN") == 0)
							row.mNN = XMLHelper.getElementDouble(tr);
						// Leaves the switch for every element, whether matched or not, and goes on
						// reading.
						break;					
					case System.Xml.XmlNodeType.EndElement:
						// Only the closing Einzeleinleiter tag finishes the record; closing tags
						// of child elements pass through.
						if (tr.Name.CompareTo("Einzeleinleiter") == 0)
                        {
							// Soll ein Merge ausgeführt werden?
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Einzeleinleiter.AddEinzeleinleiterRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Einzeleinleiter.AddEinzeleinleiterRow(row);
                            }
                            // Returns right after the add. If the stream ends before the closing
                            // tag, the loop ends and no row is added.
                            return;
                        }
						break;
				}				
			}

        }

        /// <summary>
        /// Schreibt eine Xml-Datei mit allen Elementen des Typs.
        /// </summary>
		public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
		{
            // Writes one Einzeleinleiter element per row, with the id as an attribute and every
            // other column as a child element whose name Read(XmlTextReader) recognizes.
            foreach (KosimInventory.EinzeleinleiterRow row in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                tw.WriteStartElement("Einzeleinleiter");
                // The id is written as an attribute because the reader fetches it with
                // getAttributeInt32 before looping over the child elements.
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung); 
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("PeriodischeEinleitung", row.PeriodischeEinleitung.ToString());
                // Doubles are formatted with manager.nf; ints and bools use their default
                // ToString, so bools appear as True or False.
                tw.WriteElementString("Wasserverbrauch", row.Wasserverbrauch.ToString(manager.nf));
                tw.WriteElementString("TypWasserverbrauch", row.TypWasserverbrauch.ToString());
                tw.WriteElementString("IDPeriodeWasserverbrauch", row.IDPeriodeWasserverbrauch.ToString());
                tw.WriteElementString("Einwohnerwerte", row.Einwohnerwerte.ToString(manager.nf));
                tw.WriteElementString("NiederschlagsbedingtesFremdwasser", row.NiederschlagsbedingtesFW.ToString());
                tw.WriteElementString("Fremdwasseranfall", row.Fremdwasseranfall.ToString(manager.nf));
                tw.WriteElementString("TypFremdwasseranfall", row.TypFremdwasseranfall.ToString());
                tw.WriteElementString("IDPeriodeFremdwasseranfall", row.IDPeriodeFremdwasseranfall.ToString());
                tw.WriteElementString("FiktiveFlaeche", row.FiktiveFlaeche.ToString(manager.nf));
                tw.WriteElementString("IDParametersatzAbfluss", row.IDParametersatzAbfluss.ToString());
                tw.WriteElementString("IDRegen", row.IDRegen.ToString());
                tw.WriteElementString("MaxNiederschlagsbedingterFremdwasserabfluss", row.MaxNiederschlagsbedingtesFW.ToString(manager.nf));
                tw.WriteElementString("TypMaxNiederschlagsbedingterFremdwasserabfluss", row.TypMaxNiederschlagsbedingtesFW.ToString());
                tw.WriteElementString("EinleitungAlsZeitreiheMenge", row.EinleitungAlsZeitreiheMenge.ToString());
                tw.WriteElementString("IDZeitreiheMenge", row.IDZeitreiheMenge.ToString());
                tw.WriteElementString("EinleitungAlsZeitreiheVerschmutzung", row.EinleitungVerschmutzung.ToString());
                tw.WriteElementString("IDZeitreiheVerschmutzung", row.IDZeitreiheVerschmutzung.ToString());
                tw.WriteElementString("Schwerpunktlaufzeit", row.Schwerpunktlaufzeit.ToString(manager.nf));
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
                // Closes the Einzeleinleiter element; its end tag is what makes the reader add the
                // row.
                tw.WriteEndElement();
			}
		}

        #endregion Dateiroutinen

		//=====  Methods  =====//

        #region Methods

        /// <summary>
        /// Wandelt Daten jeweils für die Grafikausgabe. Es werden nur nicht kontinuierliche IDs in kontinuierliche
        /// wandelt.
        /// </summary>
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            // Rewrites IDZiel in place through manager.SetZielConvertDateaForGraphic, so the table
            // holds the converted ids after this runs.
            foreach (KosimInventory.EinzeleinleiterRow row in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                // An IDZiel of 0 means no target and is left as it is.
                if (row.IDZiel != 0)
                {
                    row.IDZiel = manager.SetZielConvertDateaForGraphic(ref manager, row.id, row.IDZiel);
                }
            }
        }

        /// <summary>
        /// Liest die Anzahl in der Einzeleinleitertabelle, bei denen weder GKK Hoch noch GKK Rechts gesetzt sind.
        /// </summary>
        public static int GetElementCountWithoutGKK(ref InventoryManager manager)
        {
            int returnVal = 0;

            // Counts rows whose two coordinates are both exactly 0.0; one non-zero coordinate is
            // enough to leave a row out.
            foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                // The non-short-circuit & gives the same result as && here, because both sides are
                // plain comparisons.
                if (erow.GKKHoch == 0.0 & erow.GKKRechts == 0.0)
                {
                    returnVal++;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Liest die id der Einzeleinleiter in der ersten Reihenfolge im System.
        /// </summary>
        /// <returns>ArrayList ids</returns>
        public static System.Collections.ArrayList GetFirstElementsWithoutGKK(ref InventoryManager manager)
        {
            System.Collections.ArrayList returnVal = new System.Collections.ArrayList();

            // Collects the ids of rows for which Transport.GetLinkedObjects returns an empty
            // array; the GKK values are not looked at.
            foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                // An element counts when Transport.GetLinkedObjects finds no linked objects for
                // it.
                if (Transport.GetLinkedObjects(ref manager, erow.id).Length == 0)
                {
                    returnVal.Add(erow.id);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Transformiert die Koordinaten der Einzeleinleiter. Bestimmt auch die Richtung des Pfeils
        /// Liefert den IDZiel bei Einzeleinleitern.
        /// </summary>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref System.Drawing.PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            // Position und Richtung setzen
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
            // Position and direction are stored through KosimSystemScreen before loc is changed,
            // so the stored elevation data use the incoming location.
            KosimInventory.EinzeleinleiterRow erow = Einzeleinleiter.Get(ref manager, id);
            // Das folgende nur, falls IDZiel gesetzt ist
            if (erow != null)
            {
                // Rows without a target keep the location they were given and the method returns
                // 0.
                if (erow.IDZiel != 0)
                {
                    // Position für Einzeleinleiter ändern
                    loc.Y = ebeneY * objectsize;
                    // Moves loc to the grid cell given by the level indices. For example, ebeneY
                    // 2, ebeneX 3 and objectsize 40 give Y = 80 and X = 120.
                    loc.X = ebeneX * objectsize;

                    // IDZiel of an Einzeleinleiter is looked up as a Transport element, and that
                    // element's own IDZiel is what is returned.
                    KosimInventory.TransportRow trow = Transport.Get(ref manager, erow.IDZiel);
                    if (trow != null)
                    {
                        // Returns the target of the Transport element, not the IDZiel of the
                        // Einzeleinleiter row itself.
                        return trow.IDZiel;
                    }
                }
            }
            // Returns 0 for an unknown id, for a row without a target and for a target that is not
            // found as a Transport element.
            return 0;
        }

        /// <summary>
        /// Prüft und liefert das minimale der Einzeleinleiter GKKRechts Werte.
        /// Wird -1 zurückgegeben, so sind nicht Elemente vorhanden.
        /// </summary>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            // Returns -1 only for an empty table; otherwise it returns the real minimum, whatever
            // its value.
            if (manager.dsKosimInventory.Einzeleinleiter.Rows.Count > 0)
            {
                // Starts from the first row and compares against all rows, including the first
                // again. For example, GKKRechts values 5, 2 and 7 give 2.
                double min = ((KosimInventory.EinzeleinleiterRow)(manager.dsKosimInventory.Einzeleinleiter.Rows[0])).GKKRechts;
                foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
                {
                    if (erow.GKKRechts < min)
                    {
                        min = erow.GKKRechts;
                    }
                }
                return min;
            }

            return -1;
        }

        /// <summary>
        /// Prüft und liefert das minimale der Einzeleinleiter GKKHoch Werte.
        /// Wird -1 zurückgegeben, so sind nicht Elemente vorhanden.
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            // Same pattern as GetMinGKKRechts for the Hoch coordinate: -1 for an empty table,
            // otherwise the smallest value.
            if (manager.dsKosimInventory.Einzeleinleiter.Rows.Count > 0)
            {
                double min = ((KosimInventory.EinzeleinleiterRow)(manager.dsKosimInventory.Einzeleinleiter.Rows[0])).GKKHoch;
                foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
                {
                    if (erow.GKKHoch < min)
                    {
                        min = erow.GKKHoch;
                    }
                }
                return min;
            }
            return -1;
        }

        /// <summary>
        /// Prüft und liefert das maximale der Einzeleinleiter GKKRechts Werte.
        /// Wird -1 zurückgegeben, so sind nicht Elemente vorhanden.
        /// </summary>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            // Largest GKKRechts over all rows, starting from the first; for example, 5, 2 and 7
            // give 7, and an empty table gives -1.
            if (manager.dsKosimInventory.Einzeleinleiter.Rows.Count > 0)
            {
                double max = ((KosimInventory.EinzeleinleiterRow)(manager.dsKosimInventory.Einzeleinleiter.Rows[0])).GKKRechts;
                foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
                {
                    if (erow.GKKRechts > max)
                    {
                        max = erow.GKKRechts;
                    }
                }
                return max;
            }
            return -1;
        }

        /// <summary>
        /// Prüft und liefert das maximale der Einzeleinleiter GKKHoch Werte.
        /// Wird -1 zurückgegeben, so sind nicht Elemente vorhanden.
        /// </summary>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            // Same pattern for the largest GKKHoch value, with -1 for an empty table.
            if (manager.dsKosimInventory.Einzeleinleiter.Rows.Count > 0)
            {
                double max = ((KosimInventory.EinzeleinleiterRow)(manager.dsKosimInventory.Einzeleinleiter.Rows[0])).GKKHoch;
                foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
                {
                    if (erow.GKKHoch > max)
                    {
                        max = erow.GKKHoch;
                    }
                }
                return max;
            }
            return -1;
        }

        /// <summary>
        /// Transformiert die Daten der GKK Rechts und Hoch Werte auf die Koordinaten des Bildschirms.
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            // Each row's GKK pair is passed with the shared factor and minimums to
            // KosimSystemScreen.SetScreenKoordinates under the row id. The minimums can come from
            // GetMinGKKRechts and GetMinGKKHoch.
            foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(ref manager, erow.id, faktor, erow.GKKRechts, erow.GKKHoch, minGKKRechts, minGKKHoch);
            }
        }

				#endregion Methods

        #region Checking

        /// <summary>
        /// These static check objects are shared by all Einzeleinleiter rows. ReadCheck fills them
        /// from XML, and the Check methods below compare values against them.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Used by both CheckBezeichnung and CheckBezeichnung2 for the name comparison.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckDouble chWasserverbrauch = new CheckDouble();
        public static CheckDouble chEinwohnerwerte = new CheckDouble();
        public static CheckDouble chFremdwasseranfall = new CheckDouble();
        public static CheckDouble chFiktiveFlaeche = new CheckDouble();
        public static CheckDouble chSchwerpunktlaufzeit = new CheckDouble();
        public static CheckDouble chMaxNFW = new CheckDouble();
        public static CheckReferenz chIDPeriodeWasserverbrauch = new CheckReferenz();
        public static CheckReferenz chIDPeriodeFremdwasseranfall = new CheckReferenz();
        public static CheckReferenz chIDParametersatzAbfluss = new CheckReferenz();
        public static CheckReferenz chIDRegen = new CheckReferenz();
        /// <summary>
        /// Filled from the XML element with typ FremdwasseranfallProzentQtd and used by
        /// CheckSpezifischerFremdwasseranfall.
        /// </summary>
        public static CheckDouble chSpezifischerFremdwasseranteil = new CheckDouble();

        /// <summary>
        /// Lädt die Checkobjekte und liest nur die notwendigen Parameter ein.
        /// </summary>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // The object caption is read first and is passed to every later check as the caption
            // of the messages.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            // Prüfparameter lesen
            // Elementweise einlesen bis Tabellenende

            while (tr.Read())
            {
                string name = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        // Only elements named Element carry check parameters; their typ attribute
                        // chooses the check object that reads the remaining attributes.
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            // Types not listed below are ignored, so the matching check object
                            // keeps its current settings.
                            string typ = tr.GetAttribute("typ");
                            if (typ == "Wasserverbrauch")
                            {
                                chWasserverbrauch.GetAttribute(ref tr);
                            }
                            else if (typ == "Einwohnerwerte")
                            {
                                chEinwohnerwerte.GetAttribute(ref tr);
                            }
                            else if (typ == "Fremdwasseranfall")
                            {
                                chFremdwasseranfall.GetAttribute(ref tr);
                            }
                            else if (typ == "FiktiveFlaeche")
                            {
                                chFiktiveFlaeche.GetAttribute(ref tr);
                            }
                            else if (typ == "Schwerpunktlaufzeit")
                            {
                                chSchwerpunktlaufzeit.GetAttribute(ref tr);
                            }
                            else if (typ == "IDPeriodeWasserverbrauch")
                            {
                                chIDPeriodeWasserverbrauch.GetAttribute(ref tr);
                            }
                            else if (typ == "IDPeriodeFremdwasseranfall")
                            {
                                chIDPeriodeFremdwasseranfall.GetAttribute(ref tr);
                            }
                            else if (typ == "IDParametersatzAbfluss")
                            {
                                chIDParametersatzAbfluss.GetAttribute(ref tr);
                            }
                            else if (typ == "IDRegen")
                            {
                                chIDRegen.GetAttribute(ref tr);
                            }
                            else if (typ == "FremdwasseranfallProzentQtd")
                            {
                                chSpezifischerFremdwasseranteil.GetAttribute(ref tr);
                            }
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // Returns at the first end tag of any name, so the parameter elements must
                        // be empty elements; an Element with a closing tag would end the reading
                        // after it.
                        return;
                }
            }
        }

        /// <summary>
        /// Startet die Prüfroutinen für alle Datensätze von 'Einzeleinleiter'.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // Sums the results of all checks for all rows of the given dataset; it works on invent
            // and not on the manager tables.
            int returnVal = 0;
            foreach (KosimInventory.EinzeleinleiterRow erow in invent.Einzeleinleiter)
            {
                // A name that is empty or only whitespace is reported by CheckNameVorhanden.
                returnVal += CheckNameVorhanden(erow.Bezeichnung.ToString(), erow.Bezeichnung, ProtokollKind.DataSet);
                // CheckBezeichnung2 is used because the row being checked is already in the table;
                // IsUnique would report its own name as taken.
                returnVal += CheckBezeichnung2(erow.Bezeichnung.ToString(), erow.Bezeichnung, ProtokollKind.DataSet);

                returnVal += CheckSchwerpunktlaufzeit(erow.Bezeichnung.ToString(), erow.Schwerpunktlaufzeit, ProtokollKind.DataSet);
                returnVal += CheckBeschreibung(erow.Bezeichnung.ToString(), erow.Beschreibung, ProtokollKind.DataSet);

                // Water use, its period and the Einwohnerwerte are checked only for periodic
                // discharges.
                if (erow.PeriodischeEinleitung == true)
                {
                    returnVal += CheckWasserverbrauch(erow.Bezeichnung.ToString(), erow.Wasserverbrauch, ProtokollKind.DataSet);
                    returnVal += CheckIDPeriodeWasserverbrauch(erow.Bezeichnung.ToString(), erow.IDPeriodeWasserverbrauch, ProtokollKind.DataSet);
                    returnVal += CheckEinwohnerwerte(erow.Bezeichnung.ToString(), erow.Einwohnerwerte, ProtokollKind.DataSet);
                }

                // TypFremdwasseranfall 0 is compared against chFremdwasseranfall and type 3
                // against chSpezifischerFremdwasseranteil; any other type gets no value check,
                // while its period is still checked below.
                if (erow.TypFremdwasseranfall == 0)
                {
                    returnVal += CheckFremdwasseranfall(erow.Bezeichnung.ToString(), erow.Fremdwasseranfall, ProtokollKind.DataSet);
                }
                else if (erow.TypFremdwasseranfall == 3)
                {
                    returnVal += CheckSpezifischerFremdwasseranfall(erow.Bezeichnung.ToString(), erow.Fremdwasseranfall, ProtokollKind.DataSet);
                }

                returnVal += CheckIDPeriodeFremdwasseranfall(erow.Bezeichnung.ToString(), erow.IDPeriodeFremdwasseranfall, ProtokollKind.DataSet);

                // Area, maximum, runoff parameter set and rain reference are checked only when
                // NiederschlagsbedingtesFW is set, the same flag that makes
                // RegenschreiberNotwendig true.
                if (erow.NiederschlagsbedingtesFW == true)
                {
                    returnVal += CheckFiktiveFlaeche(erow.Bezeichnung.ToString(), erow.FiktiveFlaeche, ProtokollKind.DataSet);
                    returnVal += CheckMaxNFW(erow.Bezeichnung.ToString(), erow.MaxNiederschlagsbedingtesFW, ProtokollKind.DataSet);
                    returnVal += CheckIDParametersatzAbfluss(erow.Bezeichnung.ToString(), erow.IDParametersatzAbfluss, ProtokollKind.DataSet);
                    returnVal += CheckIDRegen(erow.Bezeichnung.ToString(), erow.IDRegen, ProtokollKind.DataSet);
                }
            }
            // The total is the sum of what Check.CreateMeldung, Check.Compare and the other Check
            // calls returned for each row.
            return returnVal;
        }

        /// <summary>
        /// Prüft Name des Objekts
        /// </summary>
        public static int CheckNameVorhanden(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // Only the element name is trimmed for the test; bezeichnung is still used as the
            // label of the message.
            if (elementbezeichnung.Trim() == string.Empty)
            {
                return Check.CreateMeldung(KosimObjektX.Einzeleinleiter, bezeichnung, KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, pK);
            }
            return 0;
        }

        /// <summary>
        /// Prüft die Beschreibung.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelements</param> 
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // The check object is made anew for each call with the value 127 passed to its
            // constructor, unlike the shared static check objects.
            CheckBeschreibung checker = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, checker, pK);
        }

        /// <summary>
        /// Prüft die Bezeichnung des Systemelements. 
        /// Bezeichnung ist immer nicht konstant zu verstehen.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelements</param> 
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // IsUnique looks for any row with the name, so for a row already in the table it
            // returns false; CheckAllElements uses CheckBezeichnung2 for that reason.
            manager.CheckEindeutigkeit(Einzeleinleiter.IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Einzeleinleiter, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, Einzeleinleiter.IsUnique(ref manager, elementbezeichnung), Einzeleinleiter.chBezeichnung, pK);
        }

        /// <summary>
        /// Prüft die Bezeichnung des Systemelements. 
        /// Bezeichnung ist immer nicht konstant zu verstehen.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelements</param> 
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // Same as CheckBezeichnung but with IsUnique2, which accepts one row with the name,
            // and without calling CheckEindeutigkeit.
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, Einzeleinleiter.IsUnique2(ref manager, elementbezeichnung), Einzeleinleiter.chBezeichnung, pK);
        }

        /// <summary>
        /// Prüft die spezifischen Fremdwasseranfall. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="spezFW">Spezifischer Fremdwasseranteil</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckSpezifischerFremdwasseranfall(string bezeichnung, double spezFW, ProtokollKind pK)
        {
            // Checks the Fremdwasseranfall value itself; CheckAllElements calls this for
            // TypFremdwasseranfall 3.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SpezifischerFremdwasseranfall"), spezFW, Einzeleinleiter.chSpezifischerFremdwasseranteil, pK);
        }

        /// <summary>
        /// Prüft den Wasserverbrauch des Syststemelements. Zur Zeit keine Prüfung.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="wasserverbrauch">Wasserverbrauch</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckWasserverbrauch(string bezeichnung, double wasserverbrauch, ProtokollKind pK)
        {
            // Always returns 0, so water use never adds to the count from CheckAllElements or to
            // the live checks.
            return 0;
        }

        /// <summary>
        /// Prüft die Einwohnerwerte des Syststemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="einwohnerwerte">Einwohnerwerte</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckEinwohnerwerte(string bezeichnung, double einwohnerwerte, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Einwohnerwerte"), einwohnerwerte, Einzeleinleiter.chEinwohnerwerte, pK);
        }

        /// <summary>
        /// Prüft den Fremdwasseranfall des Syststemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="fremdwasseranfall">Fremdwasseranfall</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckFremdwasseranfall(string bezeichnung, double fremdwasseranfall, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Fremdwasseranfall"), fremdwasseranfall, Einzeleinleiter.chFremdwasseranfall, pK);
        }

        /// <summary>
        /// Prüft die Fiktivefläche des Syststemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="fiktiveFlaeche">Fiktivefläche</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckFiktiveFlaeche(string bezeichnung, double fiktiveFlaeche, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("FiktiveFlaeche"), fiktiveFlaeche, Einzeleinleiter.chFiktiveFlaeche, pK);
        }

        /// <summary>
        /// Prüft die Schwerpunktlaufzeit des Systemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelements</param>
        /// <param name="schwerpunktlaufzeit">Schwerpunktlaufzeit</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckSchwerpunktlaufzeit(string bezeichnung, double schwerpunktlaufzeit, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Schwerpunktlaufzeit"), schwerpunktlaufzeit, Einzeleinleiter.chSchwerpunktlaufzeit, pK);
        }

        /// <summary>
        /// Prüft die IDPeriodeWasserverbrauch des Systemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="iDPeriodeWasserverbrauch">IDPeriodeWasserverbrauch</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckIDPeriodeWasserverbrauch(string bezeichnung, int iDPeriodeWasserverbrauch, ProtokollKind pK)
        {
            // The reference overloads pass the expected object type, here PERIODE, together with
            // the check object for the reference.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDPeriodeWasserverbrauch"), iDPeriodeWasserverbrauch, Objekttyp.PERIODE, Einzeleinleiter.chIDPeriodeWasserverbrauch, pK);
        }

        /// <summary>
        /// Prüft die IDPeriodeFremdwasseranfall des Systemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="iDPeriodeFremdwasseranfall">IDPeriodeFremdwasseranfall</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckIDPeriodeFremdwasseranfall(string bezeichnung, int iDPeriodeFremdwasseranfall, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDPeriodeFremdwasseranfall"), iDPeriodeFremdwasseranfall, Objekttyp.PERIODE, Einzeleinleiter.chIDPeriodeFremdwasseranfall, pK);
        }

        /// <summary>
        /// Prüft die maximale niederschlagsbedingte Fremdwasser des Systemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="maxNFW">Maximale niederschlagsbedingte Fremdwasser</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckMaxNFW(string bezeichnung, double maxNFW, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("MaxNFW"), maxNFW, Einzeleinleiter.chMaxNFW, pK);
        }

        /// <summary>
        /// Prüft die IDParametersatzAbfluss des Systemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="idParametersatzAbfluss">IDParametersatzAbfluss</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckIDParametersatzAbfluss(string bezeichnung, int idParametersatzAbfluss, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDParametersatzAbfluss"), idParametersatzAbfluss, Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, Einzeleinleiter.chIDParametersatzAbfluss, pK);
        }

        /// <summary>
        /// Prüft die IDRegen des Systemelements. 
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Systemelemnt</param>
        /// <param name="idRegen">IDRegen</param>
        /// <param name="pK">ProtokollKind: CheckInfo, DataSet, Referenz</param>
        public static int CheckIDRegen(string bezeichnung, int idRegen, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDRegen"), idRegen, Objekttyp.REGENSCHREIBER, Einzeleinleiter.chIDRegen, pK);
        }

        #endregion Checking

        #region event handler

        /// <summary>
        /// Erstellt den EventHandler, wenn sich eine Spalte ändert
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds another subscription, so the live checks would run once per call; it
            // should be registered once per table.
            manager.dsKosimInventory.Einzeleinleiter.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Handler für das ColumnChanging Ereignis
        /// </summary>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // The check info is reset before every column change, so it holds only the result of
            // this change.
            Check.checkInfo.Init();

            switch (e.Column.ColumnName)
            {
                // A change of the name runs no live check here.
                case "Bezeichnung":
                    break;
                case "Wasserverbrauch":
                    // The proposed value is checked before it is stored, so the message refers to
                    // the new value. The return value is ignored and the change goes through
                    // either way.
                    Einzeleinleiter.CheckWasserverbrauch(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Einwohnerwerte":
                    Einzeleinleiter.CheckEinwohnerwerte(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Fremdwasseranfall":
                    Einzeleinleiter.CheckFremdwasseranfall(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "FiktiveFlaeche":
                    Einzeleinleiter.CheckFiktiveFlaeche(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Schwerpunktlaufzeit":
                    Einzeleinleiter.CheckSchwerpunktlaufzeit(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "MaxNiederschlagsbedingterFremdwasserabfluss":
                    Einzeleinleiter.CheckMaxNFW(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "IDPeriodeWasserverbrauch":
                    Einzeleinleiter.CheckIDPeriodeWasserverbrauch(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "IDPeriodeFremdwasseranfall":
                    Einzeleinleiter.CheckIDPeriodeFremdwasseranfall(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
            }

        }
        #endregion event handler

        #region Merge

        /// <summary>
        /// Aktuallisiert alle Referenzen
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {

            // Einzeleinleiter
            foreach (KosimInventory.EinzeleinleiterRow row in myInventoryManager.dsKosimInventory.Einzeleinleiter.Select("id = '" + idObject.ToString() + "'"))
            {
                // Maps each reference column of the row with the given id through
                // CheckAndSetBinding, covering the two periods, the parameter set, the rain, both
                // time series and the target.
                row.IDParametersatzAbfluss = myInventoryManager.CheckAndSetBinding(row.IDParametersatzAbfluss);
                row.IDPeriodeFremdwasseranfall = myInventoryManager.CheckAndSetBinding(row.IDPeriodeFremdwasseranfall);
                row.IDPeriodeWasserverbrauch = myInventoryManager.CheckAndSetBinding(row.IDPeriodeWasserverbrauch);
                row.IDRegen = myInventoryManager.CheckAndSetBinding(row.IDRegen);
                row.IDZeitreiheMenge = myInventoryManager.CheckAndSetBinding(row.IDZeitreiheMenge);
                row.IDZeitreiheVerschmutzung = myInventoryManager.CheckAndSetBinding(row.IDZeitreiheVerschmutzung);
                row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
            }
        }

        /// <summary>
        /// Ergänzt fehlende Elemente in der Tabelle StoffTW.
        /// </summary>
        internal static void CompleteStoffTW(ref InventoryManager inventoryManager)
        {
            // Adds a StoffTW entry for every row that has none, matching the entry Create makes
            // for a new element.
            foreach (KosimInventory.EinzeleinleiterRow erow in inventoryManager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                // StoffTW.GetByTWID returns null when no entry exists for the id, and only then is
                // one created.
                if (StoffTW.GetByTWID(ref inventoryManager, erow.id) == null) { StoffTW.Create(ref inventoryManager, erow.id); }
            }
        }

        /// <summary>
        /// Prüft die StoffTW-Elemnte
        /// </summary>
        internal static void CheckAndSetStoffTWElements(ref InventoryManager manager)
        {
            // Delegates the check of each row's StoffTW entries to StoffTW under the row id.
            foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsKosimInventory.Einzeleinleiter.Rows)
            {
                StoffTW.CheckAndSetStoffTWElements(ref manager, erow.id);
            }
        }

        /// <summary>
        /// Prüft die Tabelle und ändert notwendigerweise die Kennung
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Walks the rows waiting in dsMerge and compares their ids with those known to
            // KosimSystem in the current inventory.
            foreach (KosimInventory.EinzeleinleiterRow erow in manager.dsMerge.Einzeleinleiter.Rows)
            {
                int id = Einzeleinleiter.GetID(ref manager, erow.Bezeichnung);
                // Only an id that already exists in the current system gets renumbered; rows with
                // a free id keep it.
                if (KosimSystem.Exists(ref manager, erow.id))
                {
                    // Ein Element mit der Kennung ist bereits vorhanden
                    id = KosimSystem.GetFreeID_Merge(ref manager); // neue freie id
                    // References in the other tables are updated before the row's own id changes,
                    // while idOld still identifies them.
                    UpdateRefereces_Merge(ref manager, erow.id, id);
                    // The merged row takes the new free id from KosimSystem.GetFreeID_Merge.
                    erow.id = id;
                    // A renumbered row also gets its name passed through
                    // CheckAndSetBezeichnung_Merge.
                    erow.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(erow.Bezeichnung, Objekttyp.EINZELEINLEITER, true);
                }
            }
        }

        /// <summary>
        /// Ändert zu ändernde Referenzen
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Transport, StoffTW, KosimSystem and KosimSystemScreen each replace idOld with idNew
            // in their own merge data.
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            StoffTW.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Aktuallisiert alle Referenzen, die auf idOld verweisen.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {

            // Einzeleinleiter
            foreach (KosimInventory.EinzeleinleiterRow row in myInventoryManager.dsMerge.Einzeleinleiter.Rows)
            {
                // Each reference column of every dsMerge row is compared with idOld on its own, so
                // one row can have several columns updated in one pass.
                if (row.IDParametersatzAbfluss == idOld) { row.IDParametersatzAbfluss = idNew; }
                if (row.IDPeriodeFremdwasseranfall == idOld) { row.IDPeriodeFremdwasseranfall = idNew; }
                if (row.IDPeriodeWasserverbrauch == idOld) { row.IDPeriodeWasserverbrauch = idNew; }
                if (row.IDRegen == idOld) { row.IDRegen = idNew; }
                if (row.IDZeitreiheMenge == idOld) { row.IDZeitreiheMenge = idNew; }
                if (row.IDZeitreiheVerschmutzung == idOld) { row.IDZeitreiheVerschmutzung = idNew; }
                if (row.IDZiel == idOld) { row.IDZiel = idNew; }
            }
        }

        /// <summary>
        /// Übernimmt die Elemente aus den Mergedaten in das Inventarobjekt.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Einzeleinleiter
            foreach (KosimInventory.EinzeleinleiterRow row in manager.dsMerge.Einzeleinleiter.Rows)
            {
                // Rows are copied by value into new main table rows with the ids and names that
                // CheckAndSet_Merge left in dsMerge.
                KosimInventory.EinzeleinleiterRow newRow = manager.dsKosimInventory.Einzeleinleiter.NewEinzeleinleiterRow();
                // The ItemArray copy brings all columns at once, so a column added to the table is
                // copied without changes here.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Einzeleinleiter.AddEinzeleinleiterRow(newRow);
                // Das Nutzerelement hinzufügen
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
                // Die Grafikeigenschaften hinzufügen
                KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
            }
        }
        #endregion Merge
    }
}
