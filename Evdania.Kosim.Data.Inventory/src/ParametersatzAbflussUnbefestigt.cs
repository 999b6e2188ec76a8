/*
 * Keeps the parameter sets for unsealed-area runoff as rows of the ParametersatzAbflussUnbefestigt
 * table, which exists in the manager's inventory, defaults (dsVorbelegung) and merge datasets.
 * Create and Delete keep each row in step with its KosimSystem ID and its StoffRW records. Three
 * reader/writer pairs (CSV, binary, XML) store the same 23 columns in one fixed order, and every
 * reader targets dsMerge instead of the inventory while manager.Merge is set. ReadCheck loads
 * static limits that CheckAllElements then applies. During a merge, CheckAndSet_Merge resolves IDs
 * and references first, and ReadMergeInInventory then copies the user-defined sets into the
 * inventory.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Abflussparameter unbefestigter Flächen (Infiltration nach Horton): Parametersätze,
    /// vorbelegt oder benutzerdefiniert, mit ihren Stoffparametern (StoffRW). Gegenstück zu
    /// ParametersatzAbflussBefestigt und ParametersatzAbflussNatuerlich.
    /// </summary>
    public class ParametersatzAbflussUnbefestigt : KosimObjekt
    {
        /// <summary>
        /// All members shown are static, so an instance carries no data of its own here.
        /// </summary>
        public ParametersatzAbflussUnbefestigt() { }

        /// <summary>
        /// Gives a new row a value in every column, so it can be added to the table even if a
        /// reader or Create sets only some fields. Set type and soil type start as user-defined,
        /// the Vorbelegungstyp as none, CharakteristischeRegenspende as 100.0, the storage-constant
        /// range as 0.5 to 2.0, and all other numbers as 0. The id of 0 is meant to be overwritten
        /// by the caller.
        /// </summary>
        private static void RowInit(ref KosimInventory.ParametersatzAbflussUnbefestigtRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;
            row.IDVerdunstung = 0;
            row.VBen = 0.0;
            row.VMuld = 0.0;
            row.PsiA = 0.0;
            row.PsiE = 0.0;
            row.SpeicherkonstanteKonstant = true;
            row.TypBoden = (int)BodentypKind.Benutzerdefiniert;
            row.Anfangsinfiltrationsrate = 0.0;
            row.Endinfiltrationsrate = 0.0;
            row.Regenerationskonstante = 0.0;
            row.Rueckgangskonstante = 0.0;
            row.CharakteristischeRegenspende = 100.0;
            row.SpeicherkonstanteMin = 0.5;
            row.SpeicherkonstanteMax = 2.0;
            row.FaktorSpeicherkonstante = 0.0;
            row.StartwertBenetzungspeicher = 0.0;
            row.StartwertMuldenauffuellgrad = 0.0;
            row.StartwertInfiltrationsrate = 0.0;
            row.Vorbelegungstyp = (int)TypVorbelegungParametersatzAbflussKind.KeinVorbelegungstyp;
        }

        /// <summary>
        /// Searches only the inventory table. Rows still waiting in dsMerge or dsVorbelegung are
        /// not seen.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Any(r => r.id == id);
        }

        /// <summary>
        /// Kosimdaten: neuer benutzerdefinierter Parametersatz (aus der Vorbelegung, wenn es genau
        /// eine gibt) mit Stoffparametern; Vorbelegung: neue Zeile der Vorbelegung, Ergebnis 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Stays 0 on the Vorbelegung path, so a caller can tell that no inventory ID was
            // reserved.
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // Reserves the ID in KosimSystem before the row exists, so the new ID is already
                // taken when the row and its StoffRW entries use it.
                KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT, out id);
                KosimInventory.ParametersatzAbflussUnbefestigtRow row = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
                // A template is used only when the defaults table has exactly one row. With zero
                // rows or with several rows, the plain RowInit values apply. When it is copied,
                // every column comes from the template, including the set type and the
                // Vorbelegungstyp.
                if (manager.dsVorbelegung.ParametersatzAbflussUnbefestigt.Rows.Count == 1)
                    row.ItemArray = manager.dsVorbelegung.ParametersatzAbflussUnbefestigt[0].ItemArray;
                else
                    RowInit(ref row);
                // Overwrites the template's id and name. Without this, a copied row would reuse
                // the template's values and could clash with an existing set.
                row.id = id;
                // The default name is the localized "PAU" text, a space, and the ID. For example,
                // ID 17 gives "<PAU text> 17".
                row.Bezeichnung = manager.rm.GetString("PAU") + " " + id.ToString();
                manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
                // Runs after the row has been added, so the substance parameters are created for a
                // set that already exists under this ID.
                StoffRW.Create(ref manager, id);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // A defaults row gets no KosimSystem ID and no StoffRW entries. Its id stays 0
                // from RowInit.
                KosimInventory.ParametersatzAbflussUnbefestigtRow row = manager.dsVorbelegung.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
                RowInit(ref row);
                manager.dsVorbelegung.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
            }
            return id;
        }

        /// <summary>
        /// Löscht den Parametersatz samt Stoffparametern.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            // An unknown ID returns null and makes the whole call a no-op.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row = Get(ref manager, id);
            if (row != null)
            {
                // The substance parameters are removed first, while the set row that owns them
                // still exists.
                StoffRW.Delete(ref manager, row.id);
                manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.RemoveParametersatzAbflussUnbefestigtRow(row);
            }
        }

        /// <summary>
        /// Returns the first row with the ID in table order, or null.
        /// </summary>
        public static KosimInventory.ParametersatzAbflussUnbefestigtRow Get(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.FirstOrDefault(r => r.id == id);
        }

        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Ordinal comparison is case-sensitive and culture-independent, so "PAU 1" and "pau 1"
            // count as different names. CheckAndSet_Merge uses this lookup to detect name clashes.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.FirstOrDefault(r => string.Equals(r.Bezeichnung, bezeichnung, StringComparison.Ordinal));
            // 0 means "not found". Callers such as CheckAndSet_Merge test for a result greater
            // than 0.
            return row == null ? 0 : row.id;
        }

        /// <summary>
        /// ID des ersten Parametersatzes mit dem Vorbelegungstyp Standard (0, wenn es keinen gibt)
        /// </summary>
        public static int GetIDDefault(ref InventoryManager manager)
        {
            // If several sets carry the Standard type, the first one in table order wins.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.FirstOrDefault(r => r.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.Standard);
            return row == null ? 0 : row.id;
        }

        /// <summary>
        /// null, wenn es die ID nicht gibt
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // Goes through Get, so it covers only inventory rows.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row = Get(ref manager, id);
            return row == null ? null : row.Bezeichnung;
        }

        /// <summary>
        /// Eine unbekannte ID gilt als benutzerdefiniert.
        /// </summary>
        public static ParametertypKind GetParametertyp(ref InventoryManager manager, int id)
        {
            // The stored int is cast straight to the enum without a range check.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row = Get(ref manager, id);
            return row == null ? ParametertypKind.benutzerdefiniert : (ParametertypKind)row.parametersatztyp;
        }

        #region Dateien

        /// <summary>
        /// Liest einen CSV-Datensatz (nach der Kennung); die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // Creates the row in the same table it will be added to, so a merge load never touches
            // the live inventory.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
            else
                row = manager.dsMerge.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
            // Gives every column a value first. Each field is then overwritten from the record.
            RowInit(ref row);
            // The read order must match Write(CSVWriter) field for field. Swapping two lines would
            // move values into the wrong columns without any error, as long as the types still
            // parse.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.parametersatztyp = csv.ReadInt32();
            row.IDVerdunstung = csv.ReadInt32();
            row.VBen = csv.ReadDouble();
            row.VMuld = csv.ReadDouble();
            row.PsiA = csv.ReadDouble();
            row.PsiE = csv.ReadDouble();
            // The boolean sits between the four doubles of the coefficients and the soil-type int.
            // Its place is part of the format.
            row.SpeicherkonstanteKonstant = csv.ReadBoolean();
            row.TypBoden = csv.ReadInt32();
            row.Anfangsinfiltrationsrate = csv.ReadDouble();
            row.Endinfiltrationsrate = csv.ReadDouble();
            row.Regenerationskonstante = csv.ReadDouble();
            row.Rueckgangskonstante = csv.ReadDouble();
            row.CharakteristischeRegenspende = csv.ReadDouble();
            row.SpeicherkonstanteMin = csv.ReadDouble();
            row.SpeicherkonstanteMax = csv.ReadDouble();
            row.FaktorSpeicherkonstante = csv.ReadDouble();
            row.StartwertBenetzungspeicher = csv.ReadDouble();
            row.StartwertMuldenauffuellgrad = csv.ReadDouble();
            row.StartwertInfiltrationsrate = csv.ReadDouble();
            // The last field of the record. The caller is expected to go on to the next line.
            row.Vorbelegungstyp = csv.ReadInt32();
            // Adding the row can fail if the ID is already in the target table. This read does no
            // duplicate check of its own.
            if (!manager.Merge)
                manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
            else
                manager.dsMerge.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
        }

        /// <summary>
        /// Writes one line per inventory row, optionally after one header line. Read(CSVReader)
        /// expects the same field order after the identifier.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The record identifier comes from the resource manager and is looked up once per
            // call, not once per row.
            string kennung = manager.rm.GetString("CSVKennungParametersatzAbflussUnbefestigt");
            // Only the inventory is written. Rows in dsVorbelegung and dsMerge are not part of the
            // output.
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
            {
                // The identifier comes first, so a reader can send the line to this class.
                // Read(CSVReader) starts after it, with the id.
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.parametersatztyp);
                csv.WriteInt32(row.IDVerdunstung);
                csv.WriteDouble(row.VBen);
                csv.WriteDouble(row.VMuld);
                csv.WriteDouble(row.PsiA);
                csv.WriteDouble(row.PsiE);
                csv.WriteBoolean(row.SpeicherkonstanteKonstant);
                csv.WriteInt32(row.TypBoden);
                csv.WriteDouble(row.Anfangsinfiltrationsrate);
                csv.WriteDouble(row.Endinfiltrationsrate);
                csv.WriteDouble(row.Regenerationskonstante);
                csv.WriteDouble(row.Rueckgangskonstante);
                csv.WriteDouble(row.CharakteristischeRegenspende);
                csv.WriteDouble(row.SpeicherkonstanteMin);
                csv.WriteDouble(row.SpeicherkonstanteMax);
                csv.WriteDouble(row.FaktorSpeicherkonstante);
                csv.WriteDouble(row.StartwertBenetzungspeicher);
                csv.WriteDouble(row.StartwertMuldenauffuellgrad);
                csv.WriteDouble(row.StartwertInfiltrationsrate);
                csv.WriteInt32(row.Vorbelegungstyp);
                // Closes the record, so each set takes exactly one CSV line.
                csv.NextLine();
            }
        }

        /// <summary>
        /// Builds column titles from the localized column name, an underscore, and the .NET
        /// TypeCode of a RowInit value. For example, "id" gives "&lt;id text&gt;_Int32", VBen gives
        /// "_Double" and SpeicherkonstanteKonstant gives "_Boolean".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A scratch row from NewRow that is never added to the table. It serves only to obtain
            // typed values for GetTypeCode.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
            // The values must be set, because without RowInit the string columns could still be
            // DBNull and Bezeichnung.GetTypeCode() would then fail.
            RowInit(ref row);
            // This fixed, non-localized tag marks the header line, in place of the record
            // identifier.
            csv.WriteString("HEADER_ParametersatzAbflussUnbefestigt");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("parametersatztyp") + "_" + row.parametersatztyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDVerdunstung") + "_" + row.IDVerdunstung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VBen") + "_" + row.VBen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VMuld") + "_" + row.VMuld.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("PsiA") + "_" + row.PsiA.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("PsiE") + "_" + row.PsiE.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpeicherkonstanteKonstant") + "_" + row.SpeicherkonstanteKonstant.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypBoden") + "_" + row.TypBoden.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Anfangsinfiltrationsrate") + "_" + row.Anfangsinfiltrationsrate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Endinfiltrationsrate") + "_" + row.Endinfiltrationsrate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Regenerationskonstante") + "_" + row.Regenerationskonstante.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Rueckgangskonstante") + "_" + row.Rueckgangskonstante.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("CharakteristischeRegenspende") + "_" + row.CharakteristischeRegenspende.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpeicherkonstanteMin") + "_" + row.SpeicherkonstanteMin.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpeicherkonstanteMax") + "_" + row.SpeicherkonstanteMax.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FaktorSpeicherkonstante") + "_" + row.FaktorSpeicherkonstante.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StartwertBenetzungspeicher") + "_" + row.StartwertBenetzungspeicher.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StartwertMuldenauffuellgrad") + "_" + row.StartwertMuldenauffuellgrad.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StartwertInfiltrationsrate") + "_" + row.StartwertInfiltrationsrate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Vorbelegungstyp") + "_" + row.Vorbelegungstyp.GetTypeCode().ToString());
            // The header has one title per field, in the same order as the data lines Write
            // produces.
            csv.NextLine();
        }

        /// <summary>
        /// Liest einen Datensatz der Binärdatei (nach der Kennung); die Reihenfolge entspricht Write(BINWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // Same path as the CSV reader: the row is built in dsMerge during a merge and in the
            // inventory otherwise.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
            else
                row = manager.dsMerge.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
            // Every field is read below, so RowInit here only makes sure every column holds a
            // value before it is overwritten.
            RowInit(ref row);
            // The caller has already read the Objekttyp int that Write(BINWriter) puts first. The
            // stream must now be at the id.
            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.parametersatztyp = bin.ReadInt32();
            row.IDVerdunstung = bin.ReadInt32();
            row.VBen = bin.ReadDouble();
            row.VMuld = bin.ReadDouble();
            row.PsiA = bin.ReadDouble();
            row.PsiE = bin.ReadDouble();
            // The binary format has no delimiters. A wrong type or order in any line misreads
            // every later field of the record and every record after it.
            row.SpeicherkonstanteKonstant = bin.ReadBoolean();
            row.TypBoden = bin.ReadInt32();
            row.Anfangsinfiltrationsrate = bin.ReadDouble();
            row.Endinfiltrationsrate = bin.ReadDouble();
            row.Regenerationskonstante = bin.ReadDouble();
            row.Rueckgangskonstante = bin.ReadDouble();
            row.CharakteristischeRegenspende = bin.ReadDouble();
            row.SpeicherkonstanteMin = bin.ReadDouble();
            row.SpeicherkonstanteMax = bin.ReadDouble();
            row.FaktorSpeicherkonstante = bin.ReadDouble();
            row.StartwertBenetzungspeicher = bin.ReadDouble();
            row.StartwertMuldenauffuellgrad = bin.ReadDouble();
            row.StartwertInfiltrationsrate = bin.ReadDouble();
            // Ends the record. The next int in the stream is the type code of the next object.
            row.Vorbelegungstyp = bin.ReadInt32();
            // As in the CSV reader, adding the row can fail on an ID that is already in the table.
            if (!manager.Merge)
                manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
            else
                manager.dsMerge.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
        }

        /// <summary>
        /// Writes records back to back, without a count or header. The reader relies on the leading
        /// type code to recognise each record.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            // Only inventory rows are written, and no record marks the end of the list.
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
            {
                // This type tag is the int cast of Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT. The
                // caller's dispatch reads it before calling Read(BinaryReader).
                bin.Write((int)Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.parametersatztyp);
                bin.Write(row.IDVerdunstung);
                bin.Write(row.VBen);
                bin.Write(row.VMuld);
                bin.Write(row.PsiA);
                bin.Write(row.PsiE);
                bin.Write(row.SpeicherkonstanteKonstant);
                bin.Write(row.TypBoden);
                bin.Write(row.Anfangsinfiltrationsrate);
                bin.Write(row.Endinfiltrationsrate);
                bin.Write(row.Regenerationskonstante);
                bin.Write(row.Rueckgangskonstante);
                bin.Write(row.CharakteristischeRegenspende);
                bin.Write(row.SpeicherkonstanteMin);
                bin.Write(row.SpeicherkonstanteMax);
                bin.Write(row.FaktorSpeicherkonstante);
                bin.Write(row.StartwertBenetzungspeicher);
                bin.Write(row.StartwertMuldenauffuellgrad);
                bin.Write(row.StartwertInfiltrationsrate);
                bin.Write(row.Vorbelegungstyp);
            }
        }

        /// <summary>
        /// Liest ein Element ParametersatzAbflussUnbefestigt; der Reader steht auf dessen Anfang. Fehlende Unterelemente behalten die Werte von RowInit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            // The reader must be on the start tag, because id and parametersatztyp are taken from
            // its attributes before the loop moves on.
            KosimInventory.ParametersatzAbflussUnbefestigtRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
            else
                row = manager.dsMerge.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
            // With the defaults from RowInit in place, any child element missing from the file
            // leaves its column at that default.
            RowInit(ref row);
            // Attributes are read first. After the first tr.Read() the reader has left the start
            // tag and they are no longer reachable.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.parametersatztyp = XMLHelper.getAttributeInt32(tr, "parametersatztyp");
            // Child elements are matched by name in any order. Unknown names are skipped, and a
            // name that occurs twice keeps its last value.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // CompareTo returns 0 only for an exact match, so element names are
                        // case-sensitive here.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("IDVerdunstung") == 0)
                            row.IDVerdunstung = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("VBen") == 0)
                            row.VBen = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("VMuld") == 0)
                            row.VMuld = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("PsiA") == 0)
                            row.PsiA = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("PsiE") == 0)
                            row.PsiE = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("SpeicherkonstanteKonstant") == 0)
                            row.SpeicherkonstanteKonstant = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("TypBoden") == 0)
                            row.TypBoden = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Anfangsinfiltrationsrate") == 0)
                            row.Anfangsinfiltrationsrate = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Endinfiltrationsrate") == 0)
                            row.Endinfiltrationsrate = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Regenerationskonstante") == 0)
                            row.Regenerationskonstante = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Rueckgangskonstante") == 0)
                            row.Rueckgangskonstante = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("CharakteristischeRegenspende") == 0)
                            row.CharakteristischeRegenspende = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("SpeicherkonstanteMin") == 0)
                            row.SpeicherkonstanteMin = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("SpeicherkonstanteMax") == 0)
                            row.SpeicherkonstanteMax = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("FaktorSpeicherkonstante") == 0)
                            row.FaktorSpeicherkonstante = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("StartwertBenetzungspeicher") == 0)
                            row.StartwertBenetzungspeicher = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("StartwertMuldenauffuellgrad") == 0)
                            row.StartwertMuldenauffuellgrad = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("StartwertInfiltrationsrate") == 0)
                            row.StartwertInfiltrationsrate = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Vorbelegungstyp") == 0)
                            row.Vorbelegungstyp = XMLHelper.getElementInt32(tr);
                        // Each recognised child is read by an XMLHelper getter. For unknown
                        // elements the loop simply reads on.
                        break;
                    // End tags of child elements also arrive here. Only the set's own closing tag
                    // ends the loop.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("ParametersatzAbflussUnbefestigt") == 0)
                        {
                            // This branch applies only to a plain load from a defaults file. Merge
                            // loads keep the file ID, which CheckAndSet_Merge resolves later.
                            if (!manager.Merge && datenKind == DatenKind.Vorbelegung)
                            {
                                // Vorbelegung: neue ID, damit sie nicht mit vorhandenen kollidiert
                                int id;
                                // The ID stored in the defaults file is dropped, and the set is
                                // registered under a newly created KosimSystem ID instead.
                                KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT, out id);
                                row.id = id;
                            }
                            // The row is added only once the closing tag is reached. If the stream
                            // ends earlier, the row is never added.
                            if (!manager.Merge)
                                manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
                            else
                                manager.dsMerge.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(row);
                            // Returns with the reader on the closing tag, so the caller can go on
                            // with the next sibling.
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one element per row. id and parametersatztyp go out as attributes, everything
        /// else as child elements, which is the layout Read(XmlTextReader) expects.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, DatenKind datenKind)
        {
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
            {
                // the defaults file holds only the user-defined sets
                if (datenKind == DatenKind.Vorbelegung && row.parametersatztyp == (int)ParametertypKind.vorbelegt)
                    continue;
                // The element name must match the closing-tag test in Read(XmlTextReader).
                tw.WriteStartElement("ParametersatzAbflussUnbefestigt");
                // Integers are written with plain ToString(). Only the doubles use manager.nf.
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteAttributeString("parametersatztyp", row.parametersatztyp.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDVerdunstung", row.IDVerdunstung.ToString());
                // manager.nf fixes the number format used for the doubles, independent of the
                // current culture.
                tw.WriteElementString("VBen", row.VBen.ToString(manager.nf));
                tw.WriteElementString("VMuld", row.VMuld.ToString(manager.nf));
                tw.WriteElementString("PsiA", row.PsiA.ToString(manager.nf));
                tw.WriteElementString("PsiE", row.PsiE.ToString(manager.nf));
                // bool.ToString() writes "True" or "False".
                tw.WriteElementString("SpeicherkonstanteKonstant", row.SpeicherkonstanteKonstant.ToString());
                tw.WriteElementString("TypBoden", row.TypBoden.ToString());
                tw.WriteElementString("Anfangsinfiltrationsrate", row.Anfangsinfiltrationsrate.ToString(manager.nf));
                tw.WriteElementString("Endinfiltrationsrate", row.Endinfiltrationsrate.ToString(manager.nf));
                tw.WriteElementString("Regenerationskonstante", row.Regenerationskonstante.ToString(manager.nf));
                tw.WriteElementString("Rueckgangskonstante", row.Rueckgangskonstante.ToString(manager.nf));
                tw.WriteElementString("CharakteristischeRegenspende", row.CharakteristischeRegenspende.ToString(manager.nf));
                tw.WriteElementString("SpeicherkonstanteMin", row.SpeicherkonstanteMin.ToString(manager.nf));
                tw.WriteElementString("SpeicherkonstanteMax", row.SpeicherkonstanteMax.ToString(manager.nf));
                tw.WriteElementString("FaktorSpeicherkonstante", row.FaktorSpeicherkonstante.ToString(manager.nf));
                tw.WriteElementString("StartwertBenetzungspeicher", row.StartwertBenetzungspeicher.ToString(manager.nf));
                tw.WriteElementString("StartwertMuldenauffuellgrad", row.StartwertMuldenauffuellgrad.ToString(manager.nf));
                tw.WriteElementString("StartwertInfiltrationsrate", row.StartwertInfiltrationsrate.ToString(manager.nf));
                tw.WriteElementString("Vorbelegungstyp", row.Vorbelegungstyp.ToString());
                // Closes the set's element, which is the end tag that Read(XmlTextReader) waits
                // for.
                tw.WriteEndElement();
            }
        }


        #endregion

        #region Prüfung

        /// <summary>
        /// Static check state is shared by all callers. ReadCheck fills it and CheckAllElements
        /// reads it, so ReadCheck has to run first.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// A check object is kept for six double fields. Other numeric fields of the set have no
        /// check here.
        /// </summary>
        public static CheckDouble chPsiA = new CheckDouble();
        public static CheckDouble chPsiE = new CheckDouble();
        public static CheckDouble chAnfangsinfiltrationsrate = new CheckDouble();
        public static CheckDouble chEndinfiltrationsrate = new CheckDouble();
        public static CheckDouble chRegenerationskonstante = new CheckDouble();
        public static CheckDouble chRueckgangskonstante = new CheckDouble();
        /// <summary>
        /// The reference to the evaporation record has its own check type, CheckReferenz, rather
        /// than a range check.
        /// </summary>
        public static CheckReferenz chIDVerdunstung = new CheckReferenz();

        /// <summary>
        /// The reader is expected to be on the check definition for this object type. The caption
        /// is read from there before the loop.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            // The loop reads the "Element" entries that follow. It returns at the first end-tag
            // node it meets, so only "Element" entries without their own end tag are read before
            // it stops.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Other element names are passed over without effect.
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            // The typ attribute selects the check object that reads the limits
                            // from the same element.
                            string typ = tr.GetAttribute("typ");
                            // Each typ value is matched exactly. A typ with no matching check
                            // object is ignored.
                            if (typ == "PsiA") chPsiA.GetAttribute(ref tr);
                            else if (typ == "PsiE") chPsiE.GetAttribute(ref tr);
                            else if (typ == "Anfangsinfiltrationsrate") chAnfangsinfiltrationsrate.GetAttribute(ref tr);
                            else if (typ == "Endinfiltrationsrate") chEndinfiltrationsrate.GetAttribute(ref tr);
                            else if (typ == "Regenerationskonstante") chRegenerationskonstante.GetAttribute(ref tr);
                            else if (typ == "Rueckgangskonstante") chRueckgangskonstante.GetAttribute(ref tr);
                            else if (typ == "IDVerdunstung") chIDVerdunstung.GetAttribute(ref tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The method returns here, at the first end tag in the stream.
                        return;
                }
            }
        }

        /// <summary>
        /// Works on the dataset passed in rather than on a manager, so any KosimInventory can be
        /// checked. Returns the total of all message counts for all rows.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // Each Check call adds the number of messages it creates, so a row with several
            // problems adds more than 1.
            int anzahl = 0;
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in invent.ParametersatzAbflussUnbefestigt.Rows)
            {
                string bezeichnung = row.Bezeichnung;
                // A name that is empty or only whitespace is reported as an error. The numeric
                // checks below still run for that row.
                if (bezeichnung.Trim() == string.Empty)
                    anzahl += Check.CreateMeldung(chObjectCaption, bezeichnung, KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, ProtokollKind.DataSet);
                // The field caption comes from InventoryManager.chrm, and the limits come from the
                // static check objects that ReadCheck set up.
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("PsiA"), row.PsiA, chPsiA, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("PsiE"), row.PsiE, chPsiE, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Anfangsinfiltrationsrate"), row.Anfangsinfiltrationsrate, chAnfangsinfiltrationsrate, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Endinfiltrationsrate"), row.Endinfiltrationsrate, chEndinfiltrationsrate, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Regenerationskonstante"), row.Regenerationskonstante, chRegenerationskonstante, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Rueckgangskonstante"), row.Rueckgangskonstante, chRueckgangskonstante, ProtokollKind.DataSet);
                // The evaporation ID is handed to the reference check, which holds its own rule
                // for valid IDs.
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDVerdunstung"), row.IDVerdunstung, chIDVerdunstung, ProtokollKind.DataSet);
            }
            // 0 means that no check produced a message for any row.
            return anzahl;
        }

        #endregion

        #region Merge

        /// <summary>
        /// Vorbelegte Sätze mit gleicher Bezeichnung werden nicht übernommen (die Verweise zeigen
        /// auf den vorhandenen); übrige erhalten bei einer vergebenen ID eine neue.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Must run before ReadMergeInInventory. It fixes the IDs of the incoming rows and
            // every reference to them while all of them are still in dsMerge.
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in manager.dsMerge.ParametersatzAbflussUnbefestigt.Rows)
            {
                // The name is looked up in the current inventory. A result greater than 0 means a
                // set with exactly this name already exists.
                int idVorhanden = GetID(ref manager, row.Bezeichnung);
                // For a preset set with a known name, the existing set is reused. For example, if
                // the merge row has ID 12 and the inventory has the same name under ID 5,
                // references to 12 are moved to 5.
                if (idVorhanden > 0 && row.parametersatztyp == (int)ParametertypKind.vorbelegt)
                {
                    // If the IDs already match, no reference needs to change.
                    if (row.id != idVorhanden)
                    {
                        // false: KosimSystem is left as it is, because the row takes an ID that is
                        // already registered.
                        UpdateRefereces_Merge(ref manager, row.id, idVorhanden, false);
                        row.id = idVorhanden;
                    }
                    // The incoming substance parameters are dropped, because the existing set
                    // keeps its own.
                    StoffRW.Delete_Merge(ref manager, row.id);
                }
                else if (KosimSystem.Exists(ref manager, row.id))
                {
                    // Covers user-defined rows, and preset rows without a name match, whose ID is
                    // already taken. Rows with a free ID keep it.
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    // true: the KosimSystem entry is renamed together with the references in
                    // Flaeche and StoffRW.
                    UpdateRefereces_Merge(ref manager, row.id, idNew, true);
                    row.id = idNew;
                    // The name is changed only on a name clash, which here can only be with a set
                    // that is not taken over as a preset.
                    if (idVorhanden > 0)
                        row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT, true);
                }
            }
        }

        /// <summary>
        /// Moves merge references from idOld to idNew. Flaeche and StoffRW are always updated, and
        /// KosimSystem only when the flag is set.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew, bool bUpdateKosimSystem)
        {
            // Areas that refer to this set follow the new ID. Without this they would point to the
            // old ID, or to a different set that holds it.
            Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
            StoffRW.UpdateID_Merge(ref manager, idOld, idNew);
            // Set to false when the row takes over an existing inventory ID, and to true when it
            // gets a free ID.
            if (bUpdateKosimSystem)
                KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Verweise auf eine Verdunstung mit neuer ID im Merge-Datensatz
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Changes only rows in dsMerge. Inventory rows keep their evaporation IDs.
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in manager.dsMerge.ParametersatzAbflussUnbefestigt.Rows)
            {
                // An ID that occurs in no row leaves the table unchanged.
                if (row.IDVerdunstung == idOld)
                    row.IDVerdunstung = idNew;
            }
        }

        /// <summary>
        /// Übernimmt die benutzerdefinierten Sätze; vorbelegte sind mit den vorhandenen abgeglichen.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Relies on CheckAndSet_Merge having already removed ID clashes, since the copied rows
            // keep their merge IDs.
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow row in manager.dsMerge.ParametersatzAbflussUnbefestigt.Rows)
            {
                // Only rows whose type is exactly benutzerdefiniert are copied. Preset rows are
                // dropped, and their references were moved to the existing set before.
                if (row.parametersatztyp != (int)ParametertypKind.benutzerdefiniert)
                    continue;
                // A new row of the inventory table is used, because a row from dsMerge cannot be
                // added to another table.
                KosimInventory.ParametersatzAbflussUnbefestigtRow newRow = manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.NewParametersatzAbflussUnbefestigtRow();
                // The ItemArray copy takes every column, including the ID that CheckAndSet_Merge
                // has already resolved.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.AddParametersatzAbflussUnbefestigtRow(newRow);
                // Registers the copied ID in the inventory's KosimSystem once the row is in place.
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion
    
        /// <summary>
        /// Infiltration parameters of a soil type (end rate, initial rate, regeneration and decline constant). The
        /// project holds no table of soil-type values, so the values passed in stay as they are.
        /// </summary>
        public static void DefaultValueBodenart(BodentypKind typ, ref double endinfiltrationsrate, ref double anfangsinfiltrationsrate,
                                                ref double regenerationskonstante, ref double rueckgangskonstante)
        {
        }
    }
}
