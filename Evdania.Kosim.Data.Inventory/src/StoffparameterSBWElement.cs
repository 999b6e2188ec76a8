using System;
using System.Data;
using Evdania.IO;
using System.Xml;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse StoffparameterSBWElement kapselt die Funktionen zum Verwalten der Werte für Satz von Stoffparametern der Sonderbauwerken.
    /// </summary>
    public class StoffparameterSBWElement : KosimObjekt
    {
        /// <summary>
        /// Konstruktor StoffparameterSBWElement(). Klassenkonstruktor, der eine neue Instanz dieser Klasse initialisiert.
        /// </summary>
        public StoffparameterSBWElement() 
        {
        }

        /// <summary>
        /// RowInit(row): Konstruktor, der die DataRow Parameter mit initialwerten belegt.
        /// </summary>
        /// <param name="row"> KosimInventory.StoffparameterSBWElementRow; Zeile, die initialisiert wird</param>
        private static void RowInit( ref KosimInventory.StoffparameterSBWElementRow row)
        {
            // Every field starts at 0 or 0.0, so any field a caller does not set keeps these
            // values.
            row.IDStoffparameterSonderbauwerk = 0;
            row.Wert = 0.0;
            row.idStoffgroesse = 0;
        }

        /// <summary>
        /// Create(...): Gibt eine neue ID zurück und erstellt einen neuen Eintrag in der StoffparameterSBWElement-Tabelle.
        /// </summary>
        /// <param name="manager"> InventoryManager; Inventory </param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        /// <returns>integer; 0 weil kein neu zu vergebender Schlüssel bei der Tabelle gebraucht wird.</returns>
        public static int Create(ref InventoryManager manager, int IDStoffparameterSBW)
        {
            KosimInventory.StoffparameterSBWElementRow row = manager.dsKosimInventory.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            RowInit(ref row);
            row.IDStoffparameterSonderbauwerk = IDStoffparameterSBW;
            manager.dsKosimInventory.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            // Returns 0 because element rows have no key of their own. They are identified by set
            // id and substance id.
            return 0;
        }

        /// <summary>
        /// Create(...): Gibt eine neue ID zurück und erstellt einen neuen Eintrag in der StoffparameterSBWElement-Tabelle.
        /// </summary>
        /// <param name="manager"> InventoryManager; Inventory </param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        /// <param name="IDStoffgroesse"> int; ID der Stoffgruppe.</param> 
        /// <param name="Wert"> double; Absetzwirkung.</param> 
        /// <returns>integer; 0 weil kein neu zu vergebender Schlüssel bei der Tabelle gebraucht wird.</returns>
        public static int Create(ref InventoryManager manager, int IDStoffparameterSBW, int IDStoffgroesse, double Wert = 0.0)
        {
            KosimInventory.StoffparameterSBWElementRow row = manager.dsKosimInventory.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            RowInit(ref row);
            // The substance id stays 0 in the single-argument overload. Only this overload assigns
            // a real substance.
            row.IDStoffparameterSonderbauwerk = IDStoffparameterSBW;
            row.idStoffgroesse = IDStoffgroesse;
            row.Wert = Wert;
            manager.dsKosimInventory.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            return 0;
        }

        /// <summary>
        /// Delete( manager, id, bDeleteByStoffgroesse ): Löscht alle Sätze von Werten eines Stoffparametersatzes eines Sonderbauwerkes, 
        ///                       dabei muss noch angegeben werden,
        ///                       ob die ID, mit der gesucht werden soll, ein Fremdschlüssel für die ID der Stoffgroesse ist
        ///                       oder für den Satz von Stoffparametern eines Sonderbauwerkes.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        /// <param name="id"> int; ID, die gesucht wird, entweder Fremdschlüssel von Stoffgröße oder von Stoffparametersatz </param>  
        /// <param name="bDeleteByStoffgroesse">boolen; wenn true, dann ID ist der Fremdschlüssel von Stoffgröße
        ///                                                          sonst ist der id der Fremdschlüssel vom Stoffparametersatz eines Sonderbauwerkes.</param>
        public static void Delete(ref InventoryManager manager, int id, bool bDeleteByStoffgroesse)
        {
            string sFilter;
            string sSort;
            if (bDeleteByStoffgroesse)
            {
                sFilter = "idStoffgroesse = " + id.ToString();
                sSort = "idStoffgroesse";
            }
            else
            {
                sFilter = "IDStoffparameterSonderbauwerk = " + id.ToString();
                sSort = "IDStoffparameterSonderbauwerk";
            }
            DataView dv = new DataView(manager.dsKosimInventory.StoffparameterSBWElement, sFilter, sSort, DataViewRowState.CurrentRows);
            // Always deletes element 0, because the view shrinks with every deletion. An empty
            // view simply ends the loop.
            while(dv.Count > 0)
            {
                dv.Delete(0);
            }
        }

        /// <summary>
        /// Delete(manager): Löscht alle Werte der verwendeten Sätze von Stoffparameters der Sonderbauwerke.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param>
        public static void Delete(ref InventoryManager manager)
        {
            // Clears every value row without checking which set it belongs to.
            manager.dsKosimInventory.StoffparameterSBWElement.Clear();
        }

        /// <summary>
        /// Update(manager, IDStoffparameterSBW, IDStoffgroesse, Wert): Aktualisiert den abgesetzten Anteil des Stoffes  in der Tabelle Stoffparametersonderbauwerke.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="IDStoffparameterSBW"> int; ID (StoffparameterSonderbauwerke.id) für 
        ///                                          für den der Anteil des Stoffes  aktualisiert wird</param>
        /// <param name="IDStoffgroesse"> int; ID (Stoffgruppen.id) des Stoffes, dessen Anteil aktualisiert wird.</param>
        /// <param name="Wert">int; neuer Anteil</param>
        public static void Update(ref InventoryManager manager, int IDStoffparameterSBW, int IDStoffgroesse, int Wert)
        {
            string sFilter = "IDStoffparameterSonderbauwerk = " + IDStoffparameterSBW.ToString() +
                             " AND idStoffgroesse = " + IDStoffgroesse.ToString();
            string sSort = "IDStoffparameterSonderbauwerk, idStoffgroesse";
            DataView dv = new DataView(manager.dsKosimInventory.StoffparameterSBWElement, sFilter, sSort, DataViewRowState.CurrentRows);
            // If there is no matching row, the update is skipped silently. If there are several,
            // only the first one in sort order is changed.
            if (dv.Count > 0)
            {
                // Wert is an int parameter here, but the column takes doubles. A value of 3, for
                // example, is stored as 3.0.
                dv[0]["Wert"] = Wert;
            }
        }
        
        #region Read/Write

        /// <summary>
        /// Read( manager, csv, IDStoffparameterSBW ): Liest die Daten der Werte für die einzelnen Stoffe in den Sätzen der Stoffparameter aus der csv-Datei im Kontext des Inventory ein.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="csv"> ref Evdania.IO.CSVReader; Textdateileser</param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        public static void Read(ref InventoryManager manager, ref CSVReader csv, int IDStoffparameterSBW)
        {
            KosimInventory.StoffparameterSBWElementRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            }
            else
            {
                row = manager.dsMerge.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            }
            RowInit(ref row);
            // The set id comes from the caller. Only the substance id and the value are read from
            // the file.
            row.IDStoffparameterSonderbauwerk = IDStoffparameterSBW;

            // csv lesen
            row.idStoffgroesse = csv.ReadInt32();
            row.Wert = csv.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            }
            else
            {
                manager.dsMerge.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            }
        }

        /// <summary>
        /// Write( manager, csv, withHeader, IDStoffparameterSBW ): Schreibt die Daten der Werte für die einzelnen Stoffe in den Sätzen der Stoffparameter im Kontext des Inventory in die csv-Datei.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="csv"> ref Evdania.IO.CSVWriter; Textdateischreiber </param>
        /// <param name="withHeader"> boolean; wenn true, dann wird der Header geschrieben, sonst nicht </param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader, int IDStoffparameterSBW)
        {
            string sFilter = "IDStoffparameterSonderbauwerk = " + IDStoffparameterSBW.ToString();
            // Rows are sorted by value, not by substance, so the order of the pairs can change
            // from one save to the next.
            string sSort = "IDStoffparameterSonderbauwerk, Wert";

            DataView dv = new DataView(manager.dsKosimInventory.StoffparameterSBWElement, sFilter, sSort, DataViewRowState.CurrentRows);
            // dann die Parameter aufschreiben.
            csv.WriteInt32( dv.Count );
            foreach (DataRowView drView in dv)
            {
                csv.WriteInt32((Int32)drView["idStoffgroesse"]);
                csv.WriteDouble((Double)drView["Wert"]);
            }
            csv.NextLine();
        }

        /// <summary>
        /// WriteHeader(manager, csv): Schreibt einen ersten Header in die csv-Datei. Das GESIM - Pflichtheader
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="csv"> ref Evdania.IO.CSVWriter; Textdateischreiber </param>
        internal static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.StoffparameterSBWElementRow row = manager.dsKosimInventory.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            RowInit(ref row);
            // The header names only the value column. "..." stands for the pairs that repeat.
            csv.WriteString(manager.rm.GetString("Wert") + "_" + row.Wert.GetTypeCode().ToString());
            csv.WriteString("...");
            csv.NextLine();
        }

        /// <summary>
        /// Read(manager, bin, IDStoffparameterSBW): Liest die Daten der Werte für die einzelnen Stoffe in den Sätzen der Stoffparameter aus der bin-Datei im Kontext des Inventory ein.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="bin"> ref System.IO.BinaryReader; Binärdateileser</param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, int IDStoffparameterSBW)
        {
            KosimInventory.StoffparameterSBWElementRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            }
            else
            {
                row = manager.dsMerge.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            }
            RowInit(ref row);
            row.IDStoffparameterSonderbauwerk = IDStoffparameterSBW;

            // bin lesen
            row.idStoffgroesse = bin.ReadInt32();
            row.Wert = bin.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            }
            else
            {
                manager.dsMerge.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            }
        }

        /// <summary>
        /// Write(manager, bin, IDStoffparameterSBW): Schreibt die Daten der Werte für die einzelnen Stoffe in den Sätzen der Stoffparameter im Kontext des Inventory in die bin-Datei.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="bin"> ref Evdania.IO.BINWriter; Binärdateischreiber </param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        public static void Write(ref InventoryManager manager, ref BINWriter bin, int IDStoffparameterSBW)
        {
            string sFilter = "IDStoffparameterSonderbauwerk = " + IDStoffparameterSBW.ToString();
            string sSort = "IDStoffparameterSonderbauwerk, Wert";

            DataView dv = new DataView(manager.dsKosimInventory.StoffparameterSBWElement, sFilter, sSort, DataViewRowState.CurrentRows);
            // dann die Parameter aufschreiben.
            bin.Write(dv.Count);
            foreach (DataRowView drView in dv)
            {
                bin.Write((Int32)drView["idStoffgroesse"]);
                // Cast to Double so that the 8-byte overload is chosen, which is what ReadDouble
                // expects.
                bin.Write((Double)drView["Wert"]);
            }
        }

        /// <summary>
        /// Read( manager, tr, IDStoffparameterSBW): Liest die Daten der Werte für die einzelnen Stoffe in den Sätzen der Stoffparameter aus der xml-Datei im Kontext des Inventory ein.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="tr"> ref System.Xml.XmlTextReader; XmlReader </param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        public static void Read(ref InventoryManager manager, ref  System.Xml.XmlTextReader tr, int IDStoffparameterSBW)
        {
            KosimInventory.StoffparameterSBWElementRow row;
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            }
            else
            {
                row = manager.dsMerge.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
            }
            RowInit(ref row);
            row.IDStoffparameterSonderbauwerk = IDStoffparameterSBW;
            // The attribute names idSG and wert_k have to match what the XML Write produces.
            row.idStoffgroesse = XMLHelper.getAttributeInt32(tr, "idSG");
            row.Wert = XMLHelper.getAttributeDouble(tr, "wert_k");

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            }
            else
            {
                manager.dsMerge.StoffparameterSBWElement.AddStoffparameterSBWElementRow(row);
            }
        }

        /// <summary>
        /// Write(manager, tw, IDStoffparameterSBW): Schreibt die Daten der Werte für die einzelnen Stoffe in den Sätzen der Stoffparameter im Kontext des Inventory in die xml-Datei.
        /// </summary>
        /// <param name="manager"> ref InventoryManager; Inventory </param> 
        /// <param name="tw"> ref System.Xml.XmlTextWriter; Xml-dateischreiber </param>
        /// <param name="IDStoffparameterSBW"> Int64; ID des Satzes der Parameter für ein Sonderbauwerk </param> 
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw, int IDStoffparameterSBW)
        {
            foreach (KosimInventory.StoffparameterSBWElementRow row in manager.dsKosimInventory.StoffparameterSBWElement.Rows)
            {
                if (IDStoffparameterSBW == row.IDStoffparameterSonderbauwerk)
                {
                    tw.WriteStartElement("Param");
                    tw.WriteAttributeString("idSG", row.idStoffgroesse.ToString());
                    // Formatted with manager.nf, so that reading the file back does not depend on
                    // the culture settings of the machine.
                    tw.WriteAttributeString("wert_k", row.Wert.ToString(manager.nf));
                    tw.WriteEndElement();
                }
            }
        }

        #endregion

        #region Merge

        /// <summary>
        /// RefreshBindingForMerge(manager): Stellt die Verknüpfungen wieder her.
        /// </summary>
        /// <param name="myInventoryManager"> ref InventoryManager; Inventory </param> 
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager)
        {
            // This runs over the main inventory's value rows and not over dsMerge. Both foreign
            // keys are translated.
            foreach (KosimInventory.StoffparameterSBWElementRow row in myInventoryManager.dsKosimInventory.StoffparameterSBWElement.Rows)
            {
                // IdStoffgroesse, im Merge anzupassen.
                row.idStoffgroesse = myInventoryManager.CheckAndSetBinding(row.idStoffgroesse);
                // IDStoffparameterSonderbauwerk, im Merge anzupassen.
                row.IDStoffparameterSonderbauwerk = myInventoryManager.CheckAndSetBinding(row.IDStoffparameterSonderbauwerk);
            }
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
            foreach (DataRow row in myInventoryManager.dsMerge.StoffparameterSBWElement.Rows)
            {
                // The same old id is checked against both foreign keys. A substance id and a set
                // id that happen to be equal would both be rewritten.
                if (((KosimInventory.StoffparameterSBWElementRow)row).idStoffgroesse == idOld)
                {
                    ((KosimInventory.StoffparameterSBWElementRow)row).idStoffgroesse = idNew;
                }
                if (((KosimInventory.StoffparameterSBWElementRow)row).IDStoffparameterSonderbauwerk == idOld)
                {
                    ((KosimInventory.StoffparameterSBWElementRow)row).IDStoffparameterSonderbauwerk = idNew;
                }
            }
        }

        /// <summary>
        /// ReadMergeInInventory(): Liest die neuen Werte aus der Mergetabelle.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager, int id)
        {
            string sFilter = "IDStoffparameterSonderbauwerk = " + id.ToString();
            // Only value rows belonging to the given set id are copied. Rows without a matching
            // set are left behind in dsMerge.
            DataRow[] rows = manager.dsMerge.StoffparameterSBWElement.Select(sFilter);
            foreach (KosimInventory.StoffparameterSBWElementRow row in rows)
            {
                KosimInventory.StoffparameterSBWElementRow newRow = manager.dsKosimInventory.StoffparameterSBWElement.NewStoffparameterSBWElementRow();
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.StoffparameterSBWElement.AddStoffparameterSBWElementRow(newRow);
            }
        }

        #endregion
    }
}
