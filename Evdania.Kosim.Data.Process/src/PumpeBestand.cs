/*
 * Stores pump inventory records in the PumpeBestand table. Read takes them from the CSV result
 * file, ReadBin from a binary stream, Write lists them through ProcessWriter and WriteBin writes
 * them as binary records. Both readers take only the numeric and flag fields from the stream. They
 * derive the order, the name, the description, the target name and the controller name through
 * KosimSystem lookups by ID, and the pump type text through the TypPumpeKind enum. WriteBin writes
 * only the stream fields, and from ID onward they follow the order that ReadBin reads.
 */
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Process
{
    public class PumpeBestand : KosimObjekt
    {
        // Constructors (1) 

        public PumpeBestand()
        {
        }

        // Public Methods (1) 

        private static void RowInit(ref KosimProcess.PumpeBestandRow row)
        {
            // Defaults for a new row. Both readers overwrite every field, and Order starts at -1
            // until KosimSystem.GetOrder sets it.
            row.Simulationstyp = 0; // 0 - Langzeit, 1 - Regenwettter, 2 - Trockenwetter
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Order = -1;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.Ziel = "";
            row.TypPumpe = 0;
            row.TypPumpeAsString = "";
            row.VolumenPumpensumpf = 0;
            row.AnfangsvolumenPumpensumpf = 0;
            row.SohlhoehePumpensumpf = 0;
            row.IDGesteuertDurch = 0;
            row.GesteuertDurchBezeichnung = "";
            row.AnzahlSchaltstufen = 0;
            row.GesteuertDurch = false;
            row.GKKRechts = 0;
            row.GKKHoch = 0;
            row.mNN = 0;
        }

        /// <summary>
        /// Einlesen der Pumpen-Bestandsdaten aus der ASCII Ergebnisdatei
        /// </summary>
        /// <param name="manager"></param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.PumpeBestandRow row;
            row = dsKosimProcess.PumpeBestand.NewPumpeBestandRow();
            RowInit(ref row);

            // The stream fields come in this order: type, run, ID, target ID, pump type, three
            // sump values, controller ID, switch stage count, flag, two coordinates and height.
            // The KosimSystem lookups in between read nothing from the CSV.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The order is looked up by ID rather than read from the file.
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.IDZiel = csv.ReadInt32();
            // Resolves the target's name from IDZiel. The same lookup resolves the controller name
            // from IDGesteuertDurch below.
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.TypPumpe = csv.ReadInt32();
            // Yields an empty string when TypPumpe is not a defined TypPumpeKind value.
            row.TypPumpeAsString = Enum.GetName(typeof(TypPumpeKind), row.TypPumpe) ?? "";
            row.VolumenPumpensumpf = csv.ReadSingle();
            row.AnfangsvolumenPumpensumpf = csv.ReadSingle();
            row.SohlhoehePumpensumpf = csv.ReadSingle();
            row.IDGesteuertDurch = csv.ReadInt32();
            row.GesteuertDurchBezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGesteuertDurch);
            row.AnzahlSchaltstufen = csv.ReadInt32();
            row.GesteuertDurch = csv.ReadBoolean();
            row.GKKRechts = csv.ReadSingle();
            row.GKKHoch = csv.ReadSingle();
            row.mNN = csv.ReadSingle();

            dsKosimProcess.PumpeBestand.AddPumpeBestandRow(row);
        }

        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Selects all runs of one simulation type, sorted by IDRechenlauf, so rows of
            // different runs appear in one list grouped by run.
            string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string order = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.PumpeBestand.Select(select, order, DataViewRowState.CurrentRows);

            // The header is written only before the first row, so an empty selection writes
            // nothing at all, not even a header.
            bool withHeader = true;
            foreach (KosimProcess.PumpeBestandRow row in rows)
            {
                if (withHeader)
                {
                    WriteHeader(ref pw);
                    withHeader = false;
                }
                // The first cell is the localized record label, which fills the "Pumpe_Typ"
                // column. Each row has 20 cells, the same count as WriteHeader.
                pw.Write(ProcessManager.rmStr.GetString("Pumpe_Bestand"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Beschreibung);
                pw.Write(row.IDZiel);
                pw.Write(row.Ziel);
                pw.Write(row.TypPumpe);
                pw.Write(row.TypPumpeAsString);
                // Float fields go through ProcessWriter.Write(float), which rounds them to three
                // decimals.
                pw.Write(row.VolumenPumpensumpf);
                pw.Write(row.AnfangsvolumenPumpensumpf);
                pw.Write(row.SohlhoehePumpensumpf);
                pw.Write(row.IDGesteuertDurch);
                pw.Write(row.GesteuertDurchBezeichnung);
                pw.Write(row.AnzahlSchaltstufen);
                pw.Write(row.GesteuertDurch);
                pw.Write(row.GKKRechts);
                pw.Write(row.GKKHoch);
                pw.Write(row.mNN);
                pw.NextLine();
            }
        }
        /// <summary>
        /// Writes 20 localized column titles from ProcessManager.rmStr in the same order as the row
        /// cells in Write. A change to one list needs the same change in the other.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_ID"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_IDZiel"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_Ziel"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_TypPumpe"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_TypPumpeAsString"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_VolumenPumpensumpf"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_AnfangsvolumenPumpensumpf"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_SohlhoehePumpensumpf"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_IDGesteuertDurch"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_GesteuertDurchBezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_AnzahlSchaltstufen"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_GesteuertDurch"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_GKKRechts"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_GKKHoch"));
            pw.Write(ProcessManager.rmStr.GetString("Pumpe_mNN"));
            pw.NextLine();
        }

        /// <summary>
        /// The caller supplies the run number and the simulation type. The stream is expected to
        /// start at the pump ID.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.PumpeBestandRow row;
            row = dsKosimProcess.PumpeBestand.NewPumpeBestandRow();

            RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // Same field order and lookups as Read, minus the first two integers.
            row.ID = bin.ReadInt32();
            row.Order = KosimSystem.GetOrder(row.ID);
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.IDZiel = bin.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.TypPumpe = bin.ReadInt32();
            row.TypPumpeAsString = Enum.GetName(typeof(TypPumpeKind), row.TypPumpe) ?? "";
            row.VolumenPumpensumpf = bin.ReadSingle();
            row.AnfangsvolumenPumpensumpf = bin.ReadSingle();
            row.SohlhoehePumpensumpf = bin.ReadSingle();
            row.IDGesteuertDurch = bin.ReadInt32();
            row.GesteuertDurchBezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDGesteuertDurch);
            row.AnzahlSchaltstufen = bin.ReadInt32();
            row.GesteuertDurch = bin.ReadBoolean();
            row.GKKRechts = bin.ReadSingle();
            row.GKKHoch = bin.ReadSingle();
            row.mNN = bin.ReadSingle();

            dsKosimProcess.PumpeBestand.AddPumpeBestandRow(row);
        }

        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // rlnr is never changed, so every record carries 0 after the 3036 constant.
            int rlnr = 0;
            string filter;
            string filterSort;
            // Filters by simulation type and run, and sorts by ID, so records come out in
            // ascending pump ID.
            filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            filterSort = "ID";

            DataView view = new DataView(dsKosimProcess.PumpeBestand, filter, filterSort, DataViewRowState.CurrentRows);

            foreach (DataRowView drv in view)
            {
                // Stores the record's start and end positions in BINManager. After the loop they
                // hold the last record's positions.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Writes the constant 3036 ahead of each pump record.
                bin.Write(3036);
                bin.Write(rlnr);
                // These casts unbox the column values, so they need the columns to hold exactly
                // int, float and bool. Any other stored type throws InvalidCastException.
                bin.Write((int)drv["ID"]);
                bin.Write((int)drv["IDZiel"]);
                bin.Write((int)drv["TypPumpe"]);
                bin.Write((float)drv["VolumenPumpensumpf"]);
                bin.Write((float)drv["AnfangsvolumenPumpensumpf"]);
                bin.Write((float)drv["SohlhoehePumpensumpf"]);
                bin.Write((int)drv["IDGesteuertDurch"]);
                bin.Write((int)drv["AnzahlSchaltstufen"]);
                bin.Write((bool)drv["GesteuertDurch"]);
                bin.Write((float)drv["GKKRechts"]);
                bin.Write((float)drv["GKKHoch"]);
                bin.Write((float)drv["mNN"]);

                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Uses the same filter as WriteBin, so it returns how many records WriteBin writes for
        /// that simulation type and run. For example, three pumps in run 2 give 3.
        /// </summary>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            DataView view = new DataView(dsKosimProcess.PumpeBestand, filter, null, DataViewRowState.CurrentRows);
            return view.Count;
        }
    }
}
