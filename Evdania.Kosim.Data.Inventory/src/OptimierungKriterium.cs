/*
 * Keeps the OptimierungKriterium table of the inventory dataset, where each row links a criterion
 * (Typ, IDObjekt, AttributAsInt) to an object and can be flagged as Zielgroesse. New rows come
 * from the Create methods, which draw an id from KosimSystem.Create and take their defaults from
 * RowInit or from a single template row in dsVorbelegung. The Read and Write pairs carry the same
 * ten stored fields through CSV, binary and XML in matching order. Einheit is never stored and is
 * recomputed from AttributAsInt on every read. When manager.Merge is set, reads go into dsMerge,
 * and RefreshBindingForMerge later remaps IDObjekt. Static check descriptors loaded by ReadCheck
 * drive the Check methods, which run in bulk through CheckAllElements and per edit through the
 * ColumnChanging handler.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Evdania.IO;


namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse für eine Datenzeile der DataGridView tblOptimierung
    /// </summary>
    public class OptimierungKriterium : KosimObjekt
    {
        #region Row

        /// <summary>
        /// Gives every column a definite value, so the typed row accessors, which throw on DBNull,
        /// can always be read. Every creation and read path calls this before setting its own
        /// values, so any column that an input leaves out keeps these defaults.
        /// </summary>
        private static void RowInit(ref KosimInventory.OptimierungKriteriumRow row)
        {
            row.id = 0;
            row.typk = 0;
            row.Typ = 0;
            row.IDObjekt = 0;
            row.Attribut = "";
            row.AttributAsInt = 0;
            row.Restriktion = 0;
            // Trend starts at -1, while the other numeric columns start at 0; the criterion Create
            // overload replaces it with the TrendKind value.
            row.Trend = -1;
            row.IndexStoffgroesse = 0;
            row.Zielgroesse = false;
            row.Einheit = "";
        }

        #endregion

        /// <summary>
        /// Überprüft ob die Tabelle tblOptimierung einen bestimmten Eintrag besitzt
        /// </summary>
        /// <param name="manager">Speicherplatz der Inventory-Struktur</param>
        /// <param name="id">Schlüssel des Eintrages</param>
        /// <returns>True = Eintrag vorhanden, False = Eintrag nicht vorhanden</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true at the first row whose id matches, so duplicate ids still give true; an
            // empty table gives false.
            foreach (KosimInventory.OptimierungKriteriumRow c in
              manager.dsKosimInventory.OptimierungKriterium.Where(
              c => c.id == id))
                return true;

            return false;
        }

        /// <summary>
        /// Erzeugt einen Eintrag für eine neue leere Optimierung 
        /// </summary>
        /// <param name="manager">Speicherplatz der Inventory-Struktur</param>
        /// <param name="datenKind">Soll eine Vorlage oder ein Eintrag für eine gewöhnliche Optimierung 
        /// erzeugt werden?</param>
        /// <returns>ID der neu erzeugten Optimierung</returns>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Stays 0 in the Vorbelegung branch and for any other DatenKind, so the caller gets 0
            // whenever no inventory row was created.
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                // Draws the new id as an OPTIMIERUNG_SET object, unlike the criterion overload
                // below, which uses OPTIMIERUNG_KRITERIUM.
                KosimSystem.Create(ref manager, Objekttyp.OPTIMIERUNG_SET, out id);

                KosimInventory.OptimierungKriteriumRow row =
                  manager.dsKosimInventory.OptimierungKriterium.NewOptimierungKriteriumRow();

                //Vorbelegung der Row
                if (manager.dsVorbelegung.OptimierungKriterium.Rows.Count == 1)
                {
                    // The template is used only when the template table has exactly one row; zero
                    // rows or several rows fall back to RowInit.
                    KosimInventory.OptimierungKriteriumRow vblg_row =
                      (KosimInventory.OptimierungKriteriumRow)manager.dsVorbelegung.
                      OptimierungKriterium.Rows[0];
                    // Copies every column of the template, including its id, which is why the real
                    // id is assigned only after this step.
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                    RowInit(ref row);

                //Zuweisung der neuen ID für in den dataset_Eintrag erfolgt ganz am Ende
                row.id = id;
                // ADO.NET accepts only a row created by this same table's
                // NewOptimierungKriteriumRow, which is why the row was made from dsKosimInventory
                // above.
                manager.dsKosimInventory.OptimierungKriterium.AddOptimierungKriteriumRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                KosimInventory.OptimierungKriteriumRow row =
                  manager.dsVorbelegung.OptimierungKriterium.NewOptimierungKriteriumRow();
                // The template row keeps RowInit's id 0, so this branch returns 0.
                RowInit(ref row);
                //Vorlage wird nie weggeschrieben, d.h. die Vergabe der ID's kann unterbleiben
                manager.dsVorbelegung.OptimierungKriterium.AddOptimierungKriteriumRow(row);
            }

            return id;
        }

        /// <summary>
        /// Erzeugt einen neuen Eintrag für einen Stoff
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="typ">KursDurchOptimierung oder Lagerbewirtschaftung</param>
        /// <param name="idObjekt">ID_Optimierung oder ID_Lager</param>
        /// <param name="attribut">FeldNutzen, Lfdnummer, ..</param>
        /// <param name="attributAsInt">Stoffname, KursDurchOptimierung, ..</param>
        /// <param name="trend">Minimum, Maximum oder Position</param>
        /// <returns></returns>
        public static int Create(ref InventoryManager manager, int typ, int idObjekt,
          string attribut, int attributAsInt, TrendKind trend)
        {
            int id = 0;

            // A criterion with the same Typ, IDObjekt and AttributAsInt is never created twice.
            // The method then returns 0 before any id is drawn, so a duplicate consumes no id and
            // 0 signals it to the caller.
            if (Exists(ref manager, typ, idObjekt, attributAsInt))
                return 0;

            KosimSystem.Create(ref manager, Objekttyp.OPTIMIERUNG_KRITERIUM, out id);

            KosimInventory.OptimierungKriteriumRow row =
              manager.dsKosimInventory.OptimierungKriterium.NewOptimierungKriteriumRow();
            RowInit(ref row);
            row.id = id;
            row.Typ = typ;
            row.IDObjekt = idObjekt;
            row.Attribut = attribut;
            row.AttributAsInt = attributAsInt;
            // Stores the enum's integer value; Restriktion, IndexStoffgroesse and Zielgroesse keep
            // their RowInit defaults of 0, 0 and false.
            row.Trend = (int)trend;

            // Einheit is derived from AttributAsInt through the manager, the same way every read
            // path recomputes it.
            row.Einheit = manager.GetFeldEinheit(attributAsInt);

            manager.dsKosimInventory.OptimierungKriterium.AddOptimierungKriteriumRow(row);
            return id;
        }

        /// <summary>
        /// Erzeugt einen neuen Zielgrößeneintrag in optimierungkriterium falls er nicht schon 
        /// existiert und setzt den Datensatz als Zielgrösse
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static int CreateZielgroesse(ref InventoryManager manager)
        {
            int id = 0;
            string sSort = "";
            // DataView row filter for rows flagged Zielgroesse; with CurrentRows, a row that is
            // already deleted does not count.
            string sFind = String.Format("Zielgroesse = true");

            // When a Zielgroesse row already exists, nothing is added and 0 is returned instead of
            // that row's id; GetZielgroesse retrieves the existing row.
            if (new DataView(manager.dsKosimInventory.OptimierungKriterium, sFind, sSort,
              DataViewRowState.CurrentRows).Count == 0)
            {
                KosimSystem.Create(ref manager, Objekttyp.OPTIMIERUNG_KRITERIUM, out id);
                KosimInventory.OptimierungKriteriumRow row =
                  manager.dsKosimInventory.OptimierungKriterium.NewOptimierungKriteriumRow();
                RowInit(ref row);
                row.id = id;
                // Only the Zielgroesse flag is set; Typ, IDObjekt and Attribut keep their RowInit
                // defaults.
                row.Zielgroesse = true;
                manager.dsKosimInventory.OptimierungKriterium.AddOptimierungKriteriumRow(row);
            }
            return id;
        }

        public static bool Exists(ref InventoryManager manager,
          int typ, int idObjekt, int attribut)
        {
            string sSort = "Typ";
            // Filters current rows on the three key columns, writing the values as quoted text
            // that the DataView expression compares with the integer columns. Example: typ 2,
            // idObjekt 15 and attribut 7 give Typ = '2' AND IDObjekt = '15' AND AttributAsInt =
            // '7'.
            string sFind = String.Format("Typ = '{0}' AND IDObjekt = '{1}' AND " +
              "AttributAsInt = '{2}'", typ, idObjekt, attribut);

            if (new DataView(manager.dsKosimInventory.OptimierungKriterium, sFind, sSort,
              DataViewRowState.CurrentRows).Count == 0)
                return false;

            return true;
        }

        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.OptimierungKriteriumRow row = Get(ref manager, id);
            // Remove takes the row out of the collection outright, so it does not stay behind as a
            // Deleted row; an unknown id does nothing.
            if (row != null) manager.dsKosimInventory.OptimierungKriterium.RemoveOptimierungKriteriumRow(row);
            //Benachrichtigung der tblSelektion und Co. über Auflösung der Relation und 
            //evtl. Beseitigung der zugehörigen Einträge erfolgt in Selektion-Klasse
        }

        public static void Delete(ref InventoryManager manager,
          int typ, int idObjekt, int attribut)
        {
            string sSort = "Typ";
            string sFind = String.Format("Typ = '{0}' AND IDObjekt = '{1}' AND " +
              "AttributAsInt = '{2}'", typ, idObjekt, attribut);
            DataView dv = new DataView(manager.dsKosimInventory.OptimierungKriterium, sFind, sSort,
              DataViewRowState.CurrentRows);

            // Only the first match in Typ order is deleted, and further rows with the same key
            // stay. DataView.Delete marks an existing row as Deleted and drops a row that was
            // added but never accepted.
            if (dv.Count > 0)
                dv.Delete(0);

            //Benachrichtigung der tblSelektion und Co. über Auflösung der Relation und 
            //evtl. Beseitigung der zugehörigen Einträge erfolgt in Selektion-Klasse
        }

        private static void RowVorbelegung(ref KosimInventory.OptimierungKriteriumRow row,
          ref KosimInventory.OptimierungKriteriumRow vblg_row)
        {
            // ItemArray assignment copies the values by column position; this works because both
            // rows are typed OptimierungKriterium rows with the same schema.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Gibt den Eintrag mit der angegebenen ID aus der Tabelle tblOptimierung zurück
        /// </summary>
        /// <param name="manager">Speicherplatz der Inventory-Struktur</param>
        /// <param name="id">ID der Optimierung</param>
        /// <returns>Objekt der OptimierungRow</returns>
        public static KosimInventory.OptimierungKriteriumRow Get(ref InventoryManager manager, int id)
        {

            // Linear scan over Rows. Any exception while reading id, for example from a deleted
            // row, is swallowed and that row is skipped; the result is null when nothing matches.
            foreach (KosimInventory.OptimierungKriteriumRow row
              in manager.dsKosimInventory.OptimierungKriterium.Rows)
                try
                {
                    if (row.id == id)
                        return row;
                }
                catch { }

            return null;
        }

        public static KosimInventory.OptimierungKriteriumRow GetZielgroesse(ref InventoryManager manager)
        {

            // Returns the first row in table order whose Zielgroesse is set, skipping rows whose
            // flag cannot be read; null when there is none.
            foreach (KosimInventory.OptimierungKriteriumRow row
              in manager.dsKosimInventory.OptimierungKriterium.Rows)
                try
                {
                    if (row.Zielgroesse)
                        return row;
                }
                catch { }

            return null;
        }

        public static int GetID(ref InventoryManager manager, int typ, int idObjekt, int attribut)
        {
            string sSort = "Typ";
            string sFind = String.Format("Typ = '{0}' AND IDObjekt = '{1}' AND " +
              "AttributAsInt = '{2}'", typ, idObjekt, attribut);

            // Same key filter as Exists. The result is the id of the first match in Typ order, or
            // 0 when there is no match.
            DataView dv = new DataView(manager.dsKosimInventory.OptimierungKriterium, sFind, sSort,
              DataViewRowState.CurrentRows);

            if (dv.Count == 0)
                return 0;
            else
                return (int)dv[0]["id"];
        }

        public static string GetAttribut(ref InventoryManager manager, int id)
        {
            string sSort = "id";
            // Filters by id as an unquoted integer; the result is null when no current row has
            // that id.
            string sFind = "id = " + id.ToString();

            DataView dv = new DataView(manager.dsKosimInventory.OptimierungKriterium, sFind, sSort,
              DataViewRowState.CurrentRows);

            if (dv.Count == 0)
                return null;
            else
                return (string)dv[0]["Attribut"];
        }

        /// <summary>
        /// Zeigt eine Selektion als eindeutig oder mehrdeutig an
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="attribut"></param>
        /// <returns></returns>
        public static bool IsUnique(ref InventoryManager manager, string attribut)
        {
            // einmaliger Fall FeldNutzen kann attribut Feldnutzen mehrfach vorkommen deswegen globale Prüfung auf false und sonst
            string sFind = "Attribut = '" + (attribut ?? "").Replace("'", "''") + "'";

            // The view is sorted by Attribut, so FindRows searches on that key and returns exactly
            // the rows that the filter already selected, meaning all rows whose Attribut equals
            // the argument.
            DataRowView[] drw = new DataView(manager.dsKosimInventory.OptimierungKriterium,
              sFind, "Attribut ASC", DataViewRowState.CurrentRows).FindRows(attribut);

            if (drw.Length != 0)
            {
                // Starts at -1, so the first row counts as a repeat only if its own IDObjekt is
                // -1.
                int iIDObjekt = -1;

                foreach (DataRowView drv in drw)
                {
                    // Compares each row's IDObjekt with the previous row's in the order the view
                    // returns them. Example: IDObjekt 4 followed by 4 gives false, and 4 followed
                    // by 9 gives true.
                    if (iIDObjekt == (int)drv["IDObjekt"])
                        return false;
                    iIDObjekt = (int)drv["IDObjekt"];
                }
                return true;
            }
            else
                return true;

        }
        #region csv

        /// <summary>
        /// Lesen aus der CSV-Struktur
        /// </summary>
        /// <param name="manager">Speicherplatz der InventoryManager-Struktur</param>
        /// <param name="csv">Aktueller CSVReader</param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.OptimierungKriteriumRow row;

            // manager.Merge selects the target table, and the row is created from that same table
            // because it can only be added there.
            if (manager.Merge == false)
                row = manager.dsKosimInventory.OptimierungKriterium.NewOptimierungKriteriumRow();
            else
                row = manager.dsMerge.OptimierungKriterium.
                  NewOptimierungKriteriumRow();
            //erg Einfügen von Dummy-Werten
            RowInit(ref row);

            // Fields are read in exactly the order in which Write emits them after its marker
            // string; changing only one side shifts every later column.
            row.id = csv.ReadInt32();
            row.typk = csv.ReadInt32();					// Typkennung des Objekts
            row.Typ = csv.ReadInt32();
            row.IDObjekt = csv.ReadInt32();
            row.Attribut = csv.ReadString();
            row.AttributAsInt = csv.ReadInt32();
            // Einheit is not in the file; it is looked up from AttributAsInt as soon as that value
            // has been read.
            row.Einheit = manager.GetFeldEinheit(row.AttributAsInt);
            row.Restriktion = csv.ReadDouble();
            row.Trend = csv.ReadInt32();
            row.IndexStoffgroesse = csv.ReadInt32();
            row.Zielgroesse = csv.ReadBoolean();

            //CSV-File nicht gesplittet einlesen (direkt in Inventory)
            if (manager.Merge == false)
            {
                // Without Merge the row goes straight into the live inventory; with Merge it is
                // added to dsMerge instead.
                manager.dsKosimInventory.OptimierungKriterium.AddOptimierungKriteriumRow(row);
            }
            //.. sonst: Merge-File einlesen
            else
            {
                manager.dsMerge.OptimierungKriterium.AddOptimierungKriteriumRow(row);
            }
        }



        /// <summary>
        /// Writes an optional header line and then one line per row: the localized
        /// CSVKennungOptimierungKriterium marker followed by the ten stored fields, without
        /// Einheit.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // KennwortTyp-Attribut anhängen
            string sKennung = manager.rm.GetString("CSVKennungOptimierungKriterium");
            foreach (KosimInventory.OptimierungKriteriumRow row
              in manager.dsKosimInventory.OptimierungKriterium.Rows)
            {
                csv.WriteString(sKennung);                         // Typkennung des Objekts
                csv.WriteInt32(row.id);						// id des Objekts
                csv.WriteInt32(row.typk);
                csv.WriteInt32(row.Typ);
                csv.WriteInt32(row.IDObjekt);
                csv.WriteString(row.Attribut);
                csv.WriteInt32(row.AttributAsInt);
                csv.WriteDouble(row.Restriktion);
                csv.WriteInt32(row.Trend);
                csv.WriteInt32(row.IndexStoffgroesse);
                csv.WriteBoolean(row.Zielgroesse);

                // Ends the record, so each row takes exactly one line.
                csv.NextLine();
            }
        }

        /// <summary>
        /// Schreibt den Struktur-Header in die Datei
        /// </summary>
        /// <param name="manager">Speicherplatz der InventoryManager-Struktur</param>
        /// <param name="csv">Aktueller CSVWriter</param>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A fresh row is created only so that each field's TypeCode can be read from it; it is
            // never added to the table.
            KosimInventory.OptimierungKriteriumRow row =
              manager.dsKosimInventory.OptimierungKriterium.NewOptimierungKriteriumRow();

            //Anlegen des File-Headers
            RowInit(ref row);

            csv.WriteString("HEADER_OPTIMIERUNG_KRITERIUM");
            // Each header cell is a localized column name plus the field's type name. For example,
            // if the id resource returns id, the cell reads id_Int32.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("typ") + "_" + row.typk.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Typ_Optimierung") + "_" + row.Typ.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDObjekt") + "_" + row.IDObjekt.GetTypeCode().ToString());
            // RowInit has to run first, because reading Attribut from a fresh row that has no
            // value would throw instead of giving String.
            csv.WriteString(manager.rm.GetString("Attribut") + "_" + row.Attribut.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AttributAsInt") + "_" + row.AttributAsInt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Restriktion") + "_" + row.Restriktion.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Trend") + "_" + row.Trend.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IndexStoffgroesse") + "_" + row.IndexStoffgroesse.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Zielgroesse") + "_" + row.Zielgroesse.GetTypeCode().ToString());

            csv.NextLine();
            row = null;
        }
        #endregion csv	

        #region bin

        /// <summary>
        /// Reads in the same field order as the binary Write, starting at id after the Objekttyp
        /// marker, with the same Merge choice of target and the same derivation of Einheit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.OptimierungKriteriumRow row;

            if (manager.Merge == false)
                row = manager.dsKosimInventory.OptimierungKriterium.NewOptimierungKriteriumRow();
            else
                row = manager.dsMerge.OptimierungKriterium.NewOptimierungKriteriumRow();

            //erg Einfügen von Dummy-Werten
            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.typk = bin.ReadInt32();					// Typkennung des Objekts
            row.Typ = bin.ReadInt32();
            row.IDObjekt = bin.ReadInt32();
            // BinaryReader.ReadString expects a length-prefixed string, so the writer has to emit
            // Attribut in that form.
            row.Attribut = bin.ReadString();
            row.AttributAsInt = bin.ReadInt32();
            row.Einheit = manager.GetFeldEinheit(row.AttributAsInt);
            row.Restriktion = bin.ReadDouble();
            row.Trend = bin.ReadInt32();
            row.IndexStoffgroesse = bin.ReadInt32();
            row.Zielgroesse = bin.ReadBoolean();

            //BIN-File nicht gesplittet einlesen (direkt in Inventory)
            if (manager.Merge == false)
            {
                manager.dsKosimInventory.OptimierungKriterium.
                  AddOptimierungKriteriumRow(row);
            }
            //.. sonst: Merge-File einlesen
            else
            {
                manager.dsMerge.OptimierungKriterium.
                  AddOptimierungKriteriumRow(row);
            }
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.OptimierungKriteriumRow row
              in manager.dsKosimInventory.OptimierungKriterium.Rows)
            {
                // Each record starts with the integer Objekttyp.OPTIMIERUNG_KRITERIUM instead of
                // the CSV resource marker. There is no header and no terminator, so a record's end
                // is found only by reading its fields in order.
                bin.Write((int)Objekttyp.OPTIMIERUNG_KRITERIUM);	// Typkennung des Objekts
                bin.Write(row.id);						// id des Objekts
                bin.Write(row.typk);
                bin.Write(row.Typ);
                bin.Write(row.IDObjekt);
                bin.Write(row.Attribut);
                bin.Write(row.AttributAsInt);
                bin.Write(row.Restriktion);
                bin.Write(row.Trend);
                bin.Write(row.IndexStoffgroesse);
                bin.Write(row.Zielgroesse);
            }
        }


        #endregion bin

        #region xml

        /// <summary>
        /// Lesen aus der XML-Datei
        /// </summary>
        /// <param name="manager">Speicherplatz der InventoryManager-Struktur</param>
        /// <param name="tr">Aktueller XmlTextReader-Stream</param>
        /// <param name="datenKind">Soll eine Vorlage oder die normalen Daten eingelesen werden?</param>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr,
          DatenKind datenKind)
        {
            KosimInventory.OptimierungKriteriumRow row;

            // Template data always goes to dsVorbelegung, whatever the Merge setting; otherwise
            // Merge chooses between dsMerge and dsKosimInventory.
            if (datenKind == DatenKind.Vorbelegung)
                row = manager.dsVorbelegung.OptimierungKriterium.NewOptimierungKriteriumRow();
            else if (manager.Merge == false)
                row = manager.dsKosimInventory.OptimierungKriterium.NewOptimierungKriteriumRow();
            else
                row = manager.dsMerge.OptimierungKriterium.
                  NewOptimierungKriteriumRow();

            RowInit(ref row);

            // id and typk come from attributes of the current OptimierungKriterium element, so the
            // reader must be positioned on its start tag when this method is called.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.typk = XMLHelper.getAttributeInt32(tr, "typ");
            // Child elements may appear in any order, unknown names are ignored, and fields that
            // are absent keep their RowInit defaults.
            while (tr.Read())
            {

                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:

                        if (tr.Name.CompareTo("Typ") == 0)
                        {
                            row.Typ = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDObjekt") == 0)
                        {
                            row.IDObjekt = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Attribut") == 0)
                        {
                            row.Attribut = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("AttributAsInt") == 0)
                        {
                            row.AttributAsInt = XMLHelper.getElementInt32(tr);
                            // Einheit follows AttributAsInt here, as in the other readers.
                            row.Einheit = manager.GetFeldEinheit(row.AttributAsInt);
                        }
                        else if (tr.Name.CompareTo("Restriktion") == 0)
                        {
                            row.Restriktion =
                              XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Trend") == 0)
                        {
                            row.Trend = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IndexStoffgroesse") == 0)
                        {
                            row.IndexStoffgroesse = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Zielgroesse") == 0)
                        {
                            row.Zielgroesse =
                              XMLHelper.getElementBoolean(tr);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // Only the closing OptimierungKriterium tag completes the record, and
                        // other end tags are passed over. If the stream ends before that tag, the
                        // row is never added.
                        if (tr.Name.CompareTo("OptimierungKriterium") == 0)
                        {
                            if (datenKind == DatenKind.Vorbelegung)
                                manager.dsVorbelegung.OptimierungKriterium.
                                  AddOptimierungKriteriumRow(row);
                            else
                            {
                                //XML-File nicht gesplittet einlesen (direkt in Inventory)
                                if (manager.Merge == false)
                                {
                                    manager.dsKosimInventory.OptimierungKriterium.
                                      AddOptimierungKriteriumRow(row);
                                }
                                //.. sonst: Merge-File einlesen
                                else
                                {
                                    manager.dsMerge.OptimierungKriterium.
                                      AddOptimierungKriteriumRow(row);
                                }
                            }
                            // Returning here leaves the reader on the closing tag, so the caller
                            // continues from the next node.
                            return;
                        }
                        break;

                }
            }
        }


        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            foreach (KosimInventory.OptimierungKriteriumRow row
              in manager.dsKosimInventory.OptimierungKriterium.Rows)
            {
                // Writes one element per row, with id and typk as attributes and the other stored
                // fields as child elements, which is the shape Read expects.
                tw.WriteStartElement("OptimierungKriterium");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("typ", row.typk.ToString());

                tw.WriteElementString("Typ", row.Typ.ToString());
                tw.WriteElementString("IDObjekt", row.IDObjekt.ToString());
                tw.WriteElementString("Attribut", row.Attribut);
                tw.WriteElementString("AttributAsInt", row.AttributAsInt.ToString());
                // Restriktion is the only value formatted through manager.nf; the integer fields
                // use the default ToString.
                tw.WriteElementString("Restriktion",
                  row.Restriktion.ToString(manager.nf));
                tw.WriteElementString("Trend", row.Trend.ToString());
                tw.WriteElementString("IndexStoffgroesse", row.IndexStoffgroesse.ToString());
                // bool.ToString writes True or False.
                tw.WriteElementString("Zielgroesse", row.Zielgroesse.ToString());

                tw.WriteEndElement();
            }
        }

        #endregion xml

        #region check	

        /// <summary>
        /// Shared static check state: ReadCheck fills these descriptors and every Check method
        /// reads them. Checks made before ReadCheck use the freshly constructed descriptors and an
        /// empty caption.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// chtyp checks the typk column under the resource key typ, while chTyp checks the Typ
        /// column under Typ_Optimierung.
        /// </summary>
        public static CheckInt32 chtyp = new CheckInt32();
        public static CheckInt32 chTyp = new CheckInt32();
        /// <summary>
        /// A reference check; CheckIDObjekt pairs it with Objekttyp.OPTIMIERUNG_SET.
        /// </summary>
        public static CheckReferenz chIDObjekt = new CheckReferenz();
        public static CheckBezeichnung chAttribut = new CheckBezeichnung();
        public static CheckDouble chRestriktion = new CheckDouble();
        public static CheckInt32 chTrend = new CheckInt32();
        public static CheckInt32 chIndexStoffgroesse = new CheckInt32();

        /// <summary>
        /// Einlesen der Check-Informationen
        /// </summary>
        /// <param name="tr"></param>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // Reads the object caption first, then loops over elements until an end tag appears.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:

                        // Element and attribute names are looked up in the check resource chrm, so
                        // the check file uses that resource's names.
                        if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                        {
                            // The value of the attribute named by the typ resource decides which
                            // descriptor parses the element; unmatched values are ignored.
                            string attrName = tr.GetAttribute(InventoryManager.chrm.GetString("typ"));

                            if (attrName == InventoryManager.chrm.GetString("typ")) { chtyp.GetAttribute(ref tr); }
                            else if (attrName == InventoryManager.chrm.GetString("Typ_Optimierung")) { chTyp.GetAttribute(ref tr); }
                            else if (attrName == InventoryManager.chrm.GetString("IDObjekt")) { chIDObjekt.GetAttribute(ref tr); }
                            else if (attrName == InventoryManager.chrm.GetString("Attribut")) { chAttribut.GetAttribute(ref tr); }
                            else if (attrName == InventoryManager.chrm.GetString("Restriktion")) { chRestriktion.GetAttribute(ref tr); }
                            else if (attrName == InventoryManager.chrm.GetString("Trend")) { chTrend.GetAttribute(ref tr); }
                            else if (attrName == InventoryManager.chrm.GetString("IndexStoffgroesse")) { chIndexStoffgroesse.GetAttribute(ref tr); }
                        }
                        break;

                    // Returns at the first end tag of any name. Self-closing elements produce no
                    // EndElement node, so a run of them is read completely.
                    case System.Xml.XmlNodeType.EndElement:
                        // Ende erreicht?
                        return;
                }
            }
        }

        /// <summary>
        /// Überprüft alle Einträge der Tabelle und gibt die Anzahl der gefundenen Fehler zurück
        /// </summary>
        /// <param name="invent"></param>
        /// <returns></returns>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int fehler = 0;

            foreach (KosimInventory.OptimierungKriteriumRow row
              in invent.OptimierungKriterium.Rows)
            {
                // Each Check returns an error count, summed over all rows and fields, and the
                // row's Attribut serves as the label in the protocol entries.
                fehler += Checktyp(row.Attribut.ToString(), row.typk, ProtokollKind.DataSet);
                fehler += CheckTyp(row.Attribut.ToString(), row.Typ, ProtokollKind.DataSet);
                fehler += CheckIDObjekt(row.Attribut.ToString(), row.IDObjekt, ProtokollKind.DataSet);
                // Uniqueness is computed by IsUnique on InventoryManager.Manager's dataset, not on
                // the invent table passed in.
                fehler += CheckAttribut(row.Attribut.ToString(), row.Attribut, ProtokollKind.DataSet);
                fehler += CheckRestriktion(row.Attribut.ToString(), row.Restriktion, ProtokollKind.DataSet);
                fehler += CheckTrend(row.Attribut.ToString(), row.Trend, ProtokollKind.DataSet);
                fehler += CheckIndexStoffgroesse(row.Attribut.ToString(), row.IndexStoffgroesse, ProtokollKind.DataSet);
            }

            return fehler;
        }

        /// <summary>
        /// Überprüfung des Attributes typ auf ordnungsgemäße Belegung.
        /// </summary>
        /// <param name="attribut">Attribut aus dem dataset.</param>
        /// <param name="typ">Wert von typ.</param>
        /// <param name="pK">Protokoll des Checkings und Reparatur.</param>
        /// <returns></returns>
        public static int Checktyp(string attribut, int typ, ProtokollKind pK)
        {
            // Compares typk against the chtyp descriptor under the localized caption;
            // CheckAllElements adds the returned error count to its total.
            return Check.Compare(chObjectCaption, attribut,
              InventoryManager.chrm.GetString("typ"), typ, chtyp, pK);
        }

        /// <summary>
        /// Überprüfung des Attributes Typ auf ordnungsgemäße Belegung.
        /// </summary>
        /// <param name="attribut">Attribut aus dem dataset.</param>
        /// <param name="typ">Wert von typ.</param>
        /// <param name="pK">Protokoll des Checkings und Reparatur.</param>
        /// <returns></returns>
        public static int CheckTyp(string attribut, int typ, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, attribut,
              InventoryManager.chrm.GetString("Typ_Optimierung"), typ, chTyp, pK);
        }

        /// <summary>
        /// Überprüfung des Attributes idObjekt auf ordnungsgemäße Belegung.
        /// </summary>
        /// <param name="attribut">Attribut aus dem dataset.</param>
        /// <param name="idObjekt">Wert von idObjekt.</param>
        /// <param name="pK">Protokoll des Checkings und Reparatur.</param>
        /// <returns></returns>
        public static int CheckIDObjekt(string attribut, int idObjekt, ProtokollKind pK)
        {
            // The extra Objekttyp.OPTIMIERUNG_SET tells Compare which object type IDObjekt has to
            // refer to.
            return Check.Compare(chObjectCaption, attribut,
              InventoryManager.chrm.GetString("IDObjekt"),
              idObjekt, Objekttyp.OPTIMIERUNG_SET, chIDObjekt, pK);
        }

        /// <summary>
        /// Überprüfung des Attributes attribut auf ordnungsgemäße Belegung.
        /// </summary>
        /// <param name="attribut">Attribut aus dem dataset.</param>
        /// <param name="elementattribut">Wert von attribut.</param>
        /// <param name="pK">Protokoll des Checkings und Reparatur.</param>
        /// <returns></returns>
        public static int CheckAttribut(string attribut, string elementattribut, ProtokollKind pK)
        {
            // IsUnique takes its manager by ref, so the static Manager is first copied into a
            // local.
            InventoryManager aManager = InventoryManager.Manager;
            // The uniqueness flag is computed before the call and passed in along with the value.
            return Check.CompareBezeichnung(chObjectCaption, attribut,
              InventoryManager.chrm.GetString("Attribut"),
              elementattribut, IsUnique(ref aManager, elementattribut), chAttribut, pK);
        }
        /// <summary>
        /// Überprüfung des Attributes Restriktion auf ordnungsgemäße Belegung.
        /// </summary>
        /// <param name="attribut">Attribut aus dem dataset.</param>
        /// <param name="restriktion">Wert von restriktion.</param>
        /// <param name="pK">Protokoll des Checkings und Reparatur.</param>
        /// <returns></returns>
        public static int CheckRestriktion(string attribut, double restriktion, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, attribut,
              InventoryManager.chrm.GetString("Restriktion"), restriktion, chRestriktion, pK);
        }

        /// <summary>
        /// Überprüfung des Attributes trend auf ordnungsgemäße Belegung.
        /// </summary>
        /// <param name="attribut">Attribut aus dem dataset.</param>
        /// <param name="trend">Wert von trend.</param>
        /// <param name="pK">Protokoll des Checkings und Reparatur.</param>
        /// <returns></returns>
        public static int CheckTrend(string attribut, int trend, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, attribut,
              InventoryManager.chrm.GetString("Trend"), trend, chTrend, pK);
        }

        /// <summary>
        /// Überprüfung des Attributes indexStoffgroesse auf ordnungsgemäße Belegung.
        /// </summary>
        /// <param name="attribut">Attribut aus dem dataset.</param>
        /// <param name="indexStoffgroesse">Wert von indexStoffgroesse.</param>
        /// <param name="pK">Protokoll des Checkings und Reparatur.</param>
        /// <returns></returns>
        public static int CheckIndexStoffgroesse(string attribut, int indexStoffgroesse, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, attribut,
              InventoryManager.chrm.GetString("IndexStoffgroesse"), indexStoffgroesse,
              chIndexStoffgroesse, pK);
        }


        #endregion check	

        #region EventHandling

        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds one more subscription, so calling it twice would run every check
            // twice per edit.
            manager.dsKosimInventory.OptimierungKriterium.ColumnChanging
              += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// EventHandler für Namensänderung
        /// </summary>
        /// <param name="sender">Das Objekt, das von dem Event betroffen ist</param>
        /// <param name="e">DataColumnChangeEventArgs</param>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // Resets the shared checkInfo before each change, so it holds only the result for this
            // one column.
            Check.checkInfo.Init();

            // Column names are matched case-sensitively, which keeps typ and Typ apart; changes to
            // other columns, such as AttributAsInt or Zielgroesse, run no check.
            switch (e.Column.ColumnName)
            {
                case "typ":
                    // ProposedValue is the value about to be stored, cast to the column's type,
                    // while e.Row still holds the old values used as the label.
                    Checktyp(e.Row["Attribut"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "Typ":
                    CheckTyp(e.Row["Attribut"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

                case "IDObjekt":
                    CheckIDObjekt(e.Row["Attribut"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Attribut":
                    // For an Attribut change, the label is the old name, and IsUnique still sees
                    // the table as it was before the new value is stored.
                    CheckAttribut(e.Row["Attribut"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Restriktion":
                    CheckRestriktion(e.Row["Attribut"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Trend":
                    CheckTrend(e.Row["Attribut"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "IndexStoffgroesse":
                    CheckIndexStoffgroesse(e.Row["Attribut"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
            }
        }
        #endregion EventHandling

        /// <summary>
        /// Überprüft und setzt die Objekt-Referenz des Eintrages beim Mergen
        /// </summary>
        /// <param name="myInventoryManager"></param>
        /// <param name="idObject"></param>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // Select returns the rows whose id matches, and each row's IDObjekt is replaced by the
            // value that CheckAndSetBinding maps it to.
            foreach (KosimInventory.OptimierungKriteriumRow row
              in myInventoryManager.dsKosimInventory.OptimierungKriterium.Select("id = '"
              + idObject.ToString() + "'"))
            {
                row.IDObjekt = myInventoryManager.CheckAndSetBinding(row.IDObjekt);
            }
        }
    }
}
