/*
 * Moves the MJW Rigole simulation results between the KosimProcess DataSet and text or binary
 * files, using two tables: one main row per element and run, and one row per substance in the SG
 * table, keyed by the same Simulationstyp, IDRechenlauf and ID. For text input, Read takes the
 * main fields and ReadSG takes a separate substance record. For binary input, ReadBin reads the
 * main fields and then passes the same reader to ReadBinSG for the substance blocks that follow
 * directly. Write and WriteBin emit each main row and then call WriteSG or WriteBinSG to append
 * that row's substance values to the same line or record. When reading, names are not taken from
 * the input but looked up through KosimSystem and Stoffgroessen.
 */
using System.Data;
using System.IO; // -> Schreiben/Lesen von TXT Dateien
using Evdania.IO; // -> Schreiben/Lesen von TXT/BIN Dateien

namespace Evdania.Kosim.Data.Process
{
    /**
      Repräsentation von beliebigen Festpunktdatensatz 
      für Simulationsergebnisse der Rigole(MJW)
      **/
    public class RigoleProzessMJW : KosimObjekt
    {
        /// <summary>
        /// Ein leeres Objekt erzeugen
        /// </summary>
        public RigoleProzessMJW()
        {
        }

        /// <summary>
        /// Initialisiert die Werte einer neuen Zeile
        /// </summary>
        /// <param name="row"></param>
        private static void RowInit(ref KosimProcess.RigoleProzessMJWRow row)
        {
            // Gives each listed column a defined value before the row is filled, so any column the
            // reader leaves unset is 0 or an empty string instead of DBNull, which the typed row
            // properties would throw on when read.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Vbeginn = 0; // [m³]
            row.Vende = 0; // [m³]
            row.Nein = 0; // [1/a]
            row.Neind = 0; // [innerhalb]
            row.Tein = 0; // [1/a]
            row.Nue = 0; // [1/a]
            row.Nued = 0; // [innerhalb]
            row.Tue = 0; // [1/a]
            row.VQzu = 0; // [m³]
            row.QzuMax = 0; // [l/s]
            row.VQrdirekt = 0; // [m³]
            row.VQue = 0; // [m³]
            row.QueMax = 0; // [l/s]
            row.VQsicker = 0; // [m³]
            row.VQdr = 0; // [m³]
            row.VVerd = 0; // [m³]
            row.VFehler = 0; // [m³]
            row.VFehlerProzent = 0; // [%]
            row.Nvorh = 0; // [1/a]
            row.Verf = 0; // [1/a]
        }

        /// <summary>
        /// Defaults for a substance row, set the same way as in RowInit; ReadSG and ReadBinSG later
        /// overwrite every column listed here.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.RigoleProzessSGMJWRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0; // [kg]
            row.Czu = 0; // [mg/l]
            row.SFdirekt = 0; // [kg]
            row.Cdirekt = 0; // [mg/l]
            row.SFue = 0; // [kg]
            row.Cue = 0; // [mg/l]
            row.SFsicker = 0; // [kg]
            row.Csicker = 0; // [mg/l]
            row.SFQdr = 0; // [kg]
            row.Cdr = 0; // [mg/l]
            row.FFehler = 0; // [kg]
            row.FFehlerProzent = 0; // [%]
        }

        /// <summary>
        /// Lese Rigole(MJW) aus einer TXT Datei
        /// </summary>
        /// <param name="csv">Lese-Objekt für TXT Dateien</param>
        /// <param name="dsKosimProcess">DataSet, dass die Tabelle RigoleProzessMJW enthält</param>
        /// <param name="manager"></param>
        public static void Read(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The new row is detached from the table and only joins RigoleProzessMJW through
            // AddRigoleProzessMJWRow at the end, so an exception from the reader partway through
            // leaves the table unchanged.
            KosimProcess.RigoleProzessMJWRow row = dsKosimProcess.RigoleProzessMJW.NewRigoleProzessMJWRow();

            // After the defaults, fields are consumed strictly in input order: Simulationstyp, run
            // number, ID, then twenty single values from Vbeginn to Verf. The reader must already
            // stand on the Simulationstyp field, and reordering these reads shifts every later
            // value into the wrong column.
            RigoleProzessMJW.RowInit(ref row);

            // Inhalt der Zeile
            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is not taken from the input, so the next value read after the ID is
            // Vbeginn.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID); // Aufruf nach ID-Zuweisung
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
            row.Nvorh = csv.ReadSingle();
            row.Verf = csv.ReadSingle();

            // Zeile dem DataSet hinzufügen
            dsKosimProcess.RigoleProzessMJW.AddRigoleProzessMJWRow(row);

        } // Read

