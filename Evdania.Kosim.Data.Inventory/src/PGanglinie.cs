/*
 * Manages the daily and yearly profile curves of the inventory. It creates, finds and deletes
 * curve rows, reads and writes them in CSV, binary and XML, checks their factor sums and merges
 * curves from another inventory. A curve is read and written together with its PGanglinieElement
 * records, which are keyed by the curve id. Predefined curves are found by resource name and type
 * and are created only when that lookup finds none. Static check settings filled by ReadCheck
 * drive CheckAllElements. CheckAndSet_Merge resolves name and id clashes in the merge dataset, and
 * ReadMergeInInventory copies the remaining rows into the project.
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
    /// Tages- und Jahresganglinien (Faktoren je Stunde bzw. Tag), vorbelegt oder
    /// benutzerdefiniert. Die Faktoren stehen in PGanglinieElement, und zwar nur dort, wo sich der
    /// Wert ändert (Stufenfunktion ab KIndex 0).
    /// </summary>
    public class PGanglinie : KosimObjekt
    {
        public PGanglinie() { }

        /// <summary>
        /// Zeitschritt einer Tagesganglinie: stündliche Faktoren
        /// </summary>
        private const int ZEITSCHRITT_TAGESGANG = 2;

        /// <summary>
        /// Defaults are a daily curve with its time step, not predefined, with empty texts; the
        /// readers keep these for fields the input does not supply.
        /// </summary>
        private static void RowInit(ref KosimInventory.PGanglinieRow row)
        {
            row.id = 0;
            row.pganglinietyp = (int)PGanglinieTypKind.Tagesgang;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Vorbelegt = false;
            row.zeitschritt = ZEITSCHRITT_TAGESGANG;
        }

        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // Searches the project dataset only.
            return manager.dsKosimInventory.PGanglinie.Any(r => r.id == id);
        }

        /// <summary>
        /// Legt eine benutzerdefinierte Tagesganglinie mit dem Faktor 1 an.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Delegates with a daily curve, a null name (so the name is built from type and id),
            // an empty description, a regular id proposal and one factor of 1.
            return Create(manager, PGanglinieTypKind.Tagesgang, null, "", TypVorschlagId.Regulaer, true);
        }

        /// <summary>
        /// Legt eine benutzerdefinierte Ganglinie des Typs mit dem Faktor 1 an; Bezeichnung "Typ ID".
        /// </summary>
        public static int Create(ref InventoryManager manager, PGanglinieTypKind typ)
        {
            return Create(manager, typ, null, "", TypVorschlagId.Regulaer, true);
        }

        /// <summary>
        /// Legt eine Ganglinie an, ohne Stützstellen (die setzt der Aufrufer) oder mit faktor1 mit der
        /// einen Stützstelle (KIndex 0, Faktor 1); ohne Bezeichnung heißt sie nach Typ und ID.
        /// </summary>
        public static int Create(InventoryManager manager, PGanglinieTypKind typ, string bezeichnung, string beschreibung, TypVorschlagId vorschlagId, bool faktor1 = false)
        {
            int id;
            // KosimSystem.Create returns the new id through the out parameter for this object type
            // and proposal kind, and the dataset row takes that id.
            KosimSystem.Create(ref manager, Objekttyp.PGANGLINIE, out id, vorschlagId);
            KosimInventory.PGanglinieRow row = manager.dsKosimInventory.PGanglinie.NewPGanglinieRow();
            RowInit(ref row);
            row.id = id;
            row.pganglinietyp = (int)typ;
            // Only daily curves get a time step; every other type gets 0.
            row.zeitschritt = typ == PGanglinieTypKind.Tagesgang ? ZEITSCHRITT_TAGESGANG : 0;
            // A null name becomes the resource text of the type name plus the id, e.g. a
            // Jahresgang with id 17 gives that text followed by " 17"; an empty string is not null
            // and is kept as it is.
            row.Bezeichnung = bezeichnung ?? (manager.rm.GetString(typ.ToString()) + " " + id.ToString());
            row.Beschreibung = beschreibung ?? "";
            manager.dsKosimInventory.PGanglinie.AddPGanglinieRow(row);
            // The factor is created only after the curve row is in the table; one element at
            // KIndex 0 with value 1.0 gives a constant curve.
            if (faktor1)
                PGanglinieElement.Create(manager, id, 0, 1.0);
            return id;
        }

        /// <summary>
        /// Legt die vorbelegte konstante Ganglinie des Typs an (Faktor 1), wenn es sie noch nicht
        /// gibt; gibt ihre ID zurück.
        /// </summary>
        public static int CreateKonstant(ref InventoryManager manager, PGanglinieTypKind typ)
        {
            // GetIDKonstant returns 0 when no curve of this type carries the PeriodeKonstant name,
            // so a second call returns the existing id and creates nothing.
            int id = GetIDKonstant(ref manager, typ);
            if (id == 0)
            {
                id = Create(manager, typ, Properties.Resources.PeriodeKonstant, "", TypVorschlagId.Vorbelegung, true);
                // Create leaves Vorbelegt false through RowInit, so the flag is set afterwards on
                // the row fetched by id; with the flag set, the XML Write skips this curve for a
                // Vorbelegung file.
                Get(ref manager, id).Vorbelegt = true;
            }
            return id;
        }

        /// <summary>
        /// Legt die Ganglinien der Verdunstung an, die ältere Dateien nicht enthalten (Jahresgang
        /// nach Brandt, Tagesgang). Ihre Verteilung ist nicht Teil der Daten: sie beginnen mit dem
        /// Faktor 1 und können bearbeitet werden.
        /// </summary>
        public static void CreateVerdunstungGLs(InventoryManager manager)
        {
            // Each curve is created only when its lookup by name and type returns 0, so repeated
            // calls add nothing, and each new curve is then marked as predefined.
            if (GetIdVerdBrandt(manager) == 0)
                Get(ref manager, Create(manager, PGanglinieTypKind.Jahresgang, Properties.Resources.JahresGangVerdunstungBrandt, "", TypVorschlagId.Vorbelegung, true)).Vorbelegt = true;
            if (GetIdVerdTageGL(manager) == 0)
                Get(ref manager, Create(manager, PGanglinieTypKind.Tagesgang, Properties.Resources.TagesgangVerdunstung, "", TypVorschlagId.Vorbelegung, true)).Vorbelegt = true;
        }

        /// <summary>
        /// Löscht die Ganglinie samt Faktoren.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.PGanglinieRow row = Get(ref manager, id);
            if (row != null)
            {
                // Factors are removed before the curve row; an unknown id changes nothing.
                PGanglinieElement.Delete(ref manager, id);
                manager.dsKosimInventory.PGanglinie.RemovePGanglinieRow(row);
            }
        }

        public static KosimInventory.PGanglinieRow Get(ref InventoryManager manager, int id)
        {
            // Returns the first row with this id, or null.
            return manager.dsKosimInventory.PGanglinie.FirstOrDefault(r => r.id == id);
        }

        /// <summary>
        /// Bezeichnung der Ganglinie (null, wenn es die ID nicht gibt)
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id, PGanglinieTypKind typ)
        {
            KosimInventory.PGanglinieRow row = Get(ref manager, id);
            return row == null ? null : row.Bezeichnung;
        }

        /// <summary>
        /// ID der Ganglinie des Typs mit der Bezeichnung (0, wenn es keine gibt)
        /// </summary>
        public static int GetID(InventoryManager manager, string bezeichnung, PGanglinieTypKind typ)
        {
            // Both name and type must match, so a daily and a yearly curve may share a name;
            // callers treat 0 as not found.
            KosimInventory.PGanglinieRow row = manager.dsKosimInventory.PGanglinie.FirstOrDefault(r => r.Bezeichnung == bezeichnung && r.pganglinietyp == (int)typ);
            return row == null ? 0 : row.id;
        }

        public static int GetIDKonstant(ref InventoryManager manager, PGanglinieTypKind typ)
        {
            return GetID(manager, Properties.Resources.PeriodeKonstant, typ);
        }

        public static int GetIdVerdBrandt(InventoryManager manager)
        {
            return GetID(manager, Properties.Resources.JahresGangVerdunstungBrandt, PGanglinieTypKind.Jahresgang);
        }

        public static int GetIdVerdTageGL(InventoryManager manager)
        {
            return GetID(manager, Properties.Resources.TagesgangVerdunstung, PGanglinieTypKind.Tagesgang);
        }

        /// <summary>
        /// Bezeichnung der vorbelegten Tagesganglinie
        /// </summary>
        public static string GetDescription(TypTagesganglinieVorbelegt typ)
        {
            // The enum member name is the resource key, looked up in the resource culture.
            return Properties.Resources.ResourceManager.GetString(typ.ToString(), Properties.Resources.Culture);
        }

        public static PGanglinieTypKind GetTyp(ref InventoryManager manager, int id)
        {
            KosimInventory.PGanglinieRow row = Get(ref manager, id);
            // An unknown id reports Tagesgang rather than failing.
            return row == null ? PGanglinieTypKind.Tagesgang : (PGanglinieTypKind)row.pganglinietyp;
        }

        public static bool IsVorbelegt(ref InventoryManager manager, int id)
        {
            KosimInventory.PGanglinieRow row = Get(ref manager, id);
            return row != null && row.Vorbelegt;
        }

        #region Dateien

        /// <summary>
        /// Werte der Ganglinie, dann die Anzahl der Faktoren und die Paare KIndex/Faktor
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // Merge mode builds the row from the merge dataset, and AddRow later inserts it into
            // the same dataset.
            KosimInventory.PGanglinieRow row = manager.Merge ? manager.dsMerge.PGanglinie.NewPGanglinieRow() : manager.dsKosimInventory.PGanglinie.NewPGanglinieRow();
            RowInit(ref row);
            row.id = csv.ReadInt32();
            row.pganglinietyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.Vorbelegt = csv.ReadBoolean();
            row.zeitschritt = csv.ReadInt32();
            // After the six fields comes the factor count, then that many KIndex/factor pairs,
            // each read with this curve's id; the factors are read before the curve row itself is
            // added.
            int anzahl = csv.ReadInt32();
            for (int i = 0; i < anzahl; i++)
                PGanglinieElement.Read(ref manager, ref csv, row.id);
            AddRow(ref manager, row);
        }

        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                // With headers, the curve header line and then the factor header line come before
                // any data.
                WriteHeader(ref manager, ref csv);
                PGanglinieElement.WriteHeader(ref manager, ref csv);
            }
            string kennung = manager.rm.GetString("CSVKennungPGanglinie");
            foreach (KosimInventory.PGanglinieRow row in manager.dsKosimInventory.PGanglinie.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.pganglinietyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteBoolean(row.Vorbelegt);
                csv.WriteInt32(row.zeitschritt);
                // count and pairs, then the end of the line
                PGanglinieElement.Write(ref manager, ref csv, withHeader, row.id);
            }
        }

        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A fresh row is used only for its typed defaults and is never added.
            KosimInventory.PGanglinieRow row = manager.dsKosimInventory.PGanglinie.NewPGanglinieRow();
            RowInit(ref row);
            csv.WriteString("HEADER_PGanglinie");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("pganglinietyp") + "_" + row.pganglinietyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Vorbelegt") + "_" + row.Vorbelegt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("zeitschritt") + "_" + row.zeitschritt.GetTypeCode().ToString());
            csv.NextLine();
        }

        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // The binary order mirrors Write(BINWriter), including the count and the pairs that
            // PGanglinieElement.Write appends.
            KosimInventory.PGanglinieRow row = manager.Merge ? manager.dsMerge.PGanglinie.NewPGanglinieRow() : manager.dsKosimInventory.PGanglinie.NewPGanglinieRow();
            RowInit(ref row);
            row.id = bin.ReadInt32();
            row.pganglinietyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.Vorbelegt = bin.ReadBoolean();
            row.zeitschritt = bin.ReadInt32();
            int anzahl = bin.ReadInt32();
            for (int i = 0; i < anzahl; i++)
                PGanglinieElement.Read(ref manager, ref bin, row.id);
            AddRow(ref manager, row);
        }

        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.PGanglinieRow row in manager.dsKosimInventory.PGanglinie.Rows)
            {
                // Each record begins with the PGANGLINIE type code, and Read(BinaryReader) starts
                // after that code.
                bin.Write((int)Objekttyp.PGANGLINIE);
                bin.Write(row.id);
                bin.Write(row.pganglinietyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.Vorbelegt);
                bin.Write(row.zeitschritt);
                PGanglinieElement.Write(ref manager, ref bin, row.id);
            }
        }

        /// <summary>
        /// Liest ein Element PGanglinie mit seinen Faktoren (Wert); eine Ganglinie der
        /// Vorbelegungsdatei erhält eine neue ID.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            KosimInventory.PGanglinieRow row = manager.Merge ? manager.dsMerge.PGanglinie.NewPGanglinieRow() : manager.dsKosimInventory.PGanglinie.NewPGanglinieRow();
            RowInit(ref row);
            // Both attributes must be read while the reader is on the start tag, before the loop
            // moves on.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.pganglinietyp = XMLHelper.getAttributeInt32(tr, "pganglinietyp");
            // When a Vorbelegung file is imported without merging, each curve gets a fresh id and
            // the id in the file is dropped.
            if (!manager.Merge && datenKind == DatenKind.Vorbelegung)
            {
                // the factors below are read with the new id
                int id;
                KosimSystem.Create(ref manager, Objekttyp.PGANGLINIE, out id);
                row.id = id;
            }
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Wert elements receive row.Vorbelegt as read so far, so it matches the
                        // file only if Vorbelegt comes before the Wert elements, which is the
                        // order Write uses.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Vorbelegt") == 0)
                            row.Vorbelegt = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("zeitschritt") == 0)
                            row.zeitschritt = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Wert") == 0)
                            PGanglinieElement.Read(ref manager, ref tr, row.id, row.Vorbelegt);
                        break;
                    case XmlNodeType.EndElement:
                        // The row is added only on the closing PGanglinie tag; if the input ends
                        // first, nothing is added.
                        if (tr.Name.CompareTo("PGanglinie") == 0)
                        {
                            AddRow(ref manager, row);
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// In die Vorbelegungsdatei kommen nur die benutzerdefinierten Ganglinien.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, DatenKind datenKind)
        {
            foreach (KosimInventory.PGanglinieRow row in manager.dsKosimInventory.PGanglinie.Rows)
            {
                // For any other DatenKind, every curve is written.
                if (datenKind == DatenKind.Vorbelegung && row.Vorbelegt)
                    continue;
                tw.WriteStartElement("PGanglinie");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("pganglinietyp", row.pganglinietyp.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                // The flag is written as bool.ToString(), i.e. "True" or "False".
                tw.WriteElementString("Vorbelegt", row.Vorbelegt.ToString());
                tw.WriteElementString("zeitschritt", row.zeitschritt.ToString());
                // The factors are written inside the PGanglinie element, after zeitschritt.
                PGanglinieElement.Write(ref manager, ref tw, row.id);
                tw.WriteEndElement();
            }
        }

        /// <summary>
        /// Sends the row to the merge dataset or the project dataset according to manager.Merge,
        /// matching the dataset each Read created it from.
        /// </summary>
        private static void AddRow(ref InventoryManager manager, KosimInventory.PGanglinieRow row)
        {
            if (!manager.Merge)
                manager.dsKosimInventory.PGanglinie.AddPGanglinieRow(row);
            else
                manager.dsMerge.PGanglinie.AddPGanglinieRow(row);
        }

        #endregion

        #region Prüfung

        /// <summary>
        /// Static caption set by ReadCheck and used as the object caption in every message from
        /// CheckAllElements.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Die Faktoren einer Tagesganglinie (24 Stunden) bzw. Jahresganglinie (365 Tage) müssen
        /// im Mittel 1 ergeben.
        /// </summary>
        public static CheckPGanglinie chTagesgang = new CheckPGanglinie(24);
        /// <summary>
        /// Both check objects are static and shared by all callers; ReadCheck overwrites their
        /// settings.
        /// </summary>
        public static CheckPGanglinie chJahresgang = new CheckPGanglinie(365);

        public static void ReadCheck(ref XmlTextReader tr)
        {
            // Reads the caption first, then scans the child elements until an end tag.
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            // The typ attribute selects which check takes the element's
                            // attributes; other typ values are ignored.
                            string typ = tr.GetAttribute("typ");
                            if (typ == "Tagesgang") chTagesgang.GetAttribute(ref tr);
                            else if (typ == "Jahresgang") chJahresgang.GetAttribute(ref tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Returns at the first end tag it meets, whatever its name.
                        return;
                }
            }
        }

        public static int CheckAllElements(ref KosimInventory invent)
        {
            int anzahl = 0;
            foreach (KosimInventory.PGanglinieRow row in invent.PGanglinie.Rows)
            {
                // Jahresgang uses the 365 check; every other type, including Tagesgang, uses the
                // 24 check.
                CheckPGanglinie ch = row.pganglinietyp == (int)PGanglinieTypKind.Jahresgang ? chJahresgang : chTagesgang;
                // A check without message text is skipped, so no message is produced for that
                // curve.
                if (ch.meldung == null)
                    continue;
                // The view holds only this curve's current factor rows, sorted by KIndex, which
                // GetCheckSumme receives together with g as an int.
                DataView dv = new DataView(invent.PGanglinieElement, "IDPGanglinie = " + row.id.ToString(), "KIndex", DataViewRowState.CurrentRows);
                double summe = PGanglinieElement.GetCheckSumme(dv, (int)ch.g);
                // The tolerance is 1 % of g: for a daily curve g is 24, so sums from 23.76 to
                // 24.24 pass, while 23.7 raises a message.
                if (Math.Abs(summe - ch.g) > 0.01 * ch.g)
                {
                    // The message text is formatted with the computed sum as {0} and g as {1}; the
                    // return value of CreateMeldung is added to the count.
                    anzahl += Check.CreateMeldung(chObjectCaption, row.Bezeichnung, ch.caption,
                        string.Format(ch.meldung, summe, ch.g), Meldungstyp.Fehler, ProtokollKind.DataSet);
                }
            }
            // Returns the total counted from all CreateMeldung calls.
            return anzahl;
        }

        #endregion

        #region Merge

        /// <summary>
        /// Ganglinien, die es im Projekt schon gibt (gleiche Bezeichnung und Typ), werden nicht
        /// übernommen; ihre Verweise zeigen auf die vorhandene. Andere erhalten bei Bedarf eine
        /// neue ID.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Iterates a snapshot list, because rows are deleted and re-keyed inside the loop.
            foreach (KosimInventory.PGanglinieRow row in manager.dsMerge.PGanglinie.ToList())
            {
                // Looks in the project dataset for a curve with the same name and type.
                int idVorhanden = GetID(manager, row.Bezeichnung, (PGanglinieTypKind)row.pganglinietyp);
                if (idVorhanden != 0)
                {
                    // References are redirected first, so nothing keeps pointing to the dropped
                    // curve; then its factors and the row are deleted from the merge dataset.
                    UpdateRefereces_Merge(ref manager, row.id, idVorhanden);
                    foreach (KosimInventory.PGanglinieElementRow e in manager.dsMerge.PGanglinieElement.Where(e => e.IDPGanglinie == row.id).ToList())
                        e.Delete();
                    row.Delete();
                }
                else if (KosimSystem.Exists(ref manager, row.id))
                {
                    // On an id clash, references and factor keys are moved while they still carry
                    // the old id, and the row's own id is changed last.
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    UpdateRefereces_Merge(ref manager, row.id, idNew);
                    PGanglinieElement.UpdateID_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                }
            }
        }

        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Periode and KosimSystem entries that refer to idOld are switched to idNew.
            Periode.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.PGanglinieRow row in manager.dsMerge.PGanglinie.Rows)
            {
                KosimInventory.PGanglinieRow newRow = manager.dsKosimInventory.PGanglinie.NewPGanglinieRow();
                // ItemArray copies every column value, including the id as CheckAndSet_Merge left
                // it.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.PGanglinie.AddPGanglinieRow(newRow);
                // The curve's factors and its system entry follow under the same id.
                PGanglinieElement.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion
    }
}
