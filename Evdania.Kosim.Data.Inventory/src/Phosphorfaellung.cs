/*
 * Manages rows of the Phosphorfaellung table, each tied to a Klaeranlage through IDKlaeranlage and
 * given a system id from KosimSystem when created. Static methods create, look up, delete and
 * validate these rows and serialise the whole table to CSV, binary and XML. Each Read starts a row
 * from the RowInit defaults, overwrites the fields found in the stream and adds the row to the
 * main inventory or, when manager.Merge is set, to the merge set. Merging works on that merge set:
 * CheckAndSet_Merge gives conflicting ids new free ids and names, UpdateID_Merge follows plant id
 * changes, and ReadMergeInInventory copies the rows over. The static check objects and
 * chObjectCaption are shared state, filled by ReadCheck and used when a name is checked.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    public class Phosphorfaellung : KosimObjekt
    {
        //Check-Objekte
        //=============
        public static string chObjectCaption = "";
        /// <summary>
        /// These check objects are shared by all callers; CheckBezeichnung passes this one to
        /// Check.CompareBezeichnung.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckInt32 chIDKlaeranlage = new CheckInt32();
        public static CheckInt32 chKAOrder = new CheckInt32();
        public static CheckInt32 chTypPhosphorfaellung = new CheckInt32();
        public static CheckDouble chFaktorBiolPhopshorElimination = new CheckDouble();
        public static CheckDouble chMolVerhaeltnisFaellmittel = new CheckDouble();
        public static CheckDouble chHalbwertkonstante = new CheckDouble();


        public Phosphorfaellung()
        {
        }
                private static void RowInit(ref KosimInventory.PhosphorfaellungRow row)
        {
            // These defaults apply whenever a row is created or read, so fields missing from an
            // XML record keep them: type 1, factor 0.6, ratio 1.5 and constant 1.0.
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDKlaeranlage = 0;
            row.KAOrder = 0;
            row.TypPhosphorfaellung = 1;
            row.FaktorBiolPhopshorElimination = 0.6;
            row.MolVerhaeltnisFaellmittel = 1.5;
            row.Halbwertkonstante = 1.0; //[1/s]
        }

        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Returns at the first row with this id; when nothing matches, the loop body never
            // runs and the result is false.
            foreach (KosimInventory.PhosphorfaellungRow row in manager.dsKosimInventory.Phosphorfaellung.Where(c => c.id == id) )
            {
                return true;
            }
            return false;
        }



        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;
            // Other data kinds register no system id and add no row, and return 0.
            if (datenKind == DatenKind.Kosimdaten)
            {
                // The id comes from KosimSystem, so the system entry exists before the table row
                // does. The default name is the resource text followed by that id, for example the
                // text plus " 7".
                KosimSystem.Create(ref manager, Objekttyp.PHOSPHORFAELLUNG, out id);
                KosimInventory.PhosphorfaellungRow newRow = manager.dsKosimInventory.Phosphorfaellung.NewPhosphorfaellungRow();
                RowInit(ref newRow);
                newRow.id = id;
                newRow.Bezeichnung = manager.rm.GetString("Phosphorfaellung_Str") + " " + id.ToString();
                manager.dsKosimInventory.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
            }
            return id;
        }
        public static int Create(ref InventoryManager manager, int idKA)
        {
            int id = 0;
            // Unlike the other Create, this one always registers a new id and names the row after
            // its plant, as the plant name followed by the resource text.
            KosimSystem.Create(ref manager, Objekttyp.PHOSPHORFAELLUNG, out id);

            KosimInventory.PhosphorfaellungRow newRow = manager.dsKosimInventory.Phosphorfaellung.NewPhosphorfaellungRow();
            RowInit(ref newRow);
            newRow.id = id;
            newRow.IDKlaeranlage = idKA;
            newRow.Bezeichnung = Klaeranlage.GetBezeichnung(ref manager, idKA) + " " + manager.rm.GetString("Phosphorfaellung_Str");
            manager.dsKosimInventory.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
            return id;
        }
        public static void Delete(ref InventoryManager manager, int idKA)
        {
            // ToList takes a snapshot first, because deleting rows while walking the table itself
            // can change the collection under the loop. Every row of the plant is deleted, not
            // only the first.
            foreach (KosimInventory.PhosphorfaellungRow row in manager.dsKosimInventory.Phosphorfaellung.Where( rk => rk.IDKlaeranlage == idKA).ToList())
            {
                row.Delete();
            }
        }



        private static void RowVorbelegung(ref KosimInventory.PhosphorfaellungRow row, ref KosimInventory.PhosphorfaellungRow vblg_row)
        {
            // Copies every column, id included, so the target row becomes an exact copy of the
            // template row.
            row.ItemArray = vblg_row.ItemArray;
        }
        public static KosimInventory.PhosphorfaellungRow Get(ref KosimInventory dsKosimInventory, int idKA)
        {
            // Returns only the first row of the plant, or null when the plant has none.
            return dsKosimInventory.Phosphorfaellung.Where(r => r.IDKlaeranlage == idKA).FirstOrDefault();
        }
        public static KosimInventory.PhosphorfaellungRow Get(ref InventoryManager manager, int idKA)
        {
            // Looks up the row in the manager's main inventory, not in the merge set.
            return Phosphorfaellung.Get(ref manager.dsKosimInventory, idKA);
        }
        public static KosimInventory.PhosphorfaellungRow GetFirst(ref InventoryManager manager)
        {
            // Returns the first row in table order, or null for an empty table.
            foreach (KosimInventory.PhosphorfaellungRow row in manager.dsKosimInventory.Phosphorfaellung.Rows)
            {
                return row;
            }
            return null;
        }
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Single quotes are doubled for DataView filter syntax, so a name A'B becomes 'A''B',
            // and null is searched as the empty string. Returns 0 when no current row has the
            // name, otherwise the id of the first one.
            string rowFilter = "Bezeichnung = '" + (bezeichnung ?? string.Empty).Replace("'", "''") + "'";
            string sort = "Bezeichnung";
            DataView dvPF = new DataView(manager.dsKosimInventory.Phosphorfaellung, rowFilter, sort, DataViewRowState.CurrentRows);
            if (dvPF.Count == 0) return 0;
            return (int)dvPF[0]["id"];
        }
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            string rowFilter = "id = " + id.ToString();
            string sort = "id";
            DataView dvPF = new DataView(manager.dsKosimInventory.Phosphorfaellung, rowFilter, sort, DataViewRowState.CurrentRows);
            // Null, not an empty string, signals an unknown id.
            if (dvPF.Count == 0) return null;
            return (string)dvPF[0]["Bezeichnung"];
        }
       
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The filter uses the name as returned by CorrectFindStringName, while FindRows then
            // looks up the unchanged name in the view's Bezeichnung sort key. The name counts as
            // unique only when no current row passes both.
            string rowFilter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            DataView da = new DataView(manager.dsKosimInventory.Phosphorfaellung, rowFilter, "Bezeichnung ASC", DataViewRowState.CurrentRows);
            if (da.FindRows(bezeichnung).Length > 0)
            {
                return false;
            }
            return true;
        }
       
        public static int Count(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Phosphorfaellung.Count;
        }

        //CSV-Methoden
        //=============
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The field order must match Write after its leading identifier: id, Bezeichnung,
            // Beschreibung, IDKlaeranlage, KAOrder, TypPhosphorfaellung, then the three doubles.
            // The identifier itself is not read here, so the reader must already stand past it.
            KosimInventory.PhosphorfaellungRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.Phosphorfaellung.NewPhosphorfaellungRow();
            }
            else
            {
                newRow = manager.dsMerge.Phosphorfaellung.NewPhosphorfaellungRow();
            }
            RowInit(ref newRow);
            newRow.id = csv.ReadInt32();
            newRow.Bezeichnung = csv.ReadString();
            newRow.Beschreibung = csv.ReadString();
            newRow.IDKlaeranlage = csv.ReadInt32();
            newRow.KAOrder = csv.ReadInt32();
            newRow.TypPhosphorfaellung = csv.ReadInt32();
            newRow.FaktorBiolPhopshorElimination = csv.ReadDouble();
            newRow.MolVerhaeltnisFaellmittel = csv.ReadDouble();
            newRow.Halbwertkonstante = csv.ReadDouble();

            if (!manager.Merge)
                manager.dsKosimInventory.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
            else
                manager.dsMerge.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
        }
        public static void Write(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv, bool withHeader)
        {
            if (withHeader) WriteHeader(ref manager, ref csv);
            // Every record line starts with this localised identifier from the resource manager.
            string kennung = manager.rm.GetString("CSVKennungPhosphorfaellung");
            foreach (KosimInventory.PhosphorfaellungRow row in manager.dsKosimInventory.Phosphorfaellung.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDKlaeranlage);
                csv.WriteInt32(row.KAOrder);
                csv.WriteInt32(row.TypPhosphorfaellung);
                csv.WriteDouble(row.FaktorBiolPhopshorElimination);
                csv.WriteDouble(row.MolVerhaeltnisFaellmittel);
                csv.WriteDouble(row.Halbwertkonstante); //[1/s]
                csv.NextLine();
            }
        }
        private static void WriteHeader(ref InventoryManager manager, ref Evdania.IO.CSVWriter csv)
        {
            // The row only supplies type codes for the column labels and is never added to the
            // table; the id label, for example, is the localised text plus _Int32.
            KosimInventory.PhosphorfaellungRow row = manager.dsKosimInventory.Phosphorfaellung.NewPhosphorfaellungRow();
            RowInit(ref row);
            csv.WriteString("HEADER_Phosphorfaellung");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDKlaeranlage") + "_" + row.IDKlaeranlage.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KAOrder") + "_" + row.KAOrder.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypPhosphorfaellung") + "_" + row.TypPhosphorfaellung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FaktorBiolPhopshorElimination") + "_" + row.FaktorBiolPhopshorElimination.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MolVerhaeltnisFaellmittel") + "_" + row.MolVerhaeltnisFaellmittel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Halbwertkonstante") + "_" + row.Halbwertkonstante.GetTypeCode().ToString());
            csv.NextLine();
        }

        //Binär Methoden
        //=============
        const int strHeader = 185;

        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            // Reads the fields in the order binary Write emits them after the strHeader marker.
            // The marker is not read here, so it must be consumed before this call.
            KosimInventory.PhosphorfaellungRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.Phosphorfaellung.NewPhosphorfaellungRow();
            }
            else
            {
                newRow = manager.dsMerge.Phosphorfaellung.NewPhosphorfaellungRow();
            }
            RowInit(ref newRow);
            newRow.id = bin.ReadInt32();
            newRow.Bezeichnung = bin.ReadString();
            newRow.Beschreibung = bin.ReadString();
            newRow.IDKlaeranlage = bin.ReadInt32();
            newRow.KAOrder = bin.ReadInt32();
            newRow.TypPhosphorfaellung = bin.ReadInt32();
            newRow.FaktorBiolPhopshorElimination = bin.ReadDouble();
            newRow.MolVerhaeltnisFaellmittel = bin.ReadDouble();
            newRow.Halbwertkonstante = bin.ReadDouble();

            if (!manager.Merge)
                manager.dsKosimInventory.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
            else
                manager.dsMerge.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
        }
        public static void Write(ref InventoryManager manager, ref Evdania.IO.BINWriter bin)
        {
            foreach (KosimInventory.PhosphorfaellungRow row in manager.dsKosimInventory.Phosphorfaellung.Rows)
            {
                // Each record is preceded by the Int32 marker 185 and carries its fields in the
                // order the binary Read expects.
                bin.Write(strHeader);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDKlaeranlage);
                bin.Write(row.KAOrder);
                bin.Write(row.TypPhosphorfaellung);
                bin.Write(row.FaktorBiolPhopshorElimination);
                bin.Write(row.MolVerhaeltnisFaellmittel);
                bin.Write(row.Halbwertkonstante);
            }
        }

        //XML-Methoden
        //============
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.PhosphorfaellungRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.Phosphorfaellung.NewPhosphorfaellungRow();
            }
            else
            {
                newRow = manager.dsMerge.Phosphorfaellung.NewPhosphorfaellungRow();
            }
            RowInit(ref newRow);

            // The id is taken from the start tag's attribute before the reader moves on to the
            // child elements.
            newRow.id = XMLHelper.getAttributeInt32(tr, "id");

            while (tr.Read())
            {
                String tagName = String.Intern(tr.Name);

                #region --- XML lesen ---
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            // Each known child element overwrites one field. Unknown elements are
                            // skipped, and fields without an element keep their RowInit defaults.
                            if (tr.Name.CompareTo("Bezeichnung") == 0)
                            {
                                newRow.Bezeichnung = XMLHelper.getElementString(tr);
                            }
                            else if (tr.Name.CompareTo("Beschreibung") == 0)
                            {
                                newRow.Beschreibung = XMLHelper.getElementString(tr);
                            }
                            else if (tr.Name.CompareTo("IDKlaeranlage") == 0)
                            {
                                newRow.IDKlaeranlage = XMLHelper.getElementInt32(tr);
                            }
                            else if (tr.Name.CompareTo("KAOrder") == 0)
                            {
                                newRow.KAOrder = XMLHelper.getElementInt32(tr);
                            }
                            else if (tr.Name.CompareTo("TypPhosphorfaellung") == 0)
                            {
                                newRow.TypPhosphorfaellung = XMLHelper.getElementInt32(tr);
                            }
                            else if (tr.Name.CompareTo("FaktorBiolPhopshorElimination") == 0)
                            {
                                newRow.FaktorBiolPhopshorElimination = XMLHelper.getElementDouble(tr);
                            }
                            else if (tr.Name.CompareTo("MolVerhaeltnisFaellmittel") == 0)
                            {
                                newRow.MolVerhaeltnisFaellmittel = XMLHelper.getElementDouble(tr);
                            }
                            else if (tr.Name.CompareTo("Halbwertkonstante") == 0)
                            {
                                newRow.Halbwertkonstante = XMLHelper.getElementDouble(tr);
                            }
                            break;
                        }
                    case XmlNodeType.EndElement:
                        {
                            // The row is added only at the closing Phosphorfaellung tag, and other
                            // end tags are passed over. If the stream ends before that tag, the
                            // loop exits and nothing is added.
                            if (tr.Name.CompareTo("Phosphorfaellung") == 0)
                            {
                                if (!manager.Merge)
                                    manager.dsKosimInventory.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
                                else
                                    manager.dsMerge.Phosphorfaellung.AddPhosphorfaellungRow(newRow);
                                return;
                            }
                            break;
                        }
                }
                #endregion
            }
        }
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.PhosphorfaellungRow row in manager.dsKosimInventory.Phosphorfaellung.Rows)
            {
                //Write XML-Element
                tw.WriteStartElement("Phosphorfaellung");
                // This layout matches XML Read: the id is an attribute, every other field is a
                // child element, and the doubles are formatted with manager.nf.
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDKlaeranlage", row.IDKlaeranlage.ToString());
                tw.WriteElementString("KAOrder", row.KAOrder.ToString());
                tw.WriteElementString("TypPhosphorfaellung", row.TypPhosphorfaellung.ToString());
                tw.WriteElementString("FaktorBiolPhopshorElimination", row.FaktorBiolPhopshorElimination.ToString(manager.nf));
                tw.WriteElementString("MolVerhaeltnisFaellmittel", row.MolVerhaeltnisFaellmittel.ToString(manager.nf));
                tw.WriteElementString("Halbwertkonstante", row.Halbwertkonstante.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }
        // Methods for XML-Check

        public static void ReadCheck(ref XmlTextReader tr)
        {
            // Keeps the caption in the shared field that CheckBezeichnung later passes on.
            chObjectCaption = Check.ReadObjectCaption(ref tr);

            while (tr.Read())
            {
                String tagName = String.Intern(tr.Name);
                #region --- XML lesen ---
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (tr.Name.CompareTo(InventoryManager.chrm.GetString("Element")) == 0)
                            {
                                tr.GetAttribute(InventoryManager.chrm.GetString("typ"));
                                //Item typ ist immer gleich!
                            }
                            break;
                        }
                    case XmlNodeType.EndElement:
                        {
                            // Stops at the first end tag of any name.
                            return;
                        }
                }
                #endregion
            }
        }

        //Methoden für CheckInventory
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int countReferenceErrors = 0;
            foreach (KosimInventory.PhosphorfaellungRow row in invent.Phosphorfaellung.Rows)
            {
            }
            return countReferenceErrors;
        }
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            // Checks against the inventory held by the global InventoryManager.Manager, not one
            // passed in. Uniqueness is reported through CheckEindeutigkeit and also given to
            // CompareBezeichnung, whose result is returned.
            InventoryManager manager = InventoryManager.Manager;
            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Phosphorfaellung, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption
                                            , bezeichnung
                                            , InventoryManager.chrm.GetString("Bezeichnung")
                                            , elementbezeichnung
                                            , Phosphorfaellung.IsUnique(ref manager, elementbezeichnung)
                                            , Phosphorfaellung.chBezeichnung
                                            , pK);

        }

        //CheckInfo Methoden
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Each call subscribes Column_Changing again, so after two calls every column change
            // runs the check twice.
            manager.dsKosimInventory.Phosphorfaellung.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // The check info is reset before every column change, including changes to columns
            // other than Bezeichnung.
            Check.checkInfo.Init();
            if (e.Column.ColumnName == "Bezeichnung")
            {
                // ColumnChanging fires before the new value is stored, so e.Row still holds the
                // old name while the proposed name is checked for uniqueness against the table.
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            }
        }

        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.PhosphorfaellungRow row in manager.dsMerge.Phosphorfaellung.Rows)
            {
                int newPhosphorfaellungID = Phosphorfaellung.GetID(ref manager, row.Bezeichnung);

                // An id already present in the main system is a conflict: the merge row then gets
                // a free id and a name adjusted by CheckAndSetBezeichnung_Merge. Rows whose id is
                // not present keep both their id and their name. Changing fields inside this loop
                // is fine because no row is added or removed.
                if (KosimSystem.Exists(ref manager, row.id) == true)
                {
                    //Es besteht eine ID-Konflikt
                    newPhosphorfaellungID = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, newPhosphorfaellungID);
                    row.id = newPhosphorfaellungID;
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PHOSPHORFAELLUNG, true);
                }
            }
        }

        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
        }
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Follows a plant id change during a merge by rewriting the plant reference of every
            // merge row that points to the old id.
            foreach (KosimInventory.PhosphorfaellungRow row in myInventoryManager.dsMerge.Phosphorfaellung.Rows)
            {
                if (row.IDKlaeranlage == idOld)
                    row.IDKlaeranlage = idNew;

            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Copies every merge row, id included, into the main table, so its ids must already be
            // free there; CheckAndSet_Merge is what reassigns conflicting ones. For each copied
            // row, the KosimSystem and KosimSystemScreen entries with that id are then pulled over
            // as well.
            foreach (KosimInventory.PhosphorfaellungRow row_merge in manager.dsMerge.Phosphorfaellung.Rows)
            {
                KosimInventory.PhosphorfaellungRow newRow = manager.dsKosimInventory.Phosphorfaellung.NewPhosphorfaellungRow();
                newRow.ItemArray = row_merge.ItemArray;
                manager.dsKosimInventory.Phosphorfaellung.AddPhosphorfaellungRow(newRow);

                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
            }
        }
    }
}