        /// <summary>
        /// Lese Rigole(MJW) - Stoffströme aus einer TXT Datei
        /// </summary>
        /// <param name="csv">Lese-Objekt für TXT Dateien</param>
        /// <param name="dsKosimProcess">DataSet, dass die Tabelle RigoleProzessSGMJW enthält</param>
        /// <param name="manager"></param>
        public static void ReadSG(ref Evdania.IO.CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Substance values arrive as a record of their own: Simulationstyp, run number and
            // element ID, shared by every substance row it creates, followed by the substance
            // count.
            int iSimtyp = csv.ReadInt32();
            int iRLNr = csv.ReadInt32();
            int id = csv.ReadInt32();

            int anzahlSG = csv.ReadInt32();
            // One row per substance, with sg running from 1 to anzahlSG; a count of 0 or less adds
            // nothing but the four leading ints are still consumed. Example: anzahlSG = 3 reads 3
            // × 12 = 36 singles and adds three rows.
            for (int sg = 1; sg <= anzahlSG; sg++)
            {
                KosimProcess.RigoleProzessSGMJWRow row = dsKosimProcess.RigoleProzessSGMJW.NewRigoleProzessSGMJWRow();
                RigoleProzessMJW.RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRLNr;
                row.ID = id;
                // The loop position sg, not a value from the input, selects the substance:
                // Stoffgroessen.GetID maps position and simulation type to a substance ID, so the
                // substance blocks must appear in the order Stoffgroessen counts them.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp); // Aufruf nach ID-Zuweisung

                // Twelve singles per substance, as pairs of a kg load and an mg/l concentration
                // for zu, direkt, ue, sicker and Qdr, then FFehler in kg and FFehlerProzent in %.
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

                // Zeile dem DataSet hinzufügen
                dsKosimProcess.RigoleProzessSGMJW.AddRigoleProzessSGMJWRow(row);
            }

        } // ReadSG

        /// <summary>
        /// Schreibe Rigole(MJW) in eine TXT Datei
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw">Schreib-Objekt für TXT Dateien</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            DataRow[] row;
            // The header is emitted on the first matching row only, so a simulation type with no
            // rows writes nothing at all, not even a header line.
            bool bKopfzeile = true;

            // Alle Zeilen lesen
            row = dsKosimProcess.RigoleProzessMJW.Select("(Simulationstyp = '" + ((int)simtype) + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
            // Only current rows of the requested simulation type are written, sorted by run
            // number.
            foreach (KosimProcess.RigoleProzessMJWRow r in row)
            {
                if (bKopfzeile == true)
                {
                    // The header holds one substance column block per substance that Stoffgroessen
                    // reports for this type. Example: 4 substances give 25 main titles plus 4 × 15
                    // = 60 substance titles, 85 columns in all.
                    int iSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    RigoleProzessMJW.WriteHeader(ref pw, iSG);
                    bKopfzeile = false;
                }

                // Each data line begins with the localized type label, matching the header's Typ
                // column, followed by the keys, the name and the twenty main values.
                pw.Write(ProcessManager.rmStr.GetString("Rigole_MJW"));
                pw.Write(r.Simulationstyp);
                pw.Write(r.IDRechenlauf);
                pw.Write(r.ID);
                pw.Write(r.Bezeichnung);
                pw.Write(r.Vbeginn);
                pw.Write(r.Vende);
                pw.Write(r.Nein);
                pw.Write(r.Neind);
                pw.Write(r.Tein);
                pw.Write(r.Nue);
                pw.Write(r.Nued);
                pw.Write(r.Tue);
                pw.Write(r.VQzu);
                pw.Write(r.QzuMax);
                pw.Write(r.VQrdirekt);
                pw.Write(r.VQue);
                pw.Write(r.QueMax);
                pw.Write(r.VQsicker);
                pw.Write(r.VQdr);
                pw.Write(r.VVerd);
                pw.Write(r.VFehler);
                pw.Write(r.VFehlerProzent);
                pw.Write(r.Nvorh);
                pw.Write(r.Verf);

                // Substance values for the same run and element are appended before NextLine, so a
                // single text line carries the main row and all of its substance blocks.
                RigoleProzessMJW.WriteSG(ref dsKosimProcess, simtype, ref pw, r.ID, r.IDRechenlauf);

                pw.NextLine();
            }

        } // Write

