/*
 * Keeps the base-flow records attached to outer areas in the manager's inventory DataSet. Records
 * are created, looked up by area and deleted, with each kept in step with a StoffRW entry under
 * the same id. When the preset table holds exactly one row, that row is copied as the template.
 * The table is written to CSV, binary and XML, and single records are read back into the inventory
 * or, while manager.Merge is set, into dsMerge. ReadCheck loads the shared static check settings
 * that CheckIDAussengebiet, CheckAllElements and the ColumnChanging handler use to test each
 * IDAussengebiet against existing AUSSENGEBIET objects.
 */
using Evdania.IO;
using static Evdania.Kosim.Data.Inventory.KosimInventory;
using static Evdania.Kosim.Data.Inventory.InventoryManager;
using System;
using System.Linq;
using System.Xml;
using System.Data;
using System.IO;

namespace Evdania.Kosim.Data.Inventory
{
    public class AussengebietBasisabfluss : KosimObjekt
    {

        /// <summary>
        /// Caption used in the check messages of this type; it stays empty until ReadCheck sets it
        /// from a check definition.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Reference-check settings for IDAussengebiet, shared by every check call; ReadCheck loads
        /// them, and until then Check.Compare receives the defaults of a new CheckReferenz.
        /// </summary>
        public static CheckReferenz chIDAussengebiet = new CheckReferenz();

        // Konstruktor
        public AussengebietBasisabfluss() : base()
        {
        }

        /// <summary>
        /// Sets every column to zero so a new row starts with defined values; in the XML Read this
        /// is what leaves fields absent from the input at 0.
        /// </summary>
        private static void RowInit(ref KosimInventory.AussengebietBasisabflussRow row)
        {
            row.id = 0;
            row.IDAussengebiet = 0;
            row.Basisabfluss = 0.0;
            row.TypBasisabfluss = 0;
            row.IDPeriodeBasisabfluss = 0;
        }

        /// <summary>
        /// Tests the record id, not IDAussengebiet, and scans the whole table; true as soon as one
        /// row matches.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            var found = manager.dsKosimInventory.AussengebietBasisabfluss.Where(c => c.id == id);
            if (found.Count() > 0)
                return true;
            return false;
        }

        /// <summary>
        /// For Kosimdaten it takes a new id from KosimSystem, builds the row from the template or
        /// zeros, sets id and idAussengebiet, adds it and creates a StoffRW entry under the same
        /// id. For Vorbelegung it adds a zeroed preset row and returns 0, and for any other kind it
        /// adds nothing and returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind, int idAussengebiet)
        {
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.AUSSENGEBIETBASISABFLUSS, out id);
                var aussengebietBasisAbflussRow = manager.dsKosimInventory.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
                // The preset row is used only when the preset table holds exactly one row; with
                // none or several the new row is zeroed. Example: a single preset row with
                // Basisabfluss 0.5 gives the new record Basisabfluss 0.5 under the new id.
                if (manager.dsVorbelegung.AussengebietBasisabfluss.Rows.Count == 1)
                {
                    var vblg_row = (KosimInventory.AussengebietBasisabflussRow)manager.dsVorbelegung.AussengebietBasisabfluss.Rows[0];
                    RowVorbelegung(ref aussengebietBasisAbflussRow, ref vblg_row);
                }
                else
                {
                    RowInit(ref aussengebietBasisAbflussRow);
                }

