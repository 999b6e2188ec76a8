/*
 * Keeps the dry-weather pollution values in the StoffTWElement table, one row per StoffTW entry
 * and Stoffgröße, and moves them between the inventory and CSV, binary and XML files. Readers put
 * rows into the main dataset, or into the merge dataset while manager.Merge is set. Writers take
 * the rows of one entry from the main dataset and keep only those whose Stoffgröße is in the
 * static set HASHTABSTOFFE, so UpdateStoffHashSet must refresh that set before writing. The binary
 * block is padded with zero records up to the size of the set, and the binary reader drops those
 * records again. Further static members hold check limits, fill in missing elements and carry rows
 * across a merge.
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
    /// Verschmutzung des Trockenwetterabflusses je Stoffgröße: ein Element je Stoffgröße und
    /// StoffTW-Eintrag (Einzeleinleiter oder Trockenwetter-Parametersatz). Gegenstück zu
    /// StoffRWElement.
    /// </summary>
    public class StoffTWElement : KosimObjekt
    {
        public StoffTWElement() { }

        /// <summary>
        /// Ids of the current substances; the writers leave out elements of substances that no
        /// longer exist and pad the binary block to this count.
        /// </summary>
        private static HashSet<int> HASHTABSTOFFE = new HashSet<int>();

        /// <summary>
        /// Defaults for a new row: no entry, no Stoffgröße, zero pollution typed as milligrams per
        /// litre, and period 0. Create and the readers then overwrite the fields they know.
        /// </summary>
        private static void RowInit(ref KosimInventory.StoffTWElementRow row)
        {
            row.IDStoffTW = 0;
            row.idStoffgroesse = 0;
            row.Verschmutzung = 0.0;
            row.TypVerschmutzung = (int)TypVerschmutzungTrockenwetterKind.MilligrammProLiter;
            row.IDPeriode = 0;
        }

        /// <summary>
        /// Adds one row for a Stoffgröße of an entry, binds it to the constant period from
        /// Periode.GetIDKonstant and keeps the RowInit type. It does not look for an existing row
        /// with the same pair, so CheckAndSetStoffTWElements calls Get first. The return value is
        /// always 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, int IDStoffTW, int IDStoffgroesse, double verschmutzung)
        {
            KosimInventory.StoffTWElementRow row = manager.dsKosimInventory.StoffTWElement.NewStoffTWElementRow();
            RowInit(ref row);
            row.IDStoffTW = IDStoffTW;
            row.idStoffgroesse = IDStoffgroesse;
            row.Verschmutzung = verschmutzung;
            row.IDPeriode = Periode.GetIDKonstant(ref manager);
            manager.dsKosimInventory.StoffTWElement.AddStoffTWElementRow(row);
            return 0;
        }

        /// <summary>
        /// Löscht alle Elemente des StoffTW-Eintrags
        /// </summary>
        public static void Delete(ref InventoryManager manager, int IDStoffTW)
        {
            // The int id is formatted into the Select filter text. DataRow.Delete removes rows
            // that were only added and marks the other rows as deleted until the changes are
            // accepted.
            foreach (DataRow row in manager.dsKosimInventory.StoffTWElement.Select("IDStoffTW = " + IDStoffTW.ToString()))
                row.Delete();
        }

        public static void Delete(ref InventoryManager manager, int IDStoffTW, int IDStoffgroesse)
        {
            foreach (DataRow row in manager.dsKosimInventory.StoffTWElement.Select("IDStoffTW = " + IDStoffTW.ToString() + " AND idStoffgroesse = " + IDStoffgroesse.ToString()))
                row.Delete();
        }

        public static KosimInventory.StoffTWElementRow Get(ref InventoryManager manager, int IDStoffTW, int idStoffgroesse)
        {
            // Returns the first row with both ids, or null when the entry has no element for that
            // Stoffgröße; CheckAndSetStoffTWElements relies on the null.
            return manager.dsKosimInventory.StoffTWElement.FirstOrDefault(r => r.IDStoffTW == IDStoffTW && r.idStoffgroesse == idStoffgroesse);
        }

        internal static int Count(ref InventoryManager manager, int IDStoffTW)
        {
            // Counts every row of the entry, including rows whose Stoffgröße is not in
            // HASHTABSTOFFE.
            return manager.dsKosimInventory.StoffTWElement.Count(r => r.IDStoffTW == IDStoffTW);
        }

        /// <summary>
        /// Baut die Menge der gültigen Stoffgrößen neu auf; vor dem Schreiben aufrufen.
        /// </summary>
        public static void UpdateStoffHashSet(InventoryManager manager)
        {
            // Builds a new set from the ids in Stoffgroessen instead of clearing the old one.
            // Because the set is static, it holds the Stoffgrößen of the manager passed in last.
            // Until the first call it is empty, and then the writers emit no elements.
            HASHTABSTOFFE = new HashSet<int>(manager.dsKosimInventory.Stoffgroessen.Select(s => s.id));
        }

        #region CSV

        /// <summary>
        /// Liest ein Element; die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv, int IDStoffTW)
        {
            // manager.Merge picks the target table here, and the same test picks it again when the
            // row is added below.
            KosimInventory.StoffTWElementRow row = manager.Merge ? manager.dsMerge.StoffTWElement.NewStoffTWElementRow() : manager.dsKosimInventory.StoffTWElement.NewStoffTWElementRow();
            RowInit(ref row);
            row.IDStoffTW = IDStoffTW;
            // Each element is four values in the order Write(CSVWriter) uses: Stoffgröße,
            // pollution, its type and the period.
            row.idStoffgroesse = csv.ReadInt32();
            row.Verschmutzung = csv.ReadDouble();
            row.TypVerschmutzung = csv.ReadInt32();
            row.IDPeriode = csv.ReadInt32();
            if (!manager.Merge)
                manager.dsKosimInventory.StoffTWElement.AddStoffTWElementRow(row);
            else
                manager.dsMerge.StoffTWElement.AddStoffTWElementRow(row);
        }

        /// <summary>
        /// Schreibt die Elemente eines StoffTW-Eintrags in die laufende Zeile, nach Stoffgröße sortiert,
        /// und schließt die Zeile ab.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader, int IDStoffTW)
        {
            // Rows are sorted by Stoffgröße. For example, elements for Stoffgrößen 3 and 1 write
            // the four values of 1 and then the four values of 3, all on the current line.
            foreach (KosimInventory.StoffTWElementRow row in manager.dsKosimInventory.StoffTWElement.Where(r => r.IDStoffTW == IDStoffTW && HASHTABSTOFFE.Contains(r.idStoffgroesse)).OrderBy(r => r.idStoffgroesse).ToList())
            {
                csv.WriteInt32(row.idStoffgroesse);
                csv.WriteDouble(row.Verschmutzung);
                csv.WriteInt32(row.TypVerschmutzung);
                csv.WriteInt32(row.IDPeriode);
            }
            // Ends the line even when no element was written, which leaves an entry without valid
            // elements as an empty line.
            csv.NextLine();
        }

        internal static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The fresh row serves only for its types and is never added. Each header cell is the
            // localized name plus "_" and the .NET type code, for example Verschmutzung with
            // "_Double".
            KosimInventory.StoffTWElementRow row = manager.dsKosimInventory.StoffTWElement.NewStoffTWElementRow();
            RowInit(ref row);
            csv.WriteString(manager.rm.GetString("idStoffgroesse") + "_" + row.idStoffgroesse.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Verschmutzung") + "_" + row.Verschmutzung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypVerschmutzung") + "_" + row.TypVerschmutzung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDPeriode") + "_" + row.IDPeriode.GetTypeCode().ToString());
            // "..." marks the four columns before it as a group that repeats once for each
            // element.
            csv.WriteString("...");
            csv.NextLine();
        }

        #endregion

        #region BIN

        public static void Read(ref InventoryManager manager, ref BinaryReader bin, int IDStoffTW)
        {
            KosimInventory.StoffTWElementRow row = manager.Merge ? manager.dsMerge.StoffTWElement.NewStoffTWElementRow() : manager.dsKosimInventory.StoffTWElement.NewStoffTWElementRow();
            RowInit(ref row);
            row.IDStoffTW = IDStoffTW;
            // A record is int, double, int, int, in the layout Write(BINWriter) produces.
            row.idStoffgroesse = bin.ReadInt32();
            row.Verschmutzung = bin.ReadDouble();
            row.TypVerschmutzung = bin.ReadInt32();
            row.IDPeriode = bin.ReadInt32();
            // padding records (idStoffgroesse 0) only keep the block length
            if (row.idStoffgroesse == 0)
                return;
            if (!manager.Merge)
                manager.dsKosimInventory.StoffTWElement.AddStoffTWElementRow(row);
            else
                manager.dsMerge.StoffTWElement.AddStoffTWElementRow(row);
        }

        /// <summary>
        /// Schreibt genau so viele Elemente wie Stoffgrößen (der Leser liest countSG Elemente);
        /// fehlende werden mit Nullsätzen aufgefüllt.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin, int IDStoffTW)
        {
            // Example: with Stoffgrößen 1, 2 and 3 in HASHTABSTOFFE and elements only for 1 and 3,
            // the records for 1 and 3 are written and then one zero record. The block therefore
            // holds HASHTABSTOFFE.Count records.
            int count = 0;
            foreach (KosimInventory.StoffTWElementRow row in manager.dsKosimInventory.StoffTWElement.Where(r => r.IDStoffTW == IDStoffTW && HASHTABSTOFFE.Contains(r.idStoffgroesse)).OrderBy(r => r.idStoffgroesse).ToList())
            {
                // Stops when the entry has more than one row for the same Stoffgröße, so the block
                // never grows past the size of the set.
                if (count == HASHTABSTOFFE.Count)
                    break;
                count++;
                bin.Write(row.idStoffgroesse);
                bin.Write(row.Verschmutzung);
                bin.Write(row.TypVerschmutzung);
                bin.Write(row.IDPeriode);
            }
            // Zero records carry Stoffgröße 0, which Read(BinaryReader) skips.
            for (; count < HASHTABSTOFFE.Count; count++)
            {
                bin.Write(0);
                bin.Write(0.0);
                bin.Write(0);
                bin.Write(0);
            }
        }

        #endregion

        #region XML

        /// <summary>
        /// Liest ein Element StoffTWElement; der Reader steht auf dessen Anfang.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, int IDStoffTW)
        {
            KosimInventory.StoffTWElementRow row = manager.Merge ? manager.dsMerge.StoffTWElement.NewStoffTWElementRow() : manager.dsKosimInventory.StoffTWElement.NewStoffTWElementRow();
            RowInit(ref row);
            row.IDStoffTW = IDStoffTW;
            // The Stoffgröße comes from the idSG attribute. The other values are child elements,
            // and a child that is missing keeps its RowInit default.
            row.idStoffgroesse = XMLHelper.getAttributeInt32(tr, "idSG");
            // Unknown children are passed over. The row is added only at the closing
            // StoffTWElement tag, so input that ends earlier adds nothing.
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element)
                {
                    if (tr.Name.CompareTo("Verschmutzung") == 0)
                        row.Verschmutzung = XMLHelper.getElementDouble(tr);
                    else if (tr.Name.CompareTo("TypVerschmutzung") == 0)
                        row.TypVerschmutzung = XMLHelper.getElementInt32(tr);
                    else if (tr.Name.CompareTo("IDPeriode") == 0)
                        row.IDPeriode = XMLHelper.getElementInt32(tr);
                }
                else if (tr.NodeType == XmlNodeType.EndElement && tr.Name.CompareTo("StoffTWElement") == 0)
                {
                    if (!manager.Merge)
                        manager.dsKosimInventory.StoffTWElement.AddStoffTWElementRow(row);
                    else
                        manager.dsMerge.StoffTWElement.AddStoffTWElementRow(row);
                    return;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, int IDStoffTW)
        {
            // Unlike the CSV and binary writers, this writes rows in table order, one
            // StoffTWElement each, with no wrapping element. Doubles are formatted with
            // manager.nf.
            foreach (KosimInventory.StoffTWElementRow row in manager.dsKosimInventory.StoffTWElement.Where(r => r.IDStoffTW == IDStoffTW && HASHTABSTOFFE.Contains(r.idStoffgroesse)).ToList())
            {
                tw.WriteStartElement("StoffTWElement");
                tw.WriteAttributeString("idSG", row.idStoffgroesse.ToString());
                tw.WriteElementString("Verschmutzung", row.Verschmutzung.ToString(manager.nf));
                tw.WriteElementString("TypVerschmutzung", row.TypVerschmutzung.ToString());
                tw.WriteElementString("IDPeriode", row.IDPeriode.ToString());
                tw.WriteEndElement();
            }
        }

        #endregion

        #region Prüfung

        /// <summary>
        /// Static limits shared by every check run. ReadCheck fills them and CheckAllElements reads
        /// them.
        /// </summary>
        public static string chObjectCaption = "";
        public static CheckDouble chVerschmutzung = new CheckDouble();
        public static CheckReferenz chIDPeriode = new CheckReferenz();

        public static void ReadCheck(ref XmlTextReader tr)
        {
            // After the caption, limits are taken by the typ attribute of Element entries, and
            // only Verschmutzung and IDPeriode are used. The method returns at the first end tag
            // it meets.
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string typ = tr.GetAttribute("typ");
                            if (typ == "Verschmutzung") chVerschmutzung.GetAttribute(ref tr);
                            else if (typ == "IDPeriode") chIDPeriode.GetAttribute(ref tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Prüft die Elemente eines StoffTW-Eintrags; bezeichnung ist der Name des Einleiters.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent, int IDStoffTW, string bezeichnung)
        {
            int anzahl = 0;
            // Sums the counts that Check.Compare returns for the pollution and the period of every
            // row of the entry; bezeichnung names the entry in the messages.
            foreach (KosimInventory.StoffTWElementRow row in invent.StoffTWElement.Where(r => r.IDStoffTW == IDStoffTW).ToList())
            {
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Verschmutzung"), row.Verschmutzung, chVerschmutzung, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDPeriode"), row.IDPeriode, chIDPeriode, ProtokollKind.DataSet);
            }
            return anzahl;
        }

        /// <summary>
        /// Ergänzt fehlende Elemente, so dass es zu jeder Stoffgröße eines gibt.
        /// </summary>
        internal static void CheckAndSetStoffTWElements(ref InventoryManager manager, int IDStoffTW)
        {
            // Each missing Stoffgröße gets STDTWCONCENTRATION through Create, so the new row also
            // gets the constant period and the RowInit type.
            foreach (KosimInventory.StoffgroessenRow stoff in manager.dsKosimInventory.Stoffgroessen.ToList())
            {
                if (Get(ref manager, IDStoffTW, stoff.id) == null)
                    Create(ref manager, IDStoffTW, stoff.id, StoffTW.STDTWCONCENTRATION);
            }
        }

        #endregion

        #region Merge

        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int IDStoffTW)
        {
            foreach (KosimInventory.StoffTWElementRow row in myInventoryManager.dsKosimInventory.StoffTWElement.Where(r => r.IDStoffTW == IDStoffTW).ToList())
            {
                // The period reference is replaced by whatever CheckAndSetBinding returns for it.
                row.IDPeriode = myInventoryManager.CheckAndSetBinding(row.IDPeriode);
            }
        }

        /// <summary>
        /// Verweise auf StoffTW-Einträge, Stoffgrößen und Perioden im Merge-Datensatz
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // The one id is compared with all three reference columns, so a row that points to
            // idOld through any of them moves to idNew.
            foreach (KosimInventory.StoffTWElementRow row in myInventoryManager.dsMerge.StoffTWElement.Rows)
            {
                if (row.IDStoffTW == idOld)
                    row.IDStoffTW = idNew;
                if (row.idStoffgroesse == idOld)
                    row.idStoffgroesse = idNew;
                if (row.IDPeriode == idOld)
                    row.IDPeriode = idNew;
            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager, int IDStoffTW)
        {
            foreach (KosimInventory.StoffTWElementRow row in manager.dsMerge.StoffTWElement.Where(r => r.IDStoffTW == IDStoffTW).ToList())
            {
                KosimInventory.StoffTWElementRow newRow = manager.dsKosimInventory.StoffTWElement.NewStoffTWElementRow();
                // ItemArray copies every column value into a new row of the main table; the merge
                // row stays in dsMerge.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.StoffTWElement.AddStoffTWElementRow(newRow);
            }
        }

        #endregion
    }
}
