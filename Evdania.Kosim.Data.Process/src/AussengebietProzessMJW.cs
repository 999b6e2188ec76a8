/*
 * Moves the yearly-mean outer-catchment flow values of the process data set between a CSV reader,
 * a text process writer and a binary stream. Each main row holds a simulation type, a run, an ID
 * and five flow volumes, and a child table holds one row per material quantity with five loads and
 * five concentrations under the same key. Every reader fills the main row first and then the
 * material rows, using the 1-based position in the input to resolve the material ID. Every writer
 * selects the main rows and, for each one, appends the matching material rows directly after it.
 */
using Evdania.IO;
using System;
using System.Data;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Klasse für AussengebietProzessMJW
    /// </summary>
    public class AussengebietProzessMJW : KosimObjekt
    {
        #region  Konstruktoren, Destruktoren
        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse.
        /// </summary>
        public AussengebietProzessMJW()
        { }
        #endregion

        #region statische Methoden
        #region datasetunabhängig

        /// <summary>
        /// Initialisiert eine neue Zeile.
        /// </summary>
        static private void RowInit(ref KosimProcess.AussengebietProzessMJWRow row)
        {
            // Sets every column of a new row to zero or the empty string; the readers call this
            // right after NewRow and then overwrite the fields they read.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.Bezeichnung = "";
            row.VQUrban = 0.0f;
            row.VQDirekt = 0.0f;
            row.VQBasis = 0.0f;
            row.VQInterflow = 0.0f;
            row.VQGesamt = 0.0f;
        }

        /// <summary>
        /// Initialisiert eine neue Zeile.
        /// </summary>
        static private void RowInitSG(ref KosimProcess.AussengebietProzessSGMJWRow row)
        {
            // Material-row counterpart of RowInit, with the same zero and empty defaults for the
            // key, the name and all ten values.
            row.Simulationstyp = 0;
            row.IDRechenlauf = 0;
            row.ID = 0;
            row.IDStoffgroesse = 0;
            row.Stoffgroesse = "";
            row.SFUrban = 0.0F;
            row.SFDirekt = 0.0F;
            row.SFBasis = 0.0F;
            row.SFInterflow = 0.0F;
            row.SFGesamt = 0.0F;
            row.CUrban = 0.0F;
            row.CDirekt = 0.0F;
            row.CBasis = 0.0F;
            row.CInterflow = 0.0F;
            row.CGesamt = 0.0F;
        }
        #endregion

        #region CSV und PROZESS
        /// <summary>
        /// Liest die Daten ab.
        /// </summary>
        static public void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // Expected CSV order is simulation type, run, ID, then VQUrban, VQDirekt, VQBasis,
            // VQInterflow and VQGesamt, all in one record.
            KosimProcess.AussengebietProzessMJWRow row = dsKosimProcess.AussengebietProzessMJW.NewAussengebietProzessMJWRow();
            RowInit(ref row);

            row.Simulationstyp = csv.ReadInt32();
            row.IDRechenlauf = csv.ReadInt32();
            row.ID = csv.ReadInt32();
            // The name is not stored in the CSV; it is looked up from the system data by ID, so
            // that data must already be loaded when this runs.
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQUrban = csv.ReadSingle();
            row.VQDirekt = csv.ReadSingle();
            row.VQBasis = csv.ReadSingle();
            row.VQInterflow = csv.ReadSingle();
            row.VQGesamt = csv.ReadSingle();

            dsKosimProcess.AussengebietProzessMJW.AddAussengebietProzessMJWRow(row);
        }

        /// <summary>
        /// Liest die Stoffgrößendaten ab.
        /// </summary>
        static public void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
        {
            // The three key values are read once and copied into every material row created below.
            Int32 iSimtyp = csv.ReadInt32();
            Int32 iRL = csv.ReadInt32();
            Int32 iid = csv.ReadInt32();

            // The count is read from the same record; if it is zero or negative the loop does not
            // run and no material rows are added.
            Int32 siAnzahlStGr = csv.ReadInt32();
            for (Int32 siSG = 1; siSG <= siAnzahlStGr; siSG++)
            {
                KosimProcess.AussengebietProzessSGMJWRow row = dsKosimProcess.AussengebietProzessSGMJW.NewAussengebietProzessSGMJWRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = iRL;
                row.ID = iid;

                // siSG is the 1-based position of the block in the record, and Stoffgroessen maps
                // it to the real material ID for this simulation type, so the block order must
                // match that list.
                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, siSG, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // Each block holds ten floats: the five loads (urban, direct, base, interflow,
                // total) followed by the five concentrations in the same order.
                row.SFUrban = csv.ReadSingle();
                row.SFDirekt = csv.ReadSingle();
                row.SFBasis = csv.ReadSingle();
                row.SFInterflow = csv.ReadSingle();
                row.SFGesamt = csv.ReadSingle();
                row.CUrban = csv.ReadSingle();
                row.CDirekt = csv.ReadSingle();
                row.CBasis = csv.ReadSingle();
                row.CInterflow = csv.ReadSingle();
                row.CGesamt = csv.ReadSingle();
                dsKosimProcess.AussengebietProzessSGMJW.AddAussengebietProzessSGMJWRow(row);
            }
        }

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
        {
            // Only rows of the requested simulation type are written; the number is compared as a
            // quoted value in the DataTable filter expression.
            String filter = "(Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            String sort = "IDRechenlauf";

            // Rows come out ordered by run number, so rows of different runs are grouped in the
            // output.
            DataRow[] rows = dsKosimProcess.AussengebietProzessMJW.Select(filter, sort);
            Boolean bFirst = true;
            foreach (KosimProcess.AussengebietProzessMJWRow row in rows)
            {
                // The header is written lazily before the first data row, so an empty selection
                // writes nothing at all, not even the header.
                if (bFirst)
                {
                    // The header gets one material column block per material quantity defined for
                    // this simulation type.
                    Int32 iAnzGr = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
                    WriteHeader(ref pw, iAnzGr);
                    bFirst = false;
                }
                // Each data line starts with a localized type label, which fills the first column
                // that WriteHeader titles with its type heading.
                pw.Write(ProcessManager.rmStr.GetString("Aussengebiet_MJW"));
                pw.Write(row.Simulationstyp);
                pw.Write(row.IDRechenlauf);
                pw.Write(row.ID);
                pw.Write(row.Bezeichnung);
                pw.Write(row.VQUrban);
                pw.Write(row.VQDirekt);
                pw.Write(row.VQBasis);
                pw.Write(row.VQInterflow);
                pw.Write(row.VQGesamt);
                // Material blocks follow on the same line, so each line has 10 main columns plus
                // 13 per material row found for this ID and run.
                WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
                // Ends the line only after the material blocks, because a main row and its
                // material rows form one output line.
                pw.NextLine();
            }
        }

        /// <summary>
        /// Schreibt den Datei-Kopf.
        /// </summary>
        static private void WriteHeader(ref ProcessWriter pw, Int32 sgAnzahl)
        {
            // The ten main headings here line up one-to-one with the ten values Write puts out per
            // row: label, type, run, ID, name and five flows.
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_Typ"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_Simulationstyp"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_IDRechenlauf"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_Bezeichnung"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_VQUrban"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_VQDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_VQBasis"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_VQInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_VQGesamt"));

            // One 13-column block per material; for example, with 3 materials the header has 10 +
            // 3 × 13 = 49 columns.
            for(Int32 sgCol = 0; sgCol < sgAnzahl; sgCol++)
            {
                WriteHeaderSG(ref pw);
            }

            pw.NextLine();
        }

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, Int32 id, Int32 rl)
        {
            // Matches the material rows to one main row by run, ID and simulation type together.
            String filter = "(IDRechenlauf = '" + rl.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            String sort = "ID";

            DataRow[] rows = dsKosimProcess.AussengebietProzessSGMJW.Select(filter, sort);
            foreach (KosimProcess.AussengebietProzessSGMJWRow row in rows)
            {
                // Each material row writes 13 values, matching the 13 headings of WriteHeaderSG:
                // ID, material ID, material name, five loads, five concentrations.
                pw.Write(row.ID );
                pw.Write(row.IDStoffgroesse);
                pw.Write(row.Stoffgroesse);
                pw.Write(row.SFUrban);
                pw.Write(row.SFDirekt);
                pw.Write(row.SFBasis);
                pw.Write(row.SFInterflow);
                pw.Write(row.SFGesamt);
                pw.Write(row.CUrban);
                pw.Write(row.CDirekt);
                pw.Write(row.CBasis);
                pw.Write(row.CInterflow);
                pw.Write(row.CGesamt);
            }
        }

        /// <summary>
        /// Schreibt den Datei-Kopf.
        /// </summary>
        static private void WriteHeaderSG(ref ProcessWriter pw)
        {
            // One heading per value written by WriteSG, in the same order.
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_ID"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_IDStoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_Stoffgroesse"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_SFUrban"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_SFDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_SFBasis"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_SFInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_SFGesamt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_CUrban"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_CDirekt"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_CBasis"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_CInterflow"));
            pw.Write(ProcessManager.rmStr.GetString("AussengebietMJW_CGesamt"));
        }
        #endregion

        #region CSV

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Schreibt den Datei-Kopf.
        /// </summary>
        static private void WriteHeader(ref CSVWriter csv)
        {
        }

        /// <summary>
        /// Schreibt die Stoffgrößendaten.
        /// </summary>
        static public void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
        {
        }

        /// <summary>
        /// Schreibt den Datei-Kopf der Stoffgroessen
        /// </summary>
        static private void WriteHeaderSG(ref CSVWriter csv)
        {
        }
        #endregion
        #region BIN
        /// <summary>
        /// Liest die Daten ab.
        /// </summary>
        static public void ReadBin(ref System.IO.BinaryReader bin
                                , ref KosimProcess dsKosimProcess
                                , Int32 anzahlSG
                                , Int32 rechenlaufnr
                                , Simulationstyp simtype)
        {
            // Reads one main record from the stream, then the material values that follow it
            // directly, so the stream must be positioned at the record's ID.
            KosimProcess.AussengebietProzessMJWRow row = dsKosimProcess.AussengebietProzessMJW.NewAussengebietProzessMJWRow();
            RowInit(ref row);

            // Simulation type and run are not in the record; the caller supplies them and they are
            // copied into the material rows as well.
            row.Simulationstyp = (Int32)simtype;
            row.IDRechenlauf = rechenlaufnr;
            // The first value in the stream is the ID, followed by five Single flow values,
            // matching the order WriteBin writes after its two leading Int32 values.
            row.ID = bin.ReadInt32();
            row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
            row.VQUrban = bin.ReadSingle();
            row.VQDirekt = bin.ReadSingle();
            row.VQBasis = bin.ReadSingle();
            row.VQInterflow = bin.ReadSingle();
            row.VQGesamt = bin.ReadSingle();

            // The main row is added before its material rows are read; anzahlSG must equal the
            // number of material blocks actually in the stream or later reads shift.
            dsKosimProcess.AussengebietProzessMJW.AddAussengebietProzessMJWRow(row);

            // Stoffgrößendaten lesen
            ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, rechenlaufnr, row.ID, row.Simulationstyp);
        }

        /// <summary>
        /// Liest die Stoffgrößendaten ab.
        /// </summary>
        static public void ReadBinSG(ref System.IO.BinaryReader bin
                                   , ref KosimProcess dsKosimProcess
                                   , Int32 anzahlSG
                                   , Int32 rechenlaufnr
                                   , Int32 id
                                   , Int32 iSimtyp)
        {
            // Reads anzahlSG blocks back to back, each mapped by its 1-based position to a
            // material ID as in ReadSG.
            for (Int32 siSG = 1; siSG <= anzahlSG; siSG++)
            {
                KosimProcess.AussengebietProzessSGMJWRow row = dsKosimProcess.AussengebietProzessSGMJW.NewAussengebietProzessSGMJWRow();
                RowInitSG(ref row);

                row.Simulationstyp = iSimtyp;
                row.IDRechenlauf = rechenlaufnr;
                row.ID = id;

                row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, siSG, (Simulationstyp)iSimtyp);
                row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
                // Ten Singles per block: five loads then five concentrations, the same order
                // WriteBinSG writes them.
                row.SFUrban = bin.ReadSingle();
                row.SFDirekt = bin.ReadSingle();
                row.SFBasis = bin.ReadSingle();
                row.SFInterflow = bin.ReadSingle();
                row.SFGesamt = bin.ReadSingle();
                row.CUrban = bin.ReadSingle();
                row.CDirekt = bin.ReadSingle();
                row.CBasis = bin.ReadSingle();
                row.CInterflow = bin.ReadSingle();
                row.CGesamt = bin.ReadSingle();
                dsKosimProcess.AussengebietProzessSGMJW.AddAussengebietProzessSGMJWRow(row);
            }

        }

        /// <summary>
        /// Schreibt die Daten.
        /// </summary>
        static public void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, Int32 rl)
        {
            // Written as the second value of every record in this method.
            Int32 bincount = 0;

            // Selects the rows of one simulation type and one run, ordered by ID, as records are
            // written in that order.
            String filter = "(Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            filter += " AND (IDRechenlauf = '" + rl.ToString() + "')";
            String sort = "ID";

            // CurrentRows leaves out rows that are deleted in the data set.
            DataView dv = new System.Data.DataView(dsKosimProcess.AussengebietProzessMJW, filter, sort, System.Data.DataViewRowState.CurrentRows);

            foreach (DataRowView rw in dv)
            {
                // Records the stream offset where this record starts in static BINManager state,
                // overwritten for each record; the cast assumes the position fits in an Int32.
                BINManager.StartDatensatz = (Int32)bin.BaseStream.Position;

                // bin physische Reihenfolge
                bin.Write(3101);                                //Bin-DS-Kennung
                bin.Write(bincount);                            //Bin-DS-Beginn
                // ReadBin begins here at the ID, so the marker and count written just above lie
                // outside what ReadBin consumes.
                bin.Write((Int32)rw["ID"]);
                // Five Single flow values follow the ID; names are not written and are looked up
                // again when reading.
                bin.Write((Single)rw["VQUrban"]);
                bin.Write((Single)rw["VQDirekt"]);
                bin.Write((Single)rw["VQBasis"]);
                bin.Write((Single)rw["VQInterflow"]);
                bin.Write((Single)rw["VQGesamt"]);
                // Stoffgröße
                WriteBinSG(ref bin, ref dsKosimProcess, (Int32)rw["IDRechenlauf"], (Int32)rw["ID"], simtype);
                // With 4 material rows the record spans 3 Int32 + 5 Single + 4 × 10 Single = 192
                // bytes between the start and end offsets.
                BINManager.EndeDatensatz = (Int32)bin.BaseStream.Position;
            }
        }

        /// <summary>
        /// Schreibt die Stoffgrößendaten.
        /// </summary>
        static public void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, Int32 idRechenlauf, Int32 id, Simulationstyp simtype)
        {
            // Finds the material rows of one main row by run, ID and simulation type.
            String filter = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
            filter += " AND (ID = '" + id.ToString() + "')";
            filter += " AND (Simulationstyp = '" + ((Int32)simtype).ToString() + "')";
            String sort = "ID";

            DataView dv = new System.Data.DataView(dsKosimProcess.AussengebietProzessSGMJW, filter, sort, System.Data.DataViewRowState.CurrentRows);

            foreach (DataRowView rw in dv)
            {
                // Only the ten values are written, not the key or material ID; ReadBinSG rebuilds
                // those from the caller's key and the block position.
                bin.Write((Single)rw["SFUrban"]);
                bin.Write((Single)rw["SFDirekt"]);
                bin.Write((Single)rw["SFBasis"]);
                bin.Write((Single)rw["SFInterflow"]);
                bin.Write((Single)rw["SFGesamt"]);
                bin.Write((Single)rw["CUrban"]);
                bin.Write((Single)rw["CDirekt"]);
                bin.Write((Single)rw["CBasis"]);
                bin.Write((Single)rw["CInterflow"]);
                bin.Write((Single)rw["CGesamt"]);
            }
        }
        #endregion
        #endregion
    }
}
