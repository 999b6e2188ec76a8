using System;
using System.Data;
using System.Linq;
using System.Text;
using Evdania.IO;
using System.Windows.Forms;
using System.Xml;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse StoffparameterSBW kapselt die Funktionen zum Verwalten der Stoffparameter von Sonderbauwerken.
    /// </summary>
    public class StoffparameterSBW : KosimObjekt
    {
        /// <summary>
        /// Konstruktor StoffparameterSBW(). Klassenkonstruktor, der eine neue Instanz dieser Klasse initialisiert.
        /// </summary>
        public StoffparameterSBW()
        {
        }

        /// <summary>
        /// RowInit(row): Statischer Konstruktor, der die DataRow Parameter mit initialwerten belegt.
        /// </summary>
        /// <param name="row"> KosimInventory.StoffparameterSBWRow; Zeile, die initialisiert wird</param>
        private static void RowInit(ref KosimInventory.StoffparameterSBWRow row)
        {
            row.id = 0;
            row.typk = 0;
            row.IDObjekt = 0;
        }

        /// <summary>
        /// Exist(manager, id): Prüft, ob der Stoffparametersatz des Sonderbauwerkes
        ///                     mit der ID id vorhanden ist.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        /// <param name="id"> int; ID des Stoffparametersatzes </param> 
        /// <returns>boolean; true, wenn Stoffparametersatz des Sonderbauwerkes vorhanden ist,
        ///                   sonst false.</returns>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Counts current rows of the StoffparameterSBW table with this id, but only in the
            // main inventory and not in the merge data set.
            var items = from c in manager.dsKosimInventory.StoffparameterSBW
                        where c.id == id
                        select c;
            // Returns true as soon as at least one row matches. Duplicate ids are not rejected
            // here; they only show up as a count above one.
            if (items.Count<KosimInventory.StoffparameterSBWRow>() > 0) { return true; }
            return false;
        }

        /// <summary>
        /// Create(manager, idBauwerk, typ, ot): Gibt eine neue ID zurück und erstellt einen neuen Eintrag in der StoffparameterSBW-Tabelle.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        /// <param name="idBauwerk"> int; ID (IDBauwerksdaten) des Sonderbauwerkes,
        ///                               für das der Satz von Stoffparametern erstellt wird </param> 
        /// <param name="typ"> TypStoffparameterSonderbauwerkKind; Typ des Stoffparametersatzes
        ///                                                        für das Sonderbauwerk </param> 
        /// <param name="ot"> Objekttyp; STOFFPARAMETERSONDERBAUWERK, wird an KosimSystem.Create übergeben </param> 
        /// <returns>integer; neue ID, die der Stoffparametersatz des Sonderbauwerkes zugewiesen kriegt.</returns>
        public static int Create(ref InventoryManager manager, int idBauwerk, TypStoffparameterSonderbauwerkKind typ, KosimObjekt.Objekttyp ot = Objekttyp.NICHT_DEFINIERT)
        {
            int id = 0;
            // The id is handed out by KosimSystem.Create under the object type
            // STOFFPARAMETERSONDERBAUWERK, so the parameter ot is never used in this method. The
            // set id therefore comes from the same id space as the objects that KosimSystem
            // manages.
            KosimSystem.Create(ref manager, Objekttyp.STOFFPARAMETERSONDERBAUWERK, out id);
            KosimInventory.StoffparameterSBWRow row = manager.dsKosimInventory.StoffparameterSBW.NewStoffparameterSBWRow();
            StoffparameterSBW.RowInit(ref row);
            row.id = id;
            row.typk = (int) typ;
            // IDObjekt holds the structure id (IDBauwerksdaten), not another parameter set id. The
            // merge code later remaps this field.
            row.IDObjekt = idBauwerk;
            // The set row has to be in the table before the element rows are added, because each
            // element refers to this id through IDStoffparameterSonderbauwerk.
            manager.dsKosimInventory.StoffparameterSBW.Rows.Add(row);

            // für jede Stoffgröße wird ein Wert festgelegt
            foreach (KosimInventory.StoffgroessenRow sg in manager.dsKosimInventory.Stoffgroessen.Rows)
            {
                // Adds exactly one value row per existing substance. With 5 substances in
                // Stoffgroessen this gives 5 element rows, all with Wert 0.0. The call passes
                // sg.id as an int but still resolves to the two-argument default overload
                // Create(manager, id, idStoffgroesse, Wert = 0.0). If the table is empty, the set
                // has no values at all.
                Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Create(ref manager, id, sg.id);
            }
            return id;
        }

        /// <summary>
        /// Create( manager, idBauwerk, idStoffgroesse, typ, Absetzwirkung ): Gibt eine neue ID zurück und erstellt einen neuen Eintrag in der StoffparameterSBW-Tabelle.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        /// <param name="idBauwerk"> int; ID (IDBauwerksdaten) des Sonderbauwerkes,
        ///                               für das der Satz von Stoffparametern erstellt wird </param> 
        /// <param name="idStoffgroesse"> int; Id der Stoffgruppe, für die der Satz von Stoffparametern erstellt wird. </param>
        /// <param name="typ"> TypStoffparameterSonderbauwerkKind; Typ des Stoffparametersatzes
        ///                                                        für das Sonderbauwerk </param> 
        /// <param name="Absetzwirkung"> double; Wert für die Stoffgruppe </param> 
        /// <returns>integer; neue ID, die der Stoffparametersatz des Sonderbauwerkes zugewiesen kriegt.</returns>
        public static int Create(ref InventoryManager manager, int idBauwerk, int idStoffgroesse, TypStoffparameterSonderbauwerkKind typ, double Absetzwirkung = 0.0)
        {
            int id = 0;
            // Unlike the first overload, this one creates only a single value row, for the given
            // substance and carrying Absetzwirkung. Values for any other substances have to be
            // added by the caller.
            KosimSystem.Create(ref manager, Objekttyp.STOFFPARAMETERSONDERBAUWERK, out id);
            KosimInventory.StoffparameterSBWRow row = manager.dsKosimInventory.StoffparameterSBW.NewStoffparameterSBWRow();
            StoffparameterSBW.RowInit(ref row);
            row.id = id;
            row.typk = (int) typ;
            row.IDObjekt = idBauwerk;
            manager.dsKosimInventory.StoffparameterSBW.AddStoffparameterSBWRow(row);
            Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Create(ref manager, id, idStoffgroesse, Absetzwirkung);
            return id;
        }

        /// <summary>
        /// Delete(manager): Löscht alle Stoffparametersätze, die von Sonderbauwerken verwendet werden.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        public static void Delete(ref InventoryManager manager)
        {
            // KosimSystem.Delete is called for each row while this table is being enumerated. If a
            // cascade on that call removes rows from this same table, the enumeration can be
            // invalidated.
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsKosimInventory.StoffparameterSBW.Rows)
            {
                // das eigentliche Löschen für u.a. Einträge in der Tabelle Objekt wird vorbereitet,
                // dank Cascade Delete werden unter den gewünschten Voraussetzungen die anderen Werte in den 
                // abhängigen Tabellen automatisch gelöscht.
                Evdania.Kosim.Data.Inventory.KosimSystem.Delete(ref manager, row.id);
            }
            // Die Tabelle wird einmal aufgeräumt in jedem Fall
            manager.dsKosimInventory.StoffparameterSBW.Clear();
            // und noch die Tabelle mit den Stoffparameterwerten zu den Sonderbauwerken, weil 
            // man dort das Cascade Delete nicht setzen konnte.
            Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Delete(ref manager);
        }

        /// <summary>
        /// Delete( manager, IDStoffgroesse ): Löscht alle Sätze von Stoffparametern, die von Sonderbauwerken verwendet werden, die zu einer bestimmten Stoffgruppe gehören
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        /// <param name="IDStoffgroesse"> int; Id der Stoffgruppe </param>
        public static void Delete(ref InventoryManager manager, int IDStoffgroesse)
        {
            // Removes only the value rows of this substance. The set rows themselves stay, so sets
            // can remain that have no value left for it.
            StoffparameterSBWElement.Delete( ref manager, IDStoffgroesse, true);
        }

        /// <summary>
        /// Delete( manager, IDBauwerk, typ ): Löscht alle Sätze von Stoffparametern eines bestimmten Typs, die zu einem bestimmten Sonderbauwerk gehören
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        /// <param name="IDBauwerk"> int; Id des Sonderbauwerkes </param>
        /// <param name="typ"> TypStoffparameterSonderbauwerkKind; Typ des Stoffparametersatzes </param>
        public static void Delete(ref InventoryManager manager, int IDBauwerk, TypStoffparameterSonderbauwerkKind typ)
        {
            // Builds the filter from integer text only, so no quoting is needed. For example,
            // structure 17 and type 2 give the filter "IDObjekt= 17 AND typk=2".
            string sFilter = "IDObjekt= " + IDBauwerk.ToString() + " AND typk=" + ((int) typ).ToString();
            string sSort = "";
            DataView dv = new DataView(manager.dsKosimInventory.StoffparameterSBW, sFilter, sSort, DataViewRowState.CurrentRows);
            // Always takes element 0, because deleting a row removes it from the view and shifts
            // the remaining rows down. The loop ends once the view is empty, including the case
            // where nothing matched from the start.
            while (dv.Count > 0)
            {
                int idSBW = (int)dv[0]["id"];
                // die Werte löschen:
                Evdania.Kosim.Data.Inventory.StoffparameterSBWElement.Delete(ref manager, idSBW, false);
                // Cascade Delete erledigt den Rest,
                Evdania.Kosim.Data.Inventory.KosimSystem.Delete(ref manager, idSBW);
                // Marks the set row as deleted. If KosimSystem.Delete has already cascaded to this
                // row, the view may already have dropped it, and index 0 can then refer to the
                // next match.
                dv.Delete(0);
            }
        }

        /// <summary>
        /// GetIDByIDObjekt(manager, IDBauwerk, typ): Sucht den Datensatz in der StoffparameterSBW-Tabelle,
        ///                                           der zum Sonderbauwerk mit der ID IDBauwerk gehört,
        ///                                           und gibt seinen Primärschlüssel zurück.
        ///                                           Wenn es keinen Datensatz gibt, wird 0 zurückgegeben.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory</param>
        /// <param name="IDBauwerk"> int; ID des Sonderbauwerkes </param> 
        /// <param name="typ"> TypStoffparameterSonderbauwerkKind; Typ des Stoffparametersatzes
        ///                                                        für das Sonderbauwerk </param> 
        /// <returns>int; Primärschlüssel</returns>
        public static int GetIDByIDObjekt(ref InventoryManager manager, int IDBauwerk, TypStoffparameterSonderbauwerkKind typ)
        {
            var items = from element in manager.dsKosimInventory.StoffparameterSBW
                        where element.IDObjekt == IDBauwerk &&
                          element.typk == (int)typ
                        select new { id = element.id };
            // If several sets share the same structure and type, only the first one found is
            // returned. 0 stands for "not found", which relies on 0 never being handed out as an
            // id.
            if (items.LongCount<object>() > 0)
            {
                return items.First().id;
            }
            else
            {
                return 0; // NULL
            }
        }

        /// <summary>
        /// Get(manager,id): Sucht den Datensatz in der StoffparameterSBW-Tabelle,
        ///                 der zum Stoffparametersatz mit der ID id gehört,
        ///                 und gibt die Zeile der Datentabelle zurück.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="id"> int; ID des Stoffparametersatzes eines Sonderbauwerkes </param>  
        /// <returns>DataRow; Zeile der StoffparameterSBW-Tabelle.</returns>
        public static KosimInventory.StoffparameterSBWRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsKosimInventory.StoffparameterSBW.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            // Returns null, not 0, when nothing is found. This is a linear scan over all rows,
            // including rows in the deleted state.
            return null;
        }

        /// <summary>
        /// GetByIDObjekt(manager, IDObjekt, typ): Sucht den Datensatz in der StoffparameterSBW-Tabelle,
        ///                 der zum Sonderbauwerk mit der ID IDObjekt gehört, und gibt die Zeile der Datentabelle zurück.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory</param> 
        /// <param name="IDObjekt">int; ID des Sonderbauwerkes </param>   
        /// <param name="typ"> TypStoffparameterSonderbauwerkKind; Typ des Stoffparametersatzes
        ///                                                        für das Sonderbauwerk </param> 
        /// <returns>DataRow; Zeile der StoffparameterSBW-Tabelle.</returns>
        public static KosimInventory.StoffparameterSBWRow GetByIDObjekt(ref InventoryManager manager, int IDObjekt, TypStoffparameterSonderbauwerkKind typ)
        {
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsKosimInventory.StoffparameterSBW.Rows)
            {
                // Same match as GetIDByIDObjekt, but it returns the row itself. The first match
                // wins.
                if (row.IDObjekt == IDObjekt && row.typk == (int)typ)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// IsUnique(manager, bezeichnung): Prüft, ob es einen Stoffparametersatz für Sonderbauwerke mit der Bezeichnung bezeichnung gibt.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory</param> 
        /// <param name="bezeichnung"> string; Bezeichnung des Stoffparametersatzes für Sonderbauwerke</param> 
        /// <returns>bool; false, wenn der Name in der Datenbank schon vorkommt, sonst true.</returns>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The filter has already narrowed the view to matching names. Find then searches for
            // the name as given and uncorrected, against the sort key Bezeichnung. If the
            // correction changes the string, Find can miss a row that the filter did match.
            string sFilter = "Bezeichnung = '" + KosimObjekt.CorrectFindStringName(bezeichnung) + "'";
            string sort = "Bezeichnung ASC";
            DataView dv = new DataView(manager.dsKosimInventory.StoffparameterSBW, sFilter, sort, DataViewRowState.CurrentRows);
            // Find needs the view to be sorted by the key it searches, which is why the sort is
            // set to Bezeichnung ASC.
            int index = dv.Find(bezeichnung);
            // wenn ein Datensatz gefunden wurde, dann kommt der name schon vor
            if (index != -1)
            {
                return false;
            }
            return true;
        }

        #region Read/Write

        /// <summary>
        /// Read( manager, csv ): Liest die Daten der Sonderbauwerke aus der csv-Datei im Kontext des Inventory ein.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="csv"> Evdania.IO.CSVReader; Textdateileser</param>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.StoffparameterSBWRow row;
            // In merge mode, everything that is read goes into dsMerge, so that ids can be checked
            // and remapped before anything reaches the main inventory.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffparameterSBW.NewStoffparameterSBWRow();
            }
            else
            {
                row = manager.dsMerge.StoffparameterSBW.NewStoffparameterSBWRow();
            }
            RowInit(ref row);

            // csv lesen
            row.id = csv.ReadInt32();
            row.typk = csv.ReadInt32();
            row.IDObjekt = csv.ReadInt32();

            // die Werte einlesen.
            Int32 iCount = csv.ReadInt32();
            for (Int32 i = 0; i < iCount; i++)
            {
                // The value rows are read and added before their set row. This works for plain
                // tables, but it would fail under an enforced foreign key to this table.
                StoffparameterSBWElement.Read(ref manager, ref csv, row.id);
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffparameterSBW.AddStoffparameterSBWRow(row);
            }
            else
            {
                manager.dsMerge.StoffparameterSBW.AddStoffparameterSBWRow(row);
            }
        }

        /// <summary>
        /// Write( manager, csv, withHeader ): Schreibt die Daten der Sonderbauwerke in im Kontext des Inventory in die csv-Datei.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="csv"> ref Evdania.IO.CSVWriter; Textdateischreiber </param>
        /// <param name="withHeader"> boolean; wenn true, dann wird der Header geschrieben, sonst nicht </param>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                // Both header lines are written before any data rows. The element header ends the
                // line, and the set header does not.
                WriteHeader(ref manager, ref csv);
                StoffparameterSBWElement.WriteHeader(ref manager, ref csv);
            }
            // Every record starts with this resource string, so a reader can use it to pick the
            // right table when it reads the record back.
            string csvKennungObjekt = manager.rm.GetString("CSVKennungStoffparameterSonderbauwerk");
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsKosimInventory.StoffparameterSBW.Rows)
            {
                // mit der Kennung beginnen.
                csv.WriteString(csvKennungObjekt);

                // dann die Parameter aufschreiben.
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.typk);
                csv.WriteInt32(row.IDObjekt);

                // und Sub-Werte.
                StoffparameterSBWElement.Write(ref manager, ref csv, withHeader, row.id);
            }
        }

        /// <summary>
        /// WriteHeader(manager, csv): Schreibt einen ersten Header in die csv-Datei. Das GESIM - Pflichtheader
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="csv"> ref Evdania.IO.CSVWriter; Textdateischreiber </param>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.StoffparameterSBWRow row = manager.dsKosimInventory.StoffparameterSBW.NewStoffparameterSBWRow();
            RowInit(ref row);
            csv.WriteString("HEADER_StoffparameterSonderbauwerk");
            // The type suffix comes from the initialised row. For example, the id column gives
            // "<resource text>_Int32".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("typ") + "_" + row.typk.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDObjekt") + "_" + row.IDObjekt.GetTypeCode().ToString());
        }

        /// <summary>
        /// Read(manager, bin): Liest die Daten der Sonderbauwerke aus der bin-Datei im Kontext des Inventory ein.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="bin"> ref System.IO.BinaryReader; Binärdateileser</param>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin)
        {
            KosimInventory.StoffparameterSBWRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffparameterSBW.NewStoffparameterSBWRow();
            }
            else
            {
                row = manager.dsMerge.StoffparameterSBW.NewStoffparameterSBWRow();
            }
            RowInit(ref row);

            // bin lesen
            row.id = bin.ReadInt32();
            row.typk = bin.ReadInt32();
            row.IDObjekt = bin.ReadInt32();

            // die Werte einlesen.
            Int32 iCount = bin.ReadInt32();
            for (Int32 i = 0; i < iCount; i++)
            {
                StoffparameterSBWElement.Read(ref manager, ref bin, row.id);
            }

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffparameterSBW.AddStoffparameterSBWRow(row);
            }
            else
            {
                manager.dsMerge.StoffparameterSBW.AddStoffparameterSBWRow(row);
            }
        }

        /// <summary>
        /// Write(manager, bin): Schreibt die Daten der Sonderbauwerke in im Kontext des Inventory in die bin-Datei.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="bin"> Evdania.IO.BINWriter; Binärdateischreiber </param>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsKosimInventory.StoffparameterSBW.Rows)
            {
                // 120 is the record tag for this table in the binary stream. Readers depend on
                // this value, so it must not change.
                bin.Write(120);
                bin.Write(row.id);
                bin.Write(row.typk);
                bin.Write(row.IDObjekt);

                // und Sub-Werte.
                StoffparameterSBWElement.Write(ref manager, ref bin, row.id);
            }
        }

        /// <summary>
        /// Read( manager, tr): Liest die Daten des Sonderbauwerkes aus der xml-Datei im Kontext des Inventory ein.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="tr"> ref System.Xml.XmlTextReader; XmlReader </param>
        public static void Read(ref InventoryManager manager, ref  System.Xml.XmlTextReader tr)
        {
            KosimInventory.StoffparameterSBWRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffparameterSBW.NewStoffparameterSBWRow();
            }
            else
            {
                row = manager.dsMerge.StoffparameterSBW.NewStoffparameterSBWRow();
            }
            RowInit(ref row);
            // id and typ are read from attributes on the start element. IDObjekt and the values
            // are read from child elements.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.typk = XMLHelper.getAttributeInt32(tr, "typ");
            // Reads until the matching end tag. The row is added only when that tag is reached, so
            // a truncated file adds no row at all.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:

                        if (tr.Name.CompareTo("IDObjekt") == 0)
                        {
                            row.IDObjekt = XMLHelper.getElementInt32(tr);
                        }
                        else if (tr.Name.CompareTo("Param") == 0)
                        {
                            // The Param values are read with row.id from the attribute. This is
                            // why the attributes have to be read before the loop.
                            StoffparameterSBWElement.Read(ref manager, ref tr, row.id);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("StoffparameterSonderbauwerk") == 0)
                        {
                            if (!manager.Merge)
                            {
                                manager.dsKosimInventory.StoffparameterSBW.AddStoffparameterSBWRow(row);
                            }
                            else
                            {
                                manager.dsMerge.StoffparameterSBW.AddStoffparameterSBWRow(row);
                            }
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Write(manager, tw): Schreibt die Daten der Sonderbauwerke in im Kontext des Inventory in die xml-Datei.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="tw"> ref System.Xml.XmlTextWriter; Xml-dateischreiber </param>
        public static void Write( ref InventoryManager manager, ref System.Xml.XmlTextWriter tw )
        {
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsKosimInventory.StoffparameterSBW.Rows)
            {
                // The element names written here have to match the ones the Read loop above
                // expects: StoffparameterSonderbauwerk, IDObjekt and Param.
                tw.WriteStartElement("StoffparameterSonderbauwerk");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("typ", row.typk.ToString());
                tw.WriteElementString("IDObjekt", row.IDObjekt.ToString());
                StoffparameterSBWElement.Write(ref manager, ref tw, row.id);
                tw.WriteEndElement();
            }
        }

        #endregion

        #region Merge

        /// <summary>
        /// RefreshBindingForMerge(manager, idObject): Stellt die Verknüpfungen wieder her.
        /// </summary>
        /// <param name="myInventoryManager"> ref InventoryManager; Inventory </param> 
        /// <param name="idObject"> int; Identifier des Stoffparametersatzes</param> 
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // The id is quoted as a string in the filter, so DataTable.Select compares it through
            // a conversion. Rows whose ids are given as plain numbers still match.
            string Objektselector = "id = " + "'" + idObject.ToString() + "'";
            DataRow[] rows = myInventoryManager.dsKosimInventory.StoffparameterSBW.Select(Objektselector);
            foreach (KosimInventory.StoffparameterSBWRow row in rows)
            {
                // IDObjekt = IDBauwerksdaten, im Merge anzupassen.
                row.IDObjekt = myInventoryManager.CheckAndSetBinding(row.IDObjekt);
            }
        }

        /// <summary>
        /// CheckAndSet_Merge(manager): Hier wird geprüft, ob
        ///                    der Primärschlüssel in der Datenbank vorhanden ist.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsMerge.StoffparameterSBW.Rows)
            {
                // Any imported id that already exists in the inventory is given a free id. All
                // references to it are updated first, then the row's own id.
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    // This has to run before row.id is changed, because UpdateRefereces_Merge
                    // looks for the old value.
                    UpdateRefereces_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                }
            }
        }

        /// <summary>
        /// UpdateRefereces_Merge(manager, idOld, idNew): Hier wird die Objektreferenz der anderen abhängigen Tabellen angepasst.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            StoffparameterSBWElement.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// UpdateID_Merge(myInventoryManager, idOld, idNew): Alle von der alten ID abhängige Sub-Tabellen wird 
        ///                                               hier die neue ID gesetzt.
        /// </summary>
        /// <param name="myInventoryManager"> ref InventoryManager; Inventory </param>  
        /// <param name="idOld"> int; Alte ID </param> 
        /// <param name="idNew"> int; Neue ID </param>  
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (DataRow row in myInventoryManager.dsMerge.StoffparameterSBW.Rows)
            {
                // The new id is applied to IDObjekt, meaning the structure reference, and not to
                // the id of the set itself.
                if (((KosimInventory.StoffparameterSBWRow)row).IDObjekt == idOld)
                {
                    ((KosimInventory.StoffparameterSBWRow)row).IDObjekt = idNew;
                }
            }
        }

        /// <summary>
        /// ReadMergeInInventory(): Liest die neuen Werte aus der Mergetabelle.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.StoffparameterSBWRow row in manager.dsMerge.StoffparameterSBW.Rows)
            {
                KosimInventory.StoffparameterSBWRow newRow = manager.dsKosimInventory.StoffparameterSBW.NewStoffparameterSBWRow();
                // Copies all columns by position. This relies on both data sets having the same
                // column layout.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.StoffparameterSBW.AddStoffparameterSBWRow(newRow);
                // For each set, its value rows and its system entry are copied by the new id, so
                // the set row has to be added before they are.
                StoffparameterSBWElement.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion
    }
}
