/*
 * Keeps the Nitrifikation table of the KosimInventory dataset: it creates rows with default
 * parameters, looks them up by id, Bezeichnung or IDKlaeranlage, deletes them per Kläranlage, and
 * moves them to and from CSV, binary and XML. Each reader makes a row, fills it through RowInit,
 * then reads fields in the order the matching writer emits them, and adds the row to
 * dsKosimInventory or, when manager.Merge is set, to dsMerge. Merging runs CheckAndSet_Merge to
 * renumber clashing ids and UpdateID_Merge to remap Kläranlage ids, then ReadMergeInInventory
 * copies dsMerge rows into the inventory. Bezeichnung edits are checked through a ColumnChanging
 * handler that DataTableColumnChanging subscribes, using the static check fields shared by all
 * callers.
 */
using System;

namespace Evdania.Kosim.Data.Inventory
{
    using System.Data;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Zusammenfassung für Nitrifikation.
    /// </summary>
    public class Nitrifikation : KosimObjekt
    {
        /// <summary>
        /// Every other member is static, so an instance carries only what the KosimObjekt base
        /// constructor sets up.
        /// </summary>
        public Nitrifikation()
            : base()
        {
        }

        /// <summary>
        /// Set by ReadCheck from the caption read from the check XML, and passed by
        /// CheckBezeichnung to Check.CompareBezeichnung; being static, one value is shared by all
        /// callers until the next ReadCheck.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Handed to Check.CompareBezeichnung in CheckBezeichnung together with the name being
        /// validated.
        /// </summary>
        public static Evdania.Kosim.Data.Inventory.CheckBezeichnung chBezeichnung = new Evdania.Kosim.Data.Inventory.CheckBezeichnung();
        /// <summary>
        /// Check objects for the integer and double columns, typed to match the column they are
        /// named after.
        /// </summary>
        public static Evdania.Kosim.Data.Inventory.CheckInt32 chIDKlaeranlage = new Evdania.Kosim.Data.Inventory.CheckInt32();
        public static Evdania.Kosim.Data.Inventory.CheckInt32 chKAOrder = new Evdania.Kosim.Data.Inventory.CheckInt32();
        public static Evdania.Kosim.Data.Inventory.CheckDouble chAnteilNH4_NGesamtzulauf = new Evdania.Kosim.Data.Inventory.CheckDouble();
        public static Evdania.Kosim.Data.Inventory.CheckDouble chArrheniuskonstanteHeterotrophe = new Evdania.Kosim.Data.Inventory.CheckDouble();
        public static Evdania.Kosim.Data.Inventory.CheckDouble chSterberateAutotrophe = new Evdania.Kosim.Data.Inventory.CheckDouble();
        public static Evdania.Kosim.Data.Inventory.CheckDouble chWachstumsrateAutotrophe = new Evdania.Kosim.Data.Inventory.CheckDouble();
        public static Evdania.Kosim.Data.Inventory.CheckDouble chHalbwertkonstanteNH4_N = new Evdania.Kosim.Data.Inventory.CheckDouble();
        public static Evdania.Kosim.Data.Inventory.CheckDouble chAblaufkonzentrationOrg_N = new Evdania.Kosim.Data.Inventory.CheckDouble();


        /*************************************************************************/
        /// <summary>
        /// Row initialisieren
        /// RowInit
        /// </summary>
        /// <param name="row">row</param>
        private static void RowInit(ref KosimInventory.NitrifikationRow row)
        {
            // Every column gets a value here, so a fresh row can be written or compared before the
            // caller fills it; id and Bezeichnung are placeholders that Create and the readers
            // overwrite.
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDKlaeranlage = 0;
            row.KAOrder = 0;
            // These parameter defaults stay in a row wherever nothing replaces them: Create's
            // rows, XML input that omits an element, and NitrifikationVorhanden in older binary or
            // unreadable CSV input.
            row.AnteilNH4_NGesamtzulauf = 0.7;
            row.ArrheniuskonstanteHeterotrophe = 1.103;
            row.SterberateAutotrophe = 0.072;
            row.WachstumsrateAutotrophe = 0.47;
            row.HalbwertkonstanteNH4_N = 1;
            row.AblaufkonzentrationOrg_N = 2;
            row.NitrifikationVorhanden = true;
        }

        #region Methoden

