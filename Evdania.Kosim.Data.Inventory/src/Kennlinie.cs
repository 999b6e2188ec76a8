/*
 * Manages the Kennlinie table of the inventory dataset and, through KennlinieElement, its X/Y
 * points, which are linked to a Kennlinie only by IDKennlinie. Creating a Kennlinie first takes an
 * id from KosimSystem, and deleting one removes its points, its system entry and its row. The CSV,
 * binary and XML readers build a row plus its points in dsMerge when manager.Merge is set,
 * otherwise in dsKosimInventory. For a merge, CheckAndSet_Merge renumbers clashing ids,
 * UpdateID_Merge redirects object references, and ReadMergeInInventory copies the merge rows and
 * points into the inventory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Kennlinien der Bauwerke (Volumen, Drossel, Überläufe, Versickerung, Steuerung …): eine
    /// Kennlinie je Bauwerk und Kennlinienart, ihre Stützstellen (X, Y) stehen in KennlinieElement.
    /// </summary>
    public class Kennlinie : KosimObjekt
    {
        public Kennlinie() { }

        /// <summary>
        /// Gives every column a value before the row is filled: type OhneTyp, no object, not
        /// user-defined. Callers overwrite the columns they know.
        /// </summary>
        private static void RowInit(ref KosimInventory.KennlinieRow row)
        {
            row.id = 0;
            row.kennlinientyp = (int)KennlinienartKind.OhneTyp;
            row.IDObjekt = 0;
            row.BenDef = false;
        }

        /// <summary>
        /// Looks only in dsKosimInventory; rows still in dsMerge are not found here.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.Kennlinie.Any(r => r.id == id);
        }

        /// <summary>
        /// Legt eine leere Kennlinie an; Bauwerk und Art setzt der Aufrufer in der Zeile.
        /// </summary>
        public static int Create(ref InventoryManager manager)
        {
            // Passes object id 0 and type Volumen, so the caller has to overwrite IDObjekt and
            // kennlinientyp in the row.
            return Create(ref manager, 0, KennlinienartKind.Volumen);
        }

        /// <summary>
        /// Legt die Kennlinie der Art für das Bauwerk an; gibt ihre ID zurück.
        /// </summary>
        public static int Create(ref InventoryManager manager, int idObjekt, KennlinienartKind kennlinienart)
        {
            int id;
            // The id is registered in KosimSystem as KENNLINIE before the row exists, so the
            // system entry and the table row share the same id.
            KosimSystem.Create(ref manager, Objekttyp.KENNLINIE, out id);
            KosimInventory.KennlinieRow row = manager.dsKosimInventory.Kennlinie.NewKennlinieRow();
            RowInit(ref row);
            row.id = id;
            row.IDObjekt = idObjekt;
            row.kennlinientyp = (int)kennlinienart;
            manager.dsKosimInventory.Kennlinie.AddKennlinieRow(row);
            return id;
        }

        /// <summary>
        /// Löscht die Kennlinie(n) der Art des Bauwerks samt Stützstellen.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idObjekt, KennlinienartKind kennlinienart)
        {
            // ToList copies the matches first, because rows are removed from the table inside the
            // loop. Every matching row is deleted, not just the first. Points go first, then the
            // system entry, then the row.
            foreach (KosimInventory.KennlinieRow row in manager.dsKosimInventory.Kennlinie.Where(r => r.IDObjekt == idObjekt && r.kennlinientyp == (int)kennlinienart).ToList())
            {
                KennlinieElement.Delete(ref manager, row.id);
                KosimSystem.Delete(ref manager, row.id);
                manager.dsKosimInventory.Kennlinie.RemoveKennlinieRow(row);
            }
        }

        public static KosimInventory.KennlinieRow Get(ref InventoryManager manager, int id)
        {
            // FirstOrDefault yields null when no row has this id.
            return manager.dsKosimInventory.Kennlinie.FirstOrDefault(r => r.id == id);
        }

        /// <summary>
        /// Kennlinie der Art des Bauwerks (null, wenn es keine gibt)
        /// </summary>
        public static KosimInventory.KennlinieRow Get(ref InventoryManager manager, int idObjekt, KennlinienartKind kennlinienart)
        {
            // If several rows match, the first in table order is returned.
            return manager.dsKosimInventory.Kennlinie.FirstOrDefault(r => r.IDObjekt == idObjekt && r.kennlinientyp == (int)kennlinienart);
        }

        /// <summary>
        /// ID der Kennlinie der Art des Bauwerks (0, wenn es keine gibt)
        /// </summary>
        public static int GetID(ref InventoryManager manager, int idObjekt, KennlinienartKind kennlinienart)
        {
            KosimInventory.KennlinieRow row = Get(ref manager, idObjekt, kennlinienart);
            return row == null ? 0 : row.id;
        }

        public static bool IsCreated(ref InventoryManager manager, int idObjekt, KennlinienartKind kennlinienart)
        {
            return Get(ref manager, idObjekt, kennlinienart) != null;
        }

        /// <summary>
        /// Größter Y-Wert der Kennlinie (0 ohne Stützstellen): die ID ist die der Kennlinie selbst
        /// oder die des Bauwerks, dessen Kennlinie der Art gemeint ist (die IDs sind systemweit eindeutig).
        /// </summary>
        public static double GetYMax(ref InventoryManager manager, int idObjekt, KennlinienartKind kennlinienart)
        {
            // Example: if 17 is the id of a Kennlinie row, its points are used directly. Otherwise
            // the Kennlinie of kind kennlinienart belonging to object 17 is looked up. If there is
            // none, id becomes 0, so only points with IDKennlinie 0 would count. Y values 1.5, 4.0
            // and 2.2 give 4.0.
            int id = Exist(ref manager, idObjekt) ? idObjekt : GetID(ref manager, idObjekt, kennlinienart);
            var y = manager.dsKosimInventory.KennlinieElement.Where(e => e.IDKennlinie == id).Select(e => e.Y).ToList();
            return y.Count == 0 ? 0.0 : y.Max();
        }

        #region Dateien

        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The points below are created in the same target dataset before the row itself is
            // added by AddRow at the end.
            KosimInventory.KennlinieRow row = manager.Merge ? manager.dsMerge.Kennlinie.NewKennlinieRow() : manager.dsKosimInventory.Kennlinie.NewKennlinieRow();
            RowInit(ref row);
            row.id = csv.ReadInt32();
            row.kennlinientyp = csv.ReadInt32();
            row.IDObjekt = csv.ReadInt32();
            row.BenDef = csv.ReadBoolean();
            // The count is followed by that many pairs. C# evaluates arguments left to right, so
            // the first ReadDouble is X and the second is Y.
            int anzahl = csv.ReadInt32();
            for (int i = 0; i < anzahl; i++)
                KennlinieElement.Create(manager.Merge ? manager.dsMerge : manager.dsKosimInventory, row.id, csv.ReadDouble(), csv.ReadDouble());
            AddRow(ref manager, row);
        }

        /// <summary>
        /// Eine Zeile je Kennlinie: Werte, Anzahl der Stützstellen, dann X/Y-Paare nach X sortiert.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);
            // Each data line starts with this resource text as a record tag.
            string kennung = manager.rm.GetString("CSVKennungKennlinie");
            foreach (KosimInventory.KennlinieRow row in manager.dsKosimInventory.Kennlinie.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.kennlinientyp);
                csv.WriteInt32(row.IDObjekt);
                csv.WriteBoolean(row.BenDef);
                // Get sorts by X, so pairs are written in ascending X whatever order they were
                // added in.
                List<KosimInventory.KennlinieElementRow> elemente = KennlinieElement.Get(manager.dsKosimInventory, row.id);
                csv.WriteInt32(elemente.Count);
                foreach (KosimInventory.KennlinieElementRow e in elemente)
                {
                    csv.WriteDouble(e.X);
                    csv.WriteDouble(e.Y);
                }
                csv.NextLine();
            }
        }

        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A throwaway initialized row, never added to the table, used only to get the column
            // types for the header.
            KosimInventory.KennlinieRow row = manager.dsKosimInventory.Kennlinie.NewKennlinieRow();
            RowInit(ref row);
            csv.WriteString("HEADER_Kennlinie");
            // Each header cell is the resource text for the column, then '_', then the type code
            // name, for example Int32 or Boolean.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("kennlinientyp") + "_" + row.kennlinientyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDObjekt") + "_" + row.IDObjekt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BenDef") + "_" + row.BenDef.GetTypeCode().ToString());
            // The repeating part of the record gets fixed names; "..." marks that X/Y pairs
            // repeat.
            csv.WriteString("AnzahlWertepaare_Int");
            csv.WriteString("X_Double");
            csv.WriteString("Y_Double");
            csv.WriteString("...");
            csv.NextLine();
        }

        /// <summary>
        /// Binary Write emits a leading Objekttyp.KENNLINIE int that this method does not read, so
        /// the stream must already be past it.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.KennlinieRow row = manager.Merge ? manager.dsMerge.Kennlinie.NewKennlinieRow() : manager.dsKosimInventory.Kennlinie.NewKennlinieRow();
            RowInit(ref row);
            row.id = bin.ReadInt32();
            row.kennlinientyp = bin.ReadInt32();
            row.IDObjekt = bin.ReadInt32();
            row.BenDef = bin.ReadBoolean();
            int anzahl = bin.ReadInt32();
            for (int i = 0; i < anzahl; i++)
                KennlinieElement.Create(manager.Merge ? manager.dsMerge : manager.dsKosimInventory, row.id, bin.ReadDouble(), bin.ReadDouble());
            AddRow(ref manager, row);
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.KennlinieRow row in manager.dsKosimInventory.Kennlinie.Rows)
            {
                // Type marker written before each record.
                bin.Write((int)Objekttyp.KENNLINIE);
                bin.Write(row.id);
                bin.Write(row.kennlinientyp);
                bin.Write(row.IDObjekt);
                bin.Write(row.BenDef);
                List<KosimInventory.KennlinieElementRow> elemente = KennlinieElement.Get(manager.dsKosimInventory, row.id);
                // The count precedes the pairs so the reader knows how many doubles follow.
                bin.Write(elemente.Count);
                foreach (KosimInventory.KennlinieElementRow e in elemente)
                {
                    bin.Write(e.X);
                    bin.Write(e.Y);
                }
            }
        }

        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory.KennlinieRow row = manager.Merge ? manager.dsMerge.Kennlinie.NewKennlinieRow() : manager.dsKosimInventory.Kennlinie.NewKennlinieRow();
            RowInit(ref row);
            // id and kennlinientyp are attributes; IDObjekt and BenDef are child elements; each
            // point is a Wert element with X and Y attributes.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.kennlinientyp = XMLHelper.getAttributeInt32(tr, "kennlinientyp");
            // Reads until the closing Kennlinie tag, and only then adds the row. If the input ends
            // first, the row is never added, but its points already have been.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("IDObjekt") == 0)
                            row.IDObjekt = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("BenDef") == 0)
                            row.BenDef = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("Wert") == 0)
                        {
                            double x = XMLHelper.getAttributeDouble(tr, "X");
                            double y = XMLHelper.getAttributeDouble(tr, "Y");
                            // Points are attached under the id read from the attribute.
                            KennlinieElement.Create(manager.Merge ? manager.dsMerge : manager.dsKosimInventory, row.id, x, y);
                        }
                        break;
                    // End tags with other names are passed over.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("Kennlinie") == 0)
                        {
                            AddRow(ref manager, row);
                            return;
                        }
                        break;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.KennlinieRow row in manager.dsKosimInventory.Kennlinie.Rows)
            {
                tw.WriteStartElement("Kennlinie");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("kennlinientyp", row.kennlinientyp.ToString());
                tw.WriteElementString("IDObjekt", row.IDObjekt.ToString());
                tw.WriteElementString("BenDef", row.BenDef.ToString());
                foreach (KosimInventory.KennlinieElementRow e in KennlinieElement.Get(manager.dsKosimInventory, row.id))
                {
                    tw.WriteStartElement("Wert");
                    // Numbers are formatted with the manager's number format.
                    tw.WriteAttributeString("X", e.X.ToString(manager.nf));
                    tw.WriteAttributeString("Y", e.Y.ToString(manager.nf));
                    tw.WriteEndElement();
                }
                // Closes the Kennlinie element opened at the start of the loop.
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Puts the row in the same dataset the readers chose when creating it.
        /// </summary>
        private static void AddRow(ref InventoryManager manager, KosimInventory.KennlinieRow row)
        {
            if (!manager.Merge)
                manager.dsKosimInventory.Kennlinie.AddKennlinieRow(row);
            else
                manager.dsMerge.Kennlinie.AddKennlinieRow(row);
        }

        #endregion

        #region Prüfung

        /// <summary>
        /// Static state shared by ReadCheck and the check methods; it holds the caption read last.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// meldung: Text der Meldung, wenn eine benutzerdefinierte Kennlinie zu wenige Stützstellen hat
        /// </summary>
        public static CheckReferenz chAnzahlStuetzstellen = new CheckReferenz();

        public static void ReadCheck(ref XmlTextReader tr)
        {
            // After the caption, only Element nodes whose typ attribute is AnzahlStuetzstellen are
            // used. The method returns at the first end tag of any name.
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0 && tr.GetAttribute("typ") == "AnzahlStuetzstellen")
                            chAnzahlStuetzstellen.GetAttribute(ref tr);
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Eine benutzerdefinierte Kennlinie (bendef) der Art braucht wenigstens zwei Stützstellen;
        /// gibt die Zahl der Fehler zurück.
        /// </summary>
        public static int CheckElementAnzahl(string objektCaption, string bezeichnung, string feldname, int idObjekt,
            Objekttyp typ, KennlinienartKind kennlinienart, ProtokollKind pK, bool bendef = true)
        {
            // Curves that are not user-defined, and calls made with no static manager, count as
            // zero errors.
            if (!bendef || InventoryManager.Manager == null)
                return 0;
            InventoryManager manager = InventoryManager.Manager;
            // With no matching Kennlinie the id is 0, so points with IDKennlinie 0 are counted.
            int id = GetID(ref manager, idObjekt, kennlinienart);
            int anzahl = manager.dsKosimInventory.KennlinieElement.Count(e => e.IDKennlinie == id);
            // The point count is compared against the AnzahlStuetzstellen rule read by ReadCheck,
            // and Compare's result is returned as is.
            return Check.Compare(objektCaption, bezeichnung, feldname, anzahl, typ, chAnzahlStuetzstellen, kennlinienart, pK);
        }

        #endregion

        #region Merge

        /// <summary>
        /// Kennlinien mit einer im Projekt vergebenen ID erhalten eine neue.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // A merge row whose id is already taken in the project gets a free id. Its points and
            // system entry are moved first, because they are found by the old id, and only then is
            // row.id replaced.
            foreach (KosimInventory.KennlinieRow row in manager.dsMerge.Kennlinie.Rows)
            {
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    KennlinieElement.UpdateID_Merge(ref manager, row.id, idNew);
                    KosimSystem.UpdateID_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                }
            }
        }

        /// <summary>
        /// Verweise auf ein Bauwerk mit neuer ID im Merge-Datensatz
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Merge Kennlinien that pointed at a renumbered object now point at its new id.
            foreach (KosimInventory.KennlinieRow row in manager.dsMerge.Kennlinie.Rows)
            {
                if (row.IDObjekt == idOld)
                    row.IDObjekt = idNew;
            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.KennlinieRow row in manager.dsMerge.Kennlinie.Rows)
            {
                KosimInventory.KennlinieRow newRow = manager.dsKosimInventory.Kennlinie.NewKennlinieRow();
                // ItemArray copies every column, including id, so the merge row's id is carried
                // over unchanged.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Kennlinie.AddKennlinieRow(newRow);
                // Points are read from dsMerge under the same id, sorted by X, and recreated in
                // the inventory.
                foreach (KosimInventory.KennlinieElementRow e in KennlinieElement.Get(manager.dsMerge, row.id))
                    KennlinieElement.Create(manager.dsKosimInventory, newRow.id, e.X, e.Y);
                // Registers the copied id in the project's system table.
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion
    }

    /// <summary>
    /// Stützstelle (X, Y) einer Kennlinie
    /// </summary>
    public class KennlinieElement : KosimObjekt
    {
        public KennlinieElement() { }

        /// <summary>
        /// This overload always writes into the project inventory, never into the merge set.
        /// </summary>
        public static void Create(ref InventoryManager manager, int idKennlinie, double x, double y)
        {
            Create(manager.dsKosimInventory, idKennlinie, x, y);
        }

        /// <summary>
        /// Taking the dataset as a parameter lets the readers target either dsMerge or
        /// dsKosimInventory. Nothing checks that the Kennlinie exists.
        /// </summary>
        internal static void Create(KosimInventory ds, int idKennlinie, double x, double y)
        {
            KosimInventory.KennlinieElementRow row = ds.KennlinieElement.NewKennlinieElementRow();
            row.IDKennlinie = idKennlinie;
            row.X = x;
            row.Y = y;
            ds.KennlinieElement.AddKennlinieElementRow(row);
        }

        /// <summary>
        /// Löscht alle Stützstellen der Kennlinie
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idKennlinie)
        {
            // Get returns a separate list, so rows can be removed while iterating it.
            foreach (KosimInventory.KennlinieElementRow row in Get(manager.dsKosimInventory, idKennlinie))
                manager.dsKosimInventory.KennlinieElement.RemoveKennlinieElementRow(row);
        }

        /// <summary>
        /// Stützstellen der Kennlinie, nach X sortiert
        /// </summary>
        internal static List<KosimInventory.KennlinieElementRow> Get(KosimInventory ds, int idKennlinie)
        {
            // Ascending X. OrderBy is stable, so points with equal X keep their table order.
            return ds.KennlinieElement.Where(e => e.IDKennlinie == idKennlinie).OrderBy(e => e.X).ToList();
        }

        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Moves the merge set's points from the old Kennlinie id to the new one.
            foreach (KosimInventory.KennlinieElementRow row in manager.dsMerge.KennlinieElement.Rows)
            {
                if (row.IDKennlinie == idOld)
                    row.IDKennlinie = idNew;
            }
        }
    }
}
