/*
 * Maintains a table of rows that each hold a Wasserstand, a Querschnittsflaeche and a Qab value
 * for the transport element whose id is stored in IDTransportelement. All operations are static
 * and work on the typed tables of the InventoryManager passed in. They use dsKosimInventory for
 * the live inventory, and dsMerge while manager.Merge is set during an import. Rows enter through
 * Create, which first obtains an id from KosimSystem, or through the CSV, binary and XML Read
 * overloads, each of which reads fields in the order its matching Write emits them. Merged rows
 * can be re-keyed with UpdateID_Merge and are copied into the live table by ReadMergeInInventory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Systemdata = System.Data;
using System.Text;

using Evdania.IO;
namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// klasse für ein KosimObjekt (public static string chObjectCaption = "";): KosimObjekt - TransportelementKennlinie
    /// </summary>
    public class TransportelementKennlinie : KosimObjekt
    {

        /// <summary>
        /// Caption filled by ReadCheck; being static, it is shared by every caller and replaced on
        /// each ReadCheck call.
        /// </summary>
        public static string chObjectCaption = "";

        /// <summary>
        /// Static check descriptors, one per data column, shared across all instances; nothing in
        /// this class assigns them after construction.
        /// </summary>
        public static CheckInt32 chIDTransportelement = new CheckInt32();
        public static CheckDouble chWasserstand = new CheckDouble();
        public static CheckDouble chQuerschnittsflaeche = new CheckDouble();
        public static CheckDouble chQab = new CheckDouble();


        public TransportelementKennlinie()
        {
        }

        /// <summary>
        /// Sets the five columns handled here to zero, so they read as 0 rather than null until
        /// overwritten; every creation and read path calls it before filling fields.
        /// </summary>
        private static void RowInit(ref KosimInventory.TransportelementKennlinieRow row)
        {
            row.id = 0;
            row.IDTransportelement = 0;
            row.Wasserstand = 0.0;
            row.Querschnittsflaeche = 0.0;
            row.Qab = 0.0;
        }

        /// <summary>
        /// KosimObjekt vowhanden? - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="id">Eintragsschlüssel</param>
        /// <returns>ob ein Eintrag existiert</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Filters by id and returns true as soon as the enumerator yields one row, so
            // duplicates are not counted; an empty table or an unknown id gives false.
            using (IEnumerator<KosimInventory.TransportelementKennlinieRow> e = manager.dsKosimInventory.TransportelementKennlinie.Where(c => c.id == id).GetEnumerator())
            {
                while (e.MoveNext())
                {
                    var row = e.Current;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// KosimObjekt anlegen - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="datenKind">Datenart (Kosimdaten oder im Editor aufbereitete Daten)</param>
        /// <returns></returns>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            // Only Kosimdaten creates anything; for any other DatenKind nothing is added and the
            // initial 0 is returned.
            if (datenKind == DatenKind.Kosimdaten)
            {
                // neue Id verwenden (wie neue Zeile anlegen)
                KosimSystem.Create(ref manager, Objekttyp.TRANSPORTELEMENTKENNLINIE, out id);
                // The screen entry is registered under the same id that KosimSystem just handed
                // out, so both system tables and this row share one key.
                KosimSystemScreen.Create(ref manager, id);
                // Satz anlegen
                KosimInventory.TransportelementKennlinieRow row = manager.dsKosimInventory.TransportelementKennlinie.NewTransportelementKennlinieRow();
                TransportelementKennlinie.RowInit(ref row);

                // The row keeps the zeros from RowInit in every other column; e.g. if KosimSystem
                // hands out 17, the added row is id 17 with IDTransportelement 0 and all three
                // doubles 0.0.
                row.id = id;
                manager.dsKosimInventory.TransportelementKennlinie.AddTransportelementKennlinieRow(row);
            }
            return id;
        }

        /// <summary>
        /// KosimObjekt löschen - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="id">Eintragsschlüssel</param>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.TransportelementKennlinieRow row = Get(ref manager, id);

            // An unknown id makes Get return null, so deleting a missing object does nothing; only
            // this table is touched, and KosimSystem and KosimSystemScreen entries for the id
            // stay.
            if (row != null)
            {
                manager.dsKosimInventory.TransportelementKennlinie.RemoveTransportelementKennlinieRow(row);
            }
        }


        /// <summary>
        /// hole Inhalte aus vorbelegten Satz (gleiches Objekt) - TransportelementKennlinie
        /// </summary>
        /// <param name="row">zu besetzender Satz</param>
        /// <param name="vblg_row">vorbelegter Satz (selber Typ)</param>
        private static void RowVorbelegung(ref KosimInventory.TransportelementKennlinieRow row, ref KosimInventory.TransportelementKennlinieRow vblg_row)
        {
            // Copies all column values at once, id included, so the target row ends up with the
            // source's key unless the caller overwrites it afterwards.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// hole KosimObjekt nach Eintragsschlüssel - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="id">Eintragsschlüssel</param>
        /// <returns>gefundener Eintrag</returns>
        public static KosimInventory.TransportelementKennlinieRow Get(ref InventoryManager manager, int id)            
        {
            // Linear scan in table order that returns the first row whose id matches, or null when
            // none does.
            foreach (KosimInventory.TransportelementKennlinieRow row in manager.dsKosimInventory.TransportelementKennlinie.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }           
            return null;
        }

        /// <summary>
        /// hole 1. KosimObjekt aus der Datentabelle - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <returns>gefundener Eintrag</returns>
        public static KosimInventory.TransportelementKennlinieRow GetFirst(ref InventoryManager manager)
        {
            // Returns the row at position zero of Rows, or null when the table is empty; the loop
            // body exits on its first pass.
            foreach (KosimInventory.TransportelementKennlinieRow row in manager.dsKosimInventory.TransportelementKennlinie.Rows)
            {
                return row;
            }
            return null;
        }

        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // The name goes through CorrectFindStringName before it is embedded in the DataView
            // filter expression between single quotes.
            string Filter = "Bezeichnung = \'" + CorrectFindStringName(bezeichnung) + "\'";
            string sort = "Bezeichnung";

            Systemdata.DataView foundRows = new Systemdata.DataView(manager.dsKosimInventory.TransportelementKennlinie, Filter, sort,
                    Systemdata.DataViewRowState.CurrentRows);

            // 0 means no row has the name; when several rows share it, the first in Bezeichnung
            // order supplies the id.
            if (foundRows.Count == 0) return 0;
            else return (int)foundRows[0]["id"];
        }

        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The filter is built from the integer, so no quoting is involved; e.g. id 17 gives
            // the expression id = 17.
            string filter = "id = " + id.ToString();
            string sort = "id";

            Systemdata.DataView foundRows = new Systemdata.DataView(manager.dsKosimInventory.TransportelementKennlinie, filter, sort,
                   Systemdata.DataViewRowState.CurrentRows);

            if (foundRows.Count == 0) return null;  // 7.8.7.2584 statt 0
            else return (string)foundRows[0]["Bezeichnung"];
        }

        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The view holds only rows matching the corrected name and is sorted by Bezeichnung,
            // so FindRows below searches that sort key for the name as passed in; the name counts
            // as unique when no row is found.
            string Filter = "Bezeichnung = \'" + CorrectFindStringName(bezeichnung) + "\'";
            string sort = "Bezeichnung ASC";

            Systemdata.DataView foundRows = new Systemdata.DataView(manager.dsKosimInventory.TransportelementKennlinie, Filter, sort,
                   Systemdata.DataViewRowState.CurrentRows);

            if (foundRows.FindRows(bezeichnung).Length == 0) return true;
            return false;
        }


        /// <summary>
        /// Anzahl der Reihen im Dataset - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <returns>Anzahl</returns>
        public static int Count(ref InventoryManager manager)
        {
            // Counts the rows of the live table only; rows held in dsMerge are not included.
            return manager.dsKosimInventory.TransportelementKennlinie.Count;
        }


        /// <summary>
        /// CSV-Zeile in Tabelle einfügen - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv">Zeile der Datei</param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // During an import the row is built from, and later added to, dsMerge rather than the
            // live inventory, so imported data stays apart until ReadMergeInInventory copies it
            // over.
            KosimInventory.TransportelementKennlinieRow row;

            //From Merge, if Import; else from InventoryManager
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.TransportelementKennlinie.NewTransportelementKennlinieRow();
            }
            else
            {
                row = manager.dsMerge.TransportelementKennlinie.NewTransportelementKennlinieRow();
            }

            TransportelementKennlinie.RowInit(ref row);

            // Fields are read in the fixed order id, IDTransportelement, Wasserstand,
            // Querschnittsflaeche, Qab, the order Write(CSVWriter) emits after its leading tag;
            // that tag column is not read here.
            row.id = csv.ReadInt32();
            row.IDTransportelement = csv.ReadInt32();
            row.Wasserstand = csv.ReadDouble();
            row.Querschnittsflaeche = csv.ReadDouble();
            row.Qab = csv.ReadDouble();

            //Add to Merge, if Import; else to InventoryManager
            if (!manager.Merge)
            {
                manager.dsKosimInventory.TransportelementKennlinie.AddTransportelementKennlinieRow(row);
            }
            else
            {
                manager.dsMerge.TransportelementKennlinie.AddTransportelementKennlinieRow(row);

            }
         }

        /// <summary>
        /// Ausgabe der Daten in CSV-Datei - TransportelementKennlinie
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv">Zeilen</param>
        /// <param name="withHeader">mit Kopfinformationen?</param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line is written once before the data rows, and only when requested.
            if (withHeader) WriteHeader(ref manager, ref csv);

            foreach (KosimInventory.TransportelementKennlinieRow row in manager.dsKosimInventory.TransportelementKennlinie.Rows)
            {
                // Every data line begins with the resource string
                // CSVKennungTransportelementKennlinie, followed by the five columns in the order
                // Read(CSVReader) expects.
                csv.WriteString(manager.rm.GetString("CSVKennungTransportelementKennlinie"));
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.IDTransportelement);
                csv.WriteDouble(row.Wasserstand);
                csv.WriteDouble(row.Querschnittsflaeche);
                csv.WriteDouble(row.Qab);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Header für CSV-Datei ausgeben - TransportelementKennlinie
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A row that is never added to the table supplies typed values whose GetTypeCode names
            // each column's type.
            KosimInventory.TransportelementKennlinieRow row = manager.dsKosimInventory.TransportelementKennlinie.NewTransportelementKennlinieRow();
            TransportelementKennlinie.RowInit(ref row);

            csv.WriteString("HEADER_TransportelementKennlinie");
            // Each header cell is the resource name of the column, an underscore and the type
            // code; e.g. the id column yields its name plus _Int32, and Wasserstand yields its
            // name plus _Double.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTransportelement") + "_" + row.IDTransportelement.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Wasserstand") + "_" + row.Wasserstand.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Querschnittsflaeche") + "_" + row.Querschnittsflaeche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qab") + "_" + row.Qab.GetTypeCode().ToString());
            csv.NextLine(); 
        }

        /// <summary>
        /// hier werden Daten aus einer BIN-Datei in die Tabelle übertragen - TransportelementKennlinie
        /// </summary>
        /// <param name="bin">aktuelle Datei</param> 
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.TransportelementKennlinieRow row;

            //From Merge, if Import; else from InventoryManager
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.TransportelementKennlinie.NewTransportelementKennlinieRow();
            }
            else
            {
                row = manager.dsMerge.TransportelementKennlinie.NewTransportelementKennlinieRow();
            }

            RowInit(ref row);

            // BinaryReader consumes 4 bytes per Int32 and 8 per Double, 32 bytes per record,
            // starting directly at id. The leading type value written by Write(BINWriter) is not
            // read here, so it must already be consumed when this is called.
            row.id = bin.ReadInt32();
            row.IDTransportelement = bin.ReadInt32();
            row.Wasserstand = bin.ReadDouble();
            row.Querschnittsflaeche = bin.ReadDouble();
            row.Qab = bin.ReadDouble();

            //Add to Merge, if Import; else to InventoryManager
            if (!manager.Merge)
            {
                manager.dsKosimInventory.TransportelementKennlinie.AddTransportelementKennlinieRow(row);
            }
            else
            {
                manager.dsMerge.TransportelementKennlinie.AddTransportelementKennlinieRow(row);
            }

        }
        /// <summary>
        /// hier werden Daten aus der Tabelle in die BIN-Datei übertragen - TransportelementKennlinie
        /// </summary>
        /// <param name="bin">aktuelle Datei</param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.TransportelementKennlinieRow row in manager.dsKosimInventory.TransportelementKennlinie.Rows)
            {
                // Each record is prefixed with the Objekttyp value as an int, then the five
                // columns in the order Read(BinaryReader) takes them.
                bin.Write((int)Objekttyp.TRANSPORTELEMENTKENNLINIE);
                bin.Write(row.id);
                bin.Write(row.IDTransportelement);
                bin.Write(row.Wasserstand);
                bin.Write(row.Querschnittsflaeche);
                bin.Write(row.Qab);
            }
        }
        /// <summary>
        /// hier werden Daten aus einer XML-Datei in die Tabelle übertragen - TransportelementKennlinie
        /// </summary>
        /// <param name="tr">aktuelle Datei</param>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {
            KosimInventory.TransportelementKennlinieRow row;

            //From Merge, if Import; else from InventoryManager
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.TransportelementKennlinie.NewTransportelementKennlinieRow();
            }
            else
            {
                row = manager.dsMerge.TransportelementKennlinie.NewTransportelementKennlinieRow();
            }

            TransportelementKennlinie.RowInit(ref row);

            // id comes from an attribute on the current start element and has to be read before
            // tr.Read moves past that element.
            row.id = XMLHelper.getAttributeInt32(tr, manager.rm.GetString("id"));
            // Child elements are matched by their resource-provided names; other elements are
            // passed over, and columns absent from the XML keep the zero from RowInit.
            while (tr.Read())
            {
                string myElement = String.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:

                        if (tr.Name.CompareTo(manager.rm.GetString("IDTransportelement")) == 0)
                        {
                            row.IDTransportelement = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Wasserstand")) == 0)
                        {
                            row.Wasserstand = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Querschnittsflaeche")) == 0)
                        {
                            row.Querschnittsflaeche = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo(manager.rm.GetString("Qab")) == 0)
                        {
                            row.Qab = XMLHelper.getElementDouble(tr);
                        }

                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // Only the closing tag of the object element itself adds the row and ends
                        // the method; any other end element falls through to break. If the input
                        // ends first, no row is added.
                        if (tr.Name.CompareTo(manager.rm.GetString("TransportelementKennlinie")) == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.TransportelementKennlinie.AddTransportelementKennlinieRow(row);
                            }
                            else
                            {
                                manager.dsMerge.TransportelementKennlinie.AddTransportelementKennlinieRow(row);
                            }

                            // fertig
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// hier werden Daten aus der Tabelle in die XML-Datei übertragen - TransportelementKennlinie
        /// </summary>
        /// <param name="tw">aktuelle Datei</param>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            // Writes one element per row, with id as an attribute and the other columns as child
            // elements, which is the layout Read(XmlTextReader) parses.
            foreach (KosimInventory.TransportelementKennlinieRow row in manager.dsKosimInventory.TransportelementKennlinie.Rows)
            {
                tw.WriteStartElement(manager.rm.GetString("TransportelementKennlinie"));
                tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
                tw.WriteElementString(manager.rm.GetString("IDTransportelement"), row.IDTransportelement.ToString());
                // The doubles are formatted with manager.nf, while the two integers use plain
                // ToString.
                tw.WriteElementString(manager.rm.GetString("Wasserstand"), row.Wasserstand.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Querschnittsflaeche"), row.Querschnittsflaeche.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("Qab"), row.Qab.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }

        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // The caption is read first; then nodes are read until the first end element of any
            // name ends the method.
            chObjectCaption = Evdania.Kosim.Data.Inventory.Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                string myElement = string.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:

                        if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                        {
                            string elementAttributeName = tr.GetAttribute(InventoryManager.chrm.GetString("typ"));
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // fertig
                        return;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Alle Objekte des Systems überprüfen - TransportelementKennlinie
        /// </summary>
        /// <param name="invent">Inventar</param>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int fehler = 0;
            foreach (KosimInventory.TransportelementKennlinieRow row in invent.TransportelementKennlinie.Rows)
            {
            }
            return fehler;
        }



        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds another subscription, so calling this twice makes Column_Changing run
            // twice for every change.
            manager.dsKosimInventory.TransportelementKennlinie.ColumnChanging += new Systemdata.DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Column Änderung überprüfen - TransportelementKennlinie
        /// </summary>
        private static void Column_Changing (object sender, Systemdata.DataColumnChangeEventArgs e)
        {
            // Resets the shared Check.checkInfo on every column change in this table.
            Check.checkInfo.Init();

            string column = e.Column.ColumnName;
        }

        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
        }
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {

        }

        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Only dsMerge rows are touched: every row whose IDTransportelement equals idOld is
            // pointed at idNew, e.g. idOld 5 and idNew 12 turn each reference to 5 into 12; the
            // rows' own ids stay as they are.
            foreach (KosimInventory.TransportelementKennlinieRow row in myInventoryManager.dsMerge.TransportelementKennlinie.Rows)
            {
                if (row.IDTransportelement == idOld)
                {
                    row.IDTransportelement = idNew;
                }
            }
        }
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Values are copied as they stand, so any re-keying through UpdateID_Merge has to be
            // done before this runs.
            foreach (KosimInventory.TransportelementKennlinieRow mergeRow in manager.dsMerge.TransportelementKennlinie.Rows)
            {
                KosimInventory.TransportelementKennlinieRow newRow = manager.dsKosimInventory.TransportelementKennlinie.NewTransportelementKennlinieRow();
                // The copy includes the merge row's own id, and that id is then registered in
                // KosimSystem and KosimSystemScreen so the three tables share it.
                newRow.ItemArray = mergeRow.ItemArray;
                manager.dsKosimInventory.TransportelementKennlinie.AddTransportelementKennlinieRow(newRow);
                //Add entry in KosimSystem & KosimSystemScreen
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

    }
}
