/*
 * Manages the Periode table of the inventory data set. It creates, looks up, deletes, serialises,
 * validates and merges period rows, where each row links a year curve to either one shared day
 * curve or seven weekday day curves, each with a relative factor. All members are static and work
 * on the tables of an InventoryManager; each method uses dsKosimInventory, dsVorbelegung or
 * dsMerge as it needs. RowInit gives every new row its defaults before creation, reading or header
 * writing fills it in. The merge helpers remap ids and names of dsMerge rows before
 * ReadMergeInInventory copies them, and ReadCheck loads the static checker fields the Check
 * methods use.
 */
using System;
using System.Collections.Generic;
using Evdania.Kosim.Data.Inventory;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Text;
using Evdania.IO;
using System.IO;
using static Evdania.Kosim.Data.Inventory.KosimObjekt;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Tools;
using Evdania.Kosim.Data.Inventory.Properties;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Every member apart from the empty constructor is static, so no state lives in instances:
    /// data sits in the manager's tables and settings in the static checker fields at the end of
    /// the class.
    /// </summary>
    public class Periode : KosimObjekt
    {

        #region 'Constructor'

        /// <summary>
        /// Creates an instance without touching any table; rows are only made through the static
        /// Create overloads and the readers.
        /// </summary>
        public Periode()
        {
        }

        #endregion

        #region 'Public Methodes'        
        /// <summary>
        /// Fills every column of a fresh row with defaults: zero ids and types, empty texts, zero
        /// calculation parameters, the computed-curve calculation type, all weekdays equal, and
        /// each weekday pointing at the constant day curve with factor 1. With those factors the
        /// seven Relativfaktor values add up to 7. Callers overwrite the fields they care about
        /// after this call, and the readers overwrite every column they read.
        /// </summary>
        private static void RowInit(ref InventoryManager manager, ref KosimInventory.PeriodeRow row)
        {
            // Id 0 is only a placeholder; Create and the readers put the real id in before the row
            // is added to a table.
            row.id = 0;
            row.Konstant = false;
            row.periodentyp = 0;
            row.berechnungstyp = (int)TypBerechnungPeriodeKind.BerechneteGanglinen;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.TypPeriodeVorbelegt = 0;
            row.Berechnungsverfahren = 0;
            row.XWertTag = 0.0;
            row.LagTag = 0.0;
            row.Berechnungsparameter3Tag = 0.0;
            row.Berechnungsparameter4Woche = 0.0;
            row.Berechnungsparameter5Woche = 0.0;
            row.Berechnungsparameter6Woche = 0.0;
            row.Berechnungsparameter7Jahr = 0.0;
            row.Berechnungsparameter8Jahr = 0.0;
            row.Berechnungsparameter9Jahr = 0.0;
            row.AlleWochentageGleich = true;
            // Asks PGanglinie for its constant day curve id. The same id is then copied into all
            // seven weekday columns, so switching AlleWochentageGleich off later still leaves each
            // day pointing at the constant curve rather than at 0.
            row.IDTagesgangGleich = PGanglinie.GetIDKonstant(ref manager, PGanglinieTypKind.Tagesgang);
            row.IDTagesgangMontag = row.IDTagesgangGleich;
            row.RelativfaktorMontag = 1;
            row.IDTagesgangDienstag = row.IDTagesgangGleich;
            row.RelativfaktorDienstag = 1;
            row.IDTagesgangMittwoch = row.IDTagesgangGleich;
            row.RelativfaktorMittwoch = 1;
            row.IDTagesgangDonnerstag = row.IDTagesgangGleich;
            row.RelativfaktorDonnerstag = 1;
            row.IDTagesgangFreitag = row.IDTagesgangGleich;
            row.RelativfaktorFreitag = 1;
            row.IDTagesgangSamstag = row.IDTagesgangGleich;
            row.RelativfaktorSamstag = 1;
            row.IDTagesgangSonntag = row.IDTagesgangGleich;
            row.RelativfaktorSonntag = 1;
            // The year curve default is the constant year curve, found the same way as the day
            // curve.
            row.IDJahresgang = PGanglinie.GetIDKonstant(ref manager, PGanglinieTypKind.Jahresgang);
        }


        /// <summary>
        /// Removes rows that share an id with an earlier BerechneteGanglinen row, keeping the first
        /// one in table order. Example: rows A, B and C, all computed with id 5. At A the delete
        /// list holds no id 5, so the query yields A, B, C and queues B and C. At B and C,
        /// FindLastIndex finds id 5 and skips them. Rows of other calculation types are neither
        /// removed nor used as a match. Every path returns true.
        /// </summary>
        internal static bool Systembereinigung(ref InventoryManager manager)
        {
            List<KosimInventory.PeriodeRow> deletePeriodeRows = new List<KosimInventory.PeriodeRow>();
            foreach (KosimInventory.PeriodeRow row in manager.dsKosimInventory.Periode)
            {
                // The FindLastIndex test stops a later member of an already handled id group from
                // queuing the group a second time.
                if (row.berechnungstyp == (int)TypBerechnungPeriodeKind.BerechneteGanglinen && deletePeriodeRows.FindLastIndex(x => x.id == row.id) < 0)
                {
                    // Collects all computed rows with this id in table order. The current row is
                    // the first among them, because an earlier one would already have queued this
                    // group.
                    var duplicatedRegenserienRows =
                           manager.dsKosimInventory.Periode.Where(c => (c.id == row.id) && (c.berechnungstyp == (int)TypBerechnungPeriodeKind.BerechneteGanglinen));
                    int rowCount = 0;
                    foreach (var r in duplicatedRegenserienRows)
                    {
                        // The match at rowCount 0 is the row that is kept; every later match is
                        // queued for deletion.
                        if (rowCount > 0)
                        {
                            deletePeriodeRows.Add(r);
                        }
                        rowCount += 1;
                    }
                }
            }
            // Removal waits until the scan is over, because taking rows out of the table while
            // foreach enumerates it would disturb that enumeration.
            foreach (var r in deletePeriodeRows)
            {
                manager.dsKosimInventory.Periode.Rows.Remove(r);
            }
            return true;
        }
        /// <summary>
        /// Returns true as soon as the first row with the id is seen, and false when none has it.
        /// Only dsKosimInventory is searched, never dsMerge or dsVorbelegung.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.PeriodeRow c in manager.dsKosimInventory.Periode.Where(c => c.id == id))
            { return true; }
            return false;
        }

        /// <summary>
        /// Adds a new period row and returns its id. For Kosimdaten the id is reserved through
        /// KosimSystem.Create. The defaults come from the preset row in dsVorbelegung when exactly
        /// one exists, and from RowInit otherwise. For Vorbelegung a RowInit row is added to
        /// dsVorbelegung and 0 is returned. Any other DatenKind adds nothing and returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            int id = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // The id comes from KosimSystem.Create for Objekttyp.PERIODE, and the row must
                // carry exactly that id, which is set below.
                KosimSystem.Create(ref manager, Objekttyp.PERIODE, out id);
                KosimInventory.PeriodeRow row = manager.dsKosimInventory.Periode.NewPeriodeRow();
                // Only when dsVorbelegung holds exactly one Periode row is that row copied. With
                // none or with several, RowInit supplies the defaults.
                if (manager.dsVorbelegung.Periode.Rows.Count == 1)
                {
                    KosimInventory.PeriodeRow vorbelegung = (KosimInventory.PeriodeRow)manager.dsVorbelegung.Periode.Rows[0];
                    RowVorbelegung(ref row, ref vorbelegung);
                }
                else
                {
                    RowInit(ref manager, ref row);
                }
                // The copied preset brings its own id and name, so both are overwritten after the
                // copy. The name is the text manager.rm.GetString returns for "Periode", a space
                // and the id; for id 42 that text is followed by " 42".
                row.id = id;
                row.Bezeichnung = manager.rm.GetString("Periode") + " " + id;
                manager.dsKosimInventory.Periode.AddPeriodeRow(row);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // The preset row lives in dsVorbelegung and KosimSystem is not asked for an id in
                // this branch, so the row keeps id 0 from RowInit.
                KosimInventory.PeriodeRow row = manager.dsVorbelegung.Periode.NewPeriodeRow();
                RowInit(ref manager, ref row);
                manager.dsVorbelegung.Periode.AddPeriodeRow(row);
            }
            // Stays 0 unless the Kosimdaten branch reserved an id.
            return id;
        }

        /// <summary>
        /// Creates a preset period in dsKosimInventory from a given day and year curve. Unlike the
        /// other overloads it takes the manager by value. It asks KosimSystem for an id with
        /// TypVorschlagId.Vorbelegung and stores periodentyp and TypPeriodeVorbelegt. Only
        /// IDTagesgangGleich gets the given day curve; the seven weekday columns keep the
        /// constant-curve ids that RowInit set.
        /// </summary>
        public static int Create(InventoryManager manager, string bezeichnung, string beschreibung, int idTagesgang, int idJahresgang, bool konstant, TypPeriodeKind periodentyp, TypTagesganglinieVorbelegt typTagesganglinieVorbelegt)
        {
            int id = 0;
            KosimSystem.Create(ref manager, Objekttyp.PERIODE, out id, TypVorschlagId.Vorbelegung);

            KosimInventory.PeriodeRow row = manager.dsKosimInventory.Periode.NewPeriodeRow();
            RowInit(ref manager, ref row);

            row.id = id;
            row.periodentyp = (int)periodentyp;
            row.Bezeichnung = bezeichnung;
            row.Beschreibung = beschreibung;
            row.IDJahresgang = idJahresgang;
            row.IDTagesgangGleich = idTagesgang;
            row.AlleWochentageGleich = true;
            // Replaces RowInit's BerechneteGanglinen, so IsVorbelegt returns true for this row and
            // the merge methods treat it as a preset.
            row.berechnungstyp = (int)TypBerechnungPeriodeKind.VorbelegteGanglinen;
            row.Konstant = konstant;
            row.TypPeriodeVorbelegt = (int)typTagesganglinieVorbelegt;
            manager.dsKosimInventory.Periode.AddPeriodeRow(row);
            return id;
        }

        /// <summary>
        /// Creates a period with the caller's calculation type and id suggestion kind, and returns
        /// the new id. Name, description, shared day curve, year curve and the Konstant flag are
        /// written over RowInit's defaults. AlleWochentageGleich is set to true, so the shared day
        /// curve is the one in use.
        /// </summary>
        public static int Create(ref InventoryManager manager, string bezeichnung, string beschreibung, int idTagesgang, int idJahresgang, bool konstant,
            TypPeriodeKind periodentyp, TypBerechnungPeriodeKind berechnungstyp, TypVorschlagId typvorschlagid)
        {
            int id = 0;
            KosimSystem.Create(ref manager, Objekttyp.PERIODE, out id, typvorschlagid);

            KosimInventory.PeriodeRow row = manager.dsKosimInventory.Periode.NewPeriodeRow();
            RowInit(ref manager, ref row);

            row.id = id;
            row.berechnungstyp = (int)berechnungstyp;
            row.Bezeichnung = bezeichnung;
            row.Beschreibung = beschreibung;
            row.IDJahresgang = idJahresgang;
            row.IDTagesgangGleich = idTagesgang;
            row.AlleWochentageGleich = true;
            row.Konstant = konstant;
            manager.dsKosimInventory.Periode.AddPeriodeRow(row);
            return id;
        }

        /// <summary>
        /// Works like the overload above, but always uses TypVorschlagId.Vorbelegung as the id
        /// suggestion kind.
        /// </summary>
        public static int Create(ref InventoryManager manager, string bezeichnung,
            string beschreibung, int idTagesgang, int idJahresgang,
            bool konstant, TypPeriodeKind periodentyp, TypBerechnungPeriodeKind berechnungstyp)
        {
            int id = 0;
            TypVorschlagId typVorschlagId = TypVorschlagId.Vorbelegung;
            KosimSystem.Create(ref manager, Objekttyp.PERIODE, out id, typVorschlagId);

            KosimInventory.PeriodeRow row = manager.dsKosimInventory.Periode.NewPeriodeRow();
            RowInit(ref manager, ref row);

            row.id = id;
            row.berechnungstyp = (int)berechnungstyp;
            row.Bezeichnung = bezeichnung;
            row.Beschreibung = beschreibung;
            row.IDJahresgang = idJahresgang;
            row.IDTagesgangGleich = idTagesgang;
            row.AlleWochentageGleich = true;
            row.Konstant = konstant;
            manager.dsKosimInventory.Periode.AddPeriodeRow(row);
            return id;
        }

        /// <summary>
        /// Looks the row up with Get and removes it from dsKosimInventory; an unknown id is ignored
        /// without error. RemovePeriodeRow takes the row out of the table rather than only marking
        /// it as deleted.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            KosimInventory.PeriodeRow row = Get(ref manager, id);
            if (row != null)
            {
                manager.dsKosimInventory.Periode.RemovePeriodeRow(row);
            }
        }

        /// <summary>
        /// Copies all column values of the preset row at once through ItemArray, including its id
        /// and name, which Create then overwrites. Both rows are typed PeriodeRow instances, so
        /// their column layouts match.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.PeriodeRow row, ref KosimInventory.PeriodeRow vblg_row)
        {
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// Scans dsKosimInventory.Periode row by row and returns the first row with the id, or null
        /// when no row matches.
        /// </summary>
        public static KosimInventory.PeriodeRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.PeriodeRow row in manager.dsKosimInventory.Periode.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the id of the row with exactly this name, or 0 when none matches. Single quotes
        /// are doubled so the name fits the filter syntax; D'Or, for example, becomes 'D''Or'. The
        /// view holds only current rows, sorted by name, so with several equal names the first in
        /// the view wins. A null name leaves empty quotes in the filter.
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            string strFilter = "Bezeichnung = '" + bezeichnung?.Replace("'", "''") + "'";
            string strSort = "Bezeichnung";
            DataView findView = new DataView(manager.dsKosimInventory.Periode, strFilter, strSort, DataViewRowState.CurrentRows);
            if (findView.Count == 0)
            {
                return 0;
            }
            else
            {
                return (int)findView[0]["id"];
            }
        }

        /// <summary>
        /// Returns the id of the first row, sorted by name, whose TypPeriodeVorbelegt equals the
        /// integer value of typ, or 0 when none has it. Only the preset periods created through the
        /// preset Create overload set this column to anything but RowInit's 0.
        /// </summary>
        public static int GetID(ref InventoryManager manager, TypTagesganglinieVorbelegt typ)
        {
            string strFilter = "TypPeriodeVorbelegt = '" + ((int)typ).ToString() + "'";
            string strSort = "Bezeichnung";
            DataView findView = new DataView(manager.dsKosimInventory.Periode, strFilter, strSort, DataViewRowState.CurrentRows);
            if (findView.Count == 0)
            {
                return 0;
            }
            else
            {
                return (int)findView[0]["id"];
            }
        }

        /// <summary>
        /// Works like the name lookup, but the row must also have the given calculation type.
        /// Example: rows "A" computed with id 3 and "A" preset with id 9; asking for "A" with
        /// VorbelegteGanglinen returns 9.
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung, TypBerechnungPeriodeKind typBerechnungPeriodeKind)
        {
            string strFilter = "(Bezeichnung = '" + bezeichnung?.Replace("'", "''") + "') AND (berechnungstyp = " + ((int)typBerechnungPeriodeKind).ToString() + ")";
            string strSort = "Bezeichnung";
            DataView findView = new DataView(manager.dsKosimInventory.Periode, strFilter, strSort, DataViewRowState.CurrentRows);
            // The result comes from the table's Select with the same filter and sort. The loop
            // returns on its first pass, so only the first match counts, and an empty result falls
            // through to 0.
            DataRow[] rr = manager.dsKosimInventory.Periode.Select(strFilter, strSort);
            for (int index = 0; index < rr.Length; index++)
            {
                return ((KosimInventory.PeriodeRow)rr[index]).id;
            }
            return 0;
        }

        /// <summary>
        /// Returns the name of the current row with this id, or null when there is none, so callers
        /// must handle null.
        /// </summary>
        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            string strFilter = "id = " + id.ToString();
            string strSort = "id";
            DataView findView = new DataView(manager.dsKosimInventory.Periode, strFilter, strSort, DataViewRowState.CurrentRows);
            if (findView.Count == 0)
            {
                return null;
            }
            else
            {
                return (string)findView[0]["Bezeichnung"];
            }
        }

        /// <summary>
        /// Returns the id of the first row flagged Konstant, or 0. No sort is given, so when
        /// several rows are constant, such as one from CreateVBL and one from CreateKonstant, the
        /// view's default order decides which id comes back.
        /// </summary>
        public static int GetIDKonstant(ref InventoryManager manager)
        {
            string strFilter = "Konstant = true";
            string strSort = "";
            DataView findView = new DataView(manager.dsKosimInventory.Periode, strFilter, strSort, DataViewRowState.CurrentRows);
            if (findView.Count == 0)
            {
                return 0;
            }
            else
            {
                return (int)findView[0]["id"];
            }
        }

        /// <summary>
        /// Returns true when no current row has this name. The name is matched twice: once by the
        /// filter, built with CorrectFindStringName, and once by FindRows on the Bezeichnung sort
        /// key with the raw text. A row counts only if it passes both. During a rename the row
        /// itself still holds its old name, so it counts against uniqueness only when the name is
        /// unchanged.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            string strFilter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            string strSort = "Bezeichnung ASC";
            DataView findView = new DataView(manager.dsKosimInventory.Periode, strFilter, strSort, DataViewRowState.CurrentRows);
            DataRowView[] rows = findView.FindRows(bezeichnung);
            if (rows.Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when a row with the id exists and its berechnungstyp equals
        /// VorbelegteGanglinen; an unknown id gives false.
        /// </summary>
        public static bool IsVorbelegt(ref InventoryManager manager, int id)
        {
            string strFilter = "id = " + id.ToString();
            string strSort = "id";
            DataView findView = new DataView(manager.dsKosimInventory.Periode, strFilter, strSort, DataViewRowState.CurrentRows);
            if (findView.Count == 0)
            {
                return false;
            }
            else
            {
                if ((int)findView[0]["berechnungstyp"] == (int)TypBerechnungPeriodeKind.VorbelegteGanglinen)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        #region 'Read / Write Methodes'
        /// <summary>
        /// Reads one period record from a CSV reader into a new row of dsKosimInventory, or of
        /// dsMerge while manager.Merge is set. Fields are read in exactly the order
        /// Write(CSVWriter) writes them, starting at id. The leading record tag that Write puts
        /// first is not read here, so the caller must already have consumed it. The row is added
        /// only after every field is read, so if a read throws, no row is added.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            KosimInventory.PeriodeRow row;

            // Merge is tested here and again when the row is added, so the flag must not change
            // during the call.
            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Periode.NewPeriodeRow();
            }
            else
            {
                row = manager.dsMerge.Periode.NewPeriodeRow();
            }
            // RowInit fills every column before the reads. It also looks up the constant curves in
            // PGanglinie, although the values from the file replace them.
            RowInit(ref manager, ref row);

            row.id = csv.ReadInt32();
            row.Konstant = csv.ReadBoolean();
            row.periodentyp = csv.ReadInt32();
            row.berechnungstyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.TypPeriodeVorbelegt = csv.ReadInt32();
            row.Berechnungsverfahren = csv.ReadInt32();
            row.XWertTag = csv.ReadDouble();
            row.LagTag = csv.ReadDouble();
            row.Berechnungsparameter3Tag = csv.ReadDouble();
            row.Berechnungsparameter4Woche = csv.ReadDouble();
            row.Berechnungsparameter5Woche = csv.ReadDouble();
            row.Berechnungsparameter6Woche = csv.ReadDouble();
            row.Berechnungsparameter7Jahr = csv.ReadDouble();
            row.Berechnungsparameter8Jahr = csv.ReadDouble();
            row.Berechnungsparameter9Jahr = csv.ReadDouble();
            row.AlleWochentageGleich = csv.ReadBoolean();
            row.IDTagesgangGleich = csv.ReadInt32();
            row.IDTagesgangMontag = csv.ReadInt32();
            row.RelativfaktorMontag = csv.ReadDouble();
            row.IDTagesgangDienstag = csv.ReadInt32();
            row.RelativfaktorDienstag = csv.ReadDouble();
            row.IDTagesgangMittwoch = csv.ReadInt32();
            row.RelativfaktorMittwoch = csv.ReadDouble();
            row.IDTagesgangDonnerstag = csv.ReadInt32();
            row.RelativfaktorDonnerstag = csv.ReadDouble();
            row.IDTagesgangFreitag = csv.ReadInt32();
            row.RelativfaktorFreitag = csv.ReadDouble();
            row.IDTagesgangSamstag = csv.ReadInt32();
            row.RelativfaktorSamstag = csv.ReadDouble();
            row.IDTagesgangSonntag = csv.ReadInt32();
            row.RelativfaktorSonntag = csv.ReadDouble();
            row.IDJahresgang = csv.ReadInt32();

            // The row goes to the same table that created it above.
            if (!manager.Merge)
            {
                manager.dsKosimInventory.Periode.AddPeriodeRow(row);
            }
            else
            {
                manager.dsMerge.Periode.AddPeriodeRow(row);
            }
        }


        /// <summary>
        /// Writes each row of dsKosimInventory.Periode, preset rows included, as one CSV line. Each
        /// line is the text manager.rm.GetString returns for "CSVKennungPeriode", followed by the
        /// same fields, in the same order, that Read(CSVReader) expects. When withHeader is set,
        /// the header line from WriteHeader comes first. dsMerge and dsVorbelegung are not written.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
            {
                WriteHeader(ref manager, ref csv);
            }
            // Fetched once before the loop and written at the start of every line.
            string ID_PERIODE = manager.rm.GetString("CSVKennungPeriode");
            foreach (KosimInventory.PeriodeRow row in manager.dsKosimInventory.Periode.Rows)
            {
                csv.WriteString(ID_PERIODE);
                csv.WriteInt32(row.id);
                csv.WriteBoolean(row.Konstant);
                csv.WriteInt32(row.periodentyp);
                csv.WriteInt32(row.berechnungstyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.TypPeriodeVorbelegt);
                csv.WriteInt32(row.Berechnungsverfahren);
                csv.WriteDouble(row.XWertTag);
                csv.WriteDouble(row.LagTag);
                csv.WriteDouble(row.Berechnungsparameter3Tag);
                csv.WriteDouble(row.Berechnungsparameter4Woche);
                csv.WriteDouble(row.Berechnungsparameter5Woche);
                csv.WriteDouble(row.Berechnungsparameter6Woche);
                csv.WriteDouble(row.Berechnungsparameter7Jahr);
                csv.WriteDouble(row.Berechnungsparameter8Jahr);
                csv.WriteDouble(row.Berechnungsparameter9Jahr);
                csv.WriteBoolean(row.AlleWochentageGleich);
                csv.WriteInt32(row.IDTagesgangGleich);
                csv.WriteInt32(row.IDTagesgangMontag);
                csv.WriteDouble(row.RelativfaktorMontag);
                csv.WriteInt32(row.IDTagesgangDienstag);
                csv.WriteDouble(row.RelativfaktorDienstag);
                csv.WriteInt32(row.IDTagesgangMittwoch);
                csv.WriteDouble(row.RelativfaktorMittwoch);
                csv.WriteInt32(row.IDTagesgangDonnerstag);
                csv.WriteDouble(row.RelativfaktorDonnerstag);
                csv.WriteInt32(row.IDTagesgangFreitag);
                csv.WriteDouble(row.RelativfaktorFreitag);
                csv.WriteInt32(row.IDTagesgangSamstag);
                csv.WriteDouble(row.RelativfaktorSamstag);
                csv.WriteInt32(row.IDTagesgangSonntag);
                csv.WriteDouble(row.RelativfaktorSonntag);
                csv.WriteInt32(row.IDJahresgang);
                csv.NextLine();
            }
        }

        /// <summary>
        /// Writes the header line: "HEADER_PERIODE", then one label per field in Write's order.
        /// Each label is the name manager.rm.GetString returns, an underscore and the TypeCode of
        /// that column's value in a freshly initialised row; the id column, for example, gets the
        /// returned text plus "_Int32" and XWertTag gets "_Double".
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The row only serves as a template for the type codes and is never added to the
            // table. RowInit gives every column a value, so each typed getter below has something
            // to return.
            KosimInventory.PeriodeRow row = manager.dsKosimInventory.Periode.NewPeriodeRow();
            RowInit(ref manager, ref row);
            // Unlike data lines, which start with the resource text for "CSVKennungPeriode", the
            // header starts with this fixed text.
            csv.WriteString("HEADER_PERIODE");
            csv.WriteString(manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Konstant") + "_" + row.Konstant.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("periodentyp") + "_" + row.periodentyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("berechnungstyp") + "_" + row.berechnungstyp.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("TypPeriodeVorbelegt") + "_" + row.TypPeriodeVorbelegt.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsverfahren") + "_" + row.Berechnungsverfahren.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("XWertTag") + "_" + row.XWertTag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("LagTag") + "_" + row.LagTag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsparameter3Tag") + "_" + row.Berechnungsparameter3Tag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsparameter4Woche") + "_" + row.Berechnungsparameter4Woche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsparameter5Woche") + "_" + row.Berechnungsparameter5Woche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsparameter6Woche") + "_" + row.Berechnungsparameter6Woche.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsparameter7Jahr") + "_" + row.Berechnungsparameter7Jahr.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsparameter8Jahr") + "_" + row.Berechnungsparameter8Jahr.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Berechnungsparameter9Jahr") + "_" + row.Berechnungsparameter9Jahr.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AlleWochentageGleich") + "_" + row.AlleWochentageGleich.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangGleich") + "_" + row.IDTagesgangGleich.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangMontag") + "_" + row.IDTagesgangMontag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RelativfaktorMontag") + "_" + row.RelativfaktorMontag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangDienstag") + "_" + row.IDTagesgangDienstag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RelativfaktorDienstag") + "_" + row.RelativfaktorDienstag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangMittwoch") + "_" + row.IDTagesgangMittwoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RelativfaktorMittwoch") + "_" + row.RelativfaktorMittwoch.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangDonnerstag") + "_" + row.IDTagesgangDonnerstag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RelativfaktorDonnerstag") + "_" + row.RelativfaktorDonnerstag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangFreitag") + "_" + row.IDTagesgangFreitag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RelativfaktorFreitag") + "_" + row.RelativfaktorFreitag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangSamstag") + "_" + row.IDTagesgangSamstag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RelativfaktorSamstag") + "_" + row.RelativfaktorSamstag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDTagesgangSonntag") + "_" + row.IDTagesgangSonntag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("RelativfaktorSonntag") + "_" + row.RelativfaktorSonntag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("IDJahresgang") + "_" + row.IDJahresgang.GetTypeCode().ToString());
            csv.NextLine();
        }

        /// <summary>
        /// Reads one binary period record into dsKosimInventory or, while manager.Merge is set,
        /// into dsMerge. Field order and types must mirror Write(BINWriter) exactly, because the
        /// stream carries no field names: one read out of step shifts every later value. The value
        /// 130 that Write puts before each record is not read here, so the caller must have read
        /// it.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin)
        {
            KosimInventory.PeriodeRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Periode.NewPeriodeRow();
            }
            else
            {
                row = manager.dsMerge.Periode.NewPeriodeRow();
            }

            // RowInit is called for the same reason as in the CSV reader; every column is
            // overwritten below.
            RowInit(ref manager, ref row);

            row.id = bin.ReadInt32();
            row.Konstant = bin.ReadBoolean();
            row.periodentyp = bin.ReadInt32();
            row.berechnungstyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.TypPeriodeVorbelegt = bin.ReadInt32();
            row.Berechnungsverfahren = bin.ReadInt32();
            row.XWertTag = bin.ReadDouble();
            row.LagTag = bin.ReadDouble();
            row.Berechnungsparameter3Tag = bin.ReadDouble();
            row.Berechnungsparameter4Woche = bin.ReadDouble();
            row.Berechnungsparameter5Woche = bin.ReadDouble();
            row.Berechnungsparameter6Woche = bin.ReadDouble();
            row.Berechnungsparameter7Jahr = bin.ReadDouble();
            row.Berechnungsparameter8Jahr = bin.ReadDouble();
            row.Berechnungsparameter9Jahr = bin.ReadDouble();
            row.AlleWochentageGleich = bin.ReadBoolean();
            row.IDTagesgangGleich = bin.ReadInt32();
            row.IDTagesgangMontag = bin.ReadInt32();
            row.RelativfaktorMontag = bin.ReadDouble();
            row.IDTagesgangDienstag = bin.ReadInt32();
            row.RelativfaktorDienstag = bin.ReadDouble();
            row.IDTagesgangMittwoch = bin.ReadInt32();
            row.RelativfaktorMittwoch = bin.ReadDouble();
            row.IDTagesgangDonnerstag = bin.ReadInt32();
            row.RelativfaktorDonnerstag = bin.ReadDouble();
            row.IDTagesgangFreitag = bin.ReadInt32();
            row.RelativfaktorFreitag = bin.ReadDouble();
            row.IDTagesgangSamstag = bin.ReadInt32();
            row.RelativfaktorSamstag = bin.ReadDouble();
            row.IDTagesgangSonntag = bin.ReadInt32();
            row.RelativfaktorSonntag = bin.ReadDouble();
            row.IDJahresgang = bin.ReadInt32();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.Periode.AddPeriodeRow(row);
            }
            else
            {
                manager.dsMerge.Periode.AddPeriodeRow(row);
            }
        }

        /// <summary>
        /// Writes each row of dsKosimInventory.Periode as a binary record: the integer 130, then
        /// the fields in the order Read(BinaryReader) reads them. Nothing here writes a row count
        /// or an end value after the last record.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.PeriodeRow row in manager.dsKosimInventory.Periode.Rows)
            {
                // This literal comes before each record's fields and is not part of the row;
                // Read(BinaryReader) starts after it.
                bin.Write(130);
                bin.Write(row.id);
                bin.Write(row.Konstant);
                bin.Write(row.periodentyp);
                bin.Write(row.berechnungstyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.TypPeriodeVorbelegt);
                bin.Write(row.Berechnungsverfahren);
                bin.Write(row.XWertTag);
                bin.Write(row.LagTag);
                bin.Write(row.Berechnungsparameter3Tag);
                bin.Write(row.Berechnungsparameter4Woche);
                bin.Write(row.Berechnungsparameter5Woche);
                bin.Write(row.Berechnungsparameter6Woche);
                bin.Write(row.Berechnungsparameter7Jahr);
                bin.Write(row.Berechnungsparameter8Jahr);
                bin.Write(row.Berechnungsparameter9Jahr);
                bin.Write(row.AlleWochentageGleich);
                bin.Write(row.IDTagesgangGleich);
                bin.Write(row.IDTagesgangMontag);
                bin.Write(row.RelativfaktorMontag);
                bin.Write(row.IDTagesgangDienstag);
                bin.Write(row.RelativfaktorDienstag);
                bin.Write(row.IDTagesgangMittwoch);
                bin.Write(row.RelativfaktorMittwoch);
                bin.Write(row.IDTagesgangDonnerstag);
                bin.Write(row.RelativfaktorDonnerstag);
                bin.Write(row.IDTagesgangFreitag);
                bin.Write(row.RelativfaktorFreitag);
                bin.Write(row.IDTagesgangSamstag);
                bin.Write(row.RelativfaktorSamstag);
                bin.Write(row.IDTagesgangSonntag);
                bin.Write(row.RelativfaktorSonntag);
                bin.Write(row.IDJahresgang);
            }
        }

        /// <summary>
        /// Reads one Periode element. The id, periodentyp, berechnungstyp and konstant attributes
        /// come from the current node, so the reader must stand on the Periode start tag. Child
        /// elements are then read by name until the closing Periode tag. At that tag the row is
        /// added to dsKosimInventory, or to dsMerge while Merge is set, and the method returns.
        /// Columns without a matching element keep RowInit's defaults, so input that lacks some
        /// elements still loads.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            KosimInventory.PeriodeRow row;

            if (!manager.Merge)
            {
                row = manager.dsKosimInventory.Periode.NewPeriodeRow();
            }
            else
            {
                row = manager.dsMerge.Periode.NewPeriodeRow();
            }

            RowInit(ref manager, ref row);

            // The attributes must be read before tr.Read() moves the reader off the start tag.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.periodentyp = XMLHelper.getAttributeInt32(tr, "periodentyp");
            row.berechnungstyp = XMLHelper.getAttributeInt32(tr, "berechnungstyp");
            row.Konstant = XMLHelper.getAttributeBoolean(tr, "konstant");
            // Each pass handles one node. Only element starts and end tags are acted on; text and
            // other node kinds fall through the switch.
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    // Each known element name sets exactly one column through the matching
                    // XMLHelper getter for its type.
                    case XmlNodeType.Element:
                        if (tr.Name.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr); break;
                        }
                        else if (tr.Name.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr); break;
                        }
                        else if (tr.Name.CompareTo("TypPeriodeVorbelegt") == 0)
                        {
                            row.TypPeriodeVorbelegt = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsverfahren") == 0)
                        {
                            row.Berechnungsverfahren = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("XWertTag") == 0)
                        {
                            row.XWertTag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("LagTag") == 0)
                        {
                            row.LagTag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsparameter3Tag") == 0)
                        {
                            row.Berechnungsparameter3Tag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsparameter4Woche") == 0)
                        {
                            row.Berechnungsparameter4Woche = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsparameter5Woche") == 0)
                        {
                            row.Berechnungsparameter5Woche = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsparameter6Woche") == 0)
                        {
                            row.Berechnungsparameter6Woche = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsparameter7Jahr") == 0)
                        {
                            row.Berechnungsparameter7Jahr = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsparameter8Jahr") == 0)
                        {
                            row.Berechnungsparameter8Jahr = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("Berechnungsparameter9Jahr") == 0)
                        {
                            row.Berechnungsparameter9Jahr = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("AlleWochentageGleich") == 0)
                        {
                            row.AlleWochentageGleich = XMLHelper.getElementBoolean(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangGleich") == 0)
                        {
                            row.IDTagesgangGleich = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangMontag") == 0)
                        {
                            row.IDTagesgangMontag = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("RelativfaktorMontag") == 0)
                        {
                            row.RelativfaktorMontag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangDienstag") == 0)
                        {
                            row.IDTagesgangDienstag = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("RelativfaktorDienstag") == 0)
                        {
                            row.RelativfaktorDienstag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangMittwoch") == 0)
                        {
                            row.IDTagesgangMittwoch = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("RelativfaktorMittwoch") == 0)
                        {
                            row.RelativfaktorMittwoch = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangDonnerstag") == 0)
                        {
                            row.IDTagesgangDonnerstag = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("RelativfaktorDonnerstag") == 0)
                        {
                            row.RelativfaktorDonnerstag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangFreitag") == 0)
                        {
                            row.IDTagesgangFreitag = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("RelativfaktorFreitag") == 0)
                        {
                            row.RelativfaktorFreitag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangSamstag") == 0)
                        {
                            row.IDTagesgangSamstag = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("RelativfaktorSamstag") == 0)
                        {
                            row.RelativfaktorSamstag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDTagesgangSonntag") == 0)
                        {
                            row.IDTagesgangSonntag = XMLHelper.getElementInt32(tr); break;
                        }
                        else if (tr.Name.CompareTo("RelativfaktorSonntag") == 0)
                        {
                            row.RelativfaktorSonntag = XMLHelper.getElementDouble(tr); break;
                        }
                        else if (tr.Name.CompareTo("IDJahresgang") == 0)
                        {
                            row.IDJahresgang = XMLHelper.getElementInt32(tr); break;
                        }
                        else
                        {
                            // An element with an unknown name is skipped without error.
                            break;
                        }
                    // Only the Periode end tag finishes the record; end tags of child elements
                    // just leave the switch. If the input ends before that tag, the loop exits and
                    // no row is added.
                    case XmlNodeType.EndElement:
                        if (tr.Name.CompareTo("Periode") == 0)
                        {
                            if (!manager.Merge)
                            {
                                // A preset row read into the main inventory gets a freshly
                                // reserved KosimSystem id, which replaces the id from the file. In
                                // merge mode the id from the file is kept as read.
                                if (datenKind == DatenKind.Vorbelegung)
                                {
                                    int id = 0;
                                    KosimSystem.Create(ref manager, Objekttyp.PERIODE, out id);
                                    row.id = id;
                                }
                                manager.dsKosimInventory.Periode.AddPeriodeRow(row);
                            }
                            else
                            {
                                manager.dsMerge.Periode.AddPeriodeRow(row);
                            }
                            // Returning here leaves the reader on the Periode end tag, so the
                            // caller continues after this element.
                            return;
                        }
                        else
                        {
                            break;
                        }
                }
            }
        }


        /// <summary>
        /// Writes one Periode element for each row of dsKosimInventory. The id, konstant,
        /// periodentyp and berechnungstyp columns become attributes and the others child elements,
        /// named as Read(XmlTextReader) expects them. Doubles are formatted with
        /// ToString(manager.nf); integers and booleans use plain ToString, so booleans appear as
        /// True or False.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, DatenKind datenKind)
        {
            foreach (KosimInventory.PeriodeRow row in manager.dsKosimInventory.Periode)
            {
                // For Vorbelegung output, rows whose berechnungstyp is 0 are left out; for any
                // other DatenKind every row is written.
                if (datenKind != DatenKind.Vorbelegung || (datenKind == DatenKind.Vorbelegung && row.berechnungstyp != 0))
                {
                    tw.WriteStartElement("Periode");
                    tw.WriteAttributeString("id", row.id.ToString());
                    tw.WriteAttributeString("konstant", row.Konstant.ToString());
                    tw.WriteAttributeString("periodentyp", row.periodentyp.ToString());
                    tw.WriteAttributeString("berechnungstyp", row.berechnungstyp.ToString());
                    tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                    tw.WriteElementString("Beschreibung", row.Beschreibung);
                    tw.WriteElementString("TypPeriodeVorbelegt", row.TypPeriodeVorbelegt.ToString());
                    tw.WriteElementString("Berechnungsverfahren", row.Berechnungsverfahren.ToString());
                    tw.WriteElementString("XWertTag", row.XWertTag.ToString(manager.nf));
                    tw.WriteElementString("LagTag", row.LagTag.ToString(manager.nf));
                    tw.WriteElementString("Berechnungsparameter3Tag", row.Berechnungsparameter3Tag.ToString(manager.nf));
                    tw.WriteElementString("Berechnungsparameter4Woche", row.Berechnungsparameter4Woche.ToString(manager.nf));
                    tw.WriteElementString("Berechnungsparameter5Woche", row.Berechnungsparameter5Woche.ToString(manager.nf));
                    tw.WriteElementString("Berechnungsparameter6Woche", row.Berechnungsparameter6Woche.ToString(manager.nf));
                    tw.WriteElementString("Berechnungsparameter7Jahr", row.Berechnungsparameter7Jahr.ToString(manager.nf));
                    tw.WriteElementString("Berechnungsparameter8Jahr", row.Berechnungsparameter8Jahr.ToString(manager.nf));
                    tw.WriteElementString("Berechnungsparameter9Jahr", row.Berechnungsparameter9Jahr.ToString(manager.nf));
                    tw.WriteElementString("AlleWochentageGleich", row.AlleWochentageGleich.ToString());
                    tw.WriteElementString("IDTagesgangGleich", row.IDTagesgangGleich.ToString());
                    tw.WriteElementString("IDTagesgangMontag", row.IDTagesgangMontag.ToString());
                    tw.WriteElementString("RelativfaktorMontag", row.RelativfaktorMontag.ToString(manager.nf));
                    tw.WriteElementString("IDTagesgangDienstag", row.IDTagesgangDienstag.ToString());
                    tw.WriteElementString("RelativfaktorDienstag", row.RelativfaktorDienstag.ToString(manager.nf));
                    tw.WriteElementString("IDTagesgangMittwoch", row.IDTagesgangMittwoch.ToString());
                    tw.WriteElementString("RelativfaktorMittwoch", row.RelativfaktorMittwoch.ToString(manager.nf));
                    tw.WriteElementString("IDTagesgangMontag", row.IDTagesgangMontag.ToString());
                    tw.WriteElementString("RelativfaktorMontag", row.RelativfaktorMontag.ToString(manager.nf));
                    tw.WriteElementString("IDTagesgangDonnerstag", row.IDTagesgangDonnerstag.ToString());
                    tw.WriteElementString("RelativfaktorDonnerstag", row.RelativfaktorDonnerstag.ToString(manager.nf));
                    tw.WriteElementString("IDTagesgangFreitag", row.IDTagesgangFreitag.ToString());
                    tw.WriteElementString("RelativfaktorFreitag", row.RelativfaktorFreitag.ToString(manager.nf));
                    tw.WriteElementString("IDTagesgangSamstag", row.IDTagesgangSamstag.ToString());
                    tw.WriteElementString("RelativfaktorSamstag", row.RelativfaktorSamstag.ToString(manager.nf));
                    tw.WriteElementString("IDTagesgangSonntag", row.IDTagesgangSonntag.ToString());
                    tw.WriteElementString("RelativfaktorSonntag", row.RelativfaktorSonntag.ToString(manager.nf));
                    tw.WriteElementString("IDJahresgang", row.IDJahresgang.ToString());
                    tw.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Loads the static check settings for periods. The caption is read first; then each
        /// Element child passes the reader to the checker that matches its typ attribute, and
        /// unknown typ values are skipped. Reading stops at the first end tag it meets;
        /// self-closing Element nodes produce no end tag, so a sequence of them is read in full.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            // The caption goes into chObjectCaption, which every Check method below passes on as
            // the object name.
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:
                        // Only nodes named Element are inspected; any other element start is
                        // ignored.
                        if (tr.Name.CompareTo("Element") == 0)
                        {
                            string typ = tr.GetAttribute("typ");
                            switch (typ)
                            {
                                case "Tagesgang":
                                    // This one day-curve checker serves IDTagesgangGleich and all
                                    // seven weekday checks.
                                    chIDTagesgang.GetAttribute(ref tr);
                                    break;
                                case "Jahresgang":
                                    chIDJahresgang.GetAttribute(ref tr);
                                    break;
                                case "Relativfaktor":
                                    chRelativfaktor.GetAttribute(ref tr);
                                    break;
                                case "XWertTag":
                                    chXWertTag.GetAttribute(ref tr);
                                    break;
                                case "Berechnungsparameter3Tag":
                                    chBerechnungsparameter3Tag.GetAttribute(ref tr);
                                    break;
                                case "Berechnungsparameter4Woche":
                                    chBerechnungsparameter4Woche.GetAttribute(ref tr);
                                    break;
                                case "Berechnungsparameter5Woche":
                                    chBerechnungsparameter5Woche.GetAttribute(ref tr);
                                    break;
                                case "Berechnungsparameter6Woche":
                                    chBerechnungsparameter6Woche.GetAttribute(ref tr);
                                    break;
                                case "Berechnungsparameter7Jahr":
                                    chBerechnungsparameter7Jahr.GetAttribute(ref tr);
                                    break;
                                case "Berechnungsparameter8Jahr":
                                    chBerechnungsparameter8Jahr.GetAttribute(ref tr);
                                    break;
                                case "Berechnungsparameter9Jahr":
                                    chBerechnungsparameter9Jahr.GetAttribute(ref tr);
                                    break;
                            }
                        }
                        break;
                    // Any end tag, nested or not, ends the method.
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// Checks every row of the given inventory and returns the sum of the values the individual
        /// checks return, with ProtokollKind.DataSet as the output kind. For each row the year
        /// curve id is compared and its existence tested. Then, depending on AlleWochentageGleich,
        /// either the shared day curve is checked, or the seven weekday curves and their summed
        /// factors. The existence test looks in InventoryManager.Manager, not in the inventory
        /// passed in.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            int msgNr = 0;
            foreach (Evdania.Kosim.Data.Inventory.KosimInventory.PeriodeRow row in invent.Periode)
            {
                msgNr += CheckIDJahresgang(row.Bezeichnung.ToString(), row.IDJahresgang, ProtokollKind.DataSet);
                msgNr += CheckJahresgang(row.Bezeichnung.ToString(), row.IDJahresgang, ProtokollKind.DataSet);

                // With all weekdays equal only IDTagesgangGleich is in use, so the weekday columns
                // and factors are not checked at all.
                if (row.AlleWochentageGleich)
                {
                    msgNr += CheckIDTagesgangGleich(row.Bezeichnung.ToString(), row.IDTagesgangGleich, ProtokollKind.DataSet);
                }
                else
                {
                    msgNr += CheckIDTagesgangMontag(row.Bezeichnung.ToString(), row.IDTagesgangMontag, ProtokollKind.DataSet);
                    msgNr += CheckIDTagesgangDienstag(row.Bezeichnung.ToString(), row.IDTagesgangDienstag, ProtokollKind.DataSet);
                    msgNr += CheckIDTagesgangMittwoch(row.Bezeichnung.ToString(), row.IDTagesgangMittwoch, ProtokollKind.DataSet);
                    msgNr += CheckIDTagesgangDonnerstag(row.Bezeichnung.ToString(), row.IDTagesgangDonnerstag, ProtokollKind.DataSet);
                    msgNr += CheckIDTagesgangFreitag(row.Bezeichnung.ToString(), row.IDTagesgangFreitag, ProtokollKind.DataSet);
                    msgNr += CheckIDTagesgangSamstag(row.Bezeichnung.ToString(), row.IDTagesgangSamstag, ProtokollKind.DataSet);
                    msgNr += CheckIDTagesgangSonntag(row.Bezeichnung.ToString(), row.IDTagesgangSonntag, ProtokollKind.DataSet);
                    // The seven factors are summed and checked as one value. For example, 1.2 on
                    // each of the five working days and 0.5 on Saturday and Sunday give 6.0 + 1.0
                    // = 7.0, the same total as seven factors of 1.
                    double Relativfaktor = row.RelativfaktorMontag + row.RelativfaktorDienstag + row.RelativfaktorMittwoch +
                        row.RelativfaktorDonnerstag + row.RelativfaktorFreitag + row.RelativfaktorSamstag + row.RelativfaktorSonntag;
                    msgNr += CheckRelativfaktor(row.Bezeichnung.ToString(), Relativfaktor, ProtokollKind.DataSet);
                }
            }
            return msgNr;
        }

        /// <summary>
        /// Checks a proposed name and returns the result of Check.CompareBezeichnung. That call
        /// gets the current and proposed names, the label InventoryManager.chrm.GetString returns
        /// for "Bezeichnung", the IsUnique result and chBezeichnung. The manager is taken from the
        /// static InventoryManager.Manager rather than passed in.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung,
    ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            // CheckEindeutigkeit on the manager gets the uniqueness result together with the
            // Periode table before the comparison runs; IsUnique is evaluated again for the
            // comparison.
            manager.CheckEindeutigkeit(IsUnique(ref manager, elementbezeichnung), manager.dsKosimInventory.Periode, elementbezeichnung);
            return Check.CompareBezeichnung(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Bezeichnung"),
                elementbezeichnung,
                IsUnique(ref manager, elementbezeichnung),
                chBezeichnung, pK);
        }
        /// <summary>
        /// Returns 0 when PGanglinie knows the year curve id. Otherwise it creates an error message
        /// of kind PeriodeBesitztKeinenJahresgang through Check.CreateMeldung and returns that
        /// call's result.
        /// </summary>
        public static int CheckJahresgang(string bezeichnung,
            int idJahresgang,
            ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;
            if (!PGanglinie.Exist(ref manager, idJahresgang))
            {
                return Check.CreateMeldung(KosimObjektX.Periode,
                    bezeichnung,
                    KosimObjektX.Jahresgang,
                    KosimCheck.PeriodeBesitztKeinenJahresgang,
                    Meldungstyp.Fehler,
                    pK);
            }
            return 0;
        }

        /// <summary>
        /// Compares the year curve id against chIDJahresgang under the label
        /// InventoryManager.chrm.GetString returns for "IDJahresgang". The Check methods below
        /// follow the same pattern, each with its own label and checker.
        /// </summary>
        public static int CheckIDJahresgang(string bezeichnung,
            int idJahresgang,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDJahresgang"),
                idJahresgang,
                chIDJahresgang, pK);
        }

        /// <summary>
        /// Uses the shared chIDTagesgang checker, like the seven weekday variants that follow.
        /// </summary>
        public static int CheckIDTagesgangGleich(string bezeichnung,
            int idTagesgangGleich,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangGleich"),
                idTagesgangGleich,
                chIDTagesgang, pK);
        }

        public static int CheckIDTagesgangMontag(string bezeichnung,
            int idTagesgangMontag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangMontag"),
                idTagesgangMontag,
                chIDTagesgang, pK);
        }

        public static int CheckIDTagesgangDienstag(string bezeichnung,
            int idTagesgangDienstag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangDienstag"),
                idTagesgangDienstag,
                chIDTagesgang, pK);
        }

        public static int CheckIDTagesgangMittwoch(string bezeichnung,
            int idTagesgangMittwoch,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangMittwoch"),
                idTagesgangMittwoch,
                chIDTagesgang, pK);
        }

        public static int CheckIDTagesgangDonnerstag(string bezeichnung,
            int idTagesgangDonnerstag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangDonnerstag"),
                idTagesgangDonnerstag,
                chIDTagesgang, pK);
        }

        public static int CheckIDTagesgangFreitag(string bezeichnung,
            int idTagesgangFreitag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangFreitag"),
                idTagesgangFreitag,
                chIDTagesgang, pK);
        }

        public static int CheckIDTagesgangSamstag(string bezeichnung,
            int idTagesgangSamstag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangSamstag"),
                idTagesgangSamstag,
                chIDTagesgang, pK);
        }

        public static int CheckIDTagesgangSonntag(string bezeichnung,
            int idTagesgangSonntag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("IDTagesgangSonntag"),
                idTagesgangSonntag,
                chIDTagesgang, pK);
        }

        /// <summary>
        /// Compares a double against chXWertTag; CheckAllElements does not call this.
        /// </summary>
        public static int CheckXWertTag(string bezeichnung,
            double xWertTag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("XWertTag"),
                xWertTag,
                chXWertTag, pK);
        }

        public static int CheckLagTag(string bezeichnung,
            double lagTag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("LagTag"),
                lagTag,
                chLagTag, pK);
        }

        public static int CheckBerechnungsparameter3Tag(string bezeichnung,
            double berechnungsparameter3Tag,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Berechnungsparameter3Tag"),
                berechnungsparameter3Tag,
                chBerechnungsparameter3Tag, pK);
        }

        public static int CheckBerechnungsparameter4Woche(string bezeichnung,
            double berechnungsparameter4Woche,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Berechnungsparameter4Woche"),
                berechnungsparameter4Woche,
                chBerechnungsparameter4Woche, pK);
        }

        public static int CheckBerechnungsparameter5Woche(string bezeichnung,
            double berechnungsparameter5Woche,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Berechnungsparameter5Woche"),
                berechnungsparameter5Woche,
                chBerechnungsparameter5Woche, pK);
        }

        public static int CheckBerechnungsparameter6Woche(string bezeichnung,
            double berechnungsparameter6Woche,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Berechnungsparameter6Woche"),
                berechnungsparameter6Woche,
                chBerechnungsparameter6Woche, pK);
        }

        public static int CheckBerechnungsparameter7Jahr(string bezeichnung,
            double berechnungsparameter7Jahr,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Berechnungsparameter7Jahr"),
                berechnungsparameter7Jahr,
                chBerechnungsparameter7Jahr, pK);
        }

        public static int CheckBerechnungsparameter8Jahr(string bezeichnung,
            double berechnungsparameter8Jahr,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Berechnungsparameter8Jahr"),
                berechnungsparameter8Jahr,
                chBerechnungsparameter8Jahr, pK);
        }

        public static int CheckBerechnungsparameter9Jahr(string bezeichnung,
            double berechnungsparameter9Jahr,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Berechnungsparameter9Jahr"),
                berechnungsparameter9Jahr,
                chBerechnungsparameter9Jahr, pK);
        }

        /// <summary>
        /// Expects the sum of all seven weekday factors, not a single factor; CheckAllElements
        /// computes that sum.
        /// </summary>
        public static int CheckRelativfaktor(string bezeichnung,
            double summe,
            ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung,
                InventoryManager.chrm.GetString("Relativfaktor"),
                summe,
                chRelativfaktor, pK);
        }

        #endregion

        #region 'Column Changing'

        /// <summary>
        /// Subscribes Column_Changing to the Periode table of dsKosimInventory. Each call adds one
        /// more subscription, and the handler then runs once per subscription.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.Periode.ColumnChanging += new System.Data.DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Runs before a changed value is stored in the row.
        /// </summary>
        private static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // Called for every column change, whichever column is changing.
            Check.checkInfo.Init();
            if (e.Column.ColumnName == "Bezeichnung")
            {
                // The row still holds its old name here, so the first argument is the current name
                // and the proposed text is checked against a table that does not yet contain it;
                // results are reported through ProtokollKind.CheckInfo.
                CheckBezeichnung(e.Row["Bezeichnung"].ToString(), (string)e.ProposedValue, ProtokollKind.CheckInfo);
            }
        }
        #region 'Spalten'
        /// <summary>
        /// Static checker state shared by every caller in the process. ReadCheck fills it and the
        /// Check methods read it; chObjectCaption stays empty until ReadCheck has run.
        /// </summary>
        public static string chObjectCaption = "";
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        public static CheckReferenz chIDJahresgang = new CheckReferenz();
        public static CheckReferenz chIDTagesgang = new CheckReferenz();
        /// <summary>
        /// The argument 7 equals the sum of the seven default factors of 1 set by RowInit.
        /// </summary>
        public static CheckRelativfaktor chRelativfaktor = new CheckRelativfaktor(7);
        public static CheckDouble chXWertTag = new CheckDouble();
        public static CheckDouble chLagTag = new CheckDouble();
        public static CheckDouble chBerechnungsparameter3Tag = new CheckDouble();
        public static CheckDouble chBerechnungsparameter4Woche = new CheckDouble();
        public static CheckDouble chBerechnungsparameter5Woche = new CheckDouble();
        public static CheckDouble chBerechnungsparameter6Woche = new CheckDouble();
        public static CheckDouble chBerechnungsparameter7Jahr = new CheckDouble();
        public static CheckDouble chBerechnungsparameter8Jahr = new CheckDouble();
        public static CheckDouble chBerechnungsparameter9Jahr = new CheckDouble();
        #endregion
        #endregion

        #region."Vorbelegung"

        /// <summary>
        /// Creates the preset periods: up to twelve rows, seven for Schmutzwasserabfluss and five
        /// for Schmutzwasserfrachtraten. Each row pairs the year curve named
        /// Resources.PeriodeKonstant with a day curve found by the description of its
        /// TypTagesganglinieVorbelegt value. A period whose day curve does not exist is skipped, so
        /// fewer rows may be created.
        /// </summary>
        public static void CreateVBL(ref InventoryManager manager)
        {
            // The year curve id is looked up once and passed unchanged to every CreatePeriode
            // call.
            int idJahresgang = PGanglinie.GetID(manager, Resources.PeriodeKonstant, PGanglinieTypKind.Jahresgang);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangATV0_5TsdE, TypPeriodeKind.Schmutzwasserabfluss, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangATV5_10TsdE, TypPeriodeKind.Schmutzwasserabfluss, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangATV10_50TsdE, TypPeriodeKind.Schmutzwasserabfluss, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangATV50_250TsdE, TypPeriodeKind.Schmutzwasserabfluss, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangATVGT250TsdE, TypPeriodeKind.Schmutzwasserabfluss, false);
            // This is the only preset period created with Konstant set to true.
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangKonstant, TypPeriodeKind.Schmutzwasserabfluss, true);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangGewerbe6_18Uhr, TypPeriodeKind.Schmutzwasserabfluss, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangStoff0_5TsdE, TypPeriodeKind.Schmutzwasserfrachtraten, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangStoff5_10TsdE, TypPeriodeKind.Schmutzwasserfrachtraten, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangStoff10_50TsdE, TypPeriodeKind.Schmutzwasserfrachtraten, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangStoff50_250TsdE, TypPeriodeKind.Schmutzwasserfrachtraten, false);
            CreatePeriode(manager, idJahresgang, TypTagesganglinieVorbelegt.TagesgangStoffGT250TsdE, TypPeriodeKind.Schmutzwasserfrachtraten, false);
        }

        /// <summary>
        /// Creates one preset period named after the description of the day-curve type. It uses the
        /// Create overload that stores TypPeriodeVorbelegt and marks the row VorbelegteGanglinen.
        /// </summary>
        private static void CreatePeriode(InventoryManager manager, int idJahresgang, TypTagesganglinieVorbelegt typTagesganglinieVorbelegt, TypPeriodeKind typPeriodeKind, bool konstant)
        {
            string bezeichnung = PGanglinie.GetDescription(typTagesganglinieVorbelegt);
            int idTagesgang = PGanglinie.GetID(manager, bezeichnung, PGanglinieTypKind.Tagesgang);
            // Without a day curve of that name nothing is created and no id is reserved.
            if (idTagesgang != 0)
            {
                Periode.Create(manager, bezeichnung, "", idTagesgang, idJahresgang, konstant, typPeriodeKind, typTagesganglinieVorbelegt);
            }
        }

        /// <summary>
        /// Makes sure the constant year and day curves exist, creating each through
        /// PGanglinie.CreateKonstant when its lookup by Resources.PeriodeKonstant returns 0. It
        /// then creates a constant period with that name and returns its id. A new period row is
        /// created on every call, even when one with that name is already there.
        /// </summary>
        public static int CreateKonstant(ref InventoryManager manager)
        {
            int idJahresgang = PGanglinie.GetID(manager, Resources.PeriodeKonstant, PGanglinieTypKind.Jahresgang);
            if (idJahresgang == 0)
            {
                idJahresgang = PGanglinie.CreateKonstant(ref manager, PGanglinieTypKind.Jahresgang);
            }

            int idTagesgang = PGanglinie.GetID(manager, Resources.PeriodeKonstant, PGanglinieTypKind.Tagesgang);
            if (idTagesgang == 0)
            {
                idTagesgang = PGanglinie.CreateKonstant(ref manager, PGanglinieTypKind.Tagesgang);
            }

            return Periode.Create(manager, Resources.PeriodeKonstant, "", idTagesgang, idJahresgang, true, TypPeriodeKind.Schmutzwasserabfluss, TypTagesganglinieVorbelegt.TagesgangKonstant);
        }

        /// <summary>
        /// Does nothing when dsKosimInventory already holds a VorbelegteGanglinen row. Otherwise
        /// CreateVBL adds the presets, and the name of every non-preset row is then passed through
        /// manager.CheckAndSetBezeichnung_Merge.
        /// </summary>
        internal static void CheckAndSetVorbelegung_Merge(ref InventoryManager manager)
        {
            if (manager.dsKosimInventory.Periode.Select("berechnungstyp = " + ((int)TypBerechnungPeriodeKind.VorbelegteGanglinen).ToString()).Length > 0)
            {
                return;
            }
            CreateVBL(ref manager);
            // This selection is made after CreateVBL. The new preset rows still stay out of it,
            // because they carry VorbelegteGanglinen.
            foreach (KosimInventory.PeriodeRow row in manager.dsKosimInventory.Periode.Select("berechnungstyp <> " + ((int)TypBerechnungPeriodeKind.VorbelegteGanglinen).ToString()))
            {
                row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PERIODE, true);
            }
        }

        /// <summary>
        /// Prepares each dsMerge row before it is copied, matching it by name against
        /// dsKosimInventory. A preset row whose name exists takes over the existing row's id. Any
        /// other row keeps its id unless KosimSystem already knows that id; in that case it gets a
        /// free id from GetFreeID_Merge, and if its name matched, the name also passes through
        /// CheckAndSetBezeichnung_Merge. Example: a merged preset "P" with id 12 and an existing
        /// "P" with id 7 ends up with id 7, and the change 12 to 7 is handed to
        /// UpdateRefereces_Merge.
        /// </summary>
        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            int id;
            foreach (KosimInventory.PeriodeRow row in manager.dsMerge.Periode)
            {
                // GetID searches only dsKosimInventory; a result of 0 means no existing row has
                // this name.
                id = GetID(ref manager, row.Bezeichnung);
                if (id > 0)
                {
                    // A preset row takes over the existing id directly, so KosimSystem is not
                    // updated for it.
                    if (row.berechnungstyp == (int)TypBerechnungPeriodeKind.VorbelegteGanglinen)
                    {
                        if (row.id != id)
                        {
                            UpdateRefereces_Merge(ref manager, row.id, id, false);
                            row.id = id;
                        }
                    }
                    else
                    {
                        // A new id is forced only when KosimSystem already has this row's id;
                        // otherwise the row keeps its id and name.
                        if (KosimSystem.Exists(ref manager, row.id))
                        {
                            id = KosimSystem.GetFreeID_Merge(ref manager);
                            UpdateRefereces_Merge(ref manager, row.id, id, true);
                            row.id = id;
                            row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PERIODE, true);
                        }
                    }
                }
                else
                {
                    // A name that is not yet in the inventory is kept; only a clash with an
                    // existing KosimSystem id changes the id.
                    if (KosimSystem.Exists(ref manager, row.id))
                    {
                        id = KosimSystem.GetFreeID_Merge(ref manager);
                        UpdateRefereces_Merge(ref manager, row.id, id, true);
                        row.id = id;
                    }
                }
            }
        }

        /// <summary>
        /// Passes one id change to ParametersatzTWAbflussspende, Einzeleinleiter,
        /// Regenwassernutzung and StoffTWElement. CheckAndSet_Merge passes false for preset rows,
        /// which take over an id already in the inventory, and true when a fresh id is issued.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew, bool bUpdateKosimSystem)
        {
            ParametersatzTWAbflussspende.UpdateID_Merge(ref manager, idOld, idNew);
            Einzeleinleiter.UpdateID_Merge(ref manager, idOld, idNew);
            Regenwassernutzung.UpdateID_Merge(ref manager, idOld, idNew);
            StoffTWElement.UpdateID_Merge(ref manager, idOld, idNew);
            // KosimSystem is updated only on request.
            if (bUpdateKosimSystem)
            {
                KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
            }
        }

        /// <summary>
        /// Rewrites references in dsMerge periods when another object's id changes during a merge.
        /// Every one of the eight day-curve columns and the year-curve column that holds idOld gets
        /// idNew. Each column is tested separately, so a row that uses the curve on several days
        /// has all of them changed. Example: idOld 20, idNew 35; a row with IDTagesgangGleich 20
        /// and IDTagesgangMontag 20 ends with 35 in both.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.PeriodeRow row in myInventoryManager.dsMerge.Periode)
            {
                if (row.IDTagesgangGleich == idOld)
                {
                    row.IDTagesgangGleich = idNew;
                }
                if (row.IDTagesgangMontag == idOld)
                {
                    row.IDTagesgangMontag = idNew;
                }
                if (row.IDTagesgangDienstag == idOld)
                {
                    row.IDTagesgangDienstag = idNew;
                }
                if (row.IDTagesgangMittwoch == idOld)
                {
                    row.IDTagesgangMittwoch = idNew;
                }
                if (row.IDTagesgangDonnerstag == idOld)
                {
                    row.IDTagesgangDonnerstag = idNew;
                }
                if (row.IDTagesgangFreitag == idOld)
                {
                    row.IDTagesgangFreitag = idNew;
                }
                if (row.IDTagesgangSamstag == idOld)
                {
                    row.IDTagesgangSamstag = idNew;
                }
                if (row.IDTagesgangSonntag == idOld)
                {
                    row.IDTagesgangSonntag = idNew;
                }
                if (row.IDJahresgang == idOld)
                {
                    row.IDJahresgang = idNew;
                }
            }
        }

        /// <summary>
        /// Copies merged rows of calculation type BerechneteGanglinen or
        /// BenutzerdefinierteGanglinen into dsKosimInventory. Preset rows are not copied; in
        /// CheckAndSet_Merge those whose name matched took over the existing row's id.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            foreach (KosimInventory.PeriodeRow rowPeriode in manager.dsMerge.Periode)
            {
                // The single | evaluates both comparisons; for bool operands it gives the same
                // result as ||.
                if (rowPeriode.berechnungstyp == (int)TypBerechnungPeriodeKind.BerechneteGanglinen | rowPeriode.berechnungstyp == (int)TypBerechnungPeriodeKind.BenutzerdefinierteGanglinen)
                {
                    KosimInventory.PeriodeRow row = manager.dsKosimInventory.Periode.NewPeriodeRow();
                    // ItemArray copies every column value as it stands, so any id and name changes
                    // from CheckAndSet_Merge must be done before this runs.
                    row.ItemArray = rowPeriode.ItemArray;
                    manager.dsKosimInventory.Periode.AddPeriodeRow(row);
                    // The copied row's id is handed to KosimSystem.ReadMergeInInventory right
                    // after the row is added.
                    KosimSystem.ReadMergeInInventory(ref manager, row.id);
                }
            }
        }
        #endregion
    }
}
