/*
 * Keeps the sub-area records of outer areas, each holding an area reference, an area size and a
 * land-use type, in the manager's inventory DataSet. Records are created from a single preset row
 * or zeros, found and deleted by their own id, and looked up by Bezeichnung through filtered
 * DataViews. Each created record gets a StoffRW entry under the same id. The table is written to
 * CSV, binary and XML, where XML names come from the resource manager rm, and single records are
 * read back into the inventory or, while manager.Merge is set, into dsMerge. ReadCheck fills the
 * shared static settings that the IDAussengebiet reference checks rely on.
 */
using Evdania.IO;

using static Evdania.Kosim.Data.Inventory.InventoryManager;
using System;
using System.Data;
using System.Text;
using System.Xml;
using System.IO;
using static Evdania.Kosim.Data.Inventory.KosimInventory;
using System.Windows.Forms;
using System.Linq;

namespace Evdania.Kosim.Data.Inventory
{
    public class AussengebietTeilflaeche : KosimObjekt
    {
        #region public Checks
        /// <summary>
        /// Caption used in the check messages of this type; it stays empty until ReadCheck sets it.
        /// </summary>
        public static string chObjectCaption = "";
        public static CheckDouble chDurchmesserGefaelle = new CheckDouble();
        /// <summary>
        /// Reference-check settings for IDAussengebiet, shared by all check calls and loaded by
        /// ReadCheck; before that Check.Compare gets the defaults of a new CheckReferenz.
        /// </summary>
        public static CheckReferenz chIDAussengebiet = new CheckReferenz();
        #endregion


        // Konstruktor
        public AussengebietTeilflaeche()
        {
        }

        /// <summary>
        /// Zeroes the four numeric columns so fields not supplied by a reader, such as missing XML
        /// elements, keep defined values.
        /// </summary>
        private static void RowInit(ref KosimInventory.AussengebietTeilflaecheRow row)
        {
            row.id = 0;
            row.IDAussengebiet = 0;
            row.Flaeche = 0.0;
            row.TypLandBodennutzung = 0;
        }

        /// <summary>
        /// Tests the record id and scans the whole table; true as soon as one row matches.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            var found = manager.dsKosimInventory.AussengebietTeilflaeche.Where(c => c.id == id);
            if (found.Count() > 0)
                return true;
            return false;
        }

        /// <summary>
        /// For Kosimdaten it takes a new id from KosimSystem, builds the row from the template or
        /// zeros, sets id and idAussengebiet, adds it and creates a StoffRW entry under the same
        /// id. For Vorbelegung it adds a zeroed preset row and returns 0, and for any other kind
        /// nothing is added and 0 is returned.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind, int idAussengebiet)
        {
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.AUSSENGEBIETTEILFLAECHE, out id);
                var aussengebietTeilflaecheRow = manager.dsKosimInventory.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
                // The preset row serves as template only when the preset table holds exactly one
                // row. Example: one preset row with Flaeche 2.0 gives the new record Flaeche 2.0,
                // while with no preset row or two preset rows it gets 0.0.
                if (manager.dsVorbelegung.AussengebietTeilflaeche.Rows.Count == 1)
                {
                    var vblg_row = (KosimInventory.AussengebietTeilflaecheRow)manager.dsVorbelegung.AussengebietTeilflaeche.Rows[0];
                    RowVorbelegung(ref aussengebietTeilflaecheRow, ref vblg_row);
                }
                else
                {
                    RowInit(ref aussengebietTeilflaecheRow);
                }

