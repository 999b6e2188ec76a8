/*
 * Moves rows of the RestriktionProzess table of a KosimProcess data set between reader and writer
 * streams. Read and ReadBin each build one row, reset it with RowInit, fill its columns in a fixed
 * order and then add it to the table. WriteBin selects the rows that match a filter built from the
 * simulation type and a run or generation number. It writes each selected row as a record whose
 * start and end stream positions are stored on BINManager. After WriteBin's two leading values,
 * its field order matches the order ReadBin reads.
 */
using System;
using System.Linq;
using Evdania.IO;
using Evdania.Kosim.Data;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// KosimProzess.RestriktionProzess-Datensatz
    /// </summary>
    public class RestriktionProzess : KosimObjekt
    {

        #region Constructors

        /// <summary>
        /// Initialisiert ein Objekt des Typs RestriktionProzess
        /// </summary>
        public RestriktionProzess()
        {
        }

        #endregion

        #region Methoden

        #region RowInit

        /// <summary>
        /// Initialisierung der RestriktionProzess-Row Datensaetze
        /// </summary>
        private static void RowInit(ref KosimProcess.RestriktionProzessRow row)
        {
            // Gives every column a zero or false value before a reader fills it, so the row
            // carries defined values for all fields.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.Generation = 0;
            row.Zyklus = 0;
            row.Zielgroesse = false;
            row.ID = 0;
            row.WertAktuell = 0.0f;
            row.RestriktionEingehaltenAktuell = false;
        }

        #endregion RowInit

        #region Read/Write

        #region READ CSV
        /// <summary>
        /// Datensaetze von CSV lesen
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.RestriktionProzessRow row = dsKosimProcess.RestriktionProzess.NewRestriktionProzessRow();
            RowInit(ref row);

            // Values are taken in column order, so the CSV record must hold Simulationstyp,
            // IDRechenlauf, Generation, Zyklus, Zielgroesse, ID, WertAktuell and
            // RestriktionEingehaltenAktuell in that sequence.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.Generation = csv.ReadInt32();
            row.Zyklus = csv.ReadInt32();
            row.Zielgroesse = csv.ReadBoolean();
            row.ID = csv.ReadInt32();
            row.WertAktuell = csv.ReadSingle();
            row.RestriktionEingehaltenAktuell = csv.ReadBoolean();

            dsKosimProcess.RestriktionProzess.AddRestriktionProzessRow(row);
        }
        #endregion

        #region WRITE CSV
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        #endregion

        #region READ BIN
        /// <summary>
        /// BIN-Values lesen
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, Int32 rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.RestriktionProzessRow row = dsKosimProcess.RestriktionProzess.NewRestriktionProzessRow();
            RowInit(ref row);

            // Type and run number come from the caller. Only in optimisation mode does the stream
            // carry its own run ID, and that value then replaces rechenlaufnr.
            row.Simulationstyp = (Int32)simtype;
            row.IDRechenlauf = rechenlaufnr;
            if ( simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
            {
                row.IDRechenlauf = bin.ReadInt32();
            }
            row.Generation = bin.ReadInt32();
            row.Zyklus = bin.ReadInt32();
            row.Zielgroesse = bin.ReadBoolean();
            row.ID = bin.ReadInt32();
            row.WertAktuell = bin.ReadSingle();
            row.RestriktionEingehaltenAktuell = bin.ReadBoolean();

            dsKosimProcess.RestriktionProzess.AddRestriktionProzessRow(row);
        }
        #endregion

        #region WRITE BIN
        /// <summary>
        /// BIN-Values schreiben
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int simtypeint = 0;

            string sortfilter = "";

            string sortfilter2Value = "ID";

            // For KOSIM_OPTIMIERUNG, rl 0 becomes run 1, giving "... AND (IDRechenlauf = '1')". A
            // nonzero rl selects a generation instead, so rl 3 gives "... AND (Generation = '2')".
            // Every other type filters on IDRechenlauf equal to rl.
            sortfilter = "Simulationstyp = '" + ((int)simtype).ToString() + "'";
            if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
            {
                if ( rl == 0 )
                {
                    rl = rl + 1;
                    sortfilter = sortfilter + " AND (IDRechenlauf = '" + rl.ToString() + "')";
                }
                else
                {
                    Int32 Generation = rl - 1;
                    sortfilter = sortfilter + " AND (Generation = '" + Generation.ToString() + "')";
                }
            }
            else
            {
                sortfilter = sortfilter + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            }

            // DataTable.Select applies the filter and sorts the matches by ID ascending, so
            // records are written in ID order.
            foreach (KosimProcess.RestriktionProzessRow dwRow in (KosimProcess.RestriktionProzessRow[])dsKosimProcess.RestriktionProzess.Select(sortfilter, sortfilter2Value))
            {
                // The start and end positions are overwritten for each record, so after the loop
                // they describe only the last one written.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Each record starts with the constant 3202, followed by simtypeint, which stays 0
                // in this method.
                bin.Write(3202);
                bin.Write(simtypeint);
                // The run ID is present only in optimisation mode, matching the conditional read
                // in ReadBin.
                if (simtype == Simulationstyp.KOSIM_OPTIMIERUNG)
                {
                    bin.Write(dwRow.IDRechenlauf);
                }
                bin.Write(dwRow.Generation);
                bin.Write(dwRow.Zyklus);
                bin.Write(dwRow.Zielgroesse);
                bin.Write(dwRow.ID);
                bin.Write(dwRow.WertAktuell);
                bin.Write(dwRow.RestriktionEingehaltenAktuell);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
