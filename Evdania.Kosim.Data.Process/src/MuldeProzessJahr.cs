/*
 * Moves the yearly results of a Mulde process between input files, the MuldeProzessJahr and
 * MuldeProzessSGJahr tables of the KosimProcess data set, and output files. Each yearly record is
 * a main row keyed by simulation type, run number, ID and year, plus one row per Stoffgröße that
 * carries the same key. The readers create the main row first and then its Stoffgrößen rows; the
 * writers emit a main row followed directly by the values of its matching Stoffgrößen rows. Text
 * input comes one record per call from a CSVReader, while binary input comes from a BinaryReader
 * where ReadBin chains straight into ReadBinSG. Text output goes through a ProcessWriter with a
 * localized header line, and binary output through a BINWriter that also stores each record's
 * start and end position in BINManager.
 */
using System;
using System.Linq;
using System.Text;

using Evdania.IO;
namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Datenverarbeitung für die Prozessdatei mit der Endung _jmd.txt.
    /// </summary>
    public class MuldeProzessJahr : KosimObjekt
    {

        /// <summary>
        /// Wertezuweisung Jahreswerte
        /// </summary>
        /// <param name="row">Zeile des Datentabellen-Objektes</param>
        private static void RowInit(ref KosimProcess.MuldeProzessJahrRow row)
        {
            // Every column gets a value before the row is filled and added, so no column the input
            // leaves out is null. WriteBin later unboxes each column with a direct cast, which
            // would throw on DBNull.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            // Read and ReadBin overwrite this value with the name found by ID, because the input
            // has no name column.
            row.Bezeichnung = "";
            row.Vbeginn = 0;
            row.Vende = 0;
            row.Nein = 0;
            row.Neind = 0;
            row.Tein = 0;
            row.Nue = 0;
            row.Nued = 0;
            row.Tue = 0;
            row.VQzu = 0;
            row.QzuMax = 0;
            row.VQrdirekt = 0;
            row.VQue = 0;
            row.QueMax = 0;
            row.VQsicker= 0;
            row.VVerd = 0;
            row.VFehler = 0;
            row.VFehlerProzent = 0;
            row.Nvorh = 0;
            row.Verf = 0;
        }

        /// <summary>
        /// Wertezuweisung Stoffgrößenwerte
        /// </summary>
        /// <param name="row">Zeile des Datentabellen-Objektes</param>
        private static void RowInitSG(ref KosimProcess.MuldeProzessSGJahrRow row)
        {
            // Same purpose as RowInit, for the Stoffgrößen table: every column is set so the
            // unboxing casts in WriteBinSG never meet DBNull.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            // ReadSG and ReadBinSG overwrite this value with the name looked up from
            // IDStoffgroesse.
            row.Stoffgroesse = "";
            row.SFzu = 0;
            row.Czu = 0;
            row.SFdirekt = 0;
            row.Cdirekt = 0;
            row.SFue = 0;
            row.Cue = 0;
            row.SFsicker = 0;
            row.Csicker = 0;
            row.FFehler = 0;
            row.FFehlerProzent = 0;
        }

        /// <summary>
        /// Lesen der MuldeProzessJahr-Datei
        /// </summary>
        /// <param name="csv">CSV-Datei, in der gelesen wird</param>
        /// <param name="dsKosimProcess">Wertetabellen für Proz-Datei</param>
        /// <param name="manager">Steuerobjekt für Propzess-Bearbeitung</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Consumes exactly one record from the current CSV position. Each ReadInt32 or
            // ReadSingle takes the next field, so these calls must follow the file's column order:
            // four integer keys, two floats, six integers, eleven floats.
            KosimProcess.MuldeProzessJahrRow row = dsKosimProcess.MuldeProzessJahr.NewMuldeProzessJahrRow();
            RowInit(ref row);
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            // This is a lookup, not a read: no field is consumed, so the next read still takes
            // Vbeginn. It needs row.ID, which is why it comes after the ID read.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = csv.ReadSingle();
            row.Vende = csv.ReadSingle();
            // Six integer fields, Nein to Tue, follow the two float volumes. Reading any of them
            // as a float would shift every later column.
            row.Nein = csv.ReadInt32();
            row.Neind = csv.ReadInt32();
            row.Tein = csv.ReadInt32();
            row.Nue = csv.ReadInt32();
            row.Nued = csv.ReadInt32();
            row.Tue = csv.ReadInt32();
            // Eleven float fields, VQzu to Verf, close the record. Nothing is read after Verf, so
            // this record's Stoffgrößen values are not consumed here; ReadSG reads a record with
            // its own key fields.
            row.VQzu = csv.ReadSingle();
            row.QzuMax = csv.ReadSingle();
            row.VQrdirekt = csv.ReadSingle();
            row.VQue = csv.ReadSingle();
            row.QueMax = csv.ReadSingle();
            row.VQsicker = csv.ReadSingle();
            row.VVerd = csv.ReadSingle();
            row.VFehler = csv.ReadSingle();
            row.VFehlerProzent = csv.ReadSingle();
            row.Nvorh = csv.ReadSingle();
            row.Verf = csv.ReadSingle();
            // Row hinzufügen
            dsKosimProcess.MuldeProzessJahr.AddMuldeProzessJahrRow(row);
        }

        /// <summary>
        /// Einlesen der Stoffgrößenwerte in die Wertetabelle
        /// </summary>
        /// <param name="csv">Inputdatei, von der gelesen wird</param>
        /// <param name="dsKosimProcess">Wertetabelle für Prozessbearbeitung</param>
        /// <param name="manager">Objekt zur Steuerung der Prozessdatei-Bearbeitung</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // A Stoffgrößen record repeats the key of its main row (simulation type, run, ID,
            // year) and then gives the number of Stoffgrößen blocks that follow.
            int iSimtyp = csv.ReadInt32();
            int iIDRechenlauf = csv.ReadInt32();
            int iID = csv.ReadInt32();
            int iJahr = csv.ReadInt32();
            // Count of ten-float blocks that follow. A value of zero or less creates no rows and
            // reads nothing more.
            int iAnzahl = csv.ReadInt32();
            // j is a one-based position. For example, iAnzahl = 3 passes 1, 2 and 3 in turn, and
            // the ID stored in each row is whatever Stoffgroessen.GetID returns for that position
            // and simulation type.
            for (int j = 1; j <= iAnzahl; j++)
            {
                KosimProcess.MuldeProzessSGJahrRow row = dsKosimProcess.MuldeProzessSGJahr.NewMuldeProzessSGJahrRow();
                RowInitSG(ref row);
                // Each Stoffgrößen row copies the key of the main row, which is exactly what
                // WriteSG and WriteBinSG filter on to find these rows again.
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iIDRechenlauf;
                row.ID = iID;
                row.Jahr = iJahr;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, j, (Simulationstyp)iSimtyp);
                // The name is looked up from the ID just obtained, so this line must stay after
                // the IDStoffgroesse assignment.
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // Ten floats per Stoffgröße in fixed order: zu, direkt, ue and sicker, each SF
                // value followed by its C value, then the two error values.
                row.SFzu= csv.ReadSingle();
                row.Czu= csv.ReadSingle();
                row.SFdirekt = csv.ReadSingle();
                row.Cdirekt = csv.ReadSingle();
                row.SFue = csv.ReadSingle();
                row.Cue = csv.ReadSingle();
                row.SFsicker = csv.ReadSingle();
                row.Csicker = csv.ReadSingle();
                row.FFehler = csv.ReadSingle();
                row.FFehlerProzent = csv.ReadSingle();

                // Row hinzufügen
                dsKosimProcess.MuldeProzessSGJahr.AddMuldeProzessSGJahrRow(row);
            }
        }


        /// <summary>
        /// Prozessdatei schreiben
        /// </summary>
        /// <param name="dsKosimProcess">Ergebnistabellen aus KOSIM-PROCESS für MuldeProzessJahr</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">Objekt zum Prozessdaten schreiben</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Only main rows of the requested simulation type are written, ordered by run number.
            string Filter = "(Simulationstyp = '" + (int)simtype + "')";
            string Order = "IDRechenlauf";
            // CurrentRows leaves out rows marked as deleted, so removed rows never reach the
            // output.
            System.Data.DataRow[] dbrows = dsKosimProcess.MuldeProzessJahr.Select(Filter, Order, System.Data.DataViewRowState.CurrentRows);

            // The header is written lazily before the first data row. If no rows match, nothing is
            // written at all, not even a header line.
            bool bHeaderWrite = true;

            foreach (KosimProcess.MuldeProzessJahrRow dbrow in dbrows)
            {
                //Header schreiben
                if (bHeaderWrite)
                {
                    // The header gets one Stoffgrößen title block per Stoffgröße counted for the
                    // simulation type. For example, GetAnzahl = 2 yields the 25 main titles plus
                    // two 14-title blocks, 53 columns in all.
                    int iAnzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iAnzahlSG);
                    bHeaderWrite = false;
                }
                // Each data line starts with a fixed localized type label, in the column the
                // header titles Typ.
                pw.Write(ProcessManager.rmStr.GetString("Mulde_Jahr")); //Typ
                pw.Write(dbrow.Simulationstyp);
                pw.Write(dbrow.IDRechenlauf);
                pw.Write(dbrow.ID);
                pw.Write(dbrow.Jahr);
                pw.Write(dbrow.Bezeichnung);
                pw.Write(dbrow.Vbeginn);
                pw.Write(dbrow.Vende);
                pw.Write(dbrow.Nein);
                pw.Write(dbrow.Neind);
                pw.Write(dbrow.Tein);
                pw.Write(dbrow.Nue);
                pw.Write(dbrow.Nued);
                pw.Write(dbrow.Tue);
                pw.Write(dbrow.VQzu);
                pw.Write(dbrow.QzuMax);
                pw.Write(dbrow.VQrdirekt);
                pw.Write(dbrow.VQue);
                pw.Write(dbrow.QueMax);
                pw.Write(dbrow.VQsicker);
                pw.Write(dbrow.VVerd);
                pw.Write(dbrow.VFehler);
                pw.Write(dbrow.VFehlerProzent);
                pw.Write(dbrow.Nvorh);
                pw.Write(dbrow.Verf);

                // Stoffgrößen values are appended to the same line before NextLine. One output
                // line therefore holds the main record and all of its Stoffgrößen blocks.
                WriteSG(ref dsKosimProcess, simtype,ref pw, dbrow.ID, dbrow.IDRechenlauf, dbrow.Jahr);
                pw.NextLine();
            }
        }


        /// <summary>
        /// Header Prozessdatei Jahreswerte schreiben
        /// </summary>
        /// <param name="pw">Objekt zum Prozessdaten schreiben</param>
        /// <param name="sgAnzahl">Anzahl der Stoffgrößen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Column titles come from the resource manager. Their order must match the value order
            // in Write, one title per value, 25 in total.
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Typ")); //Typ 
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_VQrdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Verf"));

            // The Stoffgrößen title block is repeated sgAnzahl times without numbering, so every
            // block carries the same titles. A value of zero or less writes only the main titles.
            for (int iSG = 0; iSG < sgAnzahl; iSG++)
            {
                WriteHeaderSG(ref pw);
            }
            // Ends the header line, so the first data row written by Write starts on its own line.
            pw.NextLine();
        }


        /// <summary>
        /// Prozessdatei Stoffgrößenwerte schreiben
        /// </summary>
        /// <param name="dsKosimProcess">Datenset mit Wertetabellen aus Kosim-Process</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">Objekt zum Prozessdaten schreiben</param>
        /// <param name="id">ID der Mulde</param>
        /// <param name="rl">Rechenlaufnummer</param>
        /// <param name="jahr">Jahr</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess,Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            //SG-Tabelle für I-Verbindung schreiben
            string Filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            // Matches the full key of the main row, so only the Stoffgrößen rows stored for this
            // run, ID, year and simulation type are written.
            Filter += " AND (ID = '" + id.ToString() + "')";
            Filter += " AND (Jahr = '" + jahr.ToString() + "')";
            Filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string Order = "ID";
            // If no row matches, nothing is added and the line holds only the main columns.
            System.Data.DataRow[] dbrowsSG = dsKosimProcess.MuldeProzessSGJahr.Select(Filter, Order, System.Data.DataViewRowState.CurrentRows);
            // Each matching row adds 14 values to the current line. No NextLine is issued here,
            // because the caller ends the line.
            foreach (KosimProcess.MuldeProzessSGJahrRow dbrowSG in dbrowsSG)
            {
                // ID and Jahr are repeated inside every block, matching the first two titles
                // written by WriteHeaderSG.
                pw.Write(dbrowSG.ID);
                pw.Write(dbrowSG.Jahr);
                pw.Write(dbrowSG.IDStoffgroesse);
                pw.Write(dbrowSG.Stoffgroesse);
                pw.Write(dbrowSG.SFzu);
                pw.Write(dbrowSG.Czu);
                pw.Write(dbrowSG.SFdirekt);
                pw.Write(dbrowSG.Cdirekt);
                pw.Write(dbrowSG.SFue);
                pw.Write(dbrowSG.Cue);
                pw.Write(dbrowSG.SFsicker);
                pw.Write(dbrowSG.Csicker);
                pw.Write(dbrowSG.FFehler);
                pw.Write(dbrowSG.FFehlerProzent);
            }
        }

        /// <summary>
        /// Headerzeilen Prozessdatei Stoffgrößenwerte schreiben
        /// </summary>
        /// <param name="pw">Objekt zum Prozessdaten schreiben</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // The title order mirrors the fourteen values WriteSG writes per row. Changing one
            // without the other misaligns all Stoffgrößen columns.
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("MuldeJahr_FFehlerProzent"));
        }

        /// <summary>
        /// Prozessdatei schreiben (CSV)
        /// </summary>
        /// <param name="csv">Objekt zum Prozessdaten schreiben</param>
        /// <param name="dsKosimProcess">Ergebnistabellen</param>
        /// <param name="manager">Objekt zur Steuerung der Prozessdatei-Bearbeitung</param>
        /// <param name="withHeader">Header schreiben</param>
        public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, Boolean withHeader)
        {
        }


        /// <summary>
        /// Header Prozessdatei Jahreswerte
        /// </summary>
        /// <param name="csv">Objekt zum Prozessdaten schreiben</param>
        private static void WriteHeader(ref CSVWriter csv)
        {
        }
        /// <summary>
        /// Prozessdatei Stoffgrößenwerte schreiben
        /// </summary>
        /// <param name="csv">Objekt zum Prozessdaten schreiben</param>
        /// <param name="dsKosimProcess">Ergebnistabellen</param>
        /// <param name="manager">Objekt zur Steuerung der Prozessdatei-Bearbeitung</param>
        /// <param name="withHeader">Header schreiben</param>
        public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, Boolean withHeader)
        {
        }

        /// <summary>
        /// Headerzeilen Prozessdatei Stoffgrößenwerte schreiben
        /// </summary>
        /// <param name="csv">Objekt zum Prozessdaten schreiben</param>
        private static void WriteHeaderSG(ref CSVWriter csv)
        {
        }

        #region Binäre Prozess-Routinen
        /// <summary>
        /// Einlesen der Datenzeile aus Binärdatei
        /// </summary>
        /// <param name="bin">Inputdatei, von der gelesen wird</param>
        /// <param name="dsKosimProcess">Wertetabelle für Prozessbearbeitung</param>
        /// <param name="anzahlSG">Anzahl der Stoffgrößen</param>
		/// <param name="rechenlaufnr">Nummer des Rechenlaufs</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Reads one main record from the binary stream. Unlike Read, simulation type and run
            // number are not in the stream; they come from the parameters, so the record starts
            // with ID.
            KosimProcess.MuldeProzessJahrRow row = dsKosimProcess.MuldeProzessJahr.NewMuldeProzessJahrRow();
            RowInit(ref row);
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // BinaryReader reads four little-endian bytes per ReadInt32 and ReadSingle. The main
            // record therefore takes 21 values, or 84 bytes: ID, Jahr, two floats, six integers
            // and eleven floats.
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            // The name lookup by ID consumes no bytes.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = bin.ReadSingle();
            row.Vende = bin.ReadSingle();
            row.Nein = bin.ReadInt32();
            row.Neind = bin.ReadInt32();
            row.Tein = bin.ReadInt32();
            row.Nue = bin.ReadInt32();
            row.Nued = bin.ReadInt32();
            row.Tue = bin.ReadInt32();
            row.VQzu = bin.ReadSingle();
            row.QzuMax = bin.ReadSingle();
            row.VQrdirekt = bin.ReadSingle();
            row.VQue = bin.ReadSingle();
            row.QueMax = bin.ReadSingle();
            row.VQsicker = bin.ReadSingle();
            row.VVerd = bin.ReadSingle();
            row.VFehler = bin.ReadSingle();
            row.VFehlerProzent = bin.ReadSingle();
            row.Nvorh = bin.ReadSingle();
            // Verf is the last field of the main record. ReadBinSG is called right after the row
            // is added and continues at the next byte, so the Stoffgrößen block must follow
            // directly in the stream.
            row.Verf = bin.ReadSingle();
            // Row hinzufügen
            dsKosimProcess.MuldeProzessJahr.AddMuldeProzessJahrRow(row);

            //Stoffgrößenwerte einlesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        /// <summary>
        /// Einlesen der Stoffgrößenwerte in die Wertetabelle aus Binärdatei
        /// </summary>
        /// <param name="bin">Inputdatei, von der gelesen wird</param>
        /// <param name="dsKosimProcess">Wertetabelle für Prozessbearbeitung</param>
        /// <param name="anzahlSG">Anzahl der Stoffgrößen</param>
		/// <param name="rechenlaufnr">Rechenlaufnummer</param>
		/// <param name="id">Knoten-ID</param>
        /// <param name="jahr">Simulationsjahr</param>
        /// <param name="iSimtyp">Simulationstyp</param>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            // Unlike ReadSG, no count is read from the stream: the caller's anzahlSG decides how
            // many 40-byte blocks are taken. For example, anzahlSG = 3 consumes 120 bytes, making
            // the whole record 84 + 120 = 204 bytes.
            for (int j = 1; j <= anzahlSG; j++)
            {
                KosimProcess.MuldeProzessSGJahrRow row = dsKosimProcess.MuldeProzessSGJahr.NewMuldeProzessSGJahrRow();
                RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
                // The one-based position j is passed to Stoffgroessen.GetID, as in ReadSG.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, j, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // Ten floats per Stoffgröße, in the same order WriteBinSG writes them.
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFdirekt = bin.ReadSingle();
                row.Cdirekt = bin.ReadSingle();
                row.SFue = bin.ReadSingle();
                row.Cue = bin.ReadSingle();
                row.SFsicker = bin.ReadSingle();
                row.Csicker = bin.ReadSingle();
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();

                // Row hinzufügen
                dsKosimProcess.MuldeProzessSGJahr.AddMuldeProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Zeile in Prozessdatei (BIN) schreiben
        /// </summary>
        /// <param name="bin">BIN-Writer</param>
        /// <param name="dsKosimProcess">Ergebnistabellen</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="rl">RLNr</param>
        /// <param name="jahr">Jahr</param> 
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            int iStatus = 0;    // in Status selten verwendet, immer 0
            // Selects the main rows of one simulation type, run and year, ordered by ID, so each
            // call writes one year's records in ID order.
            string Filter = "(Simulationstyp = '" + (int)simtype + "')";
            Filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            Filter += " AND (Jahr = '" + jahr.ToString() + "')";
            string Order = "ID";

            // A DataView with CurrentRows skips deleted rows. Each remaining row becomes one
            // binary record.
            foreach (System.Data.DataRowView hDataRowView in new System.Data.DataView(dsKosimProcess.MuldeProzessJahr, Filter, Order, System.Data.DataViewRowState.CurrentRows))
            {
                // The start position is taken before the two leading integers, so the stored range
                // covers the whole record including them. BINManager's fields are accessed through
                // the type and are overwritten for every record, so after the loop they hold the
                // bounds of the last one.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;		// Datensatzstart (vor Header!)
                // The constant and the status go ahead of the fields. ReadBin starts reading at
                // ID, so these two values are not among the fields it consumes.
                bin.Write(3065);
                bin.Write(iStatus);

                // Rowweise schreiben
                bin.Write((int)hDataRowView["ID"]);
                // The field order from ID to Verf is exactly the order ReadBin reads. The direct
                // casts unbox the stored values and throw InvalidCastException if a column holds
                // another type or DBNull.
                bin.Write((int)hDataRowView["Jahr"]);
                bin.Write((float)hDataRowView["Vbeginn"]);
                bin.Write((float)hDataRowView["Vende"]);
                bin.Write((int)hDataRowView["Nein"]);
                bin.Write((int)hDataRowView["Neind"]);
                bin.Write((int)hDataRowView["Tein"]);
                bin.Write((int)hDataRowView["Nue"]);
                bin.Write((int)hDataRowView["Nued"]);
                bin.Write((int)hDataRowView["Tue"]);
                bin.Write((float)hDataRowView["VQzu"]);
                bin.Write((float)hDataRowView["QzuMax"]);
                bin.Write((float)hDataRowView["VQrdirekt"]);
                bin.Write((float)hDataRowView["VQue"]);
                bin.Write((float)hDataRowView["QueMax"]);
                bin.Write((float)hDataRowView["VQsicker"]);
                bin.Write((float)hDataRowView["VVerd"]);
                bin.Write((float)hDataRowView["VFehler"]);
                bin.Write((float)hDataRowView["VFehlerProzent"]);
                bin.Write((float)hDataRowView["Nvorh"]);
                // Simulationstyp, IDRechenlauf and Bezeichnung are not written. ReadBin restores
                // the first two from its parameters and the name by lookup.
                bin.Write((float)hDataRowView["Verf"]);
                
                // Stoffgrößenwerte
                WriteBinSG(ref bin, ref dsKosimProcess, (int)hDataRowView["IDRechenlauf"], (int)hDataRowView["ID"], jahr, simtype);
            // Taken after the Stoffgrößen values, so the stored range ends after this record's
            // last Stoffgrößen block.
            BINManager.EndeDatensatz = (int)bin.BaseStream.Position;		// Datensatzeande
			}
        }

        /// <summary>
        /// Stoffgrößenzeilen in Prozessdatei (BIN) schreiben
        /// </summary>
        /// <param name="bin">BIN-Writer</param>
        /// <param name="dsKosimProcess">Ergebnistabellen</param>
        /// <param name="idRechenlauf">RLNr</param>
        /// <param name="id">Knoten-ID</param>
        /// <param name="jahr">Jahr</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            // Uses the same full-key filter as WriteSG to select this record's Stoffgrößen rows.
            // If none match, the record ends after Verf.
            string Filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            Filter += " AND (ID = '" + id.ToString() + "')";
            Filter += " AND (Jahr = '" + jahr.ToString() + "')";
            Filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string Order = "ID";
            foreach (System.Data.DataRowView hDataRowView in new System.Data.DataView(dsKosimProcess.MuldeProzessSGJahr, Filter, Order, System.Data.DataViewRowState.CurrentRows))
            {
                // Only the ten values are written, with no key or name. ReadBinSG restores the
                // keys from its parameters and the Stoffgröße ID from the loop position, so the
                // reader assigns each block to a Stoffgröße purely by its place in the sequence.
                bin.Write((float)hDataRowView["SFzu"]);
                bin.Write((float)hDataRowView["Czu"]);
                bin.Write((float)hDataRowView["SFdirekt"]);
                bin.Write((float)hDataRowView["Cdirekt"]);
                bin.Write((float)hDataRowView["SFue"]);
                bin.Write((float)hDataRowView["Cue"]);
                bin.Write((float)hDataRowView["SFsicker"]);
                bin.Write((float)hDataRowView["Csicker"]);
                bin.Write((float)hDataRowView["FFehler"]);
                bin.Write((float)hDataRowView["FFehlerProzent"]);
            }
        }
        #endregion
    }
}
