/*
 * Keeps the inventory's A128 table, which holds per-structure dimensioning and verification values
 * that this code only creates, looks up, copies and serializes. Each row gets its ID from
 * KosimSystem and its defaults from RowInit, and every reader runs RowInit before filling a row.
 * The CSV, binary and XML readers and writers all list the fields in one shared order. A file can
 * only be read back field by field in the order its writer used. While manager.Merge is set, the
 * readers fill dsMerge instead of the live tables; UpdateID_Merge and UpdateBez_Merge then adjust
 * those rows, and ReadMergeInInventory copies them into the live table, renumbering clashing IDs.
 * A128Bestand writes volumes from a fictitious-central-basin run back into the matching rows.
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
    /// Bemessungs- und Nachweisdaten nach Arbeitsblatt A128 je Bauwerk (Mischwasserbauwerk:
    /// Bemessung; Kläranlage: fiktives Zentralbecken). Die Werte berechnet die Bemessung; hier
    /// werden sie angelegt, gelesen, geschrieben und beim Zusammenführen übernommen.
    /// </summary>
    public class A128 : KosimObjekt
    {
        /// <summary>
        /// Creating an instance gives nothing extra: every member of this class is static and works
        /// only on the manager passed in.
        /// </summary>
        public A128() { }

        /// <summary>
        /// Gives every column of a new row a value before any typed accessor reads it, as
        /// WriteHeader does for each field. The XML reader keeps these values for any child element
        /// the input does not contain. The CSV and binary readers overwrite every field.
        /// </summary>
        private static void RowInit(ref KosimInventory.A128Row row)
        {
            // id 0 only marks a row that has no ID yet; Create and all three readers overwrite it
            // before the row is added.
            row.id = 0;
            // This zero is temporary: the last assignment in RowInit sets typk again.
            row.typk = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            // IDBauwerk and IDRegenschreiber are the two references that UpdateID_Merge rewrites
            // when merged IDs are renumbered.
            row.IDBauwerk = 0;
            row.IDRegenschreiber = 0;
            // All numeric results start at 0.0, so a row that never received dimensioning values
            // reads as all zero, and GetVerf returns 0.0 for it.
            row.AuGG = 0.0;
            row.AuTG = 0.0;
            row.FliesszeitMax = 0.0;
            row.NeigungMitt = 0.0;
            row.DmalI = 0.0;
            row.Qm = 0.0;
            row.Qt24 = 0.0;
            row.Qtx = 0.0;
            row.Qf24 = 0.0;
            row.QrT24 = 0.0;
            row.CSB = 0.0;
            row.HNA = 0.0;
            row.MNQ = 0.0;
            row.Entlastungsrate = 0.0;
            row.SpeichervolumenSpezifisch = 0.0;
            row.GesamtvolumenErforderlich = 0.0;
            row.VolumenAnrechenbar = 0.0;
            row.VolumenErforderlich = 0.0;
            row.GewaehltesVolumen = 0.0;
            // Starts false, so GewaehltesVolumenEintragen reports false for a fresh Bemessung row
            // until this flag is set.
            row.GewaehltesVolAlsVorhandenes = false;
            row.n = 0.0;
            row.Qr24 = 0.0;
            row.qr = 0.0;
            row.qt = 0.0;
            row.af = 0.0;
            row.Qre = 0.0;
            row.m = 0.0;
            row.xa = 0.0;
            row.ac = 0.0;
            row.ah = 0.0;
            row.aa = 0.0;
            row.cb = 0.0;
            row.ce = 0.0;
            row.Entlastungsfracht = 0.0;
            row.ZuschlagSKUE = 0.0;
            row.eNull = 0.0;
            row.vs = 0.0;
            row.vsmin = 0.0;
            row.v = 0.0;
            row.dI = 0.0;
            row.t = 0.0;
            row.e1 = 0.0;
            row.h1 = 0.0;
            row.h2 = 0.0;
            row.vs1 = 0.0;
            // status starts at 0 with an empty statustext; both sit between the double fields in
            // every serialized form.
            row.status = 0;
            row.statustext = "";
            // The fields from here on follow statustext in exactly this order in every reader and
            // writer below.
            row.AFSRW = 0.0;
            row.AFSTW = 0.0;
            row.Aabgemges = 0.0;
            row.Ab_a_Kat1 = 0.0;
            row.Ab_a_Kat2 = 0.0;
            row.Ab_a_Kat3 = 0.0;
            row.AbmindFaktorFD = 0.0;
            row.CsbEntlKonzentration = 0.0;
            row.EntlastungsfrachtAFS = 0.0;
            row.LangGewichtProduktDI = 0.0;
            row.MittlAbflussbeiwert = 0.0;
            row.NormRwKonzentr = 0.0;
            row.StoffaustragGesamtAFS = 0.0;
            row.StoffaustragKaAblaufAFS = 0.0;
            row.arafs = 0.0;
            row.brafs = 0.0;
            row.ceA102 = 0.0;
            row.gesamtvolumenErforderlichA102 = 0.0;
            row.mA102 = 0.0;
            row.qrA102 = 0.0;
            row.qreA102 = 0.0;
            row.qtA102 = 0.0;
            row.vmin = 0.0;
            row.vsminBemesssung = 0.0;
            // The last assignment wins, so typk ends as Bemessung. Create then replaces it with
            // the requested kind, and each reader replaces it with the stored value.
            row.typk = (int)TypA128Kind.Bemessung;
        }

        /// <summary>
        /// Checks only this table, not the registry that ReadMergeInInventory queries through
        /// KosimSystem.Exists. An ID that only another table uses therefore gives false here.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.A128.Any(r => r.id == id);
        }

        /// <summary>
        /// Legt den A128-Datensatz der Art für das Bauwerk an; gibt seine ID zurück.
        /// </summary>
        public static int Create(ref InventoryManager manager, string bezeichnung, int idBauwerk, TypA128Kind typ)
        {
            int id;
            // The row takes the ID that KosimSystem.Create hands back for object type A128, so
            // each A128 row ID comes from KosimSystem.
            KosimSystem.Create(ref manager, Objekttyp.A128, out id);
            // Create ignores manager.Merge and always builds and adds the row in the live
            // inventory, never in dsMerge.
            KosimInventory.A128Row row = manager.dsKosimInventory.A128.NewA128Row();
            // RowInit runs first, so every field not assigned below keeps its default; the typk
            // assigned next replaces the Bemessung default.
            RowInit(ref row);
            row.id = id;
            // No existing row of the same structure and kind is checked for. Calling Create twice
            // for one structure and kind gives two rows, and the kind-specific Get then returns
            // the earlier one.
            row.typk = (int)typ;
            // Null is stored as the empty string, so the writers, which pass Bezeichnung on as it
            // is, always get a string.
            row.Bezeichnung = bezeichnung ?? "";
            row.IDBauwerk = idBauwerk;
            // The rain gauge reference is taken from the simulation base data at creation time.
            // Within this class only UpdateID_Merge changes it later.
            row.IDRegenschreiber = Simulationsgrunddaten.GetIDRegen(ref manager);
            // The row joins the table only after all of its fields are set. The returned ID is the
            // row's own, not the structure's.
            manager.dsKosimInventory.A128.AddA128Row(row);
            return id;
        }

        /// <summary>
        /// Löscht alle A128-Datensätze des Bauwerks.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idBauwerk)
        {
            // The matches are copied to a list first because rows are removed from the same table
            // inside the loop. The lazy Where query would otherwise enumerate a collection that
            // changes as it runs. A structure without A128 rows leaves both the table and
            // KosimSystem unchanged.
            foreach (KosimInventory.A128Row row in manager.dsKosimInventory.A128.Where(r => r.IDBauwerk == idBauwerk).ToList())
            {
                // The system entry is deleted before the row, so it goes while row.id can still be
                // read; this happens once for each row of the structure, whatever its kind.
                KosimSystem.Delete(ref manager, row.id);
                // After removal the row is no longer found by Get, Exist or the writers.
                manager.dsKosimInventory.A128.RemoveA128Row(row);
            }
        }

        /// <summary>
        /// Erster A128-Datensatz des Bauwerks (null, wenn es keinen gibt)
        /// </summary>
        public static KosimInventory.A128Row Get(ref InventoryManager manager, int idBauwerk)
        {
            // Ignores the kind. When a structure has both a Bemessung and a FiktivesZentralbecken
            // row, the one earlier in table order is returned. Callers that need one particular
            // kind use the overload below.
            return manager.dsKosimInventory.A128.FirstOrDefault(r => r.IDBauwerk == idBauwerk);
        }

        /// <summary>
        /// Returns the first row whose structure and kind both match, or null. The kind is compared
        /// as the int stored in typk, so TypA128Kind.Bemessung matches a typk holding that enum's
        /// integer value.
        /// </summary>
        public static KosimInventory.A128Row Get(ref InventoryManager manager, int idBauwerk, TypA128Kind typ)
        {
            return manager.dsKosimInventory.A128.FirstOrDefault(r => r.IDBauwerk == idBauwerk && r.typk == (int)typ);
        }

        /// <summary>
        /// true, wenn das gewählte Volumen der Bemessung als vorhandenes Volumen des Bauwerks
        /// eingetragen werden soll
        /// </summary>
        public static bool GewaehltesVolumenEintragen(ref InventoryManager manager, int idBauwerk)
        {
            // Only the Bemessung row counts; a FiktivesZentralbecken row of the same structure
            // with the flag set is not looked at.
            KosimInventory.A128Row row = Get(ref manager, idBauwerk, TypA128Kind.Bemessung);
            // A structure without a Bemessung row gives false instead of an exception, because the
            // null check short-circuits before the flag is read.
            return row != null && row.GewaehltesVolAlsVorhandenes;
        }

        /// <summary>
        /// Das in der Bemessung gewählte Volumen des Bauwerks (0 ohne Bemessung)
        /// </summary>
        public static double GetVerf(ref InventoryManager manager, int idBauwerk)
        {
            // Reads only the Bemessung row, as GewaehltesVolumenEintragen does. It therefore
            // returns 0.0 both when that row is absent and when the chosen volume is still at its
            // RowInit default.
            KosimInventory.A128Row row = Get(ref manager, idBauwerk, TypA128Kind.Bemessung);
            return row == null ? 0.0 : row.GewaehltesVolumen;
        }

        /// <summary>
        /// Die A128-Datensätze tragen die Bezeichnung ihres Bauwerks.
        /// </summary>
        public static void SnychronisiereBezeichnung(ref InventoryManager manager, int idBauwerk, string bezeichnung)
        {
            // Every row of the structure takes the new name, whatever its kind. With no rows
            // nothing happens, and other structures' rows stay as they are.
            foreach (KosimInventory.A128Row row in manager.dsKosimInventory.A128.Where(r => r.IDBauwerk == idBauwerk).ToList())
                row.Bezeichnung = bezeichnung;
        }

        #region Dateien

        /// <summary>
        /// Liest einen CSV-Datensatz (nach der Kennung); die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The Merge flag picks the data set: the live inventory normally, dsMerge while
            // merging. The row is created from the same table it is added to at the end, because a
            // DataRow can only be added to the table that created it.
            KosimInventory.A128Row row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.A128.NewA128Row();
            else
                row = manager.dsMerge.A128.NewA128Row();
            // RowInit runs although every field is read below, so each column holds a value before
            // the first read. If a read throws partway, the detached row is simply never added.
            RowInit(ref row);
            // Fields are read strictly in the order Write(CSVWriter) writes them. Adding, removing
            // or moving a field on only one side shifts every later value into the wrong column,
            // or makes a typed read fail.
            row.id = csv.ReadInt32();
            row.typk = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDBauwerk = csv.ReadInt32();
            row.IDRegenschreiber = csv.ReadInt32();
            row.AuGG = csv.ReadDouble();
            row.AuTG = csv.ReadDouble();
            row.FliesszeitMax = csv.ReadDouble();
            row.NeigungMitt = csv.ReadDouble();
            row.DmalI = csv.ReadDouble();
            row.Qm = csv.ReadDouble();
            row.Qt24 = csv.ReadDouble();
            row.Qtx = csv.ReadDouble();
            row.Qf24 = csv.ReadDouble();
            row.QrT24 = csv.ReadDouble();
            row.CSB = csv.ReadDouble();
            row.HNA = csv.ReadDouble();
            row.MNQ = csv.ReadDouble();
            row.Entlastungsrate = csv.ReadDouble();
            row.SpeichervolumenSpezifisch = csv.ReadDouble();
            row.GesamtvolumenErforderlich = csv.ReadDouble();
            row.VolumenAnrechenbar = csv.ReadDouble();
            row.VolumenErforderlich = csv.ReadDouble();
            row.GewaehltesVolumen = csv.ReadDouble();
            // The only Boolean sits between the doubles; its position must match the WriteBoolean
            // call in the CSV writer.
            row.GewaehltesVolAlsVorhandenes = csv.ReadBoolean();
            row.n = csv.ReadDouble();
            row.Qr24 = csv.ReadDouble();
            row.qr = csv.ReadDouble();
            row.qt = csv.ReadDouble();
            row.af = csv.ReadDouble();
            row.Qre = csv.ReadDouble();
            row.m = csv.ReadDouble();
            row.xa = csv.ReadDouble();
            row.ac = csv.ReadDouble();
            row.ah = csv.ReadDouble();
            row.aa = csv.ReadDouble();
            row.cb = csv.ReadDouble();
            row.ce = csv.ReadDouble();
            row.Entlastungsfracht = csv.ReadDouble();
            row.ZuschlagSKUE = csv.ReadDouble();
            row.eNull = csv.ReadDouble();
            row.vs = csv.ReadDouble();
            row.vsmin = csv.ReadDouble();
            row.v = csv.ReadDouble();
            row.dI = csv.ReadDouble();
            row.t = csv.ReadDouble();
            row.e1 = csv.ReadDouble();
            row.h1 = csv.ReadDouble();
            row.h2 = csv.ReadDouble();
            row.vs1 = csv.ReadDouble();
            // status and statustext are the only int and string after the first six fields. They
            // must stay between vs1 and AFSRW in both directions.
            row.status = csv.ReadInt32();
            row.statustext = csv.ReadString();
            row.AFSRW = csv.ReadDouble();
            row.AFSTW = csv.ReadDouble();
            row.Aabgemges = csv.ReadDouble();
            row.Ab_a_Kat1 = csv.ReadDouble();
            row.Ab_a_Kat2 = csv.ReadDouble();
            row.Ab_a_Kat3 = csv.ReadDouble();
            row.AbmindFaktorFD = csv.ReadDouble();
            row.CsbEntlKonzentration = csv.ReadDouble();
            row.EntlastungsfrachtAFS = csv.ReadDouble();
            row.LangGewichtProduktDI = csv.ReadDouble();
            row.MittlAbflussbeiwert = csv.ReadDouble();
            row.NormRwKonzentr = csv.ReadDouble();
            row.StoffaustragGesamtAFS = csv.ReadDouble();
            row.StoffaustragKaAblaufAFS = csv.ReadDouble();
            row.arafs = csv.ReadDouble();
            row.brafs = csv.ReadDouble();
            row.ceA102 = csv.ReadDouble();
            row.gesamtvolumenErforderlichA102 = csv.ReadDouble();
            row.mA102 = csv.ReadDouble();
            row.qrA102 = csv.ReadDouble();
            row.qreA102 = csv.ReadDouble();
            row.qtA102 = csv.ReadDouble();
            row.vmin = csv.ReadDouble();
            row.vsminBemesssung = csv.ReadDouble();
            // The row is added only after the whole record was read, to the same data set chosen
            // at the top; an exception during reading leaves both tables unchanged.
            if (!manager.Merge)
                manager.dsKosimInventory.A128.AddA128Row(row);
            else
                manager.dsMerge.A128.AddA128Row(row);
        }

        /// <summary>
        /// Writes every row of the live inventory, never dsMerge, one CSV line per row, after an
        /// optional header line from WriteHeader. An empty table with withHeader set yields the
        /// header line alone.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // Every data line starts with the A128 identifier from the resources. CSV Read begins
            // after this identifier, so the caller has to consume it before calling Read.
            string kennung = manager.rm.GetString("CSVKennungA128");
            foreach (KosimInventory.A128Row row in manager.dsKosimInventory.A128.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.typk);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDBauwerk);
                csv.WriteInt32(row.IDRegenschreiber);
                csv.WriteDouble(row.AuGG);
                csv.WriteDouble(row.AuTG);
                csv.WriteDouble(row.FliesszeitMax);
                csv.WriteDouble(row.NeigungMitt);
                csv.WriteDouble(row.DmalI);
                csv.WriteDouble(row.Qm);
                csv.WriteDouble(row.Qt24);
                csv.WriteDouble(row.Qtx);
                csv.WriteDouble(row.Qf24);
                csv.WriteDouble(row.QrT24);
                csv.WriteDouble(row.CSB);
                csv.WriteDouble(row.HNA);
                csv.WriteDouble(row.MNQ);
                csv.WriteDouble(row.Entlastungsrate);
                csv.WriteDouble(row.SpeichervolumenSpezifisch);
                csv.WriteDouble(row.GesamtvolumenErforderlich);
                csv.WriteDouble(row.VolumenAnrechenbar);
                csv.WriteDouble(row.VolumenErforderlich);
                csv.WriteDouble(row.GewaehltesVolumen);
                // The Boolean goes through WriteBoolean so that ReadBoolean meets it at the same
                // position when the line is read back.
                csv.WriteBoolean(row.GewaehltesVolAlsVorhandenes);
                csv.WriteDouble(row.n);
                csv.WriteDouble(row.Qr24);
                csv.WriteDouble(row.qr);
                csv.WriteDouble(row.qt);
                csv.WriteDouble(row.af);
                csv.WriteDouble(row.Qre);
                csv.WriteDouble(row.m);
                csv.WriteDouble(row.xa);
                csv.WriteDouble(row.ac);
                csv.WriteDouble(row.ah);
                csv.WriteDouble(row.aa);
                csv.WriteDouble(row.cb);
                csv.WriteDouble(row.ce);
                csv.WriteDouble(row.Entlastungsfracht);
                csv.WriteDouble(row.ZuschlagSKUE);
                csv.WriteDouble(row.eNull);
                csv.WriteDouble(row.vs);
                csv.WriteDouble(row.vsmin);
                csv.WriteDouble(row.v);
                csv.WriteDouble(row.dI);
                csv.WriteDouble(row.t);
                csv.WriteDouble(row.e1);
                csv.WriteDouble(row.h1);
                csv.WriteDouble(row.h2);
                csv.WriteDouble(row.vs1);
                csv.WriteInt32(row.status);
                csv.WriteString(row.statustext);
                csv.WriteDouble(row.AFSRW);
                csv.WriteDouble(row.AFSTW);
                csv.WriteDouble(row.Aabgemges);
                csv.WriteDouble(row.Ab_a_Kat1);
                csv.WriteDouble(row.Ab_a_Kat2);
                csv.WriteDouble(row.Ab_a_Kat3);
                csv.WriteDouble(row.AbmindFaktorFD);
                csv.WriteDouble(row.CsbEntlKonzentration);
                csv.WriteDouble(row.EntlastungsfrachtAFS);
                csv.WriteDouble(row.LangGewichtProduktDI);
                csv.WriteDouble(row.MittlAbflussbeiwert);
                csv.WriteDouble(row.NormRwKonzentr);
                csv.WriteDouble(row.StoffaustragGesamtAFS);
                csv.WriteDouble(row.StoffaustragKaAblaufAFS);
                csv.WriteDouble(row.arafs);
                csv.WriteDouble(row.brafs);
                csv.WriteDouble(row.ceA102);
                csv.WriteDouble(row.gesamtvolumenErforderlichA102);
                csv.WriteDouble(row.mA102);
                csv.WriteDouble(row.qrA102);
                csv.WriteDouble(row.qreA102);
                csv.WriteDouble(row.qtA102);
                csv.WriteDouble(row.vmin);
                csv.WriteDouble(row.vsminBemesssung);
                // The line is closed after the last field, so each row takes exactly one CSV line.
                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes one line that names every column as resource text, an underscore and the field's
        /// TypeCode, in the same order as the data lines.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // A blank row is created and initialised only so each typed field can report its
            // TypeCode; it is never added to the table.
            KosimInventory.A128Row row = manager.dsKosimInventory.A128.NewA128Row();
            RowInit(ref row);
            // The fixed marker HEADER_A128 takes the place that the resource identifier holds on
            // each data line.
            csv.WriteString("HEADER_A128");
            // id is an int, so its cell is the resource text for id followed by _Int32. Likewise a
            // double field such as AuGG ends in _Double, Bezeichnung in _String and
            // GewaehltesVolAlsVorhandenes in _Boolean.
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("typk") + "_" + row.typk.GetTypeCode().ToString());
            // GetTypeCode is called on the string value itself, so Bezeichnung must not be null
            // here; RowInit has set it to the empty string.
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDBauwerk") + "_" + row.IDBauwerk.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDRegenschreiber") + "_" + row.IDRegenschreiber.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AuGG") + "_" + row.AuGG.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AuTG") + "_" + row.AuTG.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FliesszeitMax") + "_" + row.FliesszeitMax.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("NeigungMitt") + "_" + row.NeigungMitt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DmalI") + "_" + row.DmalI.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qm") + "_" + row.Qm.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qt24") + "_" + row.Qt24.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qtx") + "_" + row.Qtx.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qf24") + "_" + row.Qf24.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("QrT24") + "_" + row.QrT24.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("CSB") + "_" + row.CSB.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("HNA") + "_" + row.HNA.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MNQ") + "_" + row.MNQ.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Entlastungsrate") + "_" + row.Entlastungsrate.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SpeichervolumenSpezifisch") + "_" + row.SpeichervolumenSpezifisch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GesamtvolumenErforderlich") + "_" + row.GesamtvolumenErforderlich.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VolumenAnrechenbar") + "_" + row.VolumenAnrechenbar.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VolumenErforderlich") + "_" + row.VolumenErforderlich.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GewaehltesVolumen") + "_" + row.GewaehltesVolumen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GewaehltesVolAlsVorhandenes") + "_" + row.GewaehltesVolAlsVorhandenes.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("n") + "_" + row.n.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qr24") + "_" + row.Qr24.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("qr") + "_" + row.qr.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("qt") + "_" + row.qt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("af") + "_" + row.af.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qre") + "_" + row.Qre.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("m") + "_" + row.m.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("xa") + "_" + row.xa.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ac") + "_" + row.ac.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ah") + "_" + row.ah.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("aa") + "_" + row.aa.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("cb") + "_" + row.cb.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ce") + "_" + row.ce.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Entlastungsfracht") + "_" + row.Entlastungsfracht.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ZuschlagSKUE") + "_" + row.ZuschlagSKUE.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("eNull") + "_" + row.eNull.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("vs") + "_" + row.vs.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("vsmin") + "_" + row.vsmin.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("v") + "_" + row.v.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("dI") + "_" + row.dI.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("t") + "_" + row.t.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("e1") + "_" + row.e1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("h1") + "_" + row.h1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("h2") + "_" + row.h2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("vs1") + "_" + row.vs1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("status") + "_" + row.status.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("statustext") + "_" + row.statustext.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AFSRW") + "_" + row.AFSRW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AFSTW") + "_" + row.AFSTW.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Aabgemges") + "_" + row.Aabgemges.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Ab_a_Kat1") + "_" + row.Ab_a_Kat1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Ab_a_Kat2") + "_" + row.Ab_a_Kat2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Ab_a_Kat3") + "_" + row.Ab_a_Kat3.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AbmindFaktorFD") + "_" + row.AbmindFaktorFD.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("CsbEntlKonzentration") + "_" + row.CsbEntlKonzentration.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("EntlastungsfrachtAFS") + "_" + row.EntlastungsfrachtAFS.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("LangGewichtProduktDI") + "_" + row.LangGewichtProduktDI.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MittlAbflussbeiwert") + "_" + row.MittlAbflussbeiwert.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("NormRwKonzentr") + "_" + row.NormRwKonzentr.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StoffaustragGesamtAFS") + "_" + row.StoffaustragGesamtAFS.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("StoffaustragKaAblaufAFS") + "_" + row.StoffaustragKaAblaufAFS.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("arafs") + "_" + row.arafs.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("brafs") + "_" + row.brafs.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("ceA102") + "_" + row.ceA102.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("gesamtvolumenErforderlichA102") + "_" + row.gesamtvolumenErforderlichA102.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mA102") + "_" + row.mA102.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("qrA102") + "_" + row.qrA102.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("qreA102") + "_" + row.qreA102.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("qtA102") + "_" + row.qtA102.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("vmin") + "_" + row.vmin.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("vsminBemesssung") + "_" + row.vsminBemesssung.GetTypeCode().ToString());
            // Ending the line here keeps the header a single line before the first data line.
            csv.NextLine();
        }

        /// <summary>
        /// Liest einen Datensatz der Binärdatei (nach der Kennung); die Reihenfolge entspricht Write(BINWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin, Version version)
        {
            // Works like the CSV reader: the Merge flag picks the target data set, and the row is
            // created from that table and added to it only once every field is read.
            KosimInventory.A128Row row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.A128.NewA128Row();
            else
                row = manager.dsMerge.A128.NewA128Row();
            RowInit(ref row);
            // Each value is read with the BinaryReader method for its exact type, in the order
            // Write(BINWriter) emits them. A type mismatch, such as reading an int where a double
            // was written, shifts every value after it.
            row.id = bin.ReadInt32();
            row.typk = bin.ReadInt32();
            // ReadString expects the length-prefixed form that BinaryReader defines, so the string
            // fields must be written in that form.
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDBauwerk = bin.ReadInt32();
            row.IDRegenschreiber = bin.ReadInt32();
            row.AuGG = bin.ReadDouble();
            row.AuTG = bin.ReadDouble();
            row.FliesszeitMax = bin.ReadDouble();
            row.NeigungMitt = bin.ReadDouble();
            row.DmalI = bin.ReadDouble();
            row.Qm = bin.ReadDouble();
            row.Qt24 = bin.ReadDouble();
            row.Qtx = bin.ReadDouble();
            row.Qf24 = bin.ReadDouble();
            row.QrT24 = bin.ReadDouble();
            row.CSB = bin.ReadDouble();
            row.HNA = bin.ReadDouble();
            row.MNQ = bin.ReadDouble();
            row.Entlastungsrate = bin.ReadDouble();
            row.SpeichervolumenSpezifisch = bin.ReadDouble();
            row.GesamtvolumenErforderlich = bin.ReadDouble();
            row.VolumenAnrechenbar = bin.ReadDouble();
            row.VolumenErforderlich = bin.ReadDouble();
            row.GewaehltesVolumen = bin.ReadDouble();
            // A single Boolean is read here, matching where the binary writer writes
            // GewaehltesVolAlsVorhandenes.
            row.GewaehltesVolAlsVorhandenes = bin.ReadBoolean();
            row.n = bin.ReadDouble();
            row.Qr24 = bin.ReadDouble();
            row.qr = bin.ReadDouble();
            row.qt = bin.ReadDouble();
            row.af = bin.ReadDouble();
            row.Qre = bin.ReadDouble();
            row.m = bin.ReadDouble();
            row.xa = bin.ReadDouble();
            row.ac = bin.ReadDouble();
            row.ah = bin.ReadDouble();
            row.aa = bin.ReadDouble();
            row.cb = bin.ReadDouble();
            row.ce = bin.ReadDouble();
            row.Entlastungsfracht = bin.ReadDouble();
            row.ZuschlagSKUE = bin.ReadDouble();
            row.eNull = bin.ReadDouble();
            row.vs = bin.ReadDouble();
            row.vsmin = bin.ReadDouble();
            row.v = bin.ReadDouble();
            row.dI = bin.ReadDouble();
            row.t = bin.ReadDouble();
            row.e1 = bin.ReadDouble();
            row.h1 = bin.ReadDouble();
            row.h2 = bin.ReadDouble();
            row.vs1 = bin.ReadDouble();
            row.status = bin.ReadInt32();
            row.statustext = bin.ReadString();
            row.AFSRW = bin.ReadDouble();
            row.AFSTW = bin.ReadDouble();
            row.Aabgemges = bin.ReadDouble();
            row.Ab_a_Kat1 = bin.ReadDouble();
            row.Ab_a_Kat2 = bin.ReadDouble();
            row.Ab_a_Kat3 = bin.ReadDouble();
            row.AbmindFaktorFD = bin.ReadDouble();
            row.CsbEntlKonzentration = bin.ReadDouble();
            row.EntlastungsfrachtAFS = bin.ReadDouble();
            row.LangGewichtProduktDI = bin.ReadDouble();
            row.MittlAbflussbeiwert = bin.ReadDouble();
            row.NormRwKonzentr = bin.ReadDouble();
            row.StoffaustragGesamtAFS = bin.ReadDouble();
            row.StoffaustragKaAblaufAFS = bin.ReadDouble();
            row.arafs = bin.ReadDouble();
            row.brafs = bin.ReadDouble();
            row.ceA102 = bin.ReadDouble();
            row.gesamtvolumenErforderlichA102 = bin.ReadDouble();
            row.mA102 = bin.ReadDouble();
            row.qrA102 = bin.ReadDouble();
            row.qreA102 = bin.ReadDouble();
            row.qtA102 = bin.ReadDouble();
            row.vmin = bin.ReadDouble();
            row.vsminBemesssung = bin.ReadDouble();
            // As with the CSV reader, the row is added only after the last field; a truncated
            // stream throws before this point, and no row is added.
            if (!manager.Merge)
                manager.dsKosimInventory.A128.AddA128Row(row);
            else
                manager.dsMerge.A128.AddA128Row(row);
        }

        /// <summary>
        /// Writes every row of the live inventory one after another, with no count or terminator.
        /// Each row starts with the A128 object type code, which Read(BinaryReader) does not read
        /// itself.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.A128Row row in manager.dsKosimInventory.A128.Rows)
            {
                // The object type code comes first as an int, ahead of the id. It stays in the
                // stream for the caller of Read to consume before the row's fields.
                bin.Write((int)Objekttyp.A128);
                bin.Write(row.id);
                bin.Write(row.typk);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDBauwerk);
                bin.Write(row.IDRegenschreiber);
                bin.Write(row.AuGG);
                bin.Write(row.AuTG);
                bin.Write(row.FliesszeitMax);
                bin.Write(row.NeigungMitt);
                bin.Write(row.DmalI);
                bin.Write(row.Qm);
                bin.Write(row.Qt24);
                bin.Write(row.Qtx);
                bin.Write(row.Qf24);
                bin.Write(row.QrT24);
                bin.Write(row.CSB);
                bin.Write(row.HNA);
                bin.Write(row.MNQ);
                bin.Write(row.Entlastungsrate);
                bin.Write(row.SpeichervolumenSpezifisch);
                bin.Write(row.GesamtvolumenErforderlich);
                bin.Write(row.VolumenAnrechenbar);
                bin.Write(row.VolumenErforderlich);
                bin.Write(row.GewaehltesVolumen);
                // The Boolean uses the same position that ReadBoolean expects on the reading side.
                bin.Write(row.GewaehltesVolAlsVorhandenes);
                bin.Write(row.n);
                bin.Write(row.Qr24);
                bin.Write(row.qr);
                bin.Write(row.qt);
                bin.Write(row.af);
                bin.Write(row.Qre);
                bin.Write(row.m);
                bin.Write(row.xa);
                bin.Write(row.ac);
                bin.Write(row.ah);
                bin.Write(row.aa);
                bin.Write(row.cb);
                bin.Write(row.ce);
                bin.Write(row.Entlastungsfracht);
                bin.Write(row.ZuschlagSKUE);
                bin.Write(row.eNull);
                bin.Write(row.vs);
                bin.Write(row.vsmin);
                bin.Write(row.v);
                bin.Write(row.dI);
                bin.Write(row.t);
                bin.Write(row.e1);
                bin.Write(row.h1);
                bin.Write(row.h2);
                bin.Write(row.vs1);
                bin.Write(row.status);
                bin.Write(row.statustext);
                bin.Write(row.AFSRW);
                bin.Write(row.AFSTW);
                bin.Write(row.Aabgemges);
                bin.Write(row.Ab_a_Kat1);
                bin.Write(row.Ab_a_Kat2);
                bin.Write(row.Ab_a_Kat3);
                bin.Write(row.AbmindFaktorFD);
                bin.Write(row.CsbEntlKonzentration);
                bin.Write(row.EntlastungsfrachtAFS);
                bin.Write(row.LangGewichtProduktDI);
                bin.Write(row.MittlAbflussbeiwert);
                bin.Write(row.NormRwKonzentr);
                bin.Write(row.StoffaustragGesamtAFS);
                bin.Write(row.StoffaustragKaAblaufAFS);
                bin.Write(row.arafs);
                bin.Write(row.brafs);
                bin.Write(row.ceA102);
                bin.Write(row.gesamtvolumenErforderlichA102);
                bin.Write(row.mA102);
                bin.Write(row.qrA102);
                bin.Write(row.qreA102);
                bin.Write(row.qtA102);
                bin.Write(row.vmin);
                bin.Write(row.vsminBemesssung);
            }
        }

        /// <summary>
        /// Liest ein Element A128; der Reader steht auf dessen Anfang. Fehlende Unterelemente behalten die Werte von RowInit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            // The target data set is chosen as in the other readers. The reader must stand on the
            // A128 start tag when called, because the id attribute is read before the loop moves
            // away from it.
            KosimInventory.A128Row row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.A128.NewA128Row();
            else
                row = manager.dsMerge.A128.NewA128Row();
            RowInit(ref row);
            // The id is an attribute, not a child element, matching Write(XmlTextWriter).
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            // Reads node by node until the closing A128 tag. Child elements may come in any order,
            // and elements with unknown names are skipped without error.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Each child name selects one field. A name that appears twice overwrites
                        // the earlier value, and names are compared with case, so a tag with
                        // different letter case is ignored.
                        if (tr.Name.CompareTo("typk") == 0)
                            row.typk = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("IDBauwerk") == 0)
                            row.IDBauwerk = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("IDRegenschreiber") == 0)
                            row.IDRegenschreiber = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("AuGG") == 0)
                            row.AuGG = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("AuTG") == 0)
                            row.AuTG = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("FliesszeitMax") == 0)
                            row.FliesszeitMax = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("NeigungMitt") == 0)
                            row.NeigungMitt = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("DmalI") == 0)
                            row.DmalI = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Qm") == 0)
                            row.Qm = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Qt24") == 0)
                            row.Qt24 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Qtx") == 0)
                            row.Qtx = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Qf24") == 0)
                            row.Qf24 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("QrT24") == 0)
                            row.QrT24 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("CSB") == 0)
                            row.CSB = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("HNA") == 0)
                            row.HNA = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("MNQ") == 0)
                            row.MNQ = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Entlastungsrate") == 0)
                            row.Entlastungsrate = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("SpeichervolumenSpezifisch") == 0)
                            row.SpeichervolumenSpezifisch = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GesamtvolumenErforderlich") == 0)
                            row.GesamtvolumenErforderlich = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("VolumenAnrechenbar") == 0)
                            row.VolumenAnrechenbar = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("VolumenErforderlich") == 0)
                            row.VolumenErforderlich = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GewaehltesVolumen") == 0)
                            row.GewaehltesVolumen = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GewaehltesVolAlsVorhandenes") == 0)
                            row.GewaehltesVolAlsVorhandenes = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("n") == 0)
                            row.n = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Qr24") == 0)
                            row.Qr24 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("qr") == 0)
                            row.qr = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("qt") == 0)
                            row.qt = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("af") == 0)
                            row.af = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Qre") == 0)
                            row.Qre = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("m") == 0)
                            row.m = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("xa") == 0)
                            row.xa = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("ac") == 0)
                            row.ac = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("ah") == 0)
                            row.ah = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("aa") == 0)
                            row.aa = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("cb") == 0)
                            row.cb = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("ce") == 0)
                            row.ce = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Entlastungsfracht") == 0)
                            row.Entlastungsfracht = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("ZuschlagSKUE") == 0)
                            row.ZuschlagSKUE = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("eNull") == 0)
                            row.eNull = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("vs") == 0)
                            row.vs = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("vsmin") == 0)
                            row.vsmin = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("v") == 0)
                            row.v = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("dI") == 0)
                            row.dI = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("t") == 0)
                            row.t = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("e1") == 0)
                            row.e1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("h1") == 0)
                            row.h1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("h2") == 0)
                            row.h2 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("vs1") == 0)
                            row.vs1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("status") == 0)
                            row.status = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("statustext") == 0)
                            row.statustext = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("AFSRW") == 0)
                            row.AFSRW = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("AFSTW") == 0)
                            row.AFSTW = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Aabgemges") == 0)
                            row.Aabgemges = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Ab_a_Kat1") == 0)
                            row.Ab_a_Kat1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Ab_a_Kat2") == 0)
                            row.Ab_a_Kat2 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Ab_a_Kat3") == 0)
                            row.Ab_a_Kat3 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("AbmindFaktorFD") == 0)
                            row.AbmindFaktorFD = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("CsbEntlKonzentration") == 0)
                            row.CsbEntlKonzentration = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("EntlastungsfrachtAFS") == 0)
                            row.EntlastungsfrachtAFS = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("LangGewichtProduktDI") == 0)
                            row.LangGewichtProduktDI = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("MittlAbflussbeiwert") == 0)
                            row.MittlAbflussbeiwert = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("NormRwKonzentr") == 0)
                            row.NormRwKonzentr = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("StoffaustragGesamtAFS") == 0)
                            row.StoffaustragGesamtAFS = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("StoffaustragKaAblaufAFS") == 0)
                            row.StoffaustragKaAblaufAFS = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("arafs") == 0)
                            row.arafs = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("brafs") == 0)
                            row.brafs = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("ceA102") == 0)
                            row.ceA102 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("gesamtvolumenErforderlichA102") == 0)
                            row.gesamtvolumenErforderlichA102 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("mA102") == 0)
                            row.mA102 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("qrA102") == 0)
                            row.qrA102 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("qreA102") == 0)
                            row.qreA102 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("qtA102") == 0)
                            row.qtA102 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("vmin") == 0)
                            row.vmin = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("vsminBemesssung") == 0)
                            row.vsminBemesssung = XMLHelper.getElementDouble(tr);
                        // break leaves only the switch; the while loop goes on with the next node.
                        break;
                    // End tags of child elements reach the break below; only the A128 end tag
                    // finishes the record.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("A128") == 0)
                        {
                            // The row is added only here. Input that ends before the closing A128
                            // tag makes tr.Read return false, and the method ends without adding
                            // anything.
                            if (!manager.Merge)
                                manager.dsKosimInventory.A128.AddA128Row(row);
                            else
                                manager.dsMerge.A128.AddA128Row(row);
                            // Returning leaves the reader on the A128 end tag, so the caller
                            // carries on with whatever node follows.
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one A128 element per live-inventory row, using the element names that the XML
        /// reader matches, with every field written even at its default.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.A128Row row in manager.dsKosimInventory.A128.Rows)
            {
                tw.WriteStartElement("A128");
                // id is written as an attribute, which the reader fetches before entering its
                // loop.
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("typk", row.typk.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                tw.WriteElementString("IDBauwerk", row.IDBauwerk.ToString());
                tw.WriteElementString("IDRegenschreiber", row.IDRegenschreiber.ToString());
                // Doubles are formatted with manager.nf rather than the thread's current culture.
                // Integers and the Boolean use their plain ToString, and strings are written as
                // they are.
                tw.WriteElementString("AuGG", row.AuGG.ToString(manager.nf));
                tw.WriteElementString("AuTG", row.AuTG.ToString(manager.nf));
                tw.WriteElementString("FliesszeitMax", row.FliesszeitMax.ToString(manager.nf));
                tw.WriteElementString("NeigungMitt", row.NeigungMitt.ToString(manager.nf));
                tw.WriteElementString("DmalI", row.DmalI.ToString(manager.nf));
                tw.WriteElementString("Qm", row.Qm.ToString(manager.nf));
                tw.WriteElementString("Qt24", row.Qt24.ToString(manager.nf));
                tw.WriteElementString("Qtx", row.Qtx.ToString(manager.nf));
                tw.WriteElementString("Qf24", row.Qf24.ToString(manager.nf));
                tw.WriteElementString("QrT24", row.QrT24.ToString(manager.nf));
                tw.WriteElementString("CSB", row.CSB.ToString(manager.nf));
                tw.WriteElementString("HNA", row.HNA.ToString(manager.nf));
                tw.WriteElementString("MNQ", row.MNQ.ToString(manager.nf));
                tw.WriteElementString("Entlastungsrate", row.Entlastungsrate.ToString(manager.nf));
                tw.WriteElementString("SpeichervolumenSpezifisch", row.SpeichervolumenSpezifisch.ToString(manager.nf));
                tw.WriteElementString("GesamtvolumenErforderlich", row.GesamtvolumenErforderlich.ToString(manager.nf));
                tw.WriteElementString("VolumenAnrechenbar", row.VolumenAnrechenbar.ToString(manager.nf));
                tw.WriteElementString("VolumenErforderlich", row.VolumenErforderlich.ToString(manager.nf));
                tw.WriteElementString("GewaehltesVolumen", row.GewaehltesVolumen.ToString(manager.nf));
                // bool.ToString writes True or False, not a number.
                tw.WriteElementString("GewaehltesVolAlsVorhandenes", row.GewaehltesVolAlsVorhandenes.ToString());
                tw.WriteElementString("n", row.n.ToString(manager.nf));
                tw.WriteElementString("Qr24", row.Qr24.ToString(manager.nf));
                tw.WriteElementString("qr", row.qr.ToString(manager.nf));
                tw.WriteElementString("qt", row.qt.ToString(manager.nf));
                tw.WriteElementString("af", row.af.ToString(manager.nf));
                tw.WriteElementString("Qre", row.Qre.ToString(manager.nf));
                tw.WriteElementString("m", row.m.ToString(manager.nf));
                tw.WriteElementString("xa", row.xa.ToString(manager.nf));
                tw.WriteElementString("ac", row.ac.ToString(manager.nf));
                tw.WriteElementString("ah", row.ah.ToString(manager.nf));
                tw.WriteElementString("aa", row.aa.ToString(manager.nf));
                tw.WriteElementString("cb", row.cb.ToString(manager.nf));
                tw.WriteElementString("ce", row.ce.ToString(manager.nf));
                tw.WriteElementString("Entlastungsfracht", row.Entlastungsfracht.ToString(manager.nf));
                tw.WriteElementString("ZuschlagSKUE", row.ZuschlagSKUE.ToString(manager.nf));
                tw.WriteElementString("eNull", row.eNull.ToString(manager.nf));
                tw.WriteElementString("vs", row.vs.ToString(manager.nf));
                tw.WriteElementString("vsmin", row.vsmin.ToString(manager.nf));
                tw.WriteElementString("v", row.v.ToString(manager.nf));
                tw.WriteElementString("dI", row.dI.ToString(manager.nf));
                tw.WriteElementString("t", row.t.ToString(manager.nf));
                tw.WriteElementString("e1", row.e1.ToString(manager.nf));
                tw.WriteElementString("h1", row.h1.ToString(manager.nf));
                tw.WriteElementString("h2", row.h2.ToString(manager.nf));
                tw.WriteElementString("vs1", row.vs1.ToString(manager.nf));
                // status is an int and is written without the number format, like id, typk and the
                // two references.
                tw.WriteElementString("status", row.status.ToString());
                tw.WriteElementString("statustext", row.statustext);
                tw.WriteElementString("AFSRW", row.AFSRW.ToString(manager.nf));
                tw.WriteElementString("AFSTW", row.AFSTW.ToString(manager.nf));
                tw.WriteElementString("Aabgemges", row.Aabgemges.ToString(manager.nf));
                tw.WriteElementString("Ab_a_Kat1", row.Ab_a_Kat1.ToString(manager.nf));
                tw.WriteElementString("Ab_a_Kat2", row.Ab_a_Kat2.ToString(manager.nf));
                tw.WriteElementString("Ab_a_Kat3", row.Ab_a_Kat3.ToString(manager.nf));
                tw.WriteElementString("AbmindFaktorFD", row.AbmindFaktorFD.ToString(manager.nf));
                tw.WriteElementString("CsbEntlKonzentration", row.CsbEntlKonzentration.ToString(manager.nf));
                tw.WriteElementString("EntlastungsfrachtAFS", row.EntlastungsfrachtAFS.ToString(manager.nf));
                tw.WriteElementString("LangGewichtProduktDI", row.LangGewichtProduktDI.ToString(manager.nf));
                tw.WriteElementString("MittlAbflussbeiwert", row.MittlAbflussbeiwert.ToString(manager.nf));
                tw.WriteElementString("NormRwKonzentr", row.NormRwKonzentr.ToString(manager.nf));
                tw.WriteElementString("StoffaustragGesamtAFS", row.StoffaustragGesamtAFS.ToString(manager.nf));
                tw.WriteElementString("StoffaustragKaAblaufAFS", row.StoffaustragKaAblaufAFS.ToString(manager.nf));
                tw.WriteElementString("arafs", row.arafs.ToString(manager.nf));
                tw.WriteElementString("brafs", row.brafs.ToString(manager.nf));
                tw.WriteElementString("ceA102", row.ceA102.ToString(manager.nf));
                tw.WriteElementString("gesamtvolumenErforderlichA102", row.gesamtvolumenErforderlichA102.ToString(manager.nf));
                tw.WriteElementString("mA102", row.mA102.ToString(manager.nf));
                tw.WriteElementString("qrA102", row.qrA102.ToString(manager.nf));
                tw.WriteElementString("qreA102", row.qreA102.ToString(manager.nf));
                tw.WriteElementString("qtA102", row.qtA102.ToString(manager.nf));
                tw.WriteElementString("vmin", row.vmin.ToString(manager.nf));
                tw.WriteElementString("vsminBemesssung", row.vsminBemesssung.ToString(manager.nf));
                // Each row's element is closed before the next one starts, so rows never nest.
                tw.WriteEndElement();
            }
        }


        #endregion

        #region Merge

        /// <summary>
        /// Verweise im Merge-Datensatz auf ein Bauwerk oder einen Regenschreiber mit neuer ID
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Only rows in dsMerge change. One idOld is checked against both references, so any
            // reference equal to it is changed, whichever kind of object it points to.
            foreach (KosimInventory.A128Row row in manager.dsMerge.A128.Rows)
            {
                if (row.IDBauwerk == idOld)
                    row.IDBauwerk = idNew;
                if (row.IDRegenschreiber == idOld)
                    row.IDRegenschreiber = idNew;
            }
        }

        /// <summary>
        /// Die A128-Datensätze eines übernommenen Bauwerks folgen seiner neuen Bezeichnung.
        /// </summary>
        internal static void UpdateBez_Merge(ref InventoryManager manager, int idBauwerk, string bezeichnung)
        {
            // Only rows in dsMerge are renamed, all kinds of the given structure; live rows with
            // the same IDBauwerk are left as they are.
            foreach (KosimInventory.A128Row row in manager.dsMerge.A128.Where(r => r.IDBauwerk == idBauwerk).ToList())
                row.Bezeichnung = bezeichnung;
        }

        /// <summary>
        /// Übernimmt die A128-Datensätze; kollidierende IDs erhalten eine neue.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Runs over dsMerge after the readers filled it with Merge set. Each row is copied
            // into the live table; the merge rows themselves stay in dsMerge.
            foreach (KosimInventory.A128Row row in manager.dsMerge.A128.Rows)
            {
                // An ID that KosimSystem already knows would clash after copying, so such a row
                // gets a free ID first; rows with unused IDs keep theirs.
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    // KosimSystem.UpdateID_Merge gets the old and the new ID while the row still
                    // holds the old one; only afterwards does row.id change.
                    KosimSystem.UpdateID_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                }
                // A fresh row from the live table is needed because a row created by dsMerge
                // cannot be added to another table.
                KosimInventory.A128Row newRow = manager.dsKosimInventory.A128.NewA128Row();
                // ItemArray copies all column values at once, including the possibly renumbered
                // ID. Both tables give KosimInventory.A128Row, so their columns line up.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.A128.AddA128Row(newRow);
                // The copied row's ID, new or original, is passed on to KosimSystem for the live
                // inventory once the row is in the table.
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion
    
        /// <summary>
        /// Takes the storage volumes the fictitious-central-basin run returns (one element per structure) into the
        /// structures' A128 rows of that run.
        /// </summary>
        public static void A128Bestand(ref InventoryManager manager, ref A128BestandElement[] bestand)
        {
            // Each element carries a structure ID, and only that structure's FiktivesZentralbecken
            // row is updated. An element without such a row is skipped without notice, and an
            // empty array changes nothing.
            foreach (A128BestandElement element in bestand)
            {
                KosimInventory.A128Row row = Get(ref manager, element.ID, TypA128Kind.FiktivesZentralbecken);
                // Only VolumenAnrechenbar is replaced. The Bemessung row of the same structure
                // keeps its own value, so GetVerf and GewaehltesVolumenEintragen are unaffected.
                if (row != null) row.VolumenAnrechenbar = element.VolumenAnrechenbar;
            }
        }
    }
}
