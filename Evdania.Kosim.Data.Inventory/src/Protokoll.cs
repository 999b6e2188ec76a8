/*
 * Collects check messages as rows in one static dataset that every caller shares. Both SetRow
 * overloads start from RowInit defaults and add one row per call; the shorter overload keeps the
 * default empty field name.
 */
using System;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Summary description for Protokoll.
    /// </summary>
    public class Protokoll
    {
        public Protokoll()
        {
        }
        /// <summary>
        /// Created once per process; every row added by SetRow lands in this table.
        /// </summary>
        public static PROTOKOLL dsProtokoll = new PROTOKOLL();

        /// <summary>
        /// Sets every column so an added row has no missing values; Meldungstyp -1 is replaced by
        /// SetRow.
        /// </summary>
        private static void RowInit(ref PROTOKOLL.ProtokollRow row)
        {
            row.Meldungstyp = -1;
            row.Objekttyp = "";
            row.Objektname = "";
            row.Feldname = "";
            row.Meldung = "";
        }

        public static void SetRow(Meldungstyp meldungstyp,
                                  String objekttyp,
                                  String objektname,
                                  String feldname,
                                  String meldung)
        {
            PROTOKOLL.ProtokollRow row;
            row = dsProtokoll.Protokoll.NewProtokollRow();
            RowInit(ref row);
            // Stores the numeric value of the enum member.
            row.Meldungstyp = (Int32)meldungstyp;
            row.Objekttyp = objekttyp;
            row.Objektname = objektname;
            row.Feldname = feldname;
            row.Meldung = meldung;
            dsProtokoll.Protokoll.AddProtokollRow(row);
        }

        /// <summary>
        /// Leaves Feldname as the empty string set by RowInit.
        /// </summary>
        public static void SetRow(Meldungstyp meldungstyp,
                                  String objekttyp,
                                  String objektname,
                                  String meldung)
        {
            PROTOKOLL.ProtokollRow row;
            row = dsProtokoll.Protokoll.NewProtokollRow();
            RowInit(ref row);
            row.Meldungstyp = (Int32)meldungstyp;
            row.Objekttyp = objekttyp;
            row.Objektname = objektname;
            row.Meldung = meldung;
            dsProtokoll.Protokoll.AddProtokollRow(row);
        }
    }
}