                // These must follow the template copy, which also carries over the preset row's id
                // and IDAussengebiet.
                aussengebietTeilflaecheRow.id = id;
                aussengebietTeilflaecheRow.IDAussengebiet = idAussengebiet;
                manager.dsKosimInventory.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
                StoffRW.Create(ref manager, id);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                var aussengebietTeilflaecheRow = manager.dsVorbelegung.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
                RowInit(ref aussengebietTeilflaecheRow);
                manager.dsVorbelegung.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
            }
            return id;
        }

        /// <summary>
        /// Follows Create but leaves IDAussengebiet as copied from the template or 0 and creates no
        /// StoffRW entry; the caller sets the area reference on the row with the returned id.
        /// </summary>
        public static int CreateOverImport(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.AUSSENGEBIETTEILFLAECHE, out id);
                var aussengebietTeilflaecheRow = manager.dsKosimInventory.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
                if (manager.dsVorbelegung.AussengebietTeilflaeche.Rows.Count == 1)
                {
                    var vblg_row = (KosimInventory.AussengebietTeilflaecheRow)manager.dsVorbelegung.AussengebietTeilflaeche.Rows[0];
                    RowVorbelegung(ref aussengebietTeilflaecheRow, ref vblg_row);
                }
                else
                {
                    RowInit(ref aussengebietTeilflaecheRow);
                }

                aussengebietTeilflaecheRow.id = id;
                manager.dsKosimInventory.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                var aussengebietTeilflaecheRow = manager.dsVorbelegung.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
                RowInit(ref aussengebietTeilflaecheRow);
                manager.dsVorbelegung.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
            }
            return id;
        }

        /// <summary>
        /// Looks up by the record's own id, unlike the area-keyed Delete of the base-flow records;
        /// the StoffRW entry goes first, then the row, and an unknown id changes nothing.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.AussengebietTeilflaecheRow aussengebietTeilflaecheRow = Get(ref manager, id);
            if (aussengebietTeilflaecheRow != null) // gefunden
            {
                StoffRW.Delete(ref manager, aussengebietTeilflaecheRow.id);
                manager.dsKosimInventory.AussengebietTeilflaeche.RemoveAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
            }
        }

        public static void DeleteAll(ref InventoryManager manager, int idAussengebiet)
        {
        }

        /// <summary>
        /// Copies all column values in one assignment, id included, so callers overwrite the key
        /// columns afterwards.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.AussengebietTeilflaecheRow row, ref KosimInventory.AussengebietTeilflaecheRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }


        /// <summary>
        /// Linear scan returning the row with the given record id, or null when none matches.
        /// </summary>
        public static KosimInventory.AussengebietTeilflaecheRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.AussengebietTeilflaecheRow row in manager.dsKosimInventory.AussengebietTeilflaeche.Rows)
            {
                if (row.id == id)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Null is treated as empty text and each single quote is doubled so the filter expression
        /// stays valid, e.g. A'1 becomes Bezeichnung = 'A''1'. Returns the id of the first match in
        /// sort order, or 0 when none matches.
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            string filter = "Bezeichnung = '" + (bezeichnung ?? "").Replace("'", "''") + "'";
            const string sort = "Bezeichnung";
            var foundRows = new DataView(manager.dsKosimInventory.AussengebietTeilflaeche, filter, sort, DataViewRowState.CurrentRows);

            if (foundRows.Count == 0)
                return 0;
            return ((int)foundRows[0]["id"]);
        }

        /// <summary>
        /// The id goes into the filter as a plain number; returns the first match's Bezeichnung, or
        /// null when no row has that id.
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            string filter = "id = " + id.ToString();
            const string sort = "id";
            var foundRows = new DataView(manager.dsKosimInventory.AussengebietTeilflaeche, filter, sort, DataViewRowState.CurrentRows);

            if (foundRows.Count == 0)
                return null;
            return ((string)foundRows[0]["Bezeichnung"]);
        }

        /// <summary>
        /// Returns false when a row with this Bezeichnung exists. The view is filtered with the
        /// name after CorrectFindStringName, then searched on its Bezeichnung sort key with the
        /// name as passed in, so a row must satisfy both to count as a duplicate.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string Bezeichnung)
        {
            string filter = "Bezeichnung = '" + CorrectFindStringName(Bezeichnung) + "'";
            DataView foundRows = new DataView(manager.dsKosimInventory.AussengebietTeilflaeche, filter, "Bezeichnung ASC", DataViewRowState.CurrentRows);
            if (foundRows.FindRows(Bezeichnung).Length != 0)
                return false;
            return true;
        }


        /// <summary>
        /// Reads one record in the order id, IDAussengebiet, Flaeche, TypLandBodennutzung, matching
        /// the CSV Write; changing one side alone shifts every later field.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.AussengebietTeilflaecheRow aussengebietTeilflaecheRow;
            // The row is created from the table it joins, because a DataRow can only be added to
            // the table that created it.
            if (manager.Merge == false)
                aussengebietTeilflaecheRow = manager.dsKosimInventory.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
            else
                aussengebietTeilflaecheRow = manager.dsMerge.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();

            RowInit(ref aussengebietTeilflaecheRow);
            aussengebietTeilflaecheRow.id = csv.ReadInt32();
            aussengebietTeilflaecheRow.IDAussengebiet = csv.ReadInt32();
            aussengebietTeilflaecheRow.Flaeche = csv.ReadDouble();
            aussengebietTeilflaecheRow.TypLandBodennutzung = csv.ReadInt32();

            if (manager.Merge == false)
            {
                manager.dsKosimInventory.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
            }
            else
            {
                manager.dsMerge.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
            }
        }

        /// <summary>
        /// Writes one line per row, starting with the resource-defined record tag so a reader can
        /// tell the record kind from the first field.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader == true)
                WriteHeader(ref manager, ref csv);

            string kennung = manager.rm.GetString("CSVKennungAussengebietTeilflaeche");
            foreach (KosimInventory.AussengebietTeilflaecheRow row in manager.dsKosimInventory.AussengebietTeilflaeche.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.IDAussengebiet);
                csv.WriteDouble(row.Flaeche);
                csv.WriteInt32(row.TypLandBodennutzung);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Each label is a resource string joined to the column's type code, e.g. the Flaeche label
        /// plus "_Double" and the TypLandBodennutzung label plus "_Int32"; the scratch row only
        /// provides these types and is never added.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.AussengebietTeilflaecheRow aussengebietTeilflaecheRow = manager.dsKosimInventory.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
            RowInit(ref aussengebietTeilflaecheRow);

            csv.WriteString("HEADER_AUSSENGEBIET_TEILFLAECHE");
            csv.WriteString(manager.rm.GetString("id") + "_" + aussengebietTeilflaecheRow.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDAussengebbiet") + "_" + aussengebietTeilflaecheRow.IDAussengebiet.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Flaeche") + "_" + aussengebietTeilflaecheRow.Flaeche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypLandBodennutzung") + "_" + aussengebietTeilflaecheRow.TypLandBodennutzung.GetTypeCode().ToString());
            csv.NextLine();
        }

        #region Binary
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // Reads fields directly from id, while the binary Write puts a marker before each
            // record, so the marker must already have been consumed when this is called.
            KosimInventory.AussengebietTeilflaecheRow aussengebietTeilflaecheRow;
            if (manager.Merge == false)
                aussengebietTeilflaecheRow = manager.dsKosimInventory.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
            else
                aussengebietTeilflaecheRow = manager.dsMerge.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();

            RowInit(ref aussengebietTeilflaecheRow);
            aussengebietTeilflaecheRow.id = bin.ReadInt32();
            aussengebietTeilflaecheRow.IDAussengebiet = bin.ReadInt32();
            aussengebietTeilflaecheRow.Flaeche = bin.ReadDouble();
            aussengebietTeilflaecheRow.TypLandBodennutzung = bin.ReadInt32();

            if (manager.Merge == false)
                manager.dsKosimInventory.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
            else
                manager.dsMerge.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
        }

        /// <summary>
        /// Each row becomes the marker value 182 followed by Int32, Int32, Double, Int32; these
        /// types and their order must stay in step with the binary Read.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.AussengebietTeilflaecheRow row in manager.dsKosimInventory.AussengebietTeilflaeche.Rows)
            {
                bin.Write(182);
                bin.Write(row.id);
                bin.Write(row.IDAussengebiet);
                bin.Write(row.Flaeche);
                bin.Write(row.TypLandBodennutzung);
            }
        }

        #endregion

        //Xml
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            // Element and attribute names are looked up through rm, as in the XML Write, so a file
            // can only be read back with the same resource names it was written with.
            KosimInventory.AussengebietTeilflaecheRow aussengebietTeilflaecheRow;
            if (manager.Merge == false)
                aussengebietTeilflaecheRow = manager.dsKosimInventory.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();
            else
                aussengebietTeilflaecheRow = manager.dsMerge.AussengebietTeilflaeche.NewAussengebietTeilflaecheRow();

            RowInit(ref aussengebietTeilflaecheRow);
            // Takes id from the attribute of the current element, then fills only the recognised
            // child elements; unknown ones are skipped and missing ones keep RowInit's zeros.
            aussengebietTeilflaecheRow.id = tr.getAttributeInt32(manager.rm.GetString("id"));
            while (tr.Read())
            {
                string elementname = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (elementname.CompareTo(manager.rm.GetString("IDAussengebiet")) == 0)
                        {
                            aussengebietTeilflaecheRow.IDAussengebiet = tr.getElementInt32();
                        }
                        else if (elementname.CompareTo(manager.rm.GetString("Flaeche")) == 0)
                        {
                            aussengebietTeilflaecheRow.Flaeche = tr.getElementDouble();
                        }
                        else if (elementname.CompareTo(manager.rm.GetString("TypLandBodennutzung")) == 0)
                        {
                            aussengebietTeilflaecheRow.TypLandBodennutzung = tr.getElementInt32();
                        }
                        break;
                    // Closing tags of child elements only break out of the switch; the record's
                    // closing tag adds the row and returns, and if the input ends first nothing is
                    // added.
                    case XmlNodeType.EndElement:
                        if (elementname.CompareTo(manager.rm.GetString("AussengebietTeilflaeche")) == 0)
                        {
                            if (manager.Merge == false)
                            {
                                manager.dsKosimInventory.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
                            }
                            else
                            {
                                manager.dsMerge.AussengebietTeilflaeche.AddAussengebietTeilflaecheRow(aussengebietTeilflaecheRow);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one element per row with id as attribute and the other fields as child elements;
        /// Flaeche is formatted with manager.nf, and all names come from rm as the XML Read
        /// expects.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.AussengebietTeilflaecheRow row in manager.dsKosimInventory.AussengebietTeilflaeche.Rows)
            {
                tw.WriteStartElement(manager.rm.GetString("AussengebietTeilflaeche"));
                tw.WriteAttributeString(manager.rm.GetString("id"), row.id.ToString());
                tw.WriteElementString(manager.rm.GetString("IDAussengebiet"), row.IDAussengebiet.ToString());
                tw.WriteElementString(manager.rm.GetString("Flaeche"), row.Flaeche.ToString(manager.nf));
                tw.WriteElementString(manager.rm.GetString("TypLandBodennutzung"), row.TypLandBodennutzung.ToString());
                tw.WriteEndElement();
            }
        }

        #region XML-Read-Check

        /// <summary>
        /// Sets the caption, then loads the IDAussengebiet reference settings when an element of
        /// the configured element name carries that type; the first end tag of any element ends the
        /// read.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo(chrm.GetString("Element")) == 0
                            && tr.GetAttribute(chrm.GetString("typ")) == chrm.GetString("IDAussengebiet"))
                            chIDAussengebiet.GetAttribute(ref tr);

                        break;
                    case XmlNodeType.EndElement:
                        return;

                }
            }
        }

        /// <summary>
        /// Runs the reference check on every row and sums the errors Compare reports, giving 0 for
        /// an empty table; the area id also serves as the message label.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int countError = 0;

            //Aussengebiete
            foreach (KosimInventory.AussengebietTeilflaecheRow row in invent.AussengebietTeilflaeche.Rows)
                countError += CheckIDAussengebiet(row.IDAussengebiet.ToString(), row.IDAussengebiet, ProtokollKind.DataSet);

            return countError;
        }

        #endregion


        #region ueber alle
        /// <summary>
        /// Checks through Check.Compare that idAussengebiet refers to an existing object of type
        /// AUSSENGEBIET, and returns the number of errors reported.
        /// </summary>
        public static int CheckIDAussengebiet(string bezeichnung, int idAussengebiet, ProtokollKind pK)
        {
            InventoryManager manager = Manager;
            return Check.Compare(chObjectCaption, bezeichnung, chrm.GetString("IDAussengebiet"), idAussengebiet,
                Objekttyp.AUSSENGEBIET, chIDAussengebiet, pK);
        }
        #endregion

        #region CheckChanged
        /// <summary>
        /// Attaches the change handler to the inventory table; each call adds another subscription,
        /// so two calls run the check twice per change.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.AussengebietTeilflaeche.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before the change is committed: checkInfo is reset for every column change, and for
        /// IDAussengebiet the proposed value is checked while the label shows the value the row
        /// still holds.
        /// </summary>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();
            switch (e.Column.ColumnName)
            {
                case "IDAussengebiet":
                    CheckIDAussengebiet(e.Row["IDAussengebiet"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
            }
        }

        #endregion
    }
}