        /// <summary>
        /// Object vorhanden
        /// Exist
        /// </summary>
        /// <param name="id">ID des Objektes</param>
        /// <returns>Vorhanden</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns true on the first row whose id matches, so the loop acts as an any check
            // over the inventory table; dsMerge is not searched.
            foreach (KosimInventory.NitrifikationRow r in manager.dsKosimInventory.Nitrifikation.Where(c => c.id == id))
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Erzeugen eines neuen Datensatzes : Nitrifikation
        /// Create
        /// </summary>
        /// <param name="id">ID des Datensatzes</param>
        /// <returns>id</returns>
        public static Int32 Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Stays 0 when datenKind is not Kosimdaten; then no base object or row is made and the
            // caller gets 0.
            Int32 id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // Basisobjekt erzeugen
                KosimSystem.Create(ref manager, Objekttyp.NITRIFIKATION, out id);

                // Objekt erzeugen
                KosimInventory.NitrifikationRow row = manager.dsKosimInventory.Nitrifikation.NewNitrifikationRow();

                // Row initialisieren
                RowInit(ref row);

                // Row auffüllen
                row.id = id;
                // The name is the localized text for key Nitrifikation_Str, a space and the id, so
                // id 12 gives "<text> 12".
                row.Bezeichnung = manager.rm.GetString("Nitrifikation_Str") + " " + id;

