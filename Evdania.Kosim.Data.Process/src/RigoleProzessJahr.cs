/*
 * Moves yearly rigole results between CSV input, binary files and two tables of the KosimProcess
 * dataset: RigoleProzessJahr holds one row per element, year, run and simulation type, and
 * RigoleProzessSGJahr holds one row per substance for the same four keys. Read and ReadSG fill the
 * two tables from separate CSV calls, while ReadBin reads a main record and then its substance
 * block from one stream. Write produces a text table in which each main row is followed on the
 * same line by its substance columns, and WriteBin produces binary records with the same nesting.
 * Each reader must consume fields in exactly the order its matching writer or file format emits
 * them.
 */
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Data.Process
{
    public class RigoleProzessJahr:KosimObjekt
    {
        #region initialisierer

        /// <summary>
        /// Holds no state; every read and write path is a static method that works directly on the
        /// dataset passed by reference.
        /// </summary>
        public RigoleProzessJahr()
        {
        }

        /// <summary>
        /// Gives every column of a fresh main row a zero or empty value before any field is
        /// assigned, so a column that a read path does not set holds a default rather than DBNull.
        /// </summary>
        private static void RowInit(ref KosimProcess.RigoleProzessJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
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
        }

        /// <summary>
        /// Counterpart of RowInit for substance rows; ReadSG and ReadBinSG call it on each new row
        /// before filling it.
        /// </summary>
        private static void RowInitSG(ref KosimProcess.RigoleProzessSGJahrRow row)
        {
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Jahr = 0;
            row.IDStoffgroesse = 0;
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

        /// <summary>
        /// Reads one main record from the CSV cursor in a fixed order: four integer keys, two
        /// floats (Vbeginn, Vende), six integer counts (Nein through Tue), then twelve floats (VQzu
        /// through Verf). The substance values are not read here; ReadSG reads them in a separate
        /// call.
        /// </summary>
        public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            KosimProcess.RigoleProzessJahrRow row = dsKosimProcess.RigoleProzessJahr.NewRigoleProzessJahrRow();
            RigoleProzessJahr.RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            row.Jahr = csv.ReadInt32();
            // The name is not part of the CSV record; it is looked up from the system element with
            // this ID, so the element must already exist in the dataset for a meaningful name.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = csv.ReadSingle();
            row.Vende = csv.ReadSingle();
            row.Nein = csv.ReadInt32();
            row.Neind = csv.ReadInt32();
            row.Tein = csv.ReadInt32();
            row.Nue = csv.ReadInt32();
            row.Nued = csv.ReadInt32();
            row.Tue = csv.ReadInt32();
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

            // The row is only added to the table after every field has been read, so an exception
            // from the reader midway leaves the table unchanged.
            dsKosimProcess.RigoleProzessJahr.AddRigoleProzessJahrRow(row);

        }

        /// <summary>
        /// Reads the substance block of one CSV record. The block starts with the same four keys as
        /// the main record plus a substance count, followed by twelve floats per substance.
        /// </summary>
        public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            int type=0;
            int rl=0;
            int id=0;
            int jahr=0;
            int anzSG=0;

            type = csv.ReadInt32();
            rl = csv.ReadInt32();
            id = csv.ReadInt32();
            jahr = csv.ReadInt32();
            anzSG = csv.ReadInt32();

            // Substances are numbered from 1, and the position is mapped to a substance ID for the
            // current simulation type. With anzSG = 3 the loop adds three rows and consumes 36
            // floats; with anzSG = 0 it adds nothing.
            for (int stgrnr = 1; stgrnr <= anzSG; stgrnr++)
            {
                KosimProcess.RigoleProzessSGJahrRow row = dsKosimProcess.RigoleProzessSGJahr.NewRigoleProzessSGJahrRow();
                RigoleProzessJahr.RowInitSG(ref row);

                row.Simulationstyp = type;
                row.IDRechenlauf = rl;
                row.ID = id;
                row.Jahr = jahr;
                // The cast means the CSV type value must match a member of the Simulationstyp
                // enumeration for the ID and name lookups to find the right substance list.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, stgrnr, (Simulationstyp)type);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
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

                dsKosimProcess.RigoleProzessSGJahr.AddRigoleProzessSGJahrRow(row);
            }

        }


        #region write

        /// <summary>
        /// Writes all main rows of one simulation type as text lines, ordered by run number. Each
        /// line holds the "Rigole_Jahr" label, 25 main fields and then one 16-column block per
        /// matching substance row, written by WriteSG.
        /// </summary>
        public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            string sort = "IDRechenlauf";
            DataRow[] rows = dsKosimProcess.RigoleProzessJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            bool firstLine = true;
            foreach (KosimProcess.RigoleProzessJahrRow row in rows)
			{
                // The header is written only when at least one row exists, so an empty selection
                // produces no output at all, not even column titles.
                if (firstLine)
                {
                    // The header repeats the substance block once per substance defined for the
                    // simulation type. The data lines repeat it once per stored substance row, so
                    // the columns only line up when both counts agree.
                    int anzahlSG = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    RigoleProzessJahr.WriteHeader(ref pw, anzahlSG);
                    firstLine = false;
                }
                pw.Write(ProcessManager.rmStr.GetString("Rigole_Jahr"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Jahr);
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
                // Appends the substance values to the current line before NextLine ends it, so
                // each main row and its substances share one text line.
                RigoleProzessJahr.WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf, row.Jahr);
                pw.NextLine();

            }
        }

        #endregion

        /// <summary>
        /// Writes 26 main column titles, one for the row label plus 25 fields, and then sgAnzahl
        /// copies of the 16 substance titles. With sgAnzahl = 2 the header has 26 + 32 = 58
        /// columns.
        /// </summary>
        private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
        {
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Vbeginn"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Vende"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Nein"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Neind"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Tein"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Nue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Nued"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Tue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VQzu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_QzuMax"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VQrdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VQue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_QueMax"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VQsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VVerd"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_VFehlerProzent"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Nvorh"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Verf"));

            for (int i = 0; i < sgAnzahl; i++)
			{
                RigoleProzessJahr.WriteHeaderSG(ref pw);
			}
			
            pw.NextLine();
        }

        /// <summary>
        /// Selects the substance rows that belong to one main row by matching run, element ID, year
        /// and simulation type. It writes 16 values per row and does not end the line, because the
        /// caller appends these values to a line it has already started. If no rows match, nothing
        /// is appended.
        /// </summary>
        public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl, int jahr)
        {
            string filter = "(IDRechenlauf = '" + rl + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";
            DataRow[] rows = dsKosimProcess.RigoleProzessSGJahr.Select(filter, sort, DataViewRowState.CurrentRows);

            foreach (KosimProcess.RigoleProzessSGJahrRow row in rows)
			{
                pw.Write(row.ID);
                pw.Write(row.Jahr);
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFzu);
                pw.Write(row.Czu);
                pw.Write(row.SFdirekt);
                pw.Write(row.Cdirekt);
                pw.Write(row.SFue);
                pw.Write(row.Cue);
                pw.Write(row.SFsicker);
                pw.Write(row.Csicker);
                pw.Write(row.SFQdr);
                pw.Write(row.Cdr);
                pw.Write(row.FFehler);
                pw.Write(row.FFehlerProzent);
            }
        }

        /// <summary>
        /// Lists the column titles of one substance block in the same order WriteSG writes the
        /// values; the two methods must be changed together.
        /// </summary>
        private static void WriteHeaderSG(ref ProcessWriter pw)
        {
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_ID"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Jahr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_SFzu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Czu"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_SFdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Cdirekt"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_SFue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Cue"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_SFsicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Csicker"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_SFQdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_Cdr"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_FFehler"));
            pw.Write(ProcessManager.rmStr.GetString("RigoleJahr_FFehlerProzent"));
            
        }


        #region Binaerfiles
        /// <summary>
        /// Reads one main record from a binary stream positioned at its ID field. The marker and
        /// table integers that WriteBin places before the ID are not read here. The simulation type
        /// and run number are not stored in the record, so they are taken from the parameters.
        /// </summary>
        public static void ReadBin(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
        {
            KosimProcess.RigoleProzessJahrRow row = dsKosimProcess.RigoleProzessJahr.NewRigoleProzessJahrRow();
            RigoleProzessJahr.RowInit(ref row);

            row.Simulationstyp = (int)simtype;
            row.IDRechenlauf = rechenlaufnr;
            row.ID = bin.ReadInt32();
            row.Jahr = bin.ReadInt32();
            // As in the CSV path, the name is looked up by element ID rather than read from the
            // stream.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.Vbeginn = bin.ReadSingle();
            row.Vende = bin.ReadSingle();
            // After the ID and year, the record holds two floats, six integers and twelve floats.
            // With BinaryReader each value takes 4 bytes, so this part is 88 bytes long.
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
            row.VQdr = bin.ReadSingle();
            row.VVerd = bin.ReadSingle();
            row.VFehler = bin.ReadSingle();
            row.VFehlerProzent = bin.ReadSingle();
            row.Nvorh = bin.ReadSingle();
            row.Verf = bin.ReadSingle();

            dsKosimProcess.RigoleProzessJahr.AddRigoleProzessJahrRow(row);
            // The substance block follows the main fields directly in the stream, so it must be
            // read right away, before the next record. The row is already in the table at this
            // point, so a failure inside the substance block leaves a main row without all of its
            // substances.
            RigoleProzessJahr.ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Jahr, row.Simulationstyp);
        }

        /// <summary>
        /// Reads exactly anzahlSG substance blocks of twelve floats each, or 48 bytes per
        /// substance. With anzahlSG = 2 this consumes 96 bytes. If the count differs from the
        /// number of blocks that were written, every later read in the stream is shifted.
        /// </summary>
        public static void ReadBinSG(ref System.IO.BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, int id, int jahr, int iSimtyp)
        {
            for (int stgrnr = 1; stgrnr <= anzahlSG; stgrnr++)
            {
                KosimProcess.RigoleProzessSGJahrRow row = dsKosimProcess.RigoleProzessSGJahr.NewRigoleProzessSGJahrRow();
                RigoleProzessJahr.RowInitSG(ref row);
                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;
                row.Jahr = jahr;
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, stgrnr, (Simulationstyp)iSimtyp);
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

                dsKosimProcess.RigoleProzessSGJahr.AddRigoleProzessSGJahrRow(row);
            }
        }

        /// <summary>
        /// Writes the main rows of one simulation type, run and year, sorted by element ID. Each
        /// record is the marker, a table number, the main fields and then the substance blocks.
        /// Simulationstyp, IDRechenlauf and Bezeichnung are not written; ReadBin restores the first
        /// two from its parameters and looks up the name.
        /// </summary>
        public static void WriteBin(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl, int jahr)
        {
            // Stays 0 for every record written here.
            int tab = 0;

            string filter = "(Simulationstyp = '" + (int)simtype + "')";
            filter += " AND (IDRechenlauf = '" + rl + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            string sort = "ID";

            DataView dw = new DataView(dsKosimProcess.RigoleProzessJahr, filter, sort, DataViewRowState.CurrentRows);
            foreach (DataRowView row in dw)
            {
                // The start and end positions are overwritten on every pass, so after the loop
                // BINManager holds the bounds of the last record written, or its earlier values if
                // no row matched.
                BINManager.StartDatensatz = (int)bin.BaseStream.Position;
                bin.Write(3066); // Kennung
                bin.Write(tab);
                // Values are unboxed straight from the DataRowView, so each cast must match the
                // column's stored type exactly; an int column read as float, or the reverse,
                // throws InvalidCastException.
                bin.Write((int)row["ID"]);
                bin.Write((int)row["Jahr"]);
                bin.Write((float)row["Vbeginn"]);
                bin.Write((float)row["Vende"]);
                bin.Write((int)row["Nein"]);
                bin.Write((int)row["Neind"]);
                bin.Write((int)row["Tein"]);
                bin.Write((int)row["Nue"]);
                bin.Write((int)row["Nued"]);
                bin.Write((int)row["Tue"]);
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
                bin.Write((float)row["Verf"]);
                // The run number taken from the row always equals rl because of the filter; the
                // substance blocks are written directly after the main fields, matching the order
                // ReadBin expects.
                RigoleProzessJahr.WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], jahr, simtype);
                BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Writes only the twelve float values of each substance row matching the four keys, with
        /// no count or key fields. A reader must therefore know the number of substances in
        /// advance, as ReadBinSG does through anzahlSG.
        /// </summary>
        public static void WriteBinSG(ref Evdania.IO.BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, int jahr, Simulationstyp simtype)
        {
            string filter = "(IDRechenlauf = '" + idRechenlauf + "')";
            filter += " AND (ID = '" + id + "')";
            filter += " AND (Jahr = '" + jahr + "')";
            filter += " AND (Simulationstyp = '" + (int)simtype + "')";
            string sort = "ID";
            DataView dw = new DataView(dsKosimProcess.RigoleProzessSGJahr, filter, sort, DataViewRowState.CurrentRows);
            
            foreach (DataRowView row in dw)
            {
                // The field order here must match ReadBinSG field by field, because the binary
                // block carries no field names.
                bin.Write((float)row["SFzu"]);
                bin.Write((float)row["Czu"]);
                bin.Write((float)row["SFdirekt"]);
                bin.Write((float)row["Cdirekt"]);
                bin.Write((float)row["SFue"]);
                bin.Write((float)row["Cue"]);
                bin.Write((float)row["SFsicker"]);
                bin.Write((float)row["Csicker"]);
                bin.Write((float)row["SFQdr"]);
                bin.Write((float)row["Cdr"]);
                bin.Write((float)row["FFehler"]);
                bin.Write((float)row["FFehlerProzent"]);
            }
            
        }
        #endregion
    }
}
