/*
 * Keeps the table of outer catchment areas (Aussengebiet rows) in the inventory data set,
 * creating, looking up, deleting, validating, importing and exporting its rows. New rows start
 * from RowInit defaults or from the single preset row in dsVorbelegung, and get an id registered
 * through KosimSystem together with a screen entry. The CSV, binary and XML Read/Write pairs use
 * the same field order, and each Read adds its row either to the main inventory or, when
 * manager.Merge is set, to dsMerge. Merged rows are later renumbered by CheckAndSet_Merge and then
 * copied over by ReadMergeInInventory. The static check fields are filled by ReadCheck and shared
 * by all Check* methods and the column-change handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    public class Aussengebiet : KosimObjekt
    {
        /// <summary>
        /// Caption used in check protocol entries; it stays empty until ReadCheck has read it from
        /// the check definition.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Limit objects for the name, rain gauge reference and four geometry fields; ReadCheck
        /// fills them from the XML, and until then they hold freshly constructed defaults.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckReferenz chIDRegen = new CheckReferenz();
        public static CheckDouble chHoeheOben = new CheckDouble();
        public static CheckDouble chHoeheUnten = new CheckDouble();
        public static CheckDouble chLaenge = new CheckDouble();
        public static CheckDouble chGefaelle = new CheckDouble();

        public Aussengebiet()
        {
        }

        /// <summary>
        /// Gives every column a defined value (zero, empty string or false), so a row added before
        /// all fields are read never carries DBNull in these columns.
        /// </summary>
        private static void RowInit(
                        ref KosimInventory.AussengebietRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDRegen = 0;
            row.IDZiel = 0;
            row.GKKRechts = 0;
            row.GKKHoch = 0;
            row.mNN = 0;
            row.Laenge = 0;
            row.Gefaelle = 0;
            row.HoeheOben = 0;
            row.HoeheUnten = 0;
            row.GanglinieZulauf = false;
            row.GanglinieAblauf = false;
            row.GanglinieAblaufUrban = false;
            row.GanglinieAblaufNatuerlich = false;
        }

        /// <summary>
        /// Returns true on the first matching row inside the loop, so the query is only run as far
        /// as the first hit; an empty result falls through to false.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            var entries = from c in
                              manager.dsKosimInventory.Aussengebiet
                          where c.id == id
                          select c;
            foreach (var entry in entries)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// For inventory data the id comes from KosimSystem.Create and the row is linked to a
        /// screen entry and to generated area data; for preset data only one default row is added
        /// and the returned id stays 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten) // Bestandsdaten
            {
                KosimSystem.Create(ref manager, Objekttyp.AUSSENGEBIET, out id);
                KosimSystemScreen.Create(ref manager, id);

                // Datensatz anlegen
                KosimInventory.AussengebietRow row =
                    manager.dsKosimInventory.Aussengebiet.NewAussengebietRow();
                // Exactly one preset row counts as a template; with none or several, plain
                // defaults from RowInit are used instead.
                if (manager.dsVorbelegung.Aussengebiet.Rows.Count == 1)
                {
                    KosimInventory.AussengebietRow vblg_row = (KosimInventory.AussengebietRow)manager.dsVorbelegung.Aussengebiet.Rows[0];
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                // Set after the template copy, because RowVorbelegung also copies the preset row's
                // id and name.
                row.id = id;
                // The default name is the localized label plus the id, e.g. id 7 gives "<label>
                // 7".
                row.Bezeichnung = manager.rm.GetString("Aussengebiet_sz") + " " + id.ToString();
                manager.dsKosimInventory.Aussengebiet.AddAussengebietRow(row);
                // Called with bAusEditor false, so a Flaeche is only created when the generation
                // settings ask for it.
                GeneriereAussengebietsdaten(ref manager, id, false);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // Datensatz anlegen
                KosimInventory.AussengebietRow row =
                    manager.dsVorbelegung.Aussengebiet.NewAussengebietRow();
                RowInit(ref row);
                manager.dsVorbelegung.Aussengebiet.AddAussengebietRow(row);
            }
            return id;
        }

        /// <summary>
        /// Same as Create, except that the name uses the "Aussengebiet" resource key and no area
        /// data is generated, so imported rows get no Flaeche of their own.
        /// </summary>
        public static int CreateOverImport(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;

            if (datenKind == DatenKind.Kosimdaten) // Bestandsdaten
            {
                KosimSystem.Create(ref manager, Objekttyp.AUSSENGEBIET, out id);
                KosimSystemScreen.Create(ref manager, id);

                // Datensatz anlegen
                KosimInventory.AussengebietRow row =
                    manager.dsKosimInventory.Aussengebiet.NewAussengebietRow();
                if (manager.dsVorbelegung.Aussengebiet.Rows.Count == 1)
                {
                    KosimInventory.AussengebietRow vblg_row = (KosimInventory.AussengebietRow)manager.dsVorbelegung.Aussengebiet.Rows[0];
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref row);
                }
                row.id = id;
                row.Bezeichnung = manager.rm.GetString("Aussengebiet") + " " + id.ToString();
                manager.dsKosimInventory.Aussengebiet.AddAussengebietRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // Datensatz anlegen
                KosimInventory.AussengebietRow row =
                    manager.dsVorbelegung.Aussengebiet.NewAussengebietRow();
                RowInit(ref row);
                manager.dsVorbelegung.Aussengebiet.AddAussengebietRow(row);
            }
            return id;
        }

        /// <summary>
        /// Unknown ids do nothing; otherwise every Flaeche row pointing at this area is deleted
        /// before the area row itself is removed.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.AussengebietRow row = Aussengebiet.Get(ref manager, id);

            if (row != null)
            {
                // The filter matches Flaeche rows whose IDGebiet equals this id, e.g. "IDGebiet=
                // '12'" for id 12.
                string strFilter = "IDGebiet= '" + id.ToString() + "'";
                string strSort = "Bezeichnung";
                // The row-state filter leaves out Deleted rows, so each Delete drops the row from
                // the view and the loop ends when the view is empty.
                DataView myView = new DataView(manager.dsKosimInventory.Flaeche, strFilter, strSort,
             DataViewRowState.Added | DataViewRowState.ModifiedCurrent |
             DataViewRowState.Unchanged);
                int count = myView.Count;
                if (myView.Count > 0)
                {
                    while (count > 0)
                    {
                        // Always deletes index 0, because the view shrinks after each deletion and
                        // later indices would shift.
                        myView[0].Delete();
                        count = myView.Count;
                    }
                }
                manager.dsKosimInventory.Aussengebiet.RemoveAussengebietRow(row);
            }
        }

        /// <summary>
        /// Returns 0 when no generation settings exist. From the editor it always creates a natural
        /// Flaeche measured in qkm and returns its id; otherwise it creates one only when
        /// FlaecheBefestigtAnlegen is 1, and the result stays 0 even then.
        /// </summary>
        public static int GeneriereAussengebietsdaten(ref InventoryManager manager, int idGebiet, bool bAusEditor)
        {
            KosimInventory.GenerierungGebietsdatenRow genGebietsdatenRow = GenerierungGebietsdaten.Get(ref manager);
            int idFlaeche = 0;
            if (genGebietsdatenRow != null)
            {
                if (bAusEditor == true)
                {
                    idFlaeche = Flaeche.Create(
                                        ref manager,
                                        idGebiet,
                                        FlaecheKind.natuerlich,
                                        TypEinheitFlaecheKind.qkm);
                    return idFlaeche;
                }
                else if (genGebietsdatenRow.FlaecheBefestigtAnlegen == 1)
                {
                    Flaeche.Create(
                                        ref manager,
                                        idGebiet,
                                        FlaecheKind.natuerlich,
                                        TypEinheitFlaecheKind.qkm);
                }
            }
            return idFlaeche;
        }

        /// <summary>
        /// Copies all column values, id and name included, from the preset row; callers overwrite
        /// id and name afterwards.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.AussengebietRow row, ref KosimInventory.AussengebietRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Linear scan over all rows; returns null when no row has the id.
        /// </summary>
        public static KosimInventory.AussengebietRow Get(
                        ref InventoryManager manager,
                        int id)
        {
            foreach (KosimInventory.AussengebietRow row in
                manager.dsKosimInventory.Aussengebiet.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the id of the first row, in table order, whose name compares equal to
        /// bezeichnung, or 0 when none does.
        /// </summary>
        public static int GetID(
                ref InventoryManager manager,
                string bezeichnung)
        {
            if (manager.dsKosimInventory.Aussengebiet.Where(ag => ag.Bezeichnung.CompareTo(bezeichnung) == 0)
                .Select(ag => new { id = ag.id }).LongCount() > 0)
            {
                return manager.dsKosimInventory.Aussengebiet.Where(ag => ag.Bezeichnung.CompareTo(bezeichnung) == 0)
                    .Select(ag => new { id = ag.id }).First().id;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the name of the first row with this id, or null when the id is not in the table.
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            if (manager.dsKosimInventory.Aussengebiet.Where(ag => ag.id == id).Select(ag => new { Bezeichnung = ag.Bezeichnung }).LongCount() > 0)
            {
                return manager.dsKosimInventory.Aussengebiet.Where(ag => ag.id == id).Select(ag => new { Bezeichnung = ag.Bezeichnung }).First().Bezeichnung;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Projects every row into a Systemelement carrying its id, name, the AUSSENGEBIET type and
        /// its target id IDZiel.
        /// </summary>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Aussengebiet.Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = Objekttyp.AUSSENGEBIET,
                idZiel = item.IDZiel
            }).ToList();
        }

        /// <summary>
        /// True as soon as one Flaeche of this area has a type other than natuerlich; an area with
        /// no Flaeche rows yields false.
        /// </summary>
        public static bool HasUrbaneFlaeche(ref InventoryManager manager, int idGebiet)
        {
            if (manager.dsKosimInventory.Flaeche.Count(f => f.IDGebiet == idGebiet && f.flaechentyp != (int)FlaecheKind.natuerlich) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the corrected name ordinally, so case differences count as different names; any
        /// existing row with that name makes the result false.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string Bezeichnung)
        {
            if (manager.dsKosimInventory.Aussengebiet.
             FirstOrDefault(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(Bezeichnung),
                    StringComparison.Ordinal)) == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Allows up to one row with the name, so a name held only by the row being checked still
        /// counts as unique; two or more rows with it give false.
        /// </summary>
        public static bool IsUnique2(ref InventoryManager manager, string bezeichnung)
        {
            if (manager.dsKosimInventory.Aussengebiet.Where(e => string.Equals(e.Bezeichnung, KosimObjekt.CorrectFindStringName(bezeichnung), StringComparison.Ordinal)).Count() < 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only acts in uniform-rainfall mode, and then fills in the global rain gauge id for rows
        /// whose IDRegen is still 0; rows with a gauge of their own keep it.
        /// </summary>
        public static void SetIDRegenUeberregnungGleichmaessig(ref InventoryManager manager)
        {
            if (Simulationsgrunddaten.Ueberregnung(ref manager) ==
                            (int)UeberregnungKind.gleichmaessig)
            {
                int idRegen = Simulationsgrunddaten.GetIDRegen(ref manager);

                foreach (KosimInventory.AussengebietRow row in
                            manager.dsKosimInventory.Aussengebiet.Rows)
                {
                    if (row.IDRegen == 0)
                    {
                        row.IDRegen = idRegen;
                    }
                }
            }
        }

        /// <summary>
        /// Clears every reference to the given rain gauge id, e.g. after that gauge is removed;
        /// other rows are left unchanged.
        /// </summary>
        public static void SetIDRegenNull(ref InventoryManager manager, int idRegen)
        {
            foreach (KosimInventory.AussengebietRow row in
                manager.dsKosimInventory.Aussengebiet.Rows)
            {
                if (idRegen == row.IDRegen)
                    row.IDRegen = 0;
            }
        }

        /// <summary>
        /// Reads one record; the field order must match the CSV Write below after its leading
        /// identifier column, which this method does not read.
        /// </summary>
        public static void Read(
                ref InventoryManager manager,
                ref CSVReader csv)
        {
            KosimInventory.AussengebietRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Aussengebiet.NewAussengebietRow();
            }
            else
            {
                row = manager.dsMerge.Aussengebiet.NewAussengebietRow();
            }
            // Fills defaults first, even though every field is overwritten, so the row is complete
            // if a read throws part way.
            RowInit(ref row);

            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDRegen = csv.ReadInt32();
            row.IDZiel = csv.ReadInt32();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();
            row.Laenge = csv.ReadDouble();
            row.Gefaelle = csv.ReadDouble();
            row.HoeheOben = csv.ReadDouble();
            row.HoeheUnten = csv.ReadDouble();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GanglinieAblaufUrban = csv.ReadBoolean();
            row.GanglinieAblaufNatuerlich = csv.ReadBoolean();

            // The row goes into the same table it was created from, since a row can only be added
            // to its own table.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Aussengebiet.AddAussengebietRow(row);
            }
            else
            {
                manager.dsMerge.Aussengebiet.AddAussengebietRow(row);
            }
        }

        /// <summary>
        /// Writes an optional header line, then one line per row, starting with the localized
        /// identifier string so a reader can tell the record type.
        /// </summary>
        public static void Write(
                        ref InventoryManager manager,
                        ref CSVWriter csv,
                        bool withHeader)
        {
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }
            string csvKennung = manager.rm.GetString("CSVKennungAussengebiet");
            foreach (KosimInventory.AussengebietRow row in
                manager.dsKosimInventory.Aussengebiet.Rows)
            {
                csv.WriteString(csvKennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDRegen);
                csv.WriteInt32(row.IDZiel);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);
                csv.Write(row.Laenge);
                csv.Write(row.Gefaelle);
                csv.Write(row.HoeheOben);
                csv.Write(row.HoeheUnten);
                csv.Write(row.GanglinieZulauf);
                csv.Write(row.GanglinieAblauf);
                csv.Write(row.GanglinieAblaufUrban);
                csv.Write(row.GanglinieAblaufNatuerlich);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Builds a throwaway initialised row only to learn each column's type; it is never added
        /// to the table. Each cell is the localized column name, an underscore and the type code,
        /// e.g. the id cell ends in "_Int32" and Bezeichnung in "_String".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.AussengebietRow row = manager.dsKosimInventory.Aussengebiet.NewAussengebietRow();
            RowInit(ref row);
            csv.WriteString("HEADER_AUSSENGEBIET");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDRegen") + "_" + row.IDRegen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Laenge") + "_" + row.Laenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Gefaelle") + "_" + row.Gefaelle.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("HoeheOben") + "_" + row.HoeheOben.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("HoeheUnten") + "_" + row.HoeheUnten.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblaufUrban") + "_" + row.GanglinieAblaufUrban.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblaufNatuerlich") + "_" + row.GanglinieAblaufNatuerlich.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Reads one binary record in the order the binary Write uses after its leading Objekttyp
        /// integer, which this method does not read.
        /// </summary>
        public static void Read(
                        ref InventoryManager manager,
                        ref BinaryReader bin)
        {
            KosimInventory.AussengebietRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Aussengebiet.NewAussengebietRow();
            }
            else
            {
                row = manager.dsMerge.Aussengebiet.NewAussengebietRow();
            }
            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDRegen = bin.ReadInt32();
            row.IDZiel = bin.ReadInt32();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();
            row.Laenge = bin.ReadDouble();
            row.Gefaelle = bin.ReadDouble();
            row.HoeheOben = bin.ReadDouble();
            row.HoeheUnten = bin.ReadDouble();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieAblauf = bin.ReadBoolean();
            row.GanglinieAblaufUrban = bin.ReadBoolean();
            row.GanglinieAblaufNatuerlich = bin.ReadBoolean();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Aussengebiet.AddAussengebietRow(row);
            }
            else
            {
                manager.dsMerge.Aussengebiet.AddAussengebietRow(row);
            }
        }

        /// <summary>
        /// Each record starts with the integer value of Objekttyp.AUSSENGEBIET as a type tag,
        /// followed by the fields in a fixed order that the binary Read depends on.
        /// </summary>
        public static void Write(
                        ref InventoryManager manager,
                        ref BINWriter bin)
        {
            foreach (KosimInventory.AussengebietRow row in
                manager.dsKosimInventory.Aussengebiet.Rows)
            {
                bin.Write((int)Objekttyp.AUSSENGEBIET);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDRegen);
                bin.Write(row.IDZiel);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
                bin.Write(row.Laenge);
                bin.Write(row.Gefaelle);
                bin.Write(row.HoeheOben);
                bin.Write(row.HoeheUnten);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GanglinieAblaufUrban);
                bin.Write(row.GanglinieAblaufNatuerlich);
            }
        }

        /// <summary>
        /// Expects the reader on the Aussengebiet start element, whose id attribute is read first.
        /// Child elements may come in any order; unknown ones are ignored and missing ones keep
        /// their RowInit defaults.
        /// </summary>
        public static void Read(
                        ref InventoryManager manager,
                        ref XmlTextReader tr)
        {
            KosimInventory.AussengebietRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Aussengebiet.NewAussengebietRow();
            }
            else
            {
                row = manager.dsMerge.Aussengebiet.NewAussengebietRow();
            }
            RowInit(ref row);

            row.id = XMLHelper.getAttributeInt32(tr, "id");

            // The row is only added once the closing Aussengebiet tag is reached; if the input
            // ends first, the loop finishes and nothing is added.
            while (tr.Read())
            {
                string strName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("IDRegen") == 0)
                        {
                            row.IDRegen = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDZiel") == 0)
                        {
                            row.IDZiel = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("GKKRechts") == 0)
                        {
                            row.GKKRechts = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GKKHoch") == 0)
                        {
                            row.GKKHoch = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("mNN") == 0)
                        {
                            row.mNN = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Laenge") == 0)
                        {
                            row.Laenge = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("Gefaelle") == 0)
                        {
                            row.Gefaelle = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("HoeheOben") == 0)
                        {
                            row.HoeheOben = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("HoeheUnten") == 0)
                        {
                            row.HoeheUnten = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieZulauf") == 0)
                        {
                            row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieAblauf") == 0)
                        {
                            row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieAblaufUrban") == 0)
                        {
                            row.GanglinieAblaufUrban = XMLHelper.getElementBoolean(tr);
                        }
                        else if (tr.Name.CompareTo("GanglinieAblaufNatuerlich") == 0)
                        {
                            row.GanglinieAblaufNatuerlich = XMLHelper.getElementBoolean(tr);
                        }
                        break;
                    // Closing tags of child elements fall through to break, so only the
                    // Aussengebiet end tag finishes the record.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("Aussengebiet") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Aussengebiet.AddAussengebietRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Aussengebiet.AddAussengebietRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one Aussengebiet element per row with the id as an attribute; doubles are
        /// formatted with manager.nf, so the XML Read must parse them with a matching number
        /// format.
        /// </summary>
        public static void Write(
                        ref InventoryManager manager,
                        ref XmlTextWriter tw)
        {
            foreach (KosimInventory.AussengebietRow row in
                manager.dsKosimInventory.Aussengebiet.Rows)
            {
                tw.WriteStartElement("Aussengebiet");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDRegen", row.IDRegen.ToString());
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
                tw.WriteElementString("Laenge", row.Laenge.ToString(manager.nf));
                tw.WriteElementString("Gefaelle", row.Gefaelle.ToString(manager.nf));
                tw.WriteElementString("HoeheOben", row.HoeheOben.ToString(manager.nf));
                tw.WriteElementString("HoeheUnten", row.HoeheUnten.ToString(manager.nf));
                // Boolean.ToString writes "True" or "False".
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
                tw.WriteElementString("GanglinieAblaufUrban", row.GanglinieAblaufUrban.ToString());
                tw.WriteElementString("GanglinieAblaufNatuerlich", row.GanglinieAblaufNatuerlich.ToString());
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the caption and then Element nodes whose typ attribute names the field to limit;
        /// other typ values are skipped. It stops at the first end tag it meets.
        /// </summary>
        public static void ReadCheck(
                        ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                string strName = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string attributeTyp = tr.GetAttribute("typ");
                            if (attributeTyp == "IDRegen")
                            {
                                chIDRegen.GetAttribute(ref tr);
                            }
                            else if (attributeTyp == "HoeheOben")
                            {
                                chHoeheOben.GetAttribute(ref tr);
                            }
                            else if (attributeTyp == "HoeheUnten")
                            {
                                chHoeheUnten.GetAttribute(ref tr);
                            }
                            else if (attributeTyp == "Laenge")
                            {
                                chLaenge.GetAttribute(ref tr);
                            }
                            else if (attributeTyp == "Gefaelle")
                            {
                                chGefaelle.GetAttribute(ref tr);
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Runs all field checks for every row of the given data set and returns the sum of their
        /// results, with the row's name used as its label in the protocol.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int count = 0;
            foreach (KosimInventory.AussengebietRow row in invent.Aussengebiet.Rows)
            {
                count += CheckIDRegen(
                                row.Bezeichnung.ToString(),
                                row.IDRegen,
                                ProtokollKind.DataSet);
                // Uses IsUnique2, since the row being checked already carries its name and must
                // not count as a clash with itself.
                count += CheckBezeichnung2(
                                row.Bezeichnung.ToString(),
                                row.Bezeichnung,
                                ProtokollKind.DataSet);
                count += CheckLaenge(
                                row.Bezeichnung.ToString(),
                                row.Laenge,
                                ProtokollKind.DataSet);
                count += CheckGefaelle(
                                row.Bezeichnung.ToString(),
                                row.Gefaelle,
                                ProtokollKind.DataSet);
                count += CheckHoeheOben(
                                row.Bezeichnung.ToString(),
                                row.HoeheOben,
                                ProtokollKind.DataSet);
                count += CheckHoeheUnten(
                                row.Bezeichnung.ToString(),
                                row.HoeheUnten,
                                ProtokollKind.DataSet);
            }
            return count;
        }

        /// <summary>
        /// For a name that is not yet in the table: IsUnique treats any existing row with that name
        /// as a clash. It uses the InventoryManager.Manager instance, not a passed-in manager.
        /// </summary>
        public static int CheckBezeichnung(
                        string bezeichnung,
                        string elementbezeichnung,
                        ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            manager.CheckEindeutigkeit(
                Aussengebiet.IsUnique(ref manager, elementbezeichnung),
                manager.dsKosimInventory.Aussengebiet,
                elementbezeichnung);
            return Check.CompareBezeichnung(
                            chObjectCaption,
                            bezeichnung,
                            InventoryManager.chrm.GetString("Bezeichnung"),
                            elementbezeichnung,
                            Aussengebiet.IsUnique(ref manager, elementbezeichnung),
                            chBezeichnung,
                            pK);
        }

        public static int CheckBezeichnung2(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"),
                            elementbezeichnung, Aussengebiet.IsUnique2(ref manager, elementbezeichnung), chBezeichnung, pK);
        }

        /// <summary>
        /// The rain gauge reference is checked only when rainfall is not uniform, because in
        /// uniform mode SetIDRegenUeberregnungGleichmaessig assigns the global gauge; in that mode
        /// the result is 0.
        /// </summary>
        public static int CheckIDRegen(
                        string bezeichnung,
                        int idRegen,
                        ProtokollKind pK)
        {
            int count = 0;
            InventoryManager manager = InventoryManager.Manager;
            if (Simulationsgrunddaten.Ueberregnung(ref manager)
                                != (int)UeberregnungKind.gleichmaessig)
            {
                count = Check.Compare(
                                    chObjectCaption,
                                    bezeichnung,
                                    InventoryManager.chrm.GetString("IDRegen"),
                                    idRegen,
                                    Objekttyp.REGENSCHREIBER,
                                    chIDRegen,
                                    pK);
            }
            return count;
        }

        /// <summary>
        /// Laenge, HoeheOben, HoeheUnten and Gefaelle all forward their value and matching limit
        /// object to Check.Compare and return its count.
        /// </summary>
        public static int CheckLaenge(
                        string bezeichnung,
                        double laenge,
                        ProtokollKind pK)
        {
            return Check.Compare(
                        chObjectCaption,
                        bezeichnung,
                        InventoryManager.chrm.GetString("Laenge"),
                        laenge,
                        chLaenge,
                        pK);
        }
        public static int CheckHoeheOben(
                        string bezeichnung,
                        double hoeheOben,
                        ProtokollKind pK)
        {
            return Check.Compare(
                        chObjectCaption,
                        bezeichnung,
                        InventoryManager.chrm.GetString("HoeheOben"),
                        hoeheOben,
                        chHoeheOben,
                        pK);
        }

        public static int CheckHoeheUnten(
                        string bezeichnung,
                        double hoeheUnten,
                        ProtokollKind pK)
        {
            return Check.Compare(
                        chObjectCaption,
                        bezeichnung,
                        InventoryManager.chrm.GetString("HoeheUnten"),
                        hoeheUnten,
                        chHoeheUnten,
                        pK);
        }

        public static int CheckGefaelle(
                        string bezeichnung,
                        double gefaelle,
                        ProtokollKind pK)
        {
            return Check.Compare(
                        chObjectCaption,
                        bezeichnung,
                        InventoryManager.chrm.GetString("Gefaelle"),
                        gefaelle,
                        chGefaelle,
                        pK);
        }

        /// <summary>
        /// Each call adds another handler to ColumnChanging, so calling it twice makes every change
        /// run the checks twice.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Aussengebiet.ColumnChanging +=
                            new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before a column value is stored. It resets the check info, then checks the proposed
        /// value of Laenge, HoeheOben or HoeheUnten into the CheckInfo protocol; Bezeichnung and
        /// Gefaelle changes are not checked here.
        /// </summary>
        static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();
            switch (e.Column.ColumnName)
            {
                case "Bezeichnung":
                    break;
                case "Laenge":
                    // The check's return value is discarded; its result is only recorded through
                    // ProtokollKind.CheckInfo.
                    Aussengebiet.CheckLaenge(
                                    e.Row["Bezeichnung"].ToString(),
                                    (double)e.ProposedValue,
                                    ProtokollKind.CheckInfo);
                    break;
                case "Gefaelle":
                    break;
                case "HoeheOben":
                    Aussengebiet.CheckHoeheOben(
                                    e.Row["Bezeichnung"].ToString(),
                                    (double)e.ProposedValue,
                                    ProtokollKind.CheckInfo);
                    break;
                case "HoeheUnten":
                    Aussengebiet.CheckHoeheUnten(
                                    e.Row["Bezeichnung"].ToString(),
                                    (double)e.ProposedValue,
                                    ProtokollKind.CheckInfo);
                    break;
            }
        }

        /// <summary>
        /// Starts from the first row's value and keeps the smallest, e.g. 3500.0 and 3498.5 give
        /// 3498.5; an empty table returns -1.
        /// </summary>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Aussengebiet.Rows.Count > 0)
            {
                double minGKKRechts = ((KosimInventory.AussengebietRow)manager.dsKosimInventory.Aussengebiet.Rows[0]).GKKRechts;
                foreach (KosimInventory.AussengebietRow row in manager.dsKosimInventory.Aussengebiet.Rows)
                {
                    if (row.GKKRechts < minGKKRechts)
                    {
                        minGKKRechts = row.GKKRechts;
                    }
                }
                return minGKKRechts;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Same scan as GetMinGKKRechts for the northing GKKHoch, returning -1 when the table is
        /// empty.
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Aussengebiet.Rows.Count > 0)
            {
                double minGKKHoch = ((KosimInventory.AussengebietRow)manager.dsKosimInventory.Aussengebiet.Rows[0]).GKKHoch;
                foreach (KosimInventory.AussengebietRow row in manager.dsKosimInventory.Aussengebiet.Rows)
                {
                    if (row.GKKHoch < minGKKHoch)
                    {
                        minGKKHoch = row.GKKHoch;
                    }
                }
                return minGKKHoch;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Starts from the first row's value and keeps the largest easting; an empty table returns
        /// -1.
        /// </summary>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Aussengebiet.Rows.Count > 0)
            {
                double maxGKKRechts = ((KosimInventory.AussengebietRow)manager.dsKosimInventory.Aussengebiet.Rows[0]).GKKRechts;
                foreach (KosimInventory.AussengebietRow row in manager.dsKosimInventory.Aussengebiet.Rows)
                {
                    if (row.GKKRechts > maxGKKRechts)
                    {
                        maxGKKRechts = row.GKKRechts;
                    }
                }
                return maxGKKRechts;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Largest GKKHoch over all rows, or -1 for an empty table.
        /// </summary>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Aussengebiet.Rows.Count > 0)
            {
                double maxGKKHoch = ((KosimInventory.AussengebietRow)manager.dsKosimInventory.Aussengebiet.Rows[0]).GKKHoch;
                foreach (KosimInventory.AussengebietRow row in manager.dsKosimInventory.Aussengebiet.Rows)
                {
                    if (row.GKKHoch > maxGKKHoch)
                    {
                        maxGKKHoch = row.GKKHoch;
                    }
                }
                return maxGKKHoch;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Hands each row's coordinates to KosimSystemScreen together with the scale factor and the
        /// minimum offsets, which are passed through unchanged for every row.
        /// </summary>
        public static void TransformGKKtoScreen(
                        ref InventoryManager manager,
                        double faktor,
                        double minGKKRechts,
                        double minGKKHoch)
        {
            foreach (KosimInventory.AussengebietRow row in
                manager.dsKosimInventory.Aussengebiet.Rows)
            {
                KosimSystemScreen.SetScreenKoordinates(
                                                ref manager,
                                                row.id,
                                                faktor,
                                                row.GKKRechts,
                                                row.GKKHoch,
                                                minGKKRechts,
                                                minGKKHoch);
            }
        }

        /// <summary>
        /// For each merge row whose id is already used in the main inventory, it takes a free id,
        /// rewrites references to the old id, then applies the new id and an adjusted name; rows
        /// without a clash are left as they are.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.AussengebietRow row in manager.dsMerge.Aussengebiet.Rows)
            {
                int id = GetID(ref manager, row.Bezeichnung);
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    id = KosimSystem.GetFreeID_Merge(ref manager);
                    // Runs before row.id changes, because the referencing tables are matched on
                    // the old id.
                    UpdateRefereces_Merge(ref manager, row.id, id);
                    row.id = id;
                    row.Bezeichnung =
                        manager.CheckAndSetBezeichnung_Merge(
                            row.Bezeichnung, Objekttyp.AUSSENGEBIET, true);
                }
            }
        }

        /// <summary>
        /// Spreads one id change to the transport, manhole, surface and discharge tables and to the
        /// KosimSystem and screen entries of the merge data.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            //Generell
            Transport.UpdateID_Merge(ref manager, idOld, idNew);
            Schacht.UpdateID_Merge(ref manager, idOld, idNew);
            Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
            Einleitstelle.UpdateID_Merge(ref manager, idOld, idNew);

            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Replaces the old id in both reference columns of the merge rows; IDRegen and IDZiel are
        /// tested separately, so a row can have both replaced.
        /// </summary>
        internal static void UpdateID_Merge(
                    ref InventoryManager myInventoryManager,
                    int idOld,
                    int idNew)
        {
            foreach (KosimInventory.AussengebietRow row in myInventoryManager.dsMerge.Aussengebiet.Rows)
            {
                if (row.IDRegen == idOld)
                {
                    row.IDRegen = idNew;
                }
                if (row.IDZiel == idOld)
                {
                    row.IDZiel = idNew;
                }
            }
        }

        /// <summary>
        /// Copies every merge row unchanged into the main table, then its KosimSystem and screen
        /// entries. Ids are taken as they stand, so CheckAndSet_Merge has to run first to avoid
        /// clashing ids.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.AussengebietRow rowMerge in manager.dsMerge.Aussengebiet.Rows)
            {
                KosimInventory.AussengebietRow rowIn = manager.dsKosimInventory.Aussengebiet.NewAussengebietRow();
                // A new row is filled from the values, because a row belonging to dsMerge cannot
                // be added to another table directly.
                rowIn.ItemArray = rowMerge.ItemArray;
                manager.dsKosimInventory.Aussengebiet.AddAussengebietRow(rowIn);
                KosimSystem.ReadMergeInInventory(ref manager, rowIn.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, rowIn.id);
            }
        }

    }
}
