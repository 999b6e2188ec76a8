/*
 * Keeps the natural-runoff parameter sets as rows of the manager's typed DataSets, and gives the
 * rest of the inventory one static entry point for them: creating them from defaults or presets,
 * looking them up by id or name, reading and writing CSV, binary and XML, checking limits, and
 * merging. Each set id is shared with StoffRW rows, so creating a set in the inventory, deleting
 * it and merging it also update the StoffRW rows with that id. While manager.Merge is true, the
 * readers fill dsMerge instead of dsKosimInventory, and the merge methods then resolve id and name
 * clashes before the rows are copied over. Check limits are kept in static fields that ReadCheck
 * fills and that the Check methods and the ColumnChanging handler read.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Evdania.IO;
using Evdania.Kosim.Data.Tools;
using System.Windows.Forms;
using System.Linq;
using System.Data.Common;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Derives from KosimObjekt, but every member it declares except the empty constructor is
    /// static and works on the InventoryManager passed in, so all state lives in the manager's
    /// tables and in the static check fields below.
    /// </summary>
    public class ParametersatzAbflussNatuerlich : KosimObjekt
    {
        /// <summary>
        /// Instances hold nothing of their own; callers reach the parameter sets only through the
        /// static members and the manager's DataSets.
        /// </summary>
        public ParametersatzAbflussNatuerlich(){}
                
        /// <summary>
        /// Defaults used for new rows and before reading, so fields missing from a file keep these
        /// values: both storage constants are constant with range 0.5 to 2.0 at a rain rate of
        /// 100.0, CurveNumber 75.0 and base flow 10.0.
        /// </summary>
        private static void RowInit(ref KosimInventory.ParametersatzAbflussNatuerlichRow row)
        {
            // 0 is only a placeholder: Create and the readers overwrite it, except the preset
            // branch of Create, which adds its row to dsVorbelegung with id 0.
            row.id = 0;
            // New rows start as user-defined; only the standard-set overload of Create switches a
            // row to vorbelegt.
            row.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;
            // Every column gets a value here, so a field that a reader does not fill still reads
            // back as this default instead of as an unset cell.
            row.Bezeichnung = "";
            row.Beschreibung = "";
            // 0 is the value the lookups in this class return for "no row", so a fresh set starts
            // without an evaporation reference.
            row.IDVerdunstung = 0;
            row.PsiA = 0.0;
            row.PsiE = 0.0;
            row.VMuld = 0.0;
            row.VBen = 0.0;
            row.StartwertBenetzungspeicher = 0.0;
            row.StartwertMuldenauffuellgrad = 0.0;
            row.StartwertInfiltrationsrate = 0.0;
            row.SpeicherkonstanteKonstant1 = true;
            row.CharakteristischeRegenspende1 = 100.0;
            row.SpeicherkonstanteMin1 = 0.5;
            row.SpeicherkonstanteMax1 = 2.0;
            row.SpeicherkonstanteKonstant2 = true;
            row.CharakteristischeRegenspende2 = 100.0;
            row.SpeicherkonstanteMin2 = 0.5;
            row.SpeicherkonstanteMax2 = 2.0;
            // Both factors start at 0.0, while the storage constants themselves start at the 0.5
            // to 2.0 range named in the summary.
            row.FaktorSpeicherkonstante1 = 0.0;
            row.FaktorSpeicherkonstante2 = 0.0;
            // KeinVorbelegungstyp keeps a fresh row out of GetIDDefault, which filters on
            // Vorbelegungstyp Standard.
            row.Vorbelegungstyp = (int)TypVorbelegungParametersatzAbflussKind.KeinVorbelegungstyp;
            row.CurveNumber = 75.0;
            row.Basisabflussspende = 10.0;
            // 0 is the marker that Create and TranformationAltformate replace with the id of the
            // constant period.
            row.IDPeriodeBasisabfluss = 0;
            // The SCS method with soil class B and moisture class II is what rows keep when a
            // binary file below minor version 4, or an XML file without these elements, does not
            // supply them.
            row.TypBerechnungsverfahren = (int)TypBerechnungsverfahrenParametersatzAbflussNatuerlichKind.SCS;
            row.TypBodenklasse = (int)TypBodenklasseSCSKind.B;
            row.TypBodenfeuchte = (int)TypBodenfeuchteklasseSCSKind.II;
        }
                       
        /// <summary>
        /// Corrects the preset data; only KorrektDatensaetze is called.
        /// </summary>
        public static void UpdateVBL(ref InventoryManager manager)
        {
            // KorrektDatensaetze takes the manager by value; it only changes the tables the
            // manager holds, so the ref parameter makes no difference to the caller here.
            KorrektDatensaetze(manager);
        }

        /// <summary>
        /// Only rows of dsKosimInventory are matched; preset rows in dsVorbelegung are not
        /// corrected by this method.
        /// </summary>
        public static void KorrektDatensaetze(InventoryManager manager)
        {
            // Sets the CSB concentration of the substance rows to 0.0 for the LandundForst set,
            // using both the resource name and the literal name, so inventories saved under either
            // name are corrected.
            ChangeConcentration(manager, Properties.Resources.LandundForst, 0.0);
            // When the resource text equals the literal, the second call matches the same rows and
            // sets the same 0.0 again, which changes nothing further.
            ChangeConcentration(manager, "LandundForst", 0.0); // Kompatibilität
        }

        /// <summary>
        /// Every row with exactly this name is changed, and the substance rows are matched by the
        /// set id.
        /// </summary>
        static void ChangeConcentration(InventoryManager manager, string strDatensatz, double dConc)
        {
            // The query is deferred: it runs when the foreach below enumerates it, and == on
            // strings compares ordinally and case-sensitively, so "landundforst" would not match.
            IEnumerable<KosimInventory.ParametersatzAbflussNatuerlichRow> panQuery =
                from x in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.AsEnumerable()
                        where x.Bezeichnung == strDatensatz
                        select x;

            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in panQuery)
            {
                // One call per matching row, passing the set id and the CSB resource name; if no
                // row has the name, StoffRW is never called.
                StoffRW.ModifyConcentration(manager, row.id, Properties.Resources.CSB, dConc);
            }
        }

        /// <summary>
        /// Returns true if any row has this id; the loop returns on its first pass.
        /// </summary>
        internal static bool Exist(ref InventoryManager manager, int id)
        {
            // The filter is plain text, for example "id = 42" for id 42; a negative id gives "id =
            // -42", which is still a valid expression.
            DataRow[] panRows = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Select("id = " + id.ToString());
            // GetLength(0) is the array length, so the body runs only when Select found at least
            // one row.
            for (int i = 0; i < panRows.GetLength(0); i++)
            {
                return true;
            }
            // Reached only when Select returned an empty array.
            return false;
        }

        /// <summary>
        /// For inventory data an id comes from KosimSystem, and values are copied from the single
        /// preset row if there is exactly one, otherwise defaults are used. For preset data a
        /// default row is added and 0 is returned.
        /// </summary>
        public static int Create(ref InventoryManager manager, DatenKind datenKind)
        {
            // Stays 0 for the preset branch and for any DatenKind other than the two handled, and
            // that 0 is what the caller gets back.
            int iID = 0;
            if (datenKind == DatenKind.Kosimdaten)
            {
                // KosimSystem hands out the id through the out parameter; the same id is then used
                // for the row, its name and its StoffRW rows.
                KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, out iID);

                KosimInventory.ParametersatzAbflussNatuerlichRow pAN = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();

                // Exactly one preset row is required: with zero rows, or with two or more, the
                // code cannot tell which to copy and falls back to RowInit.
                if (manager.dsVorbelegung.ParametersatzAbflussNatuerlich.Rows.Count == 1)
                {
                    KosimInventory.ParametersatzAbflussNatuerlichRow pAN_VBLG =
                        (KosimInventory.ParametersatzAbflussNatuerlichRow)manager.dsVorbelegung.ParametersatzAbflussNatuerlich.Rows[0];

                    // Copying the whole ItemArray also copies the preset id and name, so both are
                    // overwritten right after.
                    RowVorbelegung(ref pAN, ref pAN_VBLG);
                }
                else
                {
                    // Without a usable preset the new set gets the same defaults as rows built by
                    // the readers.
                    RowInit(ref pAN);
                }

                pAN.id = iID;
                // For id 12 the name is the text of the PAN resource, a space and "12", so names
                // of created sets differ as long as their ids do.
                pAN.Bezeichnung = manager.rm.GetString("PAN") + " " + iID;
                // New sets always point to the constant period, whatever the preset row held.
                pAN.IDPeriodeBasisabfluss = Periode.GetIDKonstant(ref manager);

                // The row is added only after id, name and period are final, so no half-filled row
                // is ever in the inventory table.
                manager.dsKosimInventory.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(pAN);

                // The substance rows are created after the row is added, using the same id.
                StoffRW.Create(ref manager, iID);
            }
            else if (datenKind == DatenKind.Vorbelegung)
            {
                // The preset branch uses dsVorbelegung, gets no KosimSystem id and creates no
                // StoffRW rows; it only adds a default row.
                KosimInventory.ParametersatzAbflussNatuerlichRow pAN = manager.dsVorbelegung.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();

                RowInit(ref pAN);

                manager.dsVorbelegung.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(pAN);
            }

            // Kosimdaten callers get the new id; preset callers always get 0.
            return iID;
        }

        /// <summary>
        /// Creates a standard (default_) set with the given name and loss values; the id is
        /// requested as a preset suggestion.
        /// </summary>
        public static int Create(ref InventoryManager manager, string bezeichnung, double psia, double psie, double vmuld, double vben, TypVorbelegungParametersatzAbflussKind vbltyp)
        {
            // This overload always writes to dsKosimInventory, whatever data kind the caller is
            // working on.
            int iID = 0;
            
            // Unlike the other Create, the id request passes TypVorschlagId.Vorbelegung as a
            // fourth argument to KosimSystem.Create.
            KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, out iID, TypVorschlagId.Vorbelegung);

            KosimInventory.ParametersatzAbflussNatuerlichRow pAN = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();
            
            // RowInit supplies every value not passed in, for example CurveNumber 75.0 and base
            // flow 10.0.
            RowInit(ref pAN);

            pAN.id = iID;
            pAN.Bezeichnung = bezeichnung;
            pAN.PsiA = psia;
            pAN.PsiE = psie;
            pAN.VMuld = vmuld;
            pAN.VBen = vben;
            // vorbelegt is the marker the rest of this class acts on: XML Write in preset mode
            // leaves such rows out, ReadMergeInInventory does not copy them, and
            // CheckAndSetVorbelegung_Merge counts them.
            pAN.parametersatztyp = (int)ParametertypKind.vorbelegt;
            // The kind is stored as an int, the same way it is written to CSV, binary and XML.
            pAN.Vorbelegungstyp = (int)vbltyp;
            // Standard sets, like sets from the other Create, are tied to the constant period from
            // the start.
            pAN.IDPeriodeBasisabfluss = Periode.GetIDKonstant(ref manager);

            manager.dsKosimInventory.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(pAN);

            // StoffRW rows are created with the new id after the parameter row is in the table, in
            // the same order as in the other Create.
            StoffRW.Create(ref manager, iID);

            // Unlike the other Create, this overload returns a real id in every case.
            return iID;
        }

        /// <summary>
        /// Deletes the substance rows before the parameter row; an id that is not found does
        /// nothing.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int id)
        {
            // Get scans dsKosimInventory only, so ids that exist only in dsMerge or dsVorbelegung
            // are not deleted here.
            KosimInventory.ParametersatzAbflussNatuerlichRow pAbflNat = Get(ref manager, id);
            if (pAbflNat != null)
            {
                // The StoffRW rows go first, while the set still exists under this id.
                StoffRW.Delete(ref manager, pAbflNat.id);
                // The typed Remove method takes the row out of the table's row collection.
                manager.dsKosimInventory.ParametersatzAbflussNatuerlich.RemoveParametersatzAbflussNatuerlichRow(pAbflNat);
            }
        }

        /// <summary>
        /// Private and called only from Create, with the new row as target and the single preset
        /// row as source; the target keeps nothing of its own after the copy.
        /// </summary>
        private static void RowVorbelegung(ref KosimInventory.ParametersatzAbflussNatuerlichRow row, ref KosimInventory.ParametersatzAbflussNatuerlichRow vblg_row)
        {
            // Both rows must have the same column layout, because the values are copied by
            // position.
            row.ItemArray = vblg_row.ItemArray;
        }

        /// <summary>
        /// A linear scan over all rows that returns the first row with this id, or null; Delete
        /// relies on that null to do nothing for unknown ids.
        /// </summary>
        public static KosimInventory.ParametersatzAbflussNatuerlichRow Get(ref InventoryManager manager, int id)
        {
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                if (row.id == id)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive name match; returns 0 if no row has this name, and 0 is never a
        /// valid id.
        /// </summary>
        public static int GetID(ref InventoryManager manager, string bezeichnung)
        {
            // FirstOrDefault stops at the first match in table order, so if two rows share a name,
            // the one that comes first wins.
            var row = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.FirstOrDefault(
                e => String.Equals(e.Bezeichnung, bezeichnung, StringComparison.Ordinal));

            if (row != null)
                return row.id;

            // Callers such as CheckAndSet_Merge test for a value above 0 to tell "found" from "not
            // found".
            return 0;
        }

        /// <summary>
        /// Returns the id of the first row with Vorbelegungstyp Standard, or 0 if there is none.
        /// </summary>
        public static int GetIDDefault(ref InventoryManager manager)
        {
            // The filter text is "Vorbelegungstyp = " followed by the integer value of Standard,
            // because the column stores the enum as an int.
            string strFilter = string.Format("Vorbelegungstyp = {0}", (int)TypVorbelegungParametersatzAbflussKind.Standard);

            // CurrentRows leaves out rows that are marked deleted, so only live rows can be
            // returned.
            DataView myDataView = new DataView(manager.dsKosimInventory.ParametersatzAbflussNatuerlich, strFilter, "", DataViewRowState.CurrentRows);

            if (myDataView.Count == 0)
            {
                return 0;
            }

            // The view cell is a boxed int, which is unboxed straight to int.
            return (int)myDataView[0]["id"];
        }

        public static string GetBezeichnung(ref InventoryManager manager, int id)
        {
            // The filter already fixes the id, so the sort on id only matters if two rows share
            // that id.
            string strFilter = "id = " + id.ToString(); 
            string strSort = "id";
            DataView myDataView = new DataView(manager.dsKosimInventory.ParametersatzAbflussNatuerlich, strFilter, strSort, DataViewRowState.CurrentRows);

            // null means that no row has this id.
            if (myDataView.Count == 0)
                return null;

            // The cell holds the stored name; the cast expects a string value in the column.
            return (string)myDataView[0]["Bezeichnung"];
        }
        
        /// <summary>
        /// Same filter pattern as GetBezeichnung, but on a miss it falls back to an enum value
        /// instead of null.
        /// </summary>
        public static ParametertypKind GetParametertyp(ref InventoryManager manager, int id)
        {
            string strFilter = "id = " + id.ToString();
            string strSort = "id";
            DataView myDataView = new DataView(manager.dsKosimInventory.ParametersatzAbflussNatuerlich, strFilter, strSort, DataViewRowState.CurrentRows);

            // An id that does not exist is reported as user-defined.
            if (myDataView.Count == 0)
                return ParametertypKind.benutzerdefiniert;

            // The boxed int can be unboxed directly to ParametertypKind, because the enum's
            // underlying type is int.
            return (ParametertypKind)myDataView[0]["parametersatztyp"];
        }
        
        /// <summary>
        /// Unlike GetParametertyp, a missing id gives false here, so only a row that exists and is
        /// marked user-defined returns true.
        /// </summary>
        public static bool IsParamBendef(ref InventoryManager manager, int id)
        {
            string strFilter = "id = " + id.ToString();
            string strSort = "id";
            DataView myDataView = new DataView(manager.dsKosimInventory.ParametersatzAbflussNatuerlich, strFilter, strSort, DataViewRowState.CurrentRows);

            if (myDataView.Count == 0)
                return false;

            if ((ParametertypKind)myDataView[0]["parametersatztyp"] == ParametertypKind.benutzerdefiniert)
                return true;

            return false;
        }

        /// <summary>
        /// The name goes through CorrectFindStringName before it is used in the filter string,
        /// while FindRows searches for the raw name in the view sorted by Bezeichnung.
        /// </summary>
        public static bool IsUnique(ref InventoryManager manager, string bezeichnung)
        {
            // The name is placed inside single quotes in the filter expression, so the text that
            // goes into the quotes is the corrected one.
            string strFilter = "Bezeichnung = '" + CorrectFindStringName(bezeichnung) + "'";
            DataView myDataView = new DataView(manager.dsKosimInventory.ParametersatzAbflussNatuerlich, strFilter, "Bezeichnung ASC", DataViewRowState.CurrentRows);

            // FindRows searches on the view's sort key Bezeichnung among the rows the filter let
            // through; any hit means the name is already in use.
            if (myDataView.FindRows(bezeichnung).GetLength(0) !=0)
            {
                    return false;
            }
            return true;
        }

        #region CSV-Methoden

        /// <summary>
        /// The values are read in the fixed column order written by Write; the CSV tag column is
        /// taken off by the caller before this call.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv)
        {
            // manager.Merge picks the target table here and again when adding, so both steps must
            // see the same flag value.
            KosimInventory.ParametersatzAbflussNatuerlichRow row;
            if (manager.Merge == false)
                row = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();
            else
                row = manager.dsMerge.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();

            RowInit(ref row);

            // The file must hold 29 fields after the tag: 23 up to Vorbelegungstyp, then the six
            // base-flow fields, read with no version check.
            row.id = csv.ReadInt32();
            row.parametersatztyp = csv.ReadInt32();
            row.Bezeichnung = csv.ReadString();
            row.Beschreibung = csv.ReadString();
            row.IDVerdunstung = csv.ReadInt32();
            row.PsiA = csv.ReadDouble();
            row.PsiE = csv.ReadDouble();
            row.VMuld = csv.ReadDouble();
            row.VBen = csv.ReadDouble();
            row.StartwertBenetzungspeicher = csv.ReadDouble();
            row.StartwertMuldenauffuellgrad = csv.ReadDouble();
            row.StartwertInfiltrationsrate = csv.ReadDouble();
            row.SpeicherkonstanteKonstant1 = csv.ReadBoolean();
            row.CharakteristischeRegenspende1 = csv.ReadDouble();
            row.SpeicherkonstanteMin1 = csv.ReadDouble();
            row.SpeicherkonstanteMax1 = csv.ReadDouble();
            row.SpeicherkonstanteKonstant2 = csv.ReadBoolean();
            row.CharakteristischeRegenspende2 = csv.ReadDouble();
            row.SpeicherkonstanteMin2 = csv.ReadDouble();
            row.SpeicherkonstanteMax2 = csv.ReadDouble();
            row.FaktorSpeicherkonstante1 = csv.ReadDouble();
            row.FaktorSpeicherkonstante2 = csv.ReadDouble();
            // Vorbelegungstyp is the last column the CSV header names; the values that follow have
            // no header cell.
            row.Vorbelegungstyp = csv.ReadInt32();
            row.CurveNumber = csv.ReadDouble();
            row.Basisabflussspende = csv.ReadDouble();
            row.IDPeriodeBasisabfluss = csv.ReadInt32();
            row.TypBerechnungsverfahren = csv.ReadInt32();
            row.TypBodenklasse = csv.ReadInt32();
            row.TypBodenfeuchte = csv.ReadInt32();

            // The id from the file is kept as it is; in merge mode CheckAndSet_Merge deals with
            // clashing ids later.
            if (manager.Merge == false)
                manager.dsKosimInventory.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(row);
            else
                manager.dsMerge.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(row);
        }

        /// <summary>
        /// withHeader decides only whether one header line is written before the data lines.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader)
        {
            if (withHeader)
                WriteHeader(ref manager, ref csv);

            // The tag is read from the resources once and repeated at the start of every data
            // line.
            string strKennung = manager.rm.GetString("CSVKennungParametersatzAbflussNatuerlich");

            // Every row in dsKosimInventory is written, standard sets included; CSV has no
            // preset-mode filter like XML Write.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                // The first column is the localised record tag, then the fields in the order Read
                // expects them.
                csv.WriteString(strKennung); 
                csv.WriteInt32(row.id);
                csv.WriteInt32(row.parametersatztyp);
                csv.WriteString(row.Bezeichnung);
                csv.WriteString(row.Beschreibung);
                csv.WriteInt32(row.IDVerdunstung);
                csv.WriteDouble(row.PsiA);
                csv.WriteDouble(row.PsiE);
                csv.WriteDouble(row.VMuld);
                csv.WriteDouble(row.VBen);
                csv.WriteDouble(row.StartwertBenetzungspeicher);
                csv.WriteDouble(row.StartwertMuldenauffuellgrad);
                csv.WriteDouble(row.StartwertInfiltrationsrate);
                csv.WriteBoolean(row.SpeicherkonstanteKonstant1);
                csv.WriteDouble(row.CharakteristischeRegenspende1);
                csv.WriteDouble(row.SpeicherkonstanteMin1);
                csv.WriteDouble(row.SpeicherkonstanteMax1);
                csv.WriteBoolean(row.SpeicherkonstanteKonstant2);
                csv.WriteDouble(row.CharakteristischeRegenspende2);
                csv.WriteDouble(row.SpeicherkonstanteMin2);
                csv.WriteDouble(row.SpeicherkonstanteMax2);
                csv.WriteDouble(row.FaktorSpeicherkonstante1);
                csv.WriteDouble(row.FaktorSpeicherkonstante2);
                csv.WriteInt32(row.Vorbelegungstyp);
                csv.WriteDouble(row.CurveNumber);
                csv.WriteDouble(row.Basisabflussspende);
                csv.WriteInt32(row.IDPeriodeBasisabfluss);
                csv.WriteInt32(row.TypBerechnungsverfahren);
                csv.WriteInt32(row.TypBodenklasse);
                csv.WriteInt32(row.TypBodenfeuchte);
                // Each row ends its own line, so a file with three sets has three data lines after
                // the optional header.
                csv.NextLine();
            }
        }   

        /// <summary>
        /// The header names only the columns up to Vorbelegungstyp, while the data rows carry six
        /// more base-flow columns.
        /// </summary>
        private static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            // The row is only a source of value types for the header and is never added to the
            // table.
            KosimInventory.ParametersatzAbflussNatuerlichRow row = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();
            RowInit(ref row);

            // Each header cell is the localised column name plus the type code of its value, for
            // example the name of id followed by "_Int32".
            csv.WriteString((manager.rm.GetString("id") + "_" + row.id.GetTypeCode().ToString()));
            // The type code comes from the column's CLR type, for example "_Double" for PsiA,
            // "_Boolean" for the Konstant flags and "_String" for Bezeichnung.
            csv.WriteString((manager.rm.GetString("parametersatztyp") + "_" + row.parametersatztyp.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("Bezeichnung") + "_" + row.Bezeichnung.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("Beschreibung") + "_" + row.Beschreibung.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("IDVerdunstung") + "_" + row.IDVerdunstung.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("PsiA") + "_" + row.PsiA.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("PsiE") + "_" + row.PsiE.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("VMuld") + "_" + row.VMuld.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("VBen") + "_" + row.VBen.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("StartwertBenetzungspeicher") + "_" + row.StartwertBenetzungspeicher.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("StartwertMuldenauffuellgrad") + "_" + row.StartwertMuldenauffuellgrad.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("StartwertInfiltrationsrate") + "_" + row.StartwertInfiltrationsrate.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("SpeicherkonstanteKonstant1") + "_" + row.SpeicherkonstanteKonstant1.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("CharakteristischeRegenspende1") + "_" + row.CharakteristischeRegenspende1.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("SpeicherkonstanteMin1") + "_" + row.SpeicherkonstanteMin1.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("SpeicherkonstanteMax1") + "_" + row.SpeicherkonstanteMax1.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("SpeicherkonstanteKonstant2") + "_" + row.SpeicherkonstanteKonstant2.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("CharakteristischeRegenspende2") + "_" + row.CharakteristischeRegenspende2.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("SpeicherkonstanteMin2") + "_" + row.SpeicherkonstanteMin2.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("SpeicherkonstanteMax2") + "_" + row.SpeicherkonstanteMax2.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("FaktorSpeicherkonstante1") + "_" + row.FaktorSpeicherkonstante1.GetTypeCode().ToString()));
            csv.WriteString((manager.rm.GetString("FaktorSpeicherkonstante2") + "_" + row.FaktorSpeicherkonstante2.GetTypeCode().ToString()));
            // Vorbelegungstyp is the last header cell.
            csv.WriteString((manager.rm.GetString("Vorbelegungstyp") + "_" + row.Vorbelegungstyp.GetTypeCode().ToString()));
            // One header line in total, ended before the first data line.
            csv.NextLine();
        }

        #endregion // CSV-Methoden

        #region BIN-Methoden

        /// <summary>
        /// The field order must match the binary Write exactly, because the stream carries no field
        /// names.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.IO.BinaryReader bin, int versionMinor)
        {
            // versionMinor comes from the caller and decides below whether the six base-flow
            // fields are read.
            KosimInventory.ParametersatzAbflussNatuerlichRow row;
            if (manager.Merge == false)
                row = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();
            else
                row = manager.dsMerge.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();

            RowInit(ref row);

            // The strings that follow are read with ReadString, paired with the string writes in
            // the binary Write.
            row.id = bin.ReadInt32();
            row.parametersatztyp = bin.ReadInt32();
            row.Bezeichnung = bin.ReadString();
            row.Beschreibung = bin.ReadString();
            row.IDVerdunstung = bin.ReadInt32();
            row.PsiA = bin.ReadDouble();
            row.PsiE = bin.ReadDouble();
            row.VMuld = bin.ReadDouble();
            row.VBen = bin.ReadDouble();
            row.StartwertBenetzungspeicher = bin.ReadDouble();
            row.StartwertMuldenauffuellgrad = bin.ReadDouble();
            row.StartwertInfiltrationsrate = bin.ReadDouble();
            row.SpeicherkonstanteKonstant1 = bin.ReadBoolean();
            row.CharakteristischeRegenspende1 = bin.ReadDouble();
            row.SpeicherkonstanteMin1 = bin.ReadDouble();
            row.SpeicherkonstanteMax1 = bin.ReadDouble();
            row.SpeicherkonstanteKonstant2 = bin.ReadBoolean();
            row.CharakteristischeRegenspende2 = bin.ReadDouble();
            row.SpeicherkonstanteMin2 = bin.ReadDouble();
            row.SpeicherkonstanteMax2 = bin.ReadDouble();
            row.FaktorSpeicherkonstante1 = bin.ReadDouble();
            row.FaktorSpeicherkonstante2 = bin.ReadDouble();
            // Up to here the layout is the same for all versions, 23 values in all.
            row.Vorbelegungstyp = bin.ReadInt32();

            // Files with a minor version below 4 do not have the six base-flow fields, which then
            // keep their RowInit defaults.
            if (versionMinor >= 4)
            {
                // With versionMinor 4 or more, all 29 values are read; with 3, reading stops after
                // 23 and these six keep CurveNumber 75.0, base flow 10.0 and the other RowInit
                // values.
                row.CurveNumber = bin.ReadDouble();
                row.Basisabflussspende = bin.ReadDouble();
                row.IDPeriodeBasisabfluss = bin.ReadInt32();
                row.TypBerechnungsverfahren = bin.ReadInt32();
                row.TypBodenklasse = bin.ReadInt32();
                row.TypBodenfeuchte = bin.ReadInt32();
            }

            // As in the CSV reader, the file id is kept and the target table depends on
            // manager.Merge.
            if (manager.Merge == false)
                manager.dsKosimInventory.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(row);
            else
                manager.dsMerge.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(row);
        }

        /// <summary>
        /// No version number is written here; every record always holds all 29 fields, which is the
        /// layout Read takes when versionMinor is 4 or more.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin)
        {
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                // Every record starts with its Kennung tag; Read expects the caller to have read
                // that tag already.
                bin.Write((int)Objekttyp.PARAMETERSATZABFLUSSNATUERLICH);
                // The id comes right after the record tag, and the fields follow in the order the
                // binary Read expects.
                bin.Write(row.id);
                bin.Write(row.parametersatztyp);
                bin.Write(row.Bezeichnung);
                bin.Write(row.Beschreibung);
                bin.Write(row.IDVerdunstung);
                bin.Write(row.PsiA);
                bin.Write(row.PsiE);
                bin.Write(row.VMuld);
                bin.Write(row.VBen);
                bin.Write(row.StartwertBenetzungspeicher);
                bin.Write(row.StartwertMuldenauffuellgrad);
                bin.Write(row.StartwertInfiltrationsrate);
                // The two Konstant flags are the only boolean fields in the record.
                bin.Write(row.SpeicherkonstanteKonstant1);
                bin.Write(row.CharakteristischeRegenspende1);
                bin.Write(row.SpeicherkonstanteMin1);
                bin.Write(row.SpeicherkonstanteMax1);
                bin.Write(row.SpeicherkonstanteKonstant2);
                bin.Write(row.CharakteristischeRegenspende2);
                bin.Write(row.SpeicherkonstanteMin2);
                bin.Write(row.SpeicherkonstanteMax2);
                bin.Write(row.FaktorSpeicherkonstante1);
                bin.Write(row.FaktorSpeicherkonstante2);
                bin.Write(row.Vorbelegungstyp);
                // From here on the fields are the six that the binary Read reads only when
                // versionMinor is at least 4.
                bin.Write(row.CurveNumber);
                bin.Write(row.Basisabflussspende);
                bin.Write(row.IDPeriodeBasisabfluss);
                bin.Write(row.TypBerechnungsverfahren);
                bin.Write(row.TypBodenklasse);
                bin.Write(row.TypBodenfeuchte);
            }
        }

        #endregion // BIN-Methoden

        #region XML-Methoden

        /// <summary>
        /// Reads one ParametersatzAbflussNatuerlich element. id and parametersatztyp are attributes
        /// and must be read before the loop moves the reader away from the start element.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref XmlTextReader tr, DatenKind datenKind)
        {
            // The reader must stand on the ParametersatzAbflussNatuerlich start element when this
            // is called, because the attributes are taken from it.
            KosimInventory.ParametersatzAbflussNatuerlichRow row;
            if (manager.Merge == false)
                row = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();
            else
                row = manager.dsMerge.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();

            // Elements missing from the file keep the RowInit defaults, so older files without the
            // base-flow fields still load.
            RowInit(ref row);

            // XMLHelper reads the attributes from the current node, before tr.Read moves on.
            row.id = XMLHelper.getAttributeInt32(tr, "id");
            row.parametersatztyp = XMLHelper.getAttributeInt32(tr, "parametersatztyp");

            // If the stream ends before the closing ParametersatzAbflussNatuerlich tag, the loop
            // ends and the row is never added.
            while (tr.Read())
            {
                // The name is taken for every node, but it is only compared for elements and end
                // elements.
                string strName = string.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    // Unknown element names match no branch and are skipped, so extra elements in
                    // a file do no harm.
                    case XmlNodeType.Element:
                        if (strName.CompareTo("Bezeichnung") == 0)
                        {
                            row.Bezeichnung = XMLHelper.getElementString(tr);
                        }
                        else if (strName.CompareTo("Beschreibung") == 0)
                        {
                            row.Beschreibung = XMLHelper.getElementString(tr);
                        }
                        else if (strName.CompareTo("IDVerdunstung") == 0)
                        {
                            row.IDVerdunstung = XMLHelper.getElementInt32(tr);
                        }
                        else if (strName.CompareTo("PsiA") == 0)
                        {
                            row.PsiA = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("PsiE") == 0)
                        {
                            row.PsiE = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("VMuld") == 0)
                        {
                            row.VMuld = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("VBen") == 0)
                        {
                            row.VBen = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("StartwertBenetzungspeicher") == 0)
                        {
                            row.StartwertBenetzungspeicher = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("StartwertMuldenauffuellgrad") == 0)
                        {
                            row.StartwertMuldenauffuellgrad = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("StartwertInfiltrationsrate") == 0)
                        {
                            row.StartwertInfiltrationsrate = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("SpeicherkonstanteKonstant1") == 0)
                        {
                            row.SpeicherkonstanteKonstant1 = XMLHelper.getElementBoolean(tr);
                        }
                        else if (strName.CompareTo("CharakteristischeRegenspende1") == 0)
                        {
                            row.CharakteristischeRegenspende1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("SpeicherkonstanteMin1") == 0)
                        {
                            row.SpeicherkonstanteMin1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("SpeicherkonstanteMax1") == 0)
                        {
                            row.SpeicherkonstanteMax1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("SpeicherkonstanteKonstant2") == 0)
                        {
                            row.SpeicherkonstanteKonstant2 = XMLHelper.getElementBoolean(tr);
                        }
                        else if (strName.CompareTo("CharakteristischeRegenspende2") == 0)
                        {
                            row.CharakteristischeRegenspende2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("SpeicherkonstanteMin2") == 0)
                        {
                            row.SpeicherkonstanteMin2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("SpeicherkonstanteMax2") == 0)
                        {
                            row.SpeicherkonstanteMax2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("FaktorSpeicherkonstante1") == 0)
                        {
                            row.FaktorSpeicherkonstante1 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("FaktorSpeicherkonstante2") == 0)
                        {
                            row.FaktorSpeicherkonstante2 = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("PAVorbelegungstyp") == 0)
                        {
                            // The element is called PAVorbelegungstyp in XML while the column is
                            // Vorbelegungstyp; Write uses the same element name.
                            row.Vorbelegungstyp = XMLHelper.getElementInt32(tr);
                        }
                        else if (strName.CompareTo("CurveNumber") == 0)
                        {
                            row.CurveNumber = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("Basisabflussspende") == 0)
                        {
                            row.Basisabflussspende = XMLHelper.getElementDouble(tr);
                        }
                        else if (strName.CompareTo("IDPeriodeBasisabfluss") == 0)
                        {
                            row.IDPeriodeBasisabfluss = XMLHelper.getElementInt32(tr);
                        }
                        else if (strName.CompareTo("TypBerechnungsverfahren") == 0)
                        {
                            row.TypBerechnungsverfahren = XMLHelper.getElementInt32(tr);
                        }
                        else if (strName.CompareTo("TypBodenklasseSCS") == 0)
                        {
                            // The SCS suffix is on the element name only; the columns are
                            // TypBodenklasse and TypBodenfeuchte.
                            row.TypBodenklasse = XMLHelper.getElementInt32(tr);
                        }
                        else if (strName.CompareTo("TypBodenfeuchteSCS") == 0)
                        {
                            row.TypBodenfeuchte = XMLHelper.getElementInt32(tr);
                        }
                        break;

                    // Only the closing tag of the set itself ends the method; other end tags fall
                    // through to the break below.
                    case XmlNodeType.EndElement:
                        if (strName.CompareTo("ParametersatzAbflussNatuerlich") == 0)
                        {
                            // In merge mode the id from the file is kept and the row goes to
                            // dsMerge; CheckAndSet_Merge resolves clashes later.
                            if (manager.Merge == false)
                            { 
                                // Preset data gets a new id from KosimSystem in place of the id
                                // stored in the file, so it cannot collide with ids that already
                                // exist.
                                if (datenKind == DatenKind.Vorbelegung)
                                {
                                    int id = 0;
                                    KosimSystem.Create(ref manager, Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, out id);
                                    row.id = id;
                                }
                                // In inventory mode the row goes into dsKosimInventory with the id
                                // from the file, or with the newly created id for preset data.
                                manager.dsKosimInventory.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(row);
                            }
                            else
                                manager.dsMerge.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(row);

                            // Return on the closing tag of this element, so the caller's reader
                            // continues after the parameter set.
                            return;
                        }
                        // Any other end element leaves reading in the loop.
                        break;
                }
            }
        }

        /// <summary>
        /// The rows always come from dsKosimInventory; datenKind only decides which rows are left
        /// out.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref XmlTextWriter tw, DatenKind datenKind)
        {
            // For Kosimdaten every row is written; for Vorbelegung only rows whose
            // parametersatztyp is not vorbelegt are written.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {
                // When preset data is written, standard sets (default_) are left out and only
                // user-defined sets are stored.
                if (datenKind != DatenKind.Vorbelegung ||
                    (datenKind == DatenKind.Vorbelegung && row.parametersatztyp != (int)ParametertypKind.vorbelegt))
                {
                    // Element and attribute names here must match the names Read compares, or the
                    // values would be lost on reading.
                    tw.WriteStartElement("ParametersatzAbflussNatuerlich");
                    // id and parametersatztyp are written as attributes, because Read takes them
                    // from the start element before its loop.
                    tw.WriteAttributeString("id", row.id.ToString());
                    tw.WriteAttributeString("parametersatztyp", row.parametersatztyp.ToString());
                    tw.WriteElementString("Bezeichnung", row.Bezeichnung);
                    tw.WriteElementString("Beschreibung", row.Beschreibung);
                    tw.WriteElementString("IDVerdunstung", row.IDVerdunstung.ToString());
                    // Numbers are formatted with manager.nf so the decimal separator does not
                    // depend on the current culture; the booleans use bool.ToString.
                    tw.WriteElementString("PsiA", row.PsiA.ToString(manager.nf));
                    tw.WriteElementString("PsiE", row.PsiE.ToString(manager.nf));
                    tw.WriteElementString("VMuld", row.VMuld.ToString(manager.nf));
                    tw.WriteElementString("VBen", row.VBen.ToString(manager.nf));
                    tw.WriteElementString("StartwertBenetzungspeicher", row.StartwertBenetzungspeicher.ToString(manager.nf));
                    tw.WriteElementString("StartwertMuldenauffuellgrad", row.StartwertMuldenauffuellgrad.ToString(manager.nf));
                    tw.WriteElementString("StartwertInfiltrationsrate", row.StartwertInfiltrationsrate.ToString(manager.nf));
                    tw.WriteElementString("SpeicherkonstanteKonstant1", row.SpeicherkonstanteKonstant1.ToString());
                    tw.WriteElementString("CharakteristischeRegenspende1", row.CharakteristischeRegenspende1.ToString(manager.nf));
                    tw.WriteElementString("SpeicherkonstanteMin1", row.SpeicherkonstanteMin1.ToString(manager.nf));
                    tw.WriteElementString("SpeicherkonstanteMax1", row.SpeicherkonstanteMax1.ToString(manager.nf));
                    tw.WriteElementString("SpeicherkonstanteKonstant2", row.SpeicherkonstanteKonstant2.ToString());
                    tw.WriteElementString("CharakteristischeRegenspende2", row.CharakteristischeRegenspende2.ToString(manager.nf));
                    tw.WriteElementString("SpeicherkonstanteMin2", row.SpeicherkonstanteMin2.ToString(manager.nf));
                    tw.WriteElementString("SpeicherkonstanteMax2", row.SpeicherkonstanteMax2.ToString(manager.nf));
                    tw.WriteElementString("FaktorSpeicherkonstante1", row.FaktorSpeicherkonstante1.ToString(manager.nf));
                    tw.WriteElementString("FaktorSpeicherkonstante2", row.FaktorSpeicherkonstante2.ToString(manager.nf));
                    // Written under PAVorbelegungstyp, the name the XML Read looks for.
                    tw.WriteElementString("PAVorbelegungstyp", row.Vorbelegungstyp.ToString());
                    tw.WriteElementString("CurveNumber", row.CurveNumber.ToString(manager.nf));
                    tw.WriteElementString("Basisabflussspende", row.Basisabflussspende.ToString(manager.nf));
                    tw.WriteElementString("IDPeriodeBasisabfluss", row.IDPeriodeBasisabfluss.ToString());
                    tw.WriteElementString("TypBerechnungsverfahren", row.TypBerechnungsverfahren.ToString());
                    // The SCS element names are the ones the XML Read matches for these two
                    // columns.
                    tw.WriteElementString("TypBodenklasseSCS", row.TypBodenklasse.ToString());
                    tw.WriteElementString("TypBodenfeuchteSCS", row.TypBodenfeuchte.ToString());
                    // Closes the set, which is the end element that makes Read add the row and
                    // return.
                    tw.WriteEndElement();
                }
            }
        }

        #endregion // XML-Methoden

        #region CheckInfo

        /// <summary>
        /// Caption of the object type used in every check message; it stays empty until ReadCheck
        /// has run.
        /// </summary>
        public static string chObjectCaption = "";

        /// <summary>
        /// ReadCheck has no branch for a Bezeichnung typ, so this object is never filled from
        /// check-info XML.
        /// </summary>
        public static CheckBezeichnung chBezeichnung = new CheckBezeichnung();
        /// <summary>
        /// The limits are static and shared by every row, so a later ReadCheck call overwrites them
        /// for all checks.
        /// </summary>
        public static CheckDouble chPsiA = new CheckDouble();
        public static CheckDouble chPsiE = new CheckDouble();
        public static CheckDouble chVBen = new CheckDouble();
        public static CheckDouble chVMuld = new CheckDouble();
        public static CheckDouble chStartwertBenetzungspeicher = new CheckDouble();
        public static CheckDouble chStartwertMuldenauffuellgrad = new CheckDouble();
        public static CheckDouble chStartwertInfiltrationsrate = new CheckDouble();
        public static CheckDouble chCharakteristischeRegenspende1 = new CheckDouble();
        public static CheckDouble chSpeicherkonstanteMin1 = new CheckDouble();
        public static CheckDouble chSpeicherkonstanteMax1 = new CheckDouble();
        public static CheckDouble chFaktorSpeicherkonstante1 = new CheckDouble();
        public static CheckDouble chCharakteristischeRegenspende2 = new CheckDouble();
        public static CheckDouble chSpeicherkonstanteMin2 = new CheckDouble();
        public static CheckDouble chSpeicherkonstanteMax2 = new CheckDouble();
        public static CheckDouble chFaktorSpeicherkonstante2 = new CheckDouble();
        /// <summary>
        /// CurveNumber and base flow are among the fields CheckAllElements checks for every row.
        /// </summary>
        public static CheckDouble chCurveNumber = new CheckDouble();
        public static CheckDouble chBasisabflussspende = new CheckDouble();
        /// <summary>
        /// The period reference is checked with a CheckReferenz and not a CheckDouble, because it
        /// holds an id, not a measured value.
        /// </summary>
        public static CheckReferenz chIDPeriodeBasisabfluss = new CheckReferenz();
        /// <summary>
        /// chIDVerdunstung is never filled by ReadCheck, so its limits stay at the defaults of
        /// CheckReferenz.
        /// </summary>
        public static CheckReferenz chIDVerdunstung = new CheckReferenz();

        /// <summary>
        /// Fills the static check limits from a check-info XML block. Elements with an unknown typ
        /// are ignored, and the first end element stops reading.
        /// </summary>
        public static void ReadCheck(ref XmlTextReader tr)
        {
            // The caption is read first, while the reader is still on the block's own element;
            // every check message later uses it.
            chObjectCaption = Check.ReadObjectCaption(ref tr);
           
            // The loop consumes the block node by node, up to its first end element.
            while (tr.Read())
            {
                string strName = string.Intern(tr.Name);

                switch (tr.NodeType)
                {
                    case XmlNodeType.Element:

                        // Only elements named Element carry limits; other element names are passed
                        // over.
                        if (strName.CompareTo("Element") == 0)
                        {                           
                            // GetAttribute returns null when the typ attribute is missing, which
                            // matches no branch, so such an element is ignored.
                            string strTyp = tr.GetAttribute("typ");
                            
                            if (strTyp == "PsiA")
                            {
                                chPsiA.GetAttribute(ref tr);
                            }
                            else if (strTyp == "PsiE")
                            {
                                chPsiE.GetAttribute(ref tr);
                            }
                            else if (strTyp == "VBen")
                            {
                                chVBen.GetAttribute(ref tr);
                            }
                            else if (strTyp == "VMuld")
                            {
                                chVMuld.GetAttribute(ref tr);
                            }
                            else if (strTyp == "StartwertBenetzungspeicher")
                            {
                                chStartwertBenetzungspeicher.GetAttribute(ref tr);
                            }
                            else if (strTyp == "StartwertMuldenauffuellgrad")
                            {
                                chStartwertMuldenauffuellgrad.GetAttribute(ref tr);
                            }
                            else if (strTyp == "StartwertInfiltrationsrate")
                            {
                                chStartwertInfiltrationsrate.GetAttribute(ref tr);
                            }
                            else if (strTyp == "CharakteristischeRegenspende")
                            {
                                // The typ names without a suffix fill the fields ending in 1; the
                                // fields ending in 2 are filled from typ names ending in 2.
                                chCharakteristischeRegenspende1.GetAttribute(ref tr);
                            }
                            else if (strTyp == "SpeicherkonstanteMin")
                            {
                                chSpeicherkonstanteMin1.GetAttribute(ref tr);
                            }
                            else if (strTyp == "SpeicherkonstanteMax")
                            {
                                chSpeicherkonstanteMax1.GetAttribute(ref tr);
                            }
                            else if (strTyp == "FaktorSpeicherkonstante")
                            {
                                chFaktorSpeicherkonstante1.GetAttribute(ref tr);
                            }
                            else if (strTyp == "CharakteristischeRegenspende2")
                            {
                                chCharakteristischeRegenspende2.GetAttribute(ref tr);
                            }
                            else if (strTyp == "SpeicherkonstanteMin2")
                            {
                                chSpeicherkonstanteMin2.GetAttribute(ref tr);
                            }
                            else if (strTyp == "SpeicherkonstanteMax2")
                            {
                                chSpeicherkonstanteMax2.GetAttribute(ref tr);
                            }
                            else if (strTyp == "FaktorSpeicherkonstante2")
                            {
                                chFaktorSpeicherkonstante2.GetAttribute(ref tr);
                            }
                            else if (strTyp == "CurveNumber")
                            {
                                chCurveNumber.GetAttribute(ref tr);
                            }
                            else if (strTyp == "Basisabflussspende")
                            {
                                chBasisabflussspende.GetAttribute(ref tr);
                            }
                            else if (strTyp == "IDPeriodeBasisabfluss")
                            {
                                // The period reference is the only CheckReferenz this method
                                // fills.
                                chIDPeriodeBasisabfluss.GetAttribute(ref tr);
                            }
                        }
                        break;

                    // Any end element ends the block, so the check elements must not contain
                    // nested children.
                    case XmlNodeType.EndElement:
                        // A self-closing Element produces no end node, so a block made only of
                        // such elements ends at the block's own closing tag.
                        return;
                }
            }
        }
        #endregion // CheckInfo

        #region Check

        /// <summary>
        /// Runs only the description, CurveNumber, base-flow and period checks for every row,
        /// adding up the counts the Check methods return; a DataSet protocol is written for each
        /// row.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent)
        {
            // The counts from all rows and all four checks are added up into this total.
            int iRet = 0;

            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in invent.ParametersatzAbflussNatuerlich.Rows)
            {
                // The limit of 127 characters for Beschreibung is set inside CheckBeschreibung.
                iRet += CheckBeschreibung(row.Bezeichnung.ToString(), row.Beschreibung, ProtokollKind.DataSet);
                iRet += CheckCurveNumber(row.Bezeichnung.ToString(), row.CurveNumber, ProtokollKind.DataSet);
                iRet += CheckBasisabflussspende(row.Bezeichnung.ToString(), row.Basisabflussspende, ProtokollKind.DataSet);
                iRet += CheckIDPeriodeBasisabfluss(row.Bezeichnung.ToString(), row.IDPeriodeBasisabfluss, ProtokollKind.DataSet);

            }
            return iRet;
        }

        /// <summary>
        /// Called for every row by CheckAllElements, with the row name as set name and the
        /// description as the value checked.
        /// </summary>
        public static int CheckBeschreibung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;

            // A new check object with a fixed length of 127 is built on every call, so this limit
            // does not depend on ReadCheck.
            CheckBeschreibung chBeschr = new CheckBeschreibung(127);

            // Returns the count from Check.CheckBeschreibung, which CheckAllElements adds into its
            // total.
            return Check.CheckBeschreibung(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, KosimObjektX.Beschreibung, elementbezeichnung, chBeschr, pK);
        }

        /// <summary>
        /// Called from Column_Changing with the current name and the proposed new name.
        /// </summary>
        public static int CheckBezeichnung(string bezeichnung, string elementbezeichnung, ProtokollKind pK)
        {
            InventoryManager manager = InventoryManager.Manager;

            // IsUnique is called twice, once for CheckEindeutigkeit and once for the returned
            // comparison; both calls see the same table state.
            manager.CheckEindeutigkeit(ParametersatzAbflussNatuerlich.IsUnique(ref manager, elementbezeichnung),
                manager.dsKosimInventory.ParametersatzAbflussNatuerlich, elementbezeichnung);

            // The uniqueness flag and the chBezeichnung object are both passed on, so the result
            // reflects both the name rules and whether the name is already taken.
            return Check.CompareBezeichnung(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("Bezeichnung"), elementbezeichnung, ParametersatzAbflussNatuerlich.IsUnique(ref manager, elementbezeichnung), 
                ParametersatzAbflussNatuerlich.chBezeichnung, pK);
        }

        /// <summary>
        /// Like the other value checks below, this passes the caption, the set name, the localised
        /// field label, the value and its limit object to Check.Compare and returns that call's
        /// count.
        /// </summary>
        public static int CheckPsiA(string bezeichnung, double psiA, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("PsiA"), psiA, ParametersatzAbflussNatuerlich.chPsiA, pK);
        }

        public static int CheckPsiE(string bezeichnung, double psiE, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("PsiE"), psiE, ParametersatzAbflussNatuerlich.chPsiE, pK);
        }
        
        public static int CheckVBen(string bezeichnung, double vBen, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("VBen"), vBen, ParametersatzAbflussNatuerlich.chVBen, pK);
        } 

        public static int CheckVMuld(string bezeichnung, double vMuld, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("VMuld"), vMuld, ParametersatzAbflussNatuerlich.chVMuld, pK);
        }

        public static int CheckStartwertBenetzungspeicher(string bezeichnung, double startwertBenetzungspeicher, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("StartwertBenetzungspeicher"), startwertBenetzungspeicher, ParametersatzAbflussNatuerlich.chStartwertBenetzungspeicher, pK);
        }

        public static int CheckStartwertMuldenauffuellgrad(string bezeichnung, double startwertMuldenauffuellgrad, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("StartwertMuldenauffuellgrad"), startwertMuldenauffuellgrad, ParametersatzAbflussNatuerlich.chStartwertMuldenauffuellgrad, pK);
        }

        public static int CheckStartwertInfiltrationsrate(string bezeichnung, double startwertInfiltrationsrate, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("StartwertInfiltrationsrate"), startwertInfiltrationsrate, ParametersatzAbflussNatuerlich.chStartwertInfiltrationsrate, pK);
        }  
        
        /// <summary>
        /// The label key ends in 1, although ReadCheck fills this limit from the typ name without a
        /// suffix.
        /// </summary>
        public static int CheckCharakteristischeRegenspende1(string bezeichnung, double charakteristischeRegenspende1, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("CharakteristischeRegenspende1"), charakteristischeRegenspende1, ParametersatzAbflussNatuerlich.chCharakteristischeRegenspende1, pK);
        }

        public static int CheckSpeicherkonstanteMin1(string bezeichnung, double speicherkonstanteMin1, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("SpeicherkonstanteMin1"), speicherkonstanteMin1, ParametersatzAbflussNatuerlich.chSpeicherkonstanteMin1, pK);
        }
        public static int CheckSpeicherkonstanteMax1(string bezeichnung, double speicherkonstanteMax1, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("SpeicherkonstanteMax1"), speicherkonstanteMax1, ParametersatzAbflussNatuerlich.chSpeicherkonstanteMax1, pK);
        }
        public static int CheckFaktorSpeicherkonstante1(string bezeichnung, double faktorSpeicherkonstante1, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("FaktorSpeicherkonstante1"), faktorSpeicherkonstante1, ParametersatzAbflussNatuerlich.chFaktorSpeicherkonstante1, pK);
        }

        public static int CheckCharakteristischeRegenspende2(string bezeichnung, double charakteristischeRegenspende2, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("CharakteristischeRegenspende2"), charakteristischeRegenspende2, ParametersatzAbflussNatuerlich.chCharakteristischeRegenspende2, pK);
        }

        public static int CheckSpeicherkonstanteMin2(string bezeichnung, double speicherkonstanteMin2, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("SpeicherkonstanteMin2"), speicherkonstanteMin2, ParametersatzAbflussNatuerlich.chSpeicherkonstanteMin2, pK);
        }
        public static int CheckSpeicherkonstanteMax2(string bezeichnung, double speicherkonstanteMax2, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("SpeicherkonstanteMax2"), speicherkonstanteMax2, ParametersatzAbflussNatuerlich.chSpeicherkonstanteMax2, pK);
        }
        public static int CheckFaktorSpeicherkonstante2(string bezeichnung, double faktorSpeicherkonstante2, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("FaktorSpeicherkonstante2"), faktorSpeicherkonstante2, ParametersatzAbflussNatuerlich.chFaktorSpeicherkonstante2, pK);
        }

        /// <summary>
        /// Checked against the chCurveNumber limits, both for every row by CheckAllElements and on
        /// each edit by Column_Changing.
        /// </summary>
        public static int CheckCurveNumber(string bezeichnung, double curveNumber, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("CurveNumber"), curveNumber, ParametersatzAbflussNatuerlich.chCurveNumber, pK);
        }

        public static int CheckBasisabflussspende(string bezeichnung, double basisabflussspende, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("Basisabflussspende"), basisabflussspende, ParametersatzAbflussNatuerlich.chBasisabflussspende, pK);
        }

        /// <summary>
        /// This overload also gets Objekttyp.PERIODE, which names the object type the id refers to.
        /// </summary>
        public static int CheckIDPeriodeBasisabfluss(string bezeichnung, int idPeriodeBasisabfluss, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("IDPeriodeBasisabfluss"), idPeriodeBasisabfluss, Objekttyp.PERIODE, ParametersatzAbflussNatuerlich.chIDPeriodeBasisabfluss, pK);
        }

        /// <summary>
        /// Same reference-check pattern, with Objekttyp.VERDUNSTUNG and the chIDVerdunstung limits.
        /// </summary>
        public static int CheckIDVerdunstung(string bezeichnung, int iDVerdunstung, ProtokollKind pK)
        {
            return Check.Compare(ParametersatzAbflussNatuerlich.chObjectCaption,
                bezeichnung, InventoryManager.chrm.GetString("IDVerdunstung"), iDVerdunstung, Objekttyp.VERDUNSTUNG, ParametersatzAbflussNatuerlich.chIDVerdunstung, pK);
        }

        #endregion // Check
        
        /// <summary>
        /// Each call attaches one more handler, so calling it twice makes every check run twice per
        /// change.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            // Every column change on this table is checked against the limits read by ReadCheck;
            // the handler only records findings and never cancels the change.
            manager.dsKosimInventory.ParametersatzAbflussNatuerlich.ColumnChanging += new DataColumnChangeEventHandler(Column_Changing);
        }

        #region Eventarten
        /// <summary>
        /// Runs before a column value is stored, for any row of the table whose column changes.
        /// </summary>
        static void Column_Changing(object sender, DataColumnChangeEventArgs e)
        {
            // checkInfo is reset before each check so findings from an earlier column change do
            // not carry over.
            Check.checkInfo.Init();
            // Columns without a case, such as Beschreibung, StartwertInfiltrationsrate,
            // IDVerdunstung or the SCS type columns, are not checked when they change.
            switch (e.Column.ColumnName)
            {
                case "Bezeichnung":
                    // The Bezeichnung of the row is read before the change, so messages name the
                    // set by its current name, while the proposed value is what gets checked.
                    ParametersatzAbflussNatuerlich.CheckBezeichnung(e.Row["Bezeichnung"].ToString(),
                        (string)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                // ProposedValue is the boxed new value, for example a boxed 0.4 when PsiA is set
                // to 0.4, and the cast unboxes it; the returned count is not used here.
                case "PsiA":
                    ParametersatzAbflussNatuerlich.CheckPsiA(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "PsiE":
                    ParametersatzAbflussNatuerlich.CheckPsiE(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "VBen":
                    ParametersatzAbflussNatuerlich.CheckVBen(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "VMuld":
                    ParametersatzAbflussNatuerlich.CheckVMuld(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "StartwertBenetzungspeicher":
                    ParametersatzAbflussNatuerlich.CheckStartwertBenetzungspeicher(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "StartwertMuldenauffuellgrad":
                    ParametersatzAbflussNatuerlich.CheckStartwertMuldenauffuellgrad(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "CharakteristischeRegenspende1":
                    ParametersatzAbflussNatuerlich.CheckCharakteristischeRegenspende1(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "SpeicherkonstanteMin1":
                    ParametersatzAbflussNatuerlich.CheckSpeicherkonstanteMin1(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "SpeicherkonstanteMax1":
                    ParametersatzAbflussNatuerlich.CheckSpeicherkonstanteMax1(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "FaktorSpeicherkonstante1":
                    ParametersatzAbflussNatuerlich.CheckFaktorSpeicherkonstante1(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;

                case "CharakteristischeRegenspende2":
                    ParametersatzAbflussNatuerlich.CheckCharakteristischeRegenspende2(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "SpeicherkonstanteMin2":
                    ParametersatzAbflussNatuerlich.CheckSpeicherkonstanteMin2(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "SpeicherkonstanteMax2":
                    ParametersatzAbflussNatuerlich.CheckSpeicherkonstanteMax2(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "FaktorSpeicherkonstante2":
                    ParametersatzAbflussNatuerlich.CheckFaktorSpeicherkonstante2(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;

                // A new CurveNumber is checked against chCurveNumber, the same limits
                // CheckAllElements applies.
                case "CurveNumber":
                    ParametersatzAbflussNatuerlich.CheckCurveNumber(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                case "Basisabflussspende":
                    ParametersatzAbflussNatuerlich.CheckBasisabflussspende(e.Row["Bezeichnung"].ToString(),
                        (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;
                // The period reference is checked against chIDPeriodeBasisabfluss and must be a
                // period id.
                case "IDPeriodeBasisabfluss":
                    // The cast needs an int proposed value; the other cases expect double and the
                    // Bezeichnung case expects string.
                    ParametersatzAbflussNatuerlich.CheckIDPeriodeBasisabfluss(e.Row["Bezeichnung"].ToString(),
                        (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    return;   
            }
        }
        #endregion // Eventarten

        /// <summary>
        /// Creates the standard LandundForst set with PsiA 0.0, PsiE 0.3, VMuld 10.0 and VBen 5.0.
        /// </summary>
        public static void CreateVBL(ref InventoryManager manager)
        {
            // The id returned by Create is not kept; KorrektDatensaetze later finds the set
            // through this same resource name.
            ParametersatzAbflussNatuerlich.Create(ref manager, Properties.Resources.LandundForst,
                                                                0.0,
                                                                0.3,
                                                                10.0,
                                                                5.0,                                                                
                                                                TypVorbelegungParametersatzAbflussKind.LandundForst);

        }

        /// <summary>
        /// Runs for one id from the merged data after it has been copied into dsKosimInventory.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager, int idObject)
        {
            // The id is quoted in this filter, unlike the other lookups here; DataTable.Select
            // converts the string literal to the integer column type.
            DataRow[] rows = myInventoryManager.dsKosimInventory.ParametersatzAbflussNatuerlich.Select("id = '" + idObject.ToString() + "'");
            // Select returns an array, which is empty if no row has the id, and then nothing
            // changes.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow myRow in rows)
            {
                // Only the IDVerdunstung binding is remapped here; IDPeriodeBasisabfluss is left
                // as it is.
                myRow.IDVerdunstung = myInventoryManager.CheckAndSetBinding(myRow.IDVerdunstung);
            }
        }

        /// <summary>
        /// Makes sure each parameter set has its substance rows.
        /// </summary>
        internal static void CheckAndSetStoffRWElements(ref InventoryManager manager)
        {
            // StoffRW is called with every set id, standard and user-defined alike.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
            {                
                StoffRW.CheckAndSetStoffRWElements(ref manager, row.id);
            }
        }

        #region Merge
        internal static void CheckAndSetVorbelegung_Merge(ref InventoryManager manager)
        { 
            // The filter matches standard sets only, by the int value of vorbelegt.
            string strFilter = "parametersatztyp = " + ((int)ParametertypKind.vorbelegt).ToString();

            // If at least one standard set exists, the inventory already has its preset set, and
            // nothing is done.
            if (manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Select(strFilter).GetLength(0) != 0)
            {
                // With at least one standard set present, user-defined names are left as they are.
                return;
            }

            // Otherwise the preset set is created first, so user-defined names can then be checked
            // against its name.
            CreateVBL(ref manager);

            // The set just created is vorbelegt, so this filter leaves it out of the renaming
            // loop.
            strFilter = "parametersatztyp = " + ((int)ParametertypKind.benutzerdefiniert).ToString();

            // Select returns an array fixed before the loop, so renaming rows inside the loop does
            // not change which rows are visited.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Select(strFilter))
            {
                // Each user-defined name is passed through CheckAndSetBezeichnung_Merge so it
                // cannot clash with the newly created preset set.
                row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, true);
            }
            
        }

        internal static void CheckAndSet_Merge(ref InventoryManager manager)
        {
            // Resolves id and name clashes between dsMerge rows and the current inventory before
            // ReadMergeInInventory copies them over; this must run first or duplicate ids would be
            // added.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsMerge.ParametersatzAbflussNatuerlich.Rows)
            {
                // The merged name is looked up in dsKosimInventory; 0 means no inventory row has
                // it.
                int iId = GetID(ref manager, row.Bezeichnung);

                if (iId > 0) //Datensatz über Bezeichnung gefunden!
                {
                    // A standard set with the same name in both inventories is not copied; instead
                    // references in the merged data are pointed at the existing id and the merged
                    // substance rows are dropped.
                    if (row.parametersatztyp == (int)ParametertypKind.vorbelegt) //alte Standardparametersätze übernehmen!
                    {
                        // If the ids already match, references need no change and only the StoffRW
                        // rows are dropped.
                        if (row.id != iId) // ... Verweise aktualisieren, wenn Id nicht übereinstimmt!
                        {
                            // false: the id already belongs to the existing inventory row, so the
                            // KosimSystem entry is not renamed.
                            UpdateRefereces_Merge(ref manager, row.id, iId, false);

                            // The row id is changed only after the references, because
                            // UpdateRefereces_Merge searches for idOld.
                            row.id = iId;
                        }
                        // Runs for every standard set found by name, after its id is aligned, so
                        // the inventory's own StoffRW rows for that id stay in force.
                        StoffRW.Delete_Merge(ref manager, row.id);
                    }
                    else if (KosimSystem.Exists(ref manager, row.id)) //einzufügende Id existiert schon!
                    {
                        // A user-defined set whose name matches and whose id is already taken gets
                        // a fresh id and a new name, so the two sets stay separate.
                        int idNew = KosimSystem.GetFreeID_Merge(ref manager);

                        // true: this id moves in KosimSystem as well, because the merged set will
                        // become a separate entry there.
                        UpdateRefereces_Merge(ref manager, row.id, idNew, true);

                        row.id = idNew;
                        // The set is renamed too, because its name already belongs to an inventory
                        // set; when the name matches but the merged id is free, neither id nor
                        // name changes.
                        row.Bezeichnung = manager.CheckAndSetBezeichnung_Merge(row.Bezeichnung, Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, true);

                    }
                }
                else if (KosimSystem.Exists(ref manager, row.id)) //einzufügende Id existiert schon!
                {
                    // No name match but the id is taken: only the id is moved, and the name is
                    // kept because it does not collide.
                    int idNew = KosimSystem.GetFreeID_Merge(ref manager);

                    // References are moved before the row id changes, because
                    // UpdateRefereces_Merge searches for the old id.
                    UpdateRefereces_Merge(ref manager, row.id, idNew, true);

                    row.id = idNew;
                }
            }
        }

        /// <summary>
        /// Moves every reference from idOld to idNew in areas and substance rows; the KosimSystem
        /// id is changed only when bUpdateKosimSystem is true.
        /// </summary>
        private static void UpdateRefereces_Merge(ref InventoryManager manager, int idOld, int idNew, bool bUpdateKosimSystem)
        { 
            //Referenzen Aktualisieren            
            //Flaeche
            Flaeche.UpdateID_Merge(ref manager, idOld, idNew);
            //StoffRW
            StoffRW.UpdateID_Merge(ref manager, idOld, idNew);


            //Updaten der ParametersatzAbflussNatuerlich_ID in bereits eingelesenem Inventory
            if (bUpdateKosimSystem)
                KosimSystem.UpdateID_Merge(ref manager, idOld, idNew);
        }

        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            // Changes IDVerdunstung references inside dsMerge only, for when the evaporation set
            // with id idOld is given a new id.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in myInventoryManager.dsMerge.ParametersatzAbflussNatuerlich.Rows)
            {
                // Only rows pointing at idOld change; for example with idOld 5 and idNew 9, every
                // IDVerdunstung of 5 becomes 9 and the others stay.
                if (row.IDVerdunstung == idOld)
                    row.IDVerdunstung = idNew;
            }
        }

        internal static void ReadMergeInInventory(ref InventoryManager manager)
        {
            // Runs after CheckAndSet_Merge, so the ids in dsMerge no longer clash with the
            // inventory.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsMerge.ParametersatzAbflussNatuerlich.Rows)
            {
                // Only user-defined sets are copied; standard sets from the merged file are
                // already matched to the existing ones by CheckAndSet_Merge.
                if (row.parametersatztyp == (int)ParametertypKind.benutzerdefiniert)
                {
                    // A new inventory row is needed, because a row belongs to exactly one table
                    // and cannot be added to a second one.
                    KosimInventory.ParametersatzAbflussNatuerlichRow parsatzANatRow = manager.dsKosimInventory.ParametersatzAbflussNatuerlich.NewParametersatzAbflussNatuerlichRow();
                    // ItemArray copies the values column by column, so dsMerge and
                    // dsKosimInventory must have the same column layout.
                    parsatzANatRow.ItemArray = row.ItemArray;
                    // The row keeps the merged id, so its StoffRW rows, which were moved to the
                    // same id, still match.
                    manager.dsKosimInventory.ParametersatzAbflussNatuerlich.AddParametersatzAbflussNatuerlichRow(parsatzANatRow);
                    // KosimSystem is told about the id only after the row exists in the inventory
                    // table.
                    KosimSystem.ReadMergeInInventory(ref manager, parsatzANatRow.id);
                }
            }
        }
        #endregion // Merge

        #region Datenkorrekturen
        public static void TranformationAltformate(InventoryManager manager)
        {
            // Rewrites rows loaded in older formats in place: a StartwertInfiltrationsrate of 1.0
            // or more is reset to 0.0, and a missing IDPeriodeBasisabfluss (0) is bound to the
            // constant period.
            foreach (KosimInventory.ParametersatzAbflussNatuerlichRow row in manager.dsKosimInventory.ParametersatzAbflussNatuerlich  .Rows)
            {
                // Only values below 1.0 are kept; 1.0 itself already counts as out of range and is
                // reset to 0.0.
                if (row.StartwertInfiltrationsrate >= 1.0)
                {
                    // For example 1.0 and 1.5 both become 0.0, while 0.99 is kept.
                    row.StartwertInfiltrationsrate = 0.0;
                }

                // Rows that already name a period are left alone; only the 0 marker is replaced.
                if (row.IDPeriodeBasisabfluss == 0)
                {
                    // The first choice is the id GetIDKonstant returns; 0 from it means no
                    // constant period was found.
                    row.IDPeriodeBasisabfluss = Periode.GetIDKonstant(ref manager);

                    // If GetIDKonstant finds nothing, the period is looked up by the name
                    // "Konstant" and then "konstant", because GetID compares names exactly and
                    // both spellings are tried.
                    if (row.IDPeriodeBasisabfluss == 0)
                    {
                        // The capitalised name is tried first.
                        row.IDPeriodeBasisabfluss = Periode.GetID(ref manager, "Konstant");
                    }

                    if (row.IDPeriodeBasisabfluss == 0)
                    {
                        // If all three lookups return 0, the row stays at 0.
                        row.IDPeriodeBasisabfluss = Periode.GetID(ref manager, "konstant");
                    }
                }
            }
        }
        #endregion
    }   
}
