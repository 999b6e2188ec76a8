/*
 * Moves yearly mean dry matter content values of one plant between a CSV section, the KosimProcess
 * table and a binary stream. Read adds one row per call from the line after the header, with a
 * year in front of the four values. WriteBin writes only the rows of the requested year whose
 * Simulationstyp is 2, one record each. ReadBin reads one such record back, with Jahr between Name
 * and TSc. The field order must stay the same in both binary methods.
 */
using System;
using Evdania.IO;
using evdania.Gesim.Core;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Reads annual mean dry matter content of excess sludge in case of common sludge treatment (mechanical-biological WWTPs) 
    /// </summary>
    public class KAProzessMitlTsGehaltBBJahr
    {
        /// <summary>
        /// RowInit required when a field can be empty (Optional)
        /// </summary>
        /// <param name="row">Empty KosimProcess.KAProzessMitlTsGehaltBBJahrRow</param>
        static void RowInit(KosimProcess.KAProzessMitlTsGehaltBBJahrRow row)
        {
            // Jahr starts at 0 along with the values, so every column holds a value before input
            // is read.
            row.Jahr = 0;
            row.Name = string.Empty;
            row.TSc = 0.0;
            row.TSn = 0.0;
            row.TSp = 0.0;
            row.TSges = 0.0;
        }
        /// <summary>
        /// Read Results in CSV file
        /// </summary>
        /// <param name="csv">The CSV header</param>
        /// <param name="dsKosimProcess">Process Dataset</param>
        /// <param name="manager">Process-Manager</param>
        /// <param name="name">Name of WWTP</param>
        public static void Read(CSVReader csv, KosimProcess dsKosimProcess, ProcessManager manager, string name)
        {
            var row = dsKosimProcess.KAProzessMitlTsGehaltBBJahr.NewKAProzessMitlTsGehaltBBJahrRow();
            RowInit(row);

            // Reads the data line; if it is a header, the section is empty and no row is added.
            csv.NextLine();
            if (Const.IsHeader(csv.CurrentLine))
                return;

            row.IDRechenlauf = 1;
            row.Simulationstyp = (int)Simulationstyp.KOSIM;
            // ID is the row count before the add: with two rows already present, the new row gets
            // ID 2; rows of other plants are counted too.
            row.ID = dsKosimProcess.KAProzessMitlTsGehaltBBJahr.Rows.Count;
            row.Name = name;
            row.Jahr = csv.ReadInt32();
            row.TSc = csv.ReadDouble();
            row.TSn = csv.ReadDouble();
            row.TSp = csv.ReadDouble();
            row.TSges = csv.ReadDouble();

            dsKosimProcess.KAProzessMitlTsGehaltBBJahr.AddKAProzessMitlTsGehaltBBJahrRow(row);
        }


        public static void WriteBin(BINWriter bin, KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int Jahr)
        {
            foreach (KosimProcess.KAProzessMitlTsGehaltBBJahrRow row in dsKosimProcess.KAProzessMitlTsGehaltBBJahr.Rows)
            {
                // Selects the rows written for one year; with Jahr 2020, rows of other years or of
                // another Simulationstyp produce no record.
                if (row.Simulationstyp == 2 && row.Jahr == Jahr)
                {
                    BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                    // Type code and zero come first; ReadBin starts at the ID, so its caller reads
                    // both beforehand.
                    bin.Write(3123);
                    bin.Write(0);
                    bin.Write(row.ID);
                    bin.Write(row.Name);
                    bin.Write(row.Jahr);
                    bin.Write(row.TSc);
                    bin.Write(row.TSn);
                    bin.Write(row.TSp);
                    bin.Write(row.TSges);

                    BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
                }
            }
        }

        public static void ReadBin(System.IO.BinaryReader bin, KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            var row = dsKosimProcess.KAProzessMitlTsGehaltBBJahr.NewKAProzessMitlTsGehaltBBJahrRow();
            RowInit(row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Name = bin.ReadString();
            // Jahr sits between Name and TSc, matching WriteBin; reading it elsewhere would
            // misplace all the values after it.
            row.Jahr = bin.ReadInt32();
            row.TSc = bin.ReadDouble();
            row.TSn = bin.ReadDouble();
            row.TSp = bin.ReadDouble();
            row.TSges = bin.ReadDouble();

            dsKosimProcess.KAProzessMitlTsGehaltBBJahr.AddKAProzessMitlTsGehaltBBJahrRow(row);
        }


    }
}
