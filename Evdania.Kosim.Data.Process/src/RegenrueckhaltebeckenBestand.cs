/*
 * Loads and saves existing stormwater retention basin records in the RegenrueckhaltebeckenBestand
 * table of a KosimProcess dataset, using a delimited text format (CSVReader in, ProcessWriter out)
 * and a binary record format (BinaryReader in, BINWriter out). Read and ReadBin each build one new
 * row: they start from RowInit defaults, take the fields in a fixed order, look up names for the
 * basin ID and its three linked IDs through KosimSystem, compute Vvorh as Vnutz + Vstat + Vdauer,
 * and add the row to the table. Write emits a header line and then one text line per row of a
 * simulation type. WriteBin emits one binary record per row of a simulation type and run, and
 * stores each record's stream bounds in BINManager. GetDSCount, GetVvorh and GetNerf filter the
 * same table by simulation type and run to answer single questions.
 */
using System.IO;
using System.Data;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse RegenrueckhaltebeckenBestand
    /// </summary>
    public class RegenrueckhaltebeckenBestand : KosimObjekt
    {
        /// <summary>
        /// Konstructor
        /// </summary>
        public RegenrueckhaltebeckenBestand()
        {
        }

        /// <summary>
        /// Initialisierung eienr KosimProcess.RegenrueckhaltebeckenBestandRow
        /// </summary>
        /// <param name="row">Die zu initialisierende Zeile</param>
        private static void RowInit(ref KosimProcess.RegenrueckhaltebeckenBestandRow row)
        {
            // Gives every column of a freshly created row a defined value before any field is
            // read, so the typed accessors never meet an unset column; Read and ReadBin overwrite
            // each of these values afterwards.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            // Order starts at -1 rather than 0; both readers replace it with
            // KosimSystem.GetOrder(row.ID).
            row.Order = -1;
            row.Bezeichnung = "";
            row.Beschreibung = "";
            row.IDZiel = 0;
            row.Ziel = "";
            row.IDZiel2 = 0;
            row.Ziel2 = "";
            row.IDUeberlauf = 0;
            row.Ueberlauf = "";
            row.VolKLBendef = false;
            row.Dro1KLBendef = false;
            row.Dro2KLBendef = false;
            row.VerKLBendef = false;
            row.UebKLBendef = false;
            row.Abefkum = 0f;
            row.Abef = 0f;
            row.Ateilbefkum = 0f;
            row.Ateilbef = 0f;
            row.Aunbefkum = 0f;
            row.Aunbef = 0f;
            row.Anatkum = 0f;
            row.Anat = 0f;
            row.Ageskum = 0f;
            row.Ages = 0f;
            row.Sohllaenge = 0f;
            row.Sohlbreite = 0f;
            row.Laenge = 0f;
            row.Breite = 0f;
            row.Tiefe = 0f;
            row.Neigung = 0f;
            row.Sohlflaeche = 0f;
            row.Oberflaeche = 0f;
            row.VBecken = 0f;
            row.Vdauer = 0f;
            row.Vnutz = 0f;
            row.Vstat = 0f;
            row.Vvorh = 0f;
            row.Nerf = 0f;
            row.Qdr1 = 0f;
            row.Qdr2 = 0f;
            row.Kfs = 0f;
            row.Kfb = 0f;
            row.Qs = 0f;
            row.Quemax = 0f;
            row.Qrbef = 0f;
            row.Qrges = 0f;
            row.GKKRechts = 0f;
            row.GKKHoch = 0f;
            row.mNN = 0f;
            // BeckenOffen is the only flag that defaults to true; every other flag starts false.
            row.BeckenOffen = true;
        }

        /// <summary>
        /// Einlesen von RegenrueckhaltebeckenBestand mit CSVReader
        /// </summary>
        /// <param name="csv">CSVReader</param>
        /// <param name="dsKosimProcess">KosimProcess</param>
        /// <param name="manager">ProcessManager</param>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // aktuelle Row holen
            KosimProcess.RegenrueckhaltebeckenBestandRow row = dsKosimProcess.RegenrueckhaltebeckenBestand.NewRegenrueckhaltebeckenBestandRow();

            // Initialisierung
            RegenrueckhaltebeckenBestand.RowInit(ref row);

            // Simulationstyp
            row.Simulationstyp = csv.ReadInt32();

            // IDRechenlauf
            row.IDRechenlauf = csv.ReadInt32();

            // ID
            row.ID = csv.ReadInt32();
            // Order and the two text columns are not in the CSV record; they are derived from the
            // ID just read, so the ID must be read before these lookups run.
            row.Order = KosimSystem.GetOrder(row.ID);
            // The name and description come from other data already in dsKosimProcess, so those
            // objects must be loaded before this record for the lookups to find them.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);

            // IDZiel
            row.IDZiel = csv.ReadInt32();
            // The link target's readable name is resolved in the same way as the basin's own name;
            // IDZiel2 and IDUeberlauf below repeat this pattern.
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);

            // IDZiel2
            row.IDZiel2 = csv.ReadInt32();
            // Second target, resolved the same way as IDZiel.
            row.Ziel2 = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel2);

            // IDUeberlauf
            row.IDUeberlauf = csv.ReadInt32();
            // Overflow target; like the other links, only its ID is taken from the input and the
            // name is looked up.
            row.Ueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDUeberlauf);

            // VolKLBendef
            row.VolKLBendef = csv.ReadBoolean();

            // Dro1KLBendef
            row.Dro1KLBendef = csv.ReadBoolean();

            // Dro2KLBendef
            row.Dro2KLBendef = csv.ReadBoolean();

            // VerKLBendef
            row.VerKLBendef = csv.ReadBoolean();

            // UebKLBendef
            row.UebKLBendef = csv.ReadBoolean();

            // Abefkum
            row.Abefkum = csv.ReadSingle();

            // Abef
            row.Abef = csv.ReadSingle();

            // Ateilbefkum
            row.Ateilbefkum = csv.ReadSingle();

            // Ateilbef
            row.Ateilbef = csv.ReadSingle();

            // Aunbefkum
            row.Aunbefkum = csv.ReadSingle();

            // Aunbef
            row.Aunbef = csv.ReadSingle();

            // Anatkum
            row.Anatkum = csv.ReadSingle();

            // Anat
            row.Anat = csv.ReadSingle();

            // Ageskum
            row.Ageskum = csv.ReadSingle();

            // Ages
            row.Ages = csv.ReadSingle();

            // Sohllaenge
            row.Sohllaenge = csv.ReadSingle();

            // Sohlbreite
            row.Sohlbreite = csv.ReadSingle();

            // Laenge
            row.Laenge = csv.ReadSingle();

            // Breite
            row.Breite = csv.ReadSingle();

            // Tiefe
            row.Tiefe = csv.ReadSingle();

            // Neigung
            row.Neigung = csv.ReadSingle();

            // Sohlflaeche
            row.Sohlflaeche = csv.ReadSingle();

            // Oberflaeche
            row.Oberflaeche = csv.ReadSingle();

            // VBecken
            row.VBecken = csv.ReadSingle();

            // Vdauer
            row.Vdauer = csv.ReadSingle();

            // Vnutz
            row.Vnutz = csv.ReadSingle();

            // Vstat
            row.Vstat = csv.ReadSingle();

            // Vvorh
            row.Vvorh = row.Vnutz + row.Vstat + row.Vdauer;

            // Nerf
            row.Nerf = csv.ReadSingle();

            // Qdr1
            row.Qdr1 = csv.ReadSingle();

            // Qdr2
            row.Qdr2 = csv.ReadSingle();

            // Ared
            csv.ReadSingle();

            // Kfs
            row.Kfs = csv.ReadSingle();

            // Kfb
            row.Kfb = csv.ReadSingle();

            // Qs
            row.Qs = csv.ReadSingle();

            // Quemax
            row.Quemax = csv.ReadSingle();

            // Qrbef
            row.Qrbef = csv.ReadSingle();

            // Qrges
            row.Qrges = csv.ReadSingle();

            // GKKRechts
            row.GKKRechts = csv.ReadSingle();

            // GKKHoch
            row.GKKHoch = csv.ReadSingle();

            // mNN
            row.mNN = csv.ReadSingle();

            // BeckenOffen
            row.BeckenOffen = csv.ReadBoolean();

            // Datenreihe hinzufügen
            dsKosimProcess.RegenrueckhaltebeckenBestand.AddRegenrueckhaltebeckenBestandRow(row);
        }

        /// <summary>
        /// Schreiben von RegenrueckhaltebeckenBestand mit ProcessWriter
        /// </summary>
        /// <param name="dsKosimProcess">KosimProcess</param>
        /// <param name="simtype">Simulationstyp</param>
        /// <param name="pw">ProcessWriter</param>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Builds a DataTable expression that selects all rows of one simulation type, across
            // every run.
            string filter;
            string sort;
            // Tracks whether the header has been written yet, so it appears once before the first
            // data line.
            bool firstLine;

            // Datatable filtern
            filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // Rows are ordered by run number only, so lines from run 1 come before those from run
            // 2 and so on.
            sort = "IDRechenlauf";
            // For example, a simulation type value of 2 gives the filter "(Simulationstyp = '2')".
            // CurrentRows leaves out rows that were deleted but not yet accepted. Despite its
            // name, RowCount holds the matching rows themselves, not a number.
            DataRow[] RowCount = dsKosimProcess.RegenrueckhaltebeckenBestand.Select(
            filter, sort, DataViewRowState.CurrentRows);

            // Schreiben
            firstLine = true;
            // Each selected row becomes one output line of 53 values: a type label followed by 52
            // columns.
            foreach (KosimProcess.RegenrueckhaltebeckenBestandRow row in RowCount)
            {
                // The header is written only when at least one row matches, so an empty selection
                // produces no output at all, not even a header line.
                if (firstLine == true)
                {
                    // The header must come first because WriteHeader writes the column titles in
                    // the same order as the values below.
                    RegenrueckhaltebeckenBestand.WriteHeader(ref pw);
                    firstLine = false;
                }

                // Every data line begins with the localized text stored under the resource key
                // "RRB_Bestand", which fills the column headed "RRB_Typ".
                pw.Write(ProcessManager.rmStr.GetString("RRB_Bestand"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                // Unlike Read, which takes only IDs from its input, the text output also includes
                // the looked-up names and descriptions, so this layout differs from the one Read
                // consumes.
                pw.Write(row.Bezeichnung);
                pw.Write(row.Beschreibung);
                pw.Write(row.IDZiel);
                pw.Write(row.Ziel);
                pw.Write(row.IDZiel2);
                pw.Write(row.Ziel2);
                pw.Write(row.IDUeberlauf);
                pw.Write(row.Ueberlauf);
                pw.Write(row.VolKLBendef);
                pw.Write(row.Dro1KLBendef);
                pw.Write(row.Dro2KLBendef);
                pw.Write(row.VerKLBendef);
                pw.Write(row.UebKLBendef);
                pw.Write(row.Abefkum);
                pw.Write(row.Abef);
                pw.Write(row.Ateilbefkum);
                pw.Write(row.Ateilbef);
                pw.Write(row.Aunbefkum);
                pw.Write(row.Aunbef);
                pw.Write(row.Anatkum);
                pw.Write(row.Anat);
                pw.Write(row.Ageskum);
                pw.Write(row.Ages);
                pw.Write(row.Sohllaenge);
                pw.Write(row.Sohlbreite);
                pw.Write(row.Laenge);
                pw.Write(row.Breite);
                pw.Write(row.Tiefe);
                pw.Write(row.Neigung);
                pw.Write(row.Sohlflaeche);
                pw.Write(row.Oberflaeche);
                pw.Write(row.VBecken);
                pw.Write(row.Vdauer);
                pw.Write(row.Vnutz);
                pw.Write(row.Vstat);
                // Vvorh is written as stored, i.e. the sum computed when the row was read, not a
                // value taken from the input.
                pw.Write(row.Vvorh);
                pw.Write(row.Nerf);
                pw.Write(row.Qdr1);
                // The next value written is Kfs. The output has no Ared column, although Read and
                // ReadBin both skip an Ared value between Qdr2 and Kfs.
                pw.Write(row.Qdr2);
                pw.Write(row.Kfs);
                pw.Write(row.Kfb);
                pw.Write(row.Qs);
                pw.Write(row.Quemax);
                pw.Write(row.Qrbef);
                pw.Write(row.Qrges);
                pw.Write(row.GKKRechts);
                pw.Write(row.GKKHoch);
                pw.Write(row.mNN);
                pw.Write(row.BeckenOffen);
                // Ends the current record; every row produces exactly one line.
                pw.NextLine();
            }
        }

        /// <summary>
        /// RegenrueckhaltebeckenBestand Tabelle mit ProzessWriter schreiben
        /// </summary>
        /// <param name="pw"> ProzessWriter</param>
        private static void WriteHeader(ref ProcessWriter pw)
        {
            // Writes the 53 column titles, taken from the resource manager, in exactly the order
            // Write emits values; adding, removing or moving a column means changing both methods
            // in step.
            pw.Write(ProcessManager.rmStr.GetString("RRB_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Beschreibung"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_IDZiel"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Ziel"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_IDZiel2"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Ziel2"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_IDUeberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Ueberlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_VolKLBendef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Dro1KLBendef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Dro2KLBendef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_VerKLBendef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_UebKLBendef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Abefkum"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Abef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Ateilbefkum"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Ateilbef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Aunbefkum"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Aunbef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Anatkum"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Anat"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Ageskum"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Ages"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Sohllaenge"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Sohlbreite"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Laenge"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Breite"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Tiefe"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Neigung"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Sohlflaeche"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Oberflaeche"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_VBecken"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Vdauer"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Vnutz"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Vstat"));
            // This title heads the derived total volume, which is present in the text output but
            // not in the binary record.
            pw.Write(ProcessManager.rmStr.GetString("RRB_Vvorh"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Nerf"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Qdr1"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Qdr2"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Kfs"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Kfb"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Qs"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Quemax"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Qrbef"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_Qrges"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_GKKRechts"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_GKKHoch"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_mNN"));
            pw.Write(ProcessManager.rmStr.GetString("RRB_BeckenOffen"));
            // Ends the header line, so the first data line starts on a new line.
            pw.NextLine();
        }

        /// <summary>
        /// Die Methode liest Daten aus einem BinaryReader und fügt diese in eine KosimProcess.RegenrueckhaltebeckenBestandRow ein.
        /// </summary>
        /// <param name="bin"> Der BinaryReader, aus dem die Informationen gelesen werden sollen.</param>
        /// <param name="dsKosimProcess"> Das KosimProcess-Dataset, in dem die Informationen eingefügt werden sollen.</param>
        /// <param name="rechenlaufnr"> Die ID des Rechenlaufs: 1,2 oder 3.</param>
        /// <param name="simtype"> Der Simulationstyp des Datensatzes.</param>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int rechenlaufnr, Simulationstyp simtype)
        {
            // The new row has the table's schema but does not belong to the table until
            // AddRegenrueckhaltebeckenBestandRow runs at the end; if a read throws part-way,
            // nothing is added.
            KosimProcess.RegenrueckhaltebeckenBestandRow row = dsKosimProcess.RegenrueckhaltebeckenBestand.NewRegenrueckhaltebeckenBestandRow();
            // Defaults are set first so that every column has a value even before the stream is
            // read.
            RowInit(ref row);
            // The simulation type and run number come from the caller, not from the stream. The
            // stream is expected to be positioned at the ID, so any record type code or run number
            // before it must already have been consumed.
            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // BinaryReader reads a 4-byte little-endian integer here. The whole record consumed by
            // this method is 162 bytes: four Int32 (16), five Boolean (5), 35 Single (140) and a
            // final Boolean (1).
            row.ID = bin.ReadInt32();
            row.Order = KosimSystem.GetOrder(row.ID);
            // Name and description are looked up from the ID in the dataset rather than read from
            // the stream, as in Read.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Beschreibung = KosimSystem.GetBeschreibung(ref dsKosimProcess, row.ID);
            row.IDZiel = bin.ReadInt32();
            row.Ziel = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel);
            row.IDZiel2 = bin.ReadInt32();
            row.Ziel2 = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDZiel2);
            row.IDUeberlauf = bin.ReadInt32();
            row.Ueberlauf = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDUeberlauf);

            // ReadBoolean consumes one byte and returns true for any nonzero value.
            row.VolKLBendef = bin.ReadBoolean();
            row.Dro1KLBendef = bin.ReadBoolean();
            row.Dro2KLBendef = bin.ReadBoolean();
            row.VerKLBendef = bin.ReadBoolean();
            row.UebKLBendef = bin.ReadBoolean();
            // From here on, each ReadSingle consumes a 4-byte IEEE float, so the order of these
            // lines must match the writer's order exactly; any change in order shifts every later
            // field.
            row.Abefkum = bin.ReadSingle();
            row.Abef = bin.ReadSingle();
            row.Ateilbefkum = bin.ReadSingle();
            row.Ateilbef = bin.ReadSingle();
            row.Aunbefkum = bin.ReadSingle();
            row.Aunbef = bin.ReadSingle();
            row.Anatkum = bin.ReadSingle();
            row.Anat = bin.ReadSingle();
            row.Ageskum = bin.ReadSingle();
            row.Ages = bin.ReadSingle();
            row.Sohllaenge = bin.ReadSingle();
            row.Sohlbreite = bin.ReadSingle();
            row.Laenge = bin.ReadSingle();
            row.Breite = bin.ReadSingle();
            row.Tiefe = bin.ReadSingle();
            row.Neigung = bin.ReadSingle();
            row.Sohlflaeche = bin.ReadSingle();
            row.Oberflaeche = bin.ReadSingle();
            row.VBecken = bin.ReadSingle();
            row.Vdauer = bin.ReadSingle();
            row.Vnutz = bin.ReadSingle();
            row.Vstat = bin.ReadSingle();
            // Vvorh is not in the binary record; it is derived from three volumes read just above.
            // Example: Vnutz 100, Vstat 50 and Vdauer 20 give Vvorh 170. It must stay after the
            // three reads.
            row.Vvorh = row.Vnutz + row.Vstat + row.Vdauer;
            row.Nerf = bin.ReadSingle();
            row.Qdr1 = bin.ReadSingle();
            row.Qdr2 = bin.ReadSingle();
            // A float is read between Qdr2 and Kfs and discarded (the Ared field in the text
            // reader); skipping it keeps the following fields aligned.
            bin.ReadSingle();
            row.Kfs = bin.ReadSingle();
            row.Kfb = bin.ReadSingle();
            row.Qs = bin.ReadSingle();
            row.Quemax = bin.ReadSingle();
            row.Qrbef = bin.ReadSingle();
            row.Qrges = bin.ReadSingle();
            row.GKKRechts = bin.ReadSingle();
            row.GKKHoch = bin.ReadSingle();
            row.mNN = bin.ReadSingle();
            // Last field of the record; after it the stream is positioned at whatever follows this
            // record.
            row.BeckenOffen = bin.ReadBoolean();
            // Adding the row makes it visible to Write, WriteBin and the Get methods of this
            // class.
            dsKosimProcess.RegenrueckhaltebeckenBestand.AddRegenrueckhaltebeckenBestandRow(row);
        }

        /// <summary>
        /// Die Methode schreibt Daten aus einer KosimProcess.RegenrueckhaltebeckenBestandRow in einen BinaryWriter.
        /// </summary>
        /// <param name="bin"> Der BinaryWriter, in den die Informationen geschrieben werden sollen.</param>
        /// <param name="dsKosimProcess"> Das KosimProcess-Dataset, aus dem die Informationen entnommen werde sollen.</param>
        /// <param name="simtype"> Der Simulationstyp des Datensatzes.</param>
        /// <param name="rl"> Die Nummer des Rechenlaufs.</param>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
        {
            // This value is written as the run number of every record; the parameter rl only
            // selects which rows are written.
            int iRLNumber = 0;
            string filter = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            // Restricts the rows to one simulation type and one run; for example, type 1 and run 3
            // give "(Simulationstyp = '1') AND (IDRechenlauf = '3')".
            filter = filter + " AND (IDRechenlauf = '" + rl.ToString() + "')";
            // Records are emitted in ascending ID order.
            string sort = "ID";
            // CurrentRows excludes rows that have been deleted but not yet accepted, as in Write.
            DataView dataview = new DataView(dsKosimProcess.RegenrueckhaltebeckenBestand, filter, sort, DataViewRowState.CurrentRows);
            // Each row becomes one record that begins with the type code 3060 and the run number,
            // followed by the fields in ReadBin's order, with a 0 written in the Ared position and
            // no Vvorh. BINManager.StartDatensatz and EndeDatensatz are overwritten for each
            // record, so afterwards they hold only the last record's bounds, and they are left
            // unchanged when no row matches. The (int), (float) and (bool) casts unbox the column
            // values, so they throw if a column holds another type or DBNull.
            foreach (DataRowView row in dataview)
            {
                // Startposition im Speicher schreiben
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Datentyp schreiben
                bin.Write(3060);

                // Rechenlaufnummer
                bin.Write(iRLNumber);

                // ID
                bin.Write((int)row["ID"]);

                // IDZiel
                bin.Write((int)row["IDZiel"]);

                // IDZiel2
                bin.Write((int)row["IDZiel2"]);

                // IDUeberlauf
                bin.Write((int)row["IDUeberlauf"]);

                // VolKLBendef
                bin.Write((bool)row["VolKLBendef"]);

                // Dro1KLBendef
                bin.Write((bool)row["Dro1KLBendef"]);

                // Dro2KLBendef
                bin.Write((bool)row["Dro2KLBendef"]);

                // VerKLBendef
                bin.Write((bool)row["VerKLBendef"]);

                // UebKLBendef
                bin.Write((bool)row["UebKLBendef"]);

                // Abefkum
                bin.Write((float)row["Abefkum"]);

                // Abef
                bin.Write((float)row["Abef"]);

                // Ateilbefkum
                bin.Write((float)row["Ateilbefkum"]);

                // Ateilbef
                bin.Write((float)row["Ateilbef"]);

                // Aunbefkum
                bin.Write((float)row["Aunbefkum"]);

                // Aunbef
                bin.Write((float)row["Aunbef"]);

                // Anatkum
                bin.Write((float)row["Anatkum"]);

                // Anat
                bin.Write((float)row["Anat"]);

                // Ageskum
                bin.Write((float)row["Ageskum"]);

                // Ages
                bin.Write((float)row["Ages"]);

                // Sohllaenge
                bin.Write((float)row["Sohllaenge"]);

                // Sohlbreite
                bin.Write((float)row["Sohlbreite"]);

                // Laenge
                bin.Write((float)row["Laenge"]);

                // Breite
                bin.Write((float)row["Breite"]);

                // Tiefe
                bin.Write((float)row["Tiefe"]);

                // Neigung
                bin.Write((float)row["Neigung"]);

                // Sohlflaeche
                bin.Write((float)row["Sohlflaeche"]);

                // Oberflaeche
                bin.Write((float)row["Oberflaeche"]);

                // VBecken
                bin.Write((float)row["VBecken"]);

                // Vdauer
                bin.Write((float)row["Vdauer"]);

                // Vnutz
                bin.Write((float)row["Vnutz"]);

                // Vstat
                bin.Write((float)row["Vstat"]);

                // Nerf
                bin.Write((float)row["Nerf"]);

                // Qdr1
                bin.Write((float)row["Qdr1"]);

                // Qdr2
                bin.Write((float)row["Qdr2"]);

                // Ared
                bin.Write((float)0);

                // Kfs
                bin.Write((float)row["Kfs"]);

                // Kfb
                bin.Write((float)row["Kfb"]);

                // Qs
                bin.Write((float)row["Qs"]);

                // Quemax
                bin.Write((float)row["Quemax"]);

                // Qrbef
                bin.Write((float)row["Qrbef"]);

                // Qrges
                bin.Write((float)row["Qrges"]);

                // GKKRechts
                bin.Write((float)row["GKKRechts"]);

                // GKKHoch
                bin.Write((float)row["GKKHoch"]);

                // mNN
                bin.Write((float)row["mNN"]);

                // BeckenOffen
                bin.Write((bool)row["BeckenOffen"]);

                // Endposition im Speicher schreiben
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Anzahl der Datensaetze holen
        /// </summary>
        /// <param name="dsKosimProcess"> Das KosimProcess-Dataset, aus dem die Informationen entnommen werde sollen.</param>
        /// <param name="sSimtype">Der Simulationstyp</param>
        /// <param name="iRL">Die Nummer des Rechenlaufs</param>
        public static int GetDSCount(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL)
        {
            // Filter und Sortieren
            string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            // Uses the same simulation type and run filter as WriteBin, so the count equals the
            // number of records WriteBin would write for the same arguments.
            filter = filter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";

            // No sort is needed because only the number of rows is used.
            DataView dataview = new DataView(dsKosimProcess.RegenrueckhaltebeckenBestand,
            filter, null, DataViewRowState.CurrentRows);

            // Returns 0 when no row matches.
            return dataview.Count;
        }

        /// <summary>
        /// Returns the derived total volume of the basin with ID idBW in the given simulation type
        /// and run. When no row matches it returns 0f, which cannot be told apart from a stored
        /// total of zero.
        /// </summary>
        public static float GetVvorh(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            // Filters on simulation type, run and basin ID together; for example, type 1, run 2
            // and ID 57 give "(Simulationstyp = '1') AND (IDRechenlauf = '2') AND (ID = '57')".
            string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            filter = filter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            filter = filter + " AND (ID = '" + idBW.ToString() + "')";

            // No sort order is given, so if several rows match, which one is returned depends on
            // the view's default order.
            DataView dataview = new DataView(dsKosimProcess.RegenrueckhaltebeckenBestand,
            filter, null, DataViewRowState.CurrentRows);

            // The loop returns on its first iteration, so it only takes the first matching row, if
            // there is one.
            foreach (DataRowView row in dataview)
            {
                // The unboxing cast requires the column to hold a float and throws if it holds
                // DBNull.
                return (float)row["Vvorh"];
            }
            // Reached only when the filter matches nothing.
            return 0f;
        }

        /// <summary>
        /// Returns Nerf for the basin with ID idBW in the given simulation type and run, with the
        /// same filter, first-match rule and 0f fallback as GetVvorh.
        /// </summary>
        public static float GetNerf(ref KosimProcess dsKosimProcess, Simulationstyp sSimtype, int iRL, int idBW)
        {
            string filter = "(Simulationstyp = '" + ((int)sSimtype).ToString() + "')";
            filter = filter + " AND (IDRechenlauf = '" + iRL.ToString() + "')";
            filter = filter + " AND (ID = '" + idBW.ToString() + "')";

            // As in GetVvorh, the view has no sort order, so the first row it yields decides the
            // result when IDs repeat.
            DataView dataview = new DataView(dsKosimProcess.RegenrueckhaltebeckenBestand,
            filter, null, DataViewRowState.CurrentRows);

            // The loop exits at the first row, so at most one value is ever read.
            foreach (DataRowView row in dataview)
            {
                // The cast unboxes the stored float and throws if the column holds DBNull.
                return (float)row["Nerf"];
            }
            // Returned when no row matches, the same as for a stored value of zero.
            return 0f;
        }
    }
}