                // These two assignments must come after the template copy, which also copies the
                // preset row's own id and IDAussengebiet.
                aussengebietBasisAbflussRow.id = id;
                aussengebietBasisAbflussRow.IDAussengebiet = idAussengebiet;
                manager.dsKosimInventory.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
                StoffRW.Create(ref manager, id);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                var aussengebietBasisAbflussRow = manager.dsVorbelegung.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
                RowInit(ref aussengebietBasisAbflussRow);
                manager.dsVorbelegung.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
            return id;
        }

        /// <summary>
        /// Follows Create but leaves IDAussengebiet as copied from the template or 0 and creates no
        /// StoffRW entry, so the caller has to set the area reference on the new row itself.
        /// </summary>
        public static int CreateOverImport(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                KosimSystem.Create(ref manager, Objekttyp.AUSSENGEBIETBASISABFLUSS, out id);
                var aussengebietBasisAbflussRow = manager.dsKosimInventory.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
                if (manager.dsVorbelegung.AussengebietBasisabfluss.Rows.Count == 1)
                {
                    var vblg_row = (KosimInventory.AussengebietBasisabflussRow)manager.dsVorbelegung.AussengebietBasisabfluss.Rows[0];
                    RowVorbelegung(ref aussengebietBasisAbflussRow, ref vblg_row);
                }
                else
                {
                    RowInit(ref aussengebietBasisAbflussRow);
                }

                aussengebietBasisAbflussRow.id = id;
                manager.dsKosimInventory.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                var aussengebietBasisAbflussRow = manager.dsVorbelegung.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
                RowInit(ref aussengebietBasisAbflussRow);
                manager.dsVorbelegung.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
            return id;
        }

        /// <summary>
        /// Looks up by area id, not record id, so only the first record of that area is removed,
        /// together with the StoffRW entry keyed by the record's own id; an area without a record
        /// changes nothing.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idAussengebiet)
        {
            KosimInventory.AussengebietBasisabflussRow aussengebietBasisAbflussRow = Get(ref manager, idAussengebiet);
            if (aussengebietBasisAbflussRow != null) // gefunden
            {
                StoffRW.Delete(ref manager, aussengebietBasisAbflussRow.id);
                manager.dsKosimInventory.AussengebietBasisabfluss.RemoveAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
        }

        /// <summary>
        /// Copies all column values in one assignment, id included, which is why callers set the
        /// key columns afterwards.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.AussengebietBasisabflussRow row, ref KosimInventory.AussengebietBasisabflussRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }


        /// <summary>
        /// Linear scan returning the first row in table order whose IDAussengebiet matches, or null
        /// when none does.
        /// </summary>
        public static KosimInventory.AussengebietBasisabflussRow Get(ref InventoryManager manager, int idAussengebiet)
        {
            foreach (KosimInventory.AussengebietBasisabflussRow row in manager.dsKosimInventory.AussengebietBasisabfluss.Rows)
            {
                if (row.IDAussengebiet == idAussengebiet)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Reads one record with fields in the order id, IDAussengebiet, Basisabfluss,
        /// TypBasisabfluss, IDPeriodeBasisabfluss, the same order the CSV Write uses; changing one
        /// side without the other shifts every later field.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.AussengebietBasisabflussRow aussengebietBasisAbflussRow;
            // The row is created from the table it will be added to, since a DataRow can only be
            // added to the table that created it.
            if (manager.Merge == false)
                aussengebietBasisAbflussRow = manager.dsKosimInventory.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
            else
                aussengebietBasisAbflussRow = manager.dsMerge.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();

            RowInit(ref aussengebietBasisAbflussRow);
            aussengebietBasisAbflussRow.id = csv.ReadInt32();
            aussengebietBasisAbflussRow.IDAussengebiet = csv.ReadInt32();
            aussengebietBasisAbflussRow.Basisabfluss = csv.ReadDouble();
            aussengebietBasisAbflussRow.TypBasisabfluss = csv.ReadInt32();
            aussengebietBasisAbflussRow.IDPeriodeBasisabfluss = csv.ReadInt32();
            if (manager.Merge == false)
            {
                manager.dsKosimInventory.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
            else
            {
                manager.dsMerge.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
        }

        /// <summary>
        /// Writes one line per row, each starting with the resource-defined record tag followed by
        /// the five fields in the order the CSV Read expects.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader == true)
                WriteHeader(ref manager, ref csv);

            string kennung = manager.rm.GetString("CSVKennungAussengebietBasisabfluss");
            foreach (KosimInventory.AussengebietBasisabflussRow row in manager.dsKosimInventory.AussengebietBasisabfluss.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.IDAussengebiet);
                csv.WriteDouble(row.Basisabfluss);
                csv.WriteInt32(row.TypBasisabfluss);
                csv.WriteInt32(row.IDPeriodeBasisabfluss);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Each header label is a resource string joined to the column's type code, e.g. the id
        /// label plus "_Int32" and the Basisabfluss label plus "_Double"; the scratch row only
        /// supplies those types and is never added.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.AussengebietBasisabflussRow aussengebietBasisAbflussRow = manager.dsKosimInventory.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
            RowInit(ref aussengebietBasisAbflussRow);

            csv.WriteString("HEADER_AUSSENGEBIET_BASISABFLUSS");
            csv.WriteString(manager.rm.GetString("id") + "_" + aussengebietBasisAbflussRow.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDAussengebiet") + "_" + aussengebietBasisAbflussRow.IDAussengebiet.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Basisabfluss") + "_" + aussengebietBasisAbflussRow.Basisabfluss.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypBasisabfluss") + "_" + aussengebietBasisAbflussRow.TypBasisabfluss.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDPeriodeBasisabfluss") + "_" + aussengebietBasisAbflussRow.IDPeriodeBasisabfluss.GetTypeCode().ToString());
            csv.NextLine();
        }

        //Binary
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // Reads the fields directly starting with id, while the binary Write puts a marker
            // before each record, so the marker must already have been consumed when this is
            // called.
            KosimInventory.AussengebietBasisabflussRow aussengebietBasisAbflussRow;
            if (manager.Merge == false)
                aussengebietBasisAbflussRow = manager.dsKosimInventory.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
            else
                aussengebietBasisAbflussRow = manager.dsMerge.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();

            RowInit(ref aussengebietBasisAbflussRow);
            aussengebietBasisAbflussRow.id = bin.ReadInt32();
            aussengebietBasisAbflussRow.IDAussengebiet = bin.ReadInt32();
            aussengebietBasisAbflussRow.Basisabfluss = bin.ReadDouble();
            aussengebietBasisAbflussRow.TypBasisabfluss = bin.ReadInt32();
            aussengebietBasisAbflussRow.IDPeriodeBasisabfluss = bin.ReadInt32();
            if (manager.Merge == false)
            {
                manager.dsKosimInventory.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
            else
            {
                manager.dsMerge.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
            }
        }

        /// <summary>
        /// Each row becomes the marker value 181 followed by Int32, Int32, Double, Int32, Int32;
        /// these types and their order must match the binary Read.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.AussengebietBasisabflussRow row in manager.dsKosimInventory.AussengebietBasisabfluss.Rows)
            {
                bin.Write(181);
                bin.Write(row.id);
                bin.Write(row.IDAussengebiet);
                bin.Write(row.Basisabfluss);
                bin.Write(row.TypBasisabfluss);
                bin.Write(row.IDPeriodeBasisabfluss);
            }
        }



        //Xml
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            // Takes id from the current element's attribute, then walks the following nodes and
            // fills only recognised child elements; unknown names are skipped and missing ones
            // keep RowInit's zeros.
            KosimInventory.AussengebietBasisabflussRow aussengebietBasisAbflussRow;
            if (manager.Merge == false)
                aussengebietBasisAbflussRow = manager.dsKosimInventory.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();
            else
                aussengebietBasisAbflussRow = manager.dsMerge.AussengebietBasisabfluss.NewAussengebietBasisabflussRow();

            RowInit(ref aussengebietBasisAbflussRow);
            aussengebietBasisAbflussRow.id = tr.getAttributeInt32("id");
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("IDAussengebiet") == 0)
                            aussengebietBasisAbflussRow.IDAussengebiet = tr.getElementInt32();
                        else if (tr.Name.CompareTo("Basisabfluss") == 0)
                            aussengebietBasisAbflussRow.Basisabfluss = tr.getElementDouble();
                        else if (tr.Name.CompareTo("TypBasisabfluss") == 0)
                            aussengebietBasisAbflussRow.TypBasisabfluss = tr.getElementInt32();
                        else if (tr.Name.CompareTo("IDPeriodeBasisabfluss") == 0)
                            aussengebietBasisAbflussRow.IDPeriodeBasisabfluss = tr.getElementInt32();
                        break;
                    // Closing tags of the child elements only break out of the switch; the
                    // record's own closing tag adds the row and ends the read, and if the input
                    // ends first nothing is added.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("AussengebietBasisabfluss") == 0)
                        {
                            if (manager.Merge == false)
                            {
                                manager.dsKosimInventory.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
                            }
                            else
                            {
                                manager.dsMerge.AussengebietBasisabfluss.AddAussengebietBasisabflussRow(aussengebietBasisAbflussRow);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one AussengebietBasisabfluss element per row with id as attribute and the fields
        /// as child elements under the names the XML Read compares; Basisabfluss is formatted with
        /// manager.nf.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.AussengebietBasisabflussRow row in manager.dsKosimInventory.AussengebietBasisabfluss.Rows)
            {
                tw.WriteStartElement("AussengebietBasisabfluss");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("IDAussengebiet", row.IDAussengebiet.ToString());
                tw.WriteElementString("Basisabfluss", row.Basisabfluss.ToString(manager.nf));
                tw.WriteElementString("TypBasisabfluss", row.TypBasisabfluss.ToString());
                tw.WriteElementString("IDPeriodeBasisabfluss", row.IDPeriodeBasisabfluss.ToString());
                tw.WriteEndElement();
            }
        }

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
        /// Runs the reference check on every row and sums the errors Compare reports; an empty
        /// table gives 0. The area id doubles as the label in each message.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int countError = 0;

            //Aussengebiete
            foreach (KosimInventory.AussengebietBasisabflussRow row in invent.AussengebietBasisabfluss.Rows)
                countError += CheckIDAussengebiet(row.IDAussengebiet.ToString(), row.IDAussengebiet, ProtokollKind.DataSet);

            return countError;
        }
        #region ueber alle

        /// <summary>
        /// Checks through Check.Compare whether idAussengebiet refers to an existing object of type
        /// AUSSENGEBIET, using the chIDAussengebiet settings. It returns the error count
        /// that Compare reports. pK selects where the result is logged.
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
            manager.dsKosimInventory.AussengebietBasisabfluss.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before a change is committed: checkInfo is reset for any column change, and for
        /// IDAussengebiet the proposed value is checked while the message label is the value still
        /// held by the row.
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



        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
        }
    }
}
