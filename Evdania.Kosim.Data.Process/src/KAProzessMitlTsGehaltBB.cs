/*
 * Handles the mean dry matter content values TSc, TSn, TSp and TSges of one plant in three forms:
 * a CSV result section, rows of the KosimProcess table and binary result records. Read takes the
 * one line after the section header and adds it as a row, or adds nothing if that line is already
 * a header. WriteBin emits every row in table order as a record, ReadBin turns one record back
 * into a row, and GetRows selects a plant's rows by name. Both binary methods must keep the same
 * field order.
 */
using Evdania.IO;
using evdania.Gesim.Core;
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Reads results for mean dry matter content of excess sludge in case of common sludge treatment (mechanical-biological WWTPs) 
    /// </summary>
    public class KAProzessMitlTsGehaltBB
    {
        /// <summary>
        /// RowInit required when a field can be empty (Optional)
        /// </summary>
        /// <param name="row">Empty KosimProcess.KAProzessMitlTsGehaltBBRow</param>
        static void RowInit(KosimProcess.KAProzessMitlTsGehaltBBRow row)
        {
            // Name starts as an empty string rather than unset; Read and ReadBin both overwrite it
            // when a row is actually added.
            row.Name = string.Empty;
            row.TSc = 0.0;
            row.TSn = 0.0;
            row.TSp = 0.0;
            row.TSges = 0.0;
        }
        /// <summary>
        /// Read Results in CSV file
        /// </summary>
        /// <param name="csv">CSV file to read</param>
        /// <param name="dsKosimProcess">Result dataset</param>
        /// <param name="manager">Process manager</param>
        /// <param name="name">Name of WWTP</param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            var row = dsKosimProcess.KAProzessMitlTsGehaltBB.NewKAProzessMitlTsGehaltBBRow();
            RowInit(row);
            // The row exists before the line is read; if the line turns out to be a header, it is
            // never added and is discarded.
            csv.NextLine();
            row.IDRechenlauf = 1;
            row.Simulationstyp = (int)Simulationstyp.KOSIM;

            if (Const.IsHeader(csv.CurrentLine))
                return;

            // ID is always 1 for CSV rows, so two plants read this way share ID 1 and differ only
            // by Name.
            row.ID = 1;
            row.Name = name;
            row.TSc = csv.ReadDouble();
            row.TSn = csv.ReadDouble();
            row.TSp = csv.ReadDouble();
            row.TSges = csv.ReadDouble();

            dsKosimProcess.KAProzessMitlTsGehaltBB.AddKAProzessMitlTsGehaltBBRow(row);
        }

        #region Binaer

        public static void WriteBin(ref BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            foreach (KosimProcess.KAProzessMitlTsGehaltBBRow row in dsKosimProcess.KAProzessMitlTsGehaltBB.Rows)
            {
                // These shared static positions are overwritten for each record, so afterwards
                // they describe the last one only.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // ReadBin does not read this type code or the zero after it; they must be consumed
                // before it is called.
                bin.Write(3123);
                bin.Write(0);
                bin.Write(row.ID);
                bin.Write(row.Name);
                bin.Write(row.TSc);
                bin.Write(row.TSn);
                bin.Write(row.TSp);
                bin.Write(row.TSges);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }


        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessMitlTsGehaltBB.NewKAProzessMitlTsGehaltBBRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // Reads ID, Name and the four values in exactly the order WriteBin wrote them; a
            // mismatch would shift every later field.
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            row.TSc = bin.ReadDouble();
            row.TSn = bin.ReadDouble();
            row.TSp = bin.ReadDouble();
            row.TSges = bin.ReadDouble();

            dsKosimProcess.KAProzessMitlTsGehaltBB.AddKAProzessMitlTsGehaltBBRow(row);

        }

        #endregion

        #region Methoden

        public static List<KosimProcess.KAProzessMitlTsGehaltBBRow> GetRows(KosimProcess dsKosimProcess, string nameKA)
        {
            var result = new List<KosimProcess.KAProzessMitlTsGehaltBBRow>();

            var rows = dsKosimProcess.KAProzessMitlTsGehaltBB.Rows;

            foreach (KosimProcess.KAProzessMitlTsGehaltBBRow row in rows)
            {
                // Case-sensitive exact match; an unknown name returns an empty list.
                if (row.Name == nameKA)
                    result.Add(row);
            }
            return result;
        }
        #endregion

    }
}
