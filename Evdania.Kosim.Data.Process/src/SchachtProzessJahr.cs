using System ;
using System.IO ;
using Evdania.IO ;
using System.Data ;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Datenklasse - beinhaltet Funktionen für das Schreiben, Einlesen und Berechnen
    /// der jahresgemittelten Schachtprozessdaten bzw. stoffgruppenabhängigen jahresgemittelten
    /// Prozessdaten.
    /// </summary>
    public class SchachtProzessJahr : KosimObjekt
    {
        /// <summary>
        /// Konstruktor der SchachtProzessJahr - Klasse
        /// </summary>
        public SchachtProzessJahr()
            : base()
        {
        }

        #region Init-Methoden

        /// <summary>
        /// Initialisieren einer Zeile in der Tabelle SchachtProzessJahr
        /// </summary>
        /// <param name="row">Zeile, die in SchachtProzessJahr eingefügt wird.</param>
        static private void RowInit(ref KosimProcess.SchachtProzessJahrRow row)
        {
            // ID and Jahr are zero here and are always overwritten by the reader before the row is
            // added.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.VQzu = 0.0f;
            row.VQab = 0.0f;
            row.VolFehler = 0.0f;
        }

        /// <summary>
        /// Initialisieren einer Zeile in der Tabelle SchachtProzessSGJahr
        /// </summary>
        /// <param name="row">Zeile, die in die Tabelle SchachtProzessSGJahr eingefügt wird.</param>
        static private void RowInitSG(ref KosimProcess.SchachtProzessSGJahrRow row)
        {
            // The substance fields start empty or zero. The readers fill them from the file and
            // from the substance lookup.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
            row.Crzu = 0.0f;
            row.SFab = 0.0f;
            row.Crab = 0.0f;
            row.SFFehler = 0.0f;
        }

        #endregion

        #region Read-Methoden

        /// <summary>
        /// Lese-Methode der ProzessDaten
        /// </summary>
        /// <param name="csv">Instanz des CSV-Readers, kompatibel zur Prozessdatei</param>
        /// <param name="dsKosimProcess">DataSet das alle ProzessDaten beinhaltet</param>
        /// <param name="manager">Instanz des ProzessManagers, der für alle Vorbereitungen 
        /// für das Einlesen der Prozessdaten zuständig ist.</param>
        static public void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess,
            ref ProcessManager manager)
        {
            // The fields are read in the order of the engine's text result record, which has no
            // name column; the process list Write emits (with the name) is not read back. Read
            // starts at the simulation type, so the label must already have been consumed when
            // this is called.
            KosimProcess.SchachtProzessJahrRow row = dsKosimProcess.SchachtProzessJahr.NewSchachtProzessJahrRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            // The name is taken from the system data for this ID, not from the file. It therefore
            // reflects the current system table.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = csv.ReadSingle();
            row.VQab = csv.ReadSingle();
            row.VolFehler = csv.ReadSingle();
            dsKosimProcess.SchachtProzessJahr.AddSchachtProzessJahrRow(row);
        }

        /// <summary>
        /// Stoffgruppenabhängige Leseroutine für die ProzessDaten
        /// </summary>
        /// <param name="csv">Instanz des CSV-Readers, kompatibel zur Prozessdatei</param>
        /// <param name="dsKosimProcess">DataSet das alle ProzessDaten beinhaltet</param>
        /// <param name="manager">Instanz des ProzessManagers, der für alle Vorbereitungen 
        /// für das Einlesen der Prozessdaten zuständig ist.</param>
        static public void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess,
            ref ProcessManager manager)
        {
            int iSimtyp = csv.ReadInt32();
            int iRL = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int iJahr = csv.ReadInt32();

            // The file carries its own substance count before the blocks. Each block then holds
            // five floats in the order SFzu, Crzu, SFab, Crab, SFFehler.
            int sgAnzahl = csv.ReadInt32();
            for (int i = 1; i <= sgAnzahl; i++)
            {
                KosimProcess.SchachtProzessSGJahrRow row = dsKosimProcess.SchachtProzessSGJahr.NewSchachtProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRL;
                row.ID = iID;
                row.Jahr = iJahr;
                // The file stores substances by position only. Position i is mapped to an ID
                // through the substance table of this simulation type, so the table order must
                // match the order in which the file was written.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Crzu = csv.ReadSingle();
                row.SFab = csv.ReadSingle();
                row.Crab = csv.ReadSingle();
                row.SFFehler = csv.ReadSingle();

                dsKosimProcess.SchachtProzessSGJahr.AddSchachtProzessSGJahrRow(row);
            }
        }

        #endregion

        #region Write-Methoden

        /// <summary>
        /// Schreib-Methode der ProzessDaten
        /// </summary>
        /// <param name="dsKosimProcess">DataSet das alle ProzessDaten beinhaltet</param>
        /// <param name="simtype">Simulationstyp der zu schreibender ProzessDaten</param>
        /// <param name="pw">ProcessWriter kompatibel zur Prozessdatei</param>
        static public void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // The rows are sorted by run, so the output lines are grouped by run.
            string where = "(Simulationstyp = '" + (int)simtype + "')";
            string order = "IDRechenlauf";
            DataRow[] foundRows = dsKosimProcess.SchachtProzessJahr.Select(where, order, DataViewRowState.CurrentRows);
            bool writeHeader = true;
            foreach (KosimProcess.SchachtProzessJahrRow row in foundRows)
            {
                // As in SchachtBilanz, the header is written only once and only if there are rows.
                if (writeHeader)
                {
                    //Anzahl der Stoffgrössen an WriteHeader übergeben
                    int iCountSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iCountSG);
                    writeHeader = false;
                }

                pw.Write(ProcessManager.rmStr.GetString("Schacht_Jahr"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                // The name column is written to the text file even though Read fills Bezeichnung
                // from the system data.
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQzu);
                pw.Write(row.VQab);
                pw.Write(row.VolFehler);

                // The substance blocks for the same ID, run and year are appended to this line.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);

                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreiben des Headers in die Prozessdatei
        /// </summary>
        /// <remarks>Schreiben des Headers (Spaltenüberschriften) für die stoffgruppenabhängigen Daten 
        /// der Schachtprozessdaten in die Prozessdatei des Berechnungslaufes. Die Anzahl der Wiederholungen der 
        /// Spaltenüberschriften richtet sich dabei nach der Anzahl der definierten Stoffgruppen im 
        /// Berechnungslauf.</remarks>
        /// <param name="pw">ProcessWriter-Instanz der für das Schreiben in die Prozessdatei kompatibel ist.</param>
        /// <param name="sgAnzahl">Anzahl der Stoffgruppen für welche nach die Stoffbilanz wiederholt 
        /// werden muss.</param>
        static private void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_VQab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_VolFehler"));

            // The header repeats the nine substance titles once per substance, matching the blocks
            // WriteSG appends to each line.
            for (int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);

            pw.NextLine();
        }

        /// <summary>
        /// Stoffgroessenabhängige Schreib-Methode für die SchachtProzessJahr
        /// </summary>
        /// <param name="dsKosimProcess">DataSet das alle Prozessergebnisse beinhaltet.</param>
        /// <param name="simtype">Simulationstyp der zu schreibenden Prozessdaten.</param>
        /// <param name="pw">ProcessWriter-Instanz der für das Schreiben der Prozessdaten
        /// kompatibel sein muss.</param>
        /// <param name="id">Index-ID</param>
        /// <param name="rl">Index-IDRechenlauf</param>
        /// <param name="jahr">Index-Jahr</param>
        static public void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            // The substance rows are matched on run, ID, year and simulation type, which together
            // identify one yearly manhole record.
            string where = "(IDRechenlauf = '" + rl + "')";
            where += " AND (ID = '" + id + "')";
            where += " AND (Jahr = '" + jahr + "')";
            where += " AND (Simulationstyp = '" + (int)simtype + "')";
            // All rows selected here share one ID, so sorting by ID leaves the order among
            // substances as it is in the table.
            string order = "ID";
            DataRow[] foundRows = dsKosimProcess.SchachtProzessSGJahr.Select(where, order, DataViewRowState.CurrentRows);
            // Each block repeats ID and year before the substance fields.
            foreach (KosimProcess.SchachtProzessSGJahrRow row in foundRows)
            {
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Crzu);
                pw.Write(row.SFab);
                pw.Write(row.Crab);
                pw.Write(row.SFFehler);
            }
        }

        /// <summary>
        /// Stoffgruppenabhängiger Header für den Schreib-Vorgang
        /// </summary>
        /// <param name="pw">ProcessWriter-Instanz der für das Schreiben der Daten in die Prozessdatei
        /// kompatibel sein muss.</param>
        static private void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Crzu"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_SFab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_Crab"));
            pw.Write(ProcessManager.rmStr.GetString("SchachtJahr_SFFehler"));
        }

        #endregion

        #region BINPrinter

        /// <summary>
        /// The stream must be positioned at the ID field of a record, after the marker and flag
        /// that WriteBin puts in front of it. Simulation type and run number are not stored in the
        /// record and come from the parameters.
        /// </summary>
        static public void ReadBin(ref BinaryReader bin,
            ref KosimProcess dsKosimProcess,
            int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.SchachtProzessJahrRow
                row = dsKosimProcess.SchachtProzessJahr.NewSchachtProzessJahrRow();
            RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQzu = bin.ReadSingle();
            row.VQab = bin.ReadSingle();
            row.VolFehler = bin.ReadSingle();
            dsKosimProcess.SchachtProzessJahr.AddSchachtProzessJahrRow(row);

            // The substance blocks follow the yearly volumes in the same record, so they have to
            // be read right after those volumes.
            ReadBinSG(ref bin, ref dsKosimProcess,
                anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        static public void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess,
            int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            // anzahlSG must equal the number of blocks written for this record. Otherwise every
            // later read is shifted and reads the wrong fields.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.SchachtProzessSGJahrRow row = dsKosimProcess.SchachtProzessSGJahr.NewSchachtProzessSGJahrRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
                // As in ReadSG, the position is mapped to a substance ID through the substance
                // table.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.Crzu = bin.ReadSingle();
                row.SFab = bin.ReadSingle();
                row.Crab = bin.ReadSingle();
                row.SFFehler = bin.ReadSingle();

                dsKosimProcess.SchachtProzessSGJahr.AddSchachtProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// One binary record is written per manhole of the given run and year, sorted by ID.
        /// </summary>
        static public void WriteBin(ref BINWriter bin, 
            ref KosimProcess dsKosimProcess, 
            Simulationstyp simtype, int rl, int jahr)
        {
            // The flag is always written as zero here.
            int localEMSkennung = 0;
            string where = "(Simulationstyp = '" + (int)simtype + "')";
            where += " AND (IDRechenlauf = '" + rl + "')";
            where += " AND (Jahr = '" + jahr + "')";

            DataView dv = new DataView(dsKosimProcess.SchachtProzessJahr, where, "ID", DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                // The start and end offsets of each record are stored as int, one pair at a time.
                // Only the last record's offsets remain afterwards.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // The record starts with the constant 3035 and the flag before the data fields.
                // ReadBin does not read these two values itself.
                bin.Write(3035);
                bin.Write(localEMSkennung);
                bin.Write((int)drv["ID"]);
                bin.Write((int)drv["Jahr"]);
                bin.Write((float)drv["VQzu"]);
                bin.Write((float)drv["VQab"]);
                bin.Write((float)drv["VolFehler"]);

                // jahr equals drv["Jahr"] because of the filter, so the substance lookup matches
                // this record.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)drv["IDRechenlauf"], (int)drv["ID"], jahr, simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        static public void WriteBinSG(ref BINWriter bin, 
            ref KosimProcess dsKosimProcess, int idRechenlauf, 
            int id, int jahr, Simulationstyp simtype)
        {
            string where = "(IDRechenlauf = '" + idRechenlauf + "')";
            where += " AND (ID = '" + id + "')";
            where += " AND (Jahr = '" + jahr + "')";
            where += " AND (Simulationstyp = '" + (int)simtype + "')";

            // The blocks are written in table order. ReadBinSG assigns them by position, so that
            // order decides which substance each block is read as.
            DataView dv = new DataView(dsKosimProcess.SchachtProzessSGJahr, where, "ID", DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                // Each block holds five floats in the order ReadBinSG expects. Names and IDs are
                // not stored in the binary record.
                bin.Write((float)drv["SFzu"]);
                bin.Write((float)drv["Crzu"]);
                bin.Write((float)drv["SFab"]);
                bin.Write((float)drv["Crab"]);
                bin.Write((float)drv["SFFehler"]);
            }
        }
        #endregion

    }
}
