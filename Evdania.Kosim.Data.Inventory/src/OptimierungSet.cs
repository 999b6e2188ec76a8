/*
 * Keeps the optimisation-set table of the inventory DataSet: it creates rows with default bounds,
 * finds and deletes them through DataView and Select filters, and reads and writes them as CSV,
 * binary and XML. The target table is manager.dsKosimInventory by default, manager.dsVorbelegung
 * for preset data, or manager.dsMerge while manager.Merge is set. Validation runs through static
 * check objects that ReadCheck fills from a check definition, so ReadCheck must run before the
 * Check methods give useful results. CheckAllElements validates the whole table in one pass.
 * Column_Changing, once hooked up by DataTableColumnChanging, checks single edits as they are
 * proposed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory.Properties;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Every member is static and works either on the InventoryManager passed by reference or on
    /// InventoryManager.Manager, so the class itself holds no per-instance data, only the check
    /// definitions and two check flags.
    /// </summary>
    public class OptimierungSet : KosimObjekt
    {
        /// <summary>
        /// Gives every column a defined value so a new row never reaches the table with DBNull in a
        /// typed column. AuswahlOptimierung starts as true and all other values start as zero, an
        /// empty string or false. Create, all three Read overloads and WriteHeader call it first.
        /// </summary>
        private static void RowInit(ref KosimInventory.OptimierungSetRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Typ = 0;
            row.TypAsString = "";
            row.IDObjekt = 0;
            row.Attribut = "";
            row.AttributAsInt = 0;
            row.Wert = 0.0;
            row.Minimum = 0.0;
            row.Maximum = 0.0;
            row.Einheit = "";
            row.Step = 0.0;
            row.UnabhaengigeGroesse = false;
            row.DiskretisierungOptimierung = 0.0;
            row.AuswahlOptimierung = true;
        }

        /// <summary>
        /// Returns on the first row whose id matches, so it tells whether a row exists and does not
        /// count duplicates.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.OptimierungSetRow elem in manager.dsKosimInventory.OptimierungSet.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For Kosimdaten the system id comes from KosimSystem.Create before the row is built, and
        /// that id is returned. For Vorbelegung a default row is added to the preset table and 0 is
        /// returned. Any other DatenKind adds nothing and returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager,
                                   Objekttyp.OPTIMIERUNG_SET,
                                   out id);

                KosimInventory.OptimierungSetRow row = manager.dsKosimInventory.OptimierungSet.NewOptimierungSetRow();
                // A single preset row serves as the template. With no preset row, or with several,
                // the row falls back to RowInit defaults.
                if (manager.dsVorbelegung.OptimierungSet.Rows.Count == 1)
                {
                    KosimInventory.OptimierungSetRow vorbelegungRow = (KosimInventory.OptimierungSetRow)manager.dsVorbelegung.OptimierungSet.Rows[0];
                    RowVorbelegung(ref row, ref vorbelegungRow);
                }
                else
                {
                    RowInit(ref row);
                }
                // Set after the template copy, because copying the ItemArray also copies the
                // preset row's id.
                row.id = id;
                manager.dsKosimInventory.OptimierungSet.AddOptimierungSetRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // The preset row keeps id 0 from RowInit and is not registered with KosimSystem.
                KosimInventory.OptimierungSetRow row = manager.dsVorbelegung.OptimierungSet.NewOptimierungSetRow();
                RowInit(ref row);
                manager.dsVorbelegung.OptimierungSet.AddOptimierungSetRow(row);
            }
            return id;
        }

        /// <summary>
        /// Builds a row for one attribute of one object, taking Bezeichnung, TypAsString and
        /// Einheit from the manager and placing the bounds ten percent around the current value.
        /// Returns the new id, or 0 when a row for the same Typ, IDObjekt and AttributAsInt is
        /// already there. Because of that 0, callers cannot tell a refused call from the id the
        /// Vorbelegung path returns.
        /// </summary>
        public static int Create(ref InventoryManager manager, int typ, int idObjekt, string attribut, int attributAsInt, double orig)
        {
            int id = 0;
            // The duplicate test runs before KosimSystem.Create, so a refused call does not use up
            // a system id.
            if (Exists(ref manager, typ, idObjekt, attributAsInt))
            {
                return 0;
            }

            KosimSystem.Create(ref manager, Objekttyp.OPTIMIERUNG_SET, out id);

            KosimInventory.OptimierungSetRow row = manager.dsKosimInventory.OptimierungSet.NewOptimierungSetRow();
            RowInit(ref row);
            row.id = id;
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref manager, idObjekt);
            row.Typ = typ;
            row.TypAsString = manager.TypAsString(row.Typ);
            row.IDObjekt = idObjekt;
            row.Attribut = attribut;
            row.AttributAsInt = attributAsInt;
            row.Wert = orig;
            row.Einheit = manager.GetFeldEinheit(attributAsInt);
            // Math.Round rounds to two decimals with banker's rounding at midpoints. For orig =
            // 12.34: Minimum = Round(11.106) = 11.11 and Maximum = Round(13.574) = 13.57. For orig
            // = 0 both bounds are 0.
            row.Minimum = Math.Round((orig * 0.9), 2);
            row.Maximum = Math.Round(orig * 1.1, 2);
            // Half the span, so the range splits into two steps. With 11.11 and 13.57 this gives
            // 1.23.
            row.Step = (row.Maximum - row.Minimum) / 2.0;
            // Only the first row added to an empty table becomes the independent quantity, so
            // later rows never take that flag over automatically.
            row.UnabhaengigeGroesse = manager.dsKosimInventory.OptimierungSet.Count == 0;

            //Diskretisierung, falls >1.0 standardmäßig in den Optimierungsdaten aktiviert
            double gD = OptimierungParameter.GetDiskretisierungGlobal(ref manager);
            // With a global discretisation above 1 the span is split into that many parts. For
            // Minimum 9, Maximum 11 and gD 4 this gives 0.5. Otherwise DiskretisierungOptimierung
            // stays 0 from RowInit.
            if (gD > 1.0)
            {
                row.DiskretisierungOptimierung = (row.Maximum - row.Minimum) / gD;
            }
            manager.dsKosimInventory.OptimierungSet.AddOptimierungSetRow(row);

            return id;
        }

        /// <summary>
        /// Keeps the stored Wert in step with an object's attribute value when a row exists for it.
        /// It does nothing if there is no such row or if the value did not change.
        /// </summary>
        public static void CheckValueChange(InventoryManager manager, int typ, int idObjekt, int attribut, double wert)
        {

            // SingleOrDefault returns null when nothing matches and throws when more than one row
            // matches the key.
            KosimInventory.OptimierungSetRow row = manager.dsKosimInventory.OptimierungSet.Where(elem => elem.Typ == typ && elem.IDObjekt == idObjekt && elem.AttributAsInt == attribut).SingleOrDefault();
            if (row != null && wert != row.Wert)
            {
                row.Wert = wert;
                // The bounds are re-centred only when the new value leaves the old range. For
                // Minimum 9, Maximum 11 and Wert 20 they become 18 and 22. Step is left unchanged.
                // If the ColumnChanging handler is attached, the new Minimum is checked against
                // the old Maximum, because Minimum is assigned first.
                if (wert < row.Minimum || wert > row.Maximum)
                {
                    row.Minimum = Math.Round(wert * 0.9, 2);
                    row.Maximum = Math.Round(wert * 1.1, 2);
                }
            }
        }

        /// <summary>
        /// Works as the duplicate test for the key Typ, IDObjekt and AttributAsInt. The DataView
        /// sees only current rows, so deleted rows do not count.
        /// </summary>
        public static bool Exists(ref InventoryManager manager,
                                  int typ,
                                  int idObjekt,
                                  int attribut)
        {
            string attributSearchFor = "Typ";
            string attributSoftFilter = string.Format("Typ = '{0}' AND IDObjekt = '{1}' AND AttributAsInt = '{2}'",
                                                       typ,
                                                       idObjekt,
                                                       attribut);

            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet,
                                         attributSoftFilter,
                                         attributSearchFor,
                                         DataViewRowState.CurrentRows);

            return view.Count == 0 ? false : true;
        }

        /// <summary>
        /// Prüft, ob mindestens UnabhaengigeGroesse = True ist
        /// </summary>
        /// <param name="manager">InventoryManager</param> 
        public static bool CanSensi(ref InventoryManager manager)
        {

            string attributSearchFor = "";
            string attributSoftFilter = string.Format("UnabhaengigeGroesse = True");

            // CurrentRows leaves out deleted rows, so the result is true as soon as one remaining
            // row has UnabhaengigeGroesse set.
            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet,
                                         attributSoftFilter,
                                         attributSearchFor,
                                         DataViewRowState.CurrentRows);

            return view.Count == 0 ? false : true;
        }
        /// <summary>
        /// True when at least one current row has AuswahlOptimierung set. This uses the same
        /// DataView pattern as CanSensi.
        /// </summary>
        public static bool CanOpti(ref InventoryManager manager)
        {

            string attributSearchFor = "";
            string attributSoftFilter = string.Format("AuswahlOptimierung = True");

            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet,
                                         attributSoftFilter,
                                         attributSearchFor,
                                         DataViewRowState.CurrentRows);

            return view.Count == 0 ? false : true;
        }
        /// <summary>
        /// RemoveOptimierungSetRow takes the row out of the collection at once. DeleteAll instead
        /// only marks rows as deleted, unless they were added and never accepted.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.OptimierungSetRow row = Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.OptimierungSet.RemoveOptimierungSetRow(row);
            }
        }

        /// <summary>
        /// Deletes by the key Typ, IDObjekt and AttributAsInt instead of by id. The view is sorted
        /// by Typ, and only the row at position 0 is deleted even when several rows match.
        /// </summary>
        public static void Delete(ref InventoryManager manager,
                                  int typ,
                                  int idObjekt,
                                  int attribut)
        {
            string attributSearchFor = "Typ";
            string attributSoftFilter = string.Format("Typ = '{0}' AND IDObjekt = '{1}' AND AttributAsInt = '{2}'",
                                                       typ,
                                                       idObjekt,
                                                       attribut);

            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet,
                                         attributSoftFilter,
                                         attributSearchFor,
                                         DataViewRowState.CurrentRows);

            if (view.Count > 0)
            {
                view.Delete(0);
            }
        }
        /// <summary>
        /// Marks every row that belongs to object idObjekt. Select returns current rows only, so
        /// rows that were already deleted are not touched again.
        /// </summary>
        public static void DeleteAll(InventoryManager manager,
                                  int idObjekt)
        {
            string attributSoftFilter = string.Format("IDObjekt = {0}", idObjekt);
                                         
            foreach (DataRow row in manager.dsKosimInventory.OptimierungSet.Select(attributSoftFilter))
            {
                try
                {                   
                    // An exception from one row is caught, so the loop still goes on to the
                    // remaining rows.
                    row.Delete();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Copies all column values from the preset row, id included. Create therefore overwrites
        /// id afterwards.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.OptimierungSetRow row,
                                           ref KosimInventory.OptimierungSetRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Scans Rows in order and returns the first row with the given id, or null.
        /// </summary>
        public static KosimInventory.OptimierungSetRow Get(ref InventoryManager manager,
                                                           int id)
        {
            foreach (KosimInventory.OptimierungSetRow row in manager.dsKosimInventory.OptimierungSet.Rows)
            {
                // Reading a column of a row marked as deleted throws, and the catch skips such
                // rows instead of ending the scan.
                try
                {
                    if (row.id == id)
                    {
                        return row;
                    }
                }
                catch
                { }
            }
            return null;
        }

        /// <summary>
        /// Returns the id of the first current row with this AttributAsInt in Attribut sort order,
        /// or 0 when none exists.
        /// </summary>
        public static int GetID(ref InventoryManager manager,
                                int attribut)
        {
            string attributSoftFilter = "AttributAsInt = '" + attribut.ToString() + "'";
            string attributSearchFor = "Attribut";

            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet, attributSoftFilter, attributSearchFor, DataViewRowState.CurrentRows);
            if (view.Count == 0)
            {
                return 0;
            }
            // The view gives column values as object, so id is unboxed straight to int.
            return (int)view[0]["id"];
        }

        /// <summary>
        /// Filters on id and returns the Attribut string of the first match, or null when no row
        /// has that id.
        /// </summary>
        public static string GetAttribut(ref InventoryManager manager, int id)
        {
            string attributSoftFilter = "id = " + id.ToString();

            string attributSearchFor = "id";

            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet, attributSoftFilter, attributSearchFor, DataViewRowState.CurrentRows);

            if (view.Count == 0)
            {
                return null;
            }

            return (string)view[0]["Attribut"];
        }

        /// <summary>
        /// Matches rows by AttributAsInt and then looks them up again with FindRows on the view's
        /// sort key.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager,
                                    int attribut)
        {
            string attributSoftFilter = "AttributAsInt = '" + attribut.ToString() + "'";
            string attributSearchFor = "Attribut ASC";

            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet,
                                         attributSoftFilter,
                                         attributSearchFor,
                                         DataViewRowState.CurrentRows);

            DataRowView[] foundRows = view.FindRows(attribut);

            if (foundRows.Length > 0)
            {
                int IDObjektPrev = -1;
                // Compares each found row's IDObjekt with the row before it. The method returns
                // false at the first repeat and true if there is none, including when nothing was
                // found.
                foreach (DataRowView row in foundRows)
                {
                    if (IDObjektPrev == (int)row["IDObjekt"])
                    {
                        return false;
                    }
                    IDObjektPrev = (int)row["IDObjekt"];
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Works like the int overload, but the filter uses the Attribut text, escaped so that an
        /// apostrophe in the name cannot break the filter expression.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager,
                                    string attribut)
        {
            string attributSoftFilter = "Attribut = '" + EscapeFilterValue(attribut) + "'";
            string attributSearchFor = "Attribut ASC";

            DataView view = new DataView(manager.dsKosimInventory.OptimierungSet,
                                         attributSoftFilter,
                                         attributSearchFor,
                                         DataViewRowState.CurrentRows);

            DataRowView[] foundRows = view.FindRows(attribut);

            if (foundRows.Length > 0)
            {
                int IDObjektPrev = -1;
                foreach (DataRowView row in foundRows)
                {
                    if (IDObjektPrev == (int)row["IDObjekt"])
                    {
                        return false;
                    }
                    IDObjektPrev = (int)row["IDObjekt"];
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Makes sure at least one row is the independent quantity. If no row has the flag, the
        /// first row in Rows order gets it. An empty table stays unchanged.
        /// </summary>
        public static void SetUnabhaengigeGroesse(ref InventoryManager manager)
        {
            bool vorhanden = false;
            foreach (KosimInventory.OptimierungSetRow row in manager.dsKosimInventory.OptimierungSet.Rows)
                if (row.UnabhaengigeGroesse)
                {
                    vorhanden = true;
                    break;
                }
            if (!vorhanden)
            {
                // The break right after the first assignment limits the change to a single row.
                foreach (KosimInventory.OptimierungSetRow row in manager.dsKosimInventory.OptimierungSet.Rows)
                {
                    row.UnabhaengigeGroesse = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads one CSV record in the same field order Write uses. It starts at id, so the stream
        /// must already be past the record marker that Write puts first.
        /// </summary>
        public static void Read(ref InventoryManager manager,
                                ref CSVReader csv)
        {
            KosimInventory.OptimierungSetRow row;

            // In merge mode rows are collected in dsMerge instead of the live inventory table.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.OptimierungSet.NewOptimierungSetRow();
            }
            else
            {
                row = manager.dsMerge.OptimierungSet.NewOptimierungSetRow();
            }
            // The defaults cover Bezeichnung, TypAsString and Einheit, which are derived and never
            // read from the file.
            RowInit(ref row);

            row.id = csv.ReadInt32();
            row.Typ = csv.ReadInt32();
            // TypAsString, Bezeichnung and Einheit are rebuilt from the manager right after their
            // source fields are read, so the objects they refer to need to be loaded already.
            row.TypAsString = manager.TypAsString(row.Typ);
            row.IDObjekt = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref manager, row.IDObjekt);
            row.Attribut = csv.ReadString();
            row.AttributAsInt = csv.ReadInt32();
            row.Einheit = manager.GetFeldEinheit(row.AttributAsInt);
            row.Wert = csv.ReadDouble();
            row.Minimum = csv.ReadDouble();
            row.Maximum = csv.ReadDouble();
            row.Step = csv.ReadDouble();
            row.UnabhaengigeGroesse = csv.ReadBoolean();
            row.DiskretisierungOptimierung = csv.ReadDouble();
            row.AuswahlOptimierung = csv.ReadBoolean();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.OptimierungSet.AddOptimierungSetRow(row);
            }
            else
            {
                manager.dsMerge.OptimierungSet.AddOptimierungSetRow(row);
            }
        }

        /// <summary>
        /// Writes one CSV line per row in Rows, each starting with the localized record marker. The
        /// field order here is the contract with Read and with WriteHeader.
        /// </summary>
        public static void Write(ref InventoryManager manager,
                                 ref CSVWriter csv,
                                 bool withHeader)
        {
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }

            // The marker comes from the resource manager, so the marker text depends on the
            // resources loaded.
            string kennung = manager.rm.GetString("CSVKennungOptimierungSet");

            foreach (KosimInventory.OptimierungSetRow row in manager.dsKosimInventory.OptimierungSet.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.Typ);
                csv.WriteInt32(row.IDObjekt);
                csv.WriteString(row.Attribut);
                csv.WriteInt32(row.AttributAsInt);
                csv.WriteDouble(row.Wert);
                csv.WriteDouble(row.Minimum);
                csv.WriteDouble(row.Maximum);
                csv.WriteDouble(row.Step);
                csv.WriteBoolean(row.UnabhaengigeGroesse);
                csv.WriteDouble(row.DiskretisierungOptimierung);
                csv.WriteBoolean(row.AuswahlOptimierung);

                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes one header line with a localized label and the .NET type code of each column, in
        /// the same order as the data lines.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager,
                                       ref CSVWriter csv)
        {
            // This row is built only to read the type codes of the typed values. It is never added
            // to a table.
            KosimInventory.OptimierungSetRow row = manager.dsKosimInventory.OptimierungSet.NewOptimierungSetRow();
            RowInit(ref row);

            csv.WriteString("HEADER_OPTIMIERUNG_SET");
            // Each cell is the label, an underscore and the type name, for example the id label
            // followed by _Int32, or Wert followed by _Double.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Typ_Optimierung") + "_" + row.Typ.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDObjekt") + "_" + row.IDObjekt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Attribut") + "_" + row.Attribut.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AttributAsInt") + "_" + row.AttributAsInt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Wert") + "_" + row.Wert.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Min") + "_" + row.Minimum.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Max") + "_" + row.Maximum.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Step") + "_" + row.Step.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UnabhaengigeGroesse") + "_" + row.UnabhaengigeGroesse.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DiskretisierungOptimierung") + "_" + row.DiskretisierungOptimierung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AuswahlOptimierung") + "_" + row.AuswahlOptimierung.GetTypeCode().ToString());
            csv.NextLine();
            row = null;
        }

        /// <summary>
        /// Reads one binary record in the field order the binary Write uses. The marker byte Write
        /// puts first is not read here, so the caller must already have read it.
        /// </summary>
        public static void Read(ref InventoryManager manager,
                                ref BinaryReader bin)
        {
            KosimInventory.OptimierungSetRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.OptimierungSet.NewOptimierungSetRow();
            }
            else
            {
                row = manager.dsMerge.OptimierungSet.NewOptimierungSetRow();
            }
            bool error = false;
            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.Typ = bin.ReadInt32();
            row.TypAsString = manager.TypAsString(row.Typ);
            row.IDObjekt = bin.ReadInt32();
            // A null Bezeichnung means the referenced object is unknown. The row is then marked as
            // an error and left out.
            string bezeichnung = KosimSystem.GetBezeichnung(ref manager, row.IDObjekt);
            if (bezeichnung == null)
            {
                error = true;
            }
            else
            {
                row.Bezeichnung = bezeichnung;
            }
            row.Attribut = bin.ReadString();
            row.AttributAsInt = bin.ReadInt32();
            row.Einheit = manager.GetFeldEinheit(row.AttributAsInt);
            row.Wert = bin.ReadDouble();
            row.Minimum = bin.ReadDouble();
            row.Maximum = bin.ReadDouble();
            row.Step = bin.ReadDouble();
            row.UnabhaengigeGroesse = bin.ReadBoolean();
            row.DiskretisierungOptimierung = bin.ReadDouble();
            row.AuswahlOptimierung = bin.ReadBoolean();

            // All fields were read even for a row that is left out, so the stream stays aligned
            // for the next record.
            if (!error)
            {
                if (!manager.Merge)
                {
                    manager.dsKosimInventory.OptimierungSet.AddOptimierungSetRow(row);
                }
                else
                {
                    manager.dsMerge.OptimierungSet.AddOptimierungSetRow(row);
                }
            }
        }

        /// <summary>
        /// Every record starts with a marker byte, followed by the same twelve fields in the same
        /// order that the binary Read expects.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.OptimierungSetRow row in manager.dsKosimInventory.OptimierungSet.Rows)
            {
                bin.Write((byte)178);
                bin.Write(row.id);
                bin.Write(row.Typ);
                bin.Write(row.IDObjekt);
                bin.Write(row.Attribut);
                bin.Write(row.AttributAsInt);
                bin.Write(row.Wert);
                bin.Write(row.Minimum);
                bin.Write(row.Maximum);
                bin.Write(row.Step);
                bin.Write(row.UnabhaengigeGroesse);
                bin.Write(row.DiskretisierungOptimierung);
                bin.Write(row.AuswahlOptimierung);
            }
        }

        /// <summary>
        /// Builds one row from an OptimierungSet element whose start tag is the reader's current
        /// node. The id comes from the element's attribute and the other values from child elements
        /// in any order.
        /// </summary>
        public static void Read(ref InventoryManager manager,
                                ref XmlTextReader tr,
                                DatenKind datenKind)
        {
            KosimInventory.OptimierungSetRow row;

            if (datenKind == DatenKind.Vorbelegung)
            {
                row = manager.dsVorbelegung.OptimierungSet.NewOptimierungSetRow();
            }
            else
            {
                if (!manager.Merge)
                {
                    row = manager.dsKosimInventory.OptimierungSet.NewOptimierungSetRow();
                }
                else
                {
                    row = manager.dsMerge.OptimierungSet.NewOptimierungSetRow();
                }
            }
            RowInit(ref row);

            // Read while the reader is still on the start tag, before the loop moves past it.
            row.id = XMLHelper.getAttributeInt32(tr, "id");

            // Child element names that are not known are ignored. If the stream ends before the
            // closing OptimierungSet tag, the row is never added.
            while (tr.Read())
            {
                string name = string.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // The XML names Min and Max fill the Minimum and Maximum columns, matching
                        // the names the XML Write produces.
                        if (tr.Name.CompareTo("Typ") == 0)
                        {
                            row.Typ = XMLHelper.getElementInt32(tr);
                            row.TypAsString = manager.TypAsString(row.Typ);
                        }
                        else if (tr.Name.CompareTo("IDObjekt") == 0)
                        {
                            row.IDObjekt = XMLHelper.getElementInt32(tr);
                            row.Bezeichnung = KosimSystem.GetBezeichnung(ref manager, row.IDObjekt);
                        }
                        else if (tr.Name.CompareTo("Attribut") == 0)
                        {
                            row.Attribut = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("AttributAsInt") == 0)
                        {
                            row.AttributAsInt = XMLHelper.getElementInt32(tr);
                            row.Einheit = manager.GetFeldEinheit(row.AttributAsInt);
                        }
                        else if (tr.Name.CompareTo("Min") == 0)
                        {
                            row.Minimum = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Max") == 0)
                        {
                            row.Maximum = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Step") == 0)
                        {
                            row.Step = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Wert") == 0)
                        {
                            row.Wert = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("UnabhaengigeGroesse") == 0)
                        {
                            row.UnabhaengigeGroesse = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("DiskretisierungOptimierung") == 0)
                        {
                            row.DiskretisierungOptimierung = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("AuswahlOptimierung") == 0)
                        {
                            row.AuswahlOptimierung = XMLHelper.getElementBoolean(tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The row is added to its table only here, on the closing tag, and then
                        // the method returns. End tags of child elements just fall through.
                        if (tr.Name.CompareTo("OptimierungSet") == 0)
                        {
                            if (datenKind == DatenKind.Vorbelegung)
                            {
                                manager.dsVorbelegung.OptimierungSet.AddOptimierungSetRow(row);
                            }
                            else
                            {
                                if (!manager.Merge)
                                {
                                    manager.dsKosimInventory.OptimierungSet.AddOptimierungSetRow(row);
                                }
                                else
                                {
                                    manager.dsMerge.OptimierungSet.AddOptimierungSetRow(row);
                                }
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one OptimierungSet element per row with id as an attribute. The element names
        /// must stay the same as the ones the XML Read matches.
        /// </summary>
        public static void Write(ref InventoryManager manager,
                                 ref XmlTextWriter tw)
        {
            foreach (KosimInventory.OptimierungSetRow row in manager.dsKosimInventory.OptimierungSet.Rows)
            {
                tw.WriteStartElement("OptimierungSet");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Typ", row.Typ.ToString());
                tw.WriteElementString("IDObjekt", row.IDObjekt.ToString());
                tw.WriteElementString("Attribut", row.Attribut);
                tw.WriteElementString("AttributAsInt", row.AttributAsInt.ToString());
                // Doubles are formatted with manager.nf, so the numbers do not depend on the
                // machine's culture. Booleans are written as True or False.
                tw.WriteElementString("Wert", row.Wert.ToString(manager.nf));
                tw.WriteElementString("Min", row.Minimum.ToString(manager.nf));
                tw.WriteElementString("Max", row.Maximum.ToString(manager.nf));
                tw.WriteElementString("Step", row.Step.ToString(manager.nf));
                tw.WriteElementString("UnabhaengigeGroesse", row.UnabhaengigeGroesse.ToString());
                tw.WriteElementString("DiskretisierungOptimierung", row.DiskretisierungOptimierung.ToString(manager.nf));
                tw.WriteElementString("AuswahlOptimierung", row.AuswahlOptimierung.ToString());
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// These check definitions are shared by every caller. ReadCheck fills them, and all Check
        /// methods pass them to Check.Compare, with chObjectCaption as the heading of each message.
        /// </summary>
        public static string chObjectCaption = "";
        public static CheckInt32 chTyp = new CheckInt32();
        public static CheckReferenz chIDObjekt = new CheckReferenz();
        public static CheckBezeichnung chAttribut = new CheckBezeichnung();
        public static CheckConditionDouble chMin = new CheckConditionDouble();
        public static CheckConditionDouble chMax = new CheckConditionDouble();
        public static CheckConditionDouble chStep1 = new CheckConditionDouble();
        public static CheckConditionDouble chStep2 = new CheckConditionDouble();
        public static CheckConditionInt32 chStep3 = new CheckConditionInt32();
        public static CheckConditionInt32 chUG1 = new CheckConditionInt32();
        public static CheckConditionInt32 chUG2 = new CheckConditionInt32();
        public static CheckConditionInt32 chAO1 = new CheckConditionInt32();
        public static CheckDouble chWert = new CheckDouble();

        /// <summary>
        /// Reads the check definitions for this table. Each Element child picks its target check
        /// object through its typ attribute, and typ values that are not listed are ignored.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                string name = string.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Only elements named Element are looked at. An Element that has child
                        // content of its own would end the loop at its own end tag.
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string type = tr.GetAttribute("typ");
                            if (type == "Typ_Optimierung")
                            {
                                chTyp.GetAttribute(ref tr);
                            }
                            else if (type == "IDObjekt")
                            {
                                chIDObjekt.GetAttribute(ref tr);
                            }
                            else if (type == "Attribut")
                            {
                                chAttribut.GetAttribute(ref tr);
                            }
                            else if (type == "Min")
                            {
                                chMin.GetAttribute(ref tr);
                            }
                            else if (type == "Max")
                            {
                                chMax.GetAttribute(ref tr);
                            }
                            else if (type == "Step1")
                            {
                                chStep1.GetAttribute(ref tr);
                            }
                            else if (type == "Step2")
                            {
                                chStep2.GetAttribute(ref tr);
                            }
                            else if (type == "Step3")
                            {
                                chStep3.GetAttribute(ref tr);
                            }
                            else if (type == "Wert")
                            {
                                chWert.GetAttribute(ref tr);
                            }
                            else if (type == "UnabhaengigeGroesse1")
                            {
                                chUG1.GetAttribute(ref tr);
                            }
                            else if (type == "UnabhaengigeGroesse2")
                            {
                                chUG2.GetAttribute(ref tr);
                            }
                            else if (type == "AuswahlOptimierung1")
                            {
                                chAO1.GetAttribute(ref tr);
                            }
                        }
                        break;

                    // The first end tag of any name ends the method, so the definition must
                    // consist of empty elements inside one parent.
                    case XmlNodeType.EndElement:
                        {
                            return;
                        }
                }
            }
        }

        /// <summary>
        /// Runs the row checks on every row and adds up the message counts. Later checks on a row
        /// are skipped once an earlier one has reported. The checks that apply to the whole set are
        /// reported at most once per run.
        /// </summary>
        public static int CheckAllElements(ref InventoryManager manager)
        {
            int nErrors = 0;
            int prevErrors = 0;
            // Both flags are static and keep their value between runs, so they are reset here
            // before the first row.
            bCheckSensitivitaet = false;
            bCheckAuswahlOptimierung = false;

            foreach (KosimInventory.OptimierungSetRow row in manager.dsKosimInventory.OptimierungSet.Rows)
            {
                nErrors += CheckTyp(row.Attribut.ToString(),
                                    row.Typ,
                                    ProtokollKind.DataSet);
                nErrors += CheckIDObjekt(row.Attribut.ToString(),
                                         row.IDObjekt,
                                         ProtokollKind.DataSet);
                nErrors += CheckAttribut(row.Attribut.ToString(),
                                         row.Attribut,
                                         ProtokollKind.DataSet);

                // The snapshot is taken after the Typ, IDObjekt and Attribut checks, so errors
                // from those three do not block the range and step checks below.
                prevErrors = nErrors;
                nErrors += CheckMin(row.Attribut.ToString(),
                                    row.Minimum,
                                    row.Maximum,
                                    ProtokollKind.DataSet);
                // CheckMax runs only when CheckMin reported nothing. A CheckMin error leaves
                // prevErrors behind nErrors, which also skips both step checks for this row.
                if (nErrors == prevErrors)
                {
                    nErrors += CheckMax(row.Attribut.ToString(),
                                     row.Maximum,
                                     row.Minimum,
                                     ProtokollKind.DataSet);
                    prevErrors = nErrors;
                }
                // wir prüfen, ob der Benutzer weniger als 11 Sensitivitätsrechenläufe in den Dialogbedingungen eingetragen hat
                int anzahl = 0;
                // anzahl stays 0 when no independent row matches this Bezeichnung and Attribut, so
                // only rows with UnabhaengigeGroesse set can raise the count error.
                AnzahlSensitivitaetRechenlauefe(row.Bezeichnung,
                                                row.Attribut,
                                                ref anzahl,
                                                ref manager,
                                                ProtokollKind.DataSet);
                // 11 Sensitialitätsrechenläufe sind die Default-Anzahl in den Dialogbedingungen
                if (anzahl > 11)
                {
                    CheckAnzahlSensitivitaetRechenlauefe(row.Bezeichnung.ToString(),
                                                         2,
                                                         ProtokollKind.DataSet);
                    nErrors += 1;
                }
                // Resource lookup of the attribute's display name. ResourceManager.GetString
                // returns null for a key that is missing.
                string sAttrName = Properties.Resources.ResourceManager.GetString(row.Attribut.ToString());
                // The step checks only concern the independent quantity, and they are skipped when
                // the range or count checks on this row added errors.
                if (nErrors == prevErrors && row.UnabhaengigeGroesse == true)
                {
                    nErrors += CheckStep1(sAttrName,
                                         row.Step,
                                         row.Minimum,
                                         row.Maximum,
                                         ProtokollKind.DataSet);
                    prevErrors = nErrors;
                }
                if (nErrors == prevErrors && row.UnabhaengigeGroesse == true)
                {
                    nErrors += CheckStep2(sAttrName,
                                         row.Step,
                                         row.Minimum,
                                         row.Maximum,
                                         ProtokollKind.DataSet);
                }
                // bCheckSensitivitaet is set once CheckUnabhaengigeGroesse reports, which keeps
                // the set-wide check on the number of independent quantities from being reported
                // again for every row. The first call checks the minimum, the second the maximum,
                // and the second is skipped once the first one has reported.
                if (!bCheckSensitivitaet)
                {
                    nErrors += CheckUnabhaengigeGroesseMin(sAttrName, false, ref manager, ProtokollKind.DataSet);

                }
                if (!bCheckSensitivitaet)
                {
                    nErrors += CheckUnabhaengigeGroesse(sAttrName, false, ref manager, ProtokollKind.DataSet);

                }
                // Like the sensitivity flag, bCheckAuswahlOptimierung stops the set-wide selection
                // warning from being repeated once it has been reported in this run.
                if (!bCheckAuswahlOptimierung)
                {
                    nErrors += CheckAuswahlOptimierungMin(sAttrName, false, ref manager, ProtokollKind.DataSet);

                }

            }
            return nErrors;
        }
        /// <summary>
        /// Reports the step-count message through chStep3 with error severity. Its caller adds one
        /// to its own error count instead of using the return value.
        /// </summary>
        public static int CheckAnzahlSensitivitaetRechenlauefe(string attribut,
                                                    int typ,
                                                    ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption,
                                 attribut,
                                 InventoryManager.chrm.GetString("Step"),
                                 Meldungstyp.Fehler,
                                 chStep3,
                                 pK);
        }

        /// <summary>
        /// Checks the Typ value against chTyp. The attribute name only identifies the row in the
        /// message.
        /// </summary>
        public static int CheckTyp(string attribut,
                                   int typ,
                                   ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption,
                                 attribut,
                                 InventoryManager.chrm.GetString("Typ_Optimierung"),
                                 typ,
                                 chTyp,
                                 pK);
        }

        public static int CheckIDObjekt(string attribut,
                                        int idObjekt,
                                        ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption,
                                 attribut,
                                 InventoryManager.chrm.GetString("IDObjekt"),
                                 idObjekt,
                                 KosimObjekt.Objekttyp.OPTIMIERUNG_SET,
                                 chIDObjekt,
                                 pK);
        }

        /// <summary>
        /// Uses the global InventoryManager.Manager for the uniqueness test, because no manager is
        /// passed in. The IsUnique result is passed to the compare as a flag.
        /// </summary>
        public static int CheckAttribut(string attribut,
                                        string elementattribut,
                                        ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            return Check.CompareBezeichnung(chObjectCaption,
                                            attribut,
                                            InventoryManager.chrm.GetString("Attribut"),
                                            elementattribut,
                                            OptimierungSet.IsUnique(ref manager, elementattribut),
                                            chAttribut,
                                            pK);
        }

        /// <summary>
        /// Checks the range with error severity through chMin. Column_Changing calls it with the
        /// proposed Minimum and the stored Maximum.
        /// </summary>
        public static int CheckMin(string attribut,
                                   double min,
                                   double max,
                                   ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption,
                                 attribut,
                                 InventoryManager.chrm.GetString("Min"),
                                 min,
                                 max,
                                 chMin,
                                 pK,
                                 Meldungstyp.Fehler);
        }

        public static int CheckMax(string attribut,
                                   double max,
                                   double min,
                                   ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption,
                                 attribut,
                                 InventoryManager.chrm.GetString("Max"),
                                 min,
                                 max,
                                 chMax,
                                 pK,
                                 Meldungstyp.Fehler);
        }

        /// <summary>
        /// Reports only when one step covers the whole range or more. With Minimum 9 and Maximum
        /// 11, a step of 2 reports and a step of 1.99 does not. Otherwise it returns 0.
        /// </summary>
        public static int CheckStep1(string attribut,
                                    double step,
                                    double min,
                                    double max,
                                    ProtokollKind pK)
        {
            int meldung = 0;
            if (step >= (max - min))
            {
                meldung = Check.Compare(chObjectCaption,
                                    attribut,
                                    InventoryManager.chrm.GetString("Step"),
                                    true,
                                    chStep1,
                                    pK);
            }
            return meldung;
        }

        public static int CheckStep2(string attribut,
                                    double step,
                                    double min,
                                    double max,
                                    ProtokollKind pK)
        {
            return 0;
        }
        /// <summary>
        /// Counts selected rows in the table and adds 1 when the current row is passed as selected.
        /// A total of zero gives a warning through chAO1 and sets bCheckAuswahlOptimierung.
        /// </summary>
        public static int CheckAuswahlOptimierungMin(string attribut,
                                    bool bUnabhaengigeGroesseAktuellerDS,
                                    ref InventoryManager manager,
                                    ProtokollKind pK)
        {
            int meldung = 0;
            int AktuellerDS = bUnabhaengigeGroesseAktuellerDS ? 1 : 0;
            string attributSearchFor = "AuswahlOptimierung = True";
            if(manager.dsKosimInventory.OptimierungSet.Select(attributSearchFor).Length + AktuellerDS == 0)
            {
                meldung = Check.Compare(chObjectCaption,
                                    attribut,
                                    InventoryManager.chrm.GetString("AuswahlOptimierung1"),
                                    Meldungstyp.Warnung,
                                    chAO1,
                                    pK);
            }
            
            if(meldung > 0)
            {
                bCheckAuswahlOptimierung = true;
            }
            return meldung;
        }
        /// <summary>
        /// Warns through chUG1 when no row, including the optional current one, is an independent
        /// quantity. Any message sets bCheckSensitivitaet.
        /// </summary>
        public static int CheckUnabhaengigeGroesseMin(string attribut,
                                    bool bUnabhaengigeGroesseAktuellerDS,
                                    ref InventoryManager manager,
                                    ProtokollKind pK)
        {
            int meldung = 0;
            int AktuellerDS = bUnabhaengigeGroesseAktuellerDS ? 1 : 0;
            string attributSearchFor = "UnabhaengigeGroesse = True";

            if (manager.dsKosimInventory.OptimierungSet.Select(attributSearchFor).Length + AktuellerDS == 0)
            {
                meldung = Check.Compare(chObjectCaption,
                                    attribut,
                                    InventoryManager.chrm.GetString("UnabhaengigeGroesse1"),
                                    Meldungstyp.Warnung,
                                    chUG1,
                                    pK);
            }
            
            if(meldung > 0)
            {
                bCheckSensitivitaet = true;
            }
            return meldung;
        }
        /// <summary>
        /// Reports through chUG2 when more than two rows are independent. During an edit the row's
        /// stored value is still the old one. So two flagged rows plus a proposed true give 2 + 1 =
        /// 3 &gt; 2 and a report.
        /// </summary>
        public static int CheckUnabhaengigeGroesse(string attribut,
                                    bool bUnabhaengigeGroesseAktuellerDS,
                                    ref InventoryManager manager,
                                    ProtokollKind pK)
        {
            int meldung = 0;
            int maxCount = 2;
            int AktuellerDS = bUnabhaengigeGroesseAktuellerDS ? 1 : 0;
            string attributSearchFor = "UnabhaengigeGroesse = True";


            if (manager.dsKosimInventory.OptimierungSet.Select(attributSearchFor).Length + AktuellerDS > maxCount)
            {
                meldung = Check.Compare(chObjectCaption,
                                    attribut,
                                    InventoryManager.chrm.GetString("UnabhaengigeGroesse2"),
                                    true,
                                    chUG2,
                                    pK);
            }
            
            if(meldung > 0)
            {
                bCheckSensitivitaet = true;
            }
            return meldung;
        }
        /// <summary>
        /// These stop the set-wide checks from reporting more than once in a CheckAllElements run.
        /// The Min variants set them whenever they produce a message.
        /// </summary>
        private static bool bCheckSensitivitaet = false;
        private static bool bCheckAuswahlOptimierung = false;
        /// <summary>
        /// Returns its result through anzahl, not the return value. It takes the first independent
        /// row with the given Bezeichnung and Attribut, and anzahl comes out one higher than the
        /// number of points from Minimum to Maximum. Apostrophes in both filter values are escaped.
        /// </summary>
        public static int AnzahlSensitivitaetRechenlauefe(string bezeichnung,
                                    string attribut,
                                    ref int anzahl,
                                    ref InventoryManager manager,
                                    ProtokollKind pK)
        {
            string attributSoftFilter = string.Format("UnabhaengigeGroesse = True AND Bezeichnung ='{0}' AND Attribut = '{1}'",
                                                       EscapeFilterValue(bezeichnung),
                                                       EscapeFilterValue(attribut));
            System.Data.DataRow[] rows = manager.dsKosimInventory.OptimierungSet.Select(attributSoftFilter);
            System.Data.DataRow dr = null;
            if (rows.Length != 0) 
            {
                dr = rows[0];
                double dMin = (double)dr["Minimum"];
                double dMax = (double)dr["Maximum"];
                double dStep = (double)dr["Step"];
                // A step below 0.0001 is replaced by half the span. This also keeps the loop below
                // from running almost endlessly.
                if (dStep < 0.0001) // Schutz vor sehr kleinen Schrittweiten
                {
                    dStep = (dMax - dMin) / 2.0;
                }
                // With Minimum above Maximum anzahl is not set and keeps the caller's value.
                if (dMin <= dMax)
                {
                    anzahl = 1;

                    if (dStep <= 0.0)
                    {
                        anzahl = 2;
                    }
                    else
                    {
                        // For Minimum 9, Maximum 11 and Step 1 the points 9, 10 and 11 raise
                        // anzahl from 1 to 4. For Minimum 0, Maximum 10 and Step 1 the result is
                        // 12, which is above 11 in CheckAllElements.
                        while (dMin <= dMax)
                        {
                            anzahl = anzahl + 1;
                            dMin = dMin + dStep;
                        }
                    }
                }
            }                        
            // Always 0, so the caller reads anzahl instead and builds the message itself.
            return 0;
        }

        /// <summary>
        /// Checks a single Wert against chWert. CheckAllElements does not call it.
        /// </summary>
        public static int CheckWert(string attribut,
                                    double wert,
                                    ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption,
                                 attribut,
                                 InventoryManager.chrm.GetString("Wert"),
                                 wert,
                                 chWert,
                                 pK);
        }

        /// <summary>
        /// Each call attaches the handler once more, so calling it twice makes every column change
        /// get checked twice.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.OptimierungSet.ColumnChanging += Column_Changing;
        }

        /// <summary>
        /// Runs before a new value is stored. e.ProposedValue holds the new value, and the row
        /// still shows the old values of all its columns.
        /// </summary>
        private static void Column_Changing(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            InventoryManager manager = InventoryManager.Manager;
            // Clears the collected check info before each change, so the check messages refer to
            // this one edit only.
            Check.checkInfo.Init();

            switch (e.Column.ColumnName)
            {
                case "Typ":
                    break;

                case "IDObjekt":
                    break;

                case "Attribut":
                    break;

                case "Minimum":
                    {
                        // The stored row is looked up by id to read the other bound, which is
                        // compared with the proposed value.
                        KosimInventory.OptimierungSetRow row = OptimierungSet.Get(ref manager, (int)e.Row["id"]);
                        if (row != null)
                        {
                            CheckMin(e.Row["Attribut"].ToString(),
                                     (double)e.ProposedValue,
                                     row.Maximum,
                                     ProtokollKind.CheckInfo);
                        }
                    }
                    break;

                case "Maximum":
                    {
                        KosimInventory.OptimierungSetRow row = OptimierungSet.Get(ref manager, (int)e.Row["id"]);
                        if (row != null)
                        {
                            CheckMax(e.Row["Attribut"].ToString(),
                                     (double)e.ProposedValue,
                                     row.Minimum,
                                     ProtokollKind.CheckInfo);
                        }
                    }
                    break;

                case "Step":
                    {
                        KosimInventory.OptimierungSetRow row = OptimierungSet.Get(ref manager, (int)e.Row["id"]);
                        if (row != null)
                        {
                            // The second step check runs only when the first one reported nothing
                            // for the proposed step.
                            if (OptimierungSet.CheckStep1(e.Row["Attribut"].ToString(),
                                                           (double)e.ProposedValue,
                                                           row.Minimum,
                                                           row.Maximum,
                                                           ProtokollKind.CheckInfo) == 0)
                            {
                                OptimierungSet.CheckStep2(e.Row["Attribut"].ToString(),
                                                           (double)e.ProposedValue,
                                                           row.Minimum,
                                                           row.Maximum,
                                                           ProtokollKind.CheckInfo);
                            }
                        }
                    }
                    break;

                case "Wert":
                    break;

                // The proposed flag is passed as the current row's value, so switching a row to
                // true is counted before it is stored.
                case "UnabhaengigeGroesse":
                    CheckUnabhaengigeGroesse(e.Row["Attribut"].ToString(),
                                             (bool)e.ProposedValue,
                                             ref manager,
                                             ProtokollKind.CheckInfo);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Selects the rows whose id equals idObject and replaces each row's IDObjekt with the
        /// value from CheckAndSetBinding, which rebinds the reference after a merge.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            DataRow[] rows;
            string attributSoftFilter = "id = '" + idObject.ToString() + "'";
            
            rows = myInventoryManager.dsKosimInventory.OptimierungSet.Select(attributSoftFilter);

            foreach (KosimInventory.OptimierungSetRow row in rows)
            {
                row.IDObjekt = myInventoryManager.CheckAndSetBinding(row.IDObjekt);
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted literal of a DataColumn
        /// filter expression. For example a'b becomes a''b. Null is passed through unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
