/*
 * Keeps the StoffRWElement rows of the inventory dataset, where each row links one pollutant
 * (idStoffgroesse) to one StoffRW record (IDStoffRW) and holds a mode, an integer Schmutzabtrag
 * and nine double parameters. Static methods create rows and fill them with defaults taken from
 * the runoff parameter set of the linked RW object, and they edit, delete and look up rows. Rows
 * are read from and written to CSV, binary and XML; the readers put new rows into dsMerge instead
 * of the main inventory while manager.Merge is set. The static set HASHTABSTOFFE, filled by
 * UpdateStoffHashSet from the Stoffgroessen table, decides which rows the writers emit and which
 * rows Systembereinigung deletes, so it has to be refreshed before those calls. ReadCheck loads
 * static checker settings, and the Check methods use them both for a full pass over a dataset and,
 * through a ColumnChanging handler, for each single edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using Evdania.IO;


namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Stateless aside from static members: every method takes the InventoryManager (or a dataset)
    /// and works on its StoffRWElement table directly, so no instance is needed to use it.
    /// </summary>
    public class StoffRWElement : KosimObjekt
    {
        public StoffRWElement() : base() { }
        #region Helpfunctions

        /// <summary>
        /// Only the first row with this IDStoffRW and idStoffgroesse is updated, because the loop
        /// returns after one pass. The result is true if a row was found and false if none matched,
        /// and in that case nothing changes.
        /// </summary>
        public static bool ModifyConcentration(InventoryManager manager, int IdStoffRW, int idStoff, double dConcentration)
        {
            foreach (KosimInventory.StoffRWElementRow stoffRWElementRow in manager.dsKosimInventory.StoffRWElement.AsEnumerable()
        .Where(x => x.IDStoffRW == IdStoffRW && x.idStoffgroesse == idStoff))
            {
                // Update 
                stoffRWElementRow.CrConst = dConcentration;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Every matching row is updated, not only the first. A null iAbtrag counts as 0 through
        /// GetValueOrDefault, and a null dCr leaves CrConst as it is.
        /// </summary>
        public static void Modify(InventoryManager manager, int IdStoffRW, int idStoff, int? iAbtrag, double? dCr = null)
        {
            foreach (KosimInventory.StoffRWElementRow stoffRWElementRow in manager.dsKosimInventory.StoffRWElement
        .Where(x => x.IDStoffRW == IdStoffRW && x.idStoffgroesse == idStoff))
            {
                if (stoffRWElementRow.Schmutzabtrag != iAbtrag.GetValueOrDefault())
                {
                    stoffRWElementRow.Pab = iAbtrag.GetValueOrDefault();
                }

                // Any call forces the mode of each matched row to konstant, whatever it was
                // before.
                if (stoffRWElementRow.modus != (int)TypModusStoffRWElementKind.konstant)
                {
                    stoffRWElementRow.modus = (int)TypModusStoffRWElementKind.konstant;
                }

                // The comparison guards the write, so the DataTable raises ColumnChanging (and the
                // check in Column_Changing) only when the value really changes.
                if (dCr != null && stoffRWElementRow.CrConst != (double)dCr)
                {
                    stoffRWElementRow.CrConst = (double)dCr;
                }
            }
        }

        /// <summary>
        /// The double argument is written into Pab, not into CrConst, on the first matching row
        /// only. The result is true when a row was found and false otherwise.
        /// </summary>
        public static bool ModifyAbtrag(InventoryManager manager, int IdStoffRW, int idStoff, double dConcentration)
        {
            foreach (KosimInventory.StoffRWElementRow stoffRWElementRow in manager.dsKosimInventory.StoffRWElement
        .AsEnumerable()
        .Where(x => x.IDStoffRW == IdStoffRW && x.idStoffgroesse == idStoff))
            {
                // Update 
                stoffRWElementRow.Pab = dConcentration;
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Puts every column of a new row into a known state so that no column stays DBNull.
        /// Readers and creators call this first and then overwrite what they know.
        /// </summary>
        private static void RowInit(ref KosimInventory.StoffRWElementRow row)
        {
            row.modus = (int)TypModusStoffRWElementKind.konstant;
            row.IDStoffRW = 0;
            row.idStoffgroesse = 0;
            row.Schmutzabtrag = 0;
            row.Pab = 0.0;
            row.CrConst = 0.0;
            row.Pmax = 0.0;
            row.AkkuK1 = 0.0;
            row.AbtragK2 = 0.0;
            // PvtNull copies Pmax, which is 0.0 at this point because the line above already set
            // it. Swapping the two lines would copy whatever Pmax held before.
            row.PvtNull = row.Pmax;
            row.unbekannt1 = 0.0;
            row.unbekannt2 = 0.0;
        }

        /// <summary>
        /// Adds one row for the given StoffRW with idStoffgroesse left at 0 from RowInit, and
        /// always returns 0.
        /// </summary>
        public static int Create(ref InventoryManager manager, int IDStoffRW)
        {
            KosimInventory.StoffRWElementRow newRow = manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();
            RowInit(ref newRow);
            newRow.IDStoffRW = IDStoffRW;
            // Try to find default entries
            double dCr = 0;
            double dAbtrag = 0;
            // An empty name skips every pollutant-specific branch in GetVorbelegungswerte. After
            // that, the two lines below set CrConst and Pab from the local variables.
            GetVorbelegungswerte(ref manager, IDStoffRW, ref newRow, "");
            newRow.CrConst = dCr;
            newRow.Pab = dAbtrag;

            manager.dsKosimInventory.StoffRWElement.AddStoffRWElementRow(newRow);
            return 0;
        }

        /// <summary>
        /// Adds a row for one pollutant of one StoffRW, filled with defaults that depend on the
        /// pollutant name and on the linked runoff parameter set, and always returns 0. The row is
        /// added to the main inventory, even while merging.
        /// </summary>
        public static int Create(ref InventoryManager manager, int IDStoffRW, int IDStoffgroesse, string stoffgroeszeBezeichnung)
        {
            KosimInventory.StoffRWElementRow newRow = manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();
            RowInit(ref newRow);
            newRow.IDStoffRW = IDStoffRW;
            newRow.idStoffgroesse = IDStoffgroesse;
            GetVorbelegungswerte(ref manager, IDStoffRW, ref newRow, stoffgroeszeBezeichnung);
            manager.dsKosimInventory.StoffRWElement.AddStoffRWElementRow(newRow);
            return 0;
        }

        /// <summary>
        /// Looks up the StoffRW record with id idStoffRW, takes its IDRWObjekt, and uses the paved
        /// and unpaved runoff parameter sets with that id to pick default Pab and CrConst values.
        /// The pollutant is matched by comparing its name with localized resource strings. If no
        /// StoffRW record exists, the row keeps its RowInit values.
        /// </summary>
        private static void GetVorbelegungswerte(
            ref InventoryManager manager,
            int idStoffRW,
            ref KosimInventory.StoffRWElementRow row,
            string stoffgroeszeBezeichnung)
        {
            var stoffRWSelect = string.Format("id = {0}", idStoffRW);
            var sortOrder = "";
            
            int idRWObject = 0;

            // The DataView filter uses the StoffRW table's id column. CurrentRows leaves out
            // deleted records, so a deleted StoffRW counts as missing.
            DataView dv = new DataView(manager.dsKosimInventory.StoffRW, stoffRWSelect, sortOrder, DataViewRowState.CurrentRows);
            if (dv.Count == 0)
                return;

            // Only the first matching StoffRW record is used. If there are several, any records
            // after it are ignored.
            idRWObject = (int)dv[0]["IDRWObjekt"];

            #region Vorbelegung_Einzel_Bef

            // Only sets marked as paved (flaechentyp befestigt) count here. If several sets share
            // the id, each one overwrites the row, so the last one wins.
            foreach (KosimInventory.ParametersatzAbflussBefestigtRow param in manager.dsKosimInventory.ParametersatzAbflussBefestigt)
            {
                if (param.id == idRWObject
                    && param.flaechentyp == (int)FlaechentypParamKind.befestigt)
                {
                    // These base values stay in place for any pollutant that no branch below
                    // matches, and also for an empty name: CrConst 107, Pab 600.
                    row.modus = (int)TypModusStoffRWElementKind.konstant;
                    row.CrConst = 107;
                    row.Pab = 600;

                    //Parametersatz AFS63 / Nummer 7
                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == manager.rm.GetString("AFS63"))
                    {
                        row.Pab = 478;
                        row.CrConst = 85;
                        if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KI)
                        {
                            row.Pab = 280;
                            row.CrConst = 50;
                        }
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KII)
                        {
                            row.Pab = 530;
                            row.CrConst = 95;
                        }
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KIII)
                        {
                            row.Pab = 760;
                            row.CrConst = 136;
                        }
                    }
                    //Parametersatz CSB / NUmmer 12
                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == manager.rm.GetString("CSB"))
                    {
                        row.Pab = 600;
                        row.CrConst = 107;
                        if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KI)
                            row.Pab = 500;
                        if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KII)
                            row.Pab = 500;
                        if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KIII)
                            row.Pab = 500;
                    }

                    // BSB, KN and Phosphor are compared with Properties.Resources, whereas AFS63
                    // and CSB above go through manager.rm.GetString. Both sources have to give the
                    // same text as the pollutant name.
                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                        stoffgroeszeBezeichnung == Properties.Resources.BSB)
                    {
                        // Nummer 2
                        if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KI)
                            row.Pab = 30;
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KII)
                            row.Pab = 60;
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KIII)
                            row.Pab = 90;
                        else
                            row.Pab = 60;
                        // CrConst follows from Pab. Example: class KIII gives Pab 90, so CrConst
                        // is 90 / 6.0 = 15, and class KI gives 30 / 6.0 = 5.
                        row.CrConst = row.Pab / 6.0;
                    }

                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == Properties.Resources.KN)
                    {
                        // Nummer 8
                        if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KI)
                            row.Pab = 4;
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KII)
                            row.Pab = 6;
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KIII)
                            row.Pab = 9;
                        else
                            row.Pab = 6;
                        // For KN, only Pab depends on the class (4, 6 or 9, with 6 as the
                        // fallback); CrConst is always 1.0.
                        row.CrConst = 1.0;
                    }

                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == Properties.Resources.Phosphor)
                    {
                        // Nummer 19
                        if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KI)
                            row.Pab = 4;
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KII)
                            row.Pab = 6.5;
                        else if (param.Vorbelegungstyp == (int)TypVorbelegungParametersatzAbflussKind.StandardA102_KIII)
                            row.Pab = 9;
                        else
                            row.Pab = 6.5;
                        // For Phosphor, Pab is 4, 6.5 or 9 by class, with 6.5 as the fallback, and
                        // CrConst is always 1.0.
                        row.CrConst = 1.0;
                    }
                }
            }

            #endregion

            #region Vorbelegung_Einzel_Unbef
            // This loop runs after the paved one and checks no surface type. When an unpaved set
            // has the same id, its values replace whatever the paved loop wrote.
            foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow param in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt)
            {
                if (param.id == idRWObject)
                {
                    // The unpaved base is CrConst 107 with Pab 0, so an empty name or an unmatched
                    // pollutant gets no removal value.
                    row.modus = (int)TypModusStoffRWElementKind.konstant;
                    row.CrConst = 107;
                    row.Pab = 0;

                    //Parametersatz AFS63 / Nummer 7
                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == manager.rm.GetString("AFS63"))
                    {
                        // A Vorbelegungstyp that is not listed in either group matches no case, so
                        // the base values 107 and 0 stay.
                        switch ((TypVorbelegungParametersatzAbflussKind)param.Vorbelegungstyp)
                        {
                            case TypVorbelegungParametersatzAbflussKind.StdA102TeildurchFA5:
                            case TypVorbelegungParametersatzAbflussKind.StdA102TeildurchFA10:
                            case TypVorbelegungParametersatzAbflussKind.StdA102Schotterrasen:
                            case TypVorbelegungParametersatzAbflussKind.StdA102Rasengitter:
                            case TypVorbelegungParametersatzAbflussKind.StdA102WassergebDecke:
                                row.Pab = 280;
                                row.CrConst = 85;
                                break;

                            case TypVorbelegungParametersatzAbflussKind.StdA102UnbefFlach:
                            case TypVorbelegungParametersatzAbflussKind.StdA102UnbefSteil:
                            case TypVorbelegungParametersatzAbflussKind.PflasterflaechenFugenanteilBis15Prozent:
                            case TypVorbelegungParametersatzAbflussKind.PflasterflaechenFugenanteilAb15Prozent:
                            case TypVorbelegungParametersatzAbflussKind.Rasengittersteine:
                            case TypVorbelegungParametersatzAbflussKind.Rasen:
                                row.Pab = 0;
                                row.CrConst = 0;
                                break;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == manager.rm.GetString("CSB"))
                    {
                        // Partly permeable types get Pab 350 and CrConst 107, and the listed
                        // unpaved types get 0 for both. Unlisted types keep the base values.
                        switch ((TypVorbelegungParametersatzAbflussKind)param.Vorbelegungstyp)
                        {
                            case TypVorbelegungParametersatzAbflussKind.StdA102TeildurchFA5:
                            case TypVorbelegungParametersatzAbflussKind.StdA102TeildurchFA10:
                            case TypVorbelegungParametersatzAbflussKind.StdA102Schotterrasen:
                            case TypVorbelegungParametersatzAbflussKind.StdA102Rasengitter:
                            case TypVorbelegungParametersatzAbflussKind.StdA102WassergebDecke:
                                row.Pab = 350;
                                row.CrConst = 107;
                                break;

                            case TypVorbelegungParametersatzAbflussKind.StdA102UnbefFlach:
                            case TypVorbelegungParametersatzAbflussKind.StdA102UnbefSteil:
                            case TypVorbelegungParametersatzAbflussKind.PflasterflaechenFugenanteilBis15Prozent:
                            case TypVorbelegungParametersatzAbflussKind.PflasterflaechenFugenanteilAb15Prozent:
                            case TypVorbelegungParametersatzAbflussKind.Rasengittersteine:
                            case TypVorbelegungParametersatzAbflussKind.Rasen:
                                row.Pab = 0;
                                row.CrConst = 0;
                                break;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                            stoffgroeszeBezeichnung == Properties.Resources.BSB)//Parametersatz  / Nummer 2
                    {
                        // For BSB on unpaved surfaces the values do not depend on the
                        // Vorbelegungstyp, unlike the paved branch.
                        row.Pab = 60;
                        row.CrConst = 6;//B10/5TW
                    }

                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == Properties.Resources.KN)//Parametersatz Nummer 8
                    {
                        // KN and Phosphor on unpaved surfaces likewise use fixed values, here 6
                        // and 6.5 for Pab, with CrConst 1.
                        row.Pab = 6;
                        row.CrConst = 1;
                    }

                    if (!string.IsNullOrWhiteSpace(stoffgroeszeBezeichnung) &&
                       stoffgroeszeBezeichnung == Properties.Resources.Phosphor)//Parametersatz Nummer 19
                    {
                        row.Pab = 6.5;
                        row.CrConst = 1;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Deletes every current row of one StoffRW. Each Delete marks the row as deleted and takes
        /// it out of the CurrentRows view, so index 0 always points at the next row still left, and
        /// the loop ends when the view is empty. Rows that were only added are removed outright.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int idStoffRW)
        {
            string strWhere = "IDStoffRW= " + idStoffRW.ToString();
            string strSort = "";
            DataView dv = new DataView(manager.dsKosimInventory.StoffRWElement, strWhere, strSort, DataViewRowState.CurrentRows);
            while (dv.Count > 0)
            {
                dv.Delete(0);
            }
        }

        /// <summary>
        /// Same delete loop, narrowed to one pollutant of one StoffRW. The sort order does not
        /// affect which rows are removed.
        /// </summary>
        public static void Delete(ref InventoryManager manager, int IDStoffRW, int IDStoffgroesse)
        {
            string strWhere = "IDStoffRW = " + IDStoffRW.ToString() + " AND idStoffgroesse = " +
                IDStoffgroesse.ToString();
            string strSort = "IDStoffRW, idStoffgroesse";
            DataView dv = new DataView(manager.dsKosimInventory.StoffRWElement, strWhere, strSort, DataViewRowState.CurrentRows);
            while (dv.Count > 0)
            {
                dv.Delete(0);
            }
        }

        /// <summary>
        /// Does a linear scan of the table and returns the first row with both ids, or null if
        /// there is none.
        /// </summary>
        public static KosimInventory.StoffRWElementRow Get(ref InventoryManager manager, int IDStoffRW, int idStoffgroesse)
        {
            foreach (KosimInventory.StoffRWElementRow stoffRWElementRow in manager.dsKosimInventory.StoffRWElement.Rows)
            {
                if (stoffRWElementRow.IDStoffRW == IDStoffRW && stoffRWElementRow.idStoffgroesse == idStoffgroesse)
                    return stoffRWElementRow;
            }
            return null;
        }

        /// <summary>
        /// Returns the first row of the StoffRW in table order, or null. Which pollutant that row
        /// belongs to depends on the order in which the rows were added.
        /// </summary>
        public static KosimInventory.StoffRWElementRow GetByIdStoffRw(ref InventoryManager manager, int IDStoffRW)
        {
            foreach (KosimInventory.StoffRWElementRow stoffRWElementRow in manager.dsKosimInventory.StoffRWElement.Rows)
            {
                if (stoffRWElementRow.IDStoffRW == IDStoffRW)
                    return stoffRWElementRow;
            }
            return null;
        }

        /// <summary>
        /// Reads one element from the current CSV record, in the same field order that
        /// Write(CSVWriter) and WriteHeader use, minus IDStoffRW. IDStoffRW is not in the stream;
        /// it comes from the caller.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref CSVReader csv, int IDStoffRW)
        {
            KosimInventory.StoffRWElementRow newRow;
            // The target table is chosen by the Merge flag. The row has to be created by the same
            // table it is later added to, so the same test is repeated below.
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();
            }
            else
            {
                newRow = manager.dsMerge.StoffRWElement.NewStoffRWElementRow();
            }
            RowInit(ref newRow);
            // Each ReadInt32 or ReadDouble moves on to the next field, so changing the order of
            // these lines would shift every value that follows.
            newRow.modus = csv.ReadInt32();
            newRow.IDStoffRW = IDStoffRW;
            newRow.idStoffgroesse = csv.ReadInt32();
            newRow.Schmutzabtrag = csv.ReadInt32();
            newRow.Pab = csv.ReadDouble();
            newRow.CrConst = csv.ReadDouble();
            newRow.Pmax = csv.ReadDouble();
            newRow.AkkuK1 = csv.ReadDouble();
            newRow.AbtragK2 = csv.ReadDouble();
            newRow.PvtNull = csv.ReadDouble();
            newRow.unbekannt1 = csv.ReadDouble();
            newRow.unbekannt2 = csv.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffRWElement.AddStoffRWElementRow(newRow);
            }
            else
            {
                manager.dsMerge.StoffRWElement.AddStoffRWElementRow(newRow);
            }
        }

        /// <summary>
        /// Writes all elements of one StoffRW, sorted by idStoffgroesse, onto a single CSV line,
        /// and ends it with one NextLine. With no matching rows, the result is an empty line. Rows
        /// whose pollutant is missing from HASHTABSTOFFE are skipped.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref CSVWriter csv, bool withHeader, int IDStoffRW)
        {
            string strWhere = "IDStoffRW = " + IDStoffRW.ToString();
            string strSort = "IDStoffRW, idStoffgroesse";
            DataView dv = new DataView(manager.dsKosimInventory.StoffRWElement, strWhere, strSort, DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                // The filter looks up the column as "IDStoffgroesse", and the value written below
                // uses "idStoffgroesse"; DataRowView column lookup does not depend on case, so
                // both reach the same column.
                if (HASHTABSTOFFE.Contains((int)drv["IDStoffgroesse"]))
                {
                    csv.WriteInt32((int)drv["modus"]);
                    csv.WriteInt32((int)drv["idStoffgroesse"]);
                    csv.WriteInt32((int)drv["Schmutzabtrag"]);
                    csv.WriteDouble((double)drv["Pab"]);
                    csv.WriteDouble((double)drv["CrConst"]);
                    csv.WriteDouble((double)drv["Pmax"]);
                    csv.WriteDouble((double)drv["AkkuK1"]);
                    csv.WriteDouble((double)drv["AbtragK2"]);
                    csv.WriteDouble((double)drv["PvtNull"]);
                    csv.WriteDouble((double)drv["unbekannt1"]);
                    csv.WriteDouble((double)drv["unbekannt2"]);
                }
            }
            csv.NextLine();
        }

        /// <summary>
        /// Builds one header line with the same column order as the CSV Write. Each caption is the
        /// localized column name, followed by "_" and the .NET type code of a fresh RowInit row.
        /// For example, the modus column gets its localized name plus "_Int32", and Pab gets its
        /// name plus "_Double".
        /// </summary>
        internal static void WriteHeader(ref InventoryManager manager, ref CSVWriter csv)
        {
            KosimInventory.StoffRWElementRow newRow = manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();
            RowInit(ref newRow);
            csv.WriteString(manager.rm.GetString("modus") + "_" + newRow.modus.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("idStoffgroesse") + "_" + newRow.idStoffgroesse.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Schmutzabtrag") + "_" + newRow.Schmutzabtrag.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Pab") + "_" + newRow.Pab.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("CrConst") + "_" + newRow.CrConst.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("Pmax") + "_" + newRow.Pmax.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AkkuK1") + "_" + newRow.AkkuK1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("AbtragK2") + "_" + newRow.AbtragK2.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("PvtNull") + "_" + newRow.PvtNull.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("unbekannt1") + "_" + newRow.unbekannt1.GetTypeCode().ToString());
            csv.WriteString(manager.rm.GetString("unbekannt2") + "_" + newRow.unbekannt2.GetTypeCode().ToString());
            // The closing "..." cell follows the last column. The loop in the CSV Write does not
            // add it.
            csv.WriteString("...");
            csv.NextLine();

        }

        /// <summary>
        /// The binary layout is three Int32 values followed by eight doubles, in the same order as
        /// Write(BINWriter). IDStoffRW is not stored and is taken from the caller.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref BinaryReader bin, int IDStoffRW)
        {
            KosimInventory.StoffRWElementRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();
            }
            else
            {
                newRow = manager.dsMerge.StoffRWElement.NewStoffRWElementRow();
            }
            RowInit(ref newRow);
            newRow.modus = bin.ReadInt32();
            newRow.IDStoffRW = IDStoffRW;
            newRow.idStoffgroesse = bin.ReadInt32();
            newRow.Schmutzabtrag = bin.ReadInt32();
            newRow.Pab = bin.ReadDouble();
            newRow.CrConst = bin.ReadDouble();
            newRow.Pmax = bin.ReadDouble();
            newRow.AkkuK1 = bin.ReadDouble();
            newRow.AbtragK2 = bin.ReadDouble();
            newRow.PvtNull = bin.ReadDouble();
            newRow.unbekannt1 = bin.ReadDouble();
            newRow.unbekannt2 = bin.ReadDouble();

            if (!manager.Merge)
            {
                manager.dsKosimInventory.StoffRWElement.AddStoffRWElementRow(newRow);
            }
            else
            {
                manager.dsMerge.StoffRWElement.AddStoffRWElementRow(newRow);
            }
        }

        /// <summary>
        /// Replaces the set instead of clearing it, so a reference held elsewhere would still point
        /// to the old set. It has to run after the Stoffgroessen table is loaded and before any
        /// writer or Systembereinigung uses the set.
        /// </summary>
        public static void UpdateStoffHashSet(InventoryManager manager)
        {
            HASHTABSTOFFE = new HashSet<int>();

            foreach (KosimInventory.StoffgroessenRow stoffgrosessenRow in manager.dsKosimInventory.Stoffgroessen)
                HASHTABSTOFFE.Add(stoffgrosessenRow.id);
        }

        /// <summary>
        /// Deletes every element whose pollutant id is not in HASHTABSTOFFE and logs each deletion.
        /// If the set is empty, for example because UpdateStoffHashSet never ran, every row is
        /// deleted. The result is always true.
        /// </summary>
        internal static bool Systembereinigung(ref InventoryManager manager)
        {
            
            // ToList takes a snapshot first, because deleting a row that was only added takes it
            // out of the table's collection while the loop is running.
            foreach (KosimInventory.StoffRWElementRow row in manager.dsKosimInventory.StoffRWElement.ToList())
            {
                // remove when missing in hashset
                if (!HASHTABSTOFFE.Contains(row.idStoffgroesse))
                {
                    // The id is copied before Delete, because a row marked as deleted can no
                    // longer be read for the log message.
                    int idStoffgroesse = row.idStoffgroesse;
                    row.Delete();
                    Logger.Log.Message(
                        String.Format("Stoffparameter TW mit nicht mehr existierendem Stoff mit Id {0} gelöscht.",
                        idStoffgroesse));
                }
            }

            return true;
        }

        /// <summary>
        /// Writes a fixed-size block per StoffRW: one record for each known pollutant that has a
        /// row, then zero-filled records until the record count equals HASHTABSTOFFE.Count.
        /// Example: with 5 ids in the set and 3 matching rows, 2 zero records follow.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref BINWriter bin, int IDStoffRW)
        {
            string strWhere = "IDStoffRW = " + IDStoffRW.ToString();
            string strSort = "IDStoffRW, idStoffgroesse";
            DataView dv = new DataView(manager.dsKosimInventory.StoffRWElement, strWhere, strSort, DataViewRowState.CurrentRows);
            int count = 0;
            foreach (DataRowView drv in dv)
            {
                // kontrolliere ob Hashcheck erfolgt - muss zuerst durch Hashset bestehen!
                if (HASHTABSTOFFE.Contains((int)drv["IDStoffgroesse"]))
                {
                    count++;
                    bin.Write((int)drv["modus"]);
                    bin.Write((int)drv["idStoffgroesse"]);
                    bin.Write((int)drv["Schmutzabtrag"]);
                    bin.Write((double)drv["Pab"]);
                    bin.Write((double)drv["CrConst"]);
                    bin.Write((double)drv["Pmax"]);
                    bin.Write((double)drv["AkkuK1"]);
                    bin.Write((double)drv["AbtragK2"]);
                    bin.Write((double)drv["PvtNull"]);
                    bin.Write((double)drv["unbekannt1"]);
                    bin.Write((double)drv["unbekannt2"]);
                }
            }

            // Each padding record has the same 3 int and 8 double layout as a real one. Their
            // idStoffgroesse is 0, so a reader turns them into rows for pollutant 0.
            if (count < HASHTABSTOFFE.Count)
            {
                for (int i = (int)(HASHTABSTOFFE.Count - count), n = 0; n < i; n++)
                {
                    bin.Write((int)(0));
                    bin.Write((int)(0));
                    bin.Write((int)(0));
                    bin.Write((double)(0));
                    bin.Write((double)(0));
                    bin.Write((double)(0));
                    bin.Write((double)(0));
                    bin.Write((double)(0));
                    bin.Write((double)(0));
                    bin.Write((double)(0));
                    bin.Write((double)(0));
                }
            }
        }

        /// <summary>
        /// Expects the reader to be placed on the StoffRWElement start tag, because modus and idSG
        /// are read from its attributes before the loop moves on. Child elements can come in any
        /// order, and missing ones keep their RowInit values.
        /// </summary>
        public static void Read(ref InventoryManager manager, ref System.Xml.XmlTextReader tr, int IDStoffRW)
        {
            KosimInventory.StoffRWElementRow newRow;
            if (!manager.Merge)
            {
                newRow = manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();
            }
            else
            {
                newRow = manager.dsMerge.StoffRWElement.NewStoffRWElementRow();
            }

            RowInit(ref newRow);
            newRow.IDStoffRW = IDStoffRW;
            newRow.modus = XMLHelper.getAttributeInt32(tr, "modus");
            newRow.idStoffgroesse = XMLHelper.getAttributeInt32(tr, "idSG");

            // The row is added only when the matching end tag is reached. If the stream ends
            // first, the row is dropped without notice.
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element)
                {
                    if (tr.Name.CompareTo("Schmutzabtrag") == 0)
                    {
                        newRow.Schmutzabtrag = XMLHelper.getElementInt32(tr);
                    }
                    else if (tr.Name.CompareTo("Pab") == 0)
                    {
                        newRow.Pab = XMLHelper.getElementDouble(tr);
                    }
                    else if (tr.Name.CompareTo("CrConst") == 0)
                    {
                        newRow.CrConst = XMLHelper.getElementDouble(tr);
                    }
                    else if (tr.Name.CompareTo("Pmax") == 0)
                    {
                        newRow.Pmax = XMLHelper.getElementDouble(tr);
                    }
                    else if (tr.Name.CompareTo("AkkuK1") == 0)
                    {
                        newRow.AkkuK1 = XMLHelper.getElementDouble(tr);
                    }
                    else if (tr.Name.CompareTo("AbtragK2") == 0)
                    {
                        newRow.AbtragK2 = XMLHelper.getElementDouble(tr);
                    }
                    else if (tr.Name.CompareTo("PvtNull") == 0)
                    {
                        newRow.PvtNull = XMLHelper.getElementDouble(tr);
                    }
                    else if (tr.Name.CompareTo("unbekannt1") == 0)
                    {
                        newRow.unbekannt1 = XMLHelper.getElementDouble(tr);
                    }
                    else if (tr.Name.CompareTo("unbekannt2") == 0)
                    {
                        newRow.unbekannt2 = XMLHelper.getElementDouble(tr);
                    }
                }
                else if (tr.NodeType == XmlNodeType.EndElement &&
                    tr.Name.CompareTo("StoffRWElement") == 0)
                {
                    if (!manager.Merge)
                    {
                        manager.dsKosimInventory.StoffRWElement.AddStoffRWElementRow(newRow);
                    }
                    else
                    {
                        manager.dsMerge.StoffRWElement.AddStoffRWElementRow(newRow);
                    }
                    return;
                }
            }
        }
        #region Xml-Implementation

        /// <summary>
        /// Scans every row of the main table and writes one StoffRWElement node per row of this
        /// StoffRW whose pollutant is in HASHTABSTOFFE. The node and attribute names must match
        /// what Read(XmlTextReader) looks for.
        /// </summary>
        public static void Write(ref InventoryManager manager, ref System.Xml.XmlTextWriter tw, int IDStoffRW)
        {
            foreach (KosimInventory.StoffRWElementRow row in manager.dsKosimInventory.StoffRWElement.Rows)
            {
                if (IDStoffRW == row.IDStoffRW && HASHTABSTOFFE.Contains(row.idStoffgroesse))
                {
                    tw.WriteStartElement("StoffRWElement");
                    tw.WriteAttributeString("idSG", row.idStoffgroesse.ToString());
                    tw.WriteAttributeString("modus", row.modus.ToString());
                    tw.WriteElementString("Schmutzabtrag", row.Schmutzabtrag.ToString());
                    // Doubles are formatted with manager.nf so that the decimal separator matches
                    // what the XML reader parses. The integer Schmutzabtrag uses plain ToString.
                    tw.WriteElementString("Pab", row.Pab.ToString(manager.nf));
                    tw.WriteElementString("CrConst", row.CrConst.ToString(manager.nf));
                    tw.WriteElementString("Pmax", row.Pmax.ToString(manager.nf));
                    tw.WriteElementString("AkkuK1", row.AkkuK1.ToString(manager.nf));
                    tw.WriteElementString("AbtragK2", row.AbtragK2.ToString(manager.nf));
                    tw.WriteElementString("PvtNull", row.PvtNull.ToString(manager.nf));
                    tw.WriteElementString("unbekannt1", row.unbekannt1.ToString(manager.nf));
                    tw.WriteElementString("unbekannt2", row.unbekannt2.ToString(manager.nf));
                    tw.WriteEndElement();
                }
            }
        }

        #endregion
        #region Check_Implementation
        /// <summary>
        /// Caption of the check definition, set by ReadCheck and passed as the first argument to
        /// every Check.Compare call below.
        /// </summary>
        public static string chObjectCaption = "";
        /// <summary>
        /// One checker for each column. ReadCheck fills them from the check definition, and the
        /// Check methods read them, so they are shared by all rows and all threads.
        /// </summary>
        public static CheckInt32 chModus = new CheckInt32();
        /// <summary>
        /// ReadCheck has no branch for the two reference checkers, so they keep whatever state they
        /// are given elsewhere.
        /// </summary>
        public static CheckReferenz chIDStoffRW = new CheckReferenz();
        public static CheckReferenz chIDStoffgroesse = new CheckReferenz();
        public static CheckInt32 chSchmutzabtrag = new CheckInt32();
        public static CheckDouble chPab = new CheckDouble();
        public static CheckDouble chCrConst = new CheckDouble();
        public static CheckDouble chPmax = new CheckDouble();
        public static CheckDouble chAkkuK1 = new CheckDouble();
        public static CheckDouble chAbtragK2 = new CheckDouble();
        public static CheckDouble chPvtNull = new CheckDouble();
        public static CheckDouble chUnbekannt1 = new CheckDouble();
        public static CheckDouble chUnbekannt2 = new CheckDouble();
        /// <summary>
        /// Ids of the pollutants that exist in the Stoffgroessen table. The writers and
        /// Systembereinigung read this set; it is empty until UpdateStoffHashSet runs.
        /// </summary>
        private static HashSet<int> HASHTABSTOFFE = new HashSet<int>();

        /// <summary>
        /// Reads the caption, then passes each Element node to the checker named by its typ
        /// attribute. Unknown typ values are ignored. The method returns at the first end tag it
        /// meets.
        /// </summary>
        public static void ReadCheck(ref System.Xml.XmlTextReader tr)
        {
            // Get Name          
            chObjectCaption = Check.ReadObjectCaption(ref tr);
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element)
                {
                    if (tr.Name == "Element")
                    {
                        string strTyp = tr.GetAttribute("typ");

                        if (strTyp == "modus")
                        {
                            chModus.GetAttribute(ref tr);
                        }
                        else if (strTyp == "Schmutzabtrag")
                        {
                            chSchmutzabtrag.GetAttribute(ref tr);
                        }
                        else if (strTyp == "Pab")
                        {
                            chPab.GetAttribute(ref tr);
                        }
                        else if (strTyp == "CrConst")
                        {
                            chCrConst.GetAttribute(ref tr);
                        }
                        else if (strTyp == "Pmax")
                        {
                            chPmax.GetAttribute(ref tr);
                        }
                        else if (strTyp == "AkkuK1")
                        {
                            chAkkuK1.GetAttribute(ref tr);
                        }
                        else if (strTyp == "AbtragK2")
                        {
                            chAbtragK2.GetAttribute(ref tr);
                        }
                        else if (strTyp == "PvtNull")
                        {
                            chPvtNull.GetAttribute(ref tr);
                        }
                        else if (strTyp == "unbekannt1")
                        {
                            chUnbekannt1.GetAttribute(ref tr);
                        }
                        else if (strTyp == "unbekannt2")
                        {
                            chUnbekannt2.GetAttribute(ref tr);
                        }
                    }
                }
                else if (tr.NodeType == XmlNodeType.EndElement)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Checks every row of the given dataset, across all StoffRW records, and labels each
        /// finding with nameStoffRW. The result is the sum of the counts from Check.Compare over
        /// twelve columns per row.
        /// </summary>
        public static int CheckAllElements(ref KosimInventory invent, string nameStoffRW)
        {
            int errorCounter = 0;
            foreach (KosimInventory.StoffRWElementRow chRow in invent.StoffRWElement)
            {
                errorCounter += CheckModus(nameStoffRW, chRow.modus, ProtokollKind.DataSet);
                errorCounter += CheckIDStoffRW(nameStoffRW, chRow.IDStoffRW, ProtokollKind.DataSet);
                errorCounter += CheckIDStoffgroesse(nameStoffRW, chRow.idStoffgroesse, ProtokollKind.DataSet);
                errorCounter += CheckSchmutzabtrag(nameStoffRW, chRow.Schmutzabtrag, ProtokollKind.DataSet);
                errorCounter += CheckPab(nameStoffRW, chRow.Pab, ProtokollKind.DataSet);
                errorCounter += CheckCrConst(nameStoffRW, chRow.CrConst, ProtokollKind.DataSet);
                errorCounter += CheckPmax(nameStoffRW, chRow.Pmax, ProtokollKind.DataSet);
                errorCounter += CheckAkkuK1(nameStoffRW, chRow.AkkuK1, ProtokollKind.DataSet);
                errorCounter += CheckAbtragK2(nameStoffRW, chRow.AbtragK2, ProtokollKind.DataSet);
                errorCounter += CheckPvtNull(nameStoffRW, chRow.PvtNull, ProtokollKind.DataSet);
                errorCounter += CheckUnbekannt1(nameStoffRW, chRow.unbekannt1, ProtokollKind.DataSet);
                errorCounter += CheckUnbekannt2(nameStoffRW, chRow.unbekannt2, ProtokollKind.DataSet);
            }
            return errorCounter;
        }

        public static int CheckModus(string bezeichnung, int modus, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("modus"), modus, chModus, pK);
        }
        public static int CheckIDStoffRW(string bezeichnung, int idStoffRW, ProtokollKind pK)
        {
            // Reference checks pass the object type as well, so Check.Compare can check the id
            // against the STOFFRW or STOFFGROESSEN objects.
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("IDStoffRW"), idStoffRW,
                KosimObjekt.Objekttyp.STOFFRW, chIDStoffRW, pK);
        }
        public static int CheckIDStoffgroesse(string bezeichnung, int idStoffgroesse, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("idStoffgroesse"), idStoffgroesse,
                KosimObjekt.Objekttyp.STOFFGROESSEN, chIDStoffgroesse, pK);
        }
        public static int CheckSchmutzabtrag(string bezeichnung, int schmutzabtrag, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Schmutzabtrag"), schmutzabtrag, chSchmutzabtrag, pK);
        }
        public static int CheckPab(string bezeichnung, double pab, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Pab"), pab, chPab, pK);
        }
        public static int CheckCrConst(string bezeichnung, double crConst, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("CrConst"), crConst, chCrConst, pK);
        }
        public static int CheckPmax(string bezeichnung, double pmax, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("Pmax"), pmax, chPmax, pK);
        }
        public static int CheckAkkuK1(string bezeichnung, double akkuK1, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("AkkuK1"), akkuK1, chAkkuK1, pK);
        }
        public static int CheckAbtragK2(string bezeichnung, double abtragK2, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("AbtragK2"), abtragK2, chAbtragK2, pK);
        }
        public static int CheckPvtNull(string bezeichnung, double pvtNull, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("PvtNull"), pvtNull, chPvtNull, pK);
        }
        public static int CheckUnbekannt1(string bezeichnung, double unbekannt1, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("unbekannt1"), unbekannt1, chUnbekannt1, pK);
        }
        public static int CheckUnbekannt2(string bezeichnung, double unbekannt2, ProtokollKind pK)
        {
            return Check.Compare(chObjectCaption, bezeichnung, InventoryManager.chrm.GetString("unbekannt2"), unbekannt2, chUnbekannt2, pK);
        }
        #endregion

        /// <summary>
        /// Subscribes the handler once per call, so calling this twice makes each column change run
        /// the checks twice.
        /// </summary>
        internal static void DataTableColumnChanging(ref InventoryManager manager)
        {
            manager.dsKosimInventory.StoffRWElement.ColumnChanging +=
               new System.Data.DataColumnChangeEventHandler(Column_Changing);
        }

        /// <summary>
        /// Uses the static InventoryManager.Manager rather than the sender, and resolves the
        /// pollutant name to label the check. Without an idStoffgroesse, or when the lookup throws,
        /// the change goes through unchecked.
        /// </summary>
        private static void Column_Changing(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            InventoryManager manager = InventoryManager.Manager;
            string bezeichnung = "";
            if (e.Row["idStoffgroesse"] != DBNull.Value)
            {
                try
                {
                    bezeichnung = KosimSystem.GetBezeichnung(ref manager, (int)e.Row["idStoffgroesse"]);
                }
                catch
                {
                    // Objekt kann bereits gelöscht sein
                    return;
                }
            }
            else
            {
                return;
            }

            // The shared check info is reset before each single-column check, so only the findings
            // for this change stay in it.
            Check.checkInfo.Init();

            // The switch matches column names exactly as written. Columns with no case, such as
            // IDStoffRW and idStoffgroesse, are not checked here.
            switch (e.Column.ColumnName)
            {
                case "modus":
                    CheckModus(bezeichnung, (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Schmutzabtrag":
                    CheckSchmutzabtrag(bezeichnung, (int)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Pab":
                    CheckPab(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "CrConst":
                    CheckCrConst(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Pmax":
                    CheckPmax(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "AkkuK1":
                    CheckAkkuK1(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "AbtragK2":
                    CheckAbtragK2(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "PvtNull":
                    CheckPvtNull(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Unbekannt1":
                    CheckUnbekannt1(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
                case "Unbekannt2":
                    CheckUnbekannt2(bezeichnung, (double)e.ProposedValue, ProtokollKind.CheckInfo);
                    break;
            }
        }

        /// <summary>
        /// Counts the rows of one StoffRW, deleted rows excluded, since Select returns current rows
        /// by default.
        /// </summary>
        internal static int Count(ref InventoryManager manager, int idStoffRW)
        {
            string wherePart = "IDStoffRW = '" + idStoffRW.ToString() + "'";
            DataRow[] foundrows = manager.dsKosimInventory.StoffRWElement.Select(wherePart);
            if (foundrows != null)
            {
                return foundrows.Length;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Passes both ids of every main-table row through CheckAndSetBinding, so the pollutant and
        /// StoffRW links follow any ids the manager assigns during a merge.
        /// </summary>
        internal static void RefreshBindingForMerge(ref InventoryManager myInventoryManager)
        {
            foreach (KosimInventory.StoffRWElementRow row in myInventoryManager.dsKosimInventory.StoffRWElement.Rows)
            {
                row.idStoffgroesse = myInventoryManager.CheckAndSetBinding(row.idStoffgroesse);
                row.IDStoffRW = myInventoryManager.CheckAndSetBinding(row.IDStoffRW);
            }
        }

        /// <summary>
        /// Returns the Pab of the AFS 63 element for the StoffRW linked to the given RW object, but
        /// only if the element is in konstant or variabel mode; otherwise the result is 0.0. The
        /// pollutant is found by the literal name "AFS 63", not by the resource string used
        /// elsewhere.
        /// </summary>
        internal static double GetStoffabtragAFS(KosimInventory dsKosimInventory, int idRWObject)
        {
            // StoffatragAfs 
            try
            {
                if (dsKosimInventory.Stoffgroessen.Count > 0)
                {
                    // SingleOrDefault throws if more than one row matches. The catch below logs
                    // the message and the method returns 0.0.
                    var afs = dsKosimInventory.Stoffgroessen.SingleOrDefault(par => par.Bezeichnung == "AFS 63");
                    if (afs == null)
                        return 0;

                    int idAFS = afs.id;
                    var stoffRW = dsKosimInventory.StoffRW.SingleOrDefault(par => par.IDRWObjekt == idRWObject);

                    if (stoffRW == null)
                        return 0;

                    int idStoffRW = stoffRW.id;
                    var foundSe = dsKosimInventory.StoffRWElement.SingleOrDefault(par => par.IDStoffRW == idStoffRW
                        && par.idStoffgroesse == idAFS);

                    // If no element row exists, foundSe is null and the member access throws. That
                    // too ends in the catch and gives 0.0.
                    if (foundSe.modus == (int)TypModusStoffRWElementKind.konstant || foundSe.modus == (int)TypModusStoffRWElementKind.variabel)
                        return foundSe.Pab;
                }
            }
            catch(Exception ex)
            {
                Logger.Log.Message(ex.Message);
            }
            return 0.0;
        }
        
        /// <summary>
        /// Makes sure that every pollutant has an element row for the given id, which is matched
        /// against IDStoffRW. If the row count already equals the number of pollutants, the method
        /// returns at once without checking which ids are present. More rows than pollutants are
        /// left as they are.
        /// </summary>
        internal static void CheckAndSetStoffRWElements(ref InventoryManager manager, int idRWObject)
        {
            //modus, IDStoffRW, idStoffgroesse, Schmutzabtrag, Pab, CrConst, Pmax, AkkuK1, AbtragK2, PvtNull. unbekannt1, unbekannt2."
            int stoffgrosessenAnzahl = Stoffgroessen.Count(ref manager);
            DataRow[] foundRower = manager.dsKosimInventory.StoffRWElement.Select("IDStoffRW = '" + idRWObject.ToString() + "'");
            // Prüfe ob IDStoffRW vorhanden ist und state=defined oder angefangen ist.                      
            //if not nothing create it
            if (foundRower.Length == stoffgrosessenAnzahl)
            {
                // assumed check passed
                return;
            }
            else if (foundRower.Length == 0)
            {
                //Create one for each stoff
                foreach (KosimInventory.StoffgroessenRow staffgrossRow in
                    manager.dsKosimInventory.Stoffgroessen.Rows)
                {
                    // The empty name means new rows get only the base defaults from
                    // GetVorbelegungswerte, without pollutant-specific values.
                    Create(ref manager, idRWObject, staffgrossRow.id, "");
                }
            }
            else if (foundRower.Length < stoffgrosessenAnzahl)
            {
                List<int> foundStoffRowsIDs = new List<int>();
                // The present pollutant ids are collected from the rows of this StoffRW only.
                foreach (KosimInventory.StoffRWElementRow row in manager.dsKosimInventory.StoffRWElement.Rows)
                {
                    // Rows with idStoffgroesse 0 or less do not count as present, so a row added
                    // by the one-id Create does not stop the real pollutant rows from being
                    // created.
                    if (row.idStoffgroesse > 0 && row.IDStoffRW == idRWObject)
                        foundStoffRowsIDs.Add(row.idStoffgroesse);
                }
                List<int> notfoundStoffrows = new List<int>();
                foreach (KosimInventory.StoffgroessenRow staffgrossRow in
                    manager.dsKosimInventory.Stoffgroessen.Rows)
                {
                    // Each pollutant id is checked against the list of present ids. Example:
                    // pollutants 1, 2, 3 and present ids 1, 3 put only 2 on the missing list.
                    bool found = false;
                    foreach (int i in foundStoffRowsIDs)
                    {
                        if (i == staffgrossRow.id)
                        {
                            found = true;
                        }
                    }
                    if (found == false)
                    {
                        notfoundStoffrows.Add(staffgrossRow.id);
                    }
                }
                //Create one for each Missing
                while (notfoundStoffrows.Count > 0)
                {
                    for (int i = 0; i < notfoundStoffrows.Count; i++)
                    {
                        Create(ref manager, idRWObject, notfoundStoffrows[i], "");
                        notfoundStoffrows.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers ids in the merge dataset only. An old value is replaced in either column, so
        /// idOld and idNew apply to pollutant ids and StoffRW ids alike.
        /// </summary>
        internal static void UpdateID_Merge(ref InventoryManager myInventoryManager, int idOld, int idNew)
        {
            foreach (KosimInventory.StoffRWElementRow row in myInventoryManager.dsMerge.StoffRWElement.Rows)
            {
                if (row.idStoffgroesse == idOld)
                {
                    row.idStoffgroesse = idNew;
                }
                if (row.IDStoffRW == idOld)
                {
                    row.IDStoffRW = idNew;
                }
            }
        }

        /// <summary>
        /// Copies the merge rows of one StoffRW into the main table. Each copy is a new row made by
        /// the main table and filled through ItemArray, because a row belongs to the table that
        /// created it and cannot be added to another one.
        /// </summary>
        internal static void ReadMergeInInventory(ref InventoryManager manager, int id)
        {
            string wherePart = "IDStoffRW = " + id.ToString();
            DataRow[] foundRows = manager.dsMerge.StoffRWElement.Select(wherePart);
            foreach (KosimInventory.StoffRWElementRow row in foundRows)
            {
                KosimInventory.StoffRWElementRow newRow = manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();
                newRow.ItemArray = row.ItemArray;
                manager.dsKosimInventory.StoffRWElement.AddStoffRWElementRow(newRow);
            }
        }
    }
}
