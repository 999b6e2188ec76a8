/*
 * Manages the Transport table, the links along which water flows from one object into another,
 * where each row names its target in IDZiel. Rows are created, looked up and removed in the main
 * dataset, and Create also registers the id through KosimSystem. The same list of fields is
 * written to and read from CSV, binary and XML in one fixed order, and the readers add rows to the
 * main, merge or default dataset. The flow-path methods start from a row's id, collect everything
 * whose target is that id, and pass further upstream to Schacht, Knoten, Verzweigung and the
 * structure classes to add up areas, weighted sums or flow times. Merge methods give clashing ids
 * new values, and static check limits drive CheckAllElements.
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
    /// Transportstrecken (Haltungen, Transportstrecken, Verknüpfungen) des Abflusssystems: die
    /// Kanten zwischen den Objekten. Statische Methoden auf der Tabelle Transport des
    /// InventoryManager, dazu die Ermittlung der angeschlossenen Flächen über die Fließwege.
    /// </summary>
    public class Transport : KosimObjekt
    {
        public Transport() { }

        #region Zeile

        /// <summary>
        /// Defaults for a new row: a Haltung in translation mode with a circular profile, length in
        /// metres and one storage (AnzahlSpeicherN 1). All flags are false, all numbers and the
        /// target are 0, and the texts are empty. WriteHeader also relies on this row to get the
        /// type codes.
        /// </summary>
        private static void RowInit(ref KosimInventory.TransportRow row)
        {
            row.id = 0;
            row.transporttyp = (int)TransporttypKind.Haltung;
            row.transportmodus = (int)TransportmodusKind.Translation;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.Rueckstaugefaehrdet = false;
            row.TypQmax = (int)TypQmaxKind.Nein;
            row.Qmax = 0.0;
            row.IDZiel = 0;
            row.FliesszeitBerechnen = false;
            row.Fliesszeit = 0.0;
            row.SohlhoeheAnfang = 0.0;
            row.SohlhoeheEnde = 0.0;
            row.Profiltyp = (int)ProfiltypKind.Kreis;
            row.Profilhoehe = 0;
            row.Profilbreite = 0;
            row.Laenge = 0.0;
            row.Betriebsrauheit = 0.0;
            row.SohlgefaelleBerechnen = false;
            row.Sohlgefaelle = 0.0;
            row.Breite = 0.0;
            row.Flaeche = 0.0;
            row.HydraulischerDurchmesser = 0.0;
            row.QmaxQVoll = 0.0;
            row.QVoll = 0.0;
            row.TypLaenge = (int)TypLaengeKind.Meter;
            row.AnzahlSpeicherN = 1;
            row.BerechnungSpeicherkonstante = 0;
            row.Speicherkonstante = 0.0;
            row.FliesszeitbeiVollfuellungBerech = false;
            row.TypTranslation = 0;
            row.GanglinieAblauf = false;
            row.GanglinieZulauf = false;
            row.Hilf1 = 0.0;
            row.Hilf2 = 0.0;
            row.Hilf3 = 0.0;
            row.Hilf4 = 0.0;
            row.GKKRechts1 = 0.0;
            row.GKKHoch1 = 0.0;
            row.mNN1 = 0.0;
            row.GKKRechts2 = 0.0;
            row.GKKHoch2 = 0.0;
            row.mNN2 = 0.0;
        }

        /// <summary>
        /// True if any row of the main table has the id; default and merge rows are not checked.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            return manager.dsKosimInventory.Transport.Any(c => c.id == id);
        }

        /// <summary>
        /// Legt eine Transportstrecke an; Kosimdaten: mit neuer ID (0 bei Vorbelegung).
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            return Create(ref manager, datenKind, TransporttypKind.Haltung);
        }

        /// <summary>
        /// Only Kosimdaten and Vorbelegung create a row. Any other kind returns 0 and changes
        /// nothing.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind, TransporttypKind typ)
        {
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // The system entry is created first, and its out id becomes the id of the
                // Transport row.
                KosimSystem.Create(ref manager, Objekttyp.TRANSPORT, out id);

                KosimInventory.TransportRow row = manager.dsKosimInventory.Transport.NewTransportRow();
                // Vorbelegung only when exactly one default row exists, as for the other elements
                if (manager.dsVorbelegung.Transport.Rows.Count == 1)
                    row.ItemArray = manager.dsVorbelegung.Transport[0].ItemArray;
                else
                    RowInit(ref row);
                // Copying the default row also copied its id, type and name. These three are
                // replaced here, while every other value, such as a default Laenge, is kept from
                // the default row.
                row.id = id;
                row.transporttyp = (int)typ;
                // For example, id 17 gives the localized word for Transport, a space and 17. The
                // name is not checked for uniqueness here.
                row.Bezeichnung = manager.rm.GetString("Transport") + " " + id.ToString();
                manager.dsKosimInventory.Transport.AddTransportRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // A default row keeps id 0 and its empty RowInit name. Each call adds another
                // default row, and once there is more than one, Kosimdaten rows stop copying them
                // because that needs exactly one.
                KosimInventory.TransportRow row = manager.dsVorbelegung.Transport.NewTransportRow();
                RowInit(ref row);
                row.transporttyp = (int)typ;
                manager.dsVorbelegung.Transport.AddTransportRow(row);
            }
            // 0 for Vorbelegung and for any kind not handled above.
            return id;
        }

        /// <summary>
        /// Verbindung zum Objekt idZiel (Verknüpfung); gibt ihre ID zurück.
        /// </summary>
        public static int CreateConnection(ref InventoryManager manager, int idZiel)
        {
            // Creates a full Kosimdaten row typed as Verknüpfung. Get then finds the row again by
            // the new id so its target can be set.
            int id = Create(ref manager, DatenKind.Kosimdaten, TransporttypKind.Verknuepfung);
            Get(ref manager, id).IDZiel = idZiel;
            return id;
        }

        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.TransportRow row = Get(ref manager, id);
            // An unknown id is ignored. RemoveTransportRow takes the row out of the table
            // entirely, and only this row goes: the KosimSystem entry and any object whose IDZiel
            // points here stay as they are.
            if (row != null)
                manager.dsKosimInventory.Transport.RemoveTransportRow(row);
        }

        public static KosimInventory.TransportRow Get(ref InventoryManager manager, int id)
        {
            // Returns the first row with the id, or null; the other lookups in this class treat
            // null as "not there".
            return manager.dsKosimInventory.Transport.FirstOrDefault(c => c.id == id);
        }

        /// <summary>
        /// null, wenn es die ID nicht gibt
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // Returns null rather than empty text for an unknown id, so callers can tell a missing
            // row from an empty name.
            KosimInventory.TransportRow row = Get(ref manager, id);
            return row == null ? null : row.Bezeichnung;
        }

        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // Exact, case-sensitive comparison of names. With duplicate names the first row in
            // table order wins, and 0 means no match.
            KosimInventory.TransportRow row = manager.dsKosimInventory.Transport.FirstOrDefault(c => c.Bezeichnung == bezeichnung);
            return row == null ? 0 : row.id;
        }

        /// <summary>
        /// Ziel der Transportstrecke (0, wenn es sie nicht gibt)
        /// </summary>
        public static int GetIDZiel(ref InventoryManager manager, int id)
        {
            // 0 both for an unknown id and for a row that has no target.
            KosimInventory.TransportRow row = Get(ref manager, id);
            return row == null ? 0 : row.IDZiel;
        }

        /// <summary>
        /// Bezeichnung des Objekts, in das die Transportstrecke mündet
        /// </summary>
        public static string GetZielDescription(ref InventoryManager manager, int id)
        {
            // Follows id to IDZiel to the name of that object. An unknown transport gives IDZiel
            // 0, which skips the name lookup.
            int idZiel = GetIDZiel(ref manager, id);
            string bezeichnung = idZiel > 0 ? KosimSystem.GetBezeichnung(ref manager, idZiel) : null;
            // Null or empty names fall back to the resource text NichtDefiniert.
            return string.IsNullOrEmpty(bezeichnung) ? Properties.Resources.NichtDefiniert : bezeichnung;
        }

        /// <summary>
        /// typ is a raw TransporttypKind value. Nothing happens when the id is unknown.
        /// </summary>
        public static void SetLinkType(ref InventoryManager manager, int id, int typ)
        {
            KosimInventory.TransportRow row = Get(ref manager, id);
            if (row != null)
                row.transporttyp = typ;
        }

        /// <summary>
        /// IDs der Transportstrecken, die mit dem Objekt verbunden sind: die in das Objekt münden
        /// und die, in die es mündet.
        /// </summary>
        public static int[] GetLinkedObjects(ref InventoryManager manager, int id)
        {
            // First come the transports that flow into the object, meaning their IDZiel equals id.
            List<int> ids = manager.dsKosimInventory.Transport.Where(t => t.IDZiel == id).Select(t => t.id).ToList();
            // Then the outgoing side: system elements with this id give up to two targets. Each
            // target is added only if it is positive, not already in the list, and a Transport row
            // itself.
            foreach (Systemelement s in manager.GetSystemelemente().Where(s => s.id == id))
            {
                foreach (int idZiel in new int[] { s.idZiel, s.idZiel2 })
                {
                    if (idZiel > 0 && !ids.Contains(idZiel) && manager.dsKosimInventory.Transport.Any(t => t.id == idZiel))
                        ids.Add(idZiel);
                }
            }
            // Example: object 5 with transports 10 and 11 flowing in, and a system element whose
            // targets are 12 (a transport) and 0, returns 10, 11, 12.
            return ids.ToArray();
        }

        public static List<Systemelement> SystemelementeWithIDZiel(ref InventoryManager manager)
        {
            // Projects each row to a Systemelement with only id, name, type and target set.
            // idZiel2, the neighbour links and the position keep their defaults for the layout
            // code to fill.
            return manager.dsKosimInventory.Transport.Select(item => new Systemelement
            {
                id = item.id,
                bez = item.Bezeichnung,
                typ = Objekttyp.TRANSPORT,
                idZiel = item.IDZiel
            }).ToList();
        }

        #endregion

        #region Fließwege: angeschlossene Flächen

        /// <summary>
        /// Fläche (qm) der Flächen, die über die Transportstrecke abfließen, ohne Flächen vom Typ typ
        /// (wie Flaeche.GetFlaeche)
        /// </summary>
        public static double GetFlaeche(KosimInventory dsKosimInventory, FlaecheKind typ, int id)
        {
            // Walks upstream from the transport: Flächen that drain here directly, Flächen of
            // Gebiete that drain here, and everything above any Schacht, Knoten or Verzweigung
            // that drains here. typ is passed on unchanged.
            double flaeche = 0;
            // IDGebiet 0 selects Flächen that belong to no Gebiet. Flächen inside a Gebiet are
            // counted only through their Gebiet in the next loop, not twice.
            foreach (KosimInventory.FlaecheRow fl in dsKosimInventory.Flaeche.Where(f => f.IDZiel == id && f.IDGebiet == 0).ToList())
                flaeche += Flaeche.GetFlaeche(dsKosimInventory, fl, typ);
            foreach (KosimInventory.GebietRow g in dsKosimInventory.Gebiet.Where(g => g.IDZiel == id).ToList())
                foreach (KosimInventory.FlaecheRow fl in dsKosimInventory.Flaeche.Where(f => f.IDGebiet == g.id).ToList())
                    flaeche += Flaeche.GetFlaeche(dsKosimInventory, fl, typ);
            // Schacht and Knoten continue the walk with their own id, so their share covers the
            // whole chain above them.
            foreach (KosimInventory.SchachtRow s in dsKosimInventory.Schacht.Where(s => s.IDZiel == id).ToList())
                flaeche += Schacht.GetFlaeche(dsKosimInventory, typ, s.id);
            foreach (KosimInventory.KnotenRow k in dsKosimInventory.Knoten.Where(k => k.IDZiel == id).ToList())
                flaeche += Knoten.GetFlaeche(dsKosimInventory, typ, k.id);
            // A Verzweigung counts when either of its two outlets is this transport. Because the
            // filter is a single OR, each Verzweigung row is taken once.
            foreach (KosimInventory.VerzweigungRow v in dsKosimInventory.Verzweigung.Where(v => v.IDZiel1 == id || v.IDZiel2 == id).ToList())
                flaeche += Verzweigung.GetFlaeche(dsKosimInventory, typ, v.id);
            // Example: a direct Fläche of 500 and a Gebiet with Flächen of 300 and 200 give 1000,
            // before any Schacht, Knoten or Verzweigung is added.
            return flaeche;
        }

        /// <summary>
        /// Summiert A, A*Fd und A*Ba der befestigten Flächen oberhalb der Transportstrecke. Mit
        /// onlyFirstLevel endet die Suche an den nächsten Bauwerken oberhalb.
        /// </summary>
        public static void GetFd(KosimInventory dsKosimInventory, int id, bool onlyFirstLevel,
            ref double dAbef, ref double dAbefMalFd, ref double dAbefMalBa)
        {
            // Only befestigt Flächen outside a Gebiet that have a runoff parameter set
            // (IDParametersatzAbfluss > 0) add to the sums. The three ref accumulators are only
            // added to, so the caller sets their starting values.
            foreach (KosimInventory.FlaecheRow fl in dsKosimInventory.Flaeche.Where(f => f.IDZiel == id && f.IDGebiet == 0 && f.flaechentyp == (int)FlaecheKind.befestigt && f.IDParametersatzAbfluss > 0).ToList())
                Flaeche.GetFd(dsKosimInventory, ref dAbef, ref dAbefMalFd, ref dAbefMalBa, fl);
            // Gebiete add their own Flächen through Gebiet.GetFd, which is why the filter above
            // leaves out Flächen that belong to a Gebiet.
            foreach (KosimInventory.GebietRow g in dsKosimInventory.Gebiet.Where(g => g.IDZiel == id).ToList())
                Gebiet.GetFd(dsKosimInventory, g.id, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            // onlyFirstLevel is passed on, so Schacht, Knoten and Verzweigung apply the same stop
            // further upstream.
            foreach (KosimInventory.SchachtRow s in dsKosimInventory.Schacht.Where(s => s.IDZiel == id).ToList())
                Schacht.GetFd(dsKosimInventory, s.id, onlyFirstLevel, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            foreach (KosimInventory.KnotenRow k in dsKosimInventory.Knoten.Where(k => k.IDZiel == id).ToList())
                Knoten.GetFd(dsKosimInventory, k.id, onlyFirstLevel, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            foreach (KosimInventory.VerzweigungRow v in dsKosimInventory.Verzweigung.Where(v => v.IDZiel1 == id || v.IDZiel2 == id).ToList())
                Verzweigung.GetFd(dsKosimInventory, v.id, onlyFirstLevel, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);

            // With onlyFirstLevel the search ends here. Structures that drain into the transport,
            // and whatever lies above them, are not added.
            if (onlyFirstLevel)
                return;

            // Mischwasserbauwerke, Regenrückhaltebecken, Regenwasserbehandlung and Kläranlagen
            // continue through their own GetFd, which takes no onlyFirstLevel argument.
            foreach (KosimInventory.MischwasserbauwerkRow m in dsKosimInventory.Mischwasserbauwerk.Where(m => m.IDZiel == id).ToList())
                Mischwasserbauwerk.GetFd(dsKosimInventory, m.id, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            // A Regenrückhaltebecken counts through either outlet, IDZiel or IDZiel2.
            foreach (KosimInventory.RegenrueckhaltebeckenRow r in dsKosimInventory.Regenrueckhaltebecken.Where(r => r.IDZiel == id || r.IDZiel2 == id).ToList())
                Regenrueckhaltebecken.GetFd(dsKosimInventory, r.id, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            foreach (KosimInventory.RegenwasserbehandlungRow r in dsKosimInventory.Regenwasserbehandlung.Where(r => r.IDZiel == id).ToList())
                Regenwasserbehandlung.GetFd(dsKosimInventory, r.id, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
            foreach (KosimInventory.KlaeranlageRow k in dsKosimInventory.Klaeranlage.Where(k => k.IDZiel == id).ToList())
                Klaeranlage.GetFd(dsKosimInventory, k.id, ref dAbef, ref dAbefMalFd, ref dAbefMalBa);
        }

        /// <summary>
        /// Summiert die Einzugsgebiets-Werte oberhalb der Transportstrecke in mwbWerte; oberhalb
        /// eines weiteren Mischwasserbauwerks zählen sie nicht mehr als direkt.
        /// </summary>
        public static void CalcEGLVWerte(KosimInventory dsKosimInventory, KosimInventory.TransportRow row,
            ref Mischwasserbauwerk.MwbWerte mwbWerte, IProcessDatenUtil iProcessdatenUtil, bool bIsFirstMwb)
        {
            // Adds to mwbWerte, by kind, everything that drains into the transport, using each
            // class's own CalcEGLVWerte. Flächen enter here only through their Gebiete.
            int id = row.id;
            // Gebiete that drain directly here receive the caller's bIsFirstMwb.
            foreach (KosimInventory.GebietRow g in dsKosimInventory.Gebiet.Where(g => g.IDZiel == id).ToList())
                Gebiet.CalcEGLVWerte(dsKosimInventory, g, mwbWerte, iProcessdatenUtil, bIsFirstMwb);
            foreach (KosimInventory.SchachtRow s in dsKosimInventory.Schacht.Where(s => s.IDZiel == id).ToList())
                Schacht.CalcEGLVWerte(dsKosimInventory, s.id, ref mwbWerte, iProcessdatenUtil);
            foreach (KosimInventory.KnotenRow k in dsKosimInventory.Knoten.Where(k => k.IDZiel == id).ToList())
                Knoten.CalcEGLVWerte(dsKosimInventory, k.id, ref mwbWerte, iProcessdatenUtil);
            foreach (KosimInventory.VerzweigungRow v in dsKosimInventory.Verzweigung.Where(v => v.IDZiel1 == id || v.IDZiel2 == id).ToList())
                Verzweigung.CalcEGLVWerte(dsKosimInventory, v.id, ref mwbWerte, iProcessdatenUtil);
            // A further Mischwasserbauwerk upstream is always passed false, while the other
            // structures receive the caller's bIsFirstMwb.
            foreach (KosimInventory.MischwasserbauwerkRow m in dsKosimInventory.Mischwasserbauwerk.Where(m => m.IDZiel == id).ToList())
                Mischwasserbauwerk.CalcEGLVWerte(dsKosimInventory, m, ref mwbWerte, iProcessdatenUtil, false);
            foreach (KosimInventory.RegenrueckhaltebeckenRow r in dsKosimInventory.Regenrueckhaltebecken.Where(r => r.IDZiel == id || r.IDZiel2 == id).ToList())
                Regenrueckhaltebecken.CalcEGLVWerte(dsKosimInventory, r, ref mwbWerte, iProcessdatenUtil, bIsFirstMwb);
            foreach (KosimInventory.RegenwasserbehandlungRow r in dsKosimInventory.Regenwasserbehandlung.Where(r => r.IDZiel == id).ToList())
                Regenwasserbehandlung.CalcEGLVWerte(dsKosimInventory, r, ref mwbWerte, iProcessdatenUtil, bIsFirstMwb);
        }

        /// <summary>
        /// Direkte Fließzeit bis zum Ende der Transportstrecke: ihre Fließzeit plus die längste
        /// direkte Fließzeit der Flächen und Strecken oberhalb (ohne Bauwerke).
        /// </summary>
        public static double GetTfDirekt(KosimInventory dsKosimInventory, KosimInventory.TransportRow row)
        {
            int id = row.id;
            double tf = 0;
            // Direct befestigt Flächen count here even without a runoff parameter set, unlike in
            // GetFd. Verzweigungen and structures are not searched.
            foreach (KosimInventory.FlaecheRow fl in dsKosimInventory.Flaeche.Where(f => f.IDZiel == id && f.IDGebiet == 0 && f.flaechentyp == (int)FlaecheKind.befestigt).ToList())
                tf = Math.Max(tf, Flaeche.GetTfDirekt(fl));
            foreach (KosimInventory.GebietRow g in dsKosimInventory.Gebiet.Where(g => g.IDZiel == id).ToList())
                tf = Math.Max(tf, Gebiet.GetTfDirekt(dsKosimInventory, g.id));
            foreach (KosimInventory.SchachtRow s in dsKosimInventory.Schacht.Where(s => s.IDZiel == id).ToList())
                tf = Math.Max(tf, Schacht.GetTfDirekt(dsKosimInventory, s.id));
            foreach (KosimInventory.KnotenRow k in dsKosimInventory.Knoten.Where(k => k.IDZiel == id).ToList())
                tf = Math.Max(tf, Knoten.GetTfDirekt(dsKosimInventory, k.id));
            // Upstream times are combined with Math.Max, not added. Example: Fliesszeit 5, one
            // Fläche with 3 and a Schacht path with 7 give 5 + max(3, 7) = 12.
            return row.Fliesszeit + tf;
        }

        #endregion

        #region Dateien

        /// <summary>
        /// Liest einen CSV-Datensatz (nach der Kennung); die Reihenfolge entspricht Write(CSVWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // manager.Merge picks the target table, and the row is added to that same table at the
            // end.
            KosimInventory.TransportRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Transport.NewTransportRow();
            else
                row = manager.dsMerge.Transport.NewTransportRow();
            RowInit(ref row);
            // 43 values follow the identifier in a fixed order. A value read out of place shifts
            // every later field, so this list and Write(CSVWriter) must change together.
            row.id = csv.ReadInt32();
            row.transporttyp = csv.ReadInt32();
            row.transportmodus = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.Rueckstaugefaehrdet = csv.ReadBoolean();
            row.TypQmax = csv.ReadInt32();
            row.Qmax = csv.ReadDouble();
            row.IDZiel = csv.ReadInt32();
            row.FliesszeitBerechnen = csv.ReadBoolean();
            row.Fliesszeit = csv.ReadDouble();
            row.SohlhoeheAnfang = csv.ReadDouble();
            row.SohlhoeheEnde = csv.ReadDouble();
            row.Profiltyp = csv.ReadInt32();
            row.Profilhoehe = csv.ReadInt32();
            row.Profilbreite = csv.ReadInt32();
            row.Laenge = csv.ReadDouble();
            row.Betriebsrauheit = csv.ReadDouble();
            row.SohlgefaelleBerechnen = csv.ReadBoolean();
            row.Sohlgefaelle = csv.ReadDouble();
            row.Breite = csv.ReadDouble();
            row.Flaeche = csv.ReadDouble();
            row.HydraulischerDurchmesser = csv.ReadDouble();
            row.QmaxQVoll = csv.ReadDouble();
            row.QVoll = csv.ReadDouble();
            row.TypLaenge = csv.ReadInt32();
            row.AnzahlSpeicherN = csv.ReadInt32();
            row.BerechnungSpeicherkonstante = csv.ReadInt32();
            row.Speicherkonstante = csv.ReadDouble();
            row.FliesszeitbeiVollfuellungBerech = csv.ReadBoolean();
            row.TypTranslation = csv.ReadInt32();
            row.GanglinieAblauf = csv.ReadBoolean();
            row.GanglinieZulauf = csv.ReadBoolean();
            row.Hilf1 = csv.ReadDouble();
            row.Hilf2 = csv.ReadDouble();
            row.Hilf3 = csv.ReadDouble();
            row.Hilf4 = csv.ReadDouble();
            row.GKKRechts1 = csv.ReadDouble();
            row.GKKHoch1 = csv.ReadDouble();
            row.mNN1 = csv.ReadDouble();
            row.GKKRechts2 = csv.ReadDouble();
            row.GKKHoch2 = csv.ReadDouble();
            row.mNN2 = csv.ReadDouble();
            // The row is added only after every field has been read, so a read that throws leaves
            // the table unchanged.
            if (!manager.Merge)
                manager.dsKosimInventory.Transport.AddTransportRow(row);
            else
                manager.dsMerge.Transport.AddTransportRow(row);
        }

        /// <summary>
        /// Each row becomes one line that starts with the localized identifier CSVKennungTransport,
        /// which is read before Read(CSVReader) is called.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            // The header line is written only when asked for, and before the first record.
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            string kennung = manager.rm.GetString("CSVKennungTransport");
            // Rows are written in table order with no filter.
            foreach (KosimInventory.TransportRow row in manager.dsKosimInventory.Transport.Rows)
            {
                csv.WriteString(kennung);
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.transporttyp);
                csv.WriteInt32(row.transportmodus);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteBoolean(row.Rueckstaugefaehrdet);
                csv.WriteInt32(row.TypQmax);
                csv.WriteDouble(row.Qmax);
                csv.WriteInt32(row.IDZiel);
                csv.WriteBoolean(row.FliesszeitBerechnen);
                csv.WriteDouble(row.Fliesszeit);
                csv.WriteDouble(row.SohlhoeheAnfang);
                csv.WriteDouble(row.SohlhoeheEnde);
                csv.WriteInt32(row.Profiltyp);
                csv.WriteInt32(row.Profilhoehe);
                csv.WriteInt32(row.Profilbreite);
                csv.WriteDouble(row.Laenge);
                csv.WriteDouble(row.Betriebsrauheit);
                csv.WriteBoolean(row.SohlgefaelleBerechnen);
                csv.WriteDouble(row.Sohlgefaelle);
                csv.WriteDouble(row.Breite);
                csv.WriteDouble(row.Flaeche);
                csv.WriteDouble(row.HydraulischerDurchmesser);
                csv.WriteDouble(row.QmaxQVoll);
                csv.WriteDouble(row.QVoll);
                csv.WriteInt32(row.TypLaenge);
                csv.WriteInt32(row.AnzahlSpeicherN);
                csv.WriteInt32(row.BerechnungSpeicherkonstante);
                csv.WriteDouble(row.Speicherkonstante);
                csv.WriteBoolean(row.FliesszeitbeiVollfuellungBerech);
                csv.WriteInt32(row.TypTranslation);
                csv.WriteBoolean(row.GanglinieAblauf);
                csv.WriteBoolean(row.GanglinieZulauf);
                csv.WriteDouble(row.Hilf1);
                csv.WriteDouble(row.Hilf2);
                csv.WriteDouble(row.Hilf3);
                csv.WriteDouble(row.Hilf4);
                csv.WriteDouble(row.GKKRechts1);
                csv.WriteDouble(row.GKKHoch1);
                csv.WriteDouble(row.mNN1);
                csv.WriteDouble(row.GKKRechts2);
                csv.WriteDouble(row.GKKHoch2);
                csv.WriteDouble(row.mNN2);
                // Ends the record so that the next row starts on a new line.
                csv.NextLine();
            }
        }

        /// <summary>
        /// The header mirrors a record: a fixed marker, then each field's localized name joined to
        /// its .NET type code, such as Qmax with "_Double" or Bezeichnung with "_String".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The RowInit row is needed only for the type codes and is never added. RowInit sets
            // the texts to empty strings, so GetTypeCode has a string to read.
            KosimInventory.TransportRow row = manager.dsKosimInventory.Transport.NewTransportRow();
            RowInit(ref row);
            // This marker is fixed text, unlike the localized identifier at the start of data
            // lines.
            csv.WriteString("HEADER_Transport");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("transporttyp") + "_" + row.transporttyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("transportmodus") + "_" + row.transportmodus.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Rueckstaugefaehrdet") + "_" + row.Rueckstaugefaehrdet.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypQmax") + "_" + row.TypQmax.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Qmax") + "_" + row.Qmax.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDZiel") + "_" + row.IDZiel.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FliesszeitBerechnen") + "_" + row.FliesszeitBerechnen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Fliesszeit") + "_" + row.Fliesszeit.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SohlhoeheAnfang") + "_" + row.SohlhoeheAnfang.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SohlhoeheEnde") + "_" + row.SohlhoeheEnde.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Profiltyp") + "_" + row.Profiltyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Profilhoehe") + "_" + row.Profilhoehe.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Profilbreite") + "_" + row.Profilbreite.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Laenge") + "_" + row.Laenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Betriebsrauheit") + "_" + row.Betriebsrauheit.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("SohlgefaelleBerechnen") + "_" + row.SohlgefaelleBerechnen.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Sohlgefaelle") + "_" + row.Sohlgefaelle.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Breite") + "_" + row.Breite.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Flaeche") + "_" + row.Flaeche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("HydraulischerDurchmesser") + "_" + row.HydraulischerDurchmesser.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("QmaxQVoll") + "_" + row.QmaxQVoll.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("QVoll") + "_" + row.QVoll.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypLaenge") + "_" + row.TypLaenge.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AnzahlSpeicherN") + "_" + row.AnzahlSpeicherN.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("BerechnungSpeicherkonstante") + "_" + row.BerechnungSpeicherkonstante.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Speicherkonstante") + "_" + row.Speicherkonstante.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("FliesszeitbeiVollfuellungBerech") + "_" + row.FliesszeitbeiVollfuellungBerech.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypTranslation") + "_" + row.TypTranslation.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieAblauf") + "_" + row.GanglinieAblauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GanglinieZulauf") + "_" + row.GanglinieZulauf.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf1") + "_" + row.Hilf1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf2") + "_" + row.Hilf2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf3") + "_" + row.Hilf3.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Hilf4") + "_" + row.Hilf4.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts1") + "_" + row.GKKRechts1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch1") + "_" + row.GKKHoch1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN1") + "_" + row.mNN1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKRechts2") + "_" + row.GKKRechts2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("GKKHoch2") + "_" + row.GKKHoch2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("mNN2") + "_" + row.mNN2.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Liest einen Datensatz der Binärdatei (nach der Kennung); die Reihenfolge entspricht Write(BINWriter).
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            // The record's type code has already been read by the caller; the fields follow
            // Write(BINWriter) in order.
            KosimInventory.TransportRow row;
            if (!manager.Merge)
                row = manager.dsKosimInventory.Transport.NewTransportRow();
            else
                row = manager.dsMerge.Transport.NewTransportRow();
            RowInit(ref row);
            row.id = bin.ReadInt32();
            row.transporttyp = bin.ReadInt32();
            row.transportmodus = bin.ReadInt32();
            // BinaryReader.ReadString expects a length prefix before the characters.
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.Rueckstaugefaehrdet = bin.ReadBoolean();
            row.TypQmax = bin.ReadInt32();
            row.Qmax = bin.ReadDouble();
            row.IDZiel = bin.ReadInt32();
            row.FliesszeitBerechnen = bin.ReadBoolean();
            row.Fliesszeit = bin.ReadDouble();
            row.SohlhoeheAnfang = bin.ReadDouble();
            row.SohlhoeheEnde = bin.ReadDouble();
            row.Profiltyp = bin.ReadInt32();
            row.Profilhoehe = bin.ReadInt32();
            row.Profilbreite = bin.ReadInt32();
            row.Laenge = bin.ReadDouble();
            row.Betriebsrauheit = bin.ReadDouble();
            row.SohlgefaelleBerechnen = bin.ReadBoolean();
            row.Sohlgefaelle = bin.ReadDouble();
            row.Breite = bin.ReadDouble();
            row.Flaeche = bin.ReadDouble();
            row.HydraulischerDurchmesser = bin.ReadDouble();
            row.QmaxQVoll = bin.ReadDouble();
            row.QVoll = bin.ReadDouble();
            row.TypLaenge = bin.ReadInt32();
            row.AnzahlSpeicherN = bin.ReadInt32();
            row.BerechnungSpeicherkonstante = bin.ReadInt32();
            row.Speicherkonstante = bin.ReadDouble();
            row.FliesszeitbeiVollfuellungBerech = bin.ReadBoolean();
            row.TypTranslation = bin.ReadInt32();
            row.GanglinieAblauf = bin.ReadBoolean();
            row.GanglinieZulauf = bin.ReadBoolean();
            row.Hilf1 = bin.ReadDouble();
            row.Hilf2 = bin.ReadDouble();
            row.Hilf3 = bin.ReadDouble();
            row.Hilf4 = bin.ReadDouble();
            row.GKKRechts1 = bin.ReadDouble();
            row.GKKHoch1 = bin.ReadDouble();
            row.mNN1 = bin.ReadDouble();
            row.GKKRechts2 = bin.ReadDouble();
            row.GKKHoch2 = bin.ReadDouble();
            row.mNN2 = bin.ReadDouble();
            if (!manager.Merge)
                manager.dsKosimInventory.Transport.AddTransportRow(row);
            else
                manager.dsMerge.Transport.AddTransportRow(row);
        }

        /// <summary>
        /// Rows are written in table order, with nothing before or after the records.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.TransportRow row in manager.dsKosimInventory.Transport.Rows)
            {
                // Each record starts with the Objekttyp code, and the fields after it match
                // Read(BinaryReader) one for one.
                bin.Write((int)Objekttyp.TRANSPORT);
                bin.Write(row.id);
                bin.Write(row.transporttyp);
                bin.Write(row.transportmodus);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.Rueckstaugefaehrdet);
                bin.Write(row.TypQmax);
                bin.Write(row.Qmax);
                bin.Write(row.IDZiel);
                bin.Write(row.FliesszeitBerechnen);
                bin.Write(row.Fliesszeit);
                bin.Write(row.SohlhoeheAnfang);
                bin.Write(row.SohlhoeheEnde);
                bin.Write(row.Profiltyp);
                bin.Write(row.Profilhoehe);
                bin.Write(row.Profilbreite);
                bin.Write(row.Laenge);
                bin.Write(row.Betriebsrauheit);
                bin.Write(row.SohlgefaelleBerechnen);
                bin.Write(row.Sohlgefaelle);
                bin.Write(row.Breite);
                bin.Write(row.Flaeche);
                bin.Write(row.HydraulischerDurchmesser);
                bin.Write(row.QmaxQVoll);
                bin.Write(row.QVoll);
                bin.Write(row.TypLaenge);
                bin.Write(row.AnzahlSpeicherN);
                bin.Write(row.BerechnungSpeicherkonstante);
                bin.Write(row.Speicherkonstante);
                bin.Write(row.FliesszeitbeiVollfuellungBerech);
                bin.Write(row.TypTranslation);
                bin.Write(row.GanglinieAblauf);
                bin.Write(row.GanglinieZulauf);
                bin.Write(row.Hilf1);
                bin.Write(row.Hilf2);
                bin.Write(row.Hilf3);
                bin.Write(row.Hilf4);
                bin.Write(row.GKKRechts1);
                bin.Write(row.GKKHoch1);
                bin.Write(row.mNN1);
                bin.Write(row.GKKRechts2);
                bin.Write(row.GKKHoch2);
                bin.Write(row.mNN2);
            }
        }

        /// <summary>
        /// Liest ein Element Transport; der Reader steht auf dessen Anfang. Fehlende Unterelemente behalten die Werte von RowInit.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            // Vorbelegung goes to the default dataset whatever Merge says. Otherwise Merge picks
            // the merge or main dataset, and the same test decides where the row is added at the
            // end.
            KosimInventory.TransportRow row;
            if (datenKind == DatenKind.Vorbelegung)
                row = manager.dsVorbelegung.Transport.NewTransportRow();
            else if (!manager.Merge)
                row = manager.dsKosimInventory.Transport.NewTransportRow();
            else
                row = manager.dsMerge.Transport.NewTransportRow();
            RowInit(ref row);
            // The id is an attribute. All other fields are child elements matched by exact name,
            // and unknown children are ignored.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            while (tr.Read())
            {
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("transporttyp") == 0)
                            row.transporttyp = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("transportmodus") == 0)
                            row.transportmodus = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Bezeichnung") == 0)
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Rueckstaugefaehrdet") == 0)
                            row.Rueckstaugefaehrdet = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("TypQmax") == 0)
                            row.TypQmax = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Qmax") == 0)
                            row.Qmax = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("IDZiel") == 0)
                            row.IDZiel = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("FliesszeitBerechnen") == 0)
                            row.FliesszeitBerechnen = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("Fliesszeit") == 0)
                            row.Fliesszeit = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("SohlhoeheAnfang") == 0)
                            row.SohlhoeheAnfang = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("SohlhoeheEnde") == 0)
                            row.SohlhoeheEnde = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Profiltyp") == 0)
                            row.Profiltyp = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Profilhoehe") == 0)
                            row.Profilhoehe = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Profilbreite") == 0)
                            row.Profilbreite = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Laenge") == 0)
                            row.Laenge = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Betriebsrauheit") == 0)
                            row.Betriebsrauheit = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("SohlgefaelleBerechnen") == 0)
                            row.SohlgefaelleBerechnen = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("Sohlgefaelle") == 0)
                            row.Sohlgefaelle = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Breite") == 0)
                            row.Breite = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Flaeche") == 0)
                            row.Flaeche = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("HydraulischerDurchmesser") == 0)
                            row.HydraulischerDurchmesser = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("QmaxQVoll") == 0)
                            row.QmaxQVoll = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("QVoll") == 0)
                            row.QVoll = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("TypLaenge") == 0)
                            row.TypLaenge = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("AnzahlSpeicherN") == 0)
                            row.AnzahlSpeicherN = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("BerechnungSpeicherkonstante") == 0)
                            row.BerechnungSpeicherkonstante = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("Speicherkonstante") == 0)
                            row.Speicherkonstante = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("FliesszeitbeiVollfuellungBerech") == 0)
                            row.FliesszeitbeiVollfuellungBerech = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("TypTranslation") == 0)
                            row.TypTranslation = XMLHelper.getElementInt32(tr);
                        else if (tr.Name.CompareTo("GanglinieAblauf") == 0)
                            row.GanglinieAblauf = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("GanglinieZulauf") == 0)
                            row.GanglinieZulauf = XMLHelper.getElementBoolean(tr);
                        else if (tr.Name.CompareTo("Hilf1") == 0)
                            row.Hilf1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Hilf2") == 0)
                            row.Hilf2 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Hilf3") == 0)
                            row.Hilf3 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("Hilf4") == 0)
                            row.Hilf4 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GKKRechts1") == 0)
                            row.GKKRechts1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GKKHoch1") == 0)
                            row.GKKHoch1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("mNN1") == 0)
                            row.mNN1 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GKKRechts2") == 0)
                            row.GKKRechts2 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("GKKHoch2") == 0)
                            row.GKKHoch2 = XMLHelper.getElementDouble(tr);
                        else if (tr.Name.CompareTo("mNN2") == 0)
                            row.mNN2 = XMLHelper.getElementDouble(tr);
                        break;
                    case XmlNodeType.EndElement:
                        // Only the closing Transport tag finishes the row; end tags of other
                        // elements just continue the loop.
                        if (tr.Name.CompareTo("Transport") == 0)
                        {
                            // If the input ends before this tag, the loop stops and no row is
                            // added.
                            if (datenKind == DatenKind.Vorbelegung)
                                manager.dsVorbelegung.Transport.AddTransportRow(row);
                            else if (!manager.Merge)
                                manager.dsKosimInventory.Transport.AddTransportRow(row);
                            else
                                manager.dsMerge.Transport.AddTransportRow(row);
                            return;
                        }
                        break;
                }
            }
        }

        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw)
        {
            // Rows are written in table order, one Transport element each with the id as an
            // attribute; the caller supplies any enclosing element.
            foreach (KosimInventory.TransportRow row in manager.dsKosimInventory.Transport.Rows)
            {
                tw.WriteStartElement("Transport");
                tw.WriteAttributeString("id", row.id.ToString());
                tw.WriteElementString("transporttyp", row.transporttyp.ToString());
                tw.WriteElementString("transportmodus", row.transportmodus.ToString());
                tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                tw.WriteElementString("Beschreibung", row.Beschreibung);
                // Booleans are written with bool.ToString as True or False, integers with their
                // default ToString, and doubles with manager.nf.
                tw.WriteElementString("Rueckstaugefaehrdet", row.Rueckstaugefaehrdet.ToString());
                tw.WriteElementString("TypQmax", row.TypQmax.ToString());
                tw.WriteElementString("Qmax", row.Qmax.ToString(manager.nf));
                tw.WriteElementString("IDZiel", row.IDZiel.ToString());
                tw.WriteElementString("FliesszeitBerechnen", row.FliesszeitBerechnen.ToString());
                tw.WriteElementString("Fliesszeit", row.Fliesszeit.ToString(manager.nf));
                tw.WriteElementString("SohlhoeheAnfang", row.SohlhoeheAnfang.ToString(manager.nf));
                tw.WriteElementString("SohlhoeheEnde", row.SohlhoeheEnde.ToString(manager.nf));
                tw.WriteElementString("Profiltyp", row.Profiltyp.ToString());
                tw.WriteElementString("Profilhoehe", row.Profilhoehe.ToString());
                tw.WriteElementString("Profilbreite", row.Profilbreite.ToString());
                tw.WriteElementString("Laenge", row.Laenge.ToString(manager.nf));
                tw.WriteElementString("Betriebsrauheit", row.Betriebsrauheit.ToString(manager.nf));
                tw.WriteElementString("SohlgefaelleBerechnen", row.SohlgefaelleBerechnen.ToString());
                tw.WriteElementString("Sohlgefaelle", row.Sohlgefaelle.ToString(manager.nf));
                tw.WriteElementString("Breite", row.Breite.ToString(manager.nf));
                tw.WriteElementString("Flaeche", row.Flaeche.ToString(manager.nf));
                tw.WriteElementString("HydraulischerDurchmesser", row.HydraulischerDurchmesser.ToString(manager.nf));
                tw.WriteElementString("QmaxQVoll", row.QmaxQVoll.ToString(manager.nf));
                tw.WriteElementString("QVoll", row.QVoll.ToString(manager.nf));
                tw.WriteElementString("TypLaenge", row.TypLaenge.ToString());
                tw.WriteElementString("AnzahlSpeicherN", row.AnzahlSpeicherN.ToString());
                tw.WriteElementString("BerechnungSpeicherkonstante", row.BerechnungSpeicherkonstante.ToString());
                tw.WriteElementString("Speicherkonstante", row.Speicherkonstante.ToString(manager.nf));
                tw.WriteElementString("FliesszeitbeiVollfuellungBerech", row.FliesszeitbeiVollfuellungBerech.ToString());
                tw.WriteElementString("TypTranslation", row.TypTranslation.ToString());
                tw.WriteElementString("GanglinieAblauf", row.GanglinieAblauf.ToString());
                tw.WriteElementString("GanglinieZulauf", row.GanglinieZulauf.ToString());
                tw.WriteElementString("Hilf1", row.Hilf1.ToString(manager.nf));
                tw.WriteElementString("Hilf2", row.Hilf2.ToString(manager.nf));
                tw.WriteElementString("Hilf3", row.Hilf3.ToString(manager.nf));
                tw.WriteElementString("Hilf4", row.Hilf4.ToString(manager.nf));
                tw.WriteElementString("GKKRechts1", row.GKKRechts1.ToString(manager.nf));
                tw.WriteElementString("GKKHoch1", row.GKKHoch1.ToString(manager.nf));
                tw.WriteElementString("mNN1", row.mNN1.ToString(manager.nf));
                tw.WriteElementString("GKKRechts2", row.GKKRechts2.ToString(manager.nf));
                tw.WriteElementString("GKKHoch2", row.GKKHoch2.ToString(manager.nf));
                tw.WriteElementString("mNN2", row.mNN2.ToString(manager.nf));
                tw.WriteEndElement();
            }
        }


        #endregion

        #region Merge

        /// <summary>
        /// Übernommene Transportstrecken, deren ID im Projekt schon vergeben ist, erhalten eine
        /// neue ID und eine eindeutige Bezeichnung.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Only merge rows whose id already exists in the project get a new id; all others keep
            // theirs.
            foreach (KosimInventory.TransportRow row in manager.dsMerge.Transport.Rows)
            {
                if (KosimSystem.Exists(ref manager, row.id))
                {
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);
                    // References in the merge data are redirected first, while row.id still holds
                    // the old value, and then the row itself takes the new id.
                    UpdateRefereces_Merge(ref manager, row.id, idNew);
                    row.id = idNew;
                    // CheckAndSetBezeichnung_Merge gives the name a unique form for TRANSPORT
                    // objects. Rows that keep their id also keep their name.
                    row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.TRANSPORT, true);
                }
            }
        }

        /// <summary>
        /// Alle Objekte, die in eine Transportstrecke münden können, folgen ihrer neuen ID.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Each of these classes moves its references from idOld to idNew in the merge dataset,
            // ending with the object's own system and screen entries.
            Aussengebiet.UpdateID_Merge(ref manager, idOld, idNew);
            Schacht.UpdateID_Merge(ref manager, idOld, idNew);
            Einleitstelle.UpdateID_Merge(ref manager, idOld, idNew);
            Knoten.UpdateID_Merge(ref manager, idOld, idNew);
            Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
            Gebiet.UpdateID_Merge(ref manager, idOld, idNew);
            Einzeleinleiter.UpdateID_Merge(ref manager, idOld, idNew);
            Mulde.UpdateID_Merge(ref manager, idOld, idNew);
            Rigole.UpdateID_Merge(ref manager, idOld, idNew);
            Mischwasserbauwerk.UpdateID_Merge(ref manager, idOld, idNew);
            Regenrueckhaltebecken.UpdateID_Merge(ref manager, idOld, idNew);
            Regenwasserbehandlung.UpdateID_Merge(ref manager, idOld, idNew);
            Regenwassernutzung.UpdateID_Merge(ref manager, idOld, idNew);
            Verzweigung.UpdateID_Merge(ref manager, idOld, idNew);
            Pumpe.UpdateID_Merge(ref manager, idOld, idNew);
            Klaeranlage.UpdateID_Merge(ref manager, idOld, idNew);
            Kennlinie.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            KosimSystemScreen.UpdateID_Merge(ref manager, idOld, idNew);
        }

        /// <summary>
        /// Verweise im Merge-Datensatz auf eine Transportstrecke, die eine neue ID bekommen hat
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager manager, int idOld, int idNew)
        {
            // Transports that flow into this transport follow its new id through IDZiel.
            foreach (KosimInventory.TransportRow row in manager.dsMerge.Transport.Rows)
            {
                if (row.IDZiel == idOld)
                    row.IDZiel = idNew;
            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.TransportRow row in manager.dsMerge.Transport.Rows)
            {
                KosimInventory.TransportRow newRow = manager.dsKosimInventory.Transport.NewTransportRow();
                // Each merge row is copied whole into the main table, and then its system and
                // screen entries follow under the same id. Ids are not checked here; clashing ids
                // are reassigned earlier by CheckAndSet_Merge.
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.Transport.AddTransportRow(newRow);
                KosimSystem.ReadMergeInInventory(ref manager, newRow.id);
                KosimSystemScreen.ReadMergeInInventory(ref manager, newRow.id);
            }
        }

        #endregion

        #region Prüfung

        /// <summary>
        /// Static limits that ReadCheck fills and CheckAllElements uses; they are shared by all
        /// inventories.
        /// </summary>
        public static string chObjectCaption = "";
        public static CheckDouble chLaenge = new CheckDouble();
        public static CheckDouble chFliesszeit = new CheckDouble();
        public static CheckDouble chSohlgefaelle = new CheckDouble();
        public static CheckDouble chBetriebsrauheit = new CheckDouble();
        public static CheckInt32 chProfilhoehe = new CheckInt32();
        public static CheckReferenz chIDZiel = new CheckReferenz();

        /// <summary>
        /// Liest die Grenzwerte der Transportstrecken aus der Prüfdatei
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            // After the caption, limits are taken by the typ attribute of Element entries, and
            // unknown typ values are skipped. The method returns at the first end tag it meets.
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
                            else if (typ == "Fliesszeit") chFliesszeit.GetAttribute(ref tr);
                            else if (typ == "Sohlgefaelle") chSohlgefaelle.GetAttribute(ref tr);
                            else if (typ == "Betriebsrauheit") chBetriebsrauheit.GetAttribute(ref tr);
                            else if (typ == "Profilhoehe") chProfilhoehe.GetAttribute(ref tr);
                            else if (typ == "IDZiel") chIDZiel.GetAttribute(ref tr);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Prüft alle Transportstrecken; gibt die Zahl der Fehler zurück.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int anzahl = 0;
            foreach (KosimInventory.TransportRow row in invent.Transport.Rows)
            {
                // A name that is blank after Trim adds an error message to anzahl, but the row is
                // still checked further.
                if (row.Bezeichnung.Trim() == string.Empty)
                    anzahl += Check.CreateMeldung(KosimObjektX.Transport, row.Bezeichnung, KosimObjektX.Bezeichnung, Properties.KosimCheck.ObjektNameFehlt, Meldungstyp.Fehler, ProtokollKind.DataSet);
                // The target is checked for every transport type, links included.
                anzahl += Check.Compare(chObjectCaption, row.Bezeichnung, InventoryManager.chrm.GetString("IDZiel"), row.IDZiel, chIDZiel, ProtokollKind.DataSet);
                // a link only connects: its hydraulic data is not used
                if (row.transporttyp == (int)TransporttypKind.Verknuepfung)
                    continue;
                // The hydraulic values below are checked only for types other than Verknüpfung.
                anzahl += Check.Compare(chObjectCaption, row.Bezeichnung, InventoryManager.chrm.GetString("Laenge"), row.Laenge, chLaenge, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, row.Bezeichnung, InventoryManager.chrm.GetString("Fliesszeit"), row.Fliesszeit, chFliesszeit, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, row.Bezeichnung, InventoryManager.chrm.GetString("Sohlgefaelle"), row.Sohlgefaelle, chSohlgefaelle, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, row.Bezeichnung, InventoryManager.chrm.GetString("Betriebsrauheit"), row.Betriebsrauheit, chBetriebsrauheit, ProtokollKind.DataSet);
                anzahl += Check.Compare(chObjectCaption, row.Bezeichnung, InventoryManager.chrm.GetString("Profilhoehe"), row.Profilhoehe, chProfilhoehe, ProtokollKind.DataSet);
            }
            // The sum of what CreateMeldung and Compare returned over all rows.
            return anzahl;
        }

        #endregion
    }
}