                // Row hinzufügen
                manager.dsKosimInventory.Nitrifikation.AddNitrifikationRow(row);

            }
            return id;
        }

        /// <summary>
        /// Erzeugen eines neuen Datensatzes : Nitrifikation
        /// Create
        /// </summary>
        /// <param name="id">ID des Datensatzes</param>
        /// <returns>id</returns>
        public static Int32 Create(ref InventoryManager manager, Int32 idKA)
        {
            // Unlike the DatenKind overload, this one always creates the base object and row and
            // ties the row to the Kläranlage idKA; KAOrder keeps RowInit's 0.
            Int32 id = 0;

            // Basisobjekt erzeugen
            KosimSystem.Create(ref manager, Objekttyp.NITRIFIKATION , out id);

            // Objekt erzeugen
            KosimInventory.NitrifikationRow row = manager.dsKosimInventory.Nitrifikation.NewNitrifikationRow();

            // Row initialisieren
            RowInit(ref row);

            // Row auffüllen
            row.id = id;
            row.IDKlaeranlage = idKA;
            // Here the name leads with the Kläranlage's Bezeichnung and ends with the localized
            // text, for example "<Kläranlage name> <text>".
            row.Bezeichnung = Klaeranlage.GetBezeichnung(ref manager, idKA) + " " + manager.rm.GetString("Nitrifikation_Str");

            // Row hinzufügen
            manager.dsKosimInventory.Nitrifikation.AddNitrifikationRow(row);

            return id;
        }

        /// <summary>
        /// Löscht alle Nitrifikationen einer Kläranlage
        /// Delete
        /// </summary>
        /// <param name="idKA">ID der Kläranlage</param>
        public static void Delete(ref InventoryManager manager, Int32 idKA)
        {
            // ToList collects the matches before deleting, because Delete removes rows that were
            // only added and so changes the collection being walked; other rows are marked Deleted
            // and stay until changes are accepted.
            foreach (KosimInventory.NitrifikationRow r in manager.dsKosimInventory.Nitrifikation.Where(r => r.IDKlaeranlage == idKA).ToList())
            {
                // die row rausschmeissen
                r.Delete();
            }
        }



        /// <summary>
        /// vorbelegen
        /// RowVorbelegung
        /// </summary>
        /// <param name="row">row</param>
        /// <param name="vblg_row">vorbelegungs row</param>
        private static void RowVorbelegung(ref KosimInventory.NitrifikationRow row, ref KosimInventory.NitrifikationRow vblg_row)
        {
            // ItemArray copies every column, id and Bezeichnung included, so the target row
            // becomes a full duplicate of vblg_row until the caller changes those fields.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Datensatz der Nitrifikation holen
        /// Get
        /// </summary>
        /// <param name="idKA">id Kläranlage</param>
        /// <returns></returns>
        public static KosimInventory.NitrifikationRow Get(ref InventoryManager manager, Int32 idKA)
        {
            // Delegates to the dataset overload using the manager's inventory dataset.
            return Get(ref manager.dsKosimInventory, idKA);
        }

        public static KosimInventory.NitrifikationRow Get(ref KosimInventory dsKosimInventory, Int32 idKA)
        {
            // Returns the first row in table order whose IDKlaeranlage matches, or null when none
            // does; if a Kläranlage has several rows, only the first is seen.
            return dsKosimInventory.Nitrifikation.Where(r => r.IDKlaeranlage == idKA).FirstOrDefault();
        }

        /// <summary>
        /// Datensatz der Nitrifikation holen
        /// Get
        /// </summary>
        /// <returns></returns>
        public static KosimInventory.NitrifikationRow GetFirst(ref InventoryManager manager)
        {
            // Returns the first row of the Rows collection, whatever Kläranlage it belongs to, or
            // null when the table is empty.
            foreach (KosimInventory.NitrifikationRow r in manager.dsKosimInventory.Nitrifikation.Rows)
            {
                return r;
            }
            return null;
        }

        /// <summary>
        /// ID aufgrund der Bezeichung
        /// GetID
        /// </summary>
        /// <param name="bezeichnung">bezeichnung</param>
        /// <returns>id</returns>
        public static int GetID(ref InventoryManager manager, String bezeichnung)
        {
            int id = 0;
            // The name passes through CorrectFindStringName before it is put between the single
            // quotes of the DataView filter expression.
            string strFilter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            string strSort = "Bezeichnung";
            // CurrentRows leaves out rows marked deleted, so a deleted row's name is not found.
            DataView dv = new DataView(manager.dsKosimInventory.Nitrifikation, strFilter, strSort, DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                // 0 means no row carries the name; it is also the id RowInit puts in a new row.
                return 0;
            }
            else
            {
                // If several current rows share the name, the first in the view's Bezeichnung sort
                // order supplies the id.
                id = (System.Int32)dv[0]["id"];
            }
            return id;
        }

        /// <summary>
        /// Bezeichnung aufgrund der ID
        /// GetBezeichnung
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>bezeichnung</returns>
        public static String GetBezeichnung(ref InventoryManager manager, Int32 id)
        {
            System.String bezeichnung = "";
            // The id goes into the filter as a bare number, so no quoting is needed.
            string strFilter = "id = " + id.ToString();
            string strSort = "id";
            DataView dv = new DataView(manager.dsKosimInventory.Nitrifikation, strFilter, strSort, DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                // Signals not found with null, unlike GetID which returns 0.
                return null;
            }
            else
            {
                bezeichnung = (System.String)dv[0]["Bezeichnung"];
            }
            return bezeichnung;
        }

        /// <summary>
        /// ist Bezeichung unique
        /// is unique
        /// </summary>
        /// <param name="bezeichnung">bezeichnung</param>
        /// <returns></returns>
        public static Boolean IsUnique(ref InventoryManager manager, String bezeichnung)
        {
            string strFilter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            // FindRows searches the view on its sort key Bezeichnung, so any current row with
            // exactly this name makes the result false. In Column_Changing the edited row still
            // holds its old value, so renaming "A" to "B" while another row is named "B" finds one
            // row and returns false.
            DataRowView[] dr = new DataView(manager.dsKosimInventory.Nitrifikation, strFilter, "Bezeichnung ASC", DataViewRowState.CurrentRows).FindRows((Object)bezeichnung);
            if (dr.Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// liefert die Anzahl der Datensätze
        /// Count
        /// </summary>
        /// <returns></returns>
        public static int Count(ref InventoryManager manager)
        {
            // Counts every row of the Rows collection, which includes rows marked deleted until
            // changes are accepted.
            return manager.dsKosimInventory.Nitrifikation.Count;
        }

        /// <summary>
        /// Read es CSV-Datei
        /// </summary>
        /// <param name="csv">csv-Datei</param>
        public static void Read(ref InventoryManager manager, ref Evdania.IO.CSVReader csv)
        {
            KosimInventory.NitrifikationRow row;
            // Merge decides the target dataset; the same test at the end adds the row to the table
            // that created it, since a row cannot be added to a different table.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Nitrifikation.NewNitrifikationRow();
            }
            else
            {
                row = manager.dsMerge.Nitrifikation.NewNitrifikationRow();
            }
            RowInit(ref row);

            // Fields are read in Write's order after its leading identifier field; this method
            // starts at id, so that identifier has to be consumed before it is called.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDKlaeranlage = csv.ReadInt32();
            row.KAOrder = csv.ReadInt32();
            row.AnteilNH4_NGesamtzulauf = csv.ReadDouble();
            row.ArrheniuskonstanteHeterotrophe = csv.ReadDouble();
            row.SterberateAutotrophe = csv.ReadDouble();
            row.WachstumsrateAutotrophe = csv.ReadDouble();
            row.HalbwertkonstanteNH4_N = csv.ReadDouble();
            row.AblaufkonzentrationOrg_N = csv.ReadDouble();
            // If the flag cannot be read, the exception is swallowed and NitrifikationVorhanden
            // keeps RowInit's true.
            try
            {
                row.NitrifikationVorhanden = csv.ReadBoolean();
            }
            catch { }
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Nitrifikation.AddNitrifikationRow(row);
            }
            else
            {
                manager.dsMerge.Nitrifikation.AddNitrifikationRow(row);
            }
        }

        /// <summary>
        /// Write als CSV-Datei
        /// </summary>
        /// <param name="csv">csv-Datei</param>
        /// <param name="withHeader">mit Header</param>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, Boolean withHeader)
        {
            // The header line is written only when asked for, before any data line.
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }

            // The localized identifier leads each data line and marks it as Nitrifikation data.
            String strKennung = manager.rm.GetString("CSVKennungNitrifikation");

            foreach (KosimInventory.NitrifikationRow row in manager.dsKosimInventory.Nitrifikation.Rows)
            {
                csv.WriteString(strKennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDKlaeranlage);
                csv.WriteInt32(row.KAOrder);
                csv.WriteDouble(row.AnteilNH4_NGesamtzulauf);
                csv.WriteDouble(row.ArrheniuskonstanteHeterotrophe);
                csv.WriteDouble(row.SterberateAutotrophe);
                csv.WriteDouble(row.WachstumsrateAutotrophe);
                csv.WriteDouble(row.HalbwertkonstanteNH4_N);
                csv.WriteDouble(row.AblaufkonzentrationOrg_N);
                // Each data line holds 13 fields: the identifier, id, two strings, two integers,
                // six doubles and the flag.
                csv.WriteBoolean(row.NitrifikationVorhanden);
                csv.NextLine();
            }
        }
        /// <summary>
        /// WriteHeader: Writes the corresponding header names and its type codes
        /// </summary>
        /// <param name="manager">Object of the inventory manager containing the datasets and the resource manager</param>
        /// <param name="csv">Object of the output CSV-file containing the header names</param>
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            // The row is never added to the table; it exists only so GetTypeCode can report each
            // column's CLR type.
            KosimInventory.NitrifikationRow row = manager.dsKosimInventory.Nitrifikation.NewNitrifikationRow();
            RowInit(ref row);

            csv.WriteString("HEADER_Nitrifikation");
            // Each header field joins the localized column name, an underscore and the type name,
            // e.g. the text for "id" plus "_Int32", or "_Double" for the rate columns.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDKlaeranlage") + "_" + row.IDKlaeranlage.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KAOrder") + "_" + row.KAOrder.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AnteilNH4_NGesamtzulauf") + "_" + row.AnteilNH4_NGesamtzulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ArrheniuskonstanteHeterotrophe") + "_" + row.ArrheniuskonstanteHeterotrophe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SterberateAutotrophe") + "_" + row.SterberateAutotrophe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("WachstumsrateAutotrophe") + "_" + row.WachstumsrateAutotrophe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("HalbwertkonstanteNH4_N") + "_" + row.HalbwertkonstanteNH4_N.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AblaufkonzentrationOrg_N") + "_" + row.AblaufkonzentrationOrg_N.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Liest die Daten aus Binärdatei
        /// Read
        /// </summary>
        /// <param name="bin">binaryreader</param>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, System.Version version)
        {
            // Mirrors the binary Write field by field, starting at id; the integer Write puts
            // before each row is not read here.
            KosimInventory.NitrifikationRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Nitrifikation.NewNitrifikationRow();
            }
            else
            {
                row = manager.dsMerge.Nitrifikation.NewNitrifikationRow();
            }
            RowInit(ref row);

            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDKlaeranlage = bin.ReadInt32();
            row.KAOrder = bin.ReadInt32();
            row.AnteilNH4_NGesamtzulauf = bin.ReadDouble();
            row.ArrheniuskonstanteHeterotrophe = bin.ReadDouble();
            row.SterberateAutotrophe = bin.ReadDouble();
            row.WachstumsrateAutotrophe = bin.ReadDouble();
            row.HalbwertkonstanteNH4_N = bin.ReadDouble();
            row.AblaufkonzentrationOrg_N = bin.ReadDouble();
            if (version >= new Version(7, 6, 1, 2))
            {
                row.NitrifikationVorhanden = bin.ReadBoolean();
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Nitrifikation.AddNitrifikationRow(row);
            }
            else
            {
                manager.dsMerge.Nitrifikation.AddNitrifikationRow(row);
            }
        }

        /// <summary>
        /// Schreibt die Daten mit einem BINWriter
        /// Write
        /// </summary>
        /// <param name="bin">binwriter</param>
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            foreach (KosimInventory.NitrifikationRow row in manager.dsKosimInventory.Nitrifikation.Rows)
            {
                // A fixed integer precedes the fields of every row; the binary Read overload
                // begins at id and does not read it.
                bin.Write(186);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDKlaeranlage);
                bin.Write(row.KAOrder);
                bin.Write(row.AnteilNH4_NGesamtzulauf);
                bin.Write(row.ArrheniuskonstanteHeterotrophe);
                bin.Write(row.SterberateAutotrophe);
                bin.Write(row.WachstumsrateAutotrophe);
                bin.Write(row.HalbwertkonstanteNH4_N);
                bin.Write(row.AblaufkonzentrationOrg_N);
                // The flag is always written, while the binary Read takes it only when the version
                // it is given is at least 7.6.1.2.
                bin.Write(row.NitrifikationVorhanden);
            }
        }


        /// <summary>
        /// Liest die Daten aus XML-Datei
        /// Read
        /// </summary>
        /// <param name="tr">XMLReader</param>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr)
        {
            KosimInventory.NitrifikationRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Nitrifikation.NewNitrifikationRow();
            }
            else
            {
                row = manager.dsMerge.Nitrifikation.NewNitrifikationRow();
            }
            RowInit(ref row);

            // The id comes from an attribute, so tr must stand on the Nitrifikation start element
            // when this is called, as written by the XML Write.
            row.id = Evdania.IO.XMLHelper.getAttributeInt32(tr, "id");

            // alle ReaderElemente lesen
            while (tr.Read())
            {
                string strTag = String.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        // Child elements are matched by name; unknown names are ignored, and any
                        // element left out keeps its RowInit default.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = Evdania.IO.XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = Evdania.IO.XMLHelper.getElementString(tr);
                        }
                        else if (tr.Name.CompareTo("IDKlaeranlage") == 0)
                        {
                            row.IDKlaeranlage = Evdania.IO.XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("KAOrder") == 0)
                        {
                            row.KAOrder = Evdania.IO.XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("AnteilNH4_NGesamtzulauf") == 0)
                        {
                            row.AnteilNH4_NGesamtzulauf = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("ArrheniuskonstanteHeterotrophe") == 0)
                        {
                            row.ArrheniuskonstanteHeterotrophe = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("SterberateAutotrophe") == 0)
                        {
                            row.SterberateAutotrophe = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("WachstumsrateAutotrophe") == 0)
                        {
                            row.WachstumsrateAutotrophe = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("HalbwertkonstanteNH4_N") == 0)
                        {
                            row.HalbwertkonstanteNH4_N = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("AblaufkonzentrationOrg_N") == 0)
                        {
                            row.AblaufkonzentrationOrg_N = Evdania.IO.XMLHelper.getElementDouble(tr);
                        }
                        else if (tr.Name.CompareTo("NitrifikationVorhanden") == 0)
                        {
                            row.NitrifikationVorhanden = Evdania.IO.XMLHelper.getElementBoolean(tr);
                        }
                        break;
                    // Only the closing Nitrifikation tag adds the row and returns; closing tags of
                    // child elements fall through. If the input ends first, no row is added.
                    case System.Xml.XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("Nitrifikation") == 0)
                        {
                            // Nachbearbeiten und zurückgeben
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.Nitrifikation.AddNitrifikationRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Nitrifikation.AddNitrifikationRow(row);
                            }
                            return;
                        }
                        break;
                }

            }// Ende of while
        }

        /// <summary>
        /// schreibt die Daten in das XML-Dokument
        /// Write
        /// </summary>
        /// <param name="tw">XMLWriter</param>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw)
        {
            foreach (KosimInventory.NitrifikationRow row in manager.dsKosimInventory.Nitrifikation.Rows)
            {
                // One Nitrifikation element per row, with id as attribute and the other columns as
                // child elements named as the XML Read expects them.
                tw.WriteStartElement("Nitrifikation");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDKlaeranlage", row.IDKlaeranlage.ToString());
                tw.WriteElementString("KAOrder", row.KAOrder.ToString());
                // Doubles are formatted with the provider manager.nf instead of the current thread
                // culture.
                tw.WriteElementString("AnteilNH4_NGesamtzulauf", row.AnteilNH4_NGesamtzulauf.ToString(manager.nf));
                tw.WriteElementString("ArrheniuskonstanteHeterotrophe", row.ArrheniuskonstanteHeterotrophe.ToString(manager.nf));
                tw.WriteElementString("SterberateAutotrophe", row.SterberateAutotrophe.ToString(manager.nf));
                tw.WriteElementString("WachstumsrateAutotrophe", row.WachstumsrateAutotrophe.ToString(manager.nf));
                tw.WriteElementString("HalbwertkonstanteNH4_N", row.HalbwertkonstanteNH4_N.ToString(manager.nf));
                tw.WriteElementString("AblaufkonzentrationOrg_N", row.AblaufkonzentrationOrg_N.ToString(manager.nf));
                // Boolean.ToString does not use the provider, so this writes "True" or "False".
                tw.WriteElementString("NitrifikationVorhanden", row.NitrifikationVorhanden.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }
        
        /// <summary>
        /// Daten überprüfen
        /// Check XML
        /// </summary>
        /// <param name="tr">XMLReader</param>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // Element Objektbezeichnung lesen
            chObjectCaption =
                Evdania.Kosim.Data.Inventory.Check.ReadObjectCaption(ref tr);

            // alle ReaderElemente lesen
            while (tr.Read())
            {
                string strTag = String.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        // Both the element name and the attribute name come from the chrm
                        // resources rather than fixed strings.
                        if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                        {
                            // Typ
                            String typ = tr.GetAttribute(InventoryManager.chrm.GetString("typ"));
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // Reading stops at the first end element of any name after the caption.
                        return;
                }
            }
        }

        /// <summary>
        /// Daten überprüfen
        /// Alle Elemente
        /// Check XML All Elements
        /// </summary>
        /// <param name="invent">dataset</param>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int iCount = 0;

            // die Elemente überprüfen und die Errors setzen
            foreach (KosimInventory.NitrifikationRow r in invent.Nitrifikation.Rows)
            {
            }
            return iCount;
        }

        /// <summary>
        /// Datenüberprüfung der Bezeichnung; prüft, ob die Bezeichnung einzigartig ist
        /// CheckBezeichnung
        /// </summary>
        /// <param name="bezeichnung">Objektbezeichnung</param>
        /// <param name="elementbezeichnung">zu prüfende Elementbezeichnung</param>
        /// <param name="pK">Protokollkind</param>
        /// <returns></returns>
        public static int CheckBezeichnung(String bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // The static manager is used because Column_Changing calls this without a manager of
            // its own.
            var invManager = InventoryManager.Manager;
            // eindeutigkeit überprüfbar?
            invManager.CheckEindeutigkeit(
                Nitrifikation.IsUnique(ref invManager, elementbezeichnung),
                invManager.dsKosimInventory.Nitrifikation,
                elementbezeichnung);

            // Returns CompareBezeichnung's result, given the caption from the last ReadCheck, the
            // current and proposed names, the localized label, the uniqueness result and pK.
            return Check.CompareBezeichnung(
                chObjectCaption,
                bezeichnung,
                InventoryManager.chrm.GetString("Bezeichnung"),
                elementbezeichnung,
                Nitrifikation.IsUnique(ref invManager, elementbezeichnung),
                 chBezeichnung, pK);
        }


        /// <summary>
        /// ColumnChanging-Methode der Datatables : hier immer PROBLEM
        /// DataTableColumnChanging
        /// </summary>
        /// <param name="manager">Inventarmanager</param>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call adds another handler, so calling it twice on one manager runs the check
            // twice per change.
            manager.dsKosimInventory.Nitrifikation.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// checkt nach Änderung im DataSet
        /// für Message-Fenster
        /// Column_Changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        #region Column_Changing
        private static void Column_Changing(object sender,
                                           DataColumnChangeEventArgs e)
        {
            // The shared check info is reset before each column change is checked.
            Check.checkInfo.Init();

            // Einzel-Checks
            switch (e.Column.ColumnName)
            {
                // Only Bezeichnung is checked; ColumnChanging fires before the value is stored, so
                // e.Row still has the old name and ProposedValue holds the new one, e.g. "A" and
                // "B" when renaming A to B.
                case "Bezeichnung": // Type string
                    CheckBezeichnung(
                    e.Row["Bezeichnung"].ToString(),
                    (string)e.ProposedValue,
                    ProtokollKind.CheckInfo);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Überprüft die Daten des eigenen Managers und aktualisiert deren ID
        /// CheckAndSet_Merge
        /// </summary>
        /// <param name="manager">Inventarmanager</param>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // die Daten prüfen und anpassen
            foreach (KosimInventory.NitrifikationRow Nitrifikation_row in manager.dsMerge.Nitrifikation.Rows)
            {
                // ID?
                int idBez = GetID(ref manager, Nitrifikation_row.Bezeichnung);

                // Only merged rows whose id is already taken in KosimSystem are renumbered;
                // references are updated before row.id changes because the old id is still needed
                // to find them. A row with taken id 5 gets a free id, then its Bezeichnung is
                // adjusted through CheckAndSetBezeichnung_Merge.
                if (KosimSystem.Exists(ref manager, Nitrifikation_row.id))
                {
                    // neue Id
                    int id = KosimSystem.GetFreeID_Merge(ref manager);
                    // Referenzen updaten
                    UpdateRefereces_Merge(ref manager, Nitrifikation_row.id, id);
                    // ID updaten
                    Nitrifikation_row.id = id;
                    // Bezeichnung überprüfen
                    Nitrifikation_row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(
                        Nitrifikation_row.Bezeichnung, Objekttyp.NITRIFIKATION, true);
                }
            }
        }

        /// <summary>
        /// Referenzen updaten
        /// UpdateRefereces_Merge
        /// </summary>
        /// <param name="manager">Inventarmanager</param>
        /// <param name="idOld">alte id</param>
        /// <param name="idNew">neue id</param>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, Int32 idOld, Int32 idNew)
        {
            // dieses Objekt hat keine weiteren Referenzen

        }

        /// <summary>
        /// Kläranlagen-ID aktualisieren
        /// UpdateID_Merge
        /// </summary>
        /// <param name="idOld">alte ID</param>
        /// <param name="idNew">neue ID</param>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, Int32 idOld, Int32 idNew)
        {
            // Remaps the Kläranlage reference of merged rows; with idOld 3 and idNew 17 every
            // dsMerge row pointing to 3 now points to 17. It has to run before
            // ReadMergeInInventory, which copies values as they stand.
            foreach (KosimInventory.NitrifikationRow row in myInventoryManager.dsMerge.Nitrifikation.Rows)
            {
                if (row.IDKlaeranlage == idOld)
                {
                    row.IDKlaeranlage = idNew;
                }
            }
        }

        /// <summary>
        /// Read in Inventar von Merge
        /// ReadMergeInInventory
        /// </summary>
        /// <param name="manager">Inventarmanager</param>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // es müssen alle Daten in das Inventar übertragen werden
            foreach (KosimInventory.NitrifikationRow row_m in manager.dsMerge.Nitrifikation.Rows)
            {
                // hinzufügen
                KosimInventory.NitrifikationRow row = manager.dsKosimInventory.Nitrifikation.NewNitrifikationRow();
                // A new row from the inventory table takes all values of the merged row, id
                // included, so ids must be settled by CheckAndSet_Merge first.
                row.ItemArray = row_m.ItemArray;
                manager.dsKosimInventory.Nitrifikation.AddNitrifikationRow(row);

                // Systembasisobjekt einmischen
                KosimSystem.ReadMergeInInventory(ref manager, row.id);

                // The system base object and its screen object are merged under the same id as the
                // copied row.
                KosimSystemScreen.ReadMergeInInventory(ref manager, row.id);
            }
        }
        #endregion
    }
}
