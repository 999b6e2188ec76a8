/*
 * Manages the rows of one table in the inventory dataset: it creates them with default or preset
 * values, finds them by id or name, and moves them to and from CSV, binary and XML records. Every
 * method is static and works on the DataSets held by the InventoryManager passed in. Those are the
 * main inventory, the preset dataset and, while the Merge flag is set, a separate merge dataset.
 * The check section keeps shared, statically held limit objects that ReadCheck fills from a check
 * configuration. The validation methods and the ColumnChanging handler then use those limits. The
 * merge helpers re-number ids, rename duplicates and remap period references before
 * ReadMergeInInventory copies merge rows into the main table.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Evdania.IO;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Inventory
{
    //****************************************************
    /// <summary>
    /// Klasse enthälten die Daten der ID-Tabelle "ParametersatzTWAbflussspende" 
    /// und die entsprechenden Funktionen, um mit der XML-Datei zu arbeiten.
    /// </summary>
    /// 
    public class ParametersatzTWAbflussspende : KosimObjekt
    {
        public ParametersatzTWAbflussspende()
        {
        }

        /// <summary>
        /// Fills every column of a new row with defaults: id 0, empty texts, user-defined type,
        /// 130.0 litres per inhabitant and day with a period found by Periode.GetID, and 50.0
        /// percent Fremdwasser with the constant period. The readers call it before overwriting
        /// every column, and WriteHeader calls it only so that each column holds a typed value
        /// whose TypeCode can be printed.
        /// </summary>
        private static void RowInit(ref InventoryManager manager, ref KosimInventory.ParametersatzTWAbflussspendeRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;
            row.SpezifischerWasserverbrauch = 130.0;
            row.TypSpezifischerWasserverbrauch = (int)TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag;
            row.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, TypTagesganglinieVorbelegt.TagesgangATV10_50TsdE);
            row.SpezifischerFremdwasseranfall = 50.0;
            row.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;
            row.IDPeriodeFremdwasserganglinie = Periode.GetIDKonstant(ref manager);
        }

        /// <summary>
        /// Returns true as soon as the first row with the given id is found; it does not count
        /// further matches, and an empty table gives false.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            using (IEnumerator<KosimInventory.ParametersatzTWAbflussspendeRow> rows = manager.dsKosimInventory.ParametersatzTWAbflussspende.Where(c => c.id == id).GetEnumerator())
            {
                while (rows.MoveNext())
                {
                    KosimInventory.ParametersatzTWAbflussspendeRow row = rows.Current;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Anlegen eines neuen Parametersatzes
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Stays 0 unless an id is allocated, so preset rows and unknown DatenKind values
            // return 0.
            int outID = 0;

            //Im Auftragnehmerdatensatz (Vorbelegung) dürfen keine ID-Nummern belegt werden!
            if (datenKind == DatenKind.Kosimdaten)
            {
                // Reserves a new id for this object type in the system table before the row
                // exists; the same value becomes the row's id below.
                KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, out outID);

                KosimInventory.ParametersatzTWAbflussspendeRow row = manager.dsKosimInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();

                //Prüfung, ob eine Vorbelegung vorhanden ist
                if (manager.dsVorbelegung.ParametersatzTWAbflussspende.Rows.Count == 1)
                {
                    KosimInventory.ParametersatzTWAbflussspendeRow vblg_row = (KosimInventory.ParametersatzTWAbflussspendeRow)manager.dsVorbelegung.ParametersatzTWAbflussspende.Rows[0];

                    // Copies all columns of the preset row, including its id and name, which the
                    // next two statements overwrite.
                    RowVorbelegung(ref row, ref vblg_row);
                }
                else
                {
                    RowInit(ref manager, ref row);
                }

                // The name is the localized resource text plus the id, e.g. id 17 gives the
                // resource text followed by " 17".
                row.id = outID;
                row.Bezeichnung = manager.rm.GetString("ParamTWAbfluss") + " " + outID.ToString();

                manager.dsKosimInventory.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);

                // Each new parameter set gets its own StoffTW entries keyed by the same id,
                // created after the row is in the table.
                StoffTW.Create(ref manager, outID);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // A preset row gets no system id and keeps id 0 from RowInit, because ids must not
                // be taken up in the preset data.
                KosimInventory.ParametersatzTWAbflussspendeRow row = manager.dsVorbelegung.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();

                RowInit(ref manager, ref row);

                manager.dsVorbelegung.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);
            }
            return outID;
        }

        /// <summary>
        /// Creates a parameter set of type vorbelegt under the given name in the main inventory,
        /// allocating its id with TypVorschlagId.Regulaer. The values set after RowInit repeat its
        /// defaults, except that the consumption period is looked up through a resource string
        /// instead of the enum value. As in the other Create, matching StoffTW entries are created
        /// for the new id.
        /// </summary>
        public static int Create(ref InventoryManager manager, string bezeichnung)
        {
            int outID = 0;
                KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, out outID, TypVorschlagId.Regulaer);
                KosimInventory.ParametersatzTWAbflussspendeRow row = manager.dsKosimInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();

                RowInit(ref manager, ref row);

                row.id = outID;
                row.parametersatztyp = (int)ParametertypKind.vorbelegt;
                row.Bezeichnung = bezeichnung;
                row.SpezifischerWasserverbrauch = 130.0;
                row.TypSpezifischerWasserverbrauch = (int)TypWasserverbrauchParametersatzTWAbflussspendeKind.LiterProEinwohnerTag;
                row.IDPeriodeWasserverbrauch = Periode.GetID(ref manager, Properties.Resources.TagesgangATV10_50TsdE);
                row.SpezifischerFremdwasseranfall = 50.0;
                row.TypSpezFremdwasseranfall = (int)TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;
                row.IDPeriodeFremdwasserganglinie = Periode.GetIDKonstant(ref manager);

                manager.dsKosimInventory.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);

                StoffTW.Create(ref manager, outID);
            return outID;
        }

        /// <summary>
        /// Does nothing when no row has this id. Otherwise the StoffTW data for the id is removed
        /// first, while the row is still in the table, and then the row itself.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.ParametersatzTWAbflussspendeRow row = Get(ref manager, id);
            if (row != null)
            {
                StoffTW.Delete(ref manager, row.id);

                manager.dsKosimInventory.ParametersatzTWAbflussspende.RemoveParametersatzTWAbflussspendeRow(row);
            }
        }

        /// <summary>
        /// Overwrites the whole row with the template's values column by column; both rows must
        /// come from tables with the same column layout.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.ParametersatzTWAbflussspendeRow row,
            ref KosimInventory.ParametersatzTWAbflussspendeRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Returns null when no row matches; SingleOrDefault throws if more than one row carries
        /// the same id.
        /// </summary>
        public static KosimInventory.ParametersatzTWAbflussspendeRow Get(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.ParametersatzTWAbflussspende.Where(element => element.id == id).SingleOrDefault();
        }

        /// <summary>
        /// Case-sensitive, ordinal name lookup that returns the id of the first matching row, or 0
        /// when no row has the name. The merge code treats a result above 0 as "name already
        /// taken".
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            KosimInventory.ParametersatzTWAbflussspendeRow row = manager.dsKosimInventory.ParametersatzTWAbflussspende.FirstOrDefault(e => String.Equals(e.Bezeichnung, bezeichnung, StringComparison.Ordinal));
            if (row != null)
            {
                return row.id;
            }

            return 0;
        }

        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // Builds a DataView row filter such as "id = 5" and returns null when no current row
            // matches.
            string filter = "id = " + id.ToString();
            string sort = "id";

            DataView dv = new DataView(manager.dsKosimInventory.ParametersatzTWAbflussspende, filter, sort, DataViewRowState.CurrentRows);

            if (dv.Count == 0)
            {
                return null;
            }
            else
            {
                return (System.String)(dv[0]["Bezeichnung"]);
            }
        }

        /// <summary>
        /// Returns false as soon as any current row already carries the given name. The name is
        /// passed through CorrectFindStringName before it goes into the quoted filter expression,
        /// and FindRows then searches the view sorted on Bezeichnung for the unmodified name.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            string filter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            string sort = "Bezeichnung ASC";
            DataView dv = new DataView(manager.dsKosimInventory.ParametersatzTWAbflussspende, filter, sort, DataViewRowState.CurrentRows);
            DataRowView[] indexes = dv.FindRows(bezeichnung);
            if (indexes.Length != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only for an existing row whose parametersatztyp is benutzerdefiniert; a missing id
        /// gives false. The stored int is unboxed straight into the enum.
        /// </summary>
        public static bool IsParamBendef(ref InventoryManager manager, int id)
        {
            string filter = "id = " + id.ToString();
            string sort = "id";

            DataView dv = new DataView(manager.dsKosimInventory.ParametersatzTWAbflussspende, filter, sort, DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                return false;
            }
            else
            {
                if ((ParametertypKind)dv[0]["parametersatztyp"] == ParametertypKind.benutzerdefiniert)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same lookup as IsParamBendef but tests for the vorbelegt type; a missing id also gives
        /// false.
        /// </summary>
        public static bool IsParamVorbelegt(ref InventoryManager manager, int id)
        {
            string filter = "id = " + id.ToString();
            string sort = "id";

            DataView dv = new DataView(manager.dsKosimInventory.ParametersatzTWAbflussspende, filter, sort, DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                return false;
            }
            else
            {
                if ((ParametertypKind)dv[0]["parametersatztyp"] == ParametertypKind.vorbelegt)
                {
                    return true;
                }
            }

            return false;
        }

 #region Die Funktionen arbeiten mit CSV-Datei für die ID-Tabelle ParametersatzTWAbflussspende

        /// <summary>
        /// Methode zum Lesen eines Objektes aus eine CSV-Datei
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv"></param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // While merging, rows go into the separate merge dataset so that their ids and names
            // can be checked before they reach the main inventory.
            KosimInventory.ParametersatzTWAbflussspendeRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
            }
            else
            {
                row = manager.dsMerge.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
            }
            RowInit(ref manager, ref row);

            // Reads the fields in exactly the order Write emits them, but starts with id. The
            // reader must therefore already stand past the identifier column that Write puts at
            // the front of each line.
            row.id = csv.ReadInt32();
            row.parametersatztyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.SpezifischerWasserverbrauch = csv.ReadDouble();
            row.TypSpezifischerWasserverbrauch = csv.ReadInt32();
            row.IDPeriodeWasserverbrauch = csv.ReadInt32();
            row.SpezifischerFremdwasseranfall = csv.ReadDouble();
            row.TypSpezFremdwasseranfall = csv.ReadInt32();
            row.IDPeriodeFremdwasserganglinie = csv.ReadInt32();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);
            }
            else
            {
                manager.dsMerge.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);
            }
        }

        /// <summary>
        /// Methode zum Schreiben eines Objektes in eine CSV-Datei
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="csv"></param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }
            string kennung = manager.rm.GetString("CSVKennungParametersatzTWAbflussspende");
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.parametersatztyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteDouble(row.SpezifischerWasserverbrauch);
                csv.WriteInt32(row.TypSpezifischerWasserverbrauch);
                csv.WriteInt32(row.IDPeriodeWasserverbrauch);
                csv.WriteDouble(row.SpezifischerFremdwasseranfall);
                csv.WriteInt32(row.TypSpezFremdwasseranfall);
                csv.WriteInt32(row.IDPeriodeFremdwasserganglinie);

                csv.NextLine();
            }
        }

        /// <summary>
        /// Builds header labels of the form localized column name, underscore, .NET type code, e.g.
        /// the id column becomes the id label plus "_Int32" and the water consumption label plus
        /// "_Double". The temporary row is never added to the table.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.ParametersatzTWAbflussspendeRow row = manager.dsKosimInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
            RowInit(ref manager, ref row);

            // The header line starts with a fixed, non-localized marker instead of the localized
            // record identifier used on data lines.
            csv.WriteString("HEADER_ParametersatzTWAbflussspende");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("parametersatztyp") + "_" + row.parametersatztyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpezifischerWasserverbrauch") + "_" + row.SpezifischerWasserverbrauch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypSpezifischerWasserverbrauch") + "_" + row.TypSpezifischerWasserverbrauch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDPeriodeWasserverbrauchsganglinie") + "_" + row.IDPeriodeWasserverbrauch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpezifischerFremdwasseranfall") + "_" + row.SpezifischerFremdwasseranfall.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypSpezifischerFremdwasseranfall") + "_" + row.TypSpezFremdwasseranfall.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDPeriodeFremdwasserganglinie") + "_" + row.IDPeriodeFremdwasserganglinie.GetTypeCode().ToString());

            csv.NextLine();
        }

 #endregion

 #region Die Funktionen arbeiten mit der binary Datei für die ID-Tabelle ParametersatzTWAbflussspende

        /// <summary>
        /// Methode zum Lesen eines Objektes aus eine BIN-Datei
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="bin"></param>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // Uses the same target choice as the CSV reader: the merge dataset while merging,
            // otherwise the main inventory.
            KosimInventory.ParametersatzTWAbflussspendeRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
            }
            else
            {
                row = manager.dsMerge.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
            }
            RowInit(ref manager, ref row);

            // Binary fields carry no names, so this order and the types (int, int, string, string,
            // double, int, int, double, int, int) must match the binary Write exactly. The reader
            // is expected to stand after the object-type int that Write puts before each record.
            row.id = bin.ReadInt32();
            row.parametersatztyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.SpezifischerWasserverbrauch = bin.ReadDouble();
            row.TypSpezifischerWasserverbrauch = bin.ReadInt32();
            row.IDPeriodeWasserverbrauch = bin.ReadInt32();
            row.SpezifischerFremdwasseranfall = bin.ReadDouble();
            row.TypSpezFremdwasseranfall = bin.ReadInt32();
            row.IDPeriodeFremdwasserganglinie = bin.ReadInt32();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);
            }
            else
            {
                manager.dsMerge.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);
            }
        }

        /// <summary>
        /// Methode zum Schreiben eines Objektes in eine BIN-Datei
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="bin"></param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            // Each record is prefixed with the object-type number so that a reader can dispatch to
            // the right table, followed by the fields in the order the binary Read expects.
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
            {
                bin.Write((int)Objekttyp.PARAMETERSATZTWABFLUSSSPENDE);
                bin.Write(row.id);
                bin.Write(row.parametersatztyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.SpezifischerWasserverbrauch);
                bin.Write(row.TypSpezifischerWasserverbrauch);
                bin.Write(row.IDPeriodeWasserverbrauch);
                bin.Write(row.SpezifischerFremdwasseranfall);
                bin.Write(row.TypSpezFremdwasseranfall);
                bin.Write(row.IDPeriodeFremdwasserganglinie);
            }
        }

 #endregion

 #region Die Funktionen arbeiten mit der XML-Datei für die ID-Tabelle ParametersatzTWAbflussspende

        /// <summary>
        /// Einlesen einer ID-Tabellen XML-Datei
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="tr"></param>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            // Reads one ParametersatzTWAbflussspende element. The reader must be positioned on its
            // start tag, because id and parametersatztyp come from its attributes.
            KosimInventory.ParametersatzTWAbflussspendeRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
            }
            else
            {
                row = manager.dsMerge.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
            }
            RowInit(ref manager, ref row);

            row.id = XMLHelper.getAttributeInt32(tr, "id");
            // A parametersatztyp child element, if present, later overrides this attribute value.
            row.parametersatztyp = XMLHelper.getAttributeInt32(tr, "parametersatztyp");

            while (tr.Read())
            {
                string name = String.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Child elements are matched by name and unknown ones are ignored; each
                        // value replaces the RowInit default. The XML element
                        // IDPeriodeWasserverbrauchsganglinie fills the IDPeriodeWasserverbrauch
                        // column.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("parametersatztyp") == 0)
                        {
                            row.parametersatztyp = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("SpezifischerWasserverbrauch") == 0)
                        {
                            row.SpezifischerWasserverbrauch = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("TypSpezifischerWasserverbrauch") == 0)
                        {
                            row.TypSpezifischerWasserverbrauch = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDPeriodeWasserverbrauchsganglinie") == 0)
                        {
                            row.IDPeriodeWasserverbrauch = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("SpezifischerFremdwasseranfall") == 0)
                        {
                            row.SpezifischerFremdwasseranfall = XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("TypSpezifischerFremdwasseranfall") == 0)
                        {
                            row.TypSpezFremdwasseranfall = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("IDPeriodeFremdwasserganglinie") == 0)
                        {
                            row.IDPeriodeFremdwasserganglinie = XMLHelper.getElementInt32(tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The row is added only when the closing tag of the parameter set is
                        // reached; if the document ends first, nothing is added.
                        if (tr.Name.CompareTo("ParametersatzTWAbflussspende") == 0)
                        {
                            if (!manager.Merge)
                            {
                                // Rows loaded from preset data get a freshly allocated system id
                                // in place of the id stored in the file.
                                if (datenKind == DatenKind.Vorbelegung)
                                {
                                    int outId = 0;
                                    KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, out outId);
                                    row.id = outId;
                                }
                                manager.dsKosimInventory.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);
                            }
                            else
                            {
                                manager.dsMerge.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Schreiben einer ID-Tabellen XML-Datei
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="tw"></param>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, DatenKind datenKind)
        {
            // Writes every row of the main inventory table as one element with id and type as
            // attributes and the values as child elements. Doubles use manager.nf, so the number
            // format stays the same regardless of the current culture.
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
            {
                // When writing preset data, rows of type vorbelegt are left out and all other rows
                // are written; for other DatenKind values every row is written.
                if (datenKind != DatenKind.Vorbelegung || (datenKind == DatenKind.Vorbelegung && row.parametersatztyp != (Int32)ParametertypKind.vorbelegt))
                {
                    tw.WriteStartElement("ParametersatzTWAbflussspende");
                    tw.WriteAttributeString("id", row.id.ToString());
                    tw.WriteAttributeString("parametersatztyp", row.parametersatztyp.ToString());
                    tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                    tw.WriteElementString("Beschreibung", row.Beschreibung);
                    tw.WriteElementString("SpezifischerWasserverbrauch", row.SpezifischerWasserverbrauch.ToString(manager.nf));
                    tw.WriteElementString("TypSpezifischerWasserverbrauch", row.TypSpezifischerWasserverbrauch.ToString());
                    tw.WriteElementString("IDPeriodeWasserverbrauchsganglinie", row.IDPeriodeWasserverbrauch.ToString());
                    tw.WriteElementString("SpezifischerFremdwasseranfall", row.SpezifischerFremdwasseranfall.ToString(manager.nf));
                    tw.WriteElementString("TypSpezifischerFremdwasseranfall", row.TypSpezFremdwasseranfall.ToString());
                    tw.WriteElementString("IDPeriodeFremdwasserganglinie", row.IDPeriodeFremdwasserganglinie.ToString());
                    tw.WriteEndElement();
                }
            }
        }

 #endregion

 #region Check funktionen

        /// <summary>
        /// Caption of this object type in check messages, set by ReadCheck and passed to every
        /// Check call below.
        /// </summary>
        public static string chObjectCaption = "";

        // die Checkelemente werden einmal je ID-Tabelle angelegt
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        /// <summary>
        /// The check limits below are shared static state; ReadCheck fills them and every row of
        /// this table is validated against the same instances.
        /// </summary>
        public static CheckDouble chSpezifischerWasserverbrauch = new CheckDouble();
        public static CheckReferenz chIDPeriodeWasserverbrauchsganglinie = new CheckReferenz();
        public static CheckDouble chSpezifischerFremdwasseranfall = new CheckDouble();
        public static CheckReferenz chIDPeriodeFremdwasserganglinie = new CheckReferenz();


        public static CheckDouble chSpezifischerFremdwasseranteil = new CheckDouble();


        /// <summary>
        /// Loads the check limits from the check configuration. The reader must be on the object's
        /// node, whose caption is read first; then each Element child is routed by its typ
        /// attribute to the matching check object. The first end tag of any kind ends the read, so
        /// the Element entries are expected as empty elements. Unknown typ values are skipped.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                string name = String.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // die einzelnen Knoten pro ID-Tabelle werden abgearbeitet.
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string typ = tr.GetAttribute("typ");
                            if (typ == "SpezifischerWasserverbrauch")
                            {
                                chSpezifischerWasserverbrauch.GetAttribute(ref tr);
                            }
                            else if (typ == "IDPeriodeWasserverbrauchsganglinie")
                            {
                                chIDPeriodeWasserverbrauchsganglinie.GetAttribute(ref tr);
                            }
                            else if (typ == "SpezifischerFremdwasseranfall")
                            {
                                chSpezifischerFremdwasseranfall.GetAttribute(ref tr);
                            }
                            else if (typ == "IDPeriodeFremdwasserganglinie")
                            {
                                chIDPeriodeFremdwasserganglinie.GetAttribute(ref tr);
                            }
                            else if (typ == "SpezifischerFremdwasseranteil")
                            {
                                chSpezifischerFremdwasseranteil.GetAttribute(ref tr);
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Validates every row and returns the summed error count. Rows are checked only when the
        /// Gebiet table has at least one row; otherwise the result is 0.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int errcount = 0;
            
            if (invent.Gebiet.Count > 0)
            {
                foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in invent.ParametersatzTWAbflussspende.Rows)
                {
                    errcount += CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
                    errcount += CheckSpezifischerWasserverbrauch(row.Bezeichnung.ToString(), row.SpezifischerWasserverbrauch, ProtokollKind.DataSet);

                    // prüfkriterium hängt von der art des fremdwasseranfall ab:
                    if (row.TypSpezFremdwasseranfall == (Int32)TypFremdwasseranfallParametersatzTWAbflussspendeKind.ProzentQtd) //Anteil am Trockenwetteranfall (Fwanch)
                    {
                        errcount += CheckFremdwasserAnteil(row.Bezeichnung.ToString(), row.SpezifischerFremdwasseranfall, ProtokollKind.DataSet);
                    }
                    else // alle anderen Arten des fremdwasseranfalls
                    {
                        errcount += CheckSpezifischerFremdwasseranfall(row.Bezeichnung.ToString(), row.SpezifischerFremdwasseranfall, ProtokollKind.DataSet);
                    }

                    errcount += CheckIDPeriodeWasserverbrauchsganglinie(row.Bezeichnung.ToString(), row.IDPeriodeWasserverbrauch, ProtokollKind.DataSet);
                    errcount += CheckIDPeriodeFremdwasserganglinie(row.Bezeichnung.ToString(), row.IDPeriodeFremdwasserganglinie, ProtokollKind.DataSet);
                }
            }
 

            return errcount;

        }

        /// <summary>
        /// Checks the description against a maximum length of 127 through the generic Check helper
        /// and returns its error count.
        /// </summary>
        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;

            CheckBeschreibung chBeschreibung = new CheckBeschreibung(127);
            return Check.CheckBeschreibung(ParametersatzTWAbflussspende.chObjectCaption, bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, chBeschreibung, pK);
        }

        /// <summary>
        /// Checks the Fremdwasser amount against the limits for its unit while a single column is
        /// being edited. With isEinheit true, value is the proposed unit and the amount comes from
        /// the row. With isEinheit false, value is the proposed amount and the unit comes from the
        /// row, falling back to Prozent when the column is DBNull. For example, switching the unit
        /// to ProzentQtd on a row holding 50.0 checks 50.0 against the Anteil limits.
        /// </summary>
        public static int CheckFremdwasserAnfall(DataRow row, object value, bool isEinheit)
        {
            int errcount = 0;

            double dVal = 0;
            string bezeichnung = null;
            TypFremdwasseranfallParametersatzTWAbflussspendeKind tFW = TypFremdwasseranfallParametersatzTWAbflussspendeKind.Prozent;

            try
            {
                bezeichnung = row["Bezeichnung"].ToString();
                if (isEinheit)
                {
                    dVal = (double)row["SpezifischerFremdwasseranfall"];
                    tFW = (TypFremdwasseranfallParametersatzTWAbflussspendeKind)value;
                }
                else
                {
                    dVal = (double)value;
                    object obj_Type = row["TypSpezFremdwasseranfall"];
                    if (obj_Type != DBNull.Value)
                    {
                        tFW = (TypFremdwasseranfallParametersatzTWAbflussspendeKind)obj_Type;
                    }
                }
                if (tFW == TypFremdwasseranfallParametersatzTWAbflussspendeKind.ProzentQtd)
                {
                    errcount = CheckFremdwasserAnteil(bezeichnung, dVal, ProtokollKind.CheckInfo);
                }
                else //alle anderen
                {
                    errcount = CheckSpezifischerFremdwasseranfall(bezeichnung, dVal, ProtokollKind.CheckInfo);
                }
            }
            catch (Exception)
            {
            }
            return errcount;
        }

        /// <summary>
        /// Reports the uniqueness of the proposed name to the manager first and then returns the
        /// error count from comparing it with the name limits. IsUnique is evaluated once for each
        /// of the two calls.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;

            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.ParametersatzTWAbflussspende, elementbezeichnung);
            return Check.CompareBezeichnung(ParametersatzTWAbflussspende.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, IsUnique(ref manager, elementbezeichnung),
                ParametersatzTWAbflussspende.chBezeichnung, pK);
        }

        public static int CheckSpezifischerWasserverbrauch(string bezeichnung, double spezWV, ProtokollKind pK)
        {
            int errcount = 0;
            return errcount;
        }

        /// <summary>
        /// Compares the value against the limits in chSpezifischerFremdwasseranfall and returns
        /// that comparison's error count.
        /// </summary>
        public static int CheckSpezifischerFremdwasseranfall(string bezeichnung, double spezFW, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzTWAbflussspende.chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SpezifischerFremdwasseranfall"), spezFW,
                ParametersatzTWAbflussspende.chSpezifischerFremdwasseranfall, pK);
        }

        /// <summary>
        /// Checks that the id refers to an existing object of type PERIODE, using the limits held
        /// in chIDPeriodeWasserverbrauchsganglinie.
        /// </summary>
        public static int CheckIDPeriodeWasserverbrauchsganglinie(string bezeichnung, int iDPeriodeWV, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzTWAbflussspende.chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDPeriodeWasserverbrauchsganglinie"), iDPeriodeWV,
                Objekttyp.PERIODE, ParametersatzTWAbflussspende.chIDPeriodeWasserverbrauchsganglinie, pK);
        }

        public static int CheckIDPeriodeFremdwasserganglinie(string bezeichnung, int iDPeriodeFW, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzTWAbflussspende.chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDPeriodeFremdwaserganglinie"), iDPeriodeFW,
                Objekttyp.PERIODE, ParametersatzTWAbflussspende.chIDPeriodeFremdwasserganglinie, pK);
        }

        /// <summary>
        /// Used when the Fremdwasser unit is ProzentQtd; the value is compared against the limits
        /// in chSpezifischerFremdwasseranteil.
        /// </summary>
        public static int CheckFremdwasserAnteil(string bezeichnung, double fremdwasserAnteil, ProtokollKind pK)
        {
            int errcount = 0;

            errcount = Check.Compare(ParametersatzTWAbflussspende.chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("SpezifischerFremdwasseranteil"), fremdwasserAnteil,
                ParametersatzTWAbflussspende.chSpezifischerFremdwasseranteil, pK);   

            return errcount;
        }
        #endregion


        /// <summary>
        /// Subscribes the column checks to edits in the main inventory table; each call adds
        /// another subscription, so the checks would run once per registration.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.ParametersatzTWAbflussspende.ColumnChanging += new System.Data.DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before a column value is accepted and validates the proposed value in CheckInfo
        /// mode, after resetting the shared check info. Columns without a case are not checked. The
        /// casts on ProposedValue expect string, double and int values for the respective columns.
        /// </summary>
        private static void Column_Changing(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            Check.checkInfo.Init();
            switch (e.Column.ColumnName)
            {
                case "Bezeichnung":
                    CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "SpezifischerWasserverbrauch":
                    CheckSpezifischerWasserverbrauch(e.Row["Bezeichnung"].ToString(), (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "SpezifischerFremdwasseranfall":
                    CheckFremdwasserAnfall(e.Row, e.ProposedValue, false);
                    break;
                case "IDPeriodeWasserverbrauchsganglinie":
                    CheckIDPeriodeWasserverbrauchsganglinie(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "TypSpezifischerFremdwasseranfall":
                    CheckFremdwasserAnfall(e.Row, e.ProposedValue, true);
                    break;                    
                case "IDPeriodeFremdwasserganglinie":
                    CheckIDPeriodeFremdwasserganglinie(e.Row["Bezeichnung"].ToString(), (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;

               default:
                    break;
            }
        }


        /// <summary>
        /// Creates the standard preset parameter set under its resource name through the name-based
        /// Create, so it has type vorbelegt and its own StoffTW entries.
        /// </summary>
        public static void CreateVBL(ref InventoryManager manager)
        {
            Create(ref manager, Properties.Resources.ParametersatzStandard);
        }

        /// <summary>
        /// Replaces the two period references of the row with the given id by the values that
        /// CheckAndSetBinding returns for them.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in myInventoryManager.dsKosimInventory.ParametersatzTWAbflussspende.Select("id = '" + idObject.ToString() + "'"))
            {
                row.IDPeriodeFremdwasserganglinie = myInventoryManager.CheckAndSetBinding(row.IDPeriodeFremdwasserganglinie);
                row.IDPeriodeWasserverbrauch =  myInventoryManager.CheckAndSetBinding(row.IDPeriodeWasserverbrauch);
            }
        }

        /// <summary>
        /// Calls StoffTW.CheckAndSetStoffTWElements once for each parameter set id in the main
        /// inventory.
        /// </summary>
        internal static void CheckAndSetStoffTWElements(ref InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in manager.dsKosimInventory.ParametersatzTWAbflussspende.Rows)
            {
                StoffTW.CheckAndSetStoffTWElements(ref manager, row.id);
            }
        }

        /// <summary>
        /// Acts only when the main inventory has no row of type vorbelegt. It then creates the
        /// standard preset and passes the name of each user-defined row through
        /// CheckAndSetBezeichnung_Merge.
        /// </summary>
        internal static void CheckAndSetVorbelegung_Merge(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.ParametersatzTWAbflussspende.Select("parametersatztyp = " + ((System.Int32)ParametertypKind.vorbelegt).ToString()).Length == 0)
            {
                CreateVBL(ref manager);

                foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in manager.dsKosimInventory.ParametersatzTWAbflussspende.Select("parametersatztyp = " + ((System.Int32)ParametertypKind.benutzerdefiniert).ToString()))
                {
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, true);
                }
            }
        }

        /// <summary>
        /// Resolves conflicts for each merge row before it is copied into the inventory. If its id
        /// is already registered in the system, it gets a free id, every reference in the merge
        /// data is moved to that id, and the name is adjusted. If only the name already exists in
        /// the main inventory, just the name is adjusted. For example, merge row id 12 already
        /// taken and free id 40 gives references 12 to 40, and the row becomes 40.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow rowMerge in manager.dsMerge.ParametersatzTWAbflussspende.Rows)
            {
                int id = GetID(ref manager, rowMerge.Bezeichnung);
                if (KosimSystem.Exists(ref manager, rowMerge.id)) //ID-Nummer wird verwendet...
                {
                    id = KosimSystem.GetFreeID_Merge(ref manager);  //eine neue ID-Nummer wird vergeben 
                    // Runs before the id is reassigned because the old id is needed to find the
                    // references to replace.
                    UpdateRefereces_Merge(ref manager, rowMerge.id, id);  //die Referenzen im Mergedatensatz werden geändert
                    rowMerge.id = id;  //die neue ID-Nummer wird zugewiesen.

                    rowMerge.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(rowMerge.Bezeichnung, Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, true);
                }
                else //ID-Nummer wird nicht verwendet...
                {
                    if (id > 0) //...aber der Name bereits!
                    {
                        rowMerge.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(rowMerge.Bezeichnung, Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, true);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces idOld with idNew in the merge data of each dependent table: Einzeleinleiter,
        /// Gebiet, StoffTW and the system table.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            Einzeleinleiter.UpdateID_Merge(ref manager, idOld, idNew);
            Gebiet.UpdateID_Merge(ref manager, idOld, idNew);
            StoffTW.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Called when a Periode id changes during a merge: both period references of every merge
        /// row that point to idOld are moved to idNew.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow row in myInventoryManager.dsMerge.ParametersatzTWAbflussspende.Rows)
            {
                if (row.IDPeriodeFremdwasserganglinie == idOld)
                {
                    row.IDPeriodeFremdwasserganglinie = idNew;
                }
                if (row.IDPeriodeWasserverbrauch == idOld)
                {
                    row.IDPeriodeWasserverbrauch = idNew;
                }
            }
        }

        /// <summary>
        /// Copies each merge row into the main inventory column by column and registers its id with
        /// the system table. The copied id is used as is, so id conflicts have to be resolved
        /// beforehand, as CheckAndSet_Merge does.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.ParametersatzTWAbflussspendeRow rowMerge in manager.dsMerge.ParametersatzTWAbflussspende.Rows)
            {
                KosimInventory.ParametersatzTWAbflussspendeRow dummyRow = manager.dsKosimInventory.ParametersatzTWAbflussspende.NewParametersatzTWAbflussspendeRow();
                dummyRow.ItemArray = rowMerge.ItemArray;
                manager.dsKosimInventory.ParametersatzTWAbflussspende.AddParametersatzTWAbflussspendeRow(dummyRow);

                KosimSystem.ReadMergeInInventory(ref manager, dummyRow.id);
            }
        }

    }
}
