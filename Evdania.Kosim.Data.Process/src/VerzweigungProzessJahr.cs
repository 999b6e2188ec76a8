/*
 * Holds the yearly results of each branch process and moves them between the
 * VerzweigungProzessJahr and VerzweigungProzessSGJahr tables and three formats: CSV input, text
 * output through ProcessWriter, and binary records. Read and ReadSG each consume one CSV record,
 * the first a volume row and the second a group of substance rows that share one key. ReadBin
 * reads one binary record and passes the stream on to ReadBinSG for its substance blocks. WriteBin
 * and WriteBinSG write the same field order, preceded by two integers that ReadBin does not read.
 * Substance rows belong to their volume row through simulation type, run, ID and year, and every
 * write query filters on these four.
 */
using System.Text;
using System.Data;
using System.IO;
using Evdania.IO;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Aggregation aller Verzweigungen pro Jahr
    /// </summary>
    public class VerzweigungProzessJahr : KosimObjekt
    {
        public VerzweigungProzessJahr() : base() { }

        /// <summary>
        /// Start values for a yearly volume row. Unlike the balance rows, the ID is not generated
        /// here; it is later taken from the input as the process ID.
        /// </summary>
        private static void RowInit(ref KosimProcess.VerzweigungProzessJahrRow row)
        {
            // Simulationstyp
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.Bezeichnung = "";
            row.VQzu = 0.0f;
            row.VQab = 0.0f;
            row.VQab2 = 0.0f;
            row.VolFehler = 0.0f;
        }

        /// <summary>
        /// Start values for a yearly substance row; every reader then replaces them field by field.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.VerzweigungProzessSGJahrRow row)
        {
            // Simulationstyp
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFzu = 0.0f;
            row.Czu = 0.0f;
            row.SFab = 0.0f;
            row.Cab = 0.0f;
            row.SFab2 = 0.0f;
            row.Cab2 = 0.0f;
            row.SFFehler = 0.0f;
        }


        /// <summary>
        /// Reads one CSV record of four integers and four floats into a new row and adds it. ID
        /// must be read before Bezeichnung, because the name is looked up in KosimSystem by that
        /// ID.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {            
            // Prozess Typ
            KosimProcess.VerzweigungProzessJahrRow row = dsKosimProcess.VerzweigungProzessJahr.NewVerzweigungProzessJahrRow();
            RowInit(ref row);

            // Simulationstyp
            row.Simulationstyp = csv.ReadInt32();
            // RechenlaufNr
            row.IDRechenlauf = csv.ReadInt32();
            // ID
            row.ID = csv.ReadInt32();
            // Jahr
            row.Jahr = csv.ReadInt32();
            // Bezeichnung
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            // Zufluß
            row.VQzu = csv.ReadSingle();
            // Ablauf
            row.VQab = csv.ReadSingle();
            // Ablauf2
            row.VQab2 = csv.ReadSingle();
            // Volumenfehler
            row.VolFehler = csv.ReadSingle();

            dsKosimProcess.VerzweigungProzessJahr.AddVerzweigungProzessJahrRow(row);
        }


        /// <summary>
        /// Reads one CSV record: five integers (simulation type, run, process ID, year, substance
        /// count), then seven floats per substance. The count decides how many float groups are
        /// consumed. With a count of zero, only the five integers are read and no row is added.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int simtyp = csv.ReadInt32();
            int rlNr = csv.ReadInt32();
            int prozessID = csv.ReadInt32();
            int jahr = csv.ReadInt32();
            int sgAnzahl = csv.ReadInt32();

            // Values arrive in substance order. stoffnummer is the position, which
            // Stoffgroessen.GetID turns into the IDStoffgroesse for this simulation type, so the
            // second group is stored under the ID of the second substance.
            for (int stoffnummer = 1; stoffnummer <= sgAnzahl; stoffnummer++)
            {
                KosimProcess.VerzweigungProzessSGJahrRow sg = dsKosimProcess.VerzweigungProzessSGJahr.NewVerzweigungProzessSGJahrRow();
                RowInitSG(ref sg);
                // SimulationsTyp
                sg.Simulationstyp = simtyp;
                // RechenlaufNr
                sg.IDRechenlauf = rlNr;
                // ID
                sg.ID = prozessID;
                // Jahr
                sg.Jahr = jahr;
                // ID Stoffgroesse
                sg.IDStoffgroesse = Evdania.Kosim.Data.Process.Stoffgroessen.GetID(ref dsKosimProcess, stoffnummer, (Simulationstyp)simtyp);
                // Stoffbezeichnung
                sg.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, sg.IDStoffgroesse, (Simulationstyp)sg.Simulationstyp);
                // SF Zufluss
                sg.SFzu = csv.ReadSingle();
                // C Zufluss
                sg.Czu = csv.ReadSingle();
                // SF Ablauf
                sg.SFab = csv.ReadSingle();
                // C Ablauf
                sg.Cab = csv.ReadSingle();
                // SF Ablauf2
                sg.SFab2 = csv.ReadSingle();
                // C Ablauf2
                sg.Cab2 = csv.ReadSingle();
                // Volumenfehler
                sg.SFFehler = csv.ReadSingle();
                // Every substance row repeats the run, ID and year read once in the record head,
                // which is what WriteSG and WriteBinSG later filter on.
                dsKosimProcess.VerzweigungProzessSGJahr.AddVerzweigungProzessSGJahrRow(sg);
            }
        }


        /// <summary>
        /// Writes all yearly rows of one simulation type, with the header written once before the
        /// first row; when no row matches, nothing is written. Each line carries the substance
        /// blocks of the same ID, run and year.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "IDRechenlauf";
                        
            // Daten holen
            DataRow[] rows;

            // Sorting by IDRechenlauf groups the lines of one run together.
            rows = dsKosimProcess.VerzweigungProzessJahr.Select(where, sort, DataViewRowState.CurrentRows);

            bool first = true;
            foreach (KosimProcess.VerzweigungProzessJahrRow row in rows)
            {
                // Kopf schreiben
                if (first)
                {
                    // SG Anzahl holen
                    int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    // Header schreiben
                    WriteHeader(ref pw, anzahlSG);
                    first = false;
                }
                // Objekttyp (Name)
                pw.Write(ProcessManager.rmStr.GetString("Verzweigung_Jahr"));
                // Simulationstyp
                pw.Write(row.Simulationstyp);
                // RechenlaufNr
                pw.Write(row.IDRechenlauf);
                // ID
                pw.Write(row.ID);
                // Jahr
                pw.Write(row.Jahr);
                // Bezeichnung
                pw.Write(row.Bezeichnung);
                // Zufluss MW
                pw.Write(row.VQzu);
                // Ablauf MW
                pw.Write(row.VQab);
                // Ablauf2 MW
                pw.Write(row.VQab2);
                // Volumenfehler MW
                pw.Write(row.VolFehler);
                // Passes the row's ID, run and year so that only this process's substance rows for
                // this year are appended to the line.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);
                // Zeilenende
                pw.NextLine();
            }
        }


        /// <summary>
        /// Writes the titles in the order Write emits values: ten volume columns, then eleven
        /// columns per substance. For example, two substances give 10 + 2 × 11 = 32 columns.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            // Objekttyp (Name)
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Typ"));
            // Simulationstyp
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Simulationstyp"));
            // RechenlaufNr
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_IDRechenlauf"));
            // ID
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_ID"));
            // Jahr
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Jahr"));
            // Bezeichnung
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Bezeichnung"));
            // Zufluss MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_VQzu"));
            // Ablauf MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_VQab"));
            // Ablauf2 MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_VQab2"));
            // Volumenfehler MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_VolFehler"));
            for (int i = 0; i < sgAnzahl; i++)
                WriteHeaderSG(ref pw);

            pw.NextLine();
        }


        /// <summary>
        /// Writes eleven columns per substance row of one process, run and year, with ID and Jahr
        /// repeated in every block. It writes no line break; the caller closes the line.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            string where = "(IDRechenlauf = '" + rl.ToString() + "')";
            where += " AND (ID = '" + id.ToString() + "')";
            where += " AND (Jahr = '" + jahr.ToString() + "')";
            where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";
            
            // Daten holen
            DataRow[] rows;
            rows = dsKosimProcess.VerzweigungProzessSGJahr.Select(where, sort, DataViewRowState.CurrentRows);
           
            foreach (KosimProcess.VerzweigungProzessSGJahrRow row in rows)
            {
                // ID Prozess
                pw.Write(row.ID);
                // Jahr
                pw.Write(row.Jahr);
                // ID Stoffgroesse
                pw.Write(row.IDStoffgroesse);
                // Name Stoffgroesse
                pw.Write(row.Stoffgroesse);
                // SF Zufluss MW
                pw.Write(row.SFzu);
                // C Zufluss MW
                pw.Write(row.Czu);
                // SF Ablauf MW
                pw.Write(row.SFab);
                // C Ablauf MW
                pw.Write(row.Cab);
                // SF Ablauf2 MW
                pw.Write(row.SFab2);
                // C Ablauf2 MW
                pw.Write(row.Cab2);
                // SF Fehler MW
                pw.Write(row.SFFehler);
            }
        }


        /// <summary>
        /// Substance titles, written once per substance. The first two reuse the VerzweigungJahr_ID
        /// and VerzweigungJahr_Jahr strings of the main header.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            // ID Prozess
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_ID"));
            // Jahr
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Jahr"));
            // ID Stoffgroesse
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_IDStoffgroesse"));
            // Name Stoffgroesse
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Stoffgroesse"));
            // SF Zufluss MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_SFzu"));
            // C Zufluss MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Czu"));
            // SF Ablauf MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_SFab"));
            // C Ablauf MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Cab"));
            // SF Ablauf2 MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_SFab2"));
            // C Ablauf2 MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_Cab2"));
            // SF Fehler MW
            pw.Write(ProcessManager.rmStr.GetString("VerzweigungJahr_SFFehler"));
        }


        /// <summary>
        /// Reads one binary record into a yearly row: ID, year and four floats, followed by the
        /// substance blocks through ReadBinSG. The two integers WriteBin writes before the ID are
        /// not read here, so the stream must already stand at the ID. Simulation type and run come
        /// from the parameters, not from the stream.
        /// </summary>
        public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.VerzweigungProzessJahrRow row = dsKosimProcess.VerzweigungProzessJahr.NewVerzweigungProzessJahrRow();

            RowInit(ref row);
            // Simulationsnr
            row.Simulationstyp = (int)simtype;
            // RechenlaufNr
            row.IDRechenlauf = rechenlaufnr;
            // ID
            row.ID = bin.ReadInt32();
            // Jahr
            row.Jahr = bin.ReadInt32();
            // Name
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            // Zufluss
            row.VQzu = bin.ReadSingle();
            // Ablauf
            row.VQab = bin.ReadSingle();
            // Ablauf2
            row.VQab2 = bin.ReadSingle();
            // Volumenfehler
            row.VolFehler = bin.ReadSingle();

            // The volume row is added before its substance rows are read. ReadBinSG receives the
            // row's ID and year so that both tables share the same key.
            dsKosimProcess.VerzweigungProzessJahr.AddVerzweigungProzessJahrRow(row);
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }


        /// <summary>
        /// Reads anzahlSG blocks of seven floats in the order WriteBinSG writes them. The stream
        /// carries no substance ID, so each block's position i is mapped to its IDStoffgroesse
        /// through Stoffgroessen.GetID.
        /// </summary>
        public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            // With anzahlSG of zero or less, the loop reads nothing and the stream stays right
            // after the volume fields.
            for (int i = 1; i <= anzahlSG; i++)
            {
                // DataRow
                KosimProcess.VerzweigungProzessSGJahrRow sg = dsKosimProcess.VerzweigungProzessSGJahr.NewVerzweigungProzessSGJahrRow();
                RowInitSG(ref sg);
                // Simulationsnr
                sg.Simulationstyp = iSimtyp;
                // RechenlaufNr
                sg.IDRechenlauf = rechenlaufnr;
                // ID
                sg.ID = id;
                // Jahr
                sg.Jahr = jahr;
                // ID Stoffgroesse
                sg.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
                // Name Stoffgroesse
                sg.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, sg.IDStoffgroesse, (Simulationstyp)sg.Simulationstyp);
                // SF Zufluss
                sg.SFzu = bin.ReadSingle();
                // C Zufluss
                sg.Czu = bin.ReadSingle();
                // SF Ablauf
                sg.SFab = bin.ReadSingle();
                // C Ablauf
                sg.Cab = bin.ReadSingle();
                // SF Ablauf2
                sg.SFab2 = bin.ReadSingle();
                // C Ablauf2
                sg.Cab2 = bin.ReadSingle();
                // SF Fehler
                sg.SFFehler = bin.ReadSingle();

                dsKosimProcess.VerzweigungProzessSGJahr.AddVerzweigungProzessSGJahrRow(sg);
            }            
        }


        /// <summary>
        /// Writes one binary record for each yearly row of the given simulation type, run and year,
        /// in ID order. Each record holds the integer 3037, the layout number 0, ID, year, four
        /// floats and the substance blocks. The unboxing casts need the columns to be exactly int
        /// and float.
        /// </summary>
        public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            int iLayout = 0;
            // Daten des SQL-Selects werden sortiert ausgegeben
            string where = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            where += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            where += " AND (Jahr = '" + jahr.ToString() + "')";
            string sort = "ID";
            // View für die Daten der Verzweigung
            DataView dv= new DataView(dsKosimProcess.VerzweigungProzessJahr, where, sort, DataViewRowState.CurrentRows);
            
            // Alle Verzweigungen des Jahres
            foreach (DataRowView row in dv)
            {
                // Stores the stream position where this record starts; EndeDatensatz below stores
                // where it ends, so the two positions bracket the record.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;

                // Kennung
                bin.Write(3037);
                // Layout
                bin.Write(iLayout);
                // ID
                bin.Write((int)row["ID"]);
                // Jahr
                bin.Write((int)row["Jahr"]);
                // VQzu
                bin.Write((float)row["VQzu"]);
                // VQab
                bin.Write((float)row["VQab"]);
                // VQab2
                bin.Write((float)row["VQab2"]);
                // VolFehler
                bin.Write((float)row["VolFehler"]);

                // Passes the year parameter rather than the row's Jahr; the two are equal because
                // the filter above selects only that year.
                WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"],  jahr, simtype);

                // Länge des Datensatzes bestimmen, für Sprung im nächsten Datensatz
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }


        /// <summary>
        /// Writes seven floats for each substance row of one process, run and year. Unlike the text
        /// output, it writes no ID or name, so ReadBinSG relies on block position alone to assign
        /// the substance.
        /// </summary>
        public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            // Daten des SQL-Selects werden sortiert ausgegeben
            string where = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            where += " AND (ID = '" + id.ToString() + "')";
            where += " AND (Jahr = '" + jahr.ToString() + "')";
            where += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
            string sort = "ID";
            // View für die Daten der Verzweigung+Jahr
            DataView dv = new DataView(dsKosimProcess.VerzweigungProzessSGJahr, where, sort, DataViewRowState.CurrentRows);

            // Stoffgroesssen                
            foreach (DataRowView rowSG in dv)
            {
                // SF Zufluss
                bin.Write((float)rowSG["SFzu"]);
                // C Zufluss
                bin.Write((float)rowSG["Czu"]);
                // MW SF Ablauf
                bin.Write((float)rowSG["SFab"]);
                // MW C Ablauf
                bin.Write((float)rowSG["Cab"]);
                // MW SF Ablauf2
                bin.Write((float)rowSG["SFab2"]);
                // MW C Ablauf2
                bin.Write((float)rowSG["Cab2"]);
                // MW SF Volumenfehler
                bin.Write((float)rowSG["SFFehler"]);
            }
        }
    }
}
