/*
 * Stores yearly pump process data in two tables. PumpeProzessJahr has one row per pump and year
 * with VQzu, VQab, VolFehler and Betriebsstunden. PumpeProzessSGJahr has one row per Stoffgroesse
 * with SFzu, SFab and SFFehler, keyed by simulation type, run, ID and year. In the CSV file the
 * main values and the Stoffgroesse values come as separate records, read by Read and ReadSG. In
 * the binary stream ReadBin reads the main values and then calls ReadBinSG with a count supplied
 * by the caller. Write and WriteBin put each main row and its Stoffgroesse values into one line or
 * record. Stoffgroesse IDs and names are resolved through Stoffgroessen by 1-based position.
 */
using Evdania.IO;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Process
{
    public class PumpeProzessJahr : KosimObjekt
    {
        // Constructors (1) 

        public PumpeProzessJahr()
        {
        }

        // Public Methods (1) 

        private static void RowInit(ref KosimProcess.PumpeProzessJahrRow row)
        {
            // Defaults for a main row. Read and ReadBin overwrite every field.
            row.Simulationstyp = 0; // 0 - Langzeit, 1 - Regenwettter, 2 - Trockenwetter
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.VQzu = 0;
            row.VQab = 0;
            row.VolFehler = 0;
            row.Betriebsstunden = 0;
        }

        /// <summary>
        /// Defaults for a Stoffgroesse row. ReadSG and ReadBinSG overwrite every field.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.PumpeProzessSGJahrRow row)
        {
            row.Simulationstyp = 0; // 0 - Langzeit, 1 - Regenwettter, 2 - Trockenwetter
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0;
            row.SFab = 0;
            row.SFFehler = 0;
        }

        /// <summary>
        /// Einlesen der Jahres-Prozessdaten der Pumpen aus der ASCII Ergebnisdatei
        /// </summary>
        /// <param name="manager"></param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.PumpeProzessJahrRow row;
            row = dsKosimProcess.PumpeProzessJahr.NewPumpeProzessJahrRow();
            RowInit(ref row);

            // The stream order is type, run, ID, year, then four singles. The Bezeichnung lookup
            // consumes nothing.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.VQab = csv.ReadSingle();
            row.VolFehler = csv.ReadSingle();
            row.Betriebsstunden = csv.ReadSingle();
            dsKosimProcess.PumpeProzessJahr.AddPumpeProzessJahrRow(row);
        }

        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // One CSV record gives type, run, ID, year and a count, then one SFzu/SFab/SFFehler
            // triple per Stoffgroesse. For example, a count of 3 reads five integers and nine
            // singles and adds three rows.
            int iSimtype = csv.ReadInt32();
            int iIDRechenlauf = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int iJahr = csv.ReadInt32();
            int iAnzahlSG = csv.ReadInt32();

            // iSG is a 1-based position that Stoffgroessen.GetID maps to an ID for the simulation
            // type. A count of 0 or less adds no rows.
            for (int iSG = 1; iSG <= iAnzahlSG; iSG++)
            {
                KosimProcess.PumpeProzessSGJahrRow row;
                row = dsKosimProcess.PumpeProzessSGJahr.NewPumpeProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtype;
                row.IDRechenlauf = iIDRechenlauf;
                row.ID = iID;
                row.Jahr = iJahr;

                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtype);
                // The name is looked up by the resolved ID, not by the position.
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.SFFehler = csv.ReadSingle();
                dsKosimProcess.PumpeProzessSGJahr.AddPumpeProzessSGJahrRow(row);
            }
        }

        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects every run of the simulation type, ordered by IDRechenlauf.
            string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string order = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.PumpeProzessJahr.Select(select, order, DataViewRowState.CurrentRows);

            bool withHeader = true;
            foreach (KosimProcess.PumpeProzessJahrRow row in rows)
            {
                if (withHeader)
                {
                    // The header's number of Stoffgroesse blocks comes from
                    // Stoffgroessen.GetAnzahl at the first row. Columns line up only when each
                    // main row has exactly that many matching Stoffgroesse rows.
                    int iAnzSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iAnzSG);
                    withHeader = false;
                }
                // A localized record label fills the "PumpeJahr_Typ" column. Ten fixed cells
                // follow before the Stoffgroesse blocks.
                pw.Write(ProcessManager.rmStr.GetString("Pumpe_Jahr"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQzu);
                pw.Write(row.VQab);
                pw.Write(row.VolFehler);
                pw.Write(row.Betriebsstunden);

                // Appends this pump and year's Stoffgroesse cells to the same line before NextLine
                // closes it.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);

                pw.NextLine();
            }
        }
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_VolFehler"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_Betriebsstunden"));

            // Adds seven titles per Stoffgroesse. For example, 2 Stoffgroessen give 10 + 14 = 24
            // header columns.
            for (int iSG = 0; iSG < sgAnzahl; iSG++)
            {
                WriteHeaderSG(ref pw);
            }

            pw.NextLine();
        }

        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // Matches on run, ID, year and simulation type, so only this main row's Stoffgroesse
            // values are written.
            string select = "(IDRechenlauf = '" + rl.ToString() + "')";
            select += " AND (ID = '" + id.ToString() + "')";
            select += " AND (Jahr = '" + jahr.ToString() + "')";
            select += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";

            string order = "ID";
            DataRow[] rows = dsKosimProcess.PumpeProzessSGJahr.Select(select, order, DataViewRowState.CurrentRows);

            foreach (KosimProcess.PumpeProzessSGJahrRow row in rows)
            {
                // Each block repeats ID and Jahr and adds the seven cells that WriteHeaderSG
                // titles.
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.SFab);
                pw.Write(row.SFFehler);
            }
        }

        /// <summary>
        /// Seven titles in the same order as the cells written by WriteSG.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("PumpeJahr_SFFehler"));
        }

        /// <summary>
        /// The run number and the simulation type come from the caller. anzahlSG gives how many
        /// float triples follow the main values in the stream.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.PumpeProzessJahrRow row;
            row = dsKosimProcess.PumpeProzessJahr.NewPumpeProzessJahrRow();

            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = bin.ReadSingle();
            row.VQab = bin.ReadSingle();
            row.VolFehler = bin.ReadSingle();
            row.Betriebsstunden = bin.ReadSingle();

            dsKosimProcess.PumpeProzessJahr.AddPumpeProzessJahrRow(row);

            // Must run after the main fields, because the Stoffgroesse triples follow them
            // directly in the stream.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            // Same per-position lookup as ReadSG, but the floats come from the binary stream.
            for (int iSG = 1; iSG <= anzahlSG; iSG++)
            {
                KosimProcess.PumpeProzessSGJahrRow row;
                row = dsKosimProcess.PumpeProzessSGJahr.NewPumpeProzessSGJahrRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;

                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, iSG, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.SFab = bin.ReadSingle();
                row.SFFehler = bin.ReadSingle();
                dsKosimProcess.PumpeProzessSGJahr.AddPumpeProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Filters by simulation type, run and year, and sorts by pump ID, so one call writes one
        /// year of one run.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            int rlnr = 0;
            string filter;
            string filterSort;
            filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            filterSort = "ID";

            DataView view = new DataView(dsKosimProcess.PumpeProzessJahr, filter, filterSort, DataViewRowState.CurrentRows);

            foreach (DataRowView drv in view)
            {
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Writes the constant 3036 and rlnr (always 0) ahead of each record.
                bin.Write(3036);
                bin.Write(rlnr);
                bin.Write((int)drv["ID"]);
                bin.Write((int)drv["Jahr"]);
                bin.Write((float)drv["VQzu"]);
                bin.Write((float)drv["VQab"]);
                bin.Write((float)drv["VolFehler"]);
                bin.Write((float)drv["Betriebsstunden"]);
                // The Stoffgroesse floats go into the same record before EndeDatensatz is set. No
                // count is written, so a reader needs the number of Stoffgroessen from elsewhere,
                // as ReadBin takes anzahlSG.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], jahr, simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            string filter;
            string filterSort;
            filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Jahr = '" + jahr.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filterSort = "ID";

            DataView view = new DataView(dsKosimProcess.PumpeProzessSGJahr, filter, filterSort, DataViewRowState.CurrentRows);

            foreach (DataRowView drv in view)
            {
                // Three floats per Stoffgroesse row, in the order ReadBinSG reads them: SFzu,
                // SFab, SFFehler.
                bin.Write((float)drv["SFzu"]);
                bin.Write((float)drv["SFab"]);
                bin.Write((float)drv["SFFehler"]);
            }
        }
    }
}
