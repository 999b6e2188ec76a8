/*
 * Keeps the rows of the inventory dataset's Transportelement table: it creates them from a single
 * preset row or from zeroed defaults, looks them up by id or designation, deletes them and writes
 * and reads them as CSV, binary or XML. Each Read method fills one row and adds it either to the
 * main dataset or to the merge dataset, depending on manager.Merge. The merge helpers then
 * renumber ids that clash, rewrite references in the other element tables and copy the merged rows
 * into the main table. The check functions use the static ch* fields and chObjectCaption, which
 * ReadCheck fills. Once DataTableColumnChanging has attached Column_Changing, they also run on
 * every edit of a designation or flow time. XML element names and CSV header names come from
 * manager.rm, so writer and reader must use the same resources.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.IO;
using Evdania.IO;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Transportelement stellt die Methoden zum
    /// Bearbeiten von Transportelementen aus der
    /// Tabelle des Typs KosimInventory.TransportelementDataTable
    /// zur Verfügung.
    /// Transportelemente sind Netzelemente des Abflusssystems,
    /// die ausschließlich den Abfluss einer Wasserspiegelhöhe
    /// zuordnen.
    /// In Transportelementen ist kein Wasser gespeichert.
    /// </summary>
    public partial class Transportelement : KosimObjekt
    {
        #region Functions

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public Transportelement() : base() { }

        /// <summary>
        /// Initialisierung einer neuen TransportelementRow.
        /// </summary>
        /// <param name="row">Referenz auf TransportelementRow</param>
        private static void RowInit(ref KosimInventory.TransportelementRow row)
        {
            // Gives every typed column a neutral value. The strongly typed accessors used later,
            // such as GetTypeCode in WriteHeader or the field reads in the writers, then never
            // meet DBNull. Callers overwrite id and usually Bezeichnung afterwards, so the 0 and
            // "" set here are only placeholders.
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.Ansatz = 0;
            row.Laenge = 0.0;
            row.Js = 0.0;
            row.MQ = 0.0;
            row.Fliesszeit = 0.0;
            row.Durchmesser = 0.0;
            row.Querschnittsflaeche = 0.0;
            row.Rauheit = 0.0;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
            row.GKKRechts1 = 0.0;
            row.GKKHoch1 = 0.0;
            row.mNN1 = 0.0;
            row.GKKRechts2 = 0.0;
            row.GKKHoch2 = 0.0;
            row.mNN2 = 0.0;
        }

        /// <summary>
        /// Prüft, ob ein Eintrag mit dem angegebenen id
        /// vorhanden ist.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">Elementid</param>
        /// <returns>true, wenn vorhanden, false, wenn nicht vorhanden</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true on the first row whose id matches and false when none does, so
            // duplicate ids still give true. The Where filter scans the whole table linearly.
            foreach (KosimInventory.TransportelementRow element in
              manager.dsKosimInventory.Transportelement.Where(
              c => c.id == id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fügt ein neues Transportelement hinzu.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="datenKind">,
        /// von diesem Typ werden die Elementeigenschaften kopiert.
        /// </param>
        /// <returns>id des Element</returns>
        public static int Create(ref InventoryManager manager,
            DatenKind datenKind)
        {
            // id stays 0 unless the Kosimdaten branch assigns it. The Vorbelegung branch, and any
            // other DatenKind value, therefore returns 0 to the caller.
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // The new element's id comes from the out parameter of KosimSystem.Create, called
                // with the TRANSPORTELEMENT object type. The system table entry thus exists before
                // the Transportelement row is added.
                KosimSystem.Create(ref manager,
                  KosimObjekt.Objekttyp.TRANSPORTELEMENT, out id);

                KosimInventory.TransportelementRow row =
                    manager.dsKosimInventory.Transportelement
                    .NewTransportelementRow();
                // The preset table is used only when it holds exactly one row. With zero rows or
                // with several rows the new element falls back to the zeroed defaults of RowInit.
                if ((manager.dsVorbelegung.Transportelement.Rows.Count == 1))
                {
                    KosimInventory.TransportelementRow vblg_row =
                        (KosimInventory.TransportelementRow)
                        manager.dsVorbelegung.Transportelement.Rows[0];
                    // Copies every column of the preset row, including its id and designation.
                    // That is why id and Bezeichnung are overwritten in the next two steps.
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                row.id = id;
                // The default designation is the localized resource text, a space and the new id.
                // For example, id 17 gives the resource text followed by " 17".
                row.Bezeichnung = manager.rm.GetString("Transportelement") +
                  " " + id.ToString();
                manager.dsKosimInventory.Transportelement.
                  AddTransportelementRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // A preset row gets only zeroed defaults and no KosimSystem entry. This branch
                // leaves id at 0.
                KosimInventory.TransportelementRow row =
                    manager.dsVorbelegung.Transportelement.NewTransportelementRow();
                RowInit(ref row);
                manager.dsVorbelegung.Transportelement.
                  AddTransportelementRow(row);
            }
            return id;
        }

        /// <summary>
        /// Fügt ein neues Element mit Typ-Vorbelegung hinzu.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="datenKind">,
        /// von diesem Typ werden die Elementeigenschaften kopiert.
        /// </param>
        /// <param name="typ">typ des Transportelement</param>
        /// <returns>id des Element</returns>
        public static int Create(ref InventoryManager manager,
            DatenKind datenKind, TransportelementtypKind typ)
        {
            // Follows the same steps as the two-argument Create: a system id, the preset or the
            // defaults, then the default designation. The typ argument is not read anywhere in
            // this body.
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager,
                  KosimObjekt.Objekttyp.TRANSPORTELEMENT, out id);

                KosimInventory.TransportelementRow row =
                    manager.dsKosimInventory.Transportelement.
                    NewTransportelementRow();
                // As in the other overload, the single preset row is applied only when the preset
                // table contains exactly one row.
                if ((manager.dsVorbelegung.Transportelement.Rows.Count == 1))
                {
                    KosimInventory.TransportelementRow vblg_row =
                        (KosimInventory.TransportelementRow)
                        manager.dsVorbelegung.Transportelement.Rows[0];
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                row.id = id;
                row.Bezeichnung = manager.rm.GetString("Transportelement") +
                  " " + id.ToString();
                manager.dsKosimInventory.Transportelement.AddTransportelementRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // In the preset dataset a zeroed row is added and 0 is returned.
                KosimInventory.TransportelementRow row =
                    manager.dsVorbelegung.Transportelement.NewTransportelementRow();
                RowInit(ref row);
                manager.dsVorbelegung.Transportelement.
                AddTransportelementRow(row);
            }
            return id;
        }

        /// <summary>
        /// Löscht ein Transportelement aus dem KosimInventory-Dataset.
        /// </summary>
        /// <param name="manager">InventoryManager</param> 
        /// <param name="id">ID des Elements</param> 
        public static void Delete(ref InventoryManager manager, int id)
        {
            // Removes only the Transportelement row. The KosimSystem and screen entries for this
            // id are left in place, unlike in the overload that deletes by designation. An unknown
            // id does nothing.
            KosimInventory.TransportelementRow row = Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.Transportelement.RemoveTransportelementRow(row);
            }
        }

        /// <summary>
        /// Löscht ein Transportelement aus der Tabelle
        /// KosimInventory.TransportelementDataTable.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bezeichnung">Bezeichnung des Elements</param>
        public static void Delete(ref InventoryManager manager, string bezeichnung)
        {
            // Single quotes in the designation are doubled so that the RowFilter expression stays
            // well-formed. For example, "A'1" becomes 'A''1'. A null designation is filtered as
            // the empty string.
            string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            DataView find_dv = new DataView(
              manager.dsKosimInventory.Transportelement, filter,
              "Bezeichnung ASC", DataViewRowState.CurrentRows);
            // FindRows searches on the view's sort key, which is Bezeichnung, so this looks up the
            // unescaped designation among the rows the filter already kept.
            DataRowView[] foundRows = find_dv.FindRows(bezeichnung);

            // Takes the id of the first match, or 0 when nothing matched. For 0, Get normally
            // returns null and nothing is deleted.
            int id = (foundRows.Length != 0) ? (int)foundRows[0]["id"] : 0;

            KosimInventory.TransportelementRow row = Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.Transportelement.RemoveTransportelementRow(row);

                // Besides the Transportelement row, this removes the KosimSystem row and the
                // screen entry with the same id, so the three tables no longer refer to the
                // element.
                KosimInventory.KosimSystemRow kosimrow =
                  KosimSystem.Get(ref manager, id);
                manager.dsKosimInventory.KosimSystem.RemoveKosimSystemRow(kosimrow);

                KosimSystemScreen.Delete(ref manager, id);
            }
        }

        private static void RowVorbelegung(ref KosimInventory.TransportelementRow row,
            ref KosimInventory.TransportelementRow
            vblg_row)
        {
            // Assigning ItemArray copies the preset row's values column by column into the new
            // row, including the id and designation columns.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Liefert die TransportelementRow des angegebenen Element.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">id des Element in der Tabelle</param>
        /// <returns>null, wenn nicht vorhanden</returns>
        public static KosimInventory.TransportelementRow Get(ref InventoryManager manager,
            int id)
        {
            // SingleOrDefault yields null when no row has this id and throws
            // InvalidOperationException when two or more rows share it.
            return ((from element in manager.dsKosimInventory.Transportelement
                     where element.id == id
                     select element).SingleOrDefault());
        }

        /// <summary>
        /// Liefert die id des Transportelement. 
        /// 0 wird zurückgeliefert, wenn kein
        /// Transportelement gefunden wird.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bezeichnung">Bezeichnung des Elements</param>
        /// <returns>id des Elements</returns> 
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Uses the same quote doubling as Delete, so designations containing apostrophes still
            // match.
            string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            string sort = "Bezeichnung" ;
            DataView find_dv = new DataView(
              manager.dsKosimInventory.Transportelement, filter, sort, 
              DataViewRowState.CurrentRows);
            // Returns 0 when the filtered view is empty. Callers treat 0 as "not found".
            if (find_dv.Count == 0)
            {
                return 0;
            }
            // If several rows carry the same designation, the id of the first row in the view is
            // returned.
            return (int)find_dv[0]["id"];
        }

        /// <summary>
        /// Liefert die Bezeichnung des Transportelement. 
        /// null wird zurückgeliefert, wenn kein
        /// Transportelement gefunden wird.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">id des Elements</param>
        /// <returns>Bezeichnung des Elements</returns> 
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // Filters on the integer id directly, so no quoting is needed. The result is null when
            // no row matches.
            string filter = "id = " + id.ToString();
            string sort = "id";
            DataView find_dv = new DataView(
              manager.dsKosimInventory.Transportelement, filter, sort,
              DataViewRowState.CurrentRows);
            if (find_dv.Count == 0)
            {
                return null;
            }
            return (string)find_dv[0]["Bezeichnung"];
        }

        /// <summary>
        /// SystemelementeWithIDZiel
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <returns>Liste der Systemelemente mit IDZiel</returns>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            // Projects every row into a Systemelement with its id, designation, the
            // TRANSPORTELEMENT type and its target id. Rows whose IDZiel is 0 are included too,
            // and the result is a new list.
            return (from item in manager.dsKosimInventory.Transportelement
                    select new Systemelement
                    {
                        id = item.id,
                        bez = item.Bezeichnung,
                        typ = KosimObjekt.Objekttyp.TRANSPORTELEMENT,
                        idZiel = item.IDZiel
                    }).ToList();
        }

        /// <summary>
        /// Prüft, ob im aktuellen Transportelement die angegebene Bezeichnung 
        /// noch nicht vorhanden ist.
        /// </summary>
        /// <param name="manager">InventoryManager</param> 
        /// <param name="bezeichnung">Bezeichnung des Elements</param> 
        /// <returns>true, wenn Bezeichnung noch nicht vergeben</returns> 
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // Here the filter text is prepared by KosimObjekt.CorrectFindStringName rather than by
            // the inline quote doubling used in Delete and GetID.
            string filter = "Bezeichnung = '" + 
                KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            DataView find_dv = new DataView(
              manager.dsKosimInventory.Transportelement, filter, 
              "Bezeichnung ASC", DataViewRowState.CurrentRows);
            // FindRows looks up the raw designation on the Bezeichnung sort key. Any match,
            // including the row that already carries the name, makes the result false.
            DataRowView[] foundRows = find_dv.FindRows(bezeichnung);
            if (foundRows.Length != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Liefert alle DataRows der Transportelementtabelle, die mit 
        /// der Id als IDZiel hängen.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">Id</param>
        /// <returns>gefundene DataRows</returns>
        public static DataRow[] GetLinkedObjects(ref InventoryManager manager, 
            int id)
        {
            // IDZiel is compared with a quoted number, which the DataTable expression converts to
            // the column type. The matching rows come back sorted by designation, and an empty
            // array is returned when no element targets the id.
            string expression = "IDZiel = '" + id.ToString() + "'";
            string sortOrder = "Bezeichnung";
            return manager.dsKosimInventory.Transportelement.Select(
              expression, sortOrder);
        }


        /// <summary>
        /// Setzt im Transportelement den Transportelementtyp entsprechend
        /// dem angegebenen int.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="id">id des Transportelement</param>
        /// <param name="linkType">Transportelementtyp</param>
        public static void SetLinkType(ref InventoryManager manager,
            int id, int linkType)
        {
            // Finds the row by id through a filtered view, so the column can be written by name
            // even if the typed row class has no property for it.
            string filter = "id = " + id.ToString();
            string sort = "id";
            DataView find_dv = new DataView(
              manager.dsKosimInventory.Transportelement, filter, sort,
              DataViewRowState.CurrentRows);

            DataRowView foundRow = (find_dv.Count > 0) ? find_dv[0] : null;
            if (foundRow != null)
            {
                // Any exception from the write, such as a missing Transportelementtyp column or a
                // rejected value, is caught and discarded. The row then stays unchanged and the
                // caller gets no signal.
                try
                {
                    foundRow["Transportelementtyp"] = linkType;
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Legt eine Verbindung zum angegebenen Objekt an.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="idZiel">id des Zielobjekt</param>
        /// <returns>id des Transportelement, das die Verbindung herstellt</returns>
        public static int CreateConnection(ref InventoryManager manager,
            int idZiel)
        {
            // Creates a full Kosimdaten element, with a system entry, the preset or defaults and
            // the default designation, before pointing it at the target.
            int id = Transportelement.Create(ref manager,
             DatenKind.Kosimdaten);

            KosimInventory.TransportelementRow te =
                Transportelement.Get(ref manager, id);
            // Get cannot return null here, because Create has just added the row with this id.
            te.IDZiel = idZiel;
            return te.id;
        }

        /// <summary>
        /// Liest alle Transportelemente aus einer CSV-Datei
        /// in die Tabelle TransportelementDataTable ein.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="csv">CSVReader</param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The row is created from the table it will be added to: the main dataset normally, or
            // the merge dataset while manager.Merge is set.
            KosimInventory.TransportelementRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Transportelement.
                    NewTransportelementRow();
            }
            else
            {
                row = manager.dsMerge.Transportelement.
                    NewTransportelementRow();
            }

            // Defaults first, so that any column not covered by the reads below is never left as
            // DBNull.
            RowInit(ref row);

            // Fields are read in exactly the order the CSV Write emits them after its leading
            // identifier. That identifier precedes id in each record, so the caller must already
            // have consumed it.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDZiel = csv.ReadInt32();
            row.Ansatz = csv.ReadInt32();
            row.Laenge = csv.ReadDouble();
            row.Js = csv.ReadDouble();
            row.MQ = csv.ReadDouble();
            row.Fliesszeit = csv.ReadDouble();
            row.Durchmesser = csv.ReadDouble();
            row.Querschnittsflaeche = csv.ReadDouble();
            row.Rauheit = csv.ReadDouble();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GKKRechts1 = csv.ReadDouble();
            row.GKKHoch1 = csv.ReadDouble();
            row.mNN1 = csv.ReadDouble();
            row.GKKRechts2 = csv.ReadDouble();
            row.GKKHoch2 = csv.ReadDouble();
            row.mNN2 = csv.ReadDouble();

            // Added to the same table the row was created from. Mixing the two datasets here would
            // raise an error for a foreign row.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Transportelement.
                    AddTransportelementRow(row);
            }
            else
            {
                manager.dsMerge.Transportelement.AddTransportelementRow(row);
            }
        }

        /// <summary>
        /// Schreibt alle Transportelemente in eine CSV-Datei.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="csv">CSVWriter</param>
        /// <param name="withHeader">soll Header geschrieben werden</param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line is optional and is written once, before all data records.
            if (withHeader)
            {
                //Header schreiben
                WriteHeader(ref manager, ref csv);
            }
            // Each record starts with this localized identifier, so a reader can recognize
            // transport element lines among other record types.
            string kennung =
                manager.rm.GetString("CSVKennungTransportelement");
            foreach (KosimInventory.TransportelementRow row in
                manager.dsKosimInventory.Transportelement.Rows)
            {
                csv.WriteString(kennung);
                // The 20 fields follow the column order that Read(CSVReader) expects. Adding or
                // reordering a field means changing both methods and WriteHeader together.
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDZiel);
                csv.WriteInt32(row.Ansatz);
                csv.WriteDouble(row.Laenge);
                csv.WriteDouble(row.Js);
                csv.WriteDouble(row.MQ);
                csv.WriteDouble(row.Fliesszeit);
                csv.WriteDouble(row.Durchmesser);
                csv.WriteDouble(row.Querschnittsflaeche);
                csv.WriteDouble(row.Rauheit);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieAblauf);
                csv.WriteDouble(row.GKKRechts1);
                csv.WriteDouble(row.GKKHoch1);
                csv.WriteDouble(row.mNN1);
                csv.WriteDouble(row.GKKRechts2);
                csv.WriteDouble(row.GKKHoch2);
                csv.WriteDouble(row.mNN2);
                // Ends the record, so each element occupies exactly one CSV line.
                csv.NextLine();
            }
        }

        /// <summary>
        /// Schreibt den Definitionsheader bei CSV-Ausgabe.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="csv">CSVWriter</param>
        private static void WriteHeader(
          ref InventoryManager manager, ref CSVWriter csv)
        {
            // A detached row is built only to supply type codes for the header. It is never added
            // to the table.
            KosimInventory.TransportelementRow row =
                manager.dsKosimInventory.Transportelement
                .NewTransportelementRow();
            RowInit(ref row);

            // Fixed tag marking this line as the header of the transport element section.
            csv.WriteString("HEADER_Transportelement");

            // Each header cell is the localized column name, an underscore and the field's
            // TypeCode name. For example, id gives "<name>_Int32", Laenge "<name>_Double" and
            // GanglinieZulauf "<name>_Boolean".
            csv.WriteString(
                manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Bezeichnung") + "_" +
                row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Beschreibung") + "_" +
                row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("IDZiel") + "_" +
                row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Ansatz") + "_" +
                row.Ansatz.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Laenge") + "_" +
                row.Laenge.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Js") + "_" +
                row.Js.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("MQ") + "_" +
                row.MQ.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Fliesszeit") + "_" +
                row.Fliesszeit.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Durchmesser") + "_" +
                row.Durchmesser.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Querschnittsflaeche") + "_" +
                row.Querschnittsflaeche.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("Rauheit") + "_" +
                row.Rauheit.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("GanglinieZulauf") + "_" +
                row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("GanglinieAblauf") + "_" +
                row.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("GKKRechts1") + "_" +
                row.GKKRechts1.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("GKKHoch1") + "_" +
                row.GKKHoch1.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("mNN1") + "_" +
                row.mNN1.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("GKKRechts2") + "_" +
                row.GKKRechts2.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("GKKHoch2") + "_" +
                row.GKKHoch2.GetTypeCode().ToString());
            csv.WriteString(
                manager.rm.GetString("mNN2") + "_" +
                row.mNN2.GetTypeCode().ToString());
            // Closes the header line before the data records written by Write follow.
            csv.NextLine();
        }

        /// <summary>
        /// Liest alle Transportelemente
        /// aus einer BIN-Datei in die Tabelle TransportelementDataTable ein.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bin">binaerer Reader</param>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // Same target selection as the CSV reader: main dataset or merge dataset depending on
            // manager.Merge.
            KosimInventory.TransportelementRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Transportelement.
                    NewTransportelementRow();
            }
            else
            {
                row = manager.dsMerge.
                    Transportelement.NewTransportelementRow();
            }

            RowInit(ref row);

            // Starts at id. The integer type marker that the binary Write puts before each record
            // must therefore have been read by the caller.
            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDZiel = bin.ReadInt32();
            row.Ansatz = bin.ReadInt32();
            row.Laenge = bin.ReadDouble();
            row.Js = bin.ReadDouble();
            row.MQ = bin.ReadDouble();
            row.Fliesszeit = bin.ReadDouble();
            row.Durchmesser = bin.ReadDouble();
            row.Querschnittsflaeche = bin.ReadDouble();
            row.Rauheit = bin.ReadDouble();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieAblauf = bin.ReadBoolean();
            row.GKKRechts1 = bin.ReadDouble();
            row.GKKHoch1 = bin.ReadDouble();
            row.mNN1 = bin.ReadDouble();
            row.GKKRechts2 = bin.ReadDouble();
            row.GKKHoch2 = bin.ReadDouble();
            // The last of 20 fields. The order must stay identical to the binary Write, because a
            // binary stream has no field names to resynchronize on.
            row.mNN2 = bin.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Transportelement.
                    AddTransportelementRow(row);
            }
            else
            {
                manager.dsMerge.Transportelement.AddTransportelementRow(row);
            }
        }

        /// <summary>
        /// Schreibt alle Transportelement in eine BIN-Datei.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="bin">binaerer Writer</param>
        public static void Write(ref InventoryManager manager,
            ref BINWriter bin)
        {
            foreach (KosimInventory.TransportelementRow row in
                manager.dsKosimInventory.Transportelement.Rows)
            {
                // Writes the object type as an int ahead of each record, so a reader can dispatch
                // to the right Read method.
                bin.Write((int)Objekttyp.TRANSPORTELEMENT);
                bin.Write(row.id);
                // Strings, ints, doubles and booleans go through the overloads of bin.Write that
                // match their types. Read(BinaryReader) uses the corresponding ReadString,
                // ReadInt32, ReadDouble and ReadBoolean in the same order.
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDZiel);
                bin.Write(row.Ansatz);
                bin.Write(row.Laenge);
                bin.Write(row.Js);
                bin.Write(row.MQ);
                bin.Write(row.Fliesszeit);
                bin.Write(row.Durchmesser);
                bin.Write(row.Querschnittsflaeche);
                bin.Write(row.Rauheit);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GKKRechts1);
                bin.Write(row.GKKHoch1);
                bin.Write(row.mNN1);
                bin.Write(row.GKKRechts2);
                bin.Write(row.GKKHoch2);
                bin.Write(row.mNN2);
            }
        }

        /// <summary>
        /// Liest alle Transportelemente 
        /// aus einer XML-Datei in die Tabelle TransportelementDataTable ein.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="tr">XML-Reader</param>
        public static void Read(ref InventoryManager manager, 
            ref XmlTextReader tr)
        {
            KosimInventory.TransportelementRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Transportelement.
                    NewTransportelementRow();
            }
            else
            {
                row = manager.dsMerge.
                    Transportelement.NewTransportelementRow();
            }

            RowInit(ref row);

            // The id comes from an attribute on the current Transportelement start element, so the
            // reader must still be positioned on that element when this is called.
            row.id = XMLHelper.getAttributeInt32(tr,
              manager.rm.GetString("id"));

            // Reads nodes until the closing Transportelement tag. Child element names are compared
            // with localized resource names.
            while (tr.Read())
            {
                string localName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:

                        // Unknown child elements are skipped, so their columns keep the defaults
                        // from RowInit. A child element that is missing in the file also leaves
                        // its default.
                        if (tr.Name.CompareTo(manager.rm.GetString("Bezeichnung")) == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Beschreibung")) == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("IDZiel")) == 0)
                        {
                            row.IDZiel = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Ansatz")) == 0)
                        {
                            row.Ansatz = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Laenge")) == 0)
                        {
                            row.Laenge = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Js")) == 0)
                        {
                            row.Js = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("MQ")) == 0)
                        {
                            row.MQ = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Fliesszeit")) == 0)
                        {
                            row.Fliesszeit = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Durchmesser")) == 0)
                        {
                            row.Durchmesser = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Querschnittsflaeche")) == 0)
                        {
                            row.Querschnittsflaeche = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Rauheit")) == 0)
                        {
                            row.Rauheit = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GanglinieZulauf")) == 0)
                        {
                            row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GanglinieAblauf")) == 0)
                        {
                            row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GKKRechts1")) == 0)
                        {
                            row.GKKRechts1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GKKHoch1")) == 0)
                        {
                            row.GKKHoch1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("mNN1")) == 0)
                        {
                            row.mNN1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GKKRechts2")) == 0)
                        {
                            row.GKKRechts2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("GKKHoch2")) == 0)
                        {
                            row.GKKHoch2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("mNN2")) == 0)
                        {
                            row.mNN2 = XMLHelper.getElementDouble(tr);
                        }
                        break;

                    case XmlNodeType.EndElement:
                        // Only the end tag named like the element itself completes the row. End
                        // tags of the child elements fall through to break.
                        if (tr.Name.CompareTo(manager.rm.GetString("Transportelement")) == 0)
                        {
                            if (!manager.Merge)
                            {
                                // The row is added only here. If the stream ends before the
                                // closing tag, the loop finishes and the row is discarded.
                                manager.dsKosimInventory.Transportelement.AddTransportelementRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Transportelement.AddTransportelementRow(row);
                            }
                            return;
                        }
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Schreibt alle Transportelemente in eine XML-Datei.
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        /// <param name="tw">XML-Writer</param>
        public static void Write(ref InventoryManager manager,
            ref XmlTextWriter tw)
        {
            foreach (KosimInventory.TransportelementRow row in
                manager.dsKosimInventory.Transportelement.Rows)
            {
                // One element per row, with the id as an attribute and every other column as a
                // child element. This is the layout Read(XmlTextReader) parses back.
                tw.WriteStartElement(manager.rm.GetString("Transportelement"));

                tw.WriteAttributeString(manager.rm.GetString("id"),
                  row.id.ToString());

                tw.WriteElementString(manager.rm.GetString("Bezeichnung"), row.Bezeichnung);
                tw.WriteElementString(manager.rm.GetString("Beschreibung"), row.Beschreibung);
                tw.WriteElementString(manager.rm.GetString("IDZiel"), row.IDZiel.ToString());
                tw.WriteElementString(manager.rm.GetString("Ansatz"), row.Ansatz.ToString());
                // Doubles are formatted with manager.nf, and the XML reader's double parsing has
                // to accept that format. Booleans are written with bool.ToString as "True" or
                // "False".
                tw.WriteElementString(manager.rm.GetString("Laenge"), row.Laenge.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Js"), row.Js.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("MQ"), row.MQ.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Fliesszeit"), row.Fliesszeit.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Durchmesser"), row.Durchmesser.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Querschnittsflaeche"), row.Querschnittsflaeche.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Rauheit"), row.Rauheit.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("GanglinieZulauf"), row.GanglinieZulauf.ToString());
                tw.WriteElementString(manager.rm.GetString("GanglinieAblauf"), row.GanglinieAblauf.ToString());
                tw.WriteElementString(manager.rm.GetString("GKKRechts1"), row.GKKRechts1.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("GKKHoch1"), row.GKKHoch1.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("mNN1"), row.mNN1.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("GKKRechts2"), row.GKKRechts2.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("GKKHoch2"), row.GKKHoch2.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("mNN2"), row.mNN2.ToString(manager.nf));
                // Closes the element opened for this row before the next row starts.
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// ConvertDataForGraphic
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        public static void ConvertDataForGraphic(ref InventoryManager manager)
        {
            // Rewrites targets that point at another transport element so that they point at a
            // Knoten instead. IDZiel is changed on rows of the table being enumerated, which only
            // changes field values.
            foreach (KosimInventory.TransportelementRow transportelement in
                manager.dsKosimInventory.Transportelement)
            {
                // Elements without a target, marked by IDZiel 0, are left untouched.
                if (transportelement.IDZiel != 0)
                {
                    //erst mal id des Zielobjekts finden
                    KosimInventory.TransportelementRow zielrow =
                        Transportelement.Get(ref manager, transportelement.IDZiel);

                    // Get returns null when the target is not a transport element, and such
                    // targets keep their IDZiel unchanged.
                    if (zielrow != null)
                    {
                        int zielid = Knoten.GetID(ref manager, zielrow.id);
                        // When Knoten.GetID gives a value of 0 or less, a new Knoten is created
                        // and inserted between the element and its old target. For example,
                        // element A targets transport element 12 and a new Knoten 30 is created:
                        // Knoten 30 gets IDZiel 12 and A gets IDZiel 30.
                        if (zielid <= 0)
                        {
                            //es wurde noch keine Knoten angelegt
                            int id = Knoten.Create(ref manager, DatenKind.Kosimdaten);
                            KosimInventory.KnotenRow knrow = Knoten.Get(ref manager, id);
                            knrow.IDZiel = transportelement.IDZiel;
                            transportelement.IDZiel = knrow.id;
                        }
                        else
                        {
                            // Otherwise the element is pointed at the Knoten id returned by
                            // Knoten.GetID.
                            transportelement.IDZiel = zielid;
                        }
                    }
                }
            }
        }

        #endregion Functions

        #region Kontrollfunktionen

        /// <summary>
        /// ReadCheck
        /// </summary>
        /// <param name="tr">XML-Reader</param>
        static public void ReadCheck(ref XmlTextReader tr)
        {
            // The caption is read first and stored in the static chObjectCaption, which every
            // later Check call uses when it builds its messages.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            // Stops at the first end tag of any kind, so only the flat list of Element children
            // directly after the caption is processed.
            while (tr.Read())
            {
                string localName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:

                        // Among these entries, only an Element whose typ attribute equals the
                        // localized "Fliesszeit" name loads limits, into chFliesszeit. Other types
                        // are ignored here.
                        if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                        {
                            if (tr.GetAttribute(InventoryManager.chrm.GetString("typ")) ==
                                InventoryManager.chrm.GetString("Fliesszeit"))
                            {
                                Transportelement.chFliesszeit.GetAttribute(ref tr);
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// CheckAllElements
        /// </summary>
        /// <param name="invent">KosimInventory</param>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int count = 0;
            foreach (KosimInventory.TransportelementRow transportelement in
                invent.Transportelement)
            {
                // The designation is passed both as the message label and as the value checked.
                // Rows with a non-blank designation add 0, so the sum comes only from blank ones.
                count += Transportelement.CheckNameVorhanden
                  (transportelement.Bezeichnung,
                  transportelement.Bezeichnung, ProtokollKind.DataSet);
            }
            return count;
        }

        /// <summary>
        /// CheckNameVorhanden
        /// </summary>
        /// <param name="bezeichnung">Name an dem das Object erkannt wird</param>
        /// <param name="elementbezeichnung">Name des überprüften Parameters</param>
        /// <param name="pK">Protokollkind</param>
        /// <returns>Ergebnis der Meldung, 0 wenn der Name vorhanden ist</returns>
        public static int CheckNameVorhanden(string bezeichnung,
          string elementbezeichnung, ProtokollKind pK)
        {
            // Trim makes a designation consisting only of whitespace count as missing. A null
            // elementbezeichnung would throw NullReferenceException here.
            if (elementbezeichnung.Trim() == string.Empty)
            {
                return Check.CreateMeldung(KosimObjektX.Transport,
                  bezeichnung, KosimObjektX.Bezeichnung,
                  Data.Inventory.Properties.KosimCheck.
                  ObjektNameFehlt, Meldungstyp.Fehler, pK);
            }
            return 0;
        }

        /// <summary>
        /// CheckBezeichnung
        /// </summary>
        /// <param name="bezeichnung">Name an dem das Object erkannt wird</param>
        /// <param name="elementbezeichnung">Überprüftes Element auf die vorhandene Bezeichnung</param>
        /// <param name="pK">Protokollkind</param>
        public static int CheckBezeichnung(string bezeichnung,
          string elementbezeichnung, ProtokollKind pK)
        {
            // Uses the static InventoryManager.Manager rather than a passed-in manager, so
            // uniqueness is checked against that instance's dataset.
            InventoryManager manager = InventoryManager.Manager;

            // IsUnique is evaluated once for CheckEindeutigkeit and again for CompareBezeichnung.
            // Both calls see the same table state, because nothing in between changes it.
            manager.CheckEindeutigkeit(IsUnique
              (ref manager, elementbezeichnung),
              manager.dsKosimInventory.Transportelement, elementbezeichnung);

            // Compares the proposed designation against chBezeichnung and the uniqueness result.
            // The message uses chObjectCaption, which stays the empty string of its initializer
            // until ReadCheck has run.
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung,
              InventoryManager.chrm.GetString("Bezeichnung"),
              elementbezeichnung, IsUnique(ref manager, elementbezeichnung),
              chBezeichnung, pK);
        }

        /// <summary>
        /// Vergleicht die Fliesszeit des Elements mit einem 
        /// angegebene Wert.
        /// </summary>
        /// <param name="bezeichnung">Name an dem das Object erkannt wird</param>
        /// <param name="fliesszeit">zu prüfender Wert der Fliesszeit</param>
        /// <param name="pK">Protokollkind</param>
        public static int CheckFliesszeit(
          string bezeichnung, double fliesszeit, ProtokollKind pK)
        {
            // Compares the value against the limits in chFliesszeit, which ReadCheck fills from
            // the check file's Fliesszeit entry.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Fliesszeit"),
                fliesszeit, chFliesszeit, pK);

        }

        /// <summary>
        /// Vergleicht die Länge des Elements mit einem 
        /// angegebene Wert.
        /// </summary>
        /// <param name="laenge">zu prüfender Wert der Länge</param>
        /// <param name="pK">Protokollkind</param>
        public static int CheckLaenge(
          string bezeichnung, double laenge, ProtokollKind pK)
        {
            // Compares against chLaenge. The ReadCheck in this class sets only chFliesszeit, not
            // chLaenge.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Laenge"),
                laenge, chLaenge, pK);
        }

        /// <summary>
        /// Liefert die niedrigste Sohlhöhe eines Bauwerks an dem man 
        /// einen Rückstau aufbauen kann (Mischwasserbauwerk oder Regenrückhaltbecken)
        /// Sonst false.
        /// </summary>
        /// <param name="id">id des Anfangselement</param>
        private static bool GetSHRueckstauBauwerk(int id, ref double shBW)
        {
            // Collects the retaining structures reachable downstream from id and returns the
            // lowest Sohlhoehe among those reporting IsRueckstau.
            List<AbflussElement> aes = new List<AbflussElement>();
            GetListBWs(id, ref aes);

            // An empty list returns false without touching shBW, so the caller's value survives.
            if (aes.Count == 0)
            {
                return false;
            }

            // first tells "no value yet" apart from a real height of 0. For example, heights 102.5
            // and 101.8 leave sh at 101.8.
            bool first = true;
            double sh = 0.0;

            foreach (AbflussElement element in aes)
            {
                if (element.Typ == KosimObjekt.Objekttyp.MISCHWASSERBAUWERK)
                {
                    if (Mischwasserbauwerk.IsRueckstau(element.ID))
                    {
                        double val = Mischwasserbauwerk.GetSohlhoehe(element.ID);
                        if (first)
                        {
                            sh = val;
                            first = false;
                        }
                        else if (sh > val)
                        {
                            sh = val;
                        }
                    }
                }
                else if (element.Typ == KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN)
                {
                    if (Regenrueckhaltebecken.IsRueckstau(element.ID))
                    {
                        double val = Regenrueckhaltebecken.GetSohlhoehe(element.ID);
                        if (first)
                        {
                            sh = val;
                            first = false;
                        }
                        else if (sh > val)
                        {
                            sh = val;
                        }
                    }
                }
            }
            // Assigned before the result is decided. If structures were found but none reports
            // IsRueckstau, shBW is overwritten with 0.0 even though false is returned.
            shBW = sh;
            if (!first)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the successor chain from id, including the start element itself. The chain must
        /// end at an id that FindElement does not resolve, or the loop does not terminate.
        /// </summary>
        private static void GetListBWs(int id, ref List<AbflussElement> aes)
        {
            AbflussElement ae;
            for (ae = AbflussSystem.FindElement(id); ae != null;
                ae = AbflussSystem.FindElement(ae.IDNachfolger))
            {
                // The first retaining structure on a path is recorded and the walk along that path
                // ends there. Structures further downstream are not collected.
                if (ae.Typ == KosimObjekt.Objekttyp.MISCHWASSERBAUWERK ||
                    ae.Typ == KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN)
                {
                    aes.Add(ae);
                    return;
                }
                else if (ae.Typ == KosimObjekt.Objekttyp.VERZWEIGUNG)
                {
                    // At a branch, the second outflow is searched recursively and the loop then
                    // continues along the first successor. For example, a branch whose second arm
                    // reaches basin R and whose main line reaches structure M yields [R, M].
                    GetListBWs(ae.IDNachfolger2, ref aes);
                }
            }
        }

        #endregion Kontrollfunktionen

        #region Ereignisfunktionen

        /// <summary>
        /// Zuweisung der Eventhandler (ereignissteuernde Prozeduren)
        /// Eventhandler CompontenDataTables werden nur Lokal zugewiesen
        /// und können in der KOMPONENTENEBENE NICHT ENTFERNT WERDEN
        /// </summary>
        /// <param name="manager">InventoryManager</param>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds one more subscription. Calling it twice makes every change run the
            // checks twice.
            manager.dsKosimInventory.Transportelement.ColumnChanging +=
              new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Prüfung auf Eindeutigkeit der Bezeichnung nach Wertänderung
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">DataColumnChangeEventArgs</param>
        private static void Column_Changing(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // Resets the shared check info before each change, so only messages for this edit are
            // collected.
            Check.checkInfo.Init();
            switch (e.Column.ColumnName)
            {
                case "Bezeichnung":
                    // During ColumnChanging the row still holds its old values. The current
                    // designation identifies the element, while ProposedValue is the new text
                    // being checked. A DBNull proposed value makes the string cast throw, and the
                    // exception reaches the code that set the column.
                    CheckBezeichnung(e.Row["Bezeichnung"].ToString(),
                        (string)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Fliesszeit":
                    // The cast requires ProposedValue to be a boxed double, which the Fliesszeit
                    // column supplies when set through the typed property.
                    CheckFliesszeit(e.Row["Bezeichnung"].ToString(),
                      (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
            }
        }
        #endregion Ereignisfunktionen

        #region Merge Functions (NEU)

        #region Refresh Functions (NEU)

        internal static void RefreshBindingForMerge
        (ref InventoryManager myInventoryManager, int idObject)
        {
            // Works on the main dataset after merging: the target of the row with this id is
            // passed through CheckAndSetBinding and replaced with its result.
            DataRow[] rows = myInventoryManager.dsKosimInventory.Transportelement.Select
          ("id = '" + idObject.ToString() + "'");

            foreach (KosimInventory.TransportelementRow row in rows)
            {
                row.IDZiel = myInventoryManager.CheckAndSetBinding(row.IDZiel);
            }
        }

        #endregion Refresh Functions (NEU)

        #region Check Functions (NEU)

        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.TransportelementRow row in manager.dsMerge.Transportelement.Rows)
            {
                int id = Transportelement.GetID(ref manager, row.Bezeichnung);
                // Renumbering is needed only when the merge row's id is already taken in the
                // KosimSystem table. Rows with a free id keep id and designation.
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    //id bereits vorhanden, also neu belegen
                    id = KosimSystem.GetFreeID_Merge(ref manager);
                    // References are rewritten while row.id still holds the old value, and only
                    // then is the row renumbered. The references are found by that old id, so
                    // reversing the order would lose the mapping.
                    UpdateRefereces_Merge(ref manager, row.id, id);
                    row.id = id;
                    // After renumbering, the designation is passed through
                    // CheckAndSetBezeichnung_Merge with the transport element type.
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung,
                        KosimObjekt.Objekttyp.TRANSPORTELEMENT, true);

                }
            }
        }

        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Passes the same old-to-new id mapping to each listed element table's merge update,
            // and to KosimSystem. A new element type whose rows can refer to a transport element
            // has to be added to this list.
            Schacht.UpdateID_Merge(ref manager, idOld, idNew);
            Einleitstelle.UpdateID_Merge(ref manager, idOld, idNew);
            Knoten.UpdateID_Merge(ref manager, idOld, idNew);
            Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
            Einzeleinleiter.UpdateID_Merge(ref manager, idOld, idNew);
            Mulde.UpdateID_Merge(ref manager, idOld, idNew);
            Rigole.UpdateID_Merge(ref manager, idOld, idNew);
            Mischwasserbauwerk.UpdateID_Merge(ref manager, idOld, idNew);
            Regenrueckhaltebecken.UpdateID_Merge(ref manager, idOld, idNew);
            Regenwasserbehandlung.UpdateID_Merge(ref manager, idOld, idNew);
            Regenwassernutzung.UpdateID_Merge(ref manager, idOld, idNew);
            Verzweigung.UpdateID_Merge(ref manager, idOld, idNew);
            Pumpe.UpdateID_Merge(ref manager, idOld, idNew);
            Klaeranlage.UpdateID_Merge(ref manager, idOld, idNew);
            Gebiet.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            TransportelementGerinne.UpdateID_Merge(ref manager, idOld, idNew);
            TransportelementKennlinie.UpdateID_Merge(ref manager, idOld, idNew);
        }

        internal static void UpdateID_Merge
        (ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Rewrites only IDZiel in the merge dataset. Each row's own id is changed by the
            // caller, CheckAndSet_Merge.
            foreach (KosimInventory.TransportelementRow row in
                myInventoryManager.dsMerge.Transportelement.Rows)
            {
                if (row.IDZiel == idOld)
                {
                    row.IDZiel = idNew;
                }
            }
        }

        #endregion Check Functions (NEU)

        #region Read Functions

        /// <summary>
        /// Copies each merge row into the main table with its ids as they stand, so any renumbering
        /// by CheckAndSet_Merge must happen before this runs.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.TransportelementRow row in
                manager.dsMerge.Transportelement.Rows)
            {
                KosimInventory.TransportelementRow myrow =
                    manager.dsKosimInventory.Transportelement.NewTransportelementRow();
                // ItemArray copies all column values, because a row belonging to the merge table
                // cannot be added to the main table directly.
                myrow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Transportelement.AddTransportelementRow(myrow);
                // The system entry and the screen entry with the same id are merged right after
                // the row, so the main dataset gets all three together.
                KosimSystem.ReadMergeInInventory(ref manager, myrow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, myrow.id);
            }
        }

        #endregion Read Functions (NEU)

        #endregion Merge Functions (NEU)
    }
}
