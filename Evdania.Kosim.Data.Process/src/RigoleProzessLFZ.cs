/*
 * Moves Rigole_LFZ result records and their per-Stoffgröße sub-records between the KosimProcess
 * data set and three outside forms: a CSV stream read field by field, delimited text output
 * through ProcessWriter, and a binary stream. Each main record is keyed by Simulationstyp,
 * IDRechenlauf and ID. Its Stoffgröße rows carry the same three keys in the RigoleProzessSGLFZ
 * table, which is how the write methods find them again. Reading always zero-fills a new row
 * first, then overwrites the fields present in the input. The remaining accessors look up one
 * record by the same three keys to read or update Verf, Nvorh, the regression values and r2.
 */
using System;
using System.Linq;
using System.Text;
using Evdania.IO;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse mit Methoden für Ein- und Ausgabe des Prozesses Rigole_LFZ
    /// </summary>
    public class RigoleProzessLFZ : KosimObjekt
    {

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public RigoleProzessLFZ()
            : base()
        { }
        #endregion

        #region Methoden

        #region statische RowInit-Methode

        /// <summary>
        /// Initialisieren des Rigole-Datensatzes 
        /// Standardinitialisierung eines RigoleProzessLFZRow mit Nullen bzw. Leerstring
        /// </summary>
        /// <param name="row">Referenz auf RigoleProzessLFZRow</param>
        private static void RowInit(ref KosimProcess.RigoleProzessLFZRow row)
        {
            // Every column gets a value before any input is read, so columns the readers do not
            // fill (RegressionA, RegressionB and r2) hold zero instead of DBNull. Reading DBNull
            // through a typed row property throws, and Write reads all three through such
            // properties.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            // Bezeichnung is the only text field and gets an empty string here; Read and ReadBin
            // then replace it with the name looked up by ID.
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
            row.VQsicker = 0;
            row.VQdr = 0;
            row.VVerd = 0;
            row.VFehler = 0;
            row.VFehlerProzent = 0;
            row.Nvorh = 0;
            row.Verf = 0;
            // Neither reader fills these three regression fields, so after reading they keep this
            // zero until SetARegressionsgerade, SetBRegressionsgerade or
            // SetKorrelationskoeffizient store a value.
            row.RegressionA = 0;
            row.RegressionB = 0;
            row.r2 = 0;
        }
        #endregion

        #region statische RowInit-Methode für die Stoffgrößen

        /// <summary>
        /// Initialisieren des Rigole_LFZ-Stoffgrößendatensatzes 
        /// Standardinitialisierung eines RigoleLFZSGRow mit Nullen bzw. Leerstring
        /// </summary>
        /// <param name="row">Referenz auf RigoleLFZSGRow</param>
        private static void RowInitSG(ref KosimProcess.RigoleProzessSGLFZRow row)
        {
            // Same zero-fill as RowInit, for the Stoffgröße table, done before the key and value
            // fields are assigned so that no column stays DBNull.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            // Stoffgroesse is the only text column and is overwritten from
            // Stoffgroessen.GetBezeichnung in both readers.
            row.Stoffgroesse = "";
            row.SFzu = 0;
            row.Czu = 0;
            row.SFdirekt = 0;
            row.Cdirekt = 0;
            row.SFue = 0;
            row.Cue = 0;
            row.SFsicker = 0;
            row.Csicker = 0;
            row.SFQdr = 0;
            row.Cdr = 0;
            row.FFehler = 0;
            row.FFehlerProzent = 0;
        }
        #endregion

        #region statische Read()-Methode für KOSim

        /// <summary>
        /// Einlesen des Datensatzes Rigole_LFZ
        /// </summary>
        /// <param name="csv">Referenz auf CSVReader-Objekt</param>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="manager">Referenz auf ProcessManager-Objekt</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The row is created from the table but stays detached until AddRigoleProzessLFZRow at
            // the end, so a read that throws part way adds nothing to the table.
            KosimProcess.RigoleProzessLFZRow row = dsKosimProcess.RigoleProzessLFZ.NewRigoleProzessLFZRow();
            RigoleProzessLFZ.RowInit(ref row);

            // Field order in the CSV is fixed: three integers (Simulationstyp, IDRechenlauf, ID)
            // followed by twenty single values from Vbeginn to Verf. Reordering any of these
            // assignments shifts every following value into the wrong column.
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is looked up by the ID just read, so this call must stay after row.ID is
            // set; the CSV carries no name column.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = csv.ReadSingle();
            row.Vende = csv.ReadSingle();
            row.Nein = csv.ReadSingle();
            row.Neind = csv.ReadSingle();
            row.Tein = csv.ReadSingle();
            row.Nue = csv.ReadSingle();
            row.Nued = csv.ReadSingle();
            row.Tue = csv.ReadSingle();
            row.VQzu = csv.ReadSingle();
            row.QzuMax = csv.ReadSingle();
            row.VQrdirekt = csv.ReadSingle();
            row.VQue = csv.ReadSingle();
            row.QueMax = csv.ReadSingle();
            row.VQsicker = csv.ReadSingle();
            row.VQdr = csv.ReadSingle();
            row.VVerd = csv.ReadSingle();
            row.VFehler = csv.ReadSingle();
            row.VFehlerProzent = csv.ReadSingle();
            // VFehlerProzent is rounded to two decimals after reading, so 12.3456 becomes 12.35.
            // Math.Round with no mode rounds midpoints to even, so 0.125 becomes 0.12. The result
            // is stored back as a float, which is the nearest float to that decimal.
            row.VFehlerProzent = (float)Math.Round((double)row.VFehlerProzent, 2);
            // Nvorh and Verf follow VFehlerProzent. RegressionA, RegressionB and r2 are not part
            // of this input and keep the zero from RowInit.
            row.Nvorh = csv.ReadSingle();
            row.Verf = csv.ReadSingle();

            // Adding the row to the table is the last step, after all values have been read
            // successfully.
            dsKosimProcess.RigoleProzessLFZ.AddRigoleProzessLFZRow(row);
        }
        #endregion

        #region statische ReadSG()-Methode für KOSim

        /// <summary>
        /// Einlesen der Stoffgrößen des Datensatzes Rigole_LFZ
        /// </summary>
        /// <param name="csv">Referenz auf CSVReader-Objekt</param>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="manager">Referenz auf ProcessManager-Objekt</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The Stoffgröße block starts with the three keys and a count. The keys are read once
            // and copied into every row, so all rows of one block share Simulationstyp,
            // IDRechenlauf and ID.
            int iSimtype, idRechenlauf, id;
            iSimtype = csv.ReadInt32();
            idRechenlauf = csv.ReadInt32();
            id = csv.ReadInt32();
            // anzahl rows follow, each with twelve single values. With a count of zero or less the
            // loop body does not run and no rows are added.
            int anzahl = csv.ReadInt32();
            // The loop counts from 1, so i is the 1-based position passed to Stoffgroessen.GetID.
            // The Stoffgröße identity comes from this position, not from the input, so the values
            // must appear in the order in which GetID maps positions for this Simulationstyp.
            for (int i = 1; i <= anzahl; i++)
            {
                KosimProcess.RigoleProzessSGLFZRow row = dsKosimProcess.RigoleProzessSGLFZ.NewRigoleProzessSGLFZRow();
                RigoleProzessLFZ.RowInitSG(ref row);

                row.Simulationstyp = iSimtype;
                row.IDRechenlauf = idRechenlauf;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtype);
                // The name is looked up with the ID obtained on the previous line, so these two
                // assignments must keep their order.
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // Each Stoffgröße has twelve values: pairs from SFzu/Czu to SFQdr/Cdr, then
                // FFehler and FFehlerProzent. Unlike VFehlerProzent in Read, FFehlerProzent is
                // stored unrounded.
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFdirekt = csv.ReadSingle();
                row.Cdirekt = csv.ReadSingle();
                row.SFue = csv.ReadSingle();
                row.Cue = csv.ReadSingle();
                row.SFsicker = csv.ReadSingle();
                row.Csicker = csv.ReadSingle();
                row.SFQdr = csv.ReadSingle();
                row.Cdr = csv.ReadSingle();
                row.FFehler = csv.ReadSingle();
                row.FFehlerProzent = csv.ReadSingle();

                // Each row is added inside the loop, so an exception in a later iteration leaves
                // the earlier rows of the block in the table.
                dsKosimProcess.RigoleProzessSGLFZ.AddRigoleProzessSGLFZRow(row);
            }
        }
        #endregion

        #region statische Write()-Methode für KOSim

        /// <summary>
        /// Schreiben des Datensatzes Rigole_LFZ
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="simtype">definierter Wert der Simulationstypen (Kanalisation/Vorfluter)</param>
        /// <param name="pw">Referenz auf ProcessWriter-Objekt</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Records of the given Simulationstyp are written for every IDRechenlauf, and sorting
            // by IDRechenlauf groups the output by run.
            string sFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sSort = "IDRechenlauf";
            // Select returns an array of the matching rows, and the loop runs over that array.
            DataRow[] rowsProcess = dsKosimProcess.RigoleProzessLFZ.Select(sFilter, sSort, DataViewRowState.CurrentRows);
            // bFirst makes the header appear once, just before the first data line. With no
            // matching rows, neither header nor data is written.
            bool bFirst = true;

            foreach (KosimProcess.RigoleProzessLFZRow row in rowsProcess)
            {
                if (bFirst == true)
                {
                    // The header width comes from the number of Stoffgrößen defined for the
                    // Simulationstyp, not from the rows of any one record. Header and data columns
                    // therefore line up only when each record has exactly that many matching
                    // Stoffgröße rows.
                    int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    RigoleProzessLFZ.WriteHeader(ref pw, sgAnzahl);
                    bFirst = false;
                }
                // Each line opens with the localized type label, matching the RigoleLFZ_Typ header
                // column. The 27 row fields follow in WriteHeader's order, so a line has 28
                // columns before its Stoffgröße blocks.
                pw.Write(ProcessManager.rmStr.GetString("Rigole_LFZ"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Vbeginn);
                pw.Write(row.Vende);
                pw.Write(row.Nein);
                pw.Write(row.Neind);
                pw.Write(row.Tein);
                pw.Write(row.Nue);
                pw.Write(row.Nued);
                pw.Write(row.Tue);
                pw.Write(row.VQzu);
                pw.Write(row.QzuMax);
                pw.Write(row.VQrdirekt);
                pw.Write(row.VQue);
                pw.Write(row.QueMax);
                pw.Write(row.VQsicker);
                pw.Write(row.VQdr);
                pw.Write(row.VVerd);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);
                pw.Write(row.Nvorh);
                pw.Write(row.Verf);
                // The text output includes RegressionA, RegressionB and r2, although neither
                // reader fills them; they show zero unless a setter has stored a value.
                pw.Write(row.RegressionA);
                pw.Write(row.RegressionB);
                pw.Write(row.r2);

                // The Stoffgröße blocks are appended to the same line before NextLine. The
                // arguments pass the ID first, then IDRechenlauf, matching WriteSG's parameter
                // order (id, rl).
                RigoleProzessLFZ.WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

                // NextLine ends the record, so each record and its Stoffgröße blocks occupy
                // exactly one output line.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreiben des Headers für Prozesse vom Typ RIGOLE_LFZ
        /// </summary>
        /// <param name="pw">Referenz auf ProcessWriter-Objekt</param>
        /// <param name="sgAnzahl">Anzahl der nachfolgenden Stoffgrößen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Column captions come from the ProcessManager.rmStr resources. There are 28, one for
            // each value Write emits for the main record, in the same order.
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VQrdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Verf"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_RegressionA"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_RegressionB"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_r2"));

            // One 15-caption group follows for each Stoffgröße; with 3 Stoffgrößen the header has
            // 28 + 3 × 15 = 73 columns.
            for (int i = 0; i < sgAnzahl; i++)
                RigoleProzessLFZ.WriteHeaderSG(ref pw);

            // The header ends as a line of its own before the first data line starts.
            pw.NextLine();
        }
        #endregion

        #region statische WriteSG()-Methode für KOSim

        /// <summary>
        /// Schreiben der Stoffgrößen des Datensatzes RigoleProzessLFZ
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="simtype">definierter Wert der Simulationstypen (Kanalisation/Vorfluter)</param>
        /// <param name="pw">Referenz auf ProcessWriter-Objekt</param>
        /// <param name="rl">Rechenlauf</param>
        /// <param name="id">Schlüssel des Objektes</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // The Stoffgröße rows for one record are matched on all three keys, so rows from other
            // runs or simulation types with the same ID are not written.
            string sFilter = "(IDRechenlauf = '" + rl.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + id.ToString() + "')";
            sFilter = sFilter + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // Every selected row shares the same ID, so this sort key does not decide their
            // relative order.
            string sSort = "ID";
            DataRow[] rowsProcessSG = dsKosimProcess.RigoleProzessSGLFZ.Select(sFilter, sSort, DataViewRowState.CurrentRows);

            // With no matching rows nothing is appended, and the line ends after the 28 main
            // columns.
            foreach (KosimProcess.RigoleProzessSGLFZRow rowSG in rowsProcessSG)
            {
                // Each Stoffgröße block repeats the record ID, then the Stoffgröße ID, the name
                // and the twelve values. That makes 15 columns, in the same order as
                // WriteHeaderSG.
                pw.Write(rowSG.ID);
                pw.Write(rowSG.IDStoffgroesse);
                pw.Write(rowSG.Stoffgroesse);
                pw.Write(rowSG.SFzu);
                pw.Write(rowSG.Czu);
                pw.Write(rowSG.SFdirekt);
                pw.Write(rowSG.Cdirekt);
                pw.Write(rowSG.SFue);
                pw.Write(rowSG.Cue);
                pw.Write(rowSG.SFsicker);
                pw.Write(rowSG.Csicker);
                pw.Write(rowSG.SFQdr);
                pw.Write(rowSG.Cdr);
                pw.Write(rowSG.FFehler);
                pw.Write(rowSG.FFehlerProzent);
            }
        }

        /// <summary>
        /// Schreiben des Headers für die Stoffgrößen vom Prozesstyp RIGOLE_LFZ
        /// </summary>
        /// <param name="pw">Referenz auf ProcessWriter-Objekt</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // These are the captions for one Stoffgröße block; WriteHeader calls this once per
            // Stoffgröße, so the same captions repeat in every block.
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleLFZ_FFehlerProzent"));
        }
        #endregion

        #region statische ReadBin()-Methode für KOSim

        /// <summary>
        /// Einlesen des Datensatzes RigoleProzessLFZ aus einer BIN-Datei
        /// </summary>
        /// <param name="bin">Referenz auf BinaryReader-Objekt</param>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="anzahlSG">Anzahl der Stoffgrößen</param>
        /// <param name="rechenlaufnr">betreffender Rechenlauf</param>
        /// <param name="simtype">definierter Wert der Simulationstypen (Kanalisation/Vorfluter)</param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // The row is created detached, as in Read, and joins the table only after all main
            // values are read.
            KosimProcess.RigoleProzessLFZRow row = dsKosimProcess.RigoleProzessLFZ.NewRigoleProzessLFZRow();
            RigoleProzessLFZ.RowInit(ref row);

            // Simulationstyp and IDRechenlauf are not in the binary record. They come from the
            // caller and are stamped on the row and on its Stoffgröße rows.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // The stream must be positioned at the record ID. This method reads the ID and twenty
            // singles (84 bytes) but not the two integers WriteBin writes before the ID. For data
            // from WriteBin, the caller must already have consumed those two integers.
            row.ID = bin.ReadInt32();
            // The name lookup needs the ID just read, as in Read.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = bin.ReadSingle();
            row.Vende = bin.ReadSingle();
            row.Nein = bin.ReadSingle();
            row.Neind = bin.ReadSingle();
            row.Tein = bin.ReadSingle();
            row.Nue = bin.ReadSingle();
            row.Nued = bin.ReadSingle();
            row.Tue = bin.ReadSingle();
            row.VQzu = bin.ReadSingle();
            row.QzuMax = bin.ReadSingle();
            row.VQrdirekt = bin.ReadSingle();
            row.VQue = bin.ReadSingle();
            row.QueMax = bin.ReadSingle();
            row.VQsicker = bin.ReadSingle();
            row.VQdr = bin.ReadSingle();
            row.VVerd = bin.ReadSingle();
            row.VFehler = bin.ReadSingle();
            row.VFehlerProzent = bin.ReadSingle();
            // Same two-decimal rounding as in Read, so 7.456 becomes 7.46.
            row.VFehlerProzent = (float)Math.Round((double)row.VFehlerProzent, 2);
            row.Nvorh = bin.ReadSingle();
            row.Verf = bin.ReadSingle();

            // Unlike Read, the main row is added before the Stoffgröße values are read. If reading
            // them fails, the main row is already in the table with only some of its Stoffgröße
            // rows.
            dsKosimProcess.RigoleProzessLFZ.AddRigoleProzessLFZRow(row);

            // The Stoffgröße values follow the main values directly in the stream, 12 singles or
            // 48 bytes each. With anzahlSG = 3, one record takes 84 + 3 × 48 = 228 bytes from the
            // ID on.
            RigoleProzessLFZ.ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);

        }
        #endregion

        #region statische ReadBinSG()-Methode für KOSim

        /// <summary>
        /// Einlesen der Stoffgroessen des Datensatzes RigoleProzessLFZ aus einer BIN-Datei
        /// </summary>
        /// <param name="bin">Referenz auf BinaryReader-Objekt</param>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="anzahlSG">Anzahl der Stoffgrößen</param>
        /// <param name="rechenlaufnr">betreffender Rechenlauf</param>
        /// <param name="id">Schlüssel des Datensatzes</param>
        /// <param name="iSimtyp">Simulationstyp</param>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // As in ReadSG, positions start at 1. anzahlSG comes from the caller rather than the
            // stream, so it must equal the count written for this record, or every later value is
            // read out of step.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.RigoleProzessSGLFZRow row = dsKosimProcess.RigoleProzessSGLFZ.NewRigoleProzessSGLFZRow();
                RigoleProzessLFZ.RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                // The Stoffgröße identity is assigned by position i, so the order in which
                // WriteBinSG wrote the rows decides which Stoffgröße each block of twelve values
                // is read back as.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // These are the same twelve values, in the same order, that WriteBinSG writes;
                // FFehlerProzent is not rounded.
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFdirekt = bin.ReadSingle();
                row.Cdirekt = bin.ReadSingle();
                row.SFue = bin.ReadSingle();
                row.Cue = bin.ReadSingle();
                row.SFsicker = bin.ReadSingle();
                row.Csicker = bin.ReadSingle();
                row.SFQdr = bin.ReadSingle();
                row.Cdr = bin.ReadSingle();
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();
                dsKosimProcess.RigoleProzessSGLFZ.AddRigoleProzessSGLFZRow(row);
            }
        }
        #endregion

        #region statische WriteBin()-Methode für KOSim

        /// <summary>
        /// Schreiben des Datensatzes RigoleProzessLFZ in eine BIN-Datei
        /// </summary>
        /// <param name="bin">Referenz auf BINWriter-Objekt</param>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="simtype">definierter Wert der Simulationstypen (Kanalisation/Vorfluter)</param>
        /// <param name="rl">Rechenlauf</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // This selects a single run, because the binary record carries neither Simulationstyp
            // nor IDRechenlauf and ReadBin takes them as parameters. Rows are written in ID order.
            string sFilter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            string sSort = "ID";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, sSort, DataViewRowState.CurrentRows);
            // hier stays 0 and is written as the second integer of every record.
            int hier = 0;

            foreach (DataRowView row in dvProcess)
            {
                // Each record's start and end stream positions go to BINManager's static
                // StartDatensatz and EndeDatensatz. Each iteration overwrites them, so after the
                // loop they describe the last record written; with no matching rows they are left
                // unchanged.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // Each record begins with the constant 3066 and hier, then the ID; ReadBin starts
                // reading at the ID.
                bin.Write(3066);
                bin.Write(hier);
                bin.Write((int)row["ID"]);
                // These casts unbox the stored values and require the columns to hold floats. A
                // DBNull here would throw, which RowInit prevents for rows created by the readers.
                bin.Write((float)row["Vbeginn"]);
                bin.Write((float)row["Vende"]);
                bin.Write((float)row["Nein"]);
                bin.Write((float)row["Neind"]);
                bin.Write((float)row["Tein"]);
                bin.Write((float)row["Nue"]);
                bin.Write((float)row["Nued"]);
                bin.Write((float)row["Tue"]);
                bin.Write((float)row["VQzu"]);
                bin.Write((float)row["QzuMax"]);
                bin.Write((float)row["VQrdirekt"]);
                bin.Write((float)row["VQue"]);
                bin.Write((float)row["QueMax"]);
                bin.Write((float)row["VQsicker"]);
                bin.Write((float)row["VQdr"]);
                bin.Write((float)row["VVerd"]);
                bin.Write((float)row["VFehler"]);
                bin.Write((float)row["VFehlerProzent"]);
                bin.Write((float)row["Nvorh"]);
                // The main values end with Verf; RegressionA, RegressionB and r2 are not written
                // to this format.
                bin.Write((float)row["Verf"]);

                // The Stoffgröße values are written right after the main values, before
                // EndeDatensatz is taken.
                RigoleProzessLFZ.WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);

                // The end position is taken after the Stoffgröße values, so the span covers the
                // whole record including its Stoffgröße part.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }
        #endregion

        #region statische WriteBinSG()-Methode für KOSim

        /// <summary>
        /// Schreiben der Stoffgroessen des Datensatzes RigoleProzessLFZ in eine BIN-Datei
        /// </summary>
        /// <param name="bin">Referenz auf BINWriter-Objekt</param>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="idRechenlauf">Rechenlauf</param>
        /// <param name="id">Schlüssel des Objektes</param>
        /// <param name="simtype">Simulationstyp</param>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            // Same three-key match as WriteSG. Only the twelve values are written, without ID,
            // Stoffgröße ID or name, because ReadBinSG rebuilds those from its parameters and the
            // row's position.
            string sFilter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + id.ToString() + "')";
            sFilter = sFilter + " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sSort = "ID";
            DataView dvProcessSG = new DataView(dsKosimProcess.RigoleProzessSGLFZ, sFilter, sSort, DataViewRowState.CurrentRows);

            // The number of rows written here is not stored in the stream, so the reader's
            // anzahlSG must match it.
            foreach (DataRowView rowSG in dvProcessSG)
            {
                bin.Write((float)rowSG["SFzu"]);
                bin.Write((float)rowSG["Czu"]);
                bin.Write((float)rowSG["SFdirekt"]);
                bin.Write((float)rowSG["Cdirekt"]);
                bin.Write((float)rowSG["SFue"]);
                bin.Write((float)rowSG["Cue"]);
                bin.Write((float)rowSG["SFsicker"]);
                bin.Write((float)rowSG["Csicker"]);
                bin.Write((float)rowSG["SFQdr"]);
                bin.Write((float)rowSG["Cdr"]);
                bin.Write((float)rowSG["FFehler"]);
                bin.Write((float)rowSG["FFehlerProzent"]);
            }
        }
        #endregion

        #region Verfüllfaktor

        /// <summary>
        /// Lesemethode für den aktuellen Verfüllfaktor
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <returns>Wert für den Verfüllfaktor</returns>
        public static float GetVerf(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            // The value is read from the first row matching all three keys. With no match the
            // method returns 0, which cannot be told apart from a stored zero.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            // A new unsorted view is built on every call. It covers current rows only, so deleted
            // rows are skipped.
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                // Returning inside the loop stops the enumeration at the first match; the cast
                // requires Verf to hold a float.
                return ((float)(row["Verf"]));
            }

            return 0.0f;
        }

        /// <summary>
        /// Lesemethode für den notwendigen Verfüllfaktor
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <returns>Wert für den notwendigen Verfüllfaktor</returns>
        public static float GetNvorh(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            // Same lookup as GetVerf, reading Nvorh instead.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                return ((float)(row["Nvorh"]));
            }

            // 0 is also what RowInit stores, so a missing record and an unset Nvorh give the same
            // result.
            return 0.0f;
        }

        /// <summary>
        /// Schreibmethode für den Wert des Verfüllfaktors
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <param name="Verf">einzutragender Wert für den Verfüllfaktor</param>
        public static void SetVerf(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float Verf)
        {
            // Every row matching the three keys gets the value. With no match nothing changes and
            // no row is created.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                // Changing Verf does not touch the view's filter columns, so the row stays in the
                // view while the loop runs.
                row["Verf"] = Verf;
            }
        }

        /// <summary>
        /// Schreibmethode für den notwendigen Wert des Verfüllfaktors
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <param name="Nvorh">einzutragender Wert für den notwendigen Verfüllfaktor</param>
        public static void SetNvorh(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float Nvorh)
        {
            // Same three-key match as SetVerf, writing Nvorh into every matching row.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                // With no matching row the call has no effect.
                row["Nvorh"] = Nvorh;
            }
        }
        #endregion

        #region Regressionsgerade

        #region A-Wert

        /// <summary>
        /// Lesemethode für den Wert des A-Wertes der Regressionsgeraden
        /// der Summenkurve des Gesamtzuflusses
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <returns>Wert A</returns>
        public static float GetARegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            // Same lookup pattern as GetVerf. It returns RegressionA from the first match, or 0
            // when nothing matches; 0 is also the value RowInit leaves in every row read from
            // input.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                return ((float)(row["RegressionA"]));
            }

            return 0.0f;
        }

        /// <summary>
        /// Schreibmethode für den Wert des A-Wertes der Regressionsgeraden
        /// der Summenkurve des Gesamtzuflusses
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <param name="a">einzutragender Wert für A</param>
        public static void SetARegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float a)
        {
            // Writes a into every row matching the three keys. Apart from RowInit, this is the
            // only method in the class that assigns RegressionA.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                row["RegressionA"] = a;
            }

        }
        #endregion

        #region B-Wert

        /// <summary>
        /// Lesemethode für den Wert des B-Wertes der Regressionsgeraden
        /// der Summenkurve des Gesamtzuflusses
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <returns>Wert B</returns>
        public static float GetBRegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            // Same as GetARegressionsgerade, for RegressionB; without a match the result is 0.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                return ((float)(row["RegressionB"]));
            }

            return 0.0f;
        }

        /// <summary>
        /// Schreibmethode für den Wert des B-Wertes der Regressionsgeraden
        /// der Summenkurve des Gesamtzuflusses
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <param name="b">einzutragender Wert für B</param>
        public static void SetBRegressionsgerade(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW, float b)
        {
            // Same as SetARegressionsgerade, for RegressionB; without a match the table is
            // unchanged.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                row["RegressionB"] = b;
            }
        }
        #endregion

        #region Methoden Korrelationskoeffizient

        /// <summary>
        /// Schreibmethode für den Korrelationskoeffizient
        /// </summary>
        /// <param name="dsKosimProcess">Referenz auf KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <param name="r2">einzutragender Wert für r2</param>
        internal static void SetKorrelationskoeffizient(
            ref KosimProcess dsKosimProcess, Simulationstyp sSimtype,
            int iRL, int idBW, float r2)
        {
            // Writes r2 into every row matching the three keys. It is internal, unlike the
            // regression setters, so it can be called only from within the same assembly.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(
                dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                row["r2"] = r2;
            }
        }

        /// <summary>
        /// Lesemethode für den Wert des Korrelationskoeffizienten
        /// </summary>
        /// <param name="dsKosimProcess">KOSim-DataSet</param>
        /// <param name="sSimtype">Simulationstyp</param>
        /// <param name="iRL">Rechenlauf</param>
        /// <param name="idBW">Schlüssel Objekt aus BW</param>
        /// <returns>Wert des Korrelationskoeffizienten</returns>
        internal static float GetKorrelationskoeffizient(
            ref KosimProcess dsKosimProcess, Simulationstyp sSimtype,
            int iRL, int idBW)
        {
            // Returns r2 from the first matching row, or 0 without a match. r2 goes into Write's
            // text output but not into WriteBin's binary record.
            string sFilter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            sFilter = sFilter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            sFilter = sFilter + " AND (ID = '" + idBW.ToString() + "')";
            DataView dvProcess = new DataView(
                dsKosimProcess.RigoleProzessLFZ, sFilter, null, DataViewRowState.CurrentRows);

            foreach (DataRowView row in dvProcess)
            {
                return ((float)(row["r2"]));
            }

            return 0.0f;
        }
        #endregion
        #endregion

        #endregion
    }
}
