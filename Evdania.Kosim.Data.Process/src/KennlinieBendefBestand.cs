/*
 * Reads and writes curves, each a KennlinieBendefBestand row with its X/Y points in
 * KennlinieElementBendefBestand. Read and ReadBin add the curve row first, then call ReadElement
 * or ReadBinElement. These read a point count followed by that many X/Y pairs and link each point
 * to the curve by IDKennlinie, run and simulation type. WriteBin writes only the curves of one
 * simulation type and run, each as a record tagged 1045 with its points inside, in the layout
 * ReadBin reads back. Point rows never take IDs from the input.
 */
using System;
using System.IO;
using System.Diagnostics;
using evdania.Gesim.Core;

using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
    public class KennlinieBendefBestand : KosimObjekt
    {
        /// <summary>
        /// initialisation of a row value of a database table
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(ref KosimProcess.KennlinieBendefBestandRow row)
        {
            // Sets zero and empty defaults for every column before the caller fills the row.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDAbfluss = 0;
            row.Abfluss = "";
            row.Benutzerdefiniert = false;
            row.TypKennlinie = 0;
            row.TypKennlinieAsString = "";
        }

        /// <summary>
        /// initialisation of a row value of a database table
        /// </summary>
        /// <param name="row"></param>
        private static void RowInitElement(ref KosimProcess.KennlinieElementBendefBestandRow row)
        {
            // Called once per point, so reading n points draws n IDs from
            // ProcessManager.GetFreeID.
            row.ID = ProcessManager.GetFreeID();
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.IDKennlinie = 0;

            row.X = 0.0f;
            row.Y = 0.0f;
        }


        #region Einlesen für Verbundoptimierung -------------------------------------------------------------------------------------

        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.KennlinieBendefBestandRow row = dsKosimProcess.KennlinieBendefBestand.NewKennlinieBendefBestandRow();

            RowInit(ref row);

            // CSV field order: simulation type, run, ID, IDAbfluss, the Benutzerdefiniert flag,
            // curve type, then the point block read by ReadElement.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.IDAbfluss = csv.ReadInt32();
            // Abfluss is not in the input; it is looked up by IDAbfluss through
            // KosimSystem.GetBezeichnung.
            row.Abfluss = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDAbfluss);
            row.Benutzerdefiniert = csv.ReadBoolean();
            row.TypKennlinie = csv.ReadInt32();
            // Enum.GetName returns null when TypKennlinie is not a defined KennlinienartKind
            // value.
            row.TypKennlinieAsString = Enum.GetName(typeof(KennlinienartKind), row.TypKennlinie);

            // The curve row is added before its points are read, so it is already in the table
            // when they reference its ID.
            dsKosimProcess.KennlinieBendefBestand.AddKennlinieBendefBestandRow(row);

            // read children
            ReadElement(ref csv, ref dsKosimProcess, ref manager, row.ID, row.IDRechenlauf, row.Simulationstyp);
        }

        public static void ReadElement(
            ref CSVReader csv, 
            ref KosimProcess dsKosimProcess, 
            ref ProcessManager manager,
            int idKL,
            int idRechenlauf,
            int simtyp
            )
        {
            // Anzahl an Elementen zu einer Kennlinie
            int nEle = csv.ReadInt32();

            // Runs nEle times, and a count of 0 or less adds no points. Example: a count of 2
            // followed by the values 0, 1, 5, 3 gives the points (0,1) and (5,3).
            for(int i = 1; i <= nEle; ++i)
            {
                KosimProcess.KennlinieElementBendefBestandRow row = dsKosimProcess.KennlinieElementBendefBestand.NewKennlinieElementBendefBestandRow();

                RowInitElement(ref row);

                row.Simulationstyp = simtyp;
                row.IDRechenlauf = idRechenlauf;
                row.IDKennlinie = idKL;
                row.X = csv.ReadSingle();
                row.Y = csv.ReadSingle();

                dsKosimProcess.KennlinieElementBendefBestand.AddKennlinieElementBendefBestandRow(row);
            }
        }

        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeader(ref CSVWriter csv)
        {
        }

        #endregion ---------------------------------------------------------------------------------------------------------------


        #region Einlesen für SG ------------------------------------------------------------------------------------------

        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }

        #endregion --------------------------------------------------------------------------------------------------------


        #region bin einlesen / schreiben ----------------------------------------------------------------------------

        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.KennlinieBendefBestandRow row = dsKosimProcess.KennlinieBendefBestand.NewKennlinieBendefBestandRow();

            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // Simulation type and run come from the arguments. The record starts at ID, so the
            // caller must already have read row type 1045 and the count int.
            row.ID = bin.ReadInt32();
            row.IDAbfluss = bin.ReadInt32();
            row.Abfluss = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDAbfluss);
            row.Benutzerdefiniert = bin.ReadBoolean();
            row.TypKennlinie = bin.ReadInt32();
            row.TypKennlinieAsString = Enum.GetName(typeof(KennlinienartKind), row.TypKennlinie);

            dsKosimProcess.KennlinieBendefBestand.AddKennlinieBendefBestandRow(row);

            // einlesen der Elementen-Tabelle
            ReadBinElement(ref bin, ref dsKosimProcess, rechenlaufnr, row.ID, simtype);
        }

        public static void ReadBinElement(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, int idKL, Simulationstyp simtype)
        {
            // einlesen Anzahl von Elementen zu einer Kennlinie
            int nElements = bin.ReadInt32();

            // Each point is two ReadSingle values, X then Y, in the order WriteBinElement writes
            // them.
            for (int i = 0; i < nElements; i++)
            {
                KosimProcess.KennlinieElementBendefBestandRow row = dsKosimProcess.KennlinieElementBendefBestand.NewKennlinieElementBendefBestandRow();

                RowInitElement(ref row);

                row.Simulationstyp = (int)simtype;
                row.IDRechenlauf = rechenlaufnr;
                row.IDKennlinie = idKL;
                row.X = bin.ReadSingle();
                row.Y = bin.ReadSingle();

                dsKosimProcess.KennlinieElementBendefBestand.AddKennlinieElementBendefBestandRow(row);
            }
        }

        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int rowtyp1045 = 0;
            // Daten aus der Datentabelle Kennlinie in die bin-Datei schreiben
            // hier Verwendung der DataView (gesondert ausgeben, nicht über die Relation)
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // Filter example: simtype 2 and rl 1 give (Simulationstyp = '2') AND (IDRechenlauf =
            // '1'); the quoted numbers are converted to the integer column types when compared.
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";

            string sortOrder = "ID";

            // CurrentRows leaves out deleted rows, and sorting by ID writes the curves in
            // ascending ID order.
            foreach (System.Data.DataRowView drv in new System.Data.DataView(dsKosimProcess.KennlinieBendefBestand, filter, sortOrder, System.Data.DataViewRowState.CurrentRows))
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Row type 1045 is followed by rowtyp1045, which stays 0; ReadBin starts after
                // these two ints.
                bin.Write(1045);
                bin.Write(rowtyp1045);

                bin.Write((int)drv["ID"]);
                bin.Write((int)drv["IDAbfluss"]);
                bin.Write((bool)drv["Benutzerdefiniert"]);
                bin.Write((int)drv["TypKennlinie"]);

                // einschreiben der Kennlinien-Elemente in die bin-Datei
                WriteBinElement(ref bin, ref dsKosimProcess, rl, simtype, (int)drv["ID"]);

                // Taken after WriteBinElement, so the record's end includes its point block.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        public static void WriteBinElement(ref BINWriter bin, ref KosimProcess dsKosimProcess, int rl, Simulationstyp simtype, int idKL)
        {
            // Datensätze filtern nach Simulationstyp, Rechenlauf sowie der ID
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (IDKennlinie = '" + idKL.ToString() + "')";

            string sortOrder = "IDKennlinie";

            // Only the points with this curve ID, run and simulation type are selected, and Select
            // leaves out deleted rows.
            System.Data.DataRow[] drRows = dsKosimProcess.KennlinieElementBendefBestand.Select(filter, sortOrder);

            // Anzahl ist die Anzahl der Elemente zur Kennlinie
            if (((drRows == null) == false) && (drRows.Length > 0))
                bin.Write(drRows.Length);
            else
                bin.Write(0);

            // The count precedes the pairs so ReadBinElement knows how many to read. Example:
            // three points write 3, then six floats with X and Y alternating.
            foreach (KosimProcess.KennlinieElementBendefBestandRow drv in drRows)
            {
                bin.Write(drv.X);
                bin.Write(drv.Y);
            }
        }

        #endregion
    }
}
