/*
 * Keeps the rows of the Rigole table in an InventoryManager's typed DataSets: dsKosimInventory
 * holds the project, dsVorbelegung the default values, and dsMerge receives rows while
 * manager.Merge is set. Create takes a new id from KosimSystem, adds a screen entry and fills the
 * row from the single default row or from RowInit. The CSV, binary and XML Read/Write pairs move
 * the same fixed sequence of columns, and each reader sends its row to dsMerge or to the project
 * by that same flag. ReadCheck loads limits into static fields that CheckAllElements compares each
 * row against. Merging renumbers colliding ids with CheckAndSet_Merge, and ReadMergeInInventory
 * then copies the rows into the project.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Rigole (Versickerungsanlage mit Speicherkörper und Dränrohr): statische Methoden auf der
    /// Tabelle Rigole des InventoryManager, nach dem Vorbild der Mulde.
    /// </summary>
    public class Rigole : KosimObjekt
    {
        public Rigole() { }

        /// <summary>
        /// Gives every column of the row a defined value. Create uses it when there is no single
        /// default row, and WriteHeader uses it for a fresh row. Each reader also calls it before
        /// filling the row. CSV and binary input then overwrite every column, but XML input keeps
        /// these values for every child element that is absent.
        /// </summary>
        private static void RowInit(ref KosimInventory.RigoleRow row)
        {
            row.id = 0;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.BemessungshaeufigkeitSoll = 1.0;
            row.IDZiel = 0;
            row.IDUeberlauf = 0;
            row.UeberlaufEntkoppeln = false;
            row.IDBauwerkSteuerung = 0;
            row.Laenge = 10.0;
            row.Breite = 1.0;
            row.Hoehe = 1.0;
            row.NutzbaresMuldenvolumen = 0.0;
            row.DurchmesserDraenrohr = 0.0;
            row.Porenanteil = 0.0;
            row.DraenrohrsohleUeberRigolensohle = 0.0;
            row.WandstaerkeDraenrohr = 0.0;
            row.Anfangsvolumen = 0.0;
            row.BeckenOffen = true;
            // The column holds the enum as an int, and every reader and writer treats it as a
            // plain Int32.
            row.TypQabDrossel = (int)TypDrosselabflussRigoleKind.LiterProSekunde;
            row.Drosselleistung = 0.0;
            row.KfWert = 0.00001;
            row.TypMaxUeberlauf = 0;
            row.MaxUeberlauf = 0.0;
            row.DrosselkennlinieBenDef = false;
            row.UeberlaufkennlinieBenDef = false;
            row.VersickerungskennlinieBenDef = false;
            row.VolumenkennlinieBenDef = false;
            row.GanglinieZulauf = false;
            row.GanglinieDrossel = false;
            row.GanglinieVersickerung = false;
            row.GanglinieUeberlauf = false;
            row.GanglinieWasserstand = false;
            row.Hilf1 = 0.0;
            row.Hilf2 = 0.0;
            row.GKKRechts = 0.0;
            row.GKKHoch = 0.0;
            row.mNN = 0.0;
        }

        /// <summary>
        /// Scans the project table with LINQ and is true as soon as one row has the id. Rows in
        /// dsMerge are not searched.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.Rigole.Any(r => r.id == id);
        }

        /// <summary>
        /// Kosimdaten: neue Rigole mit ID und Bildschirmeintrag (aus der Vorbelegung, wenn es genau
        /// eine gibt); Vorbelegung: neue Zeile der Vorbelegung, Ergebnis 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // The id stays 0 for Vorbelegung and for any other DatenKind. For any other value
            // nothing is created and 0 is returned.
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // The id comes out of KosimSystem.Create, so the system entry has to exist before
                // the screen entry and the row, which both use this id.
                KosimSystem.Create(ref manager, Objekttyp.RIGOLE, out id);
                KosimSystemScreen.Create(ref manager, id);
                KosimInventory.RigoleRow row = manager.dsKosimInventory.Rigole.NewRigoleRow();
                // The single default row is copied only when there is exactly one. With zero or
                // several default rows, RowInit supplies the values.
                if (manager.dsVorbelegung.Rigole.Rows.Count == 1)
                    row.ItemArray = manager.dsVorbelegung.Rigole[0].ItemArray;
                else
                    RowInit(ref row);
                // Copying ItemArray overwrites every column, including id and Bezeichnung. These
                // two assignments must therefore come after the copy.
                row.id = id;
                // The name is the resource text for Rigole, a space and the id. With id 17 this
                // gives "<text> 17".
                row.Bezeichnung = manager.rm.GetString("Rigole") + " " + id.ToString();
                manager.dsKosimInventory.Rigole.AddRigoleRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // A default row gets only RowInit values with id 0. It has no KosimSystem or
                // screen entry.
                KosimInventory.RigoleRow row = manager.dsVorbelegung.Rigole.NewRigoleRow();
                RowInit(ref row);
                manager.dsVorbelegung.Rigole.AddRigoleRow(row);
            }
            return id;
        }

        public static void Delete(ref InventoryManager manager, int id)
        {
            // When there is no row with the id, Get returns null and nothing is removed.
            KosimInventory.RigoleRow row = Get(ref manager, id);
            if (row != null)
                manager.dsKosimInventory.Rigole.RemoveRigoleRow(row);
        }

        public static KosimInventory.RigoleRow Get(ref InventoryManager manager, int id)
        {
            // Returns the first project row with the id, or null when there is none, so callers
            // must check for null.
            return manager.dsKosimInventory.Rigole.FirstOrDefault(r => r.id == id);
        }

        /// <summary>
        /// 0, wenn es keine Rigole mit der Bezeichnung gibt
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Uses ordinal, case-sensitive string equality. When several rows share a name, the
            // first one in table order wins.
            KosimInventory.RigoleRow row = manager.dsKosimInventory.Rigole.FirstOrDefault(r => r.Bezeichnung == bezeichnung);
            return row == null ? 0 : row.id;
        }

        /// <summary>
        /// null, wenn es die ID nicht gibt
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            KosimInventory.RigoleRow row = Get(ref manager, id);
            return row == null ? null : row.Bezeichnung;
        }

        /// <summary>
        /// Projects every project row into a Systemelement that carries its IDZiel. With no rows
        /// the result is an empty list.
        /// </summary>
        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Rigole.Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = Objekttyp.RIGOLE,
                idZiel = item.IDZiel
            }).ToList();
        }

        #region Koordinaten

        /// <summary>
        /// Richtet die Rigole beim automatischen Zeichnen aus; gibt das Ziel ihrer Transportstrecke
        /// zurück (0 ohne Ziel).
        /// </summary>
        public static int TransformKoordinates(ref InventoryManager manager, int id, ref PointF loc, int ebeneY, int ebeneX, int objectsize, PositionKind richtung)
        {
            // The elevation data is stored before the row lookup, so it is also set for an id that
            // has no Rigole row.
            KosimSystemScreen.SetElevationData(ref manager, id, loc, (int)richtung);
            KosimInventory.RigoleRow row = Get(ref manager, id);
            // Only a Rigole with a target is moved. Because loc is passed by ref, the caller sees
            // the new position. For example, ebeneY 3, ebeneX 2 and objectsize 40 give X 80 and Y
            // 120.
            if (row != null && row.IDZiel != 0)
            {
                loc.Y = ebeneY * objectsize;
                loc.X = ebeneX * objectsize;
                // IDZiel names a Transport row, and the value returned is that transport's own
                // IDZiel. When the transport row is missing, the method falls through and returns
                // 0.
                KosimInventory.TransportRow transportRow = Transport.Get(ref manager, row.IDZiel);
                if (transportRow != null)
                    return transportRow.IDZiel;
            }
            return 0;
        }

        /// <summary>
        /// -1 ohne Rigolen
        /// </summary>
        public static double GetMinGKKRechts(ref InventoryManager manager)
        {
            // The -1 avoids the InvalidOperationException that Min throws on an empty sequence. A
            // stored coordinate of -1 gives the same result.
            return manager.dsKosimInventory.Rigole.Count == 0 ? -1 : manager.dsKosimInventory.Rigole.Min(r => r.GKKRechts);
        }

        /// <summary>
        /// Same rule as GetMinGKKRechts, applied to GKKHoch: -1 when the table is empty.
        /// </summary>
        public static double GetMinGKKHoch(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Rigole.Count == 0 ? -1 : manager.dsKosimInventory.Rigole.Min(r => r.GKKHoch);
        }

        /// <summary>
        /// Maximum of GKKRechts over all project rows, or -1 when there are none.
        /// </summary>
        public static double GetMaxGKKRechts(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Rigole.Count == 0 ? -1 : manager.dsKosimInventory.Rigole.Max(r => r.GKKRechts);
        }

        /// <summary>
        /// Maximum of GKKHoch over all project rows, or -1 when there are none.
        /// </summary>
        public static double GetMaxGKKHoch(ref InventoryManager manager)
        {
            return manager.dsKosimInventory.Rigole.Count == 0 ? -1 : manager.dsKosimInventory.Rigole.Max(r => r.GKKHoch);
        }

        /// <summary>
        /// Passes each row's coordinates, together with the factor and minima given by the caller,
        /// to KosimSystemScreen, which does the conversion. The minima would normally come from the
        /// GetMin methods above.
        /// </summary>
        public static void TransformGKKtoScreen(ref InventoryManager manager, double faktor, double minGKKRechts, double minGKKHoch)
        {
            foreach (KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
                KosimSystemScreen.SetScreenKoordinates(ref manager, row.id, faktor, row.GKKRechts, row.GKKHoch, minGKKRechts, minGKKHoch);
        }

        #endregion

        #region Dateien

        /// <summary>
        /// Liest einen CSV-Datensatz (nach der Kennung); die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // The Merge flag chooses the table here and again when the row is added. It must not
            // change between the two checks.
            KosimInventory.RigoleRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Rigole.NewRigoleRow();
            else
                row = manager.dsMerge.Rigole.NewRigoleRow();
            // RowInit runs first even though every column is read below, so the row never holds
            // unset values.
            RowInit(ref row);
            // The field order must match Write(CSVWriter) exactly. A column added there has to be
            // read at the same position here, or every later field shifts.
            row.id = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.BemessungshaeufigkeitSoll = csv.ReadDouble();
            row.IDZiel = csv.ReadInt32();
            row.IDUeberlauf = csv.ReadInt32();
            row.UeberlaufEntkoppeln = csv.ReadBoolean();
            row.IDBauwerkSteuerung = csv.ReadInt32();
            row.Laenge = csv.ReadDouble();
            row.Breite = csv.ReadDouble();
            row.Hoehe = csv.ReadDouble();
            row.NutzbaresMuldenvolumen = csv.ReadDouble();
            row.DurchmesserDraenrohr = csv.ReadDouble();
            row.Porenanteil = csv.ReadDouble();
            row.DraenrohrsohleUeberRigolensohle = csv.ReadDouble();
            row.WandstaerkeDraenrohr = csv.ReadDouble();
            row.Anfangsvolumen = csv.ReadDouble();
            row.BeckenOffen = csv.ReadBoolean();
            row.TypQabDrossel = csv.ReadInt32();
            row.Drosselleistung = csv.ReadDouble();
            row.KfWert = csv.ReadDouble();
            row.TypMaxUeberlauf = csv.ReadInt32();
            row.MaxUeberlauf = csv.ReadDouble();
            row.DrosselkennlinieBenDef = csv.ReadBoolean();
            row.UeberlaufkennlinieBenDef = csv.ReadBoolean();
            row.VersickerungskennlinieBenDef = csv.ReadBoolean();
            row.VolumenkennlinieBenDef = csv.ReadBoolean();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.GanglinieDrossel = csv.ReadBoolean();
            row.GanglinieVersickerung = csv.ReadBoolean();
            row.GanglinieUeberlauf = csv.ReadBoolean();
            row.GanglinieWasserstand = csv.ReadBoolean();
            row.Hilf1 = csv.ReadDouble();
            row.Hilf2 = csv.ReadDouble();
            row.GKKRechts = csv.ReadDouble();
            row.GKKHoch = csv.ReadDouble();
            row.mNN = csv.ReadDouble();
            // The row is added only after all 37 fields have been read. If a read fails partway,
            // no partial row reaches the table.
            if (!manager.Merge)
                manager.dsKosimInventory.Rigole.AddRigoleRow(row);
            else
                manager.dsMerge.Rigole.AddRigoleRow(row);
        }

        /// <summary>
        /// Writes one line per project row. The header line comes first only when withHeader is
        /// true.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The record tag is a resource string and begins every line. It is fetched once,
            // outside the loop.
            string kennung = manager.rm.GetString("CSVKennungRigole");
            foreach (KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteDouble(row.BemessungshaeufigkeitSoll);
                csv.WriteInt32(row.IDZiel);
                csv.WriteInt32(row.IDUeberlauf);
                csv.WriteBoolean(row.UeberlaufEntkoppeln);
                csv.WriteInt32(row.IDBauwerkSteuerung);
                csv.WriteDouble(row.Laenge);
                csv.WriteDouble(row.Breite);
                csv.WriteDouble(row.Hoehe);
                csv.WriteDouble(row.NutzbaresMuldenvolumen);
                csv.WriteDouble(row.DurchmesserDraenrohr);
                csv.WriteDouble(row.Porenanteil);
                csv.WriteDouble(row.DraenrohrsohleUeberRigolensohle);
                csv.WriteDouble(row.WandstaerkeDraenrohr);
                csv.WriteDouble(row.Anfangsvolumen);
                csv.WriteBoolean(row.BeckenOffen);
                csv.WriteInt32(row.TypQabDrossel);
                csv.WriteDouble(row.Drosselleistung);
                csv.WriteDouble(row.KfWert);
                csv.WriteInt32(row.TypMaxUeberlauf);
                csv.WriteDouble(row.MaxUeberlauf);
                csv.WriteBoolean(row.DrosselkennlinieBenDef);
                csv.WriteBoolean(row.UeberlaufkennlinieBenDef);
                csv.WriteBoolean(row.VersickerungskennlinieBenDef);
                csv.WriteBoolean(row.VolumenkennlinieBenDef);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteBoolean(row.GanglinieDrossel);
                csv.WriteBoolean(row.GanglinieVersickerung);
                csv.WriteBoolean(row.GanglinieUeberlauf);
                csv.WriteBoolean(row.GanglinieWasserstand);
                csv.WriteDouble(row.Hilf1);
                csv.WriteDouble(row.Hilf2);
                csv.WriteDouble(row.GKKRechts);
                csv.WriteDouble(row.GKKHoch);
                csv.WriteDouble(row.mNN);
                // NextLine ends the record, so each Rigole occupies exactly one line.
                csv.NextLine();
            }
        }

        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The row is built only to supply type codes and is never added to the table. RowInit
            // gives every column a value before the typed getters read it.
            KosimInventory.RigoleRow row = manager.dsKosimInventory.Rigole.NewRigoleRow();
            RowInit(ref row);
            // The header tag is a fixed literal, unlike the localized record tag used by Write.
            csv.WriteString("HEADER_Rigole");
            // Each header cell is the localized column name, an underscore and the TypeCode of the
            // value. For example, id gives "<text>_Int32", Laenge gives "_Double", Bezeichnung
            // "_String" and BeckenOffen "_Boolean".
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BemessungshaeufigkeitSoll") + "_" + row.BemessungshaeufigkeitSoll.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDUeberlauf") + "_" + row.IDUeberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberlaufEntkoppeln") + "_" + row.UeberlaufEntkoppeln.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDBauwerkSteuerung") + "_" + row.IDBauwerkSteuerung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Laenge") + "_" + row.Laenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Breite") + "_" + row.Breite.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hoehe") + "_" + row.Hoehe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("NutzbaresMuldenvolumen") + "_" + row.NutzbaresMuldenvolumen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DurchmesserDraenrohr") + "_" + row.DurchmesserDraenrohr.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Porenanteil") + "_" + row.Porenanteil.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DraenrohrsohleUeberRigolensohle") + "_" + row.DraenrohrsohleUeberRigolensohle.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("WandstaerkeDraenrohr") + "_" + row.WandstaerkeDraenrohr.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Anfangsvolumen") + "_" + row.Anfangsvolumen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BeckenOffen") + "_" + row.BeckenOffen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypQabDrossel") + "_" + row.TypQabDrossel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Drosselleistung") + "_" + row.Drosselleistung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("KfWert") + "_" + row.KfWert.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypMaxUeberlauf") + "_" + row.TypMaxUeberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("MaxUeberlauf") + "_" + row.MaxUeberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("DrosselkennlinieBenDef") + "_" + row.DrosselkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("UeberlaufkennlinieBenDef") + "_" + row.UeberlaufkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VersickerungskennlinieBenDef") + "_" + row.VersickerungskennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("VolumenkennlinieBenDef") + "_" + row.VolumenkennlinieBenDef.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieDrossel") + "_" + row.GanglinieDrossel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieVersickerung") + "_" + row.GanglinieVersickerung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieUeberlauf") + "_" + row.GanglinieUeberlauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieWasserstand") + "_" + row.GanglinieWasserstand.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf1") + "_" + row.Hilf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf2") + "_" + row.Hilf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts") + "_" + row.GKKRechts.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch") + "_" + row.GKKHoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN") + "_" + row.mNN.GetTypeCode().ToString());
            // The header has the same column order as the data lines written by Write.
            csv.NextLine();
        }

        /// <summary>
        /// Liest einen Datensatz der Binärdatei (nach der Kennung); die Reihenfolge entspricht Write(BINWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // Mirrors the CSV reader for binary input. The Objekttyp marker that Write puts before
            // each record is not read here.
            KosimInventory.RigoleRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Rigole.NewRigoleRow();
            else
                row = manager.dsMerge.Rigole.NewRigoleRow();
            RowInit(ref row);
            // Each read must match the type and position of the matching bin.Write below, because
            // the binary stream has no field names or separators.
            row.id = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.BemessungshaeufigkeitSoll = bin.ReadDouble();
            row.IDZiel = bin.ReadInt32();
            row.IDUeberlauf = bin.ReadInt32();
            row.UeberlaufEntkoppeln = bin.ReadBoolean();
            row.IDBauwerkSteuerung = bin.ReadInt32();
            row.Laenge = bin.ReadDouble();
            row.Breite = bin.ReadDouble();
            row.Hoehe = bin.ReadDouble();
            row.NutzbaresMuldenvolumen = bin.ReadDouble();
            row.DurchmesserDraenrohr = bin.ReadDouble();
            row.Porenanteil = bin.ReadDouble();
            row.DraenrohrsohleUeberRigolensohle = bin.ReadDouble();
            row.WandstaerkeDraenrohr = bin.ReadDouble();
            row.Anfangsvolumen = bin.ReadDouble();
            row.BeckenOffen = bin.ReadBoolean();
            row.TypQabDrossel = bin.ReadInt32();
            row.Drosselleistung = bin.ReadDouble();
            row.KfWert = bin.ReadDouble();
            row.TypMaxUeberlauf = bin.ReadInt32();
            row.MaxUeberlauf = bin.ReadDouble();
            row.DrosselkennlinieBenDef = bin.ReadBoolean();
            row.UeberlaufkennlinieBenDef = bin.ReadBoolean();
            row.VersickerungskennlinieBenDef = bin.ReadBoolean();
            row.VolumenkennlinieBenDef = bin.ReadBoolean();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.GanglinieDrossel = bin.ReadBoolean();
            row.GanglinieVersickerung = bin.ReadBoolean();
            row.GanglinieUeberlauf = bin.ReadBoolean();
            row.GanglinieWasserstand = bin.ReadBoolean();
            row.Hilf1 = bin.ReadDouble();
            row.Hilf2 = bin.ReadDouble();
            row.GKKRechts = bin.ReadDouble();
            row.GKKHoch = bin.ReadDouble();
            row.mNN = bin.ReadDouble();
            // As in the CSV reader, the row is added only when every field was read without error.
            if (!manager.Merge)
                manager.dsKosimInventory.Rigole.AddRigoleRow(row);
            else
                manager.dsMerge.Rigole.AddRigoleRow(row);
        }

        /// <summary>
        /// Writes no header and no line breaks. The records follow each other directly, and each
        /// one starts with the int marker.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
            {
                // The Objekttyp is cast to int, so the marker takes four bytes like any other
                // Int32 field.
                bin.Write((int)Objekttyp.RIGOLE);
                bin.Write(row.id);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.BemessungshaeufigkeitSoll);
                bin.Write(row.IDZiel);
                bin.Write(row.IDUeberlauf);
                bin.Write(row.UeberlaufEntkoppeln);
                bin.Write(row.IDBauwerkSteuerung);
                bin.Write(row.Laenge);
                bin.Write(row.Breite);
                bin.Write(row.Hoehe);
                bin.Write(row.NutzbaresMuldenvolumen);
                bin.Write(row.DurchmesserDraenrohr);
                bin.Write(row.Porenanteil);
                bin.Write(row.DraenrohrsohleUeberRigolensohle);
                bin.Write(row.WandstaerkeDraenrohr);
                bin.Write(row.Anfangsvolumen);
                bin.Write(row.BeckenOffen);
                bin.Write(row.TypQabDrossel);
                bin.Write(row.Drosselleistung);
                bin.Write(row.KfWert);
                bin.Write(row.TypMaxUeberlauf);
                bin.Write(row.MaxUeberlauf);
                bin.Write(row.DrosselkennlinieBenDef);
                bin.Write(row.UeberlaufkennlinieBenDef);
                bin.Write(row.VersickerungskennlinieBenDef);
                bin.Write(row.VolumenkennlinieBenDef);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.GanglinieDrossel);
                bin.Write(row.GanglinieVersickerung);
                bin.Write(row.GanglinieUeberlauf);
                bin.Write(row.GanglinieWasserstand);
                bin.Write(row.Hilf1);
                bin.Write(row.Hilf2);
                bin.Write(row.GKKRechts);
                bin.Write(row.GKKHoch);
                bin.Write(row.mNN);
            }
        }

        /// <summary>
        /// Liest ein Element Rigole; der Reader steht auf dessen Anfang. Fehlende Unterelemente behalten die Werte von RowInit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr)
        {
            // Parses one Rigole element. Child elements may come in any order, and names it does
            // not know are ignored.
            KosimInventory.RigoleRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Rigole.NewRigoleRow();
            else
                row = manager.dsMerge.Rigole.NewRigoleRow();
            RowInit(ref row);
            // The id comes from the attribute on the start tag, so it must be read before the
            // first tr.Read moves the reader past that tag.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            // The loop runs until the closing Rigole tag. If the input ends first, Read returns
            // false and the row is never added.
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // CompareTo returns 0 only on a name match. Each known name sets one
                        // column, and a repeated element overwrites the earlier value.
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("BemessungshaeufigkeitSoll") == 0)
                            row.BemessungshaeufigkeitSoll = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("IDZiel") == 0)
                            row.IDZiel = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("IDUeberlauf") == 0)
                            row.IDUeberlauf = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("UeberlaufEntkoppeln") == 0)
                            row.UeberlaufEntkoppeln = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("IDBauwerkSteuerung") == 0)
                            row.IDBauwerkSteuerung = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Laenge") == 0)
                            row.Laenge = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Breite") == 0)
                            row.Breite = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Hoehe") == 0)
                            row.Hoehe = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("NutzbaresMuldenvolumen") == 0)
                            row.NutzbaresMuldenvolumen = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("DurchmesserDraenrohr") == 0)
                            row.DurchmesserDraenrohr = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Porenanteil") == 0)
                            row.Porenanteil = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("DraenrohrsohleUeberRigolensohle") == 0)
                            row.DraenrohrsohleUeberRigolensohle = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("WandstaerkeDraenrohr") == 0)
                            row.WandstaerkeDraenrohr = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Anfangsvolumen") == 0)
                            row.Anfangsvolumen = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("BeckenOffen") == 0)
                            row.BeckenOffen = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("TypQabDrossel") == 0)
                            row.TypQabDrossel = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Drosselleistung") == 0)
                            row.Drosselleistung = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("KfWert") == 0)
                            row.KfWert = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("TypMaxUeberlauf") == 0)
                            row.TypMaxUeberlauf = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("MaxUeberlauf") == 0)
                            row.MaxUeberlauf = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("DrosselkennlinieBenDef") == 0)
                            row.DrosselkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("UeberlaufkennlinieBenDef") == 0)
                            row.UeberlaufkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("VersickerungskennlinieBenDef") == 0)
                            row.VersickerungskennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("VolumenkennlinieBenDef") == 0)
                            row.VolumenkennlinieBenDef = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieZulauf") == 0)
                            row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieDrossel") == 0)
                            row.GanglinieDrossel = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieVersickerung") == 0)
                            row.GanglinieVersickerung = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieUeberlauf") == 0)
                            row.GanglinieUeberlauf = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieWasserstand") == 0)
                            row.GanglinieWasserstand = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("Hilf1") == 0)
                            row.Hilf1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Hilf2") == 0)
                            row.Hilf2 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GKKRechts") == 0)
                            row.GKKRechts = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GKKHoch") == 0)
                            row.GKKHoch = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("mNN") == 0)
                            row.mNN = XMLHelper.getElementDouble(tr);
                        break;
                    // Closing tags with other names are skipped. Only the closing Rigole tag adds
                    // the row and ends the method.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("Rigole") == 0)
                        {
                            if (!manager.Merge)
                                manager.dsKosimInventory.Rigole.AddRigoleRow(row);
                            else
                                manager.dsMerge.Rigole.AddRigoleRow(row);
                            // The reader is left on the closing Rigole tag for the caller to
                            // continue from.
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one Rigole element per project row in the element names that Read(XmlTextReader)
        /// matches.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            foreach (KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
            {
                tw.WriteStartElement("Rigole");
                // The id becomes an attribute rather than a child element, matching the attribute
                // read in Read(XmlTextReader).
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                // Doubles are formatted with manager.nf, while integers and booleans use plain
                // ToString. Booleans come out as True or False.
                tw.WriteElementString("BemessungshaeufigkeitSoll", row.BemessungshaeufigkeitSoll.ToString(manager.nf));
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("IDUeberlauf", row.IDUeberlauf.ToString());
                tw.WriteElementString("UeberlaufEntkoppeln", row.UeberlaufEntkoppeln.ToString());
                tw.WriteElementString("IDBauwerkSteuerung", row.IDBauwerkSteuerung.ToString());
                tw.WriteElementString("Laenge", row.Laenge.ToString(manager.nf));
                tw.WriteElementString("Breite", row.Breite.ToString(manager.nf));
                tw.WriteElementString("Hoehe", row.Hoehe.ToString(manager.nf));
                tw.WriteElementString("NutzbaresMuldenvolumen", row.NutzbaresMuldenvolumen.ToString(manager.nf));
                tw.WriteElementString("DurchmesserDraenrohr", row.DurchmesserDraenrohr.ToString(manager.nf));
                tw.WriteElementString("Porenanteil", row.Porenanteil.ToString(manager.nf));
                tw.WriteElementString("DraenrohrsohleUeberRigolensohle", row.DraenrohrsohleUeberRigolensohle.ToString(manager.nf));
                tw.WriteElementString("WandstaerkeDraenrohr", row.WandstaerkeDraenrohr.ToString(manager.nf));
                tw.WriteElementString("Anfangsvolumen", row.Anfangsvolumen.ToString(manager.nf));
                tw.WriteElementString("BeckenOffen", row.BeckenOffen.ToString());
                tw.WriteElementString("TypQabDrossel", row.TypQabDrossel.ToString());
                tw.WriteElementString("Drosselleistung", row.Drosselleistung.ToString(manager.nf));
                tw.WriteElementString("KfWert", row.KfWert.ToString(manager.nf));
                tw.WriteElementString("TypMaxUeberlauf", row.TypMaxUeberlauf.ToString());
                tw.WriteElementString("MaxUeberlauf", row.MaxUeberlauf.ToString(manager.nf));
                tw.WriteElementString("DrosselkennlinieBenDef", row.DrosselkennlinieBenDef.ToString());
                tw.WriteElementString("UeberlaufkennlinieBenDef", row.UeberlaufkennlinieBenDef.ToString());
                tw.WriteElementString("VersickerungskennlinieBenDef", row.VersickerungskennlinieBenDef.ToString());
                tw.WriteElementString("VolumenkennlinieBenDef", row.VolumenkennlinieBenDef.ToString());
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("GanglinieDrossel", row.GanglinieDrossel.ToString());
                tw.WriteElementString("GanglinieVersickerung", row.GanglinieVersickerung.ToString());
                tw.WriteElementString("GanglinieUeberlauf", row.GanglinieUeberlauf.ToString());
                tw.WriteElementString("GanglinieWasserstand", row.GanglinieWasserstand.ToString());
                tw.WriteElementString("Hilf1", row.Hilf1.ToString(manager.nf));
                tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
                tw.WriteElementString("GKKRechts", row.GKKRechts.ToString(manager.nf));
                tw.WriteElementString("GKKHoch", row.GKKHoch.ToString(manager.nf));
                tw.WriteElementString("mNN", row.mNN.ToString(manager.nf));
                // Closes the Rigole element; this is the end tag that the XML reader waits for.
                tw.WriteEndElement();
            }
        }


        #endregion

        #region Prüfung

        /// <summary>
        /// Static, so it is shared by every caller. ReadCheck sets it, and CheckAllElements passes
        /// it to each message.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// Each CheckDouble holds the limits for one column. ReadCheck fills them, and the values
        /// persist until the next ReadCheck.
        /// </summary>
        public static CheckDouble chLaenge = new CheckDouble();
        public static CheckDouble chBreite = new CheckDouble();
        public static CheckDouble chHoehe = new CheckDouble();
        public static CheckDouble chPorenanteil = new CheckDouble();
        public static CheckDouble chKfWert = new CheckDouble();
        public static CheckDouble chAnfangsvolumen = new CheckDouble();
        public static CheckDouble chBemessungshaeufigkeitSoll = new CheckDouble();

        /// <summary>
        /// Reads the caption, then every Element child; its typ attribute picks the CheckDouble
        /// that takes the limits. Unknown typ values are ignored.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string typ = tr.GetAttribute("typ");
                            if (typ == "Laenge") chLaenge.GetAttribute(ref tr);
                            else if (typ == "Breite") chBreite.GetAttribute(ref tr);
                            else if (typ == "Hoehe") chHoehe.GetAttribute(ref tr);
                            else if (typ == "Porenanteil") chPorenanteil.GetAttribute(ref tr);
                            else if (typ == "KfWert") chKfWert.GetAttribute(ref tr);
                            else if (typ == "Anfangsvolumen") chAnfangsvolumen.GetAttribute(ref tr);
                            else if (typ == "BemessungshaeufigkeitSoll") chBemessungshaeufigkeitSoll.GetAttribute(ref tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Returns on the first closing tag of any name.
                        return;
                }
            }
        }

        /// <summary>
        /// Prüft alle Rigolen; gibt die Zahl der Fehler zurück.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // Sums the message counts that the helper calls return, over all rows and all checks.
            int anzahl = 0;
            foreach (KosimInventory.RigoleRow row in invent.Rigole.Rows)
            {
                string bezeichnung = row.Bezeichnung;
                // A name made only of whitespace counts as missing, because it is trimmed before
                // the comparison.
                if (bezeichnung.Trim() == string.Empty)
                    anzahl += Check.CreateMeldung(KosimObjektX.Rigole, bezeichnung, KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, ProtokollKind.DataSet);
                // Each Compare gets the caption, the row name, a localized field label, the value
                // and the limits from ReadCheck, and its result is added to the total.
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Laenge"), row.Laenge, chLaenge, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Breite"), row.Breite, chBreite, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Hoehe"), row.Hoehe, chHoehe, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Porenanteil"), row.Porenanteil, chPorenanteil, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("KfWert"), row.KfWert, chKfWert, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Anfangsvolumen"), row.Anfangsvolumen, chAnfangsvolumen, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("BemessungshaeufigkeitSoll"), row.BemessungshaeufigkeitSoll, chBemessungshaeufigkeitSoll, ProtokollKind.DataSet);
                // Each of the four curves is checked by row id and curve type, together with the
                // row's matching BenDef flag.
                anzahl += Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Volumenkennlinie"), row.id, Objekttyp.RIGOLE, KennlinienartKind.Volumen, ProtokollKind.DataSet, row.VolumenkennlinieBenDef);
                anzahl += Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Drosselkennlinie"), row.id, Objekttyp.RIGOLE, KennlinienartKind.Drossel, ProtokollKind.DataSet, row.DrosselkennlinieBenDef);
                anzahl += Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Ueberlaufkennlinie"), row.id, Objekttyp.RIGOLE, KennlinienartKind.Ueberlauf, ProtokollKind.DataSet, row.UeberlaufkennlinieBenDef);
                anzahl += Kennlinie.CheckElementAnzahl(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Versickerungskennlinie"), row.id, Objekttyp.RIGOLE, KennlinienartKind.Versickerung, ProtokollKind.DataSet, row.VersickerungskennlinieBenDef);
            }
            return anzahl;
        }

        #endregion

        #region Merge

        /// <summary>
        /// Rigolen mit einer im Projekt vergebenen ID erhalten eine neue ID und eine eindeutige
        /// Bezeichnung.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Only merged rows whose id already exists in the project KosimSystem are renumbered.
            // All other rows keep their id.
            foreach (KosimInventory.RigoleRow row in manager.dsMerge.Rigole.Rows)
            {
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    // All references in the other tables are moved to the new id first, because
                    // those calls still look for the old id. row.id changes only afterwards.
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    Transport.UpdateID_Merge(ref manager, row.id, idNew);
                    Kennlinie.UpdateID_Merge(ref manager, row.id, idNew);
                    BauwerkSteuerung.UpdateID_Merge(ref manager, row.id, idNew);
                    KosimSystem.UpdateID_Merge(ref manager, row.id, idNew);
                    KosimSystemScreen.UpdateID_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                    // The name is made unique for the project after the new id is set. Rows
                    // without an id clash keep their name.
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.RIGOLE, true);
                }
            }
        }

        /// <summary>
        /// Verweise im Merge-Datensatz auf ein Objekt mit neuer ID (Ziel, Überlauf, Steuerung)
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Each of the three reference columns is checked on its own. With idOld 5 and idNew
            // 12, a row with IDZiel 5 and IDUeberlauf 5 gets 12 in both.
            foreach (KosimInventory.RigoleRow row in manager.dsMerge.Rigole.Rows)
            {
                if (row.IDZiel == idOld)
                    row.IDZiel = idNew;
                if (row.IDUeberlauf == idOld)
                    row.IDUeberlauf = idNew;
                if (row.IDBauwerkSteuerung == idOld)
                    row.IDBauwerkSteuerung = idNew;
            }
        }

        /// <summary>
        /// Relies on CheckAndSet_Merge having renumbered the clashing ids first, or a copied row
        /// could share an id with a project object.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.RigoleRow row in manager.dsMerge.Rigole.Rows)
            {
                KosimInventory.RigoleRow newRow = manager.dsKosimInventory.Rigole.NewRigoleRow();
                // A DataRow belongs to one table, so a new project row takes a copy of every
                // column value through ItemArray.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Rigole.AddRigoleRow(newRow);
                // The system and screen entries for the id are carried over right after the row is
                // added, so all three stay together.
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion
    }
}