        /// <summary>
        /// Schreibe die Kopfzeile in eine TXT Datei
        /// </summary>
        /// <param name="pw"></param>
        /// <param name="sgAnzahl"></param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Titles come from ProcessManager.rmStr and must stay in the same order as the values
            // Write emits; 25 main titles come before the substance blocks.
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VQrdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Verf"));
            // sgAnzahl copies of the 15-title substance block follow the main titles; with 0 the
            // header has only the main columns.
            for (int i = 0; i < sgAnzahl; i++)
                RigoleProzessMJW.WriteHeaderSG(ref pw);
            pw.NextLine();
        }

        /// <summary>
        /// Schreibe Rigole(MJW) - Stoffgroessen in eine TXT Datei
        /// </summary>
        /// <param name="dsKosimProcess"></param>
        /// <param name="simtype"></param>
        /// <param name="pw">Schreib-Objekt für TXT Dateien</param>
        /// <param name="id"></param>
        /// <param name="rl"></param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            DataRow[] row;
            string filter;

            // The filter narrows the substance table to one run, one element and one simulation
            // type, which are the rows ReadSG or ReadBinSG created for a single main row.
            filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype) + "')";

            // Alle Zeilen lesen
            row = dsKosimProcess.RigoleProzessSGMJW.Select(filter
            , "ID", DataViewRowState.CurrentRows);
            // Each matching substance row writes 15 fields (ID, substance ID, name and the twelve
            // values), one WriteHeaderSG block wide; no line break is written here because the
            // caller ends the line.
            foreach (KosimProcess.RigoleProzessSGMJWRow r in row)
            {
                pw.Write(r.ID);
                pw.Write(r.IDStoffgroesse);
                pw.Write(r.Stoffgroesse);
                pw.Write(r.SFzu);
                pw.Write(r.Czu);
                pw.Write(r.SFdirekt);
                pw.Write(r.Cdirekt);
                pw.Write(r.SFue);
                pw.Write(r.Cue);
                pw.Write(r.SFsicker);
                pw.Write(r.Csicker);
                pw.Write(r.SFQdr);
                pw.Write(r.Cdr);
                pw.Write(r.FFehler);
                pw.Write(r.FFehlerProzent);
            }

        } // WriteSG

        /// <summary>
        /// Schreibe die Kopfzeile in eine TXT Datei
        /// </summary>
        /// <param name="pw"></param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // These 15 titles mirror the field order of the loop in WriteSG, so the two must
            // change together.
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleMJW_FFehlerProzent"));
        }

        /// <summary>
        /// Lese Rigole(MJW) aus einer BIN Datei
        /// </summary>
        /// <param name="bin">Lese-Objekt für BIN Dateien</param>
        /// <param name="dsKosimProcess">Dataset, dass die Tabelle RigoleProzessMJW enthält</param>
        /// <param name="anzahlSG"></param>
        /// <param name="rechenlaufnr"></param>
        /// <param name="simtype"></param>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // Unlike the text path, simulation type and run number come from the caller and are
            // not read, so the reader must stand on the element ID.
            KosimProcess.RigoleProzessMJWRow row = dsKosimProcess.RigoleProzessMJW.NewRigoleProzessMJWRow();

            RigoleProzessMJW.RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // BinaryReader takes 4 bytes for the ID and 4 per single, so the main part is 84
            // bytes: the ID plus twenty singles.
            row.ID = bin.ReadInt32();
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
            row.Nvorh = bin.ReadSingle();
            row.Verf = bin.ReadSingle();

            // Zeile dem DataSet hinzufügen
            dsKosimProcess.RigoleProzessMJW.AddRigoleProzessMJWRow(row);

            // The substance blocks follow directly in the stream, so ReadBinSG has to run right
            // after the main fields. The main row is already added at this point, so a failure
            // there leaves it without substance rows. Example: anzahlSG = 2 consumes another 2 ×
            // 48 = 96 bytes.
            RigoleProzessMJW.ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        } //ReadBin

        /// <summary>
        /// Lese Rigole(MJW) - Stoffströme aus einer BIN Datei
        /// </summary>
        /// <param name="bin">Lese-Objekt für BIN Dateien</param>
        /// <param name="dsKosimProcess">Dataset, dass die Tabelle RigoleProzessSGMJW enthält</param>
        /// <param name="anzahlSG"></param>
        /// <param name="rechenlaufnr"></param>
        /// <param name="id"></param>
        /// <param name="iSimtyp"></param>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // Uses the same position-based substance lookup as ReadSG, but the count and keys are
            // passed in rather than read; each pass consumes exactly twelve singles, 48 bytes.
            for (int sg = 1; sg <= anzahlSG; sg++)
            {
                KosimProcess.RigoleProzessSGMJWRow row = dsKosimProcess.RigoleProzessSGMJW.NewRigoleProzessSGMJWRow();

                RigoleProzessMJW.RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, sg, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);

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

                // Zeile dem DataSet hinzufügen
                dsKosimProcess.RigoleProzessSGMJW.AddRigoleProzessSGMJWRow(row);
            }

        } // ReadBinSG

        /// <summary>
        /// Schreibe Rigole(MJW) in eine BIN Datei
        /// </summary>
        /// <param name="bin">Schreib-Objekt für BIN Dateien</param>
        /// <param name="dsKosimProcess">Dataset, dass die Tabelle RigoleProzessMJW enthält</param>
        /// <param name="simtype"></param>
        /// <param name="rl"></param>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int i = 0;
            string filter;

            // Only rows of one simulation type and one run are written in this call, ordered by
            // element ID through the DataView sort.
            filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.RigoleProzessMJW, filter, "ID"
                , DataViewRowState.CurrentRows);

            foreach (DataRowView xrow in dv)
            {
                // BINManager's record start and end are set around each record, so after the loop
                // they describe the last record written; the stream position is narrowed to int.
                BINManager.StartDatensatz = (int)(bin.BaseStream.Position);
                // Each record opens with the fixed int 3066 and the value of i, then the element
                // ID; simulation type and run are not written per record, and ReadBin takes them
                // as parameters instead.
                bin.Write(3066);
                bin.Write(i);
                bin.Write((int)xrow["ID"]);
                // The twenty main singles go out in the order ReadBin reads them; the float and
                // int casts unbox the column values and throw InvalidCastException if a column
                // holds another type.
                bin.Write((float)xrow["Vbeginn"]);
                bin.Write((float)xrow["Vende"]);
                bin.Write((float)xrow["Nein"]);
                bin.Write((float)xrow["Neind"]);
                bin.Write((float)xrow["Tein"]);
                bin.Write((float)xrow["Nue"]);
                bin.Write((float)xrow["Nued"]);
                bin.Write((float)xrow["Tue"]);
                bin.Write((float)xrow["VQzu"]);
                bin.Write((float)xrow["QzuMax"]);
                bin.Write((float)xrow["VQrdirekt"]);
                bin.Write((float)xrow["VQue"]);
                bin.Write((float)xrow["QueMax"]);
                bin.Write((float)xrow["VQsicker"]);
                bin.Write((float)xrow["VQdr"]);
                bin.Write((float)xrow["VVerd"]);
                bin.Write((float)xrow["VFehler"]);
                bin.Write((float)xrow["VFehlerProzent"]);
                bin.Write((float)xrow["Nvorh"]);
                bin.Write((float)xrow["Verf"]);

                // Substance values go into the same record before EndeDatensatz is taken, so the
                // recorded end includes them.
                RigoleProzessMJW.WriteBinSG(ref bin, ref dsKosimProcess, (int)xrow["IDRechenlauf"], (int)xrow["ID"], simtype);

                BINManager.EndeDatensatz = (int)(bin.BaseStream.Position);
            }

        } //WriteBin

        /// <summary>
        /// Schreibe die Stoffgroessen in eine BIN Datei
        /// </summary>
        /// <param name="bin">Schreib-Objekt für BIN Dateien</param>
        /// <param name="dsKosimProcess">Dataset, dass die Tabelle RigoleProzessSGMJW enthält</param>
        /// <param name="idRechenlauf"></param>
        /// <param name="id"></param>
        /// <param name="simtype"></param>
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            string filter;

            // Uses the same key filter as WriteSG: one run, one element, one simulation type.
            filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.RigoleProzessSGMJW, filter, "ID"
                , DataViewRowState.CurrentRows);

            // Only the twelve substance singles are written, with no keys or names, so a reader
            // must know the count and substance order from elsewhere, as ReadBinSG does through
            // anzahlSG and its position lookup.
            foreach (DataRowView xrow in dv)
            {
                bin.Write((float)xrow["SFzu"]);
                bin.Write((float)xrow["Czu"]);
                bin.Write((float)xrow["SFdirekt"]);
                bin.Write((float)xrow["Cdirekt"]);
                bin.Write((float)xrow["SFue"]);
                bin.Write((float)xrow["Cue"]);
                bin.Write((float)xrow["SFsicker"]);
                bin.Write((float)xrow["Csicker"]);
                bin.Write((float)xrow["SFQdr"]);
                bin.Write((float)xrow["Cdr"]);
                bin.Write((float)xrow["FFehler"]);
                bin.Write((float)xrow["FFehlerProzent"]);
            }

        } //WriteBinSG
    } // class RigoleProzessMJW

} // ns Evdania.Kosim.Data.Process
