/*
 * Moves long-term stormwater-treatment process results between input files (CSV text or binary),
 * two typed DataSet tables and output files (text via ProcessWriter, binary via BINWriter). Each
 * record becomes one RegenwasserbehandlungProzessLFZ row plus one RWBProzessSGLFZ row per
 * Stoffgröße, and all are keyed by Simulationstyp, IDRechenlauf and ID. The readers reset each
 * row, fill it from the stream, look up names, hsmax, filter area and substance IDs in other
 * tables, and compute Frachtrate and SFabUndSFue themselves. The writers select rows by filter and
 * put each main record's substance records straight after it, so field order on the reading side
 * and the writing side must stay in step.
 */
using System;
using System.IO;
using System.Text;
using Evdania.IO;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Modellierung der Regenwasserbehandlung auf Langfristbasis
    /// </summary>
    public class RegenwasserbehandlungProzessLFZ : KosimObjekt
    {
        public RegenwasserbehandlungProzessLFZ()
        { 
    
        }


        /// <summary>
        /// Initialisieren einer RegenwasserbehandlungProzessLFZ-Zeile
        /// </summary>
        /// <param name="row">Die zu initialisierende Zeile</param>
        private static void RowInit(ref KosimProcess.RegenwasserbehandlungProzessLFZRow row) 
        {
            // Gives every column listed here a defined zero or empty value before the row is
            // filled, so a column that a reader does not set still has a value when it is written
            // later.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.Nein = 0.0f;
            row.Neind = 0.0f;
            row.Tein = 0.0f;
            row.NBue = 0.0f;
            row.NBued = 0.0f;
            row.TBue = 0.0f;
            row.NKue = 0.0f;
            row.NKued = 0.0f;
            row.TKue = 0.0f;
            row.Nue = 0.0f;
            row.Nued = 0.0f;
            row.Tue = 0.0f;
            row.hs = 0.0f;
            row.hsmax = 0.0f;
            row.VQzu = 0.0f;
            row.QzuMax = 0.0f;
            row.VQBue = 0.0f;
            row.QBueMax = 0.0f;
            row.VQKue = 0.0f;
            row.QKueMax = 0.0f;
            row.VQue = 0.0f;
            row.QueMax = 0.0f;
            row.VQuein = 0.0f;
            row.QueinMax = 0.0f;
            row.VQabdr = 0.0f;
            row.HydrWirk = 0.0f;
            row.VFehler = 0.0f;
            row.VFehlerProzent = 0.0f;
        }

        /// <summary>
        /// Initialisieren einer RegenwasserbehandlungProzessLFZ-Zeile pro Stoffgröße
        /// </summary>
        /// <param name="row">Die zu initialisierende Zeile</param>
        private static void RowInitSG(ref KosimProcess.RWBProzessSGLFZRow row) 
        {
            // Same reset for a per-substance row. ReadSG never reads SFueskum, so for CSV input it
            // keeps the 0.0 set here, and WriteBinSG later writes that value.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
            row.Czu = 0.0f;
            row.SFBue = 0.0f;
            row.CBue = 0.0f;
            row.SFKue = 0.0f;
            row.CKue = 0.0f;
            row.SFQdr = 0.0f;
            row.Cdr = 0.0f;
            row.FFehler = 0.0f;
            row.FFehlerProzent = 0.0f;
            row.SFue = 0.0f;
            row.Cue = 0.0f;
            row.Frachtrate = 0.0f;
            row.SFabUndSFue = 0.0f;
            row.SFueskum = 0.0;
        }

        /// <summary>
        /// Einlesen von RegenwasserbehandlungProzessLFZ-Objekten
        /// </summary>
        /// <param name="csv">Der CSVReader für die Eingabedateien</param>
        /// <param name="dsKosimProcess">Das DataSet, das das RegenwasserbehandlungProzessLFZ-Objekt enthält, in das die eingelesenen Daten geschrieben werden sollen</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The new row is detached until it is added at the end, so a lookup made while it is
            // being filled cannot find it.
            KosimProcess.RegenwasserbehandlungProzessLFZRow row = dsKosimProcess.RegenwasserbehandlungProzessLFZ.NewRegenwasserbehandlungProzessLFZRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is not in the file; it is looked up by ID, so ID must be read before this
            // line.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Nein = csv.ReadSingle();
            row.Neind = csv.ReadSingle();
            row.Tein = csv.ReadSingle();
            row.NBue = csv.ReadSingle();
            row.NBued = csv.ReadSingle();
            row.TBue = csv.ReadSingle();
            row.NKue = csv.ReadSingle();
            row.NKued = csv.ReadSingle();
            row.TKue = csv.ReadSingle();
            row.Nue = csv.ReadSingle();
            row.Nued = csv.ReadSingle();
            row.Tue = csv.ReadSingle();
            row.hs = csv.ReadSingle();
            // hsmax is not part of the CSV record and is taken from the yearly process data for
            // the same ID, run and simulation type. The three keys are read first, and reading a
            // column here would shift every later field.
            row.hsmax = RegenwasserbehandlungProzessJahr.GetHfMax(ref dsKosimProcess, row.ID, row.IDRechenlauf, row.Simulationstyp);
            row.VQzu = csv.ReadSingle();
            row.QzuMax = csv.ReadSingle();
            row.VQBue = csv.ReadSingle();
            row.QBueMax = csv.ReadSingle();
            row.VQKue = csv.ReadSingle();
            row.QKueMax = csv.ReadSingle();
            row.VQue = csv.ReadSingle();
            row.QueMax = csv.ReadSingle();
            row.VQuein = csv.ReadSingle();
            row.QueinMax = csv.ReadSingle();
            row.VQabdr = csv.ReadSingle();
            row.HydrWirk = csv.ReadSingle();
            row.VFehler = csv.ReadSingle();
            row.VFehlerProzent = csv.ReadSingle();
            // Math.Round on a float works on it as a double with two decimals, e.g. 12.3456
            // becomes 12.35, and midpoints round to the even digit. The result is cast back to
            // float, so the stored value is the nearest float.
            row.VFehlerProzent = (float)Math.Round(row.VFehlerProzent, 2);

            // The row is added only after every field is set, so a format error earlier leaves no
            // half-filled row in the table.
            dsKosimProcess.RegenwasserbehandlungProzessLFZ.AddRegenwasserbehandlungProzessLFZRow(row);
        }

        /// <summary>
        /// Einlesen von RegenwasserbehandlungProzessLFZ-Objekten (Nebendaten pro Stoffgröße)
        /// </summary>
        /// <param name="csv">Der CSVReader für die Eingabedateien</param>
        /// <param name="dsKosimProcess">Das DataSet, das das RegenwasserbehandlungProzessLFZ-Objekt enthält, in das die eingelesenen Daten geschrieben werden sollen</param>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // A per-substance CSV record starts with four integers: simulation type, run, ID and
            // the number of substance groups that follow, each 12 floats long.
            int simtype = csv.ReadInt32();
            int rechenlaufnr = csv.ReadInt32();
            int _id = csv.ReadInt32();
            int anzahl = csv.ReadInt32();
            // The filter area is looked up once per record and used for every substance below.
            float filterflaeche = RegenwasserbehandlungBestand.GetFilterflaeche(ref manager.dsKosimProcess, _id, rechenlaufnr, simtype);
            for (int i = 1; i <= anzahl; i++)
            {
                KosimProcess.RWBProzessSGLFZRow row = dsKosimProcess.RWBProzessSGLFZ.NewRWBProzessSGLFZRow();
                RowInitSG(ref row);

                row.Simulationstyp = simtype;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = _id;
                // The loop index i is a 1-based position and is turned into the substance's real
                // ID for this simulation type, so the file's group order must match the order
                // Stoffgroessen uses. If anzahl is 0 or negative, no rows are added.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simtype);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = csv.ReadSingle();
                row.Czu = csv.ReadSingle();
                row.SFBue = csv.ReadSingle();
                row.CBue = csv.ReadSingle();
                row.SFKue = csv.ReadSingle();
                row.CKue = csv.ReadSingle();
                row.SFQdr = csv.ReadSingle();
                row.Cdr = csv.ReadSingle();
                row.FFehler = csv.ReadSingle();
                row.FFehlerProzent = csv.ReadSingle();
                row.SFue = csv.ReadSingle();
                row.Cue = csv.ReadSingle();

                // With no filter area the rate is set to 0 instead of dividing by zero. Example:
                // SFzu 120, SFue 20, area 50 gives (120 − 20) / 50 = 2.
                if (filterflaeche != 0)
                {
                    row.Frachtrate = (row.SFzu - row.SFue) / filterflaeche;
                }
                else
                {
                    row.Frachtrate = 0.0f;
                }

                // Derived sum of the two outflow loads, e.g. SFQdr 30 + SFue 20 = 50. It is
                // computed here and not read from the file.
                row.SFabUndSFue = row.SFQdr + row.SFue;

                dsKosimProcess.RWBProzessSGLFZ.AddRWBProzessSGLFZRow(row);
            }
        }

        /// <summary>
        /// Schreiben der RegenwasserbehandlungProzessLFZ-Daten
        /// </summary>
        /// <param name="dsKosimProcess">Das DataSet, das das RegenwasserbehandlungProzessLFZ-Objekt mit den zu schreibenden Daten enthält</param>
        /// <param name="pw">Der ProcessWriter für die Ausgabedatei</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            //Sortieren der Daten:
            DataRow[] rows = dsKosimProcess.RegenwasserbehandlungProzessLFZ.Select("(Simulationstyp = '" + (int)simtype + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
            // The header is written only once, before the first data line, and only when at least
            // one row matches. An empty selection writes nothing at all, not even a header.
            bool isFirst = true;
            foreach (KosimProcess.RegenwasserbehandlungProzessLFZRow row in rows)
            {
                if (isFirst)
                {
                    // The header repeats the substance column block once for each substance
                    // defined for this simulation type, whatever count the rows actually have.
                    int stoffgroessenAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, stoffgroessenAnzahl);
                    isFirst = false;
                }

                // Each data line starts with the localized record-type label, in the same column
                // as the header's type caption, followed by the 32 columns in header order.
                pw.Write(ProcessManager.rmStr.GetString("RWB_LFZ"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.Nein);
                pw.Write(row.Neind);
                pw.Write(row.Tein);
                pw.Write(row.NBue);
                pw.Write(row.NBued);
                pw.Write(row.TBue);
                pw.Write(row.NKue);
                pw.Write(row.NKued);
                pw.Write(row.TKue);
                pw.Write(row.Nue);
                pw.Write(row.Nued);
                pw.Write(row.Tue);
                pw.Write(row.hs);
                pw.Write(row.hsmax);
                pw.Write(row.VQzu);
                pw.Write(row.QzuMax);
                pw.Write(row.VQBue);
                pw.Write(row.QBueMax);
                pw.Write(row.VQKue);
                pw.Write(row.QKueMax);
                pw.Write(row.VQue);
                pw.Write(row.QueMax);
                pw.Write(row.VQuein);
                pw.Write(row.QueinMax);
                pw.Write(row.VQabdr);
                pw.Write(row.HydrWirk);
                pw.Write(row.VFehler);
                pw.Write(row.VFehlerProzent);
                
                // The per-substance fields are added to the same line before NextLine, so each
                // record's substance groups sit next to its main fields.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);

                //neue Zeile:
                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreiben der RegenwasserbehandlungProzessLFZ-Header
        /// </summary>
        /// <param name="pw">Der ProcessWriter für die Ausgabedatei</param>
        /// <param name="sgAnzahl">Anzahl der Stoffgrößen</param>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_NBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_NBued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_TBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_NKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_NKued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_TKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_hs"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_hsmax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VQBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_QBueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VQKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_QKueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VQuein"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_QueinMax"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VQabdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_HydrWirk"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_VFehlerProzent"));

            // The block is repeated sgAnzahl times. With 0 no substance columns appear, but data
            // lines can still carry substance fields if such rows exist.
            for (int i = 0; i < sgAnzahl; i++)
            {
                // ID  Stoffgröße
                WriteHeaderSG(ref pw);
            }

            //neue Zeile:
            pw.NextLine();
        }

        /// <summary>
        /// Schreiben einer RegenwasserbehandlungProzessLFZ-Datenzeile (in Nebendaten pro Stoffgröße)
        /// </summary>
        /// <param name="dsKosimProcess">Das DataSet, das das RegenwasserbehandlungProzessLFZ-Objekt enthält</param>
        /// <param name="pw">Der ProzessWriter für die Ausgabedatei</param>
        /// <param name="id">Nummer der Rückhaltung/Behandlung</param>
        /// <param name="rl">Nummer des Rechenlaufs</param>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
        {
            // The filter picks exactly the substance rows that belong to one main record: same
            // run, ID and simulation type.
            string filter =
            "(IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            //Sortieren der Daten:
            DataRow[] rows = dsKosimProcess.RWBProzessSGLFZ.Select(filter, "ID", DataViewRowState.CurrentRows);
            // Writes 17 fields per substance, the same count and order as WriteHeaderSG, so
            // changing one without the other misaligns the columns.
            foreach (KosimProcess.RWBProzessSGLFZRow row in rows)
            {
                pw.Write(row.ID);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Czu);
                pw.Write(row.SFBue);
                pw.Write(row.CBue);
                pw.Write(row.SFKue);
                pw.Write(row.CKue);
                pw.Write(row.SFQdr);
                pw.Write(row.Cdr);
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
                pw.Write(row.SFue);
                pw.Write(row.Cue);
                pw.Write(row.Frachtrate);
                pw.Write(row.SFabUndSFue);
            }
        }

        /// <summary>
        /// Schreiben der RegenwasserbehandlungProzessLFZ-Header (pro Stoffgröße)
        /// </summary>
        /// <param name="pw">Der ProcessWriter für die Ausgabedatei</param>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // The 17 captions match the fields in WriteSG one for one.
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_SFBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_CBue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_SFKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_CKue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_FFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_Frachtrate"));
            pw.Write(ProcessManager.rmStr.GetString("RWBLFZ_SFabUndSFue"));
        }

        /// <summary>
        /// Einlesen einer RegenwasserbehandlungProzessLFZ-Datenzeile
        /// </summary>
        /// <param name="bin">Der BinaryReader für die Eingabedateien</param>
        /// <param name="dsKosimProcess">Das DataSet, das das RegenwasserbehandlungProzessLFZ-Objekt enthält, in das die eingelesenen Daten geschrieben werden sollen</param>
        /// <param name="anzahlSG">Die Anzahl der Stoffgrößen</param>
        /// <param name="rechenlaufnr">Die ID des Rechenlaufs</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            // The binary layout matches WriteBin without its leading constant and counter: ID,
            // then 27 floats, then four floats VQverd, VQRWB, Vbeginn and Vende, then the
            // substance blocks.
            KosimProcess.RegenwasserbehandlungProzessLFZRow row = dsKosimProcess.RegenwasserbehandlungProzessLFZ.NewRegenwasserbehandlungProzessLFZRow();
            RowInit(ref row);

            // Simulation type and run come from the caller, not from the stream; only the ID is
            // stored per record.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Nein = bin.ReadSingle();
            row.Neind = bin.ReadSingle();
            row.Tein = bin.ReadSingle();
            row.NBue = bin.ReadSingle();
            row.NBued = bin.ReadSingle();
            row.TBue = bin.ReadSingle();
            row.NKue = bin.ReadSingle();
            row.NKued = bin.ReadSingle();
            row.TKue = bin.ReadSingle();
            row.Nue = bin.ReadSingle();
            row.Nued = bin.ReadSingle();
            row.Tue = bin.ReadSingle();
            row.hs = bin.ReadSingle();
            // As with the CSV, hsmax is looked up instead of read, and WriteBin does not store it
            // either, so the field order stays the same.
            row.hsmax = RegenwasserbehandlungProzessJahr.GetHfMax(ref dsKosimProcess, row.ID, row.IDRechenlauf, row.Simulationstyp);
            row.VQzu = bin.ReadSingle();
            row.QzuMax = bin.ReadSingle();
            row.VQBue = bin.ReadSingle();
            row.QBueMax = bin.ReadSingle();
            row.VQKue = bin.ReadSingle();
            row.QKueMax = bin.ReadSingle();
            row.VQue = bin.ReadSingle();
            row.QueMax = bin.ReadSingle();
            row.VQuein = bin.ReadSingle();
            row.QueinMax = bin.ReadSingle();
            row.VQabdr = bin.ReadSingle();
            row.HydrWirk = bin.ReadSingle();
            row.VFehler = bin.ReadSingle();
            row.VFehlerProzent = bin.ReadSingle();
            row.VFehlerProzent = (float)Math.Round(row.VFehlerProzent, 2);
            // These four values come after VFehlerProzent in the stream; the CSV reader does not
            // set them.
            row.VQverd = bin.ReadSingle();
            row.VQRWB = bin.ReadSingle();
            row.Vbeginn = bin.ReadSingle();
            row.Vende = bin.ReadSingle();

            // The main row must be in the table before ReadBinSG runs, because the AFS63 branch
            // there finds it again through GetRWBProzessLFZRow by ID, run and simulation type.
            dsKosimProcess.RegenwasserbehandlungProzessLFZ.AddRegenwasserbehandlungProzessLFZRow(row);

            // The substance blocks follow straight after the main fields in the stream, so they
            // are read now, before the caller reads the next record.
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID,row.Simulationstyp);
        }

        /// <summary>
        /// Reads anzahlSG blocks of 13 floats (12 measured values plus SFueskum) for one record and
        /// computes Frachtrate and SFabUndSFue, which the binary form does not store.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int iSimtyp)
        {
            // Filter area and stock row are fetched once per record; the stock row can be null,
            // and the special case below checks for that.
            float filterflaeche = RegenwasserbehandlungBestand.GetFilterflaeche(ref dsKosimProcess, id, rechenlaufnr, iSimtyp);

            KosimProcess.RegenwasserbehandlungBestandRow rwbBestand = RegenwasserbehandlungBestand.GetRWBBestandRow(dsKosimProcess, id, rechenlaufnr, iSimtyp);

            // As in ReadSG, position i maps to a substance ID, so the block order must follow the
            // Stoffgroessen order for this simulation type.
            for (int i = 1; i <= anzahlSG; i++)
            {
                KosimProcess.RWBProzessSGLFZRow row = dsKosimProcess.RWBProzessSGLFZ.NewRWBProzessSGLFZRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                row.SFzu = bin.ReadSingle();
                row.Czu = bin.ReadSingle();
                row.SFBue = bin.ReadSingle();
                row.CBue = bin.ReadSingle();
                row.SFKue = bin.ReadSingle();
                row.CKue = bin.ReadSingle();
                row.SFQdr = bin.ReadSingle();
                row.Cdr = bin.ReadSingle();
                row.FFehler = bin.ReadSingle();
                row.FFehlerProzent = bin.ReadSingle();
                row.SFue = bin.ReadSingle();
                row.Cue = bin.ReadSingle();
                // The 13th float of each block is SFueskum, written by WriteBinSG after Cue.
                row.SFueskum = bin.ReadSingle();

                // General rate: (SFzu − SFue) / filter area, or 0 with no area. For AFS63 it can
                // be replaced just below.
                if (filterflaeche != 0)
                {
                    row.Frachtrate = (row.SFzu - row.SFue) / filterflaeche;
                }
                else
                {
                    row.Frachtrate = 0.0f;
                }

                // This branch also requires a non-zero filterflaeche, like the general rate
                // above.
                if (rwbBestand != null && row.Stoffgroesse == Properties.Resources.AFS63 && filterflaeche != 0)
                {
                    // The factor is 1 by default and 0.8 when the stock row has OberhalbDB set,
                    // which lowers the rate by a fifth.
                    double darfSeinFaktor = 1;

                    if (rwbBestand.OberhalbDB == true)
                        darfSeinFaktor = 0.8;

                    // Finds the main row added by ReadBin just before this call, for its VQabdr
                    // and VQue.
                    KosimProcess.RegenwasserbehandlungProzessLFZRow rwbProzessLFZRow = GetRWBProzessLFZRow(dsKosimProcess, id, rechenlaufnr, iSimtyp);

                    // Overflow type 0 uses 95 % of VQabdr only. Other types add half of VQue.
                    // Example: VQabdr 1000, Czu 60, factor 0.8, area 50 gives 950 · 60 · 0.8 /
                    // 50000 = 0.912; with type ≠ 0 and VQue 200 it gives (950 + 100) · 60 · 0.8 /
                    // 50000 = 1.008.
                    if (rwbBestand.TypUeberlauf == 0)
                        row.Frachtrate = (float)((rwbProzessLFZRow.VQabdr * 0.95) * row.Czu * darfSeinFaktor) / (filterflaeche * 1000.0f);
                    else
                        row.Frachtrate = (float)(((rwbProzessLFZRow.VQabdr * 0.95) + (rwbProzessLFZRow.VQue * 0.5)) * row.Czu * darfSeinFaktor) / (filterflaeche * 1000.0f);
                }

                // Recomputed on every read because the binary stream does not contain it.
                row.SFabUndSFue = row.SFQdr + row.SFue;

                dsKosimProcess.RWBProzessSGLFZ.AddRWBProzessSGLFZRow(row);
            }
        }

        /// <summary>
        /// Linear scan that returns the first row matching ID, run and simulation type, or null if
        /// none matches.
        /// </summary>
        public static KosimProcess.RegenwasserbehandlungProzessLFZRow GetRWBProzessLFZRow(KosimProcess dsKosimProcess, int id, int idRL, int iSimtyp)
        {
            foreach (KosimProcess.RegenwasserbehandlungProzessLFZRow rwbProzessRow in dsKosimProcess.RegenwasserbehandlungProzessLFZ.AsEnumerable().Where
                (x => x.ID == id && x.IDRechenlauf == idRL && x.Simulationstyp == iSimtyp))
            {
                return rwbProzessRow;
            }

            return null;
        }

        /// <summary>
        /// Schreiben der RegenwasserbehandlungProzessLFZ-Daten
        /// </summary>
        /// <param name="bin">Der BinaryWriter für die Ausgabedatei</param>
        /// <param name="dsKosimProcess">Das DataSet, das das RegenwasserbehandlungProzessLFZ-Objekt mit den zu schreibenden Daten enthält</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            int iCounter = 0;

            // Selects the main rows of one simulation type and one run, sorted by ID, so the
            // binary records come out in ascending ID order.
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";

            DataView dv = new DataView(dsKosimProcess.RegenwasserbehandlungProzessLFZ, filter, "ID", DataViewRowState.CurrentRows);
            foreach (DataRowView row in dv)
            {
                // The typed row gives access to VQverd, VQRWB, Vbeginn and Vende; the other fields
                // are read by column name and cast to their stored types.
                KosimProcess.RegenwasserbehandlungProzessLFZRow rwbProzessLFZRow = row.Row as KosimProcess.RegenwasserbehandlungProzessLFZRow;

                // Stores the stream position where this record begins in static BINManager state.
                // Each record overwrites it, so after the loop it holds the last record's start.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                // The int literal selects the Int32 overload, so four bytes are written before the
                // counter and the ID; ReadBin starts reading at the ID.
                bin.Write(3062);

                bin.Write(iCounter);
                bin.Write((Int32)(row["ID"]));

                // The floats follow the ReadBin order but leave out hsmax, which ReadBin looks up
                // instead.
                bin.Write((float)(row["Nein"]));
                bin.Write((float)(row["Neind"]));
                bin.Write((float)(row["Tein"]));
                bin.Write((float)(row["NBue"]));
                bin.Write((float)(row["NBued"]));
                bin.Write((float)(row["TBue"]));
                bin.Write((float)(row["NKue"]));
                bin.Write((float)(row["NKued"]));
                bin.Write((float)(row["TKue"]));
                bin.Write((float)(row["Nue"]));
                bin.Write((float)(row["Nued"]));
                bin.Write((float)(row["Tue"]));
                bin.Write((float)(row["hs"]));
                bin.Write((float)(row["VQzu"]));
                bin.Write((float)(row["QzuMax"]));
                bin.Write((float)(row["VQBue"]));
                bin.Write((float)(row["QBueMax"]));
                bin.Write((float)(row["VQKue"]));
                bin.Write((float)(row["QKueMax"]));
                bin.Write((float)(row["VQue"]));
                bin.Write((float)(row["QueMax"]));
                bin.Write((float)(row["VQuein"]));
                bin.Write((float)(row["QueinMax"]));
                bin.Write((float)(row["VQabdr"]));
                bin.Write((float)(row["HydrWirk"]));
                bin.Write((float)(row["VFehler"]));
                bin.Write((float)(row["VFehlerProzent"]));

                //Zusatzausgaben für Kurzfristbasis, die auch bei LFZ gebraucht werden
                bin.Write(rwbProzessLFZRow.VQverd);
                // These four floats come after VFehlerProzent and before the substance blocks, as
                // ReadBin expects.
                bin.Write(rwbProzessLFZRow.VQRWB);
                bin.Write(rwbProzessLFZRow.Vbeginn);
                bin.Write(rwbProzessLFZRow.Vende);

                // The substance blocks go inside the same record, before its end position is
                // taken.
                WriteBinSG(ref bin, ref dsKosimProcess, (Int32)row["IDRechenlauf"], (Int32)row["ID"], simtype);

                // Stores the stream position after the record, including its substance blocks;
                // like the start, it is overwritten for each record.
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
        {
            string filter =
            "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            //Sortieren der Daten:
            DataView vSGLFZ = new DataView(dsKosimProcess.RWBProzessSGLFZ, filter, "ID", DataViewRowState.CurrentRows);

            // Writes 13 floats per substance row; Frachtrate and SFabUndSFue are left out because
            // ReadBinSG computes them.
            foreach (DataRowView row in vSGLFZ)
            {
                KosimProcess.RWBProzessSGLFZRow rwbProzessRow = row.Row as KosimProcess.RWBProzessSGLFZRow;

                // The order of these twelve values must match the reads in ReadBinSG; SFueskum
                // follows last.
                bin.Write((float)(row["SFzu"]));
                bin.Write((float)(row["Czu"]));
                bin.Write((float)(row["SFBue"]));
                bin.Write((float)(row["CBue"]));
                bin.Write((float)(row["SFKue"]));
                bin.Write((float)(row["CKue"]));
                bin.Write((float)(row["SFQdr"]));
                bin.Write((float)(row["Cdr"]));
                bin.Write((float)(row["FFehler"]));
                bin.Write((float)(row["FFehlerProzent"]));
                bin.Write((float)(row["SFue"]));
                bin.Write((float)(row["Cue"]));

                //Zusatzausgaben für Kurzfristbasis, die auch bei LFZ gebraucht werden
                bin.Write((float)(rwbProzessRow.SFueskum));
            }
        }
    }
}
