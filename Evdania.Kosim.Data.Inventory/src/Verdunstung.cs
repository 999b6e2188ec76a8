/*
 * Keeps the Verdunstung rows of the inventory data set through static helpers around
 * InventoryManager: it creates rows from RowInit defaults or from the single Vorbelegung row,
 * looks rows up by id or Bezeichnung, and reads and writes them as CSV, binary and XML. Each
 * reader builds one row, starts it from RowInit, fills it and adds it to dsKosimInventory or, when
 * manager.Merge is set, to dsMerge. For merged rows, CheckAndSet_Merge later points their ids and
 * references at the first existing row. ReadCheck fills the static check settings, which
 * CheckVerdunstung then uses both for whole-data-set checks and for the ColumnChanging handler.
 */
using System;
using System.Data;
using System.Text;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Inventory
{
    public class Verdunstung
        : KosimObjekt
    {
        public Verdunstung()
        { }

        /// <summary>
        /// Caption read by ReadCheck and passed to Check.Compare by CheckVerdunstung; it stays
        /// empty until ReadCheck has run.
        /// </summary>
        static public string chObjectCaption = "";
        /// <summary>
        /// Limits for the Verdunstung value, filled from the check file by ReadCheck;
        /// CheckVerdunstung compares against whatever this instance holds, so ReadCheck must run
        /// first for the limits to apply.
        /// </summary>
        static public CheckDouble chVerdunstung = new CheckDouble();

        /// <summary>
        /// Gives every column this class reads or writes a value, so a row is complete before a
        /// caller or reader overwrites selected fields. The id of 0 is a placeholder that callers
        /// replace.
        /// </summary>
        static private void RowInit(ref KosimInventory.VerdunstungRow row)
        {
            row.id = 0;
            row.verdunstungstyp = 1;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Verdunstung = 657;
            row.Einheit = 0;
            row.Jahresgang = true;
            row.Tagesgang = true;
            row.VerdunstungBeiRegen = true;
            row.IDJahresgang = 0;
            row.IDTagesgang = 0;
        }

        /// <summary>
        /// Returns true as soon as one row with the id is found, so duplicate ids still give true;
        /// an empty table gives false.
        /// </summary>
        static internal bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.VerdunstungRow row in
                manager.dsKosimInventory.Verdunstung.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For Kosimdaten the id comes from KosimSystem.Create and is returned. For Vorbelegung no
        /// system entry is made, the row keeps RowInit's id 0, and 0 is returned; any other
        /// DatenKind adds nothing and also returns 0.
        /// </summary>
        static public int Create(ref InventoryManager manager,
            DatenKind datenKind)
        {
            int id = 0;

            // The system entry and its screen are created before the row so that the new id exists
            // when the row is stamped with it.
            if (datenKind == DatenKind.Kosimdaten)
            {
                // Create System
                KosimSystem.Create(ref manager,
                    Objekttyp.VERDUNSTUNG, out id);

                // Create Screen
                KosimSystemScreen.Create(ref manager,
                    id);

                KosimInventory.VerdunstungRow row =
                    manager.dsKosimInventory.Verdunstung.NewVerdunstungRow();

                // The default row is copied only when exactly one exists; with none or several,
                // the hard-coded RowInit values are used instead.
                if (manager.dsVorbelegung.Verdunstung.Rows.Count == 1)
                {
                    KosimInventory.VerdunstungRow vblg_row =
                        ((KosimInventory.VerdunstungRow)
                        manager.dsVorbelegung.Verdunstung.Rows[0]);
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                // The id and Bezeichnung must be set after the copy, because RowVorbelegung also
                // copies the default row's id and name. For example, id 12 gives the name
                // Properties.KosimCheck.Verdunstung followed by " 12".
                row.id = id;
                row.Bezeichnung = Properties.KosimCheck.Verdunstung + " " +
                    id.ToString();
                manager.dsKosimInventory.Verdunstung.AddVerdunstungRow(row);

                // The Ganglinie ids are set after the row is added, so they replace any ids the
                // Vorbelegung copy brought along.
                SetVerdunstungVorbelegung(manager, row);

            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                KosimInventory.VerdunstungRow row =
                    manager.dsVorbelegung.Verdunstung.NewVerdunstungRow();
                RowInit(ref row);
                manager.dsVorbelegung.Verdunstung.AddVerdunstungRow(row);

                SetVerdunstungVorbelegung(manager, row);
            }

            return id;
        }

        /// <summary>
        /// Fills only the first row, and only those Ganglinie ids that are not positive, leaving
        /// set ids as they are. If the table is empty, Rows[0] throws and the empty catch turns the
        /// call into a no-op, as it does for any error from PGanglinie.
        /// </summary>
        public static void SetVerdunstungVorbelegungIfNotSet(InventoryManager manager)
        {
            try
            {
                KosimInventory.VerdunstungRow row =
                            (KosimInventory.VerdunstungRow)manager.dsKosimInventory.Verdunstung.Rows[0];
                if (row.IDJahresgang <= 0)
                {
                    row.IDJahresgang = PGanglinie.GetIdVerdBrandt(InventoryManager.Manager);
                }
                if (row.IDTagesgang <= 0)
                {
                    row.IDTagesgang = PGanglinie.GetIdVerdTageGL(InventoryManager.Manager);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Overwrites both Ganglinie ids unconditionally, looking them up through
        /// InventoryManager.Manager rather than the manager parameter.
        /// </summary>
        static private void SetVerdunstungVorbelegung(InventoryManager manager,
                                      KosimInventory.VerdunstungRow row)
        {
            row.IDJahresgang = PGanglinie.GetIdVerdBrandt(InventoryManager.Manager);
            row.IDTagesgang = PGanglinie.GetIdVerdTageGL(InventoryManager.Manager);
        }

        /// <summary>
        /// An unknown id is ignored; only the first row with the id is removed.
        /// </summary>
        static public void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.VerdunstungRow row = Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.Verdunstung.RemoveVerdunstungRow(row);
            }
        }

        /// <summary>
        /// Copies every column value at once, including id and Bezeichnung, so the two rows must
        /// share the same column layout.
        /// </summary>
        static private void RowVorbelegung(ref KosimInventory.VerdunstungRow row,
            ref KosimInventory.VerdunstungRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Linear scan that returns the first row with the id, or null when there is none.
        /// </summary>
        static public KosimInventory.VerdunstungRow Get(ref InventoryManager manager,
            int id)
        {
            foreach (KosimInventory.VerdunstungRow row
                in manager.dsKosimInventory.Verdunstung.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row in table order, or null for an empty table.
        /// </summary>
        static public KosimInventory.VerdunstungRow GetFirst(ref InventoryManager manager)
        {
            foreach (KosimInventory.VerdunstungRow row
                in manager.dsKosimInventory.Verdunstung.Rows)
            {
                return row;
            }
            return null;
        }

        /// <summary>
        /// Builds a DataView filtered on the name passed through CorrectFindStringName. It returns
        /// 0 when no row matches; with several matches it takes the id of the first row in the
        /// view's sort order.
        /// </summary>
        static public int GetID(ref InventoryManager manager, string bezeichnung)
        {
            string rowFilter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            string sort = "Bezeichnung";
            System.Data.DataView dv =
                new System.Data.DataView(manager.dsKosimInventory.Verdunstung,
                    rowFilter, sort,
                    System.Data.DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                return 0;
            }
            else
            {
                return ((int)(dv[0])["id"]);
            }
        }

        /// <summary>
        /// Returns null rather than an empty string when no row has the id, so callers must check
        /// for null.
        /// </summary>
        static public string GetBezeichnung(ref InventoryManager manager, int id)
        {
            string rowFilter = "id = " + id.ToString();
            string sort = "id";
            System.Data.DataView dv =
                new System.Data.DataView(manager.dsKosimInventory.Verdunstung,
                    rowFilter, sort,
                    System.Data.DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                return null;
            }
            else
            {
                return ((string)(dv[0])["Bezeichnung"]);
            }
        }

        /// <summary>
        /// The view is both filtered on the corrected name and sorted by Bezeichnung, and FindRows
        /// searches that sort key for the name as passed. A row counts as a duplicate only if it
        /// passes both; any hit returns false.
        /// </summary>
        static public bool IsUnique(ref InventoryManager manager,
            string bezeichnung)
        {
            string rowFilter = "Bezeichnung = '" +
                CorrectFindStringName(bezeichnung) + "'";

            System.Data.DataView dv =
                new System.Data.DataView(manager.dsKosimInventory.Verdunstung,
                    rowFilter, "Bezeichnung ASC",
                    System.Data.DataViewRowState.CurrentRows);

            if (dv.FindRows(bezeichnung).Length > 0) { return false; }

            return true;
        }

        /// <summary>
        /// Returns 0 for an empty table; CheckAndSet_Merge relies on this as the target id.
        /// </summary>
        static public int GetIDFirst(ref InventoryManager manager)
        {
            foreach (KosimInventory.VerdunstungRow row
                in manager.dsKosimInventory.Verdunstung.Rows)
            {
                return row.id;
            }
            return 0;
        }

        #region CSV-Format

        /// <summary>
        /// Reads one record whose fields start at id, in the order Write emits them after the
        /// leading kuerzel.
        /// </summary>
        static public void Read(ref InventoryManager manager,
                                ref Evdania.IO.CSVReader csv)
        {
            KosimInventory.VerdunstungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Verdunstung.NewVerdunstungRow();
            }
            else
            {
                row = manager.dsMerge.Verdunstung.NewVerdunstungRow();
            }
            // RowInit runs first so that every column has a value even when the optional trailing
            // fields are missing.
            RowInit(ref row);
            row.id = csv.ReadInt32();
            row.verdunstungstyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.Verdunstung = csv.ReadDouble();
            row.Einheit = csv.ReadInt32();
            row.Jahresgang = csv.ReadBoolean();
            row.Tagesgang = csv.ReadBoolean();
            row.VerdunstungBeiRegen = csv.ReadBoolean();
            // The last two ids are optional. If reading either one throws, both Ganglinie flags
            // and ids are reset and verdunstungstyp is set to 0, even if IDJahresgang had already
            // been read.
            try
            {
                row.IDJahresgang = csv.ReadInt32();
                row.IDTagesgang = csv.ReadInt32();
            }
            catch
            {
                row.Jahresgang = false;
                row.Tagesgang = false;
                row.IDJahresgang = 0;
                row.IDTagesgang = 0;
                row.verdunstungstyp = 0;
            }
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Verdunstung.AddVerdunstungRow(row);
            }
            else
            {
                manager.dsMerge.Verdunstung.AddVerdunstungRow(row);
            }
        }
        /// <summary>
        /// Writes one line per row, with the localized kuerzel first and then the same field order
        /// that the CSV Read consumes.
        /// </summary>
        static public void Write(ref InventoryManager manager,
                                 ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            if (withHeader) { WriteHeader(ref manager, ref csv); }
            string kuerzel = manager.rm.GetString("CSVKennungVerdunstung");
            foreach (KosimInventory.VerdunstungRow row
                in manager.dsKosimInventory.Verdunstung.Rows)
            {
                csv.WriteString(kuerzel);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.verdunstungstyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteDouble(row.Verdunstung);
                csv.WriteInt32(row.Einheit);
                csv.WriteBoolean(row.Jahresgang);
                csv.WriteBoolean(row.Tagesgang);
                csv.WriteBoolean(row.VerdunstungBeiRegen);
                csv.WriteInt32(row.IDJahresgang);
                csv.WriteInt32(row.IDTagesgang);
                csv.NextLine();
            }
        }
        /// <summary>
        /// Uses a scratch row that is never added to the table, only so each property yields a type
        /// name. For example, id becomes the localized "id" text plus "_Int32", Verdunstung ends in
        /// "_Double" and the three flags end in "_Boolean".
        /// </summary>
        static private void WriteHeader(ref InventoryManager manager,
                                        ref Evdania.IO.CSVWriter csv)
        {
            KosimInventory.VerdunstungRow row =
                    manager.dsKosimInventory.Verdunstung.NewVerdunstungRow();
            RowInit(ref row);
            csv.WriteString("HEADER_Verdunstung");
            csv.WriteString(manager.rm.GetString("id") + "_" +
                row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("verdunstungstyp") + "_" +
                row.verdunstungstyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" +
                row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" +
                row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Verdunstung") + "_" +
                row.Verdunstung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Einheit") + "_" +
                row.Einheit.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Jahresgang") + "_" +
                row.Jahresgang.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Tagesgang") + "_" +
                row.Tagesgang.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VerdunstungBeiRegen") + "_" +
                row.VerdunstungBeiRegen.GetTypeCode().ToString());
            // These two columns use fixed texts rather than resource lookups.
            csv.WriteString("Jahresganglinie" + "_" +
                row.IDJahresgang.GetTypeCode().ToString());
            csv.WriteString("Tagesganglinie" + "_" +
                row.IDTagesgang.GetTypeCode().ToString());
            csv.NextLine();
        }

        #endregion CSV-Format

        #region BIN-Format

        /// <summary>
        /// The field order up to VerdunstungBeiRegen must match the binary Write after its leading
        /// value; the two Ganglinie ids are present only from version 7.5.2 on.
        /// </summary>
        static public void Read(ref InventoryManager manager,
                                ref System.IO.BinaryReader bin,
                                System.Version version)
        {
            KosimInventory.VerdunstungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Verdunstung.NewVerdunstungRow();
            }
            else
            {
                row = manager.dsMerge.Verdunstung.NewVerdunstungRow();
            }
            RowInit(ref row);
            row.id = bin.ReadInt32();
            row.verdunstungstyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.Verdunstung = bin.ReadDouble();
            row.Einheit = bin.ReadInt32();
            row.Jahresgang = bin.ReadBoolean();
            row.Tagesgang = bin.ReadBoolean();
            row.VerdunstungBeiRegen = bin.ReadBoolean();

            // For earlier versions the ids are not in the stream. Periodic rows get ids from
            // Ganglinien created and looked up through this manager, and other rows keep the 0
            // from RowInit.
            if (version.IsGreaterOrEqual(7, 5, 2))
            {
                row.IDJahresgang = bin.ReadInt32();
                row.IDTagesgang = bin.ReadInt32();
            }
            else if (row.verdunstungstyp == (int)VerdunstungKind.periodisch)
            {
                PGanglinie.CreateVerdunstungGLs(manager);
                row.IDJahresgang = PGanglinie.GetIdVerdBrandt(manager);
                row.IDTagesgang = PGanglinie.GetIdVerdTageGL(manager);
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Verdunstung.AddVerdunstungRow(row);
            }
            else
            {
                manager.dsMerge.Verdunstung.AddVerdunstungRow(row);
            }
        }
        /// <summary>
        /// Each record starts with the value 146, which the binary Read does not consume, because
        /// Read starts at id; the remaining order matches Read for version 7.5.2 and later.
        /// </summary>
        static public void Write(ref InventoryManager manager,
                                 ref Evdania.IO.BINWriter bin)
        {
            foreach (KosimInventory.VerdunstungRow row in
                            manager.dsKosimInventory.Verdunstung.Rows)
            {
                bin.Write(146);
                bin.Write(row.id);
                bin.Write(row.verdunstungstyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.Verdunstung);
                bin.Write(row.Einheit);
                bin.Write(row.Jahresgang);
                bin.Write(row.Tagesgang);
                bin.Write(row.VerdunstungBeiRegen);
                bin.Write(row.IDJahresgang);
                bin.Write(row.IDTagesgang);
            }
        }

        #endregion BIN-Format

        #region XML-Format

        /// <summary>
        /// Expects the reader to be placed on a Verdunstung start element, since id and
        /// verdunstungstyp are taken from its attributes. It then reads child elements until the
        /// matching Verdunstung end tag, adds the row there and returns.
        /// </summary>
        static public void Read(ref InventoryManager manager,
                                ref System.Xml.XmlTextReader tr,
                                DatenKind datenKind)
        {

            KosimInventory.VerdunstungRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Verdunstung.NewVerdunstungRow();
            }
            else
            {
                row = manager.dsMerge.Verdunstung.NewVerdunstungRow();
            }

            RowInit(ref row);
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");
            // A missing verdunstungstyp attribute keeps the RowInit value, unless a child element
            // supplies it.
            string typAttribute = tr.GetAttribute("verdunstungstyp");
            if (typAttribute != null)
            {
                row.verdunstungstyp = Int32.Parse(typAttribute);
            }
            // Clears the name so that a record with no Bezeichnung element gets an empty name, not
            // one carried over from elsewhere.
            row.Bezeichnung = "";

            while (tr.Read())
            {
                switch (String.Intern(tr.Name))
                {
                    // Write puts verdunstungstyp out as an attribute, which is read with the id
                    // above; this case handles the type given as a child element.
                    case "verdunstungstyp":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.verdunstungstyp = Evdania.IO.XMLHelper.getElementInt32(tr); }
                        break;

                    case "Bezeichnung":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.Bezeichnung = Evdania.IO.XMLHelper.getElementString(tr); }
                        break;

                    case "Beschreibung":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.Beschreibung = Evdania.IO.XMLHelper.getElementString(tr); }
                        break;

                    // The value is stored under Verdunstungshoehe because an element named
                    // Verdunstung would end this loop at its end tag.
                    case "Verdunstungshoehe":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.Verdunstung = Evdania.IO.XMLHelper.getElementDouble(tr); }
                        break;

                    case "Einheit":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.Einheit = Evdania.IO.XMLHelper.getElementInt32(tr); }
                        break;

                    case "Jahresgang":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.Jahresgang = Evdania.IO.XMLHelper.getElementBoolean(tr); }
                        break;

                    case "Tagesgang":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.Tagesgang = Evdania.IO.XMLHelper.getElementBoolean(tr); }
                        break;

                    case "VerdunstungBeiRegen":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.VerdunstungBeiRegen = Evdania.IO.XMLHelper.getElementBoolean(tr); }
                        break;

                    case "IDJahresgang":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.IDJahresgang = Evdania.IO.XMLHelper.getElementInt32(tr); }
                        break;

                    case "IDTagesgang":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        { row.IDTagesgang = Evdania.IO.XMLHelper.getElementInt32(tr); }
                        break;

                    // Only the end tag of the enclosing element completes the record. If the
                    // stream ends first, the loop exits and the row is never added.
                    case "Verdunstung":
                        if (tr.NodeType == System.Xml.XmlNodeType.EndElement)
                        {
                            if (!manager.Merge)
                            {
                                // A Vorbelegung record gets a newly created system id, which
                                // replaces the id from the attribute; merged rows keep the file's
                                // id until CheckAndSet_Merge.
                                if (datenKind == DatenKind.Vorbelegung)
                                {
                                    int id = 0;

                                    // Create System
                                    KosimSystem.Create(ref manager,
                                        Objekttyp.VERDUNSTUNG, out id);

                                    row.id = id;
                                }

                                manager.dsKosimInventory.Verdunstung.AddVerdunstungRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Verdunstung.AddVerdunstungRow(row);
                            }
                            return;
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Writes id and verdunstungstyp as attributes and the other fields as child elements, the
        /// layout the XML Read expects. The double uses manager.nf and the booleans come out as
        /// "True" or "False".
        /// </summary>
        static public void Write(ref InventoryManager manager,
                                 ref System.Xml.XmlTextWriter tw,
                                 DatenKind datenKind)
        {
            foreach (KosimInventory.VerdunstungRow row
                    in manager.dsKosimInventory.Verdunstung.Rows)
            {
                tw.WriteStartElement("Verdunstung");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("verdunstungstyp",
                    row.verdunstungstyp.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("Verdunstungshoehe",
                    row.Verdunstung.ToString(manager.nf));
                tw.WriteElementString("Einheit", row.Einheit.ToString());
                tw.WriteElementString("Jahresgang", row.Jahresgang.ToString());
                tw.WriteElementString("Tagesgang", row.Tagesgang.ToString());
                tw.WriteElementString("VerdunstungBeiRegen",
                    row.VerdunstungBeiRegen.ToString());
                tw.WriteElementString("IDJahresgang", row.IDJahresgang.ToString());
                tw.WriteElementString("IDTagesgang", row.IDTagesgang.ToString());
                tw.WriteEndElement();
            }
        }

        #endregion XML-Format

        #region Check

        /// <summary>
        /// Reads the caption first, then stops at the first end tag of any element. Only Element
        /// nodes whose typ attribute is "Verdunstung" update chVerdunstung.
        /// </summary>
        static public void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            chObjectCaption =
                Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                if (tr.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    return;
                }
                switch (String.Intern(tr.Name))
                {
                    case "Element":
                        if (tr.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            if (tr.GetAttribute("typ") == "Verdunstung")
                            {
                                chVerdunstung.GetAttribute(ref tr);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs all three checks on each row and adds up their counts, so the result is the total
        /// for the whole table.
        /// </summary>
        static public int CheckAllElements(ref KosimInventory invent)
        {
            int cnt = 0;
            foreach (KosimInventory.VerdunstungRow row
                in invent.Verdunstung)
            {
                cnt = cnt + CheckVerdunstung(
                    row.Bezeichnung.ToString(), row.Verdunstung,
                    ProtokollKind.DataSet);
                cnt = cnt + CheckVerdunstungGanglinieJahr(
                    row.Bezeichnung.ToString(), row, ProtokollKind.DataSet);
                cnt = cnt + CheckVerdunstungGanglinieTag(
                    row.Bezeichnung.ToString(), row, ProtokollKind.DataSet);
            }
            return cnt;
        }

        /// <summary>
        /// Reports an error only for rows with Jahresgang set and verdunstungstyp periodisch, when
        /// IDJahresgang is null or below 1. For example, id 0 gives the count from CreateMeldung,
        /// and id 3 gives 0.
        /// </summary>
        static public int CheckVerdunstungGanglinieJahr(string bezeichnung, KosimInventory.VerdunstungRow row,
            ProtokollKind pK)
        {
            int cnt = 0;
            if (row.Jahresgang)
            {
                bool isFehler = false;
                if (row.verdunstungstyp == (int)VerdunstungKind.periodisch)
                {
                    if (!row.IsIDJahresgangNull())
                    {
                        isFehler = row.IDJahresgang < 1;
                    }
                    else
                    {
                        isFehler = true;
                    }
                    if (isFehler)
                    {
                        cnt = Check.CreateMeldung(Properties.KosimCheck.Verdunstung, // Objektkennung                
                            Properties.KosimCheck.Verdunstung,   // Objektname
                            Properties.KosimCheck.Jahresganglinie,   // Attributname
                            Properties.KosimCheck.GanglinieJahrNichtZugeordnet,
                            Meldungstyp.Fehler, ProtokollKind.DataSet);
                    }
                }
            }
            return cnt;
        }
        /// <summary>
        /// Same rule for IDTagesgang: a periodic row with a null id or an id below 1 produces an
        /// error message.
        /// </summary>
        static public int CheckVerdunstungGanglinieTag(string bezeichnung, KosimInventory.VerdunstungRow row,
            ProtokollKind pK)
        {
            int cnt = 0;
            if (row.Jahresgang)
            {
                bool isFehler = false;
                if (row.verdunstungstyp == (int)VerdunstungKind.periodisch)
                {
                    if (!row.IsIDTagesgangNull())
                    {
                        isFehler = row.IDTagesgang < 1;
                    }
                    else
                    {
                        isFehler = true;
                    }
                    if (isFehler)
                    {
                        cnt = Check.CreateMeldung(Properties.KosimCheck.Verdunstung, // Objektkennung                
                            Properties.KosimCheck.Verdunstung,   // Objektname
                            Properties.KosimCheck.Tagesganglinie,   // Attributname
                            Properties.KosimCheck.GanglinieTagNichtZugeordnet,
                            Meldungstyp.Fehler, ProtokollKind.DataSet);
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// The outcome depends on the static chVerdunstung limits and caption loaded by ReadCheck.
        /// </summary>
        static public int CheckVerdunstung(string bezeichnung, double verdunstung,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption,
                bezeichnung,
                Properties.KosimCheck.Verdunstung,
                verdunstung,
                chVerdunstung, pK);
        }

        #endregion Check

        #region DataTable Events

        /// <summary>
        /// Each call adds the handler again, so calling it twice runs the check twice for each
        /// change.
        /// </summary>
        static internal void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Verdunstung.ColumnChanging +=
               new System.Data.DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before a column value is committed. It resets checkInfo on every column change but
        /// checks only the Verdunstung column, using the proposed value rather than the current
        /// one.
        /// </summary>
        static private void Column_Changing(object sender,
            System.Data.DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();
            if (e.Column.ColumnName == "Verdunstung")
            {
                CheckVerdunstung(e.Row["Bezeichnung"].ToString(),
                    ((double)e.ProposedValue), ProtokollKind.CheckInfo);
            }
        }

        #endregion DataTable Events

        #region Merge

        /// <summary>
        /// Every merged row takes the id of the first existing row, so all merged Verdunstung rows
        /// collapse onto one. For example, merged id 5 with first id 2 rewrites references from 5
        /// to 2; if the main table is empty, the target is 0.
        /// </summary>
        static internal void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.VerdunstungRow row
                in manager.dsMerge.Verdunstung.Rows)
            {
                int idFirst = GetIDFirst(ref manager);
                // References must be rewritten while the old id is still known, before row.id is
                // overwritten on the next line.
                UpdateRefereces_Merge(ref manager, row.id, idFirst);
                row.id = idFirst;
            }
        }

        /// <summary>
        /// Rewrites the Verdunstung id in the three Parametersatz tables that refer to it.
        /// </summary>
        static private void UpdateRefereces_Merge(ref InventoryManager manager,
            int idOld, int idNew)
        {
            ParametersatzAbflussBefestigt.UpdateID_Merge(ref manager, idOld, idNew);
            ParametersatzAbflussUnbefestigt.UpdateID_Merge(ref manager, idOld, idNew);
            ParametersatzAbflussNatuerlich.UpdateID_Merge(ref manager, idOld, idNew);
        }

        #endregion Merge
    }
}
