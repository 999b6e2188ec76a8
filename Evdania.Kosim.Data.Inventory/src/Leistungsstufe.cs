/*
 * Keeps one Leistungsstufe row per pump in the inventory DataSet, plus child LeistungsstufeElement
 * rows that each hold a Leistung for one KIndex. Create takes its id from KosimSystem.Create, and
 * Delete removes the children, the Schaltstufe entries and the system entry before the parent row.
 * Each Read and Write pair for CSV, binary and XML serializes the parent fields followed by the
 * child stages sorted by KIndex. The readers put rows into dsMerge instead of dsKosimInventory
 * when manager.Merge is set. Children and parent are linked only through the id.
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
    /// Leistungsstufen einer Pumpe: ein Eintrag je Pumpe, die Leistung je Stufe (KIndex) steht in
    /// LeistungsstufeElement. Die Schaltstufen (Schaltstufe) verweisen auf den Eintrag.
    /// </summary>
    public class Leistungsstufe : KosimObjekt
    {
        public Leistungsstufe() { }

        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Any stops at the first row with the id, so duplicate ids still report true.
            return manager.dsKosimInventory.Leistungsstufe.Any(r => r.id == id);
        }

        /// <summary>
        /// Legt die Leistungsstufen der Pumpe an; gibt die ID des Eintrags zurück.
        /// </summary>
        public static int Create(ref InventoryManager manager, int idPumpe)
        {
            int id;
            // The system entry is created first so the parent row shares the id KosimSystem.Create
            // hands out. No stages are added here; callers add them with
            // LeistungsstufeElement.Create and the returned id.
            KosimSystem.Create(ref manager, Objekttyp.LEISTUNGSSTUFE, out id);
            KosimInventory.LeistungsstufeRow row = manager.dsKosimInventory.Leistungsstufe.NewLeistungsstufeRow();
            row.id = id;
            row.IDPumpe = idPumpe;
            manager.dsKosimInventory.Leistungsstufe.AddLeistungsstufeRow(row);
            return id;
        }

        /// <summary>
        /// Liefert die Leistungsstufen der Pumpe (null, wenn keine angelegt sind).
        /// </summary>
        public static KosimInventory.LeistungsstufeRow Get(ref InventoryManager manager, int idPumpe)
        {
            // The lookup is by pump id, not row id, and only the first matching row is returned.
            return manager.dsKosimInventory.Leistungsstufe.FirstOrDefault(r => r.IDPumpe == idPumpe);
        }

        /// <summary>
        /// Löscht die Leistungsstufen der Pumpe samt Stufen und Schaltstufen.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idPumpe)
        {
            // ToList copies the matches first, so rows can be removed inside the loop without
            // changing the sequence being walked.
            foreach (KosimInventory.LeistungsstufeRow row in manager.dsKosimInventory.Leistungsstufe.Where(r => r.IDPumpe == idPumpe).ToList())
            {
                // Get returns a separate list, so removing element rows from the table does not
                // disturb this loop.
                foreach (KosimInventory.LeistungsstufeElementRow e in LeistungsstufeElement.Get(manager.dsKosimInventory, row.id))
                    manager.dsKosimInventory.LeistungsstufeElement.RemoveLeistungsstufeElementRow(e);
                Schaltstufe.Delete(ref manager, row.id);
                KosimSystem.Delete(ref manager, row.id);
                // The parent row goes last, after every entry that refers to its id.
                manager.dsKosimInventory.Leistungsstufe.RemoveLeistungsstufeRow(row);
            }
        }

        #region Dateien

        /// <summary>
        /// id, IDPumpe, Anzahl der Stufen, dann KIndex/Leistung je Stufe
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The same ds must serve both NewLeistungsstufeRow and AddLeistungsstufeRow, so during
            // a merge the parent and its elements all land in dsMerge.
            KosimInventory ds = manager.Merge ? manager.dsMerge : manager.dsKosimInventory;
            KosimInventory.LeistungsstufeRow row = ds.Leistungsstufe.NewLeistungsstufeRow();
            // Reading starts at the id, so the marker cell that Write puts first on each line must
            // already have been consumed.
            row.id = csv.ReadInt32();
            row.IDPumpe = csv.ReadInt32();
            // The count gives how many KIndex/Leistung pairs follow. Example: id 7, pump 3, count
            // 2, then 0, 1.5, 1, 2.5 gives stage 0 at 1.5 and stage 1 at 2.5. A count of 0 adds no
            // elements.
            int anzahl = csv.ReadInt32();
            for (int i = 0; i < anzahl; i++)
                LeistungsstufeElement.Create(ds, row.id, csv.ReadInt32(), csv.ReadDouble());
            // The element rows were added before this parent row and are tied to it only by
            // row.id.
            ds.Leistungsstufe.AddLeistungsstufeRow(row);
        }

        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The last two header cells describe one stage pair, and "..." marks that the pair
            // repeats AnzahlStufen times.
            if (withHeader)
            {
                csv.WriteString("HEADER_Leistungsstufe");
                csv.WriteString(manager.rm.GetString("id") + "_Int32");
                csv.WriteString(manager.rm.GetString("IDPumpe") + "_Int32");
                csv.WriteString("AnzahlStufen_Int32");
                csv.WriteString(manager.rm.GetString("KIndex") + "_Int32");
                csv.WriteString(manager.rm.GetString("Leistung") + "_Double");
                csv.WriteString("...");
                csv.NextLine();
            }
            string kennung = manager.rm.GetString("CSVKennungLeistungsstufe");
            foreach (KosimInventory.LeistungsstufeRow row in manager.dsKosimInventory.Leistungsstufe.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.IDPumpe);
                List<KosimInventory.LeistungsstufeElementRow> elemente = LeistungsstufeElement.Get(manager.dsKosimInventory, row.id);
                // The count comes before the pairs so Read knows how many to consume. Each line
                // therefore has four cells plus two per stage.
                csv.WriteInt32(elemente.Count);
                foreach (KosimInventory.LeistungsstufeElementRow e in elemente)
                {
                    csv.WriteInt32(e.KIndex);
                    csv.WriteDouble(e.Leistung);
                }
                csv.NextLine();
            }
        }

        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory ds = manager.Merge ? manager.dsMerge : manager.dsKosimInventory;
            KosimInventory.LeistungsstufeRow row = ds.Leistungsstufe.NewLeistungsstufeRow();
            // The Objekttyp code that Write emits before each record must already have been read.
            row.id = bin.ReadInt32();
            row.IDPumpe = bin.ReadInt32();
            int anzahl = bin.ReadInt32();
            for (int i = 0; i < anzahl; i++)
                LeistungsstufeElement.Create(ds, row.id, bin.ReadInt32(), bin.ReadDouble());
            ds.Leistungsstufe.AddLeistungsstufeRow(row);
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.LeistungsstufeRow row in manager.dsKosimInventory.Leistungsstufe.Rows)
            {
                // Each record is the type code, id, pump id, count, then the pairs in the order
                // the binary Read expects.
                bin.Write((int)Objekttyp.LEISTUNGSSTUFE);
                bin.Write(row.id);
                bin.Write(row.IDPumpe);
                List<KosimInventory.LeistungsstufeElementRow> elemente = LeistungsstufeElement.Get(manager.dsKosimInventory, row.id);
                bin.Write(elemente.Count);
                foreach (KosimInventory.LeistungsstufeElementRow e in elemente)
                {
                    bin.Write(e.KIndex);
                    bin.Write(e.Leistung);
                }
            }
        }

        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            KosimInventory ds = manager.Merge ? manager.dsMerge : manager.dsKosimInventory;
            KosimInventory.LeistungsstufeRow row = ds.Leistungsstufe.NewLeistungsstufeRow();
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            // If no IDPumpe element appears, the row keeps pump id 0.
            row.IDPumpe = 0;
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Tag names here are literal strings, unlike Pumpe, which takes its tag
                        // names from resource strings.
                        if (tr.Name.CompareTo("IDPumpe") == 0)
                            row.IDPumpe = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Leistung") == 0)
                        {
                            // The index attribute is read while the reader still sits on the
                            // Leistung start element, before getElementDouble reads the content.
                            int index = XMLHelper.getAttributeInt32(tr, "index");
                            LeistungsstufeElement.Create(ds, row.id, index, XMLHelper.getElementDouble(tr));
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The parent row is added only at the closing Leistungsstufe element. If
                        // the stream ends before it, no parent row is added.
                        if (tr.Name.CompareTo("Leistungsstufe") == 0)
                        {
                            ds.Leistungsstufe.AddLeistungsstufeRow(row);
                            return;
                        }
                        break;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.LeistungsstufeRow row in manager.dsKosimInventory.Leistungsstufe.Rows)
            {
                tw.WriteStartElement("Leistungsstufe");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("IDPumpe", row.IDPumpe.ToString());
                foreach (KosimInventory.LeistungsstufeElementRow e in LeistungsstufeElement.Get(manager.dsKosimInventory, row.id))
                {
                    tw.WriteStartElement("Leistung");
                    tw.WriteAttributeString("index", e.KIndex.ToString());
                    // Leistung uses manager.nf, while KIndex uses the default integer ToString.
                    tw.WriteString(e.Leistung.ToString(manager.nf));
                    tw.WriteEndElement();
                }
                tw.WriteEndElement();
            }
        }

        #endregion
    }

    /// <summary>
    /// Leistung einer Stufe (KIndex) der Leistungsstufen einer Pumpe
    /// </summary>
    public class LeistungsstufeElement : KosimObjekt
    {
        public LeistungsstufeElement() { }

        public static void Create(ref InventoryManager manager, int idLeistungsstufe, int index, double leistung)
        {
            // This overload always targets dsKosimInventory, never dsMerge.
            Create(manager.dsKosimInventory, idLeistungsstufe, index, leistung);
        }

        internal static void Create(KosimInventory ds, int idLeistungsstufe, int index, double leistung)
        {
            KosimInventory.LeistungsstufeElementRow row = ds.LeistungsstufeElement.NewLeistungsstufeElementRow();
            row.IDLeistungsstufe = idLeistungsstufe;
            row.KIndex = index;
            row.Leistung = leistung;
            ds.LeistungsstufeElement.AddLeistungsstufeElementRow(row);
        }

        /// <summary>
        /// Stufen nach KIndex sortiert
        /// </summary>
        internal static List<KosimInventory.LeistungsstufeElementRow> Get(KosimInventory ds, int idLeistungsstufe)
        {
            // Sorting makes every writer emit stages in ascending KIndex whatever the insertion
            // order. Stages added as 2, 0, 1 come back as 0, 1, 2.
            return ds.LeistungsstufeElement.Where(e => e.IDLeistungsstufe == idLeistungsstufe).OrderBy(e => e.KIndex).ToList();
        }
    }
}
