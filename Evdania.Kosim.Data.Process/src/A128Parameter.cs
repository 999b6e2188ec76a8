/*
 * Copies the A128 dimensioning settings from the inventory dataset into the process dataset, one
 * process row per inventory row. ReadInventory creates each process row, has RowInit fill in a
 * fresh ID and defaults, and then overwrites the settings with the inventory values. The copies
 * are added to the manager's process table, and GetDSCount later reports how many rows that table
 * holds.
 */
using System.Data;
using System.IO;
using System.Diagnostics;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Process-side copy of the A128 dimensioning settings.
    /// </summary>
    public class A128Parameter : KosimObjekt
    {
        public A128Parameter() { }
        #region Init

        /// <summary>
        /// Defaults used before the inventory values are copied: mean HNA 800, flags
        /// StandardbemessungA128 and EntlastungsrateGE25LE75 set, factors 1, maximum runoff rate 2,
        /// and a chosen volume that is not taken from the existing one.
        /// </summary>
        private static void RowInit(ref KosimProcess.A128ParameterRow row)
        {
            // Each process row gets a new ID from the manager. ReadInventory never copies the
            // inventory ID over it, so process IDs do not match inventory IDs.
            row.ID = ProcessManager.GetFreeID();
            // This is only a placeholder. ReadInventory replaces it with the manager's simulation
            // type.
            row.Simulationstyp = 0;

            row.MittlereHNAAusZeitreihe = 1;
            row.MittlereHNA = 800;
            row.TypNiedrigwasserabfluss = 1;
            row.Niedrigwasserabfluss = 0d;
            row.StandardbemessungA128 = true;
            row.MinEinflusswertStarkverschmutz = 1d;
            row.TypEinflusswertHNA = 0;
            row.EinflusswertHNA = 0;
            row.FaktorEinflusswertKanalablager = 1;
            row.MaximaleRegenabflussspende = 2;
            row.EntlastungsrateGE25LE75 = true;
            row.FaktorEntlastungsrate = 1d;

            row.GewaehltesVolAusVorhandenem = false;
        }

        #endregion

        #region ReadInventory
        /// <summary>
        /// Unlike A128.ReadInventory, every parameter row is copied without filtering by kind. Each
        /// copy is stamped with the manager's current simulation type.
        /// </summary>
        public static void ReadInventory(ref ProcessManager manager, ref KosimInventory dsKosimInventory)
        {
            // If the inventory table is empty, no process rows are created.
            foreach (KosimInventory.A128ParameterRow invRow in dsKosimInventory.A128Parameter.Rows)
            {
                KosimProcess.A128ParameterRow procRow = manager.dsKosimProcess.A128Parameter.NewA128ParameterRow();
                // Of the values RowInit sets, only the ID survives. Every other column is
                // overwritten by the copies below.
                RowInit(ref procRow);

                // Every row copied in one call gets the same simulation type, whatever it was in
                // the inventory.
                procRow.Simulationstyp = (int)manager.simtype;

                procRow.MittlereHNAAusZeitreihe = invRow.MittlereHNAAusZeitreihe;
                procRow.MittlereHNA = invRow.MittlereHNA;
                procRow.TypNiedrigwasserabfluss = invRow.TypNiedrigwasserabfluss;
                procRow.Niedrigwasserabfluss = invRow.Niedrigwasserabfluss;
                procRow.StandardbemessungA128 = invRow.StandardbemessungA128;
                procRow.MinEinflusswertStarkverschmutz = invRow.MinEinflusswertStarkverschmutz;
                procRow.TypEinflusswertHNA = invRow.TypEinflusswertHNA;
                procRow.EinflusswertHNA = invRow.EinflusswertHNA;
                procRow.FaktorEinflusswertKanalablager = invRow.FaktorEinflusswertKanalablager;
                procRow.MaximaleRegenabflussspende = invRow.MaximaleRegenabflussspende;
                procRow.EntlastungsrateGE25LE75 = invRow.EntlastungsrateGE25LE75;
                procRow.FaktorEntlastungsrate = invRow.FaktorEntlastungsrate;

                procRow.GewaehltesVolAusVorhandenem = invRow.GewaehltesVolAusVorhandenem;

                // Existing rows are not removed first, so calling ReadInventory twice adds the
                // inventory rows a second time.
                manager.dsKosimProcess.A128Parameter.AddA128ParameterRow(procRow);
            }
        }
        #endregion

        #region Read/Write

        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
        }

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        #endregion

        #region OCA Specific
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
        }

        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
        }
        #endregion

        #region Misc

        /// <summary>
        /// Counts all parameter rows. The simulation type argument does not filter the count.
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype)
        {
            // A DataView built from just the table shows only current rows, so deleted rows are
            // not counted. For example, two calls to ReadInventory with one inventory row each
            // give a count of 2.
            DataView view = new DataView(dsKosimProcess.A128Parameter);
            return view.Count;
        }
        #endregion
    }
}
